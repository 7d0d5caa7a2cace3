/*
 * Checks the data model against the sample folder that Sample.Open sets up, working only through
 * the shared SIDLBrowser.Instance. The tests cover reading the files into item lists, turning item
 * nodes into typed objects whose properties write back into their XML, renaming, and saving
 * through SIDLWriter. They also cover texture loading and reading the schema again. Each test
 * first calls Sample.Open, or Sample.Reset for the schema case, and only then touches the
 * singleton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using SIDL;
using Xunit;

namespace SIDL.Tests
{
	public class DataModelTests
	{
		[Fact]
		public void OpeningAFolderListsItsFilesAndItems()
		{
			Sample.Open();
			SIDLBrowser b = SIDLBrowser.Instance;
			// GetFiles lists the file nodes of b.Doc, each naming its source file in a UIFileName
			// attribute; SIDL.xml comes first.
			Assert.Equal(3, b.GetFiles(b.Doc).Count);
			Assert.Equal("SIDL.xml", b.GetFiles(b.Doc)[0].Attributes["UIFileName"].Value);
			Assert.NotNull(b.GetFileNode("EQUI_TestWnd.xml"));
			Assert.Equal("Screen", b.FindNodeByItem("TestWnd").Name);
			Assert.Equal("EQUI_TestWnd.xml", b.GetOwnerFileName(b.FindNodeByItem("TW_OKButton")));
			// IndexedItemList groups items by element name into SortedLists, two of them
			// Ui2DAnimation, while ItemList holds all nine items of all the files.
			Assert.Equal(2, ((System.Collections.SortedList)b.IndexedItemList["Ui2DAnimation"]).Count);
			Assert.Equal(9, b.ItemList.Count);
		}

		[Fact]
		public void AFolderWithoutEquiFails()
		{
			// A new empty folder whose path ends in a slash, like the folders the other tests join
			// file names onto.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";
			Directory.CreateDirectory(dir);
			// The constructor itself throws, with exactly this message, when the folder holds no
			// EQUI files.
			FileNotFoundException e = Assert.Throws<FileNotFoundException>(delegate { new SIDLReader(dir); });
			Assert.Equal("Not a valid EQUI directory", e.Message);
		}

		[Fact]
		public void ObjectsAreTypedAndTheirPropertiesWriteTheXml()
		{
			Sample.Open();
			SIDLBrowser b = SIDLBrowser.Instance;
			// CreateObject picks the class from the node, so the Screen item comes back as a
			// Screen, and Pieces resolves each listed name to an object of the matching type.
			Screen screen = (Screen)b.CreateObject(b.FindNodeByItem("TestWnd"));
			SIDLArray pieces = screen.Pieces;
			Assert.IsType<SIDL.Button>(pieces[0]);
			Assert.IsType<SIDL.Label>(pieces[1]);
			Assert.IsType<StaticAnimation>(pieces[2]);
			// Objects are kept per node: asking again for the button's node gives the very
			// instance already held in Pieces.
			Assert.Same(pieces[0], b.CreateObject(b.FindNodeByItem("TW_OKButton")));

			SIDL.Button button = (SIDL.Button)pieces[0];
			bool raised = false;
			// Setting a property writes straight into the item's XML child and raises
			// NodeValueChanged.
			button.NodeValueChanged += delegate { raised = true; };
			button.Text = "Go";
			Assert.Equal("Go", button.Node.SelectSingleNode("Text").InnerText);
			Assert.True(raised);
			Assert.Equal(10, button.Location.X);
			// Nested values also read from the XML, such as the location's X and the item named by
			// the inline template's Normal state.
			Assert.Equal("A_Red", button.ButtonDrawTemplate.Normal.item);
		}

		[Fact]
		public void RenamingAnItemRewritesTheReferencesToIt()
		{
			Sample.Open();
			SIDLBrowser b = SIDLBrowser.Instance;
			SIDL.Button button = (SIDL.Button)b.CreateObject(b.FindNodeByItem("TW_OKButton"));
			// Renaming through Name rewrites the Pieces list of TestWnd that referred to the
			// button, and lookups then find the same node only under the new name.
			button.Name = "TW_Go";
			Assert.Equal("TW_Go", b.FindNodeByItem("TestWnd").SelectSingleNode("Pieces").InnerText);
			Assert.Same(button.Node, b.FindNodeByItem("TW_Go"));
			Assert.Null(b.FindNodeByItem("TW_OKButton"));
		}

		[Fact]
		public void AnAbsentInlineTemplateShowsInThePropertyGridWithoutItsName()
		{
			Sample.Open();
			SIDLBrowser b = SIDLBrowser.Instance;
			XmlNode node = b.FindNodeByItem("TW_OKButton");
			// With its ButtonDrawTemplate child removed, the button still returns a template, but
			// one with no node behind it.
			node.RemoveChild(node.SelectSingleNode("ButtonDrawTemplate"));
			ButtonDrawTemplate template = ((SIDL.Button)b.CreateObject(node)).ButtonDrawTemplate;
			Assert.Null(template.Node);

			// The converter leaves Name out for such a template but keeps state properties like
			// Normal; a button, which has a node, still lists Name.
			PropertyDescriptorCollection pdc = TypeDescriptor.GetConverter(template).GetProperties(null, template, new Attribute[0]);
			Assert.Null(pdc.Find("Name", false));
			Assert.NotNull(pdc.Find("Normal", false));
			Button named = (SIDL.Button)b.CreateObject(node);
			Assert.NotNull(TypeDescriptor.GetConverter(named).GetProperties(null, named, new Attribute[0]).Find("Name", false));
		}

		[Fact]
		public void SavingWritesTheChangedFilesOnly()
		{
			string dir = Sample.Open();
			SIDLBrowser b = SIDLBrowser.Instance;
			((SIDL.Button)b.CreateObject(b.FindNodeByItem("TW_OKButton"))).Text = "Go";
			// dir ends with a separator, so this folder lies inside the opened one.
			string skin = dir + "skin";
			Directory.CreateDirectory(skin);

			// SaveData with a folder writes only files holding changes, here the edited button's
			// file, and the written root has no UIFileName attribute.
			new SIDLWriter(b).SaveData(skin);
			Assert.Equal(new string[] { "EQUI_TestWnd.xml" }, Array.ConvertAll(Directory.GetFiles(skin), new Converter<string, string>(Path.GetFileName)));
			XmlDocument saved = new XmlDocument();
			saved.Load(skin + "/EQUI_TestWnd.xml");
			Assert.Equal("Go", saved.SelectSingleNode("/XML/Button/Text").InnerText);
			Assert.Null(saved.DocumentElement.Attributes["UIFileName"]);
		}

		[Fact]
		public void SavingWithoutASkinWritesIntoTheOpenedFolder()
		{
			string dir = Sample.Open();
			SIDLBrowser b = SIDLBrowser.Instance;
			((SIDL.Button)b.CreateObject(b.FindNodeByItem("TW_OKButton"))).Text = "Go";
			// Without a folder argument SaveData writes over the files of the opened folder.
			new SIDLWriter(b).SaveData();
			XmlDocument saved = new XmlDocument();
			saved.Load(dir + "EQUI_TestWnd.xml");
			Assert.Equal("Go", saved.SelectSingleNode("/XML/Button/Text").InnerText);
		}

		[Fact]
		public void ItemsAppendedOrDeletedAtTheEndOfAFileAreSaved()
		{
			string dir = Sample.Open();
			SIDLBrowser b = SIDLBrowser.Instance;
			XmlNode file = b.GetFileNode("EQUI_TestWnd.xml");
			// CopyItemNode appends a copy after the file's last node under a CopyOf name; removing
			// the last animation node checks that a deletion at a file's end also counts as a
			// change.
			b.CopyItemNode(b.FindNodeByItem("TW_Label"), "EQUI_TestWnd.xml", file.LastChild);
			XmlNode animations = b.GetFileNode("EQUI_Animations.xml");
			animations.RemoveChild(animations.LastChild);
			string skin = dir + "skin";
			Directory.CreateDirectory(skin);

			new SIDLWriter(b).SaveData(skin);
			XmlDocument saved = new XmlDocument();
			saved.Load(skin + "/EQUI_TestWnd.xml");
			Assert.Equal("CopyOfTW_Label", saved.DocumentElement.LastChild.Attributes["item"].Value);
			saved.Load(skin + "/EQUI_Animations.xml");
			Assert.Null(saved.SelectSingleNode("//WindowDrawTemplate"));
		}

		[Fact]
		public void TexturesLoadByFileName()
		{
			Sample.Open();
			// GetTexture loads by file name and keeps the bitmap, so a second call returns the
			// same object; the test image is red near its top left and yellow near its bottom
			// right, and an unknown name still yields an image.
			Bitmap texture = (Bitmap)SIDLBrowser.Instance.GetTexture("test.bmp");
			Assert.Equal(new System.Drawing.Size(32, 32), texture.Size);
			Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), texture.GetPixel(2, 2).ToArgb());
			Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), texture.GetPixel(30, 30).ToArgb());
			Assert.Same(texture, SIDLBrowser.Instance.GetTexture("test.bmp"));
			Assert.NotNull(SIDLBrowser.Instance.GetTexture("missing.bmp"));
		}

		[Fact]
		public void TheSchemaIsReadAgainAfterAFailedRead()
		{
			Sample.Reset();
			// Reset leaves no folder open, and clearing the private static hash field drops any
			// schema already read, so the next lookup has to read it and fails.
			typeof(SIDLSchema).GetField("hash", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
			Assert.ThrowsAny<Exception>(delegate { SIDLSchema.GetSchemaType("Frame", "Shading"); });
			Sample.Open();
			// The failed read does not stick: once a folder is open, the same lookup succeeds.
			Assert.Equal("RGB", SIDLSchema.GetSchemaType("Frame", "Shading"));
		}
	}
}

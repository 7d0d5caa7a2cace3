/*
 * Opens the property grid's collection editor for a SIDL array property. It asks SIDLSchema for
 * the element type of the edited property, turns that name into a SIDL type, and hands the edit to
 * a SIDLArrayCollectionEditor set up with that type.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace SIDL {
  public class CustomCollectionEditor : CollectionEditor
  {
    System.ComponentModel.Design.CollectionEditor.CollectionForm collectionForm;
    public CustomCollectionEditor(Type type):base(type)
    {
    }
    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
    {
      string typeName=SIDLSchema.GetSchemaType(context.Instance.GetType().Name,context.PropertyDescriptor.Name);	
      SIDLArrayCollectionEditor sace=new SIDLArrayCollectionEditor(this.CollectionType); 
      // A schema type such as "Foo:item" is cut to "Foo" before CreateType resolves SIDL.Foo.
      if (typeName.EndsWith(":item")) {
        typeName=typeName.Split(':')[0];
      }
      sace.SIDLArrayType=SIDLBrowser.Instance.CreateType(typeName);
      return sace.EditValue(context,provider,value);
    }
    protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
    {
      collectionForm=base.CreateCollectionForm();
      return collectionForm;
    }

  }
}

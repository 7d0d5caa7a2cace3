/*
 * Maps a SIDL data object to the graphic class that renders it, through one shared instance
 * reached by Instance. The choice is made by the runtime type's simple name, so each listed name
 * yields one graphic type, constructed with the given parent.
 */
using SIDL;

namespace BELTATRA.Glyphs
{
    public class SIDLGraphicFactory
    {
        static SIDLGraphicFactory _instance = new SIDLGraphicFactory();

        /// <summary>
        /// The constructor is protected so outside code goes through Instance, while subclasses can
        /// still be created.
        /// </summary>
        protected SIDLGraphicFactory() { }
        public static SIDLGraphicFactory Instance { get { return _instance; } }

        public SIDLGraphic CreateObject(SIDLBase bObj, IGraphicComposite parent)
        {
            if (bObj == null) return null;
            // Matching on Name ignores namespaces and inheritance, so a subclass of a listed type
            // that has its own name falls through to the final null, as does any unlisted type.
            switch (bObj.GetType().Name)
            {
                case "TextureInfo":
                    return new TextureGraphic((TextureInfo)bObj, parent);

                case "Frame":
                    return new FrameGraphic((Frame)bObj, parent);

                case "Ui2DAnimation":
                    return new Ui2DAnimationGraphic((Ui2DAnimation)bObj, parent);

                case "StaticScreenPiece":
                // These three names share StaticScreenPieceGraphic; the cast requires StaticFrame
                // and StaticHeader objects to be StaticScreenPiece instances, or it throws
                // InvalidCastException.
                case "StaticFrame":
                case "StaticHeader":
                    return new StaticScreenPieceGraphic((StaticScreenPiece)bObj, parent);

                case "StaticAnimation":
                    return new StaticAnimationGraphic((StaticAnimation)bObj, parent);

                case "StaticText":
                    return new StaticTextGraphic((StaticText)bObj, parent);

                case "Button":
                    return new ButtonGraphic((Button)bObj, parent);

                case "InvSlot":
                    return new InvSlotGraphic((InvSlot)bObj, parent);

                case "Label":
                    return new LabelGraphic((Label)bObj, parent);

                case "Screen":
                    return new ScreenGraphic((Screen)bObj, parent);

                case "Gauge":
                    return new GaugeGraphic((Gauge)bObj, parent);

                case "SpellGem":
                    return new SpellGemGraphic((SpellGem)bObj, parent);

                case "Listbox":
                    return new ListboxGraphic((Listbox)bObj, parent);

                case "Editbox":
                    return new EditboxGraphic((Editbox)bObj, parent);

                case "STMLbox":
                    return new STMLboxGraphic((STMLbox)bObj, parent);

                case "Combobox":
                    return new ComboboxGraphic((Combobox)bObj, parent);

                case "Slider":
                    return new SliderGraphic((Slider)bObj, parent);

                case "TabBox":
                    return new TabBoxGraphic((TabBox)bObj, parent);

                case "Page":
                    return new PageGraphic((Page)bObj, parent);

            }
            // Callers get null both for a null input and for an unrecognised type, and the return
            // value does not tell the two apart.
            return null;
        }
    }
}

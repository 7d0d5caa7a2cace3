/*
 * Derives solid menu colours by blending pairs of system colours, caches them in static fields and
 * raises MenuColorsChanged after each recomputation. The type initializer computes them once. When
 * system colours change, callers either recompute immediately or mark the cache stale so the next
 * UpdateMenuColors call recomputes. Properties read the cache, and the pressed and checked
 * selection colours fall back to computed values until an override is assigned.
 */
namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal class MenuColors
    {
        static Color selColor          = Color.Empty;
        static Color checkedSelColor   = Color.Empty;
        static Color selBorderColor    = Color.Empty;
        static Color bgColor           = Color.Empty;
        static Color imageColColor     = Color.Empty;
        /// <summary>
        /// Starts true so the first UpdateMenuColors call, made from the type initializer, computes
        /// the colours.
        /// </summary>
        static bool  needToUpdateColors = true;

        static MenuColors()
        {
            MenuColors.UpdateMenuColors(); 
        }

        public static void SysColorsChanged(bool updateColorsNow)
        {

            // UpdateMenuColors recomputes only while needToUpdateColors is set; passing false just
            // sets the flag, deferring the work to the next UpdateMenuColors call.
            if(updateColorsNow)
                UpdateMenuColors();
            else
                needToUpdateColors = true;
        }



        public static void UpdateMenuColors()
        {
            if(!needToUpdateColors)
                return;
            // Cleared before computing, so a MenuColorsChanged handler that calls back here
            // returns early. bgColor must be computed before imageColColor, which blends over it.
            needToUpdateColors = false;


            // background
            bgColor = CalculateColor(SystemColors.Window, SystemColors.Control, 220);

            // selection
            selColor = CalculateColor(SystemColors.Highlight, SystemColors.Window, 70);

            // Image column
            imageColColor = CalculateColor(SystemColors.Control, bgColor, 195);

            //border
            selBorderColor = Color.FromArgb(255, SystemColors.Highlight);

            // Raised with a null sender after every recomputation, including the one in the type
            // initializer.
            if(MenuColorsChanged != null)
                MenuColorsChanged(null, EventArgs.Empty);

        }


        /// <summary>
        /// Blends front over back per channel as front*alpha/255 + back*(255-alpha)/255, truncated
        /// to a byte, so alpha should stay within 0..255. Both inputs are made opaque first, and
        /// the result is always fully opaque. Example: front red 255, back red 0 and alpha 70 give
        /// 255*70/255 = 70.
        /// </summary>
        private static Color CalculateColor(Color front, Color back, int alpha)
        {
            // Solid color obtained as a result of alpha-blending with alpha=255.
            Color frontColor = Color.FromArgb(255, front);
            Color backColor  = Color.FromArgb(255, back);

            float frontRed   = frontColor.R;
            float frontGreen = frontColor.G;
            float frontBlue  = frontColor.B;
            float backRed    = backColor.R;
            float backGreen  = backColor.G;
            float backBlue   = backColor.B;

            float fRed = frontRed * alpha / 255 + backRed * ((255 - alpha) / 255f);
            byte newRed = (byte) fRed;
            float fGreen = frontGreen * alpha / 255 + backGreen * ((255 - alpha) / 255f);
            byte newGreen = (byte) fGreen;
            float fBlue = frontBlue * alpha / 255 + backBlue * ((255 - alpha) / 255f);
            byte newBlue = (byte) fBlue;
            return Color.FromArgb(255, newRed, newGreen, newBlue);
        }


        static public event EventHandler MenuColorsChanged;

        #region Colors Properties
        internal static Color SelColor
        {
            get
            {
                return selColor;
            }
        }
        internal static Color BGColor
        {
            get
            {
                return bgColor;
            }
        }

        internal static Color ImageColColor
        {
            get
            {
                return imageColColor;
            }
        }

        internal static Color PressedSelColor
        {
            get
            {
                // Until a colour is assigned, returns a fixed colour when the window colour is
                // pure white, and otherwise one derived from the window colour.
                if(checkedSelColor == Color.Empty)
                {
                    if(SystemColors.Window.R == 255 && SystemColors.Window.G == 255 && SystemColors.Window.B == 255)
                        return Color.FromArgb(132, 146, 181);

                    return ControlPaint.Dark(ControlPaint.LightLight(ControlPaint.Dark(SystemColors.Window)));

                }
                else
                    return checkedSelColor;
            }
            set
            {
                checkedSelColor = value;
            }
        }
        internal static Color CheckedSelColor
        {
            get
            {
                // Falls back to SelColor until checkedSelColor is assigned, which only the
                // PressedSelColor setter does.
                if(checkedSelColor == Color.Empty)
                    return SelColor;

                return checkedSelColor;
            }
            set
            {
                selColor = value;
            }
        }

        internal static Color SelBorderColor
        {
            get
            {
                return selBorderColor;
            }
        }

        #endregion
    }
}

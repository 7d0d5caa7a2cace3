using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Windows.Forms.Tools
{
	#region Tooltip of CurrencyTextBox Class

	/// <summary>
	/// Control that deals with the input of Currency values
	/// </summary>
	[
	ToolboxBitmap(typeof(Syncfusion.Windows.Forms.Tools.CurrencyTextBox),"ToolboxIcons.CurrencyTextBox.ico"),
	ToolboxItem(true),
	LicenseProvider("Syncfusion.Licensing.FusionLicenseProvider, _FusionLic, Version=1.0.0.0, Culture=neutral, PublicKeyToken=632609b4d040f6b4")
	]
	#endregion

 	public class CurrencyTextBox: TextBox, System.ComponentModel.ISupportInitialize
	{
        /// <summary>
        /// This is the maximum number of digits in the currency number
        /// </summary>
        private static int MaxNumberLength;
        /// <summary>
        /// This variable is used to check whether the control is being initialized
        /// </summary>
        private bool inInit=false;
        private bool ignoreTextChange = false;
        /// <summary>
        /// This variable stores the number format object
        /// </summary>
        private System.Globalization.NumberFormatInfo numberFormatInfoObject;
        /// <summary>
        /// This value is the color for negative quantities
        /// </summary>
        private System.Drawing.Color negativeColor;
        /// <summary>
        /// This value is the color for positive quantities
        /// </summary>
        private System.Drawing.Color positiveColor;
        /// <summary>
        /// This is the color currently used in the control
        /// </summary>
        private System.Drawing.Color colorForeground;
        /// <summary>
        /// This value is true if the current value is negative
        /// </summary>
        private bool isNegative;
        /// <summary>
        /// This is the text before the last formatting, used for undo
        /// </summary>
        private string undoBufferText;
        /// <summary>
        /// This is the text before the last undo
        /// </summary>
        private string redoBufferText;
        /// <summary>
        /// This is the color that the text is displayed in if the number is negative
        /// </summary>
        /// 		<example>
        /// <code>
        ///		this.currencyTextBox1.NegativeColor = Color.Red;
        ///	</code>
        ///	</example>
        [
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true)
        ]
        public Color NegativeColor
        {
            get { return negativeColor; }
            set
            {
                negativeColor = value;
                SetControlColor();
            }
        }
        /// <summary>
        /// The NumberFormatInfo object that will be used for formatting the currency string.
        /// </summary>
        /// 		<example>
        /// <code>
        ///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
        ///	</code>
        ///	</example>
        [
        Description("The NumberFormaInfo object that will be used for formatting the currency string."),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Category("Appearance")
        ]
        public System.Globalization.NumberFormatInfo NumberFormatInfoObject
        {
            get
            {
                return numberFormatInfoObject;
            }
            set
            {
                numberFormatInfoObject = new NumberFormatInfo();

                NumberFormatInfo newFormat= new NumberFormatInfo();

                if(value!= null)
                    newFormat = value;
                else
                    newFormat = NumberFormatInfo.CurrentInfo;
                numberFormatInfoObject.CurrencyDecimalDigits = newFormat.CurrencyDecimalDigits;
                numberFormatInfoObject.CurrencyDecimalSeparator=newFormat.CurrencyDecimalSeparator;
                NumberFormatInfoObject.NumberDecimalSeparator = newFormat.CurrencyDecimalSeparator;
                NumberFormatInfoObject.PercentDecimalSeparator = newFormat.CurrencyDecimalSeparator;
                numberFormatInfoObject.CurrencyGroupSeparator = newFormat.CurrencyGroupSeparator;
                NumberFormatInfoObject.NumberGroupSeparator = newFormat.CurrencyGroupSeparator;
                NumberFormatInfoObject.PercentGroupSeparator=newFormat.CurrencyGroupSeparator;
                numberFormatInfoObject.CurrencyGroupSizes = newFormat.CurrencyGroupSizes;
                numberFormatInfoObject.CurrencyNegativePattern = newFormat.CurrencyNegativePattern;
                numberFormatInfoObject.CurrencyPositivePattern = newFormat.CurrencyPositivePattern;
                numberFormatInfoObject.CurrencySymbol=newFormat.CurrencySymbol;
            }
        }
        /// <summary>
        /// This is the ClipMode for the current control
        /// </summary>
        private CurrencyClipModes clipMode;
        /// <summary>
        /// This defines the clip mode, which is about whether the return value is
        /// formatted according to the Currency, or is just a clean number string.
        /// </summary>
        /// 		<example>
        /// <code>
        ///		calTotalBox.ClipMode = CurrencyClipModes.ExcludeFormatting;
        ///	</code>
        /// </example>
        [
		Category("Appearance"),
		DefaultValue(CurrencyClipModes.ExcludeFormatting),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Browsable(true)
		]
		public CurrencyClipModes ClipMode
		{
			get
			{
				return clipMode;
			}
			set
			{
				clipMode = value;
			    OnPropertyChanged (new PropertyChangedEventArgs ("ClipMode"));
			}
		}
        /// <summary>
        /// This is the text value of the currency textbox
        /// </summary>
        [
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(true)
		]
        public override string Text
        {
            get
            {
                if (ClipMode == CurrencyClipModes.ExcludeFormatting)
                    return FormattedText;
                else return ClipText;
            }
            set
            {
                SelectionStart=0;
                this.SelectionLength=base.Text.Length;
                InsertString(value);
                OnPropertyChanged (new PropertyChangedEventArgs ("Text"));
            }
        }
        /// <summary>
        /// This is the text of the control without formatting
        /// </summary>
        [
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
		public string ClipText
		{
			get
			{
				return RemoveFormatting (base.Text);
			}
		}

		/// <summary>
		/// Reformats the current value after the number format has changed
		/// </summary>
		/// <param name="previousFormat">The number format the current text was formatted with</param>
		private void CurrencyFormatChanged (NumberFormatInfo previousFormat)
        {
            decimal dec = 0;
            if (!Initializing)
            {
                try
                {
                    dec = decimal.Parse(base.Text, NumberStyles.Currency | NumberStyles.AllowLeadingSign, previousFormat);
                }
                catch
                {
                    dec = GetDecimalValue(base.Text, 0);
                }
                finally
                {
                    ApplyFormattingAndSetCurrencyText(dec);
                }
            }
        }

		/// <summary>
		/// Signals the start of initialization.
		/// </summary>
		public void BeginInit()
		{
			if (inInit)
				throw new Exception("BeginInit called twice.");
			inInit = true;
		}

		/// <summary>
		/// Signals the end of initialization and reformats the current value.
		/// </summary>
		public void EndInit()
		{
			inInit = false;

			CurrencyFormatChanged(NumberFormatInfoObject);
		}

        /// <summary>
        /// Returns true while the control is being initialized
        /// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Initializing
		{
			get
			{
				return inInit;
			}
		}


        static CurrencyTextBox()
        {
            if(System.Type.GetType("Syncfusion.Licensing.FusionLicenseProvider") == null)
                DesignTimeHelpers.LoadLicenseAssembly();
            MaxNumberLength = 27;
        }
		/// <summary>
		/// Default constructor.
		/// PS: the LicenseManager logic is done in each custom UserControl site
		/// due to the fact that LicenseManager.Validate caches the 1st validated
		/// control by fully qualified name of the Control thru which all subsequent
		/// validations are done by LicenseManager.
		/// </summary>
		public CurrencyTextBox()
		{
			if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				System.ComponentModel.LicenseManager.Validate(typeof(Syncfusion.Windows.Forms.Tools.ToolsComp));
			
			isNegative = false;
			useLocaleDefault = true;
			currencyNumberDigitsValue = MaxNumberLength;
			negativeColor = System.Drawing.Color.Red;
			positiveColor = System.Drawing.Color.Black;
			colorForeground = System.Drawing.Color.Black;
			NumberFormatInfoObject = NumberFormatInfo.CurrentInfo;
			this.TextAlign = HorizontalAlignment.Right;
			clipMode = CurrencyClipModes.ExcludeFormatting;
			InitializeComponent();
			InitializeContextMenu();
		}


        #region PropertyChanged
        #region Documentation for event PropertyChanged
        /// <summary>
        /// Raised when any "bindable" property is changed.
        /// </summary>
        /// <include file='Doc/DataControlsCommon.xml' path='DataControlsCommonDoc/PropertyChanged/*'/>
        [Browsable(false)]
        [Documentation.DocumentationExcludeAttribute]
        #endregion
        public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// This method raises the event
		/// </summary>
		/// <param name="args">These are the event args that will be passed to the event</param>
        private void OnPropertyChanged (PropertyChangedEventArgs args)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged (this, args);
            }
        }
		#endregion

        #region Validation
        public event ValidationErrorEventHandler ValidationError;

        /// <summary>
        /// Internal method to raise validation errors
        /// </summary>
        /// <param name="invalidText">Invalid text that caused the error</param>
        /// <param name="startPosition">Position of the error</param>
        [Documentation.DocumentationExcludeAttribute]
        protected void RaiseValidationError(string invalidText, int startPosition)
        {
            ValidationErrorArgs args = new ValidationErrorArgs(invalidText, startPosition);
            OnValidationError(args);
        }

        /// <summary>
        /// Raises the ValidationError event.
        /// </summary>
        /// <remarks>
        /// This virtual method allows a derived class to specify additional behavior.
        /// </remarks>
        protected virtual void OnValidationError(ValidationErrorArgs args)
        {
            if (ValidationError != null)
                ValidationError(this, args);
        }
        #endregion



        #region UseLocaleDefault
        /// <summary>
        /// This boolean value is true if the locale default is being used
        /// </summary>
        private bool useLocaleDefault;
		/// <summary>
		/// Refresh Properties
		/// Description ( "Specify if the individual globalization property changes are to be ignored." )
		/// Category ( "Appearance" )
		/// Default true
		/// DesignerSerializationVisibility Visible
        /// </summary>
        /// <example>
        /// <code>
        ///  /*ExStart:1:*/
        ///		currencyTextBox1.UseLocaleDefault = false;
        /// /*ExEnd:1*/
        /// /*ExStart:3:*/
        /// this.CurrencyDecimalDigits = 4;
        /// /*ExEnd:3*/
        /// /*ExStart:4:*/
        /// this.CurrencyDecimalSeparator = "Hi";
        /// /*ExEnd:4*/
        /// /*ExStart:5:*/
        /// this.CurrencyGroupSeparator = "H";
        /// /*ExEnd:5*/
        /// /*ExStart:6:*/
        /// int[] grpsize = new int[]{1,2,3};
        /// this.CurrencyGroupSizes = grpsize;
        /// /*ExEnd:6*/
        /// /*ExStart:7:*/
        /// this.CurrencyNegativePattern = 3;
        /// /*ExEnd:7*/
        /// /*ExStart:8:*/
        /// this.CurrencyPositivePattern = 2;
        /// /*ExEnd:8*/
        /// /*ExStart:9:*/
        ///		currencyTextBox1.CurrencySymbol = "@";
        /// /*ExEnd:9*/
        ///	</code>
        ///	</example>
        [
        RefreshProperties(RefreshProperties.All),
        Category("Appearance"),
        Description("Specify if the individual globalization property changes are to be ignored."),
        DefaultValue(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true)
        ]
		public bool UseLocaleDefault
        {
            get
            {
                return useLocaleDefault;
            }
            set
            {
                useLocaleDefault = value;
                CurrencyFormatChanged(NumberFormatInfoObject);
            }
        }
#endregion

#region DecimalValue
        /// <summary>
		/// Refresh Properties
		/// Description( "The decimal value of the currency control." )
		/// Category ( "Data" )
		/// Browsable ( true )
		/// DefaultValue(0)
		/// DesignerSerializationVisibility Visible
		/// </summary>
        /// <example>
        /// <code>
        ///		this.currencyTextBox1.DecimalValue = 12.56;
        ///	</code>
        ///	</example>
        [
        RefreshProperties(RefreshProperties.All),
        Category("Data"),
        Description("The decimal value of the currency control."),
        Browsable(true),
        DefaultValue(0),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
        public decimal DecimalValue
        {
            get
            {
                return GetDecimalValue(base.Text, 0);
            }
            set
            {
                ApplyFormattingAndSetCurrencyText(value);
            }
        }

#endregion

		#region CurrencyDecimalDigits
		/// <summary>
		/// Refresh Properties
		/// Localizable ( true )
		/// Category ( "Appearance" )
		/// DesignerSerializationVisibility Visible
		/// Browsable ( true )
		/// </summary>
		/// <example>
        /// <code>
        /// /*ExStart:1:*/
        ///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
        /// /*ExEnd:1*/
        /// /*ExStart:2:*/
        ///		NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
		///		// set the properties of the object...
		///		this.currencyTextBox1.NumberFormatInfoObject = numberFormatInfo;
        /// /*ExEnd:2*/
        /// </code>
        ///	</example>

		[
		Category("Appearance"),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
		Localizable(true)
		]
		public int CurrencyDecimalDigits
        {
            get
            {
                return NumberFormatInfoObject.CurrencyDecimalDigits;
            }
            set
            {
                NumberFormatInfo previousFormat = GetCopyOfCurrentNumberFormatInfo();
                NumberFormatInfoObject.CurrencyDecimalDigits = value;
                CurrencyFormatChanged(previousFormat);
            }
        }
		private bool ShouldSerializeCurrencyDecimalDigits()
        {
            if (UseLocaleDefault)
            {
                return false;
            }
            return true;
        }
#endregion

#region NegativeSign
        /// <summary>
        /// Refresh Properties
        /// Localizable ( true )
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <example>
		/// <code>
		/// /*ExStart:1:*/
		///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
		/// /*ExEnd:1*/
		/// /*ExStart:2:*/
		///		NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
		///		// set the properties of the object...
		///		this.currencyTextBox1.NumberFormatInfoObject = numberFormatInfo;
		/// /*ExEnd:2*/
		/// </code>
		///	</example>
		[
		Category("Appearance"),
		Localizable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
		RefreshProperties(RefreshProperties.All)
		]
		public string NegativeSign
        {
            get
            {
                return NumberFormatInfoObject.NegativeSign;
            }
            set
            {
                NumberFormatInfo previousFormat = GetCopyOfCurrentNumberFormatInfo();
                NumberFormatInfoObject.NegativeSign = value;
                CurrencyFormatChanged(previousFormat);
            }
        }
		protected bool ShouldSerializeNegativeSign()
        {
            if (UseLocaleDefault)
            {
                return false;
            }
            return true;
        }
#endregion

#region CurrencyDecimalSeparator
        /// <summary>
        /// Refresh Properties
        /// Localizable ( true )
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <example>
		/// <code>
		/// /*ExStart:1:*/
		///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
		/// /*ExEnd:1*/
		/// /*ExStart:2:*/
		///		NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
		///		// set the properties of the object...
		///		this.currencyTextBox1.NumberFormatInfoObject = numberFormatInfo;
		/// /*ExEnd:2*/
		/// </code>
		///	</example>
		[
		Category("Appearance"),
		Localizable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
		RefreshProperties(RefreshProperties.All)
		]
		public string CurrencyDecimalSeparator
        {
            get
            {
                return NumberFormatInfoObject.CurrencyDecimalSeparator;
            }
            set
            {
                NumberFormatInfo previousFormat = GetCopyOfCurrentNumberFormatInfo();
                NumberFormatInfoObject.CurrencyDecimalSeparator = value;
                NumberFormatInfoObject.NumberDecimalSeparator = value;
                NumberFormatInfoObject.PercentDecimalSeparator = value;
                CurrencyFormatChanged(previousFormat);
            }
        }
		protected bool ShouldSerializeCurrencyDecimalSeparator()
        {
            if (UseLocaleDefault)
            {
                return false;
            }
            return true;
        }
#endregion

#region CurrencyGroupSeparator
        /// <summary>
        /// Refresh Properties
        /// Localizable ( true )
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <example>
		/// <code>
		/// /*ExStart:1:*/
		///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
		/// /*ExEnd:1*/
		/// /*ExStart:2:*/
		///		NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
		///		// set the properties of the object...
		///		this.currencyTextBox1.NumberFormatInfoObject = numberFormatInfo;
		/// /*ExEnd:2*/
		/// </code>
		///	</example>
		[
		Category("Appearance"),
		Localizable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
		RefreshProperties(RefreshProperties.All)
		]
		public string CurrencyGroupSeparator
        {
            get
            {
                return NumberFormatInfoObject.CurrencyGroupSeparator;
            }
            set
            {
                NumberFormatInfo previousFormat = GetCopyOfCurrentNumberFormatInfo();
                NumberFormatInfoObject.CurrencyGroupSeparator = value;
                NumberFormatInfoObject.NumberGroupSeparator = value;
                NumberFormatInfoObject.PercentGroupSeparator = value;
                CurrencyFormatChanged(previousFormat);
            }
        }
		protected bool ShouldSerializeCurrencyGroupSeparator()
        {
            if (UseLocaleDefault)
            {
                return false;
            }
            return true;
        }
#endregion

#region CurrencyGroupSizes
        /// <summary>
        /// Refresh Properties
        /// Localizable ( true )
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <example>
		/// <code>
		/// /*ExStart:1:*/
		///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
		/// /*ExEnd:1*/
		/// /*ExStart:2:*/
		///		NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
		///		// set the properties of the object...
		///		this.currencyTextBox1.NumberFormatInfoObject = numberFormatInfo;
		/// /*ExEnd:2*/
		/// </code>
		///	</example>
		[
		Category("Appearance"),
		Localizable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
		RefreshProperties(RefreshProperties.All)
		]
		public int[] CurrencyGroupSizes
        {
            get
            {
                return NumberFormatInfoObject.CurrencyGroupSizes;
            }
            set
            {
                NumberFormatInfo previousFormat = GetCopyOfCurrentNumberFormatInfo();
                NumberFormatInfoObject.CurrencyGroupSizes = value;
                CurrencyFormatChanged(previousFormat);
            }
        }
		protected bool ShouldSerializeCurrencyGroupPattern()
        {
            if (UseLocaleDefault)
            {
                return false;
            }
            return true;
        }
#endregion

#region CurrencyNegativePattern
        /// <summary>
        /// Refresh Properties
        /// Localizable ( true )
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <example>
		/// <code>
		/// /*ExStart:1:*/
		///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
		/// /*ExEnd:1*/
		/// /*ExStart:2:*/
		///		NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
		///		// set the properties of the object...
		///		this.currencyTextBox1.NumberFormatInfoObject = numberFormatInfo;
		/// /*ExEnd:2*/
		/// </code>
		///	</example>
		[
		Category("Appearance"),
		Localizable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
		RefreshProperties(RefreshProperties.All)
		]
		public int CurrencyNegativePattern
        {
            get
            {
                return NumberFormatInfoObject.CurrencyNegativePattern;
            }
            set
            {
                NumberFormatInfo previousFormat = GetCopyOfCurrentNumberFormatInfo();
                NumberFormatInfoObject.CurrencyNegativePattern = value;
                CurrencyFormatChanged(previousFormat);
            }
        }
		private bool ShouldSerializeCurrencyNegativePattern()
        {
            if (UseLocaleDefault)
            {
                return false;
            }
            return true;
        }
#endregion

#region CurrencyPositivePattern
        /// <summary>
        /// Refresh Properties
        /// Localizable ( true )
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <example>
		/// <code>
		/// /*ExStart:1:*/
		///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
		/// /*ExEnd:1*/
		/// /*ExStart:2:*/
		///		NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
		///		// set the properties of the object...
		///		this.currencyTextBox1.NumberFormatInfoObject = numberFormatInfo;
		/// /*ExEnd:2*/
		/// </code>
		///	</example>
		[
		Category("Appearance"),
		Localizable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
		RefreshProperties(RefreshProperties.All)
		]
		public int CurrencyPositivePattern
        {
            get
            {
                return NumberFormatInfoObject.CurrencyPositivePattern;
            }
            set
            {
                NumberFormatInfo previousFormat = GetCopyOfCurrentNumberFormatInfo();
                NumberFormatInfoObject.CurrencyPositivePattern = value;
                CurrencyFormatChanged(previousFormat);
            }
        }
		private bool ShouldSerializeCurrencyPositivePattern()
        {
            if (UseLocaleDefault)
            {
                return false;
            }
            return true;
        }
#endregion

#region CurrencySymbol
        /// <summary> 
        /// Refresh Properties
        /// Localizable ( true )
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <example>
		/// <code>
		/// /*ExStart:1:*/
		///		this.currencyTextBox1.NumberFormatInfoObject = this.numberFormatInfo;
		/// /*ExEnd:1*/
		/// /*ExStart:2:*/
		///		NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
		///		// set the properties of the object...
		///		this.currencyTextBox1.NumberFormatInfoObject = numberFormatInfo;
		/// /*ExEnd:2*/
		/// </code>
		///	</example>
		[
		Category("Appearance"),
		Localizable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
		RefreshProperties(RefreshProperties.All)
		]
		public string CurrencySymbol
        {
            get
            {
                if (UseLocaleDefault)
                    return NumberFormatInfo.CurrentInfo.CurrencySymbol;
                else
                    return NumberFormatInfoObject.CurrencySymbol;
            }
            set
            {
                NumberFormatInfo previousFormat = GetCopyOfCurrentNumberFormatInfo();
                NumberFormatInfoObject.CurrencySymbol = value;
                CurrencyFormatChanged(previousFormat);
            }
        }
		private bool ShouldSerializeCurrencySymbol()
        {
            if (UseLocaleDefault)
            {
                return false;
            }
            return true;
        }
#endregion

#region CurrencyNumberDigits
        /// <summary>
        /// This is the number of digits in the complete currency number
        /// </summary>
        private int currencyNumberDigitsValue;


        /// <summary>
        /// Category ( "Appearance" )
        /// Localizable ( true )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <example>
        /// <code>
        ///		this.currencyTextBox1.CurrencyNumberDigits = 27;
        ///	</code>
        ///	</example>
        [
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
        Localizable(true)
        ]
		public int CurrencyNumberDigits
		{
			get
			{
				return this.currencyNumberDigitsValue;
			}
			set
			{
				if (value <= MaxNumberLength)
				{
					this.currencyNumberDigitsValue = value;
				}
			}
		}
		private bool ShouldSerializeCurrencyNumberDigits()
        {
            return (CurrencyNumberDigits != MaxNumberLength);
        }

		private void RestoreCurrencyNumberDigits()
        {
            CurrencyNumberDigits = CurrencyTextBox.MaxNumberLength;
        }
#endregion

        /// <summary>
        /// Creates a copy of the current number format
        /// </summary>
		/// <returns>A copy of the current number format</returns>
		private System.Globalization.NumberFormatInfo GetCopyOfCurrentNumberFormatInfo()
        {
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.CurrencyDecimalDigits = NumberFormatInfoObject.CurrencyDecimalDigits;
            numberFormatInfo.CurrencyDecimalSeparator = NumberFormatInfoObject.CurrencyDecimalSeparator;
            numberFormatInfo.NumberDecimalSeparator = NumberFormatInfoObject.NumberDecimalSeparator;
            numberFormatInfo.PercentDecimalSeparator = NumberFormatInfoObject.PercentDecimalSeparator;
            numberFormatInfo.CurrencyGroupSeparator = NumberFormatInfoObject.CurrencyGroupSeparator;
            numberFormatInfo.NumberGroupSeparator = NumberFormatInfoObject.NumberGroupSeparator;
            numberFormatInfo.PercentGroupSeparator = NumberFormatInfoObject.PercentGroupSeparator;
            numberFormatInfo.CurrencyGroupSizes = NumberFormatInfoObject.CurrencyGroupSizes;
            numberFormatInfo.CurrencyNegativePattern = NumberFormatInfoObject.CurrencyNegativePattern;
            numberFormatInfo.CurrencyPositivePattern = NumberFormatInfoObject.CurrencyPositivePattern;
            numberFormatInfo.CurrencySymbol = NumberFormatInfoObject.CurrencySymbol;
            return numberFormatInfo;
        }

#region Color

        /// <summary>
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Visible
        /// Browsable ( true )
        /// </summary>
        /// <seealso cref="CurrencyTextBox.NegativeColor"/>
        /// <example>
        /// <code>
        ///		this.currencyTextBox1.PositiveColor = Color.Black;
        ///	</code>
        ///	</example>
        [
        Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true)
        ]
		public System.Drawing.Color PositiveColor
        {
            get
            {
                return positiveColor;
            }
            set
            {
                positiveColor = value;
                SetControlColor();
            }
        }
#endregion


#region TextBox Properties

#region FormmattedText
        /// <summary>
        /// Category ( "Appearance" )
        /// DesignerSerializationVisibility Hidden
        /// Browsable ( false )
        /// </summary>
        /// <example>
        /// <code>
        ///		string formattedText = this.currencyTextBox1.FormattedText;
        ///	</code>
        ///	</example>
		[
		Category("Appearance"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
		]
		public string FormattedText
        {
            get
            {
                return base.Text;
            }
        }
#endregion
#endregion

#region Undo
        /// <summary>
        /// Returns a value that indicates whether the last operation can be undone.
        /// </summary>
		/// <example>
        /// <code>
        ///     if(textBox1.CanUndo)
        ///     {
        /// /*ExStart:1:*/
        ///         this.currencyTextBox2.Undo();
        /// /*ExEnd:1*/
        ///     }
        /// </code>
        ///	</example>
		public bool CanUndo
        {
            get
            {
                if (undoBufferText == base.Text)
                    return false;
                else
                    return true;
            }
        }
#endregion

#region Context Menu
        /// <summary>
        /// This is the edit menu context menu
        /// </summary>
        private ContextMenu editMenu;
        /// <summary>
        /// This menu item belongs to the edit context menu, and is responsible for undo
        /// activities.
        /// </summary>
        private MenuItem miUndo;
        /// <summary>
        /// This menu item belongs to the edit context menu, and is responsible for cut
        /// activities.
        /// </summary>
        private MenuItem miCut;
        /// <summary>
        /// This menu item belongs to the edit context menu, and is responsible for copy
        /// activities.
        /// </summary>
        private MenuItem miCopy;
        /// <summary>
        /// This menu item belongs to the edit context menu, and is responsible for paste
        /// activities.
        /// </summary>
        private MenuItem miPaste;
		/// <summary>
		/// Builds the edit context menu.
		/// </summary>
		private void InitializeContextMenu()
        {
            this.editMenu = new ContextMenu();

            this.miUndo = new MenuItem(SR.GetString("Undo"));
            this.miUndo.Click += new EventHandler(HandleMenuUndoOnClick);
            this.miUndo.Shortcut = Shortcut.CtrlZ;
            this.editMenu.MenuItems.Add(this.miUndo);
            this.editMenu.MenuItems.Add("-");

            this.miCut = new MenuItem(SR.GetString("Cut"));
            this.miCut.Click += new EventHandler(HandleMenuCutOnClick);
            this.miCut.Shortcut = Shortcut.CtrlX;
            this.editMenu.MenuItems.Add(this.miCut);

            this.miCopy = new MenuItem(SR.GetString("Copy"));
            this.miCopy.Click += new EventHandler(HandleMenuCopyOnClick);
            this.miCopy.Shortcut = Shortcut.CtrlC;
            this.editMenu.MenuItems.Add(this.miCopy);

            this.miPaste = new MenuItem(SR.GetString("Paste"));
            this.miPaste.Click += new EventHandler(HandleMenuPasteOnClick);
            this.miPaste.Shortcut = Shortcut.CtrlV;
            this.editMenu.MenuItems.Add(this.miPaste);

            ContextMenu = editMenu;
            this.ContextMenu.Popup += new EventHandler(HandleContextMenuOnPopup);
        }

 		private void HandleContextMenuOnPopup(object sender, EventArgs ea)
        {
            this.miUndo.Enabled = CanUndo;
            this.miCut.Enabled = this.miCopy.Enabled = this.SelectionLength > 0;
            IDataObject dataObject = Clipboard.GetDataObject();
            this.miPaste.Enabled = dataObject != null && dataObject.GetDataPresent(typeof(string));
        }
		private void HandleMenuUndoOnClick(object sender, EventArgs ea)
        {
			Undo();
			base.ClearUndo();
		}
		private void HandleMenuCutOnClick(object sender, EventArgs ea)
        {
            Cut();
        }
        private void HandleMenuCopyOnClick(object sender, EventArgs ea)
        {
            Copy();
        }
        private void HandleMenuPasteOnClick(object sender, EventArgs ea)
        {
            Paste();
        }
		/// <summary>
		/// Copies the text to the clipboard according to the ClipMode.
        /// </summary>
		/// <example>
        /// <code>
        /// /*ExStart:1:*/
        ///         this.currencyTextBox2.Copy();
        /// /*ExEnd:1*/
        /// </code>
        ///	</example>
		public void Copy()
        {
            if (ClipMode != CurrencyClipModes.ExcludeFormatting)
                base.Copy();
            else
            {
                System.Windows.Forms.Clipboard.SetDataObject(ClipText);
            }
        }
		/// <summary>
		/// Restores the text that was displayed before the last change.
        /// </summary>
		/// <example>
        /// <code>
        /// /*ExStart:1:*/
        ///         this.currencyTextBox2.Undo();
        /// /*ExEnd:1*/
        /// </code>
        ///	</example>
		public void Undo()
        {
            if (!CanUndo)
                return;
			this.redoBufferText = base.Text;
			Text = undoBufferText;
			base.SelectionStart = GetFirstDataPos();
        }
		/// <summary>
		/// Inserts the text from the clipboard.
        /// </summary>
		/// <example>
        /// <code>
        /// /*ExStart:1:*/
        ///         this.currencyTextBox2.Paste();
        /// /*ExEnd:1*/
        /// </code>
        ///	</example>
        public void Paste()
        {
            string temp = String.Empty;
            IDataObject data = Clipboard.GetDataObject();

            if (data.GetDataPresent(DataFormats.Text))
            {
                temp = data.GetData(DataFormats.Text).ToString();
                if (temp !=null)
                    InsertString(temp);
            }
        }
		/// <summary>
		/// Copies the selected text to the clipboard and deletes it.
        /// </summary>
		/// <example>
        /// <code>
        /// /*ExStart:1:*/
        ///         this.currencyTextBox2.Cut();
        /// /*ExEnd:1*/
        /// </code>
        ///	</example>
		public void Cut()
        {
            Copy();
            HandleDeleteKey();
        }

#endregion

#region Event Handling

 		protected override void OnClick(EventArgs args)
        {
            base.OnClick(args);
            if (this.SelectionStart == 0 || this.SelectionStart == this.TextLength)
            {
                this.SelectionStart = 0;
                this.SelectionLength = this.TextLength;
            }
        }
#endregion

#region InitializeComponent
        private void InitializeComponent()
        {
            this.Multiline = false;
        }
#endregion

#region Helper Functions
		/// <summary>
		/// Sets the fore color according to the sign of the value.
		/// </summary>
        public void SetControlColor()
        {
            if (isNegative)
                this.ForeColor = NegativeColor;
            else
			    this.ForeColor = PositiveColor;
        }

		/// <summary>
		/// Formats the value and displays it in the control.
		/// </summary>
		/// <returns>The displayed text</returns>
		/// <param name="rawValue">The value to display</param>
        private string ApplyFormattingAndSetCurrencyText (decimal rawValue)
        {

            if (rawValue < 0)
                isNegative = true;
            else
                isNegative = false;

            this.undoBufferText = base.Text;
            string textToDisplay = ApplyFormatting(rawValue);
            string textToRaw = Convert.ToString(rawValue);
            ignoreTextChange = true;
            base.Text = textToRaw;
            ignoreTextChange = false;
            base.Text = textToDisplay;
            SetControlColor();
            return textToDisplay;
        }

        /// <summary>
        /// Sets the selection start and length to be an empty selection
        /// </summary>
		/// <param name="selectionStart">The position the cursor will be set to</param>
        public void SetEmptySelection(int selectionStart)
        {
            SelectionStart = selectionStart;
            SelectionLength = 0;
        }

		/// <summary>
		/// Returns the position of the first digit in the text.
		/// </summary>
        private int GetFirstDataPos()
        {
            string formattedText = base.Text;
            if (formattedText == null || formattedText.Length == 0)
            {
                return 0;
            }
            int i = 0;
            for (; i < formattedText.Length; i++)
            {
                if (Char.IsDigit(formattedText[i]))
                    break;
            }
            return i;
        }


        /// <summary>
        /// GetNextDataPos is used to determine whether the cursor has to be tabbed to the next
        /// character based on the startPosition.
        /// </summary>
        private int GetNextDataPos(int startPosition, bool inDecimalPosition, bool back)
        {
            string formattedText = base.Text;
            if (formattedText == null || formattedText.Length == 0)
            {
                return 0;
            }
            int j = Math.Max(startPosition, 0);
            int decimalsepPos = GetDecimalSeparatorPosition(formattedText);
            if (startPosition == decimalsepPos)
            {
                if(inDecimalPosition && back)
                    return startPosition;
                else if (!inDecimalPosition)
                    return startPosition;
            }
            while (j < formattedText.Length && !Char.IsDigit(formattedText[j]))
            {
                j++;
            }
            if (inDecimalPosition && !back)
                j = j + 1;
            return Math.Min(formattedText.Length, j);
        }

        /// <summary>
        /// This function returns the position of the decimal point in the control.
        /// This does not consider the currency symbol ($).
        /// </summary>
		/// <param name="currentText">The text that has the decimal point</param>
        private int GetDecimalSeparatorPosition(string currentText)
        {
            int currencySymbolPos = currentText.IndexOf(CurrencySymbol);
            int currencySymbolLength = CurrencySymbol.Length;
            int searchIndex = 0;
            int decimalSeparatorPosition = 0;
            decimalSeparatorPosition = currentText.IndexOf(CurrencyDecimalSeparator, searchIndex);
            if (currencySymbolPos != - 1 && decimalSeparatorPosition > currencySymbolPos && decimalSeparatorPosition < (currencySymbolPos + currencySymbolLength))
            {
                searchIndex = currencySymbolPos + currencySymbolLength +1;
                decimalSeparatorPosition = currentText.IndexOf(CurrencyDecimalSeparator, searchIndex);
            }
            return decimalSeparatorPosition;
        }


		/// <summary>
		/// GetPrevDataPos is used to get the position of the separator or the start of the
		/// actual number that is past the given position. This is used for backspacing, and
		/// when inserting large numbers by backing up from a position.
		/// </summary>
		/// <returns>Returns the next position after the supplied number that contains a digit</returns>
		/// <param name="startPosition">Position where the search should start</param>
		public int GetPrevDataPos(int startPosition)
        {
            string formattedText = base.Text;
            if (formattedText == null || formattedText.Length == 0)
            {
                return 0;
            }
            if (startPosition >= formattedText.Length)
            {
                return formattedText.Length;
            }

            int decimalsepPos = GetDecimalSeparatorPosition(formattedText);
            int i = Math.Min(startPosition, formattedText.Length - 1);
            while (i > 0 && !Char.IsDigit(formattedText[i]))
            {
                i--;
            }
            if (i == decimalsepPos)
                i--;
            return Math.Max(0, i);
        }


		/// <summary>
		/// Returns the text without the selected part, keeping the decimal separator.
		/// </summary>
        private string DeleteSelectedText()
        {
            string currentText = base.Text;
            int startIndex = SelectionStart;
            int endIndex = SelectionStart +SelectionLength;
            if (endIndex > startIndex)
            {
                int decimalPos = GetDecimalSeparatorPosition(currentText);
                if (endIndex > decimalPos && decimalPos >= startIndex)
                {
                    if ((startIndex == 0) && (currentText.Length == endIndex))
                    {
                        currentText = "";
                    }
                    else
                    {
                        currentText = currentText.Substring(0,startIndex) + CurrencyDecimalSeparator + currentText.Substring(endIndex);
                    }
                }
                else
                {
                    currentText = currentText.Substring(0,startIndex) + currentText.Substring(endIndex);
                }
            }
            return currentText;
        }

		/// <summary>
		/// Returns the position at which the raw text should be filled
		/// </summary>
		/// <returns>The actual position at which to start displaying the raw string</returns>
		/// <param name="startPosition">This is the position at which filling should start</param>
		private int GetFirstFillPos(int startPosition)
        {
            return Math.Max(GetFirstDataPos(), GetPrevDataPos(startPosition));
        }
#endregion

#region Formatting Helper Functions
		/// <summary>
		/// Returns zero if:
        /// 1. The string cannot accept any more characters - either the drive length or
        /// decimal length has already been hit.
        /// 2. length of formattedText is NOT 0 - this is because there are always decimal
        /// places, and you have to be able to insert one character.
        /// </summary>
		/// <param name="formattedText">The text to be formatted, better be valid</param>
		protected int CanInsert(string formattedText)
        {
            int curPos = base.SelectionStart;
            if (formattedText == null || formattedText.Length == 0)
            {
                return CurrencyNumberDigits;
            }
            int decimalPosition = GetDecimalSeparatorPosition(formattedText);
            if (decimalPosition >= 0 && curPos > decimalPosition)
            {
                return CurrencyDecimalDigits;
            }
            else
            {
                if (decimalPosition < 0)
                    decimalPosition = formattedText.Length;
                // CurrencyNumberDigits less current length
                string currencyString = formattedText.Substring(0, decimalPosition);
                string rawCurrency = RemoveFormatting(currencyString);
                return Math.Max(0, CurrencyNumberDigits - rawCurrency.Length);
            }
        }

        /// <summary>
        /// This method is used to format the raw value based on the locale settings. When
        /// first entering the control, the rawValue contains no plus or currency symbol.
        /// </summary>
		/// <returns>The formatted text</returns>
        [Documentation.DocumentationExcludeAttribute]
        protected string ApplyFormatting(decimal rawValue)
        {
            string formattedText;
            if (this.UseLocaleDefault)
            {
                NumberFormatInfo nf = new NumberFormatInfo();
                nf = NumberFormatInfo.CurrentInfo;
                formattedText = String.Format(nf, "{0:C}", rawValue);
            }
            else
            {
                formattedText = String.Format(NumberFormatInfoObject, "{0:C}", rawValue);
            }
            return formattedText;
        }

		/// <summary>
		/// Removes currency symbol and the other formatting done to the current edit text
		/// </summary>
		/// <returns>The raw text</returns>
		/// <param name="formattedText">A text that has formatting done</param>
		[Documentation.DocumentationExcludeAttribute]
		public string RemoveFormatting(string formattedText)
        {
            // The decimal will be the dividing point
            // the number will be the before portion
            int decimalpos = GetDecimalSeparatorPosition(formattedText);
            string before = String.Empty;
            string after = String.Empty;
            string ret = String.Empty;
            formattedText = formattedText.Trim();
            if (formattedText != String.Empty && formattedText[0] == '-'
                && SelectionStart == 0 && SelectionLength == TextLength)
            {
                ret = "-";
            }
            if (decimalpos < 0)
            {
                decimalpos = formattedText.Length;
            }

            for (int i = 0; i < decimalpos; i++)
                if (Char.IsDigit(formattedText[i]))
                    before += formattedText[i];

            if (decimalpos >=0 && decimalpos < formattedText.Length)
            {
                for (int i = decimalpos; i < formattedText.Length; i++)
                    if (Char.IsDigit(formattedText[i]))
                        after += formattedText[i];
                after = after.Trim();
                if (after == String.Empty)
                    after = "0";
                ret = ret + before + CurrencyDecimalSeparator + after;
            }
            else
            {
                if (before == null || before == String.Empty)
                    before = "0";
                ret += before;
            }
            return ret;
        }

		/// <summary>
		/// Returns true if the character is a digit.
		/// </summary>
		[Documentation.DocumentationExcludeAttribute]
		protected bool IsValidCharacter(char inputCharacter)
        {
            bool isValid = false;
            if (inputCharacter >= '0' && inputCharacter <='9')
                isValid = true;
            else
                isValid = false;
            return isValid;
        }
#endregion

#region Control functions
		[Documentation.DocumentationExcludeAttribute]
		protected override bool ProcessKeyMessage(ref System.Windows.Forms.Message m)
        {
            if (ReadOnly)
            {
                return base.ProcessKeyEventArgs(ref m);
            }
            int wparam = (int) m.WParam | (int) Form.ModifierKeys;
            bool handledKeyStrokes = false;
            if (m.Msg == 0x0102 /* WM_CHAR */)
            {
                if ((ushort)wparam == CurrencyDecimalSeparator[0])
                {
                    HandleDecimalKey();
                    handledKeyStrokes = true;
                }
                if ((ushort)wparam == 0x2D /* The - key*/)
                {
                    HandleSubtractKey();
                    handledKeyStrokes = true;
                }
                if (IsValidCharacter((char)wparam))
                {
                    HandleCharacterKey((char)wparam) ;
                    handledKeyStrokes = true;
                }

                if (base.CausesValidation && !handledKeyStrokes)
                {
                    try
                    {
                        string invalidText = base.Text.Substring(0, base.SelectionStart) + (char)wparam + base.Text.Substring(base.SelectionStart);
                        RaiseValidationError(invalidText, base.SelectionStart);
                    }
                    catch { }
                }
                return true;
            }
            if (m.Msg == 0x0100 /* WM_KEYDOWN */)
            {
                int modifier = (int) Form.ModifierKeys;
                if (modifier != (int) Keys.Shift)
                {
                    switch ((int)(wparam) & 0xFFFF)
                    {
                        case (int)Keys.Back:
                            HandleBackspaceKey();
                            return true;
                        case (int)Keys.Delete:
                            HandleDeleteKey();
                            return true;
                    }
                }
            }
            return base.ProcessKeyEventArgs(ref m);
        }

		/// <summary>
		/// Deletes the selection or the digit before the cursor.
		/// </summary>
		[Documentation.DocumentationExcludeAttribute]
		protected bool HandleBackspaceKey()
        {
            // Handle locked control and build up position
            if (this.ReadOnly)
                return false;
            int startPos = base.SelectionStart;
            int SelLength = this.SelectionLength;
            string currentText = base.Text;
            int startingPositionJustNumbers = 0;
            bool inDecPos = false;
            int selectionLengthForDeletion = 0;
            decimal dblValue = 0;
            startingPositionJustNumbers = GetStartPositionJustNumbers(currentText, startPos);
            inDecPos = IsInDecimalPosition(currentText, startPos);
            if (SelLength == 0)
            {
                selectionLengthForDeletion = 0;
                int currentStartPos = startPos;
                startPos = GetPrevDataPos(startPos - 1);
                base.SelectionStart = startPos;
                this.SelectionLength = currentStartPos - startPos;
            }
            else
            {
                selectionLengthForDeletion = SelLength;
            }
            if (startPos > 0 && selectionLengthForDeletion == 0)
            {
                startingPositionJustNumbers = startingPositionJustNumbers - 1;
            }
            currentText = DeleteSelectedText();
            dblValue = GetDecimalValue(currentText, startPos);
            currentText = ApplyFormattingAndSetCurrencyText(dblValue);
            PositionCursorAfterEdit(startingPositionJustNumbers, inDecPos, true);
            return true;
        }

		/// <summary>
		/// Converts raw text to a decimal value.
		/// </summary>
		/// <returns>Decimal value corresponding to the current text</returns>
		/// <param name="formattedText">Currently displayed text - may have incumplete currency symbols</param>
		private decimal GetDecimalValue(string formattedText, int startPosition)
        {
            decimal returnValue = 0;

            string rawvalue = String.Empty;
            if (startPosition < formattedText.Length)
            {
                rawvalue = formattedText.Substring(0, startPosition) + formattedText.Substring(startPosition);
            }
            else
            {
                rawvalue = formattedText;
            }
            try
            {
                string symbol = RemoveFormatting(rawvalue);
                returnValue = Convert.ToDecimal(symbol, NumberFormatInfoObject);
            }
            catch
            {
                returnValue = 0;
            }
            if (isNegative && returnValue > 0)
            {
                returnValue = returnValue * -1;
            }
            return returnValue;
        }

        /// <summary>
        /// This gets the position of the cursor ignoring formatting.
        /// </summary>
		private int GetStartPositionJustNumbers(string currentText, int startPosition)
        {
            int startpos = 0;
            for (int i = 0; i < startPosition; i++)
            {
                if (Char.IsDigit(currentText[i]))
                    startpos++;
            }
            return startpos;
        }

		/// <summary>
		/// This method inserts the character handles all the conditions for the edition
		/// based on the current cursor position.
		/// </summary>
		/// <returns>true if character is inserted</returns>
		[Documentation.DocumentationExcludeAttribute]
		protected bool HandleCharacterKey(char charToBeInserted)
        {
            return InsertString(Convert.ToString(charToBeInserted));
        }

		/// <summary>
		/// This method inserts the new text and recalculates the rest of the string.
		/// </summary>
		/// <returns>true if valid characters entered - rejects non-numeric characters</returns>
		[Documentation.DocumentationExcludeAttribute]
		protected bool InsertString(string textToBeInserted)
        {
            int curPos = base.SelectionStart;
            string curText = String.Empty;
            string newText = String.Empty;
            string newRawText = String.Empty;
            int startingPositionJustNumbers = 0;
            int initialZeroCount = 0;
            bool inDecPos = false;
            decimal dblValue = 0;

            newRawText = RemoveFormatting(textToBeInserted);
            curText = base.Text;
            startingPositionJustNumbers = GetStartPositionJustNumbers(curText, curPos);
            initialZeroCount = GetInitialZeroCount(curText, curPos);
            inDecPos = IsInDecimalPosition(curText, curPos);
            curText = DeleteSelectedText();
            int canAccomodate = CanInsert(curText);
            if (canAccomodate == 0)
            {
                if (base.CausesValidation)
                {
                    string invalidText = curText.Substring(0, curPos) + newRawText + curText.Substring(curPos);
                    RaiseValidationError(invalidText, curPos);
                }
                return true;
            }
            else
            {
                if (canAccomodate < newRawText.Length)
                {
                    if (base.CausesValidation)
                    {
                        string invalidText = curText.Substring(0, curPos) + newRawText + curText.Substring(curPos);
                        RaiseValidationError(invalidText, curPos);
                    }
                    newRawText = newRawText.Substring(0, canAccomodate);
                }
            }
            newText = RemoveFormatting(curText.Substring(0, curPos) + newRawText + curText.Substring(curPos));
            if (inDecPos)
            {
                newText = CheckDecimalPartLength(newText);
            }
            dblValue = GetDecimalValue(newText, startingPositionJustNumbers);
            curText = ApplyFormattingAndSetCurrencyText(dblValue);
            if (!inDecPos)
                startingPositionJustNumbers = startingPositionJustNumbers + newRawText.Length - initialZeroCount;
            PositionCursorAfterEdit(startingPositionJustNumbers, inDecPos, false);
            return true;
        }

		/// <summary>
		/// Control default processing is overridden to provide validation functionality
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
        {
            if (!ignoreTextChange)
                base.OnTextChanged(e);
        }

		/// <summary>
		/// Cuts the decimal part of the raw text to the allowed number of decimal digits.
		/// </summary>
        private string CheckDecimalPartLength(string rawText)
        {
            int decimalIndexPosition = 0;
            string decimalPart = string.Empty;
            string substituteText = rawText;

            decimalIndexPosition = GetDecimalSeparatorPosition(rawText);

            if (decimalIndexPosition > 0)
            {
                //Get decimal part of the number
                decimalPart = rawText.Substring(decimalIndexPosition + 1,
                    rawText.Length - decimalIndexPosition - CurrencyDecimalSeparator.Length);

                if (decimalPart.Length > CurrencyDecimalDigits)
                {
                    int substituteLength = decimalPart.Length - CurrencyDecimalDigits;
                    substituteText = rawText.Remove(rawText.Length - substituteLength, substituteLength);
                }
            }

            return substituteText;
        }
		/// <summary>
		/// Counts the leading zeros of the number.
		/// </summary>
		private int GetInitialZeroCount(string currentText, int startPosition)
        {
            bool count = false;
            int zeroCount = 0;
            for (int i = 0; i < base.Text.Length; i++)
            {
                if (Char.IsDigit(currentText[i]) || count)
                {
                    if (currentText[i] == '0')
                    {
                        zeroCount++;
                        count = true;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return zeroCount;
        }

		/// <summary>
		/// Deletes the selection or the digit after the cursor.
		/// </summary>
        [Documentation.DocumentationExcludeAttribute]
        protected bool HandleDeleteKey()
        {
            // Handle locked control and build up position
            if (this.ReadOnly)
                return false;
            int startPos = base.SelectionStart;
            string currentText = base.Text;
            string newText = null;
            int startingPositionJustNumbers = 0;
            bool inDecPos = false;
            decimal dblValue = 0;
            startingPositionJustNumbers = GetStartPositionJustNumbers(currentText, startPos);
            inDecPos = IsInDecimalPosition(currentText, startPos);
            if (SelectionLength == 0)
            {
                int addDec = GetNextDataPos(startPos + 1, inDecPos, false);
                base.SelectionStart = startPos;
                this.SelectionLength = addDec - startPos;
            }
            currentText = DeleteSelectedText();
            newText = RemoveFormatting(currentText.Substring(0, startPos) + currentText.Substring(startPos));
            dblValue = GetDecimalValue(newText, startPos);
            currentText = ApplyFormattingAndSetCurrencyText(dblValue);
            PositionCursorAfterEdit(startingPositionJustNumbers, inDecPos, false);
            return true;
        }

		/// <summary>
		/// Returns true if the position is after the decimal separator.
		/// </summary>
		private bool IsInDecimalPosition(string currentText, int startPosition)
        {
            bool inDecimalPosition = false;
            int currencySymbolPos = currentText.IndexOf(CurrencySymbol);
            if (currencySymbolPos != -1 && currencySymbolPos < startPosition)
            {
                //The cursor is after the currency symbol
                int decimalPosition = GetDecimalSeparatorPosition(currentText);
                if (decimalPosition != -1 && startPosition > decimalPosition)
                {
                    inDecimalPosition = true;
                }
            }
            else
            {
                int decimalPosition = GetDecimalSeparatorPosition(currentText);
                if (decimalPosition != -1 && startPosition > decimalPosition)
                {
                    inDecimalPosition = true;
                }
            }
            return inDecimalPosition;
        }


		/// <summary>
		/// After the cursor has been changed resset the selection start to the correct position
		/// </summary>
		/// <param name="startPositionJustNumbers">The starting position of the cursor as per the raw string</param>
		/// <param name="inDecimalPosition">If the cursor is at a decimal position</param>
		/// <param name="back">If the current operation involves a back operator</param>
		[Documentation.DocumentationExcludeAttribute]
		private void PositionCursorAfterEdit(int startPositionJustNumbers, bool inDecimalPosition, bool back)
        {
            string currentText = base.Text;
            // THE START POSITION HERE IS COUNTED WITHOUT THE $ - SO IT NEEDS ADJUSTMENT
            // THIS IS THE NEW START POSITION
            int i = 0;
            bool found = false;
            for (int j = 0; j < currentText.Length; j++)
            {
                if (Char.IsDigit(currentText[j]))
                {
                    i++;
                    if (startPositionJustNumbers == 0 || i >= startPositionJustNumbers)
                    {
                        i = j + 1;
                        found = true;
                        break;
                    }
                }
            }
            if (!found)
                i = currentText.Length;
            if (i <1)
                i = GetDecimalSeparatorPosition(currentText);
            else if (i > currentText.Length)
                i = currentText.Length;
            i = GetNextDataPos(i, inDecimalPosition, back);
            SetEmptySelection(i);
        }


		/// <summary>
		/// Toggles the sign of the value.
		/// </summary>
        [Documentation.DocumentationExcludeAttribute]
        protected bool HandleSubtractKey()
        {
            // Handle locked control and build up position
            if (this.ReadOnly)
                return false;
            int startPos = base.SelectionStart;
            int newStartPosition = 0;
            decimal dblValue = 0;
            string currentText = base.Text;
            bool inDecimalPosition = false;
            inDecimalPosition = IsInDecimalPosition(currentText, startPos);
            newStartPosition = GetStartPositionJustNumbers(currentText, startPos);
            isNegative = !isNegative;
            dblValue = GetDecimalValue(base.Text, 0);
            if (isNegative && dblValue > 0)
            {
                dblValue = dblValue * -1;
            }
            ApplyFormattingAndSetCurrencyText(dblValue);
            PositionCursorAfterEdit(newStartPosition, inDecimalPosition, false);
            return true;
        }

		/// <summary>
		/// Moves the cursor behind the decimal separator.
		/// </summary>
		[Documentation.DocumentationExcludeAttribute]
		protected bool HandleDecimalKey()
        {
            string currentText = base.Text;
            int decimalpos = GetDecimalSeparatorPosition(currentText);
            decimalpos++;
            SetEmptySelection(decimalpos);
            return true;
        }

#endregion

	}
}

#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

#endregion //Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// An editor of a number that shows the number with the decimal and group symbols it is set to.
	/// </summary>
	public class UltraCalculatorDropDown : UltraControlBase
	{
		#region Private Members

		private UltraCalculatorDropDownUIElement controlElement;
		private UltraCalculatorDropDownOwnerInfo ownerInfo;
		private double value;
		private bool autoDetectDecimalSymbol = true;
		private bool autoDetectGroupSymbol = true;
		private string decimalSymbol;
		private string groupSymbol;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the editor with the value zero and the symbols of the current culture.
		/// </summary>
		public UltraCalculatorDropDown()
		{
			this.decimalSymbol = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			this.groupSymbol = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
			this.UpdateText();
		}

		#endregion //Constructor

		#region Properties

		#region Value

		/// <summary>
		/// Gets or sets the number.
		/// </summary>
		[DefaultValue(0.0)]
		public double Value
		{
			get { return this.value; }
			set
			{
				if (value == this.value)
					return;

				this.value = value;
				this.UpdateText();
			}
		}

		#endregion //Value

		#region AutoDetectDecimalSymbol

		/// <summary>
		/// Gets or sets whether the decimal symbol comes from the regional settings instead of <see cref="DecimalSymbol"/>.
		/// </summary>
		[DefaultValue(true)]
		public bool AutoDetectDecimalSymbol
		{
			get { return this.autoDetectDecimalSymbol; }
			set
			{
				if (value == this.autoDetectDecimalSymbol)
					return;

				this.autoDetectDecimalSymbol = value;
				this.UpdateText();
			}
		}

		#endregion //AutoDetectDecimalSymbol

		#region AutoDetectGroupSymbol

		/// <summary>
		/// Gets or sets whether the group symbol comes from the regional settings instead of <see cref="GroupSymbol"/>.
		/// </summary>
		[DefaultValue(true)]
		public bool AutoDetectGroupSymbol
		{
			get { return this.autoDetectGroupSymbol; }
			set
			{
				if (value == this.autoDetectGroupSymbol)
					return;

				this.autoDetectGroupSymbol = value;
				this.UpdateText();
			}
		}

		#endregion //AutoDetectGroupSymbol

		#region DecimalSymbol

		/// <summary>
		/// Gets or sets the decimal symbol used when <see cref="AutoDetectDecimalSymbol"/> is false.
		/// </summary>
		public string DecimalSymbol
		{
			get { return this.decimalSymbol; }
			set
			{
				if (string.IsNullOrEmpty(value))
					throw new ArgumentException(Shared.SR.GetString("UltraCalculatorDropDown_Exception_EmptySymbol"), "value");

				this.decimalSymbol = value;
				this.UpdateText();
			}
		}

		#endregion //DecimalSymbol

		#region GroupSymbol

		/// <summary>
		/// Gets or sets the group symbol used when <see cref="AutoDetectGroupSymbol"/> is false.
		/// </summary>
		public string GroupSymbol
		{
			get { return this.groupSymbol; }
			set
			{
				if (string.IsNullOrEmpty(value))
					throw new ArgumentException(Shared.SR.GetString("UltraCalculatorDropDown_Exception_EmptySymbol"), "value");

				this.groupSymbol = value;
				this.UpdateText();
			}
		}

		#endregion //GroupSymbol

		#region OwnerInfo

		internal UltraCalculatorDropDownOwnerInfo OwnerInfo
		{
			get
			{
				if (this.ownerInfo == null)
					this.ownerInfo = new UltraCalculatorDropDownOwnerInfo(this);
				return this.ownerInfo;
			}
		}

		#endregion //OwnerInfo

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the editor.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new UltraCalculatorDropDownUIElement(this);
				return this.controlElement;
			}
		}

		#endregion //ControlUIElement

		#endregion //Properties

		#region Methods

		// The text shown is the value formatted with the format info of the owner.
		private void UpdateText()
		{
			string format;
			IFormatProvider provider;
			this.OwnerInfo.GetFormatInfo(this, out format, out provider);

			this.Text = this.value.ToString(format, provider != null ? provider : CultureInfo.CurrentCulture);

			if (this.controlElement != null)
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		#endregion //Methods
	}
}

/*
 * Supplies the calculator drop-down's UI element and the owner object that tells the editor how to
 * format numbers. The UI element only hands the control to its base class. The owner info reads
 * the control's decimal and group symbol settings in GetFormatInfo and turns them into a format
 * provider. The format string it returns is always null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Accessibility;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinMaskedEdit;
using DrawingColor = System.Drawing.Color;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    public class UltraCalculatorDropDownUIElement : EditorWithTextDropDownControlUIElementBase
    {
        #region Constructor
        public UltraCalculatorDropDownUIElement(UltraCalculatorDropDown control)
            : base(control)
        {
        } 
        #endregion //Constructor
    }

    public class UltraCalculatorDropDownOwnerInfo : EditorWithTextDropDownControlOwnerBase
    {
        #region Member Variables

        private UltraCalculatorDropDown owner;

        #endregion //Member Variables

        #region Constructor
        public UltraCalculatorDropDownOwnerInfo(UltraCalculatorDropDown owner)
            : base(owner)
        {
            this.owner = owner;
        }
        #endregion //Constructor

        #region Base Class Overrides

        /// <summary>
        /// Returns a null provider when both symbols are auto-detected, and the current culture
        /// when both symbols already match it. Otherwise it returns a new culture with the
        /// non-auto-detected separators replaced.
        /// </summary>
        public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
        {
            format = null;
            provider = null;

            if (this.owner.AutoDetectDecimalSymbol && this.owner.AutoDetectGroupSymbol)
            {
                provider = null;
                return;
            }

            // Compares both symbols even when one of them is auto-detected.
            if (this.owner.DecimalSymbol == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator &&
                this.owner.GroupSymbol == CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator)
            {
                provider = CultureInfo.CurrentCulture;
                return;
            }

            // Builds a separate culture object, so changing separators never alters the thread's
            // CurrentCulture.
            IFormatProvider newProvider = new CultureInfo(CultureInfo.CurrentCulture.Name);

            if (!this.owner.AutoDetectDecimalSymbol ||
                !this.owner.AutoDetectGroupSymbol)
            {
                NumberFormatInfo nfi = newProvider.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
                if (nfi != null)
                {
                    // With an en-US culture, DecimalSymbol "," and group auto-detection on, the
                    // decimal separator becomes "," and the group separator keeps the culture's
                    // ",".
                    if (!this.owner.AutoDetectDecimalSymbol)
                        nfi.NumberDecimalSeparator = this.owner.DecimalSymbol;
                    if (!this.owner.AutoDetectGroupSymbol)
                        nfi.NumberGroupSeparator = this.owner.GroupSymbol;
                }
            }

            provider = newProvider;
        }

        #endregion //Base Class Overrides
    }
}

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
	/// <summary>
	/// Summary description for MaskUITypeEditor.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MaskUITypeEditor : UITypeEditorListBase
	{
		//Added a width to the maskas the list looks funny is it is too narrow.
		protected override void InitializeListBox(System.Windows.Forms.ListBox listbox)
		{
			base.InitializeListBox(listbox);
			
			// We need to add some width to account for the vertical scrollbar if it does appear, but we should always add
			// a horizontal scrollbar height.
			listbox.HorizontalScrollbar= true;
			// Fixed width keeps long mask descriptions readable.
			listbox.Width = 300;
			// Reserves two scroll bar heights beyond the preferred height so the horizontal scroll
			// bar never hides the last item.
			listbox.Height = listbox.PreferredHeight + (2 * ScaledSystemInformation.GetHorizontalScrollBarHeight(listbox));
		}

        /// <summary>
        /// Standard masks are listed only when the property's converter is a MaskTypeConverter;
        /// otherwise the drop-down is empty.
        /// </summary>
        protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
        {
			if (null != context && null != context.PropertyDescriptor)
			{
				MaskTypeConverter conv = context.PropertyDescriptor.Converter as MaskTypeConverter;
				if (null != conv)
					return MaskTypeConverter.GetStandardMasks(context);
			}

			return new object[0];
        }

        /// <summary>
        /// Unwraps a mask/description pair so the property stores only the mask pattern; any other
        /// selection is returned as it stands.
        /// </summary>
        protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
        {
			if (selectedEntry is MaskTypeConverter.MaskDescPair)
				return ((MaskTypeConverter.MaskDescPair)selectedEntry).mask;

			return selectedEntry;
        }
	}
}

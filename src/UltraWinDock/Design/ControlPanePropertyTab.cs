using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Property tab that lists the <see cref="DockableControlPane"/> of the selected control.
	/// </summary>
	public class ControlPanePropertyTab : PropertyTab
	{
		/// <summary>
		/// Returns the name of the tab.
		/// </summary>
		public override string TabName
		{
			get { return Infragistics.Shared.SR.GetString("ControlPanePropertyTabName"); }
		}

		/// <summary>
		/// Returns the bitmap of the tab.
		/// </summary>
		public override Bitmap Bitmap
		{
			get { return new Bitmap(16, 16); }
		}

		/// <summary>
		/// Returns the properties of the control pane that holds the component.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
		{
			Control control = component as Control;
			DockableControlPane pane = null;

			if (control != null && control.Site != null)
			{
				IContainer container = control.Site.Container;

				if (container != null)
				{
					foreach (IComponent item in container.Components)
					{
						UltraDockManager manager = item as UltraDockManager;

						if (manager != null)
						{
							pane = manager.PaneFromControl(control);

							if (pane != null)
								break;
						}
					}
				}
			}

			if (pane == null)
				return new PropertyDescriptorCollection(null);

			return TypeDescriptor.GetProperties(pane, attributes);
		}
	}
}

/*
 * One text block of the description area: the header, the first body or the second body, chosen by
 * descriptionType. It wraps text over several lines and paints its own background. Its appearance
 * is resolved first by the navigator form for that description type, then by the base element. The
 * style role comes from the type's mapped role. The owning navigator form is found through
 * whichever host control the element sits in.
 */
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	internal class NavigatorDescriptionBoxImageAndTextUIElement : ImageAndTextUIElementEx
	{
		#region Private Members

		/// <summary>
		/// Selects both the appearance layer and the style role, so one class serves all three
		/// blocks.
		/// </summary>
		private NavigatorDescriptionType descriptionType;

		#endregion Private Members

		#region Constructors

		public NavigatorDescriptionBoxImageAndTextUIElement(UIElement parent, NavigatorDescriptionType descriptionType, Image image, string text)
			: base (parent)
        {
			this.descriptionType = descriptionType;
			
			this.Text = text;
			this.Image = image;
			this.MultiLine = true;
			// Each block paints its own background, so a per-type BackColor appears even on the
			// transparent box.
			this.DrawsBackColor = true;
        }

		#endregion Constructors

		#region Base Class Overrides

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			NavigatorForm navigatorForm = this.NavigatorForm;

			// Type-specific settings are merged before the base class, so they take precedence
			// over its defaults.
			navigatorForm.ResolveItemDescriptionAppearance(ref appearance, ref requestedProps, this.descriptionType);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion Base Class Overrides

		#region Private Properties

		private NavigatorForm NavigatorForm
		{
			get
			{
				// Works in either host control; the getter returns null when the element belongs
				// to any other control.
				Control parent = this.Control;

				NavigatorDescriptionBox box = parent as NavigatorDescriptionBox;
				if (box != null)
					return box.NavigatorForm;

				NavigatorPanel panel = parent as NavigatorPanel;
				if (panel != null)
					return panel.NavigatorForm;

				return null;
			}
		} 

		#endregion Private Properties

		#region Properties

		public override UIRole UIRole
		{
			get
			{
				UltraDockManager manager = this.NavigatorForm.DockManager;
				// Maps the description type to its style role, for example the header type to the
				// header's role.
				StyleUtils.Role role = NavigatorForm.DescriptionTypeToStyleRole(this.descriptionType);

				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, role);
			}
		}
		
		#endregion Properties
	}
}

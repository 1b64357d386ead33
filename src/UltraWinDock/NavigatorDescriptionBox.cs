/*
 * Hosts the description area of the navigator form and redraws it whenever the selection changes.
 * The constructor subscribes to the form's SelectedIndexChanged, and the handler dirties the child
 * elements so the UI element rebuilds the header and body blocks for the newly selected item. The
 * root UI element is created lazily on first access and reused. ResolveAppearance builds the
 * area's look in layers: an application style role, the navigator's ItemDescriptionAreaAppearance
 * and general Appearance, then defaults of a transparent background and the form's border colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	#region NavigatorDescriptionBox Class

	internal class NavigatorDescriptionBox : UltraControlBase
	{
		#region Private Members

		/// <summary>
		/// Created lazily by ControlUIElement and kept for the control's lifetime.
		/// </summary>
		private NavigatorDescriptionBoxUIElement controlUIElement = null;
		private NavigatorForm navigatorForm = null;

		#endregion // Private Members

		#region Constructor

		public NavigatorDescriptionBox(NavigatorForm navigatorForm)
		{
			this.navigatorForm = navigatorForm;

			this.TabStop = false;
			// The box only displays information, so it is kept out of tab order and cannot take
			// focus.
			this.SetStyle( ControlStyles.Selectable, false );

			// Ties redrawing to the form's selection, so the box never shows a stale item.
			this.navigatorForm.SelectedIndexChanged += new EventHandler(navigatorForm_SelectedIndexChanged);

			// Windows Forms throws an ArgumentException when a transparent BackColor is assigned
			// unless this style is set first, so these two lines must stay in this order.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			this.BackColor = System.Drawing.Color.Transparent;
		}

		#endregion // Constructor

		#region Base Class Overrides

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlUIElement == null)
				{
					this.controlUIElement = new NavigatorDescriptionBoxUIElement(this);
				}

				return this.controlUIElement;
			}
		}
		#endregion // Base Class Overrides

		#region Internal Properties

		public UltraDockManager DockManager
		{
			get { return this.navigatorForm.DockManager; }
		}

		public NavigatorForm NavigatorForm
		{
			get { return this.navigatorForm; }
		}

		public NavigatorDescriptionBoxUIElement UIElement
		{
			get { return this.ControlUIElement as NavigatorDescriptionBoxUIElement; }
		}

		#endregion // Internal Properties

		#region Methods
		/// <summary>
		/// Determines the resolved AppearanceData object for the control
		/// </summary>
		/// <param name="appearance">The uninitialized or partially initialized AppearanceData object which should receive property values.</param>
		/// <param name="requestedProps">One or more members of the <see cref="Infragistics.Win.AppearancePropFlags"/> enumeration specifying which properties are needed.</param>
		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo ro;
			// Also returns ro, which decides whether the style role is applied before or after the
			// control settings and whether those settings are used at all.
			UIRole role = StyleUtils.GetRole(this.DockManager, StyleUtils.Role.NavigatorItemDescArea, out ro);

			NavigatorSettings navigatorSettings = this.navigatorForm.NavigatorSettings;

			// Each source fills only the flags still requested, so whichever runs first wins; a
			// style applied here overrides the control settings below.
			if (ro.UseStyleBefore == true)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (ro.UseControlInfo)
			{
				if (navigatorSettings.ItemDescriptionAreaAppearance != null)
					navigatorSettings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);

				// Preserve the background appearance properties so that the
				// navigator's general appearance does not supply them.
				// 
				AppearancePropFlags propsPreserved = requestedProps & ( 
					AppearancePropFlags.BackColor
					| AppearancePropFlags.ImageBackground
					| AppearancePropFlags.BackColor2
					| AppearancePropFlags.BackGradientStyle );

				// Hides the background flags from the general navigator Appearance, so only
				// ItemDescriptionAreaAppearance can set the area's background. For example, a red
				// BackColor on the navigator does not paint this box.
				requestedProps = requestedProps & ~( 
					AppearancePropFlags.BackColor
					| AppearancePropFlags.ImageBackground
					| AppearancePropFlags.BackColor2
					| AppearancePropFlags.BackGradientStyle );

				if (navigatorSettings.Appearance != null)
					navigatorSettings.Appearance.MergeData(ref appearance, ref requestedProps);

				// Restores the still-unresolved background flags so the later style role and the
				// defaults below can still supply them.
				requestedProps |= propsPreserved;
			}

			if (ro.UseStyleAfter == true)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// A requested BackColor that no source set falls back to transparent, letting the
			// navigator form's background show through.
			if (((long)requestedProps & (long)AppearancePropFlags.BackColor) > 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (((long)requestedProps & (long)AppearancePropFlags.BackColor2) > 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
			{
				appearance.BackColor2 = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if (((long)requestedProps & (long)AppearancePropFlags.BorderColor) > 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				// When nothing else supplied a border colour, the box matches the navigator form's
				// border.
				appearance.BorderColor = this.navigatorForm.BorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		#endregion // Methods

		#region Event Handlers

		private void navigatorForm_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Marks the children dirty so PositionChildElements runs again and reads the new
			// SelectedItemDescriptionInfo.
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion // Event Handlers
	}

	#endregion // NavigatorDescriptionBox Class

}

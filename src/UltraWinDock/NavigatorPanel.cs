/*
 * Supplies the header and footer panels of the navigator dialog. Each panel is bound to one
 * NavigatorForm and one style role when it is constructed. Its lazily created
 * NavigatorPanelUIElement asks for colors through ResolveAppearance, which layers the app style,
 * the dock manager's NavigatorSettings and built-in per-style defaults. When the form's selection
 * changes, the element's children are dirtied so the newly selected item's text is laid out again.
 * For the rounded style, the window region is rebuilt with rounded top or bottom corners when the
 * handle is created and when the client size changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	// Design of the navigator panel (header, footer) is driven by the style settings
	//
	internal class NavigatorPanel : UltraControlBase
	{
		private NavigatorPanelUIElement controlUIElement;

		// NavigatorForm reference to hold onto so that UIElement can look at 
		// data and draw accordingly
		//
		private NavigatorForm navigatorForm;

		// This keeps track of the rect for which we've created our border region 
		// so we only do it again if the bounds change.
		//
		private Rectangle currentRegionRect = Rectangle.Empty;

		/// <summary>
		/// Decides both the appearance chain and which children the UI element builds. Header and
		/// footer have their own handling; any other role resolves as the dialog itself and gets no
		/// rounded region.
		/// </summary>
		private StyleUtils.Role role;

		/// <summary>
		/// The form must be non-null: it is used at once to subscribe, and later for settings, the
		/// dock manager and the selected item.
		/// </summary>
		public NavigatorPanel( NavigatorForm navigatorForm, StyleUtils.Role role )
		{
			this.navigatorForm = navigatorForm;
			this.role = role;

			// Selection changes reach this panel only through this subscription, which leads to
			// the text being re-laid out for the new item.
			this.navigatorForm.SelectedIndexChanged += navigatorForm_SelectedIndexChanged;
		}

		// Only one UIElement with drawing driven off of style settings
		//
		protected override ControlUIElementBase ControlUIElement
		{
			get 
			{
				// create the control ui element if it doesn't already have one
				//
				if( null == this.controlUIElement )
					this.controlUIElement = new NavigatorPanelUIElement( this, this.navigatorForm.DockManager );

				return this.controlUIElement;
			}	
		}

		#region CreateHandle

		protected override void CreateHandle()
		{
			base.CreateHandle();

			// A region needs a window handle, so it is first applied here. Size changes that
			// happen before the handle exists return early in SetRoundedBorderRegion.
			this.SetRoundedBorderRegion();
		}

		#endregion // CreateHandle

		#region OnSizeChanged

		/// <summary>
		/// Raises the <see cref="Control.SizeChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> instance that contains the event data.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			// Has an effect only when the client rectangle differs from the one last cached.
			this.SetRoundedBorderRegion();
		}

		#endregion // OnSizeChanged

		#region ResolveAppearance

		/// <summary>
		/// Entry point used by NavigatorPanelUIElement.InitAppearance; it passes along this panel's
		/// dock manager and role.
		/// </summary>
		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{			
			NavigatorPanel.ResolveAppearance(ref appearance, ref requestedProps, this.navigatorForm.DockManager, this.role);
		}

        /// <summary>
        /// Resolution runs in a fixed order: the role's style first if the style says so, then the
        /// NavigatorSettings appearances, then the style again if it comes after, and finally
        /// hard-coded defaults. Every stage shares the same requestedProps flags. The defaults
        /// stage only fills properties that are still requested and unset, so anything resolved
        /// earlier is kept.
        /// </summary>
        internal static void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role)
        {
            Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder;
            Infragistics.Win.AppStyling.UIRole uiRole = StyleUtils.GetRole(dockManager, role, out resolutionOrder);

            // resolve the role based on the app style.
            if (resolutionOrder.UseStyleBefore)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            // handle the appearance of the header, footer and item description area.
            if (resolutionOrder.UseControlInfo)
            {
                #region NavigatorSettings

                // Footer and header each merge their own area appearance first, then the shared
                // item-description appearance. The dialog role uses only the general Appearance,
                // and other roles merge nothing here.
                NavigatorSettings settings = dockManager.NavigatorSettings;

                switch (role)
                {
                    case StyleUtils.Role.NavigatorDialogFooter:
                        {
                            if (settings.HasFooterAreaAppearance)
                                settings.FooterAreaAppearance.MergeData(ref appearance, ref requestedProps);

                            if (settings.HasItemDescriptionAreaAppearance)
                                settings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
                        }
                        break;

                    case StyleUtils.Role.NavigatorDialogHeader:
                        {
                            if (settings.HasHeaderAreaAppearance)
                                settings.HeaderAreaAppearance.MergeData(ref appearance, ref requestedProps);

                            if (settings.HasItemDescriptionAreaAppearance)
                                settings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);
                        }
                        break;

                    case StyleUtils.Role.NavigatorDialog:
                        {
                            // dialog itself
                            if (settings.HasAppearance)
                                settings.Appearance.MergeData(ref appearance, ref requestedProps);
                            break;
                        }
                }

                #endregion //NavigatorSettings
            }

			// resolve the role based on the app style.
			if (resolutionOrder.UseStyleAfter)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal); 

			// Runs last even when the style skipped control info, so requested values left unset
			// by the style and the settings still receive a fallback.
			ResolveAppearanceDefaults( ref appearance, ref requestedProps, dockManager, role );
		}


		private static void ResolveAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role )
		{
			// Both newer styles share one set of defaults, while VisualStudio2005 and any unlisted
			// style share the other. Within each set, roles other than header and footer get the
			// dialog defaults.
			NavigatorStyle currentStyle = dockManager.NavigatorSettings.NavigatorStyleResolved;

            switch (currentStyle)
            {
                case NavigatorStyle.VisualStudio2008:
                case NavigatorStyle.VisualStudio2010:
                    {
                        switch (role)
                        {
                            case StyleUtils.Role.NavigatorDialogFooter:
                                ResolveAppearanceDefaultsNavigatorDialogFooterVS2008(ref appearance, ref requestedProps);
                                return;

                            case StyleUtils.Role.NavigatorDialogHeader:
                                ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008(ref appearance, ref requestedProps);
                                return;

                            default:
                                ResolveAppearanceDefaultsNavigatorDialogVS2008(ref appearance, ref requestedProps);
                                return;
                        }
                    }

                case NavigatorStyle.VisualStudio2005:
                default:
                    {
                        switch (role)
                        {
                            case StyleUtils.Role.NavigatorDialogFooter:
                                ResolveAppearanceDefaultsNavigatorDialogFooterVS2005(ref appearance, ref requestedProps);
                                return;

                            case StyleUtils.Role.NavigatorDialogHeader:
                                ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005(ref appearance, ref requestedProps);
                                return;

                            default:
                                ResolveAppearanceDefaultsNavigatorDialogVS2005(ref appearance, ref requestedProps);
                                return;
                        }
                    }
            }
		}

        /// <summary>
        /// Each default helper follows one rule per property: act only if the caller still requests
        /// it and nothing earlier set it, then assign the fallback and clear its flag. For example,
        /// with requestedProps = BackColor | ForeColor and no back color set, this leaves BackColor
        /// = ControlLightLight and requestedProps = ForeColor.
        /// </summary>
        private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.ControlLightLight;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// Same rule, but with a fixed RGB back color, so this footer does not follow system
        /// colors.
        /// </summary>
        private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.FromArgb(238, 245, 250);
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// The fallback is a system color, so it follows the user's Windows color scheme.
        /// </summary>
        private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.ControlDarkDark;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// Besides a fixed back color, this supplies the named embedded header image when an image
        /// is requested and none was set. PositionChildElementsHeader requests only this Image
        /// flag, so it can place the image at the panel's right edge.
        /// </summary>
        private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.FromArgb(13, 82, 143);
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.Image) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
            {
                appearance.Image = Utilities.CreateImageFromResource("Graphics.NavigatorDialog_VS2008_HeaderImage.png");
                requestedProps &= ~AppearancePropFlags.Image;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }
        }

        /// <summary>
        /// Supplies a vertical gradient between two fixed colors. Each of the three properties is
        /// filled on its own, so a user-set BackColor still blends into the default BackColor2.
        /// </summary>
        private static void ResolveAppearanceDefaultsNavigatorDialogVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.FromArgb(255, 255, 255);
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = Color.FromArgb(202, 224, 241);
                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = GradientStyle.Vertical;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }
        }

		#endregion // ResolveAppearance

		#region SetRoundedBorderRegion

		private void SetRoundedBorderRegion()
		{
			// CreateHandle calls this again once the handle exists.
			if ( this.IsHandleCreated == false )
				return;

			Rectangle clientRect = this.ClientRectangle;

			// Don't create a new region if it's already created for these
			// bounds.
			//
			if ( clientRect.Equals( this.currentRegionRect ) )
				return;

			// The rect is cached before the style check. As a result, styles that skip rounding
			// also skip this work until the bounds change.
			this.currentRegionRect = this.ClientRectangle;

			// Only the rounded-style dialog assigns a region here; other styles leave Region
			// untouched.
			if ( this.navigatorForm.NavigatorSettings.IsVisualStudio2008StyleDialog )
			{
				// A SecurityException while assigning the region is swallowed, and the panel keeps
				// whatever region it had. Because currentRegionRect was already updated, no retry
				// happens until the size changes.
				try
				{
					// Captured before replacement so the old region can be disposed once the new
					// one is assigned. For roles without a case the references match, so the
					// region is kept and not disposed.
					Region oldRegion = this.Region;

					switch ( this.role )
					{
						case StyleUtils.Role.NavigatorDialogFooter : 
							// Only the bottom corners are rounded, so the footer's top edge stays
							// square where it meets the dialog body.
							this.Region = DrawUtility.CreateBorderRegion( this.currentRegionRect, UIElementBorderStyle.Rounded4, Corners.Bottom );
							break;
						case StyleUtils.Role.NavigatorDialogHeader : 
							// Only the top corners are rounded, for the header.
							this.Region = DrawUtility.CreateBorderRegion( this.currentRegionRect, UIElementBorderStyle.Rounded4, Corners.Top );
							break;
					}

					if ( null != oldRegion && ! object.ReferenceEquals( oldRegion, this.Region ) )
						oldRegion.Dispose();
				}
				catch ( System.Security.SecurityException ) 
				{
				}
			}
		}

		#endregion // SetRoundedBorderRegion

		#region NavigatorForm

		public NavigatorForm NavigatorForm
		{
			get { return this.navigatorForm; }
		}

		#endregion // NavigatorForm

		#region Role

		internal StyleUtils.Role Role
		{
			get { return this.role; }
		}

		#endregion // Role

		#region UIRole

		internal UIRole UIRole
		{
			// Looked up from the dock manager on every read rather than cached.
			get { return StyleUtils.GetRole( this.navigatorForm.DockManager, this.role ); }
		}

		#endregion // UIRole

		#region navigatorForm_SelectedIndexChanged

		private void navigatorForm_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// Dirtying the children makes the element run PositionChildElements again, which
			// rebuilds the header or footer text for the newly selected item.
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion // navigatorForm_SelectedIndexChanged
	}
}

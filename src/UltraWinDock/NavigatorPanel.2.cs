/*
 * Implements a navigator dialog panel whose drawing goes through a UI element that is created on
 * first use. Its colours come from a layered appearance resolution: the app style role before
 * and/or after the dock manager's navigator settings, then fixed defaults for the navigator style
 * and this panel's role. When the dialog is in the Visual Studio 2008 style, the header and footer
 * are clipped to a region with rounded corners. That region is rebuilt on handle creation and on
 * resize, but only when the client rectangle has changed. A change of selection in the owning form
 * marks the child elements dirty.
 */
using System;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinDock
{
    internal class NavigatorPanel : UltraControlBase
    {
        /// <summary>
        /// Cached UI element; it stays null until the ControlUIElement getter first runs.
        /// </summary>
        private NavigatorPanelUIElement controlUIElement;
        private NavigatorForm navigatorForm;
        /// <summary>
        /// The role picks which settings appearances are merged, which set of defaults applies and
        /// which corners get rounded.
        /// </summary>
        private StyleUtils.Role role;
        /// <summary>
        /// Client rectangle the current region was built for. It starts as Empty, so a client
        /// rectangle that is itself empty never produces a region.
        /// </summary>
        private Rectangle currentRegionRect = Rectangle.Empty;

        public NavigatorPanel(NavigatorForm navigatorForm, StyleUtils.Role role)
        {
            this.navigatorForm = navigatorForm;
            this.role = role;
            // Keeps the drawn elements in step with the form's selection; see the handler at the
            // end of the class.
            this.navigatorForm.SelectedIndexChanged += new EventHandler(this.navigatorForm_SelectedIndexChanged);
        }

        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if (this.controlUIElement == null)
                {
                    // Built lazily with the owning form's dock manager, so NavigatorForm must
                    // already be assigned.
                    this.controlUIElement = new NavigatorPanelUIElement(this, this.navigatorForm.DockManager);
                }
                return this.controlUIElement;
            }
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();

            // Runs after base.CreateHandle because SetRoundedBorderRegion returns early while no
            // handle exists.
            this.SetRoundedBorderRegion();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // A new size needs a new rounded outline; an unchanged size is skipped inside the
            // call.
            this.SetRoundedBorderRegion();
        }


        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Supplies this panel's dock manager and role to the static overload.
            ResolveAppearance(ref appearance, ref requestedProps, this.navigatorForm.DockManager, this.role);
        }

        /// <summary>
        /// Control settings are used only when the resolution info allows them. The defaults always
        /// run last and fill a property only if it is still requested and still unset.
        /// </summary>
        internal static void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role)
        {
            // set the default values from the appstyle
            Infragistics.Win.AppStyling.ResolutionOrderInfo info;
            // The info flags say whether the style role is applied before the control settings,
            // whether the control settings are used at all, and whether the style role is applied
            // after them.
            Infragistics.Win.AppStyling.UIRole styleRole = StyleUtils.GetRole(dockManager, role, out info);

            if (info.UseStyleBefore)
                styleRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            if (info.UseControlInfo)
            {
                NavigatorSettings settings = dockManager.NavigatorSettings;

                // default values for an areas component
                switch (role)
                {
                    // The footer offers its own area appearance first and then the shared item
                    // description area appearance.
                    case StyleUtils.Role.NavigatorDialogFooter:
                        {
                            if (settings.HasFooterAreaAppearance)
                                settings.FooterAreaAppearance.MergeData(ref appearance, ref requestedProps);

                            if (settings.HasItemDescriptionAreaAppearance)
                                settings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);

                            break;
                        }

                    // The header follows the same order as the footer: its own area appearance,
                    // then the item description area.
                    case StyleUtils.Role.NavigatorDialogHeader:
                        {
                            if (settings.HasHeaderAreaAppearance)
                                settings.HeaderAreaAppearance.MergeData(ref appearance, ref requestedProps);

                            if (settings.HasItemDescriptionAreaAppearance)
                                settings.ItemDescriptionAreaAppearance.MergeData(ref appearance, ref requestedProps);

                            break;
                        }

                    // Only the dialog body uses the general Appearance; any other role merges no
                    // control settings here.
                    case StyleUtils.Role.NavigatorDialog:
                        {
                            if (settings.HasAppearance)
                                settings.Appearance.MergeData(ref appearance, ref requestedProps);

                            break;
                        }
                }
            }

            if (info.UseStyleAfter)
                styleRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

            ResolveAppearanceDefaults(ref appearance, ref requestedProps, dockManager, role);
        }

        private static void ResolveAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UltraDockManager dockManager, StyleUtils.Role role)
        {
            // Only VisualStudio2008 and VisualStudio2010 use the 2008 defaults; every other style
            // falls to the 2005 set. In both sets, any role other than footer or header gets the
            // dialog body defaults.
            NavigatorStyle style = dockManager.NavigatorSettings.NavigatorStyleResolved;

            if (style != NavigatorStyle.VisualStudio2008
                && style != NavigatorStyle.VisualStudio2010)
            {
                switch (role)
                {
                    case StyleUtils.Role.NavigatorDialogFooter:
                        ResolveAppearanceDefaultsNavigatorDialogFooterVS2005(ref appearance, ref requestedProps);
                        break;

                    case StyleUtils.Role.NavigatorDialogHeader:
                        ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005(ref appearance, ref requestedProps);
                        break;

                    default:
                        ResolveAppearanceDefaultsNavigatorDialogVS2005(ref appearance, ref requestedProps);
                        break;
                }
            }
            else
            {
                // defaults for visual studio 2008 style
                switch (role)
                {
                    case StyleUtils.Role.NavigatorDialogFooter:
                        ResolveAppearanceDefaultsNavigatorDialogFooterVS2008(ref appearance, ref requestedProps);
                        break;

                    case StyleUtils.Role.NavigatorDialogHeader:
                        ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008(ref appearance, ref requestedProps);
                        break;

                    default:
                        ResolveAppearanceDefaultsNavigatorDialogVS2008(ref appearance, ref requestedProps);
                        break;
                }
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // A default is written only when BackColor is requested and no earlier layer set it;
            // clearing the bit marks it as resolved. Example: requestedProps = BackColor |
            // ForeColor with no back colour set gives BackColor = ControlLightLight and leaves
            // only ForeColor requested.
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.ControlLightLight;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogFooterVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.FromArgb(238, 245, 250);
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = SystemColors.ControlDarkDark;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogHeaderVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.FromArgb(13, 82, 143);
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            // Loads the header image from an embedded resource whenever an image is requested and
            // not already set.
            if ((requestedProps & AppearancePropFlags.Image) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
            {
                appearance.Image = Utilities.CreateImageFromResource("Graphics.NavigatorDialog_VS2008_HeaderImage.png");
                requestedProps = requestedProps & ~AppearancePropFlags.Image;
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogVS2005(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Same rule as the other default methods, written as nested checks.
            if ((requestedProps & AppearancePropFlags.BackColor) > 0)
            {
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = SystemColors.Control;
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                }
            }
        }

        private static void ResolveAppearanceDefaultsNavigatorDialogVS2008(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Each of the three body defaults is checked on its own. A BackColor set by a style
            // still receives the default BackColor2 and vertical gradient, and together they form
            // a white-to-light-blue gradient.
            if ((requestedProps & AppearancePropFlags.BackColor) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = Color.FromArgb(255, 255, 255);
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = Color.FromArgb(202, 224, 241);
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
            }
        }


        /// <summary>
        /// Clips the header or footer window to rounded corners in the VS2008-style dialog.
        /// </summary>
        private void SetRoundedBorderRegion()
        {
            // A window region needs a handle; CreateHandle calls this again once the handle
            // exists.
            if (!this.IsHandleCreated)
                return;

            Rectangle clientRect = this.ClientRectangle;

            // Avoids rebuilding and replacing the region when the size has not changed.
            if (clientRect.Equals(this.currentRegionRect))
                return;

            // Recorded before the style check, so a dialog in another style also stops retrying
            // until the size changes.
            this.currentRegionRect = this.ClientRectangle;
            
            if (navigatorForm.NavigatorSettings.IsVisualStudio2008StyleDialog)
            {
                // Setting Region can throw a SecurityException. It is swallowed, so the panel
                // keeps its previous shape instead of failing.
                try
                {
                    // Kept so it can be disposed once a new region has replaced it.
                    Region oldRegion = this.Region;
 
                    // Only the footer and header get a region. For other roles Region is
                    // unchanged, so oldRegion equals it and is not disposed.
                    switch (this.role)
                    {
                        case StyleUtils.Role.NavigatorDialogFooter:
                            // The footer rounds its bottom corners and the header its top corners,
                            // so together they cap the dialog at both ends.
                            this.Region = DrawUtility.CreateBorderRegion(this.currentRegionRect, UIElementBorderStyle.Rounded4, Corners.Bottom);
                            break;

                        case StyleUtils.Role.NavigatorDialogHeader:
                            this.Region = DrawUtility.CreateBorderRegion(this.currentRegionRect, UIElementBorderStyle.Rounded4, Corners.Top);
                            break;
                    }

                    // Disposes the replaced region only when it exists and differs from the new
                    // one.
                    if (oldRegion != null && oldRegion != this.Region)
                        oldRegion.Dispose();
                }
                catch (System.Security.SecurityException)
                {
                }
            }
        }

        public NavigatorForm NavigatorForm
        {
            get { return this.navigatorForm; }
        }

        internal StyleUtils.Role Role
        {
            get { return this.role; }
        }

        internal UIRole UIRole
        {
            // Looked up anew on each access from the dock manager and role, so it follows changes
            // to the style.
            get { return StyleUtils.GetRole(this.navigatorForm.DockManager, this.role); }
        }

        private void navigatorForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Marks the children dirty so they are rebuilt to show the newly selected item.
            this.ControlUIElement.DirtyChildElements();
        }
    }
}

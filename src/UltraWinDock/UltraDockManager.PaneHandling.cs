using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, IImageListProvider, System.Configuration.IPersistComponentSettings
	{
		#region InternalPaneRemoved
		/// <summary>
		/// Detaches the pane and its descendants (if any). Containers of control panes are moved back
		/// to the auto-hide control and hidden.
		/// </summary>
		/// <param name="pane"></param>
		private void InternalPaneRemoved(DockablePaneBase pane)
		{
			if ( pane is DockableGroupPane )
			{
				DockableGroupPane group = (DockableGroupPane)pane;

				//We need to first deal with sub-panes before deleting
				foreach ( DockablePaneBase item in group.Panes )
				{
					// Sub-panes drop only the parent reference that matches the state the group
					// was in; the other reference is left alone.
					if ( pane.DockedState == DockedState.Floating )
						item.SetParentFloating(null);
					else
						item.SetParentDocked(null);

					// Recurses so nested groups are detached depth first before this group's
					// collection is cleared.
					this.InternalPaneRemoved(item);
				}

				// First set the BeingRepositioned flag so we don't kill the windows or containers with
				// the call to panes.Clear(), set the flag back to its original state
				bool previousBeingRepositioned = group.IsBeingRepositioned;
				// Clearing the panes of a group normally destroys their windows and containers;
				// the flag suppresses that and is then put back to its earlier value rather than
				// forced to false.
				group.IsBeingRepositioned = true;
				group.Panes.Clear();
				group.IsBeingRepositioned = previousBeingRepositioned;

				if ( pane is DockAreaPane )
				{
					// remove the pane -- its parent is the dock area
					this.RemoveDockAreaContainer( (DockAreaPane)pane );

					// verify that if we're removing don't have a fill pane any longer that we add another
					this.VerifyFillPane( false );
				}
			}
			else if ( pane is DockableControlPane )
			{
				DockableControlPane controlPane = pane as DockableControlPane;

				// if the pane has a container
				if ( controlPane.Container != null )
				{
					// return the container control to the autohide control
					this.ReparentControl( controlPane.Container, this.AutoHideControl );

					// hide the container managed by the autohide control
					controlPane.Container.Visible = false;
				}
			}
		}
		#endregion //InternalPaneRemoved

		#region ControlPaneRemoved

		internal void ControlPaneRemoved(DockableControlPane pane)
		{
			// No work is done while initializing or while collections are being populated, since
			// panes are added and removed as part of loading then.
			if ( this.IsInitializing )
				return;

			if ( this.initializingCollections )
				return;

			// The pane is pinned first so it leaves the unpinned tab area and its container
			// returns to its parent before it is removed.
			if ( pane.IsUnpinned )
				pane.Pin( );

			if ( pane.IsMdiChild )	
				pane.IsMdiChild = false;

			if ( null != pane.Parent )
				pane.Parent.Panes.Remove( pane );

			// The container is destroyed after the pane leaves its parent, and the parent
			// references are cleared afterwards so the pane is fully detached.
			this.RemoveControlPaneContainer( pane );

			// no parents - must be removed completely
			pane.SetParentDocked( null );
			pane.SetParentFloating( null );

			pane.InitControl( null );
		}
		#endregion //ControlPaneRemoved

		#region RemoveControlPaneContainer
		private void RemoveControlPaneContainer( DockableControlPane pane )
		{
			DockableWindow dockableWindow = pane.Container;

			if ( dockableWindow != null )
			{
				// remove the context menu attribute
				RemoveContextMenu( dockableWindow );

				// remove from the collection
				this.DockableWindows.Remove( dockableWindow );

				// The reference is cleared before DestroyControl so nothing reaches the window
				// through the pane while it is being destroyed.
				pane.Container = null;

				this.DestroyControl( dockableWindow );
			}
		}
		#endregion //RemoveControlPaneContainer

		#region Flyout handling code

		internal void ShowFlyoutPane(DockableControlPane pane, bool forceFocus, bool slide, DefaultableBoolean honorActiveState )
		{
			if ( pane == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_17") );

			UnpinnedTabArea area = this.GetUnpinnedAreaForPane( pane );
			this.AutoHideControl.ShowFlyoutPane(pane, area, slide && this.AnimationEnabled, honorActiveState);

			// Activation happens only if the flyout actually displays the pane.
			if (forceFocus && this.IsFlyoutPane(pane))
				pane.Activate();
		}

		internal void ShowFlyoutPane(DockableControlPane pane, bool forceFocus, bool slide )
		{
			// If there is no need to activate the flyout pane and the unpinned pane is already active,
			// then the flyout must not change the activation of the pane.
			//
			DefaultableBoolean defaultableBool = forceFocus ? DefaultableBoolean.True : 
				( pane.IsUnpinned && pane.IsActive ? DefaultableBoolean.False : DefaultableBoolean.Default );

			this.ShowFlyoutPane( pane, forceFocus, slide, defaultableBool );
		}

		internal bool IsFlyoutPane(DockableControlPane pane)
		{
			return this.AutoHideControl == null ? false : this.AutoHideControl.IsPaneDisplayed( pane );
		}

		internal void HideFlyoutPane( bool slide )
		{
			if ( this.AutoHideControl != null )
				this.AutoHideControl.HideFlyoutPane( slide && this.AnimationEnabled );
		}

		#endregion //Flyout handling code

		#region Unpin/Pin Group handling code

		internal void PinPane( DockableControlPane pane )
		{
			if ( ! pane.IsUnpinned )
				return;

			// The flag is cleared in finally so an exception while pinning does not leave the
			// manager thinking a pin is still in progress.
			this.isPinning = true;

			// When a pane gets shown the ParentChanged event gets triggered on the form
			// if the parent form of the pane is MDI parent form. This causes the MDI child
			// forms to get activated and the child form that was previously active gets
			// activated which results in the pane being activated. To avoid this,
			// temporarily remove the TabStop property on all the MDI child forms.
			//
			MdiTabStopHelper mdiTabStopHelper = MdiTabStopHelper.PrepareTabStops(
				this.HostControl as Form );

			try
			{
				// close out the flyout pane
				this.HideFlyoutPane( false );

				// move the pane back to its parent container
				this.ReparentControl( pane.Container, pane.Parent.ContainingControl );

				// reset the stored docking built-in properties
				if ( pane.Container != null )
				{
					// Docking is reset to None because the flyout may have docked the container;
					// visibility follows the pane's own visible state.
					pane.Container.Dock = System.Windows.Forms.DockStyle.None;
					pane.Container.Visible = pane.IsVisible;
				}

				// remove the pane from its [Unpinned] parent
				UnpinnedTabArea area = this.GetUnpinnedAreaForPane( pane );
				area.RemoveUnpinnedPane( pane );
			}
			finally
			{
				this.isPinning = false;

				if ( null != mdiTabStopHelper )
					mdiTabStopHelper.Restore( );
			}
		}

		internal void UnpinPane( DockableControlPane pane )
		{
			if ( pane.IsUnpinned )
				return;

			// Floating panes cannot be unpinned.
			if ( pane.DockedState == DockedState.Floating )
				throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_45" ) );

			this.isUnpinning = true;

			// When a pane gets hidden the ParentChanged event gets triggered on the form
			// if the parent form of the pane is MDI parent form. This causes the MDI child
			// forms to get activated and the child form that was previously active gets
			// activated which results in the pane being activated. To avoid this,
			// temporarily remove the TabStop property on all the MDI child forms.
			//
			MdiTabStopHelper mdiTabStopHelper = MdiTabStopHelper.PrepareTabStops(
				this.HostControl as Form );

			// While unpinning set IsUnpinning flag to true.
			//
			bool originalIsUnpinning = pane.IsUnpinning;
			// The previous IsUnpinning value is restored in finally, so nested unpin calls do not
			// clear an outer flag early.
			pane.IsUnpinning = true;
			try
			{
				UnpinnedTabArea area = this.GetUnpinnedAreaForPane( pane );
				area.AddUnpinnedPane( pane );

				if ( null != pane.Container )
				{
					// The container is hidden before it moves to the auto-hide control so it does
					// not show in its old place in between.
					pane.Container.Visible = false;

					// move the container to the autohide control
					this.ReparentControl( pane.Container, this.AutoHideControl );

					if ( ! pane.Closed )
					{
						// if the pane to unpin is actually the pane we're unpinning this round
						// of group unpinning, display it as a flyout, otherwise don't
						if ( pane == this.unpinnedPaneToDisplay ||
							this.unpinnedPaneToDisplay == null )
						{
							this.ShowFlyoutPane( pane, false, false );
						}
						else if ( this.FlyoutPane != this.unpinnedPaneToDisplay )
							this.HideFlyoutPane( false );
					}
				}
			}
			finally
			{
				pane.IsUnpinning = originalIsUnpinning;

				this.isUnpinning = false;

				if ( null != mdiTabStopHelper )
					mdiTabStopHelper.Restore( );
			}
		}

		internal void BeginGroupUnpin( DockableGroupPane group )
		{			   
			// Only the outermost group unpin is tracked; nested calls are ignored, and
			// EndGroupUnpin with a different group returns without resuming layout.
			if ( this.groupBeingUnpinned != null )
				return;

			// Suspend the layout so no other panes react to the layout changes.
			this.SuspendHostControlLayout( );

			// record the group of panes being unpinned
			this.groupBeingUnpinned = group;

			// determine which pane is active
			if ( group.IsActive )
			{
				// When the group is active, the active pane is shown. Layout stays suspended here
				// and is resumed in EndGroupUnpin.
				this.unpinnedPaneToDisplay = this.ActivePane;
				return;
			}
				
			// any active control panes within this group?
			DockablePaneBase iter = group.SelectedTabPane;
			// Descends through the selected tabs to the innermost pane; it stays null if the
			// innermost selection is not a control pane.
			while ( iter is DockableGroupPane )
			    iter = ( (DockableGroupPane)iter ).SelectedTabPane;

			// if so, use that control pane as the unpinned pane to display
			this.unpinnedPaneToDisplay = iter as DockableControlPane;
		}

		internal void EndGroupUnpin( DockableGroupPane group )
		{
			// Only the group that began the unpin may end it, which keeps the suspend and resume
			// of the host layout paired.
			if ( this.groupBeingUnpinned != group )
				return;

			// get the unpinned pane and the unpinned area
			UnpinnedTabArea area = this.unpinnedPaneToDisplay != null ? this.GetUnpinnedAreaForPane(unpinnedPaneToDisplay) : null;

			// Call back to the current unpinned area to verify that the currently
			// selected item is the Unpinned pane we choose to display in the Auto-
			// hide control
			if ( area != null )
			{
				area.VerifyPaneIsSelected(unpinnedPaneToDisplay);
			}

			// reset the values we're working with
			this.groupBeingUnpinned = null;
			this.unpinnedPaneToDisplay = null;

			// Resume the layout as well.
			this.ResumeHostControlLayout( );
		}

		internal void BeginGroupPin( DockableGroupPane group )
		{
			// As with unpinning, only the outermost group pin is tracked, and the flyout pane at
			// its start is the one to activate at its end.
			if ( this.groupBeingPinned != null )
				return;

			this.SuspendHostControlLayout( );
			this.groupBeingPinned = group;
			this.pinnedPaneToDisplay = this.FlyoutPane;
			this.SuspendIsInViewEvents( );
		}

		internal void EndGroupPin( DockableGroupPane group )
		{
			if ( this.groupBeingPinned != group )
				return;

			// The pane is activated only if it is still visible after the pin.
			if ( this.pinnedPaneToDisplay != null && this.pinnedPaneToDisplay.IsVisible )
			{
				this.pinnedPaneToDisplay.Activate();
			}
		
			// reset the values we're working with
			this.groupBeingPinned = null;
			this.pinnedPaneToDisplay = null;

			this.ResumeHostControlLayout( );
				
			// IsInView events resume last, after the layout, so they see the final arrangement.
			this.ResumeIsInViewEvents( true );
		}

		#endregion //Unpin/Pin Group handling code

		#region GetPaneUIElement
		/// <summary>
		/// Retrieves the <see cref="PaneUIElement"/> associated with the specified <see cref="DockablePaneBase"/>.
		/// </summary>
		/// <param name="pane"></param>
		/// <param name="ignoreControlPaneContainer">True to search the containing control of the dock area even for a control pane</param>
		/// <returns></returns>
		internal PaneUIElement GetPaneUIElement( DockablePaneBase pane, bool ignoreControlPaneContainer )
		{
			if ( pane == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_V2_Exception_46") );

			PaneUIElement	 result = null;

			IUltraControlElement controlElement = null;

			// A control pane is searched in its own containing control unless told otherwise; in
			// all other cases the dock area's containing control is used.
			if ( pane is DockableControlPane 
				&& ! ignoreControlPaneContainer )
			{
				controlElement = pane.ContainingControl;
			}
			else
			{
				// If the dock area pane is closed, the containing control of the dock area
				// is used because the UI element for the dock area would be null in such a case.
				DockAreaPane dock = pane.DockAreaPane;

				if (dock != null)
					controlElement = dock.ContainingControl;
			}

			// get the MainUIElement based on the controlElement to parse
			if ( controlElement != null )
			{
				ControlUIElementBase controlUIElement;

				// A dock control without a control UI element is skipped so MainUIElement is not
				// read on it.
				if (controlElement is DockControlBase && !((DockControlBase)controlElement).HasControlUIElement)
					controlUIElement = null;
				else
					controlUIElement = controlElement.MainUIElement;

				if ( controlUIElement != null )
				{
					result = CustomGetDescendant( controlUIElement, typeof( PaneUIElement ), pane ) as PaneUIElement;
				}
			}

			return result;
		}

		/// <summary>
		/// Depth-first search that returns the first element of the given type, or a subclass of
		/// it, whose context matches; null if none matches.
		/// </summary>
		private UIElement CustomGetDescendant( UIElement element, Type type, object context )
		{
			Type elementType = element.GetType( );
			if ( type == elementType || elementType.IsSubclassOf( type ) )
			{
				if ( element.HasContext( context, false ) )
					return element;
			}

			for ( int i = 0; i < element.ChildElements.Count; i++ )
			{
				UIElement childResult = CustomGetDescendant( element.ChildElements[i], type, context );
				if ( null != childResult )
					return childResult;
			}

			return null;
		}

		#endregion //GetPaneUIElement

		#region ResolveSplitterBarAppearance
		/// <summary>
		/// Resolves the appearance of a splitter bar.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="orientation"></param>
		/// <param name="roleId"></param>
		internal void ResolveSplitterBarAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, System.Windows.Forms.Orientation orientation, StyleUtils.SplitterRole roleId )
		{
			// get the resolved window style once to avoid calling the <code>WindowStyleResolved</code> property
			// multiple times
			WindowStyle resolvedWindowStyle = this.WindowStyleResolved;

			bool default3DStyle = resolvedWindowStyle == WindowStyle.Office2003;
			bool visualStudio2005Style = resolvedWindowStyle == WindowStyle.VisualStudio2005;
			bool office2007Style = resolvedWindowStyle == WindowStyle.Office2007;
			bool visualStudio2008Style = resolvedWindowStyle == WindowStyle.VisualStudio2008;

			// Role
			Infragistics.Win.AppStyling.ResolutionOrderInfo roleOrder;
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( this, roleId, out roleOrder );
			// The role's style is applied before and/or after the control's own appearance, as the
			// resolution order says; whichever is merged first wins for a property, since later
			// merges only fill properties still requested.
			if ( roleOrder.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			if ( roleOrder.UseControlInfo )
			{
				if ( this.HasSplitterBarAppearance )
					this.SplitterBarAppearance.MergeData( ref appearance, ref requestedProps );
			}
			if ( roleOrder.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// set the default appearance
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				 ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				if ( default3DStyle )
					appearance.BackColor = this.MSColors.OutlookNavPaneLabelItemGradientLight;
				else if ( office2007Style )
					appearance.BackColor = Office2007ColorTable.Colors.TabBorderColor;
				else
				{
					// We need to use the exact system color because Splitter control uses it
					// from the BackColor and sets it on the UIElement.
					appearance.BackColor = SystemColors.Control;
				}

				// The flag is removed so later resolution steps do not override the default.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// Set the default border color
			if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) &&
				 ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
			{
				if ( default3DStyle || visualStudio2005Style )
				{
					appearance.BorderColor = this.MSColors.ToolBorder;					
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
				else if ( visualStudio2008Style || office2007Style )
				{
					// Make the border darker than the back color to give it a 3D look.
					appearance.BorderColor = DrawUtility.Dark( appearance.BackColor );

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
			
			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
				 ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 )
			{
				// Uses the back color resolved above, so this step must stay after it.
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
		}

		#endregion //ResolveSplitterBarAppearance

		#region ResolveUnpinnedTabAreaAppearance
		/// <summary>
		/// Used to resolves the appearance of the UnpinnedTabArea.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="tabArea"></param>
		internal void ResolveUnpinnedTabAreaAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			UnpinnedTabArea tabArea
			)
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo roleOrder;
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( tabArea, out roleOrder );
			if ( roleOrder.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			if ( roleOrder.UseControlInfo )
			{
				if ( this.HasUnpinnedTabAreaAppearance )
				this.UnpinnedTabAreaAppearance.MergeData( ref appearance, ref requestedProps );
			}
			if ( roleOrder.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// The VS2008 defaults come before the generic back color default, so they take
			// priority for that style. This checks the windowStyle field, not WindowStyleResolved.
			if ( this.windowStyle == WindowStyle.VisualStudio2008 )
			{
				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
					( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor )
				{
					appearance.BackColor = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientLight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
					( requestedProps & AppearancePropFlags.BackColor2 ) == AppearancePropFlags.BackColor2 )
				{
					appearance.BackColor2 = VisualStudio2008ColorTable.Colors.DockManagerTabAreaGradientDark;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
					( requestedProps & AppearancePropFlags.BackGradientStyle ) == AppearancePropFlags.BackGradientStyle )
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientAlignment ) &&
					( requestedProps & AppearancePropFlags.BackGradientAlignment ) == AppearancePropFlags.BackGradientAlignment )
				{
					appearance.BackGradientAlignment = GradientAlignment.Form;
					requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
				}
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
				( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				// The default back color is a lighter version of the system control color.
				System.Drawing.Color systemColorControl = System.Drawing.SystemColors.Control;
				// Brightens the system control color by 271/255, about 6%, capped at 1: a
				// brightness of 0.9 becomes min(0.956, 1).
				float brightness = Math.Min( systemColorControl.GetBrightness( ) * ( 271f / 255f ), 1f );
				appearance.BackColor = Shared.XPItemColor.ColorFromHLS( systemColorControl.GetHue( ), brightness, systemColorControl.GetSaturation( ) );

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
				( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 )
			{
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}

			// Office2003 forces no gradient; the flag is left in requestedProps.
			if ( this.windowStyle == WindowStyle.Office2003 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
				( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0 )
			{
				appearance.BackGradientStyle = GradientStyle.None;
			}
		}
		#endregion //ResolveUnpinnedTabAreaAppearance

		#region GetPaneButtonImage
		/// <summary>
		/// Returns one of the standard images used to render the pane buttons.
		/// </summary>
		/// <param name="button"></param>
		/// <param name="pane"></param>
		/// <returns></returns>
		internal System.Drawing.Image GetPaneButtonImage( PaneButton button, DockablePaneBase pane )
		{
			string	fileName;
			PaneButtonImage buttonImage;

			switch ( button )
			{
				case PaneButton.Minimize:

					if ( this.IsVCStyleCaption )
					{
						fileName = "ExpandButtonVC.ico";

						if ( pane.HasVerticalCaption )
							buttonImage = PaneButtonImage.VCExpandLeft;					
						else
							buttonImage = PaneButtonImage.VCExpandUp;					
					}
					else if ( pane.Minimized )
					{
						buttonImage = PaneButtonImage.Restore;					
						fileName = "RestoreButton.ico";
					}
					else
					{
						buttonImage = PaneButtonImage.Minimize;					
						fileName = "MinimizeButton.ico";
					}

					break;
				case PaneButton.Maximize:

					if ( pane.MaximizedResolved )
					{
						if ( this.IsVCStyleCaption )
						{
							fileName = "ExpandButtonVC.ico";

							if ( pane.HasVerticalCaption )
								buttonImage = PaneButtonImage.VCExpandRight;					
							else
								buttonImage = PaneButtonImage.VCExpandDown;					
						}
						else
						{
							buttonImage = PaneButtonImage.Restore;					
							fileName = "RestoreButton.ico";
						}						
					}
					else if ( this.IsVCStyleCaption )
					{
						fileName = "ExpandButtonVC.ico";

						if ( pane.HasVerticalCaption )
							buttonImage = PaneButtonImage.VCExpandLeft;					
						else
							buttonImage = PaneButtonImage.VCExpandUp;					
					}
					else
					{
						buttonImage = PaneButtonImage.Maximize;					
						fileName = "MaximizeButton.ico";
					}

					break;
				case PaneButton.Pin:

					if ( pane.IsUnpinned )
					{
						buttonImage = PaneButtonImage.Unpin;
						fileName = "UnpinButton.ico";
					}
					else
					{
						buttonImage = PaneButtonImage.Pin;
						fileName = "PinButton.ico";
					}

					break;

				case PaneButton.Close:
				default:

					if ( this.IsVCStyleCaption )
					{
						buttonImage = PaneButtonImage.VCClose;
						fileName = "CloseButtonVC.ico";
					}
					else
					{
						buttonImage = PaneButtonImage.Close;

						// use the themed close button when XP themes are active
						if ( isXP &&
							XPThemes.ThemesSupported &&
							XPThemes.AppControlsThemeThemed &&
							XPThemes.IsThemeActive )
							fileName = "CloseButtonXP.ico";
						else
							fileName = "CloseButton.ico";
					}

					break;
				case PaneButton.Menu:
					
					buttonImage = PaneButtonImage.Menu;					
					fileName = "MenuButton.ico";					

					break;
			}

			// The enum value is used as the array index, so PaneButtonImage values must run from 0
			// to the member count minus 1.
			int image = (int)buttonImage;           
			
			// init the array of image streams if need be
			if ( null == this.paneButtonImages )
			{
				// Both arrays are sized by the enum member count so every image has a slot.
				int imageCount = Enum.GetValues( typeof( PaneButtonImage ) ).Length;
				this.paneButtonImages = new System.Drawing.Image[imageCount];
				this.paneButtonImageStreams = new System.IO.Stream[imageCount];
			}

			// if the requested button image hasn't been initialized, load it from the resource stream
			if ( null == this.paneButtonImages[image] )
			{
				// Each image is loaded once from the embedded resource named beside this type and
				// then cached.
				System.IO.Stream stream = typeof( UltraDockManager ).Module.Assembly.GetManifestResourceStream( typeof( UltraDockManager ), fileName );

				// Keep the stream since the image needs it for its lifetime.
				this.paneButtonImageStreams[image] = stream;

				this.paneButtonImages[image] = System.Drawing.Image.FromStream( stream );

				// the expand image points up; rotate it for the other directions
				switch( buttonImage )
				{
					case PaneButtonImage.VCExpandDown:
						this.paneButtonImages[image].RotateFlip( RotateFlipType.Rotate180FlipX );
						break;
					case PaneButtonImage.VCExpandLeft:
						this.paneButtonImages[image].RotateFlip( RotateFlipType.Rotate90FlipX );
						break;
					case PaneButtonImage.VCExpandRight:
						this.paneButtonImages[image].RotateFlip( RotateFlipType.Rotate90FlipNone );
						break;
				}//switch( buttonImage )
			}

			return this.paneButtonImages[image];

		}
		#endregion GetPaneButtonImage

		#region GetPaneButtonRole
		internal Infragistics.Win.AppStyling.UIRole GetPaneButtonRole(PaneButton button, DockablePaneBase pane)
		{
			StyleUtils.Role role;
			switch( button )
			{
				case PaneButton.Minimize:
					if ( pane.Minimized )
						role = StyleUtils.Role.PaneCaptionButtonRestore;					
					else
						role = StyleUtils.Role.PaneCaptionButtonMin;					
					break;
				case PaneButton.Maximize:
					if ( pane.MaximizedResolved )
						role = StyleUtils.Role.PaneCaptionButtonRestore;					
					else
						role = StyleUtils.Role.PaneCaptionButtonMax;										
					break;
				case PaneButton.Pin:
					if ( pane.IsUnpinned )
						role = StyleUtils.Role.PaneCaptionButtonUnpin;					
					else
						role = StyleUtils.Role.PaneCaptionButtonPin;					
					break;
				case PaneButton.Close:
					role = StyleUtils.Role.PaneCaptionButtonClose;					
					break;
				case PaneButton.Menu:
					role = StyleUtils.Role.PaneCaptionButtonMenu;					
					break;
				// Unknown buttons fall back to the close role, matching the close image fallback.
				default:
					role = StyleUtils.Role.PaneCaptionButtonClose;					
					break;
			}//switch( button )
			return StyleUtils.GetRole( this, role );
		}
		#endregion GetPaneButtonRole

		#region RepositionPane
		/// <summary>
		/// Repositions the <see cref="DockablePaneBase"/> and all it's children to be a child of the specified parent group pane.
		/// </summary>
		/// <param name="paneToReposition"></param>
		/// <param name="newParent"></param>
		/// <param name="index"></param>
		/// <param name="flatten"></param>
		/// <param name="removeUnused"></param>
		internal void RepositionPane(DockablePaneBase paneToReposition,
									 DockableGroupPane newParent,
									 int index,
									 bool flatten,
									 bool removeUnused)
		{
			RepositionPane( paneToReposition, newParent, index, flatten, removeUnused, false );
		}

		internal DockableGroupPane RepositionPane(
			DockablePaneBase paneToReposition,
			DockableGroupPane newParent,
			int index,
			bool flatten,
			bool removeUnused,
			bool includeHiddenPanes )
		{
			// Handle a special case where we can just flatten
			// the original dock area
			if ((paneToReposition is DockAreaPane) && !flatten)
			{
				// Create a new group pane
				DockableGroupPane newPane = new DockableGroupPane();

				// initialize it to match the attributes of the dock area
				newPane.InitializeFrom(paneToReposition, PropertyCategories.All);

				// Add it to the new parent
				newParent.Panes.Insert(newPane,index);

				// transfer all the sibling panes over to that pane
				DockAreaPane dockPane = (DockAreaPane)paneToReposition;

				// Enumerate in the reverse order so the panes wind up in the right relative order in
				// the new parent.
				int count = dockPane.Panes.Count;
				// Each pane is inserted at index 0 of the new group, so walking from the last pane
				// to the first leaves them in their original order: with A, B, C the inserts give
				// C, then B C, then A B C.
				for ( int i = count - 1; i >= 0; i-- ) 
				{
					DockablePaneBase pane = dockPane.Panes[i];

					this.MovePanes( pane, newPane, 0, false, includeHiddenPanes );
				}

				// Make the new pane the parent so when we eventually
				// remove the unreferenced DockArea it wont' be causing
				// us any more trouble
				newParent = newPane;
			}
			else
			{
				// Just move the passed in panes
				newParent = this.MovePanes(paneToReposition,newParent,index,flatten,includeHiddenPanes);
			}

			// Dock areas left empty by the move are removed only on request.
			if (removeUnused)
				this.RemoveUnreferencedDockAreas();

			return newParent;
		}

		#endregion //RepositionPane

		#region MovePanes

		internal DockableGroupPane MovePanes(DockablePaneBase pane,
											 DockableGroupPane newParent,
											 int index,
											 bool flatten)
		{
			return MovePanes( pane, newParent, index, flatten, false );
		}

		private DockableGroupPane MovePanes(DockablePaneBase pane,
									 DockableGroupPane newParent,
									 int index,
									 bool flatten,
									 bool includeHiddenPanes )
		{
			DockableGroupPane newGroupParent = newParent;

			if ( ! includeHiddenPanes )
			{
				// Closed or unpinned panes are left where they are unless hidden panes are
				// included; null means nothing was moved.
				if ( pane.Closed || pane.IsUnpinned )
					return null;
			}

			// If this is an MDI child, then it can't be moved to another dock area and as such
			// just return here.
			//
			if ( ! includeHiddenPanes && pane is DockableControlPane && ( (DockableControlPane)pane ).IsMdiChild )
				return null;
			
			// store off the display size
			Size displaySize = pane.DisplaySize;

			// Captured before the move because DockAreaPane and DockedState change once the pane
			// is reparented.
			bool isFloating = null != pane.DockAreaPane
				&& pane.DockedState == DockedState.Floating;

			// store off the parent floating pane so we can use it after the move
			DockableGroupPane storeParentFloating = pane.ParentFloating;

			// Remove the control pane from its current parent before inserting it into the new one.
			if ( pane.Parent != null && pane is DockableControlPane )
			{
				// The flag is set only around the removal so the collection does not tear down the
				// pane's window or container while it is merely being moved.
				pane.IsBeingRepositioned = true;

				if (index == -1)
				{
					// An index of -1 means keep the pane at its current position, captured before
					// the removal makes it unavailable.
					index = pane.Parent.Panes.IndexOf(pane);
				}
				
				pane.Parent.Panes.Remove( pane );
				
				pane.IsBeingRepositioned = false; 
			}

			// A pane with no parent and index -1 has no position to keep, so it goes first.
			if (index == -1)
				index = 0;

			// Is this pane a control pane?
			if ( pane is DockableControlPane )
			{
				newGroupParent.Panes.Insert(pane,index);

				// a pane moved from a floating area into a docked area keeps its
				// floating parent along with the floating size
				if ( isFloating && pane.DockAreaPane != null && pane.DockAreaPane.DockedState == DockedState.Docked )
				{
					pane.Parent.SetParentFloating( storeParentFloating );
					storeParentFloating.Size = displaySize;
				}
			}
			else if ( pane is DockableGroupPane &&
				( (DockableGroupPane)pane ).HasChildControlPane( true ) )
			{
				DockableGroupPane storeSubGroup, subGroup;

				if ( flatten )
				{
					// Just transfer all the sibling panes over to the
					// existing parent
					storeSubGroup = (DockableGroupPane)pane;
					subGroup = newGroupParent;
				}
				else
				{
					// Get the old group before we clone it.
					storeSubGroup = (DockableGroupPane)pane;

					// Create a new group pane under the new parent
					subGroup = ( (ICloneable)pane ).Clone( ) as DockableGroupPane;
					subGroup.AutomaticallyGenerated = true;
					newGroupParent.Panes.Insert(subGroup, index);

					// The clone replaces the original group, so every stored floating or docked
					// parent reference to the old group is redirected to the clone; otherwise
					// later toggling would target a group no longer in the tree.
					foreach ( DockableControlPane childPane in this.ControlPanes )
					{
						// Update any parent references to the 
						// orginal group so we can repair them properly
						if ( childPane.ParentFloating == storeSubGroup )
							childPane.SetParentFloating( subGroup );

						if ( childPane.ParentDocked == storeSubGroup )
							childPane.SetParentDocked( subGroup );
					}
				}

				// Iterates in reverse and inserts at 0 so children keep their relative order in
				// subGroup, and so removal of moved control panes does not shift unvisited
				// indexes.
				for ( int i = storeSubGroup.Panes.Count -1 ; i >= 0; i-- )
				{
					DockablePaneBase childPane = storeSubGroup.Panes[i];
					MovePanes( childPane, subGroup, 0, flatten, includeHiddenPanes );
				}

				newGroupParent = subGroup;
			}

			return newGroupParent;
		}
		#endregion //MovePanes

		#region TogglePanes

		private void TogglePanes( DockablePaneBase pane, bool floatPane )
		{
			// Closed and unpinned panes are never toggled.
			if ( pane.Closed || pane.IsUnpinned )
				return;
	
			// Layout is only suspended and resumed here when no caller has already suspended it.
			bool alreadyLocked = this.IsLayoutSuspended;

			if ( !alreadyLocked )
				this.SuspendLayout( );

			this.SuspendIsInViewEvents( );

			try
			{
				if ( pane is DockableGroupPane )
				{
					// A group is walked only if it has a control pane with somewhere to go: a
					// docked parent when floating, a floating parent when docking.
					if ( floatPane && ( (DockableGroupPane)pane ).HasControlPaneWithDockedParent ||
						 ! floatPane && ( (DockableGroupPane)pane ).HasControlPaneWithFloatingParent )
					{
						DockableGroupPane group = (DockableGroupPane) pane;
						int index = 0;
						for ( int i = group.Panes.Count - 1; i >= 0; i-- )
						{
							// The loop only counts down to bound the iterations; panes are read by
							// a separate forward index. A control pane moved out by TogglePanes
							// leaves the collection, so the next pane slides into the same index
							// and index stays put; a pane that stays in place, such as a group,
							// advances index past it. With [group, control, control] the reads
							// are at 0, 1, 1.
							DockablePaneBase iterPane = group.Panes[index];

							TogglePanes( iterPane, floatPane );

							if ( index < group.Panes.Count && group.Panes[index] == iterPane )
								index++;
						}
					
					}
				}
				else if ( pane is DockableControlPane )
				{
					if ( floatPane && pane.ParentFloating != null )
					{
						this.MovePanes( pane, pane.ParentFloating, pane.ParentFloatingIndex, false, false );
					}
					else if ( ! floatPane && pane.ParentDocked != null )
					{
						Size displaySize = pane.DisplaySize;

						this.MovePanes( pane, pane.ParentDocked, pane.ParentDockedIndex, false, false );

						// MovePanes lost the size, so pass it back.
						pane.Parent.FloatingSize = displaySize;
					}
				}	

				// Resume is not in finally, so an exception leaves the layout suspended, while
				// IsInView events are always resumed.
				if ( !alreadyLocked )
					this.ResumeLayout( );
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}

		private bool DoesPaneHaveFloatingParent( DockablePaneBase paneToCheck, object pane )
		{
			// A pane is not counted as sharing a floating parent with itself.
			if ( paneToCheck == pane )
				return false;
			return paneToCheck.ParentFloating == ((DockablePaneBase)pane).ParentFloating;
		}

		#endregion //TogglePanes

		#region FloatPane

		/// <summary>
		/// Begins the 'floating' of the <see cref="DockableControlPane"/> by synchronously removing the pane from it's old 
		/// docked location, and displaying always on a new, floating <see cref="ControlContainer"/>. The ControlContainer 
		/// is then parented within it's own <see cref="DockAreaPane"/>.
		/// If the <see cref="DockableControlPane"/> is a child of a <see cref="DockableGroupPane"/> that contains
		/// multiple panes, then the entire tree is 'toggeled' to floating. This behavior can be overridden
		/// by setting the toggleState argument to false. When 'toggling' the state of a pane or group of
		/// panes, it is first checked to see if other panes within the same hierarchy are in a 'floating'
		/// state and only panes with those parentFloating properties set in the same way will be 
		/// moved.
		/// </summary>
		/// <param name="pane"></param>
		/// <param name="toggleState">When toggling, it is checked to see if other panes within the same hierarchy are in a 
		/// 'floating` state and only panes with those parentFloating properties set in the same way will be 
		/// moved</param>
		/// <param name="bounds">Specifies the bounds of the floating <see cref="DockAreaPane"/>.</param>
		internal void FloatPane( DockablePaneBase pane, bool toggleState, Rectangle bounds )
		{
			if ( pane.Closed || pane.IsUnpinned )
				return;

			if ( pane is DockableControlPane && ( (DockableControlPane)pane ).IsMdiChild )
				( (DockableControlPane)pane ).IsMdiChild = false;

			DockableGroupPane group = pane as DockableGroupPane;

			// Current indexes are stored before anything moves so a later toggle can put panes
			// back.
			pane.StoreCurrentIndexes( );
			
			// A group with no control pane cannot float.
			if ( group != null && ! group.HasChildControlPane( true ) )
				throw new NotSupportedException(Shared.SR.GetString("LE_V2_Exception_47"));

			// Toggling is dropped when there is no floating parent to toggle back to.
			if ( toggleState && group != null && !group.HasControlPaneWithFloatingParent )
				toggleState = false;

			// If there is not parent floating at all, toggling wont' work.
			if ( toggleState && null == pane.ParentFloating )
				toggleState = false;

			this.SuspendIsInViewEvents( );
			
			try
			{
				if ( toggleState )
				{
					DockAreaPane dockArea = pane as DockAreaPane;

					if ( dockArea != null && dockArea.ParentFloating != null )
					{
						DockableGroupPane parentFloating = dockArea.ParentFloating;

						// Collect the panes of interest and then explicitely sort them based on their
						// floating order before performing the toggle. Inside TogglePanes the pane gets
						// moved into the parentFloating at position 0, which would otherwise reverse
						// the original order of the panes.
						// 
						List<DockablePaneBase> panesToToggle = new List<DockablePaneBase>( );
						// Walks backwards because MovePanes removes control panes from
						// dockArea.Panes, which would skip the next pane in a forward walk.
						for ( int i = dockArea.Panes.Count - 1; i >= 0; i-- )
						{
							DockablePaneBase iterPane = dockArea.Panes[i];
							DockableGroupPane iterPaneParentFloating = iterPane.ParentFloating;

							// compare the top level floating parents
							if ( null != iterPaneParentFloating 
								&& iterPaneParentFloating.TopLevelParent == parentFloating.TopLevelParent )
							{
								panesToToggle.Add( iterPane );
								continue;
							}

							// Panes whose floating parent belongs to another floating tree are
							// moved directly to index 0 of this parent instead of being toggled.
							this.MovePanes( iterPane, parentFloating, 0, false );
						}

						panesToToggle.Sort( delegate( DockablePaneBase x, DockablePaneBase y ) 
						{
							int floatingOrderX = x.ParentFloatingIndex;
							int floatingOrderY = y.ParentFloatingIndex;

							if ( floatingOrderX == floatingOrderY )
								return string.Compare( x.Key, y.Key );

							// Subtraction is used as the comparison result; ParentFloatingIndex
							// values are stored indexes, so the difference stays well inside int
							// range. Equal indexes fall back to an ordinal comparison of Key so
							// the order is deterministic.
							return floatingOrderX - floatingOrderY;
						} );

						// Toggling in ascending ParentFloatingIndex order restores the original
						// floating order, since each toggle inserts at the stored index rather
						// than at 0.
						for ( int i = 0; i < panesToToggle.Count; i++ )
							this.TogglePanes( panesToToggle[i], true );
					}
					else
						this.TogglePanes( pane, true );
				}

				// we ned to create a new DockAreaPane for the new floating
				// container and move the existing pane into that container
				// if we weren't able to fully toggle the existing hierarchy
				// into a full floating state
				if ( ! toggleState || group != null && group.HasControlPaneWithoutFloatingParent )
				{
					DockAreaPane newDockArea;

					if ( group != null )
					{
						newDockArea = new DockAreaPane( DockedLocation.Floating, this );
						newDockArea.InitializeFrom( pane, PropertyCategories.All );
						newDockArea.AutomaticallyGenerated = true;

						for ( int i = group.Panes.Count - 1; i >= 0; i-- )
						{
							// change the parent of each child pane within the
							// group to reflect the new container
							DockablePaneBase childPane = group.Panes[i];
							this.MovePanes( childPane, newDockArea, 0, false );
						}
					}
					else
					{
						// create a new floating dock area each time we float
						newDockArea = new DockAreaPane( DockedLocation.Floating, this );

						newDockArea.AutomaticallyGenerated = true;

						if ( pane.Parent != null )
							newDockArea.InitializeFrom( pane.Parent, PropertyCategories.All ); 

						// move the pane into that area
						this.MovePanes( pane, newDockArea, 0, false );
					}

					// Preset the floating location before adding it to the collection so that there will not be
					// multiple Invalidate calls from setting the location when it is already in the collection.
					newDockArea.FloatingLocation = bounds.Location;
					// The new dock area takes the full bounds; when a toggle succeeded, only the
					// pane's size is set.
					newDockArea.Size = bounds.Size;

					this.DockAreas.Add( newDockArea );
				}
				else
				{
					pane.Size = bounds.Size;
				}

				// Dock areas emptied by the moves are removed each time.
				this.RemoveUnreferencedDockAreas( );
			}
			finally
			{
				this.ResumeIsInViewEvents( true );
			}
		}

		#endregion //FloatPane
	}
}

/*
 * Lays out the content area of a dockable pane. It subtracts the pane's padding from the inner
 * rectangle, then either sizes the pane's hosted control or arranges the child panes of a group.
 * Groups are arranged as a tab strip plus one selected pane, as split panes with splitter bars
 * between them, or as a sliding row or column. Each layout pass detaches the previous child
 * elements and pulls matching ones back out for reuse before creating new ones. The pane is always
 * resolved from the element's context, so every member returns or does nothing when no pane is
 * found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// UIElement displayed inside a dockable pane for positioning content.
	/// </summary>
	public class PaneControlAreaUIElement : UIElement
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PaneControlAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/>.</param>
		public PaneControlAreaUIElement( UIElement parent ) : base( parent )
		{
		}
		
		private DockablePaneBase Pane
		{
			// Looks the pane up through the element context; it is null when no pane is
			// associated, which every caller checks for.
			get { return GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase; }
		}

		/// <summary>
		/// Gets the border style for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				DockablePaneBase pane = this.Pane;

				return pane != null ? pane.SettingsResolved.BorderStylePane : UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Gets the object with which the UIRole associated.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Role objects are used to associate a style with a UIElement. Setting 
		/// a role directly will cause the specified style to always be applied
		/// in place of the logical role. For example, setting the header.Role
		/// to a subscriptText style will cause the Header to always display the
		/// contents using the subscriptText style - even if the header were reclassified
		/// as a Row via the SwitchBands method. In contrast, linking a style to a logical 
		/// role such as CaptionContainer will cause the style to be applied whenever an 
		/// object provides the CaptionContainer role - such as the pane caption container.
		/// </para>
		/// <seealso cref="UltraDockManager.StyleSetName"/>
		/// <seealso cref="UltraDockManager.UseAppStyling"/>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleUtils.Role"/>
		/// </remarks>
		public override UIRole UIRole
		{
			get 
			{				
				DockablePaneBase pane = this.Pane;

				if (pane == null)
					return null;

				// With no pane, no role is reported, so no style role applies to the element.
				return pane.UIRoleContentArea;
			}			
		}


		/// <summary>
		/// Called when the UIElement's appearance is initialized.  Sets the passed in structure's values to those of the UIElements appearance.
		/// </summary>
		/// <param name="appearance">The appearance struct.</param>
		/// <param name="requestedProps">Specifies which structure values to set.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DockablePaneBase pane = this.Pane;

			if ( pane != null  )
			{
				// The pane's active state is passed in, so active and inactive panes can resolve
				// different appearances. The base call afterwards fills whatever is still
				// requested.
				pane.SettingsResolved.ResolvePaneAppearance( ref appearance, ref requestedProps, pane.IsActive );
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			// The previous children are kept aside and the live collection is cleared. The layout
			// methods take reusable elements out of oldElements, so each pass rebuilds the child
			// list while keeping existing element instances.
			this.childElementsCollection = null;

			DockablePaneBase pane = this.Pane;

			if ( pane == null || pane.Manager == null )
				return;

			Rectangle workRect = this.DrawingRectInsideBorders;
			
			PaneSettingsResolved paneSettings = pane.SettingsResolved;
			int paddingLeft = paneSettings.PaddingLeft;
			int paddingRight = paneSettings.PaddingRight;
			int paddingBottom = paneSettings.PaddingBottom;
			int paddingTop = paneSettings.PaddingTop;

			// Padding shrinks the area on all four sides. For example, a 200x100 rectangle at 0,0
			// with left 2, right 3, top 4 and bottom 5 becomes 195x91 at 2,4.
			workRect.Width	-=	paddingLeft + paddingRight;
			workRect.Height	-=	paddingTop + paddingBottom;
			workRect.X		+= paddingLeft;
			workRect.Y		+= paddingTop;

			DockableGroupPane group = pane as DockableGroupPane;

			if ( group != null )
				this.PositionChildPanes( workRect, group, oldElements );
			else 
			{
				DockableControlPane cPane = pane as DockableControlPane;
				
				if ( cPane != null )
					this.PositionChildControl( workRect, cPane );
			}
		}


		private void PositionChildControl( Rectangle workRect, DockableControlPane pane )
		{
			if ( pane.Control == null )
				return;

			// Reparent the control using the reparent function so that when floating
			// panes are erased in autohide situations, all the controls are moved to 
			// the main form. Otherwise the floating window gets destroyed taking controls
			// that are parented to it (if any) with it causing the child controls to be 
			// destroyed too.
			// Only do this if the parent is not the right one.
			//
			if ( ! this.Control.Contains( pane.Control ) || Utilities.GetParent( pane.Control ) != this.Control )
				pane.Manager.ReparentControl( pane.Control, this.Control );

            // Bounds are only applied to a live, created control. Any exception from resizing or
            // from the overlay invalidation is swallowed, so layout of the rest of the pane
            // continues.
            if ( pane.Control.IsHandleCreated && ! pane.Control.IsDisposed && ! pane.Control.Disposing && pane.Control.Created  )
            {
				try 
				{
					// set positioning on the control
					pane.Control.Bounds = workRect;

					pane.Manager.DelayInvalidateOverlayControl( );
				}
				catch 
				{
				}
						
			}		
		}


		private void PositionChildPanes( Rectangle workRect, DockableGroupPane group, UIElementsCollection oldElements )
		{
			switch ( group.ChildPaneStyle )
			{
				case ChildPaneStyle.VerticalSplit:
					this.PositionSplitPanes( workRect, group, true, oldElements );
					break;
				case ChildPaneStyle.HorizontalSplit:
					this.PositionSplitPanes( workRect, group, false, oldElements );
					break;
				case ChildPaneStyle.TabGroup:
					this.PositionTabPanes( workRect, group, oldElements );
					break;
				case ChildPaneStyle.SlidingGroup:
					this.PositionSlidingGroupPanes( workRect, group, oldElements );
					break;
			}
		}

		private Infragistics.Win.UltraWinTabs.TabLocation GetTabLocation( Location location )
		{
			// Top, Left and Right map directly; every other value, including Bottom, yields a
			// bottom tab location.
			switch ( location )
			{
				case Location.Top:
					return Infragistics.Win.UltraWinTabs.TabLocation.Top;
				case Location.Left:
					return Infragistics.Win.UltraWinTabs.TabLocation.Left;
				case Location.Right:
					return Infragistics.Win.UltraWinTabs.TabLocation.Right;
			}

			return Infragistics.Win.UltraWinTabs.TabLocation.Bottom;
		}

		private void PositionTabPanes( Rectangle workRect, DockableGroupPane group, UIElementsCollection oldElements )
		{
			// A tab strip is only shown when more than one pane is visible; a single visible pane
			// takes the whole area with no tabs.
			if ( group.Panes.GetVisibleCount() > 1 )
			{
				// create or reuse the splitter ui element
				//
				UIElement tabGroupUIElement = UIElement.ExtractExistingElement( oldElements, typeof( Infragistics.Win.UltraWinTabs.TabGroupUIElement ), true ) as UIElement;

				// A recycled tab area element is discarded when it belongs to a different tab
				// manager, so tabs are never drawn for another group's TabInfo.
				if ( tabGroupUIElement == null ||
					( tabGroupUIElement is Infragistics.Win.UltraWinTabs.TabGroupUIElement && ((Infragistics.Win.UltraWinTabs.TabGroupUIElement)tabGroupUIElement).TabManager != group.TabInfo ) )
				{
					// Pass in this pane control area element into CreateTabAreaUIElement because we are
					// caching the tab area element.
					//
					tabGroupUIElement = group.TabInfo.CreateTabAreaUIElement( this );
				}

				Location tabLocation = group.GroupSettingsResolved.TabLocation;
				bool verticalTab = group.GroupSettingsResolved.IsVerticalTab;
				
				// get the optimum thickness of the splitter bar
				//
				// Set the AvailableSize so the TabManager can calculate the tab area size
				// properly.
				//
				group.TabInfo.AvailableSize = workRect.Size;

				// We need to use TabAreaSize rather than just TabSize because tab area
				// size takes into account scroll buttons and all of that.
				//
				int tabThickness = ! verticalTab ?
					group.TabInfo.TabAreaSize.Height :
					group.TabInfo.TabAreaSize.Width;

				// The strip thickness is clamped to the available extent. For example, horizontal
				// tabs with TabAreaSize.Height 24 in a 300x200 area give a 300x24 strip; at Top,
				// the remaining rectangle then starts 24 lower and is 176 high.
				Size splitterSize = verticalTab ?
					new Size(Math.Min(tabThickness, workRect.Width), workRect.Height) :
					new Size(workRect.Width, Math.Min(tabThickness, workRect.Height));

				// adjust the workrect and positioning of the element
				switch ( tabLocation )
				{
					case Location.Top:
						tabGroupUIElement.Rect = new Rectangle( workRect.X, workRect.Y, splitterSize.Width, splitterSize.Height );
						workRect.Height -= splitterSize.Height;
						workRect.Y += splitterSize.Height;
						break;
					case Location.Bottom:
						tabGroupUIElement.Rect = new Rectangle( workRect.X, workRect.Bottom - splitterSize.Height, splitterSize.Width, splitterSize.Height );
						workRect.Height -= splitterSize.Height;
						break;
					case Location.Left:
						tabGroupUIElement.Rect = new Rectangle( workRect.X, workRect.Y, splitterSize.Width, splitterSize.Height );
						workRect.Width -= splitterSize.Width;
						workRect.X += splitterSize.Width;
						break;
					case Location.Right:
						tabGroupUIElement.Rect = new Rectangle( workRect.Right - splitterSize.Width, workRect.Y, splitterSize.Width, splitterSize.Height );
						workRect.Width -= splitterSize.Width;
						break;
				}

				this.ChildElements.Add( tabGroupUIElement );
			}
			
			// If no space is left for content, pane stays null and the loop below hides every
			// visible pane.
			DockablePaneBase pane = null;

			// position the splitter into workRect
			if ( workRect.Width > 0 && workRect.Height > 0 )
			{
				// The selected tab is shown, falling back to the first visible pane; if neither
				// exists, nothing more is laid out or hidden.
				pane = group.SelectedTabPane;

				// handle case when they are no panes in the group, the selectedtabpane is null
				if ( pane == null  )
					pane = group.FirstVisiblePane;
				if ( pane == null  )
					return;

				// create an element for the window or pane
				//
				if ( pane is DockableControlPane )
				{
					DockableWindowPlaceholderUIElement activeWindowElement = UIElement.ExtractExistingElement( oldElements, typeof( DockableWindowPlaceholderUIElement ), true ) as DockableWindowPlaceholderUIElement;

					if ( activeWindowElement == null )
						activeWindowElement = new DockableWindowPlaceholderUIElement( (DockableControlPane)pane, this );
					else
						activeWindowElement.Initialize( (DockableControlPane)pane );
						
					activeWindowElement.Rect = workRect;
					this.ChildElements.Add( activeWindowElement );
				}
				else
				{
					// always create a new wrapper since its lightweight and the overhead is tracking to see if we can reuse
					//
					PaneUIElement paneElement = new PaneUIElement( this );

					paneElement.Initialize( pane );
					
					paneElement.Rect = workRect;
					this.ChildElements.Add( paneElement );
				}
			}

			// this is necessary to cleanup the elements as they are created
			this.VerifyChildElements( true );

			// hide all the panes that aren't displayed
			DockablePaneBaseEnumerator workEnumerator = group.Panes.GetEnumerator();

			while ( workEnumerator.MoveNext() )
			{
				DockablePaneBase workPane = (DockablePaneBase)workEnumerator.Current;

				// Only the single displayed pane keeps its controls; every other visible pane
				// hides them, so controls of unselected tabs do not overlap the selected one.
				if ( workPane.IsVisible && workPane != pane  )
					workPane.HideControls();
			}
		}

		private void PositionSlidingGroupPanes( Rectangle workRect, DockableGroupPane group, UIElementsCollection oldElements )
		{
			// A vertical orientation places panes side by side, left to right; a horizontal one
			// stacks them top to bottom.
			bool isVertical = group.GroupSettingsResolved.SlidingGroupOrientation == DefaultableOrientation.Vertical;

			DockablePaneBaseEnumerator workEnumerator = group.Panes.GetEnumerator();

			while ( workEnumerator.MoveNext() )
			{
				DockablePaneBase workPane = (DockablePaneBase)workEnumerator.Current;

				if ( ! workPane.IsVisible )
					continue;

				if (workRect.Width <= 0 || workRect.Height <= 0)
				{
					workPane.HideControls();
					continue;
				}
				
				// allow the natural size to determine the size
				//
				Point topLeft = workRect.Location;
				// Each pane starts at its DisplaySize. The cross axis is forced to the full area
				// and the main axis is clamped to it. For example, a vertical group in a 300x100
				// area with a pane of DisplaySize 120x50 gives a 120x100 pane at 0,0, and the next
				// pane starts at X=120.
				Rectangle workPaneRect = new Rectangle( topLeft, workPane.DisplaySize );

				if ( workPaneRect.Width > workRect.Width || !isVertical )
					workPaneRect.Width = workRect.Width;

				if ( workPaneRect.Height > workRect.Height | isVertical )
					workPaneRect.Height = workRect.Height;


				// create an element for the window or pane
				//
				if ( workPane is DockableGroupPane )
				{
					PaneUIElement workPaneElement = UIElement.ExtractExistingElement( oldElements, typeof( PaneUIElement ), true ) as PaneUIElement;
					
					if ( workPaneElement == null  )
						workPaneElement = new PaneUIElement( this );

					workPaneElement.Initialize( workPane );
					
					workPaneElement.Rect = workPaneRect;
					this.ChildElements.Add( workPaneElement );
				}
				else if ( workPane is DockableControlPane )
				{
					DockableWindowPlaceholderUIElement windowElement = UIElement.ExtractExistingElement( oldElements, typeof( DockableWindowPlaceholderUIElement ), true ) as DockableWindowPlaceholderUIElement;
					if ( null == windowElement )
						windowElement = new DockableWindowPlaceholderUIElement( (DockableControlPane)workPane, this );
					else
						windowElement.Initialize( (DockableControlPane)workPane );
						
					windowElement.Rect = workPaneRect;							
					this.ChildElements.Add( windowElement );
				}

				// The area is moved past the pane and shrunk by the same amount.
				if ( isVertical )
				{
					workRect.X += workPaneRect.Width;
					workRect.Width -= workPaneRect.Width;
				}
				else
				{
					workRect.Y += workPaneRect.Height;
					workRect.Height -= workPaneRect.Height;
				}
			}
		}

		private void PositionSplitPanes( Rectangle workRect, DockableGroupPane group, bool verticalSplit, UIElementsCollection oldElements )
		{
			// Nothing is laid out while the hosting control has no child controls.
			if ( this.Control.Controls.Count == 0  )
				return;

				// This counts down as panes are placed, so it reaches zero on the last visible
				// pane, which then fills all remaining space instead of using its natural size.
				int visiblePanesCount = group.Panes.GetVisibleCount();
				DockablePaneBase lastShownPane = null;

				foreach ( var field in group.Panes )
				{
					DockablePaneBase workPane = (DockablePaneBase)field;

					if ( ! workPane.IsVisible )
						continue;

					// Once the area is used up, remaining visible panes only get their controls
					// hidden, and no element or splitter is created for them.
					if (workRect.Height <= 0 || workRect.Width <= 0)
					{
						workPane.HideControls();
						continue;
					}

					visiblePanesCount--;

					// position the splitter into workRect
					//
					if ( lastShownPane != null )
					{
						// add a splitter bar UIElement on between the last displayed pane and the current one.
						this.PositionSplitterBar( ref workRect, lastShownPane, workPane, verticalSplit, oldElements );
					}

					if ( workRect.Height <= 0 || workRect.Width <= 0 )
					{
						workPane.HideControls();
						continue;
					}
			
					// allow the natural size to determine the size
					//
					Rectangle workPaneRect = new Rectangle( workRect.Location, Size.Empty );
					Size naturalSize = workPane.DisplaySize;

					if ( verticalSplit )
					{
						workPaneRect.Height = workRect.Height;

						// if the panel is the last one fill to the end of the bounds
							
						if ( visiblePanesCount == 0 || naturalSize.Width > workRect.Width )
							workPaneRect.Width = workRect.Width;
						else
							workPaneRect.Width = naturalSize.Width;
					}
					else
					{
						workPaneRect.Width = workRect.Width;

						if ( visiblePanesCount == 0 || naturalSize.Height > workRect.Height )
							workPaneRect.Height = workRect.Height;
						else
							workPaneRect.Height = naturalSize.Height;
					}

					// create an element for the window or pane
					//
					if ( workPane is DockableControlPane )
					{
						DockableWindowPlaceholderUIElement windowElement = UIElement.ExtractExistingElement( oldElements, typeof( DockableWindowPlaceholderUIElement ), true ) as DockableWindowPlaceholderUIElement;
					
						if ( windowElement == null  )
							windowElement = new DockableWindowPlaceholderUIElement( (DockableControlPane)workPane, this );
						else
							windowElement.Initialize( (DockableControlPane)workPane );
						
						windowElement.Rect = workPaneRect;
						this.ChildElements.Add( windowElement );
					}
					else
					{
						PaneUIElement workPaneElement = UIElement.ExtractExistingElement( oldElements, typeof( PaneUIElement ), true ) as PaneUIElement;
					
						if ( workPaneElement == null  )
							workPaneElement = new PaneUIElement( this );

						workPaneElement.Initialize( workPane );
					
						workPaneElement.Rect = workPaneRect;
						this.ChildElements.Add( workPaneElement );
					}

					// adjust work rectangle to the end of the current pane for use with the next pane
					//
					if ( verticalSplit )
					{
						// The area is moved past the pane and shrunk by the same amount, so the
						// next splitter and pane start right after it.
						workRect.X		+= workPaneRect.Width;
						workRect.Width	-= workPaneRect.Width;
					}
					else
					{
						workRect.Y		+= workPaneRect.Height;
						workRect.Height	-= workPaneRect.Height;
					}				

					// The previous placed pane is tracked, so the splitter knows both panes it
					// separates.
					lastShownPane = workPane;
				}
		}

		private void PositionSplitterBar( ref Rectangle workRect, DockablePaneBase paneBefore, DockablePaneBase paneAfter, bool verticalSplitterBar, UIElementsCollection oldElements )
		{
			PaneSplitterUIElement splitter = UIElement.ExtractExistingElement( oldElements, typeof( PaneSplitterUIElement ), true ) as PaneSplitterUIElement;
			
			// create or reuse the splitter ui element
			//
			if ( splitter == null || splitter.IsVerticalSplitterBar != verticalSplitterBar )
				splitter = new PaneSplitterUIElement( this, verticalSplitterBar, paneBefore, paneAfter );
			else
				splitter.Initialize( paneBefore, paneAfter );
				
			// get the optimum thickness of the splitter bar
			//
			int splitterOptimalThickness = paneBefore.Manager.SplitterBarWidthResolved;

			// The bar spans the full cross extent at the manager's resolved splitter thickness.
			Size splitterSize = ( !verticalSplitterBar ) ? 
				new Size( workRect.Width, splitterOptimalThickness ) :
				new Size( splitterOptimalThickness, workRect.Height );

			// adjust the workrect and positioning of the element
			Rectangle splitterRect = new Rectangle( workRect.X, workRect.Y, splitterSize.Width, splitterSize.Height );
						
			// workRect is passed by reference, so this shrink is what the caller sees. If the area
			// is thinner than the bar, the size goes to zero or below, and the caller then hides
			// the following pane.
			if ( verticalSplitterBar )
			{
				workRect.X      += splitterRect.Width;
				workRect.Width  -= splitterRect.Width;
			}
			else
			{
				workRect.Y      += splitterRect.Height;
				workRect.Height -= splitterRect.Height;
			}

			splitter.Rect = splitterRect;

			this.ChildElements.Add( splitter );
		}
	}
}

/*
 * Splitter element bound to one status bar panel; dragging it changes that panel's width and
 * double-clicking it auto-sizes the panel. A drag goes through these steps: CanStartAdjustment
 * raises the cancelable BeforeDragResize, OnElementAdjustmentStart resets lastDelta, OnNewDeltaX
 * resizes live unless ResizeStyle is Deferred, and ApplyAdjustment commits the width on release
 * unless ResizeStyle is Immediate and then raises AfterDragResize. The panel is stored as the
 * element's PrimaryContext, and the status bar is reached through the hosting control.
 */
using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{	
	/// <summary>
	/// PanelSplitter class
	/// </summary>
	public class PanelSplitterUIElement : SplitterUIElement
	{
		/// <summary>
		/// Holds the cumulative drag delta already added to the panel's width during the current
		/// live drag; 0 before anything has been applied.
		/// </summary>
		private int lastDelta = 0;

		/// <summary>
		/// Creates a new instance of the object
		/// </summary>
		public PanelSplitterUIElement( UIElement parent, UltraStatusPanel panel ) : base( parent, true )
		{
			// A splitter must always have a panel; the Panel property relies on PrimaryContext
			// holding one.
			if ( null == panel )
				throw new ArgumentNullException( );

			this.PrimaryContext = panel;
		}

		/// <summary>
		/// Gets the border style of the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Retrives panel object
		/// </summary>
		public UltraStatusPanel Panel
		{
			get
			{
				return this.PrimaryContext as UltraStatusPanel;
			}
		}

		private UltraStatusBar UltraStatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}

		/// <summary>
		/// Returns whether adjustment bar needs to be drawn while the splitter is being moved. 
		/// This is only the case when the status bar's ResizeStyle is Deferred.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				// The adjustment bar is drawn only for Deferred. For live resizing the panel
				// itself moves while the mouse is dragged.
				return this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred;
			}
		}

		/// <summary>
		/// Returns the UIRole.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{ 
				return StyleUtils.GetRole( this.Panel, StyleUtils.Role.PanelSplitter );
			}
		}

		/// <summary>
		/// Initializes the <see cref="PanelSplitterUIElement"/> instance with the specified <paramref name="panel"/>.
		/// </summary>
		/// <param name="panel">The <see cref="UltraStatusPanel"/> that this instance is based upon.</param>
		protected internal void Initialize( UltraStatusPanel panel )
		{
			if ( panel == null )
				throw new ArgumentNullException( );

			this.PrimaryContext = panel;
		}

		/// <summary>
		/// Returns adjustment range.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="range"></param>
		public override void GetAdjustmentRange( System.Drawing.Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			// Set the width of the adjustment bar to be the spacing between panels.
			//
			range.leftRightAdjustmentBar.Width = this.UltraStatusBar.InterPanelSpacing;

			PanelUIElement panelUIElem = this.ControlElement.GetDescendant( typeof( PanelUIElement ), this.Panel ) as PanelUIElement;

			// If the panel element didn't get created for some reason, just return.
			//
			if ( null == panelUIElem )
				return;
			
			Rectangle rect = panelUIElem.Rect;

			// Set the deltaLeft to the panel's width - panel's min width as 
			// deltaLeft cannot exceed - (panelWidth - panelMinWidth);
			//
			range.maxDeltaLeft = -( rect.Width - this.Panel.MinWidth );
		}

		/// <summary>
		/// Adjusts the panel width as a result of the drag.
		/// </summary>
		/// <param name="delta"></param>
		public override void ApplyAdjustment( Point delta )
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			// When there is no status bar or panel, nothing is applied, no event is raised and the
			// base is not called.
			if ( null == statusBar || null == panel )
				return;
			
			// Only apply the resize if the ResizeStyle is not set to Immediate.
			// Otherwise the resize would be applied twice, because the panel's width
			// is already updated in OnNewDeltaX.
			//
			if (statusBar.ResizeStyle != ResizeStyle.Immediate)
				// Resize the panel.
				//
				panel.Width += delta.X;

			// Fire the AfterDragResize event before the base applies the final adjustment.
			//
			PanelEventArgs args = new PanelEventArgs( panel );
			// AfterDragResize is raised in every ResizeStyle. By this point the panel has its
			// final width, either from this method or from the live updates in OnNewDeltaX.
			statusBar.FireEvent( StatusBarEventIds.AfterDragResize, args );
 
			// Only apply the adjustment if the ResizeStyle is not set to Immediate
			// because the OnNewDeltaX is called immediately
			//
			if (statusBar.ResizeStyle == ResizeStyle.Immediate)
				return;

			// Reached only for non-Immediate styles.
			base.ApplyAdjustment( delta );
		}

		/// <summary>
		/// Returns cursor (VSpliter) to be displayed at the position of the mouse.
		/// </summary>
		/// <param name="point">Position of the mouse.</param>
		public override Cursor GetAdjustableCursor( System.Drawing.Point point )
		{
			return Cursors.VSplit;
		}

		/// <summary>
		/// Called for incremental resizing as the user drags the mouse.
		/// </summary>
		/// <param name="newDeltaX"></param>
		protected override void OnNewDeltaX( int newDeltaX )
		{
			// The base handles the delta first. The live panel resize below is skipped for
			// Deferred, because ApplyAdjustment applies the whole delta on release.
			base.OnNewDeltaX( newDeltaX );

			// If the status bar's ResizeStyle is Deferred, then the drag resize
			// is done elsewhere, so we should not be resizing the panels here.
			//
			if ( this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred )
				return;

			// If no movement, just return.
			//
			if ( newDeltaX == this.lastDelta )
				return;

			// OnNewDeltaX receives the total offset since the drag began, so only the change since
			// the last call is added. For example, calls with 5 and then 12 widen the panel by 5
			// and then by 7, for 12 in total.
			this.Panel.Width += ( newDeltaX - this.lastDelta );
			
			// Remembers the total applied so far, so the next call adds only its difference.
			this.lastDelta = newDeltaX;
					
			// Invalidate (reposition) element.
			this.Parent.DirtyChildElements( );

			// Lays the panels out again and repaints at once, so the new width is visible while
			// the mouse is still moving.
			this.Control.Update( );
		}

		/// <summary>
		/// Called after element adjustment has started.
		/// </summary>
		/// <param name="isUpDownAdjustment"></param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder"></param>
		/// <param name="isLeftRightAdjustment"></param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder"></param>
		protected override void OnElementAdjustmentStart( bool isUpDownAdjustment, bool 
			initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool 
			initialLeftRightAdjustmentPointInRightBorder )
		{
			// Must be reset before each drag; otherwise the first delta of the new drag would be
			// measured against the previous drag's total.
			this.lastDelta = 0;
			base.OnElementAdjustmentStart( isUpDownAdjustment, 
				initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment, 
				initialLeftRightAdjustmentPointInRightBorder );
		}

		/// <summary>
		/// Initialize appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		// Returning true indicates that this element handles its own theme drawing,
		// including the border.
		//
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return true;
		}

		/// <summary>
		/// Double clicking in the adjustment area should autosize the panel.
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// Auto-sizing happens only when the double-click lands in the adjustable area of an
			// adjustable splitter.
			if ( adjustableArea && this.Adjustable )
			{
				UltraStatusBar statusBar = this.UltraStatusBar;
				UltraStatusPanel panel = this.Panel;

				if ( null != statusBar && null != panel )
				{
					CancelablePanelEventArgs args = new CancelablePanelEventArgs( panel );
					// Handlers can set Cancel to keep the current width; in that case
					// AfterAutoSizePanel is not raised.
					statusBar.FireEvent( StatusBarEventIds.BeforeAutoSizePanel, args );
					if ( !args.Cancel )
					{
						panel.Width = panel.AutoSizeWidth;
						
						statusBar.FireEvent( StatusBarEventIds.AfterAutoSizePanel, new PanelEventArgs( panel ) );
					}
				}
				
			}
			// The base double-click handling runs in every case, including when the auto-size was
			// cancelled or skipped.
			base.OnDoubleClick(adjustableArea);
		}

		/// <summary>
		/// DrawBackColor method
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams) 
		{
		}

		/// <summary>
		/// Returning false stops the drag before it starts. This happens when there is no status
		/// bar or panel, or when a BeforeDragResize handler sets Cancel.
		/// </summary>
		protected override bool CanStartAdjustment( MouseEventArgs e )
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( null == statusBar || null == panel )
				return false;

			CancelablePanelEventArgs args = new CancelablePanelEventArgs( panel );
			statusBar.FireEvent( StatusBarEventIds.BeforeDragResize, args );

			return !args.Cancel;
		}
	}
}

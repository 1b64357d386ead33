/*
 * Provides the drag bar of an auto-hide flyout pane, which the user drags to resize the flyout.
 * GetAdjustmentRange sets how far the bar may move. The limits come from the dock manager's
 * unpinned tab area bounds, the pane's resolved minimum and maximum sizes, and the edge the
 * auto-hide control is docked to. ApplyAdjustment then resizes the hosting control by the drag
 * delta and stores the new flyout size on the pane, minus the bar's own thickness. Both methods
 * find the pane through the control this element belongs to.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;



namespace Infragistics.Win.UltraWinDock
{
	public class AutoHideSplitterUIElement : PaneSplitterUIElementBase
	{
		// Pass a flag to constructor specifying if its a vertical or horizontal split bar.
		// 
		public AutoHideSplitterUIElement( UIElement parent, bool verticalSplit ) : base( parent, verticalSplit )
		{
		}

		private AutoHideControl AutoHideControl
		{
			get
			{
                return this.Control as AutoHideControl;
			}
		}

		private DockableControlPane Pane
		{
			get
			{
				AutoHideControl ahControl = this.AutoHideControl;
				// Yields null when the owning control is not an AutoHideControl.
				return null != ahControl ? ahControl.FlyoutPane : null;
			}
		}

		protected override DockablePaneBase[] Panes
		{
			get
			{
				// Always a one-element array, whose element is null when Pane is null.
				return new DockablePaneBase[] { this.Pane };
			}
		}

		internal override StyleUtils.SplitterRole Role
		{
			get
			{
				return this.IsVerticalSplitterBar ? StyleUtils.SplitterRole.FlyoutPaneSplitterVert : StyleUtils.SplitterRole.FlyoutPaneSplitterHorz;
			}
		}

		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			// The base call runs first so that range is always assigned; a disposed element keeps
			// the base limits.
			if ( this.Disposed )
				return;

			Rectangle unpinnedTabAreaRect = this.UltraDockManager.InnerUnpinnedTabAreaBounds;
			Size minSize = this.Pane.MinimumSizeResolved;
			Size maxSize = this.Pane.MaximumSizeResolved;
			Size flyoutSize = this.Pane.FlyoutSize;

			// Added flyout pane resizing support.
			// 
			if ( this.IsVerticalSplitterBar )
			{
				range.leftRightAdjustmentBar.Width = this.Rect.Width;
				if ( System.Windows.Forms.DockStyle.Right == this.AutoHideControl.DockLocation )
				{
					// When docked right, the bar sits on the control's left edge, so both limits
					// are measured from Control.Left and keep the bar inside the unpinned tab
					// area.
					range.maxDeltaLeft = unpinnedTabAreaRect.Left - this.Control.Left;
					range.maxDeltaRight = unpinnedTabAreaRect.Right - this.Control.Left;

					// A maximum of zero means no maximum. For example, with flyout width 200,
					// maximum 300 and maxDeltaLeft -500, 200 - (-500) = 700 exceeds 300, so
					// maxDeltaLeft becomes Math.Min(0, -100) = -100: dragging left grows the width
					// to at most 300.
					if ( maxSize.Width > 0 && flyoutSize.Width - range.maxDeltaLeft > maxSize.Width )
						range.maxDeltaLeft = Math.Min( 0, -maxSize.Width + flyoutSize.Width );

					// With flyout width 200 and minimum 50, dragging right may shrink the flyout
					// by at most 150. Math.Max keeps the limit at zero when the flyout is already
					// below its minimum.
					if ( range.maxDeltaRight > -minSize.Width + flyoutSize.Width )
						range.maxDeltaRight = Math.Max( 0, -minSize.Width + flyoutSize.Width );
				}
				else if ( System.Windows.Forms.DockStyle.Left == this.AutoHideControl.DockLocation )
				{
					// When docked left, the bar sits on the right edge. Adding Rect.Width measures
					// the left limit from the bar's left side, not from Control.Right.
					range.maxDeltaLeft = unpinnedTabAreaRect.Left - this.Control.Right + this.Rect.Width;
					range.maxDeltaRight = unpinnedTabAreaRect.Right - this.Control.Right;

					if ( flyoutSize.Width + range.maxDeltaLeft < minSize.Width )
						range.maxDeltaLeft = Math.Min( 0, minSize.Width - flyoutSize.Width );

					if ( maxSize.Width > 0 && range.maxDeltaRight > maxSize.Width - flyoutSize.Width )
						range.maxDeltaRight = Math.Max( 0, maxSize.Width - flyoutSize.Width );
				}
			}
			else
			{
				range.upDownAdjustmentBar.Height = this.Rect.Height;
				if ( System.Windows.Forms.DockStyle.Bottom == this.AutoHideControl.DockLocation )
				{
					range.maxDeltaDown = unpinnedTabAreaRect.Bottom - this.Control.Top;
					range.maxDeltaUp = unpinnedTabAreaRect.Top - this.Control.Top;

					// Mirrors the right-docked case vertically: the bar is on the control's top
					// edge.
					if ( maxSize.Height > 0 && flyoutSize.Height - range.maxDeltaUp > maxSize.Height )
						range.maxDeltaUp = Math.Min( 0, -maxSize.Height + flyoutSize.Height );

					if ( range.maxDeltaDown > -minSize.Height + flyoutSize.Height )
						range.maxDeltaDown = Math.Max( 0, -minSize.Height + flyoutSize.Height );
				}
				else if ( System.Windows.Forms.DockStyle.Top == this.AutoHideControl.DockLocation )
				{
					range.maxDeltaDown = unpinnedTabAreaRect.Bottom - this.Control.Bottom;
					range.maxDeltaUp = unpinnedTabAreaRect.Top - this.Control.Bottom + this.Rect.Height;

					if ( flyoutSize.Height + range.maxDeltaUp < minSize.Height )
						range.maxDeltaUp = Math.Min( 0, minSize.Height - flyoutSize.Height );

					if ( maxSize.Height > 0 && range.maxDeltaDown > maxSize.Height - flyoutSize.Height )
						range.maxDeltaDown = Math.Max( 0, maxSize.Height - flyoutSize.Height );
				}
			}

		}

		public override void ApplyAdjustment( Point delta )
		{
            DockableControlPane pane = this.Pane;
            Control control = this.Control;

            if ( null == control )
				return;

			if ( null == pane.Manager )
				return;
			
			// Added flyout pane resizing support.
			// 
			if ( this.IsVerticalSplitterBar )
			{
                if (DockStyle.Right == this.AutoHideControl.DockLocation)
                {
                    // When docked right, a positive X delta moves the bar right, which narrows the
                    // control. SyncControlBounds is called only in this case and in the
                    // bottom-docked case.
                    this.Control.Width = this.Control.Width - delta.X;
                    this.AutoHideControl.SyncControlBounds();
                }
                else
                {
                    this.Control.Width = this.Control.Width + delta.X;
                }
				
				// The stored flyout size excludes the bar. A 206-pixel control with a 6-pixel bar
				// stores width 200.
				pane.InternalSetFlyoutSize( new Size( this.Control.Width - this.Rect.Width, pane.FlyoutSize.Height ) );
			}
			else
			{
                if (DockStyle.Bottom == this.AutoHideControl.DockLocation)
                {
                    this.Control.Height = this.Control.Height - delta.Y;
                    this.AutoHideControl.SyncControlBounds();
                }
                else
                {
                    this.Control.Height = this.Control.Height + delta.Y;
                }

				// Explicitly set the flyout size so it gets preserved.
				//
				pane.FlyoutSize = new Size( pane.FlyoutSize.Width, this.Control.Height - this.Rect.Height );
				pane.InternalSetFlyoutSize( new Size( pane.FlyoutSize.Width, this.Control.Height - this.Rect.Height ) );
			}

			// Marks the child elements dirty so they are laid out again for the new size.
			if ( null != this.ControlElement )
				this.ControlElement.DirtyChildElements( );
			
			// We need to do this so the splitter doesn't get messed up if we end up changing the
			// docking order of the panes. 
			this.UltraDockManager.VerifyPaneControlElements( this.Control );

			// Forces an immediate repaint before the base adjustment runs.
			this.Control.Update( );

			base.ApplyAdjustment( delta );
		}
	}

	
}

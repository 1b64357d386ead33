/*
 * Drives an interactive resize of a form by dragging one of its border edges. StartResize records
 * the edge, the form's starting bounds and the size limits. ProcessMouseMove turns each cursor
 * point into a clamped rectangle through CalculateNewRect, then either draws a reversible frame
 * or, when full-window dragging is on, posts UpdateBounds to resize the form live. EndResize
 * removes the frame and either restores the starting bounds or applies the final rectangle. The
 * methods share lastPoint, lastRect and resizeInProgress, so StartResize must come first; the
 * other two do nothing while no resize is in progress.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinDock {

	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;

    internal class FormResizeData {
        private BorderEdge            edge;
        private Form                  frm;
        private bool                  resizeInProgress = false;
        private Rectangle             rectOriginalRect = Rectangle.Empty;
        private Point                 lastPoint = Point.Empty;
        private Point                 previousPoint = Point.Empty;
        private Rectangle             lastRect = Rectangle.Empty;
        /// <summary>
        /// When true, no frame is drawn and the form itself is resized during the drag; read here
        /// and read again in StartResize.
        /// </summary>
        private bool                  resizeWhileDragging = SystemInformation.DragFullWindows;
        /// <summary>
        /// These system track sizes are only defaults; StartResize replaces both with its
        /// arguments.
        /// </summary>
        private Size                  minSize = SystemInformation.MinWindowTrackSize;
        private Size                  maxSize = SystemInformation.MaxWindowTrackSize;
        //
        // Workaround to the form freezing issue when its owner is disabled.    http://support.microsoft.com/default.aspx?scid=kb;en-us;328301
        //
        private IAsyncResult          lastAsyncResult = null;

        internal FormResizeData(Form frm)
        {
            if (frm == null) {
				throw new ArgumentNullException( SR.GetString("LE_V2_Exception_30") );
            }
            this.frm = frm;
        }

        private void DrawReversibleFrame(Rectangle oldRect, Rectangle newRect)
        {
            //
            // Workaround to the form freezing issue when its owner is disabled.    http://support.microsoft.com/default.aspx?scid=kb;en-us;328301
            //
            if( resizeWhileDragging )
            {
                return;
            }

            // StartResize passes Rectangle.Empty as the old rectangle, and EndResize passes it as
            // the new one.
            NativeWindowMethods.DrawReversibleFrame(newRect, 4, oldRect);
        }
        private Rectangle CalculateNewRect(Point pt)
        {
            // The same point seen twice in a row reuses the last rectangle.
            // Repeated mouse-move reports therefore do not move the frame.
            if (lastPoint == pt) {
                previousPoint = lastPoint;

                return lastRect;
            }

            // Deltas are measured from the last accepted point, which clamping may have shifted,
            // not from the raw previous mouse point. Example: top edge, lastPoint.Y 100, pt.Y 90
            // gives yDelta -10, so Y drops by 10 and Height grows by 10.
            int xDelta = pt.X - lastPoint.X;
            int yDelta = pt.Y - lastPoint.Y;

            Rectangle rectNew = lastRect;
            bool         bUpThesePoints = false;
            bool         bLeftThesePoints = false;

            if (xDelta == 0 && yDelta == 0) {
                return lastRect;
            }

            // Top edges move Y and shrink Height by the delta, keeping the bottom fixed; bottom
            // edges change only Height.
            switch (edge) {
                case BorderEdge.Top:
                case BorderEdge.TopLeft:
                case BorderEdge.TopRight:
                    rectNew.Y += yDelta;
                    rectNew.Height -= yDelta;
                    break;

                case BorderEdge.Left:
                    break;

                case BorderEdge.Bottom:
                case BorderEdge.BottomLeft:
                case BorderEdge.BottomRight:
                    // Marks that the bottom edge is dragged, so a clamp shifts the point down or
                    // up rather than moving Y.
                    bUpThesePoints = true;
                    rectNew.Height += yDelta;
                    break;

                case BorderEdge.Right:
                    break;
            }

            // Same split for the horizontal axis: left edges move X and shrink Width, right edges
            // change only Width.
            switch (edge) {
                case BorderEdge.Left:
                case BorderEdge.TopLeft:
                case BorderEdge.BottomLeft:
                    rectNew.X += xDelta;
                    rectNew.Width -= xDelta;
                    break;

                case BorderEdge.Bottom:
                    break;

                case BorderEdge.Right:
                case BorderEdge.TopRight:
                case BorderEdge.BottomRight:
                    bLeftThesePoints = true;
                    rectNew.Width += xDelta;            
                    break;
            }
            // The effective minimum is the larger of minSize and the form's MinimumSize; the
            // effective maximum is the smaller of maxSize and the form's MaximumSize, where a zero
            // form maximum counts as unset.
            Size minimumSize = this.minSize;
            Size maximumSize = this.maxSize;

            if( minimumSize.Width < frm.MinimumSize.Width )
                minimumSize.Width = frm.MinimumSize.Width;

            if( minimumSize.Height < frm.MinimumSize.Height )
                minimumSize.Height = frm.MinimumSize.Height;

            if( maximumSize.Height > frm.MaximumSize.Height && frm.MaximumSize.Height > 0 )
                maximumSize.Height = frm.MaximumSize.Height;

            if( maximumSize.Width > frm.MaximumSize.Width && frm.MaximumSize.Width > 0 )
                maximumSize.Width = frm.MaximumSize.Width;

            // A maximum below the minimum is raised to it; a maximum of 0 means no upper bound and
            // skips the maximum checks below.
            if (maximumSize.Width < minimumSize.Width && maximumSize.Width > 0)
                maximumSize.Width = minimumSize.Width;

            if (maximumSize.Height < minimumSize.Height && maximumSize.Height > 0)
                maximumSize.Height = minimumSize.Height;

            // Example, top edge: Y 200, Height 50, minimum 80 gives a difference of 30, so pt.Y
            // and Y drop by 30 to 170 and Height becomes 80, keeping the bottom at 250. With a
            // bottom edge, pt.Y rises by 30 instead and Y is unchanged.
            if (rectNew.Height < minimumSize.Height) {
                if (bUpThesePoints) {
                    pt.Y += (minimumSize.Height - rectNew.Height);
                } else {
                    pt.Y -= (minimumSize.Height - rectNew.Height);
                    rectNew.Y -= (minimumSize.Height - rectNew.Height);
                }
                rectNew.Height = minimumSize.Height;
            } else if (rectNew.Height > maximumSize.Height && maximumSize.Height > 0) {
                if (bUpThesePoints) {
                    pt.Y += (maximumSize.Height - rectNew.Height);
                } else {
                    pt.Y -= (maximumSize.Height - rectNew.Height);
                    rectNew.Y -= (maximumSize.Height - rectNew.Height);
                }
                rectNew.Height = maximumSize.Height;
            }
            if (rectNew.Width < minimumSize.Width) {
                if (bLeftThesePoints) {
                    pt.X += (minimumSize.Width - rectNew.Width);
                } else {
                    pt.X -= (minimumSize.Width - rectNew.Width);
                    rectNew.X -= (minimumSize.Width - rectNew.Width);
                }
                rectNew.Width = minimumSize.Width;
            } else if (rectNew.Width > maximumSize.Width && maximumSize.Width > 0) {
                if (bLeftThesePoints) {
                    pt.X += (maximumSize.Width - rectNew.Width);
                } else {
                    pt.X -= (maximumSize.Width - rectNew.Width);
                    rectNew.X -= (maximumSize.Width - rectNew.Width);
                }
                rectNew.Width = maximumSize.Width;
            }
        
            // previousPoint keeps the earlier point.
            previousPoint = lastPoint;
            // The clamped point is stored, so the next delta starts from where the edge really is.
            lastPoint = pt;
                    
            return rectNew;
        }

        /// <summary>
        /// Returns false and starts nothing when edge is None; a resize already running is
        /// cancelled first, which restores its original bounds.
        /// </summary>
        internal bool StartResize(Point pt, BorderEdge edge, Size minSize, Size maxSize)
        {
            if (resizeInProgress == true) {
                this.EndResize(pt, true);
            }

            if (edge == BorderEdge.None)
                return false;

            resizeInProgress = true;
            this.edge = edge;
            this.lastRect = this.rectOriginalRect = frm.Bounds;
            this.lastPoint = pt;
            this.previousPoint = pt;
            this.maxSize = maxSize;
            this.minSize = minSize;

            // Workaround to the form freezing issue when its owner is disabled.    http://support.microsoft.com/default.aspx?scid=kb;en-us;328301
            resizeWhileDragging = System.Windows.Forms.SystemInformation.DragFullWindows;

            this.DrawReversibleFrame(Rectangle.Empty, rectOriginalRect);

            return true;
        }
            
        internal void ProcessMouseMove(Point pt)
        {
            if( resizeInProgress == false )
                return;

            Rectangle            newFrame = this.CalculateNewRect(pt);

            this.DrawReversibleFrame(lastRect, newFrame);
            // lastRect must be replaced only after drawing, because it is the old frame handed to
            // DrawReversibleFrame.
            lastRect = newFrame;

            //
            // Workaround to the form freezing issue when its owner is disabled.
            //      http://support.microsoft.com/default.aspx?scid=kb;en-us;328301
            //
            if( resizeWhileDragging )
            {
                // At most one UpdateBounds is queued at a time; moves made while it is pending
                // only update lastRect, which the queued call reads when it runs.
                if( lastAsyncResult == null || lastAsyncResult.IsCompleted )
                    lastAsyncResult = frm.BeginInvoke( new MethodInvoker(UpdateBounds) );
            }
        }
        private void UpdateBounds()
        {
            // A queued call may run after EndResize, so the flag check keeps it from overwriting
            // the final bounds.
            if( frm != null && resizeInProgress == true )
            {
                 frm.Bounds = lastRect;        
                 frm.Update();
                 Application.DoEvents();
           }
        }

        internal void EndResize(Point pt, bool canceled)
        {
            if( resizeInProgress == false )
                return;
 
            this.DrawReversibleFrame(lastRect, Rectangle.Empty);
            // Cleared before the bounds are set so that a still-pending UpdateBounds does nothing.
            resizeInProgress = false;
            if(canceled == true )
            {
                frm.Bounds = rectOriginalRect;        
                frm.Update();
            }
            else
            {
                // The release point goes through the same clamping; if it equals lastPoint,
                // lastRect is reused.
                Rectangle            newFrame = this.CalculateNewRect(pt);

                frm.Bounds = newFrame;        
                frm.Update();
            }
        }

		/// <summary>
		/// The body is empty and, because of the Conditional attribute, calls to it are dropped
		/// unless OUTPUT_RESIZE_DATA is defined.
		/// </summary>
		[Conditional("OUTPUT_RESIZE_DATA")]
		private void Output(string message, params object[] variables)
		{
		}

    }
}

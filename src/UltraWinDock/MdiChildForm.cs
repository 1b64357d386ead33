namespace Infragistics.Win.UltraWinDock
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win.IGControls;

	public class MdiChildForm : MdiChildFormBase
	{
		private const int WM_NCRBUTTONUP = 0xA5;

		internal MdiChildForm( DockableControlPane pane, UltraDockManager manager ) : base( pane, manager )
		{
		}

		/// <summary>
		/// This subclass is used where the full-trust window-message handling below is allowed.
		/// </summary>
		protected override bool IsFullTrust { get { return true; } }

		protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			// Show the dock manager's context menu on a right click in the
			// non-client area, but only if a context menu has been created/set.
			//

			if (message.Msg == WM_NCRBUTTONUP)
			{
				// Default processing runs first; the manager menu appears only when a Windows
				// Forms context menu is set.
				base.WndProc(ref message);
                if (ContextMenuManager.HasWindowsFormsContextMenu(this))
				{
					// Default handling of the message may have closed and disposed the form.
					if (this.Disposing || this.IsDisposed)
						return;

					IntPtr lparam = message.LParam;
					int val = lparam.ToInt32();
					// LParam holds screen coordinates as signed 16-bit halves; the short cast
					// keeps negative x on multi-monitor layouts, e.g. 0xFFF6 gives -10.
					int x = (short)(val & 0x0000ffff);
					int y = val >> 16;

					Point point = this.PointToClient(new Point(x, y));

					if (this.Manager != null)
						this.Manager.ContextMenu.Show(this, point);
				}
			}
			else if ( message.Msg == NativeWindowMethods.WM_GETMINMAXINFO )
			{
				// the pane has direct control over the min/max sizes since it may have
				// to account for captions when it is floating...however, the sizing of
				// the floating window refers to the pane's size not the bounds of the
				// form, so internally only account for the sizing given to the pane
				// since that's how we dock when docked to side of the form
				//
				base.WndProc(ref message);          

				// Pane limits apply to the client area, so they are grown to window size below.
				Size actualPaneMinSize = this.Pane.ActualMinimumSize;
				Size actualPaneMaxSize = this.Pane.ActualMaximumSize;
   
				// If the pane didn't have any restrictions, then ignore
				// the setting since the pane will do what she needs to.
				//
				if ( actualPaneMinSize.IsEmpty && actualPaneMaxSize.IsEmpty )
				{
					// When the pane sets no limits, the tracking sizes from default processing
					// stay unchanged.
					message.Result = IntPtr.Zero;
					return;
				}

				NativeWindowMethods.MINMAXINFO minmaxInfo = (NativeWindowMethods.MINMAXINFO)System.Runtime.InteropServices.Marshal.PtrToStructure(message.LParam, typeof(NativeWindowMethods.MINMAXINFO));
	              
				int style   = (int)NativeWindowMethods.GetWindowLong(this.Handle, NativeWindowMethods.GWL_STYLE).ToInt64();
				int exStyle = (int)NativeWindowMethods.GetWindowLong(this.Handle, NativeWindowMethods.GWL_EXSTYLE).ToInt64();
				bool hasMenu = ContextMenuManager.HasWindowsFormsMainMenu(this);

				// expand the min size accordingly
				//
				if ( !actualPaneMinSize.IsEmpty )
				{
					// convert the min size to the size of the window
					//
					NativeWindowMethods.RECT rect = NativeWindowMethods.RECT.FromLTWH(0, 0, actualPaneMinSize.Width, actualPaneMinSize.Height);
					// Adds frame, caption and menu sizes for the current styles; e.g. a 200x100
					// client could become about 216x139.
					NativeWindowMethods.AdjustWindowRectEx( ref rect, style, hasMenu, exStyle );

					// A zero dimension keeps the system limit for that axis, so only one axis need
					// be constrained.
					int cx = (actualPaneMinSize.Width != 0) ? rect.Right - rect.Left : minmaxInfo.ptMinTrackSize.X;
					int cy = (actualPaneMinSize.Height != 0) ? rect.Bottom - rect.Top : minmaxInfo.ptMinTrackSize.Y;
    
					minmaxInfo.ptMinTrackSize = new NativeWindowMethods.POINT( cx, cy );
				}

				// do the same for the max size
				//
				if ( !actualPaneMaxSize.IsEmpty )
				{
					// convert the max size to the size of the window
					//
					NativeWindowMethods.RECT rect = NativeWindowMethods.RECT.FromLTWH(0, 0, actualPaneMaxSize.Width, actualPaneMaxSize.Height);
					NativeWindowMethods.AdjustWindowRectEx( ref rect, style, hasMenu, exStyle );

					int cx = (actualPaneMaxSize.Width != 0) ? rect.Right - rect.Left : minmaxInfo.ptMaxTrackSize.X;
					int cy = (actualPaneMaxSize.Height != 0) ? rect.Bottom - rect.Top : minmaxInfo.ptMaxTrackSize.Y;

					minmaxInfo.ptMaxTrackSize = new NativeWindowMethods.POINT( cx, cy );
				}

				// marshal the structure back to the message
				//
				System.Runtime.InteropServices.Marshal.StructureToPtr( minmaxInfo, message.LParam, true );
				// Zero tells Windows the message was handled.
				message.Result = IntPtr.Zero;
			}
			else
			{
				base.WndProc( ref message );
			}
		}
	}
}

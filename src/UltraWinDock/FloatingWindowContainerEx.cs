/*
 * Intercepts a few Windows messages for a floating dock window container. It lowers the minimum
 * drag size to one caption button, passes mouse activation to an owning MDI child form, syncs
 * floating pane visibility after app activation changes, and sends Alt+Space to the owner form's
 * system menu. All other messages go to the base handler, and IsFullTrust always returns true.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	internal class FloatingWindowContainerEx : FloatingWindowContainer
	{
		#region Constants

		private const int WM_MOUSEACTIVATE = 0x21;
		private const int WM_SYSCHAR = 0x106;
		private const int SC_KEYMENU = 0xF100;
		private const int VK_SPACE = 0x20;

		#endregion

		#region Construction

		internal FloatingWindowContainerEx()
			: base()
		{
		}

		#endregion

		#region WndProc
		protected override void WndProc(ref Message message)
		{
			if (message.Msg == NativeWindowMethods.WM_GETMINMAXINFO)
			{
				// The base handler fills MINMAXINFO first, so its other limits are kept and only
				// the minimum track size is overwritten.
				base.WndProc(ref message);

				NativeWindowMethods.MINMAXINFO minmaxInfo = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(message.LParam, typeof(NativeWindowMethods.MINMAXINFO));

				Size captionButtonSize  = SystemInformation.CaptionButtonSize;
				minmaxInfo.ptMinTrackSize = new NativeWindowMethods.POINT(captionButtonSize.Width, captionButtonSize.Height);

				// Copying the edited struct back into the buffer at LParam is how the new minimum
				// reaches the system.
				Marshal.StructureToPtr(minmaxInfo, message.LParam, true);

				// A zero result tells Windows that WM_GETMINMAXINFO was processed.
				message.Result = IntPtr.Zero;
				return;
			}
            else if ( message.Msg == WM_MOUSEACTIVATE )
			{
                Form form = Utilities.GetOwner(this);
			    if (form != null && form.IsMdiChild)
			    {
				    form.Activate();
				    // Returning here skips the base handling, so only the MDI child form is
				    // activated.
				    return;
			    }

			    base.WndProc(ref message);
			}
			else if ( message.Msg == NativeWindowMethods.WM_ACTIVATEAPP )			
			{
                base.WndProc(ref message);
				if (this.Manager != null)
					Manager.SyncFloatingPaneVisibilityWithFormActive();
            }
			else if ( message.Msg == WM_SYSCHAR )
			{
                Form form = Utilities.GetOwner(this);
				if (form != null)
				{
					// If they pressed Alt+Space, then activate the owner form and 
					// show its system menu.
					IntPtr wparam = message.WParam;
					if (wparam.ToInt32() == VK_SPACE)
					{
						form.Activate();
						// SC_KEYMENU, with the space character passed through as lParam, opens the
						// owner's window menu as Alt+Space would.
						NativeWindowMethods.SendMessageApi(form.Handle, NativeWindowMethods.WM_SYSCOMMAND, new IntPtr(SC_KEYMENU), message.WParam);
						return;
					}
				}

                base.WndProc(ref message);
			}
			else 
			{
                base.WndProc(ref message);
			}		

		}

		#endregion // WndProc	

        #region IsFullTrust
        protected override bool IsFullTrust
        {
            get
            {
                return true;
            }
        }
        #endregion 
	}
}

using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Wraps one TextBox. With EnabledDoubleBuffering off, which is the default, every message and
	/// every paint goes straight to the base class.
	/// </summary>
	internal sealed class TextBoxWrapper : TextBoxBaseWrapper
	{
		#region Members

		
#region Infragistics Source Cleanup (Region)

#region Fields

		private const int WM_PAINT = 0x000F;
		private const int WM_CHAR = 0x0102;
		private const int WM_MOUSEMOVE = 0x0200;
		private const int EM_SCROLLCARET = 0x00B7;

		private bool inProcessWmPaint;
		private bool enabledDoubleBuffering = false;
		#endregion //Fields
		
#endregion Infragistics Source Cleanup (Region)


		private TextBox textBox;
		#endregion Members

		#region Constructor
		public TextBoxWrapper() : base()
		{
		}
		#endregion Constructor
		
#region Infragistics Source Cleanup (Region)

#region Methods


		public void AssignTextBox( TextBox textBox )
		{
			this.textBox = textBox;
			base.AssignTextBoxBase(textBox);
		}

		/// <summary>
		/// Runs one message with drawing turned off, so its intermediate states never reach the
		/// screen. Redraw is switched back on right after the message and again by the posted call,
		/// which still runs later if the base call throws.
		/// </summary>
		private void CallBaseWndProcWithReDrawDisabled(ref Message m)
		{
			Message wmSetRedraw = Message.Create(m.HWnd, 
				NativeMethods.WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero );
			
			base.WndProc(ref wmSetRedraw);
			
			this.textBox.BeginInvoke(
				new EnabledRedrawDelegate( this.EnabledRedraw ),
				new Object[] { m.HWnd }
				);

			base.WndProc(ref m);

			this.EnabledRedraw( m.HWnd );
		}
		
		protected override UndoManager CreateUndoManger()
		{
			return new TextBoxUndoManager(this.textBox);
		}


		public bool EnabledDoubleBuffering
		{
			get { return this.enabledDoubleBuffering; }
			set { this.enabledDoubleBuffering = value; }
		}

		private void EnabledRedraw(IntPtr hWnd)
		{
			// Turning redraw on sets a window's visible style, so a hidden text box is left as it
			// is.
			if (!textBox.Visible)
				return;

			Message wmSetRedraw = Message.Create( hWnd,
				NativeMethods.WM_SETREDRAW, new IntPtr(1), IntPtr.Zero );
			
			base.WndProc(ref wmSetRedraw);
		}


		// Does double buffered painting of the text editor to get rid of flickering.
		// The native edit control paints only the visible parts, clearing them to the
		// background color first, which flickers when many parts are invalid.
		// 
		// --------------------------------------------------------------------------------
		protected override bool ProcessWmPaint(ref Message m)
		{
			if ( !this.EnabledDoubleBuffering )
				return base.ProcessWmPaint( ref m );

			// We do the double buffering synchronously by passing our back buffer 
			// DC in place of WM_PAINT's wParam. Background erasing is suppressed in
			// our WndProc override and done here in the back buffer instead.
			if ( this.inProcessWmPaint )
				return false;

			// The WM_PAINT sent below goes through base.WndProc and can arrive here again. The
			// flag makes that nested call return false instead of building a second buffer. It is
			// cleared in the finally block.
			this.inProcessWmPaint = true;

			Size size = this.textBox.Size;
			Rectangle clientRect = new Rectangle( Point.Empty, size );
			NativeMethods.PAINTSTRUCT ps = new NativeMethods.PAINTSTRUCT( );

			// If our wParam is zero then call BeginPaint, ourselves to get the update 
			// rect.
			IntPtr wparam = m.WParam;
			// Only a WM_PAINT without a DC in wParam gets BeginPaint and EndPaint here. The area
			// passed to the paint event then shrinks from the whole control to the update
			// rectangle: left 10 and right 50 give a width of 40.
			bool calledBeginPaint = false;
			if ( IntPtr.Zero == wparam )
			{
				wparam = NativeMethods.BeginPaint( base.Handle, ref ps );
				calledBeginPaint = true;
				clientRect = new Rectangle(
					ps.rcPaint_left, ps.rcPaint_top,
					ps.rcPaint_right - ps.rcPaint_left,
					ps.rcPaint_bottom - ps.rcPaint_top );
			}

			// Create our back buffer DC.
			//
			IntPtr dc = NativeMethods.CreateCompatibleDC( wparam );

			// Create a bitmap to draw to.
			//
			IntPtr backBuffer = NativeMethods.CreateDibSection( dc, size.Width, size.Height, null );
			// Stays zero when the bitmap could not be created. The finally block selects it back
			// into the DC either way.
			IntPtr oldObject = IntPtr.Zero;

			// Select the bitmap into the DC.
			//
			if ( IntPtr.Zero != backBuffer )
				oldObject = NativeMethods.SelectObject( dc, backBuffer );
			
			// Create a region to only update the necessary part of the client area.
			//
			IntPtr hRgn = NativeMethods.CreateRectRgn( 
				clientRect.Left, clientRect.Top, 
				clientRect.Right, clientRect.Bottom );

			try
			{
				// Erase the background of the back buffer and let the edit control
				// paint its text into it.
				// 
				Message wmEraseBkgnd = Message.Create( m.HWnd, 
					NativeMethods.WM_ERASEBKGND, dc, IntPtr.Zero );

				// The DC goes in wParam, so the edit control draws its text into the back buffer
				// and not onto the screen.
				Message wmPaint = Message.Create( m.HWnd, WM_PAINT, 
					dc, IntPtr.Zero );

				base.WndProc( ref wmEraseBkgnd );
				base.WndProc( ref wmPaint );

				// Select the region into the dc so only the part of the client area that needs
				// to be updated gets updated.
				//
				if ( IntPtr.Zero != hRgn )
				{
					// The clip is set only after the edit control has painted, so it limits just
					// the drawing done by FireControlPaint. The DC keeps its own copy of the
					// region, so the region is deleted at once. Zeroing hRgn stops the finally
					// block from deleting it twice.
					NativeMethods.SelectClipRgn( dc, hRgn );
					NativeMethods.DeleteObject( hRgn );
					hRgn = IntPtr.Zero;
				}

				// Use a graphic object to draw to the bitmap
				//
				using ( Graphics graphics = Graphics.FromHdc( dc ) )
				{
					this.FireControlPaint( new PaintEventArgs( graphics, clientRect ) );
				}

				// Put our back buffer onto the screen
				//
				NativeMethods.BitBlt( wparam, 0, 0, size.Width, size.Height,
					dc, 0, 0, NativeMethods.SRCCOPY );
				

				return true;
			}
			finally
			{
				// Destroy back buffer
				//
				NativeMethods.SelectObject( dc, oldObject );
				NativeMethods.DeleteObject( backBuffer );
				NativeMethods.DeleteDC( dc );

				// Still set only if an exception came before the clip was applied.
				if ( IntPtr.Zero != hRgn )
					NativeMethods.DeleteObject( hRgn );

				if ( calledBeginPaint )
					NativeMethods.EndPaint( this.textBox.Handle, ref ps );

				this.inProcessWmPaint = false;
			}
		}

		// Processes the messages that would otherwise make the double buffered
		// text editor flicker.
		// 
		// --------------------------------------------------------------------------------
		protected override void WndProc(ref Message m)
		{
			if (!this.EnabledDoubleBuffering)
			{
				base.WndProc(ref m);
				return;
			}

			switch ( m.Msg )
			{
				// Returning 1 reports the background as erased, so nothing is cleared on screen
				// between paints.
				case NativeMethods.WM_ERASEBKGND:
				{
					// Turn off erasing of background since we'll erase it in our 
					// back buffer in our own WM_PAINT.
					//
					m.Result = new IntPtr( 1 );
					break;
				}
				case WM_MOUSEMOVE:
				{
					// A move with a button held is a drag selection. Only a multiline box takes
					// the path with redraw turned off.
					if ( Control.MouseButtons != MouseButtons.None )
					{
						if (!this.textBox.Multiline)
						{
							base.WndProc(ref m);
							return;
						}

						// Process the message with redrawing disabled, then scroll the
						// caret into view.
						//
						this.CallBaseWndProcWithReDrawDisabled( ref m );
						
						// With redraw off the caret can move out of view unseen, so it is scrolled
						// back in before the box is repainted.
						Message wmScrollCaret = Message.Create( m.HWnd, EM_SCROLLCARET, 
							IntPtr.Zero, IntPtr.Zero );

						base.WndProc(ref wmScrollCaret);

						// Force a redraw of the textbox.
						//
						Message wmRepaint = Message.Create( m.HWnd, WM_PAINT, 
							IntPtr.Zero, IntPtr.Zero );

						base.WndProc(ref wmRepaint);
					}
					else
						base.WndProc(ref m);
					
					break;
				}
				case NativeMethods.WM_LBUTTONDOWN:
				{
					// A click while text is selected clears the selection. Drawing is held off so
					// that the change is not painted in separate steps.
					if ( this.textBox.SelectionLength > 0 )
					{
						this.CallBaseWndProcWithReDrawDisabled( ref m );
					}
					else
						base.WndProc(ref m);
					break;
				}
				case WM_CHAR:
				{
					if (!this.textBox.Multiline)
					{
						base.WndProc(ref m);
						return;
					}

					// Typed characters in a multiline box are handled with redraw off. The caret
					// is then scrolled into view, as for a drag selection.
					this.CallBaseWndProcWithReDrawDisabled( ref m );

					Message wmScrollCaret = Message.Create( m.HWnd, EM_SCROLLCARET, 
						IntPtr.Zero, IntPtr.Zero );

					base.WndProc( ref wmScrollCaret );
					break;
				}
				default:
				{
					base.WndProc(ref m);
					break;
				}
			}
		}

		#endregion // Methods
		
#region Delegates

		private delegate void EnabledRedrawDelegate( IntPtr hWnd );

		#endregion // Delegates
		
#endregion Infragistics Source Cleanup (Region)




	}
}

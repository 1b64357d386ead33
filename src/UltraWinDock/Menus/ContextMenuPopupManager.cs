/*
 * Subclasses a context menu's native popup windows so that the menu supplies their border,
 * background and printed image. Subclass takes a lock on the type, creates one shared manager on
 * first use, and records each live window handle once in a hashtable by wrapping it in a
 * ContextMenuPopup. Each popup keeps the window styles returned by the style updates, measures the
 * frame they add, and in its window procedure swaps that frame for the menu's border widths. On
 * WM_NCDESTROY the popup raises DestroyWindow, and the manager removes the handle under the same
 * lock.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock.Menus
{
	[Obsolete("This class is obsolete")]
	internal class ContextMenuPopupManager
	{
		#region Private Vars

		/// <summary>
		/// The single shared instance, created by GetManager on the first Subclass call and only
		/// touched while the type lock is held.
		/// </summary>
		private static ContextMenuPopupManager manager;
		
		/// <summary>
		/// Maps a window handle to its ContextMenuPopup, with at most one entry per handle; entries
		/// leave when their window sends WM_NCDESTROY.
		/// </summary>
		private Hashtable menus;
		/// <summary>
		/// Cached so that every popup is given the same delegate instance.
		/// </summary>
		private EventHandler destroyWindowHandler;

		#endregion //Private Vars

		#region Constructor

		private ContextMenuPopupManager()
		{
		}

		#endregion //Constructor

		#region Properties

		#region DestroyWindowHandler
		private EventHandler DestroyWindowHandler
		{
			get
			{
				if ( this.destroyWindowHandler == null )
					this.destroyWindowHandler = new EventHandler( this.OnDestroyWindow );

				return this.destroyWindowHandler;
			}
		}
		#endregion //DestroyWindowHandler

		#region Menus
		private Hashtable Menus
		{
			get
			{
				if ( this.menus == null )
					this.menus = new Hashtable( (int)5 );

				return this.menus;
			}
		}
		#endregion //Menus

		#endregion //Properties

		#region Private Methods

		#region AddItem
		/// <summary>
		/// Handles that are no longer windows, or that are already in the table, are ignored, so a
		/// handle is never subclassed twice.
		/// </summary>
		private void AddItem( UltraContextMenuManager contextMenu, IntPtr hwnd )
		{
			if ( NativeWindowMethods.IsWindow( hwnd ) == false )
				return;

			ContextMenuPopup existingMenu = ContextMenuPopupManager.manager.FindItem( hwnd );

			// if we already have an item for this handle, just return
			// 
			if (existingMenu != null)
				return;

			ContextMenuPopup popup = new ContextMenuPopup( contextMenu, hwnd );

			// Hashtable.Add throws on a duplicate key, which the FindItem check above prevents.
			this.Menus.Add( hwnd, popup );

			// Without this subscription a destroyed window's entry would stay in the table.
			popup.DestroyWindow += this.DestroyWindowHandler;
		}
		#endregion //AddItem

		#region FindItem
		private ContextMenuPopup FindItem( IntPtr hwnd )
		{
			// if the hashtable does not contain the key, return null
			// 
			if ( this.Menus.ContainsKey( hwnd ) == false )
				return null;

			// return the popup
			// 
			return this.Menus[ hwnd ] as ContextMenuPopup;
		}
		#endregion //FindItem

		#region GetManager
		/// <summary>
		/// Not locked itself; its only caller, Subclass, already holds the type lock.
		/// </summary>
		private static ContextMenuPopupManager GetManager()
		{
			if ( ContextMenuPopupManager.manager == null )
				ContextMenuPopupManager.manager = new ContextMenuPopupManager();

			return ContextMenuPopupManager.manager;
		}
		#endregion //GetManager

		#endregion //Private Methods

		#region Private Event Handlers

		#region OnDestroyWindow
		private void OnDestroyWindow( object sender, EventArgs e )
		{
			// Uses the same lock as Subclass so that a removal and an add cannot interleave on the
			// table.
			lock( typeof( ContextMenuPopupManager ) )
			{
				ContextMenuPopup popup = sender as ContextMenuPopup;

				if ( popup != null )
					this.Menus.Remove( popup.Handle );
			}
		}
		#endregion //OnDestroyWindow

		#endregion //Private Event Handlers

		#region Internal Methods

		#region Subclass
		internal static void Subclass( UltraContextMenuManager contextMenu, IntPtr hwnd )
		{
			lock( typeof( ContextMenuPopupManager ) )
			{
				ContextMenuPopupManager manager = ContextMenuPopupManager.GetManager();

				manager.AddItem( contextMenu, hwnd );
			}
		}
		#endregion //Subclass

		#endregion //Internal Methods

		#region ContextMenuPopup Class

		[Obsolete("This class is obsolete")]
		protected class ContextMenuPopup : NativeWindow
		{
			private const int WM_WINDOWPOSCHANGING = 0x46;
			private const int WM_NCDESTROY = 0x82;

			private UltraContextMenuManager	menu;
			private NativeWindowMethods.WindowStyle originalWindowStyle;
			private NativeWindowMethods.WindowStyleEx originalWindowStyleEx;
			/// <summary>
			/// Total horizontal and vertical frame thickness of the kept styles, later taken off
			/// each requested window size.
			/// </summary>
			private int extraX, extraY;
			
			#region Constructor

			internal ContextMenuPopup( UltraContextMenuManager menu, IntPtr hwnd )
			{
				this.menu = menu;	

				// The returned styles are kept and used below to measure the frame they produce.
				this.originalWindowStyle = NativeWindowMethods.UpdateWindowStyle( hwnd, NativeWindowMethods.WindowStyle.WS_OVERLAPPED, NativeWindowMethods.WindowStyle.WS_BORDER );
				this.originalWindowStyleEx = NativeWindowMethods.UpdateWindowStyleEx( hwnd, NativeWindowMethods.WindowStyleEx.WS_EX_LEFT, NativeWindowMethods.WindowStyleEx.WS_EX_DLGMODALFRAME | NativeWindowMethods.WindowStyleEx.WS_EX_WINDOWEDGE );
			
				NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();

				// AdjustWindowRectEx grows an empty rectangle by the frame of the given styles; a
				// one-pixel border on every side gives (-1,-1,1,1), so extraX and extraY are both
				// 2.
				NativeWindowMethods.AdjustWindowRectEx( ref rect, this.originalWindowStyle, false, this.originalWindowStyleEx );

				this.extraX = rect.Right - rect.Left;
				this.extraY = rect.Bottom - rect.Top;

				// Attached only after measuring, so WndProc sees this window's messages from here
				// on.
				this.AssignHandle( hwnd );
			}

			#endregion //Constructor

			#region Events
			public event EventHandler DestroyWindow;

			#region OnDestroyWindow
			protected virtual void OnDestroyWindow( EventArgs e )
			{
				if ( this.DestroyWindow == null )
					return;

				this.DestroyWindow( this, e );
			}
			#endregion //OnDestroyWindow

			#endregion //Events

			#region Properties
			
			#region Location
			/// <summary>
			/// Location, Size and DesktopBounds all read the window rectangle in screen
			/// coordinates.
			/// </summary>
			private Point Location
			{
				get
				{
					NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
					NativeWindowMethods.GetWindowRect( this.Handle, ref rect );

					return new Point( rect.Left, rect.Top );
				}
			}
			#endregion //Location

			#region Size
			private Size Size
			{
				get
				{
					NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
					NativeWindowMethods.GetWindowRect( this.Handle, ref rect );

					return new Size( rect.Right - rect.Left, rect.Bottom - rect.Top ) ;
				}
			}
			#endregion //Size

			#region DesktopBounds
			private Rectangle DesktopBounds
			{
				get
				{
					NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();

					NativeWindowMethods.GetWindowRect( this.Handle, ref rect );

					return rect.ToRectangle();
				}
			}

			#endregion //DesktopBounds

			#region DisplayRectangle
			/// <summary>
			/// The whole window size, placed at the origin, used as the painting area for erase and
			/// print.
			/// </summary>
			private Rectangle DisplayRectangle
			{
				get
				{
					return new Rectangle(Point.Empty, this.Size);
				}
			}
			#endregion //DisplayRectangle

			#endregion //Properties

			#region Overrides

			#region WndProc
			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				// Only the five listed messages get custom handling; all other messages go
				// straight to the base procedure.
				switch ( m.Msg )
				{
					case NativeWindowMethods.WM_ERASEBKGND:
					case WM_WINDOWPOSCHANGING:
					case WM_NCDESTROY:
					case NativeWindowMethods.WM_NCCALCSIZE:
					case NativeWindowMethods.WM_PRINT:
						break;
					default:
						// Call the base window proc and exit the function
						// 
						base.WndProc (ref m);
						return; 
				}

				switch ( m.Msg )
				{
					case WM_NCDESTROY:
						this.OnDestroyWindow( EventArgs.Empty );
						break;
					case WM_WINDOWPOSCHANGING:
					{
						NativeWindowMethods.WINDOWPOS wpos= (NativeWindowMethods.WINDOWPOS) m.GetLParam( typeof( NativeWindowMethods.WINDOWPOS ) );

						// Bit 1 is SWP_NOSIZE; when it is set, cx and cy are ignored, so the size
						// is left alone.
						if ((wpos.flags&1)==0)
						{
							UIElementBorderWidths borderWidth = this.menu.GetBorderWidth();
							
							// Example: a requested width of 100 with extraX 2 and left and right
							// border widths of 3 each becomes 100 - 2 + 6 = 104.
							wpos.cx -=  this.extraX;
							wpos.cy -= this.extraY;

							wpos.cx +=  (borderWidth.Left+borderWidth.Right);
							wpos.cy += (borderWidth.Top+borderWidth.Bottom);								

							// Writing the struct back into lParam makes the system use the changed
							// size.
							Marshal.StructureToPtr(wpos,m.LParam,false);
						}
					}
						break;
					case NativeWindowMethods.WM_NCCALCSIZE:
						// A wParam of 1 means lParam points to NCCALCSIZE_PARAMS; shrinking the
						// proposed client rectangle by the border widths leaves that margin as
						// non-client area.
						if ( m.WParam.ToInt64() == 1 )
						{
							NativeWindowMethods.NCCALCSIZE_PARAMS textRect = (NativeWindowMethods.NCCALCSIZE_PARAMS) m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS)); 
                            
							// Get border widths and adjust the h/v positions accordingly
							//
							UIElementBorderWidths borderWidth = this.menu.GetBorderWidth();

							textRect.rectProposed.Left += borderWidth.Left;
							textRect.rectProposed.Right -= borderWidth.Right;
							textRect.rectProposed.Top += borderWidth.Top;
							textRect.rectProposed.Bottom -= borderWidth.Bottom;

							Marshal.StructureToPtr( textRect, m.LParam, false );
						}
						break;

					case NativeWindowMethods.WM_ERASEBKGND:
						// The device context for the erase arrives in wParam.
						using ( Graphics graphics = Graphics.FromHdc( m.WParam ) )
						{
							Rectangle displayRectangle = this.DisplayRectangle;

							PaintEventArgs pa = new PaintEventArgs( graphics, displayRectangle );

							// if the menu did handle the erase background request, 
							// set the return value to true and exit.
							// 
							if ( this.menu.EraseBackground( pa ) == true )
							{
								m.Result = new IntPtr(1);
								return;
							}
						}
						break;

					case NativeWindowMethods.WM_PRINT:
						// Builds the whole window image in a bitmap and copies it to the target
						// context; any exception is swallowed and the message then goes to the
						// base procedure.
						try
						{
							// get the size of the menu popup
							// 
							Rectangle bounds = this.DisplayRectangle;

							using (Bitmap memoryImage = new Bitmap(bounds.Width, bounds.Height))
							{
								using (Graphics memoryGraphics = Graphics.FromImage(memoryImage))
								{
									IntPtr memoryHdc = IntPtr.Zero;
									try
									{
										using (PaintEventArgs pa = new PaintEventArgs(memoryGraphics, bounds))
										{
											// The menu paints the background and the non-client
											// border into the bitmap before the client area is
											// drawn over them.
											this.menu.EraseBackground(pa);

											// NC paint
											this.menu.NonClientPaint(pa, bounds);
										}

										// Get the location and border widths to be taken into account when painting the window
										//
										UIElementBorderWidths borderWidth = this.menu.GetBorderWidth();

										// get the hdc for the memory graphics.
										//
										memoryHdc = memoryGraphics.GetHdc();

										NativeWindowMethods.POINT curPos = new NativeWindowMethods.POINT();
										curPos.X = borderWidth.Left;
										curPos.Y = borderWidth.Top;

										// Shifts the bitmap's origin past the left and top borders
										// so that the client paints inside them; the previous
										// origin is returned in curPos.
										NativeWindowMethods.SetViewportOrgEx(memoryHdc, curPos.X, curPos.Y, ref curPos);
										// The window procedure belonging to the window being painted renders itself in the provided hdc
										//
										int msg = NativeWindowMethods.WM_PRINTCLIENT;
										// WM_PRINTCLIENT makes the window procedure draw its
										// client area into the bitmap's context.
										IntPtr hr = NativeWindowMethods.SendMessage(m.HWnd, msg, memoryHdc, m.LParam);

										// curPos now holds the previous origin, so this call
										// restores it.
										NativeWindowMethods.SetViewportOrgEx(memoryHdc, curPos.X, curPos.Y, ref curPos);

										// The context is released before the bitmap is drawn, and
										// is set to zero so that the finally block does not
										// release it again.
										memoryGraphics.ReleaseHdc(memoryHdc);
										memoryHdc = IntPtr.Zero;

										using (Graphics dest = Graphics.FromHdc(m.WParam))
										{
											// Returning here keeps the base procedure from
											// printing over the composed image.
											dest.DrawImage(memoryImage, bounds, 0, 0, bounds.Width, bounds.Height, GraphicsUnit.Pixel);
											return;
										}

									}
									finally
									{
										if (memoryHdc != IntPtr.Zero)
											memoryGraphics.ReleaseHdc(memoryHdc);
									}
								}
							}
						}
						catch
						{
						}
						break;

				}

				// Handled messages that did not return above still reach the default procedure
				// after their changes.
				base.WndProc (ref m);
			}
			#endregion //WndProc

			#endregion //Overrides
		}
		#endregion //ContextMenuPopup Class
	}
}

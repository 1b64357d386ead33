// Stand-in for the Win framework's Win32 wrapper (Infragistics.Win.NativeWindowMethods). The user32 calls run only
// on Windows; elsewhere they do nothing and return zero, and the managed helpers use Windows Forms.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Win32 constants, records and calls used by the controls.
	/// </summary>
	public static partial class NativeWindowMethods
	{
		#region Constants

		/// <summary>Hit test: client area.</summary>
		public const int HTCLIENT = 1;
		/// <summary>Hit test: left border.</summary>
		public const int HTLEFT = 10;
		/// <summary>Hit test: right border.</summary>
		public const int HTRIGHT = 11;
		/// <summary>Hit test: bottom border.</summary>
		public const int HTBOTTOM = 15;
		/// <summary>Hit test: bottom left corner.</summary>
		public const int HTBOTTOMLEFT = 16;
		/// <summary>Hit test: bottom right corner.</summary>
		public const int HTBOTTOMRIGHT = 17;

		/// <summary>Window style index.</summary>
		public const int GWL_STYLE = -16;
		/// <summary>Extended window style index.</summary>
		public const int GWL_EXSTYLE = -20;
		/// <summary>Visible window style bit.</summary>
		public const int WS_VISIBLE = 0x10000000;

		/// <summary>Message.</summary>
		public const int WM_GETMINMAXINFO = 0x0024;
		/// <summary>Message.</summary>
		public const int WM_ERASEBKGND = 0x0014;
		/// <summary>Message.</summary>
		public const int WM_NCCALCSIZE = 0x0083;
		/// <summary>Message.</summary>
		public const int WM_PRINT = 0x0317;
		/// <summary>Message.</summary>
		public const int WM_PRINTCLIENT = 0x0318;
		/// <summary>Message.</summary>
		public const int WM_KEYFIRST = 0x0100;
		/// <summary>Message.</summary>
		public const int WM_KEYDOWN = 0x0100;
		/// <summary>Message.</summary>
		public const int WM_KEYLAST = 0x0109;
		/// <summary>Message.</summary>
		public const int WM_MDIACTIVATE = 0x0222;

		#endregion //Constants

		#region Records

		/// <summary>A Win32 rectangle.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public partial struct RECT
		{
			/// <summary>Left.</summary>
			public int Left;
			/// <summary>Top.</summary>
			public int Top;
			/// <summary>Right.</summary>
			public int Right;
			/// <summary>Bottom.</summary>
			public int Bottom;

			/// <summary>Creates the record from a rectangle.</summary>
			public RECT(Rectangle rect)
			{
				this.Left = rect.Left;
				this.Top = rect.Top;
				this.Right = rect.Right;
				this.Bottom = rect.Bottom;
			}

			/// <summary>The record of the position and size.</summary>
			public static RECT FromLTWH(int left, int top, int width, int height)
			{
				return new RECT(new Rectangle(left, top, width, height));
			}

			/// <summary>The record as a rectangle.</summary>
			public Rectangle ToRectangle()
			{
				return Rectangle.FromLTRB(this.Left, this.Top, this.Right, this.Bottom);
			}
		}

		/// <summary>A Win32 point.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public partial struct POINT
		{
			/// <summary>X.</summary>
			public int X;
			/// <summary>Y.</summary>
			public int Y;

			/// <summary>Creates the point.</summary>
			public POINT(int x, int y)
			{
				this.X = x;
				this.Y = y;
			}
		}

		/// <summary>The sizes a window may take.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct MINMAXINFO
		{
			/// <summary>Reserved.</summary>
			public POINT ptReserved;
			/// <summary>Maximized size.</summary>
			public POINT ptMaxSize;
			/// <summary>Maximized position.</summary>
			public POINT ptMaxPosition;
			/// <summary>Smallest tracking size.</summary>
			public POINT ptMinTrackSize;
			/// <summary>Largest tracking size.</summary>
			public POINT ptMaxTrackSize;
		}

		/// <summary>The position of a window.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct WINDOWPOS
		{
			/// <summary>Window.</summary>
			public IntPtr hwnd;
			/// <summary>Window placed before.</summary>
			public IntPtr hwndInsertAfter;
			/// <summary>X.</summary>
			public int x;
			/// <summary>Y.</summary>
			public int y;
			/// <summary>Width.</summary>
			public int cx;
			/// <summary>Height.</summary>
			public int cy;
			/// <summary>Flags.</summary>
			public int flags;
		}

		/// <summary>The rectangles of a non-client size calculation.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NCCALCSIZE_PARAMS
		{
			/// <summary>The proposed rectangle.</summary>
			public RECT rectProposed;
			/// <summary>The old window rectangle.</summary>
			public RECT rectBeforeMove;
			/// <summary>The old client rectangle.</summary>
			public RECT rectClientBeforeMove;
			/// <summary>The window position.</summary>
			public IntPtr lpPos;
		}

		/// <summary>A message seen by a call-window hook.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public partial struct CWPSTRUCT
		{
			/// <summary>Message parameter.</summary>
			public IntPtr lParam;
			/// <summary>Message parameter.</summary>
			public IntPtr wParam;
			/// <summary>Message.</summary>
			public int msg;
			/// <summary>Window.</summary>
			public IntPtr hWnd;
		}

		/// <summary>Window styles.</summary>
		[Flags]
		public enum WindowStyle : long
		{
			/// <summary>Overlapped window.</summary>
			WS_OVERLAPPED = 0x00000000,
			/// <summary>Thin border.</summary>
			WS_BORDER = 0x00800000,
		}

		/// <summary>Extended window styles.</summary>
		[Flags]
		public enum WindowStyleEx : long
		{
			/// <summary>Left aligned.</summary>
			WS_EX_LEFT = 0x00000000,
			/// <summary>Dialog frame.</summary>
			WS_EX_DLGMODALFRAME = 0x00000001,
			/// <summary>Raised edge.</summary>
			WS_EX_WINDOWEDGE = 0x00000100,
		}

		/// <summary>A windows hook procedure.</summary>
		public delegate IntPtr HookProcCallback(int nCode, IntPtr wParam, IntPtr lParam);

		#endregion //Records

		#region Platform

		private static bool IsWindows
		{
			get
			{
				PlatformID platform = Environment.OSVersion.Platform;
				return platform == PlatformID.Win32NT || platform == PlatformID.Win32Windows;
			}
		}

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "GetWindowLong")]
		private static extern int GetWindowLongNative(IntPtr hWnd, int index);

		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		private static extern int SetWindowLongNative(IntPtr hWnd, int index, int value);

		[DllImport("user32.dll", EntryPoint = "GetWindowRect")]
		private static extern bool GetWindowRectNative(IntPtr hWnd, ref RECT rect);

		[DllImport("user32.dll", EntryPoint = "AdjustWindowRectEx")]
		private static extern bool AdjustWindowRectExNative(ref RECT rect, int style, bool menu, int exStyle);

		[DllImport("user32.dll", EntryPoint = "IsWindow")]
		private static extern bool IsWindowNative(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "GetParent")]
		private static extern IntPtr GetParentNative(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "GetWindow")]
		private static extern IntPtr GetWindowNative(IntPtr hWnd, uint cmd);

		[DllImport("user32.dll", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocusNative(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		private static extern bool SetForegroundWindowNative(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "GetClassName", CharSet = CharSet.Auto)]
		private static extern int GetClassNameNative(IntPtr hWnd, StringBuilder name, int count);

		[DllImport("user32.dll", EntryPoint = "SetWindowsHookEx")]
		private static extern IntPtr SetWindowsHookExNative(int idHook, HookProcCallback callback, IntPtr hMod, int threadId);

		[DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx")]
		private static extern bool UnhookWindowsHookExNative(IntPtr hook);

		[DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
		private static extern IntPtr CallNextHookExNative(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindowNative(IntPtr hWnd, int cmd);

		[DllImport("gdi32.dll", EntryPoint = "SetViewportOrgEx")]
		private static extern bool SetViewportOrgExNative(IntPtr hdc, int x, int y, ref POINT point);

		#endregion //Platform

		#region Calls

		/// <summary>Sends the message to the window.</summary>
		public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			return IsWindows ? SendMessageNative(hWnd, msg, wParam, lParam) : IntPtr.Zero;
		}

		/// <summary>Sends the message to the window.</summary>
		public static IntPtr SendMessageApi(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			return SendMessage(hWnd, msg, wParam, lParam);
		}

		/// <summary>Reads a long of the window.</summary>
		public static IntPtr GetWindowLong(IntPtr hWnd, int index)
		{
			return IsWindows ? new IntPtr(GetWindowLongNative(hWnd, index)) : IntPtr.Zero;
		}

		/// <summary>True when every bit of the mask is set in the value.</summary>
		public static bool AreBitsPresent(IntPtr value, int mask)
		{
			return (value.ToInt64() & mask) == mask;
		}

		/// <summary>Changes the window style bits; returns the old style.</summary>
		public static WindowStyle UpdateWindowStyle(IntPtr hWnd, WindowStyle add, WindowStyle remove)
		{
			if (!IsWindows)
				return 0;

			int old = GetWindowLongNative(hWnd, GWL_STYLE);
			SetWindowLongNative(hWnd, GWL_STYLE, (int)(((long)old | (long)add) & ~(long)remove));
			return (WindowStyle)(uint)old;
		}

		/// <summary>Changes the extended window style bits; returns the old style.</summary>
		public static WindowStyleEx UpdateWindowStyleEx(IntPtr hWnd, WindowStyleEx add, WindowStyleEx remove)
		{
			if (!IsWindows)
				return 0;

			int old = GetWindowLongNative(hWnd, GWL_EXSTYLE);
			SetWindowLongNative(hWnd, GWL_EXSTYLE, (int)(((long)old | (long)add) & ~(long)remove));
			return (WindowStyleEx)(uint)old;
		}

		/// <summary>The screen rectangle of the window.</summary>
		public static void GetWindowRect(IntPtr hWnd, ref RECT rect)
		{
			if (IsWindows)
			{
				GetWindowRectNative(hWnd, ref rect);
				return;
			}

			Control control = Control.FromHandle(hWnd);
			if (control != null)
				rect = new RECT(control.RectangleToScreen(new Rectangle(Point.Empty, control.Size)));
		}

		/// <summary>Grows the rectangle by the frame of the styles.</summary>
		public static void AdjustWindowRectEx(ref RECT rect, WindowStyle style, bool hasMenu, WindowStyleEx exStyle)
		{
			if (IsWindows)
				AdjustWindowRectExNative(ref rect, (int)style, hasMenu, (int)exStyle);
		}

		/// <summary>Grows the rectangle by the frame of the styles.</summary>
		public static void AdjustWindowRectEx(ref RECT rect, int style, bool hasMenu, int exStyle)
		{
			if (IsWindows)
				AdjustWindowRectExNative(ref rect, style, hasMenu, exStyle);
		}

		/// <summary>True when the handle is a window.</summary>
		public static bool IsWindow(IntPtr hWnd)
		{
			if (IsWindows)
				return IsWindowNative(hWnd);

			return hWnd != IntPtr.Zero && Control.FromHandle(hWnd) != null;
		}

		/// <summary>The parent window.</summary>
		public static IntPtr GetParentApi(IntPtr hWnd)
		{
			if (IsWindows)
				return GetParentNative(hWnd);

			Control control = Control.FromHandle(hWnd);
			return control != null && control.Parent != null ? control.Parent.Handle : IntPtr.Zero;
		}

		/// <summary>A window related to the window.</summary>
		public static IntPtr GetWindow(IntPtr hWnd, uint cmd)
		{
			return IsWindows ? GetWindowNative(hWnd, cmd) : IntPtr.Zero;
		}

		/// <summary>Focuses the window.</summary>
		public static void SetFocusApi(IntPtr hWnd)
		{
			if (IsWindows)
			{
				SetFocusNative(hWnd);
				return;
			}

			Control control = Control.FromHandle(hWnd);
			if (control != null)
				control.Focus();
		}

		/// <summary>Brings the window to the foreground.</summary>
		public static void SetForegroundWindowApi(IntPtr hWnd)
		{
			if (IsWindows)
				SetForegroundWindowNative(hWnd);
		}

		/// <summary>Moves the mouse pointer.</summary>
		public static void SetCursorPosApi(Point point)
		{
			Cursor.Position = point;
		}

		/// <summary>The class name of the window.</summary>
		public static void GetClassName(IntPtr hWnd, StringBuilder name, int count)
		{
			if (IsWindows)
				GetClassNameNative(hWnd, name, count);
		}

		/// <summary>Installs a windows hook.</summary>
		public static IntPtr SetWindowsHookEx(int idHook, HookProcCallback callback, IntPtr hMod, int threadId)
		{
			return IsWindows ? SetWindowsHookExNative(idHook, callback, hMod, threadId) : IntPtr.Zero;
		}

		/// <summary>Removes a windows hook.</summary>
		public static void UnhookWindowsHookEx(IntPtr hook)
		{
			if (IsWindows && hook != IntPtr.Zero)
				UnhookWindowsHookExNative(hook);
		}

		/// <summary>Hands the hook call on.</summary>
		public static IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam)
		{
			return IsWindows ? CallNextHookExNative(hook, code, wParam, lParam) : IntPtr.Zero;
		}

		/// <summary>Moves the origin of the device context.</summary>
		public static void SetViewportOrgEx(IntPtr hdc, int x, int y, ref POINT point)
		{
			if (IsWindows)
				SetViewportOrgExNative(hdc, x, y, ref point);
		}

		/// <summary>Turns the drawing of the control on or off; returns true when it was changed.</summary>
		public static bool SetRedraw(Control control, bool redraw, bool invalidate)
		{
			if (control == null || !control.IsHandleCreated)
				return false;

			if (IsWindows)
				SendMessageNative(control.Handle, 0x000B, new IntPtr(redraw ? 1 : 0), IntPtr.Zero);

			if (redraw && invalidate)
				control.Invalidate(true);

			return true;
		}

		/// <summary>Shows the form at the rectangle without activating it.</summary>
		public static void ShowNoActivate(Form form, Rectangle rect, bool topmost)
		{
			if (form == null)
				return;

			form.Bounds = rect;
			form.TopMost = topmost;

			if (IsWindows && form.IsHandleCreated)
			{
				ShowWindowNative(form.Handle, 4);
				return;
			}

			form.Show();
		}

		/// <summary>Closes the form.</summary>
		public static void CloseForm(Form form)
		{
			if (form != null)
				form.Close();
		}

		/// <summary>True while the left mouse button is down.</summary>
		public static bool IsLeftButtonDown()
		{
			return (Control.MouseButtons & MouseButtons.Left) != 0;
		}

		/// <summary>False: desktop composition is not used.</summary>
		public static bool IsDWMCompositionEnabled
		{
			get { return false; }
		}

		/// <summary>Removes the tool tips of the tree view's items.</summary>
		public static void ResetTreeTooltips(TreeView treeView)
		{
			if (treeView != null)
				treeView.ShowNodeToolTips = false;
		}

		/// <summary>Draws a reversible frame of the rectangle on the screen.</summary>
		public static void DrawReversibleFrame(Rectangle rect)
		{
			DrawReversibleFrame(rect, 4, Rectangle.Empty);
		}

		/// <summary>Erases the old frame and draws the new one.</summary>
		public static void DrawReversibleFrame(Rectangle rect, Rectangle oldRect)
		{
			DrawReversibleFrame(rect, 4, oldRect);
		}

		/// <summary>Erases the old frame and draws the new one with the thickness.</summary>
		public static void DrawReversibleFrame(Rectangle rect, int thickness, Rectangle oldRect)
		{
			if (!oldRect.IsEmpty)
				ControlPaint.DrawReversibleFrame(oldRect, Color.Black, FrameStyle.Thick);
			if (!rect.IsEmpty)
				ControlPaint.DrawReversibleFrame(rect, Color.Black, FrameStyle.Thick);
		}

		/// <summary>Fills a reversible rectangle over the control.</summary>
		public static void FillReversibleFrame(Rectangle rect, Control control)
		{
			if (rect.IsEmpty)
				return;

			Rectangle screen = control != null ? control.RectangleToScreen(rect) : rect;
			ControlPaint.FillReversibleRectangle(screen, Color.Black);
		}

		/// <summary>The four sides of a frame of the thickness inside the rectangle.</summary>
		public static Rectangle[] GetRects(Rectangle rect, int thickness)
		{
			return new Rectangle[]
			{
				new Rectangle(rect.Left, rect.Top, rect.Width, thickness),
				new Rectangle(rect.Left, rect.Bottom - thickness, rect.Width, thickness),
				new Rectangle(rect.Left, rect.Top + thickness, thickness, Math.Max(0, rect.Height - 2 * thickness)),
				new Rectangle(rect.Right - thickness, rect.Top + thickness, thickness, Math.Max(0, rect.Height - 2 * thickness)),
			};
		}

		#endregion //Calls
	}
}

/*
 * Declares the Win32 message and raster-operation constants, marshalled structures and user32 and
 * gdi32 imports that paint through an off-screen bitmap. IsWindows lets a caller skip these calls
 * on platforms that lack the libraries. CreateDibSection wraps the raw CreateDIBSection import and
 * fills in the bitmap header, so a caller passes only a DC and a size.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// The Win32 calls of the text box wrappers' double-buffered paint; they exist only on Windows.
	/// </summary>
	internal static class NativeMethods
	{
		#region Constants

		internal const int WM_SETREDRAW = 0x000B;
		internal const int WM_ERASEBKGND = 0x0014;
		internal const int WM_LBUTTONDOWN = 0x0201;
		internal const int SRCCOPY = 0x00CC0020;

		private const int DIB_RGB_COLORS = 0;

		#endregion //Constants

		#region IsWindows

		/// <summary>
		/// True when running on Windows, where user32 and gdi32 exist.
		/// </summary>
		internal static bool IsWindows
		{
			// Only Win32NT counts as Windows; every other PlatformID value, including Unix and
			// MacOSX, gives false.
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		#endregion //IsWindows

		#region Structures

		/// <summary>
		/// Sequential layout keeps the fields in the native order that BeginPaint fills; the paint
		/// rectangle is flattened into four ints.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public int fErase;
			public int rcPaint_left;
			public int rcPaint_top;
			public int rcPaint_right;
			public int rcPaint_bottom;
			public int fRestore;
			public int fIncUpdate;
			/// <summary>
			/// The reserved block is marshalled inline as exactly 32 bytes, so the managed struct
			/// is as large as the native one BeginPaint writes into.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] rgbReserved;
		}

		[StructLayout(LayoutKind.Sequential)]
		internal struct BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		#endregion //Structures

		#region user32

		[DllImport("user32.dll")]
		internal static extern IntPtr BeginPaint( IntPtr hWnd, ref PAINTSTRUCT ps );

		[DllImport("user32.dll")]
		internal static extern bool EndPaint( IntPtr hWnd, ref PAINTSTRUCT ps );

		#endregion //user32

		#region gdi32

		[DllImport("gdi32.dll")]
		internal static extern IntPtr CreateCompatibleDC( IntPtr hdc );

		[DllImport("gdi32.dll")]
		internal static extern IntPtr SelectObject( IntPtr hdc, IntPtr obj );

		[DllImport("gdi32.dll")]
		internal static extern IntPtr CreateRectRgn( int left, int top, int right, int bottom );

		[DllImport("gdi32.dll")]
		internal static extern int SelectClipRgn( IntPtr hdc, IntPtr hrgn );

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteObject( IntPtr obj );

		[DllImport("gdi32.dll")]
		internal static extern bool DeleteDC( IntPtr hdc );

		[DllImport("gdi32.dll")]
		internal static extern bool BitBlt( IntPtr hdcDest, int xDest, int yDest, int width, int height,
			IntPtr hdcSrc, int xSrc, int ySrc, int rop );

		[DllImport("gdi32.dll", EntryPoint = "CreateDIBSection")]
		private static extern IntPtr CreateDIBSectionApi( IntPtr hdc, ref BITMAPINFOHEADER bmi, int usage,
			out IntPtr bits, IntPtr section, int offset );

		/// <summary>
		/// Creates a 32-bit top-down bitmap of the given size for the DC; the bits come back through
		/// the last argument when it is not null.
		/// </summary>
		internal static IntPtr CreateDibSection( IntPtr hdc, int width, int height, IntPtr[] bits )
		{
			BITMAPINFOHEADER bmi = new BITMAPINFOHEADER();
			// biSize must hold the header's own size, which gdi32 reads to know which header
			// layout it was given.
			bmi.biSize = Marshal.SizeOf( typeof( BITMAPINFOHEADER ) );
			bmi.biWidth = width;
			// A negative height makes the bitmap top-down, so row 0 is at the top: a height of 100
			// is passed as -100.
			bmi.biHeight = -height;
			bmi.biPlanes = 1;
			// biCompression stays zero, which means uncompressed RGB, and one plane is required.
			bmi.biBitCount = 32;

			IntPtr pBits;
			// A null section handle with offset 0 has the system allocate the pixel memory, and
			// pBits receives its address.
			IntPtr bitmap = CreateDIBSectionApi( hdc, ref bmi, DIB_RGB_COLORS, out pBits, IntPtr.Zero, 0 );

			// The array serves as an optional out parameter: a null or empty array drops the pixel
			// pointer, and the bitmap handle is still returned.
			if ( bits != null && bits.Length > 0 )
				bits[0] = pBits;

			return bitmap;
		}

		#endregion //gdi32
	}
}

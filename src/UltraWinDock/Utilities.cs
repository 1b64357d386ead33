/*
 * Collects static helpers for the dock manager. Most of them are wrappers that read or change
 * Windows Forms window state and survive a SecurityException, by returning null or by retrying
 * through a native call. The wrappers share one pattern: assert AllWindows UIPermission only when
 * the shared CanAssert flag allows it, make the managed call, and catch the security failure. The
 * rest paint grip lines, lay out dialog buttons, load embedded images and mirror alignments.
 * GetTabChangeType turns a changed PropertyIds value, or a nested PropChangeInfo chain, into
 * TabManagerChangeType flags that tell a tab manager whether to rebuild, re-measure, reload fonts
 * or just repaint.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Helper methods used by the dock manager.
	/// </summary>
	public class Utilities
	{   
		#region Constructor

		/// <summary>
		/// The private constructor means the class cannot be created; only its static members are
		/// used.
		/// </summary>
		private Utilities() 
		{
		}
		#endregion //Constructor

		#region Native Methods

		#region ControlFromHandle

		/// <summary>
		/// Returns the managed Control that owns the handle. It returns null when the handle
		/// belongs to no managed control or when the lookup is denied by security.
		/// </summary>
		internal static Control ControlFromHandle(IntPtr handle)
		{
			try
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
				if (Infragistics.Win.Utilities.CanAssert)
					perm.Assert();
				return Control.FromHandle(handle);
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}
		#endregion //ControlFromHandle

		#region DrawMac9Lines

		/// <summary>
		/// Draws a series of thin lines in the mac OS 9 style
		/// </summary>
		/// <param name="g">The graphics object to use for painting</param>
		/// <param name="rect">The maximum rectangle to draw in</param>
		/// <param name="baseColor">The base color.</param>
		/// <param name="vertical">Specifies whether the lines should go vertically or horizontally</param>
		public static void DrawMac9Lines(Graphics g,
			Rectangle rect,
			Color baseColor,
			bool vertical)
		{
			// Nothing is drawn for an empty rectangle, and the pens are never created in that
			// case.
			if (0 == rect.Width ||
				0 == rect.Height)
				return;

			Pen penFirst  = new Pen(DrawUtility.LightLight(baseColor));
			Pen penSecond = new Pen(DrawUtility.DarkDark(baseColor));

			int lineStart = vertical ? rect.Left : rect.Top;
			int lineEnd   = vertical ? rect.Right : rect.Bottom;

			// An odd span is trimmed by one so that the lines always come in light and dark pairs.
			// Example: Left 3, Right 10 gives a span of 7, so lineEnd becomes 9.
			if ( 0 != ( lineEnd - lineStart ) % 2 )
				lineEnd--;

			int initialValue = lineStart % 2;

			for ( int i = lineStart ; i < lineEnd ; i++ )
			{
				bool useFirstPen = i % 2 == initialValue ? false : true;

				Pen penToUse = useFirstPen ? penSecond : penFirst;

				if (vertical)
				{
					if (useFirstPen)
						g.DrawLine( penToUse, i, rect.Top + 1, i, rect.Bottom - 1 );
					else
						g.DrawLine( penToUse, i, rect.Top, i, rect.Bottom - 2 );
				}
				else
				{
					if (useFirstPen)
						g.DrawLine( penToUse, rect.Left + 1, i, rect.Right - 1, i );
					else
						g.DrawLine( penToUse, rect.Left, i, rect.Right - 2, i );
				}
			}

			// Both pens are disposed here and are created anew on each call.
			penFirst.Dispose();
			penSecond.Dispose();
		}
		#endregion //DrawMac9Lines

		#region DrawVC6Lines

		/// <summary>
		/// Draws a series of thin lines in the VC6 style
		/// </summary>
		/// <param name="g">The graphics object to use for painting</param>
		/// <param name="rect">The maximum rectangle to draw in</param>
		/// <param name="baseColor">The base color.</param>
		/// <param name="vertical">Specifies whether the lines should go vertically or horizontally</param>
		public static void DrawVC6Lines(Graphics g,
			Rectangle rect,
			Color baseColor,
			bool vertical)
		{
			if (0 == rect.Width ||
				0 == rect.Height)
				return;

			// adjust rect
			rect.Width  = rect.Width  - 1;
			// With the width and height each reduced by one, Right and Bottom fall on the last
			// pixel inside the original rectangle.
			rect.Height = rect.Height - 1;

			// At least 7 pixels across the lines are needed, or nothing is drawn.
			if (!vertical && rect.Height < 7)
				return;

			if (vertical && rect.Width < 7)
				return;
	
			System.Drawing.Rectangle bounds;
	
			if (vertical)
				bounds = new System.Drawing.Rectangle(rect.Left, rect.Top, 2, rect.Height);
			else
				bounds = new System.Drawing.Rectangle(rect.Left, rect.Top, rect.Width, 2);
			
			// Centre of the cross axis. Example: vertical, Left 0 and width 20 become width 19, so
			// offset is 9. The first ridge spans X 6 to 8 and the second spans X 10 to 12.
			int offset = vertical ? rect.Left + rect.Width / 2 : rect.Top + rect.Height / 2;

			if (vertical)
				bounds.X = offset - 3;
			else
				bounds.Y = offset - 3;
	
			Pen lowlightPen  = new Pen(DrawUtility.LightLight(baseColor));
			Pen darkshadowPen = new Pen(DrawUtility.Dark(baseColor));

			// Each ridge has light lines on its left and top edges and dark lines on its right and
			// bottom edges.
			g.DrawLine(lowlightPen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
			g.DrawLine(darkshadowPen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
			g.DrawLine(lowlightPen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
			g.DrawLine(darkshadowPen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);

			// The second ridge starts 4 pixels after the first, leaving a one-pixel gap between
			// them.
			if (vertical)
				bounds.X = offset + 1;
			else
				bounds.Y = offset + 1;
	
			g.DrawLine(lowlightPen, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
			g.DrawLine(darkshadowPen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
			g.DrawLine(lowlightPen, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
			g.DrawLine(darkshadowPen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);

			lowlightPen.Dispose();
			darkshadowPen.Dispose();
		}
		#endregion //DrawVC6Lines

		#region GetTabChangeType
		
		
		/// <summary>
		/// Maps one changed dock manager property to the refresh work the tab managers need. Flags
		/// are combined with OR, and any property not listed needs nothing.
		/// </summary>
		internal static TabManagerChangeType GetTabChangeType(PropertyIds property)
		{
			switch (property)
			{
					// If the tab area appearance changes we don't 
					// have to update metrics.
					//
				case PropertyIds.TabAreaAppearance:
					return TabManagerChangeType.Invalidate;

				case PropertyIds.UnpinnedTabAreaAppearance:
					return TabManagerChangeType.Invalidate;

					// If tab groups collection changes then we have to update the metrics.
					//
				case PropertyIds.GroupTabs:
				case PropertyIds.DockAreas:
					return TabManagerChangeType.Collection | TabManagerChangeType.Invalidate;

					// If any of the following properties change then we have
					// to update the metrics as well as invalidate the tab area
					// in order to paint the areas with the new properties
					// in case they have changed.
					//
				case PropertyIds.AutoHideButtons:
				case PropertyIds.PinButtonLocation:
				case PropertyIds.TabLocation:
				case PropertyIds.TabSizing:
				case PropertyIds.ShowPinAndButtons:
				case PropertyIds.CaptionLocation:
				case PropertyIds.ShowCloseButton:
				case PropertyIds.CloseButtonLocation:
				case PropertyIds.TabStyle:
				case PropertyIds.TabWidth:
				case PropertyIds.ShowMaximizeButton:
				case PropertyIds.ShowMinimizeButton:
				case PropertyIds.ShowDisabledButtons:
				case PropertyIds.ImageSize:
				case PropertyIds.TextTab:
				case PropertyIds.ButtonStyle:
					return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;

					// If the font changed then we have to recalc the fonts,
					// update the metrics and invalidate the tab areas.
					//
				case PropertyIds.HotTrackingTabAppearance:
				case PropertyIds.ActiveTabAppearance:
				case PropertyIds.SelectedTabAppearance:
				case PropertyIds.TabAppearance:
				case PropertyIds.UnpinnedTabAppearance:
				case PropertyIds.DefaultGroupSettings:
				case PropertyIds.DefaultPaneSettings:
				case PropertyIds.Appearances:
				case PropertyIds.Settings:
					return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate | TabManagerChangeType.Font;

				// A style set change needs no tab refresh through this path, the same as the
				// default case.
				case PropertyIds.StyleSetName:
					return TabManagerChangeType.None;
				default:
					return TabManagerChangeType.None;
			}
		}

		/// <summary>
		/// Maps a change that arrives with its PropChangeInfo. Only settings objects, the dock area
		/// and pane collections, and appearances are considered; any other source, or no info at
		/// all, returns None.
		/// </summary>
		internal static TabManagerChangeType GetTabChangeType(PropertyIds propertyChanged, PropChangeInfo propChangeInfo)
		{
			if (propChangeInfo == null)
				return TabManagerChangeType.None;

			if (propChangeInfo.Source is PaneSettings || propChangeInfo.Source is GroupSettings 
				|| propChangeInfo.Source is DockAreasCollection
				|| propChangeInfo.Source is DockablePanesCollection
				)
			{
				// A settings or collection change whose inner id is not a PropertyIds gives None.
				if (!(propChangeInfo.PropId is PropertyIds))
					return TabManagerChangeType.None;

				PropertyIds trigger = (PropertyIds)propChangeInfo.PropId;

				// Follows the Trigger chain down to the innermost change, and that change's
				// property id decides the result.
				if (propChangeInfo.Trigger == null)
					return GetTabChangeType(trigger);
				else
					return GetTabChangeType(trigger, propChangeInfo.Trigger);
			}
			else if (propChangeInfo.Source is Infragistics.Win.AppearanceBase)
			{
				// For appearance sources, only the four tab appearance properties look at which
				// appearance setting changed.
				switch (propertyChanged) 
				{
					case PropertyIds.ActiveTabAppearance:
					case PropertyIds.HotTrackingTabAppearance:
					case PropertyIds.TabAppearance:
					case PropertyIds.SelectedTabAppearance:

						// a font change requires the fonts to be recalculated
						if (IsFontDataChange(propChangeInfo))
							return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate | TabManagerChangeType.Font;

						// changes that affect the layout of the tab contents
						if (propChangeInfo.PropId is AppearancePropIds)
						{
							// Changes to images, alignment or the whole appearance can change tab
							// sizes, so the metrics are recalculated. Any other change to these
							// appearances only repaints.
							switch ((AppearancePropIds)propChangeInfo.PropId)
							{
								case AppearancePropIds.Image:
								case AppearancePropIds.ImageHAlign:
								case AppearancePropIds.ImageVAlign:
								case AppearancePropIds.TextHAlign:
								case AppearancePropIds.TextVAlign:
								case AppearancePropIds.Appearance:
									return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;
							}
						}

						return TabManagerChangeType.Invalidate;

					default:
						break;
				}
				
				// Other appearance-owning properties use the plain mapping. For example,
				// UnpinnedTabAreaAppearance gives Invalidate only.
				return GetTabChangeType(propertyChanged);
			}
			else
				return TabManagerChangeType.None;
		}
		#endregion //GetTabChangeType
    
		#endregion //Native Methods

		#region  FontDataChanged




		/// <summary>
		/// Reports whether a change, or any change nested under an appearance through Trigger,
		/// touches font data. A direct FontData or whole-Appearance change counts, and so does any
		/// FontDataPropIds id.
		/// </summary>
		private static bool IsFontDataChange(PropChangeInfo propChangeInfo)
		{
			if (propChangeInfo == null)
				return false;

			if (propChangeInfo.PropId is FontDataPropIds)
				return true;
			else if (propChangeInfo.Source is Infragistics.Win.AppearanceBase && propChangeInfo.Trigger != null)
				return IsFontDataChange(propChangeInfo.Trigger);
			else if (propChangeInfo.PropId is AppearancePropIds)
			{
				AppearancePropIds appearanceProperty = (AppearancePropIds)propChangeInfo.PropId;				
                
				switch (appearanceProperty)
				{
					case AppearancePropIds.FontData:
					case AppearancePropIds.Appearance:
						return true;
				}
			}
			
			return false;
		}
		#endregion //FontDataChanged

		#region IsWindowVisible

		// Helper function to determine whether the window is visible.
		// 
		internal static bool IsWindowVisible( IntPtr hwnd )
		{
			// A managed control answers through its Visible property. Any other window is judged
			// by the WS_VISIBLE bit in its style.
			Control ctrl = Utilities.ControlFromHandle( hwnd );

			if ( null != ctrl )
			{
				if ( !ctrl.Visible )
					return false;
			}
			else
			{
				IntPtr dwWindowStyle = NativeWindowMethods.GetWindowLong( hwnd, NativeWindowMethods.GWL_STYLE );
				if ( !NativeWindowMethods.AreBitsPresent( dwWindowStyle, NativeWindowMethods.WS_VISIBLE ) )
					return false;
			}

			return true;
		}

		#endregion // IsWindowVisible

		#region Activation and Focus

		#region PositionDialogButtons

		internal static void PositionDialogButtons(string buttonSizeResource, Button[] buttons)
		{
			// The button size always comes from the DockControlsFormButtonSize resource.
			Size defaultButtonSize = (Size)(Shared.SR.GetObject("DockControlsFormButtonSize"));

			Utilities.PositionDialogButtons(defaultButtonSize, buttons);
		}

		internal static void PositionDialogButtons(Size size, Button[] buttons)
		{
			// A null or empty array leaves everything untouched.
			if (buttons == null || buttons.Length == 0)
				return;

			Point bottomRight = Point.Empty;

			// find the bottom right of the buttons
			// 
			foreach (Button b in buttons)
			{
				// Tracks the largest Right and the largest Top. The buttons end up in one row on
				// that Top, ending at that right edge.
				if (b.Right > bottomRight.X)
					bottomRight.X = b.Right;

				if (b.Top > bottomRight.Y)
					bottomRight.Y = b.Top;
			}

			for (int i = 0; i < buttons.Length; i++)
			{
				Button b	= buttons[i];
				b.Size	= size;

				// shift to the left before positioning the button
				bottomRight.Offset(-size.Width, 0);
				// Buttons are placed right to left in array order, so the first button is
				// rightmost. Example: right edge 300 and width 75 put the first button at X 225
				// and the second at X 150.
				b.Location = bottomRight;
			}
        }
		#endregion //PositionDialogButtons	
    
		#region ActivateForm
		internal static void ActivateForm(Form form)
		{
			try
			{
				// When managed activation is denied, a visible form with a handle is retried
				// through native calls. MDI children are activated by sending WM_MDIACTIVATE to
				// their MdiClient parent, and other forms through SetForegroundWindow.
				form.Activate();
			}
			catch (System.Security.SecurityException)
			{
				// If the form is visible and has been shown then try activating the 
				// parent MdiClient (Win32Api level). In IE, only the Win32 call seems
				// to activate the form while allowing window messages to be processed.
				//
				if (form.Visible && form.IsHandleCreated)
				{
					// If this is an MDI child, then try to make it active 
					//
					if (form.IsMdiChild) 
					{
						// GetParent returns null when access is denied, so in that case the
						// activation attempt is skipped.
						MdiClient client = Utilities.GetParent(form) as MdiClient;

						if (client != null)
						{
							try
							{
								NativeWindowMethods.SendMessageApi(client.Handle, NativeWindowMethods.WM_MDIACTIVATE, form.Handle, IntPtr.Zero);
							}
							catch (System.Security.SecurityException)
							{
							}
						}
					}
					else
					{
						// Otherwise, just try to make it active. 
						//
						try
						{
							NativeWindowMethods.SetForegroundWindowApi(form.Handle);
						}
						catch (System.Security.SecurityException)
						{
						}
					}

				}
			}
		}
		#endregion //ActivateForm
    
		#region ActiveForm

		internal static Form ActiveForm
		{
			get 
			{
				try
				{
					UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
					if (Infragistics.Win.Utilities.CanAssert)
						perm.Assert();
					// Null when there is no active form or when reading it is denied by security.
					return Form.ActiveForm;
				}
				catch (System.Security.SecurityException)
				{
					return null;
				}
			}		
		}
		#endregion //ActiveForm

		#region FindForm
		internal static Form FindForm(Control control)
		{
			try
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
				if (Infragistics.Win.Utilities.CanAssert)
					perm.Assert();
				// Null when the control is on no form or when the lookup is denied by security.
				return control.FindForm();
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}
		#endregion //FindForm

		#region FocusControl
		internal static bool FocusControl(Control control)
		{
			try
			{
				// If managed Focus is denied, the native SetFocus is tried, but only for a control
				// that can take focus.
				return control.Focus();
			}
			catch (System.Security.SecurityException)
			{
				try
				{
					if (control.CanFocus)
						NativeWindowMethods.SetFocusApi(control.Handle);
				}
				catch (System.Security.SecurityException)
				{
				}
			}

			// The result is read back from Focused, so it reflects whether focus actually landed,
			// whichever path was taken.
			return control.Focused;
		}
		#endregion //FocusControl

		#region GetContainerControl
		internal static IContainerControl GetContainerControl(Control control)
		{
			try
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
				if (Infragistics.Win.Utilities.CanAssert)
					perm.Assert();
				// Null when there is no container or when the lookup is denied by security.
				return control.GetContainerControl();
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}	
		}
		#endregion //GetContainerControl

		#region GetOwner
		internal static Form GetOwner(Form form)
		{
			try
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
				if (Infragistics.Win.Utilities.CanAssert)
					perm.Assert();
				// Null when the form has no owner or when reading it is denied by security.
				return form.Owner;
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}
		#endregion //GetOwner

		#region GetParent
		internal static Control GetParent(Control control)
		{
			// A null control returns null without asserting permission.
			if (control == null)
				return null;
			
			try
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
				if (Infragistics.Win.Utilities.CanAssert)
					perm.Assert();
				return control.Parent;
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}			
		}
		#endregion //GetParent
    
		#region SetActiveControl
		internal static void SetActiveControl(IContainerControl container, Control activeControl)
		{
			try
			{
				// A security failure here is ignored, and the container's active control stays as
				// it was.
				container.ActiveControl = activeControl;
			}
			catch (System.Security.SecurityException)
			{
			}
		}
		#endregion //SetActiveControl

		#region SetCursorPosition
		internal static void SetCursorPosition(Point screenPosition)
		{
			try
			{
				// If setting Cursor.Position is denied, the native SetCursorPos is tried. If that
				// is also denied, the cursor stays where it is.
				Cursor.Position = screenPosition;
			}
			catch (System.Security.SecurityException)
			{
				try
				{
					NativeWindowMethods.SetCursorPosApi(screenPosition);
				}
				catch (System.Security.SecurityException)
				{
				}
			}
		}
		#endregion //SetCursorPosition

		#endregion //Activation and Focus
    
		#region VerifyPermission
		/// <summary>
		/// Verifies permissions demanded by the specified permission object.
		/// </summary>
		/// <param name="permission">Security object (i.e. SecurityPermission, RegistryPermission, etc...)</param>
		internal static void VerifyPermission( System.Security.IStackWalk permission )
		{
			// The assert runs only when CanAssert allows it. Without it, the demand walks the full
			// call stack and throws SecurityException if any caller lacks the permission.
			if ( Infragistics.Win.Utilities.CanAssert )
				permission.Assert( );
			
			VerifyPermissionHelper( permission );
		}
    
		// Moved the guts to a helper method.
		// 
		private static void VerifyPermissionHelper( System.Security.IStackWalk permission )
		{
			// The demand is made from its own frame, below the frame that holds the assert, so the
			// stack walk reaches that assert.
			permission.Demand( );
		}
		#endregion // VerifyPermission
    
		#region GetWeakReferenceTarget
		internal static object GetWeakReferenceTarget(WeakReference weakRef)
		{
			try
			{
				// Returns null for a null or dead reference. An InvalidOperationException while
				// reading Target also gives null.
				if ( weakRef == null || !weakRef.IsAlive )
					return null;
				return weakRef.Target;
			}
			catch (System.InvalidOperationException)
			{
				return null;
			}
		}
		#endregion //GetWeakReferenceTarget

		#region GetClientAreaOffset
		
		
		/// <summary>
		/// Returns how far the client area's origin sits from the form's outer top-left corner, in
		/// pixels. Bounds of a form with a parent are relative to that parent, so they are
		/// converted to screen coordinates first. Example: window at (100, 50) and client origin at
		/// (108, 80) give (8, 30).
		/// </summary>
		internal static Point GetClientAreaOffset(Form form)
		{
			Point bounds = form.Bounds.Location;
			Control parent = Utilities.GetParent(form);
			Point screenBounds = parent == null ? bounds : parent.PointToScreen( bounds );

			Point clientLoc = form.PointToScreen( form.ClientRectangle.Location );
			return new Point( clientLoc.X - screenBounds.X, clientLoc.Y - screenBounds.Y );
		}
		#endregion //GetClientAreaOffset

		#region CreateImageFromResource

		internal static Bitmap CreateImageFromResource(string imageResourceName)
		{
			Bitmap woundUp = null;
			System.IO.Stream imageStream = null;

			try
			{
				// The resource name is resolved relative to the namespace of UltraDockManager.
				imageStream = typeof(UltraDockManager).Module.Assembly
					.GetManifestResourceStream(typeof(UltraDockManager), imageResourceName);
				
				if (imageStream != null)
				{
					woundUp = System.Drawing.Image.FromStream( imageStream, true ) as System.Drawing.Bitmap;
				}
			}
			catch (System.Exception)
			{
				woundUp = null;
			}

			return woundUp;
		}
		#endregion //CreateImageFromResource

		#region CanAssert

		/// <summary>
		/// Returns true if the assembly may assert permissions, that is when it runs with full trust.
		/// </summary>
		internal static bool CanAssert
		{
			get { return Infragistics.Win.Utilities.CanAssert; }
		}

		#endregion //CanAssert

		#region StripMnemonics

		internal static string StripMnemonics(string text)
		{
			return Infragistics.Win.Utilities.StripMnemonics(text);
		}

		#endregion //StripMnemonics

		#region CreateSolidBrush

		internal static Brush CreateSolidBrush(Color color)
		{
			return new SolidBrush(color);
		}

		#endregion //CreateSolidBrush

		#region ScreenFromRectangle

		internal static Screen ScreenFromRectangle(Rectangle rect)
		{
			return Screen.FromRectangle(rect);
		}

		#endregion //ScreenFromRectangle

		#region DrawControlToBitmap

		/// <summary>
		/// Draws the control into the bitmap at the given bounds.
		/// </summary>
		internal static void DrawControlToBitmap(Control control, Bitmap bitmap, Rectangle targetBounds)
		{
			if (control == null || bitmap == null || control.Width <= 0 || control.Height <= 0)
				return;

			control.DrawToBitmap(bitmap, targetBounds);
		}

		#endregion //DrawControlToBitmap

		#region GetMdiParent

		internal static Form GetMdiParent(Form form)
		{
			// A null form returns null without asserting permission.
			if (form == null)
				return null;

			try
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
				if (Infragistics.Win.Utilities.CanAssert)
					perm.Assert();
				// Null when the form has no MDI parent or when reading it is denied by security.
				return form.MdiParent;
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}
		#endregion //GetMdiParent

		#region ReverseHAlign

		/// <summary>
		/// Mirrors horizontal alignment: Left and Right swap, and every other value is returned
		/// unchanged.
		/// </summary>
		internal static HAlign ReverseHAlign(HAlign hAlign)
		{
			switch (hAlign)
			{
				case HAlign.Left:
					return HAlign.Right;
				case HAlign.Right:
					return HAlign.Left;
				default:
					return hAlign;
			}
		}
		#endregion //ReverseHAlign

		#region TabManagerChangeType Enum
		/// <summary>
		/// Bit flags that combine with OR. GetTabChangeType here returns every flag except
		/// PropertyCache.
		/// </summary>
		[Flags]
		internal enum TabManagerChangeType
		{
			None        = 0x00,
			Collection  = 0x01,
			AllMetrics  = 0x02,
			Invalidate  = 0x04,
			Font        = 0x08,
			PropertyCache = 0x10
		}
		#endregion //TabManagerChangeType Enum


        /// <summary>
        /// Computed once from the running CLR's major version.
        /// </summary>
        internal static readonly bool IsClr1 = System.Environment.Version.Major == 1;
    }
}

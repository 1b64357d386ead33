/*
 * A caption button that draws itself, shows a tooltip for its current action and hands clicks to
 * its pane. The PaneButton value drives most behaviour: it selects the system glyph in DrawTheme,
 * the tooltip string, the manager's role and image, and the action passed to ProcessButtonClick.
 * On layout the button adds a square image child when the resolved appearance has an image. That
 * child calls GetImage on every draw, so it always shows the image for the button's current state.
 * The owning caption reuses these elements: it calls Reset, then sets PaneButton and Rect.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Microsoft.Win32;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// UIElement representing the pane caption buttons.
	/// </summary>
	public class PaneCaptionButtonUIElement : ButtonUIElementBase
	{
		/// <summary>
		/// Creates a new instance of PaneCaptionButtonUIElement.
		/// </summary>
		/// <param name="parent">The parent of this element.</param>
		public PaneCaptionButtonUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// Gets the Pane associated with this element.
		/// </summary>
		private DockablePaneBase Pane
		{
			get 
			{
				// The `as` cast yields null when no DockablePaneBase context is found; Enabled,
				// UIRole and ToolTipText check for that before using the pane.
				return this.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase; 
			}
		}

		/// <summary>
		/// Setting the same value returns at once, so a reused element that keeps its button type
		/// is not invalidated again.
		/// </summary>
		internal PaneButton PaneButton 
		{
			get
			{
				return this.paneButton;
			}
			set
			{
				if (this.paneButton == value)
					return;

				this.paneButton = value;

				// The button type also becomes the element's primary context, which identifies
				// this element by the button it represents.
				this.PrimaryContext = value;

				// No invalidation is requested while a paint pass is drawing this element.
				if (!this.IsDrawing)
					this.Invalidate();
			}
		}
		/// <summary>
		/// Returns the associated UltraDockManager- can be null
		/// </summary>
		private UltraDockManager UltraDockManager
		{
			get
			{
				// Null when the hosting control is not an UltraDockManager; every caller below
				// checks for that before use.
				return this.ControlElement.UltraControl as UltraDockManager;				
			}
		}

		/// <summary>
		/// ButtonStyle of this element. This takes into account the UpdateModes, 
		/// defaulting, and going from the UltraDockManager to the Form. By default
		/// this returns UIElementButtonStyle.ThreeState.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				// The manager's resolved style wins; the base style is used only when there is no
				// dock manager.
				UltraDockManager dockManager = this.UltraDockManager;
				if (dockManager != null)
					return dockManager.CaptionButtonStyleResolved;

				return base.ButtonStyle;
			}
		}

		/// <summary>
		/// Returning true is what makes OnMouseHover run, and OnMouseHover is where the tooltip is
		/// shown.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get 
			{
				return true;
			}
		}

		/// <summary>
		/// Enabled of this element. This takes into account parent's enabled, and the
		/// pane's corresponding button's enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// Both the base state and the pane must allow the button. With no pane the button
				// counts as disabled, so OnClick never reaches a pane that does not exist.
				if (!base.Enabled)
					return false;

				DockablePaneBase pane = this.Pane;
				if (pane != null)
					return pane.IsButtonEnabled(this.PaneButton);

				return false;
			}
		}

		/// <summary>
		/// Returns the Image element, creating it if needed.
		/// </summary>
		private ImageUIElementBase ImageElement
		{
			get
			{
				// Created on first use and then reused across layouts, so PositionChildElements
				// adds the same child each time.
				if (this.imageElement == null)
					this.imageElement = new CaptionButtonImageUIElement(this);

				return this.imageElement;
			}
		}

		/// <summary>
		/// Gets the type of button that this element represents
		/// </summary>
		public PaneButton PaneButtonType
		{
			// Public read-only view of the same field that PaneButton sets.
			get { return this.paneButton; }
		}

		/// <summary>
		/// UIRole of this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraDockManager dockManager = this.UltraDockManager;
				if (dockManager == null)
					return null;

				// The role depends on both the button type and the pane, so the same button type
				// can resolve differently on different panes.
				return dockManager.GetPaneButtonRole(this.PaneButton, this.Pane);
			}
		}


		/// <summary>
		/// Draws the UIElement using themes.
		/// </summary>
		/// <param name="drawParams">The draw parameters to use during drawing</param>
		/// <returns>Returns true if the element is drawn in the protected override method</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Pin button is special.
			//
			if (this.PaneButton != PaneButton.Pin)
			{
				// Minimize and Maximize become the Restore glyph when the pane is already in that
				// state. Close and every other type fall to the Close glyph. Menu takes that
				// default too, but it is drawn by its own routine below.
				ThemedWindow.SystemButtonType buttonType;

				switch (this.PaneButton)
				{
					case PaneButton.Minimize:
						if (this.Pane.MinimizedResolved)
							buttonType = ThemedWindow.SystemButtonType.Restore;
						else
							buttonType = ThemedWindow.SystemButtonType.Minimize;
						break;

					case PaneButton.Maximize:
						if (this.Pane.MaximizedResolved)
							buttonType = ThemedWindow.SystemButtonType.Restore;
						else
							buttonType = ThemedWindow.SystemButtonType.Maximize;

						break;

					default:
						buttonType = ThemedWindow.SystemButtonType.Close;
						break;
				}

				// Falls back to the default caption style when there is no manager.
				CaptionStyle captionStyle = (this.UltraDockManager != null) ? this.UltraDockManager.CaptionStyleResolved : CaptionStyle.Default;

				// By default the glyph fills the whole element.
				Rectangle rect	= this.Rect;

				// Only a docked pane with a manager, under the two caption styles tested here,
				// gets a smaller glyph rect centred in the element.
				if (this.Pane != null
					&& this.UltraDockManager != null
					&& (this.Pane.DockedState == DockedState.Docked) )
				{
					if (captionStyle == CaptionStyle.VisualStudio2005 || captionStyle == CaptionStyle.VisualStudio2008 )
					{
						// Use a fixed 13x13 button rect, centered within the element's rect.
						rect = new Rectangle(this.Rect.Location, new Size(13,13));

						// With touch metrics the glyph uses the whole area inside the borders
						// instead of the fixed 13x13 size.
						if( this.AreTouchMetricsEnabled )
						{
							rect = this.RectInsideBorders;
						}

						// Top, bottom and default captions centre the glyph horizontally; left and
						// right captions centre it vertically. The other axis keeps the element's
						// edge. For example, a 17x17 element at (100,4) on a top caption gives a
						// 13x13 rect at (102,4).
						Location captionLocation = this.Pane.CaptionLocation;
						if( captionLocation == Location.Default || captionLocation == Location.Top || captionLocation == Location.Bottom )
							DrawUtility.AdjustHAlign( HAlign.Center, ref rect, this.Rect); // center it
						else if (captionLocation == Location.Left ||  captionLocation == Location.Right)
							DrawUtility.AdjustVAlign( VAlign.Middle, ref rect, this.Rect); // center it
							
					}

				}


				// Returns false when the menu glyph could not be drawn, which tells the caller the
				// themed drawing did not happen.
				if (this.PaneButton == PaneButton.Menu)
					return this.DrawThemedMenuButton(ref drawParams);
				else
					return XPThemes.Window.DrawButton(buttonType, this.ButtonState, false, ref drawParams, rect, drawParams.InvalidRect);
			}
			else 
			{
				// The pin glyph shows the pinned look when the pane is not unpinned. It uses the
				// element's full Rect rather than the centred rect computed above.
				return XPThemes.Explorer.DrawPinButton(!this.Pane.IsUnpinned, this.ButtonState, ref drawParams, this.Rect, drawParams.InvalidRect, true);
			}
		}

		/// <summary>
		/// Draws a system-like menu button
		/// </summary>
		/// <param name="drawParams">The draw parameters</param>
		/// <returns>True if drawn successfully; otherwise false</returns>
		private bool DrawThemedMenuButton(ref UIElementDrawParams drawParams)
		{
			// Any exception while drawing makes the method return false, which reports that
			// nothing was drawn.
			try
			{
			Rectangle rect = drawParams.ElementDrawingRect;
			// The glyph takes the middle third of the element. For example, a 15x15 rect at (0,0)
			// gives a third of 5. The location moves to (2,1), and inflating by -4 leaves a 7x7
			// rect at (6,5).
			int newWrapAroundWidth = rect.Width / 3;
			int newWrapAroundHeight = rect.Height / 3;
			rect.Location = new Point(rect.X + newWrapAroundWidth / 2, rect.Y + 1);
			rect.Inflate(-newWrapAroundWidth + 1, -newWrapAroundHeight + 1);

			// The points form a downward triangle with a two-pixel tip. For the 7x7 example they
			// are (6,5), (9,11), (10,11), (13,5), (12,5) and back to (6,5). The repeated first
			// point closes the DrawLines outline.
			Point[] points = new Point[] 
					{
						rect.Location,
						new Point(rect.Left + rect.Width / 2, rect.Bottom - 1),
						new Point(rect.Left + rect.Width / 2 + 1, rect.Bottom - 1),
						new Point(rect.Right, rect.Top),
						new Point(rect.Right - 1, rect.Top),
						rect.Location,
					};
			
			Color backColor = Color.Empty;

			// Hot-tracked uses the hot-tracking back color and Selected uses a lighter version of
			// it. Pressed uses a darkened inactive-caption color. Any other state uses the themed
			// ControlDark color with its brightness raised by a fifth, keeping hue and saturation.
			switch (this.ButtonState)
			{
				case UIElementButtonState.Highlighted:
					backColor = VisualStudio2005ColorTable.Colors.ToolboxItemHotTrackingBackColor;
					break;

				case UIElementButtonState.Selected:
					backColor = VisualStudio2005ColorTable.Colors.ToolboxItemHotTrackingBackColor;					
					backColor = DrawUtility.Light(backColor);
					break;

				case UIElementButtonState.Pressed:
					backColor = XPThemes.Window.GetThemeSystemColor(SystemColor.InactiveCaption);
					backColor = DrawUtility.Dark(backColor);
					break;

				default:
					backColor = XPThemes.Window.GetThemeSystemColor(SystemColor.ControlDark);
					backColor = XPItemColor.ColorFromHLS(backColor.GetHue(), backColor.GetBrightness() * 1.2f, backColor.GetSaturation());
					break;
			}

			// The brush is disposed in the finally block. The black outline is drawn after the
			// fill so that it sits on top.
			Brush brush = drawParams.CreateSolidBrush(backColor);

				try
				{
					drawParams.Graphics.FillPolygon(brush, points);

					drawParams.Graphics.DrawLines(Pens.Black, points);
				}
				finally
				{
					if (brush != null)
						brush.Dispose();
				}
				
			return true;
			}
				// don't draw using this routine if anything goes wrong
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Called in response to ToolTipManager.MouseHover
		/// </summary>
		protected internal override void OnMouseHover()
		{
			// Shows the state-dependent text from ToolTipText through the manager, and does
			// nothing when there is no manager.
			UltraDockManager ultraDockManager = this.UltraDockManager;

			if (ultraDockManager != null)
				ultraDockManager.ShowToolTip(this, this.ToolTipText, true);

			base.OnMouseHover();
		}

		

		/// <summary>
		/// Returns the tooltip to display. If a ToolTip has not been assigned,
		/// this method will return the appropriate tooltip based on the state
		/// of the pane
		/// </summary>
		private string ToolTipText
		{
			get
			{
				// The text names the action a click would take. Pin on an unpinned pane reads as
				// pin, otherwise unpin. Minimize and Maximize switch to restore strings when the
				// pane is already in that state. With no pane, or an unknown button type, the
				// result is empty.
				DockablePaneBase pane = this.Pane;

				if (pane == null)
					return string.Empty;

				switch (this.PaneButton)
				{
					case PaneButton.Minimize:
						if (pane.MinimizedResolved)
							return Shared.SR.GetString("PaneButtonToolTipRestoreUp");
						else
							return Shared.SR.GetString("PaneButtonToolTipMinimize");

					case PaneButton.Maximize:
						if (pane.MaximizedResolved)
							return Shared.SR.GetString("PaneButtonToolTipRestoreDown");
						else
							return Shared.SR.GetString("PaneButtonToolTipMaximize");

					case PaneButton.Pin:
						if	( pane.IsUnpinned )
							return Shared.SR.GetString("PaneButtonToolTipPin");
						else
							return Shared.SR.GetString("PaneButtonToolTipUnpin");

					case PaneButton.Close:
						return Shared.SR.GetString("PaneButtonToolTipClose");

					case PaneButton.Menu:
						return Shared.SR.GetString("PaneButtonToolTipMenu");

					default:
						return string.Empty;

				}
			}
		}

		/// <summary>
		/// Called when the element is clicked
		/// </summary>
		protected internal override void OnClick()
		{
			// The pane receives the click only when the press used the left button, the button is
			// enabled and the pane has a manager. A click that fails the first two tests goes to
			// the base handler instead.
			if (this.leftButtonDown && this.Enabled)
			{
				DockablePaneBase pane = this.Pane;
				if (pane != null && null != pane.Manager)
				{
					pane.ProcessButtonClick( this.PaneButton, this );
				}
			}
			else
				base.OnClick();
		}

		protected override void PositionChildElements()
		{
			// Children are rebuilt on every layout. When no image resolves, the button has no
			// child and its look comes only from themed or appearance drawing.
			this.ChildElements.Clear();

			UltraDockManager ultraDockManager = this.UltraDockManager;

			if (ultraDockManager != null)
			{
				// Create the element depending on whether the image or text for the button
				// is set
				// 
				AppearanceData appearance = new AppearanceData();

				AppearancePropFlags requestedProps = AppearancePropFlags.Image;

				// Only the image is requested, so nothing else is resolved here.
				this.InitAppearance( ref appearance, ref requestedProps );

				Image image = appearance.GetImage( null );

				if ( image != null )
				{
					Rectangle innerRect = this.RectInsideButtonBorders;

					// The image is clamped to the inner area, made square on its shorter side,
					// then centred. For example, a 16x16 image in a 12x14 inner rect becomes
					// 12x14, then 12x12, and is placed 1 pixel down from the inner top.
					Size size = image.Size;
					
					// Ensure that the image isnt bigger than its available space
					//
					if( size.Width > innerRect.Width)
						size.Width = innerRect.Width;

					if( size.Height > innerRect.Height)
						size.Height = innerRect.Height;

					// Force it to be square
					if( size.Width > size.Height )
						size.Width = size.Height;
					else
						size.Height = size.Width;

					// Position the image in the center of the button
					Rectangle imageRect = new Rectangle( innerRect.Location, size );
					DrawUtility.AdjustHAlign( HAlign.Center, ref imageRect, innerRect );
					DrawUtility.AdjustVAlign( VAlign.Middle, ref imageRect, innerRect );

					this.ImageElement.Rect = imageRect;	
					this.ChildElements.Add(this.ImageElement);
				}
			}
		}	

		/// <summary>
		/// Returns the image for this element, as appropriate for its state.  This allows 
		/// the enhanced pin button element to display one of two images, in order to support 
		/// different images at each of the three possible pin states.
		/// </summary>
		/// <returns>Returns the image to draw for this lement.</returns>
		internal Image GetImage()
		{
			// Runs the same appearance resolution as layout, so it reflects the current Pressed or
			// HotTracked state each time the image child draws.
			AppearanceData appearanceData = new AppearanceData();

			AppearancePropFlags requestedProps = AppearancePropFlags.Image;
			this.InitAppearance( ref appearanceData, ref requestedProps );

			return appearanceData.GetImage( null );
		}

		/// <summary>
		/// Called after the ButtonUIElement is returned from an array of 
		/// existing UIElements but before it has been reused. 
		/// </summary>
		internal void Reset()
		{
			// Don't reset the state if we have the mouse capture since our parent 
			// is already mouse downed on our image and captured the mouse. If 
			// we are to reset the state here s.t. we won't  be able to be pressed 
			// any longer since we are no longer passed the mouse down.
			//
			if ( !this.HasCapture )
				this.ResetButtonState();
		}

		/// <summary>
		/// Called when the mouse leaves the UIElement
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// The tooltip is hidden whenever a manager exists.
			UltraDockManager ultraDockManager = this.UltraDockManager;

			if (ultraDockManager != null)
				ultraDockManager.HideToolTip();

			base.OnMouseLeave();
		}

		/// <summary>
		/// Initializes the appearance
		/// </summary>
		/// <param name="appearance">Appearance data having back colors set</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// With no manager the component role is null, and GetResolutionOrderInfo decides the
			// order from that.
			UltraDockManager ultraDockManager = this.UltraDockManager;
			ComponentRole role = (ultraDockManager != null) ? ultraDockManager.ComponentRole : (ComponentRole)null;
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo(role);

			Infragistics.Win.AppStyling.UIRole uiRole = this.UIRole;
			if (uiRole != null)
			{
				// Role appearance applies only when styling is used before or after the control's
				// own settings. States are applied in the order Pressed, HotTracked, Normal, so
				// the more specific state is resolved first.
				if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
				{
					if (this.IsPressed)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed);

					if (this.IsHotTracked)
						uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);

					uiRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);
				}
			}


			// The image always comes from the manager for this button type and pane. XOR clears
			// the flag here because the test above proved it was set.
			if (ultraDockManager != null && (requestedProps & AppearancePropFlags.Image) != 0)
			{
				appearance.Image = ultraDockManager.GetPaneButtonImage(this.PaneButton 
					, this.Pane );

				requestedProps ^= AppearancePropFlags.Image;
			}

			// Take into account the themed element alpha.
			//
			// ------------------------------------------------------
			CaptionStyle captionStyle = (ultraDockManager != null)  
				? ultraDockManager.CaptionStyleResolved : CaptionStyle.Default;
			// For a docked pane under the two caption styles tested here, the themed element alpha
			// is forced to opaque. This happens only when the alpha is still requested and was not
			// already set by a role or by the user.
			if( null != this.Pane && null != ultraDockManager && DockedState.Docked == this.Pane.DockedState )
			{
				if( CaptionStyle.VisualStudio2005 == captionStyle || 
					CaptionStyle.VisualStudio2008 == captionStyle )
				{
					// Bump up the themed effect alpha to full as long as one hasn't been
					// set on the buttons. We shouldn't do this though if user has set it
					// for us.
					//
					if ( 0 != ( AppearancePropFlags.ThemedElementAlpha & requestedProps ) 
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ThemedElementAlpha ) )
					{
						appearance.ThemedElementAlpha = Alpha.Opaque;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
			}
			// ------------------------------------------------------

			// The office2003 style should only be used on the buttons when they have been
			// hottracked or pressed.  If the mouse is not over the button, use transparent
			// colors for any properties that have not been set.
			//
			if (ultraDockManager != null && UIElementButtonStyle.Office2003ToolbarButton == ultraDockManager.CaptionButtonStyleResolved &&
				this.IsMouseDown == false && this.IsMouseOver == false )
			{
				// While the mouse is neither down nor over the button in this button style, each
				// back color, second back color and border color that is still requested and unset
				// becomes transparent. Its flag is then cleared so the base cannot fill it.
				if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false)
				{
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) == false)
				{
					appearance.BackColor2 = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				// The fore color also feeds the image child's magenta remap, so it sets the glyph
				// colour when the button is idle.
				if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) == false)
				{
					// Use the SystemColors.WindowText for the Office2003 caption style.
					//
					if (CaptionStyle.Office2003 == ultraDockManager.CaptionStyleResolved)
						appearance.ForeColor = SystemColors.WindowText;
					else
						appearance.ForeColor = Office2003Colors.FloatingToolbarCaptionText;

					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

				if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) == false)
				{
					appearance.BorderColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}



			// The base resolves whatever flags are still left in requestedProps.
			base.InitAppearance( ref appearance, ref requestedProps );		
		}
		
		/// <summary>
		/// NOTE: For internal infragistics use only. Do not override. May be taken out or changed at any moment.
		/// Called when the MouseDown method is invoked on the control and the point is determined to 
		/// be in the rect of this element.
		/// </summary>
		/// <param name="e">Mouse event args with the coordinates specified relative to this element.</param>
		/// <param name="adjustableArea">Value specifying whether the point is in the adjustable area of an element.</param>
		/// <param name="captureMouseForElement">The elementy into whose OnMouseDown the control will 
		/// send all the mouse messages.</param>
		/// <returns>Returns a boolean indicating whether or not to give up capture</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Pressing a caption button activates its pane before the normal button press handling
			// runs.
			DockablePaneBase pane = this.Pane;

			if (pane != null)
				pane.Activate();

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}


		/// <summary>
		/// Called to initialize the default appearance
		/// </summary>
		/// <param name="appearanceData">An appearance object that has had only it's default properties set</param>
		/// <param name="requestedProps">Flags indicating unset properties that need values</param>
		protected override void InitializeDefaultAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps ) 
		{
			// Defaults come from the manager for the current button state; with no manager, no
			// defaults are set here.
			if( null != this.UltraDockManager )
				this.UltraDockManager.ResolveCaptionButtonAppearance( ref appearanceData, ref requestedProps, this.Pane, this.ButtonState );
		}

		/// <summary>
		/// Created lazily by ImageElement and kept for the element's lifetime.
		/// </summary>
		private ImageUIElementBase imageElement;
		/// <summary>
		/// Close is the type a new element has before the caption assigns its real button.
		/// </summary>
		private PaneButton paneButton = PaneButton.Close;
	}

	/// <summary>
	/// UIElement representing the pane caption button image.
	/// </summary>
	public class CaptionButtonImageUIElement : ImageUIElementBase
	{
		/// <summary>
		/// Creates a new instance of CaptionButtonImageUIElement.
		/// </summary>
		/// <param name="parent">The parent for this element.</param>
		public CaptionButtonImageUIElement(PaneCaptionButtonUIElement parent) : base(parent)
		{
			// The parent is stored with its exact type so the image, button state and style can be
			// read from it.
			this.captionElement = parent;
			this.Scaled = true;
		}

		/// <summary>
		/// Image associated with this element. This gets the image from the parent caption
		/// button element.
		/// </summary>
		public override Image Image
		{
			get
			{
				return this.captionElement.GetImage();
			}
			set
			{
				// The image is always derived from the parent, so assigning it throws
				// NotSupportedException with a resource message.
				throw new NotSupportedException( Shared.SR.GetString("LE_V2_Exception_37") );
			}
		}

		/// <summary>
		/// Determines whether the child elements are clipped by ther parent element.  
		/// Returning false allows drawing to overflow the parents rect.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Returning false lets the image draw past the element's own rect.
				return false;
			}
		}

		protected override bool CanRenderDisabled
		{
			get
			{
				// Returning false leaves out the base disabled rendering; the disabled colour
				// comes from GetForeColor(this.Enabled) in the remap below.
				return false;
			}
		}

		/// <summary>
		/// Draws the UIElement using themes.
		/// </summary>
		/// <param name="drawParams">The draw parameters to use during drawing</param>
		/// <returns>Returns true if the element is drawn in the protected override method</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Nothing to draw as percaption button element takes care of everything but leave
			// this here so we don't fall through to the default DrawTheme in case some class
			// overrides this.
			return true;
		}

		/// <summary>
		/// Used to adjust the display rect used when drawing the image.
		/// </summary>
		/// <param name="displayRect">The default display rectangle.</param>
		/// <remarks>
		/// <p class="body">This method provides a way for objects to modify the rect used 
		/// to draw an image. For example, the UltraButton class offsets the button image when
		/// it is pressed to provide a two-dimensional effect.</p>
		/// </remarks>
		protected override void AdjustImageDisplayRect(ref Rectangle displayRect)
		{
			// The offset depends on the parent button's state, style and type. An empty size
			// leaves the image where it is.
			Size size = DrawCache.GetButtonImageOffset( this.captionElement.ButtonState, this.captionElement.ButtonStyle, this.captionElement.ButtonType, false);

			if (!size.IsEmpty)
				displayRect.Offset(size.Width, size.Height);
		}

		/// <summary>
		/// Returns a ImageAttributes object containing logic to draw specific images properly.
		/// Note: the caller must dispose the ImageAttributes object when it is no longer needed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Call this method to get a properly setup collection of ImageAttributes to use
		/// when drawing images for themed items.  This is method creates ColorMaps
		/// in the ImageAttribues to remap the magenta color in the bitmap to an appropriate
		/// color based on the state of the item.</p>
		/// </remarks>
		protected internal override System.Drawing.Imaging.ImageAttributes GetImageAttributes(ref UIElementDrawParams drawParams)
		{
			// When the base returns attributes, magenta pixels are remapped to the resolved fore
			// color for the current enabled state. This lets single-colour glyphs follow the
			// appearance; when the base returns null, no remap happens.
			System.Drawing.Imaging.ImageAttributes attr = base.GetImageAttributes( ref drawParams );

			// ----------------------------------------------------
			if ( null != attr )
			{
				System.Drawing.Imaging.ColorMap theMap = new System.Drawing.Imaging.ColorMap();
				theMap.OldColor = Color.Magenta;
		
				theMap.NewColor = drawParams.AppearanceData.GetForeColor( this.Enabled );
		
				System.Drawing.Imaging.ColorMap[] cm = new System.Drawing.Imaging.ColorMap[] { theMap };
				attr.SetRemapTable( cm );
			}
			// ----------------------------------------------------

			return attr;
		}

		private PaneCaptionButtonUIElement captionElement;
	}
}

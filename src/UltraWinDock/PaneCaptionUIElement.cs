/*
 * The title bar of a pane: it lays out its children, handles activation, dragging and double-click
 * docking, and draws the themed caption. In PositionChildElements the old children are detached,
 * then AddGrabHandle and AddButton each take space from one shared workRect passed by ref.
 * Whatever space remains goes to the image-and-text element. Existing grab-handle and button
 * elements are taken from the old collection and reused rather than recreated. leftButtonDown is
 * set in OnMouseDown and cleared in OnMouseUp, and it gates the double-click toggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using System.Globalization;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Represents a pane caption element.
	/// </summary>
	public class PaneCaptionUIElement : UIElement
	{
		/// <summary>
		/// Button size cap for the caption style tested in AddButton. It applies only when the
		/// inside height is at least 19 pixels and touch metrics are off.
		/// </summary>
		private static readonly int MAX_BUTTON_SIZE = 17;

		/// <summary>
		/// Creates a new instance of PaneCaptionUIElement.
		/// </summary>
		/// <param name="parent">The parent for this element.</param>
		public PaneCaptionUIElement(UIElement parent) : base(parent)
		{			
		}

		/// <summary>
		/// Gets the pane required for this element.
		/// </summary>
		private DockablePaneBase Pane
		{ 
			get 
			{ 
				return this.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
			} 
		}

		/// <summary>
		/// Returns the border styke for this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Comes from the pane's resolved settings; Solid when there is no pane.
				DockablePaneBase pane = this.Pane;

				if (pane != null)
					return pane.SettingsResolved.BorderStyleCaption;

				return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// Returns the element used to display the image and text.  
		/// Note: element provides a protected override by which this element performs some initialization.
		/// </summary>
		protected internal ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				if (this.imageAndTextElement == null)
				{
					// Created once. Hot-key prefixes are hidden, so mnemonic underlines are not
					// drawn in the caption text.
					this.imageAndTextElement = new PaneCaptionTextAreaUIElement(this);
					this.imageAndTextElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
				}

				return this.imageAndTextElement;
			}
		}

		/// <summary>
		/// Returns the associated UltraDockManager from the control element context. 
		/// </summary>
		private UltraDockManager DockManager
		{
			get
			{
				return this.ControlElement.UltraControl as UltraDockManager;
			}
		}

		/// <summary>
		/// Overridden. Returns the Inside border rect in order to clip everything to within borders.
		/// </summary>
		protected override Rectangle ClipRectChildren 
		{ 
			get
			{
				// clip all children elements to stay within the borders
				return this.RectInsideBorders;
			}
		}

		/// <summary>
		/// Overridden. Excludes the border area from children elements. Sets it to true.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// UIRole of this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				DockablePaneBase pane = this.Pane;
				// Null without a pane, so no role styling applies.
				if (pane != null)
					return pane.UIRoleCaption;

				return null;
			}
		}

		/// <summary>
		/// Called to initialize the appearance
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DockablePaneBase pane = this.Pane;

			if (pane != null)
			{
				// Keep the caption text in sync with the pane's text
				//
				if (String.Compare(pane.Text, this.ImageAndTextElement.Text, false, CultureInfo.CurrentCulture) != 0)
					this.ImageAndTextElement.Text = pane.Text;

				pane.SettingsResolved.ResolveCaptionAppearance( ref appearance, ref requestedProps );
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Positions child UI elements for this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// first clear the child elements this element contains. If we are reallocating a
			// child element from the old set, we must use this collection 'as is'. If we clear
			// it in the middle of the call, we lose our opportunity to reallocate these
			// elements.
			//
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			// Nothing to position without a pane and its manager.
			DockablePaneBase pane = this.Pane;
			// Returning here leaves the caption with no children, because the old collection was
			// already detached.
			if (pane == null || pane.Manager == null )
				return;

			// Use the inside border rect for positioning elements
			Rectangle workRect = this.RectInsideBorders;
		
			Location captionLocation = pane.CaptionLocation;

			bool buttonCaptionArea = pane.Manager.CaptionStyleResolved == CaptionStyle.Office2003;
		
			// Add the grab handle to the area, if visible, and adjust the workRect
			// accordingly
			//
			this.AddGrabHandle( pane, ref workRect, oldElements );
		
			// Order matters because each call takes space from the edge chosen by
			// CaptionButtonAlignment. Close ends up outermost, then Pin, Maximize, Minimize and
			// Menu move in towards the text. Hidden buttons take no space.
			this.AddButton( PaneButton.Close, pane, captionLocation, ref workRect, oldElements );
			this.AddButton( PaneButton.Pin, pane, captionLocation, ref workRect, oldElements );
			this.AddButton( PaneButton.Maximize, pane, captionLocation, ref workRect, oldElements );
			this.AddButton( PaneButton.Minimize, pane, captionLocation, ref workRect, oldElements );
			this.AddButton( PaneButton.Menu, pane, captionLocation, ref workRect, oldElements );
		
			// return if no space for the caption
			// 
			if (workRect.Width <= 0 || workRect.Height <= 0)
				return;


			// Set the properties on the ImageAndTextElement and add it to the 'captions'
			// child elements collection.
			//
			this.ImageAndTextElement.ScaledImageSize = pane.Manager.ImageSizeCaptionResolved;

			this.ImageAndTextElement.ScaleImage = pane.Manager.ScaleImages;

			// The horizontal alignment of the caption image depends on
			// whether it has a vertical or horizontal caption.  Set these
			// props from the appearance object
			//
			AppearanceData appearance = new AppearanceData();
			
			// Only the alignments are requested here; colours are resolved separately in
			// InitAppearance.
			AppearancePropFlags requestedProps = 
				AppearancePropFlags.TextHAlign | 
				AppearancePropFlags.TextVAlign | 
				AppearancePropFlags.ImageHAlign | 
				AppearancePropFlags.ImageVAlign;

			pane.SettingsResolved.ResolveCaptionAppearance( ref appearance, ref requestedProps );

			this.ImageAndTextElement.ImageHAlign = appearance.ImageHAlign;
			this.ImageAndTextElement.ImageVAlign = appearance.ImageVAlign;

			this.ImageAndTextElement.TextHAlign = appearance.TextHAlign;
			this.ImageAndTextElement.TextVAlign = appearance.TextVAlign;

			// The text area receives exactly what the grab handle and buttons left over.
			this.ImageAndTextElement.Rect = workRect;
			this.ChildElements.Add( this.ImageAndTextElement );
		}

		/// <summary>
		/// This is method that modifies the workRect to create new
		/// space for the child elements.
		/// </summary>
		private void AddButton(PaneButton btn, DockablePaneBase pane, Location location, ref Rectangle workRect, UIElementsCollection oldElements)
		{
			// A button the pane hides gets no element and takes no space.
			if (pane.ShowButton(btn) == false)
				return;

			if (workRect.Width <= 0 || workRect.Height <= 0)
				return;

			bool vertical = location == Location.Left || location == Location.Right;

			// The button side equals the caption's thickness: the width for side captions and the
			// height for top or bottom captions.
			int workDimension = vertical ? workRect.Width : workRect.Height;

			UltraDockManager dockManager = pane.Manager;
			bool buttonCaptionArea = null != dockManager && dockManager.CaptionStyleResolved == CaptionStyle.Office2003;

			// When Office2003 caption style is used then restrict it to a max size of MAX_BUTTON_SIZE
			// pixels unless the inside border area doesn't have enough height.
			//
			if ( buttonCaptionArea && workRect.Height >= MAX_BUTTON_SIZE + 2 && !this.AreTouchMetricsEnabled )
				workDimension = MAX_BUTTON_SIZE;
			else
				workDimension -= 1;

			// For example, with an inside height of 24 under the tested style, the side is capped
			// at 17. Under any other style, an 18-pixel-high caption gives 18 - 1 = 17.
			if ( workDimension <= 0 )
				return;

			Size size = new Size(workDimension, workDimension);

			Point position;
			// Each button takes its side plus 2 pixels along the caption. Near alignment puts
			// side-caption buttons at the bottom and top-caption buttons at the left; Far
			// alignment puts them at the top or right. For example, with Far on a 200x18
			// horizontal workRect at x=0, the first button sits at (181,1), the width drops to
			// 181, and the next button goes to 162.
			if (vertical)
			{
				if (pane.Manager.CaptionButtonAlignment == CaptionButtonAlignment.Near)
				{
					position = new Point( workRect.Left + 1, workRect.Bottom - (workDimension + 2) );
					workRect.Height -= (workDimension + 2);
				}
				else
				{
					position = new Point( workRect.Left + 1, workRect.Top + 2 );
					workRect.Height -= (workDimension + 2);
					workRect.Y += (workDimension + 2);
				}
			}
			else
			{
				if (pane.Manager.CaptionButtonAlignment == CaptionButtonAlignment.Near)
				{
					position = new Point( workRect.Left + 2, workRect.Top + 1 );
					workRect.X += (workDimension + 2);
					workRect.Width -= (workDimension + 2);
				}
				else
				{
					position = new Point( workRect.Right - (workDimension + 2), workRect.Top + 1 );
					workRect.Width -= (workDimension + 2);
				}
			}

			// Center the buttons across the caption in the Office2003 style.
			//
			Rectangle captionArea = workRect;

			// Under the tested style the button is centred across the caption thickness. For
			// example, an inside height of 24 with a 17-pixel side adds (24 - 17) / 2 = 3 to the
			// top offset.
			if ( buttonCaptionArea )
			{
				captionArea = this.RectInsideBorders;

				if (vertical)
					position.Offset( ( workRect.Width - workDimension ) / 2, 0 );
				else
					position.Offset( 0, ( workRect.Height - workDimension ) / 2 );
			}

			// Reuse is by element type, not by button, so a reused element may take a different
			// button type. Reset keeps its pressed state while it holds the capture.
			PaneCaptionButtonUIElement buttonElement = UIElement.ExtractExistingElement(oldElements, typeof(PaneCaptionButtonUIElement), true) as PaneCaptionButtonUIElement;

			if (buttonElement == null)
				buttonElement = new PaneCaptionButtonUIElement(this);
			else
				buttonElement.Reset();

			buttonElement.PaneButton = btn;
			buttonElement.Rect = new Rectangle(position, size);
			this.ChildElements.Add(buttonElement);
		}

		/// <summary>
		/// This is method that modifies the workRect to create new
		/// space for the child elements.
		/// </summary>
		private void AddGrabHandle(DockablePaneBase pane, ref Rectangle workRect, UIElementsCollection oldElements)
		{
			if (pane == null)
				return;

			UltraDockManager dockManager	= pane.Manager;
			CaptionGrabHandleStyle handleStyle = pane.SettingsResolved.GrabHandleStyle;

			// The None style adds no handle and takes no space.
			if (handleStyle == CaptionGrabHandleStyle.None)
				return;

			Location location = pane.CaptionLocation;

			bool verticalHandle	= location == Location.Left || location == Location.Right;

			Rectangle handleRect = Rectangle.Empty;

			// The handle takes its thickness plus 3 pixels of margin on each side. For example,
			// with thickness 3 on a horizontal caption, the handle sits at X + 3 and workRect.X
			// moves 9 pixels. On a side caption the handle sits 3 pixels above the bottom, and the
			// height shrinks by the same 9.
			int handleWidth = verticalHandle ? dockManager.VerticalCaptionGrabHandleHeightResolved : dockManager.HorizontalCaptionGrabHandleWidthResolved;
			int handleDim = 6 + handleWidth;
			Point position;
			if (verticalHandle)
			{
				position = workRect.Location;
				handleRect = new Rectangle( position.X, workRect.Bottom - (handleWidth + 3), workRect.Width, handleWidth );
				workRect.Height -= handleDim;
			}
			else
			{
				handleRect = new Rectangle( workRect.X + 3, workRect.Y, handleWidth, workRect.Height );
				workRect.X += handleDim;
				workRect.Width -= handleDim;				
			}


			// Reused handles are given the pane again through Initialize; new ones receive it in
			// the constructor.
			PaneCaptionGrabHandleUIElement grabHandleElement = UIElement.ExtractExistingElement(oldElements, typeof(PaneCaptionGrabHandleUIElement), true) as PaneCaptionGrabHandleUIElement;

			if (grabHandleElement == null)
				grabHandleElement = new PaneCaptionGrabHandleUIElement(this, pane);
			else
				grabHandleElement.Initialize(pane);

			grabHandleElement.Rect = handleRect;
			this.ChildElements.Add(grabHandleElement);
		}

		/// <summary>
		/// Called when the MouseDown method is invoked on the control and the point is determined to 
		/// be in the rect of this element.
		/// </summary>
		/// <param name="e">Mouse event args with the coordinats specified relative to this element.</param>
		/// <param name="adjustableArea">Value specifying whether the point is in the adjustable area of an element.</param>
		/// <param name="captureMouseForElement">The elementy into whose OnMouseDown the control will 
		/// send all the mouse messages.</param>
		/// <returns>Returns a boolean indicating whether or not to give up capture</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Any mouse button activates the pane. Only a left press sets leftButtonDown.
			DockablePaneBase pane = this.Pane;

			if (pane != null)
			{
				pane.Activate();

				if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				{
					this.leftButtonDown = true;

					// Instead of the floating pane floating right away, use the drag
					// manager which will provide a smooth transition from pane being docked to floating.
					// Unpinned panes are not dragged because by definition unpinned 
					// panes are docked into workspace and thus can't be moved (not even in hidden
					// state).					
					//
					if ( !pane.IsUnpinned && this.DockManager.DragManager.ProcessMouseDown( this, e ) )
					{
						return true;
					}
				}
				else
					this.leftButtonDown = false;
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Called when the MouseUp method is invoked on the control and the mouse is determined to 
		/// be captured by this element. Note that if the mouse was captured without the MouseDown method
		/// having been invoked, this method may still get called. It's the responsibility of this element
		/// to check where the mouseDowned variable is true to determine whether the mouse was down.
		/// </summary>
		/// <param name="e">Event arguments with mouse event information</param>
		/// <returns>Return a boolean indicating whether or not to release the mouse capture when done.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// Only a left-button release clears the flag. A double-click's second press sets it
			// again before OnDoubleClick runs.
			if (this.leftButtonDown == true && ((e.Button & System.Windows.Forms.MouseButtons.Left) != 0))
				this.leftButtonDown = false;

			return base.OnMouseUp(e);
		}

		/// <summary>
		/// Called by the control when the mouse capture should be released.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			base.OnCaptureAborted ();
		}

		/// <summary>
		/// Draws the UIElement using themes.
		/// </summary>
		/// <param name="drawParams">The draw parameters to use during drawing</param>
		/// <returns>Returns true if the element is drawn in the protected override method</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			DockablePaneBase pane = this.Pane;

			Rectangle rect = drawParams.ElementDrawingRect;

			// For a floating dock area's caption, the rect grows by the frame border on every
			// side, then its height shrinks by one border. For example, with a 4x4 border a 100x20
			// rect at (0,0) becomes (-4,-4,108,24), so its bottom stays at 20.
			if (this.DockManager.IsFloatingDockAreaCaption(pane))
			{
				// Get the size of the border for the window and inflate the rect to simulate zero non-client
				// area.  This is because floating windows with zero non-client area and no borders are not
				// very usable.
				//
				Size gripSize = SystemInformation.FrameBorderSize;
				rect.Inflate(gripSize);

				// Move up the caption so the bottom of it is above the window 
				// border by half the size of the border
				//
				rect.Height -= gripSize.Height;
			}

			ThemedWindow.WindowEnabledState enabledState;

			// Disabled takes precedence over Active, and Active over Inactive.
			if (!this.Enabled)
				enabledState = ThemedWindow.WindowEnabledState.Disabled;
			else if (pane.IsActive)
				enabledState = ThemedWindow.WindowEnabledState.Active;
			else
				enabledState = ThemedWindow.WindowEnabledState.Inactive;

			// The same rect serves as both the drawing rect and the clip rect.
			return XPThemes.Window.DrawWindowCaption(true, ThemedWindow.WindowState.Normal, enabledState, ref drawParams, rect, rect);
		}

		/// <summary>
		/// NOTE: For internal infragistics use only. Do not override. May be taken out or changed at any moment.
		/// Called when this element is clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			// The base click runs first. Children are dirtied only when Activate returns true, so
			// the layout is redone after that activation.
			base.OnClick(); // this just calls the mouseclick event

			// activate the pane
			//  
			DockablePaneBase pane = this.Pane;
			if (pane != null && pane.Activate())
				this.DirtyChildElements();
		}

		/// <summary>
		/// Called when the element gets double-clicked
		/// </summary>
		/// <param name="adjustableArea">Indicates whether the double-click occured in the border of this element</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			DockablePaneBase pane = this.Pane;

			// Only a left-button double-click on a pinned pane toggles the dock state.
			if (this.leftButtonDown && pane != null && !pane.IsUnpinned)
			{
				DockableGroupPane parentGroup = pane.Parent;

				ChildPaneStyle parentStyle = (parentGroup==null) ? pane.PaneStyle : parentGroup.ChildPaneStyle;			
			    
				// Inside a tab or sliding group, the group's own double-click setting decides, and
				// the whole group toggles. Otherwise the pane's setting decides and only the pane
				// toggles.
				if (parentGroup != null && (parentStyle == ChildPaneStyle.TabGroup || parentStyle == ChildPaneStyle.SlidingGroup))
				{
					if (parentGroup.SettingsResolved.DoubleClickAction == PaneDoubleClickAction.ToggleDockedState )
						parentGroup.ToggleDockState();				
				}
				else 
				{
					if (pane.SettingsResolved.DoubleClickAction == PaneDoubleClickAction.ToggleDockedState)
							pane.ToggleDockState();                
				}
			}

			base.OnDoubleClick(adjustableArea);
		}


		/// <summary>
		/// NOTE: For infragistics internal use only. This method should not be called directly except by Infragistics controls. Draws
		/// this elements children. This method can be overridden to draw in the spaces between
		/// child objects. Note that the calling method will have setup a clipping region
		/// on the graphics object to correspond to the accumlation of the intersectclip rects.
		/// </summary>
		/// <param name="drawParams">Settings to use when drawing the element</param>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			// The lines are drawn after the children, on top of them. They are skipped for themed
			// drawing and for a floating dock area's caption.
			base.DrawChildElements(ref drawParams);

			UltraDockManager dockManager = this.DockManager;
			DockablePaneBase pane = this.Pane;

			if (dockManager == null || pane == null || drawParams.UsesThemes
				|| dockManager.IsFloatingDockAreaCaption( pane ) )
				return;
		
			CaptionStyle captionStyle = dockManager.CaptionStyleResolved;

			switch (captionStyle)
			{
				case CaptionStyle.Default:
				case CaptionStyle.VSNet:
				case CaptionStyle.Windows:
					return;
				case CaptionStyle.VC6:
				{
					// The line colour is the 3D border base colour, alpha-blended through
					// drawParams.
					Color color = drawParams.GetAlphaBlendColor(drawParams.AppearanceData.BorderColor3DBase);

					bool verticalCaption = pane.HasVerticalCaption;

					// Adjust the imagetext rect by 2 pixels  on vertical caption, 2 on horizontal
					// caption.  This will create the sunken look for the pane area.
					//
					Rectangle rectImageTextElement = this.ImageAndTextElement.Rect;

					// The text rect shrinks by 2 pixels at each end along the caption. For
					// example, a 100-pixel-wide horizontal text rect becomes 96 wide, starting 2
					// pixels in.
					if (verticalCaption)
						rectImageTextElement.Inflate(0, -2);
					else
						rectImageTextElement.Inflate(-2, 0);

					Utilities.DrawVC6Lines( drawParams.Graphics, rectImageTextElement, color, verticalCaption);
				}
					break;
				default:
					break; // do nothing
			}
		}

		private ImageAndTextUIElementEx imageAndTextElement;

		/// <summary>
		/// True from a left press until a left release, and read only by OnDoubleClick.
		/// </summary>
		private bool leftButtonDown = false;
	}
}

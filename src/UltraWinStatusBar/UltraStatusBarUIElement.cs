/*
 * Lays out and paints the status bar's main element. Each layout pass in PositionChildElements
 * starts from the rectangle inside the borders and trims it for a rounded form border. It then
 * carves the size grip off the right and, on a rounded form, may add five resize hot zones along
 * the border. The rest is filled either with one image-and-text element or with the panels, split
 * by each panel's sizing mode. Panel and splitter elements from the previous pass are matched by
 * panel and reused, while the grip, image-and-text and border elements are cached in fields and
 * recreated only when missing or disposed. DrawTheme and DrawBackColor choose between XP theme
 * parts, a gradient fill and the default fill according to the resolved view style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// UIElement for the UltraStatusBar.
    /// </summary>
    public class UltraStatusBarUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Single element that shows the bar's own image and text when panels are hidden; it is
        /// cached here and rebound on each layout through the ImageAndTextElement property.
        /// </summary>
        private ImageAndTextUIElement imageAndtextElement = null;
        private SizeGripUIElement sizeGripElement = null;
        /// <summary>
        /// Five resize hot zones indexed 0 to 4 (bottom strip, left strip, right strip,
        /// bottom-right corner, bottom-left corner), created lazily by InitBorderElement and kept
        /// across layout passes.
        /// </summary>
        private UltraStatusBarBorderAreaResizeUIElement[] borderResizeElements = null;

        /// <summary>
        /// Constructor for UltraStatusBarUIElement
        /// </summary>
        public UltraStatusBarUIElement( UltraStatusBar owner )
            : base ( owner, owner as IUltraControl )
        {
        }

        /// <summary>
        /// Returns the UltraStatusBar that generated the primary element
        /// </summary>
        public UltraStatusBar UltraStatusBar { get { return this.Control as UltraStatusBar; } }

        /// <summary>
        /// returns or sets the 3d borders of the status bar
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides 
        {
            get
            {
                Border3DSide retVal = base.BorderSides;

                // When the bar is bottom-docked on a rounded form, masking with Top drops every
                // side except the top; for example All becomes Top, and Left alone becomes no
                // sides at all.
                if (this.StatusBar.IsFormRounded)
                {
                    if (this.StatusBar.Dock == DockStyle.Bottom)
                    {
                        // No border on bottom since we draw a round form border
                        retVal = retVal & Border3DSide.Top;
                    }
                }

                return retVal;
            }
            set
            {
                base.BorderSides = value;
            }
        }

        /// <summary>
        /// returns or sets the 3d borders of the status bar
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get{ return this.UltraStatusBar.BorderStyleResolved; }
        }

        /// <summary>
        /// Recreated whenever the cached grip is missing or disposed, so callers always get a live
        /// element; GetNonClientHitTestCode reads it whether or not the grip was laid out in the
        /// last pass.
        /// </summary>
        private SizeGripUIElement SizeGripElement
        {
            get
            {
                if ( this.sizeGripElement == null || this.sizeGripElement.Disposed )
                    this.sizeGripElement = new SizeGripUIElement( this );

                return this.sizeGripElement;
            }
        }

        private ImageAndTextUIElement ImageAndTextElement
        {
            get
            {
                // A live cached element is rebound to the status bar through InitProvider instead
                // of being rebuilt, so its identity survives layout passes.
                if ( this.imageAndtextElement == null || this.imageAndtextElement.Disposed )
                    this.imageAndtextElement = new ImageAndTextUIElement( this.UltraStatusBar as IUIElementImageAndTextProvider, this );
                else
                    this.imageAndtextElement.InitProvider( this.UltraStatusBar );

                return this.imageAndtextElement;
            }
        }

        internal UltraStatusBar StatusBar
        {
            get
            {
                return this.Control as UltraStatusBar;
            }
        }

        /// <summary>
        /// Returns the role used to resolve the application style for this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.UltraStatusBar, StyleUtils.Role.StatusBar);
            }
        }

#region GetNonClientHitTestCode
        /// <summary>
        /// Returns the NonClient location of the point (<see cref="IWindowsFormsMessageFilter.NonClientHitTest"/>) for this element.
        /// </summary>
        /// <param name="point">The the logical point in the client area being queried.</param>
        /// <returns>HTBOTTOMRIGHT if the point is in the size grip</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetNonClientHitTestCode(Point point)
        {
            // If the point is in the size grip, then return the
            // code for the size grip since we provide resizing
            // for it in the WindowsFormsMessageFilter class. If
            // it's not contained, return HTCLIENT dont want anyone 
            // else to provide a NonClient hit test.
            if (this.SizeGripElement.Contains(point))
                return NativeWindowMethods.HTBOTTOMRIGHT;

            return NativeWindowMethods.HTCLIENT;
        }

        #endregion GetNonClientHitTestCode
            
        /// <summary>
        /// Determines the proper appearance for this element
        /// </summary>
        /// <param name="appearance">An AppearanceData struct that should be overwritten with the attributes for this element.</param>
        /// <param name="requestedProps">The bitflags that correspond to the members that need to be resolved</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraStatusBar statusBar = this.UltraStatusBar;

            // The status bar gets the first chance to resolve the requested properties and is
            // skipped while it is being disposed; the base call then runs with the same flags.
            if ( statusBar != null && !statusBar.Disposing )
                statusBar.ResolveAppearance( ref appearance, ref requestedProps );

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The previous children are held in oldElements so that
            // ExtractExistingElementWithContext can reuse panel and splitter elements by panel;
            // the field is then cleared before the new set of children is added.
            UIElementsCollection oldElements = this.ChildElements;            
			childElementsCollection = null;

            Rectangle workRect = this.RectInsideBorders;

            UltraStatusBar statusBar = this.UltraStatusBar;

			// Border width defaults to 4 pixels and is replaced by the toolbars manager's
			// RoundedFormBorderWidth when a manager is attached; a maximized, bottom-docked
			// rounded form uses the themed frame border width instead.
			int borderWidth = 4;
			if(statusBar.ToolbarsManager != null)
			{
				borderWidth = statusBar.ToolbarsManager.RoundedFormBorderWidth;
			}

            // Adjust the work area for the rounded form border.
            if(statusBar.IsFormRounded)
            {
                // Example with borderWidth 4 and a 300 by 24 work area on a bottom-docked rounded
                // form: X moves in by 4, Width becomes 292 and Height becomes 20, leaving room for
                // the border on both sides and below.
                Form form = statusBar.ParentForm;
                if(form.WindowState == FormWindowState.Maximized && statusBar.IsDockedBottom)
                {
                    // If the form is maximized, we need to use the resized borders
                    // (for the larger form border).
                    Size frameBorderSize = XPThemes.FrameBorderSize;
                    borderWidth = frameBorderSize.Width;
                }

				// Shrink the rectangle, since the border is drawn
				workRect.X += borderWidth;
				// Make sure the height of the border is taken into account
				// so the Statusbar doesnt draw over the border
				workRect.Width -= borderWidth * 2;

                // Shrink the bottom to account for the round bottom border
                if(statusBar.IsDockedBottom)
                    workRect.Height -= borderWidth;
            }

            // The grip is a square of at most 16 pixels, shrunk to fit the work area and placed 2
            // pixels past its right and bottom edges. Example: a work area at X 0, 200 wide and 22
            // high gives a 16-pixel grip at (186, 8).
            if ( DefaultableBoolean.True == statusBar.SizeGripVisibleResolved )
            {
                int nSize = 16;

                nSize = Math.Min(nSize, Math.Min(workRect.Height, workRect.Width));

                this.SizeGripElement.Rect = new Rectangle( workRect.Right - nSize + 2, workRect.Bottom - nSize + 2, nSize, nSize );
                this.ChildElements.Add( this.SizeGripElement );

                Rectangle rect = this.SizeGripElement.Rect;
                // Panels end at the grip's left edge, so Width becomes 186 in the example; a width
                // of zero or less ends layout right there, adding no panels and no border hot
                // zones in this pass.
                workRect.Width = rect.Left - workRect.X;

                // If we have no space, don't create any hot zones that surround this status bar.
                if (workRect.Width <= 0)
                    return;
            }

            if (statusBar.IsFormRounded)
            {
                // Decrement by 2 pixels so we don't overdraw on the right corner
                workRect.Width -= 2;
            }

            
            // Only init round resizing elements borders if rounding
            // and not in aero. In aero, we delegate resizing to DWM.
            // Only init these hoz border hot zones if bottom docked.
            if (statusBar.IsFormRounded && !NativeWindowMethods.IsDWMCompositionEnabled && statusBar.IsDockedBottom)
            {
                // Hot zones are measured from the element's full Rect rather than the trimmed work
                // area, so they cover the rounded border itself: a bottom strip borderWidth high
                // across the whole width, side strips borderWidth wide, and square corner zones.
                Rectangle workRectBorders = this.Rect;
                Rectangle resizeRect = new Rectangle();
                resizeRect.X = workRectBorders.Left;
                resizeRect.Y = workRectBorders.Height - borderWidth;
                resizeRect.Height = borderWidth;
				resizeRect.Width = workRectBorders.Right - resizeRect.Left;

                // We must validate that we are making a valid rectangle.
                if (resizeRect.Width > 1)
                    this.InitBorderElement( 0, NativeWindowMethods.HTBOTTOM, resizeRect );


                resizeRect.X = workRectBorders.Left;
                resizeRect.Y = workRectBorders.Top;
				// Side strips stop borderWidth short of the full height, ending where the bottom
				// strip begins; strips of one pixel or less are not created.
				resizeRect.Height = workRectBorders.Height - borderWidth;
                resizeRect.Width = borderWidth;

                // We must validate that we are making a valid rectangle.
                if (resizeRect.Height > 1)
                    this.InitBorderElement( 1, NativeWindowMethods.HTLEFT, resizeRect );


                resizeRect.X = workRectBorders.Right - borderWidth;
                resizeRect.Y = workRectBorders.Top;
                resizeRect.Width = borderWidth;
				resizeRect.Height = workRectBorders.Height - borderWidth;

                // We must validate that we are making a valid rectangle.
                if (resizeRect.Height > 1)
                    this.InitBorderElement( 2, NativeWindowMethods.HTRIGHT, resizeRect );


                // We need to provide resize hit-test codes for the corners of the status bar as well.
                resizeRect.X = workRectBorders.Right - borderWidth;
                resizeRect.Y = workRectBorders.Bottom - borderWidth;
                resizeRect.Height = borderWidth;
				resizeRect.Width = borderWidth;
                this.InitBorderElement( 3, NativeWindowMethods.HTBOTTOMRIGHT, resizeRect );


                resizeRect.X = workRectBorders.Left;
                resizeRect.Y = workRectBorders.Bottom - borderWidth;
                resizeRect.Height = borderWidth;
				resizeRect.Width = borderWidth;
                this.InitBorderElement( 4, NativeWindowMethods.HTBOTTOMLEFT, resizeRect );
            }


            UIElementMargins padding = this.UltraStatusBar.Padding;
            // Padding is removed only after the grip and hot zones are placed, so it narrows the
            // panel area alone.
            workRect -= padding;
			if (this.UltraStatusBar.ViewStyleResolved == Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003)
			{
				// Since Office 2003 view style statusbars draw the panels within a border of their own
				// we need to adjust the rect accordingly.
				workRect.Height -= 1;
				workRect.X += 1;
			}

            // With panels hidden, every panel's embedded control is hidden and one image-and-text
            // element fills the whole work area.
            if ( !statusBar.PanelsVisibleResolved )
            {
                // Make sure the panels containing embedded controls (like the ProgressBar)
                // are not visible.
                foreach ( UltraStatusPanel panel in statusBar.Panels )
                    panel.SetCustomControlVisibility(false);

                this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap( null );
                this.ImageAndTextElement.Rect = workRect;
                this.ChildElements.Add( this.ImageAndTextElement );
            }
            else
            {
                // create and initialize an array of UIElements for panels
                UltraStatusBar statusBarControl = statusBar;
                UltraStatusPanelsCollection panels = statusBarControl.Panels;
                if ( panels == null || panels.Disposed || panels.Count == 0)
                    return;	// Panels is empty..nothing to do here

                UltraStatusPanel p = null;// is reassigned in the for loops
                // First pass: both counters start at the work-area width and lose each visible
                // panel's natural width (AutoSizeWidth, Width, or MinWidth for spring panels) plus
                // one spacing; hidden or disposed panels cost nothing.
                int remainWidth = workRect.Width; //the width not taken by fixed and automatic panels, including the spacings
                int x = workRect.Width; // the width not taken by the fixed panels
                int nMinWidthSum = 0; //accumulated minwidth size over all spring panels.
                int nAutoWidthSum = 0; //accumulated AutoWidth size over all automatic panels
                int nNumSpringPanels = 0; //num of spring panels
                int nLastDrawablePanel = 0;
                int spacing = statusBar.InterPanelSpacing;
                for(int i = 0; i<panels.Count; i++)
                {
                    p = statusBar.Panels[i];
                    // Set before the visibility check, so it holds the last index scanned; it
                    // equals Count - 1 only when the scan did not stop early.
                    nLastDrawablePanel = i; // Save the last panel actually displayed

                    if(!p.Visible || p.Disposed)
                        continue;

                    switch( p.SizingMode )
                    {
                        case PanelSizingMode.Automatic:
                            x -= p.AutoSizeWidth;
                            remainWidth -= p.AutoSizeWidth;
                            nAutoWidthSum += p.AutoSizeWidth;
                            break;
                        case PanelSizingMode.Fixed:
                        case PanelSizingMode.Adjustable:
                            x -= p.Width;
                            remainWidth -= p.Width;
                            break;
                        case PanelSizingMode.Spring:
                            x -= p.MinWidth;
                            remainWidth -= p.MinWidth;
                            nNumSpringPanels ++;
                            nMinWidthSum += p.MinWidth;
                            break;
                    }

                    x -= spacing;
                    remainWidth -= spacing;
                    // Once the panels scanned so far use up the width, the scan stops and the
                    // overflow layout below is used.
                    if(remainWidth <= 0)
                        break;
                }
                // The loop above delete a spacing amount for the last panel, but there is no spacing there, so add it back up !
                if(nLastDrawablePanel == panels.Count - 1)
                {
                    // One trailing spacing is returned only when every panel was scanned, since no
                    // gap follows the last one. Example: width 301, a Fixed 100 panel and Spring
                    // panels with MinWidth 20 and 50, spacing 2: x falls to 125, then becomes 127.
                    x += spacing;
                    remainWidth += spacing;
                }
                // Preprocess the Spring-type panels
                if(remainWidth <= 0)
                {
                    // Overflow case: panels get their natural widths from left to right, each
                    // clamped by AddPanelHelper to what is left; once the work area is used up,
                    // later panels are skipped and their embedded controls hidden.
                    for(int i=0; i<panels.Count; i++)
                    {
                        p = statusBar.Panels[i];
                        if(workRect.Width <= 0 || !p.Visible || p.Disposed)
                        {
                            p.SetCustomControlVisibility(false);
                            continue;
                        }
                        
                        int width = 0;
                        switch( p.SizingMode )
                        {
                            case PanelSizingMode.Automatic:
                                width = p.AutoSizeWidth;
                                break;
                            case PanelSizingMode.Spring:
                                width = p.MinWidth;
                                break;
                            case PanelSizingMode.Fixed:
                            case PanelSizingMode.Adjustable:
                                width = p.Width;
                                break;
                        }

                        this.AddPanelHelper(p, oldElements, ref workRect, width);
                        // Each panel is followed by a gap of spacing pixels, which becomes a
                        // splitter element for Adjustable panels when resizing is enabled.
                        this.AddPanelSplitterHelper(p, oldElements, ref workRect, spacing);
                        p.SetCustomControlVisibility(true);
                    }
                }
                else if(x > 0)	// Do we need to divvy up the leftover space from fixed panels
                {
                    // Calculate number of MinWidth pixels remaining after the spring panels min widths are accounted for
                    int remainingMinPixels = nMinWidthSum + x;
                    // Spring panels share their minimum widths plus the leftover x; continuing the
                    // example, 70 + 127 = 197 split over two panels gives an even share of 98,
                    // rounded down by integer division.
                    int nSpringPanelWidth = 0;
                    if(nNumSpringPanels != 0)
                        nSpringPanelWidth = remainingMinPixels / nNumSpringPanels;
                    int nSpringPanelWidthNew = nSpringPanelWidth;
                    
                    // Count spring panels that minwidth is bigger than evenly divided width(theMathFloor) 
                    // assigne it minwidth to it and return the rest to other spring panels                    
                    if(nNumSpringPanels>0)
                    {
                        // Spring panels whose MinWidth exceeds the even share keep their MinWidth
                        // and leave the pool, and the share is recomputed from what remains; a
                        // MinWidth of 150 against a share of 98 gets 150, and the other spring
                        // panels divide the rest.
                        for(int i = 0; i<panels.Count; i++)
                        {
                            p = statusBar.Panels[i];
                            if(!p.Visible || p.Disposed)
                                continue;
							if(p.SizingMode == PanelSizingMode.Spring && p.MinWidth > nSpringPanelWidth)
							{									
								remainingMinPixels -= p.MinWidth;	
								nNumSpringPanels --;
							}
                        }
                       
                        if(nNumSpringPanels>0)
                            nSpringPanelWidthNew = remainingMinPixels / nNumSpringPanels;
                    }

                    // Final pass places panels from left to right; a spring panel within the share
                    // takes the recomputed share, and the last such panel takes whatever remains
                    // so no pixel is lost to rounding. In the example the first gets 98 and the
                    // second 197 - 98 = 99.
                    for(int i=0; i<panels.Count; i++)
                    {
                        p = statusBar.Panels[i];
                        if(workRect.Width <= 0 || !p.Visible || p.Disposed)
                        {
                            p.SetCustomControlVisibility(false);
                            continue;
                        }
                    
                        int width = 0;
                        switch( p.SizingMode )
                        {
                            case PanelSizingMode.Automatic:
                                width = p.AutoSizeWidth;
                                break;
                            case PanelSizingMode.Fixed:
                            case PanelSizingMode.Adjustable:
                                width = p.Width;
                                break;
                            case PanelSizingMode.Spring:
                                // This test uses the original share nSpringPanelWidth, matching
                                // the test that removed panels from the pool above, so each spring
                                // panel is counted on exactly one side.
                                if(p.MinWidth > nSpringPanelWidth)
                                    width = p.MinWidth;
                                else
                                {
                                    width = (1 == nNumSpringPanels) ? remainingMinPixels : nSpringPanelWidthNew;// the last panel rounding get done.

                                    remainingMinPixels -= width;
                                    nNumSpringPanels --;
                                }
                                break;
                        }
						
						this.AddPanelHelper(p, oldElements, ref workRect, width);
						this.AddPanelSplitterHelper(p, oldElements, ref workRect, spacing);
						p.SetCustomControlVisibility(true);							
					}
                }
                            
            }

            // Also reposition the border hot zones if they're already present.
            if(this.borderResizeElements != null && statusBar.IsFormRounded)
            {
                // Once created, border hot zones are added again on every layout pass while the
                // form is rounded, keeping the rectangles from their latest InitBorderElement
                // call.
                for(int i = 0; i < borderResizeElements.Length; i++)
                {
                    if(this.borderResizeElements[i] != null && this.childElementsCollection != null)
                        this.childElementsCollection.Add(this.borderResizeElements[i]);
                }
            }
        }

        /// <summary>
        /// Consumes a gap of up to width pixels after a panel, clamped to what is left, and
        /// advances workRect past it. A splitter is placed in the gap only for Adjustable panels
        /// when ResizeStyle isn't None, reusing that panel's old splitter if one exists. A zero or
        /// negative width leaves workRect untouched.
        /// </summary>
        private void AddPanelSplitterHelper(UltraStatusPanel panel, UIElementsCollection oldElements, ref Rectangle workRect, int width)
        {
            width = Math.Min(width, workRect.Width);
            if (width <= 0)
                return;

            if (ResizeStyle.None != this.UltraStatusBar.ResizeStyle )
            {
                if ( panel != null )
                {
                    if ( panel.SizingMode == PanelSizingMode.Adjustable )
                    {
                        PanelSplitterUIElement element = this.ExtractExistingElementWithContext( oldElements, typeof( PanelSplitterUIElement ), panel ) as PanelSplitterUIElement;

                        if ( null == element )
                            element = new PanelSplitterUIElement(this, panel);
                        else
                            element.Initialize(panel);

                        element.Rect = new Rectangle(workRect.X, workRect.Y, width, workRect.Height);
                        this.ChildElements.Add( element );
                    }
                }
            }

            workRect.Width -= width;
            workRect.X += width;
        }

        /// <summary>
        /// Finds an old element whose type is exactly elementType and whose context of the context
        /// object's runtime type is that same object. Its slot is set to null so it can't be handed
        /// out twice, and unmatched old elements stay in the collection. A null context always
        /// returns null.
        /// </summary>
        private UIElement ExtractExistingElementWithContext( UIElementsCollection oldElements, Type elementType, object context )
        {
            if ( context == null )
                return null;

            Type contextType = context.GetType();

            for ( int i = 0; i < oldElements.Count; i++ )
            {
                UIElement element = oldElements[i];

                if ( element != null 
                    && element.GetType() == elementType 
                    && element.GetContext( contextType ) == context )
                {
                    oldElements[i] = null;
                    return element;
                }
            }

            return null;
        }


        /// <summary>
        /// Places one panel element at the left of workRect, at most width pixels wide and as tall
        /// as the work area, reusing the panel's old element when one is found, then advances
        /// workRect past it. Callers skip panels once the width is used up, so the clamp only trims
        /// the last panel that fits.
        /// </summary>
        private void AddPanelHelper(UltraStatusPanel panel ,UIElementsCollection oldElements, ref Rectangle workRect, int width)
		{            
            PanelUIElement element = this.ExtractExistingElementWithContext( oldElements, typeof( PanelUIElement ), panel ) as PanelUIElement;

            if ( null == element )
                element = new PanelUIElement(this, panel);
            else
                element.Initialize(panel);

            width = Math.Min(width, workRect.Width);

            // Dirty the element if the width changes.
            if ( panel.Style == PanelStyle.Marquee )
            {
                Rectangle rect = element.Rect;

                if ( rect.Width != width )
                    panel.DirtyText();
            }
            
			element.Rect = new Rectangle(workRect.X, workRect.Y, width, workRect.Height);
			this.ChildElements.Add(element);
			
			workRect.Width -= width;
			workRect.X += width;
		}

        #region DrawTheme
        /// <summary>
        /// Themed painting applies only to the Standard view style; other styles return false here.
        /// A transparent back color draws the theme's background part; otherwise the back color is
        /// filled first and the gripper pane part is drawn over it, both across the full Rect.
        /// </summary>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            if (this.UltraStatusBar != null)
            {
                if (this.UltraStatusBar.ViewStyleResolved != ViewStyle.Standard)
                    return false;
            }

            Rectangle bounds = this.Rect;

            if (drawParams.AppearanceData.GetBackColor(this.Enabled) == Color.Transparent)
                return XPThemes.StatusBar.DrawStatusBarItem(ThemedStatusBar.StatusBarItem.Background, ref drawParams, bounds, drawParams.InvalidRect);

            else
            {
                this.DrawBackColor(ref drawParams);

                return XPThemes.StatusBar.DrawStatusBarItem(ThemedStatusBar.StatusBarItem.GripperPane, ref drawParams, bounds, drawParams.InvalidRect);
            }
        }
        #endregion DrawTheme

        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            if (this.UltraStatusBar != null)
            {
                // The Visual Studio 2005 style fills the area inside the borders with a gradient
                // shaped by this Blend; its factors stay low through the first half of the
                // distance and reach the full end color at 95 percent.
                if (this.UltraStatusBar.ViewStyleResolved == ViewStyle.VisualStudio2005)
                {
                    Blend blend = new Blend();
                    blend.Factors = new float[] { 0f, 0.1f, 0.35f, 1f, 1f };
                    blend.Positions = new float[] { 0f, 0.5f, 0.6f, 0.95f, 1f };

                    drawParams.DrawBackColor(ref drawParams.AppearanceData, RectInsideBorders, drawParams.InvalidRect, this.Enabled, blend);
                    return;
                }
            }

            base.DrawBackColor(ref drawParams);
        }

        /// <summary>
        /// Creates the five-slot array on first use and each slot's element only once, bound to
        /// hitTestCode, so later calls just move it and a slot keeps its first hit-test code; index
        /// must be 0 to 4.
        /// </summary>
        private void InitBorderElement( int index, int hitTestCode, Rectangle rect )
        {
            if ( this.borderResizeElements == null )
                this.borderResizeElements = new UltraStatusBarBorderAreaResizeUIElement[ 5 ];

            if(this.borderResizeElements[index] == null)
                this.borderResizeElements[index] = new UltraStatusBarBorderAreaResizeUIElement(this, this.StatusBar, hitTestCode);
            this.borderResizeElements[index].Rect = rect;
        }
    }
}

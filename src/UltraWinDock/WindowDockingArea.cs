namespace Infragistics.Win.UltraWinDock
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms.Design;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
    using Infragistics.Win.Layout;
    using Infragistics.Serialization;
    using Infragistics.Win.Misc;
    using Infragistics.Shared.SoapSerializers;

    #endregion // Using Directives

    /// <summary>
    /// Used to dock a windowDockingArea control along the edge of the client area of a form.
    /// </summary>
    [ToolboxItem(false)]
    [Designer("Infragistics.Win.UltraWinDock.Design.WindowDockingAreaDesigner, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	public class WindowDockingArea : Infragistics.Win.UltraWinDock.DockControlBase, IDockingArea, IDockAreaContainer
    {
		#region Private Variables

		private WindowDockingAreaUIElement controlElement = null;
		private DockAreaPane pane = null;
		private string dockAreaId = null;
		private bool				creatingHandle;
		private bool				            adjustingSize;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="WindowDockingArea"/>
		/// </summary>
		public WindowDockingArea()
		{	
			// FixedWidth and FixedHeight keep automatic scaling from resizing this control; its
			// size is set from the pane's size.
			this.SetStyle( ControlStyles.FixedHeight, true );
			this.SetStyle( ControlStyles.FixedWidth, true );
			this.UpdateStyles();
		}

		#endregion Constructor

		#region ValidateChildren
		/// <summary>
		/// Validates the children of the UltraDockingArea.
		/// </summary>
		/// <returns />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool ValidateChildren()
		{
			// The manager is read once so the same instance gets the start and end notification.
			UltraDockManager dockManager = this.DockManager;
			if ( dockManager != null )
				dockManager.NotifyValidateChildren(true);
			bool ret;
			try
			{
				ret = base.ValidateChildren();
			}
			finally
			{
				// This runs in finally so the manager is told validation ended even when base
				// validation throws.
				if ( dockManager != null )
					dockManager.NotifyValidateChildren(false);
			}
			return ret;
		}

		/// <summary>
		/// Validates the children of the UltraDockingArea, using the specified validation constraints.
		/// </summary>
		/// <param name="validationConstraints">A bitwise combination of <see cref="System.Windows.Forms.ValidationConstraints"/> values that specifies which controls that are being validated.</param>
		/// <returns />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool ValidateChildren(ValidationConstraints validationConstraints)
		{
			// Same bracketing as the parameterless overload: the manager knows validation is
			// running, and finally clears that even on an exception.
			UltraDockManager dockManager = this.DockManager;
			if (dockManager != null)
				dockManager.NotifyValidateChildren(true);
			bool ret;
			try
			{
				ret = base.ValidateChildren(validationConstraints);
			}
			finally
			{
				if (dockManager != null)
					dockManager.NotifyValidateChildren(false);
			}
			return ret;
		}
		#endregion // ValidateChildren

		#region DisplayRectangle
		// We need to take the splitter bar width into account when calculating the DisplayRectangle
		// of the window docking area. Otherwise the client area will extend under the splitter bar
		// region which will caused controls with docking or anchoring to not dock or anchor
		// respectively against the docking area's client area.
		//
		/// <summary>
		/// Returns the display rectangle of the window docking area.
		/// </summary>
		public override System.Drawing.Rectangle DisplayRectangle
		{
			get
			{
				// Only the edge carrying the splitter bar is trimmed. For example, a 200x300 area
				// docked Bottom with a 4 pixel bar gives Y=4 and Height=296. With no pane or
				// manager the base rectangle is returned unchanged.
				Rectangle displayRect = base.DisplayRectangle;

				DockAreaPane pane = this.DockAreaPane;

				if ( null != pane && null != pane.Manager )
				{
					int splitterBarWidth = pane.Manager.SplitterBarWidthResolved;
					// Left and Right are swapped under right-to-left layout, so the trimmed side
					// follows the mirrored bar.
					DockStyle dockStyle = this.GetDockResolvedForRightToLeft( );

					switch ( dockStyle )
					{
						case DockStyle.Top:
							displayRect.Height -= splitterBarWidth;
							break;
						case DockStyle.Bottom:
							displayRect.Y += splitterBarWidth;
							displayRect.Height -= splitterBarWidth;
							break;
						case DockStyle.Left:
							displayRect.Width -= splitterBarWidth;
							break;
						case DockStyle.Right:
							displayRect.X += splitterBarWidth;
							displayRect.Width -= splitterBarWidth;
							break;
					}
				}
				
				return displayRect;
			}
		}

		#endregion // DisplayRectangle

		#region Properties

		#region Public Properties

		/// <summary>
		/// The pane associated with the WindowDockingArea.
		/// </summary>
		[LocalizedDescription("LD_WindowDockingArea_P_Pane")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockAreaPane Pane
		{
			get
			{
				return this.DockAreaPane;
			}
		}

		#endregion Public Properties

		#region Internal Properties

		internal string DockAreaPaneId
		{
			get { return this.dockAreaId; }
			set { this.dockAreaId = value; }
		}

		internal DockAreaPane DockAreaPane
		{
			get
			{
				return this.pane;
			}

			set
			{
				// Assigning the same pane again returns here, so the handler is not subscribed
				// twice.
				if (value == this.pane)
					return;

				// Unsubscribe from the outgoing pane so it no longer drives this control's
				// visibility or size.
				if (this.pane != null)
					this.pane.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				this.pane = value;

				if (value == null)
					this.dockAreaId = null;
				else
					this.dockAreaId = this.pane.InternalIdString;

				if (this.Pane != null)
				{
					this.Pane.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

					// Don't call GetPaneDisplaySize if the pane is not a part of the pane/docking
					// area hierarchy yet.
					//
					if ( this.Pane.Manager != null && null != Utilities.GetParent( this ) )
					{
						Size paneSize = this.Pane.Size;

						if ( ! value.Manager.InitializingComponent && ! value.Manager.IsInitializing )
						{
							// Avoid the windows shooting off the display by limiting their width to 3/4th of the 
							// form's client area.
							// 
							switch ( value.DockedLocation )
							{
								case DockedLocation.Floating:
									break;
								case DockedLocation.DockedLeft:
								case DockedLocation.DockedRight:
									Rectangle innerDockAreaBounds = value.Manager.InnerDockAreaBounds;
									if ( ! innerDockAreaBounds.IsEmpty )
										paneSize.Width = (int)Math.Min( paneSize.Width, innerDockAreaBounds.Width * .75 );
									break;
								case DockedLocation.DockedBottom:
								case DockedLocation.DockedTop:
									Rectangle innerDockAreaBounds2 = value.Manager.InnerDockAreaBounds;
									if ( ! innerDockAreaBounds2.IsEmpty )
										paneSize.Height = (int)Math.Min( paneSize.Height, innerDockAreaBounds2.Height *.75 );
									break;
							}
						}

						// Dock must be set before sizing, because GetPaneDisplaySize picks the
						// dimension to change from Dock.
						this.Dock = DockAreaPane.DockedLocationToDockStyle( this.Pane.DockedLocation );

						// false means no splitter width is added here; the control takes the
						// pane's size as is.
						this.GetPaneDisplaySize(paneSize, false);
                            
                        // Copies the control size back to the pane so a capped size is kept by the
                        // pane too. This is skipped for closed panes and while host layout is
                        // suspended.
                        if (this.Pane.DockedState != DockedState.Closed && !this.Pane.Manager.IsHostLayoutSuspended)
							this.Pane.Size = this.Size;
					}
					else
						this.Dock = DockAreaPane.DockedLocationToDockStyle( this.Pane.DockedLocation );
				}

				// An element created for an earlier pane gets the new pane as its context.
				if ( null != this.controlElement )
					this.controlElement.Initialize( this.pane );

                // We need to make sure we don't show the windows when we don't want to.
                //
                this.Visible = this.DockManager.IsWindowDockingAreaVisible(this);
                this.Enabled = DockManager.Enabled;
            }
        }

        /// <summary>
        /// Overridden. Returns ControlUIElementBase for this control.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // When the manager calls unhoook, it releases all cached 
                // ui elements. In some cases, the context object may still 
                // be marked as dirty. If we release the DockControlBase before 
                // we clear the dirty status, the object will end up with the context 
                // of the (pre-disposed) ControlUIElementBase. We will check to see if the context 
                // is disposed and return null in that case.
                if ( this.Disposing || this.DockManager == null || this.DockManager.IsUnhooking )
                    return null;

                // The element is created lazily and only once an owner exists.
                if (this.controlElement == null && this.Owner != null)
                {
                    UltraDockManager dockManager = this.Owner as UltraDockManager;
                    this.controlElement = new WindowDockingAreaUIElement( this, dockManager );

                    this.controlElement.Initialize( this.DockAreaPane );
                }

                return this.controlElement;
            }
        }

		/// <summary>
		/// Overridden. Indicates whether this control has a valid ControlUIElement. 
		/// Returns false unless is has already been created.
		/// </summary>
		protected internal override bool HasControlUIElement
		{ 
			// Unlike ControlUIElement, this never creates the element. It is false before
			// creation, and also while the getter would return null.
			get { return null != this.controlElement ?
					this.ControlUIElement != null :
					false;  } 
		}

		#endregion Internal Properties

		#region Private Properties

		private UltraDockManager DockManager
		{
			get
			{
				return this.Owner as UltraDockManager;
			}
		}

		#endregion Private Properties

		#endregion Properties

		#region Methods

		#region Private Methods

		/// <summary>
		/// Adds the splitter bar thickness along the docked axis only; Fill and None stay
		/// unchanged. Example: Left dock, width 200, bar 4 gives 204.
		/// </summary>
		private Size AddSplitterSize( Size size ) 
		{
			UltraDockManager mgr = this.DockManager;
			if (mgr == null)
				return size;

			DockStyle dock = this.Dock;
			switch( dock ) 
			{
				case DockStyle.Top: 
				case DockStyle.Bottom:
                    size.Height += this.Pane.Manager.SplitterBarWidthResolved;
					break;
				case DockStyle.Right:
				case DockStyle.Left:
                    size.Width += this.Pane.Manager.SplitterBarWidthResolved;
					break;
			}
			return size;
		}

		private Size RemoveSplitterSize( Size size ) 
		{
			UltraDockManager mgr = this.DockManager;
			if (mgr==null)
				return size;

			DockStyle dock = this.Dock;
			switch( dock ) 
			{
				case DockStyle.Top: 
				case DockStyle.Bottom:
					size.Height -= mgr.SplitterBarWidthResolved;
					break;
				case DockStyle.Right:
				case DockStyle.Left:
					size.Width -= mgr.SplitterBarWidthResolved;
					break;
			}
			return size;
		}

		/// <summary>
		/// Sets this control's size from a pane size, the reverse of SetPaneDisplaySize. For edge
		/// docks only the docked dimension changes; Fill changes nothing.
		/// </summary>
		private void GetPaneDisplaySize(Size newSize, bool honorSplitterWidth)
		{
			if ( null == this.Pane )
				return;

            if (this.DockManager == null || this.DockManager.IsDisposing)
                return;

			// Make sure none of the code in this function recurses into this setting the pane
			// display size.
			// 
			this.adjustingSize = true;

			bool initializing = this.DockManager.InitializingComponent;

			DockStyle dock = this.Dock;
			switch ( dock )
			{
				case DockStyle.None:
					this.ClientSize = newSize;
					break;
				case DockStyle.Top:
				case DockStyle.Bottom:				
					if ( honorSplitterWidth && this.DockManager.IsSplitterBarRequired( this.Pane ) )
						this.Height = newSize.Height + Pane.Manager.SplitterBarWidthResolved;
					else
						this.Height = newSize.Height;
					break;
				case DockStyle.Left:
				case DockStyle.Right:				
					if ( honorSplitterWidth && this.DockManager.IsSplitterBarRequired( this.Pane ) )						
						this.Width = newSize.Width + Pane.Manager.SplitterBarWidthResolved;
					else
						this.Width = newSize.Width;
					break;
                case DockStyle.Fill:
		            break;
			}

			// OnResize checks adjustingSize, so resizes made above do not write back into the
			// pane.
			this.adjustingSize = false;
		}

		/// <summary>
		/// Derives the pane size from the control size minus the bar on the docked axis. Example:
		/// width 204 with a 4 pixel bar gives a pane width of 200.
		/// </summary>
		private void SetPaneDisplaySize()
		{
			// Resizes raised while the handle is created are not pushed into the pane.
			if ( this.creatingHandle )
				return;

			if ( null == this.pane )
				return;

			// Don't attempt to modify the docking areas if layout is being
			// resumed since some of the pane's fields that this code relies on
			// may be not hook up yet. Also the ResumeLayout method (on dock manager)
			// takes care of syncronizing pane/dock area's size after the layout has
			// been completely resumed.
			// 
			// ------------------------------------------------------------------------
			if ( null != this.DockManager && this.DockManager.IsUnhooking )
				return;

			// A pane that is not yet initialized keeps its own size.
			if ( ! this.pane.IsInitialized )
				return;

			if ( this.DockManager.IsResumingLayout && ! this.DockManager.IsRemovingUnreferencedDockAreas )
				return;
			// ------------------------------------------------------------------------

			Size newSize = this.Size;

			UltraDockManager mgr = this.DockManager;
			if ( null != mgr )
			{
				DockStyle dock = this.Dock;
				switch ( dock )
				{					
					case DockStyle.Right:
					case DockStyle.Left:
						newSize.Width -= mgr.SplitterBarWidthResolved;
						break;
					case DockStyle.Top:
					case DockStyle.Bottom:
						newSize.Height -= mgr.SplitterBarWidthResolved;
						break;
				}
			}
			
			this.pane.Size = newSize;
		}
		
		internal void SynchronizePaneDisplaySize( )
		{
			this.SetPaneDisplaySize( );
		}

		#endregion Private Methods

		#region Protected/Internal Methods

		/// <summary>
		/// Overriden. Raises the Resize event
		/// </summary>
		protected override void OnResize( EventArgs e ) 
		{
			// No need to set the pane display size in case adjustingSize is true.
			//
			if ( ! this.adjustingSize )
			{
				// ------------------------------------------------------
				bool iconic = false;

				try
				{
					// FindForm is run under an asserted UI permission, which is reverted right
					// after so the assert covers only that call.
					UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
					if ( Utilities.CanAssert )
						permission.Assert( );
					Form form = this.FindForm( );
					CodeAccessPermission.RevertAssert( );

					// Any failure above leaves iconic false, so the resize still reaches the pane.
					if ( null != form && FormWindowState.Minimized == form.WindowState )
						iconic = true;
				}
				catch {}
				// ------------------------------------------------------

				// When the form is minmized and we look at the size of the pane and splitter bar 
				// elements, they all have the height and width they had before the minimize, so we
				// don't want to squash them here because when it is restored it doesn't RESIZE
				// the control, so we will end up with a bad layout.
				if ( null != this.DockManager && ! this.DockManager.InitializingComponent && ! iconic ) 
					this.SetPaneDisplaySize();
			}

			base.OnResize( e );
		}

		/// <summary>
		/// Handles the sub object's prop change event.
		/// </summary>
		/// <param name="propChange">Prop change object</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
            // We need to synchronize the visibility of the controls
            // since this can get changed when a new layout is loaded as
            // well as when you float a tab beyond the form.
            //
            if ((PropertyIds)propChange.PropId != PropertyIds.FloatingLocation)
                this.DockManager.SetControlVisibility(this, this.DockManager.IsWindowDockingAreaVisible(this));

            this.Enabled = this.DockManager.Enabled;
        }

        /// <summary>
        /// Overridden. Called to paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Layout requests raised during painting are deferred until ResumeLayout.
            this.SuspendLayout();

            base.OnPaint(pe);

            this.ResumeLayout();
        }

		/// <summary>
		/// Called when the parent's visible state changes
		/// </summary>
		/// <param name="e"></param>
		protected override void OnParentVisibleChanged( EventArgs e )
		{
			base.OnParentVisibleChanged( e );

            // We need to make sure we don't show the windows when we don't want to.
            //
            if (this.DesignMode && this.DockManager != null)
            {
                this.Visible = this.DockManager.IsWindowDockingAreaVisible(this);
                this.Enabled = DockManager.Enabled;
            }
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override void CreateHandle()
		{
			// While this flag is set, SetPaneDisplaySize ignores resizes; finally clears it even
			// if creation fails.
			this.creatingHandle = true;

			try
			{
				base.CreateHandle();
			}
			finally
			{
				this.creatingHandle = false;
			}
		}

		#endregion Protected/Internal Methods

		#endregion Methods

		#region IDockingArea Members
		int IDockingArea.PriorityLevel
		{
			get
			{
				// Areas earlier in DockAreas rank higher: index 0 gives 100, index 3 gives 97.
				// With no pane or manager the result is 100.
				int index = 100;

				if (this.DockAreaPane != null && this.DockManager != null)
					index -= this.DockManager.DockAreas.IndexOf(this.DockAreaPane);

				return index;
			}
		}
        #endregion // IDockingArea Members

        #region IDockAreaContainer Members

        void IDockAreaContainer.UpdateSize( Size newSize )
        {
            // The splitter bar is added to the size only once component initialization has
            // finished.
            this.GetPaneDisplaySize(newSize, ! this.DockManager.InitializingComponent);
        }

        DockAreaPane IDockAreaContainer.DockAreaPane
        {
            get
            {
                return this.DockAreaPane;
            }
        }

        Control IDockAreaContainer.Host
        {
            get
            {
                return this;
            }
        }

        UltraDockManager IDockAreaContainer.Manager
        {
            get
            {
                return this.Owner as UltraDockManager;
            }
        }

        #endregion

        #region GetDockResolvedForRightToLeft

        private DockStyle GetDockResolvedForRightToLeft( )
        {
            DockStyle ds = this.Dock;

            // Only Left and Right are mirrored; Top, Bottom, Fill and None are the same in both
            // directions.
            if ( RightToLeft.Yes == this.RightToLeft )
            {
                switch ( this.Dock )
                {
                    case DockStyle.Left:
                        ds = DockStyle.Right;
                        break;
                    case DockStyle.Right:
                        ds = DockStyle.Left;
                        break;
                }
            }

            return ds;
        }

        #endregion // GetDockResolvedForRightToLeft
    }
}

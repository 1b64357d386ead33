using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
    #region UnpinnedTabArea

    /// <summary>
    /// UI area for unpinned DockableControlPanes.
    /// </summary>
    #region Infragistics Source Cleanup (Region)
    [ 
        ToolboxItem(false),
        Designer("Infragistics.Win.UltraWinDock.Design.UnpinnedTabAreaControlDesigner, Infragistics4.Win.v20.1.Design, Version=20.1.20201.12, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner)) 
    ]

    public class UnpinnedTabArea : DockControlBase, IDockingArea, IUltraControlElement
    #endregion //Infragistics Source Cleanup (Region)
    {
        #region Private Var

        private UnpinnedTabAreaUIElement	controlElement;
        private TabGroupsCollection	tabGroups;
		/// <summary>
		/// Pixels added to the largest tab extent in UpdateSize, before the borders are added.
		/// </summary>
		internal const int ExtraSpace = 2;
        internal const int InterGroupSpace = 11;

        #endregion //Private Var

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="UnpinnedTabArea"/>
        /// </summary>
        public UnpinnedTabArea()
        {
            // Width and height are set only by UpdateSize. The area never takes focus and ignores
            // double-clicks.
            this.SetStyle( ControlStyles.FixedHeight, true );
            this.SetStyle( ControlStyles.FixedWidth, true );
            this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.StandardClick, true ); 
			this.SetStyle( ControlStyles.StandardDoubleClick, false ); 
            this.UpdateStyles( );
        }

        #endregion //Constructor

        #region Base Class Overrides

        #region ControlUIElement
        /// <summary>
        /// Gets the top level element associated with the control
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get 
            { 
                // Created lazily, and only after an owner is set. Until then this returns null.
                if ( null == this.controlElement && null != this.Owner )
                    this.controlElement = new UnpinnedTabAreaUIElement( this, this.Owner as UltraDockManager );

                return this.controlElement; 
            }
        }
        #endregion //ControlUIElement

        #region OnSubObjectPropChanged
        /// <summary>
        /// Called when a sub object generates a PropertyChanged notification.
        /// </summary>
        /// <param name="propChange">Details of the property change.</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            this.ControlUIElement.DirtyChildElements( true );
        } 
        #endregion //OnSubObjectPropChanged

        #endregion //Base Class Overrides

        #region Public Methods/Properties

        #region TabGroups
        internal TabGroupsCollection TabGroups
        {
            get
            {
                if ( null == this.tabGroups )
                    this.tabGroups = new TabGroupsCollection( );

                return this.tabGroups;
            }
        }
        #endregion //TabGroups

        #region IsVertical

        internal bool IsVertical
        {
            get
            {
                return DockStyle.Left == this.Dock || DockStyle.Right == this.Dock;
            }
        }
        #endregion //IsVertical

        #region Manager
        /// <summary>
        /// Indicates the associated control manager.
        /// </summary>
        [Browsable(false)]
        public UltraDockManager Manager
        {
            get { return this.Owner as UltraDockManager; }
        }
        #endregion //Manager

        #region HasControlUIElement
        /// <summary>
        /// Indicates whether the control has a ui element.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>HasControlUIElement</b> property is use to determine if a UI element wrapper
        /// for an <see cref="UnpinnedTabArea"/> has been created. The UI element is created on
        /// demand to minimize memory usage. The HasControlUIElement property allows
        /// cleanup code to determine if the wrapper exists without creating it.</p>
        /// </remarks>
		override protected internal bool HasControlUIElement
        {
            get 
            {
                // Tests the field first, so the check never creates the element.
                if ( this.controlElement != null )
                    return this.ControlUIElement != null;
                else
                    return false;
            }
        }
        #endregion //HasControlUIElement

        #region AddUnpinnedPane

        /// <summary>
        /// Moves the pane's tab out of its group's normal tab list into the unpinned manager for
        /// that group, creating one manager per group on demand.
        /// </summary>
        internal void AddUnpinnedPane( DockableControlPane pane )
        {
            // If this is a result of the pane being promoted to a group
            // we want to just take the easy way out.
			if (pane.IsPromotingToParentGroup)
				return;

			DockableGroupPane parentGroup = pane.Parent;

            UnpinnedTabManager	unpinnedArea	=	this.TabGroups.TabInfoFromPane( parentGroup );

            if ( unpinnedArea == null )
            {
                unpinnedArea = new UnpinnedTabManager( parentGroup );
                unpinnedArea.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                this.TabGroups.Add( unpinnedArea );
            }

			parentGroup.TabInfo.Tabs.Remove( pane.Tab );
            
            pane.ResetTabItemTag();

			// The handler is attached only when the tab is newly added, which keeps a repeated
			// call from subscribing twice.
			if ( !unpinnedArea.Tabs.Contains( pane.Tab ) )
			{
				unpinnedArea.Tabs.Add( pane.Tab );
				pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			unpinnedArea.SelectedTabItem = pane;

            // Make sure we scroll the first tab into view in case
            // the tab being added is larger than the scrollable area
            if (unpinnedArea.FirstVisibleTabItem != null)
                unpinnedArea.FirstDisplayedTabItem = unpinnedArea.FirstVisibleTabItem;

            unpinnedArea.Dirty( true, false, true );

            this.UpdateSize( );
        }
        #endregion //AddUnpinnedPane

        #region ProcessRemovedGroupPane

        /// <summary>
        /// Returns false when the group has no manager here. Otherwise each pane is re-added, so it
        /// is placed under the group it now belongs to.
        /// </summary>
        internal bool ProcessRemovedGroupPane( DockableGroupPane group )
        {
            UnpinnedTabManager manager = this.TabGroups.TabInfoFromPane( group );

            if ( manager == null )
                return false;

            // Remember the selected pane so it can be selected again once
            // the panes have been re-added.
            // 
            DockableControlPane selPane = null;
            if ( manager.Tabs.Count > 0 )
            {
                // The temporary link lets the selection read across all unpinned panes of the
                // group. It is cleared again right after.
                DockablePaneBase tmpPane = manager.Tabs[0] as DockablePaneBase;

                // This enables all the non-pinned panes for the group to be in the the group's
                // tab's collection when the selection changes.
                // 
                tmpPane.Parent.TemporaryUnpinnedTabInfo = manager;

                selPane = manager.SelectedTabItem as DockableControlPane;

                tmpPane.Parent.TemporaryUnpinnedTabInfo = null;
            }

			// The old manager is removed before the panes are re-added, so AddUnpinnedPane does
			// not find it and creates a fresh one.
			this.TabGroups.Remove( manager );

            DockableControlPane pane;

            foreach ( ITabItem tab in manager.Tabs )
            {
                pane = tab as DockableControlPane;
                
                // just make sure that the pane doesn't interfere with overflow
                // panels while adding the unpinned pane to the unpinnedtabarea
                //
                pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.AddUnpinnedPane( pane );
            }

            if ( null != selPane )
                this.VerifyPaneIsSelected( selPane );

            manager.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            manager.Dispose();

            return true;

        }
        #endregion //ProcessRemovedGroupPane

        #region RemoveUnpinnedPane

        /// <summary>
        /// Expects the pane's group to already have a manager in this area.
        /// </summary>
        internal void RemoveUnpinnedPane( DockableControlPane pane )
        {
            // If this is a result of the pane being promoted to a group
            // we want to just take the easy way out.
			if (pane.IsPromotingToParentGroup)
				return;

            DockableGroupPane parentGroup = pane.Parent;

            UnpinnedTabManager manager = this.TabGroups.TabInfoFromPane( parentGroup );

            manager.Tabs.Remove( pane.Tab );
            pane.ResetTabItemTag( );

            // Once the last tab leaves, its manager is removed, unsubscribed and disposed.
            if ( manager.Tabs.Count == 0 )
            {
                this.TabGroups.Remove( manager );
                manager.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                manager.Dispose( );
            }
            else
            {
                manager.Dirty( true, true, false );
            }

            pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// The tab goes back at its visible index, clamped to the current count, so index 5
			// with 3 tabs inserts at 3. A tab already present is left where it is.
			int visibleIndex = parentGroup.GetVisibleIndexOf( pane );

			if (!parentGroup.TabInfo.Tabs.Contains(pane.Tab))
				parentGroup.TabInfo.Tabs.Insert( Math.Min(visibleIndex, parentGroup.TabInfo.Tabs.Count), pane.Tab );

			this.UpdateSize( );
        }
        #endregion //RemoveUnpinnedPane

        #region UpdateSize

        /// <summary>
        /// Sizing happens in two passes. First every group is measured against the whole virtual
        /// screen to find the largest required extent. Then each group gets its own required size
        /// and that shared tab height, so all groups line up. For example, extents of 20 and 24
        /// plus ExtraSpace 2 plus borders of 1 and 1 give a thickness of 28.
        /// </summary>
        internal void UpdateSize( )
        {

            int	extent = 0;

            // With no groups the area collapses to zero thickness and is hidden.
            if ( TabGroups.Count == 0 )
            {
                if ( IsVertical )
                    Width = 0;
                else
                    Height = 0;

                this.Visible	=	false;
                return;
            }

            foreach ( UnpinnedTabManager manager in this.TabGroups )
            {
                manager.AvailableSize	= SystemInformation.VirtualScreen.Size;
                manager.TabHeight	= -1;
                extent = Math.Max( manager.GetRequiredExtent( ), extent );
            }

            foreach ( UnpinnedTabManager manager in this.TabGroups )
            {
                manager.AvailableSize	= manager.GetRequiredSize( );
                manager.TabHeight	= extent;
            }

			// add for tabHeight
			extent += UnpinnedTabArea.ExtraSpace;

			System.Windows.Forms.Border3DSide sideMask = System.Windows.Forms.Border3DSide.All;
            Infragistics.Win.UIElementBorderStyle	bs	= this.Manager.BorderStyleUnpinnedTabAreaResolved;
			Infragistics.Win.UIElementBorderWidths borderWidths	=	DrawUtility.CalculateBorderWidths( bs, sideMask, this.ControlUIElement );

			if ( IsVertical )
            {
                extent += (borderWidths.Left + borderWidths.Right);
                this.Width = extent;
            }
            else
            {
                extent += (borderWidths.Top + borderWidths.Bottom);
                this.Height = extent;
            }

			// Visibility is decided by the manager only after the new size has been applied.
			this.Visible = this.Manager.IsUnpinnedTabAreaVisible( this );

            this.ControlUIElement.DirtyChildElements();

        
        }
        #endregion //UpdateSize

        #region ContainsPane

        /// <summary>
        /// Answers at group level: it is true when any pane of the same group is unpinned here.
        /// </summary>
        internal bool ContainsPane( DockableControlPane pane )
        {
            DockableGroupPane parentGroup	=	pane.Parent;
            return this.TabGroups.TabInfoFromPane( parentGroup ) != null;
        }
        #endregion //ContainsPane

        #region VerifyPaneIsSelected

        internal void VerifyPaneIsSelected( DockableControlPane pane )
        {
            // If the pane being activated is being unpinned, then check that it's selected
            // in the unpinned tab manager otherwise the new unpinned pane will get attached
            // to the currently selected pane. So check the IsUnpinning flag as well.
            //
			// Return if the pane is null
			if (pane == null)
				return;

            // Panes that are not unpinned or unpinning are left alone.
            if ( !pane.IsUnpinned && !pane.IsUnpinning )
                return;

            UnpinnedTabManager mgr = this.TabGroups.TabInfoFromPane( pane.Parent );

            if ( null == mgr )
                return;
             	
            mgr.SelectedTabItem = pane;
        }
        #endregion //VerifyPaneIsSelected

        #endregion //Public Methods/Properties

        #region Infragistics Source Cleanup (Region)

        #region IDockingArea Members

        /// <summary>
        /// Left and right areas report 300, top and bottom 200, and any other dock 0.
        /// </summary>
        int IDockingArea.PriorityLevel
        {
            get
            {
                switch ( this.Dock )
                {
                    case DockStyle.Top:
                    case DockStyle.Bottom:
                        return 200;
                    case DockStyle.Left:
                    case DockStyle.Right:
                        return 300;
                    default:
                        return 0;
                }
            }
        }

        #endregion

        #region IUltraControlElement Members

        /// <summary>
        /// Returns the top level element used in the user interface.
        /// </summary>
        ControlUIElementBase IUltraControlElement.MainUIElement
        {
            get { return this.ControlUIElement; }
        }

        #endregion
        #endregion //Infragistics Source Cleanup (Region)
    }

    #endregion //UnpinnedTabArea

} // namespace Infragistics.Win.UltraWinDock

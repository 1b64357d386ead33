/*
 * Builds a design-time property page for an UltraDockManager: two tree views list the manager's
 * dock areas with their nested group and control panes, and selecting a node shows that pane, or
 * its hosted control, in the adjacent property grid. The constructor fills one image list with a
 * blank image, then plain and dithered copies of two icon strips. The recorded start indices let
 * GetPaneImageIndex and GetDockAreaImageIndex compute an icon by offset. Control icons come from
 * toolbox bitmaps and are cached per type. InitializeControl must run before any tree is filled,
 * since population reads the stored manager. Each PaneTreeNode subscribes to its pane, so trees
 * are unhooked before they are cleared or the page is disposed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;
using System.IO;

namespace Infragistics.Win.UltraWinDock.Design
{
	public class DockablePanesPropertyPage : Infragistics.Shared.UltraPropertyPageBase
	{
		// Indices into the image list
		//
		private enum PaneTypeImage
		{
			/// <summary>
			/// Values are offsets from PaneTypeImageStartIndex, or the dithered start, into the
			/// PaneType strip. DockableWindow, at offset 0, is also the icon for any pane that is
			/// neither a dock area nor a group.
			/// </summary>
			DockableWindow,
			HorizontalSplit,
			VerticalSplit,
			TabGroup,
			SlidingGroup,
			TaskPane,
		};

		/// <summary>
		/// Offsets of each docked location within one segment of the WindowType strip; its member
		/// count, 5, becomes WindowTypeSegmentSize.
		/// </summary>
		private enum WindowTypeImage
		{
			Left,
			Right,
			Bottom,
			Top,
			Floating,
		};

		/// <summary>
		/// Segment order within the WindowType strip, matching the multipliers in
		/// GetDockAreaImageIndex: Horizontal 0, Vertical 1, SlidingGroup 2, TabGroup 3.
		/// </summary>
		private enum WindowTypeImageSegment
		{
			Horizontal,
			Vertical,
			SlidingGroup,
			TabGroup,
			TaskPane,
			Unspecified,
		};

		/// <summary>
		/// Set by InitializeControl; the population methods and DesignerHost read it, so it must be
		/// set before they run.
		/// </summary>
		UltraDockManager manager = null;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGridMain;
		private System.Windows.Forms.ImageList imageListImages;
		private System.Windows.Forms.Splitter splitterVertical;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Splitter splitterHorizontal;
		private System.Windows.Forms.Panel panelDocked;
		private System.Windows.Forms.Panel panelUndocked;
		private System.Windows.Forms.Label labelUndocked;
		private System.Windows.Forms.TreeView treeViewUndocked;
		private System.Windows.Forms.Label labelDocked;
		private System.Windows.Forms.TreeView treeViewDockedPanes;
		private System.Windows.Forms.Panel panelFloating;
		private System.Windows.Forms.TreeView treeViewFloatingPanes;
		private System.Windows.Forms.Label labelFloating;
		private System.Windows.Forms.ToolTip toolTipPropPage;
		private System.Windows.Forms.Splitter splitter1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// First and last image-list positions of each strip, recorded by LoadResourceImages; the
		/// Dithered fields mirror these for the hatched copies.
		/// </summary>
		private int PaneTypeImageStartIndex;
		private int PaneTypeImageEndIndex;
		private int WindowTypeImageStartIndex;
		private int WindowTypeImageEndIndex;
		/// <summary>
		/// Number of icons per style segment in the WindowType strip, taken from the
		/// WindowTypeImage member count.
		/// </summary>
		private int WindowTypeSegmentSize;
		private int DitheredPaneTypeImageStartIndex;
		private int DitheredPaneTypeImageEndIndex;
		private int DitheredWindowTypeImageStartIndex;
		private int DitheredWindowTypeImageEndIndex;

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.propertyGridMain = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.imageListImages = new System.Windows.Forms.ImageList(this.components);
			this.panelMain = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelFloating = new System.Windows.Forms.Panel();
			this.treeViewFloatingPanes = new System.Windows.Forms.TreeView();
			this.labelFloating = new System.Windows.Forms.Label();
			this.panelDocked = new System.Windows.Forms.Panel();
			this.treeViewDockedPanes = new System.Windows.Forms.TreeView();
			this.labelDocked = new System.Windows.Forms.Label();
			this.splitterHorizontal = new System.Windows.Forms.Splitter();
			this.panelUndocked = new System.Windows.Forms.Panel();
			this.treeViewUndocked = new System.Windows.Forms.TreeView();
			this.labelUndocked = new System.Windows.Forms.Label();
			this.toolTipPropPage = new System.Windows.Forms.ToolTip(this.components);
			this.panelMain.SuspendLayout();
			this.panelFloating.SuspendLayout();
			this.panelDocked.SuspendLayout();
			this.panelUndocked.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitterVertical
			// 
			this.splitterVertical.Location = new System.Drawing.Point(296, 0);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(6, 296);
			this.splitterVertical.TabIndex = 1;
			this.splitterVertical.TabStop = false;
			// 
			// propertyGridMain
			// 
			this.propertyGridMain.CommandsVisibleIfAvailable = true;
			this.propertyGridMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridMain.LargeButtons = false;
			this.propertyGridMain.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridMain.Location = new System.Drawing.Point(302, 0);
			this.propertyGridMain.Name = "propertyGridMain";
			this.propertyGridMain.Size = new System.Drawing.Size(154, 296);
			this.propertyGridMain.TabIndex = 2;
			this.propertyGridMain.Text = "propertyGrid1";
			this.propertyGridMain.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridMain.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// imageListImages
			// 
			this.imageListImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListImages.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListImages.TransparentColor = System.Drawing.Color.Transparent;

			// 
			// panelMain
			// 
			this.panelMain.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.panelDocked,
                                                                                    this.splitter1,
                                                                                    this.panelFloating,
                                                                                    this.splitterHorizontal,
                                                                                    this.panelUndocked});
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(296, 296);
			this.panelMain.TabIndex = 3;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 132);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(296, 6);
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			// 
			// panelFloating
			// 
			this.panelFloating.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.treeViewFloatingPanes,
                                                                                        this.labelFloating});
			this.panelFloating.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelFloating.Location = new System.Drawing.Point(0, 138);
			this.panelFloating.Name = "panelFloating";
			this.panelFloating.Size = new System.Drawing.Size(296, 120);
			this.panelFloating.TabIndex = 6;
			// 
			// treeViewFloatingPanes
			// 
			this.treeViewFloatingPanes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewFloatingPanes.ImageList = this.imageListImages;
			this.treeViewFloatingPanes.Location = new System.Drawing.Point(0, 16);
			this.treeViewFloatingPanes.Name = "treeViewFloatingPanes";
			this.treeViewFloatingPanes.Size = new System.Drawing.Size(296, 104);
			this.treeViewFloatingPanes.TabIndex = 14;
			this.treeViewFloatingPanes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectTreeNode);
			this.treeViewFloatingPanes.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTreeNode);
			// 
			// labelFloating
			// 
			this.labelFloating.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelFloating.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelFloating.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelFloating.Name = "labelFloating";
			this.labelFloating.Size = new System.Drawing.Size(296, 16);
			this.labelFloating.TabIndex = 13;
			this.labelFloating.Text = "Floating Panes:";
			this.toolTipPropPage.SetToolTip(this.labelFloating, "Displays the floating dock area panes.");
			// 
			// panelDocked
			// 
			this.panelDocked.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.treeViewDockedPanes,
                                                                                      this.labelDocked});
			this.panelDocked.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDocked.Name = "panelDocked";
			this.panelDocked.Size = new System.Drawing.Size(296, 132);
			this.panelDocked.TabIndex = 4;
			// 
			// treeViewDockedPanes
			// 
			this.treeViewDockedPanes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewDockedPanes.ImageList = this.imageListImages;
			this.treeViewDockedPanes.Location = new System.Drawing.Point(0, 16);
			this.treeViewDockedPanes.Name = "treeViewDockedPanes";
			this.treeViewDockedPanes.Size = new System.Drawing.Size(296, 116);
			this.treeViewDockedPanes.TabIndex = 14;
			this.treeViewDockedPanes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectTreeNode);
			this.treeViewDockedPanes.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTreeNode);
			// 
			// labelDocked
			// 
			this.labelDocked.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelDocked.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelDocked.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelDocked.Name = "labelDocked";
			this.labelDocked.Size = new System.Drawing.Size(296, 16);
			this.labelDocked.TabIndex = 13;
			this.labelDocked.Text = "Docked Panes:";
			this.toolTipPropPage.SetToolTip(this.labelDocked, "Displays the docked DockAreaPanes.");
			// 
			// splitterHorizontal
			// 
			this.splitterHorizontal.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterHorizontal.Location = new System.Drawing.Point(0, 258);
			this.splitterHorizontal.Name = "splitterHorizontal";
			this.splitterHorizontal.Size = new System.Drawing.Size(296, 6);
			this.splitterHorizontal.TabIndex = 3;
			this.splitterHorizontal.TabStop = false;
			this.splitterHorizontal.Visible = false;
			// 
			// panelUndocked
			// 
			this.panelUndocked.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.treeViewUndocked,
                                                                                        this.labelUndocked});
			this.panelUndocked.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelUndocked.Location = new System.Drawing.Point(0, 264);
			this.panelUndocked.Name = "panelUndocked";
			this.panelUndocked.Size = new System.Drawing.Size(296, 32);
			this.panelUndocked.TabIndex = 5;
			this.panelUndocked.Visible = false;
			// 
			// treeViewUndocked
			// 
			this.treeViewUndocked.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewUndocked.ImageList = this.imageListImages;
			this.treeViewUndocked.Location = new System.Drawing.Point(0, 16);
			this.treeViewUndocked.Name = "treeViewUndocked";
			this.treeViewUndocked.Size = new System.Drawing.Size(296, 16);
			this.treeViewUndocked.TabIndex = 2;
			this.treeViewUndocked.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectTreeNode);
			this.treeViewUndocked.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnDragTreeNode);
			// 
			// labelUndocked
			// 
			this.labelUndocked.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelUndocked.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelUndocked.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.labelUndocked.Name = "labelUndocked";
			this.labelUndocked.Size = new System.Drawing.Size(296, 16);
			this.labelUndocked.TabIndex = 13;
			this.labelUndocked.Text = "Undocked Controls";
			this.toolTipPropPage.SetToolTip(this.labelUndocked, "Displays the controls which are not currently associated with a dockable control " +
				"pane.");

			// 
			// DockablePanesPropertyPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.propertyGridMain,
                                                                          this.splitterVertical,
                                                                          this.panelMain});
			this.Name = "DockablePanesPropertyPage";
			this.Size = new System.Drawing.Size(456, 296);
			this.panelMain.ResumeLayout(false);
			this.panelFloating.ResumeLayout(false);
			this.panelDocked.ResumeLayout(false);
			this.panelUndocked.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Unhooks every pane node first so no pane's SubObjectPropChanged event still references
		/// this page's nodes after disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UnhookNodes(this.treeViewDockedPanes.Nodes);
				UnhookNodes(this.treeViewFloatingPanes.Nodes);
				UnhookNodes(this.treeViewUndocked.Nodes);

				if (this.components != null)
				{
					this.components.Dispose();
				}

				this.imageListImages.Dispose();
			}

			base.Dispose(disposing);
		}
        
		/// <summary>
		/// Load images from the resource assembly.
		/// </summary>
		private void LoadResourceImages(bool dithered)
		{
			// Each strip's start index is the image count before it is added, so the first call,
			// coming after the blank image at 0, starts the plain PaneType strip at 1.
			if (dithered)
				this.DitheredPaneTypeImageStartIndex = this.imageListImages.Images.Count;
			else
				this.PaneTypeImageStartIndex = this.imageListImages.Images.Count;

			Image image = GetImage("PaneType.bmp");
			if (dithered)
			{
				// Draws on a copy so the loaded image is left as is. The 50 percent hatch paints
				// every other pixel in the window color, since its foreground is transparent,
				// which gives the faded look used for grayed panes.
				Bitmap dithered16x16 = new Bitmap(image);
				Graphics gr = Graphics.FromImage(dithered16x16);
				HatchBrush hatchBrush = new HatchBrush(HatchStyle.Percent50, Color.Transparent, SystemColors.Window);
				gr.FillRectangle(hatchBrush, 0, 0, image.Width, image.Height);
				gr.Dispose();
				hatchBrush.Dispose();

				// AddStrip cuts the strip into 16-pixel-wide icons, so the number added depends on
				// the bitmap width.
				this.imageListImages.Images.AddStrip(dithered16x16);
			}
			else
			{
				this.imageListImages.Images.AddStrip(image);
			}

			// The end index is the last position filled by this strip.
			if (dithered)
				this.DitheredPaneTypeImageEndIndex = this.imageListImages.Images.Count - 1;
			else				
				this.PaneTypeImageEndIndex = this.imageListImages.Images.Count - 1;

			if (dithered)
				this.DitheredWindowTypeImageStartIndex = this.imageListImages.Images.Count;
			else
				this.WindowTypeImageStartIndex = this.imageListImages.Images.Count;

			Image windowTypeImage = GetImage("WindowType.bmp");
			if (dithered)
			{
				Bitmap dithered16x16 = new Bitmap(windowTypeImage);
				Graphics gr = System.Drawing.Graphics.FromImage(dithered16x16);
				HatchBrush hatchBrush = new System.Drawing.Drawing2D.HatchBrush(HatchStyle.Percent50, Color.Transparent, SystemColors.Window);
				gr.FillRectangle(hatchBrush, 0, 0, windowTypeImage.Width, windowTypeImage.Height);
				gr.Dispose();
				hatchBrush.Dispose();
				this.imageListImages.Images.AddStrip(dithered16x16);
			}
			else
			{
				this.imageListImages.Images.AddStrip(windowTypeImage);
			}

			if (dithered)
				this.DitheredWindowTypeImageEndIndex = this.imageListImages.Images.Count - 1;
			else
				this.WindowTypeImageEndIndex = this.imageListImages.Images.Count - 1;
		}

		/// <summary>
		/// Caches the image-list index for each control Type so a toolbox bitmap is loaded and
		/// added only once. The dithered cache is kept separately because both versions of one type
		/// can appear.
		/// </summary>
		Hashtable controlImageCollection = new Hashtable(4);
		Hashtable ditheredControlImageCollection = new Hashtable(4);
        
		public DockablePanesPropertyPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();


			// Magenta replaces the designer's Transparent so magenta pixels in the resource strips
			// draw transparent. Both settings are made before any image is added, since AddStrip
			// cuts strips by the ImageSize width.
			this.imageListImages.ImageSize = new Size(16,16);
			this.imageListImages.TransparentColor = Color.Magenta;
            
			this.treeViewDockedPanes.ImageList = this.imageListImages;
			this.treeViewFloatingPanes.ImageList = this.imageListImages;
			this.treeViewUndocked.ImageList = this.imageListImages;

			// Index 0 is a blank icon, which GetControlImageIndex returns for controls without a
			// toolbox image.
			Bitmap b = new Bitmap(16,16);
			this.imageListImages.Images.Add(b);

			//Load Pane images ( do not dither )
			LoadResourceImages(false);

			//Load Pane images ( dither )
			LoadResourceImages(true);

			// With WindowTypeImage's five members, each style segment spans five icons.
			this.WindowTypeSegmentSize = Enum.GetValues(typeof(WindowTypeImage)).Length;

			this.propertyGridMain.CommandsVisibleIfAvailable = false;

			// Keeps the selected node highlighted while focus is in the property grid.
			this.treeViewDockedPanes.HideSelection = false;
			this.treeViewFloatingPanes.HideSelection = false;
			this.treeViewUndocked.HideSelection = false;

			this.InitializeLocalizedCaptions();
		}

		private void InitializeLocalizedCaptions()
		{
			// Docked Panes
			this.labelDocked.Text = SR.GetString( "PanePropPageDockedPanesText" );
			this.toolTipPropPage.SetToolTip( this.labelDocked, SR.GetString( "PanePropPageDockedPanesToolTip" ) );

			// Floating Panes
			this.labelFloating.Text = SR.GetString( "PanePropPageFloatingPanesText" );
			this.toolTipPropPage.SetToolTip( this.labelFloating, SR.GetString( "PanePropPageFloatingPanesToolTip" ) );

			// Undocked Controls
			this.labelUndocked.Text = SR.GetString( "PanePropPageUndockedPanesText" );
			this.toolTipPropPage.SetToolTip( this.labelUndocked, SR.GetString( "PanePropPageUndockedPanesTooltip" ) );
		}

		/// <summary>
		/// Reads the named bitmap from the manifest resources scoped to UltraDockManager's
		/// namespace, so the name is resolved relative to that type.
		/// </summary>
		private Image GetImage (string resourceName)
		{
			Stream stream = typeof(UltraDockManager).Module.Assembly.GetManifestResourceStream(typeof(UltraDockManager), resourceName);
			Image image = Bitmap.FromStream(stream);
			return image;
		}

		#region UltraPropertyPageBase Overrides

		/// <summary>
		/// Used by the UltraPropertyPageBase to initialize the PropertyPage with the dock manager object.
		/// </summary>
		/// <param name="baseObject">The object associated with the link.</param>
		public override void InitializeControl(object baseObject)
		{
			// Any other object type is rejected before the manager field is touched.
			if (! (baseObject is UltraDockManager) )
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_0"));

			this.manager = (UltraDockManager)baseObject;
			this.propertyGridMain.Initialize(manager);

			// The docked tree gets every area that is not floating, and the floating tree every
			// area that is not docked, each with its associated control panes.
			this.PopulateDockedNodes(true, this.treeViewDockedPanes);
			this.PopulateDockedNodes(false, this.treeViewFloatingPanes);

			this.StoreCurrentState();

			// Hooked last, after the trees reflect the new manager.
			this.HookPropertyChanged();
		}

		private void PopulateDockedNodes(bool docked, TreeView tree)
		{
			// Unhook before clearing so the discarded nodes stop listening to their panes.
			UnhookNodes(tree.Nodes);
			tree.Nodes.Clear();
            
			foreach (DockAreaPane pane in this.manager.DockAreas)
			{
				if (docked && pane.DockedState == DockedState.Floating)
					continue;
				if (!docked && pane.DockedState == DockedState.Docked)
					continue;

				this.AddPaneNode(tree.Nodes, pane, true, false);
			}
		}

		/// <summary>
		/// Lists every dock area regardless of state, without the extra control panes, and expands
		/// the whole tree.
		/// </summary>
		private void PopulateDockedNodes(TreeView tree)
		{
			UnhookNodes(tree.Nodes);
			tree.Nodes.Clear();
            
			foreach (DockAreaPane pane in this.manager.DockAreas)
			{
				this.AddPaneNode(tree.Nodes, pane, false, false);
			}

			tree.ExpandAll();
		}

		/// <summary>
		/// Only the top level is walked here; PaneTreeNode.Unhook calls back into this method for
		/// its own children, so the whole subtree is covered. Nodes of other types are skipped.
		/// </summary>
		private static void UnhookNodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (node is PaneTreeNode)
					((PaneTreeNode)node).Unhook();
			}
		}

		/// <summary>
		/// Returns the image index for the specified pane.
		/// </summary>
		/// <param name="pane"></param>
		/// <param name="dithered"></param>
		/// <returns></returns>
		private int GetPaneImageIndex(DockablePaneBase pane, bool dithered)
		{
			if (pane is DockAreaPane)
			{
				DockAreaPane area = (DockAreaPane)pane;

				// Dock areas use the WindowType strip, which encodes both location and child
				// style.
				return this.GetDockAreaImageIndex(area.DockedLocation, area.ChildPaneStyle, dithered);
			}
			else if (pane is DockableGroupPane)
			{
				ChildPaneStyle childPaneStyle = ((DockableGroupPane)pane).ChildPaneStyle;
                
				// Example: a tab group, not dithered, gets PaneTypeImageStartIndex plus 3. A style
				// not listed below keeps offset 0, the DockableWindow icon.
				int index = dithered ? this.DitheredPaneTypeImageStartIndex : this.PaneTypeImageStartIndex;

				switch (childPaneStyle)
				{
					case ChildPaneStyle.VerticalSplit:
						index += (int)DockablePanesPropertyPage.PaneTypeImage.VerticalSplit;
						break;

					case ChildPaneStyle.HorizontalSplit:
						index += (int)DockablePanesPropertyPage.PaneTypeImage.HorizontalSplit;
						break;

					case ChildPaneStyle.TabGroup:
						index += (int)DockablePanesPropertyPage.PaneTypeImage.TabGroup;
						break;

					case ChildPaneStyle.SlidingGroup:
						index += (int)DockablePanesPropertyPage.PaneTypeImage.SlidingGroup;
						break;
				}

				return index;
			}
			else
			{
				// Control panes and any other pane type fall back to the first icon of the strip.
				if (dithered)
					return this.DitheredPaneTypeImageStartIndex;
				else
					return this.PaneTypeImageStartIndex;
			}
		}

		private int GetDockAreaImageIndex(DockedLocation location, ChildPaneStyle style, bool dithered)
		{
			// Index = strip start + segment size times the style's segment + location offset.
			// Example: a TabGroup docked right, not dithered, is WindowTypeImageStartIndex + 5*3 +
			// 1, sixteen past the start. An unlisted style or location adds nothing.
			int index = dithered ? this.DitheredWindowTypeImageStartIndex : this.WindowTypeImageStartIndex;

			switch (style)
			{
				case ChildPaneStyle.VerticalSplit:
					index += this.WindowTypeSegmentSize;
					break;

				case ChildPaneStyle.HorizontalSplit:
					index += 0;
					break;

				case ChildPaneStyle.TabGroup:
					index += this.WindowTypeSegmentSize * 3;
					break;

				case ChildPaneStyle.SlidingGroup:
					index += this.WindowTypeSegmentSize * 2;
					break;
			}

			switch (location)
			{
				case DockedLocation.Floating:
					index += (int)DockablePanesPropertyPage.WindowTypeImage.Floating;
					break;

				case DockedLocation.DockedLeft:
					index += (int)DockablePanesPropertyPage.WindowTypeImage.Left;
					break;

				case DockedLocation.DockedRight:
					index += (int)DockablePanesPropertyPage.WindowTypeImage.Right;
					break;

				case DockedLocation.DockedBottom:
					index += (int)DockablePanesPropertyPage.WindowTypeImage.Bottom;
					break;

				case DockedLocation.DockedTop:
					index += (int)DockablePanesPropertyPage.WindowTypeImage.Top;
					break;
			}

			return index;
		}

		private void AddPaneNode(TreeNodeCollection nodes, DockablePaneBase pane, bool includeAllControlPanes, bool dither)
		{
			// If this is a SlidingGroup with only hidden ControlPanes, and we are inspecting
			// undocked controlPanes, then dither
			if (pane is DockableGroupPane && !((DockableGroupPane)pane).HasChildControlPane(true))
				dither = true;

			// The dither flag settled above picks between the plain and hatched copy of the icon.
			int imageIndex = this.GetPaneImageIndex(pane, dither);

			// Tag holds the pane so selecting the node shows the pane itself in the property grid.
			TreeNode node = new PaneTreeNode(pane, pane.ToString(), imageIndex);
			node.Tag = pane;

			if (dither)
			{
				node.ForeColor = SystemColors.GrayText;
			}

			if (pane is DockableGroupPane)
			{
				DockableGroupPane groupPane = (DockableGroupPane)pane;

				// this will be added as a child node further down the list
				//
				foreach (DockablePaneBase childPane in groupPane.Panes)
				{
					// Children start undithered; each recursive call dithers again only if that
					// child is a group failing the control-pane test.
					this.AddPaneNode(node.Nodes, childPane, includeAllControlPanes, false);
				}

				// add the floating/docked control panes too
				//
				if (includeAllControlPanes)
				{
					// Control panes whose DockedState differs from this area's are added grayed
					// under the area that is their floating or docked parent.
					foreach (DockableControlPane ctrlPane in manager.ControlPanes)
					{
						if (pane.DockedState == ctrlPane.DockedState)
							continue;
						if (pane.DockedState == DockedState.Floating && ctrlPane.ParentFloating == pane)
						{
							this.AddPaneNode(node.Nodes, ctrlPane, includeAllControlPanes, true);
						}
						else if (pane.DockedState == DockedState.Docked)
						{
							if (ctrlPane.ParentDocked == pane)
								this.AddPaneNode(node.Nodes, ctrlPane, includeAllControlPanes, true);
						}
					}
				}

				node.Expand();
			}
			else if (pane is DockableControlPane)
			{
				// A control pane gets one child node for its hosted control.
				this.AddControlNode(node.Nodes, (DockableControlPane)pane, dither);
			}

			// Added after its children are built, so the subtree enters the tree in one step.
			nodes.Add(node);
		}

		private void AddControlNode(TreeNodeCollection nodes, DockableControlPane pane, bool dither)
		{
			// A pane without a control gets no child node.
			if (pane.Control == null)
				return;
            
			int imageIndex = this.GetControlImageIndex(pane.Control, dither);

			TreeNode node = new PaneTreeNode(pane, pane.Control.Name, imageIndex);
			// Tag is the control, not the pane, so selecting this node edits the control;
			// OnSelectTreeNode relies on that to keep the grid enabled.
			node.Tag = pane.Control;

			if (dither)
			{
				node.ForeColor = SystemColors.GrayText;
			}

			nodes.Add(node);
		}

		private int GetControlImageIndex(Control control, bool dither)
		{
			Type ctrlType = control.GetType();

			// Each cache is checked only for its own dither mode, so one type can hold two
			// entries.
			if (!dither && this.controlImageCollection.Contains(ctrlType))
				return (int)this.controlImageCollection[ctrlType];

			if (dither && this.ditheredControlImageCollection.Contains(ctrlType))
				return (int)this.ditheredControlImageCollection[ctrlType];

			// When no image is found, the blank index 0 is returned without caching, so that type
			// is looked up again on each call.
			Image img = this.GetToolboxBitmap(ctrlType);

			// third party controls may not provide a toolbox image
			if (img == null)
				return 0; // return the blank image

			if (img is Bitmap)
				((Bitmap)img).MakeTransparent();

			// Here the hatch is drawn straight onto the fetched image rather than on a copy.
			if (dither)
			{
				Graphics gr = Graphics.FromImage(img);
				HatchBrush hatchBrush = new HatchBrush(HatchStyle.Percent50, Color.Transparent, SystemColors.Window);
				gr.FillRectangle(hatchBrush, 0, 0, img.Width, img.Height);
				hatchBrush.Dispose();
				gr.Dispose();
			}
            
			this.imageListImages.Images.Add(img);

			// The new icon is always appended, so its index is the last position.
			int imageIndex = this.imageListImages.Images.Count - 1;

			if (dither)
				this.ditheredControlImageCollection.Add(ctrlType, imageIndex);
			else
				this.controlImageCollection.Add(ctrlType, imageIndex);
            
			return imageIndex;
		}

		//parameter is a Reflection.Type to avoid allocation of Attributes[] array in the Control
		private System.Drawing.Image GetToolboxBitmap(Type type)
		{
			// Look for a ToolBoxBitmap attribute on the specified type
			object[] attrs = type.GetCustomAttributes(typeof(System.Drawing.ToolboxBitmapAttribute), true);
			// The first attribute yielding an image wins. Attributes are searched with
			// inheritance, so a base class's bitmap can be used.
			if (attrs != null && attrs.Length > 0)
			{
				foreach(System.Drawing.ToolboxBitmapAttribute attr in attrs)
				{
					Image img = attr.GetImage(type);
					if (img != null)
						return img;
				}
			}

			// Next, Try to get it based on the Namespace.Classname name
			string name = type.FullName + ".bmp";
			// Fallback: a resource named after the type's full name plus .bmp, looked up in the
			// type's own assembly.
			Stream stream = type.Assembly.GetManifestResourceStream(name);
			if (stream != null)
				return Image.FromStream(stream);

			return null;
		}

		public override void ApplyChanges()
		{
			this.Clean();
		}

		public override void CancelChanges()
		{
			base.CancelChanges();
		}

		/// <summary>
		/// Tree node bound to one pane. It listens to the pane's SubObjectPropChanged event so its
		/// text follows the pane, and it must be unhooked before it is discarded, or the pane keeps
		/// it referenced.
		/// </summary>
		class PaneTreeNode : TreeNode
		{
			private DockablePaneBase pane;

			internal PaneTreeNode(DockablePaneBase pane, string text, int imageIndex) 
				: base(text, imageIndex, imageIndex)
			{
				this.pane = pane;

				this.pane.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);
			}

			private void OnSubObjectPropChange(Infragistics.Shared.PropChangeInfo propChangeInfo)
			{
				this.Reinitialize();
			}

			internal void Unhook()
			{
				// Removing a new delegate with the same target and method detaches the one added
				// in the constructor.
				this.pane.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnSubObjectPropChange);
				UnhookNodes(this.Nodes);
			}

			internal DockablePaneBase Pane { get { return pane; } }

			/// <summary>
			/// Returns true only for a group pane whose IsVisible is false; every other path
			/// returns false.
			/// </summary>
			internal bool Dither
			{
				get
				{
					// dither hidden group panes
					if (pane is DockableGroupPane && !((DockableGroupPane)pane).IsVisible)
						return true;

					if (pane is DockableControlPane)
					{
						PaneTreeNode parentNode = this.Parent as PaneTreeNode;

						if (parentNode != null)
						{
							DockablePaneBase parentPane = parentNode.Pane;

							if (this.pane.Parent == null)
								return false;
						}
					}

					return false;
				}
			}

			/// <summary>
			/// Refreshes only the text of this node and its pane descendants, not their icons.
			/// </summary>
			protected void Reinitialize()
			{
				this.Text = pane.ToString();

				foreach (TreeNode node in this.Nodes)
				{
					if (node is PaneTreeNode)
					{
						PaneTreeNode paneNode = (PaneTreeNode)node;
						paneNode.Reinitialize();
					}
				}
			}

			internal bool IsReadOnly
			{
				get 
				{ 
					// Read-only when the manager reports the pane as inherited.
					return pane.Manager.IsInheritedPane(pane);
				}
			}
		}

		/// <summary>
		/// The manager whose PropertyChanged event is currently hooked, kept apart from manager so
		/// a later call can detach from the old one.
		/// </summary>
		Infragistics.Win.UltraWinDock.UltraDockManager hookedManager = null;

		private void HookPropertyChanged( )
		{
			// Returns early when already hooked to this manager, which prevents a double
			// subscription.
			if ( this.hookedManager == this.manager )
				return;

			if ( null != this.hookedManager )
				this.hookedManager.PropertyChanged -= this.OnManagerPropertyChanged;

			if ( null != this.manager )
				this.manager.PropertyChanged += new PropertyChangedEventHandler( this.OnManagerPropertyChanged );

			this.hookedManager = this.manager;
		}

		private void OnManagerPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
		}
		#endregion

		/// <summary>
		/// Null when the manager has no site, as outside a designer.
		/// </summary>
		private System.ComponentModel.Design.IDesignerHost DesignerHost
		{
			get
			{
				ISite site = this.manager.Site;

				if (site == null)
					return null;
				else
					return site.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;
			}
		}

		private void OnDragTreeNode(object sender, ItemDragEventArgs e)
		{
		}

		private void OnSelectTreeNode(object sender, TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			// Nodes without a Tag leave the grid showing its previous object.
			if (node == null || node.Tag == null)
				return;

			// Inherited panes are shown with the grid disabled, but a control node under such a
			// pane stays editable because its Tag is a Control.
			if (node is PaneTreeNode && ((PaneTreeNode)node).IsReadOnly && !(node.Tag is Control))
				this.propertyGridMain.Enabled = false;
			else
				this.propertyGridMain.Enabled = true;

			this.propertyGridMain.SelectedObject = node.Tag;
		}
    
		/// <summary>
		/// Store the current state of the ultradockmanager so we can determine
		/// changes
		/// </summary>
		private void StoreCurrentState()
		{
		}
	}
}

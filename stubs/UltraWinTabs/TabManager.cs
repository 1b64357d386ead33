// Stand-in for the tab framework (Infragistics.Win.UltraWinTabs): tab provider, tab manager and tab elements.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabs
{
	#region Enums

	/// <summary>Style of the tabs.</summary>
	public enum TabStyle { Default, Standard, Flat, PropertyPage, PropertyPageSelected, VisualStudio, VisualStudio2005, Office2007Ribbon, StateButtons }

	/// <summary>Side and direction of the tabs.</summary>
	public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }

	/// <summary>State of a tab.</summary>
	[Flags]
	public enum TabState { Normal = 0, Active = 1, Hot = 2, Selected = 4, Focused = 8 }

	/// <summary>How the tabs are laid out.</summary>
	public enum TabLayoutStyle { SingleRowAutoSize, SingleRowCompressed, SingleRowFixed, SingleRowJustified, SingleRowSizeToFit, SingleRowTabsPerRow }

	/// <summary>How tabs are sized.</summary>
	public enum TabSizing { Default, AutoSize, Compressed, Fixed, Justified, SizeToFit, TabsPerRow }

	/// <summary>Orientation of the tab text.</summary>
	public enum TextOrientation { Default, DefaultPlus180 }

	/// <summary>When a tab shows a close button.</summary>
	public enum TabCloseButtonVisibility { Never, Always, WhenSelected }

	/// <summary>Where close buttons are shown.</summary>
	public enum TabCloseButtonLocation { None, Tab }

	/// <summary>When scroll buttons are shown.</summary>
	public enum TabScrollButtons { Automatic }

	/// <summary>Which scroll buttons are shown.</summary>
	public enum ScrollButtonTypes { NextPrevious }

	/// <summary>Style of the scroll arrows.</summary>
	public enum ScrollArrowStyle { Default }

	/// <summary>How a row is selected with several rows.</summary>
	public enum MultiRowSelectionStyle { DefaultForStyle }

	/// <summary>Side of the tabs.</summary>
	public enum TabLocation { Top, Bottom, Left, Right }

	/// <summary>Why a tab is closed.</summary>
	public enum TabCloseReason { }

	#endregion //Enums

	#region ITabItem / ITabProvider

	/// <summary>A tab shown by a <see cref="TabManager"/>.</summary>
	public interface ITabItem
	{
		/// <summary>Text of the tab.</summary>
		string Text { get; }

		/// <summary>Whether the tab is hot tracked.</summary>
		bool HotTrack { get; }
	}

	/// <summary>Supplies the settings and tabs of a <see cref="TabManager"/>.</summary>
	public interface ITabProvider
	{
		bool AllowTabMoving { get; }
		bool AutoSelect { get; }
		int AutoSelectDelay { get; }
		System.Drawing.Text.HotkeyPrefix HotkeyPrefix { get; }
		bool HotTrack { get; }
		ImageList ImageList { get; }
		Size ImageSize { get; }
		Color ImageTransparentColor { get; }
		DefaultableInteger InterRowSpacing { get; }
		DefaultableInteger InterTabSpacing { get; }
		Size MaxAvailableTabAreaSize { get; }
		int MaxTabWidth { get; }
		int MaxVisibleTabRows { get; }
		int MinTabWidth { get; }
		MultiRowSelectionStyle MultiRowSelectionStyle { get; }
		ScaleImage ScaleImages { get; }
		ScrollArrowStyle ScrollArrowStyle { get; }
		TabScrollButtons ScrollButtons { get; }
		UIElementButtonStyle ScrollButtonStyle { get; }
		ScrollButtonTypes ScrollButtonTypes { get; }
		int ScrollTrackExtent { get; }
		bool ShowButtonSeparators { get; }
		bool ShowCloseButton { get; }
		bool ShowFocus { get; }
		bool ShowToolTips { get; }
		TabStyle Style { get; }
		UIElementButtonStyle TabButtonStyle { get; }
		TabLayoutStyle TabLayoutStyle { get; }
		TabOrientation TabOrientation { get; }
		Size TabPadding { get; }
		IList Tabs { get; }
		Size TabSize { get; }
		int TabsPerRow { get; }
		TextOrientation TextOrientation { get; }
		int VisibleTabsCount { get; }
		Font CreateMetricsFont();
		TabState GetTabItemState(ITabItem tab);
		void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		Control GetMarshallingControl();
		AccessibleObject GetTabParentAccessibleObject();
	}

	#endregion //ITabItem / ITabProvider

	#region TabManager

	/// <summary>
	/// Lays out the tabs of an <see cref="ITabProvider"/> in one row and keeps their elements.
	/// </summary>
	public abstract class TabManager
	{
		/// <summary>Parts of the tab area that have a role.</summary>
		public enum TabRole { ClientArea, ItemArea, CloseButton, SelectedTabItemCloseButton }

		private const int DEFAULT_TabExtent = 20;

		private ITabProvider provider;
		private ITabItem selectedTabItem;
		private ITabItem firstDisplayedTabItem;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChanged;
		private ITabItem hotTrackTabItem;
		private Font metricsFont;
		private UIElement tabAreaElement;

		/// <summary>Creates the manager for the provider; null means the manager itself.</summary>
		protected TabManager(ITabProvider provider)
		{
			this.provider = provider;
		}

		/// <summary>The provider of the settings and tabs.</summary>
		protected ITabProvider Provider
		{
			get { return this.provider != null ? this.provider : this as ITabProvider; }
		}

		/// <summary>The provider of the settings and tabs.</summary>
		public ITabProvider TabProvider
		{
			get { return this.Provider; }
		}

		/// <summary>Occurs when the tabs change.</summary>
		public event Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged += value; }
			remove { this.subObjectPropChanged -= value; }
		}

		/// <summary>The first tab shown when the tabs scroll.</summary>
		public ITabItem FirstDisplayedTabItem
		{
			get { return this.firstDisplayedTabItem != null ? this.firstDisplayedTabItem : this.FirstVisibleTabItem; }
			set { this.firstDisplayedTabItem = value; }
		}

		/// <summary>The size of the tab area that shows every tab in one row.</summary>
		public Size GetRequiredSize()
		{
			int length = this.SpaceBeforeTabs + this.SpaceAfterTabs;
			IList tabs = this.Provider.Tabs;

			if (tabs != null)
			{
				foreach (object item in tabs)
				{
					ITabItem tab = item as ITabItem;

					if (tab != null)
						length += TabRowUIElement.MeasureTab(tab);
				}
			}

			return this.IsVerticalTab ? new Size(this.TabExtent, length) : new Size(length, this.TabExtent);
		}

		/// <summary>The extent of the tab area across the tabs.</summary>
		public int GetRequiredExtent()
		{
			return this.TabExtent;
		}

		/// <summary>Redraws one tab.</summary>
		public void InvalidateTabItem(ITabItem tab)
		{
			UIElement element = this.tabAreaElement != null ? this.tabAreaElement.GetDescendant(typeof(TabItemUIElement), tab) : null;

			if (element != null)
				element.Invalidate();
		}

		/// <summary>Releases the listeners and the tab area element.</summary>
		public virtual void Dispose()
		{
			this.subObjectPropChanged = null;
			this.tabAreaElement = null;
		}

		/// <summary>The selected tab.</summary>
		public ITabItem SelectedTabItem
		{
			get
			{
				if (this.selectedTabItem != null && !this.Provider.Tabs.Contains(this.selectedTabItem))
					this.selectedTabItem = null;

				if (this.selectedTabItem == null)
					this.selectedTabItem = this.DefaultSelectedTabItem;

				return this.selectedTabItem;
			}
			set
			{
				if (value == this.selectedTabItem)
					return;

				this.selectedTabItem = value;
				this.Dirty(true, false, false);
			}
		}

		/// <summary>The tab under the mouse.</summary>
		public ITabItem HotTrackTabItem
		{
			get { return this.hotTrackTabItem; }
			set { this.hotTrackTabItem = value; }
		}

		/// <summary>The first tab shown.</summary>
		public ITabItem FirstVisibleTabItem
		{
			get
			{
				IList tabs = this.Provider.Tabs;

				return tabs != null && tabs.Count > 0 ? tabs[0] as ITabItem : null;
			}
		}

		/// <summary>The tab selected when no tab has been selected.</summary>
		protected virtual ITabItem DefaultSelectedTabItem
		{
			get { return this.FirstVisibleTabItem; }
		}

		/// <summary>The resolved tab style.</summary>
		public TabStyle StyleResolved
		{
			get
			{
				TabStyle style = this.Provider.Style;

				return style == TabStyle.Default ? TabStyle.Standard : style;
			}
		}

		/// <summary>The resolved orientation.</summary>
		public TabOrientation TabOrientationResolved
		{
			get
			{
				TabOrientation orientation = this.Provider.TabOrientation;

				return orientation == TabOrientation.Default ? TabOrientation.TopLeft : orientation;
			}
		}

		/// <summary>True for tabs on the left or the right.</summary>
		public bool IsVerticalTab
		{
			get
			{
				switch (this.TabOrientationResolved)
				{
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>The size of the tab area: one row of tabs across the available space.</summary>
		public Size TabAreaSize
		{
			get
			{
				Size available = this.Provider.MaxAvailableTabAreaSize;
				int extent = this.TabExtent;

				return this.IsVerticalTab ? new Size(extent, available.Height) : new Size(available.Width, extent);
			}
		}

		private int TabExtent
		{
			get
			{
				Size tabSize = this.Provider.TabSize;
				int extent = this.IsVerticalTab ? tabSize.Width : tabSize.Height;

				if (extent <= 0)
				{
					Font font = this.MetricsFont;
					extent = font != null ? font.Height + 6 : DEFAULT_TabExtent;
				}

				return extent + this.SelectTabHeightIncrease + this.TabLineHeight;
			}
		}

		private Font MetricsFont
		{
			get
			{
				if (this.metricsFont == null)
					this.metricsFont = this.Provider.CreateMetricsFont();

				return this.metricsFont;
			}
		}

		/// <summary>Marks the layout of the tab area as out of date; with remeasure, the metrics font is made again.</summary>
		public void Dirty(bool invalidate, bool tabItemsChanged, bool remeasure)
		{
			if (remeasure)
				this.metricsFont = null;

			if (this.tabAreaElement != null)
				this.tabAreaElement.DirtyChildElements(invalidate);
		}

		/// <summary>Drops the cached font.</summary>
		public void DirtyFont()
		{
			this.metricsFont = null;
		}

		/// <summary>Creates the element that shows the tab area.</summary>
		public UIElement CreateTabAreaUIElement(UIElement parent)
		{
			this.tabAreaElement = new TabGroupUIElement(parent, this);

			return this.tabAreaElement;
		}

		internal IList TabItems
		{
			get { return this.Provider.Tabs; }
		}

		internal TabState GetState(ITabItem tab)
		{
			return this.Provider.GetTabItemState(tab);
		}

		/// <summary>How text is drawn.</summary>
		protected virtual TextRenderingMode TextRenderingMode
		{
			get { return TextRenderingMode.Default; }
		}

		/// <summary>The component role of the tabs.</summary>
		protected virtual ComponentRole ComponentRole
		{
			get { return null; }
		}

		/// <summary>Where close buttons are shown.</summary>
		protected virtual TabCloseButtonLocation CloseButtonLocation
		{
			get { return TabCloseButtonLocation.None; }
		}

		/// <summary>Whether touch metrics are used.</summary>
		public virtual bool TouchMetricsEnabled
		{
			get { return false; }
		}

		/// <summary>Extra height of the selected tab.</summary>
		protected internal virtual int SelectTabHeightIncrease
		{
			get { return 0; }
		}

		/// <summary>Overlap of the selected tab over the next one.</summary>
		protected internal virtual int SelectedTabOverlapAfter
		{
			get { return 0; }
		}

		/// <summary>Overlap of the selected tab over the previous one.</summary>
		protected internal virtual int SelectedTabOverlapBefore
		{
			get { return 0; }
		}

		/// <summary>Space before the first tab.</summary>
		protected internal virtual int SpaceBeforeTabs
		{
			get { return 0; }
		}

		/// <summary>Space after the last tab.</summary>
		protected internal virtual int SpaceAfterTabs
		{
			get { return 0; }
		}

		/// <summary>Height of the line under the tabs.</summary>
		protected internal virtual int TabLineHeight
		{
			get { return 0; }
		}

		/// <summary>Whether the selected tab is drawn above the others.</summary>
		protected internal virtual bool AdjustSelectedTabItemZOrder
		{
			get { return false; }
		}

		/// <summary>When the tab shows a close button.</summary>
		protected virtual TabCloseButtonVisibility GetCloseButtonVisibility(ITabItem tab)
		{
			return TabCloseButtonVisibility.Never;
		}

		/// <summary>Whether the tab can be closed.</summary>
		protected internal virtual bool CanCloseTab(ITabItem tab)
		{
			return true;
		}

		/// <summary>Called when a close button is clicked.</summary>
		protected internal virtual void CloseButtonClick(ITabItem tab, TabCloseReason reason)
		{
		}

		/// <summary>Called when the mouse hovers over a tab.</summary>
		protected internal virtual void MouseHoverTab(UIElement element, ITabItem tab, bool isAllTextRendered)
		{
		}

		/// <summary>Called when the mouse enters a tab.</summary>
		protected internal virtual void MouseEnterTab(ITabItem tab)
		{
			this.hotTrackTabItem = tab;
		}

		/// <summary>Called when the mouse leaves a tab.</summary>
		protected internal virtual void MouseLeaveTab(ITabItem tab)
		{
			if (this.hotTrackTabItem == tab)
				this.hotTrackTabItem = null;
		}

		/// <summary>Selects a tab when it is hovered with AutoSelect.</summary>
		protected internal virtual void AutoSelectTab(ITabItem tab)
		{
			this.SelectedTabItem = tab;
		}

		/// <summary>Called when a tab is clicked; selects it.</summary>
		protected internal virtual void TabClick(ITabItem tab)
		{
			this.SelectedTabItem = tab;
		}

		/// <summary>Called when a tab is double clicked.</summary>
		protected internal virtual void DoubleClickTab(UIElement element, ITabItem tab)
		{
		}

		/// <summary>Called after the mouse is pressed on a tab; true when handled.</summary>
		protected internal virtual bool AfterMouseDownTab(UIElement element, ITabItem tab, MouseEventArgs e)
		{
			return false;
		}

		/// <summary>Returns the role of a part of the tab area.</summary>
		protected internal virtual UIRole GetRole(TabRole role)
		{
			return null;
		}

		/// <summary>Returns the role of a tab.</summary>
		protected internal virtual UIRole GetTabItemRole(ITabItem item)
		{
			return null;
		}

		/// <summary>Returns the colour map of the image of a tab.</summary>
		protected internal virtual ColorMap[] GetImageColorMapTable(ITabItem tab, object appearanceImage)
		{
			return null;
		}

		/// <summary>Returns the element of a tab.</summary>
		protected internal virtual UIElement GetTabItemUIElement(ITabItem tab, UIElement parentElement, UIElement previousElement, TabState state)
		{
			TabItemUIElement element = previousElement as TabItemUIElement;

			if (element != null && element.Tab == tab && element.TabManager == this)
				return element;

			return new TabItemUIElement(parentElement, tab, this);
		}

		/// <summary>Whether a glow is drawn on the tab.</summary>
		protected internal virtual void ShouldDrawGlow(ITabItem tab, out bool shouldDraw, out Color glowColor, out GlowOrientation glowOrientation, out int circleExtentPercentage, out int firstFalloff, out int secondFalloff, out bool drawAmbientGlow)
		{
			shouldDraw = false;
			glowColor = Color.Empty;
			glowOrientation = GlowOrientation.Top;
			circleExtentPercentage = 0;
			firstFalloff = 0;
			secondFalloff = 0;
			drawAmbientGlow = false;
		}
	}

	#endregion //TabManager

	#region Elements

	/// <summary>The tab area: a row of tab elements.</summary>
	public class TabGroupUIElement : UIElement
	{
		private TabManager tabManager;

		/// <summary>Creates the tab area of the manager.</summary>
		public TabGroupUIElement(UIElement parent, TabManager tabManager) : base(parent)
		{
			this.tabManager = tabManager;
		}

		/// <summary>The manager of the tabs.</summary>
		public TabManager TabManager
		{
			get { return this.tabManager; }
		}

		/// <summary>Lays the tabs out in one row.</summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			ArrayList old = new ArrayList(oldElements.ToArray());
			oldElements.Clear();

			TabRowUIElement row = UIElement.ExtractExistingElement(old, typeof(TabRowUIElement), true) as TabRowUIElement;

			if (row == null)
				row = new TabRowUIElement(this, this.tabManager);

			row.Rect = this.Rect;
			this.ChildElements.Add(row);
			row.DirtyChildElements(false);
		}
	}

	/// <summary>One row of tabs.</summary>
	public class TabRowUIElement : UIElement
	{
		private TabManager tabManager;

		/// <summary>Creates a row of the manager's tabs.</summary>
		public TabRowUIElement(UIElement parent, TabManager tabManager) : base(parent)
		{
			this.tabManager = tabManager;
		}

		internal static int MeasureTab(ITabItem tab)
		{
			return Math.Max(24, TextRenderer.MeasureText(tab.Text ?? string.Empty, Control.DefaultFont).Width + 8);
		}

		/// <summary>Positions the tabs side by side, each as wide as its text.</summary>
		protected override void PositionChildElements()
		{
			ArrayList old = new ArrayList(this.ChildElements.ToArray());
			this.ChildElements.Clear();

			IList tabs = this.tabManager.TabItems;

			if (tabs == null)
				return;

			bool vertical = this.tabManager.IsVerticalTab;
			Rectangle work = this.Rect;
			int offset = this.tabManager.SpaceBeforeTabs;
			UIElement previous = null;

			foreach (object item in tabs)
			{
				ITabItem tab = item as ITabItem;

				if (tab == null)
					continue;

				previous = null;

				foreach (UIElement candidate in old)
				{
					TabItemUIElement tabElement = candidate as TabItemUIElement;

					if (tabElement != null && tabElement.Tab == tab)
					{
						previous = tabElement;
						break;
					}
				}

				if (previous != null)
					old.Remove(previous);

				UIElement element = this.tabManager.GetTabItemUIElement(tab, this, previous, this.tabManager.GetState(tab));

				int length = MeasureTab(tab);

				if (vertical)
					element.Rect = new Rectangle(work.X, work.Y + offset, work.Width, length);
				else
					element.Rect = new Rectangle(work.X + offset, work.Y, length, work.Height);

				offset += length;
				this.ChildElements.Add(element);
			}
		}
	}

	/// <summary>The element of one tab.</summary>
	public class TabItemUIElement : UIElement
	{
		private ITabItem tab;
		private TabManager tabManager;

		/// <summary>Creates the element of a tab.</summary>
		public TabItemUIElement(UIElement parent, ITabItem tab, TabManager tabManager) : base(parent, tab)
		{
			this.tab = tab;
			this.tabManager = tabManager;
		}

		/// <summary>The tab shown.</summary>
		public ITabItem Tab
		{
			get { return this.tab; }
		}

		/// <summary>The tab shown.</summary>
		public ITabItem TabItem
		{
			get { return this.tab; }
			set { this.tab = value; }
		}

		/// <summary>The manager of the tab.</summary>
		public TabManager TabManager
		{
			get { return this.tabManager; }
		}

		/// <summary>The state used when drawing.</summary>
		protected virtual TabState ThemedTabItemState
		{
			get { return this.tabManager.GetState(this.tab); }
		}

		/// <summary>The role of the tab.</summary>
		public override UIRole UIRole
		{
			get { return this.tabManager.GetTabItemRole(this.tab); }
		}

		/// <summary>Fills the selected tab with the window colour and the others with the control colour.</summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			bool selected = (this.ThemedTabItemState & TabState.Selected) != 0 || this.tabManager.SelectedTabItem == this.tab;

			using (Brush brush = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
				drawParams.Graphics.FillRectangle(brush, this.Rect);

			Rectangle border = this.Rect;
			border.Width--;
			border.Height--;
			drawParams.Graphics.DrawRectangle(SystemPens.ControlDark, border);
		}

		/// <summary>Draws the text of the tab.</summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			TextRenderer.DrawText(drawParams.Graphics, this.tab.Text ?? string.Empty, Control.DefaultFont, this.Rect, SystemColors.ControlText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		/// <summary>Selects the tab.</summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (this.tabManager.AfterMouseDownTab(this, this.tab, e))
				return true;

			if (e.Button == MouseButtons.Left)
				this.tabManager.TabClick(this.tab);

			return false;
		}

		/// <summary>Passes the double click on.</summary>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			this.tabManager.DoubleClickTab(this, this.tab);
		}

		/// <summary>Tracks the tab under the mouse.</summary>
		protected internal override void OnMouseEnter()
		{
			this.tabManager.MouseEnterTab(this.tab);
		}

		/// <summary>Tracks the tab under the mouse.</summary>
		protected internal override void OnMouseLeave()
		{
			this.tabManager.MouseLeaveTab(this.tab);
		}

		/// <summary>Passes the hover on.</summary>
		protected internal override void OnMouseHover()
		{
			this.tabManager.MouseHoverTab(this, this.tab, true);
		}
	}

	/// <summary>A button in the tab area.</summary>
	public class TabItemButtonUIElement : UIElement
	{
		/// <summary>Creates the button.</summary>
		public TabItemButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	/// <summary>The close button of a tab.</summary>
	public class TabCloseButtonUIElement : TabItemButtonUIElement
	{
		/// <summary>Creates the close button.</summary>
		public TabCloseButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	/// <summary>The line under the tabs.</summary>
	public class TabLineUIElement : UIElement
	{
		/// <summary>Creates the line.</summary>
		public TabLineUIElement(UIElement parent) : base(parent)
		{
		}
	}

	#endregion //Elements

	#region Tabbed MDI

	/// <summary>Tabbed MDI manager of a form.</summary>
	public interface ITabbedMdiManager
	{
		/// <summary>Whether the manager is enabled.</summary>
		bool Enabled { get; }

		/// <summary>Text of the form's tab.</summary>
		string GetFormText(Form form);

		/// <summary>Tooltip of the form's tab.</summary>
		string GetFormToolTipText(Form form);

		/// <summary>Image of the form's tab.</summary>
		Image GetFormImage(Form form);
	}

	/// <summary>Finds the tabbed MDI manager of an MDI parent.</summary>
	public static class MdiParentManager
	{
		/// <summary>Returns the tabbed MDI manager of the form; this library has none, so null.</summary>
		public static ITabbedMdiManager GetTabbedMdiManager(Form form)
		{
			return null;
		}
	}

	#endregion //Tabbed MDI
}

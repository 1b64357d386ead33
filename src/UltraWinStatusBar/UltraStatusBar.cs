using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A bar of panels docked at the edge of a form: text, buttons, progress bars and hosted controls, with a size grip.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("ButtonClick")]
	public class UltraStatusBar : UltraControlBase, ISupportAppStyling, IUIElementImageAndTextProvider
	{
		#region Constants

		private const int DEFAULT_InterPanelSpacing = 2;
		private const int DEFAULT_Height = 23;
		private const int DEFAULT_MarqueeStep = 3;

		#endregion //Constants

		#region Private Members

		private UltraStatusBarUIElement mainElement;
		private UltraStatusPanelsCollection panels;
		private AppearancesCollection appearances;
		private ComponentRole componentRole;
		private ImageList imageList;
		private Color imageTransparentColor = Color.Transparent;
		private ResizeStyle resizeStyle = ResizeStyle.Immediate;
		private bool panelsVisible = true;
		private int interPanelSpacing = DEFAULT_InterPanelSpacing;
		private UIElementMargins padding;
		private UltraWinToolbars.UltraToolbarsManager toolbarsManager;
		private Timer timer;
		private ContextMenuStrip mdiListMenu;

		#endregion //Private Members

		#region Events

		private static readonly object EventButtonClick = new object();
		private static readonly object EventBeforeDragResize = new object();
		private static readonly object EventAfterDragResize = new object();
		private static readonly object EventBeforeAutoSizePanel = new object();
		private static readonly object EventAfterAutoSizePanel = new object();

		/// <summary>
		/// Raised when the button of a Button panel is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_E_ButtonClick")]
		[LocalizedCategory("LC_Action")]
		public event PanelEventHandler ButtonClick
		{
			add { this.Events.AddHandler(EventButtonClick, value); }
			remove { this.Events.RemoveHandler(EventButtonClick, value); }
		}

		/// <summary>
		/// Raised before the user starts dragging the splitter of an Adjustable panel; can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_E_BeforeDragResize")]
		[LocalizedCategory("LC_Behavior")]
		public event CancelablePanelEventHandler BeforeDragResize
		{
			add { this.Events.AddHandler(EventBeforeDragResize, value); }
			remove { this.Events.RemoveHandler(EventBeforeDragResize, value); }
		}

		/// <summary>
		/// Raised after the user dragged the splitter of an Adjustable panel.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_E_AfterDragResize")]
		[LocalizedCategory("LC_Behavior")]
		public event PanelEventHandler AfterDragResize
		{
			add { this.Events.AddHandler(EventAfterDragResize, value); }
			remove { this.Events.RemoveHandler(EventAfterDragResize, value); }
		}

		/// <summary>
		/// Raised before a double-click on a splitter sizes the panel to its contents; can be canceled.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_E_BeforeAutoSizePanel")]
		[LocalizedCategory("LC_Behavior")]
		public event CancelablePanelEventHandler BeforeAutoSizePanel
		{
			add { this.Events.AddHandler(EventBeforeAutoSizePanel, value); }
			remove { this.Events.RemoveHandler(EventBeforeAutoSizePanel, value); }
		}

		/// <summary>
		/// Raised after a double-click on a splitter sized the panel to its contents.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_E_AfterAutoSizePanel")]
		[LocalizedCategory("LC_Behavior")]
		public event PanelEventHandler AfterAutoSizePanel
		{
			add { this.Events.AddHandler(EventAfterAutoSizePanel, value); }
			remove { this.Events.RemoveHandler(EventAfterAutoSizePanel, value); }
		}

		#endregion //Events

		#region Constructor

		/// <summary>
		/// Creates a status bar docked at the bottom.
		/// </summary>
		public UltraStatusBar()
		{
			this.Dock = DockStyle.Bottom;
		}

		#endregion //Constructor

		#region Public Properties

		#region Panels

		/// <summary>
		/// The panels, from left to right.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_Panels")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraStatusPanelsCollection Panels
		{
			get
			{
				if (this.panels == null)
				{
					this.panels = new UltraStatusPanelsCollection(this);
					this.panels.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnPanelsChanged);
				}

				return this.panels;
			}
		}

		#endregion //Panels

		#region Appearance

		/// <summary>
		/// The appearances shared by the status bar and its panels.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
					this.appearances = new AppearancesCollection(this);

				return this.appearances;
			}
		}

		#endregion //Appearance

		#region ImageList

		/// <summary>
		/// The images an appearance may name by index or key.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_ImageList")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				if (this.imageList == value)
					return;

				this.imageList = value;
				this.DirtyElements();
			}
		}

		/// <summary>
		/// The colour drawn transparent in images.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				if (this.imageTransparentColor == value)
					return;

				this.imageTransparentColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// True when a transparent colour is set.
		/// </summary>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.imageTransparentColor != Color.Transparent;
		}

		#endregion //ImageList

		#region ViewStyle

		/// <summary>
		/// The look in use: the application style's, or Standard.
		/// </summary>
		[Browsable(false)]
		public ViewStyle ViewStyleResolved
		{
			get
			{
				return (ViewStyle)StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.ViewStyle,
					ViewStyle.Default, ViewStyle.Default, ViewStyle.Standard);
			}
		}

		#endregion //ViewStyle

		#region ResizeStyle

		/// <summary>
		/// How dragging the splitter of an Adjustable panel resizes it.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_ResizeStyle")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(ResizeStyle.Immediate)]
		public ResizeStyle ResizeStyle
		{
			get { return this.resizeStyle; }
			set
			{
				if (this.resizeStyle == value)
					return;

				this.resizeStyle = value;
				this.DirtyElements();
			}
		}

		#endregion //ResizeStyle

		#region BorderStyle

		/// <summary>
		/// The border in use.
		/// </summary>
		[Browsable(false)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object value;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStatusBar, out value))
					value = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStatusBar,
						StyleUtils.Role.StatusBar, UIElementBorderStyle.Default, UIElementBorderStyle.None);

				return (UIElementBorderStyle)value;
			}
		}

		#endregion //BorderStyle

		#region SizeGripVisible

		/// <summary>
		/// Whether the size grip is shown: the application style's choice, or shown on a sizable form when docked at the bottom.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean SizeGripVisibleResolved
		{
			get
			{
				Form form = this.FindForm();
				bool sizable = form != null && this.IsDockedBottom
					&& (form.FormBorderStyle == FormBorderStyle.Sizable || form.FormBorderStyle == FormBorderStyle.SizableToolWindow);

				return (DefaultableBoolean)StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.SizeGripVisible,
					DefaultableBoolean.Default, DefaultableBoolean.Default, sizable ? DefaultableBoolean.True : DefaultableBoolean.False);
			}
		}

		#endregion //SizeGripVisible

		#region PanelsVisible

		/// <summary>
		/// True when the panels are shown; false shows the status bar's own Text instead.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_PanelsVisible")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool PanelsVisible
		{
			get { return this.panelsVisible; }
			set
			{
				if (this.panelsVisible == value)
					return;

				this.panelsVisible = value;
				this.DirtyElements();
			}
		}

		/// <summary>
		/// True when the panels are shown.
		/// </summary>
		[Browsable(false)]
		public bool PanelsVisibleResolved
		{
			get { return this.panelsVisible; }
		}

		#endregion //PanelsVisible

		#region InterPanelSpacing

		/// <summary>
		/// The gap between panels, where the splitters of Adjustable panels are.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_InterPanelSpacing")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(DEFAULT_InterPanelSpacing)]
		public int InterPanelSpacing
		{
			get { return this.interPanelSpacing; }
			set
			{
				if (this.interPanelSpacing == value)
					return;

				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				this.interPanelSpacing = value;
				this.DirtyElements();
			}
		}

		#endregion //InterPanelSpacing

		#region Padding

		/// <summary>
		/// The space between the borders and the panels.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_Padding")]
		[LocalizedCategory("LC_Layout")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new UIElementMargins Padding
		{
			get
			{
				if (this.padding == null)
					this.padding = new UIElementMargins();

				return this.padding;
			}
		}

		#endregion //Padding

		#region ComponentRole

		/// <summary>
		/// The styling role of the status bar.
		/// </summary>
		[Browsable(false)]
		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = new UltraStatusBarRole(this);

				return this.componentRole;
			}
		}

		#endregion //ComponentRole

		#endregion //Public Properties

		#region Internal Members

		/// <summary>
		/// The toolbars manager that draws a rounded border around the form, or null.
		/// </summary>
		internal UltraWinToolbars.UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				this.toolbarsManager = value;
				this.DirtyElements();
			}
		}

		/// <summary>
		/// True when the form has a rounded border drawn by a toolbars manager.
		/// </summary>
		internal bool IsFormRounded
		{
			get { return this.toolbarsManager != null && this.ParentForm != null; }
		}

		/// <summary>
		/// The form the status bar is on, or null.
		/// </summary>
		internal Form ParentForm
		{
			get { return this.FindForm(); }
		}

		/// <summary>
		/// True when the status bar is docked at the bottom.
		/// </summary>
		internal bool IsDockedBottom
		{
			get { return this.Dock == DockStyle.Bottom; }
		}

		/// <summary>
		/// Raises the status bar's event.
		/// </summary>
		internal void FireEvent(StatusBarEventIds id, EventArgs e)
		{
			switch (id)
			{
				case StatusBarEventIds.ButtonClick:
					this.OnButtonClick((PanelEventArgs)e);
					break;
				case StatusBarEventIds.BeforeDragResize:
					this.OnBeforeDragResize((CancelablePanelEventArgs)e);
					break;
				case StatusBarEventIds.AfterDragResize:
					this.OnAfterDragResize((PanelEventArgs)e);
					break;
				case StatusBarEventIds.BeforeAutoSizePanel:
					this.OnBeforeAutoSizePanel((CancelablePanelEventArgs)e);
					break;
				case StatusBarEventIds.AfterAutoSizePanel:
					this.OnAfterAutoSizePanel((PanelEventArgs)e);
					break;
			}
		}

		/// <summary>
		/// Called when the application style changed: drops the cached values and lays out again.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			StyleUtils.DirtyCachedPropertyVals(this);
			this.DirtyElements();
		}

		/// <summary>
		/// The border given to panels of the style.
		/// </summary>
		internal UIElementBorderStyle GetPanelBorderStyle(PanelStyle style)
		{
			StyleUtils.CachedProperty prop;
			StyleUtils.Role role;
			UIElementBorderStyle resolved = UIElementBorderStyle.InsetSoft;

			switch (style)
			{
				case PanelStyle.AutoStatusText:
					prop = StyleUtils.CachedProperty.BorderPanelAutoStatusText;
					role = StyleUtils.Role.PanelAutoStatusText;
					break;
				case PanelStyle.Button:
					prop = StyleUtils.CachedProperty.BorderPanelButton;
					role = StyleUtils.Role.PanelButton;
					resolved = UIElementBorderStyle.None;
					break;
				case PanelStyle.StateButton:
					prop = StyleUtils.CachedProperty.BorderPanelStateButton;
					role = StyleUtils.Role.PanelStateButton;
					resolved = UIElementBorderStyle.None;
					break;
				case PanelStyle.CharacterPosition:
					prop = StyleUtils.CachedProperty.BorderPanelCharacterPosition;
					role = StyleUtils.Role.PanelCharacterPosition;
					break;
				case PanelStyle.CursorPosition:
					prop = StyleUtils.CachedProperty.BorderPanelCursorPosition;
					role = StyleUtils.Role.PanelCursorPosition;
					break;
				case PanelStyle.ControlContainer:
					prop = StyleUtils.CachedProperty.BorderPanelControlContainer;
					role = StyleUtils.Role.PanelControlContainer;
					break;
				case PanelStyle.Date:
					prop = StyleUtils.CachedProperty.BorderPanelDate;
					role = StyleUtils.Role.PanelDate;
					break;
				case PanelStyle.KeyState:
					prop = StyleUtils.CachedProperty.BorderPanelKeyState;
					role = StyleUtils.Role.PanelKeyState;
					break;
				case PanelStyle.Marquee:
					prop = StyleUtils.CachedProperty.BorderPanelMarquee;
					role = StyleUtils.Role.PanelMarquee;
					break;
				case PanelStyle.MdiList:
					prop = StyleUtils.CachedProperty.BorderPanelMdiList;
					role = StyleUtils.Role.PanelMdiList;
					break;
				case PanelStyle.Progress:
					prop = StyleUtils.CachedProperty.BorderPanelProgress;
					role = StyleUtils.Role.PanelProgress;
					break;
				case PanelStyle.Time:
					prop = StyleUtils.CachedProperty.BorderPanelTime;
					role = StyleUtils.Role.PanelTime;
					break;
				default:
					prop = StyleUtils.CachedProperty.BorderPanelText;
					role = StyleUtils.Role.PanelText;
					break;
			}

			object value;
			if (!StyleUtils.GetCachedPropertyVal(this, prop, out value))
				value = StyleUtils.CacheBorderStylePropertyValue(this, prop, role, UIElementBorderStyle.Default, resolved);

			return (UIElementBorderStyle)value;
		}

		/// <summary>
		/// Resolves the status bar's appearance: its own, then its role.
		/// </summary>
		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.StatusBar);
			if (role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
		}

		/// <summary>
		/// Resolves the Office 2007 look of a panel's button in its state.
		/// </summary>
		internal void ResolveOffice2007PanelButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			UltraStatusPanel panel, UIRole role, bool enabled, bool isMouseDown, bool isToggle, bool isStateButtonDown,
			bool isMouseOver, GradientStyle gradientStyle)
		{
			if (role != null)
			{
				RoleState state = RoleState.Normal;
				if (isMouseDown)
					state |= RoleState.Pressed;
				if (isMouseOver)
					state |= RoleState.HotTracked;
				if (isToggle)
					state |= isStateButtonDown ? RoleState.Checked : RoleState.Unchecked;

				role.ResolveAppearance(ref appearance, ref requestedProps, state);
			}

			if (!enabled || (!isMouseDown && !isMouseOver && !isStateButtonDown))
				return;

			Color color = isMouseDown || isStateButtonDown ? SystemColors.ControlDark : SystemColors.ControlLight;

			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.ControlLightLight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
			{
				appearance.BackColor2 = color;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
			{
				appearance.BackGradientStyle = gradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		/// <summary>
		/// The colour map that draws ImageTransparentColor transparent, or null when none is set.
		/// </summary>
		internal ColorMap[] GetTransparentColorMap(Image image)
		{
			if (this.imageTransparentColor == Color.Transparent || this.imageTransparentColor.IsEmpty)
				return null;

			ColorMap map = new ColorMap();
			map.OldColor = this.imageTransparentColor;
			map.NewColor = Color.Transparent;
			return new ColorMap[] { map };
		}

		/// <summary>
		/// Drops down the list of the form's MDI children above the rectangle; the one picked is activated.
		/// </summary>
		internal void ShowMdiList(Rectangle rect)
		{
			Form form = this.ParentForm;
			if (form == null)
				return;

			if (this.mdiListMenu == null)
				this.mdiListMenu = new ContextMenuStrip();

			this.mdiListMenu.Items.Clear();
			foreach (Form child in form.MdiChildren)
				this.mdiListMenu.Items.Add(child.Text, null, delegate { child.Activate(); });

			this.mdiListMenu.Show(this, rect.Location, ToolStripDropDownDirection.AboveRight);
		}

		#endregion //Internal Members

		#region Event Raisers

		/// <summary>
		/// Raises ButtonClick.
		/// </summary>
		protected virtual void OnButtonClick(PanelEventArgs e)
		{
			PanelEventHandler handler = (PanelEventHandler)this.Events[EventButtonClick];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises BeforeDragResize.
		/// </summary>
		protected virtual void OnBeforeDragResize(CancelablePanelEventArgs e)
		{
			CancelablePanelEventHandler handler = (CancelablePanelEventHandler)this.Events[EventBeforeDragResize];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises AfterDragResize.
		/// </summary>
		protected virtual void OnAfterDragResize(PanelEventArgs e)
		{
			PanelEventHandler handler = (PanelEventHandler)this.Events[EventAfterDragResize];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises BeforeAutoSizePanel.
		/// </summary>
		protected virtual void OnBeforeAutoSizePanel(CancelablePanelEventArgs e)
		{
			CancelablePanelEventHandler handler = (CancelablePanelEventHandler)this.Events[EventBeforeAutoSizePanel];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises AfterAutoSizePanel.
		/// </summary>
		protected virtual void OnAfterAutoSizePanel(PanelEventArgs e)
		{
			PanelEventHandler handler = (PanelEventHandler)this.Events[EventAfterAutoSizePanel];
			if (handler != null)
				handler(this, e);
		}

		#endregion //Event Raisers

		#region Base Class Overrides

		/// <summary>
		/// The main element of the status bar.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.mainElement == null)
					this.mainElement = new UltraStatusBarUIElement(this);

				return this.mainElement;
			}
		}

		/// <summary>
		/// A status bar is as tall as a line of text.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(200, DEFAULT_Height); }
		}

		/// <summary>
		/// Lays the panels out again in the new font.
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			this.DirtyElements();
			base.OnFontChanged(e);
		}

		/// <summary>
		/// Shows the new text when the panels are hidden.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			this.DirtyElements();
			base.OnTextChanged(e);
		}

		/// <summary>
		/// The size grip depends on where the bar is docked.
		/// </summary>
		protected override void OnDockChanged(EventArgs e)
		{
			this.OnAppStyleChanged();
			base.OnDockChanged(e);
		}

		/// <summary>
		/// The size grip depends on the form.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			this.OnAppStyleChanged();
			base.OnParentChanged(e);
		}

		/// <summary>
		/// Releases the panels, the appearances and the main element.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.panels != null)
				{
					this.panels.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnPanelsChanged);
					this.panels.Dispose();
				}

				if (this.appearances != null)
					this.appearances.Dispose();

				if (this.mainElement != null)
					this.mainElement.Dispose();

				if (this.timer != null)
					this.timer.Dispose();

				if (this.mdiListMenu != null)
					this.mdiListMenu.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion //Base Class Overrides

		#region Private Methods

		private void OnPanelsChanged(PropChangeInfo propChange)
		{
			this.DirtyElements();

			bool timed = false;
			foreach (UltraStatusPanel panel in this.Panels)
			{
				PanelStyle style = panel.Style;
				timed |= style == PanelStyle.Date || style == PanelStyle.Time || style == PanelStyle.KeyState
					|| style == PanelStyle.CursorPosition || style == PanelStyle.Marquee;
			}

			if (timed && this.timer == null)
			{
				this.timer = new Timer();
				this.timer.Interval = 100;
				this.timer.Tick += this.OnTimerTick;
			}

			if (this.timer != null)
				this.timer.Enabled = timed;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			foreach (UltraStatusPanel panel in this.Panels)
			{
				if (panel.Style == PanelStyle.Marquee)
					panel.MarqueeOffset += DEFAULT_MarqueeStep;
			}

			this.DirtyElements();
		}

		/// <summary>
		/// Lays the panels out again and repaints.
		/// </summary>
		internal void DirtyElements()
		{
			if (this.mainElement != null)
				this.mainElement.DirtyChildElements();

			this.Invalidate();
		}

		#endregion //Private Methods

		#region IUIElementImageAndTextProvider

		string IUIElementImageAndTextProvider.Text
		{
			get { return this.Text; }
		}

		ImageList IUIElementImageAndTextProvider.ImageList
		{
			get { return this.imageList; }
		}

		bool IUIElementImageAndTextProvider.WrapText
		{
			get { return false; }
		}

		void IUIElementImageAndTextProvider.ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance(ref appearance, ref requestedProps);
		}

		#endregion //IUIElementImageAndTextProvider
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A panel of an UltraStatusBar: shows text, a button, a progress bar or a hosted control, as its Style says.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraStatusPanel : SubObjectBase, IKeyedSubObject, IUIElementImageAndTextProvider
	{
		#region Constants

		private const int DEFAULT_Width = 100;
		private const int DEFAULT_MinWidth = 20;
		private const int AutoSizePadding = 4;

		#endregion //Constants

		#region Private Members

		private UltraStatusBar statusBar;
		private string key;
		private string text;
		private PanelStyle style = PanelStyle.Text;
		private PanelSizingMode sizingMode = PanelSizingMode.Fixed;
		private int width = DEFAULT_Width;
		private int minWidth = DEFAULT_MinWidth;
		private bool visible = true;
		private bool isChecked;
		private Control control;
		private ProgressBarInfo progressBarInfo;
		private StateKey stateKey = StateKey.CapsLock;
		private int marqueeOffset;

		#endregion //Private Members

		#region Constructors

		/// <summary>
		/// Creates a text panel.
		/// </summary>
		public UltraStatusPanel()
		{
		}

		/// <summary>
		/// Creates a text panel with the key.
		/// </summary>
		public UltraStatusPanel(string key)
		{
			this.key = key;
		}

		#endregion //Constructors

		#region Public Properties

		#region UltraStatusBar

		/// <summary>
		/// The status bar the panel belongs to, or null.
		/// </summary>
		[Browsable(false)]
		public UltraStatusBar UltraStatusBar
		{
			get { return this.statusBar; }
		}

		#endregion //UltraStatusBar

		#region Key

		/// <summary>
		/// The key of the panel in the Panels collection.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Key")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(null)]
		public string Key
		{
			get { return this.key; }
			set
			{
				if (this.key == value)
					return;

				this.key = value;
				this.NotifyPropChange(PropertyIds.Key);
			}
		}

		#endregion //Key

		#region Text

		/// <summary>
		/// The text shown by the panel.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public string Text
		{
			get { return this.text; }
			set
			{
				if (this.text == value)
					return;

				this.text = value;
				this.NotifyPropChange(PropertyIds.Text);
			}
		}

		#endregion //Text

		#region Style

		/// <summary>
		/// What the panel shows.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(PanelStyle.Text)]
		public PanelStyle Style
		{
			get { return this.style; }
			set
			{
				if (this.style == value)
					return;

				this.style = value;
				this.AttachControl();
				this.SetCustomControlVisibility(this.style == PanelStyle.ControlContainer);
				this.NotifyPropChange(PropertyIds.Style);
			}
		}

		#endregion //Style

		#region SizingMode

		/// <summary>
		/// How the width of the panel is decided.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_SizingMode")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(PanelSizingMode.Fixed)]
		public PanelSizingMode SizingMode
		{
			get { return this.sizingMode; }
			set
			{
				if (this.sizingMode == value)
					return;

				this.sizingMode = value;
				this.NotifyPropChange(PropertyIds.SizingMode);
			}
		}

		#endregion //SizingMode

		#region Width

		/// <summary>
		/// The width of a Fixed or Adjustable panel.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Width")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(DEFAULT_Width)]
		public int Width
		{
			get { return this.width; }
			set
			{
				if (this.width == value)
					return;

				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				this.width = value;
				this.NotifyPropChange(PropertyIds.Width);
			}
		}

		#endregion //Width

		#region MinWidth

		/// <summary>
		/// The smallest width of a Spring panel, and the smallest width a drag leaves to an Adjustable panel.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_MinWidth")]
		[LocalizedCategory("LC_Layout")]
		[DefaultValue(DEFAULT_MinWidth)]
		public int MinWidth
		{
			get { return this.minWidth; }
			set
			{
				if (this.minWidth == value)
					return;

				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				this.minWidth = value;
				this.NotifyPropChange(PropertyIds.MinWidth);
			}
		}

		#endregion //MinWidth

		#region AutoSizeWidth

		/// <summary>
		/// The width the panel's contents need: text, image and borders.
		/// </summary>
		[Browsable(false)]
		public int AutoSizeWidth
		{
			get
			{
				if (this.style == PanelStyle.ControlContainer && this.control != null)
					return this.control.Width + this.BorderWidth;

				if (this.style == PanelStyle.Progress)
					return this.width;

				Font font = this.statusBar != null ? this.statusBar.Font : System.Windows.Forms.Control.DefaultFont;
				int contentWidth = 0;

				string shown = this.DisplayText;
				if (!string.IsNullOrEmpty(shown))
					contentWidth += TextRenderer.MeasureText(shown, font).Width;

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requested = AppearancePropFlags.Image;
				this.ResolveAppearance(ref appearance, ref requested);
				Image image = appearance.GetImage(this.statusBar != null ? this.statusBar.ImageList : null);
				if (image != null)
					contentWidth += image.Width;

				if (this.style == PanelStyle.Button || this.style == PanelStyle.StateButton)
					contentWidth += 2 * AutoSizePadding;

				return contentWidth + AutoSizePadding + this.BorderWidth;
			}
		}

		private int BorderWidth
		{
			get
			{
				UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(this.BorderStyleResolved, Border3DSide.All);
				return widths.Left + widths.Right;
			}
		}

		#endregion //AutoSizeWidth

		#region Visible

		/// <summary>
		/// True when the panel is shown.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible == value)
					return;

				this.visible = value;
				if (!value)
					this.SetCustomControlVisibility(false);
				this.NotifyPropChange(PropertyIds.Visible);
			}
		}

		#endregion //Visible

		#region Checked

		/// <summary>
		/// True when a StateButton panel is pushed in.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Checked")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool Checked
		{
			get { return this.isChecked; }
			set
			{
				if (this.isChecked == value)
					return;

				this.isChecked = value;
				this.NotifyPropChange(PropertyIds.Checked);
			}
		}

		#endregion //Checked

		#region StateKey

		/// <summary>
		/// The key whose state a KeyState panel shows.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_StateKey")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(StateKey.CapsLock)]
		public StateKey StateKey
		{
			get { return this.stateKey; }
			set
			{
				if (this.stateKey == value)
					return;

				this.stateKey = value;
				this.NotifyPropChange(PropertyIds.StateKey);
			}
		}

		#endregion //StateKey

		#region Control

		/// <summary>
		/// The control hosted by a ControlContainer panel, or the RichTextBox whose caret a CharacterPosition panel shows.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_Control")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(null)]
		[TypeConverter(typeof(Design.PanelControlConverter))]
		public Control Control
		{
			get { return this.control; }
			set
			{
				if (this.control == value)
					return;

				if (this.control is RichTextBox)
					((RichTextBox)this.control).SelectionChanged -= this.OnSelectionChanged;

				this.control = value;
				if (value is RichTextBox)
					((RichTextBox)value).SelectionChanged += this.OnSelectionChanged;

				this.AttachControl();
				this.NotifyPropChange(PropertyIds.Control);
			}
		}

		#endregion //Control

		#region ProgressBarInfo

		/// <summary>
		/// The settings of the progress bar of a Progress panel.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusPanel_P_ProgressBarInfo")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ProgressBarInfo ProgressBarInfo
		{
			get
			{
				if (this.progressBarInfo == null)
				{
					this.progressBarInfo = new ProgressBarInfo();
					this.progressBarInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.InitProgressBarInfo();
				}

				return this.progressBarInfo;
			}
		}

		/// <summary>
		/// True when the progress settings differ from the defaults.
		/// </summary>
		protected bool ShouldSerializeProgressBarInfo()
		{
			return this.progressBarInfo != null && this.progressBarInfo.ShouldSerialize();
		}

		/// <summary>
		/// Restores the default progress settings.
		/// </summary>
		public void ResetProgressBarInfo()
		{
			if (this.progressBarInfo != null)
				this.progressBarInfo.Reset();
		}

		#endregion //ProgressBarInfo

		#endregion //Public Properties

		#region Internal Members

		#region BorderStyleResolved

		/// <summary>
		/// The border of the panel: the one the status bar gives panels of its style.
		/// </summary>
		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				if (this.statusBar == null)
					return UIElementBorderStyle.InsetSoft;

				return this.statusBar.GetPanelBorderStyle(this.style);
			}
		}

		#endregion //BorderStyleResolved

		#region InitStatusBar

		/// <summary>
		/// Attaches the panel to its status bar, or detaches it with null.
		/// </summary>
		internal void InitStatusBar(UltraStatusBar statusBar)
		{
			if (this.statusBar == statusBar)
				return;

			if (this.control != null && this.statusBar != null && this.control.Parent == this.statusBar)
				this.statusBar.Controls.Remove(this.control);

			this.statusBar = statusBar;
			this.AttachControl();
			this.InitProgressBarInfo();
		}

		private void InitProgressBarInfo()
		{
			if (this.progressBarInfo == null)
				return;

			this.progressBarInfo.ComponentRole = this.statusBar != null ? this.statusBar.ComponentRole : null;
			this.progressBarInfo.InitAppearances(this.statusBar != null ? this.statusBar.Appearances : null);
		}

		private void AttachControl()
		{
			if (this.control == null || this.statusBar == null || this.style != PanelStyle.ControlContainer)
				return;

			if (this.control.Parent != this.statusBar)
				this.statusBar.Controls.Add(this.control);

			this.control.Visible = false;
		}

		#endregion //InitStatusBar

		#region ResolveAppearance

		/// <summary>
		/// Resolves the panel's appearance from the status bar's panel role.
		/// </summary>
		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.statusBar == null)
				return;

			UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.Panel);
			if (role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
		}

		#endregion //ResolveAppearance

		#region SetCustomControlVisibility

		/// <summary>
		/// Shows or hides the hosted control of a ControlContainer panel.
		/// </summary>
		internal void SetCustomControlVisibility(bool visible)
		{
			if (this.control == null || this.control.Parent != this.statusBar)
				return;

			bool show = visible && this.visible && this.style == PanelStyle.ControlContainer;
			if (this.control.Visible != show)
				this.control.Visible = show;
		}

		#endregion //SetCustomControlVisibility

		#region DirtyText

		/// <summary>
		/// Shows the panel's text again, restarting a marquee.
		/// </summary>
		internal void DirtyText()
		{
			this.marqueeOffset = 0;
			if (this.statusBar != null)
				this.statusBar.DirtyElements();
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			this.DirtyText();
		}

		#endregion //DirtyText

		#region Content

		/// <summary>
		/// How far a Marquee panel's text has scrolled, in pixels.
		/// </summary>
		internal int MarqueeOffset
		{
			get { return this.marqueeOffset; }
			set { this.marqueeOffset = value; }
		}

		/// <summary>
		/// True when the key of a KeyState panel is on.
		/// </summary>
		internal bool IsKeyOn
		{
			get
			{
				try
				{
					return System.Windows.Forms.Control.IsKeyLocked((Keys)this.stateKey);
				}
				catch (NotSupportedException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// The text the panel shows: its date, time, key, caret or mouse position, or else its Text.
		/// </summary>
		internal string DisplayText
		{
			get
			{
				switch (this.style)
				{
					case PanelStyle.Date:
						return DateTime.Now.ToShortDateString();
					case PanelStyle.Time:
						return DateTime.Now.ToShortTimeString();
					case PanelStyle.KeyState:
						return this.stateKey.ToString();
					case PanelStyle.CharacterPosition:
						RichTextBox box = this.control as RichTextBox;
						if (box == null)
							break;

						int line = box.GetLineFromCharIndex(box.SelectionStart);
						return string.Format("{0}, {1}", line + 1, box.SelectionStart - box.GetFirstCharIndexFromLine(line) + 1);
					case PanelStyle.CursorPosition:
						Form form = this.statusBar != null ? this.statusBar.ParentForm : null;
						if (form == null)
							break;

						Point point = form.PointToClient(System.Windows.Forms.Control.MousePosition);
						return string.Format("{0}, {1}", point.X, point.Y);
				}

				return this.text;
			}
		}

		#endregion //Content

		#endregion //Internal Members

		#region Base Class Overrides

		/// <summary>
		/// Hands the change of the progress settings on.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.ProgressBarInfo, propChange);
		}

		/// <summary>
		/// Releases the progress settings.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.progressBarInfo != null)
			{
				this.progressBarInfo.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.progressBarInfo.Dispose();
			}

			base.OnDispose();
		}

		/// <summary>
		/// The key, or the text.
		/// </summary>
		public override string ToString()
		{
			return this.key != null ? this.key : (this.text != null ? this.text : string.Empty);
		}

		#endregion //Base Class Overrides

		#region IUIElementImageAndTextProvider

		string IUIElementImageAndTextProvider.Text
		{
			get { return this.DisplayText; }
		}

		ImageList IUIElementImageAndTextProvider.ImageList
		{
			get { return this.statusBar != null ? this.statusBar.ImageList : null; }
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

#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Misc.UltraWinDesktopAlert;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
	#region DesktopAlertLinkType

	/// <summary>
	/// The parts of an alert window that show text.
	/// </summary>
	public enum DesktopAlertLinkType
	{
		/// <summary>The text of the alert.</summary>
		Text = 0,
	}

	#endregion //DesktopAlertLinkType

	#region UltraDesktopAlert

	/// <summary>
	/// Shows short messages in small windows at the bottom right corner of the desktop.
	/// </summary>
	public class UltraDesktopAlert : Component, IUltraControl
	{
		#region Constants

		internal const int DEFAULT_WindowWidth = 280;
		internal const int DEFAULT_AutoCloseDelay = 5000;

		#endregion //Constants

		#region Private Members

		private DesktopAlertAppearanceManager appearanceManager;
		private DesktopAlertImageManager imageManager;
		private int autoCloseDelay = DEFAULT_AutoCloseDelay;
		private int windowWidth = DEFAULT_WindowWidth;

		#endregion //Private Members

		#region Properties

		/// <summary>
		/// Gets or sets how many milliseconds an alert window stays open; zero keeps it open until clicked.
		/// </summary>
		[DefaultValue(DEFAULT_AutoCloseDelay)]
		public int AutoCloseDelay
		{
			get { return this.autoCloseDelay; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				this.autoCloseDelay = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the alert windows.
		/// </summary>
		[DefaultValue(DEFAULT_WindowWidth)]
		public int WindowWidth
		{
			get { return this.windowWidth; }
			set
			{
				if (value <= 0)
					throw new ArgumentOutOfRangeException("value");
				this.windowWidth = value;
			}
		}

		internal DesktopAlertAppearanceManager AppearanceManager
		{
			get
			{
				if (this.appearanceManager == null)
					this.appearanceManager = new DesktopAlertAppearanceManager();
				return this.appearanceManager;
			}
		}

		internal DesktopAlertImageManager ImageManager
		{
			get
			{
				if (this.imageManager == null)
					this.imageManager = new DesktopAlertImageManager(typeof(UltraDesktopAlert));
				return this.imageManager;
			}
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Opens an alert window with the text and returns it.
		/// </summary>
		public UltraDesktopAlertWindow Show(string text)
		{
			UltraDesktopAlertWindowInfo info = new UltraDesktopAlertWindowInfo(this, text);
			UltraDesktopAlertWindow window = new UltraDesktopAlertWindow(this, info);
			window.ShowAlert();
			return window;
		}

		/// <summary>
		/// Releases the images of the alert.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.imageManager != null)
			{
				((IDisposable)this.imageManager).Dispose();
				this.imageManager = null;
			}

			base.Dispose(disposing);
		}

		#endregion //Methods
	}

	#endregion //UltraDesktopAlert

	#region UltraDesktopAlertWindowInfo

	/// <summary>
	/// What an alert window shows.
	/// </summary>
	public class UltraDesktopAlertWindowInfo
	{
		private UltraDesktopAlert desktopAlert;
		private string text;
		private DesktopAlertMetricsBase metrics;

		internal UltraDesktopAlertWindowInfo(UltraDesktopAlert desktopAlert, string text)
		{
			this.desktopAlert = desktopAlert;
			this.text = text == null ? string.Empty : text;
		}

		/// <summary>
		/// Returns the text of the alert.
		/// </summary>
		public string Text
		{
			get { return this.text; }
		}

		/// <summary>
		/// Returns the alert the window belongs to.
		/// </summary>
		public UltraDesktopAlert DesktopAlert
		{
			get { return this.desktopAlert; }
		}

		internal DesktopAlertMetricsBase Metrics
		{
			get
			{
				if (this.metrics == null)
					this.metrics = new DesktopAlertMetricsBase(this);
				return this.metrics;
			}
		}
	}

	#endregion //UltraDesktopAlertWindowInfo

	#region UltraDesktopAlertWindow

	/// <summary>
	/// The window of one alert, drawn by its main element, which holds the close button image and the text area.
	/// </summary>
	public class UltraDesktopAlertWindow : Form
	{
		#region Private Members

		private UltraDesktopAlert desktopAlert;
		private UltraDesktopAlertWindowInfo windowInfo;
		private DesktopAlertWindowUIElement mainElement;
		private Timer closeTimer;

		#endregion //Private Members

		#region Constructor

		internal UltraDesktopAlertWindow(UltraDesktopAlert desktopAlert, UltraDesktopAlertWindowInfo windowInfo)
		{
			this.desktopAlert = desktopAlert;
			this.windowInfo = windowInfo;

			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw, true);

			this.ClientSize = this.windowInfo.Metrics.GetWindowSize();
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the alert the window belongs to.
		/// </summary>
		public UltraDesktopAlert DesktopAlert
		{
			get { return this.desktopAlert; }
		}

		/// <summary>
		/// Returns what the window shows.
		/// </summary>
		public UltraDesktopAlertWindowInfo WindowInfo
		{
			get { return this.windowInfo; }
		}

		/// <summary>
		/// Returns the main element of the window, sized to its client area.
		/// </summary>
		public DesktopAlertWindowUIElement MainUIElement
		{
			get
			{
				if (this.mainElement == null)
					this.mainElement = new DesktopAlertWindowUIElement(this);

				this.mainElement.Rect = this.ClientRectangle;
				return this.mainElement;
			}
		}

		/// <summary>
		/// The window does not take the focus when it opens.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		#endregion //Properties

		#region Methods

		internal void ShowAlert()
		{
			Rectangle workArea = Screen.PrimaryScreen.WorkingArea;
			this.Location = new Point(workArea.Right - this.Width, workArea.Bottom - this.Height);

			if (this.desktopAlert.AutoCloseDelay > 0)
			{
				this.closeTimer = new Timer();
				this.closeTimer.Interval = this.desktopAlert.AutoCloseDelay;
				this.closeTimer.Tick += new EventHandler(this.OnCloseTimerTick);
				this.closeTimer.Start();
			}

			this.Show();
		}

		private void OnCloseTimerTick(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Paints the window through its main element.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.MainUIElement.Draw(e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Disabled);
			base.OnPaint(e);
		}

		/// <summary>
		/// A click closes the window.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			this.Close();
		}

		/// <summary>
		/// Lays the main element out again for the new size.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if (this.mainElement != null)
				this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Stops the close timer and releases the elements.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.closeTimer != null)
				{
					this.closeTimer.Dispose();
					this.closeTimer = null;
				}

				if (this.mainElement != null)
				{
					this.mainElement.Dispose();
					this.mainElement = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion //Methods
	}

	#endregion //UltraDesktopAlertWindow

	#region DesktopAlertUIElementBase

	/// <summary>
	/// Base of the elements within an alert window.
	/// </summary>
	public abstract class DesktopAlertUIElementBase : UIElement
	{
		/// <summary>
		/// Creates the element within the parent element.
		/// </summary>
		protected DesktopAlertUIElementBase(UIElement parentElement)
			: base(parentElement)
		{
		}

		/// <summary>
		/// Returns the window the element is drawn in.
		/// </summary>
		public UltraDesktopAlertWindow DesktopAlertControl
		{
			get { return this.Control as UltraDesktopAlertWindow; }
		}

		/// <summary>
		/// Returns the alert the element's window belongs to.
		/// </summary>
		public UltraDesktopAlert DesktopAlert
		{
			get
			{
				UltraDesktopAlertWindow window = this.DesktopAlertControl;
				return window == null ? null : window.DesktopAlert;
			}
		}

		internal UltraDesktopAlertWindowInfo WindowInfo
		{
			get
			{
				UltraDesktopAlertWindow window = this.DesktopAlertControl;
				return window == null ? null : window.WindowInfo;
			}
		}
	}

	#endregion //DesktopAlertUIElementBase

	#region DesktopAlertWindowUIElement

	/// <summary>
	/// The main element of an alert window: the close button image at the top right and the text area below it.
	/// </summary>
	public class DesktopAlertWindowUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Creates the main element of the window.
		/// </summary>
		public DesktopAlertWindowUIElement(UltraDesktopAlertWindow window)
			: base(window, window.DesktopAlert)
		{
		}

		/// <summary>
		/// The window has a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>
		/// Places the close button image and the text area.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			UltraDesktopAlertWindow window = this.Control as UltraDesktopAlertWindow;
			Rectangle workRect = this.RectInsideBorders;
			int captionHeight = DesktopAlertMetricsBase.CaptionHeight;

			Image closeImage = window.DesktopAlert.ImageManager.GetBitmap(ImageName.CloseButton);
			ImageUIElement closeElement = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;
			if (closeElement == null)
				closeElement = new ImageUIElement(this, closeImage);
			else
				closeElement.Image = closeImage;

			closeElement.Rect = new Rectangle(workRect.Right - captionHeight, workRect.Y, captionHeight, captionHeight);
			this.ChildElements.Add(closeElement);

			TextAreaUIElement textArea = UIElement.ExtractExistingElement(oldElements, typeof(TextAreaUIElement), true) as TextAreaUIElement;
			if (textArea == null)
				textArea = new TextAreaUIElement(this);

			Rectangle textAreaRect = workRect;
			textAreaRect.Y += captionHeight;
			textAreaRect.Height = Math.Max(0, textAreaRect.Height - captionHeight);
			textArea.Rect = textAreaRect;
			this.ChildElements.Add(textArea);
		}

		/// <summary>
		/// The window is drawn in the info tip colours.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.Info;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
	}

	#endregion //DesktopAlertWindowUIElement

	#region LinkUIElement

	/// <summary>
	/// Shows one text part of an alert window.
	/// </summary>
	public class LinkUIElement : DesktopAlertUIElementBase
	{
		private DesktopAlertLinkType linkType;

		/// <summary>
		/// Creates the element for the text part.
		/// </summary>
		public LinkUIElement(UIElement parentElement, DesktopAlertLinkType linkType)
			: base(parentElement)
		{
			this.Initialize(linkType);
		}

		/// <summary>
		/// Sets the text part the element shows.
		/// </summary>
		public void Initialize(DesktopAlertLinkType linkType)
		{
			this.linkType = linkType;
		}

		/// <summary>
		/// Returns the text part the element shows.
		/// </summary>
		public DesktopAlertLinkType LinkType
		{
			get { return this.linkType; }
		}

		/// <summary>
		/// Returns the text the element shows.
		/// </summary>
		public string Text
		{
			get
			{
				UltraDesktopAlertWindowInfo info = this.WindowInfo;
				return info == null ? string.Empty : info.Text;
			}
		}

		/// <summary>
		/// Resolves the appearance of the text part.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraDesktopAlert desktopAlert = this.DesktopAlert;
			if (desktopAlert != null)
				desktopAlert.AppearanceManager.ResolveFormattedTextAppearance(this.linkType, ref appearance, ref requestedProps, FormattedTextUIState.Normal);
		}

		/// <summary>
		/// Draws the text, wrapped within the element.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Control control = this.Control;
			if (control == null)
				return;

			Font font = drawParams.AppearanceData.CreateFont(control.Font);
			try
			{
				TextRenderer.DrawText(drawParams.Graphics, this.Text, font != null ? font : control.Font, this.Rect,
					drawParams.AppearanceData.GetForeColor(true), TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
			}
			finally
			{
				if (font != null)
					font.Dispose();
			}
		}
	}

	#endregion //LinkUIElement
}

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	#region ImageName

	/// <summary>
	/// The images of the alert; the values index the image manager's slots, so they run from zero without gaps.
	/// </summary>
	internal enum ImageName
	{
		ViewMoreButton = 0,
		AlertButton,
		WallpaperButton,
		AutoHideDown,
		AutoHideFlat,
		AutoHideRight,
		CloseButton,
	}

	#endregion //ImageName

	#region DesktopAlertMetricsBase

	/// <summary>
	/// Measures the parts of an alert window.
	/// </summary>
	internal class DesktopAlertMetricsBase
	{
		internal const int CaptionHeight = 18;
		internal const int TextMargin = 6;

		private UltraDesktopAlertWindowInfo info;

		internal DesktopAlertMetricsBase(UltraDesktopAlertWindowInfo info)
		{
			this.info = info;
		}

		/// <summary>
		/// Returns the size of the text area, margins included, and the margins around the text.
		/// </summary>
		internal Size GetTextAreaSize(out Margins margins)
		{
			margins = new Margins(TextMargin, TextMargin, TextMargin, TextMargin);

			int textWidth = Math.Max(1, this.info.DesktopAlert.WindowWidth - 2 - margins.Width);
			Size textSize = TextRenderer.MeasureText(this.info.Text, Control.DefaultFont, new Size(textWidth, int.MaxValue),
				TextFormatFlags.WordBreak);

			return new Size(textWidth + margins.Width, textSize.Height + margins.Height);
		}

		/// <summary>
		/// Returns the size of the window's client area: the caption, the text area and the border.
		/// </summary>
		internal Size GetWindowSize()
		{
			Margins margins;
			Size textAreaSize = this.GetTextAreaSize(out margins);
			return new Size(this.info.DesktopAlert.WindowWidth, CaptionHeight + textAreaSize.Height + 2);
		}
	}

	#endregion //DesktopAlertMetricsBase

	#region DesktopAlertUtilities

	/// <summary>
	/// Helpers of the alert.
	/// </summary>
	internal static class DesktopAlertUtilities
	{
		/// <summary>
		/// Takes the margins off the sides of the rectangle.
		/// </summary>
		internal static void DeflateRect(ref Rectangle rect, Margins margins)
		{
			if (margins != null)
				rect = margins.Deflate(rect);
		}
	}

	#endregion //DesktopAlertUtilities

	#region DesktopAlertAppearanceManager

	/// <summary>
	/// Resolves the appearances of the alert.
	/// </summary>
	internal class DesktopAlertAppearanceManager
	{
		/// <summary>
		/// Resolves the requested properties of the text part to the defaults.
		/// </summary>
		internal void ResolveFormattedTextAppearance(DesktopAlertLinkType linkType, ref AppearanceData appData,
			ref AppearancePropFlags requestedProps, FormattedTextUIState state)
		{
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appData.ForeColor = SystemColors.InfoText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	}

	#endregion //DesktopAlertAppearanceManager
}

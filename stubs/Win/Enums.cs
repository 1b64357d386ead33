// Stand-in for the common enums of the Win framework (Infragistics.Win).
using System;

namespace Infragistics.Win
{
	/// <summary>
	/// A boolean that can also be left to its default.
	/// </summary>
	public enum DefaultableBoolean
	{
		/// <summary>Resolved from the owner or the default.</summary>
		Default = 0,
		/// <summary>True.</summary>
		True = 1,
		/// <summary>False.</summary>
		False = 2,
	}

	/// <summary>
	/// The border style of an element.
	/// </summary>
	public enum UIElementBorderStyle
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>No border.</summary>
		None,
		/// <summary>Dotted line.</summary>
		Dotted,
		/// <summary>Dashed line.</summary>
		Dashed,
		/// <summary>Solid line.</summary>
		Solid,
		/// <summary>Inset 3D border.</summary>
		Inset,
		/// <summary>Raised 3D border.</summary>
		Raised,
		/// <summary>Soft inset border.</summary>
		InsetSoft,
		/// <summary>Soft raised border.</summary>
		RaisedSoft,
		/// <summary>Etched border.</summary>
		Etched,
		/// <summary>Outset border.</summary>
		Outset,
		/// <summary>Solid line with rounder corners.</summary>
		Rounded4,
		/// <summary>Thick solid line with rounder corners.</summary>
		Rounded4Thick,
	}

	/// <summary>
	/// The look of a button element.
	/// </summary>
	public enum UIElementButtonStyle
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>Flat.</summary>
		Flat,
		/// <summary>Flat without borders.</summary>
		FlatBorderless,
		/// <summary>Pop-up.</summary>
		Popup,
		/// <summary>Pop-up without borders.</summary>
		PopupBorderless,
		/// <summary>Soft pop-up.</summary>
		PopupSoft,
		/// <summary>Soft pop-up without borders.</summary>
		PopupSoftBorderless,
		/// <summary>3D button.</summary>
		Button3D,
		/// <summary>Old style 3D button.</summary>
		Button3DOldStyle,
		/// <summary>Button without borders.</summary>
		Borderless,
		/// <summary>Standard button.</summary>
		Standard,
		/// <summary>Button of a toolbar.</summary>
		Office2003ToolbarButton,
		/// <summary>Button of a ribbon.</summary>
		Office2007RibbonButton,
		/// <summary>Button of a scroll bar.</summary>
		Office2007ScrollbarButton,
		/// <summary>Tool window button.</summary>
		VisualStudio2005Button,
	}

	/// <summary>
	/// The kind of a button element.
	/// </summary>
	public enum UIElementButtonType
	{
		/// <summary>A push button.</summary>
		Normal = 0,
		/// <summary>A button that toggles.</summary>
		Toggle,
	}

	/// <summary>
	/// The state of a button element.
	/// </summary>
	public enum UIElementButtonState
	{
		/// <summary>Normal.</summary>
		Normal = 0,
		/// <summary>Mouse over.</summary>
		Hot,
		/// <summary>Pressed.</summary>
		Pressed,
		/// <summary>Active.</summary>
		Active,
		/// <summary>Highlighted.</summary>
		Highlighted,
		/// <summary>Selected.</summary>
		Selected,
		/// <summary>Checked.</summary>
		StateButtonDown,
	}

	/// <summary>
	/// Horizontal alignment.
	/// </summary>
	public enum HAlign
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>Left.</summary>
		Left,
		/// <summary>Center.</summary>
		Center,
		/// <summary>Right.</summary>
		Right,
	}

	/// <summary>
	/// Vertical alignment.
	/// </summary>
	public enum VAlign
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>Top.</summary>
		Top,
		/// <summary>Middle.</summary>
		Middle,
		/// <summary>Bottom.</summary>
		Bottom,
	}

	/// <summary>
	/// The direction of a background gradient.
	/// </summary>
	public enum GradientStyle
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>No gradient.</summary>
		None,
		/// <summary>Top to bottom.</summary>
		Vertical,
		/// <summary>Left to right.</summary>
		Horizontal,
		/// <summary>Along the forward diagonal.</summary>
		ForwardDiagonal,
		/// <summary>Along the backward diagonal.</summary>
		BackwardDiagonal,
		/// <summary>Glass look with a bright top.</summary>
		GlassTop20,
		/// <summary>Glass look with a brighter bottom.</summary>
		GlassBottom20Bright,
	}

	/// <summary>
	/// When an image is scaled to fit.
	/// </summary>
	public enum ScaleImage
	{
		/// <summary>Only when it does not fit.</summary>
		OnlyWhenNeeded = 0,
		/// <summary>Never.</summary>
		Never,
		/// <summary>Always.</summary>
		Always,
	}

	/// <summary>
	/// Transparency of a drawn part.
	/// </summary>
	public enum Alpha
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>Opaque.</summary>
		Opaque,
		/// <summary>Transparent.</summary>
		Transparent,
	}

	/// <summary>
	/// How alpha blending is done.
	/// </summary>
	public enum AlphaBlendMode
	{
		/// <summary>Optimized.</summary>
		Optimized = 0,
		/// <summary>Disabled.</summary>
		Disabled,
	}

	/// <summary>
	/// How a background image is drawn.
	/// </summary>
	public enum ImageBackgroundStyle
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>Centered.</summary>
		Centered,
		/// <summary>Stretched.</summary>
		Stretched,
		/// <summary>Tiled.</summary>
		Tiled,
	}

	/// <summary>
	/// The look of menus.
	/// </summary>
	public enum MenuStyle
	{
		/// <summary>Standard.</summary>
		Standard = 0,
		/// <summary>Office 2000 look.</summary>
		Office2000,
		/// <summary>Office XP look.</summary>
		OfficeXP,
		/// <summary>Office 2003 look.</summary>
		Office2003,
		/// <summary>Visual Studio 2005 look.</summary>
		VisualStudio2005,
		/// <summary>Office 2007 look.</summary>
		Office2007,
		/// <summary>System look.</summary>
		System,
		/// <summary>Windows XP look.</summary>
		WindowsXP,
		/// <summary>Windows Vista toolbar look.</summary>
		WindowsVistaToolbar,
		/// <summary>Visual Studio 2008 look.</summary>
		VisualStudio2008,
		/// <summary>Scenic ribbon look.</summary>
		ScenicRibbon,
		/// <summary>Office 2010 look.</summary>
		Office2010,
		/// <summary>Office 2013 look.</summary>
		Office2013,
		/// <summary>Standard menu look.</summary>
		StandardMenu,
		/// <summary>Drawn by the application.</summary>
		Custom,
	}

	/// <summary>
	/// The format of saved settings.
	/// </summary>
	public enum SaveSettingsFormat
	{
		/// <summary>Binary.</summary>
		Binary = 0,
		/// <summary>Xml.</summary>
		Xml,
	}
}

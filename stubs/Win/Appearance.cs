// Stand-in for the Win framework's appearance model: AppearanceData, AppearancePropFlags, FontData, Appearance,
// AppearanceBase, AppearancesCollection and AppearanceHolder.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region AppearancePropFlags

	/// <summary>
	/// One bit per appearance property.
	/// </summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		/// <summary>Background colour.</summary>
		BackColor = 0x1,
		/// <summary>Second background colour of a gradient.</summary>
		BackColor2 = 0x2,
		/// <summary>Style of the background gradient.</summary>
		BackGradientStyle = 0x4,
		/// <summary>Area the background gradient spans.</summary>
		BackGradientAlignment = 0x8,
		/// <summary>Border colour.</summary>
		BorderColor = 0x10,
		/// <summary>Base colour of 3D borders.</summary>
		BorderColor3DBase = 0x20,
		/// <summary>Foreground colour.</summary>
		ForeColor = 0x40,
		/// <summary>Image.</summary>
		Image = 0x80,
		/// <summary>Horizontal alignment of the image.</summary>
		ImageHAlign = 0x100,
		/// <summary>Vertical alignment of the image.</summary>
		ImageVAlign = 0x200,
		/// <summary>Background image.</summary>
		ImageBackground = 0x400,
		/// <summary>Style of the background image.</summary>
		ImageBackgroundStyle = 0x800,
		/// <summary>Horizontal alignment of the text.</summary>
		TextHAlign = 0x1000,
		/// <summary>Vertical alignment of the text.</summary>
		TextVAlign = 0x2000,
		/// <summary>Transparency of themed parts.</summary>
		ThemedElementAlpha = 0x4000,
		/// <summary>Bold font.</summary>
		FontBold = 0x8000,
		/// <summary>Italic font.</summary>
		FontItalic = 0x10000,
		/// <summary>Underlined font.</summary>
		FontUnderline = 0x20000,
		/// <summary>Struck-out font.</summary>
		FontStrikeout = 0x40000,
		/// <summary>Font name.</summary>
		FontName = 0x80000,
		/// <summary>Font size.</summary>
		FontSize = 0x100000,
		/// <summary>Every font property.</summary>
		FontData = FontBold | FontItalic | FontUnderline | FontStrikeout | FontName | FontSize,
		/// <summary>Every property used when rendering.</summary>
		AllRender = BackColor | BackColor2 | BackGradientStyle | BackGradientAlignment | BorderColor | BorderColor3DBase
			| ForeColor | Image | ImageHAlign | ImageVAlign | ImageBackground | ImageBackgroundStyle | TextHAlign | TextVAlign
			| ThemedElementAlpha | FontData,
	}

	#endregion //AppearancePropFlags

	#region AppearancePropIds

	/// <summary>
	/// Property ids of an appearance, used in change notifications.
	/// </summary>
	public enum AppearancePropIds
	{
		/// <summary>The appearance itself.</summary>
		Appearance = 0,
		/// <summary>BackColor.</summary>
		BackColor,
		/// <summary>BorderColor.</summary>
		BorderColor,
		/// <summary>ForeColor.</summary>
		ForeColor,
		/// <summary>Image.</summary>
		Image,
		/// <summary>ImageBackground.</summary>
		ImageBackground,
		/// <summary>ImageBackgroundStyle.</summary>
		ImageBackgroundStyle,
		/// <summary>ImageHAlign.</summary>
		ImageHAlign,
		/// <summary>ImageVAlign.</summary>
		ImageVAlign,
		/// <summary>TextHAlign.</summary>
		TextHAlign,
		/// <summary>TextVAlign.</summary>
		TextVAlign,
		/// <summary>ThemedElementAlpha.</summary>
		ThemedElementAlpha,
		/// <summary>FontData.</summary>
		FontData,
	}

	#endregion //AppearancePropIds

	#region FontData

	/// <summary>
	/// The font settings of an appearance; unset parts are taken from a base font.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FontData
	{
		private string name;
		private float sizeInPoints;
		private DefaultableBoolean bold;
		private DefaultableBoolean italic;
		private DefaultableBoolean underline;
		private DefaultableBoolean strikeout;

		/// <summary>Font name, or null.</summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>Size in points, or 0.</summary>
		public float SizeInPoints
		{
			get { return this.sizeInPoints; }
			set { this.sizeInPoints = value; }
		}

		/// <summary>Bold.</summary>
		public DefaultableBoolean Bold
		{
			get { return this.bold; }
			set { this.bold = value; }
		}

		/// <summary>True when any part is set.</summary>
		public bool ShouldSerialize()
		{
			return this.name != null || this.sizeInPoints != 0f || this.bold != DefaultableBoolean.Default
				|| this.italic != DefaultableBoolean.Default || this.underline != DefaultableBoolean.Default
				|| this.strikeout != DefaultableBoolean.Default;
		}

		/// <summary>Returns the settings of the font.</summary>
		public static FontData FromFont(Font font)
		{
			FontData data = new FontData();
			if (font != null)
				data.MergeFont(font, true);
			return data;
		}

		/// <summary>Takes the parts of the font; when overwrite is false only unset parts are taken.</summary>
		public void MergeFont(Font font, bool overwrite)
		{
			if (font == null)
				return;

			if (overwrite || this.name == null)
				this.name = font.Name;
			if (overwrite || this.sizeInPoints == 0f)
				this.sizeInPoints = font.SizeInPoints;
			if (overwrite || this.bold == DefaultableBoolean.Default)
				this.bold = font.Bold ? DefaultableBoolean.True : DefaultableBoolean.False;
			if (overwrite || this.italic == DefaultableBoolean.Default)
				this.italic = font.Italic ? DefaultableBoolean.True : DefaultableBoolean.False;
			if (overwrite || this.underline == DefaultableBoolean.Default)
				this.underline = font.Underline ? DefaultableBoolean.True : DefaultableBoolean.False;
			if (overwrite || this.strikeout == DefaultableBoolean.Default)
				this.strikeout = font.Strikeout ? DefaultableBoolean.True : DefaultableBoolean.False;
		}

		/// <summary>Takes the set parts of the other font data that are unset here.</summary>
		public void MergeFontData(FontData source)
		{
			if (source == null)
				return;

			if (this.name == null)
				this.name = source.name;
			if (this.sizeInPoints == 0f)
				this.sizeInPoints = source.sizeInPoints;
			if (this.bold == DefaultableBoolean.Default)
				this.bold = source.bold;
			if (this.italic == DefaultableBoolean.Default)
				this.italic = source.italic;
			if (this.underline == DefaultableBoolean.Default)
				this.underline = source.underline;
			if (this.strikeout == DefaultableBoolean.Default)
				this.strikeout = source.strikeout;
		}

		/// <summary>True when both describe the same font.</summary>
		public bool IsSameFont(FontData other)
		{
			return other != null && this.name == other.name && this.sizeInPoints == other.sizeInPoints && this.bold == other.bold
				&& this.italic == other.italic && this.underline == other.underline && this.strikeout == other.strikeout;
		}

		/// <summary>True when this describes the font.</summary>
		public bool IsSameAs(Font font)
		{
			return font != null && this.IsSameFont(FromFont(font));
		}

		/// <summary>Makes a font from the set parts, the others taken from the base font.</summary>
		public Font CreateFont(Font baseFont)
		{
			if (baseFont == null)
				baseFont = Control.DefaultFont;

			if (!this.ShouldSerialize())
				return null;

			FontStyle style = baseFont.Style;
			style = Apply(style, FontStyle.Bold, this.bold);
			style = Apply(style, FontStyle.Italic, this.italic);
			style = Apply(style, FontStyle.Underline, this.underline);
			style = Apply(style, FontStyle.Strikeout, this.strikeout);

			string fontName = this.name != null ? this.name : baseFont.Name;
			float size = this.sizeInPoints > 0f ? this.sizeInPoints : baseFont.SizeInPoints;

			return new Font(fontName, size, style, GraphicsUnit.Point);
		}

		private static FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean value)
		{
			if (value == DefaultableBoolean.True)
				return style | flag;
			if (value == DefaultableBoolean.False)
				return style & ~flag;
			return style;
		}
	}

	#endregion //FontData

	#region AppearanceData

	/// <summary>
	/// The resolved appearance of an element: a value per property and the set of properties that were set.
	/// </summary>
	[Serializable]
	public partial struct AppearanceData
	{
		private AppearancePropFlags setProps;
		private Color backColor;
		private Color backColor2;
		private GradientStyle backGradientStyle;
		private GradientAlignment backGradientAlignment;
		private Color borderColor;
		private Color borderColor3DBase;
		private Color foreColor;
		private object image;
		private Image imageBackground;
		private ImageBackgroundStyle imageBackgroundStyle;
		private HAlign imageHAlign;
		private VAlign imageVAlign;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private Alpha themedElementAlpha;
		private FontData fontData;

		/// <summary>True when every property in the flags has been set.</summary>
		public bool HasPropertyBeenSet(AppearancePropFlags props)
		{
			return (this.setProps & props) == props;
		}

		/// <summary>The properties that have been set.</summary>
		public AppearancePropFlags SetProperties
		{
			get { return this.setProps; }
		}

		/// <summary>Background colour.</summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.setProps |= AppearancePropFlags.BackColor; }
		}

		/// <summary>Second background colour of a gradient.</summary>
		public Color BackColor2
		{
			get { return this.backColor2; }
			set { this.backColor2 = value; this.setProps |= AppearancePropFlags.BackColor2; }
		}

		/// <summary>Style of the background gradient.</summary>
		public GradientStyle BackGradientStyle
		{
			get { return this.backGradientStyle; }
			set { this.backGradientStyle = value; this.setProps |= AppearancePropFlags.BackGradientStyle; }
		}

		/// <summary>Area the background gradient spans.</summary>
		public GradientAlignment BackGradientAlignment
		{
			get { return this.backGradientAlignment; }
			set { this.backGradientAlignment = value; this.setProps |= AppearancePropFlags.BackGradientAlignment; }
		}

		/// <summary>Border colour.</summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.setProps |= AppearancePropFlags.BorderColor; }
		}

		/// <summary>Base colour of 3D borders.</summary>
		public Color BorderColor3DBase
		{
			get { return this.borderColor3DBase; }
			set { this.borderColor3DBase = value; this.setProps |= AppearancePropFlags.BorderColor3DBase; }
		}

		/// <summary>Foreground colour.</summary>
		public Color ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; this.setProps |= AppearancePropFlags.ForeColor; }
		}

		/// <summary>Image: an Image, or an index or key into an image list.</summary>
		public object Image
		{
			get { return this.image; }
			set { this.image = value; this.setProps |= AppearancePropFlags.Image; }
		}

		/// <summary>Background image.</summary>
		public Image ImageBackground
		{
			get { return this.imageBackground; }
			set { this.imageBackground = value; this.setProps |= AppearancePropFlags.ImageBackground; }
		}

		/// <summary>Style of the background image.</summary>
		public ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return this.imageBackgroundStyle; }
			set { this.imageBackgroundStyle = value; this.setProps |= AppearancePropFlags.ImageBackgroundStyle; }
		}

		/// <summary>Horizontal alignment of the image.</summary>
		public HAlign ImageHAlign
		{
			get { return this.imageHAlign; }
			set { this.imageHAlign = value; this.setProps |= AppearancePropFlags.ImageHAlign; }
		}

		/// <summary>Vertical alignment of the image.</summary>
		public VAlign ImageVAlign
		{
			get { return this.imageVAlign; }
			set { this.imageVAlign = value; this.setProps |= AppearancePropFlags.ImageVAlign; }
		}

		/// <summary>Horizontal alignment of the text.</summary>
		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; this.setProps |= AppearancePropFlags.TextHAlign; }
		}

		/// <summary>Vertical alignment of the text.</summary>
		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; this.setProps |= AppearancePropFlags.TextVAlign; }
		}

		/// <summary>Transparency of themed parts.</summary>
		public Alpha ThemedElementAlpha
		{
			get { return this.themedElementAlpha; }
			set { this.themedElementAlpha = value; this.setProps |= AppearancePropFlags.ThemedElementAlpha; }
		}

		/// <summary>The font settings; made on first use.</summary>
		public FontData FontData
		{
			get
			{
				if (this.fontData == null)
					this.fontData = new FontData();
				return this.fontData;
			}
		}

		/// <summary>True when a font setting is present.</summary>
		public bool HasFontData
		{
			get { return this.fontData != null && this.fontData.ShouldSerialize(); }
		}

		/// <summary>Records that font properties were set.</summary>
		internal void MarkFontSet(AppearancePropFlags props)
		{
			this.setProps |= props & AppearancePropFlags.FontData;
		}

		/// <summary>The background colour to draw.</summary>
		public Color GetBackColor(bool enabled)
		{
			return this.backColor;
		}

		/// <summary>The foreground colour to draw, grey when disabled.</summary>
		public Color GetForeColor(bool enabled)
		{
			if (!enabled)
				return SystemColors.GrayText;
			return this.foreColor;
		}

		/// <summary>Returns the image, looking an index or key up in the image list.</summary>
		public Image GetImage(ImageList imageList)
		{
			if (this.image is Image)
				return (Image)this.image;

			if (imageList != null)
			{
				if (this.image is int)
				{
					int index = (int)this.image;
					if (index >= 0 && index < imageList.Images.Count)
						return imageList.Images[index];
				}
				else if (this.image is string && imageList.Images.ContainsKey((string)this.image))
					return imageList.Images[(string)this.image];
			}
			return null;
		}

		/// <summary>Makes the font of the font settings over the base font, or null when none is set.</summary>
		public Font CreateFont(Font baseFont)
		{
			if (!this.HasFontData)
				return null;
			return this.fontData.CreateFont(baseFont);
		}

		/// <summary>Splits a content alignment into its horizontal and vertical parts.</summary>
		public static void HVAlignFromContentAlignment(ContentAlignment alignment, out HAlign hAlign, out VAlign vAlign)
		{
			switch (alignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					hAlign = HAlign.Left;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					hAlign = HAlign.Right;
					break;
				default:
					hAlign = HAlign.Center;
					break;
			}

			switch (alignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					vAlign = VAlign.Top;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					vAlign = VAlign.Bottom;
					break;
				default:
					vAlign = VAlign.Middle;
					break;
			}
		}
	}

	#endregion //AppearanceData

	#region GradientAlignment

	/// <summary>
	/// The area a background gradient spans.
	/// </summary>
	public enum GradientAlignment
	{
		/// <summary>Resolved from the owner.</summary>
		Default = 0,
		/// <summary>The form.</summary>
		Form,
	}

	#endregion //GradientAlignment

	#region AppearanceBase

	/// <summary>
	/// Base of the appearance objects: merges the properties it holds into an AppearanceData.
	/// </summary>
	[Serializable]
	public abstract class AppearanceBase : SubObjectBase
	{
		/// <summary>Copies every property that is set here and still requested into the data, and clears its flag from the request.</summary>
		public abstract void MergeData(ref AppearanceData appData, ref AppearancePropFlags requestedProps);

		/// <summary>The image.</summary>
		public abstract object Image { get; set; }

		/// <summary>True when font settings are present.</summary>
		public abstract bool HasFontData { get; }

		/// <summary>Returns a copy.</summary>
		public abstract AppearanceBase Clone();

		/// <summary>True when any property is set.</summary>
		public abstract bool ShouldSerialize();

		/// <summary>Clears every property.</summary>
		public abstract void Reset();
	}

	#endregion //AppearanceBase

	#region Appearance

	/// <summary>
	/// An appearance whose properties the application sets.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Appearance : AppearanceBase
	{
		private AppearanceData data;
		private string key;

		/// <summary>Creates an empty appearance.</summary>
		public Appearance()
		{
		}

		/// <summary>Creates an empty appearance with a key.</summary>
		public Appearance(string key)
		{
			this.key = key;
		}

		/// <summary>Background colour.</summary>
		public Color BackColor
		{
			get { return this.data.BackColor; }
			set { this.data.BackColor = value; this.NotifyPropChange(AppearancePropIds.BackColor); }
		}

		/// <summary>Border colour.</summary>
		public Color BorderColor
		{
			get { return this.data.BorderColor; }
			set { this.data.BorderColor = value; this.NotifyPropChange(AppearancePropIds.BorderColor); }
		}

		/// <summary>Foreground colour.</summary>
		public Color ForeColor
		{
			get { return this.data.ForeColor; }
			set { this.data.ForeColor = value; this.NotifyPropChange(AppearancePropIds.ForeColor); }
		}

		/// <summary>Image: an Image, or an index or key into an image list.</summary>
		public override object Image
		{
			get { return this.data.Image; }
			set { this.data.Image = value; this.NotifyPropChange(AppearancePropIds.Image); }
		}

		/// <summary>Background image.</summary>
		public Image ImageBackground
		{
			get { return this.data.ImageBackground; }
			set { this.data.ImageBackground = value; this.NotifyPropChange(AppearancePropIds.ImageBackground); }
		}

		/// <summary>Style of the background image.</summary>
		public ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return this.data.ImageBackgroundStyle; }
			set { this.data.ImageBackgroundStyle = value; this.NotifyPropChange(AppearancePropIds.ImageBackgroundStyle); }
		}

		/// <summary>Horizontal alignment of the image.</summary>
		public HAlign ImageHAlign
		{
			get { return this.data.ImageHAlign; }
			set { this.data.ImageHAlign = value; this.NotifyPropChange(AppearancePropIds.ImageHAlign); }
		}

		/// <summary>Transparency of themed parts.</summary>
		public Alpha ThemedElementAlpha
		{
			get { return this.data.ThemedElementAlpha; }
			set { this.data.ThemedElementAlpha = value; this.NotifyPropChange(AppearancePropIds.ThemedElementAlpha); }
		}

		/// <summary>The font settings.</summary>
		public FontData FontData
		{
			get { return this.data.FontData; }
		}

		/// <summary>True when font settings are present.</summary>
		public override bool HasFontData
		{
			get { return this.data.HasFontData; }
		}

		/// <summary>Copies every property that is set here and still requested into the data, and clears its flag from the request.</summary>
		public override void MergeData(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			AppearancePropFlags props = requestedProps & this.data.SetProperties;

			if ((props & AppearancePropFlags.BackColor) != 0)
				appData.BackColor = this.data.BackColor;
			if ((props & AppearancePropFlags.BackColor2) != 0)
				appData.BackColor2 = this.data.BackColor2;
			if ((props & AppearancePropFlags.BackGradientStyle) != 0)
				appData.BackGradientStyle = this.data.BackGradientStyle;
			if ((props & AppearancePropFlags.BackGradientAlignment) != 0)
				appData.BackGradientAlignment = this.data.BackGradientAlignment;
			if ((props & AppearancePropFlags.BorderColor) != 0)
				appData.BorderColor = this.data.BorderColor;
			if ((props & AppearancePropFlags.BorderColor3DBase) != 0)
				appData.BorderColor3DBase = this.data.BorderColor3DBase;
			if ((props & AppearancePropFlags.ForeColor) != 0)
				appData.ForeColor = this.data.ForeColor;
			if ((props & AppearancePropFlags.Image) != 0)
				appData.Image = this.data.Image;
			if ((props & AppearancePropFlags.ImageBackground) != 0)
				appData.ImageBackground = this.data.ImageBackground;
			if ((props & AppearancePropFlags.ImageBackgroundStyle) != 0)
				appData.ImageBackgroundStyle = this.data.ImageBackgroundStyle;
			if ((props & AppearancePropFlags.ImageHAlign) != 0)
				appData.ImageHAlign = this.data.ImageHAlign;
			if ((props & AppearancePropFlags.ImageVAlign) != 0)
				appData.ImageVAlign = this.data.ImageVAlign;
			if ((props & AppearancePropFlags.TextHAlign) != 0)
				appData.TextHAlign = this.data.TextHAlign;
			if ((props & AppearancePropFlags.TextVAlign) != 0)
				appData.TextVAlign = this.data.TextVAlign;
			if ((props & AppearancePropFlags.ThemedElementAlpha) != 0)
				appData.ThemedElementAlpha = this.data.ThemedElementAlpha;

			requestedProps &= ~props;

			if ((requestedProps & AppearancePropFlags.FontData) != 0 && this.data.HasFontData)
			{
				appData.FontData.MergeFontData(this.data.FontData);
				appData.MarkFontSet(requestedProps);
				requestedProps &= ~AppearancePropFlags.FontData;
			}
		}

		/// <summary>Returns a copy.</summary>
		public override AppearanceBase Clone()
		{
			Appearance clone = new Appearance(this.key);
			AppearancePropFlags all = AppearancePropFlags.AllRender;
			this.MergeData(ref clone.data, ref all);
			return clone;
		}

		/// <summary>True when any property is set.</summary>
		public override bool ShouldSerialize()
		{
			return this.data.SetProperties != 0 || this.data.HasFontData;
		}

		/// <summary>Clears every property.</summary>
		public override void Reset()
		{
			this.data = new AppearanceData();
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}

		/// <summary>Returns the key, or the type name.</summary>
		public override string ToString()
		{
			return this.key != null ? this.key : string.Empty;
		}
	}

	#endregion //Appearance

	#region AppearancesCollection

	/// <summary>
	/// A collection of named appearances shared by a component.
	/// </summary>
	[Serializable]
	public partial class AppearancesCollection : KeyedSubObjectsCollectionBase
	{
		/// <summary>Creates an empty collection whose images come from the provider.</summary>
		public AppearancesCollection(object imageListProvider)
		{
		}

		/// <summary>Sets the object that gives the image list.</summary>
		public void Initialize(IImageListProvider imageListProvider)
		{
		}

		/// <summary>False: appearances can be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>Removes every appearance.</summary>
		public void Clear()
		{
			foreach (Appearance app in this.List)
				app.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalClear();
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}

		/// <summary>Hands the change of an appearance on.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(AppearancePropIds.Appearance, propChange);
		}

		/// <summary>Releases the appearances.</summary>
		protected override void OnDispose()
		{
			foreach (Appearance app in this.List)
				app.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalClear();
		}
	}

	#endregion //AppearancesCollection

	#region AppearanceHolder

	/// <summary>
	/// Holds an appearance of an object: one of its own, or one of the component's appearances collection.
	/// </summary>
	[Serializable]
	public class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;
		private AppearancesCollection collection;

		/// <summary>The collection the appearance may come from.</summary>
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set { this.collection = value; }
		}

		/// <summary>The appearance; made on first use.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.SetAppearance(new Appearance());

				return this.appearance;
			}
			set
			{
				if (value == this.appearance)
					return;

				this.SetAppearance(value);
				this.NotifyPropChange(AppearancePropIds.Appearance);
			}
		}

		/// <summary>The appearance as an Appearance, or null.</summary>
		public Appearance RootAppearance
		{
			get { return this.appearance as Appearance; }
		}

		/// <summary>True once an appearance was made or given.</summary>
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		/// <summary>True when the appearance has settings.</summary>
		public bool ShouldSerialize()
		{
			return this.appearance != null && this.appearance.ShouldSerialize();
		}

		/// <summary>Drops the appearance.</summary>
		public void Reset()
		{
			if (this.appearance == null)
				return;

			this.SetAppearance(null);
			this.NotifyPropChange(AppearancePropIds.Appearance);
		}

		private void SetAppearance(AppearanceBase value)
		{
			if (this.appearance != null)
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.appearance = value;

			if (this.appearance != null)
				this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>Hands the change of the appearance on as it is.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.RaiseSubObjectPropChanged(propChange);
		}

		/// <summary>Unhooks the appearance.</summary>
		protected override void OnDispose()
		{
			if (this.appearance != null)
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		}
	}

	#endregion //AppearanceHolder
}

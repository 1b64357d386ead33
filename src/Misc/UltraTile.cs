#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
	#region TileHeaderPosition

	/// <summary>
	/// Where the header of a tile is shown.
	/// </summary>
	public enum TileHeaderPosition
	{
		/// <summary>Resolved to the default, the top.</summary>
		Default = 0,

		/// <summary>Above the content.</summary>
		Top,

		/// <summary>Below the content.</summary>
		Bottom,

		/// <summary>The header is not shown.</summary>
		Hidden,
	}

	#endregion //TileHeaderPosition

	#region UltraTile

	/// <summary>
	/// A tile: an area with a header that shows its text, drawn by its main element, <see cref="UltraTileControlUIElement"/>.
	/// </summary>
	public class UltraTile : UltraControlBase, IUltraControl
	{
		#region Private Members

		private UltraTileControlUIElement controlElement;
		private TileSettings settings;
		private TileSettingsResolved settingsResolved;
		private UIRole mainRole;

		#endregion //Private Members

		#region Properties

		/// <summary>
		/// Returns the settings of the tile.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TileSettings Settings
		{
			get
			{
				if (this.settings == null)
					this.settings = new TileSettings(this);
				return this.settings;
			}
		}

		/// <summary>
		/// Returns the settings of the tile with the defaults filled in.
		/// </summary>
		[Browsable(false)]
		public TileSettingsResolved SettingsResolved
		{
			get
			{
				if (this.settingsResolved == null)
					this.settingsResolved = new TileSettingsResolved(this);
				return this.settingsResolved;
			}
		}

		internal UIRole MainRole
		{
			get
			{
				if (this.mainRole == null)
					this.mainRole = new UIRole("Tile");
				return this.mainRole;
			}
		}

		/// <summary>
		/// Returns the main element of the tile.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new UltraTileControlUIElement(this);
				return this.controlElement;
			}
		}

		internal UltraTileControlUIElement MainUIElement
		{
			get { return (UltraTileControlUIElement)this.ControlUIElement; }
		}

		#endregion //Properties

		#region Methods

		internal void OnSettingsChanged()
		{
			if (this.controlElement != null)
				this.controlElement.DirtyChildElements();
			this.Invalidate();
		}

		/// <summary>
		/// Lays the header out again for the new text.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.OnSettingsChanged();
		}

		#endregion //Methods
	}

	#endregion //UltraTile

	#region TileSettings

	/// <summary>
	/// The settings of a tile; unset values resolve to defaults in <see cref="TileSettingsResolved"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TileSettings
	{
		#region Constants

		internal const TileHeaderPosition DEFAULT_HeaderPosition = TileHeaderPosition.Default;
		internal const int DEFAULT_HeaderExtent = -1;
		internal const UIElementBorderStyle DEFAULT_BorderStyle = UIElementBorderStyle.Default;

		#endregion //Constants

		#region Private Members

		private UltraTile tile;
		private TileHeaderPosition headerPosition = DEFAULT_HeaderPosition;
		private int headerExtent = DEFAULT_HeaderExtent;
		private UIElementBorderStyle borderStyle = DEFAULT_BorderStyle;
		private Appearance appearance;

		#endregion //Private Members

		internal TileSettings(UltraTile tile)
		{
			this.tile = tile;
		}

		#region HeaderPosition

		/// <summary>
		/// Gets or sets where the header is shown.
		/// </summary>
		public TileHeaderPosition HeaderPosition
		{
			get { return this.headerPosition; }
			set
			{
				if (value == this.headerPosition)
					return;

				this.headerPosition = value;
				this.tile.OnSettingsChanged();
			}
		}

		#endregion //HeaderPosition

		#region HeaderExtent

		/// <summary>
		/// Gets or sets the height of the header; a negative value means the height of the font plus padding.
		/// </summary>
		public int HeaderExtent
		{
			get { return this.headerExtent; }
			set
			{
				if (value == this.headerExtent)
					return;

				this.headerExtent = value;
				this.tile.OnSettingsChanged();
			}
		}

		#endregion //HeaderExtent

		#region BorderStyle

		/// <summary>
		/// Gets or sets the border of the tile.
		/// </summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if (value == this.borderStyle)
					return;

				this.borderStyle = value;
				this.tile.OnSettingsChanged();
			}
		}

		#endregion //BorderStyle

		#region Appearance

		/// <summary>
		/// Gets or sets the appearance of the tile.
		/// </summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = value;
				this.tile.OnSettingsChanged();
			}
		}

		internal bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		#endregion //Appearance
	}

	#endregion //TileSettings

	#region TileSettingsResolved

	/// <summary>
	/// The settings of a tile with the defaults filled in.
	/// </summary>
	public class TileSettingsResolved
	{
		private const int HeaderPadding = 6;

		private UltraTile tile;

		internal TileSettingsResolved(UltraTile tile)
		{
			this.tile = tile;
		}

		/// <summary>
		/// Where the header is shown; Default resolves to Top.
		/// </summary>
		public TileHeaderPosition HeaderPosition
		{
			get
			{
				TileHeaderPosition position = this.tile.Settings.HeaderPosition;
				return position == TileHeaderPosition.Default ? TileHeaderPosition.Top : position;
			}
		}

		/// <summary>
		/// The height of the header; unset, the height of the tile's font plus padding.
		/// </summary>
		public int HeaderExtent
		{
			get
			{
				int extent = this.tile.Settings.HeaderExtent;
				return extent >= 0 ? extent : this.tile.Font.Height + HeaderPadding;
			}
		}

		/// <summary>
		/// The border of the tile; Default resolves to Solid.
		/// </summary>
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle borderStyle = this.tile.Settings.BorderStyle;
				return borderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : borderStyle;
			}
		}

		/// <summary>
		/// Resolves the requested properties from the tile's appearance.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.tile.Settings.HasAppearance)
				this.tile.Settings.Appearance.MergeData(ref appearance, ref requestedProps);
		}
	}

	#endregion //TileSettingsResolved

	#region TileHeaderUIElement

	/// <summary>
	/// The header of a tile: shows the tile's text.
	/// </summary>
	public class TileHeaderUIElement : UIElement
	{
		/// <summary>
		/// Creates the header within the tile's main element.
		/// </summary>
		public TileHeaderUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// The header is underlined or overlined by a solid border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		/// <summary>
		/// Places the tile's text inside the borders.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;

			string text = this.Control == null ? string.Empty : this.Control.Text;

			TextUIElement textElement = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;
			if (textElement == null)
				textElement = new TextUIElement(this, text);
			else
				textElement.Text = text;

			textElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add(textElement);
		}

		/// <summary>
		/// The header is drawn in the caption colours.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.ActiveCaption;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = SystemColors.ActiveCaptionText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
	}

	#endregion //TileHeaderUIElement
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraColorPalette.UIElements;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// A control that shows standard and custom colours as wells; a click picks a colour, and custom colours can be
	/// added, and reordered by dragging.
	/// </summary>
	public class UltraColorPalette : UltraControlBase
	{
		#region Constants

		internal static readonly Size DEFAULT_Size = new Size(200, 110);

		#endregion //Constants

		#region Private Members

		private UltraColorPaletteUIElement uiElement;
		private UltraPaletteInfo paletteInfo;
		private OptionsContextMenuManager optionsContextMenuManager;
		private ColorWellDragManager colorWellDragManager;
		private Color color = Color.Empty;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a new <see cref="UltraColorPalette"/>.
		/// </summary>
		public UltraColorPalette()
		{
			this.paletteInfo = new UltraPaletteInfo(this);
			this.uiElement = new UltraColorPaletteUIElement(this);
			this.optionsContextMenuManager = new OptionsContextMenuManager(this);
			this.optionsContextMenuManager.ApplyToControl(this);
			this.Size = DEFAULT_Size;
		}

		#endregion //Constructor

		#region Events

		/// <summary>
		/// Occurs when <see cref="Color"/> changes.
		/// </summary>
		public event EventHandler ColorChanged;

		#endregion //Events

		#region Properties

		#region Color

		/// <summary>
		/// Returns/sets the colour picked in the palette.
		/// </summary>
		public Color Color
		{
			get { return this.color; }
			set
			{
				if (this.color == value)
					return;

				this.color = value;
				this.Invalidate();

				if (this.ColorChanged != null)
					this.ColorChanged(this, EventArgs.Empty);
			}
		}

		#endregion //Color

		#region ColorComponentsResolved

		/// <summary>
		/// The colour components in which colour values are shown.
		/// </summary>
		[Browsable(false)]
		public ColorComponents ColorComponentsResolved
		{
			get { return this.paletteInfo.ColorComponents; }
		}

		#endregion //ColorComponentsResolved

		#region ControlUIElement

		/// <summary>
		/// The main element of the palette.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.uiElement; }
		}

		#endregion //ControlUIElement

		#region DefaultSize

		/// <summary>
		/// The size of a new palette.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return DEFAULT_Size; }
		}

		#endregion //DefaultSize

		#region DragManager

		internal ColorWellDragManager DragManager
		{
			get
			{
				if (this.colorWellDragManager == null)
					this.colorWellDragManager = new ColorWellDragManager(this);

				return this.colorWellDragManager;
			}
		}

		#endregion //DragManager

		#region OptionsContextMenuManager

		internal OptionsContextMenuManager OptionsContextMenuManager
		{
			get { return this.optionsContextMenuManager; }
		}

		#endregion //OptionsContextMenuManager

		#region PaletteInfo

		/// <summary>
		/// The custom colours and options of the palette.
		/// </summary>
		[Browsable(false)]
		public UltraPaletteInfo PaletteInfo
		{
			get { return this.paletteInfo; }
		}

		#endregion //PaletteInfo

		#region UIElement

		/// <summary>
		/// The main element of the palette.
		/// </summary>
		[Browsable(false)]
		public UltraColorPaletteUIElement UIElement
		{
			get { return this.uiElement; }
		}

		#endregion //UIElement

		#endregion //Properties

		#region Methods

		#region Dispose

		/// <summary>
		/// Releases the options menu, a drag in progress and the elements.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.colorWellDragManager != null)
					this.colorWellDragManager.Dispose();

				this.optionsContextMenuManager.RemoveFromControlIfNeeded(this);
				this.optionsContextMenuManager.Dispose();
				this.uiElement.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion //Dispose

		#region OnPaletteInfoChanged

		internal void OnPaletteInfoChanged()
		{
			this.uiElement.DirtyChildElements();
			this.Invalidate();
		}

		#endregion //OnPaletteInfoChanged

		#endregion //Methods
	}
}

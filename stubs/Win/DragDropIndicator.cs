// Stand-in for the Win framework's drag and drop indicators (DragDropIndicatorManager and its settings): a borderless
// window with the dragged image that follows the mouse, and a coloured bar that marks the drop place.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The side of the target at which the drop indicator is shown.
	/// </summary>
	public enum IndicatorAlignment
	{
		/// <summary>Before the target.</summary>
		Near = 0,
		/// <summary>After the target.</summary>
		Far = 1,
	}

	/// <summary>
	/// How the drop indicator looks.
	/// </summary>
	public class DragDropIndicatorSettings
	{
		private Color color = SystemColors.Highlight;

		/// <summary>The colour of the drop indicator.</summary>
		public Color Color
		{
			get { return this.color; }
			set { this.color = value; }
		}
	}

	/// <summary>
	/// Shows the image of what is dragged at the mouse and a bar where it would be dropped.
	/// </summary>
	public class DragDropIndicatorManager : IDisposable
	{
		private const int IndicatorThickness = 2;

		private IndicatorWindow dragIndicator;
		private IndicatorWindow dropIndicator;
		private Bitmap dragImage;
		private DragDropIndicatorSettings dropSettings = new DragDropIndicatorSettings();

		/// <summary>Creates the manager of a drag of the elements of the control.</summary>
		public DragDropIndicatorManager(Point startPoint, UIElement[] dragElements, Orientation orientation, Control control, int dragElementCount)
		{
		}

		/// <summary>Sets the image shown at the mouse.</summary>
		public void InitializeDragIndicator(Bitmap image)
		{
			this.dragImage = image;
		}

		/// <summary>Sets how the drop indicator looks.</summary>
		public void InitializeDropIndicator(DragDropIndicatorSettings settings)
		{
			this.dropSettings = settings;
		}

		/// <summary>Shows the drag image with its top left corner at the screen point.</summary>
		public void ShowDragIndicator(Point location)
		{
			if (this.dragImage == null)
				return;

			if (this.dragIndicator == null)
				this.dragIndicator = new IndicatorWindow();

			this.dragIndicator.BackgroundImage = this.dragImage;
			this.dragIndicator.ShowAt(new Rectangle(location, this.dragImage.Size));
		}

		/// <summary>Hides the drag image.</summary>
		public void HideDragIndicator()
		{
			if (this.dragIndicator != null)
				this.dragIndicator.Hide();
		}

		/// <summary>Shows the bar at the near or far side of the screen rectangle.</summary>
		public void ShowDropIndicator(Rectangle rect, IndicatorAlignment alignment, Orientation orientation)
		{
			if (this.dropIndicator == null)
				this.dropIndicator = new IndicatorWindow();

			Rectangle bar;
			if (orientation == Orientation.Vertical)
			{
				int x = alignment == IndicatorAlignment.Near ? rect.Left - IndicatorThickness : rect.Right;
				bar = new Rectangle(x, rect.Top, IndicatorThickness, rect.Height);
			}
			else
			{
				int y = alignment == IndicatorAlignment.Near ? rect.Top - IndicatorThickness : rect.Bottom;
				bar = new Rectangle(rect.Left, y, rect.Width, IndicatorThickness);
			}

			this.dropIndicator.BackColor = this.dropSettings.Color;
			this.dropIndicator.ShowAt(bar);
		}

		/// <summary>Hides the bar.</summary>
		public void HideDropIndicator()
		{
			if (this.dropIndicator != null)
				this.dropIndicator.Hide();
		}

		/// <summary>Closes the indicator windows.</summary>
		public void Dispose()
		{
			if (this.dragIndicator != null)
				this.dragIndicator.Dispose();

			if (this.dropIndicator != null)
				this.dropIndicator.Dispose();

			this.dragIndicator = null;
			this.dropIndicator = null;
		}

		private class IndicatorWindow : Form
		{
			internal IndicatorWindow()
			{
				this.FormBorderStyle = FormBorderStyle.None;
				this.ShowInTaskbar = false;
				this.StartPosition = FormStartPosition.Manual;
				this.TopMost = true;
			}

			protected override bool ShowWithoutActivation
			{
				get { return true; }
			}

			internal void ShowAt(Rectangle bounds)
			{
				this.Bounds = bounds;
				if (!this.Visible)
					this.Show();
			}
		}
	}
}

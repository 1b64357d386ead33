// Stand-in for the Win framework's progress-bar editor (Infragistics.Win.UltraWinProgressBar): the embeddable editor, its element and fill element, and the percent settings.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinProgressBar
{
	#region PercentSettings

	/// <summary>
	/// An appearance used from a percentage of progress on.
	/// </summary>
	public class PercentSettings : SubObjectBase
	{
		private int percent;
		private Appearance appearance;

		/// <summary>Creates the settings for the percentage.</summary>
		public PercentSettings(int percent)
		{
			this.percent = percent;
		}

		/// <summary>A copy of the settings.</summary>
		public PercentSettings Clone()
		{
			PercentSettings clone = new PercentSettings(this.percent);
			if (this.appearance != null)
				clone.appearance = (Appearance)this.appearance.Clone();
			return clone;
		}
	}

	/// <summary>
	/// The percent settings of a progress bar.
	/// </summary>
	public class PercentSettingsCollection : SubObjectsCollectionBase
	{
		/// <summary>False: settings can be added and removed.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The settings at the index.</summary>
		public PercentSettings this[int index]
		{
			get { return (PercentSettings)this.GetItem(index); }
		}

		/// <summary>Adds the settings.</summary>
		public int Add(PercentSettings settings)
		{
			return this.InternalAdd(settings);
		}

		/// <summary>Removes all settings.</summary>
		public void Clear()
		{
			this.InternalClear();
		}

		/// <summary>Appends a copy of each of the source's settings.</summary>
		public void CloneAndAppendContents(PercentSettingsCollection source)
		{
			if (source == null || source == this)
				return;

			for (int i = 0; i < source.Count; i++)
				this.Add(source[i].Clone());
		}
	}

	#endregion //PercentSettings

	#region ProgressBarEditor

	/// <summary>
	/// An editor that shows a number as a progress bar between Minimum and Maximum, with its percentage as label.
	/// </summary>
	public class ProgressBarEditor : EmbeddableEditorBase
	{
		private Appearance fillAppearance;
		private PercentSettingsCollection percentSettings;
		private int segmentWidth = -1;
		private ProgressBarStyle style = ProgressBarStyle.Default;
		private bool labelVisible = true;
		private int maximum = 100;
		private int minimum;

		/// <summary>Creates the editor with its default owner.</summary>
		public ProgressBarEditor(EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
		}

		/// <summary>The appearance of the filled part.</summary>
		public AppearanceBase FillAppearance
		{
			get
			{
				if (this.fillAppearance == null)
					this.fillAppearance = new Appearance();
				return this.fillAppearance;
			}
			set { this.fillAppearance = value as Appearance; }
		}

		/// <summary>True once the fill appearance exists.</summary>
		public bool HasFillAppearance
		{
			get { return this.fillAppearance != null; }
		}

		/// <summary>The percent settings.</summary>
		public PercentSettingsCollection PercentSettings
		{
			get
			{
				if (this.percentSettings == null)
					this.percentSettings = new PercentSettingsCollection();
				return this.percentSettings;
			}
		}

		/// <summary>The width of a segment, or -1 for an automatic width.</summary>
		public int SegmentWidth
		{
			get { return this.segmentWidth; }
			set { this.segmentWidth = value; }
		}

		/// <summary>The style of the bar.</summary>
		public ProgressBarStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		/// <summary>True when the percentage is shown.</summary>
		public bool LabelVisible
		{
			get { return this.labelVisible; }
			set { this.labelVisible = value; }
		}

		/// <summary>The value of a full bar.</summary>
		public int Maximum
		{
			get { return this.maximum; }
			set { this.maximum = value; }
		}

		/// <summary>The value of an empty bar.</summary>
		public int Minimum
		{
			get { return this.minimum; }
			set { this.minimum = value; }
		}

		/// <summary>The fraction of the range the value reaches, from 0 to 1.</summary>
		public double GetFraction(object value)
		{
			if (value == null || value is DBNull || this.maximum <= this.minimum)
				return 0;

			double number;
			try
			{
				number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				return 0;
			}

			double fraction = (number - this.minimum) / (this.maximum - this.minimum);
			return Math.Max(0, Math.Min(1, fraction));
		}

		/// <summary>The fraction of the range formatted with the owner's format.</summary>
		public override string GetDisplayText(EmbeddableEditorOwnerBase owner, object ownerContext, object value)
		{
			return base.GetDisplayText(owner, ownerContext, this.GetFraction(value));
		}

		/// <summary>Returns a progress-bar element for the owner context.</summary>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			ProgressBarEmbeddableUIElement element = previousElement as ProgressBarEmbeddableUIElement;
			if (element == null || element.Editor != this)
				return new ProgressBarEmbeddableUIElement(parent, owner, this, ownerContext);

			element.Initialize(owner, ownerContext);
			return element;
		}
	}

	/// <summary>
	/// The element of a ProgressBarEditor: a fill element for the reached part and the label.
	/// </summary>
	public class ProgressBarEmbeddableUIElement : EmbeddableUIElementBase
	{
		private const int Padding = 2;

		/// <summary>Creates the element.</summary>
		public ProgressBarEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, ProgressBarEditor editor, object ownerContext)
			: base(parent, owner, editor, ownerContext)
		{
		}

		/// <summary>The editor.</summary>
		public ProgressBarEditor ProgressBarEditor
		{
			get { return (ProgressBarEditor)this.Editor; }
		}

		/// <summary>A solid border.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
			set { }
		}

		/// <summary>Places the fill element over the reached part, from the left or, vertically, from the bottom.</summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = new UIElementsCollection(this);

			Rectangle bounds = this.RectInsideBorders;
			bounds.Inflate(-Padding, -Padding);
			double fraction = this.ProgressBarEditor.GetFraction(this.Value);

			Rectangle fillRect = bounds;
			if (this.Owner.IsVertical(this.OwnerContext))
			{
				fillRect.Height = (int)Math.Round(bounds.Height * fraction);
				fillRect.Y = bounds.Bottom - fillRect.Height;
			}
			else
				fillRect.Width = (int)Math.Round(bounds.Width * fraction);

			if (fillRect.Width <= 0 || fillRect.Height <= 0)
				return;

			ProgressBarFillUIElement fill = oldElements != null
				? UIElement.ExtractExistingElement(oldElements, typeof(ProgressBarFillUIElement), true) as ProgressBarFillUIElement
				: null;
			if (fill == null)
				fill = new ProgressBarFillUIElement(this);

			fill.Rect = fillRect;
			this.childElementsCollection.Add(fill);
		}

		/// <summary>Draws the label when there is no fill to draw it over.</summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (this.childElementsCollection == null || this.childElementsCollection.Count == 0)
				this.DrawLabel(ref drawParams);
		}

		/// <summary>Draws the fill, then the label over it.</summary>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			base.DrawChildElements(ref drawParams);
			this.DrawLabel(ref drawParams);
		}

		private void DrawLabel(ref UIElementDrawParams drawParams)
		{
			if (!this.ProgressBarEditor.LabelVisible)
				return;

			UIElementDrawParams labelParams = drawParams;
			labelParams.AppearanceData.TextHAlign = HAlign.Center;
			this.DrawText(ref labelParams, this.Text, this.RectInsideBorders, false);
		}
	}

	/// <summary>
	/// The filled part of a progress bar.
	/// </summary>
	public class ProgressBarFillUIElement : UIElement
	{
		/// <summary>Creates the element.</summary>
		public ProgressBarFillUIElement(ProgressBarEmbeddableUIElement parent)
			: base(parent)
		{
		}

		/// <summary>Resolves the fill area's appearance through the owner.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			((ProgressBarEmbeddableUIElement)this.Parent).ResolveArea(ref appearance, ref requestedProps, EmbeddableEditorArea.Fill, null);
		}
	}

	#endregion //ProgressBarEditor

	#region UltraProgressBar

	public partial class UltraProgressBar
	{
		/// <summary>Resolves the fill appearance of the element's editor, then the default fill colours.</summary>
		public static void ResolveFillAppearance(ProgressBarEmbeddableUIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (element != null && element.ProgressBarEditor.HasFillAppearance)
				element.ProgressBarEditor.FillAppearance.MergeData(ref appearance, ref requestedProps);

			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = SystemColors.Highlight;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = SystemColors.HighlightText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	}

	#endregion //UltraProgressBar
}

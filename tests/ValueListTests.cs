/*
 * xUnit tests check how a ValueList sizes its items and how MaskUITypeEditor fills its drop-down.
 * Each ValueListTests instance builds a fresh list tied to a stub owner. TextSize measures text
 * with the owner's control, font and draw flags, giving the expected sizes that the ItemMetrics
 * results are compared against. The mask tests pass one stub object as context, service provider
 * and editor service. The editor's list box therefore reaches DropDownControl, which records the
 * listed items and selects a preset index in place of a user.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Win;
using Xunit;

namespace Tests
{
	public class ValueListTests : IDisposable
	{
		/// <summary>
		/// Minimal owner whose Host control supplies the font and graphics used for measuring;
		/// Dispose releases it after each test.
		/// </summary>
		private sealed class Owner : IValueListOwner
		{
			public readonly Control Host = new Control();

			public Control Control
			{
				get { return this.Host; }
			}

			public EmbeddableElementDisplayStyle DisplayStyle
			{
				get { return EmbeddableElementDisplayStyle.Default; }
			}

			public ImageList ImageList
			{
				get { return null; }
			}
		}

		private readonly Owner owner = new Owner();
		private readonly ValueList list = new ValueList();

		public ValueListTests()
		{
			// Linking the owner ties the list to Host, the same control TextSize measures with.
			this.list.Owner = this.owner;
		}

		public void Dispose()
		{
			this.owner.Host.Dispose();
		}

		private Size TextSize(string text)
		{
			using (Graphics graphics = this.owner.Host.CreateGraphics())
			{
				// Ceiling rounds fractional sizes up, then two pixels are added to the width; for
				// example, a measured 41.3 x 13.2 becomes 42 x 14 and is returned as 44 x 14.
				Size size = Size.Ceiling(DrawUtility.MeasureString(graphics, text, this.owner.Host.Font, DrawUtility.GetGdiDrawStringFlags(this.owner)));
				return new Size(size.Width + 2, size.Height);
			}
		}

		[Fact]
		public void MetricsMeasureTheTextAndImageOfEachItem()
		{
			// Never keeps the 16 x 16 bitmap at its own size, so the pictured width is exactly
			// text width plus 16.
			this.list.ScaleItemImage = ScaleImage.Never;
			ValueListItem plain = this.list.ValueListItems.Add(1, "Normal");
			ValueListItem pictured = new ValueListItem(2, "Normal");
			pictured.Appearance.Image = new Bitmap(16, 16);
			this.list.ValueListItems.Add(pictured);
			ValueListItem empty = this.list.ValueListItems.Add(3, "");

			ValueListItemMetrics metrics = this.list.ItemMetrics;
			Size text = this.TextSize("Normal");

			// With text 44 x 14, plain expects 44 x 14 and pictured expects 60 x 18, since height
			// is at least image height plus 2.
			Assert.Equal(new Size(text.Width, Math.Max(text.Height, 2)), metrics.GetItemSize(plain));
			Assert.Equal(new Size(text.Width + 16, Math.Max(text.Height, 18)), metrics.GetItemSize(pictured));
			// Empty text is expected to take the height of the sample "Wj", not zero.
			Assert.Equal(this.TextSize("Wj").Height, metrics.GetItemSize(empty).Height);

			// A set ItemHeight of 40 replaces the measured height while the width stays the text
			// width.
			this.list.ItemHeight = 40;
			ValueListItem tall = this.list.ValueListItems.Add(4, "Normal");
			Assert.Equal(new Size(text.Width, 40), metrics.GetItemSize(tall));
		}

		[Fact]
		public void MetricsMeasureAgainWhenTheTextChanges()
		{
			ValueListItem item = this.list.ValueListItems.Add(1, "A");
			ValueListItemMetrics metrics = this.list.ItemMetrics;
			int before = metrics.GetItemSize(item).Width;

			// Only DisplayText changes here, so the new width shows the metrics are measured
			// again.
			item.DisplayText = "A much longer text";

			Assert.Equal(this.TextSize("A much longer text").Width, metrics.GetItemSize(item).Width);
			Assert.True(metrics.GetItemSize(item).Width > before);
		}

		[Fact]
		public void MeasureValueListItemHandlersReplaceTheSize()
		{
			ValueListItem item = this.list.ValueListItems.Add(1, "One");
			// The handler sets both dimensions and turns off default measuring, so exactly 77 x 33
			// is expected.
			this.list.MeasureValueListItem += (sender, e) =>
			{
				e.MeasureItemEventArgs.ItemWidth = 77;
				e.MeasureItemEventArgs.ItemHeight = 33;
				e.DoDefaultMeasuring = false;
			};

			Assert.Equal(new Size(77, 33), this.list.ItemMetrics.GetItemSize(item));
		}

		[Fact]
		public void ItemHeightIsFixedOnlyWhileAllItemsMeasureAlike()
		{
			this.list.ScaleItemImage = ScaleImage.Never;
			this.list.ValueListItems.Add(1, "One");
			this.list.ValueListItems.Add(2, "Two");
			ValueListItemMetrics metrics = this.list.ItemMetrics;

			bool fixedHeight;
			int itemHeight;
			// Two text-only items measure alike, so a fixed height equal to the text height is
			// reported.
			metrics.GetItemHeightInfo(out fixedHeight, out itemHeight);
			Assert.True(fixedHeight);
			Assert.Equal(this.TextSize("One").Height, itemHeight);

			ValueListItem pictured = new ValueListItem(3, "Three");
			pictured.Appearance.Image = new Bitmap(40, 40);
			// An unscaled 40 x 40 image makes this item taller than the others, so the height is
			// no longer fixed.
			this.list.ValueListItems.Add(pictured);

			metrics.GetItemHeightInfo(out fixedHeight, out itemHeight);
			Assert.False(fixedHeight);
		}

		[Fact]
		public void LargeImagesAreScaledToTheItemHeight()
		{
			ValueListItemMetrics metrics = new ValueListItemMetrics(this.list);

			// Default scaling shrinks a 32 x 32 image in an 18-pixel row to 16 x 16, two less than
			// the height; a 10 x 10 image already fits and is kept.
			Assert.Equal(new Size(16, 16), metrics.GetImageSize(18, new Size(32, 32)));
			Assert.Equal(new Size(10, 10), metrics.GetImageSize(18, new Size(10, 10)));

			this.list.ScaleItemImage = ScaleImage.Never;
			Assert.Equal(new Size(32, 32), metrics.GetImageSize(18, new Size(32, 32)));
		}
	}

	public class MaskUITypeEditorTests
	{
		private class Target
		{
			[TypeConverter(typeof(MaskTypeConverter))]
			public string Mask { get; set; }

			public string Plain { get; set; }
		}

		private sealed class Context : ITypeDescriptorContext, IServiceProvider, IWindowsFormsEditorService
		{
			private readonly PropertyDescriptor property;
			public object[] Listed;
			/// <summary>
			/// The default of -1 leaves the list box with no selection.
			/// </summary>
			public int Choose = -1;

			public Context(string propertyName)
			{
				this.property = TypeDescriptor.GetProperties(typeof(Target))[propertyName];
			}

			public IContainer Container { get { return null; } }
			public object Instance { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return this.property; } }
			public void OnComponentChanged() { }
			public bool OnComponentChanging() { return true; }

			public object GetService(Type serviceType)
			{
				return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
			}

			/// <summary>
			/// Nothing is shown: the listed items are copied out and Choose is selected as if a
			/// user had picked it.
			/// </summary>
			public void DropDownControl(Control control)
			{
				ListBox listBox = (ListBox)control;
				this.Listed = new object[listBox.Items.Count];
				listBox.Items.CopyTo(this.Listed, 0);
				listBox.SelectedIndex = this.Choose;
			}

			public void CloseDropDown() { }
			public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }
		}

		[Fact]
		public void ListsTheStandardMasksAndStoresTheChosenMask()
		{
			Context context = new Context("Mask");
			// Picking index 2 should make the result the mask of the third listed pair.
			context.Choose = 2;
			MaskUITypeEditor editor = new MaskUITypeEditor();

			object result = editor.EditValue(context, context, "old");

			Assert.Equal(MaskTypeConverter.GetStandardMasks(context).Length, context.Listed.Length);
			Assert.All(context.Listed, item => Assert.IsType<MaskTypeConverter.MaskDescPair>(item));
			Assert.Equal(((MaskTypeConverter.MaskDescPair)context.Listed[2]).mask, result);
		}

		[Fact]
		public void ListsNothingForAPropertyWithoutTheMaskConverter()
		{
			Context context = new Context("Plain");
			MaskUITypeEditor editor = new MaskUITypeEditor();

			object result = editor.EditValue(context, context, "old");

			// Without the mask converter the list is empty and the old value comes back unchanged.
			Assert.Empty(context.Listed);
			Assert.Equal("old", result);
		}
	}
}

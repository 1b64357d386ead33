/*
 * Checks the grid editor columns by binding four of them to a two-row DataTable inside a shown
 * form. The tests then read formatted cell values, drive edits through the grid, and check that
 * committed values reach the table. xUnit creates a new instance for each test, so every test gets
 * a fresh table, grid and form from the constructor. Dispose tears them down again. Columns get
 * their data property names and value lists before the grid is bound, so the first formatted read
 * already sees them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraDataGridView;
using Xunit;

namespace Tests
{
	public class GridColumnsTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly DataGridView grid = new DataGridView();
		private readonly DataTable table = new DataTable();
		private readonly UltraTextEditorColumn name = new UltraTextEditorColumn();
		private readonly UltraOptionSetEditorColumn priority = new UltraOptionSetEditorColumn();
		private readonly UltraProgressBarEditorColumn done = new UltraProgressBarEditorColumn();
		private readonly UltraTimeZoneEditorColumn zone = new UltraTimeZoneEditorColumn();

		public GridColumnsTests()
		{
			this.table.Columns.Add("Name", typeof(string));
			this.table.Columns.Add("Priority", typeof(int));
			this.table.Columns.Add("Done", typeof(int));
			this.table.Columns.Add("Zone", typeof(string));
			this.table.Rows.Add("Write", 2, 42, "UTC");
			this.table.Rows.Add("Ship", 3, 100, "UTC");

			this.name.DataPropertyName = "Name";
			this.priority.DataPropertyName = "Priority";
			this.priority.ValueList.ValueListItems.Add(1, "High");
			this.priority.ValueList.ValueListItems.Add(2, "Normal");
			this.priority.ValueList.ValueListItems.Add(3, "Low");
			this.priority.Width = 240;
			this.done.DataPropertyName = "Done";
			this.zone.DataPropertyName = "Zone";

			// Without this the grid would add its own columns for the table's four fields beside
			// the four editor columns, and the cell indexes the tests use would shift.
			this.grid.AutoGenerateColumns = false;
			// Keeps Rows to the two data rows, with no trailing new-row placeholder.
			this.grid.AllowUserToAddRows = false;
			this.grid.Dock = DockStyle.Fill;
			this.grid.Columns.AddRange(new DataGridViewColumn[] { this.name, this.priority, this.done, this.zone });
			this.form.ClientSize = new Size(700, 200);
			this.form.Controls.Add(this.grid);
			this.grid.DataSource = this.table;
			this.form.Show();
			// Pumps pending window messages so the form and grid finish creating handles and
			// binding before a test reads cells or begins editing.
			Application.DoEvents();
		}

		public void Dispose()
		{
			// Disposing the form also disposes the grid it contains.
			this.form.Dispose();
		}

		[Fact]
		public void BoundCellsShowTheirValuesFormattedByTheirColumns()
		{
			DataGridViewCellCollection cells = this.grid.Rows[0].Cells;

			Assert.Equal("Write", cells[0].FormattedValue);
			Assert.Equal("Normal", cells[1].FormattedValue);
			// The cell holds 42, and the expected text is 0.42 in "P0" for the current culture, so
			// the column shows the value as a percentage out of 100.
			Assert.Equal(0.42.ToString("P0", CultureInfo.CurrentCulture), cells[2].FormattedValue);
			Assert.Equal(TimeZoneInfo.FindSystemTimeZoneById("UTC").DisplayName, cells[3].FormattedValue);
		}

		[Fact]
		public void ProgressCellsUseTheCellStyleFormatWhenThereIsOne()
		{
			this.done.DefaultCellStyle.Format = "P1";
			this.done.DefaultCellStyle.FormatProvider = CultureInfo.InvariantCulture;

			// "P1" with the invariant culture turns 42 into 0.42 at one decimal, "42.0 %", in
			// place of the column's own percentage text.
			Assert.Equal("42.0 %", this.grid.Rows[0].Cells[2].FormattedValue);
		}

		[Fact]
		public void ProgressColumnFillAppearanceIsCopiedSerializedAndReset()
		{
			((Infragistics.Win.Appearance)this.done.FillAppearance).BackColor = Color.Red;
			// A changed fill colour makes the appearance non-default, so the designer would write
			// it out.
			Assert.True(this.done.ShouldSerializeFillAppearance());

			UltraProgressBarEditorColumn copy = (UltraProgressBarEditorColumn)this.done.Clone();
			Assert.Equal(Color.Red, ((Infragistics.Win.Appearance)copy.FillAppearance).BackColor);

			this.done.ResetFillAppearance();
			Assert.False(this.done.HasFillAppearance);
			Assert.Equal(Color.Empty, ((Infragistics.Win.Appearance)this.done.FillAppearance).BackColor);
		}

		[Fact]
		public void EditingATextCellWritesTheTextBack()
		{
			this.grid.CurrentCell = this.grid.Rows[0].Cells[0];
			Assert.True(this.grid.BeginEdit(true));

			// The editor belongs to the column, and its TextBox exists only while a cell is in
			// edit mode, as the null check after EndEdit shows.
			EditorWithText editor = (EditorWithText)this.name.Editor;
			Assert.True(editor.IsInEditMode);
			editor.TextBox.Text = "Rewrite";

			Assert.True(this.grid.EndEdit());
			Assert.Equal("Rewrite", this.table.Rows[0]["Name"]);
			Assert.False(editor.IsInEditMode);
			Assert.Null(editor.TextBox);
		}

		[Fact]
		public void TypingAnItemsTextIntoAComboCellCommitsItsDataValue()
		{
			UltraComboEditorColumn fruit = new UltraComboEditorColumn();
			fruit.DataPropertyName = "Priority";
			fruit.ValueList.ValueListItems.Add(1, "Apple");
			fruit.ValueList.ValueListItems.Add(2, "Pear");
			// This combo column is bound to the same Priority field as the option-set column, so
			// committing "Apple" changes row 0 from 2 to 1.
			this.grid.Columns.Add(fruit);

			this.grid.CurrentCell = this.grid.Rows[0].Cells[fruit.Index];
			Assert.True(this.grid.BeginEdit(true));
			((EditorWithText)fruit.Editor).TextBox.Text = "Apple";

			Assert.True(this.grid.EndEdit());
			Assert.Equal(1, this.table.Rows[0]["Priority"]);
			Assert.False(this.grid.IsCurrentCellInEditMode);
		}

		[Fact]
		public void TheClickThatStartsEditingChecksTheOptionUnderTheMouse()
		{
			DataGridViewCell cell = this.grid.Rows[0].Cells[1];
			// Lays out the option-set element for this cell so the third item, "Low", has a
			// rectangle in grid client coordinates.
			OptionSetEmbeddableUIElement element = (OptionSetEmbeddableUIElement)this.priority.ControlUIElement.GetElementFromCell((UltraDataGridViewCell)cell);
			element.VerifyChildElements();
			Rectangle low = element.ChildElements[2].Rect;
			// Puts the real cursor three pixels inside the left edge of "Low", halfway down, so
			// that BeginEdit(false) finds the mouse over that option.
			Cursor.Position = this.grid.PointToScreen(new Point(low.X + 3, low.Y + low.Height / 2));
			Application.DoEvents();

			this.grid.CurrentCell = cell;
			Assert.True(this.grid.BeginEdit(false));
			Assert.Equal(3, this.priority.Editor.Value);

			Assert.True(this.grid.EndEdit());
			Assert.Equal(3, this.table.Rows[0]["Priority"]);
			Assert.Equal("Low", cell.FormattedValue);
		}

		[Fact]
		public void OptionSetCellsEnterEditModeOnTypingKeysOnly()
		{
			// Letters, digits and a bare Space start editing. Shift+Space, function keys and Ctrl
			// combinations do not.
			Assert.True(this.priority.KeyEntersEditMode(new KeyEventArgs(Keys.A)));
			Assert.True(this.priority.KeyEntersEditMode(new KeyEventArgs(Keys.D5)));
			Assert.True(this.priority.KeyEntersEditMode(new KeyEventArgs(Keys.Space)));
			Assert.False(this.priority.KeyEntersEditMode(new KeyEventArgs(Keys.Space | Keys.Shift)));
			Assert.False(this.priority.KeyEntersEditMode(new KeyEventArgs(Keys.F1)));
			Assert.False(this.priority.KeyEntersEditMode(new KeyEventArgs(Keys.A | Keys.Control)));
			Assert.True(this.priority.IsInputKey(Keys.Delete, false));
		}

		[Fact]
		public void TheTimeZoneColumnRefusesAValueList()
		{
			Assert.Throws<NotSupportedException>(() => this.zone.ValueList = new ValueList());
		}
	}
}

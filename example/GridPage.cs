/*
 * Builds a three-row task table in memory and shows it in a DataGridView whose four columns are
 * the library's editor columns. Each column is tied to a table column by DataPropertyName: a text
 * editor for Name, an option set for Priority, a progress bar for Done and a time zone editor for
 * Zone.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraDataGridView;

namespace Example
{
	internal partial class MainForm
	{
		partial void AddGrid(TabPage page)
		{
			DataTable table = new DataTable("Tasks");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Priority", typeof(int));
			table.Columns.Add("Done", typeof(int));
			table.Columns.Add("Zone", typeof(string));
			// The Done values 80, 35 and 100 are what the progress bar column shows for each row.
			table.Rows.Add("Write the report", 1, 80, "UTC");
			// Only this row takes its zone from the running machine, so what it shows differs from
			// one machine to another.
			table.Rows.Add("Review the plan", 2, 35, TimeZoneInfo.Local.Id);
			table.Rows.Add("Ship the build", 3, 100, "UTC");

			DataGridView grid = new DataGridView();
			grid.Dock = DockStyle.Fill;
			// Turned off so the grid shows just the four columns added below instead of generating
			// its own from the table.
			grid.AutoGenerateColumns = false;
			grid.RowTemplate.Height = 28;

			UltraTextEditorColumn name = new UltraTextEditorColumn();
			name.HeaderText = "Name";
			name.DataPropertyName = "Name";
			name.MultiLine = false;
			name.Width = 180;

			UltraOptionSetEditorColumn priority = new UltraOptionSetEditorColumn();
			priority.HeaderText = "Priority";
			priority.DataPropertyName = "Priority";
			// The option set stores the integer and shows the text, so the first row, with
			// Priority 1, comes up with High chosen.
			priority.ValueList.ValueListItems.Add(1, "High");
			priority.ValueList.ValueListItems.Add(2, "Normal");
			priority.ValueList.ValueListItems.Add(3, "Low");
			priority.ItemSpacingHorizontal = 8;
			priority.Width = 230;

			UltraProgressBarEditorColumn done = new UltraProgressBarEditorColumn();
			done.HeaderText = "Done";
			done.DataPropertyName = "Done";
			done.Width = 150;

			UltraTimeZoneEditorColumn zone = new UltraTimeZoneEditorColumn();
			zone.HeaderText = "Time zone";
			zone.DataPropertyName = "Zone";
			// Fill lets the zone column take whatever width is left after the fixed 180, 230 and
			// 150 pixel columns.
			zone.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			grid.Columns.AddRange(new DataGridViewColumn[] { name, priority, done, zone });
			// Bound after the columns are added, so each column picks its value from the table
			// column named in its DataPropertyName.
			grid.DataSource = table;
			page.Controls.Add(grid);
		}
	}
}

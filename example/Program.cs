// The example host: Excel can't be had here, so this small program does Excel's part for the
// add-in on the stand-ins of stubs/. It loads brarotro.Connect as Excel does and shows one window
// standing for Excel: the menu bar and the right-click menu as the add-in filled them, the active
// sheet's cells, a way to switch sheets, and Edit > Undo. See README.md.
using System;
using System.IO;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;
using brarotro;
using Extensibility;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

static class Program
{
	[STAThread]
	static void Main()
	{
		if (!File.Exists("sample.dm"))
			MakeSampleDatabase("sample.dm");
		Console.WriteLine("Sample database: " + Path.GetFullPath("sample.dm"));
		Excel.Application excel = new Excel.Application();
		Connect addIn = new Connect();
		Array custom = new object[0];
		addIn.OnConnection(excel, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
		Application.Run(new ExcelWindow(excel, addIn));
	}

	// The .dm file from the schema and the sample rows, made through the add-in's OleDb.
	static void MakeSampleDatabase(string path)
	{
		File.WriteAllBytes(path, new byte[0]);
		OleDbConnection cn = new OleDbConnection("Data Source=" + path);
		cn.Open();
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		string sql = File.ReadAllText(Path.Combine(dir, "schema.sql")) + File.ReadAllText(Path.Combine(dir, "sample.sql"));
		foreach (string statement in sql.Split(';').Where(s => s.Trim() != ""))
			new OleDbCommand(statement, cn).ExecuteReader().Close();
	}
}

class ExcelWindow : Form
{
	readonly Excel.Application excel;
	readonly Connect addIn;
	readonly DataGridView grid = new DataGridView();

	public ExcelWindow(Excel.Application excel, Connect addIn)
	{
		this.excel = excel;
		this.addIn = addIn;
		Text = "Excel (example host)";
		Width = 900;
		Height = 600;

		MenuStrip menu = new MenuStrip();
		ToolStripMenuItem edit = new ToolStripMenuItem("&Edit");
		ToolStripMenuItem undo = new ToolStripMenuItem("&Undo");
		undo.Click += delegate { new ExcelFunction().DoUndo(); ShowSheet(); };
		edit.DropDownItems.Add(undo);
		edit.DropDownOpening += delegate
		{
			ExcelFunction undoStack = new ExcelFunction();
			undo.Text = undoStack.CanUndo() ? undoStack.GetNextUndoLabel() : "&Undo";
			undo.Enabled = undoStack.CanUndo();
		};
		ToolStripMenuItem sheets = new ToolStripMenuItem("&Sheets");
		sheets.DropDownItems.Add("");
		sheets.DropDownOpening += delegate
		{
			sheets.DropDownItems.Clear();
			foreach (Excel.Worksheet sheet in excel.ActiveWorkbook.Worksheets)
			{
				Excel.Worksheet each = sheet;
				ToolStripMenuItem item = new ToolStripMenuItem(sheet.Name) { Checked = sheet == excel.ActiveSheet };
				item.Click += delegate { each.Activate(); ShowSheet(); };
				sheets.DropDownItems.Add(item);
			}
		};
		menu.Items.Add(edit);
		menu.Items.Add(sheets);
		AddControls(menu.Items, excel.CommandBars["Worksheet Menu Bar"].Controls);

		ContextMenuStrip cellMenu = new ContextMenuStrip();
		cellMenu.Opening += (sender, e) =>
		{
			cellMenu.Items.Clear();
			AddControls(cellMenu.Items, excel.CommandBars["Cell"].Controls);
			e.Cancel = cellMenu.Items.Count == 0;
		};

		grid.Dock = DockStyle.Fill;
		grid.AllowUserToAddRows = false;
		grid.ContextMenuStrip = cellMenu;
		grid.ColumnCount = 12;
		for (int c = 0; c < grid.ColumnCount; c++)
			grid.Columns[c].HeaderText = ((char) ('A' + c)).ToString();
		grid.CellMouseDown += (sender, e) =>
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
				grid.CurrentCell = grid[e.ColumnIndex, e.RowIndex];
		};
		grid.CurrentCellChanged += delegate
		{
			if (grid.CurrentCell != null)
				Cell(grid.CurrentCell.RowIndex + 1, grid.CurrentCell.ColumnIndex + 1).Select();
		};
		// Only text that the user changed reaches the sheet; an edit left as it began writes
		// nothing, so what a dialog wrote into the cell meanwhile stays.
		object editStart = null;
		grid.CellBeginEdit += (sender, e) => editStart = grid[e.ColumnIndex, e.RowIndex].Value;
		grid.CellEndEdit += (sender, e) =>
		{
			if (Convert.ToString(grid[e.ColumnIndex, e.RowIndex].Value) != Convert.ToString(editStart))
				Cell(e.RowIndex + 1, e.ColumnIndex + 1).Value = grid[e.ColumnIndex, e.RowIndex].Value;
		};
		Controls.Add(grid);
		Controls.Add(menu);
		MainMenuStrip = menu;

		// Back from a dialog: activation, or the pointer over the grid where no window manager
		// activates windows (Xvfb).
		Activated += delegate { ShowSheet(); };
		grid.MouseEnter += delegate
		{
			if (!grid.IsCurrentCellInEditMode)
				ShowSheet();
		};
		FormClosed += delegate
		{
			Array custom = new object[0];
			addIn.OnBeginShutdown(ref custom);
			addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
		};
		ShowSheet();
	}

	Excel.Range Cell(int row, int column)
	{
		return (Excel.Range) ((Excel.Worksheet) excel.ActiveSheet).Cells[row, column];
	}

	// Mirrors command bar controls as menu items: popups as submenus, read afresh as they open.
	void AddControls(ToolStripItemCollection items, Office.CommandBarControls controls)
	{
		foreach (Office.CommandBarControl control in controls)
		{
			if (control.BeginGroup && items.Count > 0)
				items.Add(new ToolStripSeparator());
			ToolStripMenuItem item = new ToolStripMenuItem(control.Caption) { Enabled = control.Enabled };
			Office.CommandBarPopup popup = control as Office.CommandBarPopup;
			if (popup != null)
			{
				item.DropDownItems.Add("");
				item.DropDownOpening += delegate
				{
					item.DropDownItems.Clear();
					AddControls(item.DropDownItems, popup.Controls);
				};
			}
			else
			{
				item.Click += delegate { control.Execute(); ShowSheet(); };
			}
			items.Add(item);
		}
	}

	// Shows the active sheet's cells, with the active cell as the grid's current cell.
	void ShowSheet()
	{
		Excel.Worksheet sheet = (Excel.Worksheet) excel.ActiveSheet;
		Excel.Range active = excel.ActiveCell;
		Excel.Range last = Cell(1, 1).SpecialCells(Excel.XlCellType.xlCellTypeLastCell, null);
		grid.RowCount = Math.Max(Math.Max(40, last.Row), active.Row) + 10;
		for (int r = 0; r < grid.RowCount; r++)
		{
			grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
			for (int c = 0; c < grid.ColumnCount; c++)
				grid[c, r].Value = Cell(r + 1, c + 1).Value;
		}
		grid.CurrentCell = grid[Math.Min(active.Column, grid.ColumnCount) - 1, active.Row - 1];
		Text = sheet.Name + " - Excel (example host)";
	}
}

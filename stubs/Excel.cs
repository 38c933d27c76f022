// Stand-in for Excel (Microsoft.Office.Interop.Excel): a plain in-memory Excel with workbooks,
// worksheets and cells. A formula is kept as the text written; nothing is evaluated. Ranges are
// live as in Excel: inserting or deleting a row moves every Range below it, while a sheet's
// selection (the active cell) is an address that stays put. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlCalculation
	{
		xlCalculationAutomatic = -4105,
		xlCalculationManual = -4135
	}

	public enum XlCellType
	{
		xlCellTypeLastCell = 11
	}

	public enum XlInsertShiftDirection
	{
		xlShiftDown = -4121
	}

	public enum XlDeleteShiftDirection
	{
		xlShiftUp = -4162
	}

	public enum XlSheetVisibility
	{
		xlSheetVisible = -1,
		xlSheetHidden = 0
	}

	public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);

	public class Application
	{
		public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;

		// Excel starts with one new workbook of one sheet.
		public Application()
		{
			Workbook book = new Workbook(this, "");
			book.Worksheets.Add(null, null, null, null);
			ActiveWorkbook = book;
		}

		public CommandBars CommandBars { get; } = new CommandBars("Worksheet Menu Bar", "Cell");
		public Workbook ActiveWorkbook { get; private set; }
		public XlCalculation Calculation { get; set; } = XlCalculation.xlCalculationAutomatic;
		public bool ScreenUpdating { get; set; } = true;

		public object ActiveSheet
		{
			get { return ActiveWorkbook.Worksheets.active; }
		}

		public Range ActiveCell
		{
			get
			{
				Worksheet sheet = ActiveWorkbook.Worksheets.active;
				return new Range(sheet, sheet.selectedRow, sheet.selectedColumn, false);
			}
		}

		// Formulas are not evaluated here, so there is nothing to recalculate.
		public void Calculate()
		{
		}

		// Excel puts the text on its Edit > Undo item, which runs the procedure; the host here
		// (example/) builds that item from the add-in's own undo stack instead.
		public void OnUndo(string Text, string Procedure)
		{
		}

		internal void Activate(Workbook book)
		{
			ActiveWorkbook = book;
			WorkbookActivate?.Invoke(book);
		}
	}

	public class Workbook
	{
		private readonly Application application;

		public Workbook(Application application, string path)
		{
			this.application = application;
			Path = path;
			Worksheets = new Sheets();
		}

		public string Path { get; }
		public Sheets Worksheets { get; }

		public void Activate()
		{
			application.Activate(this);
		}

		// The printer's stand-in: each visible sheet's name and filled cells go to standard output.
		public void PrintOut()
		{
			foreach (Worksheet sheet in Worksheets)
			{
				if (sheet.Visible != XlSheetVisibility.xlSheetVisible)
					continue;
				Console.WriteLine(sheet.Name);
				foreach (KeyValuePair<Tuple<int, int>, object> cell in sheet.cells.OrderBy(c => c.Key))
					Console.WriteLine("R" + cell.Key.Item1 + "C" + cell.Key.Item2 + "\t" + cell.Value);
			}
		}
	}

	public class Sheets : IEnumerable
	{
		private readonly List<Worksheet> sheets = new List<Worksheet>();
		internal Worksheet active;

		// As in Excel, a name that no sheet has is an error.
		public object this[object index]
		{
			get { return sheets.First(s => s.Name == (string) index); }
		}

		// A new sheet is named after the count and becomes the active sheet.
		public object Add(object Before, object After, object Count, object Type)
		{
			Worksheet sheet = new Worksheet(this, "Sheet" + (sheets.Count + 1));
			sheets.Add(sheet);
			active = sheet;
			return sheet;
		}

		public IEnumerator GetEnumerator()
		{
			return sheets.GetEnumerator();
		}
	}

	public class Worksheet
	{
		private readonly Sheets parent;
		internal readonly Dictionary<Tuple<int, int>, object> cells = new Dictionary<Tuple<int, int>, object>();
		internal readonly List<WeakReference<Range>> ranges = new List<WeakReference<Range>>();
		internal int selectedRow = 1;
		internal int selectedColumn = 1;

		internal Worksheet(Sheets parent, string name)
		{
			this.parent = parent;
			Name = name;
		}

		public string Name { get; set; }
		public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;
		public Range Cells
		{
			get { return new Range(this, 1, 1, false); }
		}

		// Takes an absolute A1 address such as "$B$1".
		public Range get_Range(object Cell1, object Cell2)
		{
			string address = ((string) Cell1).Replace("$", "").ToUpperInvariant();
			int column = 0;
			int i = 0;
			for (; i < address.Length && char.IsLetter(address[i]); i++)
				column = column * 26 + (address[i] - 'A' + 1);
			return new Range(this, int.Parse(address.Substring(i)), column, false);
		}

		public void Activate()
		{
			parent.active = this;
		}

		internal object GetValue(int row, int column)
		{
			object value;
			cells.TryGetValue(Tuple.Create(row, column), out value);
			return value;
		}

		// An empty string clears the cell, as in Excel.
		internal void SetValue(int row, int column, object value)
		{
			if (value == null || value as string == "")
				cells.Remove(Tuple.Create(row, column));
			else
				cells[Tuple.Create(row, column)] = value;
		}

		// Moves every cell and every live Range at or below the row by the shift (1 or -1).
		internal void ShiftRows(int row, int shift)
		{
			List<KeyValuePair<Tuple<int, int>, object>> moved = cells.Where(c => c.Key.Item1 >= row).ToList();
			foreach (KeyValuePair<Tuple<int, int>, object> cell in moved)
				cells.Remove(cell.Key);
			foreach (KeyValuePair<Tuple<int, int>, object> cell in moved)
				if (shift > 0 || cell.Key.Item1 > row)
					cells[Tuple.Create(cell.Key.Item1 + shift, cell.Key.Item2)] = cell.Value;
			ranges.RemoveAll(w => { Range r; return !w.TryGetTarget(out r); });
			foreach (WeakReference<Range> w in ranges)
			{
				Range r;
				if (w.TryGetTarget(out r) && (shift > 0 ? r.Row >= row : r.Row > row))
					r.Row += shift;
			}
		}
	}

	public class Range
	{
		private readonly Worksheet sheet;
		private readonly bool entireRow;

		internal Range(Worksheet sheet, int row, int column, bool entireRow)
		{
			this.sheet = sheet;
			Row = row;
			Column = column;
			this.entireRow = entireRow;
			sheet.ranges.Add(new WeakReference<Range>(this));
		}

		public int Row { get; internal set; }
		public int Column { get; }

		public object Value
		{
			get { return sheet.GetValue(Row, Column); }
			set { sheet.SetValue(Row, Column, value); }
		}

		public object Value2
		{
			get { return Value; }
			set { Value = value; }
		}

		public Range EntireRow
		{
			get { return new Range(sheet, Row, 1, true); }
		}

		// The cell at a 1-based row and column counted from this range's top left cell.
		public object this[object RowIndex, object ColumnIndex]
		{
			get { return new Range(sheet, Row + (int) RowIndex - 1, Column + (int) ColumnIndex - 1, false); }
		}

		public Range get_Offset(object RowOffset, object ColumnOffset)
		{
			return new Range(sheet, Row + (int) RowOffset, Column + (int) ColumnOffset, false);
		}

		public OffsetIndexer Offset
		{
			get { return new OffsetIndexer(this); }
		}

		public object Insert(object Shift, object CopyOrigin)
		{
			if (entireRow)
				sheet.ShiftRows(Row, 1);
			return true;
		}

		public object Delete(object Shift)
		{
			if (entireRow)
				sheet.ShiftRows(Row, -1);
			return true;
		}

		// The last cell of the sheet's used area: its last used row and last used column.
		public Range SpecialCells(XlCellType Type, object Value)
		{
			int lastRow = sheet.cells.Keys.Select(k => k.Item1).DefaultIfEmpty(1).Max();
			int lastColumn = sheet.cells.Keys.Select(k => k.Item2).DefaultIfEmpty(1).Max();
			return new Range(sheet, lastRow, lastColumn, false);
		}

		public object Copy(object Destination)
		{
			((Range) Destination).Value = Value;
			return true;
		}

		public object Select()
		{
			sheet.Activate();
			sheet.selectedRow = Row;
			sheet.selectedColumn = Column;
			return true;
		}

		public class OffsetIndexer
		{
			private readonly Range range;

			internal OffsetIndexer(Range range)
			{
				this.range = range;
			}

			public Range this[object RowOffset, object ColumnOffset]
			{
				get { return range.get_Offset(RowOffset, ColumnOffset); }
			}
		}
	}
}

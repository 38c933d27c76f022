using System;
using System.IO;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;
using brarotro;
using Extensibility;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays Excel's part for the tests: a stand-in Application with the add-in loaded through
/// OnConnection, the test database in 'DM Elec'!B1, menu items clicked through Execute.
/// </summary>
public class Host : IDisposable
{
	public static readonly string Db = MakeDb();
	public readonly Excel.Application App = new Excel.Application();
	public readonly Connect AddIn = new Connect();

	public Host(bool withDb = true)
	{
		ExcelFunction.undo.Clear();
		Array custom = new object[0];
		AddIn.OnConnection(App, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
		if (withDb)
		{
			DBStorage.GetElecWorksheet(App.ActiveWorkbook, true).get_Range("$B$1", "$B$1").Value = Db;
			((Excel.Worksheet) App.ActiveWorkbook.Worksheets["Sheet1"]).Activate();
			App.ActiveWorkbook.Activate();
		}
	}

	// The database is made the way the add-in reads it: through its OleDb, statement by statement.
	static string MakeDb()
	{
		string path = Path.Combine(Path.GetTempPath(), "brarotro-tests-" + Guid.NewGuid() + ".dm");
		File.WriteAllBytes(path, new byte[0]);
		OleDbConnection cn = new OleDbConnection("Data Source=" + path);
		cn.Open();
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		string sql = File.ReadAllText(Path.Combine(dir, "schema.sql")) + File.ReadAllText(Path.Combine(dir, "data.sql"));
		foreach (string statement in sql.Split(';').Where(s => s.Trim() != ""))
			new OleDbCommand(statement, cn).ExecuteReader().Close();
		return path;
	}

	public Excel.Worksheet Sheet
	{
		get { return (Excel.Worksheet) App.ActiveSheet; }
	}

	public Office.CommandBarControl Item(string bar, params string[] path)
	{
		Office.CommandBarControls controls = App.CommandBars[bar].Controls;
		Office.CommandBarControl found = null;
		foreach (string caption in path)
		{
			found = controls.Cast<Office.CommandBarControl>().Single(c => c.Caption.Replace("&", "") == caption);
			controls = (found as Office.CommandBarPopup)?.Controls;
		}
		return found;
	}

	// Clicks the Electrical menu item and returns the dialog it opened.
	public T Open<T>(params string[] path) where T : Form
	{
		Office.CommandBarControl item = Item("Worksheet Menu Bar", new[] { "Electrical" }.Concat(path).ToArray());
		return CloseModal(() => { item.Execute(); return Application.OpenForms.OfType<T>().Last(); });
	}

	public static Control Find(Form form, string name)
	{
		return form.Controls.Find(name, true)[0];
	}

	public static void Choose(Form form, string name, string text)
	{
		ComboBox combo = (ComboBox) Find(form, name);
		combo.SelectedIndex = combo.FindStringExact(text);
	}

	public static void Pick(Form form, string name, params string[] items)
	{
		ListBox list = (ListBox) Find(form, name);
		list.ClearSelected();
		foreach (string item in items)
			list.SetSelected(list.FindStringExact(item), true);
	}

	public static void Click(Form form, string name)
	{
		CloseModal(() => { ((Button) Find(form, name)).PerformClick(); return 0; });
	}

	public Excel.Range Cell(int row, int column)
	{
		return (Excel.Range) Sheet.Cells[row, column];
	}

	public object Value(int row, int column)
	{
		return Cell(row, column).Value;
	}

	// Answers the modal window that the call opens (a message box or a file dialog) by closing it,
	// so that no error box leaves the run waiting.
	public static T CloseModal<T>(Func<T> call)
	{
		Timer timer = new Timer { Interval = 200 };
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
			{
				timer.Stop();
				form.Close();
			}
		};
		timer.Start();
		T result = call();
		timer.Dispose();
		return result;
	}

	public void Dispose()
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			form.Close();
	}
}

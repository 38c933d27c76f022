/*
 * Checks the menus that OnConnection builds and how they follow the workbook's database.
 * Host(false) loads the add-in without writing the database cell, so the tests start with no
 * database. Writing the path into the settings sheet and then activating the workbook is expected
 * to enable every item and copy the Electrical menu once onto the Cell right-click bar. Unloading
 * must empty both bars. Hide and Print is checked through the console output, which the test
 * captures and then restores.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brarotro;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

public class MenuTests
{
	static string[] Captions(Office.CommandBarControl popup)
	{
		// Removes the & accelerator marks so that captions can be compared as plain text.
		return ((Office.CommandBarPopup) popup).Controls.Cast<Office.CommandBarControl>().Select(c => c.Caption.Replace("&", "")).ToArray();
	}

	[Fact]
	public void LoadingPutsTheElectricalMenuOnTheMenuBar()
	{
		using (Host host = new Host(false))
		{
			Office.CommandBarControl menu = host.Item("Worksheet Menu Bar", "Electrical");
			Assert.Equal(new[] { "Select Database...", "Quick Insert Label", "Lighting", "Rooms", "Receptacle Quantity",
				"Switch Quantity", "Junction Box Quantity", "Equipment Quantity", "Panel Breaker Quantity",
				"MCC Starter Quantity", "Panel Load", "One Line Devices", "Calculate", "Hide and Print" }, Captions(menu));
			// The One Line Devices submenu is expected to hold exactly 10 items.
			Assert.Equal(10, Captions(host.Item("Worksheet Menu Bar", "Electrical", "One Line Devices")).Length);
			// With no database, nothing is added to the Cell right-click bar.
			Assert.Empty(host.App.CommandBars["Cell"].Controls.Cast<object>());
		}
	}

	[Fact]
	public void SelectDatabaseEnablesTheMenuAndAddsTheRightClickCopy()
	{
		using (Host host = new Host(false))
		{
			Office.CommandBarControls items = ((Office.CommandBarPopup) host.Item("Worksheet Menu Bar", "Electrical")).Controls;
			// Without a database only the first two and the last three items are enabled.
			Assert.Equal(Enumerable.Range(1, 14).Select(i => i <= 2 || i >= 12), items.Cast<Office.CommandBarControl>().Select(c => c.Enabled));

			DBStorage.GetElecWorksheet(host.App.ActiveWorkbook, true).get_Range("$B$1", "$B$1").Value = Host.Db;
			// Activating the workbook is what makes the add-in look at the database cell again, so
			// the menus change only after this call.
			host.App.ActiveWorkbook.Activate();
			Assert.All(items.Cast<Office.CommandBarControl>(), c => Assert.True(c.Enabled));
			// The right-click copy must carry the same captions, in the same order, as the menu
			// bar's Electrical menu.
			Assert.Equal(Captions(host.Item("Worksheet Menu Bar", "Electrical")), Captions(host.Item("Cell", "Electrical")));

			// A second activation adds no second copy.
			host.App.ActiveWorkbook.Activate();
			Assert.Single(host.App.CommandBars["Cell"].Controls.Cast<object>());
		}
	}

	[Fact]
	public void AnEmptyDatabaseCellCountsAsNoDatabase()
	{
		using (Host host = new Host(false))
		{
			// The settings sheet exists but B1 is left empty.
			DBStorage.GetElecWorksheet(host.App.ActiveWorkbook, true);
			host.App.ActiveWorkbook.Activate();
			// An empty cell must read as an empty database path, which keeps the items disabled
			// and the Cell bar empty.
			Assert.Equal("", DBStorage.GetDB());
			Assert.False(host.Item("Worksheet Menu Bar", "Electrical", "Receptacle Quantity").Enabled);
			Assert.Empty(host.App.CommandBars["Cell"].Controls.Cast<object>());
		}
	}

	[Fact]
	public void SelectDatabaseGivesTheUserSheetBack()
	{
		using (Host host = new Host(false))
		{
			// CloseModal closes the file dialog unanswered; the user's sheet is still expected to
			// be active, and the settings sheet is expected to exist afterward.
			Host.CloseModal(() => { host.Item("Worksheet Menu Bar", "Electrical", "Select Database...").Execute(); return 0; });
			Assert.Equal("Sheet1", host.Sheet.Name);
			Assert.NotNull(DBStorage.GetElecWorksheet(host.App.ActiveWorkbook, false));
		}
	}

	[Fact]
	public void UnloadingRemovesBothMenus()
	{
		using (Host host = new Host())
		{
			Array custom = new object[0];
			// OnBeginShutdown and then OnDisconnection are called in the order Excel uses when it
			// closes.
			host.AddIn.OnBeginShutdown(ref custom);
			host.AddIn.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			Assert.Empty(host.App.CommandBars["Worksheet Menu Bar"].Controls.Cast<object>());
			Assert.Empty(host.App.CommandBars["Cell"].Controls.Cast<object>());
		}
	}

	[Fact]
	public void HideAndPrintHidesTheSettingsSheetAndPrintsTheRest()
	{
		using (Host host = new Host())
		{
			host.Cell(1, 1).Value = "Panels";
			var output = new System.IO.StringWriter();
			// Printing is captured by redirecting Console.Out. Standard output is restored
			// afterward with an auto-flushing writer, so later tests still write to the console.
			Console.SetOut(output);
			host.Item("Worksheet Menu Bar", "Electrical", "Hide and Print").Execute();
			Console.SetOut(new System.IO.StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
			Assert.Equal(Excel.XlSheetVisibility.xlSheetHidden, DBStorage.GetElecWorksheet(host.App.ActiveWorkbook, false).Visible);
			Assert.Contains("Panels", output.ToString());
			// The database path sits only on the hidden settings sheet, so its absence from the
			// output shows that that sheet was not printed.
			Assert.DoesNotContain(Host.Db, output.ToString());
		}
	}
}

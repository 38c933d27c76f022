/*
 * Drives each Electrical menu dialog the way a user would: Host.Open clicks the menu item, the
 * helpers pick list rows, combo entries and radio buttons, and Host.Click presses an insert
 * button. The tests then read the sheet back and compare labels and formulas. The expected formula
 * text shows how each choice becomes an argument. Several tests close the dialog and reopen it
 * without choosing anything, which checks that the dialog restores its last choices. InsertTwoRows
 * also checks that rows are inserted above the active row instead of overwriting it.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using brarotro;
using Xunit;

/// <summary>
/// The dialogs of the Electrical menu, each opened from its item, a choice made and its insert
/// button clicked.
/// </summary>
public class DialogTests
{
	/// <summary>
	/// The formula reference to the cell where Host writes the database path; every expected
	/// formula passes it as its first argument.
	/// </summary>
	const string Db = "'DM Elec'!$B$1";

	/// <summary>
	/// This only sets the named radio button. InsertTwoRows uses it to check the button named
	/// insert, so the insert choice, not the overwrite one, is made there.
	/// </summary>
	static void Overwrite(Form form, string name, bool overwrite)
	{
		((RadioButton) Host.Find(form, name)).Checked = overwrite;
	}

	[Theory]
	[InlineData("Light Fixture Callout", "A", "B", "C's")]
	[InlineData("Room Number", "101", "102", "103")]
	[InlineData("Room Type", "Corridor", "Office", null)]
	[InlineData("Lighting Group", "G1", "G2", null)]
	public void QuickInsertLabelWritesTheSelectedNamesDownTheColumn(string item, string first, string second, string third)
	{
		using (Host host = new Host())
		{
			// Every row of the list is selected. The null entries expect the column to stop after
			// the last name, with nothing written past the list.
			frmInsertLabels form = host.Open<frmInsertLabels>("Quick Insert Label", item);
			ListBox list = (ListBox) Host.Find(form, "m_labelList");
			for (int i = 0; i < list.Items.Count; i++)
				list.SetSelected(i, true);
			Host.Click(form, "m_insert");
			Assert.Equal(new object[] { first, second, third, null }, new[] { host.Value(1, 1), host.Value(2, 1), host.Value(3, 1), host.Value(4, 1) });
		}
	}

	[Fact]
	public void LightFixtureQuantity()
	{
		using (Host host = new Host())
		{
			// With Insert Both, the label goes in the active cell and the formula in the next
			// column of the same row.
			frmLFCount form = host.Open<frmLFCount>("Lighting", "Light Fixture Quantity");
			Overwrite(form, "overwrite", true);
			Host.Pick(form, "callouts", "A");
			Host.Pick(form, "lbFloors", "First");
			Host.Pick(form, "lbRooms", "101");
			Host.Choose(form, "comboDrawing", "E1");
			Host.Choose(form, "comboLayerSystem", "Normal");
			Host.Choose(form, "comboLightingGroup", "G1");
			((CheckBox) Host.Find(form, "m_controlExempt")).Checked = true;
			Host.Click(form, "btnInsertBoth");
			Assert.Equal("A", host.Value(1, 1));
			// The checked m_controlExempt box becomes TRUE. Each chosen floor and room is passed
			// as its own argument, with a FLOOR: or ROOM: prefix.
			Assert.Equal("=LightFixtureCount2(" + Db + ", \"A\", \"E1\", \"Normal\", TRUE, \"G1\", \"FLOOR:First\", \"ROOM:101\")", host.Value(1, 2));
		}
	}

	[Fact]
	public void LightFixtureQuantityChoosesTheSameFloorsAndRoomsNextTime()
	{
		using (Host host = new Host())
		{
			frmLFCount form = host.Open<frmLFCount>("Lighting", "Light Fixture Quantity");
			Overwrite(form, "overwrite", true);
			Host.Pick(form, "callouts", "A");
			// These are the placeholder entries for items with no floor or room. Two room picks
			// give two separate ROOM: arguments.
			Host.Pick(form, "lbFloors", "<Not on a Floor>");
			Host.Pick(form, "lbRooms", "<Not in a Room>", "102");
			Host.Click(form, "btnInsertQuantity");
			object first = host.Value(1, 1);
			form.Close();
			// Nothing is picked after reopening, so the same formula can only appear if the dialog
			// restores the callout, floor and room choices it saved.
			form = host.Open<frmLFCount>("Lighting", "Light Fixture Quantity");
			Host.Click(form, "btnInsertQuantity");
			Assert.Equal(first, host.Value(1, 1));
			Assert.Contains("\"FLOOR:<Not on a Floor>\", \"ROOM:<Not in a Room>\", \"ROOM:102\")", (string) first);
		}
	}

	// Picks the rows and the attribute, clicks Insert Both and returns the two rows written.
	static object[] Attribute<T>(string menu, string item, string list, string choice, params string[] rows) where T : Form
	{
		using (Host host = new Host())
		{
			// Rows chosen in m_callouts go down column 1, and each one's formula goes beside it in
			// column 2.
			T form = host.Open<T>(menu, item);
			Overwrite(form, "m_overwrite", true);
			Host.Pick(form, "m_callouts", rows);
			Host.Pick(form, list, choice);
			Host.Click(form, "m_insertBoth");
			return new[] { host.Value(1, 1), host.Value(1, 2), host.Value(2, 1), host.Value(2, 2) };
		}
	}

	[Fact]
	public void LightFixtureAttributes()
	{
		// The Total Watts attribute maps to the LFWatts1 function.
		Assert.Equal(new object[] { "A", "=LFWatts1(" + Db + ", \"A\")", "B", "=LFWatts1(" + Db + ", \"B\")" },
			Attribute<frmLtgFunctions>("Lighting", "Light Fixture Attributes", "m_attributes", "Total Watts", "A", "B"));
	}

	[Fact]
	public void LightingGroupAttributes()
	{
		Assert.Equal(new object[] { "G1", "=LtgGroupArea1(" + Db + ", \"G1\")", "G2", "=LtgGroupArea1(" + Db + ", \"G2\")" },
			Attribute<frmLtgGroupAttributes>("Lighting", "Lighting Group Attributes", "m_attributes", "Area", "G1", "G2"));
	}

	[Fact]
	public void LightingGroupAttributesShowsTheAttributeItInserts()
	{
		using (Host host = new Host())
		{
			// Insert Attribute writes only the formula, so row 1 column 1 holds the formula, not a
			// label.
			frmLtgGroupAttributes form = host.Open<frmLtgGroupAttributes>("Lighting", "Lighting Group Attributes");
			Overwrite(form, "m_overwrite", true);
			Host.Pick(form, "m_callouts", "G1");
			Host.Pick(form, "m_attributes", "Length");
			Host.Click(form, "m_insertAttribute");
			form.Close();
			// The reopened dialog is expected to show Length as selected, and to still know G1
			// without a new pick.
			form = host.Open<frmLtgGroupAttributes>("Lighting", "Lighting Group Attributes");
			Assert.Equal("Length", ((ListBox) Host.Find(form, "m_attributes")).SelectedItem);
			Host.Click(form, "m_insertAttribute");
			Assert.Equal("=LtgGroupLength1(" + Db + ", \"G1\")", host.Value(1, 1));
		}
	}

	[Fact]
	public void RoomAttributes()
	{
		// Area that leaves out lighting groups becomes FALSE as the last argument;
		// RoomTypeAttributes expects TRUE for the including choice.
		Assert.Equal(new object[] { "101", "=RoomArea1(" + Db + ", \"101\", FALSE)", "102", "=RoomArea1(" + Db + ", \"102\", FALSE)" },
			Attribute<frmRoomAttributes>("Rooms", "Room Attributes", "m_attributes", "Area (Not Including Lighting Groups)", "101", "102"));
	}

	[Fact]
	public void RoomTypeAttributes()
	{
		Assert.Equal(new object[] { "Corridor", "=RoomTypeArea1(" + Db + ", \"Corridor\", TRUE)", "Office", "=RoomTypeArea1(" + Db + ", \"Office\", TRUE)" },
			Attribute<frmRoomTypeAttributes>("Rooms", "Room Type Attributes", "m_attributes", "Area (Including Lighting Groups)", "Corridor", "Office"));
	}

	[Fact]
	public void RoomLightingWatts()
	{
		// The group chosen in m_ltgGroups goes into the formula after the room.
		Assert.Equal(new object[] { "101", "=RoomLtgWatts1(" + Db + ", \"101\", \"G2\")", "103", "=RoomLtgWatts1(" + Db + ", \"103\", \"G2\")" },
			Attribute<frmRoomLtgWatts>("Rooms", "Room Lighting Watts", "m_ltgGroups", "G2", "101", "103"));
	}

	[Fact]
	public void RoomLightingWattsFallsBackToTheFirstGroupWhenTheSavedOneIsGone()
	{
		using (Host host = new Host())
		{
			OleDbConnection db = Connect.databases.GetConnection(Host.Db);
			// G3 is added so that it can be chosen and saved. It is deleted before the dialog
			// reopens, so the saved choice no longer exists in tblLtgGroup.
			new OleDbCommand("insert into tblLtgGroup values ('G3')", db).ExecuteReader().Close();
			frmRoomLtgWatts form = host.Open<frmRoomLtgWatts>("Rooms", "Room Lighting Watts");
			Overwrite(form, "m_overwrite", true);
			Host.Pick(form, "m_callouts", "101");
			Host.Pick(form, "m_ltgGroups", "G3");
			Host.Click(form, "m_insertAttribute");
			new OleDbCommand("delete from tblLtgGroup where sName = 'G3'", db).ExecuteReader().Close();
			form.Close();
			form = host.Open<frmRoomLtgWatts>("Rooms", "Room Lighting Watts");
			Host.Click(form, "m_insertAttribute");
			// With G3 gone, the formula is expected to use G1, the first group.
			Assert.Equal("=RoomLtgWatts1(" + Db + ", \"101\", \"G1\")", host.Value(1, 1));
		}
	}

	// Row 2 is the active row; Insert New Rows puts the two items above it, each a copy of it.
	static void InsertTwoRows<T>(string item, string list, string first, string second, string formula) where T : Form
	{
		using (Host host = new Host())
		{
			// The user's value in column 3 of the active row, and the row below it, show what the
			// insert moves and what it copies.
			host.Cell(2, 3).Value = "user";
			host.Cell(3, 1).Value = "below";
			host.Cell(2, 1).Select();
			T form = host.Open<T>(item);
			Overwrite(form, "insert", true);
			Host.Pick(form, list, first, second);
			Host.Click(form, "btnInsertBoth");
			// The label keeps a double quote as it is, but in the formula's string argument it is
			// doubled: 4" Box becomes 4"" Box. Only the first item needs this, because the second
			// items have no quotes.
			string quoted = first.Replace("\"", "\"\"");
			// The two new rows each carry a copy of "user". The original row is pushed down to row
			// 4 with its first two cells still empty, and "below" ends up in row 5.
			Assert.Equal(new object[] { first, string.Format(formula, quoted), "user", second, string.Format(formula, second), "user", null, null, "user", "below" },
				new[] { host.Value(2, 1), host.Value(2, 2), host.Value(2, 3), host.Value(3, 1), host.Value(3, 2), host.Value(3, 3),
					host.Value(4, 1), host.Value(4, 2), host.Value(4, 3), host.Value(5, 1) });
		}
	}

	[Fact]
	public void ReceptacleQuantity()
	{
		InsertTwoRows<frmRecCount>("Receptacle Quantity", "callouts", "R1", "R2", "=ReceptacleCount1(" + Db + ", \"{0}\", \"\", \"\")");
	}

	[Fact]
	public void SwitchQuantity()
	{
		InsertTwoRows<frmSwitchCount>("Switch Quantity", "callouts", "S1", "S3", "=SwitchCount1(" + Db + ", \"{0}\", \"\", \"\")");
	}

	[Fact]
	public void JunctionBoxQuantity()
	{
		// The first item holds a double quote, which exercises the quote doubling in
		// InsertTwoRows.
		InsertTwoRows<frmJboxCount>("Junction Box Quantity", "lbJboxTypes", "4\" Box", "Pull Box", "=JBoxCount1(" + Db + ", \"{0}\", \"\", \"\")");
	}

	[Fact]
	public void EquipmentQuantityCarriesTheAmpsBounds()
	{
		using (Host host = new Host())
		{
			frmEquCount form = host.Open<frmEquCount>("Equipment Quantity");
			Host.Choose(form, "comboDisconnect", "Fused");
			Host.Choose(form, "comboVolts", "208V 2P 2W");
			// The amp bounds are passed as unquoted numbers, and the label shows them as a range.
			Host.Find(form, "tbAmpsMin").Text = "100";
			Host.Find(form, "tbAmpsMax").Text = "400";
			Host.Click(form, "btnInsertBoth");
			Assert.Equal("Fused, 208V 2P 2W, 100 - 400 A", host.Value(1, 1));
			Assert.Equal("=EquipmentCount1(" + Db + ", 100, 400, \"Fused\", \"208V 2P 2W\", \"\")", host.Value(1, 2));
		}
	}

	[Fact]
	public void PanelBreakerQuantityMakesOnePassPerCheckedPoleCount()
	{
		using (Host host = new Host())
		{
			frmBreakerCount form = host.Open<frmBreakerCount>("Panel Breaker Quantity");
			Overwrite(form, "overwrite", true);
			Host.Choose(form, "comboPanel", "LP1");
			Host.Pick(form, "lbAmps", "100");
			((CheckBox) Host.Find(form, "cb2Pole")).Checked = false;
			Host.Click(form, "btnInsertBoth");
			Assert.Equal(new object[] { "Panel LP1, 1 Pole, 100 A", "=BreakerCount1(" + Db + ", \"LP1\", \"1\", \"100\", \"\")",
				"Panel LP1, 3 Pole, 100 A", "=BreakerCount1(" + Db + ", \"LP1\", \"3\", \"100\", \"\")", null },
				new[] { host.Value(1, 1), host.Value(1, 2), host.Value(2, 1), host.Value(2, 2), host.Value(3, 1) });
			// The active cell is expected to stay on row 1 after the rows are written.
			Assert.Equal(1, host.App.ActiveCell.Row);
		}
	}

	[Fact]
	public void MCCStarterQuantity()
	{
		using (Host host = new Host())
		{
			frmMCCStarterCount form = host.Open<frmMCCStarterCount>("MCC Starter Quantity");
			Overwrite(form, "overwrite", true);
			Host.Choose(form, "comboPanel", "MCC1");
			Host.Choose(form, "comboLayerSystem", "Normal");
			Host.Pick(form, "lbSize", "2");
			((CheckBox) Host.Find(form, "cb1Pole")).Checked = false;
			((CheckBox) Host.Find(form, "cb2Pole")).Checked = false;
			((CheckBox) Host.Find(form, "cb3Pole")).Checked = true;
			Host.Click(form, "btnInsertBoth");
			Assert.Equal("MCC MCC1, 3 Pole, Starter Type 2, Normal", host.Value(1, 1));
			Assert.Equal("=MCCStarterCount1(" + Db + ", \"MCC1\", \"3\", \"2\", \"Normal\")", host.Value(1, 2));
		}
	}

	[Fact]
	public void PanelLoadWritesAllAsKVA()
	{
		using (Host host = new Host())
		{
			frmPanelLoad form = host.Open<frmPanelLoad>("Panel Load");
			Overwrite(form, "overwrite", true);
			Host.Choose(form, "comboDeviceType", "Panel");
			Host.Choose(form, "comboDevice", "LP2");
			((RadioButton) Host.Find(form, "connectedLoad")).Checked = true;
			ListBox types = (ListBox) Host.Find(form, "listLoadType");
			// The fixed load types are expected to fill the list up to index 10, followed by the
			// custom type from the database.
			Assert.Equal(new object[] { "Elevator", "Custom Load Type 2" }, new[] { types.Items[10], types.Items[11] });
			Host.Pick(form, "listLoadType", "<All>", "Elevator");
			Host.Click(form, "btnInsertBoth");
			// The <All> choice keeps its text as the label, but KVA is passed as the formula's
			// load argument.
			Assert.Equal(new object[] { "<All>", "=PanelLoad1(" + Db + ", \"LP2\", \"Connected\", \"KVA\")",
				"Elevator", "=PanelLoad1(" + Db + ", \"LP2\", \"Connected\", \"Elevator\")" },
				new[] { host.Value(1, 1), host.Value(1, 2), host.Value(2, 1), host.Value(2, 2) });
		}
	}
}

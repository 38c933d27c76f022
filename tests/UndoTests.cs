/*
 * Drives label and quantity insert forms against a Host sheet and checks how ExcelFunction undo
 * restores cells. Each test writes known cell values, opens a form through Host, picks items and
 * clicks buttons by control name, then undoes and compares the cells. A new ExcelFunction is
 * created for each call, so the tests expect the undo history to outlive any one instance.
 */
using System.Collections;
using System.Windows.Forms;
using brarotro;
using Xunit;

public class UndoTests
{
	[Fact]
	public void UndoAfterOverwriteBringsTheOldValuesBack()
	{
		using (Host host = new Host())
		{
			host.Cell(1, 1).Value = "old";
			frmInsertLabels form = host.Open<frmInsertLabels>("Quick Insert Label", "Lighting Group");
			Host.Pick(form, "m_labelList", "G1", "G2");
			Host.Click(form, "m_insert");
			// An insert of neither label nor quantity leaves no undo entry of its own.
			new InsertCells(false, false, true, (ListBox) Host.Find(form, "m_labelList"), new ArrayList(), "").DoInsert();
			// One undo must bring back both cells the two-label insert wrote, old at row 1 and an
			// empty row 2, and leave nothing else to undo.
			new ExcelFunction().DoUndo();
			Assert.Equal(new object[] { "old", null }, new[] { host.Value(1, 1), host.Value(2, 1) });
			Assert.False(new ExcelFunction().CanUndo());
		}
	}

	[Fact]
	public void UndoOfASingleCellInsertBothBringsTheQuantityCellBackThenTheLabelCell()
	{
		using (Host host = new Host())
		{
			host.Cell(1, 1).Value = "old label";
			host.Cell(1, 2).Value = "old quantity";
			frmGeneratorCount form = host.Open<frmGeneratorCount>("One Line Devices", "Generator");
			Host.Click(form, "btnInsertBoth");
			// Insert both leaves two undo entries with the quantity on top, so the first undo
			// restores only the quantity cell while the label cell still holds its new value.
			Assert.Equal("Undo Insert Generator Quantity", new ExcelFunction().GetNextUndoLabel());
			new ExcelFunction().DoUndo();
			Assert.Equal("old quantity", host.Value(1, 2));
			Assert.NotEqual("old label", host.Value(1, 1));
			new ExcelFunction().DoUndo();
			Assert.Equal("old label", host.Value(1, 1));
		}
	}

	[Fact]
	public void UndoAfterInsertNewRowsRemovesOnlyTheInsertedRows()
	{
		using (Host host = new Host())
		{
			host.Cell(1, 1).Value = "first";
			host.Cell(2, 1).Value = "second";
			host.Cell(3, 1).Value = "third";
			host.Cell(2, 1).Select();
			frmSwitchCount form = host.Open<frmSwitchCount>("Switch Quantity");
			((RadioButton) Host.Find(form, "insert")).Checked = true;
			Host.Pick(form, "callouts", "S1", "S2");
			Host.Click(form, "btnInsertLabel");
			Assert.Equal("S2", host.Value(3, 1));
			new ExcelFunction().DoUndo();
			// Undo must remove the inserted rows instead of blanking them, so the three original
			// values are back in rows 1 to 3 and row 4 is empty.
			Assert.Equal(new object[] { "first", "second", "third", null }, new[] { host.Value(1, 1), host.Value(2, 1), host.Value(3, 1), host.Value(4, 1) });
		}
	}
}

/*
 * Opens each One Line Devices dialog, makes one combo choice and clicks Insert Both. Check then
 * expects the label in the active cell and the count formula beside it. The expected formulas show
 * which argument position each combo fills, with every other filter left as an empty string. Main
 * Breaker differs: it uses an OK button and writes only the formula.
 */
using System.Windows.Forms;
using brarotro;
using Xunit;

/// <summary>
/// The one-line device dialogs: one choice, Insert Both, label in the active cell and the
/// quantity formula to its right.
/// </summary>
public class OneLineTests
{
	/// <summary>
	/// The database argument, including its trailing separator, so the rest of each expected
	/// formula can be appended directly.
	/// </summary>
	const string Db = "'DM Elec'!$B$1, ";

	/// <summary>
	/// Each call creates its own Host, so every check starts from a fresh workbook with the test
	/// database.
	/// </summary>
	void Check<T>(string item, string combo, string choice, string label, string formula) where T : Form
	{
		using (Host host = new Host())
		{
			T form = host.Open<T>("One Line Devices", item);
			Host.Choose(form, combo, choice);
			Host.Click(form, "btnInsertBoth");
			Assert.Equal(label, host.Value(1, 1));
			Assert.Equal(formula, host.Value(1, 2));
		}
	}

	[Fact]
	public void Panel()
	{
		// Panel maps to OneLineDeviceCount with a "Panel" type argument, the same function that
		// CountTests calls directly.
		Check<frmPanelCount>("Panel", "comboPoles", "42", "42 Poles",
			"=OneLineDeviceCount(" + Db + "\"Panel\", \"\", \"\", \"\", \"\", \"\", \"42\", \"\", \"\", \"\", \"\")");
	}

	[Fact]
	public void Switchboard()
	{
		Check<frmSwitchboardCount>("Switchboard", "comboAIC", "65000", "65000 AIC",
			"=SwitchboardCount1(" + Db + "\"\", \"\", \"\", \"\", \"\", \"\", \"\", \"\", \"65000\", \"\")");
	}

	[Fact]
	public void Transformer()
	{
		Check<frmTransformerCount>("Transformer", "comboFault", "F1", "Fault: F1",
			"=TransformerCount1(" + Db + "\"\", \"\", \"\", \"\", \"\", \"F1\", \"\")");
	}

	[Fact]
	public void EnclosedBreaker()
	{
		Check<frmOneLineBreakerCount>("Enclosed Breaker / Disconnect", "comboPoles", "3", "3 Poles",
			"=OneLineBreakerCount1(" + Db + "\"\", \"\", \"\", \"\", \"3\", \"\", \"\", \"\")");
	}

	[Fact]
	public void TransferSwitch()
	{
		Check<frmTransferSwitchCount>("Transfer Switch", "comboType", "Automatic Transfer Switch", "Automatic Transfer Switch",
			"=TransferSwitchCount1(" + Db + "\"Automatic Transfer Switch\", \"\", \"\", \"\", \"\", \"\", \"\", \"\")");
	}

	[Fact]
	public void BusGutter()
	{
		Check<frmBusGutterCount>("Bus Gutter / Bus Duct", "comboTaps", "6", "6 Taps",
			"=BusGutterCount1(" + Db + "\"\", \"\", \"\", \"6\", \"\", \"\", \"\", \"\")");
	}

	[Fact]
	public void Wireway()
	{
		// Choosing <All> leaves every filter empty and gives the label Total Wireways. The
		// expected formula ends with a trailing space, and the comparison is exact.
		Check<frmWirewayCount>("Wireway", "comboVolts", "<All>", "Total Wireways",
			"=WirewayCount1(" + Db + "\"\", \"\", \"\", \"\", \"\", \"\", \"\") ");
	}

	[Fact]
	public void MotorControlCenterShowsItsStarters()
	{
		// For a motor control center, the count chosen in comboPoles is labeled as starters.
		Check<frmMotorControlCenterCount>("Motor Control Center", "comboPoles", "12", "12 Starters",
			"=MotorControlCenterCount1(" + Db + "\"\", \"\", \"\", \"\", \"\", \"\", \"12\", \"\", \"\", \"\", \"\")");
	}

	[Fact]
	public void Generator()
	{
		Check<frmGeneratorCount>("Generator", "comboKVA", "500", "500 KVA",
			"=GeneratorCount1(" + Db + "\"\", \"500\", \"\")");
	}

	[Fact]
	public void MainBreakerOfAPanel()
	{
		using (Host host = new Host())
		{
			frmMainBreakerCount form = host.Open<frmMainBreakerCount>("One Line Devices", "Main Breaker");
			Host.Choose(form, "comboDeviceType", "Panel");
			Host.Choose(form, "comboAmps", "100");
			// Main Breaker has no Insert Both button. OK writes the formula into the active cell
			// itself, so the test expects it in column 1.
			Host.Click(form, "OK");
			Assert.Equal("=MainBreakerCount1(" + Db + "\"Panel\", \"100\", \"\")", host.Value(1, 1));
		}
	}
}

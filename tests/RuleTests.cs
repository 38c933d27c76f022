/*
 * Checks two DMConstants and UIUtil rules: the panel label that UIUtil.GetPanelLabel builds from
 * combo box selections, and the mapping from one-line names to PanelType values. The label cases
 * are built from real ComboBox controls filled through UIUtil.LoadComboBox.
 */
using System.Windows.Forms;
using brarotro;
using Xunit;

public class RuleTests
{
	static ComboBox Combo(string[] list, string choice)
	{
		ComboBox combo = new ComboBox();
		UIUtil.LoadComboBox(list, combo, choice);
		return combo;
	}

	/// <summary>
	/// The five combo boxes go into GetPanelLabel by position, with null in every other slot, so
	/// this call must follow that method's argument order.
	/// </summary>
	static string Label(string type, string amps, string igBus, string kRated, string layerSystem)
	{
		return UIUtil.GetPanelLabel("Panels", Combo(DMConstants.MainDisconnectList, type), null, null, null, null, null, null, null,
			Combo(DMConstants.BusList, amps), null, null, null, null, null, null, Combo(DMConstants.YesNoList, igBus),
			null, null, null, null, Combo(DMConstants.YesNoList, kRated), null, Combo(new[] { "<All>", "'Night" }, layerSystem));
	}

	[Fact]
	public void GetPanelLabel()
	{
		Assert.Equal("Main Lugs Only", Label("Main Lugs Only", "100", "", "", ""));
		// A type with amps joins both parts, while amps without a type gives the Main Disconnect
		// wording instead.
		Assert.Equal("Breaker, 100 A", Label("Breaker", "100", "", "", ""));
		Assert.Equal("Breaker", Label("Breaker", "", "", "", ""));
		Assert.Equal("100 A Main Disconnect", Label("", "100", "", "", ""));
		Assert.Equal("IG Bus, Not K-Rated", Label("", "", "Yes", "No", ""));
		Assert.Equal("No IG Bus, K-Rated", Label("", "", "No", "Yes", ""));
		// With nothing chosen, the label is expected to be Total followed by the first argument.
		Assert.Equal("Total Panels", Label("", "", "", "", ""));
		// The layer choice comes back with its leading quote doubled.
		Assert.Equal("''Night", Label("", "", "", "", "'Night"));
	}

	[Fact]
	public void ConvertPanelString()
	{
		PanelType[] types = { PanelType.Panel, PanelType.Switchboard, PanelType.XFMR, PanelType.Wireway, PanelType.BusGutter,
			PanelType.Breaker, PanelType.UPS, PanelType.TS, PanelType.MCC, PanelType.Generator };
		for (int i = 0; i < types.Length; i++)
			Assert.Equal(types[i], DMConstants.ConvertPanelString(DMConstants.OneLineNames[i]));
		Assert.Equal(PanelType.Panel, DMConstants.ConvertPanelString("Switch"));
	}
}

/*
 * Fills WinForms list boxes and combo boxes, either from string arrays or from the first column of
 * an OleDb query on the connection given to the constructor, and then reselects saved choices. The
 * query loaders can put "<All>" first, and GetComboWithAllValue reads index 0 back as an empty
 * string, which GetPanelLabel uses to skip unset fields while joining the chosen values into one
 * comma-separated description. Database errors are shown in a message box rather than thrown, so
 * callers keep whatever items loaded before the failure. Small helpers prepare text for Excel.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using System.Text;

namespace brarotro
{
	public class UIUtil
	{
		/// <summary>
		/// Instance loaders run their commands on this connection. If it is not open when they run,
		/// the command fails and the error is shown in a message box.
		/// </summary>
		private OleDbConnection database;
		public UIUtil(OleDbConnection db)
		{
			database = db;
		}

		/// <summary>
		/// Replaces all items, then selects any defaults that match. Clearing the items first also
		/// drops every earlier selection.
		/// </summary>
		public static void LoadListBox(string[] stringList, ListBox control, ArrayList defaultValue)
		{
			control.Items.Clear();
			foreach (string s in stringList)
			{
				control.Items.Add(s);
			}
			SetListBox(control, defaultValue);
		}

		/// <summary>
		/// Each row's first column becomes an item through ToString, so a null value adds an empty
		/// entry. After an error, the defaults are still applied to whatever rows had loaded.
		/// </summary>
		public void LoadListBox(string queryText, bool includeAll, ListBox control, ArrayList defaultValues)
		{
			control.Items.Clear();
			if (includeAll)
			{
				control.Items.Add("<All>");
			}
			OleDbDataReader reader = null;
			try
			{
				OleDbCommand command = new OleDbCommand(queryText, database);
				reader = command.ExecuteReader();
				if (reader.HasRows)
				{
					while (reader.Read())
					{
						control.Items.Add(reader.GetValue(0).ToString());
					}
				}
				reader.Close();
			}
			catch (OleDbException err)
			{
				MessageBox.Show(err.Message, "Database Error");
			}
			catch (Exception err)
			{
				MessageBox.Show(err.ToString(), "Error");
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}

			SetListBox(control, defaultValues);
		}

		/// <summary>
		/// FindStringExact ignores case, and defaults with no match are skipped. Selections already
		/// made stay selected, and on a single-selection box the last matching default wins.
		/// </summary>
		public static void SetListBox(ListBox control, ArrayList defaultValues)
		{
			foreach (string s in defaultValues)
			{
				int index;
				index = control.FindStringExact(s);
				if (index >= 0)
				{
					control.SetSelected(index, true);
				}
			}
		}

		public void LoadMainBreakerList(ComboBox control, string defaultValue)
		{
			// CStr gives text items, but the sort is on the numeric iAmps, so 100 comes after 60
			// rather than before it.
			LoadComboBox("select CStr(iAmps) from tblBreaker order by iAmps", true, control, defaultValue);
		}


		public static void LoadComboBox(string[] stringList, ComboBox control, string defaultValue)
		{
			control.Items.Clear();
			foreach (string s in stringList)
			{
				control.Items.Add(s);
			}
			SetComboBoxDefault(control, defaultValue);
		}

		/// <summary>
		/// Works like the list box version, except that error messages start with the query text,
		/// so the failing SQL can be seen.
		/// </summary>
		public void LoadComboBox(string queryText, bool includeAll, ComboBox control, string defaultValue)
		{
			control.Items.Clear();
			if (includeAll)
			{
				control.Items.Add("<All>");
			}
			OleDbDataReader reader = null;
			try
			{
				OleDbCommand command = new OleDbCommand(queryText, database);
				reader = command.ExecuteReader();

				if (reader.HasRows)
				{
					while (reader.Read())
					{
						control.Items.Add(reader.GetValue(0).ToString());
					}
				}
			}
			catch (OleDbException err)
			{
				MessageBox.Show(queryText + "\n" + err.Message, "Database Error");
			}
			catch (Exception err)
			{
				MessageBox.Show(queryText + "\n" + err.Message, "Error");
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			SetComboBoxDefault(control, defaultValue);
		}

		/// <summary>
		/// An empty combo is left untouched and is not enabled. Otherwise an unknown default
		/// selects item 0, which is "&lt;All&gt;" when the loader added it.
		/// </summary>
		public static void SetComboBoxDefault(ComboBox control, string defaultValue)
		{
			if (control.Items.Count == 0)
			{
				return;
			}
			control.Enabled = true;
			int index;
			index = control.FindStringExact(defaultValue);
			if (index < 0) // Not found
			{
				index = 0;
			}
			control.SelectedIndex = index;
		}

		public void LoadKW(ComboBox combo, PanelType ePanelType, string defaultValue)
		{
			// The enum is cast to its number, so PanelType.MCC becomes "iPanelType = 8".
			LoadComboBox("select distinct dKW from tblPanel where dKW Is Not Null and iPanelType = " + (int)ePanelType + " order by dKW", true, combo, defaultValue);
		}

		public void LoadKVA(ComboBox combo, PanelType ePanelType, string defaultValue)
		{
			// abs folds values of opposite sign into one entry, so 75 and -75 both show as 75.
			LoadComboBox("select distinct abs(dKVA) from tblPanel where iPanelType = " + (int)ePanelType + " order by abs(dKVA)", true, combo, defaultValue);
		}

		public void LoadPowerFactor(ComboBox combo, PanelType ePanelType, string defaultValue)
		{
			LoadComboBox("select distinct dPowerFactor from tblPanel where dPowerFactor Is Not Null and iPanelType = " + (int)ePanelType + " order by dPowerFactor", true, combo, defaultValue);
		}

		public void LoadFault(ComboBox combo, PanelType ePanelType, string defaultValue)
		{
			LoadComboBox("select distinct fault_pn from tblPanel where iPanelType = " + (int)ePanelType + " order by fault_pn", true, combo, defaultValue);
		}

		public void LoadAIC(ComboBox comboAIC, PanelType ePanelType, string defaultValue)
		{
			LoadComboBox("select distinct aic from tblPanel where iPanelType = " + (int)ePanelType + " order by aic", true, comboAIC, defaultValue);
		}

		public void LoadLayerSystem(ComboBox comboLayerSystem, string defaultValue)
		{
			LoadComboBox("select sDescription from tblLayerSystem order by iSortOrder", true, comboLayerSystem, defaultValue);
		}

		/// <summary>
		/// Index 0 is taken to be "&lt;All&gt;" and gives "", meaning no choice. Any other index
		/// returns the item text.
		/// </summary>
		public static string GetComboWithAllValue(ComboBox control)
		{
			string retVal;
			retVal = "";
			if (control.SelectedIndex != 0)
			{
				retVal = control.SelectedItem.ToString();
			}
			return retVal;
		}

		/// <summary>
		/// For example, 6" Gutter becomes "6"" Gutter" with the outer quotes added.
		/// </summary>
		public static string ToExcelString(string s)
		{
			// See what we do with strings with quotes inside, and pass it back.
			return "\"" + s.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// A leading apostrophe is doubled, so 'A becomes ''A. The first apostrophe is then taken
		/// by Excel as its text marker and the original one stays visible.
		/// </summary>
		public static string ToExcel(string s)
		{
			if (s.Length > 0 && s.Substring(0, 1) == "'")
			{
				return "'" + s;
			}
			return s;
		}

		/// <summary>
		/// Each helper returns either "" or a piece that starts with ", ", so the order of the
		/// Append calls is the order of the label. A null combo adds nothing, which lets callers
		/// pass null for fields their form lacks.
		/// </summary>
		public static string GetPanelLabel(string sTotalLabel, ComboBox comboType, ComboBox comboVolts, ComboBox comboVoltsPrimary,
			ComboBox comboVoltsSecondary, ComboBox comboBusAmps, ComboBox comboVerticalBusAmps, ComboBox comboHorizontalBusAmps, ComboBox comboFrameSize, ComboBox comboMainBreaker, ComboBox comboMounting, ComboBox comboNeutral, ComboBox comboPoles, ComboBox comboTaps, ComboBox comboStarters, ComboBox comboLugs, ComboBox comboIGBus, ComboBox comboKW, ComboBox comboKVA, ComboBox comboPowerFactor, ComboBox comboFault, ComboBox comboKRated, ComboBox comboAIC, ComboBox comboLayerSystem)
		{
			StringBuilder sb;
			sb = new StringBuilder();

			sb.Append(GetPanelComboValue(comboType, "", ""));
			// The type combo is passed with the breaker combo because the amps wording depends on
			// whether a type was chosen.
			sb.Append(GetPanelMainBreakerValue(comboMainBreaker, comboType));
			sb.Append(GetPanelComboValue(comboVolts, "", ""));
			sb.Append(GetPanelComboValue(comboVoltsPrimary, "", " Primary"));
			sb.Append(GetPanelComboValue(comboVoltsSecondary, "", " Secondary"));
			sb.Append(GetPanelComboValue(comboBusAmps, "", " A Bus"));
			sb.Append(GetPanelComboValue(comboVerticalBusAmps, "", " A Vertical Bus"));
			sb.Append(GetPanelComboValue(comboHorizontalBusAmps, "", " A Horizontal Bus"));
			sb.Append(GetPanelComboValue(comboFrameSize, "", " A Frame"));
			sb.Append(GetPanelComboValue(comboMounting, "", ""));
			sb.Append(GetPanelComboValue(comboNeutral, "", " Neutral"));
			sb.Append(GetPanelComboValue(comboPoles, "", " Poles"));
			sb.Append(GetPanelComboValue(comboTaps, "", " Taps"));
			sb.Append(GetPanelComboValue(comboStarters, "", " Starters"));
			sb.Append(GetPanelComboValue(comboLugs, "", " Lugs"));
			sb.Append(GetPanelComboYesNo(comboIGBus, "IG Bus", "No IG Bus"));
			sb.Append(GetPanelComboValue(comboKW, "", " KW"));
			sb.Append(GetPanelComboValue(comboKVA, "", " KVA"));
			sb.Append(GetPanelComboValue(comboPowerFactor, "", " Power Factor"));
			sb.Append(GetPanelComboValue(comboFault, "Fault: ", ""));
			sb.Append(GetPanelComboYesNo(comboKRated, "K-Rated", "Not K-Rated"));
			sb.Append(GetPanelComboValue(comboAIC, "", " AIC"));
			sb.Append(GetPanelComboValue(comboLayerSystem, "", ""));

			if (sb.ToString() != "")
			{
				// Substring(2) drops the leading ", " of the first piece, so ", Type A, 480"
				// becomes "Type A, 480".
				return UIUtil.ToExcel(sb.ToString().Substring(2));
			}
			return "Total " + sTotalLabel;
		}

		/// <summary>
		/// For example, comboFault with the prefix "Fault: " and a selected 10 gives ", Fault: 10".
		/// </summary>
		private static string GetPanelComboValue(ComboBox combo, string prefix, string suffix)
		{
			if (!object.ReferenceEquals(combo, null))
			{
				string sValue;
				sValue = UIUtil.GetComboWithAllValue(combo);
				if (sValue != "")
				{
					return ", " + prefix + sValue + suffix;
				}
			}
			return "";
		}

		/// <summary>
		/// Both combos must be present, and amps must be chosen, for anything to be added.
		/// </summary>
		private static string GetPanelMainBreakerValue(ComboBox comboDisconnectAmps, ComboBox comboDisconnectType)
		{
			if (!object.ReferenceEquals(comboDisconnectAmps, null) && !object.ReferenceEquals(comboDisconnectType, null))
			{
				string sType;
				string sValue;
				sType = UIUtil.GetComboWithAllValue(comboDisconnectType);
				sValue = UIUtil.GetComboWithAllValue(comboDisconnectAmps);

				if (sValue == "")
				{
					return "";
				}

				// A type equal to the second entry of DMConstants.MainDisconnectList leaves the
				// amps out of the label.
				if (sType == DMConstants.MainDisconnectList[1])
				{
					return "";
				}
				// When a type is chosen it is already in the label, so a bare ", 225 A" follows
				// it. With the type at "<All>", the amps are named as the main disconnect instead.
				if (sType != "")
				{
					return ", " + sValue + " A";
				}
				else
				{
					return ", " + sValue + " A Main Disconnect";
				}
			}
			return "";
		}

		/// <summary>
		/// Only the exact texts "Yes" and "No" add a piece, and any other value adds nothing.
		/// </summary>
		private static string GetPanelComboYesNo(ComboBox combo, string yesString, string noString)
		{
			if (!object.ReferenceEquals(combo, null))
			{
				string sValue;
				sValue = UIUtil.GetComboWithAllValue(combo);
				if (sValue == "Yes")
				{
					return ", " + yesString;
				}
				else if (sValue == "No")
				{
					return ", " + noString;
				}
			}
			return "";
		}

		/// <summary>
		/// Always returns 12 names: the first ten entries of DMConstants.LoadTypes, then two custom
		/// names. Each custom name is replaced by its non-empty tblGlobal text. If an error occurs,
		/// any custom name not yet read keeps its stock value.
		/// </summary>
		public string[] GetPanelLoadList()
		{
			string[] sLoadList;

			sLoadList = new string[12];
			for (int i = 0; i < 10; i++)
			{
				sLoadList[i] = DMConstants.LoadTypes[i];
			}
			sLoadList[10] = "Custom Load Type 1";
			sLoadList[11] = "Custom Load Type 2";

			OleDbDataReader reader = null;
			OleDbCommand command = null;
			try
			{
				command = new OleDbCommand("select sText from tblGlobal where sKey = 'LOAD_TYPE_1'", database);
				reader = command.ExecuteReader();
				if (reader.HasRows && reader.Read())
				{
					if (reader.GetValue(0).ToString() != "")
					{
						sLoadList[10] = reader.GetValue(0).ToString();
					}
				}
				// The first reader is closed here because the variable is reused for the second
				// query, and the finally block only closes the last one.
				if (reader != null)
				{
					reader.Close();
				}

				command = new OleDbCommand("select sText from tblGlobal where sKey = 'LOAD_TYPE_2'", database);
				reader = command.ExecuteReader();
				if (reader.HasRows && reader.Read())
				{
					if (reader.GetValue(0).ToString() != "")
					{
						sLoadList[11] = reader.GetValue(0).ToString();
					}
				}
			}
			catch (OleDbException err)
			{
				MessageBox.Show(err.Message, "Database Error");
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "Error");
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}

			return sLoadList;
		}

		public void LoadFloorsAndRooms(ListBox lbFloors, ArrayList mFloors, ListBox lbRooms, ArrayList mRooms)
		{
			LoadListBox("select sDescription from tblFloor order by sDescription", false, lbFloors, new ArrayList());
			// The placeholder goes in after loading, so it stays first above the sorted names. The
			// saved choices are selected once it is there, so a saved placeholder is too.
			lbFloors.Items.Insert(0, "<Not on a Floor>");
			SetListBox(lbFloors, mFloors);
			// Rooms go through the same steps as floors. Because sNumber is sorted as text, "10"
			// comes before "9".
			LoadListBox("select sNumber from tblRoomL order by sNumber", false, lbRooms, new ArrayList());
			lbRooms.Items.Insert(0, "<Not in a Room>");
			SetListBox(lbRooms, mRooms);
		}

		/// <summary>
		/// Every item is deselected by index, and the items themselves are kept.
		/// </summary>
		public static void ClearListBox(ListBox box)
		{
			for (int i = 0; i < box.Items.Count; i++)
			{
				box.SetSelected(i, false);
			}
		}

		/// <summary>
		/// Total labels for GetPanelLabel, shown when nothing is chosen.
		/// </summary>
		public class PanelNames
		{
			/// <summary>
			/// Passed as sTotalLabel, it turns a label with nothing chosen into "Total Wireways".
			/// </summary>
			public const string Wireways = "Wireways";
		}
	}

	/// <summary>
	/// These numbers are written into the tblPanel queries as iPanelType, so changing one changes
	/// which rows LoadKW, LoadKVA and the other panel loaders read.
	/// </summary>
	public enum PanelType
	{
		Panel = 0,
		XFMR = 1,
		Wireway = 2,
		BusGutter = 3,
		Breaker = 4,
		UPS = 5,
		TS = 6,
		Generator = 7,
		MCC = 8,
		Switchboard = 9
	}
}

/*
 * Runs as an Excel COM add-in whose menu handlers each read a database path from the active
 * workbook and open a form on that path. OnConnection stores the Excel application in a static
 * field that DBStorage and the handlers dereference, so it must run before any menu click or
 * DBStorage call. DBStorage keeps the path in one cell of a named worksheet inside each workbook
 * and creates that sheet only when a path is being set. EnableBraroTroMenu turns menu items on or
 * off depending on whether the active workbook has a path, and DatabaseCollection caches one open
 * OleDb connection per path string.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Extensibility;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace brarotro
{
	/// <summary>
	/// The object for implementing an Add-in.
	/// The expectation is that this object will be the target of the '!'
	/// ReferToProgID when a button is clicked. There needs to be a public function
	/// taking no parameters for each button.
	/// </summary>
	/// 
	[GuidAttribute("46B2D94E-0924-4AD1-ABF2-4CE686A9220B"), ProgId("brarotro.Connect")]
	public partial class Connect : IDTExtensibility2
	{
		/// <summary>
		/// Passed wherever a COM method takes optional arguments, as in Worksheets.Add in
		/// InitElecWorkbook.
		/// </summary>
		public static object missing = System.Reflection.Missing.Value;

		/// <summary>
		/// Null means no menu exists: EnableBraroTroMenu returns at once and DeleteBraroTroMenu
		/// does nothing.
		/// </summary>
		private Office.CommandBarPopup elecMenu = null;
		private Office.CommandBarPopup quickInsertLabelMenu = null;
		private Office.CommandBarPopup ltgMenu = null;
		private Office.CommandBarPopup roomMenu = null;
		private Office.CommandBarPopup oneLineDeviceMenu = null;
		private ArrayList menuButtons = null;

		/// <summary>
		/// Counterparts for the shortcut menu; EnableBraroTroMenu creates or deletes it depending
		/// on whether the active workbook has a database set.
		/// </summary>
		private Office.CommandBarPopup elecMenuShortcut = null;
		private Office.CommandBarPopup quickInsertLabelMenuShortcut = null;
		private Office.CommandBarPopup ltgMenuShortcut = null;
		private Office.CommandBarPopup roomMenuShortcut = null;
		private Office.CommandBarPopup oneLineDeviceMenuShortcut = null;
		private ArrayList menuButtonsShortcut = null;

		private object addInInstance;

		/// <summary>
		/// Set in OnConnection and cleared in OnDisconnection; GetDB, SetDB and HideAndPrint
		/// dereference it, so they are only usable while connected.
		/// </summary>
		public static Excel.Application excelApp = null;
		/// <summary>
		/// Static, so every form shares one connection cache for the life of the process.
		/// </summary>
		public static DatabaseCollection databases = new DatabaseCollection();

		public Connect()
		{
		}

		/// <summary>
		/// At startup the host raises OnStartupComplete itself; for any other connect mode the
		/// add-in calls it here so the menus are built at once.
		/// </summary>
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			excelApp = (Excel.Application) application;
			addInInstance = addInInst;
			if (connectMode != Extensibility.ext_ConnectMode.ext_cm_Startup)
			{
				OnStartupComplete(ref custom);
			}
		}

		/// <summary>
		/// On host shutdown the host raises OnBeginShutdown itself, so it is called here only for
		/// other modes, such as unloading the add-in.
		/// </summary>
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
		{
			if (disconnectMode != Extensibility.ext_DisconnectMode.ext_dm_HostShutdown)
			{
				OnBeginShutdown(ref custom);
			}
			excelApp = null;
		}

		public void OnAddInsUpdate(ref System.Array custom)
		{
		}

		public void OnBeginShutdown(ref System.Array custom)
		{
			DeleteBraroTroMenu();
			DeleteBraroTroShortcutMenu();
		}

		/// <summary>
		/// After a new path is stored, re-running EnableBraroTroMenu enables the items and builds
		/// the shortcut menu for this workbook.
		/// </summary>
		private void DoSetDB(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			DBStorage.SetDB();
			EnableBraroTroMenu();
		}

		private void DoCalculate(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			excelApp.Calculate();
		}

		/// <summary>
		/// Handlers from here on share one pattern: an empty path from GetDB means none is set, so
		/// nothing opens and no message is shown; otherwise the form gets the path and opens
		/// modeless, leaving Excel usable.
		/// </summary>
		private void DoLtgAtts(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmLtgFunctions frm = new frmLtgFunctions(dbName);
				frm.Show();
			}
		}

		private void DoRoomAtts(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmRoomAttributes frm = new frmRoomAttributes(dbName);
				frm.Show();
			}
		}

		private void DoRoomTypeAtts(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmRoomTypeAttributes frm = new frmRoomTypeAttributes(dbName);
				frm.Show();
			}
		}

		private void DoRoomWattsAtts(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmRoomLtgWatts frm = new frmRoomLtgWatts(dbName);
				frm.Show();
			}
		}

		private void DoLtgGroupAtts(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmLtgGroupAttributes frm = new frmLtgGroupAttributes(dbName);
				frm.Show();
			}
		}

		private void DoLFCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmLFCount frm = new frmLFCount(dbName);
				frm.Show();
			}
		}

		private void DoRecCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmRecCount frm = new frmRecCount(dbName);
				frm.Show();
			}
		}

		/// <summary>
		/// Only this handler catches exceptions, showing the full exception text instead of letting
		/// it reach the host.
		/// </summary>
		private void DoEquCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			try
			{
				string dbName = DBStorage.GetDB();
				if (dbName != "")
				{
					frmEquCount frm = new frmEquCount(dbName);
					frm.Show();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void DoMCCStarterCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmMCCStarterCount frm = new frmMCCStarterCount(dbName);
				frm.Show();
			}
		}

		private void DoBreakerCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmBreakerCount frm = new frmBreakerCount(dbName);
				frm.Show();
			}
		}

		private void DoPanelCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmPanelCount frm = new frmPanelCount(dbName);
				frm.Show();
			}
		}

		private void DoSwitchboardCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmSwitchboardCount frm = new frmSwitchboardCount(dbName);
				frm.Show();
			}
		}

		private void DoPanelLoad(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmPanelLoad frm = new frmPanelLoad(dbName);
				frm.Show();
			}
		}

		private void DoSwitchCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmSwitchCount frm = new frmSwitchCount(dbName);
				frm.Show();
			}
		}

		private void DoTransformerCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmTransformerCount frm = new frmTransformerCount(dbName);
				frm.Show();
			}
		}

		private void DoBusGutterCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmBusGutterCount frm = new frmBusGutterCount(dbName);
				frm.Show();
			}
		}

		private void DoWirewayCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmWirewayCount frm = new frmWirewayCount(dbName);
				frm.Show();
			}
		}

		private void DoOneLineBreakerCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmOneLineBreakerCount frm = new frmOneLineBreakerCount(dbName);
				frm.Show();
			}
		}

		private void DoTransferSwitchCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmTransferSwitchCount frm = new frmTransferSwitchCount(dbName);
				frm.Show();
			}
		}

		private void DoMCCCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmMotorControlCenterCount frm = new frmMotorControlCenterCount(dbName);
				frm.Show();
			}
		}

		private void DoMainBreakerCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmMainBreakerCount frm = new frmMainBreakerCount(dbName);
				frm.Show();
			}
		}

		private void DoJboxCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmJboxCount frm = new frmJboxCount(dbName);
				frm.Show();
			}
		}

		private void DoGeneratorCount(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmGeneratorCount frm = new frmGeneratorCount(dbName);
				frm.Show();
			}
		}

		/// <summary>
		/// The label form is reused with a window title, captions and an SQL list query; the join
		/// limits keys to fixture types that have rows in tblLtgL.
		/// </summary>
		private void DoInsertLFCallout(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmInsertLabels frm = new frmInsertLabels(dbName, 
					"Insert Light Fixture Callout", 
					"Light Fixture Callouts", 
					"Insert Light Fixture Callouts", 
					"select distinct tblLtgS.LF_KEY from tblLtgS, tblLtgL where tblLtgS.ixLtgS = tblLtgL.ixLtgS order by LF_KEY");
				frm.Show();
			}
		}

		private void DoInsertRoomNumber(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				// Lists every room number in tblRoomL, without distinct, so repeated numbers
				// appear repeatedly.
				frmInsertLabels frm = new frmInsertLabels(dbName, 
					"Insert Room Number", 
					"Room Numbers", 
					"Insert Room Numbers", 
					"select sNumber from tblRoomL order by sNumber");
				frm.Show();
			}
		}

		private void DoInsertRoomType(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				// Only descriptions of room types that at least one room in tblRoomL uses are
				// listed.
				frmInsertLabels frm = new frmInsertLabels(dbName, 
					"Insert Room Type", 
					"Room Types", 
					"Insert Room Types", 
					"select distinct tblRoomS.sDescription from tblRoomS, tblRoomL where tblRoomS.ixRoomS = tblRoomL.ixRoomS order by tblRoomS.sDescription");
				frm.Show();
			}
		}

		private void DoInsertLightingGroup(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			string dbName = DBStorage.GetDB();
			if (dbName != "")
			{
				frmInsertLabels frm = new frmInsertLabels(dbName, 
					"Insert Lighting Group", 
					"Lighting Groups", 
					"Insert Lighting Groups", 
					"select sName from tblLtgGroup order by sName");
				frm.Show();
			}
		}

		private void DoHideAndPrint(Office.CommandBarButton cmdBarbutton, ref bool cancel)
		{
			HideAndPrint();
		}

		private void DeleteBraroTroMenu()
		{
			if (elecMenu != null)
			{
				// The field is cleared after deleting, so a second call does nothing and
				// EnableBraroTroMenu afterwards sees no menu.
				elecMenu.Delete(Type.Missing);
				elecMenu = null;
			}
		}

		private void DeleteBraroTroShortcutMenu()
		{
			if (elecMenuShortcut != null)
			{
				// The same null check makes this safe to call again from EnableBraroTroMenu when
				// no database is set.
				elecMenuShortcut.Delete(Type.Missing);
				elecMenuShortcut = null;
			}
		}

		private Office.CommandBarButton CreateCommandBarButton(string caption, 
			Office._CommandBarButtonEvents_ClickEventHandler func, 
			Office.CommandBarPopup menu, bool beginGroup)
		{
			// Empty tag suffix; the shortcut overload passes " Shortcut" so main and shortcut
			// buttons carry different tags, since Office can route a click to every button sharing
			// a tag.
			Office.CommandBarButton commandBarButton = CreateCommandBarButton(caption, "", menu, beginGroup);
			commandBarButton.Click += func;
			return commandBarButton;
		}

		private Office.CommandBarButton CreateCommandBarButtonShortcut(string caption, 
			Office._CommandBarButtonEvents_ClickEventHandler func, 
			Office.CommandBarPopup menu, bool beginGroup)
		{
			Office.CommandBarButton commandBarButton = CreateCommandBarButton(caption, " Shortcut", menu, beginGroup);
			commandBarButton.Click += func;
			return commandBarButton;
		}


		private Office.CommandBarButton CreateCommandBarButton(string caption, string tag, 
			Office.CommandBarPopup menu, bool beginGroup)
		{
			// With Before missing, the button is appended at the end, so menu order is the order
			// of creation.
			Office.CommandBarButton commandBarButton = (Office.CommandBarButton) 
				menu.Controls.Add(Office.MsoControlType.msoControlButton, 
				System.Reflection.Missing.Value, 
				System.Reflection.Missing.Value, 
				System.Reflection.Missing.Value, 
				System.Reflection.Missing.Value);

			commandBarButton.Caption = caption;
			// The ProgId in OnAction routes the click to this add-in.
			commandBarButton.OnAction = "!<brarotro.Connect>";
			// Example: caption "&Calculate" gives tag "Calculate", or "Calculate Shortcut" from
			// the shortcut overload.
			commandBarButton.Tag = caption.Replace("&", "") + tag;
			commandBarButton.BeginGroup = beginGroup;
			return commandBarButton;
		}


		/// <summary>
		/// Each workbook holds its own path, so switching workbooks must re-evaluate which items
		/// are enabled.
		/// </summary>
		private void doWorkbookActivate(Excel.Workbook wb)
		{
			EnableBraroTroMenu();
		}

		/// <summary>
		/// Enables every item only when the active workbook has a path, then forces the first two
		/// and last three items on in every case.
		/// </summary>
		private void EnableBraroTroMenu()
		{
			if (elecMenu == null)
				return;

			bool enable = (DBStorage.GetDB() != "");

			// The shortcut menu exists only while a path is set; both calls are meant to be
			// harmless when repeated.
			if (enable)
				CreateBraroTroShortcutMenu();
			else
				DeleteBraroTroShortcutMenu();

			foreach (Office.CommandBarControl control in elecMenu.Controls)
			{
				control.Enabled = enable;
			}

			// Office control collections are 1-based, so these are the first two items.
			elecMenu.Controls[1].Enabled = true;
			elecMenu.Controls[2].Enabled = true;

			int count = elecMenu.Controls.Count;
			// Example: with 30 controls, i = 0, 1, 2 enables items 30, 29 and 28.
			for (int i = 0; i < 3; i++)
			{
				elecMenu.Controls[count - i].Enabled = true;
			}
		}

		/// <summary>
		/// Hides the settings sheet, so the database path is not printed, and prints the active
		/// workbook.
		/// </summary>
		private static void HideAndPrint()
		{
			Excel.Workbook wb = excelApp.ActiveWorkbook;
			// Passing false keeps printing from adding a settings sheet to a workbook that has
			// none.
			Excel.Worksheet wsElec = DBStorage.GetElecWorksheet(wb, false);
			if (wsElec != null)
			{
				wsElec.Visible = Excel.XlSheetVisibility.xlSheetHidden;
			}
			// Prints the whole workbook; the settings sheet stays hidden afterwards.
			wb.PrintOut();
		}
	}

	/// <summary>
	/// Keys are path strings compared exactly, so one file written under two different paths gets
	/// two connections; nothing in this class closes them.
	/// </summary>
	public class DatabaseCollection
	{
		private Hashtable databases = new Hashtable();

		public DatabaseCollection()
		{
		}

		public OleDbConnection GetConnection(string databaseName)
		{
			if (databases.Contains(databaseName))
			{
				return (OleDbConnection) databases[databaseName];
			}
			else
			{
				// If Open throws, nothing is stored and the exception reaches the caller, so the
				// next call tries again.
				OleDbConnection cn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source = " + databaseName + ";User ID = admin;Password=");
				cn.Open();
				databases[databaseName] = cn;
				return cn;
			}
		}
	}

	/// <summary>
	/// Keeps the path inside each workbook: the label goes in A1 and the path in B1 of the sheet
	/// named by DMWorksheet.
	/// </summary>
	public class DBStorage
	{
		public static string DMWorksheet = "DM Elec";
		public static string DatabaseCellLabel = "$A$1";
		public static string DatabaseCell = "$B$1";

		public DBStorage()
		{
		}

		/// <summary>
		/// Reads from the active workbook only and never creates the sheet; a missing sheet gives
		/// "".
		/// </summary>
		public static string GetDB()
		{
			Excel.Worksheet wsElec = GetElecWorksheet(Connect.excelApp.ActiveWorkbook, false);
			if (wsElec != null)
			{
				// The cast assumes the cell holds text or is empty; an empty cell reads as "", no
				// database.
				return (string) wsElec.get_Range(DBStorage.DatabaseCell, DBStorage.DatabaseCell).Value ?? "";
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Asks before replacing a stored text path; No keeps it, while an empty or non-text cell
		/// skips the question. Cancelling the file dialog leaves the cell unchanged.
		/// </summary>
		public static void SetDB()
		{
			bool bSetDB = true;
			// Captured before GetElecWorksheet may add a sheet, which becomes active, so the
			// user's sheet can be reactivated at the end.
			Excel.Worksheet wsCurr = (Excel.Worksheet) Connect.excelApp.ActiveSheet;
			Excel.Worksheet wsElec = GetElecWorksheet(Connect.excelApp.ActiveWorkbook, true);
			object currValue = wsElec.get_Range(DBStorage.DatabaseCell, DBStorage.DatabaseCell).Value;
			// Only a text value counts as a stored path; a number in the cell skips the question.
			if (currValue != null && (currValue.GetType().ToString() == "System.String")) 
			{
				DialogResult dr = MessageBox.Show("Current Database: " + currValue.ToString() + "\nSelect new database?", 
					"Select Electrical Database", 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question);
				if (dr == DialogResult.No)
				{
					bSetDB = false;
				}
			}

			if (bSetDB)
			{
				OpenFileDialog myOpenFileDialog = new OpenFileDialog();
				// An unsaved workbook has an empty Path, and the dialog then opens in its own
				// default folder.
				if (Connect.excelApp.ActiveWorkbook.Path.ToString() != "")
				{
					myOpenFileDialog.InitialDirectory = Connect.excelApp.ActiveWorkbook.Path.ToString() + "\\";
				}
				myOpenFileDialog.DefaultExt = "DM";
				myOpenFileDialog.FileName = "brarotro.dm";
				myOpenFileDialog.Filter = "DorleRa Database Files (*.dm)|*.dm";
				myOpenFileDialog.Title = "Select Electrical Database";
				myOpenFileDialog.RestoreDirectory = true;

				if (myOpenFileDialog.ShowDialog() == DialogResult.OK)
				{
					// The sheet already exists from the earlier call, so this is only a lookup.
					GetElecWorksheet(Connect.excelApp.ActiveWorkbook, true).get_Range(
						DBStorage.DatabaseCell, 
						DBStorage.DatabaseCell).Value = myOpenFileDialog.FileName;
				}
				// Runs only in this branch; answering No requires an existing value, so the sheet
				// was not newly added and nothing moved.
				wsCurr.Activate();
			}
		}

		public static Excel.Worksheet GetElecWorksheet(Excel.Workbook oWB, bool create)
		{
			Excel.Worksheet res = null;
			
			try
			{
				// Looking up a missing sheet name through the indexer throws, and the catch treats
				// any exception as "not found".
				res = (Excel.Worksheet) oWB.Worksheets[DMWorksheet];
			}
			catch (Exception)
			{
				if (create)
				{
					res = InitElecWorkbook(oWB);
				}
				else
				{
					res = null;
				}
			}
			return res;
		}

		public static Excel.Worksheet InitElecWorkbook(Excel.Workbook oWB)
		{
			// With all arguments missing, Excel inserts the sheet before the active sheet and
			// activates it.
			Excel.Worksheet res = (Excel.Worksheet) oWB.Worksheets.Add(
				Connect.missing, 
				Connect.missing, 
				Connect.missing, 
				Connect.missing);
			res.Name = DMWorksheet;
			res.get_Range(DatabaseCellLabel, DatabaseCellLabel).Value = "Electrical Database Location";
			return res;
		}
	}
}

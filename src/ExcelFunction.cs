/*
 * Keeps an undo stack for cell writes and runs count queries against OleDb databases.
 * SaveActiveCell pushes a frame onto the shared static stack and adds its label to Excel's undo
 * menu. DoUndo pops the newest frame and restores the saved values while calculation and screen
 * updating are suspended. The count methods build SELECT COUNT(*) from two StringBuilders, with
 * tables in one and WHERE conditions in the other. They add a join only when a filter needs it,
 * and return -1 when no count is read.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Excel = Microsoft.Office.Interop.Excel;
using Extensibility;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Globalization;


namespace brarotro
{
	/// <summary>
	/// Summary description for function.
	/// </summary>
	public class ExcelFunction
	{
      /// <summary>
      /// Static, so all instances share one history. Frames are stacked as "Start", atoms, the
      /// had-value flag, then the label on top.
      /// </summary>
      public static Stack undo = new Stack();

      #region Constructor
		public ExcelFunction()
		{
		}
      #endregion

		#region Undo Code
				
		public void DoUndo()
		{
			Excel.XlCalculation eOldCalc;
         
         if(undo.Count == 0)	// This should never happen because we disable the undo menu
            return;

			// Turn off calculations and screen updates.
			eOldCalc = Connect.excelApp.Calculation;
			// The previous mode is saved in eOldCalc so the finally block can restore it even if a
			// restore throws.
			Connect.excelApp.Calculation = Excel.XlCalculation.xlCalculationManual;
			Connect.excelApp.ScreenUpdating = false;
			try
			{
            // The first thing on the stack is the "start" label.
            undo.Pop();
            
            // Each undo session consists of 1 or more undo atoms.
            bool bHadValue = (bool) undo.Pop();
            
            // The flag is read once per frame, so every atom in a frame is handled as the same
            // kind.
            while(undo.Count > 0 && undo.Peek().ToString() != "Start")
            {
               // Each undo atom either restores a cell value or gets rid of a row insertion.
               if(bHadValue)
               {
                  Excel.Range rng = (Excel.Range) undo.Pop();
                  // The value is written back through ToString, so a saved number is restored as
                  // its text form.
                  rng.Value = undo.Pop().ToString();
               }
               else
               {
                  // The range must be on top of the count, so whatever pushes a row atom pushes
                  // the count first.
                  Excel.Range cur = (Excel.Range) undo.Pop();
                  int nCount = (int) undo.Pop();
                  // Example: with nCount 3, the row below cur is deleted twice, each time pulling
                  // the next row up, and then cur's own row is deleted, for three rows in all. A
                  // count of 0 or less deletes nothing.
                  for(;nCount>1; nCount--)
                  {
                     Excel.Range r = cur.get_Offset(1,0);
                     r.EntireRow.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
                  }
                  if(nCount == 1)
                     cur.EntireRow.Delete(Excel.XlDeleteShiftDirection.xlShiftUp);
               }
            }
            // Removes the frame's "Start" so that the next frame's label is on top for
            // GetNextUndoLabel.
            if(undo.Count > 0)
               if(undo.Peek().ToString() == "Start")
                  undo.Pop();
			}
			finally
			{
				// Turn on the calculation and screen updates back on.
				Connect.excelApp.Calculation = eOldCalc;
				// Screen updating is turned back on whatever its earlier state was.
				Connect.excelApp.ScreenUpdating = true;
			}
		}
				
		// This method allows us to ask the function for the next undo label.  We can then disable or
      // enable Excel's undo menu.		
		public string GetNextUndoLabel()
		{
         // Checks for an empty stack first because Peek would throw on it.
         if(undo.Count == 0)
            return "";
         return undo.Peek().ToString();
		}

      public bool CanUndo()
      {
         return undo.Count > 0;
      }
				
		/// <summary>
		/// Pushes "Start", the old value, the range, the had-value flag and then the label, so the
		/// label ends on top for GetNextUndoLabel. OnUndo puts the label on Excel's undo menu and
		/// binds it to the "braroTroUndo" macro. This form saves the active cell.
		/// </summary>
		public static void SaveActiveCell(string label)
		{
         SaveActiveCell(label, Connect.excelApp.ActiveCell);
		}

		/// <summary>
		/// Saves rng, the cell about to be written, for undo as the one-argument form does.
		/// </summary>
		public static void SaveActiveCell(string label, Excel.Range rng)
		{
         undo.Push("Start");
         // A null cell is saved as "", so undo writes an empty string back rather than null.
         if(rng.Value == null)
            undo.Push("");
         else
            undo.Push(rng.Value);
         undo.Push(rng);
         undo.Push(true);
         undo.Push(label);
         Connect.excelApp.OnUndo(label,"braroTroUndo");
		}

      private static string ToSqlString(string s)
      {
         // Doubles single quotes so the value can sit inside a '...' literal; for example, A'B
         // becomes A''B.
         return s.Replace("'","''");
      }

      private static string ToSqlNumber(string s)
      {
         double d;
         // Invariant parsing without thousands separators means "37.5" is emitted unquoted as
         // 37.5, while "1,200" fails and is emitted as the quoted text '1,200'.
         if(double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            return d.ToString(CultureInfo.InvariantCulture);
         return "'" + ToSqlString(s) + "'";
      }

      /// <summary>
      /// Counts lighting rows joined to tblLtgS for the given LF_KEY. An empty drawing or
      /// layerSystem adds no filter.
      /// </summary>
      public int LFCount(string database, string LF_KEY, string drawing, string layerSystem)
      {
         OleDbConnection acnn = Connect.databases.GetConnection(database);
         StringBuilder sb1 = new StringBuilder();
         StringBuilder sb2 = new StringBuilder();
         sb1.Append("select count(*) from tblLtgL, tblLtgS");
         sb2.Append("where tblLtgL.ixLtgS = tblLtgS.ixLtgS and tblLtgS.LF_KEY = '" + ToSqlString(LF_KEY) + "'");
         if(drawing != "")
            sb2.Append(" and tblLtgL.sDrawing = '" + ToSqlString(drawing) + "'");
         if(layerSystem != "")
         {
            // tblLayerSystem joins the FROM list only when filtering by its description.
            sb1.Append(", tblLayerSystem");
            sb2.Append(" and tblLtgL.ixLayerSystem = tblLayerSystem.ixLayerSystem and tblLayerSystem.sDescription = '" + ToSqlString(layerSystem) + "'");
         }
         OleDbCommand dataCmd = new OleDbCommand(sb1.ToString() + " " + sb2.ToString());
         dataCmd.Connection = acnn;
         // Stays -1 if the query fails or returns no rows.
         int iCount = -1;
         OleDbDataReader drData = null;
      	try
      	{
            drData = dataCmd.ExecuteReader();
            if(drData.HasRows)
            {
               drData.Read();
               iCount = drData.GetInt32(0);
            }
         }
         catch(OleDbException exc)
         {
            // Errors are shown in a message box and swallowed, so callers see only the -1 result.
            System.Windows.Forms.MessageBox.Show(exc.ToString(), "Database Error");
         }
         catch(Exception exc)
         {
            System.Windows.Forms.MessageBox.Show(exc.ToString(), "Error");
         }
         finally
         {
            // Only the reader is closed; the connection from Connect.databases is left as it is.
            if(drData!=null)
      			drData.Close();
         }
         return iCount;
      }

      public int OneLineDeviceCount(string database, string panelType, string volts, string busAmps, string mainBreakerAmps, string mounting,
                                   string neutral, string poles, string lugs, string igBus, string aic, string layerSystem)
      {
         OleDbConnection acnn = Connect.databases.GetConnection(database);
         StringBuilder sb1 = new StringBuilder();
         StringBuilder sb2 = new StringBuilder();
         sb1.Append("select count(*) from tblPanel");
         int iPanelType = -1;
         // A name outside OneLineNames, such as "<All>", leaves -1, so the query matches only rows
         // whose iPanelType is -1. "UPS" becomes (int)PanelType.UPS.
         if(Array.IndexOf(DMConstants.OneLineNames, panelType) >= 0)
            iPanelType = (int) DMConstants.ConvertPanelString(panelType);
         sb2.Append("where iPanelType = " + iPanelType.ToString());
         if(volts != "")
            sb2.Append(" and volts = '" + ToSqlString(volts) + "'");
         if(busAmps != "")
            sb2.Append(" and iBusAmps = " + ToSqlNumber(busAmps));
         if(mainBreakerAmps != "")
         {
            // tblBreaker is joined only when filtering on main breaker amps.
            sb1.Append(", tblBreaker");
            sb2.Append(" and tblPanel.ixBreaker = tblBreaker.ixBreaker and tblBreaker.iAmps = " + ToSqlNumber(mainBreakerAmps));
         }
         if(mounting != "")
            sb2.Append(" and MOUNTG = '" + ToSqlString(mounting) + "'");
         if(neutral != "")
            sb2.Append(" and sNeutral = '" + ToSqlString(neutral) + "'");
         if(poles != "")
            sb2.Append(" and iPoles = " + ToSqlNumber(poles));
         if(lugs != "")
            sb2.Append(" and LUGS = '" + ToSqlString(lugs) + "'");
         if(igBus != "")
         {
            // "Yes" matches a stored -1 and "No" matches 0. Any other non-empty text adds no
            // condition.
            if(igBus == "Yes")
               sb2.Append(" and bIGBus = -1");
            else if(igBus == "No")
               sb2.Append(" and bIGBus = 0");
         }
         if(aic != "")
            sb2.Append(" and aic = '" + ToSqlString(aic) + "'");
         if(layerSystem != "")
         {
            sb1.Append(", tblLayerSystem");
            sb2.Append(" and tblPanel.ixLayerSystem = tblLayerSystem.ixLayerSystem and tblLayerSystem.sDescription = '" + ToSqlString(layerSystem) + "'");
         }
            int iCount = -1;
         OleDbDataReader drData = null;
      	try
      	{
               // The command is created inside try, so a failure here is also reported and the
               // method returns -1.
               OleDbCommand dataCmd = new OleDbCommand(sb1.ToString() + " " + sb2.ToString(), acnn);
             drData = dataCmd.ExecuteReader();
            if(drData.HasRows)
            {
               drData.Read();
               iCount = drData.GetInt32(0);
            }
         }
         catch(OleDbException exc)
         {
            System.Windows.Forms.MessageBox.Show(exc.ToString(), "Database Error");
         }
         catch(Exception exc)
         {
            System.Windows.Forms.MessageBox.Show(exc.ToString(), "Error");
         }
         finally
         {
            if(drData!=null)
      			drData.Close();
         }
         return iCount;
      }


      #endregion
	}

}

using System;
using System.Windows.Forms;
using System.Collections;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
    /// <summary>
    /// The InsertCells class is used to insert panel labels and quantities into
    /// the spreadsheet. It is flexible enough to call any worksheet function and
    /// any number of arguments are allowed. Even arguments to the right or left
    /// of Database are acceptible.
    /// 
    /// The only restriction is that the arguments to the left must be static and
    /// that you must have a STATIC list box to select on.
    /// </summary>
    public class InsertCells
    {
        private bool insertLabel;
        private bool insertQuantity;
        private bool overwrite;

        private ListBox theList;
        private ArrayList staticList;

        private String functionName;
        private System.Text.StringBuilder preVariables;    // variables to the LEFT  @ Database 
        private System.Text.StringBuilder postVariables;   // variables to the RIGHT @ Database 

        private string labelPrefix;
        private string labelSuffix;

        /// <summary>
        /// Replaces an "&lt;All&gt;" list entry in the quantity formula only. The label still shows
        /// the "&lt;All&gt;" text itself.
        /// </summary>
        public String sAllValue;

        public InsertCells(bool _insertLabel, bool _insertQuantity, bool _overwrite, 
            ListBox _theList, ArrayList _staticList, String _functionName)
        {
            insertLabel = _insertLabel;
            insertQuantity = _insertQuantity;
            overwrite = _overwrite;
            theList = _theList;
            staticList = _staticList;

            functionName = _functionName;          // a String of the worksheet function name
            preVariables = new System.Text.StringBuilder("");
            postVariables = new System.Text.StringBuilder("");
            labelPrefix = "";
            labelSuffix = "";

            sAllValue = "";
        }

        public void SetLabelPrefix(string l)
        {
            labelPrefix = l;
        }

        public void SetLabelSuffix(string l)
        {
            labelSuffix = l;
        }

        // The variables are surrounded by quotes
        public void AddPreVariable(string v)
        {
            // Each argument starts with ", " so that it follows the Database argument directly, in
            // the order added.
            preVariables.Append( ", " + UIUtil.ToExcelString(v) );
        }

        // The variables are surrounded by quotes
        public void AddPostVariable(string v)
        {
            postVariables.Append( ", " + UIUtil.ToExcelString(v) );
        }

        // Booleans require no surrounding quotes
        public void AddPostBool(bool b)
        {
            if(b)
                postVariables.Append(", TRUE");
            else
                postVariables.Append(", FALSE");
        }

        public void AddPostListBoxVariables(ListBox box, ArrayList returnList)
        {
            AddPostListBoxVariables(box, returnList, "");
        }

        /// <summary>
        /// returnList is cleared, but argument text only accumulates. Calling this twice adds the
        /// selected items twice to the formula. The prefix goes into the argument only, not into
        /// returnList.
        /// </summary>
        public void AddPostListBoxVariables(ListBox box, ArrayList returnList, string prefix)
        {
            returnList.Clear();

            for(int i = 0; i < box.Items.Count; i++)
            {
                if(box.GetSelected(i)==true)
                {
                    returnList.Add(box.Items[i]);
                    AddPostVariable(prefix + box.Items[i].ToString());
                }
            }
        }

        // Perform the insert using the parameters set above.
        // The application calculation style is changed to manual and back again
        // for speed.
        public Excel.Range DoInsert()
        {
            Excel.Range retRange = Connect.excelApp.ActiveCell;

            // return if both options are unchecked
            if(!insertLabel && !insertQuantity)
                return retRange;

            // Push a start element to cause Undo to stop processing 
            ExcelFunction.undo.Push("Start");

            // Store the current calculation mode for the user
            Excel.XlCalculation calculation = Connect.excelApp.Calculation;
            // The user's calculation mode was saved just above and is restored in the finally
            // block.
            Connect.excelApp.Calculation = Excel.XlCalculation.xlCalculationManual;
            Connect.excelApp.ScreenUpdating = false;

            Excel.Range labelCell = Connect.excelApp.ActiveCell;
            Excel.Range qtyCell = Connect.excelApp.ActiveCell;

		    try
		    {
                labelCell = Connect.excelApp.ActiveCell;
                // When both are inserted, the quantity sits one column to the right of the label.
                // Otherwise both cells start at the active cell.
                if(insertLabel)
                    qtyCell = labelCell.get_Offset(0, 1);
                else
                    qtyCell = Connect.excelApp.ActiveCell;
                // This is the last used column of the sheet, not of the row. For example, if the
                // used range ends in column H, 8 cells are copied for each inserted row.
                long lastColumn = Connect.excelApp.ActiveCell.EntireRow.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,
                    Type.Missing).Column;

                Excel.Range oldCell = null;
                // A non-null oldCell marks insert mode. In overwrite mode, values go straight down
                // from the active row over the existing cells.
                if(!overwrite)
                    oldCell = Connect.excelApp.ActiveCell;

                staticList.Clear();
                for(int i = 0; i < theList.Items.Count; i++)
                {
                    if(theList.GetSelected(i)==true)
                    {
                        staticList.Add(theList.Items[i]);

                        // Insert the row and shift all the cells down if we are not overwriting
                        if(oldCell!=null)
                        {
                            // Excel shifts the existing Range references down with the row, so the
                            // -1 offsets point back at the new blank row. The original row is then
                            // copied into it. For 3 selected items starting at row 10, they land
                            // in rows 10 to 12, and the original row ends up at row 13.
                            oldCell.EntireRow.Insert(Excel.XlInsertShiftDirection.xlShiftDown, Type.Missing);
                            Excel.Range fromCell = oldCell.get_Offset(-1, 0);
                            labelCell = labelCell.get_Offset(-1, 0);
                            qtyCell = qtyCell.get_Offset(-1, 0);
                            for(int j = 1; j <= lastColumn; j++)
                            {
                                Excel.Range dest = 
                                    (Excel.Range) ((Excel.Worksheet) Connect.excelApp.ActiveSheet).Cells[fromCell.Row,j];
                                Excel.Range src = 
                                    (Excel.Range) ((Excel.Worksheet) Connect.excelApp.ActiveSheet).Cells[oldCell.Row,j];
                                src.Copy(dest);
                            }
                        }

                        // Insert the label 
			    		if(insertLabel)
                        {
                            // save the undo information
                            if(overwrite)
                            {
                                // push the old data on the Undo stack
                                if(labelCell.Value==null)
                                    ExcelFunction.undo.Push("");
                                else
                                    ExcelFunction.undo.Push(labelCell.Value);
                                // push the old cell address on the undo stack
                                ExcelFunction.undo.Push(labelCell);
                            }

                            labelCell.Value = UIUtil.ToExcel(labelPrefix + theList.Items[i] + labelSuffix);
                        }

                        // Insert the quantity 
				    	if(insertQuantity)
                        {
                            if(overwrite)
                            {
                                // push the old data on the Undo stack and 
                                // push the old cell address on the undo stack
                                if(qtyCell.Value==null)
                                    ExcelFunction.undo.Push("");
                                else
                                    ExcelFunction.undo.Push(qtyCell.Value);
                                ExcelFunction.undo.Push(qtyCell);
                            }

                            string val = theList.Items[i].ToString();
                            // The "<All>" entry becomes sAllValue in the formula only.
                            if(val=="<All>")
                                val = sAllValue;

                            // The formula is =Function('DMWorksheet'!DatabaseCell, pre..., "item",
                            // post...). The selected item always sits between the pre and post
                            // arguments.
                            qtyCell.Value = "=" + functionName + "('" + DBStorage.DMWorksheet + 
                                "'!" + DBStorage.DatabaseCell + preVariables.ToString() +
                                ", " + UIUtil.ToExcelString(val) + postVariables.ToString() + ")"; 
                        }

                        // Both cells advance one row per selected item. The returned cell is
                        // therefore the one below the last written row.
                        qtyCell = qtyCell.get_Offset(1, 0);
                        labelCell = labelCell.get_Offset(1, 0);
                    }
                }

                // Insert mode keeps no per-cell values. The undo handler gets the number of rows
                // inserted and the active cell instead.
                if(!overwrite)
                {
                    // push the offset and the destination onto the stack
                    ExcelFunction.undo.Push(staticList.Count);
                    ExcelFunction.undo.Push(Connect.excelApp.ActiveCell);
                }
            }
		
			catch( System.Exception eError )
			{
				// The finally block still restores calculation and screen updating. The undo
				// entries below are pushed even after an error.
				MessageBox.Show(eError.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		
			finally
			{
                Connect.excelApp.Calculation = calculation;
                Connect.excelApp.ScreenUpdating = true;
            }

            string undoMsg;
            if(insertLabel && insertQuantity)
                undoMsg = "Undo Insert " + functionName + " Label and Quantity";
            else if(insertLabel)
                undoMsg = "Undo Insert " + functionName + " Label";
            else if(insertQuantity)
                undoMsg = "Undo Insert " + functionName + " Quantity";
            else
                undoMsg = "Undo Insert " + functionName;

            // The flag and the message are pushed last so that undo pops them first. The "Start"
            // marker bounds the entries beneath them.
            ExcelFunction.undo.Push(overwrite);
            ExcelFunction.undo.Push(undoMsg);
            // This registers the message as Excel's Undo text, running the braroTroUndo macro.
            Connect.excelApp.OnUndo(undoMsg, "braroTroUndo");

            if(insertLabel)
                return labelCell;
            else
                return qtyCell;
        }
    }
}

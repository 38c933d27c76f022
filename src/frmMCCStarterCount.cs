/*
 * Lets the user pick a motor control center panel, starter sizes, pole counts and a layer system,
 * then writes label and/or quantity cells into the active Excel sheet through InsertCells. Static
 * fields keep the last choices between openings of the form: Load copies them into the controls,
 * and doInsert copies the controls back before inserting. doInsert runs InsertFunctions once for
 * each pole count (1, 2, 3), which does nothing when that pole is unchecked, and then reselects
 * the cell that was active beforehand.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	/// <summary>
	/// Summary description for frmMCCStarterCount.
	/// </summary>
	public class frmMCCStarterCount : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so it survives between instances of the form; defaults to true, so the first
		/// opening shows overwrite checked.
		/// </summary>
		private static bool m_bOverwrite = true;
		private static string m_sPanel = "";
        private static bool m_b1Pole = true;
        private static bool m_b2Pole = true;
        private static bool m_b3Pole = true;
        /// <summary>
        /// Passed to LoadListBox and to InsertCells; this form never changes it directly.
        /// </summary>
        private static ArrayList m_sSize = new ArrayList();
        private static string m_sLayerSystem = "";
		private System.Data.OleDb.OleDbConnection database;
        private System.Windows.Forms.RadioButton insert;
        private System.Windows.Forms.RadioButton overwrite;
        private System.Windows.Forms.GroupBox newCells;
        private System.Windows.Forms.Button btnInsertBoth;
        private System.Windows.Forms.Button btnInsertQuantity;
        private System.Windows.Forms.Button btnInsertLabel;
        private System.Windows.Forms.CheckBox cb3Pole;
        private System.Windows.Forms.CheckBox cb2Pole;
        private System.Windows.Forms.CheckBox cb1Pole;
        private System.Windows.Forms.ComboBox comboLayerSystem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbSize;
        private System.Windows.Forms.ComboBox comboPanel;
        private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMCCStarterCount(string db)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Used by UIUtil in Load to fill the panel and layer system lists.
			database = Connect.databases.GetConnection(db);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.insert = new System.Windows.Forms.RadioButton();
            this.overwrite = new System.Windows.Forms.RadioButton();
            this.newCells = new System.Windows.Forms.GroupBox();
            this.btnInsertBoth = new System.Windows.Forms.Button();
            this.btnInsertQuantity = new System.Windows.Forms.Button();
            this.btnInsertLabel = new System.Windows.Forms.Button();
            this.cb3Pole = new System.Windows.Forms.CheckBox();
            this.cb2Pole = new System.Windows.Forms.CheckBox();
            this.cb1Pole = new System.Windows.Forms.CheckBox();
            this.comboLayerSystem = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbSize = new System.Windows.Forms.ListBox();
            this.comboPanel = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // insert
            // 
            this.insert.Checked = true;
            this.insert.Location = new System.Drawing.Point(19, 169);
            this.insert.Name = "insert";
            this.insert.Size = new System.Drawing.Size(136, 24);
            this.insert.TabIndex = 61;
            this.insert.TabStop = true;
            this.insert.Text = "Insert New Rows";
            // 
            // overwrite
            // 
            this.overwrite.Location = new System.Drawing.Point(19, 145);
            this.overwrite.Name = "overwrite";
            this.overwrite.Size = new System.Drawing.Size(144, 24);
            this.overwrite.TabIndex = 60;
            this.overwrite.Text = "Overwrite Existing Cells";
            // 
            // newCells
            // 
            this.newCells.Location = new System.Drawing.Point(8, 129);
            this.newCells.Name = "newCells";
            this.newCells.Size = new System.Drawing.Size(163, 72);
            this.newCells.TabIndex = 62;
            this.newCells.TabStop = false;
            this.newCells.Text = "New Cells";
            // 
            // btnInsertBoth
            // 
            this.btnInsertBoth.Location = new System.Drawing.Point(238, 246);
            this.btnInsertBoth.Name = "btnInsertBoth";
            this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
            this.btnInsertBoth.TabIndex = 59;
            this.btnInsertBoth.Text = "Insert Both";
            this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
            // 
            // btnInsertQuantity
            // 
            this.btnInsertQuantity.Location = new System.Drawing.Point(131, 246);
            this.btnInsertQuantity.Name = "btnInsertQuantity";
            this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
            this.btnInsertQuantity.TabIndex = 58;
            this.btnInsertQuantity.Text = "Insert Quantity";
            this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
            // 
            // btnInsertLabel
            // 
            this.btnInsertLabel.Location = new System.Drawing.Point(24, 246);
            this.btnInsertLabel.Name = "btnInsertLabel";
            this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
            this.btnInsertLabel.TabIndex = 57;
            this.btnInsertLabel.Text = "Insert Label";
            this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
            // 
            // cb3Pole
            // 
            this.cb3Pole.Location = new System.Drawing.Point(6, 98);
            this.cb3Pole.Name = "cb3Pole";
            this.cb3Pole.Size = new System.Drawing.Size(61, 18);
            this.cb3Pole.TabIndex = 56;
            this.cb3Pole.Text = "3 Pole";
            // 
            // cb2Pole
            // 
            this.cb2Pole.Location = new System.Drawing.Point(6, 73);
            this.cb2Pole.Name = "cb2Pole";
            this.cb2Pole.Size = new System.Drawing.Size(61, 18);
            this.cb2Pole.TabIndex = 55;
            this.cb2Pole.Text = "2 Pole";
            // 
            // cb1Pole
            // 
            this.cb1Pole.Location = new System.Drawing.Point(6, 48);
            this.cb1Pole.Name = "cb1Pole";
            this.cb1Pole.Size = new System.Drawing.Size(61, 18);
            this.cb1Pole.TabIndex = 54;
            this.cb1Pole.Text = "1 Pole";
            // 
            // comboLayerSystem
            // 
            this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLayerSystem.Location = new System.Drawing.Point(90, 215);
            this.comboLayerSystem.Name = "comboLayerSystem";
            this.comboLayerSystem.Size = new System.Drawing.Size(269, 21);
            this.comboLayerSystem.TabIndex = 53;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 217);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 52;
            this.label4.Text = "Layer System:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(184, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 16);
            this.label1.TabIndex = 51;
            this.label1.Text = "Starter Size";
            // 
            // lbSize
            // 
            this.lbSize.Location = new System.Drawing.Point(184, 48);
            this.lbSize.Name = "lbSize";
            this.lbSize.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbSize.Size = new System.Drawing.Size(175, 160);
            this.lbSize.TabIndex = 50;
            // 
            // comboPanel
            // 
            this.comboPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPanel.Location = new System.Drawing.Point(118, 7);
            this.comboPanel.Name = "comboPanel";
            this.comboPanel.Size = new System.Drawing.Size(241, 21);
            this.comboPanel.TabIndex = 49;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 16);
            this.label2.TabIndex = 48;
            this.label2.Text = "Motor Control Center:";
            // 
            // frmMCCStarterCount
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(365, 277);
            this.Controls.Add(this.insert);
            this.Controls.Add(this.overwrite);
            this.Controls.Add(this.newCells);
            this.Controls.Add(this.btnInsertBoth);
            this.Controls.Add(this.btnInsertQuantity);
            this.Controls.Add(this.btnInsertLabel);
            this.Controls.Add(this.cb3Pole);
            this.Controls.Add(this.cb2Pole);
            this.Controls.Add(this.cb1Pole);
            this.Controls.Add(this.comboLayerSystem);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.comboPanel);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMCCStarterCount";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Insert MCC Starter Quantity";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMCCStarterCount_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void frmMCCStarterCount_Load(object sender, System.EventArgs e)
		{
            // InitializeComponent checks insert, so this replaces that default with the stored
            // choice.
            if (m_bOverwrite)
            {
                overwrite.Checked = true;
            }
            else
            {
                insert.Checked = true;
            }
            UIUtil util = new UIUtil(database);
            // Only panels of the MCC type are listed, sorted by description, with the stored panel
            // passed as the one to select.
            util.LoadComboBox("select sDescription from tblPanel where iPanelType = " + (int)PanelType.MCC + " order by sDescription", true, comboPanel, m_sPanel);
			UIUtil.LoadListBox(DMConstants.MCCStarterSizeList, lbSize, m_sSize);
            util.LoadLayerSystem(comboLayerSystem, m_sLayerSystem);
            cb1Pole.Checked = m_b1Pole;
            cb2Pole.Checked = m_b2Pole;
            cb3Pole.Checked = m_b3Pole;
        }
	
		private void doInsert(bool bInsertLabel, bool bInsertQuantity)
		{
            // Stored before inserting so the next opening restores these choices; both combo boxes
            // must have a selected item here.
            m_b1Pole = cb1Pole.Checked;
            m_b2Pole = cb2Pole.Checked;
            m_b3Pole = cb3Pole.Checked;
            m_sPanel = comboPanel.SelectedItem.ToString();
            m_sLayerSystem = comboLayerSystem.SelectedItem.ToString();
            m_bOverwrite = overwrite.Checked;

            // Captured before any run changes the selection, so it can be selected again at the
            // end.
            Excel.Range activeCell = Connect.excelApp.ActiveCell;

            // Runs go in pole order 1, 2, 3, and each run selects the range it returns before the
            // next starts; with 1 and 3 checked, two runs happen.
            InsertFunctions(m_b1Pole, "1", bInsertLabel, bInsertQuantity);
            InsertFunctions(m_b2Pole, "2", bInsertLabel, bInsertQuantity);
            InsertFunctions(m_b3Pole, "3", bInsertLabel, bInsertQuantity);

            activeCell.Select();		
		}

        private void InsertFunctions(bool bInsert, string sPoles, bool bInsertLabel, bool bInsertQuantity)
        {
            if (bInsert)
            {
                InsertCells inserter = new InsertCells(bInsertLabel, bInsertQuantity, m_bOverwrite, lbSize, m_sSize, "MCCStarterCount1");

                inserter.AddPreVariable(UIUtil.GetComboWithAllValue(comboPanel));
                inserter.AddPreVariable(sPoles);
                inserter.AddPostVariable(UIUtil.GetComboWithAllValue(comboLayerSystem));

                StringBuilder sLabel = new StringBuilder("");

                // The MCC part appears only for a non-empty value: panel P1 with sPoles "2" gives
                // "MCC P1, 2 Pole, Starter Type ", and an empty value gives "2 Pole, Starter Type
                // ".
                if (UIUtil.GetComboWithAllValue(comboPanel) != "")
                {
                    sLabel.Append("MCC " + UIUtil.GetComboWithAllValue(comboPanel) + ", ");
                }
                sLabel.Append(sPoles + " Pole, Starter Type ");

                inserter.SetLabelPrefix(sLabel.ToString());

                // Compares the stored combo text with "<All>"; layer system X gives the suffix ",
                // X".
                if (m_sLayerSystem != "<All>")
                {
                    inserter.SetLabelSuffix(", " + m_sLayerSystem);
                }

                Excel.Range toSelect = inserter.DoInsert();
                toSelect.Select();

            }
        }

		/// <summary>
		/// Label only; quantity only and both follow in the next two handlers.
		/// </summary>
		private void btnInsertLabel_Click(object sender, System.EventArgs e)
		{
			doInsert(true, false);
		}

		private void btnInsertQuantity_Click(object sender, System.EventArgs e)
		{
			doInsert(false, true);	
		}

		private void btnInsertBoth_Click(object sender, System.EventArgs e)
		{
			doInsert(true, true);		
		}
	}
}

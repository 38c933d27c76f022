/*
 * A dialog that lets the user pick seven wireway attributes from drop-down lists and writes a
 * panel label, a quantity formula, or both into the active Excel cell. On load each list is filled
 * and preselected from the static mStrings array, so the last choices carry over when the form is
 * opened again in the same session. An insert first copies the current combo values into mStrings,
 * then writes the label and/or the WirewayCount1 formula. Each cell is saved for undo just before
 * it is written. Screen updating is off during the writes and is turned back on in a finally
 * block.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	/// <summary>
	/// Summary for frmWirewayCount
	/// </summary>
	public class frmWirewayCount : System.Windows.Forms.Form
	{
		/// <summary>
		/// Obtained by name in the constructor and used only to build the UIUtil instance that
		/// fills the database-driven lists (taps, AIC, layer system).
		/// </summary>
		private System.Data.OleDb.OleDbConnection database; 
        private System.Windows.Forms.ComboBox comboLayerSystem;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboAIC;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboIGBus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboLugs;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboMounting;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboVolts;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboTaps;
		private System.Windows.Forms.Button btnInsertBoth;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmWirewayCount(string db)
		{
			InitializeComponent();
			database = Connect.databases.GetConnection(db);
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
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
		private void InitializeComponent()
		{
            this.comboLayerSystem = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboAIC = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboIGBus = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboLugs = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboTaps = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboMounting = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboVolts = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboLayerSystem
			// 
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(123, 168);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(200, 21);
			this.comboLayerSystem.TabIndex = 51;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 170);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(108, 16);
			this.label9.TabIndex = 50;
			this.label9.Text = "Layer System:";
			// 
			// comboAIC
			// 
			this.comboAIC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAIC.Location = new System.Drawing.Point(123, 141);
			this.comboAIC.Name = "comboAIC";
			this.comboAIC.Size = new System.Drawing.Size(200, 21);
			this.comboAIC.TabIndex = 49;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 143);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(108, 16);
			this.label10.TabIndex = 48;
			this.label10.Text = "AIC:";
			// 
			// comboIGBus
			// 
			this.comboIGBus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboIGBus.Location = new System.Drawing.Point(123, 114);
			this.comboIGBus.Name = "comboIGBus";
			this.comboIGBus.Size = new System.Drawing.Size(200, 21);
			this.comboIGBus.TabIndex = 47;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 116);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 16);
			this.label5.TabIndex = 46;
			this.label5.Text = "Panel IG Bus:";
			// 
			// comboLugs
			// 
			this.comboLugs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLugs.Location = new System.Drawing.Point(123, 87);
			this.comboLugs.Name = "comboLugs";
			this.comboLugs.Size = new System.Drawing.Size(200, 21);
			this.comboLugs.TabIndex = 45;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 89);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 16);
			this.label6.TabIndex = 44;
			this.label6.Text = "Lugs:";
			// 
			// comboTaps
			// 
			this.comboTaps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTaps.Location = new System.Drawing.Point(123, 60);
			this.comboTaps.Name = "comboTaps";
			this.comboTaps.Size = new System.Drawing.Size(200, 21);
			this.comboTaps.TabIndex = 43;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 62);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(108, 16);
			this.label7.TabIndex = 42;
			this.label7.Text = "Number of Taps:";
			// 
			// comboMounting
			// 
			this.comboMounting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMounting.Location = new System.Drawing.Point(123, 33);
			this.comboMounting.Name = "comboMounting";
			this.comboMounting.Size = new System.Drawing.Size(200, 21);
			this.comboMounting.TabIndex = 41;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 35);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(108, 16);
			this.label3.TabIndex = 40;
			this.label3.Text = "Mounting:";
			// 
			// comboVolts
			// 
			this.comboVolts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVolts.Location = new System.Drawing.Point(123, 6);
			this.comboVolts.Name = "comboVolts";
			this.comboVolts.Size = new System.Drawing.Size(200, 21);
			this.comboVolts.TabIndex = 39;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 16);
			this.label2.TabIndex = 38;
			this.label2.Text = "Volts:";
			// 
			// btnInsertBoth
			// 
			this.btnInsertBoth.Location = new System.Drawing.Point(223, 196);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 54;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
            // 
            // btnInsertQuantity
            // 
            this.btnInsertQuantity.Location = new System.Drawing.Point(116, 196);
            this.btnInsertQuantity.Name = "btnInsertQuantity";
            this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
            this.btnInsertQuantity.TabIndex = 53;
            this.btnInsertQuantity.Text = "Insert Quantity";
            this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
            // 
            // btnInsertLabel
            // 
            this.btnInsertLabel.Location = new System.Drawing.Point(9, 196);
            this.btnInsertLabel.Name = "btnInsertLabel";
            this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
            this.btnInsertLabel.TabIndex = 52;
            this.btnInsertLabel.Text = "Insert Label";
            this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
            // 
            // frmWirewayCount
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(333, 226);
            this.Controls.Add(this.btnInsertBoth);
            this.Controls.Add(this.btnInsertQuantity);
            this.Controls.Add(this.btnInsertLabel);
            this.Controls.Add(this.comboLayerSystem);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.comboAIC);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboIGBus);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboLugs);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.comboTaps);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboMounting);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboVolts);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWirewayCount";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Insert Wireway Quantity";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmWirewayCount_Load);
            this.ResumeLayout(false);

		}
		#endregion

	    /// <summary>
	    /// Static, so values outlive the form instance. Indexes 0 to 6 are Volts, Mounting, Taps,
	    /// Lugs, IG Bus, AIC and Layer System, in the same order in Load, doInsertCells and the
	    /// formula. All entries are null until the first insert.
	    /// </summary>
	    private static string[] mStrings = new string[7];

        private void frmWirewayCount_Load(object sender, System.EventArgs e)
		{
            UIUtil util = new UIUtil(database);
            UIUtil.LoadComboBox(DMConstants.VoltsList, comboVolts, mStrings[0]);
            UIUtil.LoadComboBox(DMConstants.MountingList, comboMounting, mStrings[1]);
            // The taps choices come from the database, limited to wireway panels by putting
            // PanelType.Wireway into the SQL as its integer value.
            util.LoadComboBox("select distinct iTaps from tblPanel where iPanelType = " + 
                (int)PanelType.Wireway, true, comboTaps, mStrings[2]);
            UIUtil.LoadComboBox(DMConstants.LugsList, comboLugs, mStrings[3]);
            UIUtil.LoadComboBox(DMConstants.YesNoList, comboIGBus, mStrings[4]);
            util.LoadAIC(comboAIC, PanelType.Wireway, mStrings[5]);
            util.LoadLayerSystem(comboLayerSystem, mStrings[6]);
		}

		/// <summary>
		/// The label goes into the active cell. When both flags are set, rCurrCell then moves one
		/// column right, so a label in B5 puts the formula in C5. With only the quantity flag, the
		/// formula goes into the active cell itself.
		/// </summary>
		private void doInsertCells(bool bInsertLabel, bool bInsertQuantity) 
		{
            mStrings[0] = UIUtil.GetComboWithAllValue(comboVolts);
            mStrings[1] = UIUtil.GetComboWithAllValue(comboMounting);
            mStrings[2] = UIUtil.GetComboWithAllValue(comboTaps);
            mStrings[3] = UIUtil.GetComboWithAllValue(comboLugs);
            mStrings[4] = UIUtil.GetComboWithAllValue(comboIGBus);
            mStrings[5] = UIUtil.GetComboWithAllValue(comboAIC);
            mStrings[6] = UIUtil.GetComboWithAllValue(comboLayerSystem);
			
            // Captured after mStrings is updated and before any write, so the label and formula
            // positions are both measured from the cell that was active when the button was
            // pressed.
            Excel.Range rCurrCell = Connect.excelApp.ActiveCell;            
            Connect.excelApp.ScreenUpdating = false;

            try
            {
                if(bInsertLabel) 
                {
                    // The cell about to be written is saved before each write so that the matching
                    // undo entry can restore it.
                    ExcelFunction.SaveActiveCell("Undo Insert Wireway Label");

                    rCurrCell.Value = UIUtil.GetPanelLabel(UIUtil.PanelNames.Wireways, 
                        null, comboVolts, null, null, null, null, null, null, null, 
                        comboMounting, null, null, comboTaps, null, comboLugs, 
                        comboIGBus, null, null, null, null, null, comboAIC, comboLayerSystem); 
                    rCurrCell = rCurrCell.get_Offset(0, 1);
				}

                if(bInsertQuantity) 
                {
                    // The target cell is passed explicitly because, after a label write, rCurrCell
                    // is the neighbouring cell and no longer the active one.
                    ExcelFunction.SaveActiveCell("Undo Insert Wireway Quantity", rCurrCell);

                    // The first argument is the database cell on the RENRITIA worksheet. The seven
                    // values follow in mStrings index order, which must match WirewayCount1's
                    // parameters.
                    rCurrCell.Value = 
                        "=WirewayCount1('" + DBStorage.DMWorksheet + "'!" + DBStorage.DatabaseCell + 
                        ", " + UIUtil.ToExcelString(mStrings[0]) + 
                        ", " + UIUtil.ToExcelString(mStrings[1]) + 
                        ", " + UIUtil.ToExcelString(mStrings[2]) + 
                        ", " + UIUtil.ToExcelString(mStrings[3]) + 
                        ", " + UIUtil.ToExcelString(mStrings[4]) + 
                        ", " + UIUtil.ToExcelString(mStrings[5]) + 
                        ", " + UIUtil.ToExcelString(mStrings[6]) + ") ";
                }
            }
            finally
            {
                // Exceptions are not caught here and go on to the click handler, but this still
                // runs, so Excel resumes redrawing.
                Connect.excelApp.ScreenUpdating = true;
            }
        }

		/// <summary>
		/// The three button handlers differ only in the two flags they pass to doInsertCells.
		/// </summary>
		private void btnInsertLabel_Click(object sender, System.EventArgs e)
		{
			doInsertCells(true, false);
		}

		private void btnInsertQuantity_Click(object sender, System.EventArgs e)
		{
			doInsertCells(false, true);
		}

		private void btnInsertBoth_Click(object sender, System.EventArgs e)
		{
			doInsertCells(true, true);
		}
	}
}

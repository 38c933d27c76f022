/*
 * Dialog for enclosed breakers and disconnects: eight drop-down lists narrow the selection, and
 * the buttons write a text label, a counting worksheet formula, or both at the active cell. The
 * Load handler fills the lists from constant lists and from queries on the chosen database,
 * preselecting earlier choices. doInsertCells reads every list back into the same static array
 * before writing. Because that array is static, the choices carry over to the next instance of the
 * dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	public class frmOneLineBreakerCount : System.Windows.Forms.Form
	{
		OleDbConnection database;
		/// <summary>
		/// Slots follow the lists top to bottom: type, frame size, trip amps, volts, poles,
		/// mounting, AIC, layer system. Every slot is null until the first insert.
		/// </summary>
		static string[] mStrings = new string[8];

		private System.Windows.Forms.ComboBox comboType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboFrameSize;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboMainBreaker;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboVolts;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboPoles;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboMounting;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboAIC;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnInsertBoth;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertLabel;

		private System.ComponentModel.Container components = null;

		public frmOneLineBreakerCount(string db)
		{
			InitializeComponent();
			database = Connect.databases.GetConnection(db);
		}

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
		private void InitializeComponent()
		{
			this.comboType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboFrameSize = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboMainBreaker = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboVolts = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboPoles = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboMounting = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboAIC = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboLayerSystem = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboType.Location = new System.Drawing.Point(123, 5);
			this.comboType.Name = "comboType";
			this.comboType.Size = new System.Drawing.Size(202, 21);
			this.comboType.TabIndex = 0;
			this.label1.Location = new System.Drawing.Point(8, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 16);
			this.label1.TabIndex = 50;
			this.label1.Text = "Type:";
			this.comboFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFrameSize.Location = new System.Drawing.Point(123, 32);
			this.comboFrameSize.Name = "comboFrameSize";
			this.comboFrameSize.Size = new System.Drawing.Size(202, 21);
			this.comboFrameSize.TabIndex = 1;
			this.label2.Location = new System.Drawing.Point(8, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 16);
			this.label2.TabIndex = 51;
			this.label2.Text = "Frame Size:";
			this.comboMainBreaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMainBreaker.Location = new System.Drawing.Point(123, 59);
			this.comboMainBreaker.Name = "comboMainBreaker";
			this.comboMainBreaker.Size = new System.Drawing.Size(202, 21);
			this.comboMainBreaker.TabIndex = 2;
			this.label3.Location = new System.Drawing.Point(8, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(108, 16);
			this.label3.TabIndex = 52;
			this.label3.Text = "Trip Amps:";
			this.comboVolts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVolts.Location = new System.Drawing.Point(123, 86);
			this.comboVolts.Name = "comboVolts";
			this.comboVolts.Size = new System.Drawing.Size(202, 21);
			this.comboVolts.TabIndex = 3;
			this.label4.Location = new System.Drawing.Point(8, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(108, 16);
			this.label4.TabIndex = 53;
			this.label4.Text = "Volts:";
			this.comboPoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPoles.Location = new System.Drawing.Point(123, 113);
			this.comboPoles.Name = "comboPoles";
			this.comboPoles.Size = new System.Drawing.Size(202, 21);
			this.comboPoles.TabIndex = 4;
			this.label5.Location = new System.Drawing.Point(8, 115);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 16);
			this.label5.TabIndex = 54;
			this.label5.Text = "Poles:";
			this.comboMounting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMounting.Location = new System.Drawing.Point(123, 140);
			this.comboMounting.Name = "comboMounting";
			this.comboMounting.Size = new System.Drawing.Size(202, 21);
			this.comboMounting.TabIndex = 5;
			this.label6.Location = new System.Drawing.Point(8, 142);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 16);
			this.label6.TabIndex = 55;
			this.label6.Text = "Mounting:";
			this.comboAIC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAIC.Location = new System.Drawing.Point(123, 167);
			this.comboAIC.Name = "comboAIC";
			this.comboAIC.Size = new System.Drawing.Size(202, 21);
			this.comboAIC.TabIndex = 6;
			this.label7.Location = new System.Drawing.Point(8, 169);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(108, 16);
			this.label7.TabIndex = 56;
			this.label7.Text = "AIC:";
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(123, 194);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(202, 21);
			this.comboLayerSystem.TabIndex = 7;
			this.label8.Location = new System.Drawing.Point(8, 196);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(108, 16);
			this.label8.TabIndex = 57;
			this.label8.Text = "Layer System:";
			this.btnInsertBoth.Location = new System.Drawing.Point(223, 227);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 10;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			this.btnInsertQuantity.Location = new System.Drawing.Point(116, 227);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 9;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			this.btnInsertLabel.Location = new System.Drawing.Point(9, 227);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 8;
			this.btnInsertLabel.Text = "Insert Label";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(333, 257);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.comboType);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboFrameSize);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboMainBreaker);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboVolts);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboPoles);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboMounting);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboAIC);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboLayerSystem);
			this.Controls.Add(this.label8);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOneLineBreakerCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Enclosed Breaker / Disconnect Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmOneLineBreakerCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmOneLineBreakerCount_Load(object sender, System.EventArgs e)
		{
			UIUtil ui = new UIUtil(database);
			UIUtil.LoadComboBox(DMConstants.BreakerTypeList, comboType, mStrings[0]);
			UIUtil.LoadComboBox(DMConstants.BusList, comboFrameSize, mStrings[1]);
			ui.LoadMainBreakerList(comboMainBreaker, mStrings[2]);
			UIUtil.LoadComboBox(DMConstants.VoltsList, comboVolts, mStrings[3]);
			// Offers only the pole counts present in tblPanel rows of the breaker panel type, in
			// ascending order.
			ui.LoadComboBox("select distinct iPoles from tblPanel where iPanelType = " + (int)PanelType.Breaker + " order by iPoles", true, comboPoles, mStrings[4]);
			UIUtil.LoadComboBox(DMConstants.MountingList, comboMounting, mStrings[5]);
			ui.LoadAIC(comboAIC, PanelType.Breaker, mStrings[6]);
			ui.LoadLayerSystem(comboLayerSystem, mStrings[7]);
		}

		private void doInsertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			mStrings[0] = UIUtil.GetComboWithAllValue(comboType);
			mStrings[1] = UIUtil.GetComboWithAllValue(comboFrameSize);
			mStrings[2] = UIUtil.GetComboWithAllValue(comboMainBreaker);
			mStrings[3] = UIUtil.GetComboWithAllValue(comboVolts);
			mStrings[4] = UIUtil.GetComboWithAllValue(comboPoles);
			mStrings[5] = UIUtil.GetComboWithAllValue(comboMounting);
			mStrings[6] = UIUtil.GetComboWithAllValue(comboAIC);
			mStrings[7] = UIUtil.GetComboWithAllValue(comboLayerSystem);

			// Taken once up front; later steps move this reference, not the sheet's selection.
			Excel.Range rCurrCell = Connect.excelApp.ActiveCell;
			Connect.excelApp.ScreenUpdating = false;

			try
			{
				if (bInsertLabel)
				{
					// The undo entry is made before the cell is overwritten, under the caption
					// given here.
					ExcelFunction.SaveActiveCell("Undo Insert Enclosed Breaker Label");
					// GetPanelLabel takes its fields by position, with null in the slots for
					// fields this dialog lacks. Volts (second), main breaker (ninth), mounting
					// (tenth), poles (twelfth), AIC and layer system (last two) sit in the same
					// slots as in frmPanelCount.
					rCurrCell.Value = UIUtil.GetPanelLabel("Enclosed Breakers and Disconnects",
						comboType, comboVolts, null, null, null, null,
						null, comboFrameSize, comboMainBreaker, comboMounting, null, comboPoles,
						null, null, null, null, null, null,
						null, null, null, comboAIC, comboLayerSystem);
					// Moves one column right. With Insert Both, a label written into C5 puts the
					// formula in D5; with Insert Quantity alone, the formula goes into C5 itself.
					rCurrCell = rCurrCell.get_Offset(0, 1);
				}

				if (bInsertQuantity)
				{
					ExcelFunction.SaveActiveCell("Undo Insert Enclosed Breaker Quantity", rCurrCell);
					// The first argument refers to DBStorage.DatabaseCell on the
					// DBStorage.DMWorksheet sheet, with the sheet name in single quotes. The
					// remaining arguments are not in storage order: they run type, volts, frame
					// size, trip amps, poles, mounting, AIC, layer system, that is slots 0, 3, 1,
					// 2, 4, 5, 6, 7.
					rCurrCell.Value = "=OneLineBreakerCount1('" + DBStorage.DMWorksheet + "'!" + DBStorage.DatabaseCell +
						", " + UIUtil.ToExcelString(mStrings[0]) +
						", " + UIUtil.ToExcelString(mStrings[3]) +
						", " + UIUtil.ToExcelString(mStrings[1]) +
						", " + UIUtil.ToExcelString(mStrings[2]) +
						", " + UIUtil.ToExcelString(mStrings[4]) +
						", " + UIUtil.ToExcelString(mStrings[5]) +
						", " + UIUtil.ToExcelString(mStrings[6]) +
						", " + UIUtil.ToExcelString(mStrings[7]) + ")";
				}
			}
			finally
			{
				// Restored in finally, so a write that throws still leaves screen updating
				// switched back on.
				Connect.excelApp.ScreenUpdating = true;
			}
		}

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

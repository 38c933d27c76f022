/*
 * Shows a dialog of seven transformer filters and writes a text label, a TransformerCount1
 * formula, or both, starting at the active Excel cell. The flow matches the transfer switch
 * dialog: Load restores each combo from the static mStrings array, and doInsertCells stores the
 * selections back before writing. The label goes into the active cell and the formula into the
 * cell it ends up on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	public class frmTransformerCount : System.Windows.Forms.Form
	{
		OleDbConnection database;
		/// <summary>
		/// Slots: 0 primary volts, 1 secondary volts, 2 KVA, 3 mounting, 4 K-rated, 5 fault, 6
		/// layer system. The same indexes are used for preselection, storing and the formula's
		/// argument order.
		/// </summary>
		static string[] mStrings = new string[7];

		private System.Windows.Forms.ComboBox comboVoltsPrimary;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboVoltsSecondary;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboKVA;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboMounting;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboKRated;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboFault;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnInsertBoth;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertLabel;

		private System.ComponentModel.Container components = null;

		public frmTransformerCount(string db)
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
			this.comboVoltsPrimary = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboVoltsSecondary = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboKVA = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboMounting = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboKRated = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboFault = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboLayerSystem = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.comboVoltsPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVoltsPrimary.Location = new System.Drawing.Point(123, 5);
			this.comboVoltsPrimary.Name = "comboVoltsPrimary";
			this.comboVoltsPrimary.Size = new System.Drawing.Size(202, 21);
			this.comboVoltsPrimary.TabIndex = 0;
			this.label1.Location = new System.Drawing.Point(8, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 16);
			this.label1.TabIndex = 50;
			this.label1.Text = "Primary Volts:";
			this.comboVoltsSecondary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVoltsSecondary.Location = new System.Drawing.Point(123, 32);
			this.comboVoltsSecondary.Name = "comboVoltsSecondary";
			this.comboVoltsSecondary.Size = new System.Drawing.Size(202, 21);
			this.comboVoltsSecondary.TabIndex = 1;
			this.label2.Location = new System.Drawing.Point(8, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 16);
			this.label2.TabIndex = 51;
			this.label2.Text = "Secondary Volts:";
			this.comboKVA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKVA.Location = new System.Drawing.Point(123, 59);
			this.comboKVA.Name = "comboKVA";
			this.comboKVA.Size = new System.Drawing.Size(202, 21);
			this.comboKVA.TabIndex = 2;
			this.label3.Location = new System.Drawing.Point(8, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(108, 16);
			this.label3.TabIndex = 52;
			this.label3.Text = "KVA:";
			this.comboMounting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMounting.Location = new System.Drawing.Point(123, 86);
			this.comboMounting.Name = "comboMounting";
			this.comboMounting.Size = new System.Drawing.Size(202, 21);
			this.comboMounting.TabIndex = 3;
			this.label4.Location = new System.Drawing.Point(8, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(108, 16);
			this.label4.TabIndex = 53;
			this.label4.Text = "Mounting:";
			this.comboKRated.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKRated.Location = new System.Drawing.Point(123, 113);
			this.comboKRated.Name = "comboKRated";
			this.comboKRated.Size = new System.Drawing.Size(202, 21);
			this.comboKRated.TabIndex = 4;
			this.label5.Location = new System.Drawing.Point(8, 115);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 16);
			this.label5.TabIndex = 54;
			this.label5.Text = "K-Rated:";
			this.comboFault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFault.Location = new System.Drawing.Point(123, 140);
			this.comboFault.Name = "comboFault";
			this.comboFault.Size = new System.Drawing.Size(202, 21);
			this.comboFault.TabIndex = 5;
			this.label6.Location = new System.Drawing.Point(8, 142);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 16);
			this.label6.TabIndex = 55;
			this.label6.Text = "Fault:";
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(123, 167);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(202, 21);
			this.comboLayerSystem.TabIndex = 6;
			this.label7.Location = new System.Drawing.Point(8, 169);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(108, 16);
			this.label7.TabIndex = 56;
			this.label7.Text = "Layer System:";
			this.btnInsertBoth.Location = new System.Drawing.Point(223, 200);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 9;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			this.btnInsertQuantity.Location = new System.Drawing.Point(116, 200);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 8;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			this.btnInsertLabel.Location = new System.Drawing.Point(9, 200);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 7;
			this.btnInsertLabel.Text = "Insert Label";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(333, 230);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.comboVoltsPrimary);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboVoltsSecondary);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboKVA);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboMounting);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboKRated);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboFault);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboLayerSystem);
			this.Controls.Add(this.label7);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTransformerCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Transformer Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmTransformerCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmTransformerCount_Load(object sender, System.EventArgs e)
		{
			UIUtil ui = new UIUtil(database);
			UIUtil.LoadComboBox(DMConstants.VoltsList, comboVoltsPrimary, mStrings[0]);
			// Both voltage combos share VoltsList but keep separate slots, so each restores its
			// own earlier choice.
			UIUtil.LoadComboBox(DMConstants.VoltsList, comboVoltsSecondary, mStrings[1]);
			UIUtil.LoadComboBox(DMConstants.XFMRKvaList, comboKVA, mStrings[2]);
			UIUtil.LoadComboBox(DMConstants.MountingList, comboMounting, mStrings[3]);
			UIUtil.LoadComboBox(DMConstants.YesNoList, comboKRated, mStrings[4]);
			// Fault choices are loaded through the database for the XFMR panel type, unlike the
			// constant lists above.
			ui.LoadFault(comboFault, PanelType.XFMR, mStrings[5]);
			ui.LoadLayerSystem(comboLayerSystem, mStrings[6]);
		}

		private void doInsertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			mStrings[0] = UIUtil.GetComboWithAllValue(comboVoltsPrimary);
			mStrings[1] = UIUtil.GetComboWithAllValue(comboVoltsSecondary);
			mStrings[2] = UIUtil.GetComboWithAllValue(comboKVA);
			mStrings[3] = UIUtil.GetComboWithAllValue(comboMounting);
			mStrings[4] = UIUtil.GetComboWithAllValue(comboKRated);
			mStrings[5] = UIUtil.GetComboWithAllValue(comboFault);
			mStrings[6] = UIUtil.GetComboWithAllValue(comboLayerSystem);

			// Captured first. With both flags set and D3 active, the label lands in D3 and the
			// formula in E3; with only the quantity flag, the formula lands in D3.
			Excel.Range rCurrCell = Connect.excelApp.ActiveCell;
			// Restored in the finally block even if a write throws.
			Connect.excelApp.ScreenUpdating = false;

			try
			{
				if (bInsertLabel)
				{
					ExcelFunction.SaveActiveCell("Undo Insert Transformer Label");
					// Uses the same positional parameter list as the transfer switch dialog but
					// fills different slots, such as primary and secondary volts in the third and
					// fourth, so each combo must stay in its own position.
					rCurrCell.Value = UIUtil.GetPanelLabel("Transformers",
						null, null, comboVoltsPrimary, comboVoltsSecondary, null, null,
						null, null, null, comboMounting, null, null,
						null, null, null, null, null, comboKVA,
						null, comboFault, comboKRated, null, comboLayerSystem);
					// Moves one column right so that a following quantity write does not overwrite
					// the label.
					rCurrCell = rCurrCell.get_Offset(0, 1);
				}

				if (bInsertQuantity)
				{
					// Passes rCurrCell because after the offset it may differ from the active
					// cell.
					ExcelFunction.SaveActiveCell("Undo Insert Transformer Quantity", rCurrCell);
					// The arguments after the database cell reference follow mStrings order, each
					// passed through ToExcelString.
					rCurrCell.Value = "=TransformerCount1('" + DBStorage.DMWorksheet + "'!" + DBStorage.DatabaseCell +
						", " + UIUtil.ToExcelString(mStrings[0]) +
						", " + UIUtil.ToExcelString(mStrings[1]) +
						", " + UIUtil.ToExcelString(mStrings[2]) +
						", " + UIUtil.ToExcelString(mStrings[3]) +
						", " + UIUtil.ToExcelString(mStrings[4]) +
						", " + UIUtil.ToExcelString(mStrings[5]) +
						", " + UIUtil.ToExcelString(mStrings[6]) + ")";
				}
			}
			finally
			{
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

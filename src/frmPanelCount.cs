/*
 * Dialog for panels: eleven drop-down lists narrow the selection, and three buttons write a label,
 * a counting formula, or both at the active cell. Load fills each list from constant lists or
 * database queries and preselects the last choices kept in the static array. doInsertCells copies
 * every current choice back into that array, then writes the cells with screen updating off. The
 * flow matches frmOneLineBreakerCount, but the formula is the shared one-line device count, with
 * the device kind passed as a literal.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	public class frmPanelCount : System.Windows.Forms.Form
	{
		OleDbConnection database;
		/// <summary>
		/// Slots follow the lists top to bottom: main disconnect, main breaker amps, volts, bus
		/// amps, mounting, neutral, poles, lugs, IG bus, AIC, layer system. The array is static, so
		/// the choices persist between openings of the dialog.
		/// </summary>
		static string[] mStrings = new string[11];

		private System.Windows.Forms.ComboBox comboMainDisconnect;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboMainBreaker;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboVolts;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBusAmps;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboMounting;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboNeutral;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboPoles;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboLugs;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboIGBus;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboAIC;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button btnInsertBoth;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertLabel;

		private System.ComponentModel.Container components = null;

		public frmPanelCount(string db)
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
			this.comboMainDisconnect = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboMainBreaker = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboVolts = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBusAmps = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboMounting = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboNeutral = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboPoles = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboLugs = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboIGBus = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboAIC = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboLayerSystem = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.comboMainDisconnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMainDisconnect.Location = new System.Drawing.Point(123, 5);
			this.comboMainDisconnect.Name = "comboMainDisconnect";
			this.comboMainDisconnect.Size = new System.Drawing.Size(202, 21);
			this.comboMainDisconnect.TabIndex = 0;
			this.label1.Location = new System.Drawing.Point(8, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 16);
			this.label1.TabIndex = 50;
			this.label1.Text = "Main Disconnect:";
			this.comboMainBreaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMainBreaker.Location = new System.Drawing.Point(123, 32);
			this.comboMainBreaker.Name = "comboMainBreaker";
			this.comboMainBreaker.Size = new System.Drawing.Size(202, 21);
			this.comboMainBreaker.TabIndex = 1;
			this.label2.Location = new System.Drawing.Point(8, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 16);
			this.label2.TabIndex = 51;
			this.label2.Text = "Main Breaker Amps:";
			this.comboVolts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVolts.Location = new System.Drawing.Point(123, 59);
			this.comboVolts.Name = "comboVolts";
			this.comboVolts.Size = new System.Drawing.Size(202, 21);
			this.comboVolts.TabIndex = 2;
			this.label3.Location = new System.Drawing.Point(8, 61);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(108, 16);
			this.label3.TabIndex = 52;
			this.label3.Text = "Volts:";
			this.comboBusAmps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBusAmps.Location = new System.Drawing.Point(123, 86);
			this.comboBusAmps.Name = "comboBusAmps";
			this.comboBusAmps.Size = new System.Drawing.Size(202, 21);
			this.comboBusAmps.TabIndex = 3;
			this.label4.Location = new System.Drawing.Point(8, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(108, 16);
			this.label4.TabIndex = 53;
			this.label4.Text = "Bus Amps:";
			this.comboMounting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMounting.Location = new System.Drawing.Point(123, 113);
			this.comboMounting.Name = "comboMounting";
			this.comboMounting.Size = new System.Drawing.Size(202, 21);
			this.comboMounting.TabIndex = 4;
			this.label5.Location = new System.Drawing.Point(8, 115);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 16);
			this.label5.TabIndex = 54;
			this.label5.Text = "Mounting:";
			this.comboNeutral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboNeutral.Location = new System.Drawing.Point(123, 140);
			this.comboNeutral.Name = "comboNeutral";
			this.comboNeutral.Size = new System.Drawing.Size(202, 21);
			this.comboNeutral.TabIndex = 5;
			this.label6.Location = new System.Drawing.Point(8, 142);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 16);
			this.label6.TabIndex = 55;
			this.label6.Text = "Panel Neutral:";
			this.comboPoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPoles.Location = new System.Drawing.Point(123, 167);
			this.comboPoles.Name = "comboPoles";
			this.comboPoles.Size = new System.Drawing.Size(202, 21);
			this.comboPoles.TabIndex = 6;
			this.label7.Location = new System.Drawing.Point(8, 169);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(108, 16);
			this.label7.TabIndex = 56;
			this.label7.Text = "Poles:";
			this.comboLugs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLugs.Location = new System.Drawing.Point(123, 194);
			this.comboLugs.Name = "comboLugs";
			this.comboLugs.Size = new System.Drawing.Size(202, 21);
			this.comboLugs.TabIndex = 7;
			this.label8.Location = new System.Drawing.Point(8, 196);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(108, 16);
			this.label8.TabIndex = 57;
			this.label8.Text = "Lugs:";
			this.comboIGBus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboIGBus.Location = new System.Drawing.Point(123, 221);
			this.comboIGBus.Name = "comboIGBus";
			this.comboIGBus.Size = new System.Drawing.Size(202, 21);
			this.comboIGBus.TabIndex = 8;
			this.label9.Location = new System.Drawing.Point(8, 223);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(108, 16);
			this.label9.TabIndex = 58;
			this.label9.Text = "Panel IG Bus:";
			this.comboAIC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAIC.Location = new System.Drawing.Point(123, 248);
			this.comboAIC.Name = "comboAIC";
			this.comboAIC.Size = new System.Drawing.Size(202, 21);
			this.comboAIC.TabIndex = 9;
			this.label10.Location = new System.Drawing.Point(8, 250);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(108, 16);
			this.label10.TabIndex = 59;
			this.label10.Text = "AIC:";
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(123, 275);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(202, 21);
			this.comboLayerSystem.TabIndex = 10;
			this.label11.Location = new System.Drawing.Point(8, 277);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(108, 16);
			this.label11.TabIndex = 60;
			this.label11.Text = "Layer System:";
			this.btnInsertBoth.Location = new System.Drawing.Point(223, 308);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 13;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			this.btnInsertQuantity.Location = new System.Drawing.Point(116, 308);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 12;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			this.btnInsertLabel.Location = new System.Drawing.Point(9, 308);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 11;
			this.btnInsertLabel.Text = "Insert Label";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(333, 338);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.comboMainDisconnect);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboMainBreaker);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboVolts);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboBusAmps);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboMounting);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboNeutral);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboPoles);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboLugs);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.comboIGBus);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.comboAIC);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboLayerSystem);
			this.Controls.Add(this.label11);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPanelCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Panel Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmPanelCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmPanelCount_Load(object sender, System.EventArgs e)
		{
			UIUtil ui = new UIUtil(database);
			UIUtil.LoadComboBox(DMConstants.MainDisconnectList, comboMainDisconnect, mStrings[0]);
			ui.LoadMainBreakerList(comboMainBreaker, mStrings[1]);
			UIUtil.LoadComboBox(DMConstants.VoltsList, comboVolts, mStrings[2]);
			UIUtil.LoadComboBox(DMConstants.BusList, comboBusAmps, mStrings[3]);
			UIUtil.LoadComboBox(DMConstants.MountingList, comboMounting, mStrings[4]);
			UIUtil.LoadComboBox(DMConstants.NeutralList, comboNeutral, mStrings[5]);
			// Poles come only from tblPanel rows of the panel type, so this list can differ from
			// the one in the breaker dialog.
			ui.LoadComboBox("select distinct iPoles from tblPanel where iPanelType = " + (int)PanelType.Panel + " order by iPoles", true, comboPoles, mStrings[6]);
			UIUtil.LoadComboBox(DMConstants.LugsList, comboLugs, mStrings[7]);
			UIUtil.LoadComboBox(DMConstants.YesNoList, comboIGBus, mStrings[8]);
			ui.LoadAIC(comboAIC, PanelType.Panel, mStrings[9]);
			ui.LoadLayerSystem(comboLayerSystem, mStrings[10]);
		}

		private void doInsertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			// Every choice is stored before any cell is written, so it is kept for the next
			// opening even if a later write fails.
			mStrings[0] = UIUtil.GetComboWithAllValue(comboMainDisconnect);
			mStrings[1] = UIUtil.GetComboWithAllValue(comboMainBreaker);
			mStrings[2] = UIUtil.GetComboWithAllValue(comboVolts);
			mStrings[3] = UIUtil.GetComboWithAllValue(comboBusAmps);
			mStrings[4] = UIUtil.GetComboWithAllValue(comboMounting);
			mStrings[5] = UIUtil.GetComboWithAllValue(comboNeutral);
			mStrings[6] = UIUtil.GetComboWithAllValue(comboPoles);
			mStrings[7] = UIUtil.GetComboWithAllValue(comboLugs);
			mStrings[8] = UIUtil.GetComboWithAllValue(comboIGBus);
			mStrings[9] = UIUtil.GetComboWithAllValue(comboAIC);
			mStrings[10] = UIUtil.GetComboWithAllValue(comboLayerSystem);

			Excel.Range rCurrCell = Connect.excelApp.ActiveCell;
			Connect.excelApp.ScreenUpdating = false;

			try
			{
				if (bInsertLabel)
				{
					// The undo entry is made before the cell is overwritten, under the caption
					// given here.
					ExcelFunction.SaveActiveCell("Undo Insert Panel Label");
					// Bus amps goes in the fifth label slot here, while frmOneLineBreakerCount
					// puts its frame size, loaded from the same BusList, in the eighth. Neutral
					// fills the eleventh slot, and lugs and IG bus fill the fifteenth and
					// sixteenth.
					rCurrCell.Value = UIUtil.GetPanelLabel("Panels",
						comboMainDisconnect, comboVolts, null, null, comboBusAmps, null,
						null, null, comboMainBreaker, comboMounting, comboNeutral, comboPoles,
						null, null, comboLugs, comboIGBus, null, null,
						null, null, null, comboAIC, comboLayerSystem);
					// Moves one column right, so with Insert Both the formula lands beside the
					// label rather than over it.
					rCurrCell = rCurrCell.get_Offset(0, 1);
				}

				if (bInsertQuantity)
				{
					ExcelFunction.SaveActiveCell("Undo Insert Panel Quantity", rCurrCell);
					// The literal "Panel" tells the shared counting function which device kind to
					// count. The later arguments run volts, bus amps, main breaker amps, mounting,
					// neutral, poles, lugs, IG bus, AIC, layer system, that is slots 2, 3, 1 and
					// then 4 through 10. Adding a list means extending the array, Load, the save
					// step and this argument list together.
					rCurrCell.Value = "=OneLineDeviceCount('" + DBStorage.DMWorksheet + "'!" + DBStorage.DatabaseCell + ", \"Panel\"" +
						", " + UIUtil.ToExcelString(mStrings[2]) +
						", " + UIUtil.ToExcelString(mStrings[3]) +
						", " + UIUtil.ToExcelString(mStrings[1]) +
						", " + UIUtil.ToExcelString(mStrings[4]) +
						", " + UIUtil.ToExcelString(mStrings[5]) +
						", " + UIUtil.ToExcelString(mStrings[6]) +
						", " + UIUtil.ToExcelString(mStrings[7]) +
						", " + UIUtil.ToExcelString(mStrings[8]) +
						", " + UIUtil.ToExcelString(mStrings[9]) +
						", " + UIUtil.ToExcelString(mStrings[10]) + ")";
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

/*
 * Collects eight bus gutter / bus duct attributes from drop-down lists and writes a descriptive
 * label, a BusGutterCount1 quantity formula, or both, into the active Excel cell. The static
 * mStrings array keeps the last choices across form instances and preselects them on load. Some
 * lists come from DMConstants; taps, AIC and layer system are read from the database. Each button
 * calls doInsertCells with the flags for the cells it wants.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;

namespace brarotro
{
	/// <summary>
	/// Summary description for frmBusGutterCount.
	/// </summary>
	public class frmBusGutterCount : System.Windows.Forms.Form
	{
		OleDbConnection database;
		/// <summary>
		/// Slot order is volts, bus amps, mounting, taps, lugs, IG bus, AIC, layer system. The load
		/// code, the save code and the formula arguments all use this same order.
		/// </summary>
		static string[] mStrings = new string[8];

		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboAIC;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox comboIGBus;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboLugs;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboTaps;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboMounting;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboVolts;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBusAmps;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnInsertBoth;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmBusGutterCount(string db)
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
			this.comboBusAmps = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboLayerSystem
			// 
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(123, 196);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(202, 21);
			this.comboLayerSystem.TabIndex = 7;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 198);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(108, 16);
			this.label9.TabIndex = 64;
			this.label9.Text = "Layer System:";
			// 
			// comboAIC
			// 
			this.comboAIC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAIC.Location = new System.Drawing.Point(123, 169);
			this.comboAIC.Name = "comboAIC";
			this.comboAIC.Size = new System.Drawing.Size(202, 21);
			this.comboAIC.TabIndex = 6;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 171);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(108, 16);
			this.label10.TabIndex = 62;
			this.label10.Text = "AIC:";
			// 
			// comboIGBus
			// 
			this.comboIGBus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboIGBus.Location = new System.Drawing.Point(123, 142);
			this.comboIGBus.Name = "comboIGBus";
			this.comboIGBus.Size = new System.Drawing.Size(202, 21);
			this.comboIGBus.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 16);
			this.label5.TabIndex = 60;
			this.label5.Text = "Panel IG Bus:";
			// 
			// comboLugs
			// 
			this.comboLugs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLugs.Location = new System.Drawing.Point(123, 115);
			this.comboLugs.Name = "comboLugs";
			this.comboLugs.Size = new System.Drawing.Size(202, 21);
			this.comboLugs.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 117);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 16);
			this.label6.TabIndex = 58;
			this.label6.Text = "Lugs:";
			// 
			// comboTaps
			// 
			this.comboTaps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTaps.Location = new System.Drawing.Point(123, 88);
			this.comboTaps.Name = "comboTaps";
			this.comboTaps.Size = new System.Drawing.Size(202, 21);
			this.comboTaps.TabIndex = 3;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 90);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(108, 16);
			this.label7.TabIndex = 56;
			this.label7.Text = "Number of Taps:";
			// 
			// comboMounting
			// 
			this.comboMounting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMounting.Location = new System.Drawing.Point(123, 61);
			this.comboMounting.Name = "comboMounting";
			this.comboMounting.Size = new System.Drawing.Size(202, 21);
			this.comboMounting.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(108, 16);
			this.label3.TabIndex = 54;
			this.label3.Text = "Mounting:";
			// 
			// comboVolts
			// 
			this.comboVolts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVolts.Location = new System.Drawing.Point(123, 5);
			this.comboVolts.Name = "comboVolts";
			this.comboVolts.Size = new System.Drawing.Size(202, 21);
			this.comboVolts.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 16);
			this.label2.TabIndex = 52;
			this.label2.Text = "Volts:";
			// 
			// comboBusAmps
			// 
			this.comboBusAmps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBusAmps.Location = new System.Drawing.Point(123, 33);
			this.comboBusAmps.Name = "comboBusAmps";
			this.comboBusAmps.Size = new System.Drawing.Size(202, 21);
			this.comboBusAmps.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 16);
			this.label1.TabIndex = 66;
			this.label1.Text = "Bus Amps:";
			// 
			// btnInsertBoth
			// 
			this.btnInsertBoth.Location = new System.Drawing.Point(223, 229);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 69;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			// 
			// btnInsertQuantity
			// 
			this.btnInsertQuantity.Location = new System.Drawing.Point(116, 229);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 68;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			// 
			// btnInsertLabel
			// 
			this.btnInsertLabel.Location = new System.Drawing.Point(9, 229);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 67;
			this.btnInsertLabel.Text = "Insert Label";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			// 
			// frmBusGutterCount
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(333, 259);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.comboBusAmps);
			this.Controls.Add(this.label1);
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
			this.Name = "frmBusGutterCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Bus Gutter / Bus Duct Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmBusGutterCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmBusGutterCount_Load(object sender, System.EventArgs e)
		{
			UIUtil ui = new UIUtil(database);
			UIUtil.LoadComboBox(DMConstants.VoltsList, comboVolts, mStrings[0]);
			UIUtil.LoadComboBox(DMConstants.BusList, comboBusAmps, mStrings[1]);
			UIUtil.LoadComboBox(DMConstants.MountingList, comboMounting, mStrings[2]);
			// The taps list holds the distinct iTaps values of panels whose type is BusGutter.
			ui.LoadComboBox("select distinct iTaps from tblPanel where iPanelType = " + (int)PanelType.BusGutter, true, comboTaps, mStrings[3]);
			UIUtil.LoadComboBox(DMConstants.LugsList, comboLugs, mStrings[4]);
			UIUtil.LoadComboBox(DMConstants.YesNoList, comboIGBus, mStrings[5]);
			ui.LoadAIC(comboAIC, PanelType.BusGutter, mStrings[6]);
			ui.LoadLayerSystem(comboLayerSystem, mStrings[7]);
		}

		private void doInsertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			// Current values are saved first, so they are kept even if writing to the sheet fails.
			mStrings[0] = UIUtil.GetComboWithAllValue(comboVolts);
			mStrings[1] = UIUtil.GetComboWithAllValue(comboBusAmps);
			mStrings[2] = UIUtil.GetComboWithAllValue(comboMounting);
			mStrings[3] = UIUtil.GetComboWithAllValue(comboTaps);
			mStrings[4] = UIUtil.GetComboWithAllValue(comboLugs);
			mStrings[5] = UIUtil.GetComboWithAllValue(comboIGBus);
			mStrings[6] = UIUtil.GetComboWithAllValue(comboAIC); 
			mStrings[7] = UIUtil.GetComboWithAllValue(comboLayerSystem);

			Range beforeSelection = Connect.excelApp.ActiveCell;

            // Screen updating is switched off while cells are written. The finally block turns it
            // back on even when a write throws.
            Connect.excelApp.ScreenUpdating = false;

            try
            {
				if (bInsertLabel)
				{
					// The undo point is recorded before the label overwrites the active cell.
					ExcelFunction.SaveActiveCell("Undo Insert Bus Gutter Label");
                    // GetPanelLabel takes its arguments by position, with null in each slot this
                    // form does not use. Moving a combo to another slot changes which attribute it
                    // describes.
                    beforeSelection.Value = UIUtil.GetPanelLabel("Bus Gutters and Bus Ducts",
						null,
						comboVolts,
						null,
						null,
						comboBusAmps,
						null,
						null,
						null,
						null,
						comboMounting,
						null,
						null,
						comboTaps,
						null,
						comboLugs,
						comboIGBus,
						null,
						null,
						null,
						null,
						null,
						comboAIC,
						comboLayerSystem);
                    // When both cells are inserted, the formula goes one column to the right of
                    // the label instead of replacing it.
                    beforeSelection = beforeSelection.get_Offset(0, 1);
				}

				if (bInsertQuantity)
				{
					// The target cell is passed explicitly, because after a label insert it is no
					// longer the active cell.
					ExcelFunction.SaveActiveCell("Undo Insert Bus Gutter Quantity", beforeSelection);
                    // The first formula argument points at the database cell on the DM worksheet.
                    // The eight saved values follow in mStrings order, each converted by
                    // ToExcelString.
                    beforeSelection.Value = "=BusGutterCount1('" + DBStorage.DMWorksheet + "'!" +     	
						DBStorage.DatabaseCell + ", " +
						UIUtil.ToExcelString(mStrings[0]) + ", " + 
						UIUtil.ToExcelString(mStrings[1]) + ", " +
						UIUtil.ToExcelString(mStrings[2]) + ", " + 
						UIUtil.ToExcelString(mStrings[3]) + ", " +
						UIUtil.ToExcelString(mStrings[4]) + ", " +
						UIUtil.ToExcelString(mStrings[5]) + ", " + 
						UIUtil.ToExcelString(mStrings[6]) + ", " +
						UIUtil.ToExcelString(mStrings[7]) + ")";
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

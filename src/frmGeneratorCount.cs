/*
 * Dialog that writes a generator label, a GeneratorCount1 worksheet formula, or both into the
 * active Excel cell, filtered by volts, KVA and layer system. The static mStrings array caches the
 * three choices. It is read on load to preselect the combos and overwritten at the start of every
 * insert, so reopening the dialog restores the last selection. As in the other count dialogs, the
 * label goes into the active cell and the formula one column to its right, with screen updating
 * suspended around the writes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.OleDb;

namespace brarotro
{
	public class frmGeneratorCount : System.Windows.Forms.Form
	{
		/// <summary>
		/// Slot 0 holds volts, slot 1 KVA and slot 2 layer system; being static, the array is
		/// shared by all instances.
		/// </summary>
		static string[] mStrings = new string[3];

		private System.Data.OleDb.OleDbConnection database;
		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboKVA;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboVolts;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnInsertBoth;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertLabel;
		private System.ComponentModel.Container components = null;

		public frmGeneratorCount(string db)
		{
			//
			// Required for Windows Form Designer support
			//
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
			this.comboKVA = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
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
			this.comboLayerSystem.Location = new System.Drawing.Point(96, 63);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(227, 21);
			this.comboLayerSystem.TabIndex = 67;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(10, 65);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(108, 16);
			this.label9.TabIndex = 62;
			this.label9.Text = "Layer System:";
			// 
			// comboKVA
			// 
			this.comboKVA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKVA.Location = new System.Drawing.Point(96, 35);
			this.comboKVA.Name = "comboKVA";
			this.comboKVA.Size = new System.Drawing.Size(227, 21);
			this.comboKVA.TabIndex = 59;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 37);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 16);
			this.label6.TabIndex = 58;
			this.label6.Text = "KVA:";
			// 
			// comboVolts
			// 
			this.comboVolts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVolts.Location = new System.Drawing.Point(96, 7);
			this.comboVolts.Name = "comboVolts";
			this.comboVolts.Size = new System.Drawing.Size(227, 21);
			this.comboVolts.TabIndex = 55;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 16);
			this.label2.TabIndex = 54;
			this.label2.Text = "Volts:";
			// 
			// btnInsertBoth
			// 
			this.btnInsertBoth.Location = new System.Drawing.Point(223, 95);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 70;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			// 
			// btnInsertQuantity
			// 
			this.btnInsertQuantity.Location = new System.Drawing.Point(116, 95);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 69;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			// 
			// btnInsertLabel
			// 
			this.btnInsertLabel.Location = new System.Drawing.Point(9, 95);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 68;
			this.btnInsertLabel.Text = "Insert Label";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			// 
			// frmGeneratorCount
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(332, 129);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.comboLayerSystem);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.comboKVA);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboVolts);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGeneratorCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Generator Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmGeneratorCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmGeneratorCount_Load(object sender, System.EventArgs e)
		{
			UIUtil uiDB = new UIUtil(database);

			// Initialize components
			UIUtil.LoadComboBox(DMConstants.VoltsList, comboVolts, mStrings[0]);
			uiDB.LoadKVA(comboKVA, PanelType.Generator, mStrings[1]);
			uiDB.LoadLayerSystem(comboLayerSystem, mStrings[2]);
		}

		private void doInsertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			// Save values
			mStrings[0] = UIUtil.GetComboWithAllValue(comboVolts);
			mStrings[1] = UIUtil.GetComboWithAllValue(comboKVA);
			mStrings[2] = UIUtil.GetComboWithAllValue(comboLayerSystem);

			Excel.Range rActiveCell = Connect.excelApp.ActiveCell;
			Connect.excelApp.ScreenUpdating = false;

			try
			{
				if(bInsertLabel)
				{
					ExcelFunction.SaveActiveCell("Undo Insert Generator Label");
					// GetPanelLabel takes many positional combo arguments; only volts, KVA and
					// layer system are supplied here and every other slot is null.
					rActiveCell.Value2 = UIUtil.GetPanelLabel("Generator", null, comboVolts, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, comboKVA, null, null, null, null, comboLayerSystem);
					rActiveCell = rActiveCell.Offset[0, 1];
				}
			
				if(bInsertQuantity)
				{
					// The target range is passed explicitly because after a label write it is the
					// cell to the right, not Excel's active cell.
					ExcelFunction.SaveActiveCell("Undo Insert Generator Quantity", rActiveCell);
					rActiveCell.Value2 = "=GeneratorCount1('"
						+ DBStorage.DMWorksheet
						+ "'!" + DBStorage.DatabaseCell + ", "
						+ UIUtil.ToExcelString(mStrings[0]) + ", "
						+ UIUtil.ToExcelString(mStrings[1]) + ", "
						+ UIUtil.ToExcelString(mStrings[2]) + ")";
				}
			}
			finally
			{
				// Screen updating is restored even if building or writing the formula throws.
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

/*
 * Dialog that writes an equipment-disconnect label, an EquipmentCount1 worksheet formula, or both
 * into the active Excel cell, filtered by disconnect type, voltage, layer system and an amps
 * range. On load it fills the controls from static fields, so the last choices carry over to the
 * next instance of the form. Each insert button calls doInsertCells with a pair of flags. That
 * method first saves the current choices back into the statics and then writes. When both are
 * requested, the label goes into the active cell and the formula into the cell to its right.
 */
using System;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	public class frmEquCount : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboDisconnect;
		private System.Windows.Forms.ComboBox comboVolts;
		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.TextBox tbAmpsMax;
		private System.Windows.Forms.TextBox tbAmpsMin;
		private System.Data.OleDb.OleDbConnection database;
		private System.Windows.Forms.Button btnInsertBoth;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertLabel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These fields are static, so they are shared by every instance and survive closing the
		/// dialog; an amps value of 0 means that bound is left out of the label.
		/// </summary>
		static string mDisconnect = "";
		static string mVolts = "";
		static string mLayerSystem = "";
		static int mAmpsMax = 0;
		static int mAmpsMin = 0;

		public frmEquCount(string db)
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
			this.comboDisconnect = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboVolts = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboLayerSystem = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbAmpsMax = new System.Windows.Forms.TextBox();
			this.tbAmpsMin = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboDisconnect
			// 
			this.comboDisconnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDisconnect.Location = new System.Drawing.Point(93, 6);
			this.comboDisconnect.Name = "comboDisconnect";
			this.comboDisconnect.Size = new System.Drawing.Size(258, 21);
			this.comboDisconnect.TabIndex = 15;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 14;
			this.label2.Text = "Disconnect:";
			// 
			// comboVolts
			// 
			this.comboVolts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVolts.Items.AddRange(new object[] {
															"<All>",
															"120V 1P 2W",
															"208V 2P 2W",
															"208/120V 2P 3W",
															"240V 2P 2W",
															"240/120V 2P 3W",
															"277V 1P 2W",
															"480V 2P 2W",
															"208V 3P 3W",
															"208V 3P 4W",
															"240V 3P 3W",
															"480V 3P 3W",
															"480V 3P 4W",
															"575V 3P 3W"});
			this.comboVolts.Location = new System.Drawing.Point(93, 31);
			this.comboVolts.Name = "comboVolts";
			this.comboVolts.Size = new System.Drawing.Size(258, 21);
			this.comboVolts.TabIndex = 17;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "Volts:";
			// 
			// comboLayerSystem
			// 
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(93, 56);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(258, 21);
			this.comboLayerSystem.TabIndex = 19;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(7, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "Layer System:";
			// 
			// tbAmpsMax
			// 
			this.tbAmpsMax.Location = new System.Drawing.Point(229, 109);
			this.tbAmpsMax.Name = "tbAmpsMax";
			this.tbAmpsMax.Size = new System.Drawing.Size(122, 20);
			this.tbAmpsMax.TabIndex = 21;
			this.tbAmpsMax.Text = "textBox1";
			this.tbAmpsMax.Validating += new System.ComponentModel.CancelEventHandler(this.tbAmpsMax_Validating);
			// 
			// tbAmpsMin
			// 
			this.tbAmpsMin.Location = new System.Drawing.Point(229, 84);
			this.tbAmpsMin.Name = "tbAmpsMin";
			this.tbAmpsMin.Size = new System.Drawing.Size(122, 20);
			this.tbAmpsMin.TabIndex = 20;
			this.tbAmpsMin.Text = "textBox2";
			this.tbAmpsMin.Validating += new System.ComponentModel.CancelEventHandler(this.tbAmpsMin_Validating);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(7, 111);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(218, 16);
			this.label4.TabIndex = 22;
			this.label4.Text = "Amps Maximum (Less Than or Equal To):";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 86);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(185, 16);
			this.label5.TabIndex = 23;
			this.label5.Text = "Amps Minimum (Greater Than):";
			// 
			// btnInsertBoth
			// 
			this.btnInsertBoth.Location = new System.Drawing.Point(236, 136);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 47;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			// 
			// btnInsertQuantity
			// 
			this.btnInsertQuantity.Location = new System.Drawing.Point(129, 136);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 46;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			// 
			// btnInsertLabel
			// 
			this.btnInsertLabel.Location = new System.Drawing.Point(22, 136);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 45;
			this.btnInsertLabel.Text = "Insert Label";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			// 
			// frmEquCount
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(359, 168);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.tbAmpsMin);
			this.Controls.Add(this.tbAmpsMax);
			this.Controls.Add(this.comboLayerSystem);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboVolts);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboDisconnect);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEquCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Equipment Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmEquCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmEquCount_Load(object sender, System.EventArgs e)
		{
			UIUtil u = new UIUtil(database);

			// Initialize components
			tbAmpsMax.Text = mAmpsMax.ToString();
			tbAmpsMin.Text = mAmpsMin.ToString();
			// The voltage list is fixed in the designer, so only the previous selection needs
			// restoring here, while the disconnect and layer lists are read from the database.
			UIUtil.SetComboBoxDefault(comboVolts, mVolts);
			u.LoadComboBox("select sDescription from tblDwgEqu order by iSortOrder", true, comboDisconnect, mDisconnect);
			u.LoadLayerSystem(comboLayerSystem, mLayerSystem);
		}

		private void doInsertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			// Save values
			mVolts = comboVolts.SelectedItem.ToString();
			mDisconnect = comboDisconnect.SelectedItem.ToString();
			mLayerSystem = comboLayerSystem.SelectedItem.ToString();
			// Text that is not a number is stored as 0, which the label code below treats as no
			// bound.
			try{mAmpsMin = Convert.ToInt32(tbAmpsMin.Text);}
			catch(FormatException){mAmpsMin = 0;}
			try{mAmpsMax = Convert.ToInt32(tbAmpsMax.Text);}
			catch(FormatException){mAmpsMax = 0;}

			Excel.Range rActiveCell = Connect.excelApp.ActiveCell;
			Connect.excelApp.ScreenUpdating = false;

			try
			{
				if(bInsertLabel)
				{
					// Build strings
					StringBuilder sbLabel = new StringBuilder("");
					// Each chosen filter is prefixed with ", " and the first separator is removed
					// later; for example, disconnect "X", volts "<All>", layer "<All>", min 30 and
					// max 100 build ", X, 30 - 100 A", which is written as "X, 30 - 100 A".
					if(mDisconnect != "<All>"){sbLabel.Append(", " + mDisconnect);}
					if(mVolts != "<All>"){sbLabel.Append(", " + mVolts);}
					if(mLayerSystem != "<All>"){sbLabel.Append(", " + mLayerSystem);}
					if(mAmpsMin != 0 && mAmpsMax != 0){sbLabel.Append(", " + mAmpsMin.ToString() + " - " + mAmpsMax.ToString() + " A");}
					else if(mAmpsMin != 0){sbLabel.Append(", Min. " + mAmpsMin.ToString() + " A");}
					else if(mAmpsMax != 0){sbLabel.Append(", Max. " + mAmpsMax.ToString() + " A");}
			
					// Write label
					ExcelFunction.SaveActiveCell("Undo Insert Equipment Label");
					// An empty builder means every filter is "<All>" and both amps values are 0,
					// so a generic caption is written instead.
					if(sbLabel.Length > 0)
					{
						sbLabel.Remove(0, 2);
						rActiveCell.Value2 = UIUtil.ToExcel(sbLabel.ToString());
					}else{rActiveCell.Value2 = "Total Equipment Disconnects";}
					// Offset returns the neighbouring range without changing Excel's selection, so
					// a following quantity formula lands one column right of the label.
					rActiveCell = rActiveCell.Offset[0, 1];
				}
			
				if(bInsertQuantity)
				{
					// Write formula
					ExcelFunction.SaveActiveCell("Undo Insert Equipment Quantity", rActiveCell);
					// The amps arguments are the text boxes' text as typed, not the parsed
					// mAmpsMin and mAmpsMax, while the three combos go through
					// GetComboWithAllValue and are quoted by ToExcelString.
					rActiveCell.Value2 = "=EquipmentCount1('"
						+ DBStorage.DMWorksheet
						+ "'!" + DBStorage.DatabaseCell + ", "
						+ tbAmpsMin.Text + ", "
						+ tbAmpsMax.Text + ", "
						+ UIUtil.ToExcelString(UIUtil.GetComboWithAllValue(comboDisconnect)) + ", "
						+ UIUtil.ToExcelString(UIUtil.GetComboWithAllValue(comboVolts)) + ", "
						+ UIUtil.ToExcelString(UIUtil.GetComboWithAllValue(comboLayerSystem)) + ")";
				}
			}
			finally
			{
				// Restoring screen updating in finally keeps Excel redrawing even when a cell
				// write throws.
				Connect.excelApp.ScreenUpdating = true;
			}
		}

		/// <summary>
		/// Any text that does not convert to Int32 is replaced with "0"; e.Cancel is never set, so
		/// focus is allowed to leave the box.
		/// </summary>
		private void tbAmpsMin_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try{Convert.ToInt32(tbAmpsMin.Text);}
			catch(Exception){tbAmpsMin.Text = "0";}
		}

		private void tbAmpsMax_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try{Convert.ToInt32(tbAmpsMax.Text);}
			catch(Exception){tbAmpsMax.Text = "0";}
		}

		/// <summary>
		/// The three buttons differ only in the flags passed: label only, quantity only, or both.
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

/*
 * Writes a MainBreakerCount1 worksheet formula into Excel's active cell from a chosen one-line
 * device type, amp rating and AIC rating. Load fills the three combos and reselects the values
 * remembered from the last OK. Changing the device type reloads the AIC choices for that type. OK
 * stores the selections, calls SaveActiveCell with an undo caption, then writes the formula.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	public class frmMainBreakerCount : System.Windows.Forms.Form
	{
		private System.Data.OleDb.OleDbConnection database;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.ComboBox comboDeviceType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboAmps;
		private System.Windows.Forms.ComboBox comboAIC;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Static, so the last inserted choices preselect the combos the next time any instance
		/// loads; only OK_Click updates them.
		/// </summary>
		private static string m_sDeviceType = "";
		private static string m_sAmps = "";
		private static string m_sAIC = "";

		public frmMainBreakerCount(string db)
		{
			InitializeComponent();
			database = Connect.databases.GetConnection(db);
		}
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

		private void InitializeComponent()
		{
			this.OK = new System.Windows.Forms.Button();
			this.comboDeviceType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboAmps = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboAIC = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OK
			// 
			this.OK.Location = new System.Drawing.Point(103, 96);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(111, 24);
			this.OK.TabIndex = 14;
			this.OK.Text = "Insert Quantity";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// comboDeviceType
			// 
			this.comboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDeviceType.Location = new System.Drawing.Point(140, 8);
			this.comboDeviceType.MaxDropDownItems = 20;
			this.comboDeviceType.Name = "comboDeviceType";
			this.comboDeviceType.Size = new System.Drawing.Size(169, 21);
			this.comboDeviceType.TabIndex = 32;
			this.comboDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboDeviceType_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(122, 16);
			this.label3.TabIndex = 31;
			this.label3.Text = "One Line Device Type:";
			// 
			// comboAmps
			// 
			this.comboAmps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAmps.Location = new System.Drawing.Point(140, 35);
			this.comboAmps.MaxDropDownItems = 20;
			this.comboAmps.Name = "comboAmps";
			this.comboAmps.Size = new System.Drawing.Size(169, 21);
			this.comboAmps.TabIndex = 34;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(122, 16);
			this.label1.TabIndex = 33;
			this.label1.Text = "Amps:";
			// 
			// comboAIC
			// 
			this.comboAIC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAIC.Location = new System.Drawing.Point(140, 62);
			this.comboAIC.MaxDropDownItems = 20;
			this.comboAIC.Name = "comboAIC";
			this.comboAIC.Size = new System.Drawing.Size(169, 21);
			this.comboAIC.TabIndex = 36;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(122, 16);
			this.label2.TabIndex = 35;
			this.label2.Text = "AIC Rating:";
			// 
			// frmMainBreakerCount
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(317, 131);
			this.Controls.Add(this.comboAIC);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboAmps);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboDeviceType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMainBreakerCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Main Breaker Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmMainBreakerCount_Load);
			this.ResumeLayout(false);

		}

		private void frmMainBreakerCount_Load(object sender, System.EventArgs e)
		{
			UIUtil.LoadComboBox(DMConstants.OneLineNames, comboDeviceType, m_sDeviceType);
			UIUtil.LoadComboBox(DMConstants.BusList, comboAmps, m_sAmps);
			// Runs after the device combo is filled because LoadAIC reads
			// comboDeviceType.SelectedItem.
			LoadAIC();
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			m_sDeviceType = comboDeviceType.SelectedItem.ToString();
			m_sAmps = UIUtil.GetComboWithAllValue(comboAmps);
			m_sAIC = UIUtil.GetComboWithAllValue(comboAIC);

			ExcelFunction.SaveActiveCell("Undo Insert Main Breaker Quantity");
			Excel.Range cell = Connect.excelApp.ActiveCell;
			// With DMWorksheet "DM" and DatabaseCell "A1" the text starts
			// =MainBreakerCount1('DM'!A1, followed by the three selections, each passed through
			// ToExcelString.
			cell.Value = "=MainBreakerCount1('" + DBStorage.DMWorksheet + "'!" + DBStorage.DatabaseCell + ", " 
				+ UIUtil.ToExcelString(m_sDeviceType) + ", " + UIUtil.ToExcelString(m_sAmps) 
				+ ", " + UIUtil.ToExcelString(m_sAIC) + ")";
		}

		private void comboDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadAIC();
		}

		private void LoadAIC()
		{
			UIUtil utility = new UIUtil(database);
			utility.LoadAIC(comboAIC, DMConstants.ConvertPanelString(comboDeviceType.SelectedItem.ToString()), m_sAIC);
		}
	}
}

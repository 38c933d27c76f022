/*
 * Lets the user pick a panel, breaker amp ratings, pole counts and a layer system, then writes
 * breaker-count labels and/or quantity cells into the active Excel sheet. Choices live in static
 * fields, so a later instance of the form reopens with the last-used selections. On load the lists
 * come from the database through UIUtil. Each button calls doInsert, which stores the selections
 * and then runs InsertFunctions once per checked pole count. Each of those runs builds one
 * InsertCells job for the "BreakerCount1" function.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;

namespace brarotro
{
	/// <summary>
	/// Summary description for frmBreakerCount.
	/// </summary>
	public class frmBreakerCount : System.Windows.Forms.Form
	{
		/// <summary>
		/// Connection returned for the database name given to the constructor; UIUtil queries run
		/// against it on load.
		/// </summary>
		OleDbConnection database;
		static string m_sPanel="";
		static bool m_b1Pole=true;
		static bool m_b2Pole=true;
		static bool m_b3Pole=true;
		static string m_sLayerSystem="";
		/// <summary>
		/// Amp values last chosen in lbAmps; they are passed to LoadListBox and InsertCells.
		/// </summary>
		static ArrayList m_sAmps = new ArrayList();
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbAmps;
		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox cb1Pole;
		private System.Windows.Forms.CheckBox cb2Pole;
		private System.Windows.Forms.CheckBox cb3Pole;
		private System.Windows.Forms.Button btnInsertBoth;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertLabel;
		private System.Windows.Forms.RadioButton insert;
		private System.Windows.Forms.RadioButton overwrite;
		private System.Windows.Forms.GroupBox newCells;
		private System.Windows.Forms.ComboBox comboPanel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmBreakerCount(string db)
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
			this.comboPanel = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lbAmps = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboLayerSystem = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cb1Pole = new System.Windows.Forms.CheckBox();
			this.cb2Pole = new System.Windows.Forms.CheckBox();
			this.cb3Pole = new System.Windows.Forms.CheckBox();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.insert = new System.Windows.Forms.RadioButton();
			this.overwrite = new System.Windows.Forms.RadioButton();
			this.newCells = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// comboPanel
			// 
			this.comboPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPanel.Location = new System.Drawing.Point(91, 6);
			this.comboPanel.Name = "comboPanel";
			this.comboPanel.Size = new System.Drawing.Size(269, 21);
			this.comboPanel.TabIndex = 32;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(123, 16);
			this.label2.TabIndex = 31;
			this.label2.Text = "Panel:";
			// 
			// lbAmps
			// 
			this.lbAmps.Location = new System.Drawing.Point(185, 47);
			this.lbAmps.Name = "lbAmps";
			this.lbAmps.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbAmps.Size = new System.Drawing.Size(175, 160);
			this.lbAmps.TabIndex = 35;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(185, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 16);
			this.label1.TabIndex = 36;
			this.label1.Text = "Amps";
			// 
			// comboLayerSystem
			// 
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(91, 214);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(269, 21);
			this.comboLayerSystem.TabIndex = 38;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(7, 216);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 37;
			this.label4.Text = "Layer System:";
			// 
			// cb1Pole
			// 
			this.cb1Pole.Location = new System.Drawing.Point(7, 47);
			this.cb1Pole.Name = "cb1Pole";
			this.cb1Pole.Size = new System.Drawing.Size(61, 18);
			this.cb1Pole.TabIndex = 39;
			this.cb1Pole.Text = "1 Pole";
			// 
			// cb2Pole
			// 
			this.cb2Pole.Location = new System.Drawing.Point(7, 72);
			this.cb2Pole.Name = "cb2Pole";
			this.cb2Pole.Size = new System.Drawing.Size(61, 18);
			this.cb2Pole.TabIndex = 40;
			this.cb2Pole.Text = "2 Pole";
			// 
			// cb3Pole
			// 
			this.cb3Pole.Location = new System.Drawing.Point(7, 97);
			this.cb3Pole.Name = "cb3Pole";
			this.cb3Pole.Size = new System.Drawing.Size(61, 18);
			this.cb3Pole.TabIndex = 41;
			this.cb3Pole.Text = "3 Pole";
			// 
			// btnInsertBoth
			// 
			this.btnInsertBoth.Location = new System.Drawing.Point(239, 245);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 44;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			// 
			// btnInsertQuantity
			// 
			this.btnInsertQuantity.Location = new System.Drawing.Point(132, 245);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 43;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			// 
			// btnInsertLabel
			// 
			this.btnInsertLabel.Location = new System.Drawing.Point(25, 245);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 42;
			this.btnInsertLabel.Text = "Insert Label";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			// 
			// insert
			// 
			this.insert.Checked = true;
			this.insert.Location = new System.Drawing.Point(20, 168);
			this.insert.Name = "insert";
			this.insert.Size = new System.Drawing.Size(136, 24);
			this.insert.TabIndex = 46;
			this.insert.TabStop = true;
			this.insert.Text = "Insert New Rows";
			// 
			// overwrite
			// 
			this.overwrite.Location = new System.Drawing.Point(20, 144);
			this.overwrite.Name = "overwrite";
			this.overwrite.Size = new System.Drawing.Size(144, 24);
			this.overwrite.TabIndex = 45;
			this.overwrite.Text = "Overwrite Existing Cells";
			// 
			// newCells
			// 
			this.newCells.Location = new System.Drawing.Point(9, 128);
			this.newCells.Name = "newCells";
			this.newCells.Size = new System.Drawing.Size(163, 72);
			this.newCells.TabIndex = 47;
			this.newCells.TabStop = false;
			this.newCells.Text = "New Cells";
			// 
			// frmBreakerCount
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
			this.Controls.Add(this.lbAmps);
			this.Controls.Add(this.comboPanel);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBreakerCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Breaker Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmBreakerCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmBreakerCount_Load(object sender, System.EventArgs e)
		{
            // The insert/overwrite choice is shared through DMConstants, so it carries over from
            // other forms that set it.
            if (DMConstants.m_bOverwrite == true)
				overwrite.Checked = true;
			else
				insert.Checked = true;

			UIUtil ui = new UIUtil(database);
			// Only rows whose panel type is PanelType.Panel are listed, sorted by description,
			// with m_sPanel preselected.
			ui.LoadComboBox("select sDescription from tblPanel where iPanelType = " + (int)PanelType.Panel + " order by sDescription", true, comboPanel, m_sPanel);
			ui.LoadListBox("select iAmps from tblBreaker order by iAmps", false, lbAmps, m_sAmps);	
			ui.LoadLayerSystem(comboLayerSystem, m_sLayerSystem);
			cb1Pole.Checked = m_b1Pole;
			cb2Pole.Checked = m_b2Pole;
			cb3Pole.Checked = m_b3Pole;
		}

		private void doInsert(bool bInsertLabel, bool bInsertQuantity)
		{
			// Selections are saved before inserting, so the next form instance reopens with them.
			// Both combos must have a selected item, since SelectedItem is dereferenced.
			m_b1Pole = cb1Pole.Checked;
			m_b2Pole = cb2Pole.Checked;
			m_b3Pole = cb3Pole.Checked;
			m_sPanel = comboPanel.SelectedItem.ToString();
			m_sLayerSystem = comboLayerSystem.SelectedItem.ToString();
            DMConstants.m_bOverwrite = overwrite.Checked;
				
			// The cell that was active before the inserts is kept so the user's position can be
			// restored after all pole groups run.
			Range beforeSelection = Connect.excelApp.ActiveCell;
            // Pole counts run in the order 1, 2, 3. An unchecked count is skipped inside
            // InsertFunctions.
            InsertFunctions(m_b1Pole, "1", bInsertLabel, bInsertQuantity);			
			InsertFunctions(m_b2Pole, "2", bInsertLabel, bInsertQuantity);			
			InsertFunctions(m_b3Pole, "3", bInsertLabel, bInsertQuantity);	
		
			beforeSelection.Select();
		}

		private void InsertFunctions(bool bInsert, string sPoles, bool bInsertLabel, bool bInsertQuantity)
		{
			if (bInsert)
			{
                InsertCells inserter = new InsertCells(bInsertLabel, bInsertQuantity, DMConstants.m_bOverwrite, this.lbAmps, m_sAmps, "BreakerCount1");
				// Pre-variables are added in order panel, then pole count. The layer system goes
				// in as a post-variable.
				inserter.AddPreVariable(UIUtil.GetComboWithAllValue(comboPanel));	
				inserter.AddPreVariable(sPoles);
				inserter.AddPostVariable(UIUtil.GetComboWithAllValue(comboLayerSystem));
							
				System.Text.StringBuilder sPrefix = new System.Text.StringBuilder("");
				// The panel part is left out of the prefix when GetComboWithAllValue returns an
				// empty string. For example, panel "LP1" with 2 poles gives "Panel LP1, 2 Pole, ".
				if (UIUtil.GetComboWithAllValue(comboPanel) != "")
					sPrefix.Append("Panel " + UIUtil.GetComboWithAllValue(comboPanel) + ", ");
				sPrefix.Append(sPoles + " Pole, ");
				inserter.SetLabelPrefix(sPrefix.ToString());
				
				System.Text.StringBuilder sSuffix = new System.Text.StringBuilder(" A");
				// The layer name is appended unless the saved selection is "<All>". For example,
				// layer "Normal" gives " A, Normal".
				if (m_sLayerSystem != "<All>")
					sSuffix.Append(", " + m_sLayerSystem);
				inserter.SetLabelSuffix(sSuffix.ToString());
				
				Range rngAfter = inserter.DoInsert();
				// The range returned by the insert is selected before the next pole group runs.
				rngAfter.Select();				
			}	
		}			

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

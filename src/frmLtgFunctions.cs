/*
 * Lets the user pick light fixture callouts and one fixture attribute, then hands them to
 * InsertCells with flags saying whether to write the callout, the attribute, or both. Load fills
 * the callout list from tblLtgS and restores the last attribute and insert/overwrite choice. Each
 * button first saves those choices into static fields and DMConstants.m_bOverwrite, then builds
 * the inserter. The next opening of this dialog therefore starts where the last one ended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brarotro
{
	public class frmLtgFunctions : System.Windows.Forms.Form
	{
		private System.Data.OleDb.OleDbConnection database;

		/// <summary>
		/// Static, so the list and the remembered attribute outlive each dialog instance; Load and
		/// insertCells both pass this same list along.
		/// </summary>
		private static System.Collections.ArrayList m_calloutList = new System.Collections.ArrayList();
		private static string m_attribute = "";

		// Using for Lighting Functions
		private System.Windows.Forms.ListBox m_callouts;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox m_attributes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button m_insertBoth;
		private System.Windows.Forms.Button m_insertAttribute;
		private System.Windows.Forms.Button m_insertCallout;
		private System.Windows.Forms.GroupBox newCells;
		private System.Windows.Forms.RadioButton m_insert;
		private System.Windows.Forms.RadioButton m_overwrite;
		private System.ComponentModel.Container components = null;

		// Constructor
		public frmLtgFunctions(string db)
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
			this.m_callouts = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_attributes = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_insertBoth = new System.Windows.Forms.Button();
			this.m_insertAttribute = new System.Windows.Forms.Button();
			this.m_insertCallout = new System.Windows.Forms.Button();
			this.m_insert = new System.Windows.Forms.RadioButton();
			this.m_overwrite = new System.Windows.Forms.RadioButton();
			this.newCells = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// m_callouts
			// 
			this.m_callouts.Location = new System.Drawing.Point(6, 24);
			this.m_callouts.Name = "m_callouts";
			this.m_callouts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.m_callouts.Size = new System.Drawing.Size(175, 212);
			this.m_callouts.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Light Fixture Callout";
			// 
			// m_attributes
			// 
			this.m_attributes.Items.AddRange(new object[] {
															  "Description",
															  "Short Description",
															  "Lamp Description",
															  "Number of Lamps",
															  "Watts / Lamp",
															  "Ballast Description",
															  "Number of Ballasts",
															  "Total Watts"});
			this.m_attributes.Location = new System.Drawing.Point(192, 24);
			this.m_attributes.Name = "m_attributes";
			this.m_attributes.Size = new System.Drawing.Size(175, 121);
			this.m_attributes.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(192, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Attribute";
			// 
			// m_insertBoth
			// 
			this.m_insertBoth.Location = new System.Drawing.Point(244, 246);
			this.m_insertBoth.Name = "m_insertBoth";
			this.m_insertBoth.Size = new System.Drawing.Size(100, 24);
			this.m_insertBoth.TabIndex = 23;
			this.m_insertBoth.Text = "Insert Both";
			this.m_insertBoth.Click += new System.EventHandler(this.m_insertBoth_Click);
			// 
			// m_insertAttribute
			// 
			this.m_insertAttribute.Location = new System.Drawing.Point(137, 246);
			this.m_insertAttribute.Name = "m_insertAttribute";
			this.m_insertAttribute.Size = new System.Drawing.Size(100, 24);
			this.m_insertAttribute.TabIndex = 22;
			this.m_insertAttribute.Text = "Insert Attribute";
			this.m_insertAttribute.Click += new System.EventHandler(this.m_insertAttribute_Click);
			// 
			// m_insertCallout
			// 
			this.m_insertCallout.Location = new System.Drawing.Point(30, 246);
			this.m_insertCallout.Name = "m_insertCallout";
			this.m_insertCallout.Size = new System.Drawing.Size(100, 24);
			this.m_insertCallout.TabIndex = 21;
			this.m_insertCallout.Text = "Insert Callout";
			this.m_insertCallout.Click += new System.EventHandler(this.m_insertCallout_Click);
			// 
			// m_insert
			// 
			this.m_insert.Checked = true;
			this.m_insert.Location = new System.Drawing.Point(204, 196);
			this.m_insert.Name = "m_insert";
			this.m_insert.Size = new System.Drawing.Size(136, 24);
			this.m_insert.TabIndex = 25;
			this.m_insert.TabStop = true;
			this.m_insert.Text = "Insert New Rows";
			// 
			// m_overwrite
			// 
			this.m_overwrite.Location = new System.Drawing.Point(204, 172);
			this.m_overwrite.Name = "m_overwrite";
			this.m_overwrite.Size = new System.Drawing.Size(144, 24);
			this.m_overwrite.TabIndex = 24;
			this.m_overwrite.Text = "Overwrite Existing Cells";
			// 
			// newCells
			// 
			this.newCells.Location = new System.Drawing.Point(193, 156);
			this.newCells.Name = "newCells";
			this.newCells.Size = new System.Drawing.Size(175, 72);
			this.newCells.TabIndex = 26;
			this.newCells.TabStop = false;
			this.newCells.Text = "New Cells";
			// 
			// frmLtgFunctions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(374, 283);
			this.Controls.Add(this.m_insert);
			this.Controls.Add(this.m_overwrite);
			this.Controls.Add(this.newCells);
			this.Controls.Add(this.m_insertBoth);
			this.Controls.Add(this.m_insertAttribute);
			this.Controls.Add(this.m_insertCallout);
			this.Controls.Add(this.m_attributes);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_callouts);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLtgFunctions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Light Fixture Attribute";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmLtgFunctions_Load);
			this.ResumeLayout(false);

		}

		private void frmLtgFunctions_Load(object sender, System.EventArgs e)
		{
			// The shared overwrite flag, written back by saveDialogSettings, overrides the
			// designer default where m_insert starts checked.
			if (DMConstants.m_bOverwrite)
			{
				m_overwrite.Checked = true;
			}
			else
			{
				m_insert.Checked = true;
			}

			UIUtil utility = new UIUtil(database);
			utility.LoadListBox("select LF_KEY from tblLtgS order by LF_KEY", false, m_callouts, m_calloutList);
			// Empty only until the first insert in this process; after that the last chosen
			// attribute text is reselected.
			if (m_attribute != "")
			{
				m_attributes.SelectedItem = m_attribute;
			}
			else
				m_attributes.SelectedIndex = 0;
		}
		private void saveDialogSettings()
		{
			m_attribute = m_attributes.SelectedItem.ToString();
			DMConstants.m_bOverwrite = m_overwrite.Checked;
		}
		private void insertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			// Must run first: the constructor below reads DMConstants.m_bOverwrite and
			// m_attribute, which this call refreshes from the controls.
			saveDialogSettings();
			InsertCells inserter = new InsertCells(bInsertLabel, bInsertQuantity, DMConstants.m_bOverwrite, this.m_callouts, m_calloutList, GetAttribute(m_attribute));
			inserter.DoInsert();
		}
		/// <summary>
		/// Maps list text to the name passed to InsertCells, e.g. "Watts / Lamp" gives
		/// "LFWattsPerLamp1"; unmatched text gives "", so each string here must match an item in
		/// m_attributes exactly.
		/// </summary>
		private string GetAttribute(string att)
		{
			if (att == "Description")
			{
				return "LFDescription1";
			}
			if (att == "Short Description")
			{
				return "LFShortDescription1";
			}
			if (att == "Lamp Description")
			{
				return "LFLamp1";
			}
			if (att == "Number of Lamps")
			{
				return "LFNumLamps1";
			}
			if (att == "Watts / Lamp")
			{
				return "LFWattsPerLamp1";
			}
			if (att == "Ballast Description")
			{
				return "LFBallast1";
			}
			if (att == "Number of Ballasts")
			{
				return "LFNumBallasts1";
			}
			if (att == "Total Watts")
			{
				return "LFWatts1";
			}
			return "";
		}
		/// <summary>
		/// Flags are (label, quantity): callout alone here, attribute alone and both in the next
		/// two handlers.
		/// </summary>
		private void m_insertCallout_Click(object sender, System.EventArgs e)
		{
			insertCells(true, false);
		}
		private void m_insertAttribute_Click(object sender, System.EventArgs e)
		{
			insertCells(false, true);
		}
		private void m_insertBoth_Click(object sender, System.EventArgs e)
		{
			insertCells(true, true);
		}

	}
}

/*
 * Lets the user pick lighting group names from tblLtgGroup and one of eleven group attributes,
 * then hands them to InsertCells with flags for name, attribute or both. It works like the fixture
 * attribute dialog but keeps its own static selection state, sharing only DMConstants.m_bOverwrite
 * with it. Load restores the remembered attribute and overwrite choice. Each button saves the
 * current choices, maps the attribute text to its name through GetAttribute and runs the insert.
 */
using System;
using System.Windows.Forms;

namespace brarotro
{
	public class frmLtgGroupAttributes : System.Windows.Forms.Form
	{
		private System.Data.OleDb.OleDbConnection database;

		/// <summary>
		/// These statics belong to this class alone, so the group dialog remembers its attribute
		/// apart from the fixture dialog, while the overwrite choice is shared through
		/// DMConstants.m_bOverwrite.
		/// </summary>
		private static System.Collections.ArrayList m_calloutList = new System.Collections.ArrayList();
		private static string m_attribute = "";

		// Using for Lighting Group Functions
		private System.Windows.Forms.RadioButton m_insert;
		private System.Windows.Forms.RadioButton m_overwrite;
		private System.Windows.Forms.GroupBox newCells;
		private System.Windows.Forms.Button m_insertBoth;
		private System.Windows.Forms.Button m_insertAttribute;
		private System.Windows.Forms.Button m_insertCallout;
		private System.Windows.Forms.ListBox m_attributes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox m_callouts;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		// Constructor
		public frmLtgGroupAttributes(string db)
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
			this.m_insert = new System.Windows.Forms.RadioButton();
			this.m_overwrite = new System.Windows.Forms.RadioButton();
			this.newCells = new System.Windows.Forms.GroupBox();
			this.m_insertBoth = new System.Windows.Forms.Button();
			this.m_insertAttribute = new System.Windows.Forms.Button();
			this.m_insertCallout = new System.Windows.Forms.Button();
			this.m_attributes = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_callouts = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_insert
			// 
			this.m_insert.Checked = true;
			this.m_insert.Location = new System.Drawing.Point(217, 234);
			this.m_insert.Name = "m_insert";
			this.m_insert.Size = new System.Drawing.Size(136, 24);
			this.m_insert.TabIndex = 45;
			this.m_insert.TabStop = true;
			this.m_insert.Text = "Insert New Rows";
			// 
			// m_overwrite
			// 
			this.m_overwrite.Location = new System.Drawing.Point(217, 210);
			this.m_overwrite.Name = "m_overwrite";
			this.m_overwrite.Size = new System.Drawing.Size(144, 24);
			this.m_overwrite.TabIndex = 44;
			this.m_overwrite.Text = "Overwrite Existing Cells";
			// 
			// newCells
			// 
			this.newCells.Location = new System.Drawing.Point(206, 194);
			this.newCells.Name = "newCells";
			this.newCells.Size = new System.Drawing.Size(175, 72);
			this.newCells.TabIndex = 46;
			this.newCells.TabStop = false;
			this.newCells.Text = "New Cells";
			// 
			// m_insertBoth
			// 
			this.m_insertBoth.Location = new System.Drawing.Point(263, 285);
			this.m_insertBoth.Name = "m_insertBoth";
			this.m_insertBoth.Size = new System.Drawing.Size(100, 24);
			this.m_insertBoth.TabIndex = 43;
			this.m_insertBoth.Text = "Insert Both";
			this.m_insertBoth.Click += new System.EventHandler(this.m_insertBoth_Click);
			// 
			// m_insertAttribute
			// 
			this.m_insertAttribute.Location = new System.Drawing.Point(156, 285);
			this.m_insertAttribute.Name = "m_insertAttribute";
			this.m_insertAttribute.Size = new System.Drawing.Size(100, 24);
			this.m_insertAttribute.TabIndex = 42;
			this.m_insertAttribute.Text = "Insert Attribute";
			this.m_insertAttribute.Click += new System.EventHandler(this.m_insertAttribute_Click);
			// 
			// m_insertCallout
			// 
			this.m_insertCallout.Location = new System.Drawing.Point(39, 285);
			this.m_insertCallout.Name = "m_insertCallout";
			this.m_insertCallout.Size = new System.Drawing.Size(110, 24);
			this.m_insertCallout.TabIndex = 41;
			this.m_insertCallout.Text = "Insert Group Name";
			this.m_insertCallout.Click += new System.EventHandler(this.m_insertCallout_Click);
			// 
			// m_attributes
			// 
			this.m_attributes.Items.AddRange(new object[] {
															  "Area",
															  "Horizontal Area",
															  "Vertical Area",
															  "Length",
															  "Height",
															  "Light Fixture Throw Distance",
															  "Light Fixture Mounting Height",
															  "Lighting Power Density",
															  "Illuminance Category",
															  "Room Cavity Ratio",
															  "Lighting Watts"});
			this.m_attributes.Location = new System.Drawing.Point(194, 25);
			this.m_attributes.Name = "m_attributes";
			this.m_attributes.Size = new System.Drawing.Size(200, 160);
			this.m_attributes.TabIndex = 40;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(194, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 39;
			this.label2.Text = "Attribute";
			// 
			// m_callouts
			// 
			this.m_callouts.Location = new System.Drawing.Point(8, 25);
			this.m_callouts.Name = "m_callouts";
			this.m_callouts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.m_callouts.Size = new System.Drawing.Size(175, 251);
			this.m_callouts.TabIndex = 38;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.TabIndex = 37;
			this.label1.Text = "Lighting Group Name";
			// 
			// frmLtgGroupAttributes
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(402, 319);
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
			this.Name = "frmLtgGroupAttributes";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Lighting Group Attributes";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmLtgGroupAttributes_Load);
			this.ResumeLayout(false);

		}

		// Event handlers
		private void frmLtgGroupAttributes_Load(object sender, System.EventArgs e)
		{
			if (DMConstants.m_bOverwrite)
			{
				m_overwrite.Checked = true;
			}
			else
			{
				m_insert.Checked = true;
			}

			UIUtil utility = new UIUtil(database);
			// Group names come sorted by sName; the static m_calloutList given here is the one
			// insertCells later hands to InsertCells.
			utility.LoadListBox("select sName from tblLtgGroup order by sName", false, m_callouts, m_calloutList);
			if (m_attribute != "")
				m_attributes.SelectedItem = m_attribute;
			else
				m_attributes.SelectedIndex = 0;
		}
		private void saveDialogSettings()
		{
			// With no attribute selected the previous m_attribute stays, so GetAttribute still
			// receives the last valid choice, or "" before any.
			if (m_attributes.SelectedItem != null)
				m_attribute = m_attributes.SelectedItem.ToString();
			DMConstants.m_bOverwrite = m_overwrite.Checked;
		}
		private void insertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			saveDialogSettings();
			// Built after saveDialogSettings so the overwrite flag and attribute name reflect the
			// controls at click time.
			InsertCells inserter = new InsertCells(bInsertLabel, bInsertQuantity, DMConstants.m_bOverwrite, m_callouts, m_calloutList, GetAttribute(m_attribute));
			inserter.DoInsert();
		}
		/// <summary>
		/// Example: "Room Cavity Ratio" yields "LtgGroupRCR1"; any unmatched text falls through to
		/// "". Keep these strings in step with the items added to m_attributes in
		/// InitializeComponent.
		/// </summary>
		private string GetAttribute(string att)
		{
			if (att == "Area")
			{
				return "LtgGroupArea1";
			}
			if (att == "Horizontal Area")
			{
				return "LtgGroupHorizontalArea1";
			}
			if (att == "Vertical Area")
			{
				return "LtgGroupVerticalArea1";
			}
			if (att == "Length")
			{
				return "LtgGroupLength1";
			}
			if (att == "Height")
			{
				return "LtgGroupHeight1";
			}
			if (att == "Light Fixture Throw Distance")
			{
				return "LtgGroupThrowDistance1";
			}
			if (att == "Light Fixture Mounting Height")
			{
				return "LtgGroupMountingHeight1";
			}
			if (att == "Lighting Power Density")
			{
				return "LtgGroupLPD1";
			}
			if (att == "Illuminance Category")
			{
				return "LtgGroupIlluminanceCategory1";
			}
			if (att == "Room Cavity Ratio")
			{
				return "LtgGroupRCR1";
			}
			if (att == "Lighting Watts")
			{
				return "LtgGroupWatts1";
			}
			return "";
		}
		/// <summary>
		/// This button is captioned Insert Group Name but passes the same label-only flags as the
		/// fixture dialog's callout button.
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

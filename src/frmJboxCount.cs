/*
 * Shows a dialog where the user picks junction box types, floors, rooms, a drawing and a layer
 * system, then hands those choices to InsertCells under the name "JBoxCount1" to write type
 * labels, quantities or both. The Load handler fills every list through the database connection
 * opened in the constructor and restores earlier choices from static fields. All three insert
 * buttons go through doInsertCells, each with a different pair of flags.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Excel=Microsoft.Office.Interop.Excel;
using System.Data.OleDb;


namespace brarotro
{
	/// <summary>
	/// Junction Box Count insert form.
	/// </summary>

	public class frmJboxCount : System.Windows.Forms.Form
	{
		private System.Data.OleDb.OleDbConnection database;
		private System.Windows.Forms.ListBox lbRooms;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton insert;
		private System.Windows.Forms.RadioButton overwrite;
		private System.Windows.Forms.ComboBox comboDrawing;
		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lbJboxTypes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox newCells;
		private System.Windows.Forms.ListBox lbFloors;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnInsertBoth;
        private System.Windows.Forms.Button btnInsertQuantity;
        private System.Windows.Forms.Button btnInsertLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Static, so the last drawing and layer system carry over to the next instance of this
        /// form. They are assigned only in doInsertCells, so closing the dialog without inserting
        /// keeps the older values.
        /// </summary>
        private static string mDrawing = "";
        private static string mLayerSystem = "";
        private static ArrayList m_sJboxTypes = new ArrayList();
        private static ArrayList mRooms = new ArrayList();
        private static ArrayList mFloors = new ArrayList();

        public frmJboxCount(string db) 
		{
			InitializeComponent();
			// Load reads this connection, and Load fires only when the form is shown, so the
			// connection is set by then.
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
		/// The insert radio button is checked here by default, but Load overrides it from
		/// DMConstants.m_bOverwrite.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbRooms = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.insert = new System.Windows.Forms.RadioButton();
			this.overwrite = new System.Windows.Forms.RadioButton();
			this.comboDrawing = new System.Windows.Forms.ComboBox();
			this.comboLayerSystem = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbJboxTypes = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.newCells = new System.Windows.Forms.GroupBox();
			this.lbFloors = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbRooms
			// 
			this.lbRooms.Location = new System.Drawing.Point(377, 24);
			this.lbRooms.Name = "lbRooms";
			this.lbRooms.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbRooms.Size = new System.Drawing.Size(175, 212);
			this.lbRooms.TabIndex = 13;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(377, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Rooms";
			// 
			// insert
			// 
			this.insert.Checked = true;
			this.insert.Location = new System.Drawing.Point(18, 260);
			this.insert.Name = "insert";
			this.insert.Size = new System.Drawing.Size(136, 24);
			this.insert.TabIndex = 8;
			this.insert.TabStop = true;
			this.insert.Text = "Insert New Rows";
			// 
			// overwrite
			// 
			this.overwrite.Location = new System.Drawing.Point(18, 236);
			this.overwrite.Name = "overwrite";
			this.overwrite.Size = new System.Drawing.Size(144, 24);
			this.overwrite.TabIndex = 7;
			this.overwrite.Text = "Overwrite Existing Cells";
			// 
			// comboDrawing
			// 
			this.comboDrawing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDrawing.ItemHeight = 13;
			this.comboDrawing.Location = new System.Drawing.Point(277, 274);
			this.comboDrawing.Name = "comboDrawing";
			this.comboDrawing.Size = new System.Drawing.Size(275, 21);
			this.comboDrawing.TabIndex = 15;
			// 
			// comboLayerSystem
			// 
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(277, 246);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(275, 21);
			this.comboLayerSystem.TabIndex = 14;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(192, 276);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Drawing:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(192, 248);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Layer System:";
			// 
			// lbJboxTypes
			// 
			this.lbJboxTypes.Location = new System.Drawing.Point(7, 24);
			this.lbJboxTypes.Name = "lbJboxTypes";
			this.lbJboxTypes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbJboxTypes.Size = new System.Drawing.Size(175, 186);
			this.lbJboxTypes.TabIndex = 17;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Junction Box Type";
			// 
			// newCells
			// 
			this.newCells.Location = new System.Drawing.Point(7, 220);
			this.newCells.Name = "newCells";
			this.newCells.Size = new System.Drawing.Size(175, 72);
			this.newCells.TabIndex = 9;
			this.newCells.TabStop = false;
			this.newCells.Text = "New Cells";
			// 
			// lbFloors
			// 
			this.lbFloors.Location = new System.Drawing.Point(192, 24);
			this.lbFloors.Name = "lbFloors";
			this.lbFloors.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbFloors.Size = new System.Drawing.Size(175, 212);
			this.lbFloors.TabIndex = 22;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(192, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(52, 16);
			this.label5.TabIndex = 21;
			this.label5.Text = "Floors";
			// 
			// btnInsertBoth
			// 
			this.btnInsertBoth.Location = new System.Drawing.Point(336, 305);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 20;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			// 
			// btnInsertQuantity
			// 
			this.btnInsertQuantity.Location = new System.Drawing.Point(229, 305);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 19;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			// 
			// btnInsertLabel
			// 
			this.btnInsertLabel.Location = new System.Drawing.Point(122, 305);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 18;
			this.btnInsertLabel.Text = "Insert Type";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			// 
			// frmJboxCount
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(559, 339);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.lbFloors);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lbRooms);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.insert);
			this.Controls.Add(this.overwrite);
			this.Controls.Add(this.comboDrawing);
			this.Controls.Add(this.comboLayerSystem);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbJboxTypes);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.newCells);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmJboxCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Junction Box Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmJboxCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

        #region Form Event Functions

        /// <summary>
        /// The string fields are passed by value, so the loaders can read them to preselect entries
        /// but cannot replace them.
        /// </summary>
        private void frmJboxCount_Load(object sender, System.EventArgs e)
        {
            // Load current settings and list data
            if (DMConstants.m_bOverwrite)
                overwrite.Checked = true;
            else
                insert.Checked = true;

            UIUtil ui = new UIUtil(database);
            ui.LoadListBox("select sDescription from tblDwgJbox order by iSortOrder",false,lbJboxTypes,m_sJboxTypes);
            ui.LoadFloorsAndRooms(lbFloors, mFloors, lbRooms, mRooms);
            ui.LoadComboBox("select distinct sDrawing from tblJbox order by sDrawing", true, comboDrawing, mDrawing);
            ui.LoadLayerSystem(comboLayerSystem, mLayerSystem);
        }

        private void doInsertCells(bool bInsertLabel, bool bInsertQuantity)
        {
            // get Drawing and Layer System
            mDrawing = UIUtil.GetComboWithAllValue(comboDrawing);
            mLayerSystem = UIUtil.GetComboWithAllValue(comboLayerSystem);
            // Stored before InsertCells is built because its constructor takes this same flag.
            // Both this form and frmLFCount read the flag on load, so the overwrite choice carries
            // between the two dialogs.
            DMConstants.m_bOverwrite = overwrite.Checked;
            
            InsertCells inserter = new InsertCells(bInsertLabel, bInsertQuantity, DMConstants.m_bOverwrite,
                                              lbJboxTypes, m_sJboxTypes, "JBoxCount1");
            // Values go in a fixed sequence: drawing, layer system, then floor and room selections
            // tagged with the FLOOR: and ROOM: prefixes.
            inserter.AddPostVariable(mDrawing);
            inserter.AddPostVariable(mLayerSystem);
            inserter.AddPostListBoxVariables(lbFloors, mFloors, "FLOOR:");
            inserter.AddPostListBoxVariables(lbRooms, mRooms, "ROOM:");
            inserter.DoInsert();
        }

        /// <summary>
        /// Writes type labels only; the other two buttons ask for quantities only or for both.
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

        #endregion
	}
}

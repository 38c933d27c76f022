/*
 * Shows a dialog for choosing light fixture callouts, floors, rooms, a drawing, a layer system, a
 * lighting group and whether to count exempt fixtures. It then hands these choices to InsertCells
 * under "LightFixtureCount2" to write callouts, quantities or both. Load fills the lists from the
 * connection opened in the constructor and restores earlier choices from static fields. Each
 * insert button calls insertCells, which first stores the current choices through
 * saveDialogSettings. The two "Find on any" buttons clear the floor or room list.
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
	/// Light Fixture Count insert form.
	/// </summary>
	public class frmLFCount : System.Windows.Forms.Form
	{
		private System.Data.OleDb.OleDbConnection database;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox callouts;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton overwrite;
		private System.Windows.Forms.RadioButton insert;
		private System.Windows.Forms.GroupBox newCells;
		private System.Windows.Forms.ComboBox comboLayerSystem;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox lbFloors;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboDrawing;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnInsertLabel;
		private System.Windows.Forms.Button btnInsertQuantity;
		private System.Windows.Forms.Button btnInsertBoth;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private static string mDrawing = "";
		private static string mLayerSystem = "";
		/// <summary>
		/// Static, so the exempt checkbox state carries over to the next opening of this form; it
		/// is assigned only in saveDialogSettings.
		/// </summary>
		private static bool mExempt = false;
		private static string mLtgGroup = "";
		private static ArrayList mCallouts = new ArrayList();
		private static ArrayList mRooms = new ArrayList();
		private static ArrayList mFloors = new ArrayList();
		private System.Windows.Forms.ComboBox comboLightingGroup;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button m_anyFloor;
		private System.Windows.Forms.Button m_anyRoom;
		private System.Windows.Forms.CheckBox m_controlExempt;
		private System.Windows.Forms.ListBox lbRooms;

		public frmLFCount(string db) 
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
			this.label1 = new System.Windows.Forms.Label();
			this.callouts = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboLayerSystem = new System.Windows.Forms.ComboBox();
			this.overwrite = new System.Windows.Forms.RadioButton();
			this.insert = new System.Windows.Forms.RadioButton();
			this.newCells = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lbRooms = new System.Windows.Forms.ListBox();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.lbFloors = new System.Windows.Forms.ListBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboDrawing = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboLightingGroup = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.m_anyFloor = new System.Windows.Forms.Button();
			this.m_anyRoom = new System.Windows.Forms.Button();
			this.m_controlExempt = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Light Fixture Callout";
			// 
			// callouts
			// 
			this.callouts.Location = new System.Drawing.Point(7, 24);
			this.callouts.Name = "callouts";
			this.callouts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.callouts.Size = new System.Drawing.Size(175, 186);
			this.callouts.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(192, 249);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Layer System:";
			// 
			// comboLayerSystem
			// 
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(277, 247);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(275, 21);
			this.comboLayerSystem.TabIndex = 14;
			// 
			// overwrite
			// 
			this.overwrite.Location = new System.Drawing.Point(18, 236);
			this.overwrite.Name = "overwrite";
			this.overwrite.Size = new System.Drawing.Size(144, 24);
			this.overwrite.TabIndex = 7;
			this.overwrite.Text = "Overwrite Existing Cells";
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
			// newCells
			// 
			this.newCells.Location = new System.Drawing.Point(7, 220);
			this.newCells.Name = "newCells";
			this.newCells.Size = new System.Drawing.Size(175, 72);
			this.newCells.TabIndex = 9;
			this.newCells.TabStop = false;
			this.newCells.Text = "New Cells";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(377, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Rooms";
			// 
			// lbRooms
			// 
			this.lbRooms.Location = new System.Drawing.Point(377, 55);
			this.lbRooms.Name = "lbRooms";
			this.lbRooms.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbRooms.Size = new System.Drawing.Size(175, 186);
			this.lbRooms.TabIndex = 13;
			// 
			// btnInsertLabel
			// 
			this.btnInsertLabel.Location = new System.Drawing.Point(122, 330);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 18;
			this.btnInsertLabel.Text = "Insert Callout";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			// 
			// btnInsertQuantity
			// 
			this.btnInsertQuantity.Location = new System.Drawing.Point(229, 330);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 19;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			// 
			// btnInsertBoth
			// 
			this.btnInsertBoth.Location = new System.Drawing.Point(336, 330);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 20;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			// 
			// lbFloors
			// 
			this.lbFloors.Location = new System.Drawing.Point(192, 55);
			this.lbFloors.Name = "lbFloors";
			this.lbFloors.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbFloors.Size = new System.Drawing.Size(175, 186);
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
			// comboDrawing
			// 
			this.comboDrawing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDrawing.ItemHeight = 13;
			this.comboDrawing.Location = new System.Drawing.Point(277, 275);
			this.comboDrawing.Name = "comboDrawing";
			this.comboDrawing.Size = new System.Drawing.Size(275, 21);
			this.comboDrawing.TabIndex = 15;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(192, 277);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Drawing:";
			// 
			// comboLightingGroup
			// 
			this.comboLightingGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLightingGroup.ItemHeight = 13;
			this.comboLightingGroup.Location = new System.Drawing.Point(277, 302);
			this.comboLightingGroup.Name = "comboLightingGroup";
			this.comboLightingGroup.Size = new System.Drawing.Size(275, 21);
			this.comboLightingGroup.TabIndex = 24;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(192, 304);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.TabIndex = 23;
			this.label6.Text = "Lighting Group:";
			// 
			// m_anyFloor
			// 
			this.m_anyFloor.Location = new System.Drawing.Point(192, 24);
			this.m_anyFloor.Name = "m_anyFloor";
			this.m_anyFloor.Size = new System.Drawing.Size(175, 23);
			this.m_anyFloor.TabIndex = 25;
			this.m_anyFloor.Text = "Find on any Floor";
			this.m_anyFloor.Click += new System.EventHandler(this.m_anyFloor_Click);
			// 
			// m_anyRoom
			// 
			this.m_anyRoom.Location = new System.Drawing.Point(377, 24);
			this.m_anyRoom.Name = "m_anyRoom";
			this.m_anyRoom.Size = new System.Drawing.Size(175, 23);
			this.m_anyRoom.TabIndex = 26;
			this.m_anyRoom.Text = "Find in any Room";
			this.m_anyRoom.Click += new System.EventHandler(this.m_anyRoom_Click);
			// 
			// m_controlExempt
			// 
			this.m_controlExempt.Location = new System.Drawing.Point(18, 304);
			this.m_controlExempt.Name = "m_controlExempt";
			this.m_controlExempt.Size = new System.Drawing.Size(150, 17);
			this.m_controlExempt.TabIndex = 27;
			this.m_controlExempt.Text = "Include Exempt Fixtures";
			// 
			// frmLFCount
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(559, 365);
			this.Controls.Add(this.m_controlExempt);
			this.Controls.Add(this.m_anyRoom);
			this.Controls.Add(this.m_anyFloor);
			this.Controls.Add(this.comboLightingGroup);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lbFloors);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.lbRooms);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.insert);
			this.Controls.Add(this.overwrite);
			this.Controls.Add(this.comboDrawing);
			this.Controls.Add(this.comboLayerSystem);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.callouts);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.newCells);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLFCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Light Fixture Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.LFCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Event Functions

		private void LFCount_Load(object sender, System.EventArgs e)
		{
			// Load current settings and list data
			if (DMConstants.m_bOverwrite)
				overwrite.Checked = true;
			else
				insert.Checked = true;

			m_controlExempt.Checked = mExempt;

			UIUtil ui = new UIUtil(database);
			ui.LoadListBox("select LF_KEY from tblLtgS order by LF_KEY",false,callouts,mCallouts);
			ui.LoadFloorsAndRooms(lbFloors, mFloors, lbRooms, mRooms);
			ui.LoadComboBox("select distinct sDrawing from tblLtgL order by sDrawing", true, comboDrawing, mDrawing);
			ui.LoadLayerSystem(comboLayerSystem, mLayerSystem);
			ui.LoadComboBox("select sName from tblLtgGroup order by sName", true, comboLightingGroup, mLtgGroup);
			// Inserted at index 1, after whatever the loader placed first. The loader must
			// therefore leave at least one entry, or Insert throws ArgumentOutOfRangeException.
			comboLightingGroup.Items.Insert(1, "<Not in a Group>");
			// The loader ran before this entry existed, so it could not have selected it; a saved
			// "<Not in a Group>" has to be reselected here.
			if (mLtgGroup == "<Not in a Group>")
				comboLightingGroup.SelectedIndex = 1;
		}

		private void btnInsertLabel_Click(object sender, System.EventArgs e)
		{
			insertCells(true, false);
		}

		private void btnInsertQuantity_Click(object sender, System.EventArgs e)
		{
			insertCells(false, true);
		}

		private void btnInsertBoth_Click(object sender, System.EventArgs e)
		{
			insertCells(true, true);
		}

        private void saveDialogSettings()
        {
            // get Drawing and Layer System
            mDrawing = UIUtil.GetComboWithAllValue(comboDrawing);
            mLayerSystem = UIUtil.GetComboWithAllValue(comboLayerSystem);
            mExempt = m_controlExempt.Checked;
            mLtgGroup = UIUtil.GetComboWithAllValue(comboLightingGroup);
            // Uses the same DMConstants flag that frmJboxCount writes, so the overwrite choice is
            // shared by both dialogs.
            DMConstants.m_bOverwrite = overwrite.Checked;
        }

        private void insertCells(bool bInsertLabel, bool bInsertQuantity)
        {
            // Must run first because the InsertCells constructor and the post values below read
            // the fields it sets.
            saveDialogSettings();
		    
            InsertCells inserter = new InsertCells(bInsertLabel, bInsertQuantity, DMConstants.m_bOverwrite,
                                              callouts, mCallouts, "LightFixtureCount2");
            inserter.AddPostVariable(mDrawing);
            inserter.AddPostVariable(mLayerSystem);
            // The sequence is drawing, layer system, exempt flag, lighting group, then FLOOR: and
            // ROOM: selections. It differs from the junction box form only by the flag and the
            // group.
            inserter.AddPostBool(mExempt);
            inserter.AddPostVariable(mLtgGroup);
            inserter.AddPostListBoxVariables(lbFloors, mFloors, "FLOOR:");
            inserter.AddPostListBoxVariables(lbRooms, mRooms, "ROOM:");
            inserter.DoInsert();
		}

		#endregion

		/// <summary>
		/// insertCells passes lbFloors as it stands at click time, so the next insert sees whatever
		/// ClearListBox leaves in the list.
		/// </summary>
		private void m_anyFloor_Click(object sender, System.EventArgs e)
		{
			UIUtil.ClearListBox(lbFloors);
		}

		/// <summary>
		/// Same as the floor button, applied to lbRooms.
		/// </summary>
		private void m_anyRoom_Click(object sender, System.EventArgs e)
		{
			UIUtil.ClearListBox(lbRooms);
		}

	}
}

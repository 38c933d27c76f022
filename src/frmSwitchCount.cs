/*
 * Inserts switch callout labels, quantities or both through a dialog whose selections carry over
 * from one use of the dialog to the next. On load, the dialog fills its lists and combos from
 * database queries through UIUtil, passing in the values saved in static fields and the shared
 * overwrite flag. Each button calls insertCells with a different pair of flags. insertCells first
 * writes the current choices back to those statics, then gives the callouts, drawing, layer
 * system, floors and rooms to InsertCells under the formula name "SwitchCount1".
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

namespace brarotro
{
	/// <summary>
	/// Dialog that writes switch callout labels, counts or both into the worksheet, filtered by
	/// floor, room, drawing and layer system.
	/// </summary>
	public class frmSwitchCount : System.Windows.Forms.Form
    {
        #region VARIABLES
        /// <summary>
        /// These are static, so they outlive each dialog instance. saveDialogSettings writes them
        /// and frmSwitchCount_Load passes them back to the combo loaders.
        /// </summary>
        static string mDrawing = "";
        static string mLayerSystem = "";

        /// <summary>
        /// Each list goes everywhere with its list box (callouts, lbRooms, lbFloors): into the
        /// loaders on load and into InsertCells on insert. Being static, they are shared by every
        /// instance.
        /// </summary>
        static ArrayList mCallouts  = new ArrayList();
        static ArrayList mRooms     = new ArrayList();
        static ArrayList mFloors    = new ArrayList();

        private OleDbConnection database;
        private System.Windows.Forms.ListBox lbRooms;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton insert;
        private System.Windows.Forms.RadioButton overwrite;
        private System.Windows.Forms.ComboBox comboDrawing;
        private System.Windows.Forms.ComboBox comboLayerSystem;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox callouts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnInsertBoth;
        private System.Windows.Forms.Button btnInsertQuantity;
        private System.Windows.Forms.Button btnInsertLabel;
        private System.Windows.Forms.ListBox lbFloors;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox newCells;
        private System.ComponentModel.Container components = null;
        #endregion

        public frmSwitchCount(string db)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The connection is looked up by the name the caller passes. It is only used by the
            // UIUtil loaders in frmSwitchCount_Load.
            database = Connect.databases.GetConnection(db);
		}

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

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
            this.callouts = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.newCells = new System.Windows.Forms.GroupBox();
            this.btnInsertBoth = new System.Windows.Forms.Button();
            this.btnInsertQuantity = new System.Windows.Forms.Button();
            this.btnInsertLabel = new System.Windows.Forms.Button();
            this.lbFloors = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbRooms
            // 
            this.lbRooms.Location = new System.Drawing.Point(377, 24);
            this.lbRooms.Name = "lbRooms";
            this.lbRooms.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbRooms.Size = new System.Drawing.Size(175, 212);
            this.lbRooms.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(377, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 16);
            this.label4.TabIndex = 24;
            this.label4.Text = "Rooms";
            // 
            // insert
            // 
            this.insert.Checked = true;
            this.insert.Location = new System.Drawing.Point(18, 260);
            this.insert.Name = "insert";
            this.insert.Size = new System.Drawing.Size(136, 24);
            this.insert.TabIndex = 22;
            this.insert.TabStop = true;
            this.insert.Text = "Insert New Rows";
            // 
            // overwrite
            // 
            this.overwrite.Location = new System.Drawing.Point(18, 236);
            this.overwrite.Name = "overwrite";
            this.overwrite.Size = new System.Drawing.Size(144, 24);
            this.overwrite.TabIndex = 21;
            this.overwrite.Text = "Overwrite Existing Cells";
            // 
            // comboDrawing
            // 
            this.comboDrawing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDrawing.Location = new System.Drawing.Point(277, 274);
            this.comboDrawing.Name = "comboDrawing";
            this.comboDrawing.Size = new System.Drawing.Size(275, 21);
            this.comboDrawing.TabIndex = 27;
            // 
            // comboLayerSystem
            // 
            this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLayerSystem.Location = new System.Drawing.Point(277, 246);
            this.comboLayerSystem.Name = "comboLayerSystem";
            this.comboLayerSystem.Size = new System.Drawing.Size(275, 21);
            this.comboLayerSystem.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(192, 276);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Drawing:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(192, 248);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "Layer System:";
            // 
            // callouts
            // 
            this.callouts.Location = new System.Drawing.Point(7, 24);
            this.callouts.Name = "callouts";
            this.callouts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.callouts.Size = new System.Drawing.Size(175, 186);
            this.callouts.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "Switch Callout";
            // 
            // newCells
            // 
            this.newCells.Location = new System.Drawing.Point(7, 220);
            this.newCells.Name = "newCells";
            this.newCells.Size = new System.Drawing.Size(175, 72);
            this.newCells.TabIndex = 23;
            this.newCells.TabStop = false;
            this.newCells.Text = "New Cells";
            // 
            // btnInsertBoth
            // 
            this.btnInsertBoth.Location = new System.Drawing.Point(336, 305);
            this.btnInsertBoth.Name = "btnInsertBoth";
            this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
            this.btnInsertBoth.TabIndex = 30;
            this.btnInsertBoth.Text = "Insert Both";
            this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
            // 
            // btnInsertQuantity
            // 
            this.btnInsertQuantity.Location = new System.Drawing.Point(229, 305);
            this.btnInsertQuantity.Name = "btnInsertQuantity";
            this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
            this.btnInsertQuantity.TabIndex = 29;
            this.btnInsertQuantity.Text = "Insert Quantity";
            this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
            // 
            // btnInsertLabel
            // 
            this.btnInsertLabel.Location = new System.Drawing.Point(122, 305);
            this.btnInsertLabel.Name = "btnInsertLabel";
            this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
            this.btnInsertLabel.TabIndex = 28;
            this.btnInsertLabel.Text = "Insert Callout";
            this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
            // 
            // lbFloors
            // 
            this.lbFloors.Location = new System.Drawing.Point(192, 24);
            this.lbFloors.Name = "lbFloors";
            this.lbFloors.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbFloors.Size = new System.Drawing.Size(175, 212);
            this.lbFloors.TabIndex = 32;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(192, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 16);
            this.label5.TabIndex = 31;
            this.label5.Text = "Floors";
            // 
            // frmSwitchCount
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(559, 339);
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSwitchCount";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Insert Switch Quantity";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmSwitchCount_Load);
            this.ResumeLayout(false);

        }
        #region UTILITY_METHODS
        void frmSwitchCount_Load(object sender, System.EventArgs e)
        {
            // The overwrite choice lives in DMConstants rather than in this form. A choice made
            // here carries over, because saveDialogSettings stores it back there.
            if (DMConstants.m_bOverwrite)
                overwrite.Checked = true;
            else
                insert.Checked = true;

            UIUtil ui = new UIUtil(database);
            ui.LoadListBox("select SW_KEY from tblSwitchS order by SW_KEY", false, 
                   callouts, mCallouts);
            ui.LoadFloorsAndRooms(lbFloors, mFloors, lbRooms, mRooms);
            // Uses distinct because several tblSwitchL rows can share one drawing.
            ui.LoadComboBox("select distinct sDrawing from tblSwitchL order " +
                    "by sDrawing", true, comboDrawing, mDrawing);
            ui.LoadLayerSystem(comboLayerSystem, mLayerSystem);
        }
        #endregion

        #region BUTTON_HANDLERS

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

        void saveDialogSettings()
        {
            // insertCells reads these statics, not the combos, so they must be refreshed from the
            // controls before every insert.
            mDrawing = UIUtil.GetComboWithAllValue(comboDrawing);
            mLayerSystem = UIUtil.GetComboWithAllValue(comboLayerSystem);
            DMConstants.m_bOverwrite = overwrite.Checked;
        }

        void insertCells(bool bInsertLabel, bool bInsertQuantity)
        {
            // This has to run first. The next lines read mDrawing, mLayerSystem and
            // DMConstants.m_bOverwrite, which would otherwise still hold the previous dialog's
            // values.
            saveDialogSettings();

            InsertCells inserter = new InsertCells(bInsertLabel, bInsertQuantity, 
                DMConstants.m_bOverwrite, callouts, mCallouts, "SwitchCount1");
            // Post variables are added in sequence: drawing, layer system, floors with prefix
            // "FLOOR:", then rooms with prefix "ROOM:". Reordering these calls changes the order
            // they reach InsertCells.
            inserter.AddPostVariable(mDrawing);
            inserter.AddPostVariable(mLayerSystem);
            inserter.AddPostListBoxVariables(lbFloors, mFloors, "FLOOR:");
            inserter.AddPostListBoxVariables(lbRooms, mRooms, "ROOM:");
            inserter.DoInsert();
        }

        #endregion
	}
}

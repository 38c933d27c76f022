/*
 * Dialog that lets the user pick room numbers and one lighting group, then hands them to an
 * InsertCells object with the fixed name RoomLtgWatts1 and the group name as an extra variable. On
 * load it restores the overwrite choice from DMConstants.m_bOverwrite, fills rooms from tblRoomL
 * and groups from tblLtgGroup, and reselects the group saved by the previous run. The three
 * buttons differ only in the label/quantity flags they pass to insertCells, which saves the dialog
 * state before it builds the inserter.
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
	/// Summary description for frmRoomLtgWatts.
	/// </summary>
	public class frmRoomLtgWatts : System.Windows.Forms.Form
	{
		OleDbConnection         database = null;

		static private ArrayList calloutList = new ArrayList ();
		/// <summary>
		/// Lighting group name chosen on the last insert, which may be the literal "&lt;Not in a
		/// Group&gt;" entry; empty until the first insert.
		/// </summary>
		static private string ltgGroup = "";
		private System.Windows.Forms.RadioButton     m_insert;
		private System.Windows.Forms.RadioButton     m_overwrite;
		private System.Windows.Forms.GroupBox        newCells;
		private System.Windows.Forms.Button          m_insertBoth;
		private System.Windows.Forms.Button          m_insertAttribute;
		private System.Windows.Forms.Button          m_insertCallout;
		private System.Windows.Forms.Label           label2;
		private System.Windows.Forms.ListBox         m_callouts;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox         m_ltgGroups;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmRoomLtgWatts( string db ) : base ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			database = Connect.databases.GetConnection( db );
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
			this.m_insert = new System.Windows.Forms.RadioButton();
			this.m_overwrite = new System.Windows.Forms.RadioButton();
			this.newCells = new System.Windows.Forms.GroupBox();
			this.m_insertBoth = new System.Windows.Forms.Button();
			this.m_insertAttribute = new System.Windows.Forms.Button();
			this.m_insertCallout = new System.Windows.Forms.Button();
			this.m_ltgGroups = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_callouts = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_insert
			// 
			this.m_insert.Checked = true;
			this.m_insert.Location = new System.Drawing.Point(112, 301);
			this.m_insert.Name = "m_insert";
			this.m_insert.Size = new System.Drawing.Size(136, 24);
			this.m_insert.TabIndex = 45;
			this.m_insert.TabStop = true;
			this.m_insert.Text = "Insert New Rows";
			// 
			// m_overwrite
			// 
			this.m_overwrite.Location = new System.Drawing.Point(112, 277);
			this.m_overwrite.Name = "m_overwrite";
			this.m_overwrite.Size = new System.Drawing.Size(144, 24);
			this.m_overwrite.TabIndex = 44;
			this.m_overwrite.Text = "Overwrite Existing Cells";
			// 
			// newCells
			// 
			this.newCells.Location = new System.Drawing.Point(101, 261);
			this.newCells.Name = "newCells";
			this.newCells.Size = new System.Drawing.Size(175, 72);
			this.newCells.TabIndex = 46;
			this.newCells.TabStop = false;
			this.newCells.Text = "New Cells";
			// 
			// m_insertBoth
			// 
			this.m_insertBoth.Location = new System.Drawing.Point(267, 343);
			this.m_insertBoth.Name = "m_insertBoth";
			this.m_insertBoth.Size = new System.Drawing.Size(100, 24);
			this.m_insertBoth.TabIndex = 43;
			this.m_insertBoth.Text = "Insert Both";
			this.m_insertBoth.Click += new System.EventHandler(this.m_insertBoth_Click);
			// 
			// m_insertAttribute
			// 
			this.m_insertAttribute.Location = new System.Drawing.Point(142, 343);
			this.m_insertAttribute.Name = "m_insertAttribute";
			this.m_insertAttribute.Size = new System.Drawing.Size(118, 24);
			this.m_insertAttribute.TabIndex = 42;
			this.m_insertAttribute.Text = "Insert Lighting Watts";
			this.m_insertAttribute.Click += new System.EventHandler(this.m_insertAttribute_Click);
			// 
			// m_insertCallout
			// 
			this.m_insertCallout.Location = new System.Drawing.Point(10, 343);
			this.m_insertCallout.Name = "m_insertCallout";
			this.m_insertCallout.Size = new System.Drawing.Size(125, 24);
			this.m_insertCallout.TabIndex = 41;
			this.m_insertCallout.Text = "Insert Room Number";
			this.m_insertCallout.Click += new System.EventHandler(this.m_insertCallout_Click);
			// 
			// m_ltgGroups
			// 
			this.m_ltgGroups.Location = new System.Drawing.Point(194, 25);
			this.m_ltgGroups.Name = "m_ltgGroups";
			this.m_ltgGroups.Size = new System.Drawing.Size(175, 225);
			this.m_ltgGroups.TabIndex = 40;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(194, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 39;
			this.label2.Text = "Lighting Group Name";
			// 
			// m_callouts
			// 
			this.m_callouts.Location = new System.Drawing.Point(8, 25);
			this.m_callouts.Name = "m_callouts";
			this.m_callouts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.m_callouts.Size = new System.Drawing.Size(175, 225);
			this.m_callouts.TabIndex = 38;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 16);
			this.label1.TabIndex = 37;
			this.label1.Text = "Room Number";
			// 
			// frmRoomLtgWatts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(377, 375);
			this.Controls.Add(this.m_insert);
			this.Controls.Add(this.m_overwrite);
			this.Controls.Add(this.newCells);
			this.Controls.Add(this.m_insertBoth);
			this.Controls.Add(this.m_insertAttribute);
			this.Controls.Add(this.m_insertCallout);
			this.Controls.Add(this.m_ltgGroups);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_callouts);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRoomLtgWatts";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Room Lighting Watts";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmRoomLtgWatts_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmRoomLtgWatts_Load(object sender, System.EventArgs e)
		{
			if( DMConstants.m_bOverwrite )
			{
				this.m_overwrite.Checked = true;
			}
			else
			{
				this.m_insert.Checked = true;
			}          
      
            UIUtil uiUtil = new UIUtil(this.database);
			uiUtil.LoadListBox ("select sNumber from tblRoomL order by sNumber", false, this.m_callouts, calloutList);
       		// The group ArrayList here is a new object that is not kept; only the list box
       		// contents are used afterwards.
       		uiUtil.LoadListBox ("select sName from tblLtgGroup order by sName", false, this.m_ltgGroups, new ArrayList ());
            // Added after the query, so it is always the last entry; with an empty group table it
            // is the only entry and becomes the default selection.
            this.m_ltgGroups.Items.Add ("<Not in a Group>");

           // Pre-Select items from previous run
            if( ltgGroup != "" )
            {
                this.m_ltgGroups.SelectedItem = ltgGroup;
            }
            // Nothing saved, or a saved name no longer in the list, selects the first entry.
            if( this.m_ltgGroups.SelectedIndex < 0 )
            {
                this.m_ltgGroups.SelectedIndex = 0;
            }
		}

		private void saveDialogSettings()
		{
			// Stores the selected text, which is passed unchanged to AddPostVariable, so choosing
			// "<Not in a Group>" sends that literal string.
			ltgGroup = this.m_ltgGroups.SelectedItem.ToString();
			DMConstants.m_bOverwrite = this.m_overwrite.Checked;
		}

        private void insertCells( bool bInsertLabel, bool bInsertQuantity )
        {
            // Must run before the inserter is built, because the inserter reads the overwrite flag
            // and the group from the static state updated here.
            saveDialogSettings ();

            InsertCells inserter = new InsertCells ( bInsertLabel
                                                      , bInsertQuantity
												      , DMConstants.m_bOverwrite
                                                      , this.m_callouts
                                                      , calloutList
                                                      , "RoomLtgWatts1");
            inserter.AddPostVariable( ltgGroup );
            inserter.DoInsert ();
        }

		private void m_insertCallout_Click(object sender, System.EventArgs e)
		{
			insertCells( true, false );
		}

		private void m_insertAttribute_Click(object sender, System.EventArgs e)
		{
			insertCells( false, true );
		}

		private void m_insertBoth_Click(object sender, System.EventArgs e)
		{
			insertCells( true, true );
		}
	}
}

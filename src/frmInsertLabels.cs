/*
 * Reusable list dialog built on frmDefault whose caption, list heading, button text and list query
 * are all supplied by the caller. On load it runs that query to fill a multi-select list box.
 * Pressing the button hands the list box and the shared m_list to InsertCells to write the chosen
 * items into the worksheet.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	public class frmInsertLabels : frmDefault
	{
		private System.Windows.Forms.ListBox m_labelList;
		private System.Windows.Forms.Label m_label;
		private System.Windows.Forms.Button m_insert;
		/// <summary>
		/// Static, so every instance of this dialog passes the same list object to LoadListBox and
		/// InsertCells, whatever SQL it was given.
		/// </summary>
		private static ArrayList m_list = new ArrayList();
		private string loadLabelListSQL;

		private System.ComponentModel.IContainer components = null;

		public frmInsertLabels(string db, string dialogLabel, string listLabel, string buttonLabel, string sql)
		{
			//
			// Required for Windows Form Designer support
			//
			SetDatabase(db);
			// SetDatabase runs first so the database connection is set before Load fires and uses
			// it.
			InitializeComponent();
			this.Text = dialogLabel;
			m_label.Text = listLabel;
			m_insert.Text = buttonLabel;
			loadLabelListSQL = sql;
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
			this.m_labelList = new System.Windows.Forms.ListBox();
			this.m_label = new System.Windows.Forms.Label();
			this.m_insert = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_labelList
			// 
			this.m_labelList.Location = new System.Drawing.Point(7, 24);
			this.m_labelList.Name = "m_labelList";
			this.m_labelList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.m_labelList.Size = new System.Drawing.Size(261, 290);
			this.m_labelList.TabIndex = 5;
			// 
			// m_label
			// 
			this.m_label.Location = new System.Drawing.Point(7, 6);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(168, 16);
			this.m_label.TabIndex = 4;
			this.m_label.Text = "Label";
			// 
			// m_insert
			// 
			this.m_insert.Location = new System.Drawing.Point(51, 320);
			this.m_insert.Name = "m_insert";
			this.m_insert.Size = new System.Drawing.Size(173, 24);
			this.m_insert.TabIndex = 22;
			this.m_insert.Text = "Insert Light Fixture Callouts";
			this.m_insert.Click += new System.EventHandler(this.m_insert_Click);
			// 
			// frmInsertLabels
			// 
			this.AcceptButton = this.m_insert;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(275, 352);
			this.Controls.Add(this.m_insert);
			this.Controls.Add(this.m_labelList);
			this.Controls.Add(this.m_label);
			this.Name = "frmInsertLabels";
			this.Load += new System.EventHandler(this.frmInsertLabels_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmInsertLabels_Load(object sender, System.EventArgs e)
		{
			UIUtil u = new UIUtil(database);
			u.LoadListBox(loadLabelListSQL, false, m_labelList, m_list);
		}

		private void m_insert_Click(object sender, System.EventArgs e)
		{
			// A new InsertCells is created on every click with the list box and m_list, and
			// DoInsert performs the write.
			InsertCells inserter = new InsertCells(true, false, true, m_labelList, m_list, "");
			inserter.DoInsert();
		}
	}
}

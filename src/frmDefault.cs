using System;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	/// <summary>
	/// Base dialog that is fixed-size, centered, topmost and kept off the taskbar. database stays
	/// null until SetDatabase is called.
	/// </summary>
	public class frmDefault : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		protected OleDbConnection database;

		public frmDefault()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Call this before the form loads, because subclasses read database in their Load
		/// handlers.
		/// </summary>
		public void SetDatabase(string db)
		{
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDefault";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmDefault";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmDefault_Load);

		}
		#endregion

		private void frmDefault_Load(object sender, System.EventArgs e)
		{
		}
	}
}

/*
 * A Windows Forms dialog that lets the user pick motor control center parameters from eleven
 * drop-downs and then writes a text label, a worksheet formula, or both into the active Excel
 * cell. On load, each combo box is filled from a constant list or a database query and preselected
 * from the static mStrings array. When a button is pressed, doInsertCells copies the current
 * selections back into mStrings before writing, so the choices carry over to the next instance of
 * the form. Screen updating is switched off while cells are written and is restored in a finally
 * block.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

//Added for Office XP, Project Extensibility
using Extensibility;
//Excel Namespace
using Excel = Microsoft.Office.Interop.Excel;

namespace brarotro
{
	/// <summary>
	/// Summary description for frmMotorControlCenterCount.
	/// </summary>
	public class frmMotorControlCenterCount : System.Windows.Forms.Form
	{
		private System.Data.OleDb.OleDbConnection		database;
		private System.Windows.Forms.ComboBox			comboLayerSystem;
		private System.Windows.Forms.Label				label9;
		private System.Windows.Forms.ComboBox			comboAIC;
		private System.Windows.Forms.Label				label10;
		private System.Windows.Forms.ComboBox			comboIGBus;
		private System.Windows.Forms.Label				label5;
		private System.Windows.Forms.ComboBox			comboLugs;
		private System.Windows.Forms.Label				label6;
		private System.Windows.Forms.ComboBox			comboPoles;
		private System.Windows.Forms.Label				label7;
		private System.Windows.Forms.ComboBox			comboNeutral;
		private System.Windows.Forms.Label				label8;
		private System.Windows.Forms.ComboBox			comboMounting;
		private System.Windows.Forms.Label				label3;
		private System.Windows.Forms.ComboBox			comboMainBreaker;
		private System.Windows.Forms.Label				label4;
		private System.Windows.Forms.Label				label1;
		private System.Windows.Forms.ComboBox			comboVolts;
		private System.Windows.Forms.Label				label12;
		private System.Windows.Forms.ComboBox			comboHorizontalBusAmps;
		private System.Windows.Forms.ComboBox			comboVerticalBusAmps;
		private System.Windows.Forms.Label				label2;
		private System.Windows.Forms.Button				btnInsertBoth;
		private System.Windows.Forms.Button				btnInsertQuantity;
		private System.Windows.Forms.Button				btnInsertLabel;

		/// <summary>
		/// Shared by all instances of the form. Index order (0 volts, 1 horizontal bus, 2 vertical
		/// bus, 3 main breaker, 4 mounting, 5 neutral, 6 starters, 7 lugs, 8 IG bus, 9 AIC, 10
		/// layer system) must stay the same in Load, doInsertCells and the formula arguments.
		/// Entries are null until the first insert.
		/// </summary>
		private static string[] mStrings = new String[11]; //Common Parameters on all Strings

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMotorControlCenterCount( string db )
		{
			InitializeComponent();
			// The connection is fetched once per form and is handed to the UIUtil instance in Load
			// for the database-driven lists.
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
			this.comboLayerSystem = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboAIC = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboIGBus = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboLugs = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboPoles = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.comboNeutral = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboMounting = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboMainBreaker = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboHorizontalBusAmps = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboVolts = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.comboVerticalBusAmps = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnInsertBoth = new System.Windows.Forms.Button();
			this.btnInsertQuantity = new System.Windows.Forms.Button();
			this.btnInsertLabel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboLayerSystem
			// 
			this.comboLayerSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLayerSystem.Location = new System.Drawing.Point(124, 289);
			this.comboLayerSystem.Name = "comboLayerSystem";
			this.comboLayerSystem.Size = new System.Drawing.Size(203, 21);
			this.comboLayerSystem.TabIndex = 67;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(9, 291);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(108, 16);
			this.label9.TabIndex = 56;
			this.label9.Text = "Layer System:";
			// 
			// comboAIC
			// 
			this.comboAIC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAIC.Location = new System.Drawing.Point(124, 261);
			this.comboAIC.Name = "comboAIC";
			this.comboAIC.Size = new System.Drawing.Size(203, 21);
			this.comboAIC.TabIndex = 66;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(9, 263);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(108, 16);
			this.label10.TabIndex = 54;
			this.label10.Text = "AIC:";
			// 
			// comboIGBus
			// 
			this.comboIGBus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboIGBus.Location = new System.Drawing.Point(124, 233);
			this.comboIGBus.Name = "comboIGBus";
			this.comboIGBus.Size = new System.Drawing.Size(203, 21);
			this.comboIGBus.TabIndex = 65;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(9, 235);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 16);
			this.label5.TabIndex = 52;
			this.label5.Text = "Panel IG Bus:";
			// 
			// comboLugs
			// 
			this.comboLugs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLugs.Location = new System.Drawing.Point(124, 205);
			this.comboLugs.Name = "comboLugs";
			this.comboLugs.Size = new System.Drawing.Size(203, 21);
			this.comboLugs.TabIndex = 64;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(9, 207);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(108, 16);
			this.label6.TabIndex = 50;
			this.label6.Text = "Lugs:";
			// 
			// comboPoles
			// 
			this.comboPoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPoles.Location = new System.Drawing.Point(124, 177);
			this.comboPoles.Name = "comboPoles";
			this.comboPoles.Size = new System.Drawing.Size(203, 21);
			this.comboPoles.TabIndex = 63;
			this.comboPoles.SelectedIndexChanged += new System.EventHandler(this.comboPoles_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(9, 179);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(108, 16);
			this.label7.TabIndex = 48;
			this.label7.Text = "Number of Starters:";
			// 
			// comboNeutral
			// 
			this.comboNeutral.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboNeutral.Location = new System.Drawing.Point(124, 149);
			this.comboNeutral.Name = "comboNeutral";
			this.comboNeutral.Size = new System.Drawing.Size(203, 21);
			this.comboNeutral.TabIndex = 62;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(9, 151);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(108, 16);
			this.label8.TabIndex = 46;
			this.label8.Text = "Panel Neutral:";
			// 
			// comboMounting
			// 
			this.comboMounting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMounting.Location = new System.Drawing.Point(124, 121);
			this.comboMounting.Name = "comboMounting";
			this.comboMounting.Size = new System.Drawing.Size(203, 21);
			this.comboMounting.TabIndex = 61;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(9, 123);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(108, 16);
			this.label3.TabIndex = 44;
			this.label3.Text = "Mounting:";
			// 
			// comboMainBreaker
			// 
			this.comboMainBreaker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMainBreaker.Location = new System.Drawing.Point(124, 93);
			this.comboMainBreaker.Name = "comboMainBreaker";
			this.comboMainBreaker.Size = new System.Drawing.Size(203, 21);
			this.comboMainBreaker.TabIndex = 60;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(9, 95);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(108, 16);
			this.label4.TabIndex = 42;
			this.label4.Text = "Main Breaker Amps:";
			// 
			// comboHorizontalBusAmps
			// 
			this.comboHorizontalBusAmps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboHorizontalBusAmps.Location = new System.Drawing.Point(124, 37);
			this.comboHorizontalBusAmps.Name = "comboHorizontalBusAmps";
			this.comboHorizontalBusAmps.Size = new System.Drawing.Size(203, 21);
			this.comboHorizontalBusAmps.TabIndex = 41;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(115, 16);
			this.label1.TabIndex = 40;
			this.label1.Text = "Horizontal Bus Amps:";
			// 
			// comboVolts
			// 
			this.comboVolts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVolts.Location = new System.Drawing.Point(124, 9);
			this.comboVolts.Name = "comboVolts";
			this.comboVolts.Size = new System.Drawing.Size(203, 21);
			this.comboVolts.TabIndex = 39;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(9, 11);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(108, 16);
			this.label12.TabIndex = 38;
			this.label12.Text = "Volts:";
			// 
			// comboVerticalBusAmps
			// 
			this.comboVerticalBusAmps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVerticalBusAmps.Location = new System.Drawing.Point(124, 65);
			this.comboVerticalBusAmps.Name = "comboVerticalBusAmps";
			this.comboVerticalBusAmps.Size = new System.Drawing.Size(203, 21);
			this.comboVerticalBusAmps.TabIndex = 59;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 67);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 16);
			this.label2.TabIndex = 58;
			this.label2.Text = "Vertical Bus Amps:";
			// 
			// btnInsertBoth
			// 
			this.btnInsertBoth.Location = new System.Drawing.Point(225, 317);
			this.btnInsertBoth.Name = "btnInsertBoth";
			this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
			this.btnInsertBoth.TabIndex = 70;
			this.btnInsertBoth.Text = "Insert Both";
			this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
			// 
			// btnInsertQuantity
			// 
			this.btnInsertQuantity.Location = new System.Drawing.Point(118, 317);
			this.btnInsertQuantity.Name = "btnInsertQuantity";
			this.btnInsertQuantity.Size = new System.Drawing.Size(100, 24);
			this.btnInsertQuantity.TabIndex = 69;
			this.btnInsertQuantity.Text = "Insert Quantity";
			this.btnInsertQuantity.Click += new System.EventHandler(this.btnInsertQuantity_Click);
			// 
			// btnInsertLabel
			// 
			this.btnInsertLabel.Location = new System.Drawing.Point(11, 317);
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
			this.btnInsertLabel.TabIndex = 68;
			this.btnInsertLabel.Text = "Insert Label";
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			// 
			// frmMotorControlCenterCount
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 349);
			this.Controls.Add(this.btnInsertBoth);
			this.Controls.Add(this.btnInsertQuantity);
			this.Controls.Add(this.btnInsertLabel);
			this.Controls.Add(this.comboVerticalBusAmps);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboLayerSystem);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.comboAIC);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboIGBus);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboLugs);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboPoles);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboNeutral);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.comboMounting);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboMainBreaker);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboHorizontalBusAmps);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboVolts);
			this.Controls.Add(this.label12);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMotorControlCenterCount";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Insert Motor Control Center Quantity";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmMotorControlCenterCount_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmMotorControlCenterCount_Load(object sender, System.EventArgs e)
		{
			// The util instance serves the lists that depend on the database connection. The
			// static LoadComboBox calls fill from constant lists instead. The last argument of
			// each call is the selection stored in mStrings.
			UIUtil util = new UIUtil(database);

			UIUtil.LoadComboBox(DMConstants.VoltsList,	 comboVolts,				mStrings[ 0]);
			UIUtil.LoadComboBox(DMConstants.BusList,	 comboHorizontalBusAmps,	mStrings[ 1]);
			UIUtil.LoadComboBox(DMConstants.BusList,	 comboVerticalBusAmps,		mStrings[ 2]);
			util.LoadMainBreakerList(comboMainBreaker, mStrings[ 3]);
			UIUtil.LoadComboBox(DMConstants.MountingList, comboMounting,			mStrings[ 4]);
			UIUtil.LoadComboBox(DMConstants.NeutralList,  comboNeutral,				mStrings[ 5]);
			// Starter-count choices are the distinct iTaps values of MCC panels in tblPanel, so
			// the list reflects whatever panels the database holds.
			util.LoadComboBox("select distinct iTaps from tblPanel where iPanelType = " + (int)PanelType.MCC, true, comboPoles, mStrings[ 6]);
			UIUtil.LoadComboBox(DMConstants.LugsList,	 comboLugs,					mStrings[ 7]);
			UIUtil.LoadComboBox(DMConstants.YesNoList,	 comboIGBus,				mStrings[ 8]);
			util.LoadAIC(comboAIC, PanelType.MCC,										mStrings[ 9]);
			util.LoadLayerSystem(comboLayerSystem,										mStrings[10]);
		}

		private void doInsertCells(bool bInsertLabel, bool bInsertQuantity)
		{
			// Selections are saved first, so the formula below and the next opening of the form
			// both use these values.
			mStrings[ 0]=UIUtil.GetComboWithAllValue(comboVolts);
			mStrings[ 1]=UIUtil.GetComboWithAllValue(comboHorizontalBusAmps);
			mStrings[ 2]=UIUtil.GetComboWithAllValue(comboVerticalBusAmps);
			mStrings[ 3]=UIUtil.GetComboWithAllValue(comboMainBreaker);
			mStrings[ 4]=UIUtil.GetComboWithAllValue(comboMounting);
			mStrings[ 5]=UIUtil.GetComboWithAllValue(comboNeutral);
			mStrings[ 6]=UIUtil.GetComboWithAllValue(comboPoles);
			mStrings[ 7]=UIUtil.GetComboWithAllValue(comboLugs);
			mStrings[ 8]=UIUtil.GetComboWithAllValue(comboIGBus);
			mStrings[ 9]=UIUtil.GetComboWithAllValue(comboAIC);
			mStrings[10]=UIUtil.GetComboWithAllValue(comboLayerSystem );
			
			// The target cell is captured once. With Insert Both, it is advanced one column after
			// the label is written.
			Excel.Range activeCell=Connect.excelApp.ActiveCell;
			Connect.excelApp.ScreenUpdating=false;
			try
			{
				if(bInsertLabel)
				{
					// An undo point is saved before the cell is overwritten. The quantity branch
					// passes activeCell explicitly because it may no longer be the active cell.
					ExcelFunction.SaveActiveCell("Undo Insert MCC Label");
					activeCell.Value=UIUtil.GetPanelLabel( "Motor Control Centers", null,				comboVolts,
															null,			null,						null,
															comboVerticalBusAmps, comboHorizontalBusAmps, null,
															comboMainBreaker,						comboMounting,
															comboNeutral,	null,						null,	
															comboPoles,		comboLugs,					comboIGBus,	
															null,			null,						null,	
															null,			null,						comboAIC,
															comboLayerSystem );
					// Offset(0, 1) moves one column right. For example, Insert Both with B2 active
					// puts the label in B2 and the formula in C2.
					activeCell = activeCell.get_Offset(0, 1);
				}

				if(bInsertQuantity)
				{
					ExcelFunction.SaveActiveCell("Undo Insert MCC Quantity", activeCell);
					// The formula's first argument references the database cell on the DM
					// worksheet, followed by the eleven mStrings values in index order, each
					// passed through ToExcelString.
					activeCell.Value=	"=MotorControlCenterCount1('"	+ DBStorage.DMWorksheet +	"'!"	+ DBStorage.DatabaseCell + 	", " +
										UIUtil.ToExcelString(mStrings[ 0]) + ", " +
										UIUtil.ToExcelString(mStrings[ 1]) + ", " +
										UIUtil.ToExcelString(mStrings[ 2]) + ", " +
										UIUtil.ToExcelString(mStrings[ 3]) + ", " +
										UIUtil.ToExcelString(mStrings[ 4]) + ", " +
										UIUtil.ToExcelString(mStrings[ 5]) + ", " +
										UIUtil.ToExcelString(mStrings[ 6]) + ", " +
										UIUtil.ToExcelString(mStrings[ 7]) + ", " +
										UIUtil.ToExcelString(mStrings[ 8]) + ", " +
										UIUtil.ToExcelString(mStrings[ 9]) + ", " +
										UIUtil.ToExcelString(mStrings[10]) + ")";
				}	
			}
			finally
			{
				// Restored in finally so that Excel is not left with screen updating off if a cell
				// write throws.
				Connect.excelApp.ScreenUpdating=true;
			}
		}

		/// <summary>
		/// The three buttons differ only in which of the two writes doInsertCells performs.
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

		private void comboPoles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}

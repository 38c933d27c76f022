/*
 * Dialog that collects a one-line device type, a device of that type, load types, a connected or
 * calculated value and an overwrite or insert mode, then hands them to InsertCells to write label
 * cells, quantity cells or both. Load fills the controls from the database and from static fields.
 * Changing the device type reloads the device combo and enables or disables the rest of the form.
 * Each insert button goes through DoInsert, which saves the choices back to those statics and to
 * DMConstants.m_bOverwrite, so the next opening of the dialog starts from them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Excel= Microsoft.Office.Interop.Excel;

namespace brarotro
{
	public class frmPanelLoad : System.Windows.Forms.Form
    {
        #region VARIABLES
        /// <summary>
        /// These are static, so they are shared by every instance and outlive a closed dialog.
        /// DoInsert writes them and PanelLoad_Load reads them back. mLoadTypes is handed to UIUtil
        /// and InsertCells rather than filled here.
        /// </summary>
        static string mDeviceType     = "";
        static string mDevice         = "";
        static ArrayList mLoadTypes   = new ArrayList();
        static bool   mConnectedLoad  = true;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboDevice;
        private System.Windows.Forms.RadioButton calculatedLoad;
        private System.Windows.Forms.RadioButton connectedLoad;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboDeviceType;
        private System.Windows.Forms.ListBox listLoadType;
        private OleDbConnection database;
        private System.Windows.Forms.RadioButton insert;
        private System.Windows.Forms.RadioButton overwrite;
        private System.Windows.Forms.Button btnInsertBoth;
        private System.Windows.Forms.Button btnInsertLoad;
        private System.Windows.Forms.Button btnInsertLabel;
        private System.Windows.Forms.GroupBox m_groupValue;
        private System.Windows.Forms.GroupBox m_groupNewCells;
        private System.ComponentModel.Container components = null;
	    #endregion
        public frmPanelLoad(string db)
		{
      		InitializeComponent();
#region WORKAROUND
            // Workaround for updating groupbox child controls in VSIP 
            // screen location.
            this.Controls.Remove(connectedLoad);
            this.Controls.Remove(calculatedLoad);
            // Once re-parented, these offsets are relative to the group box. The second button
            // sits 24 pixels below the first, equal to their height.
            connectedLoad.Location = new Point(10,18);
            calculatedLoad.Location = new Point(10,42);
            m_groupValue.Controls.Add(connectedLoad);
            m_groupValue.Controls.Add(calculatedLoad);

            this.Controls.Remove(overwrite);
            this.Controls.Remove(insert);
            overwrite.Location = new Point(10,18);
            insert.Location = new Point(10,42);
            m_groupNewCells.Controls.Add(overwrite);
            m_groupNewCells.Controls.Add(insert);
#endregion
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
            this.label1 = new System.Windows.Forms.Label();
            this.comboDevice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.calculatedLoad = new System.Windows.Forms.RadioButton();
            this.connectedLoad = new System.Windows.Forms.RadioButton();
            this.comboDeviceType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.listLoadType = new System.Windows.Forms.ListBox();
            this.insert = new System.Windows.Forms.RadioButton();
            this.overwrite = new System.Windows.Forms.RadioButton();
            this.btnInsertBoth = new System.Windows.Forms.Button();
            this.btnInsertLoad = new System.Windows.Forms.Button();
            this.btnInsertLabel = new System.Windows.Forms.Button();
            this.m_groupValue = new System.Windows.Forms.GroupBox();
            this.m_groupNewCells = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 16);
            this.label1.TabIndex = 24;
            this.label1.Text = "Load Type";
            // 
            // comboDevice
            // 
            this.comboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDevice.Location = new System.Drawing.Point(127, 35);
            this.comboDevice.Name = "comboDevice";
            this.comboDevice.Size = new System.Drawing.Size(187, 21);
            this.comboDevice.TabIndex = 31;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 16);
            this.label2.TabIndex = 22;
            this.label2.Text = "One Line Device:";
            // 
            // calculatedLoad
            // 
            this.calculatedLoad.Location = new System.Drawing.Point(202, 295);
            this.calculatedLoad.Name = "calculatedLoad";
            this.calculatedLoad.Size = new System.Drawing.Size(106, 24);
            this.calculatedLoad.TabIndex = 34;
            this.calculatedLoad.Text = "Calculated Load";
            // 
            // connectedLoad
            // 
            this.connectedLoad.Location = new System.Drawing.Point(202, 271);
            this.connectedLoad.Name = "connectedLoad";
            this.connectedLoad.Size = new System.Drawing.Size(107, 24);
            this.connectedLoad.TabIndex = 33;
            this.connectedLoad.Text = "Connected Load";
            // 
            // comboDeviceType
            // 
            this.comboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDeviceType.Location = new System.Drawing.Point(127, 7);
            this.comboDeviceType.MaxDropDownItems = 20;
            this.comboDeviceType.Name = "comboDeviceType";
            this.comboDeviceType.Size = new System.Drawing.Size(187, 21);
            this.comboDeviceType.TabIndex = 30;
            this.comboDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboDeviceType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 16);
            this.label3.TabIndex = 29;
            this.label3.Text = "One Line Device Type:";
            // 
            // listLoadType
            // 
            this.listLoadType.Items.AddRange(new object[] {
                                                              "<All>",
                                                              "Lighting",
                                                              "Largest Motor",
                                                              "Motor",
                                                              "Receptacle",
                                                              "Continuous",
                                                              "Heating",
                                                              "Noncontinuous",
                                                              "Kitchen",
                                                              "Diverse",
                                                              "Load Type 1",
                                                              "Load Type 2"});
            this.listLoadType.Location = new System.Drawing.Point(11, 83);
            this.listLoadType.Name = "listLoadType";
            this.listLoadType.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listLoadType.Size = new System.Drawing.Size(305, 160);
            this.listLoadType.TabIndex = 32;
            // 
            // insert
            // 
            this.insert.Checked = true;
            this.insert.Location = new System.Drawing.Point(22, 295);
            this.insert.Name = "insert";
            this.insert.Size = new System.Drawing.Size(136, 24);
            this.insert.TabIndex = 37;
            this.insert.TabStop = true;
            this.insert.Text = "Insert New Rows";
            // 
            // overwrite
            // 
            this.overwrite.Location = new System.Drawing.Point(22, 271);
            this.overwrite.Name = "overwrite";
            this.overwrite.Size = new System.Drawing.Size(144, 24);
            this.overwrite.TabIndex = 36;
            this.overwrite.Text = "Overwrite Existing Cells";
            // 
            // btnInsertBoth
            // 
            this.btnInsertBoth.Location = new System.Drawing.Point(220, 336);
            this.btnInsertBoth.Name = "btnInsertBoth";
            this.btnInsertBoth.Size = new System.Drawing.Size(100, 24);
            this.btnInsertBoth.TabIndex = 43;
            this.btnInsertBoth.Text = "Insert Both";
            this.btnInsertBoth.Click += new System.EventHandler(this.btnInsertBoth_Click);
            // 
            // btnInsertLoad
            // 
            this.btnInsertLoad.Location = new System.Drawing.Point(113, 336);
            this.btnInsertLoad.Name = "btnInsertLoad";
            this.btnInsertLoad.Size = new System.Drawing.Size(100, 24);
            this.btnInsertLoad.TabIndex = 42;
            this.btnInsertLoad.Text = "Insert Load";
            this.btnInsertLoad.Click += new System.EventHandler(this.btnInsertLoad_Click);
            // 
            // btnInsertLabel
            // 
            this.btnInsertLabel.Location = new System.Drawing.Point(6, 336);
            this.btnInsertLabel.Name = "btnInsertLabel";
            this.btnInsertLabel.Size = new System.Drawing.Size(100, 24);
            this.btnInsertLabel.TabIndex = 41;
            this.btnInsertLabel.Text = "Insert Label";
            this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
            // 
            // m_groupValue
            // 
            this.m_groupValue.Location = new System.Drawing.Point(191, 255);
            this.m_groupValue.Name = "m_groupValue";
            this.m_groupValue.Size = new System.Drawing.Size(125, 72);
            this.m_groupValue.TabIndex = 28;
            this.m_groupValue.TabStop = false;
            this.m_groupValue.Text = "Value";
            // 
            // m_groupNewCells
            // 
            this.m_groupNewCells.Location = new System.Drawing.Point(11, 255);
            this.m_groupNewCells.Name = "m_groupNewCells";
            this.m_groupNewCells.Size = new System.Drawing.Size(175, 72);
            this.m_groupNewCells.TabIndex = 38;
            this.m_groupNewCells.TabStop = false;
            this.m_groupNewCells.Text = "New Cells";
            // 
            // frmPanelLoad
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(326, 369);
            this.Controls.Add(this.btnInsertBoth);
            this.Controls.Add(this.btnInsertLoad);
            this.Controls.Add(this.btnInsertLabel);
            this.Controls.Add(this.insert);
            this.Controls.Add(this.overwrite);
            this.Controls.Add(this.m_groupNewCells);
            this.Controls.Add(this.listLoadType);
            this.Controls.Add(this.comboDeviceType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.calculatedLoad);
            this.Controls.Add(this.connectedLoad);
            this.Controls.Add(this.m_groupValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboDevice);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPanelLoad";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Insert One Line Device Load";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PanelLoad_Load);
            this.ResumeLayout(false);

        }
        #region UTILITY_METHODS

        /// <summary>
        /// The device type combo is filled first because comboDevice_load reads its selected item
        /// to build the device query.
        /// </summary>
        void PanelLoad_Load(object sender, System.EventArgs e)
        {
            UIUtil.LoadComboBox(DMConstants.OneLineNames, comboDeviceType, 
                                 mDeviceType);
            UIUtil ui = new UIUtil(database);

            UIUtil.LoadListBox(ui.GetPanelLoadList(), listLoadType, mLoadTypes);

            if (mConnectedLoad)
                connectedLoad.Checked = true;
            else
                calculatedLoad.Checked = true;

            if (DMConstants.m_bOverwrite)
                overwrite.Checked = true;
            else
                insert.Checked = true;

            // This runs last with the remembered device as the default. If filling the type combo
            // already fired the type-change handler, that pass used an empty default and this one
            // replaces it.
            comboDevice_load(mDevice);
        }

        /// <summary>
        /// Fills the device combo with tblPanel descriptions whose iPanelType equals the number
        /// that DMConstants.ConvertPanelString returns for the selected type text, sorted by
        /// description, and passes defaultValue as the preselection.
        /// </summary>
        void comboDevice_load(string defaultValue)
        {
            int panelType = 
                    (int) DMConstants.ConvertPanelString(comboDeviceType.SelectedItem.ToString());
            UIUtil ui = new UIUtil(database);
            string query = "select sDescription from tblPanel where " +
                           "iPanelType = " + panelType + 
                           " order by sDescription";
            ui.LoadComboBox(query, false, comboDevice, defaultValue);
            // When the chosen type has no devices, everything but the type combo is disabled,
            // including all three insert buttons. That keeps DoInsert from being reached with an
            // empty device combo.
            bool bEnable = (comboDevice.Items.Count != 0);

            comboDevice.Enabled = bEnable;
            listLoadType.Enabled = bEnable;
            btnInsertLoad.Enabled = bEnable;
            m_groupValue.Enabled = bEnable;
            m_groupNewCells.Enabled = bEnable;
            btnInsertBoth.Enabled = bEnable;
            btnInsertLabel.Enabled = bEnable;
        }

        /// <summary>
        /// Passes an empty default rather than mDevice, so the remembered device is offered only on
        /// Load.
        /// </summary>
        private void comboDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            comboDevice_load("");
        }

        #endregion

        #region BUTTON_HANDLERS
        /// <summary>
        /// The current selections are stored in the statics before InsertCells runs, so they are
        /// kept even if the insert fails.
        /// </summary>
        void DoInsert(bool bInsertLabel, bool bInsertQuantity)
        {
            mDeviceType = comboDeviceType.SelectedItem.ToString();
            mDevice = comboDevice.SelectedItem.ToString();
            
            mConnectedLoad = connectedLoad.Checked;

            // The overwrite flag lives in DMConstants, so a choice made here also sets the
            // starting mode of frmRecCount.
            DMConstants.m_bOverwrite = overwrite.Checked;
            if (DMConstants.m_bOverwrite)
                overwrite.Checked = true;
            else
                insert.Checked = true;

            string sloadType;
            if (mConnectedLoad)
                sloadType = "Connected";
            else
                sloadType = "Calculated";

		    // Pre-variables are added in the order device, then Connected or Calculated. The load
		    // type list and mLoadTypes are passed along with them.
		    InsertCells inserter = new InsertCells(bInsertLabel, bInsertQuantity, 
                DMConstants.m_bOverwrite, listLoadType, mLoadTypes, "PanelLoad1");
            inserter.AddPreVariable(mDevice);
            inserter.AddPreVariable(sloadType);
            inserter.sAllValue = "KVA";
            inserter.DoInsert();
        }

        /// <summary>
        /// Label only. Insert Load passes quantity only and Insert Both passes both flags.
        /// </summary>
        private void btnInsertLabel_Click(object sender, System.EventArgs e)
        {
            DoInsert(true, false);
        }

        private void btnInsertLoad_Click(object sender, System.EventArgs e)
        {
            DoInsert(false, true);
        }

        private void btnInsertBoth_Click(object sender, System.EventArgs e)
        {
            DoInsert(true, true);
        }
        #endregion
}
}

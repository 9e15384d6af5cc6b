namespace FtpTest
{
    partial class frmFtpUpgrade
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFtpUpgrade));
            this.btnUpdateFiles = new System.Windows.Forms.Button();
            this.pbUpgrading = new System.Windows.Forms.ProgressBar();
            this.richTxtTerminal = new System.Windows.Forms.RichTextBox();
            this.lbDevices = new System.Windows.Forms.ListBox();
            this.NetInterfaceComboBox = new System.Windows.Forms.ComboBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnChangeIP = new System.Windows.Forms.Button();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.btnUpdateNet = new System.Windows.Forms.Button();
            this.ipAddressControl1 = new IPAddressControlLib.IPAddressControl();
            this.btnTest = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbIPMCOM = new System.Windows.Forms.PictureBox();
            this.pbIPMBASE = new System.Windows.Forms.PictureBox();
            this.lblBridevikComSn = new System.Windows.Forms.Label();
            this.lblBridevikBaseSn = new System.Windows.Forms.Label();
            this.pbVerifing = new System.Windows.Forms.ProgressBar();
            this.lblUpgrading = new System.Windows.Forms.Label();
            this.lblVerifying = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changingIPAddressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forceUpgradingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openApplicationLoccationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.MACAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Device = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Protocol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Portal_Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIPMCOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIPMBASE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUpdateFiles
            // 
            this.btnUpdateFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnUpdateFiles.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateFiles.Image")));
            this.btnUpdateFiles.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUpdateFiles.Location = new System.Drawing.Point(102, 18);
            this.btnUpdateFiles.Name = "btnUpdateFiles";
            this.btnUpdateFiles.Size = new System.Drawing.Size(75, 88);
            this.btnUpdateFiles.TabIndex = 0;
            this.btnUpdateFiles.Text = "Upgrade";
            this.btnUpdateFiles.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnUpdateFiles, "Update the Service Portal");
            this.btnUpdateFiles.UseVisualStyleBackColor = true;
            this.btnUpdateFiles.Visible = false;
            this.btnUpdateFiles.Click += new System.EventHandler(this.button1_Click);
            // 
            // pbUpgrading
            // 
            this.pbUpgrading.Location = new System.Drawing.Point(102, 202);
            this.pbUpgrading.Name = "pbUpgrading";
            this.pbUpgrading.Size = new System.Drawing.Size(535, 10);
            this.pbUpgrading.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbUpgrading.TabIndex = 2;
            this.pbUpgrading.Visible = false;
            // 
            // richTxtTerminal
            // 
            this.richTxtTerminal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.richTxtTerminal.Location = new System.Drawing.Point(10, 464);
            this.richTxtTerminal.Name = "richTxtTerminal";
            this.richTxtTerminal.Size = new System.Drawing.Size(625, 119);
            this.richTxtTerminal.TabIndex = 3;
            this.richTxtTerminal.Text = "";
            this.richTxtTerminal.Visible = false;
            // 
            // lbDevices
            // 
            this.lbDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lbDevices.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbDevices.FormattingEnabled = true;
            this.lbDevices.Location = new System.Drawing.Point(12, 386);
            this.lbDevices.Name = "lbDevices";
            this.lbDevices.Size = new System.Drawing.Size(625, 30);
            this.lbDevices.TabIndex = 9;
            this.lbDevices.Visible = false;
            this.lbDevices.SelectedIndexChanged += new System.EventHandler(this.lbDevices_SelectedIndexChanged);
            // 
            // NetInterfaceComboBox
            // 
            this.NetInterfaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NetInterfaceComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.NetInterfaceComboBox.FormattingEnabled = true;
            this.NetInterfaceComboBox.Location = new System.Drawing.Point(102, 146);
            this.NetInterfaceComboBox.Name = "NetInterfaceComboBox";
            this.NetInterfaceComboBox.Size = new System.Drawing.Size(535, 28);
            this.NetInterfaceComboBox.TabIndex = 16;
            this.NetInterfaceComboBox.SelectedIndexChanged += new System.EventHandler(this.NetInterfaceComboBox_SelectedIndexChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.Enabled = false;
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSearch.Location = new System.Drawing.Point(12, 19);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(76, 88);
            this.btnSearch.TabIndex = 17;
            this.btnSearch.Text = "Search";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnSearch, "Search Devices");
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnChangeIP
            // 
            this.btnChangeIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnChangeIP.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeIP.Image")));
            this.btnChangeIP.Location = new System.Drawing.Point(214, 19);
            this.btnChangeIP.Name = "btnChangeIP";
            this.btnChangeIP.Size = new System.Drawing.Size(72, 44);
            this.btnChangeIP.TabIndex = 18;
            this.toolTip1.SetToolTip(this.btnChangeIP, "Change IP Address of the selected device");
            this.btnChangeIP.UseVisualStyleBackColor = true;
            this.btnChangeIP.Visible = false;
            this.btnChangeIP.Click += new System.EventHandler(this.btnChangeIP_Click);
            // 
            // btnBrowser
            // 
            this.btnBrowser.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowser.Image")));
            this.btnBrowser.Location = new System.Drawing.Point(213, 61);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(73, 48);
            this.btnBrowser.TabIndex = 24;
            this.toolTip1.SetToolTip(this.btnBrowser, "Open Service Portal for selected device in browser");
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Visible = false;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // btnUpdateNet
            // 
            this.btnUpdateNet.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateNet.Image")));
            this.btnUpdateNet.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnUpdateNet.Location = new System.Drawing.Point(12, 130);
            this.btnUpdateNet.Name = "btnUpdateNet";
            this.btnUpdateNet.Size = new System.Drawing.Size(76, 62);
            this.btnUpdateNet.TabIndex = 23;
            this.btnUpdateNet.Text = "Refresh";
            this.btnUpdateNet.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnUpdateNet, "Refresh the Network Interfaces");
            this.btnUpdateNet.UseVisualStyleBackColor = true;
            this.btnUpdateNet.Click += new System.EventHandler(this.btnUpdateNet_Click);
            // 
            // ipAddressControl1
            // 
            this.ipAddressControl1.AllowInternalTab = false;
            this.ipAddressControl1.AutoHeight = true;
            this.ipAddressControl1.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressControl1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.ipAddressControl1.Location = new System.Drawing.Point(292, 31);
            this.ipAddressControl1.MinimumSize = new System.Drawing.Size(99, 22);
            this.ipAddressControl1.Name = "ipAddressControl1";
            this.ipAddressControl1.ReadOnly = false;
            this.ipAddressControl1.Size = new System.Drawing.Size(115, 22);
            this.ipAddressControl1.TabIndex = 31;
            this.ipAddressControl1.Text = "...";
            this.toolTip1.SetToolTip(this.ipAddressControl1, "IP Address");
            this.ipAddressControl1.Visible = false;
            this.ipAddressControl1.TextChanged += new System.EventHandler(this.ipAddressControl1_TextChanged);
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnTest.Location = new System.Drawing.Point(782, 37);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(54, 25);
            this.btnTest.TabIndex = 20;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 432);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(647, 22);
            this.statusStrip1.TabIndex = 22;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // pbIPMCOM
            // 
            this.pbIPMCOM.Image = ((System.Drawing.Image)(resources.GetObject("pbIPMCOM.Image")));
            this.pbIPMCOM.Location = new System.Drawing.Point(428, 18);
            this.pbIPMCOM.Name = "pbIPMCOM";
            this.pbIPMCOM.Size = new System.Drawing.Size(82, 62);
            this.pbIPMCOM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIPMCOM.TabIndex = 25;
            this.pbIPMCOM.TabStop = false;
            this.pbIPMCOM.Visible = false;
            // 
            // pbIPMBASE
            // 
            this.pbIPMBASE.Image = ((System.Drawing.Image)(resources.GetObject("pbIPMBASE.Image")));
            this.pbIPMBASE.Location = new System.Drawing.Point(538, 17);
            this.pbIPMBASE.Name = "pbIPMBASE";
            this.pbIPMBASE.Size = new System.Drawing.Size(82, 62);
            this.pbIPMBASE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIPMBASE.TabIndex = 26;
            this.pbIPMBASE.TabStop = false;
            this.pbIPMBASE.Visible = false;
            // 
            // lblBridevikComSn
            // 
            this.lblBridevikComSn.AutoSize = true;
            this.lblBridevikComSn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblBridevikComSn.Location = new System.Drawing.Point(429, 91);
            this.lblBridevikComSn.Name = "lblBridevikComSn";
            this.lblBridevikComSn.Size = new System.Drawing.Size(81, 16);
            this.lblBridevikComSn.TabIndex = 27;
            this.lblBridevikComSn.Text = "BridevikComSn";
            this.lblBridevikComSn.Visible = false;
            // 
            // lblBridevikBaseSn
            // 
            this.lblBridevikBaseSn.AutoSize = true;
            this.lblBridevikBaseSn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblBridevikBaseSn.Location = new System.Drawing.Point(534, 91);
            this.lblBridevikBaseSn.Name = "lblBridevikBaseSn";
            this.lblBridevikBaseSn.Size = new System.Drawing.Size(86, 16);
            this.lblBridevikBaseSn.TabIndex = 28;
            this.lblBridevikBaseSn.Text = "BridevikBaseSn";
            this.lblBridevikBaseSn.Visible = false;
            // 
            // pbVerifing
            // 
            this.pbVerifing.Location = new System.Drawing.Point(102, 227);
            this.pbVerifing.Name = "pbVerifing";
            this.pbVerifing.Size = new System.Drawing.Size(535, 10);
            this.pbVerifing.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbVerifing.TabIndex = 2;
            this.pbVerifing.Visible = false;
            // 
            // lblUpgrading
            // 
            this.lblUpgrading.AutoSize = true;
            this.lblUpgrading.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUpgrading.Location = new System.Drawing.Point(8, 195);
            this.lblUpgrading.Name = "lblUpgrading";
            this.lblUpgrading.Size = new System.Drawing.Size(92, 20);
            this.lblUpgrading.TabIndex = 29;
            this.lblUpgrading.Text = "Upgrading";
            this.lblUpgrading.Visible = false;
            this.lblUpgrading.Click += new System.EventHandler(this.Copy);
            // 
            // lblVerifying
            // 
            this.lblVerifying.AutoSize = true;
            this.lblVerifying.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblVerifying.Location = new System.Drawing.Point(8, 221);
            this.lblVerifying.Name = "lblVerifying";
            this.lblVerifying.Size = new System.Drawing.Size(71, 20);
            this.lblVerifying.TabIndex = 29;
            this.lblVerifying.Text = "Verifing";
            this.lblVerifying.Visible = false;
            this.lblVerifying.Click += new System.EventHandler(this.Copy);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MACAddress,
            this.IPAddress,
            this.Device,
            this.DeviceSN,
            this.Protocol,
            this.Portal_Version,
            this.DSN,
            this.DeviceType});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Location = new System.Drawing.Point(10, 260);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(627, 156);
            this.dataGridView1.TabIndex = 30;
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changingIPAddressToolStripMenuItem,
            this.forceUpgradingToolStripMenuItem,
            this.copyLogToolStripMenuItem,
            this.saveLogToolStripMenuItem,
            this.openApplicationLoccationToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(213, 136);
            // 
            // changingIPAddressToolStripMenuItem
            // 
            this.changingIPAddressToolStripMenuItem.Name = "changingIPAddressToolStripMenuItem";
            this.changingIPAddressToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.changingIPAddressToolStripMenuItem.Text = "Change IP Address";
            this.changingIPAddressToolStripMenuItem.Click += new System.EventHandler(this.changingIPAddressToolStripMenuItem_Click);
            // 
            // forceUpgradingToolStripMenuItem
            // 
            this.forceUpgradingToolStripMenuItem.Name = "forceUpgradingToolStripMenuItem";
            this.forceUpgradingToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.forceUpgradingToolStripMenuItem.Text = "&Force Upgrading";
            this.forceUpgradingToolStripMenuItem.Visible = false;
            this.forceUpgradingToolStripMenuItem.Click += new System.EventHandler(this.forceUpgradingToolStripMenuItem_Click);
            // 
            // copyLogToolStripMenuItem
            // 
            this.copyLogToolStripMenuItem.Name = "copyLogToolStripMenuItem";
            this.copyLogToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.copyLogToolStripMenuItem.Text = "Copy Log";
            this.copyLogToolStripMenuItem.Visible = false;
            this.copyLogToolStripMenuItem.Click += new System.EventHandler(this.copyLogToolStripMenuItem_Click);
            // 
            // saveLogToolStripMenuItem
            // 
            this.saveLogToolStripMenuItem.Name = "saveLogToolStripMenuItem";
            this.saveLogToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.saveLogToolStripMenuItem.Text = "&Save Log ...";
            this.saveLogToolStripMenuItem.Click += new System.EventHandler(this.saveLogToolStripMenuItem_Click);
            // 
            // openApplicationLoccationToolStripMenuItem
            // 
            this.openApplicationLoccationToolStripMenuItem.Name = "openApplicationLoccationToolStripMenuItem";
            this.openApplicationLoccationToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.openApplicationLoccationToolStripMenuItem.Text = "Open Config File Location";
            this.openApplicationLoccationToolStripMenuItem.Visible = false;
            this.openApplicationLoccationToolStripMenuItem.Click += new System.EventHandler(this.openApplicationLoccationToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel8.Location = new System.Drawing.Point(12, 114);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(625, 10);
            this.panel8.TabIndex = 76;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(10, 244);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(627, 10);
            this.panel1.TabIndex = 76;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Location = new System.Drawing.Point(193, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(10, 110);
            this.panel2.TabIndex = 77;
            this.panel2.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Location = new System.Drawing.Point(413, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(10, 110);
            this.panel3.TabIndex = 77;
            this.panel3.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(99, 129);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 78;
            this.label1.Text = "Network interface devices";
            // 
            // MACAddress
            // 
            this.MACAddress.Frozen = true;
            this.MACAddress.HeaderText = "MAC Address";
            this.MACAddress.Name = "MACAddress";
            this.MACAddress.ReadOnly = true;
            // 
            // IPAddress
            // 
            this.IPAddress.Frozen = true;
            this.IPAddress.HeaderText = "IP Address";
            this.IPAddress.Name = "IPAddress";
            this.IPAddress.ReadOnly = true;
            // 
            // Device
            // 
            this.Device.Frozen = true;
            this.Device.HeaderText = "Device";
            this.Device.Name = "Device";
            this.Device.ReadOnly = true;
            this.Device.Width = 60;
            // 
            // DeviceSN
            // 
            this.DeviceSN.Frozen = true;
            this.DeviceSN.HeaderText = "Device SN";
            this.DeviceSN.Name = "DeviceSN";
            this.DeviceSN.ReadOnly = true;
            this.DeviceSN.Width = 60;
            // 
            // Protocol
            // 
            this.Protocol.Frozen = true;
            this.Protocol.HeaderText = "Protocol";
            this.Protocol.Name = "Protocol";
            this.Protocol.ReadOnly = true;
            // 
            // Portal_Version
            // 
            this.Portal_Version.Frozen = true;
            this.Portal_Version.HeaderText = "Portal Version";
            this.Portal_Version.Name = "Portal_Version";
            this.Portal_Version.ReadOnly = true;
            this.Portal_Version.Width = 60;
            // 
            // DSN
            // 
            this.DSN.Frozen = true;
            this.DSN.HeaderText = "Device Name";
            this.DSN.Name = "DSN";
            this.DSN.ReadOnly = true;
            this.DSN.Width = 50;
            // 
            // DeviceType
            // 
            this.DeviceType.Frozen = true;
            this.DeviceType.HeaderText = "Device Type";
            this.DeviceType.Name = "DeviceType";
            this.DeviceType.ReadOnly = true;
            this.DeviceType.Width = 50;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(292, 59);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(115, 47);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 79;
            this.pictureBox1.TabStop = false;
            // 
            // frmFtpUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 454);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.ipAddressControl1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblVerifying);
            this.Controls.Add(this.lblUpgrading);
            this.Controls.Add(this.lblBridevikBaseSn);
            this.Controls.Add(this.lblBridevikComSn);
            this.Controls.Add(this.pbIPMBASE);
            this.Controls.Add(this.pbIPMCOM);
            this.Controls.Add(this.btnBrowser);
            this.Controls.Add(this.btnUpdateNet);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnChangeIP);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.NetInterfaceComboBox);
            this.Controls.Add(this.lbDevices);
            this.Controls.Add(this.richTxtTerminal);
            this.Controls.Add(this.pbVerifing);
            this.Controls.Add(this.pbUpgrading);
            this.Controls.Add(this.btnUpdateFiles);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFtpUpgrade";
            this.Text = "BRIDEVIK-COM WEB UTILITY";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmFtpUpgrade_KeyPress);
            this.Resize += new System.EventHandler(this.frmFtpUpgrade_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIPMCOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIPMBASE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnUpdateFiles;
        private System.Windows.Forms.ProgressBar pbUpgrading;
        private System.Windows.Forms.RichTextBox richTxtTerminal;
        private System.Windows.Forms.ListBox lbDevices;
        private System.Windows.Forms.ComboBox NetInterfaceComboBox;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnChangeIP;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button btnUpdateNet;
        private System.Windows.Forms.Button btnBrowser;
        private System.Windows.Forms.PictureBox pbIPMCOM;
        private System.Windows.Forms.PictureBox pbIPMBASE;
        private System.Windows.Forms.Label lblBridevikComSn;
        private System.Windows.Forms.Label lblBridevikBaseSn;
        private System.Windows.Forms.ProgressBar pbVerifing;
        private System.Windows.Forms.Label lblUpgrading;
        private System.Windows.Forms.Label lblVerifying;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem forceUpgradingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changingIPAddressToolStripMenuItem;
        private IPAddressControlLib.IPAddressControl ipAddressControl1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStripMenuItem copyLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openApplicationLoccationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn MACAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Device;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn Protocol;
        private System.Windows.Forms.DataGridViewTextBoxColumn Portal_Version;
        private System.Windows.Forms.DataGridViewTextBoxColumn DSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceType;
    }
}

namespace ExchangeClient
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanelTime = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelNetTx = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanelNetRx = new System.Windows.Forms.StatusBarPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbExchange = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblStatusConnected = new System.Windows.Forms.PictureBox();
            this.lbl_Connected = new System.Windows.Forms.Label();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.textBoxTx = new System.Windows.Forms.TextBox();
            this.btnExchangeConnect = new System.Windows.Forms.Button();
            this.txtExchangePwd = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtExchangeUser = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbSharePoint = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtAssignedTo = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRequestedFor = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.cmbSubCategory = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rdobtnonPremise = new System.Windows.Forms.RadioButton();
            this.rdobtnSPOnline = new System.Windows.Forms.RadioButton();
            this.chkauthentication = new System.Windows.Forms.CheckBox();
            this.btnSharePointConnect = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSiteUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblDisconnected = new System.Windows.Forms.Label();
            this.lblStatusDisconnected = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNetTx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNetRx)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tbExchange.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusConnected)).BeginInit();
            this.tbSharePoint.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusDisconnected)).BeginInit();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            this.statusBar1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBar1.Location = new System.Drawing.Point(0, 450);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelTime,
            this.statusBarPanelNetTx,
            this.statusBarPanelNetRx});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(530, 17);
            this.statusBar1.TabIndex = 15;
            this.statusBar1.Text = "statusBar1";
            // 
            // statusBarPanelTime
            // 
            this.statusBarPanelTime.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanelTime.Name = "statusBarPanelTime";
            this.statusBarPanelTime.Width = 200;
            // 
            // statusBarPanelNetTx
            // 
            this.statusBarPanelNetTx.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanelNetTx.Name = "statusBarPanelNetTx";
            // 
            // statusBarPanelNetRx
            // 
            this.statusBarPanelNetRx.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanelNetRx.Name = "statusBarPanelNetRx";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Location = new System.Drawing.Point(12, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(512, 405);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Configuration";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbExchange);
            this.tabControl1.Controls.Add(this.tbSharePoint);
            this.tabControl1.Location = new System.Drawing.Point(6, 19);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(500, 380);
            this.tabControl1.TabIndex = 0;
            // 
            // tbExchange
            // 
            this.tbExchange.BackColor = System.Drawing.SystemColors.Control;
            this.tbExchange.Controls.Add(this.groupBox3);
            this.tbExchange.Location = new System.Drawing.Point(4, 22);
            this.tbExchange.Name = "tbExchange";
            this.tbExchange.Size = new System.Drawing.Size(492, 354);
            this.tbExchange.TabIndex = 2;
            this.tbExchange.Text = "Exchange Settings";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblStatusDisconnected);
            this.groupBox3.Controls.Add(this.lblDisconnected);
            this.groupBox3.Controls.Add(this.lblStatusConnected);
            this.groupBox3.Controls.Add(this.lbl_Connected);
            this.groupBox3.Controls.Add(this.btnClearLog);
            this.groupBox3.Controls.Add(this.textBoxTx);
            this.groupBox3.Controls.Add(this.btnExchangeConnect);
            this.groupBox3.Controls.Add(this.txtExchangePwd);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtExchangeUser);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(13, 11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(465, 340);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            // 
            // lblStatusConnected
            // 
            this.lblStatusConnected.Image = ((System.Drawing.Image)(resources.GetObject("lblStatusConnected.Image")));
            this.lblStatusConnected.Location = new System.Drawing.Point(16, 81);
            this.lblStatusConnected.Name = "lblStatusConnected";
            this.lblStatusConnected.Size = new System.Drawing.Size(16, 16);
            this.lblStatusConnected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lblStatusConnected.TabIndex = 143;
            this.lblStatusConnected.TabStop = false;
            this.lblStatusConnected.Visible = false;
            // 
            // lbl_Connected
            // 
            this.lbl_Connected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Connected.AutoSize = true;
            this.lbl_Connected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl_Connected.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Connected.ForeColor = System.Drawing.Color.Green;
            this.lbl_Connected.Location = new System.Drawing.Point(38, 83);
            this.lbl_Connected.Name = "lbl_Connected";
            this.lbl_Connected.Size = new System.Drawing.Size(76, 14);
            this.lbl_Connected.TabIndex = 117;
            this.lbl_Connected.Text = "Connected";
            this.lbl_Connected.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbl_Connected.Visible = false;
            // 
            // btnClearLog
            // 
            this.btnClearLog.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearLog.Location = new System.Drawing.Point(298, 79);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearLog.TabIndex = 111;
            this.btnClearLog.Text = "Clear Log";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // textBoxTx
            // 
            this.textBoxTx.BackColor = System.Drawing.Color.LemonChiffon;
            this.textBoxTx.Location = new System.Drawing.Point(9, 108);
            this.textBoxTx.Multiline = true;
            this.textBoxTx.Name = "textBoxTx";
            this.textBoxTx.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTx.Size = new System.Drawing.Size(445, 226);
            this.textBoxTx.TabIndex = 110;
            this.textBoxTx.WordWrap = false;
            // 
            // btnExchangeConnect
            // 
            this.btnExchangeConnect.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExchangeConnect.Location = new System.Drawing.Point(379, 79);
            this.btnExchangeConnect.Name = "btnExchangeConnect";
            this.btnExchangeConnect.Size = new System.Drawing.Size(75, 23);
            this.btnExchangeConnect.TabIndex = 109;
            this.btnExchangeConnect.Text = "Connect";
            this.btnExchangeConnect.UseVisualStyleBackColor = true;
            this.btnExchangeConnect.Click += new System.EventHandler(this.btnExchangeConnect_Click);
            // 
            // txtExchangePwd
            // 
            this.txtExchangePwd.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExchangePwd.Location = new System.Drawing.Point(140, 49);
            this.txtExchangePwd.Name = "txtExchangePwd";
            this.txtExchangePwd.Size = new System.Drawing.Size(314, 22);
            this.txtExchangePwd.TabIndex = 108;
            this.txtExchangePwd.UseSystemPasswordChar = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(13, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 105;
            this.label6.Text = "Password:";
            // 
            // txtExchangeUser
            // 
            this.txtExchangeUser.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExchangeUser.Location = new System.Drawing.Point(140, 23);
            this.txtExchangeUser.Name = "txtExchangeUser";
            this.txtExchangeUser.Size = new System.Drawing.Size(314, 22);
            this.txtExchangeUser.TabIndex = 107;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(13, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 13);
            this.label7.TabIndex = 106;
            this.label7.Text = "User Name/Account:";
            // 
            // tbSharePoint
            // 
            this.tbSharePoint.BackColor = System.Drawing.SystemColors.Control;
            this.tbSharePoint.Controls.Add(this.groupBox2);
            this.tbSharePoint.Location = new System.Drawing.Point(4, 22);
            this.tbSharePoint.Name = "tbSharePoint";
            this.tbSharePoint.Padding = new System.Windows.Forms.Padding(3);
            this.tbSharePoint.Size = new System.Drawing.Size(492, 354);
            this.tbSharePoint.TabIndex = 1;
            this.tbSharePoint.Text = "SahrePoint Settings";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtAssignedTo);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.txtRequestedFor);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.btnUpdate);
            this.groupBox2.Controls.Add(this.cmbSubCategory);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmbCategory);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.rdobtnonPremise);
            this.groupBox2.Controls.Add(this.rdobtnSPOnline);
            this.groupBox2.Controls.Add(this.chkauthentication);
            this.groupBox2.Controls.Add(this.btnSharePointConnect);
            this.groupBox2.Controls.Add(this.txtPassword);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtAccount);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtSiteUrl);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(476, 342);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // txtAssignedTo
            // 
            this.txtAssignedTo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAssignedTo.Location = new System.Drawing.Point(153, 284);
            this.txtAssignedTo.Name = "txtAssignedTo";
            this.txtAssignedTo.Size = new System.Drawing.Size(307, 22);
            this.txtAssignedTo.TabIndex = 117;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(16, 284);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(113, 13);
            this.label10.TabIndex = 116;
            this.label10.Text = "Assigned To (Email) *";
            // 
            // txtRequestedFor
            // 
            this.txtRequestedFor.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRequestedFor.Location = new System.Drawing.Point(153, 256);
            this.txtRequestedFor.Name = "txtRequestedFor";
            this.txtRequestedFor.Size = new System.Drawing.Size(307, 22);
            this.txtRequestedFor.TabIndex = 115;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(16, 256);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(129, 13);
            this.label8.TabIndex = 114;
            this.label8.Text = "Requested For (Email): *";
            // 
            // btnUpdate
            // 
            this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUpdate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.Location = new System.Drawing.Point(385, 312);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 113;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // cmbSubCategory
            // 
            this.cmbSubCategory.FormattingEnabled = true;
            this.cmbSubCategory.Location = new System.Drawing.Point(153, 229);
            this.cmbSubCategory.Name = "cmbSubCategory";
            this.cmbSubCategory.Size = new System.Drawing.Size(307, 21);
            this.cmbSubCategory.TabIndex = 112;
            this.cmbSubCategory.SelectedIndexChanged += new System.EventHandler(this.cmbSubCategory_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(16, 229);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 13);
            this.label5.TabIndex = 111;
            this.label5.Text = "Sub-Category: *";
            // 
            // cmbCategory
            // 
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(153, 200);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(307, 21);
            this.cmbCategory.TabIndex = 110;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(16, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 13);
            this.label4.TabIndex = 109;
            this.label4.Text = "Request Category: *";
            // 
            // rdobtnonPremise
            // 
            this.rdobtnonPremise.AutoSize = true;
            this.rdobtnonPremise.BackColor = System.Drawing.Color.Transparent;
            this.rdobtnonPremise.Checked = true;
            this.rdobtnonPremise.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdobtnonPremise.Location = new System.Drawing.Point(153, 129);
            this.rdobtnonPremise.Name = "rdobtnonPremise";
            this.rdobtnonPremise.Size = new System.Drawing.Size(89, 17);
            this.rdobtnonPremise.TabIndex = 107;
            this.rdobtnonPremise.TabStop = true;
            this.rdobtnonPremise.Text = "On-Premises";
            this.rdobtnonPremise.UseVisualStyleBackColor = false;
            // 
            // rdobtnSPOnline
            // 
            this.rdobtnSPOnline.AutoSize = true;
            this.rdobtnSPOnline.BackColor = System.Drawing.Color.Transparent;
            this.rdobtnSPOnline.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdobtnSPOnline.Location = new System.Drawing.Point(248, 129);
            this.rdobtnSPOnline.Name = "rdobtnSPOnline";
            this.rdobtnSPOnline.Size = new System.Drawing.Size(180, 17);
            this.rdobtnSPOnline.TabIndex = 108;
            this.rdobtnSPOnline.Text = "SharePoint Online (Office 365)";
            this.rdobtnSPOnline.UseVisualStyleBackColor = false;
            this.rdobtnSPOnline.CheckedChanged += new System.EventHandler(this.rdobtnSPOnline_CheckedChanged);
            // 
            // chkauthentication
            // 
            this.chkauthentication.AutoSize = true;
            this.chkauthentication.BackColor = System.Drawing.Color.Transparent;
            this.chkauthentication.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkauthentication.Location = new System.Drawing.Point(153, 106);
            this.chkauthentication.Name = "chkauthentication";
            this.chkauthentication.Size = new System.Drawing.Size(177, 17);
            this.chkauthentication.TabIndex = 106;
            this.chkauthentication.Text = "Use Windows Authentication";
            this.chkauthentication.UseVisualStyleBackColor = false;
            this.chkauthentication.CheckedChanged += new System.EventHandler(this.chkauthentication_CheckedChanged);
            // 
            // btnSharePointConnect
            // 
            this.btnSharePointConnect.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSharePointConnect.Location = new System.Drawing.Point(385, 160);
            this.btnSharePointConnect.Name = "btnSharePointConnect";
            this.btnSharePointConnect.Size = new System.Drawing.Size(75, 23);
            this.btnSharePointConnect.TabIndex = 104;
            this.btnSharePointConnect.Text = "Connect";
            this.btnSharePointConnect.UseVisualStyleBackColor = true;
            this.btnSharePointConnect.Click += new System.EventHandler(this.btnSharePointConnect_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(153, 76);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(307, 22);
            this.txtPassword.TabIndex = 103;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 98;
            this.label3.Text = "Password: *";
            // 
            // txtAccount
            // 
            this.txtAccount.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccount.Location = new System.Drawing.Point(153, 50);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(307, 22);
            this.txtAccount.TabIndex = 102;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 13);
            this.label2.TabIndex = 99;
            this.label2.Text = "User Name/Account: *";
            // 
            // txtSiteUrl
            // 
            this.txtSiteUrl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSiteUrl.Location = new System.Drawing.Point(153, 24);
            this.txtSiteUrl.Name = "txtSiteUrl";
            this.txtSiteUrl.Size = new System.Drawing.Size(307, 22);
            this.txtSiteUrl.TabIndex = 101;
            this.txtSiteUrl.TextChanged += new System.EventHandler(this.txtSiteUrl_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 100;
            this.label1.Text = "Help Desk Add-In URL: *";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(204)))));
            this.label9.Location = new System.Drawing.Point(12, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(512, 19);
            this.label9.TabIndex = 107;
            this.label9.Text = "Help Desk Add-In Email Sync";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDisconnected
            // 
            this.lblDisconnected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDisconnected.AutoSize = true;
            this.lblDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDisconnected.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisconnected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblDisconnected.Location = new System.Drawing.Point(38, 83);
            this.lblDisconnected.Name = "lblDisconnected";
            this.lblDisconnected.Size = new System.Drawing.Size(95, 14);
            this.lblDisconnected.TabIndex = 144;
            this.lblDisconnected.Text = "Disconnected";
            this.lblDisconnected.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDisconnected.Visible = false;
            // 
            // lblStatusDisconnected
            // 
            this.lblStatusDisconnected.Image = ((System.Drawing.Image)(resources.GetObject("lblStatusDisconnected.Image")));
            this.lblStatusDisconnected.Location = new System.Drawing.Point(16, 81);
            this.lblStatusDisconnected.Name = "lblStatusDisconnected";
            this.lblStatusDisconnected.Size = new System.Drawing.Size(16, 16);
            this.lblStatusDisconnected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lblStatusDisconnected.TabIndex = 145;
            this.lblStatusDisconnected.TabStop = false;
            this.lblStatusDisconnected.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 467);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Privovia Help Desk Add-In Email Sync";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNetTx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNetRx)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tbExchange.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusConnected)).EndInit();
            this.tbSharePoint.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblStatusDisconnected)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.StatusBarPanel statusBarPanelTime;
        private System.Windows.Forms.StatusBarPanel statusBarPanelNetTx;
        private System.Windows.Forms.StatusBarPanel statusBarPanelNetRx;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbSharePoint;
        private System.Windows.Forms.TabPage tbExchange;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ComboBox cmbSubCategory;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.RadioButton rdobtnonPremise;
        internal System.Windows.Forms.RadioButton rdobtnSPOnline;
        internal System.Windows.Forms.CheckBox chkauthentication;
        private System.Windows.Forms.Button btnSharePointConnect;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSiteUrl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnExchangeConnect;
        private System.Windows.Forms.TextBox txtExchangePwd;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtExchangeUser;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtRequestedFor;
        private System.Windows.Forms.Label label8;
        internal System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAssignedTo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxTx;
        private System.Windows.Forms.Button btnClearLog;
        internal System.Windows.Forms.PictureBox lblStatusConnected;
        internal System.Windows.Forms.Label lbl_Connected;
        internal System.Windows.Forms.PictureBox lblStatusDisconnected;
        internal System.Windows.Forms.Label lblDisconnected;
    }
}

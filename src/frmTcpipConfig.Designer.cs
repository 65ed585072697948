using System.Windows.Forms;

namespace IPconfigTool
{
   partial class frmTcpipConfig
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.DataGridView grdItemsFound;
      private System.Windows.Forms.Button btnApply;
      private System.Windows.Forms.Button btnOk;
      private System.Windows.Forms.Button btnExit;
      private System.Windows.Forms.GroupBox grpConfiguration;
      private System.Windows.Forms.Label lblGateway;
      private System.Windows.Forms.Label lblSubnet;
      private System.Windows.Forms.Label lblLocalIp;
      private IPAddressControlLib.IPAddressControl ipcGateway;
      private IPAddressControlLib.IPAddressControl ipcSubnet;
      private IPAddressControlLib.IPAddressControl ipcLocalIp;
      private System.Windows.Forms.Label lblSerialSpeed;
      private System.Windows.Forms.Label lblLocalPort;
      private System.Windows.Forms.ComboBox cmbSpeed;
      private System.Windows.Forms.BindingSource compositeObjectBindingSource;
      private System.Windows.Forms.BindingSource eSerialSpeedBindingSource;
      private IPAddressControlLib.IPAddressControl ipcServerIp;
      private NumericTextBox txtServerPort;
      private System.Windows.Forms.Label lblGatewayType;
      private System.Windows.Forms.Button btnSearch;
      private System.Windows.Forms.ComboBox cmbGatewayType;
      private NumericTextBox txtLocalPort;
      private System.Windows.Forms.DataGridViewTextBoxColumn colMac;
      private System.Windows.Forms.DataGridViewTextBoxColumn colVersion;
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTcpipConfig));
            grdItemsFound = new System.Windows.Forms.DataGridView();
            colMac = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnApply = new System.Windows.Forms.Button();
            btnOk = new System.Windows.Forms.Button();
            btnExit = new System.Windows.Forms.Button();
            grpConfiguration = new System.Windows.Forms.GroupBox();
            txtLocalPort = new NumericTextBox();
            txtServerPort = new NumericTextBox();
            ipcGateway = new IPAddressControlLib.IPAddressControl();
            ipcSubnet = new IPAddressControlLib.IPAddressControl();
            ipcLocalIp = new IPAddressControlLib.IPAddressControl();
            lblLocalPort = new System.Windows.Forms.Label();
            lblGateway = new System.Windows.Forms.Label();
            cmbGatewayType = new System.Windows.Forms.ComboBox();
            lblSubnet = new System.Windows.Forms.Label();
            cmbSpeed = new System.Windows.Forms.ComboBox();
            ipcServerIp = new IPAddressControlLib.IPAddressControl();
            lblSerialSpeed = new System.Windows.Forms.Label();
            lblGatewayType = new System.Windows.Forms.Label();
            lblLocalIp = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            compositeObjectBindingSource = new System.Windows.Forms.BindingSource(components);
            eSerialSpeedBindingSource = new System.Windows.Forms.BindingSource(components);
            btnSearch = new System.Windows.Forms.Button();
            lblVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)grdItemsFound).BeginInit();
            grpConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)compositeObjectBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)eSerialSpeedBindingSource).BeginInit();
            SuspendLayout();
            // 
            // grdItemsFound
            // 
            grdItemsFound.AllowUserToAddRows = false;
            grdItemsFound.AllowUserToDeleteRows = false;
            grdItemsFound.AllowUserToResizeColumns = false;
            grdItemsFound.AllowUserToResizeRows = false;
            grdItemsFound.BackgroundColor = System.Drawing.Color.White;
            grdItemsFound.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdItemsFound.Columns.AddRange(new DataGridViewColumn[] { colMac, colVersion });
            grdItemsFound.Location = new System.Drawing.Point(3, 12);
            grdItemsFound.MultiSelect = false;
            grdItemsFound.Name = "grdItemsFound";
            grdItemsFound.ReadOnly = true;
            grdItemsFound.RowHeadersVisible = false;
            grdItemsFound.RowTemplate.Height = 18;
            grdItemsFound.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdItemsFound.Size = new System.Drawing.Size(369, 502);
            grdItemsFound.TabIndex = 5;
            grdItemsFound.RowEnter += grdItemsFound_RowEnter;
            // 
            // colMac
            // 
            colMac.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colMac.FillWeight = 169.5432F;
            colMac.HeaderText = "MAC Address";
            colMac.Name = "colMac";
            colMac.ReadOnly = true;
            colMac.Resizable = DataGridViewTriState.False;
            colMac.Width = 200;
            // 
            // colVersion
            // 
            colVersion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colVersion.FillWeight = 30.45686F;
            colVersion.HeaderText = "Version";
            colVersion.Name = "colVersion";
            colVersion.ReadOnly = true;
            colVersion.Resizable = DataGridViewTriState.False;
            // 
            // btnApply
            // 
            btnApply.Location = new System.Drawing.Point(621, 297);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(125, 53);
            btnApply.TabIndex = 3;
            btnApply.Text = "Apply Settings";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(471, 297);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(70, 53);
            btnOk.TabIndex = 7;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnExit
            // 
            btnExit.Location = new System.Drawing.Point(546, 297);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(70, 53);
            btnExit.TabIndex = 8;
            btnExit.Text = "Exit";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += btnExit_Click;
            // 
            // grpConfiguration
            // 
            grpConfiguration.Controls.Add(txtLocalPort);
            grpConfiguration.Controls.Add(txtServerPort);
            grpConfiguration.Controls.Add(ipcGateway);
            grpConfiguration.Controls.Add(ipcSubnet);
            grpConfiguration.Controls.Add(ipcLocalIp);
            grpConfiguration.Controls.Add(lblLocalPort);
            grpConfiguration.Controls.Add(lblGateway);
            grpConfiguration.Controls.Add(cmbGatewayType);
            grpConfiguration.Controls.Add(lblSubnet);
            grpConfiguration.Controls.Add(cmbSpeed);
            grpConfiguration.Controls.Add(ipcServerIp);
            grpConfiguration.Controls.Add(lblSerialSpeed);
            grpConfiguration.Controls.Add(lblGatewayType);
            grpConfiguration.Controls.Add(lblLocalIp);
            grpConfiguration.Controls.Add(label1);
            grpConfiguration.Location = new System.Drawing.Point(390, 12);
            grpConfiguration.Name = "grpConfiguration";
            grpConfiguration.Size = new System.Drawing.Size(356, 279);
            grpConfiguration.TabIndex = 3;
            grpConfiguration.TabStop = false;
            grpConfiguration.Text = "Configuration";
            // 
            // txtLocalPort
            // 
            txtLocalPort.Location = new System.Drawing.Point(168, 126);
            txtLocalPort.Name = "txtLocalPort";
            txtLocalPort.Size = new System.Drawing.Size(136, 23);
            txtLocalPort.TabIndex = 16;
            // 
            // txtServerPort
            // 
            txtServerPort.Location = new System.Drawing.Point(168, 222);
            txtServerPort.Name = "txtServerPort";
            txtServerPort.Size = new System.Drawing.Size(136, 23);
            txtServerPort.TabIndex = 18;
            // 
            // ipcGateway
            // 
            ipcGateway.AllowInternalTab = false;
            ipcGateway.AutoHeight = true;
            ipcGateway.BackColor = System.Drawing.SystemColors.Window;
            ipcGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ipcGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
            ipcGateway.Location = new System.Drawing.Point(168, 177);
            ipcGateway.MinimumSize = new System.Drawing.Size(87, 23);
            ipcGateway.Name = "ipcGateway";
            ipcGateway.ReadOnly = false;
            ipcGateway.Size = new System.Drawing.Size(136, 23);
            ipcGateway.TabIndex = 13;
            ipcGateway.Text = "...";
            // 
            // ipcSubnet
            // 
            ipcSubnet.AllowInternalTab = false;
            ipcSubnet.AutoHeight = true;
            ipcSubnet.BackColor = System.Drawing.SystemColors.Window;
            ipcSubnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ipcSubnet.Cursor = System.Windows.Forms.Cursors.IBeam;
            ipcSubnet.Location = new System.Drawing.Point(11, 177);
            ipcSubnet.MinimumSize = new System.Drawing.Size(87, 23);
            ipcSubnet.Name = "ipcSubnet";
            ipcSubnet.ReadOnly = false;
            ipcSubnet.Size = new System.Drawing.Size(140, 23);
            ipcSubnet.TabIndex = 14;
            ipcSubnet.Text = "...";
            // 
            // ipcLocalIp
            // 
            ipcLocalIp.AllowInternalTab = false;
            ipcLocalIp.AutoHeight = true;
            ipcLocalIp.BackColor = System.Drawing.SystemColors.Window;
            ipcLocalIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ipcLocalIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            ipcLocalIp.Location = new System.Drawing.Point(11, 124);
            ipcLocalIp.MinimumSize = new System.Drawing.Size(87, 23);
            ipcLocalIp.Name = "ipcLocalIp";
            ipcLocalIp.ReadOnly = false;
            ipcLocalIp.Size = new System.Drawing.Size(140, 23);
            ipcLocalIp.TabIndex = 15;
            ipcLocalIp.Text = "...";
            // 
            // lblLocalPort
            // 
            lblLocalPort.Location = new System.Drawing.Point(168, 111);
            lblLocalPort.Name = "lblLocalPort";
            lblLocalPort.Size = new System.Drawing.Size(100, 23);
            lblLocalPort.TabIndex = 8;
            lblLocalPort.Text = "Port";
            // 
            // lblGateway
            // 
            lblGateway.Location = new System.Drawing.Point(168, 162);
            lblGateway.Name = "lblGateway";
            lblGateway.Size = new System.Drawing.Size(136, 23);
            lblGateway.TabIndex = 10;
            lblGateway.Text = "Deafult Gatway Address";
            // 
            // cmbGatewayType
            // 
            cmbGatewayType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGatewayType.FormattingEnabled = true;
            cmbGatewayType.Location = new System.Drawing.Point(11, 56);
            cmbGatewayType.Name = "cmbGatewayType";
            cmbGatewayType.Size = new System.Drawing.Size(121, 23);
            cmbGatewayType.TabIndex = 1;
            // 
            // lblSubnet
            // 
            lblSubnet.Location = new System.Drawing.Point(10, 162);
            lblSubnet.Name = "lblSubnet";
            lblSubnet.Size = new System.Drawing.Size(100, 23);
            lblSubnet.TabIndex = 11;
            lblSubnet.Text = "Subnet Address";
            lblSubnet.Click += lblSubnet_Click;
            // 
            // cmbSpeed
            // 
            cmbSpeed.DisplayMember = "Object";
            cmbSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSpeed.FormattingEnabled = true;
            cmbSpeed.Location = new System.Drawing.Point(168, 56);
            cmbSpeed.Name = "cmbSpeed";
            cmbSpeed.Size = new System.Drawing.Size(121, 23);
            cmbSpeed.TabIndex = 9;
            cmbSpeed.ValueMember = "Object";
            // 
            // ipcServerIp
            // 
            ipcServerIp.AllowInternalTab = false;
            ipcServerIp.AutoHeight = true;
            ipcServerIp.BackColor = System.Drawing.SystemColors.Window;
            ipcServerIp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ipcServerIp.Cursor = System.Windows.Forms.Cursors.IBeam;
            ipcServerIp.Location = new System.Drawing.Point(11, 222);
            ipcServerIp.MinimumSize = new System.Drawing.Size(87, 23);
            ipcServerIp.Name = "ipcServerIp";
            ipcServerIp.ReadOnly = false;
            ipcServerIp.Size = new System.Drawing.Size(140, 23);
            ipcServerIp.TabIndex = 5;
            ipcServerIp.Text = "...";
            // 
            // lblSerialSpeed
            // 
            lblSerialSpeed.Location = new System.Drawing.Point(168, 39);
            lblSerialSpeed.Name = "lblSerialSpeed";
            lblSerialSpeed.Size = new System.Drawing.Size(100, 23);
            lblSerialSpeed.TabIndex = 7;
            lblSerialSpeed.Text = "Serial Spped";
            // 
            // lblGatewayType
            // 
            lblGatewayType.Location = new System.Drawing.Point(11, 39);
            lblGatewayType.Name = "lblGatewayType";
            lblGatewayType.Size = new System.Drawing.Size(100, 23);
            lblGatewayType.TabIndex = 2;
            lblGatewayType.Text = "Gatway Type";
            // 
            // lblLocalIp
            // 
            lblLocalIp.Location = new System.Drawing.Point(10, 107);
            lblLocalIp.Name = "lblLocalIp";
            lblLocalIp.Size = new System.Drawing.Size(100, 23);
            lblLocalIp.TabIndex = 12;
            lblLocalIp.Text = "IP Address";
            lblLocalIp.Click += lblLocalIp_Click;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(11, 208);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(100, 23);
            label1.TabIndex = 17;
            label1.Text = "Server Address";
            // 
            // eSerialSpeedBindingSource
            // 
            eSerialSpeedBindingSource.DataSource = compositeObjectBindingSource;
            // 
            // btnSearch
            // 
            btnSearch.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            btnSearch.Location = new System.Drawing.Point(390, 297);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(75, 53);
            btnSearch.TabIndex = 5;
            btnSearch.TabStop = false;
            btnSearch.Text = "Search";
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += btnSearch_Click;
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Location = new System.Drawing.Point(683, 498);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(38, 15);
            lblVersion.TabIndex = 6;
            lblVersion.Text = "label2";
            // 
            // frmTcpipConfig
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(763, 516);
            Controls.Add(lblVersion);
            Controls.Add(btnSearch);
            Controls.Add(grdItemsFound);
            Controls.Add(btnApply);
            Controls.Add(btnOk);
            Controls.Add(btnExit);
            Controls.Add(grpConfiguration);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmTcpipConfig";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "IP Confguraiton Tool";
            ((System.ComponentModel.ISupportInitialize)grdItemsFound).EndInit();
            grpConfiguration.ResumeLayout(false);
            grpConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)compositeObjectBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)eSerialSpeedBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblVersion;
    }
}

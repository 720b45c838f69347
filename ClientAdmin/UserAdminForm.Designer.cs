namespace ClientAdmin
{
    partial class UserAdminForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserAdminForm));
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.bratelixDataSet = new ClientAdmin.bratelixDataSet();
            this.clientsTableAdapter = new ClientAdmin.bratelixDataSetTableAdapters.ClientsTableAdapter();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageAccessLog = new System.Windows.Forms.TabPage();
            this.dgvAccessLog = new System.Windows.Forms.DataGridView();
            this.tabPageGenLicenseKey = new System.Windows.Forms.TabPage();
            this.btnGenLicense = new System.Windows.Forms.Button();
            this.cmbLicenseLength = new System.Windows.Forms.ComboBox();
            this.cmbAppName = new System.Windows.Forms.ComboBox();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.txtLicenseKey = new System.Windows.Forms.TextBox();
            this.txtPersonName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bratelixDataSet)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageAccessLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccessLog)).BeginInit();
            this.tabPageGenLicenseKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "Clients";
            this.bindingSource1.DataSource = this.bratelixDataSet;
            // 
            // bratelixDataSet
            // 
            this.bratelixDataSet.DataSetName = "bratelixDataSet";
            this.bratelixDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // clientsTableAdapter
            // 
            this.clientsTableAdapter.ClearBeforeFill = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageAccessLog);
            this.tabControl1.Controls.Add(this.tabPageGenLicenseKey);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1030, 587);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPageAccessLog
            // 
            this.tabPageAccessLog.Controls.Add(this.dgvAccessLog);
            this.tabPageAccessLog.Location = new System.Drawing.Point(4, 25);
            this.tabPageAccessLog.Name = "tabPageAccessLog";
            this.tabPageAccessLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAccessLog.Size = new System.Drawing.Size(1022, 558);
            this.tabPageAccessLog.TabIndex = 0;
            this.tabPageAccessLog.Text = "Access Log";
            this.tabPageAccessLog.UseVisualStyleBackColor = true;
            // 
            // dgvAccessLog
            // 
            this.dgvAccessLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAccessLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAccessLog.Location = new System.Drawing.Point(3, 3);
            this.dgvAccessLog.Name = "dgvAccessLog";
            this.dgvAccessLog.ReadOnly = true;
            this.dgvAccessLog.RowTemplate.Height = 24;
            this.dgvAccessLog.Size = new System.Drawing.Size(1016, 552);
            this.dgvAccessLog.TabIndex = 2;
            // 
            // tabPageGenLicenseKey
            // 
            this.tabPageGenLicenseKey.Controls.Add(this.btnGenLicense);
            this.tabPageGenLicenseKey.Controls.Add(this.cmbLicenseLength);
            this.tabPageGenLicenseKey.Controls.Add(this.cmbAppName);
            this.tabPageGenLicenseKey.Controls.Add(this.txtCompanyName);
            this.tabPageGenLicenseKey.Controls.Add(this.txtLicenseKey);
            this.tabPageGenLicenseKey.Controls.Add(this.txtPersonName);
            this.tabPageGenLicenseKey.Controls.Add(this.label4);
            this.tabPageGenLicenseKey.Controls.Add(this.label5);
            this.tabPageGenLicenseKey.Controls.Add(this.label3);
            this.tabPageGenLicenseKey.Controls.Add(this.label6);
            this.tabPageGenLicenseKey.Controls.Add(this.label2);
            this.tabPageGenLicenseKey.Location = new System.Drawing.Point(4, 25);
            this.tabPageGenLicenseKey.Name = "tabPageGenLicenseKey";
            this.tabPageGenLicenseKey.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGenLicenseKey.Size = new System.Drawing.Size(1022, 558);
            this.tabPageGenLicenseKey.TabIndex = 1;
            this.tabPageGenLicenseKey.Text = "Generate License Key";
            this.tabPageGenLicenseKey.UseVisualStyleBackColor = true;
            // 
            // btnGenLicense
            // 
            this.btnGenLicense.Location = new System.Drawing.Point(181, 191);
            this.btnGenLicense.Name = "btnGenLicense";
            this.btnGenLicense.Size = new System.Drawing.Size(147, 27);
            this.btnGenLicense.TabIndex = 5;
            this.btnGenLicense.Text = "Generate License!";
            this.btnGenLicense.UseVisualStyleBackColor = true;
            this.btnGenLicense.Click += new System.EventHandler(this.btnGenLicense_Click);
            // 
            // cmbLicenseLength
            // 
            this.cmbLicenseLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLicenseLength.FormattingEnabled = true;
            this.cmbLicenseLength.Items.AddRange(new object[] {
            "Free 7 Day",
            "1 Month",
            "12 Months"});
            this.cmbLicenseLength.Location = new System.Drawing.Point(181, 142);
            this.cmbLicenseLength.Name = "cmbLicenseLength";
            this.cmbLicenseLength.Size = new System.Drawing.Size(278, 24);
            this.cmbLicenseLength.TabIndex = 4;
            // 
            // cmbAppName
            // 
            this.cmbAppName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAppName.FormattingEnabled = true;
            this.cmbAppName.Items.AddRange(new object[] {
            "EM MWD Simulator"});
            this.cmbAppName.Location = new System.Drawing.Point(181, 108);
            this.cmbAppName.Name = "cmbAppName";
            this.cmbAppName.Size = new System.Drawing.Size(278, 24);
            this.cmbAppName.TabIndex = 3;
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Location = new System.Drawing.Point(181, 70);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(278, 22);
            this.txtCompanyName.TabIndex = 2;
            // 
            // txtLicenseKey
            // 
            this.txtLicenseKey.Location = new System.Drawing.Point(180, 245);
            this.txtLicenseKey.Name = "txtLicenseKey";
            this.txtLicenseKey.ReadOnly = true;
            this.txtLicenseKey.Size = new System.Drawing.Size(278, 22);
            this.txtLicenseKey.TabIndex = 6;
            // 
            // txtPersonName
            // 
            this.txtPersonName.Location = new System.Drawing.Point(181, 33);
            this.txtPersonName.Name = "txtPersonName";
            this.txtPersonName.Size = new System.Drawing.Size(278, 22);
            this.txtPersonName.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(94, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 17);
            this.label4.TabIndex = 12;
            this.label4.Text = "Application:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(82, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 17);
            this.label5.TabIndex = 13;
            this.label5.Text = "License type:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(64, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "Company name:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(87, 245);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 17);
            this.label6.TabIndex = 14;
            this.label6.Text = "License key:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(55, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 17);
            this.label2.TabIndex = 14;
            this.label2.Text = "Register to name:";
            // 
            // UserAdminForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 587);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserAdminForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "User Administration";
            this.Load += new System.EventHandler(this.UserAdminForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bratelixDataSet)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageAccessLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccessLog)).EndInit();
            this.tabPageGenLicenseKey.ResumeLayout(false);
            this.tabPageGenLicenseKey.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSource1;
        private bratelixDataSet bratelixDataSet;
        private ClientAdmin.bratelixDataSetTableAdapters.ClientsTableAdapter clientsTableAdapter;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageAccessLog;
        private System.Windows.Forms.DataGridView dgvAccessLog;
        private System.Windows.Forms.TabPage tabPageGenLicenseKey;
        private System.Windows.Forms.Button btnGenLicense;
        private System.Windows.Forms.ComboBox cmbLicenseLength;
        private System.Windows.Forms.ComboBox cmbAppName;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.TextBox txtPersonName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLicenseKey;
        private System.Windows.Forms.Label label6;
    }
}

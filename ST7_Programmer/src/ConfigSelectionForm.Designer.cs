namespace ST7_Programmer
{
    partial class ConfigSelectionForm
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
            this.GrdConfigInfo = new System.Windows.Forms.DataGridView();
            this.ConfigNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConfigName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnProceed = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.GrdConfigInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // GrdConfigInfo
            // 
            this.GrdConfigInfo.AllowUserToAddRows = false;
            this.GrdConfigInfo.AllowUserToDeleteRows = false;
            this.GrdConfigInfo.AllowUserToResizeColumns = false;
            this.GrdConfigInfo.AllowUserToResizeRows = false;
            this.GrdConfigInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GrdConfigInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ConfigNumber,
            this.ConfigName});
            this.GrdConfigInfo.Location = new System.Drawing.Point(5, 0);
            this.GrdConfigInfo.MultiSelect = false;
            this.GrdConfigInfo.Name = "GrdConfigInfo";
            this.GrdConfigInfo.ReadOnly = true;
            this.GrdConfigInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.GrdConfigInfo.RowHeadersVisible = false;
            this.GrdConfigInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.GrdConfigInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GrdConfigInfo.Size = new System.Drawing.Size(270, 260);
            this.GrdConfigInfo.TabIndex = 0;
            // 
            // ConfigNumber
            // 
            this.ConfigNumber.HeaderText = "Config Number";
            this.ConfigNumber.Name = "ConfigNumber";
            this.ConfigNumber.ReadOnly = true;
            this.ConfigNumber.Width = 48;
            // 
            // ConfigName
            // 
            this.ConfigName.DataPropertyName = "ConfigName";
            this.ConfigName.HeaderText = "Configuration Name";
            this.ConfigName.Name = "ConfigName";
            this.ConfigName.ReadOnly = true;
            this.ConfigName.Width = 220;
            // 
            // btnProceed
            // 
            this.btnProceed.ForeColor = System.Drawing.Color.Red;
            this.btnProceed.Location = new System.Drawing.Point(28, 275);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Size = new System.Drawing.Size(60, 24);
            this.btnProceed.TabIndex = 1;
            this.btnProceed.Text = "Open";
            this.btnProceed.UseVisualStyleBackColor = true;
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Red;
            this.btnCancel.Location = new System.Drawing.Point(109, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.ForeColor = System.Drawing.Color.Red;
            this.btnBrowse.Location = new System.Drawing.Point(188, 275);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(60, 24);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // ConfigSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 310);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.GrdConfigInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigSelectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recently saved configurations";
            this.Load += new System.EventHandler(this.ConfigSelectionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GrdConfigInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView GrdConfigInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConfigNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConfigName;
        private System.Windows.Forms.Button btnProceed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnBrowse;
    }
}

namespace ST7_Programmer
{
    partial class MainForm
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

        private void InitializeComponent()
        {
            this.LblCustomer = new System.Windows.Forms.Label();
            this.BtnNewConfig = new System.Windows.Forms.Button();
            this.BtnOpenConfig = new System.Windows.Forms.Button();
            this.BtnProgram = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblCustomer
            // 
            this.LblCustomer.Location = new System.Drawing.Point(12, 12);
            this.LblCustomer.Name = "LblCustomer";
            this.LblCustomer.Size = new System.Drawing.Size(256, 20);
            this.LblCustomer.TabIndex = 0;
            // 
            // BtnNewConfig
            // 
            this.BtnNewConfig.Location = new System.Drawing.Point(12, 40);
            this.BtnNewConfig.Name = "BtnNewConfig";
            this.BtnNewConfig.Size = new System.Drawing.Size(256, 28);
            this.BtnNewConfig.TabIndex = 1;
            this.BtnNewConfig.Text = "New configuration";
            this.BtnNewConfig.UseVisualStyleBackColor = true;
            this.BtnNewConfig.Click += new System.EventHandler(this.BtnNewConfig_Click);
            // 
            // BtnOpenConfig
            // 
            this.BtnOpenConfig.Location = new System.Drawing.Point(12, 76);
            this.BtnOpenConfig.Name = "BtnOpenConfig";
            this.BtnOpenConfig.Size = new System.Drawing.Size(256, 28);
            this.BtnOpenConfig.TabIndex = 2;
            this.BtnOpenConfig.Text = "Open configuration";
            this.BtnOpenConfig.UseVisualStyleBackColor = true;
            this.BtnOpenConfig.Click += new System.EventHandler(this.BtnOpenConfig_Click);
            // 
            // BtnProgram
            // 
            this.BtnProgram.Location = new System.Drawing.Point(12, 112);
            this.BtnProgram.Name = "BtnProgram";
            this.BtnProgram.Size = new System.Drawing.Size(256, 28);
            this.BtnProgram.TabIndex = 3;
            this.BtnProgram.Text = "Program device";
            this.BtnProgram.UseVisualStyleBackColor = true;
            this.BtnProgram.Click += new System.EventHandler(this.BtnProgram_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 152);
            this.Controls.Add(this.LblCustomer);
            this.Controls.Add(this.BtnNewConfig);
            this.Controls.Add(this.BtnOpenConfig);
            this.Controls.Add(this.BtnProgram);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ST7 Programmer";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LblCustomer;
        private System.Windows.Forms.Button BtnNewConfig;
        private System.Windows.Forms.Button BtnOpenConfig;
        private System.Windows.Forms.Button BtnProgram;
    }
}

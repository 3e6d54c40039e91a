namespace WeightWatcherTracker
{
    partial class Configure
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

        private void InitializeComponent()
        {
            this.colorDialogBackColour = new System.Windows.Forms.ColorDialog();
            this.buttonBackColour = new System.Windows.Forms.Button();
            this.labelBackColour = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonTextColour = new System.Windows.Forms.Button();
            this.labelForeColour = new System.Windows.Forms.Label();
            this.colorDialogTextColour = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // buttonBackColour
            // 
            this.buttonBackColour.Location = new System.Drawing.Point(137, 12);
            this.buttonBackColour.Name = "buttonBackColour";
            this.buttonBackColour.Size = new System.Drawing.Size(75, 23);
            this.buttonBackColour.TabIndex = 0;
            this.buttonBackColour.Text = "Select";
            this.buttonBackColour.UseVisualStyleBackColor = true;
            this.buttonBackColour.Click += new System.EventHandler(this.buttonBackColour_Click);
            // 
            // labelBackColour
            // 
            this.labelBackColour.AutoSize = true;
            this.labelBackColour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackColour.ForeColor = System.Drawing.Color.Green;
            this.labelBackColour.Location = new System.Drawing.Point(12, 17);
            this.labelBackColour.Name = "labelBackColour";
            this.labelBackColour.Size = new System.Drawing.Size(119, 13);
            this.labelBackColour.TabIndex = 0;
            this.labelBackColour.Text = "Background Colour:";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(29, 125);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(137, 125);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonTextColour
            // 
            this.buttonTextColour.Location = new System.Drawing.Point(137, 41);
            this.buttonTextColour.Name = "buttonTextColour";
            this.buttonTextColour.Size = new System.Drawing.Size(75, 23);
            this.buttonTextColour.TabIndex = 4;
            this.buttonTextColour.Text = "Select";
            this.buttonTextColour.UseVisualStyleBackColor = true;
            this.buttonTextColour.Click += new System.EventHandler(this.buttonTextColour_Click);
            // 
            // labelForeColour
            // 
            this.labelForeColour.AutoSize = true;
            this.labelForeColour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelForeColour.ForeColor = System.Drawing.Color.Green;
            this.labelForeColour.Location = new System.Drawing.Point(49, 46);
            this.labelForeColour.Name = "labelForeColour";
            this.labelForeColour.Size = new System.Drawing.Size(76, 13);
            this.labelForeColour.TabIndex = 5;
            this.labelForeColour.Text = "Text Colour:";
            // 
            // Configure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.YellowGreen;
            this.ClientSize = new System.Drawing.Size(232, 168);
            this.Controls.Add(this.labelForeColour);
            this.Controls.Add(this.buttonTextColour);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelBackColour);
            this.Controls.Add(this.buttonBackColour);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(248, 206);
            this.MinimumSize = new System.Drawing.Size(248, 206);
            this.Name = "Configure";
            this.Text = "Configure";
            this.Load += new System.EventHandler(this.Configure_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ColorDialog colorDialogBackColour;
        private System.Windows.Forms.Button buttonBackColour;
        private System.Windows.Forms.Label labelBackColour;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonTextColour;
        private System.Windows.Forms.Label labelForeColour;
        private System.Windows.Forms.ColorDialog colorDialogTextColour;
    }
}

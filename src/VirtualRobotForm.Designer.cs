namespace VirtualRobotXMLCOMServer
{
    partial class VirtualRobotForm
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
            this.glControl = new OpenTK.GLControl();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.viewLabel = new System.Windows.Forms.Label();
            this.viewComboBox = new System.Windows.Forms.ComboBox();
            this.zoomLabel = new System.Windows.Forms.Label();
            this.zoomUpDown = new System.Windows.Forms.NumericUpDown();
            this.viewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // glControl
            // 
            this.glControl.BackColor = System.Drawing.Color.Black;
            this.glControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl.Location = new System.Drawing.Point(0, 30);
            this.glControl.Name = "glControl";
            this.glControl.Size = new System.Drawing.Size(800, 570);
            this.glControl.TabIndex = 0;
            this.glControl.VSync = false;
            this.glControl.Load += new System.EventHandler(this.glControl_Load);
            this.glControl.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            this.glControl.Resize += new System.EventHandler(this.glControl_Resize);
            // 
            // viewPanel
            // 
            this.viewPanel.Controls.Add(this.viewLabel);
            this.viewPanel.Controls.Add(this.viewComboBox);
            this.viewPanel.Controls.Add(this.zoomLabel);
            this.viewPanel.Controls.Add(this.zoomUpDown);
            this.viewPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewPanel.Location = new System.Drawing.Point(0, 0);
            this.viewPanel.Name = "viewPanel";
            this.viewPanel.Size = new System.Drawing.Size(800, 30);
            this.viewPanel.TabIndex = 1;
            // 
            // viewLabel
            // 
            this.viewLabel.AutoSize = true;
            this.viewLabel.Location = new System.Drawing.Point(8, 8);
            this.viewLabel.Name = "viewLabel";
            this.viewLabel.Text = "View";
            // 
            // viewComboBox
            // 
            this.viewComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.viewComboBox.Location = new System.Drawing.Point(50, 4);
            this.viewComboBox.Name = "viewComboBox";
            this.viewComboBox.Size = new System.Drawing.Size(100, 21);
            this.viewComboBox.TabIndex = 0;
            this.viewComboBox.SelectedIndexChanged += new System.EventHandler(this.viewComboBox_SelectedIndexChanged);
            // 
            // zoomLabel
            // 
            this.zoomLabel.AutoSize = true;
            this.zoomLabel.Location = new System.Drawing.Point(170, 8);
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Text = "Zoom";
            // 
            // zoomUpDown
            // 
            this.zoomUpDown.DecimalPlaces = 1;
            this.zoomUpDown.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.zoomUpDown.Location = new System.Drawing.Point(215, 4);
            this.zoomUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.zoomUpDown.Minimum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.zoomUpDown.Name = "zoomUpDown";
            this.zoomUpDown.Size = new System.Drawing.Size(60, 20);
            this.zoomUpDown.TabIndex = 1;
            this.zoomUpDown.ValueChanged += new System.EventHandler(this.zoomUpDown_ValueChanged);
            // 
            // VirtualRobotForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.glControl);
            this.Controls.Add(this.viewPanel);
            this.Name = "VirtualRobotForm";
            this.viewPanel.ResumeLayout(false);
            this.viewPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private OpenTK.GLControl glControl;
        private System.Windows.Forms.Panel viewPanel;
        private System.Windows.Forms.Label viewLabel;
        private System.Windows.Forms.ComboBox viewComboBox;
        private System.Windows.Forms.Label zoomLabel;
        private System.Windows.Forms.NumericUpDown zoomUpDown;
    }
}

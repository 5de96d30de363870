namespace Swift_Toolkit
{
    partial class Extract_Attachments
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
            InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            InputPath = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            KBLimit = new DevExpress.XtraEditors.SpinEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            NamingProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            Run = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)InputPath.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)KBLimit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NamingProfile.Properties).BeginInit();
            SuspendLayout();
            // 
            // InputDirectory
            // 
            InputDirectory.Location = new System.Drawing.Point(605, 35);
            InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            InputDirectory.Name = "InputDirectory";
            InputDirectory.Size = new System.Drawing.Size(56, 22);
            InputDirectory.TabIndex = 63;
            InputDirectory.Text = ". . .";
            InputDirectory.Click += InputDirectory_Click;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(45, 39);
            labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(70, 16);
            labelControl1.TabIndex = 62;
            labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            InputPath.Location = new System.Drawing.Point(123, 36);
            InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            InputPath.Name = "InputPath";
            InputPath.Size = new System.Drawing.Size(474, 22);
            InputPath.TabIndex = 61;
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(417, 98);
            labelControl3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(70, 16);
            labelControl3.TabIndex = 65;
            labelControl3.Text = "KB Minimum";
            // 
            // KBLimit
            // 
            KBLimit.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            KBLimit.Location = new System.Drawing.Point(494, 95);
            KBLimit.Name = "KBLimit";
            KBLimit.Properties.Appearance.Options.UseTextOptions = true;
            KBLimit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            KBLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            KBLimit.Properties.MaskSettings.Set("mask", "d");
            KBLimit.Properties.MaskSettings.Set("autoHideDecimalSeparator", true);
            KBLimit.Properties.MaskSettings.Set("hideInsignificantZeros", true);
            KBLimit.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            KBLimit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            KBLimit.Properties.UseMaskAsDisplayFormat = true;
            KBLimit.Size = new System.Drawing.Size(103, 22);
            KBLimit.TabIndex = 64;
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(69, 98);
            labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(49, 16);
            labelControl2.TabIndex = 67;
            labelControl2.Text = "Profile";
            // 
            // NamingProfile
            // 
            NamingProfile.EditValue = "Email Name_Attachment Name";
            NamingProfile.Location = new System.Drawing.Point(123, 95);
            NamingProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            NamingProfile.Name = "NamingProfile";
            NamingProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            NamingProfile.Properties.Items.AddRange(new object[] { "Email Name_Attachment Name", "Email Name_0001", "Attachment Name" });
            NamingProfile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            NamingProfile.Size = new System.Drawing.Size(275, 22);
            NamingProfile.TabIndex = 66;
            // 
            // progressPanel1
            // 
            progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            progressPanel1.Appearance.Options.UseBackColor = true;
            progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(4, 13, 225);
            progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(4, 13, 225);
            progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            progressPanel1.Location = new System.Drawing.Point(123, 153);
            progressPanel1.Name = "progressPanel1";
            progressPanel1.Size = new System.Drawing.Size(362, 66);
            progressPanel1.TabIndex = 69;
            progressPanel1.Text = "progressPanel1";
            progressPanel1.Visible = false;
            progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // Run
            // 
            Run.Location = new System.Drawing.Point(494, 153);
            Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            Run.Name = "Run";
            Run.Size = new System.Drawing.Size(102, 22);
            Run.TabIndex = 68;
            Run.Text = "Run";
            Run.Click += Run_Click;
            // 
            // Extract_Attachments
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(698, 279);
            Controls.Add(progressPanel1);
            Controls.Add(Run);
            Controls.Add(labelControl2);
            Controls.Add(NamingProfile);
            Controls.Add(labelControl3);
            Controls.Add(KBLimit);
            Controls.Add(InputDirectory);
            Controls.Add(labelControl1);
            Controls.Add(InputPath);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "Extract_Attachments";
            Text = "Extract Attachments";
            ((System.ComponentModel.ISupportInitialize)InputPath.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)KBLimit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)NamingProfile.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit KBLimit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit NamingProfile;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton Run;
    }
}

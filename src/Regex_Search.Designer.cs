namespace Swift_Toolkit
{
    partial class Regex_Search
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
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            this.RegexProfiles = new DevExpress.XtraEditors.MemoEdit();
            this.Profiles = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexProfiles.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(156, 352);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(422, 81);
            this.progressPanel1.TabIndex = 82;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(719, 25);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(65, 23);
            this.InputDirectory.TabIndex = 80;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(587, 352);
            this.Run.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(121, 27);
            this.Run.TabIndex = 79;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(34, 78);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(98, 16);
            this.labelControl2.TabIndex = 78;
            this.labelControl2.Text = "Regex Profiles";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(65, 30);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 77;
            this.labelControl1.Text = "Input Path";
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(156, 26);
            this.InputPath.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(553, 22);
            this.InputPath.TabIndex = 75;
            // 
            // RegexProfiles
            // 
            this.RegexProfiles.EditValue = "[A-Z]{3}.[0-9]{3,4}.[0-9]{3,4}.[0-9]{3,4}";
            this.RegexProfiles.Location = new System.Drawing.Point(155, 76);
            this.RegexProfiles.Margin = new System.Windows.Forms.Padding(4);
            this.RegexProfiles.Name = "RegexProfiles";
            this.RegexProfiles.Size = new System.Drawing.Size(553, 245);
            this.RegexProfiles.TabIndex = 83;
            // 
            // Profiles
            // 
            this.Profiles.Location = new System.Drawing.Point(717, 77);
            this.Profiles.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Profiles.Name = "Profiles";
            this.Profiles.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.Profiles.Size = new System.Drawing.Size(65, 27);
            this.Profiles.TabIndex = 84;
            this.Profiles.Text = "Profiles";
            this.Profiles.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // Regex_Search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(849, 471);
            this.Controls.Add(this.Profiles);
            this.Controls.Add(this.RegexProfiles);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Regex_Search";
            this.Text = "Regex Search";
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexProfiles.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit InputPath;
        private DevExpress.XtraEditors.MemoEdit RegexProfiles;
        private DevExpress.XtraEditors.SimpleButton Profiles;
    }
}

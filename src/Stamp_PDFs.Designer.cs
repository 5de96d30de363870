using DevExpress.Utils.Svg;

namespace Swift_Toolkit
{
    partial class Stamp_PDFs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Stamp_PDFs));
            this.ScalePDF = new DevExpress.XtraEditors.CheckEdit();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.OutputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.InputDirectory = new DevExpress.XtraEditors.SimpleButton();
            this.Run = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ColourProfile = new DevExpress.XtraEditors.ColorEdit();
            this.FontSize = new DevExpress.XtraEditors.SpinEdit();
            this.PositionProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.FontProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.StampProfile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.OutputPath = new DevExpress.XtraEditors.TextEdit();
            this.InputPath = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalePDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColourProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ScalePDF
            // 
            this.ScalePDF.EditValue = true;
            this.ScalePDF.Location = new System.Drawing.Point(495, 246);
            this.ScalePDF.Name = "ScalePDF";
            this.ScalePDF.Properties.Caption = "Scale PDF";
            this.ScalePDF.Size = new System.Drawing.Size(135, 20);
            this.ScalePDF.TabIndex = 38;
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Location = new System.Drawing.Point(125, 298);
            this.progressPanel1.LookAndFeel.SkinMaskColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.SkinMaskColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(13)))), ((int)(((byte)(225)))));
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(362, 66);
            this.progressPanel1.TabIndex = 37;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Dots;
            // 
            // OutputDirectory
            // 
            this.OutputDirectory.Location = new System.Drawing.Point(607, 88);
            this.OutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputDirectory.Name = "OutputDirectory";
            this.OutputDirectory.Size = new System.Drawing.Size(56, 22);
            this.OutputDirectory.TabIndex = 36;
            this.OutputDirectory.Text = ". . .";
            this.OutputDirectory.Click += new System.EventHandler(this.OutputDirectory_Click);
            // 
            // InputDirectory
            // 
            this.InputDirectory.Location = new System.Drawing.Point(607, 40);
            this.InputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputDirectory.Name = "InputDirectory";
            this.InputDirectory.Size = new System.Drawing.Size(56, 22);
            this.InputDirectory.TabIndex = 35;
            this.InputDirectory.Text = ". . .";
            this.InputDirectory.Click += new System.EventHandler(this.InputDirectory_Click);
            // 
            // Run
            // 
            this.Run.Location = new System.Drawing.Point(495, 298);
            this.Run.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Run.Name = "Run";
            this.Run.Size = new System.Drawing.Size(104, 22);
            this.Run.TabIndex = 34;
            this.Run.Text = "Run";
            this.Run.Click += new System.EventHandler(this.Run_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(424, 192);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(63, 16);
            this.labelControl7.TabIndex = 33;
            this.labelControl7.Text = "Font Size";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(459, 144);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(28, 16);
            this.labelControl6.TabIndex = 32;
            this.labelControl6.Text = "Font";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(78, 247);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(42, 16);
            this.labelControl5.TabIndex = 31;
            this.labelControl5.Text = "Colour";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(64, 192);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(56, 16);
            this.labelControl4.TabIndex = 30;
            this.labelControl4.Text = "Position";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(71, 144);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(49, 16);
            this.labelControl3.TabIndex = 29;
            this.labelControl3.Text = "Profile";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(38, 92);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(77, 16);
            this.labelControl2.TabIndex = 28;
            this.labelControl2.Text = "Output Path";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(47, 44);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 16);
            this.labelControl1.TabIndex = 27;
            this.labelControl1.Text = "Input Path";
            // 
            // ColourProfile
            // 
            this.ColourProfile.EditValue = System.Drawing.Color.Black;
            this.ColourProfile.Location = new System.Drawing.Point(125, 244);
            this.ColourProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ColourProfile.Name = "ColourProfile";
            this.ColourProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ColourProfile.Size = new System.Drawing.Size(275, 22);
            this.ColourProfile.TabIndex = 26;
            // 
            // FontSize
            // 
            this.FontSize.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.FontSize.Location = new System.Drawing.Point(495, 189);
            this.FontSize.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontSize.Name = "FontSize";
            this.FontSize.Properties.Appearance.Options.UseTextOptions = true;
            this.FontSize.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FontSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FontSize.Properties.IsFloatValue = false;
            this.FontSize.Properties.MaskSettings.Set("mask", "N00");
            this.FontSize.Properties.MaxValue = new decimal(new int[] {
            26,
            0,
            0,
            0});
            this.FontSize.Properties.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.FontSize.Size = new System.Drawing.Size(104, 22);
            this.FontSize.TabIndex = 25;
            // 
            // PositionProfile
            // 
            this.PositionProfile.EditValue = "Top-Right";
            this.PositionProfile.Location = new System.Drawing.Point(125, 189);
            this.PositionProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.PositionProfile.Name = "PositionProfile";
            this.PositionProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PositionProfile.Properties.Items.AddRange(new object[] {
            "Top-Right",
            "Top-Centre",
            "Top-Left",
            "Bottom-Right",
            "Bottom-Centre",
            "Bottom-Left"});
            this.PositionProfile.Size = new System.Drawing.Size(275, 22);
            this.PositionProfile.TabIndex = 24;
            // 
            // FontProfile
            // 
            this.FontProfile.EditValue = "Helvetica";
            this.FontProfile.Location = new System.Drawing.Point(495, 141);
            this.FontProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.FontProfile.Name = "FontProfile";
            this.FontProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FontProfile.Properties.Items.AddRange(new object[] {
            "Courier",
            "Courier-Bold",
            "Helvetica",
            "Helvetica-Bold",
            "Times-Roman"});
            this.FontProfile.Size = new System.Drawing.Size(104, 22);
            this.FontProfile.TabIndex = 23;
            // 
            // StampProfile
            // 
            this.StampProfile.EditValue = "4-Digit Underscore (from 2nd Page)";
            this.StampProfile.Location = new System.Drawing.Point(125, 141);
            this.StampProfile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.StampProfile.Name = "StampProfile";
            this.StampProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.StampProfile.Properties.Items.AddRange(new object[] {
            "4-Digit Underscore",
            "4-Digit Underscore (from 2nd Page)",
            "Standard Document ID"});
            this.StampProfile.Size = new System.Drawing.Size(275, 22);
            this.StampProfile.TabIndex = 22;
            // 
            // OutputPath
            // 
            this.OutputPath.Location = new System.Drawing.Point(125, 89);
            this.OutputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OutputPath.Name = "OutputPath";
            this.OutputPath.Size = new System.Drawing.Size(474, 22);
            this.OutputPath.TabIndex = 21;
            // 
            // InputPath
            // 
            this.InputPath.Location = new System.Drawing.Point(125, 41);
            this.InputPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.InputPath.Name = "InputPath";
            this.InputPath.Size = new System.Drawing.Size(474, 22);
            this.InputPath.TabIndex = 20;
            // 
            // Stamp_PDFs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 426);
            this.Controls.Add(this.ScalePDF);
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.OutputDirectory);
            this.Controls.Add(this.InputDirectory);
            this.Controls.Add(this.Run);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.ColourProfile);
            this.Controls.Add(this.FontSize);
            this.Controls.Add(this.PositionProfile);
            this.Controls.Add(this.FontProfile);
            this.Controls.Add(this.StampProfile);
            this.Controls.Add(this.OutputPath);
            this.Controls.Add(this.InputPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("Stamp_PDFs.IconOptions.SvgImage")));
            this.MaximizeBox = false;
            this.Name = "Stamp_PDFs";
            this.Text = "Stamp PDFs";
            ((System.ComponentModel.ISupportInitialize)(this.ScalePDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColourProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PositionProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StampProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutputPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputPath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.CheckEdit ScalePDF;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.SimpleButton OutputDirectory;
        private DevExpress.XtraEditors.SimpleButton InputDirectory;
        private DevExpress.XtraEditors.SimpleButton Run;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ColorEdit ColourProfile;
        private DevExpress.XtraEditors.SpinEdit FontSize;
        private DevExpress.XtraEditors.ComboBoxEdit PositionProfile;
        private DevExpress.XtraEditors.ComboBoxEdit FontProfile;
        private DevExpress.XtraEditors.ComboBoxEdit StampProfile;
        private DevExpress.XtraEditors.TextEdit OutputPath;
        private DevExpress.XtraEditors.TextEdit InputPath;
    }
}

namespace Swift_Toolkit
{
    partial class Regex_Search_Profiles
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
            this.RegexList = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.RegexList)).BeginInit();
            this.SuspendLayout();
            // 
            // RegexList
            // 
            this.RegexList.CheckOnClick = true;
            this.RegexList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RegexList.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Dates"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Document IDs"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Email Addresses"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Full Names"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Physical Addresses"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "Phone Numbers"),
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(null, "URLs")});
            this.RegexList.Location = new System.Drawing.Point(0, 0);
            this.RegexList.Name = "RegexList";
            this.RegexList.Size = new System.Drawing.Size(261, 327);
            this.RegexList.TabIndex = 1;
            // 
            // Regex_Search_Profiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(261, 327);
            this.Controls.Add(this.RegexList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "Regex_Search_Profiles";
            this.Text = "Regex Search Profiles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Regex_Search_Profiles_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Regex_Search_Profiles_FormClosed);
            this.Load += new System.EventHandler(this.Regex_Search_Profiles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RegexList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckedListBoxControl RegexList;
    }
}

namespace ObvaVia
{
    partial class AppChose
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
            this.PBUpdate = new System.Windows.Forms.ProgressBar();
            this.PButtonArea = new System.Windows.Forms.Panel();
            this.PAD = new System.Windows.Forms.Panel();
            this.WBAds = new System.Windows.Forms.WebBrowser();
            this.PAD.SuspendLayout();
            this.SuspendLayout();
            // 
            // PBUpdate
            // 
            this.PBUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PBUpdate.Location = new System.Drawing.Point(10, 506);
            this.PBUpdate.Name = "PBUpdate";
            this.PBUpdate.Size = new System.Drawing.Size(756, 29);
            this.PBUpdate.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.PBUpdate.TabIndex = 0;
            // 
            // PButtonArea
            // 
            this.PButtonArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PButtonArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PButtonArea.Location = new System.Drawing.Point(431, 9);
            this.PButtonArea.Name = "PButtonArea";
            this.PButtonArea.Size = new System.Drawing.Size(335, 488);
            this.PButtonArea.TabIndex = 1;
            // 
            // PAD
            // 
            this.PAD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PAD.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PAD.Controls.Add(this.WBAds);
            this.PAD.Location = new System.Drawing.Point(10, 7);
            this.PAD.Name = "PAD";
            this.PAD.Size = new System.Drawing.Size(415, 488);
            this.PAD.TabIndex = 2;
            // 
            // WBAds
            // 
            this.WBAds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WBAds.Location = new System.Drawing.Point(0, 0);
            this.WBAds.MinimumSize = new System.Drawing.Size(20, 20);
            this.WBAds.Name = "WBAds";
            this.WBAds.Size = new System.Drawing.Size(415, 488);
            this.WBAds.TabIndex = 0;
            this.WBAds.Url = new System.Uri("http://www.appserver.example/Menu/APPAD/AD.php", System.UriKind.Absolute);
            // 
            // AppChose
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.PAD);
            this.Controls.Add(this.PButtonArea);
            this.Controls.Add(this.PBUpdate);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 768);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "AppChose";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "程序列表";
            this.PAD.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ProgressBar PBUpdate;
        private System.Windows.Forms.Panel PButtonArea;
        private System.Windows.Forms.Panel PAD;
        private System.Windows.Forms.WebBrowser WBAds;
    }
}

namespace ObvaVia
{
    partial class Setting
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
            this.LVApps = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // LVApps
            // 
            this.LVApps.Columns.Add("AppID", 60);
            this.LVApps.Columns.Add("AppCode", 70);
            this.LVApps.Columns.Add("AppName", 100);
            this.LVApps.Columns.Add("NewVersion", 80);
            this.LVApps.Columns.Add("ExeName", 90);
            this.LVApps.Columns.Add("PackageName", 100);
            this.LVApps.Columns.Add("UpdateURL", 180);
            this.LVApps.Columns.Add("Setting", 80);
            this.LVApps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LVApps.FullRowSelect = true;
            this.LVApps.LabelEdit = false;
            this.LVApps.Name = "LVApps";
            this.LVApps.TabIndex = 0;
            this.LVApps.View = System.Windows.Forms.View.Details;
            // 
            // Setting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(784, 361);
            this.Controls.Add(this.LVApps);
            this.Name = "Setting";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "程序设置";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView LVApps;
    }
}

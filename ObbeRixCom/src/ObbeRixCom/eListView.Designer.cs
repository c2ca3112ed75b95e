namespace ObbeRixCom
{
    partial class eListView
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
            this.SuspendLayout();
            this.Name = "eListView";
            this.Size = new System.Drawing.Size(412, 228);
            this.ResumeLayout(false);
        }
    }
}

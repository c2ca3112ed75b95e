namespace ObbeRixCom
{
    partial class eCombo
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
            this.SelectedIndexChanged += new System.EventHandler(this.eCombo_SelectedIndexChanged);
            this.ResumeLayout(false);
        }
    }
}

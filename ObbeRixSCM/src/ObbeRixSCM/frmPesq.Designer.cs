namespace ObbeRixSCM
{
    partial class frmPesq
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
            this.lvwPesq = new ObbeRixCom.eListView();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvwPesq
            // 
            this.lvwPesq.Location = new System.Drawing.Point(12, 12);
            this.lvwPesq.MultiSelect = false;
            this.lvwPesq.Name = "lvwPesq";
            this.lvwPesq.Size = new System.Drawing.Size(420, 300);
            this.lvwPesq.TabIndex = 0;
            this.lvwPesq.DoubleClick += new System.EventHandler(this.butOk_Click);
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(252, 322);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(87, 35);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "Ok";
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancelar
            // 
            this.butCancelar.Location = new System.Drawing.Point(345, 322);
            this.butCancelar.Name = "butCancelar";
            this.butCancelar.Size = new System.Drawing.Size(87, 35);
            this.butCancelar.TabIndex = 2;
            this.butCancelar.Text = "Cancelar";
            this.butCancelar.Click += new System.EventHandler(this.butCancelar_Click);
            // 
            // frmPesq
            // 
            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancelar;
            this.ClientSize = new System.Drawing.Size(444, 369);
            this.Controls.Add(this.lvwPesq);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmPesq";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pesquisa";
            this.Load += new System.EventHandler(this.frmPesq_Load);
            this.ResumeLayout(false);
        }

        private ObbeRixCom.eListView lvwPesq;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancelar;
    }
}

namespace ObbeRixSCM
{
    partial class frmPrincipal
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
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblServerPort = new System.Windows.Forms.Label();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.txtPrinter = new System.Windows.Forms.TextBox();
            this.lblServerAddress = new System.Windows.Forms.Label();
            this.txtServerAddress = new System.Windows.Forms.TextBox();
            this.lvwEmpresas = new ObbeRixCom.eListView();
            this.butNova = new System.Windows.Forms.Button();
            this.butAlterar = new System.Windows.Forms.Button();
            this.butGravar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(12, 18);
            this.lblServer.Name = "lblServer";
            this.lblServer.Text = "Servidor SQL";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(130, 15);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(300, 20);
            this.txtServer.TabIndex = 0;
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(12, 46);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Text = "Utilizador";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(130, 43);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(300, 20);
            this.txtLogin.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 74);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Palavra-passe";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 71);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(300, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblServerPort
            // 
            this.lblServerPort.AutoSize = true;
            this.lblServerPort.Location = new System.Drawing.Point(12, 102);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Text = "Porta do serviço";
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(130, 99);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(300, 20);
            this.txtServerPort.TabIndex = 3;
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(12, 130);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Text = "Impressora";
            // 
            // txtPrinter
            // 
            this.txtPrinter.Location = new System.Drawing.Point(130, 127);
            this.txtPrinter.Name = "txtPrinter";
            this.txtPrinter.Size = new System.Drawing.Size(300, 20);
            this.txtPrinter.TabIndex = 4;
            // 
            // lblServerAddress
            // 
            this.lblServerAddress.AutoSize = true;
            this.lblServerAddress.Location = new System.Drawing.Point(12, 158);
            this.lblServerAddress.Name = "lblServerAddress";
            this.lblServerAddress.Text = "Endereço do serviço";
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.Location = new System.Drawing.Point(130, 155);
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.Size = new System.Drawing.Size(300, 20);
            this.txtServerAddress.TabIndex = 5;
            // 
            // lvwEmpresas
            // 
            this.lvwEmpresas.Location = new System.Drawing.Point(12, 190);
            this.lvwEmpresas.MultiSelect = false;
            this.lvwEmpresas.Name = "lvwEmpresas";
            this.lvwEmpresas.Size = new System.Drawing.Size(575, 220);
            this.lvwEmpresas.TabIndex = 6;
            this.lvwEmpresas.DoubleClick += new System.EventHandler(this.butAlterar_Click);
            // 
            // butNova
            // 
            this.butNova.Location = new System.Drawing.Point(12, 420);
            this.butNova.Name = "butNova";
            this.butNova.Size = new System.Drawing.Size(87, 35);
            this.butNova.TabIndex = 7;
            this.butNova.Text = "Nova";
            this.butNova.Click += new System.EventHandler(this.butNova_Click);
            // 
            // butAlterar
            // 
            this.butAlterar.Location = new System.Drawing.Point(105, 420);
            this.butAlterar.Name = "butAlterar";
            this.butAlterar.Size = new System.Drawing.Size(87, 35);
            this.butAlterar.TabIndex = 8;
            this.butAlterar.Text = "Alterar";
            this.butAlterar.Click += new System.EventHandler(this.butAlterar_Click);
            // 
            // butGravar
            // 
            this.butGravar.Location = new System.Drawing.Point(500, 420);
            this.butGravar.Name = "butGravar";
            this.butGravar.Size = new System.Drawing.Size(87, 35);
            this.butGravar.TabIndex = 9;
            this.butGravar.Text = "Gravar";
            this.butGravar.Click += new System.EventHandler(this.butGravar_Click);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 467);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblServerPort);
            this.Controls.Add(this.txtServerPort);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.txtPrinter);
            this.Controls.Add(this.lblServerAddress);
            this.Controls.Add(this.txtServerAddress);
            this.Controls.Add(this.lvwEmpresas);
            this.Controls.Add(this.butNova);
            this.Controls.Add(this.butAlterar);
            this.Controls.Add(this.butGravar);
            this.Name = "frmPrincipal";
            this.Text = "ObbeRix - Configuração do Serviço";
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblServerPort;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.TextBox txtPrinter;
        private System.Windows.Forms.Label lblServerAddress;
        private System.Windows.Forms.TextBox txtServerAddress;
        private ObbeRixCom.eListView lvwEmpresas;
        private System.Windows.Forms.Button butNova;
        private System.Windows.Forms.Button butAlterar;
        private System.Windows.Forms.Button butGravar;
    }
}

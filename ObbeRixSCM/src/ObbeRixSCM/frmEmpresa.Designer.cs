namespace ObbeRixSCM
{
    partial class frmEmpresa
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmpresa));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescricao = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtContribuinte = new System.Windows.Forms.TextBox();
            this.txtAPIKey = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.butNewKey = new System.Windows.Forms.Button();
            this.butCancelar = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.txtAno = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.eselCodigo = new ObbeRixCom.eCombo();
            this.label6 = new System.Windows.Forms.Label();
            this.eselInvoice = new ObbeRixCom.eCombo();
            this.eselInvoiceReceipt = new ObbeRixCom.eCombo();
            this.label7 = new System.Windows.Forms.Label();
            this.eselSimplifiedInvoice = new ObbeRixCom.eCombo();
            this.label8 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkValidaCliContrib = new System.Windows.Forms.CheckBox();
            this.lblUtilConfig = new System.Windows.Forms.Label();
            this.butUtilConfig = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.txtUtilConfig = new System.Windows.Forms.TextBox();
            this.chkActivaProdutos = new System.Windows.Forms.CheckBox();
            this.chkActivaClientes = new System.Windows.Forms.CheckBox();
            this.lblProdutoTemplate = new System.Windows.Forms.Label();
            this.lblClienteTemplate = new System.Windows.Forms.Label();
            this.butProdutoTemplate = new System.Windows.Forms.Button();
            this.butClienteTemplate = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.txtProdutoTemplate = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtClienteTemplate = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkPayment = new System.Windows.Forms.CheckBox();
            this.chkProforma = new System.Windows.Forms.CheckBox();
            this.chkQuote = new System.Windows.Forms.CheckBox();
            this.chkDevolution = new System.Windows.Forms.CheckBox();
            this.chkShipping = new System.Windows.Forms.CheckBox();
            this.chkTransport = new System.Windows.Forms.CheckBox();
            this.chkDebitNote = new System.Windows.Forms.CheckBox();
            this.chkCreditNote = new System.Windows.Forms.CheckBox();
            this.chkSimplifiedInvoice = new System.Windows.Forms.CheckBox();
            this.chkInvoiceReceipt = new System.Windows.Forms.CheckBox();
            this.chkInvoice = new System.Windows.Forms.CheckBox();
            this.eselPayment = new ObbeRixCom.eCombo();
            this.label16 = new System.Windows.Forms.Label();
            this.eselProforma = new ObbeRixCom.eCombo();
            this.label15 = new System.Windows.Forms.Label();
            this.eselQuote = new ObbeRixCom.eCombo();
            this.label14 = new System.Windows.Forms.Label();
            this.eselDevolution = new ObbeRixCom.eCombo();
            this.label13 = new System.Windows.Forms.Label();
            this.eselShipping = new ObbeRixCom.eCombo();
            this.label12 = new System.Windows.Forms.Label();
            this.eselTransport = new ObbeRixCom.eCombo();
            this.Label = new System.Windows.Forms.Label();
            this.eselDebitNote = new ObbeRixCom.eCombo();
            this.label10 = new System.Windows.Forms.Label();
            this.eselCreditNote = new ObbeRixCom.eCombo();
            this.label9 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Código da Empresa";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Descrição";
            // 
            // txtDescricao
            // 
            this.txtDescricao.Location = new System.Drawing.Point(111, 53);
            this.txtDescricao.Name = "txtDescricao";
            this.txtDescricao.ReadOnly = true;
            this.txtDescricao.Size = new System.Drawing.Size(369, 20);
            this.txtDescricao.TabIndex = 3;
            this.txtDescricao.Enter += new System.EventHandler(this.txt_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Contribuinte";
            // 
            // txtContribuinte
            // 
            this.txtContribuinte.Location = new System.Drawing.Point(111, 91);
            this.txtContribuinte.Name = "txtContribuinte";
            this.txtContribuinte.ReadOnly = true;
            this.txtContribuinte.Size = new System.Drawing.Size(128, 20);
            this.txtContribuinte.TabIndex = 5;
            this.txtContribuinte.Enter += new System.EventHandler(this.txt_Enter);
            // 
            // txtAPIKey
            // 
            this.txtAPIKey.Location = new System.Drawing.Point(111, 127);
            this.txtAPIKey.MaxLength = 40;
            this.txtAPIKey.Name = "txtAPIKey";
            this.txtAPIKey.Size = new System.Drawing.Size(322, 20);
            this.txtAPIKey.TabIndex = 7;
            this.txtAPIKey.Enter += new System.EventHandler(this.txt_Enter);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "API Key";
            // 
            // butNewKey
            // 
            this.butNewKey.Location = new System.Drawing.Point(436, 121);
            this.butNewKey.Name = "butNewKey";
            this.butNewKey.Size = new System.Drawing.Size(44, 30);
            this.butNewKey.TabIndex = 8;
            this.butNewKey.Text = "Nova";
            this.butNewKey.UseVisualStyleBackColor = true;
            this.butNewKey.Click += new System.EventHandler(this.butNewKey_Click);
            // 
            // butCancelar
            // 
            this.butCancelar.Location = new System.Drawing.Point(419, 376);
            this.butCancelar.Name = "butCancelar";
            this.butCancelar.Size = new System.Drawing.Size(87, 35);
            this.butCancelar.TabIndex = 9;
            this.butCancelar.Text = "Cancelar";
            this.butCancelar.UseVisualStyleBackColor = true;
            this.butCancelar.Click += new System.EventHandler(this.butCancelar_Click);
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(326, 376);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(87, 35);
            this.butOk.TabIndex = 10;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // txtAno
            // 
            this.txtAno.Location = new System.Drawing.Point(352, 91);
            this.txtAno.Name = "txtAno";
            this.txtAno.ReadOnly = true;
            this.txtAno.Size = new System.Drawing.Size(128, 20);
            this.txtAno.TabIndex = 12;
            this.txtAno.Enter += new System.EventHandler(this.txt_Enter);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(320, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Ano";
            // 
            // eselCodigo
            // 
            this.eselCodigo.Chave = "";
            this.eselCodigo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselCodigo.FormattingEnabled = true;
            this.eselCodigo.Lista = "";
            this.eselCodigo.Location = new System.Drawing.Point(111, 16);
            this.eselCodigo.Name = "eselCodigo";
            this.eselCodigo.Size = new System.Drawing.Size(96, 21);
            this.eselCodigo.TabIndex = 0;
            this.eselCodigo.onSelClick += new ObbeRixCom.eCombo.onSelClickEventHandler(this.eselCodigo_onSelClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Fatura";
            // 
            // eselInvoice
            // 
            this.eselInvoice.Chave = "";
            this.eselInvoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselInvoice.FormattingEnabled = true;
            this.eselInvoice.Lista = "";
            this.eselInvoice.Location = new System.Drawing.Point(102, 17);
            this.eselInvoice.Name = "eselInvoice";
            this.eselInvoice.Size = new System.Drawing.Size(323, 21);
            this.eselInvoice.TabIndex = 14;
            // 
            // eselInvoiceReceipt
            // 
            this.eselInvoiceReceipt.Chave = "";
            this.eselInvoiceReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselInvoiceReceipt.FormattingEnabled = true;
            this.eselInvoiceReceipt.Lista = "";
            this.eselInvoiceReceipt.Location = new System.Drawing.Point(102, 48);
            this.eselInvoiceReceipt.Name = "eselInvoiceReceipt";
            this.eselInvoiceReceipt.Size = new System.Drawing.Size(323, 21);
            this.eselInvoiceReceipt.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Fatura-Recibo";
            // 
            // eselSimplifiedInvoice
            // 
            this.eselSimplifiedInvoice.Chave = "";
            this.eselSimplifiedInvoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselSimplifiedInvoice.FormattingEnabled = true;
            this.eselSimplifiedInvoice.Lista = "";
            this.eselSimplifiedInvoice.Location = new System.Drawing.Point(102, 75);
            this.eselSimplifiedInvoice.Name = "eselSimplifiedInvoice";
            this.eselSimplifiedInvoice.Size = new System.Drawing.Size(323, 21);
            this.eselSimplifiedInvoice.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Fatura Simplificada";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(494, 351);
            this.tabControl1.TabIndex = 19;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chkValidaCliContrib);
            this.tabPage1.Controls.Add(this.lblUtilConfig);
            this.tabPage1.Controls.Add(this.butUtilConfig);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.txtUtilConfig);
            this.tabPage1.Controls.Add(this.chkActivaProdutos);
            this.tabPage1.Controls.Add(this.chkActivaClientes);
            this.tabPage1.Controls.Add(this.lblProdutoTemplate);
            this.tabPage1.Controls.Add(this.lblClienteTemplate);
            this.tabPage1.Controls.Add(this.butProdutoTemplate);
            this.tabPage1.Controls.Add(this.butClienteTemplate);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.txtProdutoTemplate);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.txtClienteTemplate);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.eselCodigo);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.txtDescricao);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.txtContribuinte);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtAno);
            this.tabPage1.Controls.Add(this.txtAPIKey);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.butNewKey);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(486, 325);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Base";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chkValidaCliContrib
            // 
            this.chkValidaCliContrib.AutoSize = true;
            this.chkValidaCliContrib.Location = new System.Drawing.Point(111, 253);
            this.chkValidaCliContrib.Name = "chkValidaCliContrib";
            this.chkValidaCliContrib.Size = new System.Drawing.Size(172, 17);
            this.chkValidaCliContrib.TabIndex = 27;
            this.chkValidaCliContrib.Text = "Valida Clientes por Contribuinte";
            this.chkValidaCliContrib.UseVisualStyleBackColor = true;
            // 
            // lblUtilConfig
            // 
            this.lblUtilConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUtilConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUtilConfig.Location = new System.Drawing.Point(283, 166);
            this.lblUtilConfig.Name = "lblUtilConfig";
            this.lblUtilConfig.Size = new System.Drawing.Size(197, 20);
            this.lblUtilConfig.TabIndex = 26;
            // 
            // butUtilConfig
            // 
            this.butUtilConfig.Location = new System.Drawing.Point(245, 165);
            this.butUtilConfig.Name = "butUtilConfig";
            this.butUtilConfig.Size = new System.Drawing.Size(32, 20);
            this.butUtilConfig.TabIndex = 25;
            this.butUtilConfig.Text = "...";
            this.butUtilConfig.UseVisualStyleBackColor = true;
            this.butUtilConfig.Click += new System.EventHandler(this.butUtilConfig_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 169);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 13);
            this.label19.TabIndex = 23;
            this.label19.Text = "Utilizador Base";
            // 
            // txtUtilConfig
            // 
            this.txtUtilConfig.Location = new System.Drawing.Point(111, 166);
            this.txtUtilConfig.Name = "txtUtilConfig";
            this.txtUtilConfig.Size = new System.Drawing.Size(128, 20);
            this.txtUtilConfig.TabIndex = 24;
            this.txtUtilConfig.Enter += new System.EventHandler(this.txt_Enter);
            this.txtUtilConfig.Leave += new System.EventHandler(this.txtUtilConfig_Leave);
            // 
            // chkActivaProdutos
            // 
            this.chkActivaProdutos.AutoSize = true;
            this.chkActivaProdutos.Location = new System.Drawing.Point(9, 276);
            this.chkActivaProdutos.Name = "chkActivaProdutos";
            this.chkActivaProdutos.Size = new System.Drawing.Size(149, 17);
            this.chkActivaProdutos.TabIndex = 22;
            this.chkActivaProdutos.Text = "Ativa Criação de Produtos";
            this.chkActivaProdutos.UseVisualStyleBackColor = true;
            // 
            // chkActivaClientes
            // 
            this.chkActivaClientes.AutoSize = true;
            this.chkActivaClientes.Location = new System.Drawing.Point(9, 206);
            this.chkActivaClientes.Name = "chkActivaClientes";
            this.chkActivaClientes.Size = new System.Drawing.Size(144, 17);
            this.chkActivaClientes.TabIndex = 21;
            this.chkActivaClientes.Text = "Ativa Criação de Clientes";
            this.chkActivaClientes.UseVisualStyleBackColor = true;
            // 
            // lblProdutoTemplate
            // 
            this.lblProdutoTemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblProdutoTemplate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblProdutoTemplate.Location = new System.Drawing.Point(283, 299);
            this.lblProdutoTemplate.Name = "lblProdutoTemplate";
            this.lblProdutoTemplate.Size = new System.Drawing.Size(197, 20);
            this.lblProdutoTemplate.TabIndex = 20;
            // 
            // lblClienteTemplate
            // 
            this.lblClienteTemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblClienteTemplate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblClienteTemplate.Location = new System.Drawing.Point(283, 229);
            this.lblClienteTemplate.Name = "lblClienteTemplate";
            this.lblClienteTemplate.Size = new System.Drawing.Size(197, 20);
            this.lblClienteTemplate.TabIndex = 19;
            // 
            // butProdutoTemplate
            // 
            this.butProdutoTemplate.Location = new System.Drawing.Point(245, 299);
            this.butProdutoTemplate.Name = "butProdutoTemplate";
            this.butProdutoTemplate.Size = new System.Drawing.Size(32, 20);
            this.butProdutoTemplate.TabIndex = 18;
            this.butProdutoTemplate.Text = "...";
            this.butProdutoTemplate.UseVisualStyleBackColor = true;
            this.butProdutoTemplate.Click += new System.EventHandler(this.butProdutoTemplate_Click);
            // 
            // butClienteTemplate
            // 
            this.butClienteTemplate.Location = new System.Drawing.Point(245, 228);
            this.butClienteTemplate.Name = "butClienteTemplate";
            this.butClienteTemplate.Size = new System.Drawing.Size(32, 20);
            this.butClienteTemplate.TabIndex = 17;
            this.butClienteTemplate.Text = "...";
            this.butClienteTemplate.UseVisualStyleBackColor = true;
            this.butClienteTemplate.Click += new System.EventHandler(this.butClienteTemplate_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(29, 299);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(71, 13);
            this.label17.TabIndex = 15;
            this.label17.Text = "Produto Base";
            // 
            // txtProdutoTemplate
            // 
            this.txtProdutoTemplate.Location = new System.Drawing.Point(111, 299);
            this.txtProdutoTemplate.Name = "txtProdutoTemplate";
            this.txtProdutoTemplate.Size = new System.Drawing.Size(128, 20);
            this.txtProdutoTemplate.TabIndex = 16;
            this.txtProdutoTemplate.Enter += new System.EventHandler(this.tx_Enter);
            this.txtProdutoTemplate.Leave += new System.EventHandler(this.txtProdutoTemplate_Leave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(29, 230);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 13);
            this.label11.TabIndex = 13;
            this.label11.Text = "Cliente Base";
            // 
            // txtClienteTemplate
            // 
            this.txtClienteTemplate.Location = new System.Drawing.Point(111, 229);
            this.txtClienteTemplate.Name = "txtClienteTemplate";
            this.txtClienteTemplate.Size = new System.Drawing.Size(128, 20);
            this.txtClienteTemplate.TabIndex = 14;
            this.txtClienteTemplate.Enter += new System.EventHandler(this.tx_Enter);
            this.txtClienteTemplate.Leave += new System.EventHandler(this.txtClienteTemplate_Leave);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chkPayment);
            this.tabPage2.Controls.Add(this.chkProforma);
            this.tabPage2.Controls.Add(this.chkQuote);
            this.tabPage2.Controls.Add(this.chkDevolution);
            this.tabPage2.Controls.Add(this.chkShipping);
            this.tabPage2.Controls.Add(this.chkTransport);
            this.tabPage2.Controls.Add(this.chkDebitNote);
            this.tabPage2.Controls.Add(this.chkCreditNote);
            this.tabPage2.Controls.Add(this.chkSimplifiedInvoice);
            this.tabPage2.Controls.Add(this.chkInvoiceReceipt);
            this.tabPage2.Controls.Add(this.chkInvoice);
            this.tabPage2.Controls.Add(this.eselPayment);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.eselProforma);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.eselQuote);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.eselDevolution);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.eselShipping);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.eselTransport);
            this.tabPage2.Controls.Add(this.Label);
            this.tabPage2.Controls.Add(this.eselDebitNote);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.eselCreditNote);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.eselSimplifiedInvoice);
            this.tabPage2.Controls.Add(this.eselInvoice);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.eselInvoiceReceipt);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(486, 325);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Tipos de Movimento";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chkPayment
            // 
            this.chkPayment.AutoSize = true;
            this.chkPayment.Location = new System.Drawing.Point(430, 295);
            this.chkPayment.Name = "chkPayment";
            this.chkPayment.Size = new System.Drawing.Size(50, 17);
            this.chkPayment.TabIndex = 45;
            this.chkPayment.Text = "Ativa";
            this.chkPayment.UseVisualStyleBackColor = true;
            // 
            // chkProforma
            // 
            this.chkProforma.AutoSize = true;
            this.chkProforma.Location = new System.Drawing.Point(430, 268);
            this.chkProforma.Name = "chkProforma";
            this.chkProforma.Size = new System.Drawing.Size(50, 17);
            this.chkProforma.TabIndex = 44;
            this.chkProforma.Text = "Ativa";
            this.chkProforma.UseVisualStyleBackColor = true;
            // 
            // chkQuote
            // 
            this.chkQuote.AutoSize = true;
            this.chkQuote.Location = new System.Drawing.Point(430, 241);
            this.chkQuote.Name = "chkQuote";
            this.chkQuote.Size = new System.Drawing.Size(50, 17);
            this.chkQuote.TabIndex = 43;
            this.chkQuote.Text = "Ativa";
            this.chkQuote.UseVisualStyleBackColor = true;
            // 
            // chkDevolution
            // 
            this.chkDevolution.AutoSize = true;
            this.chkDevolution.Enabled = false;
            this.chkDevolution.Location = new System.Drawing.Point(430, 214);
            this.chkDevolution.Name = "chkDevolution";
            this.chkDevolution.Size = new System.Drawing.Size(50, 17);
            this.chkDevolution.TabIndex = 42;
            this.chkDevolution.Text = "Ativa";
            this.chkDevolution.UseVisualStyleBackColor = true;
            // 
            // chkShipping
            // 
            this.chkShipping.AutoSize = true;
            this.chkShipping.Enabled = false;
            this.chkShipping.Location = new System.Drawing.Point(430, 187);
            this.chkShipping.Name = "chkShipping";
            this.chkShipping.Size = new System.Drawing.Size(50, 17);
            this.chkShipping.TabIndex = 41;
            this.chkShipping.Text = "Ativa";
            this.chkShipping.UseVisualStyleBackColor = true;
            // 
            // chkTransport
            // 
            this.chkTransport.AutoSize = true;
            this.chkTransport.Enabled = false;
            this.chkTransport.Location = new System.Drawing.Point(430, 160);
            this.chkTransport.Name = "chkTransport";
            this.chkTransport.Size = new System.Drawing.Size(50, 17);
            this.chkTransport.TabIndex = 40;
            this.chkTransport.Text = "Ativa";
            this.chkTransport.UseVisualStyleBackColor = true;
            // 
            // chkDebitNote
            // 
            this.chkDebitNote.AutoSize = true;
            this.chkDebitNote.Location = new System.Drawing.Point(430, 130);
            this.chkDebitNote.Name = "chkDebitNote";
            this.chkDebitNote.Size = new System.Drawing.Size(50, 17);
            this.chkDebitNote.TabIndex = 39;
            this.chkDebitNote.Text = "Ativa";
            this.chkDebitNote.UseVisualStyleBackColor = true;
            // 
            // chkCreditNote
            // 
            this.chkCreditNote.AutoSize = true;
            this.chkCreditNote.Location = new System.Drawing.Point(430, 103);
            this.chkCreditNote.Name = "chkCreditNote";
            this.chkCreditNote.Size = new System.Drawing.Size(50, 17);
            this.chkCreditNote.TabIndex = 38;
            this.chkCreditNote.Text = "Ativa";
            this.chkCreditNote.UseVisualStyleBackColor = true;
            // 
            // chkSimplifiedInvoice
            // 
            this.chkSimplifiedInvoice.AutoSize = true;
            this.chkSimplifiedInvoice.Location = new System.Drawing.Point(430, 77);
            this.chkSimplifiedInvoice.Name = "chkSimplifiedInvoice";
            this.chkSimplifiedInvoice.Size = new System.Drawing.Size(50, 17);
            this.chkSimplifiedInvoice.TabIndex = 37;
            this.chkSimplifiedInvoice.Text = "Ativa";
            this.chkSimplifiedInvoice.UseVisualStyleBackColor = true;
            // 
            // chkInvoiceReceipt
            // 
            this.chkInvoiceReceipt.AutoSize = true;
            this.chkInvoiceReceipt.Location = new System.Drawing.Point(430, 50);
            this.chkInvoiceReceipt.Name = "chkInvoiceReceipt";
            this.chkInvoiceReceipt.Size = new System.Drawing.Size(50, 17);
            this.chkInvoiceReceipt.TabIndex = 36;
            this.chkInvoiceReceipt.Text = "Ativa";
            this.chkInvoiceReceipt.UseVisualStyleBackColor = true;
            // 
            // chkInvoice
            // 
            this.chkInvoice.AutoSize = true;
            this.chkInvoice.Location = new System.Drawing.Point(430, 19);
            this.chkInvoice.Name = "chkInvoice";
            this.chkInvoice.Size = new System.Drawing.Size(50, 17);
            this.chkInvoice.TabIndex = 35;
            this.chkInvoice.Text = "Ativa";
            this.chkInvoice.UseVisualStyleBackColor = true;
            // 
            // eselPayment
            // 
            this.eselPayment.Chave = "";
            this.eselPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselPayment.FormattingEnabled = true;
            this.eselPayment.Lista = "";
            this.eselPayment.Location = new System.Drawing.Point(102, 293);
            this.eselPayment.Name = "eselPayment";
            this.eselPayment.Size = new System.Drawing.Size(323, 21);
            this.eselPayment.TabIndex = 34;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 296);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 13);
            this.label16.TabIndex = 33;
            this.label16.Text = "Payment";
            // 
            // eselProforma
            // 
            this.eselProforma.Chave = "";
            this.eselProforma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselProforma.FormattingEnabled = true;
            this.eselProforma.Lista = "";
            this.eselProforma.Location = new System.Drawing.Point(102, 266);
            this.eselProforma.Name = "eselProforma";
            this.eselProforma.Size = new System.Drawing.Size(323, 21);
            this.eselProforma.TabIndex = 32;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 269);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(49, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "Proforma";
            // 
            // eselQuote
            // 
            this.eselQuote.Chave = "";
            this.eselQuote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselQuote.FormattingEnabled = true;
            this.eselQuote.Lista = "";
            this.eselQuote.Location = new System.Drawing.Point(102, 239);
            this.eselQuote.Name = "eselQuote";
            this.eselQuote.Size = new System.Drawing.Size(323, 21);
            this.eselQuote.TabIndex = 30;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 242);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 13);
            this.label14.TabIndex = 29;
            this.label14.Text = "Quote";
            // 
            // eselDevolution
            // 
            this.eselDevolution.Chave = "";
            this.eselDevolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselDevolution.Enabled = false;
            this.eselDevolution.FormattingEnabled = true;
            this.eselDevolution.Lista = "";
            this.eselDevolution.Location = new System.Drawing.Point(102, 212);
            this.eselDevolution.Name = "eselDevolution";
            this.eselDevolution.Size = new System.Drawing.Size(323, 21);
            this.eselDevolution.TabIndex = 28;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Enabled = false;
            this.label13.Location = new System.Drawing.Point(6, 215);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(84, 13);
            this.label13.TabIndex = 27;
            this.label13.Text = "Guia Devolução";
            // 
            // eselShipping
            // 
            this.eselShipping.Chave = "";
            this.eselShipping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselShipping.Enabled = false;
            this.eselShipping.FormattingEnabled = true;
            this.eselShipping.Lista = "";
            this.eselShipping.Location = new System.Drawing.Point(102, 185);
            this.eselShipping.Name = "eselShipping";
            this.eselShipping.Size = new System.Drawing.Size(323, 21);
            this.eselShipping.TabIndex = 26;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Enabled = false;
            this.label12.Location = new System.Drawing.Point(6, 188);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(76, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Guia Remessa";
            // 
            // eselTransport
            // 
            this.eselTransport.Chave = "";
            this.eselTransport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselTransport.Enabled = false;
            this.eselTransport.FormattingEnabled = true;
            this.eselTransport.Lista = "";
            this.eselTransport.Location = new System.Drawing.Point(102, 158);
            this.eselTransport.Name = "eselTransport";
            this.eselTransport.Size = new System.Drawing.Size(323, 21);
            this.eselTransport.TabIndex = 24;
            // 
            // Label
            // 
            this.Label.AutoSize = true;
            this.Label.Enabled = false;
            this.Label.Location = new System.Drawing.Point(6, 161);
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(83, 13);
            this.Label.TabIndex = 23;
            this.Label.Text = "Guia Transporte";
            // 
            // eselDebitNote
            // 
            this.eselDebitNote.Chave = "";
            this.eselDebitNote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselDebitNote.FormattingEnabled = true;
            this.eselDebitNote.Lista = "";
            this.eselDebitNote.Location = new System.Drawing.Point(102, 131);
            this.eselDebitNote.Name = "eselDebitNote";
            this.eselDebitNote.Size = new System.Drawing.Size(323, 21);
            this.eselDebitNote.TabIndex = 22;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 134);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Nota Débito";
            // 
            // eselCreditNote
            // 
            this.eselCreditNote.Chave = "";
            this.eselCreditNote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.eselCreditNote.FormattingEnabled = true;
            this.eselCreditNote.Lista = "";
            this.eselCreditNote.Location = new System.Drawing.Point(102, 104);
            this.eselCreditNote.Name = "eselCreditNote";
            this.eselCreditNote.Size = new System.Drawing.Size(323, 21);
            this.eselCreditNote.TabIndex = 20;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 107);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Nota Crédito";
            // 
            // frmEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 423);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancelar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEmpresa";
            this.Text = "Manutenção da Empresa";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }

        private ObbeRixCom.eCombo eselCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDescricao;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtContribuinte;
        private System.Windows.Forms.TextBox txtAPIKey;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button butNewKey;
        private System.Windows.Forms.Button butCancelar;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.TextBox txtAno;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private ObbeRixCom.eCombo eselInvoice;
        private ObbeRixCom.eCombo eselInvoiceReceipt;
        private System.Windows.Forms.Label label7;
        private ObbeRixCom.eCombo eselSimplifiedInvoice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private ObbeRixCom.eCombo eselPayment;
        private System.Windows.Forms.Label label16;
        private ObbeRixCom.eCombo eselProforma;
        private System.Windows.Forms.Label label15;
        private ObbeRixCom.eCombo eselQuote;
        private System.Windows.Forms.Label label14;
        private ObbeRixCom.eCombo eselDevolution;
        private System.Windows.Forms.Label label13;
        private ObbeRixCom.eCombo eselShipping;
        private System.Windows.Forms.Label label12;
        private ObbeRixCom.eCombo eselTransport;
        private System.Windows.Forms.Label Label;
        private ObbeRixCom.eCombo eselDebitNote;
        private System.Windows.Forms.Label label10;
        private ObbeRixCom.eCombo eselCreditNote;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtProdutoTemplate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtClienteTemplate;
        private System.Windows.Forms.Label lblProdutoTemplate;
        private System.Windows.Forms.Label lblClienteTemplate;
        private System.Windows.Forms.Button butProdutoTemplate;
        private System.Windows.Forms.Button butClienteTemplate;
        private System.Windows.Forms.CheckBox chkActivaProdutos;
        private System.Windows.Forms.CheckBox chkActivaClientes;
        private System.Windows.Forms.CheckBox chkPayment;
        private System.Windows.Forms.CheckBox chkProforma;
        private System.Windows.Forms.CheckBox chkQuote;
        private System.Windows.Forms.CheckBox chkDevolution;
        private System.Windows.Forms.CheckBox chkShipping;
        private System.Windows.Forms.CheckBox chkTransport;
        private System.Windows.Forms.CheckBox chkDebitNote;
        private System.Windows.Forms.CheckBox chkCreditNote;
        private System.Windows.Forms.CheckBox chkSimplifiedInvoice;
        private System.Windows.Forms.CheckBox chkInvoiceReceipt;
        private System.Windows.Forms.CheckBox chkInvoice;
        private System.Windows.Forms.Label lblUtilConfig;
        private System.Windows.Forms.Button butUtilConfig;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtUtilConfig;
        private System.Windows.Forms.CheckBox chkValidaCliContrib;
    }
}

/*
 * Lets the user pick a SQL Server database whose name starts with 'Verba', view its company
 * details and save that database's settings row in the ObbeRix table, which holds an API key, base
 * user, customer and product templates, a movement type per document kind and on/off flags.
 * ShowForm stores the server credentials, the mode and the caller's list view, fills the code
 * combo from the master database, then opens the form modally. Picking a code
 * (eselCodigo_onSelClick) rebuilds every movement-type list through LoadTipoMov and reloads the
 * saved values. The Ok handler validates, inserts or updates ObbeRix, then writes the code,
 * description and API key back into the caller's list view. Every handler reuses the fields that
 * ShowForm sets, so it must run first.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ObbeRixCom;

namespace ObbeRixSCM
{
    public partial class frmEmpresa : Form
    {
        /// <summary>
        /// Caller's list of configured companies, read to check for duplicates and written to after
        /// a successful save.
        /// </summary>
        eListView mLvwEmpresas;
        /// <summary>
        /// Mode from ShowForm: "N" adds a new entry and any other value edits the selected row; "A"
        /// also locks the code combo.
        /// </summary>
        string mModo = "";
        /// <summary>
        /// Server, login and password from ShowForm; every connection in this form is built from
        /// them, with "master" or "Verba" plus the selected code as the database.
        /// </summary>
        string mServer = "";
        string mLogin = "";
        string mPassword = "";
        /// <summary>
        /// Returns false without showing the form when the master database can't be read. Otherwise
        /// it returns true after the modal dialog closes, whether the user pressed Ok or Cancel, so
        /// callers must check DialogResult to tell them apart.
        /// </summary>
        public Boolean ShowForm(string Modo, string Codigo, eListView lvwEmpresas, string Server, string Login, string Password)
        {
            Boolean Ret = true;
            mServer = Server;
            mLogin = Login;
            mPassword = Password;
            StringBuilder eLista = new StringBuilder();
            // Seeds the list string with an entry whose key and text are both empty, ahead of the
            // database codes.
            eLista.Append(":;");
            mLvwEmpresas = lvwEmpresas;
            mModo = Modo;
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MainMod.ConnStrManual(Server, "master", Login, Password)))
                {
                    conn.Open();
                    using (System.Data.SqlClient.SqlCommand exec = new System.Data.SqlClient.SqlCommand())
                    {
                        exec.Connection = conn;
                        // The prefix filter and ordering decide which databases appear and in what
                        // order; the name pattern must match the "Verba{0}" format used by the
                        // other handlers.
                        exec.CommandText = "Select name from sysdatabases Where name like 'Verba%' Order By name";
                        System.Data.SqlClient.SqlDataReader dr = exec.ExecuteReader();
                        while (dr.Read())
                        {
                            // Keeps only the last four characters of the name as both key and
                            // text, so "VerbaABCD" adds "ABCD:ABCD;". Every matching name has at
                            // least five characters, so the Substring start is never negative.
                            eLista.AppendFormat("{0}:{0};", dr["Name"].ToString().Substring(dr["Name"].ToString().Length - 4, 4));
                        }
                        dr.Close();
                        dr.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure to connect or query lands here, and Ret = false stops the dialog
                // from opening.
                MessageBox.Show(ex.Message, "Falha na ligação ao SQL Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Ret = false;
            }
            if (Ret == true)
            {
                eselCodigo.Lista = eLista.ToString();
                // In mode "A" the passed code is preselected and the combo disabled, so the
                // database being edited can't be swapped.
                if (Modo.Equals("A"))
                {
                    eselCodigo.Chave = Codigo;
                    eselCodigo.Enabled = false;
                }
                this.ShowDialog();
            }
            return Ret;
        }

        public frmEmpresa()
        {
            InitializeComponent();
        }

        private void butCancelar_Click(object sender, EventArgs e)
        {
            // The Cancel result lets the caller skip refreshing after ShowDialog returns; nothing
            // is written to the database.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Checks run in a fixed order: code present, API key present, API key not used by another
        /// row, and in new mode code not already listed. Only then is the database written, and the
        /// list view is updated only after that write succeeds. Every failure keeps the form open
        /// with focus on the offending field.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (eselCodigo.Chave.Trim().Equals(""))
            {
                MessageBox.Show("Não indicou o código da Empresa!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                eselCodigo.Focus();
            }
            else if (txtAPIKey.Text.Trim().Length == 0)
            {
                MessageBox.Show("Não indicou a API Key!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtAPIKey.Focus();
            }
            else
            {
                // Compares the typed key with the APIKey column of every list row; the match is
                // exact and untrimmed.
                for (int xm = 0; xm < mLvwEmpresas.Items.Count; xm++)
                {
                    bool Valida = true;
                    // Outside new mode the selected row is skipped, so re-saving a company with
                    // its own unchanged key passes. This needs a selected row, since
                    // SelectedItems[0] throws when none is selected.
                    if (!mModo.Equals("N"))
                    {
                        if (xm == mLvwEmpresas.SelectedItems[0].Index)
                        {
                            Valida = false;
                        }
                    }
                    if (Valida == true)
                    {
                        if (mLvwEmpresas.getColumnValue(xm, "APIKey", true).Equals(txtAPIKey.Text))
                        {
                            MessageBox.Show("A API Key já foi indicada!", "Registo já existente!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtAPIKey.Focus();
                            return;
                        }
                    }
                }
                if (mModo.Equals("N"))
                {
                    // Only new entries are checked for a duplicate code, by looking up a list item
                    // whose key equals the code.
                    if (mLvwEmpresas.Items.ContainsKey(eselCodigo.Chave) == true)
                    {
                        MessageBox.Show("O código da empresa indicada já foi configurado!", "Registo já existente!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        eselCodigo.Focus();
                        return;
                    }
                }
                // The target database name is rebuilt from the code, e.g. code "ABCD" opens
                // "VerbaABCD".
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MainMod.ConnStrManual(mServer, string.Format("Verba{0}", eselCodigo.Chave), mLogin, mPassword));
                try
                {
                    conn.Open();
                    System.Data.SqlClient.SqlCommand exec = new System.Data.SqlClient.SqlCommand();
                    exec.Connection = conn;
                    // The row count decides below whether to insert or update; the query runs
                    // before any parameters are added.
                    exec.CommandText = "Select Count(NumRegisto) as Contagem from ObbeRix";
                    int Contagem = MainMod.drint(exec.ExecuteScalar());
                    // The 40-character size matches the text box MaxLength; a generated GUID
                    // string is 36 characters.
                    exec.Parameters.Add("@APIKey", System.Data.SqlDbType.VarChar, 40).Value = txtAPIKey.Text;
                    exec.Parameters.Add("@UtilConfig", System.Data.SqlDbType.VarChar, 2).Value = txtUtilConfig.Text;
                    exec.Parameters.Add("@ClienteTemplate", System.Data.SqlDbType.VarChar, 10).Value = txtClienteTemplate.Text;
                    exec.Parameters.Add("@ProdutoTemplate", System.Data.SqlDbType.VarChar, 15).Value = txtProdutoTemplate.Text;
                    // Check boxes are stored as SmallInt values produced by MainMod.BoolToInt.
                    exec.Parameters.Add("@ActivaClientes", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkActivaClientes.Checked);
                    exec.Parameters.Add("@ActivaProdutos", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkActivaProdutos.Checked);
                    // Each movement-type parameter takes the selected combo key, declared as
                    // VarChar(3).
                    exec.Parameters.Add("@Invoice", System.Data.SqlDbType.VarChar, 3).Value = eselInvoice.Chave;
                    exec.Parameters.Add("@InvoiceReceipt", System.Data.SqlDbType.VarChar, 3).Value = eselInvoiceReceipt.Chave;
                    exec.Parameters.Add("@SimplifiedInvoice", System.Data.SqlDbType.VarChar, 3).Value = eselSimplifiedInvoice.Chave;
                    exec.Parameters.Add("@CreditNote", System.Data.SqlDbType.VarChar, 3).Value = eselCreditNote.Chave;
                    exec.Parameters.Add("@DebitNote", System.Data.SqlDbType.VarChar, 3).Value = eselDebitNote.Chave;
                    exec.Parameters.Add("@Transport", System.Data.SqlDbType.VarChar, 3).Value = eselTransport.Chave;
                    exec.Parameters.Add("@Shipping", System.Data.SqlDbType.VarChar, 3).Value = eselShipping.Chave;
                    exec.Parameters.Add("@Devolution", System.Data.SqlDbType.VarChar, 3).Value = eselDevolution.Chave;
                    exec.Parameters.Add("@Quote", System.Data.SqlDbType.VarChar, 3).Value = eselQuote.Chave;
                    exec.Parameters.Add("@Proforma", System.Data.SqlDbType.VarChar, 3).Value = eselProforma.Chave;
                    exec.Parameters.Add("@Payment", System.Data.SqlDbType.VarChar, 3).Value = eselPayment.Chave;
                    exec.Parameters.Add("@InvoiceAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkInvoice.Checked);
                    exec.Parameters.Add("@InvoiceReceiptAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkInvoiceReceipt.Checked);
                    exec.Parameters.Add("@SimplifiedInvoiceAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkSimplifiedInvoice.Checked);
                    exec.Parameters.Add("@CreditNoteAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkCreditNote.Checked);
                    exec.Parameters.Add("@DebitNoteAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkDebitNote.Checked);
                    exec.Parameters.Add("@TransportAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkTransport.Checked);
                    exec.Parameters.Add("@ShippingAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkShipping.Checked);
                    exec.Parameters.Add("@DevolutionAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkDevolution.Checked);
                    exec.Parameters.Add("@QuoteAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkQuote.Checked);
                    exec.Parameters.Add("@ProformaAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkProforma.Checked);
                    exec.Parameters.Add("@PaymentAct", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkPayment.Checked);
                    exec.Parameters.Add("@ValidaCliContrib", System.Data.SqlDbType.SmallInt).Value = MainMod.BoolToInt(chkValidaCliContrib.Checked);
                    StringBuilder eCmd = new StringBuilder();
                    // An empty table gets one new row. Otherwise the Update has no Where clause
                    // and overwrites every row, which keeps the table as a single settings row.
                    if (Contagem == 0)
                    {
                        eCmd.AppendLine("Insert Into ObbeRix (");
                        eCmd.AppendLine("APIKey, UtilConfig, ClienteTemplate, ProdutoTemplate, ActivaClientes, ActivaProdutos, ");
                        eCmd.AppendLine("Invoice, InvoiceReceipt, SimplifiedInvoice, CreditNote, DebitNote, Transport, Shipping, Devolution, Quote, Proforma, Payment,");
                        eCmd.AppendLine("InvoiceAct, InvoiceReceiptAct, SimplifiedInvoiceAct, CreditNoteAct, DebitNoteAct, TransportAct, ShippingAct, DevolutionAct, QuoteAct, ProformaAct, PaymentAct, ValidaCliContrib");
                        eCmd.AppendLine(") values (");
                        eCmd.AppendLine("@APIKey, @UtilConfig, @ClienteTemplate, @ProdutoTemplate, @ActivaClientes, @ActivaProdutos, ");
                        eCmd.AppendLine("@Invoice, @InvoiceReceipt, @SimplifiedInvoice, @CreditNote, @DebitNote, @Transport, @Shipping, @Devolution, @Quote, @Proforma, @Payment,");
                        eCmd.AppendLine("@InvoiceAct, @InvoiceReceiptAct, @SimplifiedInvoiceAct, @CreditNoteAct, @DebitNoteAct, @TransportAct, @ShippingAct, @DevolutionAct, @QuoteAct, @ProformaAct, @PaymentAct, @ValidaCliContrib");
                        eCmd.AppendLine(")");
                    }
                    else
                    {
                        eCmd.AppendLine("Update ObbeRix Set ");
                        eCmd.AppendLine("APIKey = @APIKey ");
                        eCmd.AppendLine(", UtilConfig = @UtilConfig ");
                        eCmd.AppendLine(", ClienteTemplate = @ClienteTemplate ");
                        eCmd.AppendLine(", ProdutoTemplate = @ProdutoTemplate");
                        eCmd.AppendLine(", ActivaClientes = @ActivaClientes");
                        eCmd.AppendLine(", ActivaProdutos = @ActivaProdutos");
                        eCmd.AppendLine(", Invoice = @Invoice ");
                        eCmd.AppendLine(", InvoiceReceipt = @InvoiceReceipt ");
                        eCmd.AppendLine(", SimplifiedInvoice = @SimplifiedInvoice ");
                        eCmd.AppendLine(", CreditNote = @CreditNote ");
                        eCmd.AppendLine(", DebitNote = @DebitNote");
                        eCmd.AppendLine(", Transport = @Transport");
                        eCmd.AppendLine(", Shipping = @Shipping");
                        eCmd.AppendLine(", Devolution = @Devolution");
                        eCmd.AppendLine(", Quote = @Quote");
                        eCmd.AppendLine(", Proforma = @Proforma");
                        eCmd.AppendLine(", Payment = @Payment");
                        eCmd.AppendLine(", InvoiceAct = @InvoiceAct ");
                        eCmd.AppendLine(", InvoiceReceiptAct = @InvoiceReceiptAct ");
                        eCmd.AppendLine(", SimplifiedInvoiceAct = @SimplifiedInvoiceAct ");
                        eCmd.AppendLine(", CreditNoteAct = @CreditNoteAct ");
                        eCmd.AppendLine(", DebitNoteAct = @DebitNoteAct");
                        eCmd.AppendLine(", TransportAct = @TransportAct");
                        eCmd.AppendLine(", ShippingAct = @ShippingAct");
                        eCmd.AppendLine(", DevolutionAct = @DevolutionAct");
                        eCmd.AppendLine(", QuoteAct = @QuoteAct");
                        eCmd.AppendLine(", ProformaAct = @ProformaAct");
                        eCmd.AppendLine(", PaymentAct = @PaymentAct");
                        eCmd.AppendLine(", ValidaCliContrib = @ValidaCliContrib ");
                    }
                    // The same parameter set serves both statements, since each uses all 29
                    // parameters.
                    exec.CommandText = eCmd.ToString();
                    exec.ExecuteNonQuery();
                    conn.Close();
                    conn.Dispose();
                }
                catch (Exception ex)
                {
                    // On failure the connection is released, the error is shown and the form stays
                    // open; the list view is left unchanged.
                    conn.Dispose();
                    MessageBox.Show(ex.Message, "Ocorreu uma excepção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Index of the list row to refresh: a new item keyed by the code in new mode,
                // otherwise the row selected when the form opened.
                int xi = 0;
                if (mModo.Equals("N"))
                {
                    xi = mLvwEmpresas.AddNewItem(eselCodigo.Chave);
                    mLvwEmpresas.setColumnValue(xi, "Codigo", eselCodigo.Chave);
                }
                else
                {
                    xi = mLvwEmpresas.SelectedItems[0].Index;
                }
                // Only description and API key are mirrored into the list; all other settings live
                // only in the database.
                mLvwEmpresas.setColumnValue(xi, "Descricao", txtDescricao.Text);
                mLvwEmpresas.setColumnValue(xi, "APIKey", txtAPIKey.Text);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Builds a combo list string of movement types for one module and receipt flag, restricted
        /// to types whose situation has Movimenta = 1. The caller owns the already-open connection
        /// and keeps using it, so this method closes only its own reader.
        /// </summary>
        private string LoadTipoMov(System.Data.SqlClient.SqlConnection conn, string Modulo, string TipoMovClassifica, string TipoMovClassifica2, int Recibo)
        {
            StringBuilder SQLLoad = new StringBuilder();
            StringBuilder eLista = new StringBuilder();
            System.Data.SqlClient.SqlCommand DsoGlob = new System.Data.SqlClient.SqlCommand();
            DsoGlob.Connection = conn;
            // @TipoMovClassifica is always added, even when it is empty, because one of the two
            // Where branches below always uses it.
            DsoGlob.Parameters.Add("@Modulo", System.Data.SqlDbType.VarChar, 3).Value = Modulo;
            DsoGlob.Parameters.Add("@TipoMovClassifica", System.Data.SqlDbType.VarChar, 3).Value = TipoMovClassifica;
            DsoGlob.Parameters.Add("@Recibo", System.Data.SqlDbType.SmallInt).Value = Recibo;
            SQLLoad.AppendLine("Select TabTipoMov.Codigo, TabTipoMov.Descricao ");
            SQLLoad.AppendLine("from TabTipoMov ");
            SQLLoad.AppendLine("Inner Join TabSituacao on TabSituacao.Codigo = TabTipoMov.Situacao ");
            SQLLoad.AppendLine("Where TabTipoMov.Modulo=@Modulo ");
            SQLLoad.AppendLine("and TabTipoMov.Recibo=@Recibo ");
            SQLLoad.AppendLine("and TabSituacao.Movimenta=1 ");
            // With both classifications given, a type matching either one is accepted, e.g. ("GD",
            // "@@@") matches GD or @@@. If either one is empty, only the first is used, so ("FT",
            // "") matches FT alone.
            if (TipoMovClassifica.Length > 0 && TipoMovClassifica2.Length > 0)
            {
                DsoGlob.Parameters.Add("@TipoMovClassifica2", System.Data.SqlDbType.VarChar, 3).Value = TipoMovClassifica2;
                SQLLoad.AppendLine(" and (TabTipoMov.TipoMovClassifica=@TipoMovClassifica or TabTipoMov.TipoMovClassifica=@TipoMovClassifica2) ");
            }
            else
            {
                SQLLoad.AppendLine("and TabTipoMov.TipoMovClassifica=@TipoMovClassifica");
            }
            SQLLoad.AppendLine("Order by TabTipoMov.Codigo");
            DsoGlob.CommandText = SQLLoad.ToString();
            // The list starts with an entry whose key and text are both empty, like the company
            // code list.
            eLista.Append(":;");
            System.Data.SqlClient.SqlDataReader dr = DsoGlob.ExecuteReader();
            while (dr.Read())
            {
                // Key is the code and text is code plus description, e.g. code "FT1" with
                // description "Fatura" gives "FT1:FT1-Fatura;".
                eLista.AppendFormat("{0}:{0}-{1};", dr["Codigo"].ToString(), dr["Descricao"].ToString());
            }
            // The reader must be closed before the caller runs its next command on the same
            // connection, since a SqlConnection allows only one open reader by default.
            dr.Close();
            dr.Dispose();
            return eLista.ToString();
        }

        /// <summary>
        /// Runs when a company code is chosen. A blank key clears only the three read-only company
        /// fields. Otherwise it reloads lists and values from that company's database in a fixed
        /// order: movement-type lists first, so the saved keys read afterwards have entries to
        /// select.
        /// </summary>
        private void eselCodigo_onSelClick(object Sender, string Chave)
        {
            if (Chave.Trim().Length != 0)
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MainMod.ConnStrManual(mServer, string.Format("Verba{0}", Chave), mLogin, mPassword));
                try
                {
                    conn.Open();
                    // Each call passes module, one or two classifications and the receipt flag;
                    // only the Payment list asks for Recibo = 1 and module "CL".
                    eselInvoice.Lista = LoadTipoMov(conn, "FC", "FT", "", 0);
                    eselInvoiceReceipt.Lista = LoadTipoMov(conn, "FC", "FR", "", 0);
                    eselSimplifiedInvoice.Lista = LoadTipoMov(conn, "FC", "FS", "", 0);
                    eselCreditNote.Lista = LoadTipoMov(conn, "FC", "NC", "", 0);
                    eselDebitNote.Lista = LoadTipoMov(conn, "FC", "ND", "", 0);
                    eselTransport.Lista = LoadTipoMov(conn, "FC", "GT", "", 0);
                    eselShipping.Lista = LoadTipoMov(conn, "FC", "GR", "", 0);
                    eselDevolution.Lista = LoadTipoMov(conn, "FC", "GD", "@@@", 0);
                    eselQuote.Lista = LoadTipoMov(conn, "FC", "@@@", "DC", 0);
                    eselProforma.Lista = LoadTipoMov(conn, "FC", "@@@", "DC", 0);
                    eselPayment.Lista = LoadTipoMov(conn, "CL", "RG", "@@@", 1);
                    System.Data.SqlClient.SqlCommand DsoGlob = new System.Data.SqlClient.SqlCommand();
                    DsoGlob.Connection = conn;
                    // Only the first ParamGeral row is read; if there is none the company fields
                    // keep their previous text.
                    DsoGlob.CommandText = "Select ContribuinteEmpresa, NomeEmpresa, Ano from ParamGeral ";
                    System.Data.SqlClient.SqlDataReader dr = DsoGlob.ExecuteReader();
                    if (dr.Read())
                    {
                        txtDescricao.Text = dr["NomeEmpresa"].ToString();
                        txtContribuinte.Text = dr["ContribuinteEmpresa"].ToString();
                        txtAno.Text = dr["Ano"].ToString();
                    }
                    dr.Close();
                    dr.Dispose();
                    DsoGlob.CommandText = "Select * from ObbeRix";
                    dr = DsoGlob.ExecuteReader();
                    // Texts and check boxes are cleared before reading so a database without an
                    // ObbeRix row shows blanks instead of the previous company's values.
                    txtAPIKey.Text = "";
                    txtUtilConfig.Text = "";
                    txtClienteTemplate.Text = "";
                    txtProdutoTemplate.Text = "";
                    foreach (CheckBox chk in new[] { chkActivaClientes, chkActivaProdutos, chkInvoice, chkInvoiceReceipt, chkSimplifiedInvoice, chkCreditNote, chkDebitNote, chkTransport, chkShipping, chkDevolution, chkQuote, chkProforma, chkPayment, chkValidaCliContrib })
                    {
                        chk.Checked = false;
                    }
                    if (dr.Read())
                    {
                        // APIKey is read outside the inner try, so it is kept even when a later
                        // column fails.
                        txtAPIKey.Text = dr["APIKey"].ToString();
                        // Any failure while reading these columns, such as one missing from the
                        // table, is swallowed. The fields assigned before that point keep their
                        // values and the rest stay cleared.
                        try
                        {
                            txtUtilConfig.Text = dr["UtilConfig"].ToString();
                            txtClienteTemplate.Text = dr["ClienteTemplate"].ToString();
                            txtProdutoTemplate.Text = dr["ProdutoTemplate"].ToString();
                            eselInvoice.Chave = dr["Invoice"].ToString();
                            eselInvoiceReceipt.Chave = dr["InvoiceReceipt"].ToString();
                            eselSimplifiedInvoice.Chave = dr["SimplifiedInvoice"].ToString();
                            eselCreditNote.Chave = dr["CreditNote"].ToString();
                            eselDebitNote.Chave = dr["DebitNote"].ToString();
                            eselTransport.Chave = dr["Transport"].ToString();
                            eselShipping.Chave = dr["Shipping"].ToString();
                            eselDevolution.Chave = dr["Devolution"].ToString();
                            eselQuote.Chave = dr["Quote"].ToString();
                            eselProforma.Chave = dr["Proforma"].ToString();
                            eselPayment.Chave = dr["Payment"].ToString();
                            // Stored integers are turned back into check states through
                            // MainMod.drint and MainMod.IntToBool, mirroring the BoolToInt calls
                            // used when saving.
                            chkActivaClientes.Checked = MainMod.IntToBool(MainMod.drint(dr["ActivaClientes"]));
                            chkActivaProdutos.Checked = MainMod.IntToBool(MainMod.drint(dr["ActivaProdutos"]));
                            chkInvoice.Checked = MainMod.IntToBool(MainMod.drint(dr["InvoiceAct"]));
                            chkInvoiceReceipt.Checked = MainMod.IntToBool(MainMod.drint(dr["InvoiceReceiptAct"]));
                            chkSimplifiedInvoice.Checked = MainMod.IntToBool(MainMod.drint(dr["SimplifiedInvoiceAct"]));
                            chkCreditNote.Checked = MainMod.IntToBool(MainMod.drint(dr["CreditNoteAct"]));
                            chkDebitNote.Checked = MainMod.IntToBool(MainMod.drint(dr["DebitNoteAct"]));
                            chkTransport.Checked = MainMod.IntToBool(MainMod.drint(dr["TransportAct"]));
                            chkShipping.Checked = MainMod.IntToBool(MainMod.drint(dr["ShippingAct"]));
                            chkDevolution.Checked = MainMod.IntToBool(MainMod.drint(dr["DevolutionAct"]));
                            chkQuote.Checked = MainMod.IntToBool(MainMod.drint(dr["QuoteAct"]));
                            chkProforma.Checked = MainMod.IntToBool(MainMod.drint(dr["ProformaAct"]));
                            chkPayment.Checked = MainMod.IntToBool(MainMod.drint(dr["PaymentAct"]));
                            chkValidaCliContrib.Checked = MainMod.IntToBool(MainMod.drint(dr["ValidaCliContrib"]));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    dr.Close();
                    dr.Dispose();
                    conn.Close();
                    conn.Dispose();
                    // After the connection is closed, the three Leave handlers run with null
                    // arguments to repeat the lookup for the loaded user, customer and product
                    // codes; neither argument is used by those handlers.
                    txtUtilConfig_Leave(null, null);
                    txtClienteTemplate_Leave(null, null);
                    txtProdutoTemplate_Leave(null, null);
                }
                catch (Exception ex)
                {
                    // The connection is disposed and the error shown; controls filled before the
                    // failure keep their new values.
                    conn.Dispose();
                    MessageBox.Show(ex.Message, "Falha na ligação à Base de Dados!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                txtDescricao.Text = "";
                txtContribuinte.Text = "";
                txtAno.Text = "";
            }
        }

        private void butNewKey_Click(object sender, EventArgs e)
        {
            // The key is the GUID's default 36-character form with hyphens, within the
            // 40-character limit of both the text box and the save parameter.
            System.Guid guid = System.Guid.NewGuid();
            txtAPIKey.Text = guid.ToString();
            txtAPIKey.Focus();
        }

        /// <summary>
        /// Selects the whole text on entry; the cast requires the sender to be a TextBox. The
        /// designer wires it to the description, taxpayer number, year, API key and base user
        /// boxes.
        /// </summary>
        private void txt_Enter(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            txt.SelectAll();
        }

        /// <summary>
        /// Same behaviour as txt_Enter; the designer wires it to the customer and product template
        /// boxes.
        /// </summary>
        private void tx_Enter(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            txt.SelectAll();
        }

        /// <summary>
        /// Runs the frmPesq lookup for the typed customer code against table Clientes, with
        /// NumRegisto as the key column and Codigo and Descrição as columns, passing the text box
        /// and its label. The last argument is false here, while the button uses true.
        /// </summary>
        private void txtClienteTemplate_Leave(object sender, EventArgs e)
        {
            frmPesq frm = new frmPesq();
            frm.Pesq(mServer, mLogin, mPassword, string.Format("Verba{0}", eselCodigo.Chave), "Clientes", "NumRegisto", "Codigo:Código;Descricao:Descrição;", txtClienteTemplate, lblClienteTemplate, false);
        }

        /// <summary>
        /// Same lookup as leaving the customer box, but with the last argument true.
        /// </summary>
        private void butClienteTemplate_Click(object sender, EventArgs e)
        {
            frmPesq frm = new frmPesq();
            frm.Pesq(mServer, mLogin, mPassword, string.Format("Verba{0}", eselCodigo.Chave), "Clientes", "NumRegisto", "Codigo:Código;Descricao:Descrição;", txtClienteTemplate, lblClienteTemplate, true);
        }

        /// <summary>
        /// Product counterpart of the customer lookup, against table Produtos, with the last
        /// argument false.
        /// </summary>
        private void txtProdutoTemplate_Leave(object sender, EventArgs e)
        {
            frmPesq frm = new frmPesq();
            frm.Pesq(mServer, mLogin, mPassword, string.Format("Verba{0}", eselCodigo.Chave), "Produtos", "NumRegisto", "Codigo:Código;Descricao:Descrição;", txtProdutoTemplate, lblProdutoTemplate, false);
        }

        /// <summary>
        /// Same product lookup as leaving the box, but with the last argument true.
        /// </summary>
        private void butProdutoTemplate_Click(object sender, EventArgs e)
        {
            frmPesq frm = new frmPesq();
            frm.Pesq(mServer, mLogin, mPassword, string.Format("Verba{0}", eselCodigo.Chave), "Produtos", "NumRegisto", "Codigo:Código;Descricao:Descrição;", txtProdutoTemplate, lblProdutoTemplate, true);
        }

        /// <summary>
        /// Looks up the base user in table Utilizador, showing Codigo and Login columns, with the
        /// last argument true.
        /// </summary>
        private void butUtilConfig_Click(object sender, EventArgs e)
        {
            frmPesq frm = new frmPesq();
            frm.Pesq(mServer, mLogin, mPassword, string.Format("Verba{0}", eselCodigo.Chave), "Utilizador", "NumRegisto", "Codigo:Código;Login:Login;", txtUtilConfig, lblUtilConfig, true);
        }

        /// <summary>
        /// Same user lookup as the button, but with the last argument false; it also runs after
        /// each company load.
        /// </summary>
        private void txtUtilConfig_Leave(object sender, EventArgs e)
        {
            frmPesq frm = new frmPesq();
            frm.Pesq(mServer, mLogin, mPassword, string.Format("Verba{0}", eselCodigo.Chave), "Utilizador", "NumRegisto", "Codigo:Código;Login:Login;", txtUtilConfig, lblUtilConfig, false);
        }
    }
}

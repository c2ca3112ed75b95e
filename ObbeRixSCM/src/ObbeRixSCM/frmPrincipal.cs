/*
 * Edits the service configuration. The constructor loads ServiceConfig into the text boxes, and
 * Load fills the company list from it. Nova and Alterar open frmEmpresa with the list view and the
 * SQL credentials as currently typed. Gravar rebuilds the company list from the list rows, copies
 * the text boxes back into the same ServiceConfig and saves it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObbeRixCom;

namespace ObbeRixSCM
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Read once in the constructor; it is modified only when Gravar runs, and it supplies
        /// AccountID values the list never shows.
        /// </summary>
        ServiceConfig mSC;

        public frmPrincipal()
        {
            InitializeComponent();
            // Codigo is the column read back by Alterar and Gravar; it alone gets true as the last
            // argument.
            lvwEmpresas.AppendColumn("Codigo", "Código", 80, HorizontalAlignment.Left, ColumnType.colString, 0, "", true);
            lvwEmpresas.AppendColumn("Descricao", "Descrição", 250, HorizontalAlignment.Left, ColumnType.colString, 0, "");
            lvwEmpresas.AppendColumn("APIKey", "API Key", 250, HorizontalAlignment.Left, ColumnType.colString, 0, "");
            mSC = new ServiceConfig();
            txtServer.Text = mSC.Server;
            txtLogin.Text = mSC.Login;
            txtPassword.Text = mSC.Password;
            txtServerPort.Text = mSC.ServerPort.ToString();
            txtPrinter.Text = mSC.Printer;
            txtServerAddress.Text = mSC.ServerAddress;
        }

        // As linhas são acrescentadas no Load: em Mono, antes de a lista ter janela, todas ficariam seleccionadas.
        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            foreach (Empresa E in mSC.Empresas)
            {
                int xi = lvwEmpresas.AddNewItem(E.Codigo);
                lvwEmpresas.setColumnValue(xi, "Codigo", E.Codigo);
                lvwEmpresas.setColumnValue(xi, "Descricao", E.Descricao);
                lvwEmpresas.setColumnValue(xi, "APIKey", E.APIKey);
            }
        }

        private void butNova_Click(object sender, EventArgs e)
        {
            frmEmpresa frm = new frmEmpresa();
            // "N" with an empty code opens frmEmpresa for a new company; the unsaved credential
            // text is passed as typed.
            frm.ShowForm("N", "", lvwEmpresas, txtServer.Text, txtLogin.Text, txtPassword.Text);
        }

        private void butAlterar_Click(object sender, EventArgs e)
        {
            // Alterar and a double-click on the list both require a selected row.
            if (lvwEmpresas.SelectedItems.Count == 0)
            {
                MessageBox.Show("Não seleccionou nenhuma empresa!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frmEmpresa frm = new frmEmpresa();
            // "A" opens frmEmpresa on the selected company's Codigo.
            frm.ShowForm("A", lvwEmpresas.getColumnValue("Codigo", true).ToString(), lvwEmpresas, txtServer.Text, txtLogin.Text, txtPassword.Text);
        }

        private void butGravar_Click(object sender, EventArgs e)
        {
            List<Empresa> aEmpresas = new List<Empresa>();
            for (int xm = 0; xm < lvwEmpresas.Items.Count; xm++)
            {
                // AccountID is not in the list, so it is taken from the stored company with the
                // same code; a new code gets "". With duplicate codes Find returns the first
                // stored match.
                string Codigo = lvwEmpresas.getColumnValue(xm, "Codigo", true).ToString();
                Empresa Antiga = mSC.Empresas.Find(E => E.Codigo.Equals(Codigo));
                aEmpresas.Add(new Empresa(Codigo, Antiga == null ? "" : Antiga.AccountID, lvwEmpresas.getColumnValue(xm, "Descricao", true).ToString(), lvwEmpresas.getColumnValue(xm, "APIKey", true).ToString()));
            }
            mSC.Server = txtServer.Text;
            mSC.Login = txtLogin.Text;
            mSC.Password = txtPassword.Text;
            // The port text is converted with MainMod.drint before storing.
            mSC.ServerPort = MainMod.drint(txtServerPort.Text);
            mSC.Printer = txtPrinter.Text;
            mSC.ServerAddress = txtServerAddress.Text;
            mSC.Empresas = aEmpresas;
            try
            {
                // Save errors are only shown; mSC already holds the new values in memory either
                // way.
                mSC.SaveConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ocorreu uma excepção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

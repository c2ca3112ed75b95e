using System.Linq;
using System.Windows.Forms;
using ObbeRixCom;
using ObbeRixSCM;
using Xunit;
using static Tests.Ajuda;

namespace Tests
{
    // The configuration program's forms under Xvfb, against the SQL Server stand-in (sample databases Verba0001 and Verba0002).
    public class ConfiguradorTests
    {
        private static void Empresas(params Empresa[] empresas)
        {
            ServiceConfig SC = new ServiceConfig();
            SC.Server = SqlServer;
            SC.Login = "sa";
            SC.Password = "x";
            SC.Empresas = empresas.ToList();
            SC.SaveConfig();
        }

        /// <summary>
        /// Runs each command directly on a sample database, to set up its ObbeRix table.
        /// </summary>
        private static void Sql(string baseDados, params string[] comandos)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MainMod.ConnStrManual(SqlServer, baseDados, "sa", "x")))
            {
                conn.Open();
                foreach (string comando in comandos)
                {
                    new System.Data.SqlClient.SqlCommand(comando, conn).ExecuteNonQuery();
                }
            }
        }

        private static void Clica(Control form, string botao)
        {
            Controlo<Button>(form, botao).PerformClick();
        }

        [Fact]
        public void Janela_principal_grava_e_volta_a_ler_definicoes_e_empresas_e_altera_a_escolhida()
        {
            Empresas(new Empresa("0001", "", "Jalridor", "K-0001"), new Empresa("0002", "CONTA", "Comércio", "K-0002"));
            Ui(() =>
            {
                frmPrincipal f = new frmPrincipal();
                f.Show();
                Assert.Equal(SqlServer, Controlo<TextBox>(f, "txtServer").Text);
                Controlo<TextBox>(f, "txtPrinter").Text = "PDF";
                Controlo<TextBox>(f, "txtServerPort").Text = "8950";
                eListView lvw = Controlo<eListView>(f, "lvwEmpresas");
                // The key is changed only in the list. It must reach the file through butGravar
                // (checked after the window closes).
                lvw.setColumnValue(lvw.getItemIndex("0002"), "APIKey", "K-NOVA");
                Clica(f, "butGravar");
                f.Close();

                frmPrincipal g = new frmPrincipal();
                g.Show();
                // The password is shown again after a reload.
                Assert.Equal(new[] { "PDF", "8950", "x" }, new[] { "txtPrinter", "txtServerPort", "txtPassword" }.Select(n => Controlo<TextBox>(g, n).Text));
                // Row 1 is company 0002.
                Clique(Controlo<eListView>(g, "lvwEmpresas"), 1);
                Clica(g, "butAlterar");
            }, Resposta<frmEmpresa>(e =>
            {
                // The description comes from the company's database, not from the one saved in the
                // config.
                Assert.Equal(new[] { "0002", "Comércio Exemplo, SA" }, new[] { Controlo<eCombo>(e, "eselCodigo").Chave, Controlo<TextBox>(e, "txtDescricao").Text });
                Clica(e, "butCancelar");
            }));
            // Read after Ui returns, when both windows are closed. AccountID is kept through the
            // save.
            ServiceConfig SC = new ServiceConfig();
            Assert.Equal(new[] { "0002", "CONTA", "K-NOVA" }, new[] { SC.Empresas[1].Codigo, SC.Empresas[1].AccountID, SC.Empresas[1].APIKey });
        }

        [Fact]
        public void frmEmpresa_nova_empresa_carrega_a_base_e_grava_o_ObbeRix()
        {
            Empresas();
            // Set by the first dialog's answer. butNova returns only after that dialog closes, so
            // the list check below sees it.
            string chave = null;
            Ui(() =>
            {
                frmPrincipal f = new frmPrincipal();
                f.Show();
                Clica(f, "butNova");
                eListView lvw = Controlo<eListView>(f, "lvwEmpresas");
                Assert.Equal(chave, lvw.getColumnValue(lvw.getItemIndex("0001"), "APIKey", true));
                Assert.Equal("Jalridor Demonstração, Lda", lvw.getColumnValue(lvw.getItemIndex("0001"), "Descricao", true));
                lvw.setSelectedItem("0001");
                Clica(f, "butAlterar");
            }, Resposta<frmEmpresa>(e =>
            {
                eCombo codigo = Controlo<eCombo>(e, "eselCodigo");
                // An empty entry, then one code per Verba database on the server.
                Assert.Equal(new object[] { "", "0001", "0002" }, codigo.Items.Cast<object>());
                codigo.Chave = "0001";
                // Choosing a code loads these values from that company's database.
                Assert.Equal(new[] { "Jalridor Demonstração, Lda", "500000000", "2026" }, new[] { "txtDescricao", "txtContribuinte", "txtAno" }.Select(n => Controlo<TextBox>(e, n).Text));
                Assert.Equal(new object[] { "", "FT-Fatura" }, Controlo<eCombo>(e, "eselInvoice").Items.Cast<object>());
                Assert.Equal(new object[] { "", "OR-Orçamento", "PF-Fatura Pró-Forma" }, Controlo<eCombo>(e, "eselQuote").Items.Cast<object>());
                Assert.Equal(new object[] { "", "RG-Recibo" }, Controlo<eCombo>(e, "eselPayment").Items.Cast<object>());
                // The generated key has GUID length (36, checked below).
                Clica(e, "butNewKey");
                chave = Controlo<TextBox>(e, "txtAPIKey").Text;
                Controlo<eCombo>(e, "eselInvoice").Chave = "FT";
                Controlo<TextBox>(e, "txtClienteTemplate").Text = "C002";
                Clica(e, "butOk");
            }), Resposta<frmEmpresa>(e =>
            {
                Assert.False(Controlo<eCombo>(e, "eselCodigo").Enabled);
                // The label shows the client's name looked up from the code.
                Assert.Equal(new[] { chave, "C002", "Ana Ferreira" }, new[] { "txtAPIKey", "txtClienteTemplate", "lblClienteTemplate" }.Select(n => Controlo<Control>(e, n).Text));
                Assert.Equal("FT", Controlo<eCombo>(e, "eselInvoice").Chave);
                Clica(e, "butCancelar");
            }));
            Assert.Equal(36, chave.Length);

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MainMod.ConnStrManual(SqlServer, "Verba0001", "sa", "x")))
            {
                conn.Open();
                // butOk must have written the settings to the ObbeRix table of the company's own
                // database.
                System.Data.SqlClient.SqlDataReader dr = new System.Data.SqlClient.SqlCommand("Select APIKey, Invoice, ClienteTemplate from ObbeRix", conn).ExecuteReader();
                Assert.True(dr.Read());
                Assert.Equal(new[] { chave, "FT", "C002" }, new[] { dr["APIKey"], dr["Invoice"], dr["ClienteTemplate"] });
            }
        }

        [Fact]
        public void frmEmpresa_nao_mostra_valores_da_empresa_anterior_nem_lista_o_que_nao_gravou()
        {
            // Company 0001 gets values that must not leak into company 0002 when the code changes.
            Sql("Verba0001", "Delete from ObbeRix", "Insert Into ObbeRix (APIKey, ClienteTemplate, ValidaCliContrib) values ('K-1', 'C001', 1)");
            // Verba0002 com a tabela ObbeRix de uma versão antiga, sem a coluna ClienteTemplate
            Sql("Verba0002", "Delete from ObbeRix", "Alter Table ObbeRix Drop Column ClienteTemplate", "Insert Into ObbeRix (APIKey) values ('K-2')");
            Empresas();
            try
            {
                Ui(() =>
                {
                    frmPrincipal f = new frmPrincipal();
                    f.Show();
                    Clica(f, "butNova");
                    Assert.Equal(0, Controlo<eListView>(f, "lvwEmpresas").Items.Count);
                }, Resposta<frmEmpresa>(e =>
                {
                    eCombo codigo = Controlo<eCombo>(e, "eselCodigo");
                    CheckBox valida = Controlo<CheckBox>(e, "chkValidaCliContrib");
                    codigo.Chave = "0001";
                    Assert.True(valida.Checked);
                    codigo.Chave = "0002";
                    // Values missing in 0002 are cleared, not left over from 0001.
                    Assert.Equal(new[] { "K-2", "" }, new[] { "txtAPIKey", "txtClienteTemplate" }.Select(n => Controlo<TextBox>(e, n).Text));
                    Assert.False(valida.Checked);
                    // Saving 0002 fails on the missing column. Only one message is shown, and
                    // nothing is added to the list.
                    Clica(e, "butOk");
                    Clica(e, "butCancelar");
                }));
                Assert.Contains("ClienteTemplate", Assert.Single(Mensagens));
            }
            finally
            {
                // The column is restored so that later tests using Verba0002 find it.
                Sql("Verba0002", "Delete from ObbeRix", "Alter Table ObbeRix Add ClienteTemplate varchar(10) null");
            }
        }

        [Fact]
        public void frmEmpresa_recusa_codigo_vazio_chave_vazia_ou_repetida_e_empresa_ja_configurada()
        {
            // Company 0002 is already configured, with key K-0002.
            Empresas(new Empresa("0002", "", "Comércio", "K-0002"));
            Ui(() =>
            {
                frmPrincipal f = new frmPrincipal();
                f.Show();
                Clica(f, "butNova");
                Assert.Equal(1, Controlo<eListView>(f, "lvwEmpresas").Items.Count);
            }, Resposta<frmEmpresa>(e =>
            {
                eCombo codigo = Controlo<eCombo>(e, "eselCodigo");
                TextBox chave = Controlo<TextBox>(e, "txtAPIKey");
                // Four refused saves, each with its own message in this order: empty code, empty
                // key, a key already in use, a company already configured.
                Clica(e, "butOk");
                codigo.Chave = "0001";
                chave.Text = "";
                Clica(e, "butOk");
                chave.Text = "K-0002";
                Clica(e, "butOk");
                codigo.Chave = "0002";
                chave.Text = "K-OUTRA";
                Clica(e, "butOk");
                Clica(e, "butCancelar");
            }));
            Assert.Equal(4, Mensagens.Count);
            Assert.Contains("Não indicou o código da Empresa!", Mensagens[0]);
            Assert.Contains("Não indicou a API Key!", Mensagens[1]);
            Assert.Contains("A API Key já foi indicada!", Mensagens[2]);
            Assert.Contains("O código da empresa indicada já foi configurado!", Mensagens[3]);
        }

        [Fact]
        public void frmPesq_preenche_a_label_pelo_codigo_e_escolhe_da_lista()
        {
            TextBox txt = null;
            Label lbl = null;
            Ui(() =>
            {
                txt = new TextBox { Text = "C002" };
                lbl = new Label();
                // With false, no window opens; the label is filled from the code given.
                new frmPesq().Pesq(SqlServer, "sa", "x", "Verba0001", "Clientes", "NumRegisto", "Codigo:Código;Descricao:Descrição;", txt, lbl, false);
                Assert.Equal("Ana Ferreira", lbl.Text);
                txt.Text = "NAO";
                new frmPesq().Pesq(SqlServer, "sa", "x", "Verba0001", "Clientes", "NumRegisto", "Codigo:Código;Descricao:Descrição;", txt, lbl, false);
                // An unknown code clears the label.
                Assert.Equal("", lbl.Text);
                // With true, the list window opens. The chosen row sets the text to its code and
                // the label to its second column.
                new frmPesq().Pesq(SqlServer, "sa", "x", "Verba0001", "Utilizador", "NumRegisto", "Codigo:Código;Login:Login;", txt, lbl, true);
            }, Resposta<frmPesq>(p =>
            {
                Clique(Controlo<eListView>(p, "lvwPesq"), 1);
                Clica(p, "butOk");
            }));
            Assert.Equal(new[] { "02", "vendas" }, new[] { txt.Text, lbl.Text });
        }
    }
}

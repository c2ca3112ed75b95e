using System;
using System.Linq;
using System.Windows.Forms;
using ObbeRixCom;
using Xunit;

namespace Tests
{
    public class BibliotecaTests
    {
        [Fact]
        public void Blowfish_decifra_o_que_cifrou()
        {
            // The round trip is checked both ways. The ciphertext must differ from the input, and
            // decrypting it with the same key must give back the input.
            string cifrado = MainMod.BlowfishEncrypt("palavra-passe 123", MainMod.benc);
            Assert.NotEqual("palavra-passe 123", cifrado);
            Assert.Equal("palavra-passe 123", MainMod.BlowfishDecrypt(cifrado, MainMod.benc));
        }

        [Fact]
        public void ProcessDecimalFromRequest_le_separador_sem_separador_e_sinal()
        {
            // The cases are a dot as decimal separator, a dot for thousands with a comma for
            // decimals (1.234,5 becomes 1234.5), surrounding spaces and a leading minus.
            Assert.Equal(12.34m, MainMod.ProcessDecimalFromRequest("12.34"));
            Assert.Equal(1234.5m, MainMod.ProcessDecimalFromRequest("1.234,5"));
            Assert.Equal(42m, MainMod.ProcessDecimalFromRequest(" 42 "));
            Assert.Equal(-7.25m, MainMod.ProcessDecimalFromRequest("-7.25"));
        }

        [Fact]
        public void Conversoes_dr_dao_zero_ou_minimo_com_valores_invalidos()
        {
            // Text that can't be parsed gives 0, and so does null. A bool gives 1 for true. The
            // date conversion gives DateTime.MinValue instead of throwing.
            Assert.Equal(0, MainMod.drint("abc"));
            Assert.Equal(1, MainMod.drint(true));
            Assert.Equal(0, MainMod.drint(null));
            Assert.Equal(0L, MainMod.drlong("x1"));
            Assert.Equal(0m, MainMod.drdecimal("..."));
            Assert.Equal(DateTime.MinValue, MainMod.drdatetime("não é data"));
            Assert.Equal(DateTime.MinValue, MainMod.drdatetime(null));
        }

        [Fact]
        public void ConvertFromVBDate_checkString_e_Zerar()
        {
            // ConvertFromVBDate turns 2026-12-31 into 31/12/2026, and it gives an empty string for
            // 2026-1-1 and for null.
            Assert.Equal("31/12/2026", MainMod.ConvertFromVBDate("2026-12-31"));
            Assert.Equal("", MainMod.ConvertFromVBDate("2026-1-1"));
            Assert.Equal("", MainMod.ConvertFromVBDate(null));
            // checkString trims the text and turns the straight apostrophe into ´. With null it
            // gives an empty string.
            Assert.Equal("d´Ávila", MainMod.checkString(" d'Ávila ", true));
            Assert.Equal("", MainMod.checkString(null));
            // Zerar pads on the left up to the width, and a longer value stays as it is (123456 at
            // width 5 keeps six characters).
            Assert.Equal("00042", MainMod.Zerar("42", 5, "0"));
            Assert.Equal("123456", MainMod.Zerar("123456", 5, "0"));
            // eselChave finds ft among the upper-case keys of a KEY:Text; list and returns that
            // entry's text in lower case.
            Assert.Equal("fatura", MainMod.eselChave("ft", "FR:Recibo;FT:Fatura;"));
        }

        [Fact]
        public void ServiceConfig_grava_e_volta_a_ler_e_getConfig_acha_a_empresa_pela_chave()
        {
            // Every field is set so that the reload below can show that each one survives
            // SaveConfig, the password included.
            ServiceConfig SC = new ServiceConfig();
            SC.Server = "127.0.0.1,1433";
            SC.Login = "sa";
            SC.Password = "segredo";
            SC.ServerPort = 40000;
            SC.Printer = "PDF";
            SC.ServerAddress = "http://obberix";
            SC.Empresas.Clear();
            SC.Empresas.Add(new Empresa("0001", "A1", "Primeira", "CHAVE-1"));
            SC.Empresas.Add(new Empresa("0002", "A2", "Segunda", "CHAVE-2"));
            SC.SaveConfig();

            // A new instance reads what was saved, so these checks go through storage and not
            // through SC.
            ServiceConfig lido = new ServiceConfig();
            Assert.Equal("segredo", lido.Password);
            Assert.Equal(new object[] { "127.0.0.1,1433", "sa", 40000, "PDF", "http://obberix" }, new object[] { lido.Server, lido.Login, lido.ServerPort, lido.Printer, lido.ServerAddress });
            Assert.Equal(2, lido.Empresas.Count);
            Assert.Equal("Segunda", lido.Empresas[1].Descricao);

            string server = "", login = "", password = "", database = "";
            // getConfig finds the company by its API key and builds the database name from the
            // company code. CHAVE-2 belongs to code 0002, which gives Verba0002.
            MainMod.getConfig("CHAVE-2", ref server, ref login, ref password, ref database);
            Assert.Equal(new[] { "127.0.0.1,1433", "sa", "segredo", "Verba0002" }, new[] { server, login, password, database });
            server = login = password = database = "";
            // With an unknown key no value is filled in, and all four stay empty.
            MainMod.getConfig("OUTRA", ref server, ref login, ref password, ref database);
            Assert.Equal("", server + login + password + database);
        }

        [Fact]
        public void GetLicID_le_a_licenca_e_falha_numa_base_que_nao_existe()
        {
            Assert.Equal(new[] { "LIC-0001-A7F3" }, MainMod.GetLicID(Ajuda.SqlServer, "sa", "x", "Verba0001"));
            Assert.Equal(new[] { "LIC-0002-B9C1" }, MainMod.GetLicID(Ajuda.SqlServer, "sa", "x", "Verba0002"));
            Assert.Throws<System.Data.SqlClient.SqlException>(() => MainMod.GetLicID(Ajuda.SqlServer, "sa", "x", "Verba9999"));
        }

        [Fact]
        public void eListView_guarda_texto_e_valores_por_chave()
        {
            // Ajuda.Ui catches an assertion that fails inside this block on its own thread and
            // rethrows it here.
            Ajuda.Ui(() =>
            {
                eListView lvw = new eListView();
                lvw.AppendColumn("Codigo", "Código", 80, HorizontalAlignment.Left, ColumnType.colString, 0, "", true);
                lvw.AppendColumn("Nome", "Nome", 80, HorizontalAlignment.Left, ColumnType.colString, 0, "");
                // The column types decide what getColumnValue returns below. Unformatted, Valor
                // gives the decimal and Data the DateTime. Formatted, Valor gives FDNum's text and
                // Data gives the dd/MM/yyyy pattern.
                lvw.AppendColumn("Valor", "Valor", 80, HorizontalAlignment.Right, ColumnType.colValor, 2, "");
                lvw.AppendColumn("Data", "Data", 80, HorizontalAlignment.Left, ColumnType.colDateTime, 0, "dd/MM/yyyy");
                foreach (string k in new[] { "A1", "B2" })
                {
                    // AddNewItem returns the new row's index, which setColumnValue takes here. The
                    // lines after the loop reach the rows by key instead.
                    int xi = lvw.AddNewItem(k);
                    lvw.setColumnValue(xi, "Codigo", k);
                    lvw.setColumnValue(xi, "Nome", "Nome " + k);
                }
                // Keys match regardless of case: b2 here and B2 on the next line reach the same
                // row.
                lvw.setColumnValue("b2", "Valor", 1234.5m);
                lvw.setColumnValue("B2", "Data", new DateTime(2026, 3, 4));

                Assert.Equal(1, lvw.getItemIndex("b2"));
                // An unknown key gives -1.
                Assert.Equal(-1, lvw.getItemIndex("C3"));
                Assert.Equal("Nome B2", lvw.getColumnValue(1, "Nome", true));
                Assert.Equal(1234.5m, lvw.getColumnValue(1, "Valor", false));
                Assert.Equal(MainMod.FDNum(1234.5, 2), lvw.getColumnValue(1, "Valor", true));
                Assert.Equal(new DateTime(2026, 3, 4), lvw.getColumnValue(1, "Data", false));
                Assert.Equal("04/03/2026", lvw.getColumnValue(1, "Data", true));
                // Setting a value on an unknown key changes no row, as the check on the next line
                // shows.
                lvw.setColumnValue("C3", "Nome", "Outro");
                Assert.Equal(new object[] { "Nome A1", "Nome B2" }, new[] { 0, 1 }.Select(i => lvw.getColumnValue(i, "Nome", true)));
            });
        }

        [Fact]
        public void eCombo_seleciona_pela_chave_e_avisa()
        {
            Ajuda.Ui(() =>
            {
                eCombo esel = new eCombo();
                string avisada = null;
                int avisos = 0;
                // The handler keeps the last key it was given and counts the calls, so the test
                // can check that one selection raises exactly one notification.
                esel.onSelClick += (s, chave) => { avisada = chave; avisos++; };
                Form f = new Form();
                f.Controls.Add(esel);
                f.Show();
                // avisos is reset after Lista is set, so only the Chave change below is counted.
                esel.Lista = ":;FT:FT-Fatura;FR:FR-Fatura-Recibo;";
                avisos = 0;
                // Chave matches fr regardless of case and then reports it as the list spells it,
                // FR, raising one notification.
                esel.Chave = "fr";
                Assert.Equal("FR", esel.Chave);
                Assert.Equal("FR", avisada);
                Assert.Equal(1, avisos);
                Assert.Equal("FR-Fatura-Recibo", esel.Texto);
                // A key that is not in the list leaves the selection where it was.
                esel.Chave = "XX";
                Assert.Equal("FR", esel.Chave);
                // A new list replaces the old items, selects its first key and notifies it.
                esel.Lista = "NC:NC-Nota;ND:ND-Nota;";
                Assert.Equal(new[] { "NC", "NC" }, new[] { esel.Chave, avisada });
                Assert.Equal(2, esel.Items.Count);
                // The ';' inside the first text ends that pair early. The piece " série A" has no
                // ':' and does not become an item, so two items remain and FR still maps to its
                // text.
                esel.Lista = "FT:FT-Fatura; série A;FR:FR-Fatura-Recibo;";
                Assert.Equal(new object[] { "FT-Fatura", "FR-Fatura-Recibo" }, esel.Items.Cast<object>());
                esel.Chave = "FR";
                Assert.Equal("FR-Fatura-Recibo", esel.Texto);
                f.Close();
            });
        }
    }
}

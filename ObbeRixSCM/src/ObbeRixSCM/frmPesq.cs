/*
 * Implements a lookup dialog over a SQL Server table. Pesq either quietly resolves the code typed
 * in a text box to its description in a label, or fills the list with key, code and text rows and
 * shows itself modally, copying the chosen row back on OK. The Load handler preselects the first
 * row, and both buttons close the dialog with a matching DialogResult.
 */
using System;
using System.Windows.Forms;
using ObbeRixCom;

namespace ObbeRixSCM
{
    public partial class frmPesq : Form
    {
        public frmPesq()
        {
            InitializeComponent();
        }

        // Colunas: "Campo:Título;Campo:Título;" - a primeira é o código, a segunda o texto.
        // Mostrar = false: procura o código da caixa e põe o texto na label; true: escolhe um registo da lista.
        public void Pesq(string Server, string Login, string Password, string Database, string Tabela, string CampoChave, string Colunas, TextBox txt, Label lbl, bool Mostrar)
        {
            // Empty entries are dropped, so a trailing ';' adds no column. This runs before the
            // try, so fewer than two entries throws to the caller.
            string[] aCols = Colunas.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string colCodigo = aCols[0].Split(':')[0];
            string colTexto = aCols[1].Split(':')[0];
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MainMod.ConnStrManual(Server, Database, Login, Password));
            try
            {
                // An empty code clears the label without opening a connection; the finally block
                // still disposes it.
                if (!Mostrar && txt.Text.Trim().Length == 0)
                {
                    lbl.Text = "";
                    return;
                }
                conn.Open();
                System.Data.SqlClient.SqlCommand exec = new System.Data.SqlClient.SqlCommand();
                exec.Connection = conn;
                if (!Mostrar)
                {
                    exec.CommandText = string.Format("Select {0} from {1} Where {2} = @Codigo", colTexto, Tabela, colCodigo);
                    // The code is sent as a VarChar(20) parameter, trimmed.
                    exec.Parameters.Add("@Codigo", System.Data.SqlDbType.VarChar, 20).Value = txt.Text.Trim();
                    // ExecuteScalar yields null when no row matches, which Convert.ToString turns
                    // into "", so an unknown code blanks the label.
                    lbl.Text = Convert.ToString(exec.ExecuteScalar());
                    return;
                }
                for (int c = 0; c < aCols.Length; c++)
                {
                    // The first column is 100 wide and the rest are 300; only the first gets true
                    // as the last argument.
                    lvwPesq.AppendColumn(aCols[c].Split(':')[0], aCols[c].Split(':')[1], c == 0 ? 100 : 300, HorizontalAlignment.Left, ColumnType.colString, 0, "", c == 0);
                }
                // Rows are ordered by the code column; CampoChave is also read and becomes each
                // item's key.
                exec.CommandText = string.Format("Select {0}, {1}, {2} from {3} Order By {1}", CampoChave, colCodigo, colTexto, Tabela);
                System.Data.SqlClient.SqlDataReader dr = exec.ExecuteReader();
                while (dr.Read())
                {
                    int xi = lvwPesq.AddNewItem(dr[CampoChave].ToString());
                    lvwPesq.setColumnValue(xi, colCodigo, dr[colCodigo].ToString());
                    lvwPesq.setColumnValue(xi, colTexto, dr[colTexto].ToString());
                }
                dr.Close();
                // The reader and connection are closed before ShowDialog, so nothing stays open
                // while the user picks.
                conn.Close();
                if (this.ShowDialog() == DialogResult.OK && lvwPesq.SelectedItems.Count > 0)
                {
                    // The text box and label change only on OK with a row selected; Cancel leaves
                    // both as they were.
                    txt.Text = lvwPesq.getColumnValue(colCodigo, true).ToString();
                    lbl.Text = lvwPesq.getColumnValue(colTexto, true).ToString();
                }
            }
            catch (Exception ex)
            {
                // On any error the label is cleared; the message box appears only in list mode, so
                // the quiet lookup fails silently.
                lbl.Text = "";
                if (Mostrar)
                {
                    MessageBox.Show(ex.Message, "Falha na ligação à Base de Dados!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                conn.Dispose();
            }
        }

        // Só no Load: em Mono, antes de a lista ter janela, SelectedItems.Clear() não desselecciona nada.
        private void frmPesq_Load(object sender, EventArgs e)
        {
            // Preselecting row 0 lets Enter, through AcceptButton, pick the first row without a
            // click.
            if (lvwPesq.Items.Count > 0)
            {
                lvwPesq.setSelectedItem(0);
            }
        }

        /// <summary>
        /// Also wired to the list's DoubleClick, so double-clicking a row accepts it.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void butCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

// Stand-in for SQL Server: the sample Verba company databases (Verba0001 and Verba0002), created when the
// data folder holds none. Only the Verba tables and columns that ObbeRix reads, plus ObbeRix's own table
// (ObbeRix.sql, shipped beside frmEmpresa.cs).
using System.Data.SQLite;
using System.IO;
using System.Reflection;

namespace SqlServerStub
{
    /// <summary>
    /// Creates the sample databases as SQLite files, one Verba&lt;code&gt;.db for each row of
    /// Empresas. Each file holds the tables above, that row's seed rows, and ObbeRix.sql as passed
    /// through TdsServer.ToSQLite. It does this only when the folder has no .db file, whereas SQL
    /// Server keeps its databases within the server.
    /// </summary>
    public static class Amostras
    {
        /// <summary>
        /// SQLite does not enforce these varchar lengths, unlike SQL Server.
        /// </summary>
        private const string Tabelas = @"
Create Table ParamGeral (NomeEmpresa varchar(100), ContribuinteEmpresa varchar(20), Ano smallint);
Create Table TabSituacao (Codigo varchar(1), Descricao varchar(50), Movimenta smallint);
Create Table TabTipoMov (Codigo varchar(3), Descricao varchar(50), Modulo varchar(3), Recibo smallint, Situacao varchar(1), TipoMovClassifica varchar(3));
Create Table Clientes (NumRegisto integer primary key, Codigo varchar(10), Descricao varchar(100));
Create Table Produtos (NumRegisto integer primary key, Codigo varchar(15), Descricao varchar(100));
Create Table Utilizador (NumRegisto integer primary key, Codigo varchar(2), Login varchar(30));
Create Table Licenca (LicID varchar(40));
Insert Into TabSituacao values ('N', 'Normal', 1), ('I', 'Inactiva', 0);
Insert Into TabTipoMov values
 ('FT', 'Fatura', 'FC', 0, 'N', 'FT'), ('FTI', 'Fatura (inactiva)', 'FC', 0, 'I', 'FT'), ('FR', 'Fatura-Recibo', 'FC', 0, 'N', 'FR'),
 ('FS', 'Fatura Simplificada', 'FC', 0, 'N', 'FS'), ('NC', 'Nota de Crédito', 'FC', 0, 'N', 'NC'), ('ND', 'Nota de Débito', 'FC', 0, 'N', 'ND'),
 ('GT', 'Guia de Transporte', 'FC', 0, 'N', 'GT'), ('GR', 'Guia de Remessa', 'FC', 0, 'N', 'GR'), ('GD', 'Guia de Devolução', 'FC', 0, 'N', 'GD'),
 ('OR', 'Orçamento', 'FC', 0, 'N', 'DC'), ('PF', 'Fatura Pró-Forma', 'FC', 0, 'N', 'DC'), ('RG', 'Recibo', 'CL', 1, 'N', 'RG');
";

        private static readonly string[,] Empresas =
        {
            { "0001", "Jalridor Demonstração, Lda", "500000000", "2026", "LIC-0001-A7F3",
              "('C001', 'Cliente Final'), ('C002', 'Ana Ferreira')", "('P001', 'Serviço de Consultoria'), ('P002', 'Caneta Azul')", "('01', 'admin'), ('02', 'vendas')" },
            { "0002", "Comércio Exemplo, SA", "501234567", "2025", "LIC-0002-B9C1",
              "('CF', 'Consumidor Final'), ('X10', 'Hotel Atlântico')", "('ART1', 'Portátil 14'), ('ART2', 'Rato sem fios')", "('AD', 'gestor')" }
        };

        public static void Criar(string pasta)
        {
            Directory.CreateDirectory(pasta);
            if (Directory.GetFiles(pasta, "*.db").Length > 0)
            {
                return;
            }
            string obberix;
            using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("ObbeRix.sql"))
            {
                obberix = new StreamReader(s).ReadToEnd();
            }
            for (int e = 0; e < Empresas.GetLength(0); e++)
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format("Data Source={0}", Path.Combine(pasta, "Verba" + Empresas[e, 0] + ".db"))))
                {
                    conn.Open();
                    string sql = Tabelas + string.Format(@"
Insert Into ParamGeral values ('{1}', '{2}', {3});
Insert Into Licenca values ('{4}');
Insert Into Clientes (Codigo, Descricao) values {5};
Insert Into Produtos (Codigo, Descricao) values {6};
Insert Into Utilizador (Codigo, Login) values {7};
", Empresas[e, 0], Empresas[e, 1], Empresas[e, 2], Empresas[e, 3], Empresas[e, 4], Empresas[e, 5], Empresas[e, 6], Empresas[e, 7]);
                    using (SQLiteCommand cmd = new SQLiteCommand(sql + TdsServer.ToSQLite(obberix), conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}

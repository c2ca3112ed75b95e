/*
 * Keeps the service settings and the company list in a local SQLite file, and moves them between
 * that file and memory. The constructor finds or creates the database file, runs UpdateLocalDB to
 * add missing tables and columns, then calls RefreshConfig, so a new instance already holds the
 * stored values. Callers change the properties and call SaveConfig to store them; RefreshConfig
 * reads the file again and replaces what is in memory. Each method opens its own connection from
 * ConnectionString, so no connection is held between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SQLite;

namespace ObbeRixCom
{
    public class ServiceConfig
    {
        private string mServer = "";
        private string mLogin = "";
        private string mPassword = "";
        private string mConfigPath = "";
        private string mConnectionString = "";
        /// <summary>
        /// This default applies until RefreshConfig reads a stored row; SaveConfig writes whatever
        /// value is current.
        /// </summary>
        private int mServerPort = 8900;
        /// <summary>
        /// True only when the last RefreshConfig found a row in Configura, so callers can tell a
        /// first run from a configured one.
        /// </summary>
        private bool mPassaConfig = false;
        private string mPrinter = "";
        private string mServerAddres = "";
        private List<Empresa> mEmpresas = new List<Empresa>();

        /// <summary>
        /// The setter replaces the list outright. SaveConfig writes exactly the list held at save
        /// time, and RefreshConfig swaps in a new one.
        /// </summary>
        public List<Empresa> Empresas { get { return mEmpresas; } set { mEmpresas = value; } }
        public int ServerPort { get { return mServerPort; } set { mServerPort = value; } }

        public bool PassaConfig { get { return mPassaConfig; } }
        public string ConfigPath { get { return mConfigPath; } }
        public string ConnectionString { get { return mConnectionString; } }

        public string Server { get { return mServer; } set { mServer = value; } }
        public string Login { get { return mLogin; } set { mLogin = value; } }
        /// <summary>
        /// Held as plain text in memory; only the stored copy is passed through
        /// MainMod.BlowfishEncrypt.
        /// </summary>
        public string Password { get { return mPassword; } set { mPassword = value; } }
        public string Printer { get { return mPrinter; } set { mPrinter = value; } }
        public string ServerAddress { get { return mServerAddres; } set { mServerAddres = value; } }

        public ServiceConfig()
        {
            mConfigPath = MainMod.getConfigPath("ObbeRix");
            // The database is ObbeRix.db inside the folder returned by MainMod.getConfigPath,
            // joined with a backslash.
            mConfigPath = string.Format("{0}\\ObbeRix.db", mConfigPath);

            try
            {
                // Creates an empty file on first run. Failures here are ignored, so a problem
                // shows up at the Open call below instead.
                if (!System.IO.File.Exists(mConfigPath))
                {
                    SQLiteConnection.CreateFile(mConfigPath);
                }
            }
            catch
            { }

            mConnectionString = MainMod.getSQLiteConnectionstr(mConfigPath);

            SQLiteConnection sqLiteConn = new SQLiteConnection(mConnectionString);

            try
            {
                // An open failure is rethrown, so the constructor fails when the database can't be
                // reached.
                sqLiteConn.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            try
            {
                // Schema errors are swallowed. The connection is closed right after, because
                // RefreshConfig opens its own.
                UpdateLocalDB(sqLiteConn);
            }
            catch
            {
            }

            sqLiteConn.Close();
            sqLiteConn.Dispose();

            try
            {
                RefreshConfig();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes the settings row and then rebuilds the Empresas table from mEmpresas. If
        /// Configura has no row it inserts one; otherwise it runs an Update with no Where, so every
        /// row in Configura gets the same values. Empresas is then emptied and each company is
        /// inserted again by one command whose four parameters are reset per row: three companies
        /// give three inserts, and an empty list leaves the table empty. Any error disposes the
        /// command and connection and is rethrown.
        /// </summary>
        public void SaveConfig()
        {
            SQLiteConnection sqConnection = new SQLiteConnection(mConnectionString);
            SQLiteCommand cmd = new SQLiteCommand();
            try
            {
                sqConnection.Open();

                cmd.Connection = sqConnection;

                cmd.CommandText = "Select Count(NumRegisto) as Contagem from Configura";
                int i = MainMod.drint(cmd.ExecuteScalar());

                StringBuilder stbSql = new StringBuilder();
                if (i == 0)
                {
                    stbSql.AppendLine("Insert Into Configura (");
                    stbSql.AppendLine("Server, Login, Password, ServerPort, Printer, ServerAddress");
                    stbSql.AppendLine(") values (");
                    stbSql.AppendLine("@Server, @Login, @Password, @ServerPort, @Printer, @ServerAddress");
                    stbSql.AppendLine(")");
                }
                else
                {
                    stbSql.AppendLine("Update Configura Set ");
                    stbSql.AppendLine(" Server = @Server ");
                    stbSql.AppendLine(", Login = @Login ");
                    stbSql.AppendLine(", Password = @Password ");
                    stbSql.AppendLine(", ServerPort = @ServerPort ");
                    stbSql.AppendLine(", Printer = @Printer ");
                    stbSql.AppendLine(", ServerAddress = @ServerAddress ");
                }

                cmd.CommandText = stbSql.ToString();
                cmd.Parameters.Add("@Server", DbType.String).Value = mServer;
                cmd.Parameters.Add("@Login", DbType.String).Value = mLogin;
                // Only the stored password is encrypted, with MainMod.benc as the key.
                // RefreshConfig decrypts it with the same key, so the two calls must stay in step.
                cmd.Parameters.Add("@Password", DbType.String).Value = MainMod.BlowfishEncrypt(mPassword, MainMod.benc);
                cmd.Parameters.Add("@ServerPort", DbType.Int32).Value = mServerPort;
                cmd.Parameters.Add("@Printer", DbType.String).Value = mPrinter;
                cmd.Parameters.Add("@ServerAddress", DbType.String).Value = mServerAddres;

                cmd.ExecuteNonQuery();

                cmd.CommandText = " Delete from Empresas";
                cmd.ExecuteNonQuery();
                // The settings parameters are cleared so that only the four company parameters
                // remain for the insert.
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@Codigo", DbType.String);
                cmd.Parameters.Add("@AccountID", DbType.String);
                cmd.Parameters.Add("@Descricao", DbType.String);
                cmd.Parameters.Add("@APIKey", DbType.String);

                cmd.CommandText = "Insert Into Empresas(Codigo, AccountID, Descricao, APIKey) values (@Codigo, @AccountID, @Descricao, @APIKey)";

                for (int e = 0; e < mEmpresas.Count; e++)
                {
                    cmd.Parameters["@Codigo"].Value = mEmpresas[e].Codigo;
                    cmd.Parameters["@AccountID"].Value = mEmpresas[e].AccountID;
                    cmd.Parameters["@Descricao"].Value = mEmpresas[e].Descricao;
                    cmd.Parameters["@APIKey"].Value = mEmpresas[e].APIKey;
                    cmd.ExecuteNonQuery();
                }

                cmd.Dispose();

            }
            catch (Exception ex)
            {
                cmd.Dispose();
                sqConnection.Dispose();
                throw ex;
            }
            sqConnection.Close();
            sqConnection.Dispose();
        }

        /// <summary>
        /// Reloads memory from the database. State is reset first, so if reading fails PassaConfig
        /// is false and Empresas is empty, while the other properties keep their earlier values.
        /// Only the first Configura row is read. Each Empresas row becomes a new Empresa, in the
        /// order the query returns them. Errors dispose the reader, command and connection and are
        /// rethrown.
        /// </summary>
        public void RefreshConfig()
        {
            mPassaConfig = false;
            mEmpresas = new List<Empresa>();

            SQLiteConnection sqConnection = new SQLiteConnection(mConnectionString);
            SQLiteCommand cmd = new SQLiteCommand();
            SQLiteDataReader dr = null;
            try
            {
                sqConnection.Open();

                cmd.Connection = sqConnection;

                cmd.CommandText = "Select * from Configura";
                dr = cmd.ExecuteReader();

                if (dr.Read())
                {
                    mPassaConfig = true;
                    mServer = dr["Server"].ToString();
                    mLogin = dr["Login"].ToString();
                    mPassword = MainMod.BlowfishDecrypt(dr["Password"].ToString(), MainMod.benc);
                    mServerPort = MainMod.drint(dr["ServerPort"]);
                    mPrinter = dr["Printer"].ToString();
                    mServerAddres = dr["ServerAddress"].ToString();
                }

                // The first reader must be closed before the same command can run its second
                // query.
                dr.Close();
                dr.Dispose();

                cmd.CommandText = "Select * from Empresas";
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Empresa iE = new Empresa(dr["Codigo"].ToString(), dr["AccountID"].ToString(), dr["Descricao"].ToString(), dr["APIKey"].ToString());
                    mEmpresas.Add(iE);
                }

                dr.Close();
                dr.Dispose();

                cmd.Dispose();

            }
            catch (Exception ex)
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
                cmd.Dispose();
                sqConnection.Dispose();
                throw ex;
            }
            sqConnection.Close();
            sqConnection.Dispose();
        }

        /// <summary>
        /// Brings a new or older database up to the current schema, using the caller's open
        /// connection. Each statement runs in its own try and its error is ignored: Create Table
        /// fails when the table already exists, and the Alter fails when ServerAddress is already
        /// there, so this can run on every start. The order matters: the Alter needs Configura to
        /// exist, and the Create has no ServerAddress column, so new files get that column only
        /// through the Alter.
        /// </summary>
        private void UpdateLocalDB(SQLiteConnection sqLiteConn)
        {
            SQLiteCommand cNet = new SQLiteCommand();
            cNet.Connection = sqLiteConn;

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Create Table Configura (");
                sb.AppendLine("NumRegisto integer primary key autoincrement");
                sb.AppendLine(", Server text null");
                sb.AppendLine(", Login text null COLLATE NOCASE");
                sb.AppendLine(", Password text null COLLATE NOCASE");
                sb.AppendLine(", ServerPort  integer null");
                sb.AppendLine(", Printer text null COLLATE NOCASE");
                sb.AppendLine(")");

                cNet.CommandText = sb.ToString();
                cNet.ExecuteNonQuery();
            }
            catch
            {
            }

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Alter Table Configura Add ServerAddress text null COLLATE NOCASE");

                cNet.CommandText = sb.ToString();
                cNet.ExecuteNonQuery();
            }
            catch (Exception e)
            {
            }

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Create Table Empresas (");
                sb.AppendLine("NumRegisto integer primary key autoincrement");
                sb.AppendLine(", Codigo text null");
                sb.AppendLine(", AccountID text null");
                sb.AppendLine(", Descricao text null COLLATE NOCASE");
                sb.AppendLine(", APIKey text null COLLATE NOCASE");
                sb.AppendLine(")");

                cNet.CommandText = sb.ToString();
                cNet.ExecuteNonQuery();
            }
            catch (Exception e)
            {
            }

            // Only the command is disposed; the connection stays open for the constructor to
            // close.
            cNet.Dispose();
        }
    }
}

/*
 * Holds one company entry as four strings: code, account ID, description and API key, each
 * starting empty. ServiceConfig turns each row of its Empresas table into one instance and writes
 * each back on save.
 */
namespace ObbeRixCom
{
    public class Empresa
    {
        private string mCodigo = "";
        private string mAccountID = "";
        private string mDescricao = "";
        private string mAPIKey = "";

        public Empresa()
        { 
        
        }

        /// <summary>
        /// Stores the arguments exactly as given, with no trimming or checks.
        /// </summary>
        public Empresa(string iCodigo, string iAccountID, string iDescricao, string iAPIKey)
        {
            mCodigo = iCodigo;
            mAccountID = iAccountID;
            mDescricao = iDescricao;
            mAPIKey = iAPIKey;
        }

        public string Codigo { get { return mCodigo; } set { mCodigo = value; } }
        public string Descricao { get { return mDescricao; } set { mDescricao = value; } }
        public string AccountID { get { return mAccountID; } set { mAccountID = value; } }
        public string APIKey { get { return mAPIKey; } set { mAPIKey = value; } }
    }
}

/*
 * Static helpers for the library: Blowfish encryption to and from Base64 text, and lenient
 * conversion of loosely typed values to numbers, dates and booleans that returns zero or a minimum
 * date instead of throwing. It also has culture-aware number formatting and parsing, and small
 * string utilities. Other helpers find or create a per-application folder under the common
 * application data directory, build connection strings, read a license id from a database, write
 * Windows event log entries, and read service settings through ServiceConfig. No state is shared
 * between calls apart from the public static fields, and each settings helper builds a new
 * ServiceConfig.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using System.Security.Cryptography;
using System.Threading;
using System.Globalization;

namespace ObbeRixCom
{
    public static class MainMod
    {
        public static int chunkDownloadSize = 30000;

        //Encrypt
        public static string BlowfishEncrypt(string value, string keyString)
        {
            // Key and plaintext are both turned into bytes with Encoding.Default, the same
            // encoding BlowfishDecrypt uses, so both sides must run with the same default encoding
            // for a round trip to work.
            byte[] key = System.Text.Encoding.Default.GetBytes(keyString);
            ISO10126d2Padding padding = new ISO10126d2Padding();
            padding.Init(new SecureRandom());

            BlowfishEngine blowFishEngine = new BlowfishEngine();
            PaddedBufferedBlockCipher paddedCipher = new PaddedBufferedBlockCipher(blowFishEngine, padding);
            KeyParameter keyParam = new KeyParameter(key);
            paddedCipher.Init(true, keyParam);

            byte[] valueByte = System.Text.Encoding.Default.GetBytes(value);
            // Padding adds at least one byte, so the output is rounded up to the next 8-byte
            // block: 5 input bytes give 8, and 8 input bytes give 16.
            byte[] outputBytes = new byte[paddedCipher.GetOutputSize(valueByte.Length)];
            int length = paddedCipher.ProcessBytes(valueByte, 0, valueByte.Length, outputBytes, 0);
            try
            {
                paddedCipher.DoFinal(outputBytes, length);
            }
            catch (CryptoException ce)
            {
                throw ce;
            }
            // The whole buffer is encoded, so 5 plaintext bytes give 8 cipher bytes and 12 Base64
            // characters.
            return Convert.ToBase64String(outputBytes);
        }

        public static string benc = "System.ComponentModel";

        public static string BlowfishDecrypt(string encvalue, string keyString)
        {
            ISO10126d2Padding padding = new ISO10126d2Padding();
            padding.Init(new SecureRandom());

            byte[] key = System.Text.Encoding.Default.GetBytes(keyString);

            BlowfishEngine blowFishEngine = new BlowfishEngine();
            PaddedBufferedBlockCipher paddedCipher = new PaddedBufferedBlockCipher(blowFishEngine, padding);
            StringBuilder decryptedString = new StringBuilder();

            KeyParameter keyParam = new KeyParameter(key);
            paddedCipher.Init(false, keyParam);

            // Expects Base64 text produced by BlowfishEncrypt with the same key string; a wrong
            // key or damaged input makes DoFinal throw when the padding is checked.
            byte[] encValue = Org.BouncyCastle.Utilities.Encoders.Base64.Decode(encvalue);
            // The buffer is as long as the ciphertext, and the length DoFinal returns is not used,
            // so the bytes after the real plaintext stay zero.
            byte[] outputBytes = new byte[paddedCipher.GetOutputSize(encValue.Length)];
            int length = paddedCipher.ProcessBytes(encValue, 0, encValue.Length, outputBytes, 0);
            paddedCipher.DoFinal(outputBytes, length);

            // ASCIIEncoding.Default is the inherited Encoding.Default, so this matches the
            // encoding used when encrypting.
            string s = ASCIIEncoding.Default.GetString(outputBytes);

            // Every NUL character is dropped, which removes the zero-filled tail of the buffer; a
            // NUL inside the plaintext itself would also be lost.
            for (int i = 0; i < s.Length; i++)
            {
                char c = s.Substring(i, 1).ToCharArray()[0];
                if (c != '\0')
                {
                    decryptedString.Append(c);
                }
            }

            return decryptedString.ToString();
        }

        public static string getConfigPath(string AppKeyPath)
        {
            // Returns the full path of an AppKeyPath folder inside a fixed subfolder of the common
            // application data directory, creating either folder when it is missing. Any I/O or
            // permission error is rethrown to the caller.
            string aux = "";
            DirectoryInfo diCommon = new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
            
            DirectoryInfo dirJalridor = null;
            DirectoryInfo diVerba = null;

            try
            {


                IEnumerable<DirectoryInfo> diSubDirList = diCommon.GetDirectories();
                foreach (DirectoryInfo di in diSubDirList)
                {
                    // Names are compared in lower case, so an existing folder in any casing is
                    // reused; if several match, the last one listed wins.
                    if (di.Name.ToLower() == "jalridor")
                    {
                        dirJalridor = di;
                    }
                }

                if (dirJalridor == null)
                {
                    dirJalridor = diCommon.CreateSubdirectory("Jalridor");
                    aux = dirJalridor.FullName;
                }


                diSubDirList = dirJalridor.GetDirectories();
                foreach (DirectoryInfo di in diSubDirList)
                {
                    // For example, AppKeyPath "Payroll" reuses an existing "payroll" folder, and
                    // the returned path keeps the folder's own casing.
                    if (di.Name.ToLower() == AppKeyPath.ToLower())
                    {
                        diVerba = di;
                    }
                }

                if (diVerba == null)
                {
                    diVerba = dirJalridor.CreateSubdirectory(AppKeyPath);
                }

                aux = diVerba.FullName;

                return aux;
            }
            catch (Exception exg) {
                throw exg;
            }
        }

        public static double _drdouble(object value)
        {
            // The value is first parsed as-is in the current culture; null and text that cannot be
            // parsed give 0 rather than an exception.
            if (value == null) return 0;
            string valStr = value.ToString();
            try
            {
                double.Parse(valStr);
            }
            catch
            {
                // On failure the text is rebuilt from digits only, with '-' and '.' mapped to the
                // culture's negative sign and decimal separator and every other character dropped.
                // For example, under a culture using ',' as the decimal separator, "12.5x" becomes
                // "12,5" and parses as 12.5.
                StringBuilder ns = new StringBuilder();
                for (int x = 0; x < valStr.Length; x++)
                {
                    string digit = valStr.Substring(x, 1);
                    try
                    {
                        int v = int.Parse(digit);
                        ns.Append(digit);
                    }
                    catch
                    {
                        if (digit.Equals("-"))
                        {
                            ns.Append(CultureInfo.CurrentCulture.NumberFormat.NegativeSign);
                        }
                        else
                        {
                            if (digit.Equals("."))
                            {
                                ns.Append(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            }
                        }
                    }
                }
                valStr = ns.ToString();
            }

            double d = 0;
            try
            {

                // If the rebuilt text still fails, such as an empty result from "abc", the value
                // is 0.
                d = double.Parse(valStr);
            }
            catch (Exception)
            {
                d = 0;
            }
            return d;

        }

        public static decimal drdecimal(object value)
        {
            // Works the same way as _drdouble but uses decimal.Parse, so precision is kept for
            // money-like values.
            if (value == null) return new decimal(0);
            string valStr = value.ToString();
            try
            {
                decimal.Parse(valStr);
            }
            catch
            {
                StringBuilder ns = new StringBuilder();
                for (int x = 0; x < valStr.Length; x++)
                {
                    string digit = valStr.Substring(x, 1);
                    try
                    {
                        int v = int.Parse(digit);
                        ns.Append(digit);
                    }
                    catch
                    {
                        if (digit.Equals("-"))
                        {
                            ns.Append(CultureInfo.CurrentCulture.NumberFormat.NegativeSign);
                        }
                        else
                        {
                            if (digit.Equals("."))
                            {
                                ns.Append(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                            }
                        }
                    }
                }
                valStr = ns.ToString();
            }

            decimal d = new decimal(0);
            try
            {

                d = decimal.Parse(valStr);
            }
            catch (Exception)
            {
                d = new decimal(0);
            }
            return d;

        }

        public static int drint(object value)
        {
            int i = 0;
            if (value == null)
            {
                return 0;
            }
            try
            {
                // Only whole-number text parses, so "3.7" or an out-of-range number gives 0 and is
                // not truncated. A bool value's text ("True") fails to parse, which leads to the
                // bool branch, where true gives 1.
                i = Int32.Parse(value.ToString());
            }
            catch (Exception)
            {
                if (value is bool)
                {
                    if ((bool)value)
                    {
                        i = 1;
                    }
                    else
                    {
                        i = 0;
                    }
                }
                else
                {
                    i = 0;
                }
            }
            return i;
        }

        public static long drlong(object value)
        {
            // Unlike drint there is no bool branch, so true gives 0; non-integer or out-of-range
            // text also gives 0.
            long i = 0;
            if (value == null)
            {
                return 0;
            }
            try
            {
                i = Int64.Parse(value.ToString());
            }
            catch (Exception)
            {
                i = 0;
            }
            return i;
        }

        public static DateTime drdatetime(object value)
        {
            // Null input throws inside the try when ToString is called and is caught like any
            // parse failure, so both give DateTime.MinValue.
            DateTime d = DateTime.MinValue;
            try
            {
                d = DateTime.Parse(value.ToString());
            }
            catch
            {
            }
            return d;
        }

        public static string FDNum1(double valor, int dec)
        {
            //esta funcao retorna um ponto como decimal, independente
            //da versao do sistema operacional
            string strDec = new string('#', dec - 1);
            // dec must be at least 1, because dec 0 makes the repeat count negative and the string
            // constructor throws. With dec 2 the format ends in ".#0", so two decimals are always
            // shown and there are no group separators: 1234.567 gives 1234.57.
            string formato = "##############0." + strDec + "0";
            return valor.ToString(formato);
        }

        public static string FDNum(double valor, int dec)
        {
            //esta funcao retorna o delimitador de decimal q e de acordo
            //com a configuracao de regionalizacao
            //no caso do Brasil a "," http://www.microsoft.com/brasil/windows/help/windows_basico/001.mspx
            string strDec = new string('#', dec - 1);
            // Same rounding as FDNum1 but with group separators: with dec 2, 1234567.891 gives
            // 1,234,567.89 in a culture using ',' for groups and '.' for decimals.
            string formato = "###,###,###,###,##0." + strDec + "0";
            return valor.ToString(formato);
        }

        public static string AlteraSepValorParaPonto(string valor)
        {
            // Only the decimal separator is replaced, so under a culture using '.' for groups and
            // ',' for decimals, "1.234,5" becomes "1.234.5".
            string d = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            valor = valor.Replace(d, ".");
            return valor;
        }

        public static string eselChave(string chave, string lista)
        {
            string ret = "";

            // Matching ignores case, but the returned value is lowercased too, so key "host" in
            // "Host:ABC;Port:80" gives "abc". Entries are not trimmed, so "a:1; b:2" does not find
            // "b". When nothing matches the result is "".
            string InStrSearch = string.Format("{0}:", chave).ToLower();

            string[] pl = lista.Split(';');
            for (int vv = 0; vv < pl.Length; vv++)
            {
                if (pl[vv].ToLower().StartsWith(InStrSearch))
                {
                    ret = pl[vv].ToLower().Substring(InStrSearch.Length);
                    break;
                }
            }

            return ret;
        }

        public static string ConnStrManual(string server, string dbname, string login, string password)
        {
            // Values are inserted without escaping, and the connect timeout is fixed at 5 seconds.
            string ConnStr = @"Data Source={0};Initial Catalog={1};User ID={2};password={3};Connect Timeout={4}";
            return string.Format(ConnStr, server, dbname, login, password, 5);
        }

        public static System.Collections.Generic.List<string> GetLicID(string Server, string Login, string Password, string Database)
        {
            System.Collections.Generic.List<string> rets = new System.Collections.Generic.List<string>();

            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnStrManual(Server, Database, Login, Password));

            try
            {

                conn.Open();

                System.Data.SqlClient.SqlCommand cmdLicenca = new System.Data.SqlClient.SqlCommand();
                cmdLicenca.Connection = conn;
                cmdLicenca.CommandText = @"Select LicID from Licenca";
                System.Data.SqlClient.SqlDataReader rdLicenca = cmdLicenca.ExecuteReader();
                // Only the first row is read, so the list holds either zero items or one item.
                if (rdLicenca.Read())
                {
                    rets.Add(rdLicenca["LicID"].ToString());
                }
                rdLicenca.Close();
                rdLicenca.Dispose();
                conn.Close();
                conn.Dispose();
                cmdLicenca.Dispose();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the connection if an exception happened after Open; on the normal path it
                // has already been closed above.
                try
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
                catch { }
            }

            return rets;
        }

        public static void WriteEventLog(Exception ex,
            string AppKey, string Proc, string Operation,
            EventLogEntryType tipo)
        {
            // Any failure while logging, including creating or using the event source named by
            // AppKey, is swallowed so logging never throws to the caller.
            try
            {
                EventLog eventLog = new EventLog("Application", ".", AppKey);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendFormat("Proc: {0}\r\n", Proc);
                sb.AppendFormat("Operation: {0}\r\n", Operation);
                if (ex != null)
                {
                    sb.AppendFormat("Exception Message: {0}\r\n", ex.Message);
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.Message != null)
                        {
                            sb.AppendFormat("Inner Exception Message: {0}\r\n", ex.InnerException.Message);
                        }
                        if (ex.InnerException.StackTrace != null)
                        {
                            // Only the inner exception's stack trace is written; the outer
                            // exception contributes just its message.
                            sb.AppendFormat("Exception StackTrace: {0}\r\n", ex.InnerException.StackTrace);
                        }
                    }
                }
                eventLog.WriteEntry(sb.ToString(), tipo);
                eventLog.Dispose();
            }
            catch { }
        }

        public static string getSQLiteConnectionstr(string fileName)
        {
            return string.Format("Data Source={0};", fileName);
        }

        public static void Espera(int nMilisec)
        {
            // Busy-waits on the calling thread against the wall clock; a value of zero or less
            // returns at once.
            DateTime dt = DateTime.Now;
            while (true)
            {
                TimeSpan ts = DateTime.Now - dt;
                if (ts.TotalMilliseconds >= nMilisec)
                {
                    break;
                }
            }
        }

        public static bool IntToBool(int val)
        {
            // Only exactly 1 maps to true, so 2 or -1 give false.
            return (val == 1);
        }

        public static int BoolToInt(bool value)
        {
            int I = 0;
            if (value) I = 1;
            return I;
        }

        public static void getConfig(string api_key, ref string server, ref string login,
            ref string password, ref string database)
        {
            // Takes the first company whose APIKey equals api_key, comparing case-sensitively. If
            // none matches, the ref arguments keep the values the caller passed in.
            ServiceConfig SC = new ServiceConfig();
            foreach (Empresa E in SC.Empresas)
            {
                if (E.APIKey.Equals(api_key))
                {
                    server = SC.Server; login = SC.Login;
                    // The database name is a fixed prefix followed by the matching company's
                    // Codigo.
                    password = SC.Password; database = String.Format("Verba{0}", E.Codigo);
                    break;
                }
            }
        }

        public static string getServerHttpPath()
        {
            ServiceConfig SC = new ServiceConfig();
            string ret = SC.ServerAddress;
            // An empty configured address falls back to this machine's name.
            if (ret == "") ret = Environment.MachineName;
            return ret;
        }

        public static string getConfigPrinter()
        {
            ServiceConfig SC = new ServiceConfig();
            return SC.Printer;
        }

        public static string checkString(string In)
        {
            return checkString(In, false);
        }

        public static string checkString(string In, bool trim)
        {
            if (In == null) In = "";
            // Null becomes "", and every apostrophe is replaced by an acute accent; with trim,
            // "O'Neil " gives "O´Neil".
            if (In.Contains("'")) In = In.Replace("'", "´");
            if (trim) In = In.Trim();
            return In;
        }

        public static string Zerar(string strZerar, int intComp, string chr)
        {
            //esta funcao complementa com zeros a esquerda
            //do valor recebido
            StringBuilder sb = new StringBuilder();
            // Text that is already long enough is returned unchanged, for example Zerar("42", 5,
            // "0") gives "00042". StringBuilder.Insert repeats the whole chr string, so a
            // multi-character chr makes the result longer than intComp.
            if (strZerar.Length >= intComp) return strZerar;
            int Qtd = intComp - strZerar.Length;
            sb.Insert(0,chr, Qtd);
            sb.Append(strZerar);
            return sb.ToString();
        }

        public static decimal ProcessDecimalFromRequest(string value)
        {
            decimal d = 0;
            bool isNegative = false;
            StringBuilder strInt = new StringBuilder();
            StringBuilder strDec = new StringBuilder();
            string cValidDigits = "0123456789";

            // Null input throws here; only a leading '-' is treated as a sign.
            value = value.Trim();

            if (value.StartsWith("-"))
            {
                isNegative = true;
                value = value.Substring(1);
            }

            bool isDecimal = false;
            // Scans from the right: digits before the first non-digit go to strInt, and digits
            // after it go to strDec, so strInt holds the fraction and strDec the whole part. Later
            // non-digits are skipped as group separators. For example, "1.234,56" and "1,234.56"
            // both give whole part "1234" and fraction "56".
            for (int x1 = value.Length - 1; x1 >= 0; x1--)
            {
                string digit = value.Substring(x1, 1);
                if (cValidDigits.Contains(digit))
                {
                    if (!isDecimal)
                    {
                        strInt.Insert(0, digit);
                    }
                    else
                    {
                        strDec.Insert(0, digit);
                    }
                }
                else
                {
                    isDecimal = true;
                    continue;
                }
            }

            // With no separator, every digit is the whole part, so "-5" ends as 5 with an empty
            // fraction, which drdecimal turns into 0.
            if (!isDecimal)
            {
                strDec.Append(strInt.ToString());
                strInt.Clear();
            }

            d = drdecimal(strDec.ToString());
            // The fraction is scaled by ten to the power of minus its digit count: 1234 + 56 ×
            // 0.01 = 1234.56. The last separator always counts as decimal, so "1.234" gives 1.234.
            d += drdecimal(strInt.ToString()) * (decimal)Math.Pow(10, (strInt.Length * -1));

            if (isNegative)
            {
                d *= -1;
            }
            return d;
        }

        public static string ConvertFromVBDate(string inDate)
        {
            if (inDate == null) { inDate = ""; }
            StringBuilder c = new StringBuilder();//to store converted date.
            // Only 10-character input is converted: characters 0–3 become the year, 5–6 the month
            // and 8–9 the day, output as day/month/year. The separator characters are not checked,
            // and any other length, including null, gives "".
            if (inDate.Length == 10)
            {
                c.Append(inDate.Substring(8, 2));
                c.Append("/");
                c.Append(inDate.Substring(5, 2));
                c.Append("/");
                c.Append(inDate.Substring(0, 4));
            }
            return c.ToString();
        }
    }
}

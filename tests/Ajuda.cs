using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ObbeRixCom;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Test helpers: the SQL Server stand-in's address (started by .ci/run), a company with its own API key in
    // ServiceConfig, HTTP calls to the running service, and forms run on their own thread with their dialogs answered.
    public static class Ajuda
    {
        public const string SqlServer = "127.0.0.1,14330";
        public const int Porta = 18900;
        /// <summary>
        /// The service is started only on the first call and held here. Later calls only add their
        /// key to the saved ServiceConfig.
        /// </summary>
        private static object mHost;

        // A new company (its own Verba database in the Verba stand-in) with a new API key.
        public static string NovaEmpresa()
        {
            // The whole GUID is the API key and its first 8 characters are the company code, so
            // each call gets a code of its own.
            string key = Guid.NewGuid().ToString();
            // A new ServiceConfig reads back what was saved, so this company is added to those of
            // earlier calls and their keys stay in the file.
            ServiceConfig SC = new ServiceConfig();
            SC.ServerPort = Porta;
            SC.Empresas.Add(new Empresa(key.Substring(0, 8), "", "Teste", key));
            // Saved before the first start, so the service starts with this company already
            // configured.
            SC.SaveConfig();
            if (mHost == null)
            {
                mHost = ObbeRix.Program.Iniciar();
            }
            return key;
        }

        public static int Pedido(string metodo, string caminho, string corpo, out string resposta, out string tipo)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(string.Format("http://localhost:{0}/VeWebService{1}", Porta, caminho));
            req.Method = metodo;
            if (corpo != null)
            {
                byte[] b = Encoding.UTF8.GetBytes(corpo);
                req.ContentType = "application/xml";
                req.GetRequestStream().Write(b, 0, b.Length);
            }
            HttpWebResponse res;
            // A non-2xx answer throws a WebException whose Response carries the status and body.
            // Those answers are returned here, not thrown. A failure with no response still
            // throws.
            try
            {
                res = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                res = (HttpWebResponse)ex.Response;
            }
            using (res)
            {
                tipo = res.ContentType;
                // The body is read as UTF-8 whatever charset the response names.
                resposta = new StreamReader(res.GetResponseStream(), Encoding.UTF8).ReadToEnd();
                return (int)res.StatusCode;
            }
        }

        public static int Pedido(string metodo, string caminho, string corpo, out string resposta)
        {
            string tipo;
            return Pedido(metodo, caminho, corpo, out resposta, out tipo);
        }

        // The text of the first element of that name in an XML answer.
        public static string Valor(string xml, string elemento)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            System.Xml.XmlNodeList n = doc.GetElementsByTagName(elemento);
            // Null when there is no such element. The match can be at any depth, and LoadXml
            // throws on a body that is not XML.
            return n.Count == 0 ? null : n[0].InnerText;
        }

        // Runs a form's work on its own thread; each dialog that opens meanwhile gets the first answer
        // given for its type (a message box is closed and its text kept in Mensagens).
        public static void Ui(Action trabalho, params KeyValuePair<Type, Action<Form>>[] respostas)
        {
            // Reset on every run, so a test sees only the messages of its own forms.
            Mensagens = new List<string>();
            Exception erro = null;
            Thread t = new Thread(() =>
            {
                // The timer sees every open form on every tick, so each form is handled only once.
                HashSet<Form> vistos = new HashSet<Form>();
                // Each answer is used once. Two answers for the same form type serve the first and
                // second window of that type, in that order.
                List<KeyValuePair<Type, Action<Form>>> porUsar = respostas.ToList();
                // This Timer ticks only while this thread pumps messages, that is, while trabalho
                // is inside a modal dialog.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Copied first, because closing a form changes OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // A form that is not yet visible is not marked as seen, so it is handled
                        // once it shows.
                        if (!f.Visible || !vistos.Add(f))
                        {
                            continue;
                        }
                        if (f.GetType().Name.Contains("MessageBox"))
                        {
                            // A message box's text is taken from its private string fields, joined
                            // with spaces.
                            Mensagens.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                                .Where(c => c.FieldType == typeof(string)).Select(c => c.GetValue(f))));
                            f.Close();
                            continue;
                        }
                        int r = porUsar.FindIndex(p => p.Key == f.GetType());
                        if (r >= 0)
                        {
                            Action<Form> resposta = porUsar[r].Value;
                            porUsar.RemoveAt(r);
                            // posted, so that the timer goes on ticking (and closing message boxes) while it runs
                            f.BeginInvoke((Action)(() =>
                            {
                                try
                                {
                                    resposta(f);
                                }
                                catch (Exception ex)
                                {
                                    // Only the first error is kept. The form is closed so that the
                                    // modal call in trabalho returns.
                                    erro = erro ?? ex;
                                    f.Close();
                                }
                            }));
                        }
                    }
                };
                timer.Start();
                try
                {
                    trabalho();
                }
                catch (Exception ex)
                {
                    erro = erro ?? ex;
                }
                timer.Stop();
            });
            // Windows Forms dialogs need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // A window left open fails the test after 60 s instead of hanging the run.
            Assert.True(t.Join(60000), "a janela não fechou");
            if (erro != null)
            {
                throw new Exception(erro.Message, erro);
            }
        }

        public static List<string> Mensagens = new List<string>();

        public static KeyValuePair<Type, Action<Form>> Resposta<T>(Action<T> resposta) where T : Form
        {
            // Matched on the exact type, so a subclass of T does not get this answer.
            return new KeyValuePair<Type, Action<Form>>(typeof(T), f => resposta((T)f));
        }

        // A click on a row of a list, as the mouse gives it: through Mono's own handling of the list's inner item control.
        public static void Clique(ListView lista, int linha)
        {
            // Depends on Mono's ListView having the private field "item_control".
            Control itens = (Control)typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lista);
            System.Drawing.Rectangle r = lista.Items[linha].Bounds;
            // The point is 5 px in from the row's left edge, at half its height.
            MouseEventArgs rato = new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + r.Height / 2, 0);
            foreach (string evento in new[] { "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(evento, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(itens, new object[] { rato });
            }
        }

        // A control of a form by its name (the designers keep them private).
        public static T Controlo<T>(Control form, string nome) where T : Control
        {
            // Searches nested controls too. Throws when no control has that name.
            return (T)form.Controls.Find(nome, true)[0];
        }
    }
}

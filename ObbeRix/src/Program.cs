/*
 * Opens a web-service host for VeWebService on the port read from ServiceConfig and prints that
 * port. It then blocks the main thread forever, so the process keeps serving until it is killed.
 */
using System;
using System.ServiceModel.Web;
using System.Threading;
using ObbeRixCom;

namespace ObbeRix
{
    // Arranque do serviço: serve o VeWebService em http://localhost:<ServerPort>/VeWebService até ser parado.
    public static class Program
    {
        public static WebServiceHost Iniciar()
        {
            ServiceConfig SC = new ServiceConfig();
            // The URI is built from the ServiceConfig port, so changing that setting moves the
            // endpoint; Open must succeed before the host is returned.
            WebServiceHost host = new WebServiceHost(typeof(VeWebService), new Uri(String.Format("http://localhost:{0}/VeWebService", SC.ServerPort)));
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            WebServiceHost host = Iniciar();
            Console.WriteLine("ObbeRix.VeWebService a servir na porta {0}", new ServiceConfig().ServerPort);
            // Main returns no exit path; the sleep is what keeps the opened host alive.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

// Stand-in for the WCF web runtime: the self-hosted WebServiceHost, the description of each
// operation from its [WebInvoke] UriTemplate, and the dispatcher that binds a request to it.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace System.ServiceModel.Description
{
    // One operation of the contract: its HTTP method, its path segments and its query variables.
    public sealed class WebOperationDescription
    {
        /// <summary>
        /// Serves a service type over HttpListener. Each [WebInvoke] method of its contract
        /// interfaces becomes a description whose template segments compile to regexes. The
        /// dispatcher tries these descriptions against each request, most literal segments first,
        /// and binds the path, query and XML body to the method's parameters. It then calls a new
        /// service instance with the thread-static contexts set and writes the result.
        /// </summary>
        private readonly Regex[] mSegments;
        private readonly List<string> mPathVariables = new List<string>();
        private readonly Dictionary<string, string> mQueryVariables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public WebOperationDescription(MethodInfo method, string httpMethod, string uriTemplate)
        {
            Method = method;
            HttpMethod = httpMethod.ToUpperInvariant();
            string[] parts = uriTemplate.Split(new[] { '?' }, 2);
            string[] segments = parts[0].Trim('/').Split('/');
            mSegments = new Regex[segments.Length];
            for (int s = 0; s < segments.Length; s++)
            {
                // A "*" or "{*name}" segment gets no wildcard meaning here, unlike WCF's
                // UriTemplate, which lets a wildcard take the rest of the path.
                string pattern = Regex.Replace(Regex.Escape(segments[s]).Replace(@"\{", "{"), "{([^}]+)}", m =>
                {
                    mPathVariables.Add(m.Groups[1].Value);
                    return "([^/]+)";
                });
                mSegments[s] = new Regex("^" + pattern + "$", RegexOptions.IgnoreCase);
                if (!segments[s].Contains("{"))
                {
                    LiteralSegments++;
                }
            }
            if (parts.Length > 1)
            {
                foreach (string pair in parts[1].Split('&'))
                {
                    string[] nv = pair.Split('=');
                    if (nv.Length == 2 && nv[1].StartsWith("{"))
                    {
                        mQueryVariables[nv[0]] = nv[1].Trim('{', '}');
                    }
                }
            }
        }

        public MethodInfo Method { get; }
        public string HttpMethod { get; }
        public int LiteralSegments { get; }

        // The variables of the path and query, or null when the request is not for this operation.
        public Dictionary<string, string> Match(string httpMethod, string[] segments, NameValueCollection query)
        {
            if (!httpMethod.Equals(HttpMethod, StringComparison.OrdinalIgnoreCase) || segments.Length != mSegments.Length)
            {
                return null;
            }
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int v = 0;
            for (int s = 0; s < segments.Length; s++)
            {
                Match m = mSegments[s].Match(segments[s]);
                if (!m.Success)
                {
                    return null;
                }
                for (int g = 1; g < m.Groups.Count; g++)
                {
                    values[mPathVariables[v++]] = Uri.UnescapeDataString(m.Groups[g].Value);
                }
            }
            foreach (KeyValuePair<string, string> q in mQueryVariables)
            {
                if (query[q.Key] != null)
                {
                    values[q.Value] = query[q.Key];
                }
            }
            return values;
        }
    }
}

namespace System.ServiceModel.Dispatcher
{
    // Chooses the operation for a request, builds its arguments, calls a new service instance and writes the answer.
    public sealed class WebDispatcher
    {
        private readonly Type mServiceType;
        private readonly string mBasePath;
        private readonly List<WebOperationDescription> mOperations = new List<WebOperationDescription>();

        public WebDispatcher(Type serviceType, Uri baseAddress)
        {
            mServiceType = serviceType;
            mBasePath = baseAddress.AbsolutePath.TrimEnd('/');
            foreach (Type contract in serviceType.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false)))
            {
                foreach (MethodInfo method in contract.GetMethods())
                {
                    Web.WebInvokeAttribute wi = method.GetCustomAttribute<Web.WebInvokeAttribute>();
                    if (wi != null && method.IsDefined(typeof(OperationContractAttribute), false))
                    {
                        mOperations.Add(new WebOperationDescription(method, wi.Method, wi.UriTemplate));
                    }
                }
            }
            // the most literal template first, so that a fixed segment wins over a variable one
            mOperations = mOperations.OrderByDescending(o => o.LiteralSegments).ToList();
        }

        public void Dispatch(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                path = path.Length > mBasePath.Length ? path.Substring(mBasePath.Length) : "";
                string[] segments = path.Trim('/').Split('/');
                WebOperationDescription operation = null;
                Dictionary<string, string> values = null;
                foreach (WebOperationDescription op in mOperations)
                {
                    values = op.Match(context.Request.HttpMethod, segments, context.Request.QueryString);
                    if (values != null)
                    {
                        operation = op;
                        break;
                    }
                }
                if (operation == null)
                {
                    Write(response, HttpStatusCode.NotFound, null, null);
                    return;
                }
                Invoke(operation, values, context.Request, response);
            }
            catch (Exception ex)
            {
                Write(response, HttpStatusCode.InternalServerError, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
            }
        }

        private void Invoke(WebOperationDescription operation, Dictionary<string, string> values, HttpListenerRequest request, HttpListenerResponse response)
        {
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            ParameterInfo[] parameters = operation.Method.GetParameters();
            object[] args = new object[parameters.Length];
            for (int p = 0; p < parameters.Length; p++)
            {
                Type type = parameters[p].ParameterType;
                string value;
                if (values.TryGetValue(parameters[p].Name, out value))
                {
                    args[p] = Convert(value, type);
                }
                else if (IsSimple(type))
                {
                    args[p] = type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                else if (typeof(Stream).IsAssignableFrom(type))
                {
                    args[p] = new MemoryStream(body);
                }
                else if (body.Length > 0)
                {
                    try
                    {
                        using (XmlReader reader = XmlReader.Create(new MemoryStream(body), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                        {
                            args[p] = new DataContractSerializer(type).ReadObject(reader);
                        }
                    }
                    catch (Exception ex)
                    {
                        Write(response, HttpStatusCode.BadRequest, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
                        return;
                    }
                }
            }

            Web.WebOperationContext web = new Web.WebOperationContext();
            Web.WebOperationContext.Current = web;
            OperationContext.Current = new OperationContext { RequestContext = new RequestContext { RequestMessage = new Channels.Message(Encoding.UTF8.GetString(body)) } };
            try
            {
                object result = operation.Method.Invoke(Activator.CreateInstance(mServiceType), args);
                if (result is Stream)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        ((Stream)result).CopyTo(ms);
                        Write(response, web.OutgoingResponse.StatusCode, (web.OutgoingResponse.ContentType ?? "application/octet-stream").Trim(), ms.ToArray());
                    }
                }
                else
                {
                    // A non-stream result is always written as DataContract XML, whatever format
                    // the contract names, where WCF can also answer in JSON.
                    Write(response, web.OutgoingResponse.StatusCode, "application/xml; charset=utf-8", Serialize(result, operation.Method.ReturnType));
                }
            }
            catch (TargetInvocationException tie) when (tie.InnerException is Web.WebFaultException)
            {
                Web.WebFaultException fault = (Web.WebFaultException)tie.InnerException;
                object detail = fault.DetailObject;
                Write(response, fault.StatusCode, detail == null ? null : "application/xml; charset=utf-8", Serialize(detail, detail == null ? null : detail.GetType()));
            }
            catch (TargetInvocationException tie)
            {
                // The exception's own message goes back in the 500 body, unlike WCF, which hides
                // exception details from the client by default.
                Write(response, HttpStatusCode.InternalServerError, "text/plain", Encoding.UTF8.GetBytes(tie.InnerException.Message));
            }
            finally
            {
                Web.WebOperationContext.Current = null;
                OperationContext.Current = null;
            }
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type == typeof(string) || type == typeof(decimal);
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(string))
            {
                return value;
            }
            if (value.Length == 0)
            {
                return Activator.CreateInstance(type);
            }
            return System.Convert.ChangeType(value, type, Globalization.CultureInfo.InvariantCulture);
        }

        private static byte[] Serialize(object value, Type type)
        {
            if (value == null || type == typeof(void))
            {
                return null;
            }
            if (value is XmlElement)
            {
                return Encoding.UTF8.GetBytes(((XmlElement)value).OuterXml);
            }
            using (MemoryStream ms = new MemoryStream())
            {
                new DataContractSerializer(type).WriteObject(ms, value);
                return ms.ToArray();
            }
        }

        private static void Write(HttpListenerResponse response, HttpStatusCode status, string contentType, byte[] body)
        {
            try
            {
                response.StatusCode = (int)status;
                if (contentType != null && body != null)
                {
                    response.ContentType = contentType;
                }
                response.ContentLength64 = body == null ? 0 : body.Length;
                if (body != null)
                {
                    response.OutputStream.Write(body, 0, body.Length);
                }
                response.Close();
            }
            catch (Exception)
            {
                // the client is gone, or the listener has already answered (411 to a PUT without a body): only this request ends
            }
        }
    }
}

namespace System.ServiceModel.Web
{
    // Serves a service type under a base address until it is closed; each request runs on the thread pool.
    public class WebServiceHost
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly WebDispatcher mDispatcher;

        public WebServiceHost(Type serviceType, params Uri[] baseAddresses)
        {
            // Only the first base address is served, while WCF's host listens on each base address
            // it is given.
            Uri baseAddress = baseAddresses[0];
            mDispatcher = new WebDispatcher(serviceType, baseAddress);
            mListener.Prefixes.Add(baseAddress.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/");
        }

        public void Open()
        {
            mListener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Close()
        {
            mListener.Close();
        }

        private void Listen()
        {
            while (mListener.IsListening)
            {
                try
                {
                    HttpListenerContext context = mListener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => mDispatcher.Dispatch(context));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}

// Stand-in for the WCF web runtime (System.ServiceModel, System.ServiceModel.Web):
// Mono's own cannot run VeWebService (see the README). Only the attributes, contexts and
// exceptions that the service's files use; the host and its dispatch are in WebServiceHost.cs.
using System.Net;

namespace System.ServiceModel
{
    /// <summary>
    /// Attribute, per-thread context, request message and web fault types that service code reads
    /// or throws; the host's dispatcher in WebServiceHost.cs fills them in for each request.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public sealed class ServiceContractAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OperationContractAttribute : Attribute
    {
    }

    public sealed class RequestContext
    {
        public Channels.Message RequestMessage { get; internal set; }
    }

    public sealed class OperationContext
    {
        [ThreadStatic]
        private static OperationContext mCurrent;

        public static OperationContext Current { get { return mCurrent; } set { mCurrent = value; } }

        public RequestContext RequestContext { get; internal set; }
    }
}

namespace System.ServiceModel.Channels
{
    public sealed class Message
    {
        private readonly string mBody;

        internal Message(string body)
        {
            mBody = body;
        }

        // The request body's XML, as received.
        public override string ToString()
        {
            return mBody;
        }
    }
}

namespace System.ServiceModel.Web
{
    public enum WebMessageFormat { Xml, Json }

    public enum WebMessageBodyStyle { Bare, Wrapped, WrappedRequest, WrappedResponse }

    /// <summary>
    /// The dispatcher reads only Method and UriTemplate, so RequestFormat and BodyStyle change
    /// nothing. Unlike WCF, a JSON or wrapped request body is still read as bare XML.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WebInvokeAttribute : Attribute
    {
        public string Method { get; set; } = "POST";
        public string UriTemplate { get; set; }
        public WebMessageFormat RequestFormat { get; set; }
        public WebMessageBodyStyle BodyStyle { get; set; }
    }

    public class WebFaultException : Exception
    {
        public WebFaultException(HttpStatusCode statusCode) : base(statusCode.ToString())
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }

        internal virtual object DetailObject { get { return null; } }
    }

    public class WebFaultException<T> : WebFaultException
    {
        public WebFaultException(T detail, HttpStatusCode statusCode) : base(statusCode)
        {
            Detail = detail;
        }

        public T Detail { get; }

        internal override object DetailObject { get { return Detail; } }
    }

    public sealed class OutgoingWebResponseContext
    {
        public HttpStatusCode StatusCode { get; set; } = HttpStatusCode.OK;
        public string ContentType { get; set; }
        public long ContentLength { get; set; } = -1;
    }

    public sealed class WebOperationContext
    {
        [ThreadStatic]
        private static WebOperationContext mCurrent;

        public static WebOperationContext Current { get { return mCurrent; } set { mCurrent = value; } }

        public OutgoingWebResponseContext OutgoingResponse { get; } = new OutgoingWebResponseContext();
    }
}

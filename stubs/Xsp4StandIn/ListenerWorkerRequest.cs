// Part of Xsp4StandIn (see Program.cs): one HttpListener request as ASP.NET's HttpWorkerRequest.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace Xsp4StandIn
{
    /// <summary>
    /// Adapts one HttpListenerContext to ASP.NET's worker request. The URL's path and query go to
    /// the base constructor, request data is read from the listener request, and status, headers
    /// and body are written to its response. Content-Length goes through ContentLength64 and
    /// Transfer-Encoding is dropped. Files are streamed in 64 KB chunks, and EndOfRequest closes
    /// the response.
    /// </summary>
    class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext _context;

        public ListenerWorkerRequest(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            _context = context;
        }

        public override string GetHttpVerbName() => _context.Request.HttpMethod;
        public override string GetHttpVersion() => "HTTP/" + _context.Request.ProtocolVersion;
        public override string GetRawUrl() => _context.Request.RawUrl;
        public override string GetLocalAddress() => _context.Request.LocalEndPoint.Address.ToString();
        public override int GetLocalPort() => _context.Request.LocalEndPoint.Port;
        public override string GetRemoteAddress() => _context.Request.RemoteEndPoint.Address.ToString();
        public override int GetRemotePort() => _context.Request.RemoteEndPoint.Port;

        public override string GetKnownRequestHeader(int index) => _context.Request.Headers[GetKnownRequestHeaderName(index)];

        public override string[][] GetUnknownRequestHeaders() =>
            _context.Request.Headers.AllKeys.Where(k => GetKnownRequestHeaderIndex(k) < 0)
                .Select(k => new[] { k, _context.Request.Headers[k] }).ToArray();

        public override byte[] GetPreloadedEntityBody() => null;
        public override bool IsEntireEntityBodyIsPreloaded() => false;

        public override int ReadEntityBody(byte[] buffer, int size) => _context.Request.InputStream.Read(buffer, 0, size);

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _context.Response.StatusCode = statusCode;
            _context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) => SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) _context.Response.ContentLength64 = long.Parse(value);
            else if (!name.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)) _context.Response.AddHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) => _context.Response.OutputStream.Write(data, 0, length);

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename)) SendFromStream(file, offset, length);
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            using (var file = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read)) SendFromStream(file, offset, length);
        }

        private void SendFromStream(Stream file, long offset, long length)
        {
            file.Seek(offset, SeekOrigin.Begin);
            var buffer = new byte[64 * 1024];
            for (int read; length > 0 && (read = file.Read(buffer, 0, (int)Math.Min(buffer.Length, length))) > 0; length -= read)
                _context.Response.OutputStream.Write(buffer, 0, read);
        }

        public override void FlushResponse(bool finalFlush) => _context.Response.OutputStream.Flush();

        public override void EndOfRequest() => _context.Response.Close();
    }
}

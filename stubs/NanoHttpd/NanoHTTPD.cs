// Stand-in for the NanoHTTPD server that the app binds (Com.Pelteno.Nanohttpdserver): a small HTTP/1.1
// server on 127.0.0.1 and the port given. Each request's path (decoded, without its query) and
// headers (names lower-cased) go to Serve on a worker thread; the answer's status line, Content-Type,
// headers and body are written as given, the body cut to the Content-Length that the app sets. One
// request a connection. Start throws when the port is taken.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Com.Pelteno.Nanohttpdserver
{
    public abstract class NanoHTTPD : Java.Lang.Object
    {
        private readonly int _port;
        private TcpListener _listener;

        protected NanoHTTPD(int port)
        {
            _port = port;
        }

        public interface IHTTPSession
        {
            string Uri { get; }

            IDictionary<string, string> Headers { get; }
        }

        public abstract Response Serve(IHTTPSession session);

        public void Start()
        {
            // NanoHTTPD's port-only constructor listens on every interface; this stub listens on
            // loopback alone.
            var listener = new TcpListener(IPAddress.Loopback, _port);
            listener.Start();
            _listener = listener;
            Task.Run(() => Accept(listener));
        }

        public void Stop()
        {
            _listener?.Stop();
            _listener = null;
        }

        private async Task Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(client));
            }
        }

        private void Handle(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var request = ReadLine(stream)?.Split(' ');
                    // A malformed request line gets 400 Bad Request from NanoHTTPD; this stub
                    // closes the connection without an answer.
                    if (request == null || request.Length < 2)
                    {
                        return;
                    }
                    var headers = new Dictionary<string, string>();
                    for (var line = ReadLine(stream); !string.IsNullOrEmpty(line); line = ReadLine(stream))
                    {
                        var colon = line.IndexOf(':');
                        if (colon > 0)
                        {
                            headers[line.Substring(0, colon).Trim().ToLowerInvariant()] = line.Substring(colon + 1).Trim();
                        }
                    }
                    // The query string is dropped here, while NanoHTTPD parses it into the
                    // session's parameters.
                    var path = System.Uri.UnescapeDataString(request[1].Split('?')[0]);
                    Serve(new Session(path, headers)).Write(stream);
                }
                catch (IOException)
                {
                    // the client went away
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                {
                    line.Append((char) b);
                }
            }
            return b < 0 && line.Length == 0 ? null : line.ToString();
        }

        private sealed class Session : IHTTPSession
        {
            public Session(string uri, IDictionary<string, string> headers)
            {
                Uri = uri;
                Headers = headers;
            }

            public string Uri { get; }

            public IDictionary<string, string> Headers { get; }
        }

        public class Response : Java.Lang.Object
        {
            private readonly Status _status;
            private readonly string _mimeType;
            private readonly Stream _data;
            private readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();

            public Response(Status status, string mimeType, Stream data)
            {
                _status = status;
                _mimeType = mimeType;
                _data = data;
            }

            public Response(Status status, string mimeType, string text) : this(status, mimeType, new MemoryStream(Encoding.UTF8.GetBytes(text ?? "")))
            {
            }

            /// <summary>
            /// Only four statuses exist here; NanoHTTPD's Status has many more, such as Bad Request
            /// and Internal Error.
            /// </summary>
            public enum Status
            {
                Ok = 200,
                PartialContent = 206,
                NotFound = 404,
                RangeNotSatisfiable = 416
            }

            public void AddHeader(string name, string value)
            {
                _headers.Add(new KeyValuePair<string, string>(name, value));
            }

            internal void Write(Stream output)
            {
                using (_data)
                {
                    var length = -1L;
                    foreach (var header in _headers)
                    {
                        if (header.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        {
                            length = long.Parse(header.Value);
                        }
                    }
                    if (length < 0 && _data != null && _data.CanSeek)
                    {
                        length = _data.Length - _data.Position;
                        AddHeader("Content-Length", length.ToString());
                    }
                    if (!_headers.Exists(h => h.Key.Equals("Connection", StringComparison.OrdinalIgnoreCase)))
                    {
                        AddHeader("Connection", "close");
                    }
                    // No Date header is written, which NanoHTTPD adds to each response.
                    var head = new StringBuilder("HTTP/1.1 ").Append((int) _status).Append(' ').Append(Reason(_status)).Append("\r\n");
                    if (!string.IsNullOrEmpty(_mimeType))
                    {
                        head.Append("Content-Type: ").Append(_mimeType).Append("\r\n");
                    }
                    foreach (var header in _headers)
                    {
                        head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
                    }
                    var bytes = Encoding.ASCII.GetBytes(head.Append("\r\n").ToString());
                    output.Write(bytes, 0, bytes.Length);
                    var buffer = new byte[64 * 1024];
                    for (var left = length < 0 ? long.MaxValue : length; left > 0 && _data != null;)
                    {
                        var read = _data.Read(buffer, 0, (int) Math.Min(buffer.Length, left));
                        if (read <= 0)
                        {
                            break;
                        }
                        output.Write(buffer, 0, read);
                        left -= read;
                    }
                    output.Flush();
                }
            }

            private static string Reason(Status status)
            {
                switch (status)
                {
                    case Status.Ok:
                        return "OK";
                    case Status.PartialContent:
                        return "Partial Content";
                    case Status.NotFound:
                        return "Not Found";
                    default:
                        return "Requested Range Not Satisfiable";
                }
            }
        }
    }
}

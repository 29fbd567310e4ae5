/*
 * Local NanoHTTPD server on the shared local port. It maps each request path to a content URL,
 * looks up a content reader for that URL and its MIME type, and streams the content back, handling
 * a single byte range when the request has one. Serve holds a lock on the server instance, so
 * requests are handled one at a time. Any exception becomes a 404 with an empty body.
 */
using System;
using System.Diagnostics;
using System.IO;
using Com.Pelteno.Nanohttpdserver;
using Cirrious.CrossCore;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Client.UI.Android.Classes
{
    public class AndroidHttpServer : NanoHTTPD
    {
        private readonly IContentReaderResolver _contentReaderResolver;

        public AndroidHttpServer()
            : base(AndroidUriHelper.LocalServerPort)
        {
            _contentReaderResolver = Mvx.Resolve<IContentReaderResolver>();
        }

        public override Response Serve(NanoHTTPD.IHTTPSession session)
        {
            lock (this)
            {
                Trace.WriteLine("Serve invoked");
                try
                {
                    var url = session.Uri.StartsWith("/catalog")
                        ? "pelteno:/" + session.Uri
                        : "azbundle://" + session.Uri;
                    var mimeType = MimeTypeHelper.FromPath(url);

                    var contentReader = _contentReaderResolver.Resolve(url, mimeType);
                    Trace.WriteLine("Content reader obtained");

                    // Blocks on the asynchronous reads while the lock is held, so a slow read
                    // delays every other request.
                    var fileStream = contentReader.ReadContent(url).Result;
                    Trace.WriteLine("Data obtained");

                    // A negative size from the reader means the size is unknown, and the stream's
                    // own length is used instead.
                    var origSize = contentReader.ReadContentSize(url).Result;
                    Trace.WriteLine("OrigSize obtained");

                    if (origSize < 0)
                        origSize = (int) fileStream.Length;

                    var size = origSize;
                    if (fileStream.CanSeek)
                        fileStream.SetLength(origSize);

                    Response response;
                    // Matches one range of the form bytes=from-to, where either side may be empty;
                    // only the first match is used.
                    var rx = new Regex("bytes=(?<from>\\d*)-(?<to>\\d*)");
                    Trace.WriteLine("Regex built");

                    if (session.Headers.ContainsKey("range") && session.Headers["range"] != null && rx.IsMatch(session.Headers["range"]))
                    {
                        Trace.WriteLine("Range request");
                        var rangeValue = session.Headers["range"];
                        var match = rx.Match(rangeValue);
                        var sFrom = match.Groups["from"].ToString();
                        var sTo = match.Groups["to"].ToString();
                        long from = !String.IsNullOrEmpty(sFrom) ? Int64.Parse(sFrom) : -1;
                        long to = !String.IsNullOrEmpty(sTo) ? Int64.Parse(sTo) : -1;
                        Trace.WriteLine(String.Format("From {0} to {1}", from, to));

                        // Suffix range: with a size of 1000, "bytes=-200" becomes 800 to 999. An
                        // open range such as "bytes=500-" becomes 500 to 999.
                        if (from == -1 && to != -1)
                        {
                            from = origSize - to;
                            to = origSize - 1;
                        }
                        else if (from != -1 && to == -1)
                        {
                            to = origSize - 1;
                        }

                        // An end past the content is clamped, so "bytes=0-5000" on 1000 bytes
                        // serves 0 to 999. A start that is negative or past the end gives 416;
                        // "bytes=-2000" on 1000 bytes gives a start of -1000, and "bytes=-" gives
                        // -1 for both ends.
                        to = Math.Min(to, origSize - 1);
                        if (from < 0 || from > to)
                        {
                            fileStream.Close();
                            Trace.WriteLine("Return RangeNotSatisfiable");
                            return new Response(Response.Status.RangeNotSatisfiable, "", "");
                        }

                        Trace.WriteLine(String.Format("New From {0} to {1}", from, to));
                        var skip = from;
                        Trace.WriteLine(String.Format("Seek {0}", skip));
                        
                        if (skip != 0)
                        {
                            // Seeks to the 16-byte boundary at or below the start, then reads the
                            // remainder into a throwaway buffer; for example, a start of 37 seeks
                            // to 32 and reads 5 bytes.
                            var seekSize = skip - skip%16;
                            var tailSize = skip - seekSize;

                            fileStream.Seek(seekSize, SeekOrigin.Begin);
                            var tail = new byte[tailSize];
                            fileStream.Read(tail, 0, (int) tailSize);

                            Trace.WriteLine(string.Format("Seek size = {0}, Tail size = {1}", seekSize, tailSize));
                        }

                        // Setting the length to one past the end makes the stream stop after the
                        // last requested byte; for 500 to 999, the length becomes 1000.
                        fileStream.SetLength(to + 1);
                        response = new Response(Response.Status.PartialContent, mimeType, fileStream);
                        response.AddHeader("content-range", string.Format("bytes {0}-{1}/{2}", from, to, origSize));
                        // The body length is the size of the inclusive range, so 500 to 999 gives
                        // 500.
                        size = (int)(to - from) + 1;
                    }
                    else
                    {
                        Trace.WriteLine("Simple request");
                        // Full request: the stream is limited to the reported size before it is
                        // handed to the response.
                        if (origSize != fileStream.Length)
                            fileStream.SetLength(origSize);
                        response = new Response(Response.Status.Ok, mimeType, fileStream);                        
                    }

                    Trace.WriteLine("Before headers");
                    // Content-Length is the full size or the range size, and the connection is
                    // closed after each response.
                    response.AddHeader("Content-Length", size.ToString(CultureInfo.InvariantCulture));
                    response.AddHeader("Connection", "close");
                    Trace.WriteLine("Response return");
                    return response;
                }
                catch (Exception ex)
                {
					Trace.WriteLine(ex);
                    Trace.WriteLine("Not found returned");
                    return new Response(Response.Status.NotFound, "", "");
                }
            }
        }
    }
}

// Stand-in for the OkHttp binding (Square.OkHttp3), over System.Net.Http.HttpClient: requests are real.
// As in OkHttp, only a failed connection or a timeout throws (as Java.IO.IOException); an HTTP error
// status is an ordinary response.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Javax.Net;

namespace Square.OkHttp3
{
    public class OkHttpClient : Java.Lang.Object
    {
        readonly HttpClient http;

        public OkHttpClient()
            : this(new Builder())
        {
        }

        OkHttpClient(Builder builder)
        {
            SocketFactory = builder.Factory;
            // OkHttp's default connect/read timeouts are 10 s each.
            http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        }

        /// <summary>Kept for the caller; the sockets are opened by HttpClient on the default network.</summary>
        public SocketFactory SocketFactory { get; }

        public ICall NewCall(Request request) => new Call(http, request);

        public class Builder : Java.Lang.Object
        {
            internal SocketFactory Factory { get; private set; }

            public Builder SocketFactory(SocketFactory socketFactory)
            {
                Factory = socketFactory;
                return this;
            }

            public OkHttpClient Build() => new OkHttpClient(this);
        }

        sealed class Call : Java.Lang.Object, ICall
        {
            readonly HttpClient http;
            readonly Request request;

            public Call(HttpClient http, Request request)
            {
                this.http = http;
                this.request = request;
            }

            /// <summary>
            /// Each call sends the request again and reads the whole body into memory, where an
            /// OkHttp Call can be executed only once and streams its body.
            /// </summary>
            public async Task<Response> ExecuteAsync()
            {
                var message = new HttpRequestMessage(new HttpMethod(request.Method), request.Url);
                if (request.Body != null)
                {
                    message.Content = new ByteArrayContent(request.Body.Content);
                    if (request.Body.ContentType != null)
                        message.Content.Headers.TryAddWithoutValidation("Content-Type", request.Body.ContentType.ToString());
                }
                foreach (var h in request.Headers)
                {
                    if (!message.Headers.TryAddWithoutValidation(h.Key, h.Value) && message.Content != null &&
                        !h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                try
                {
                    using (var response = await http.SendAsync(message).ConfigureAwait(false))
                    {
                        var bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        return new Response((int)response.StatusCode, new ResponseBody(bytes));
                    }
                }
                catch (HttpRequestException e)
                {
                    throw new Java.IO.IOException(e.Message, e);
                }
                catch (TaskCanceledException e)
                {
                    throw new Java.IO.IOException("timeout", e);
                }
            }
        }
    }

    public interface ICall : Android.Runtime.IJavaObject
    {
        Task<Response> ExecuteAsync();
    }

    public sealed class MediaType : Java.Lang.Object
    {
        readonly string text;

        MediaType(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Keeps any text unchecked, where OkHttp parses it and returns null for a malformed type.
        /// </summary>
        public static MediaType Parse(string text) => new MediaType(text);

        public override string ToString() => text;
    }

    public class RequestBody : Java.Lang.Object
    {
        RequestBody(MediaType contentType, byte[] content)
        {
            ContentType = contentType;
            Content = content;
        }

        public MediaType ContentType { get; }

        internal byte[] Content { get; }

        public static RequestBody Create(MediaType contentType, byte[] content) =>
            new RequestBody(contentType, content ?? throw new ArgumentNullException(nameof(content)));
    }

    public sealed class Request : Java.Lang.Object
    {
        Request(Builder b)
        {
            Url = b.UrlValue ?? throw new Java.Lang.IllegalStateException("url == null");
            Method = b.MethodValue;
            Body = b.BodyValue;
            Headers = new List<KeyValuePair<string, string>>(b.HeaderValues);
        }

        public Uri Url { get; }

        public string Method { get; }

        public RequestBody Body { get; }

        internal IList<KeyValuePair<string, string>> Headers { get; }

        public sealed class Builder : Java.Lang.Object
        {
            internal Uri UrlValue;
            internal string MethodValue = "GET";
            internal RequestBody BodyValue;
            internal readonly List<KeyValuePair<string, string>> HeaderValues = new List<KeyValuePair<string, string>>();

            public Builder Url(string url)
            {
                // ws: and wss: URLs are rejected here, while OkHttp rewrites them to http: and
                // https: first.
                UrlValue = Uri.TryCreate(url, UriKind.Absolute, out var u) && (u.Scheme == "http" || u.Scheme == "https")
                    ? u : throw new Java.Lang.IllegalArgumentException("Expected URL scheme 'http' or 'https' but was: " + url);
                return this;
            }

            /// <summary>POST, PUT and PATCH need a body, GET and HEAD must not have one, as OkHttp checks.</summary>
            public Builder Method(string method, RequestBody body)
            {
                if (body == null && (method == "POST" || method == "PUT" || method == "PATCH"))
                    throw new Java.Lang.IllegalArgumentException("method " + method + " must have a request body.");
                if (body != null && (method == "GET" || method == "HEAD"))
                    throw new Java.Lang.IllegalArgumentException("method " + method + " must not have a request body.");
                MethodValue = method;
                BodyValue = body;
                return this;
            }

            public Builder Header(string name, string value)
            {
                HeaderValues.RemoveAll(h => h.Key.Equals(name, StringComparison.OrdinalIgnoreCase));
                HeaderValues.Add(new KeyValuePair<string, string>(name, value));
                return this;
            }

            public Request Build() => new Request(this);
        }
    }

    public sealed class Response : Java.Lang.Object
    {
        readonly ResponseBody body;

        internal Response(int code, ResponseBody body)
        {
            Code = code;
            this.body = body;
        }

        public int Code { get; }

        public bool IsSuccessful => Code >= 200 && Code < 300;

        /// <summary>
        /// Readable any number of times here; an OkHttp response body can be consumed only once and
        /// must be closed.
        /// </summary>
        public ResponseBody Body() => body;
    }

    public sealed class ResponseBody : Java.Lang.Object
    {
        readonly byte[] bytes;

        internal ResponseBody(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public Task<byte[]> BytesAsync() => Task.FromResult(bytes);

        /// <summary>
        /// Always decodes UTF-8, where OkHttp uses the charset in the Content-Type and falls back
        /// to UTF-8.
        /// </summary>
        public Task<string> StringAsync() => Task.FromResult(System.Text.Encoding.UTF8.GetString(bytes));
    }
}

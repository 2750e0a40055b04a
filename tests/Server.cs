/*
 * Runs a one-shot HTTP server for tests: a TcpListener bound to port 0 finds a free loopback port,
 * then an HttpListener serves one request there on a background task.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace HttpRequester.Tests
{
    /// <summary>
    /// Answers one request on 127.0.0.1 at a free port with the given body, or a 404 when it is null.
    /// </summary>
    public static class Server
    {
        public static string Serve(string body)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            // Stopping the probe frees that port so the HttpListener can bind it.
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // Start has already run, so the URL can be requested at once; after one response the
            // listener closes.
            Task.Run(() =>
            {
                HttpListenerResponse response = listener.GetContext().Response;
                if (body == null)
                {
                    response.StatusCode = 404;
                }
                else
                {
                    response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
                }
                response.Close();
                listener.Close();
            });
            return url;
        }
    }
}

// The stand-in of the game server: the client's framing on 127.0.0.1, every request logged, replies from a scenario, files over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Listens on loopback only. Each message either way is a 4-byte big-endian length and a
    /// netData.ApcData whose bytes hold the payload message. No game rules: a request gets the
    /// replies the scenario lists for its function name, nothing else.
    /// </summary>
    public class Server
    {
        private static readonly string[] s_TextFiles = { ".xml", ".txt", ".json", ".html", ".htm" };

        private readonly object m_Lock = new object();
        private readonly List<string> m_RequestLog = new List<string>();
        private readonly List<TcpClient> m_Clients = new List<TcpClient>();
        private readonly ProtocolSeralizer m_Seralizer = new ProtocolSeralizer();
        private Scenario m_Scenario;
        private TcpListener m_Listener;
        private HttpListener m_Http;

        /// <summary>The bound TCP port of the game server.</summary>
        public int Port { get; private set; }

        /// <summary>The bound HTTP port of the file server.</summary>
        public int HttpPort { get; private set; }

        /// <summary>A copy of the log: one line per socket request ("request name Type {...}") and per HTTP request ("http GET /path").</summary>
        public List<string> RequestLog
        {
            get { lock (m_Lock) { return new List<string>(m_RequestLog); } }
        }

        /// <summary>Starts both listeners. A port below 0 is taken from the scenario; 0 picks a free port.</summary>
        public void Start(string scenarioPath, int port = -1, int httpPort = -1)
        {
            m_Scenario = Scenario.Load(scenarioPath, m_Seralizer);

            m_Listener = new TcpListener(IPAddress.Loopback, port >= 0 ? port : m_Scenario.Port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;

            HttpPort = httpPort >= 0 ? httpPort : m_Scenario.HttpPort;
            if (HttpPort == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                HttpPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            m_Http = new HttpListener();
            m_Http.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
            m_Http.Start();

            Console.WriteLine("GameServer: tcp 127.0.0.1:" + Port + " http http://127.0.0.1:" + HttpPort + "/ files " + (m_Scenario.HttpRoot ?? "(none)"));
            StartThread(AcceptLoop);
            StartThread(HttpLoop);
        }

        public void Stop()
        {
            m_Listener?.Stop();
            if (m_Http != null && m_Http.IsListening)
            {
                m_Http.Close();
            }
            lock (m_Lock)
            {
                foreach (TcpClient client in m_Clients)
                {
                    client.Close();
                }
                m_Clients.Clear();
            }
        }

        private static void StartThread(ThreadStart work)
        {
            Thread thread = new Thread(work);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Log(string line)
        {
            lock (m_Lock)
            {
                m_RequestLog.Add(line);
            }
            Console.WriteLine(line);
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    lock (m_Lock)
                    {
                        m_Clients.Add(client);
                    }
                    StartThread(() => Serve(client));
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // The listener was stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            try
            {
                SendAll(stream, m_Scenario.OnConnect);
                byte[] head = new byte[4];
                while (ReadFully(stream, head))
                {
                    int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(head, 0));
                    byte[] body = new byte[length];
                    if (!ReadFully(stream, body))
                    {
                        break;
                    }
                    netData.ApcData request = (netData.ApcData)m_Seralizer.Deserialize(new MemoryStream(body), null, typeof(netData.ApcData));
                    RequestRule rule;
                    m_Scenario.Requests.TryGetValue(request.functionName, out rule);
                    string fields = Describe(rule, request.bytes);
                    Log("request " + request.functionName + fields);
                    List<Reply> replies = rule == null ? null : rule.Next(fields);
                    if (replies != null)
                    {
                        SendAll(stream, replies);
                    }
                }
            }
            catch (Exception ex)
            {
                // The client went away, the server was stopped, or a frame could not be read.
                if (!(ex is IOException || ex is ObjectDisposedException || ex is SocketException))
                {
                    Console.WriteLine("GameServer: connection closed: " + ex.Message);
                }
            }
            finally
            {
                lock (m_Lock)
                {
                    m_Clients.Remove(client);
                }
                client.Close();
            }
        }

        private string Describe(RequestRule rule, byte[] payload)
        {
            if (rule == null || rule.Type == null)
            {
                return string.Empty;
            }
            try
            {
                object message = m_Seralizer.Deserialize(new MemoryStream(payload ?? new byte[0]), null, Messages.FindType(rule.Type));
                return " " + rule.Type + " " + Messages.Format(message);
            }
            catch (Exception ex)
            {
                return " " + rule.Type + " (unreadable: " + ex.Message + ")";
            }
        }

        private void SendAll(NetworkStream stream, List<Reply> replies)
        {
            foreach (Reply reply in replies)
            {
                if (reply.Close)
                {
                    Log("close");
                    stream.Close();
                    return;
                }
                netData.ApcData data = new netData.ApcData();
                data.functionName = reply.Function;
                data.bytes = reply.Payload;
                data.isSucc = reply.IsSucc;
                byte[] body = Messages.Serialize(m_Seralizer, data);
                byte[] frame = new byte[body.Length + 4];
                BitConverter.GetBytes(IPAddress.HostToNetworkOrder(body.Length)).CopyTo(frame, 0);
                body.CopyTo(frame, 4);
                stream.Write(frame, 0, frame.Length);
                stream.Flush();
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int count = stream.Read(buffer, read, buffer.Length - read);
                if (count <= 0)
                {
                    return false;
                }
                read += count;
            }
            return true;
        }

        private void HttpLoop()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = m_Http.GetContext();
                    try
                    {
                        ServeFile(context);
                    }
                    catch (Exception ex) when (ex is IOException || ex is HttpListenerException)
                    {
                        // The client closed the request.
                    }
                }
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // The listener was stopped.
            }
        }

        /// <summary>
        /// GET and POST both answer with the file at the URL's path under the scenario's folder
        /// (the query and the form are logged, not used); 404 when there is none. In text files
        /// {{port}} and {{httpPort}} become the bound ports, so a server list can name them.
        /// </summary>
        private void ServeFile(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
            string form = string.Empty;
            if (request.HasEntityBody)
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    form = " " + reader.ReadToEnd();
                }
            }
            Log("http " + request.HttpMethod + " " + path + form);

            HttpListenerResponse response = context.Response;
            string file = m_Scenario.HttpRoot == null ? null : Path.GetFullPath(Path.Combine(m_Scenario.HttpRoot, path.TrimStart('/')));
            if (file != null && file.StartsWith(m_Scenario.HttpRoot, StringComparison.Ordinal) && File.Exists(file))
            {
                byte[] content = File.ReadAllBytes(file);
                if (Array.IndexOf(s_TextFiles, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                {
                    string text = Encoding.UTF8.GetString(content).Replace("{{port}}", Port.ToString()).Replace("{{httpPort}}", HttpPort.ToString());
                    content = Encoding.UTF8.GetBytes(text);
                }
                response.StatusCode = 200;
                response.ContentLength64 = content.Length;
                response.OutputStream.Write(content, 0, content.Length);
            }
            else
            {
                response.StatusCode = 404;
            }
            response.Close();
        }
    }
}

// Stand-in for the game's servers, on 127.0.0.1 only: the web service (the UC session checks at
// /uc/client.php and the resource files under /res/) and the game server's socket. It answers
// plainly from its own small data files in data/; there is no real game server here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
	public partial class StandIn : IDisposable
	{
		/// <summary>The folder of the files that the resource service serves.</summary>
		public static string ResFolder = Path.Combine(AppContext.BaseDirectory, "GameServer", "res");
		/// <summary>The folder of the server's own data files.</summary>
		public static string DataFolder = Path.Combine(AppContext.BaseDirectory, "GameServer", "data");

		readonly HttpListener mWeb = new HttpListener();
		TcpListener mGame;
		readonly List<GameSession> mSessions = new List<GameSession>();

		public int WebPort { get; private set; }
		public int GamePort { get; private set; }
		/// <summary>The web service's root, e.g. http://127.0.0.1:5000/.</summary>
		public string WebUrl { get { return "http://127.0.0.1:" + WebPort + "/"; } }
		/// <summary>The resource service's root, ending in "/".</summary>
		public string ResUrl { get { return WebUrl + "res/"; } }
		/// <summary>host:port of the web service, as the client's IP list holds it.</summary>
		public string WebHost { get { return "127.0.0.1:" + WebPort; } }

		/// <summary>Every request the game socket got, as "op arg,arg", oldest first.</summary>
		public readonly List<string> mRequests = new List<string>();
		/// <summary>Every form the web service got, as "path operation=...", oldest first.</summary>
		public readonly List<string> mWebRequests = new List<string>();

		public static StandIn Start()
		{
			StandIn s = new StandIn();
			s.WebPort = FreePort();
			s.mWeb.Prefixes.Add(s.WebUrl);
			s.mWeb.Start();
			new Thread(s.ServeWeb) { IsBackground = true, Name = "StandInWeb" }.Start();
			s.GamePort = FreePort();
			s.StartGameSocket();
			return s;
		}

		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>Opens the game socket (again) on its port.</summary>
		public void StartGameSocket()
		{
			mGame = new TcpListener(IPAddress.Loopback, GamePort);
			mGame.Start();
			TcpListener listener = mGame;
			new Thread(() => ServeGame(listener)) { IsBackground = true, Name = "StandInGame" }.Start();
		}

		/// <summary>Closes the game socket and drops every connection, as a server going down.</summary>
		public void StopGameSocket()
		{
			if (mGame != null) mGame.Stop();
			mGame = null;
			lock (mSessions)
			{
				foreach (GameSession s in mSessions) s.Drop();
				mSessions.Clear();
			}
		}

		/// <summary>The connected sessions.</summary>
		public List<GameSession> Sessions { get { lock (mSessions) return new List<GameSession>(mSessions); } }

		void ServeGame(TcpListener listener)
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					GameSession session = new GameSession(this, client);
					lock (mSessions) mSessions.Add(session);
					new Thread(session.Run) { IsBackground = true, Name = "StandInSession" }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
			// Stopped before this thread got to listen.
			catch (InvalidOperationException) { }
		}

		internal void Ended(GameSession s) { lock (mSessions) mSessions.Remove(s); }

		void ServeWeb()
		{
			try
			{
				while (mWeb.IsListening)
				{
					HttpListenerContext c = mWeb.GetContext();
					try { Answer(c); }
					catch (Exception e) { Console.WriteLine("stand-in web: " + e.Message); c.Response.StatusCode = 500; }
					c.Response.Close();
				}
			}
			catch (HttpListenerException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		void Answer(HttpListenerContext c)
		{
			string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath);
			if (path.StartsWith("/res/"))
			{
				string file = Path.GetFullPath(Path.Combine(ResFolder, path.Substring(5)));
				if (!file.StartsWith(Path.GetFullPath(ResFolder)) || !File.Exists(file)) { c.Response.StatusCode = 404; return; }
				Write(c, File.ReadAllBytes(file));
				return;
			}
			Dictionary<string, string> form = new Dictionary<string, string>();
			string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
			foreach (string pair in (c.Request.Url.Query.TrimStart('?') + "&" + body).Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0) form[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			string operation;
			form.TryGetValue("operation", out operation);
			lock (mWebRequests) mWebRequests.Add(path + " " + operation);
			string answer = AnswerWeb(path, form);
			if (answer == null) { c.Response.StatusCode = 404; return; }
			Write(c, Encoding.UTF8.GetBytes(answer));
		}

		static void Write(HttpListenerContext c, byte[] bytes)
		{
			c.Response.ContentLength64 = bytes.Length;
			c.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>Reads data/name.json.</summary>
		public static JsonData Data(string name)
		{
			return JsonMapper.ToObject(File.ReadAllText(Path.Combine(DataFolder, name + ".json")));
		}

		public void Dispose()
		{
			StopGameSocket();
			try { mWeb.Stop(); mWeb.Close(); } catch (ObjectDisposedException) { }
		}
	}

	/// <summary>
	/// One client on the game socket: it reads {"op","args"} lines and answers through the On*
	/// handlers (one partial file an area), each named On + the op.
	/// </summary>
	public partial class GameSession
	{
		readonly StandIn mServer;
		readonly TcpClient mClient;
		StreamWriter mWriter;
		readonly object mLock = new object();

		internal GameSession(StandIn server, TcpClient client)
		{
			mServer = server;
			mClient = client;
			// Ready to send as soon as the session is listed.
			mWriter = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
		}

		public StandIn Server { get { return mServer; } }

		internal void Run()
		{
			try
			{
				NetworkStream stream = mClient.GetStream();
				StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					JsonData request = JsonMapper.ToObject(line);
					string op = (string)request["op"];
					JsonData args = request.Keys.Contains("args") ? request["args"] : new JsonData();
					lock (mServer.mRequests) mServer.mRequests.Add(op + " " + string.Join(",", Args(args)));
					System.Reflection.MethodInfo handler = Handler(op, args);
					if (handler != null) handler.Invoke(this, new object[] { args });
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				mServer.Ended(this);
				mClient.Close();
			}
		}

		/// <summary>
		/// The handler of a request: On + op + its first argument when that is a string and such a
		/// handler exists (e.g. OnIconTalkWarKing, one for each script of IconTalk), else On + op.
		/// </summary>
		System.Reflection.MethodInfo Handler(string op, JsonData args)
		{
			System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
			System.Reflection.MethodInfo handler = null;
			if (args != null && args.IsArray && args.Count > 0 && args[0] != null && args[0].IsString)
				handler = GetType().GetMethod("On" + op + (string)args[0], flags);
			return handler ?? GetType().GetMethod("On" + op, flags);
		}

		static IEnumerable<string> Args(JsonData args)
		{
			if (args == null || !args.IsArray) yield break;
			for (int i = 0; i < args.Count; i++) yield return args[i] == null ? "" : args[i].ToString();
		}

		/// <summary>Ends the connection from the server's side.</summary>
		public void Drop()
		{
			Socket socket = mClient.Client; // null once the connection is closed
			try { if (socket != null) socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { } catch (ObjectDisposedException) { }
			mClient.Close();
		}

		/// <summary>Posts a message of a type with its (typed, see the client's WireValue) param.</summary>
		public void Send(int type, JsonData param, int dir = 0)
		{
			JsonData line = new JsonData();
			line["type"] = type;
			line["dir"] = dir;
			line["param"] = param;
			Write(line);
		}

		/// <summary>Sets a field of the client's own state.</summary>
		public void Set(string field, JsonData value)
		{
			JsonData line = new JsonData();
			line["set"] = field;
			line["param"] = value;
			Write(line);
		}

		void Write(JsonData line)
		{
			lock (mLock)
			{
				try { mWriter.WriteLine(line.ToJson()); }
				catch (IOException) { }
				catch (ObjectDisposedException) { }
			}
		}

		/// <summary>A typed wire value: {"$": type, "v": value}.</summary>
		public static JsonData Typed(string type, JsonData value)
		{
			JsonData t = new JsonData();
			t["$"] = type;
			t["v"] = value;
			return t;
		}
	}
}

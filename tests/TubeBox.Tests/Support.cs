using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TubeBox.Tests
{
    /// <summary>
    /// Every test class starts the one UI thread first: Mono's WinForms sends every
    /// SynchronizationContext.Send to the thread that first used WinForms, so that must be a
    /// thread that lives and pumps messages for the whole run, as the program's UI thread does.
    /// </summary>
    public abstract class UiTest
    {
        protected UiTest()
        {
            Ui.Start();
        }
    }

    static class Ui
    {
        private static Control _invoker;

        public static void Start()
        {
            lock (typeof(Ui))
            {
                if (_invoker != null) return;
                var ready = new ManualResetEvent(false);
                Thread t = new Thread(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    _invoker = new Control();
                    _invoker.CreateControl();
                    ready.Set();
                    Application.Run();
                });
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                ready.WaitOne();
                // As the splash does, the ads list is read before any window: a message box shown
                // from a pool thread (the links dialog's) leaves that thread with WinForms' context,
                // and a read blocking the UI thread later can wait on itself until its timeout.
                TubeBox.AdsComponent.AdsManager.Instance.ToString();
            }
        }

        /// <summary>Runs a test body on the UI thread.</summary>
        public static void Run(Action body)
        {
            Exception failure = null;
            _invoker.Invoke((MethodInvoker)(() =>
            {
                try { body(); }
                catch (Exception ex) { failure = ex; }
            }));
            if (failure != null)
            {
                throw new Exception("UI test failed: " + failure.Message, failure);
            }
        }

        /// <summary>Waits until the UI thread has delivered the changes posted to it so far.</summary>
        public static void Flush()
        {
            Run(() => { });
        }

        /// <summary>Pumps messages until the condition holds; false after the timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Closes every open form of the named type from a timer, e.g. a message box.</summary>
        public static System.Windows.Forms.Timer CloseFormsOfType(string typeName, List<string> texts)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == typeName).ToList())
                {
                    texts.Add(string.Join("\n", AllTexts(f)));
                    f.Close();
                }
            };
            timer.Start();
            return timer;
        }

        private static IEnumerable<string> AllTexts(Control c)
        {
            yield return c.Text;
            foreach (Control child in c.Controls)
                foreach (string s in AllTexts(child)) yield return s;
        }
    }

    /// <summary>Reaches the program's private members where a job has no public door.</summary>
    static class Priv
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length
                && x.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(b => b));
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }
    }

    /// <summary>
    /// A tiny http proxy on this machine answering each request with the first canned page whose
    /// key the address contains (404 otherwise), so the parsers read exactly the markup a test
    /// gives. Active for the program's WebClients while it lives.
    /// </summary>
    sealed class CannedWeb : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly IWebProxy _previous = WebRequest.DefaultWebProxy;
        private readonly Dictionary<string, string> _pages;

        /// <summary>While reset, a request is counted but its answer waits, so it stays in flight.</summary>
        public readonly ManualResetEvent Open = new ManualResetEvent(true);
        public int Requests;

        public CannedWeb(Dictionary<string, string> pages)
        {
            _pages = pages;
            _listener.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = reader.ReadLine() ?? "";
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    string url = requestLine.Split(' ').Skip(1).FirstOrDefault() ?? "";
                    Interlocked.Increment(ref Requests);
                    Open.WaitOne();
                    string key = _pages.Keys.FirstOrDefault(k => url.Contains(k));
                    byte[] body = Encoding.UTF8.GetBytes(key != null ? _pages[key] : "not found");
                    string head = string.Format("HTTP/1.0 {0}\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
                        key != null ? "200 OK" : "404 Not Found", body.Length);
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _previous;
            _listener.Stop();
        }
    }
}

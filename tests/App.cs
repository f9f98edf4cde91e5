namespace UniversalInstaller
{
    using System;
    using System.Collections.Concurrent;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// The program as Program.Main starts it, on the one thread that runs every form, driven from
    /// the test's thread.
    /// </summary>
    internal sealed class App : IDisposable
    {
        // Mono posts the asynchronous completions of every form to the first thread that made one,
        // so all runs share one thread.
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        private readonly Task main;

        static App()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action work in Work.GetConsumingEnumerable())
                {
                    work();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        internal App()
        {
            main = OnUiThread(Program.Main);
            Form = WaitFor(() => OpenForms().OfType<Form1>().FirstOrDefault(form => form.Visible));
            WaitUntil(() => Read(() => Get<ComboBox>("cultureList").SelectedIndex > -1)); // the end of Form1_Load
        }

        internal Form1 Form { get; private set; }

        internal bool Ended
        {
            get { return main.Wait(TimeSpan.FromSeconds(30)); }
        }

        internal T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        // Returns at once, so that a message box that the action shows can be closed.
        internal IAsyncResult Do(Action action)
        {
            return Form.BeginInvoke(action);
        }

        internal void Click(string button)
        {
            Do(() => Get<Button>(button).PerformClick());
        }

        internal T Read<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void Dispose()
        {
            try
            {
                Do(Form.Close);
            }
            catch (InvalidOperationException)
            {
                // already closed
            }
            main.Wait(TimeSpan.FromSeconds(30));
        }

        // Mono's settings read the config of the entry program, here the test host: hand them the
        // stand-in server's key from this assembly's config.
        internal static void UseConfiguredKey()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(App).Assembly.Location);
            ClientSettingsSection settings = (ClientSettingsSection)config.GetSection("applicationSettings/UniversalInstaller.Properties.Settings");
            Properties.Settings.Default["RsaPublicKey"] = settings.Settings.Get("RsaPublicKey").Value.ValueXml.InnerText;
        }

        internal static Task OnUiThread(Action action)
        {
            TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
            Work.Add(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        // Closes the next message box and returns its caption.
        internal static string CloseMessageBox()
        {
            Form box = WaitFor(() => OpenForms().FirstOrDefault(form => !(form is Form1) && form.Visible));
            string caption = (string)box.Invoke((Func<string>)(() => box.Text));
            box.BeginInvoke((Action)box.Close);
            return caption;
        }

        internal static T WaitFor<T>(Func<T> find) where T : class
        {
            T found = null;
            WaitUntil(() => (found = find()) != null);
            return found;
        }

        internal static void WaitUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(30))
                {
                    throw new TimeoutException();
                }
                Thread.Sleep(50);
            }
        }

        // What the stand-in server has printed after the given length of its log.
        internal static string ServerLog(long from)
        {
            using (FileStream stream = new FileStream(Environment.GetEnvironmentVariable("STUB_SERVER_LOG"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(from, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        internal static long ServerLogLength
        {
            get { return new FileInfo(Environment.GetEnvironmentVariable("STUB_SERVER_LOG")).Length; }
        }

        internal static void WaitForServer(long from, string line)
        {
            WaitUntil(() => ServerLog(from).Contains(line));
        }


        private static Form[] OpenForms()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                // changed while read: try again
                return new Form[0];
            }
        }
    }
}

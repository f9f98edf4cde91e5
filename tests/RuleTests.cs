namespace UniversalInstaller
{
    using System;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        public RuleTests()
        {
            App.UseConfiguredKey();
        }

        [Fact]
        public void SignatureRefusesAConfigChangedAfterSigningOrUnsigned()
        {
            byte[] signed = new WebClient().DownloadData("http://visualsearch.example/DefaultManager/DefaultManager2.1.1/config.xml");
            Assert.True(Project.VerifySignature(signed));

            string text = Encoding.UTF8.GetString(signed);
            Assert.False(Project.VerifySignature(Encoding.UTF8.GetBytes(text.Replace("Visual Search Setup", "Other Setup"))));

            XmlDocument unsigned = new XmlDocument();
            unsigned.LoadXml(text.TrimStart('\uFEFF'));
            unsigned.DocumentElement.RemoveChild(unsigned.DocumentElement.LastChild);
            Assert.False(Project.VerifySignature(Encoding.UTF8.GetBytes(unsigned.OuterXml)));
        }

        [Fact]
        public void CultureTheServerLacksLeavesTheResourcesAsTheyWere()
        {
            string accept = ResourceHelper.Instance.Get("btnAccept");
            bool loaded = true;
            using (App app = new App())
            {
                app.Do(() => loaded = ResourceHelper.Instance.LoadResource("xx-XX"));
                App.CloseMessageBox();
                Assert.True(app.Ended);
            }

            Assert.False(loaded);
            Assert.Equal(accept, ResourceHelper.Instance.Get("btnAccept"));
        }

        [Fact]
        public void FailingRegistryCheckMakesTheWishInapplicable()
        {
            Assert.False(WishWith("<check type='RegistryKeyExists' hive='LocalMachine' key='Software\\Microsoft\\Internet Explorer'/>"
                                  + "<check type='RegistryKeyExists' hive='LocalMachine' key='Software\\Visual Search'/>").Applicable);
            Assert.False(WishWith("<check type='RegistryKeyDoesNotExist' hive='localmachine' key='Software\\Microsoft\\Internet Explorer'/>").Applicable);
        }

        [Fact]
        public void FailingActionShowsAnErrorAndLeavesTheWishIncomplete()
        {
            using (App app = new App())
            {
                Wish wish = WishWith("<registry hive='ClassesRoot' key='Software\\Visual Search' name='a' value='b' kind='String'/>");
                string caption = ResourceHelper.Instance.Get("error_occured_caption");
                IAsyncResult running = app.Do(() => wish.RunAction(app.Form, -1));

                Assert.Equal(caption, App.CloseMessageBox());
                Assert.True(running.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)));
                Assert.False(wish.Complete);
            }
        }

        [Fact]
        public void FailedDownloadShowsAnErrorAndGivesTheButtonBack()
        {
            using (App app = new App())
            {
                app.Click("btnAccept");
                App.WaitUntil(() => app.Read(() => app.Get<Button>("optionButton1").Visible));
                app.Do(() => app.Form.AsyncDownloadAndRun(0, new Uri("http://visualsearch.example/downloads/missing-setup.exe")));

                Assert.Equal(ResourceHelper.Instance.Get("error_occured_caption"), App.CloseMessageBox());
                App.WaitUntil(() => app.Read(() => app.Get<Button>("optionButton1").Visible));
                Assert.False(app.Read(() => app.Get<ProgressBar>("optionProgressBar1").Visible));
            }
        }

        [Fact]
        public void TrackingThatTheServerRefusesThrowsNothingThatWouldEndTheProgram()
        {
            // The test host keeps running after an unhandled exception; the program would not.
            object unhandled = null;
            UnhandledExceptionEventHandler handler = (sender, e) => unhandled = e.ExceptionObject;
            AppDomain.CurrentDomain.UnhandledException += handler;
            try
            {
                long log = App.ServerLogLength;
                Tracking.ComponentTracking("http://visualsearch.example/tracking-refused");
                App.WaitForServer(log, "GET http://visualsearch.example/tracking-refused");
                Thread.Sleep(1000);
                Assert.Null(unhandled);
            }
            finally
            {
                AppDomain.CurrentDomain.UnhandledException -= handler;
            }
        }

        [Fact]
        public void IEVersionMissingOrNotANumberIsUnknownAndTheFormDoesNotRun()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer", true))
            {
                try
                {
                    key.SetValue("Version", "unknown");
                    Assert.Equal(IEVersion.Unknown, IEHelper.CurrentVersion);
                    key.DeleteValue("Version");
                    Assert.Equal(IEVersion.Unknown, IEHelper.CurrentVersion);

                    Task main = App.OnUiThread(Program.Main);
                    Assert.Equal(ResourceHelper.Instance.Get("error_occured_caption"), App.CloseMessageBox());
                    Assert.True(main.Wait(TimeSpan.FromSeconds(30)));
                }
                finally
                {
                    key.SetValue("Version", "8.0.6001.18702");
                }
            }
        }

        private static Wish WishWith(string children)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<wish>" + children + "</wish>");
            Wish wish = new Wish { Name = "Test", ChildNodes = document.DocumentElement.ChildNodes };
            wish.CheckRun();
            return wish;
        }
    }
}

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UniversalInstaller
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// One test a job, through the program as Program.Main starts it, against the stand-in server.
    /// </summary>
    public class JobTests : IDisposable
    {
        private const string Scope = "{6A1806CD-94D4-4689-BA73-E35EA1EA9990}";
        private const string InternetExplorer = @"Software\Microsoft\Internet Explorer";

        public JobTests()
        {
            App.UseConfiguredKey();
        }

        public void Dispose()
        {
            // Accept writes the recommendations into HKCU; each test starts without them.
            Registry.CurrentUser.DeleteSubKeyTree(InternetExplorer, false);
        }

        [Fact]
        public void StartLoadsTheSignedConfigAndItsMarketsSortedByLabel()
        {
            Assert.Equal("Visual Search Setup", Project.Instance.CurrentProjectName);
            Assert.Equal(new[] { "de-DE", "en-GB", "ar-XA" }, ResourceHelper.GetLanguageDataSource().Select(market => market.Key));
            Assert.Equal("en-GB", ResourceHelper.defaultCulture.Name);
        }

        [Fact]
        public void IECheckReadsTheMajorVersion()
        {
            Assert.Equal(IEVersion.IE8, IEHelper.CurrentVersion);
        }

        [Fact]
        public void CultureListRelabelsTheFormAndArabicReadsRightToLeft()
        {
            using (App app = new App())
            {
                ComboBox cultures = app.Get<ComboBox>("cultureList");
                Button accept = app.Get<Button>("btnAccept");
                RichTextBox eula = app.Get<RichTextBox>("eula");

                app.Read(() => cultures.SelectedIndex = 2);
                Assert.Equal("أوافق", app.Read(() => accept.Text));
                Assert.Equal(RightToLeft.Yes, app.Read(() => eula.RightToLeft));

                app.Read(() => cultures.SelectedIndex = 1);
                Assert.Equal("I Accept", app.Read(() => accept.Text));
                Assert.Equal(RightToLeft.No, app.Read(() => eula.RightToLeft));
            }
        }

        [Fact]
        public void PagesShowTheirBackgroundsAndTheGlobeThatMapNames()
        {
            using (App app = new App())
            {
                Assert.NotNull(Project.Instance.Page1BackgroundImage);
                Assert.NotNull(Project.Instance.Page2BackgroundImage);
                Assert.Same(Project.Instance.Page1BackgroundImage, app.Read(() => app.Get<Panel>("panel1").BackgroundImage));
                Assert.Same(Project.Instance.Page2BackgroundImage, app.Read(() => app.Get<Panel>("panel2").BackgroundImage));
                Bitmap globe = (Bitmap)app.Read(() => app.Get<Panel>("globePanel").BackgroundImage);
                Assert.Equal(Color.White.ToArgb(), globe.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void OnlyApplicableWishesFillTheSlots()
        {
            using (App app = new App())
            {
                string[] recommendations = app.Read(() => new[] { "checkBox1", "checkBox2", "checkBox3" }
                    .Select(name => app.Get<CheckBox>(name))
                    .Select(box => box.Text + (box.Checked ? " [x]" : " [ ]")).ToArray());
                Assert.Equal(new[]
                             {
                                 "Make Visual Search my search provider [x]",
                                 "Make Visual Search my home page [x]",
                                 "Make Internet Explorer 8 my default browser [ ]"
                             }, recommendations);

                Assert.StartsWith("Essentials", app.Read(() => app.Get<Label>("optionLabel1").Text));
                Assert.StartsWith("Internet Explorer 8", app.Read(() => app.Get<Label>("optionLabel2").Text));
                Assert.NotNull(app.Read(() => app.Get<Panel>("optionLogo1").BackgroundImage));
                Assert.False(app.Read(() => app.Get<Button>("optionButton3").Visible));
            }
        }

        [Fact]
        public void AcceptWritesTheCheckedRecommendationsAndShowsPageTwo()
        {
            long log = App.ServerLogLength;
            using (App app = new App())
            {
                app.Click("btnAccept");
                App.WaitUntil(() => app.Read(() => app.Get<Panel>("panel2").Visible));
                App.WaitForServer(log, "tracking: 12");
            }

            Assert.Equal(Scope, Registry.GetValue(@"HKEY_CURRENT_USER\" + InternetExplorer + @"\SearchScopes", "DefaultScope", null));
            Assert.Equal("http://visualsearch.example/", Registry.GetValue(@"HKEY_CURRENT_USER\" + InternetExplorer + @"\Main", "Start Page", null));
            Assert.Null(Registry.GetValue(@"HKEY_CURRENT_USER\" + InternetExplorer + @"\Main", "Check_Associations", null));
        }

        [Fact]
        public void CancelTracksAndCloses()
        {
            long log = App.ServerLogLength;
            using (App app = new App())
            {
                app.Click("btnCancel");
                Assert.True(app.Ended);
            }
            App.WaitForServer(log, "tracking: 13");
        }

        [Fact]
        public void OptionalDownloadArrivesWithItsProgressBarAndIsStarted()
        {
            string installerLog = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("INSTALLER_LOG", installerLog);
            long log = App.ServerLogLength;
            using (App app = new App())
            {
                app.Click("btnAccept");
                App.WaitUntil(() => app.Read(() => app.Get<Button>("optionButton1").Visible));
                app.Click("optionButton1");

                App.WaitUntil(() => File.ReadAllText(installerLog).Contains("installer ran"));
                ProgressBar progress = app.Get<ProgressBar>("optionProgressBar1");
                Assert.True(app.Read(() => progress.Visible));
                App.WaitUntil(() => app.Read(() => progress.Value) == 100);
                Assert.False(app.Read(() => app.Get<Button>("optionButton1").Visible));
            }
            Assert.Contains("tracking: 7", App.ServerLog(log));
            Assert.Contains("GET http://visualsearch.example/downloads/essentials-setup.exe", App.ServerLog(log));
        }

        [Fact]
        public void CloseTracksTheSearchProvider()
        {
            long log = App.ServerLogLength;
            using (App app = new App())
            {
                app.Click("btnAccept");
                App.WaitUntil(() => app.Read(() => app.Get<Button>("CloseButton").Visible));
                App.WaitForServer(log, "tracking: 12");
                app.Click("CloseButton");
                Assert.True(app.Ended);
            }
            App.WaitForServer(log, "tracking: 1\n");
        }

        [Fact]
        public void StatusesOfAllWishesAreLogged()
        {
            long log = App.ServerLogLength;
            using (new App())
            {
                App.WaitForServer(log, "logged: <log project=\"Visual Search Setup\">"
                                       + "<wish name=\"SignIn\" status=\"Exists\" /><wish name=\"Toolbar\" status=\"DidNotExist\" />"
                                       + "<wish name=\"IESearchProvider\" status=\"Exists\" /><wish name=\"HomePage\" status=\"Exists\" />"
                                       + "<wish name=\"IE8Default\" status=\"Exists\" /><wish name=\"LiveEssentials\" status=\"Exists\" />"
                                       + "<wish name=\"IE8\" status=\"Exists\" /></log>");
            }
        }
    }
}

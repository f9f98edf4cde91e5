using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace UniversalInstaller
{
    internal partial class Form1 : Form
    {
        internal readonly WebBrowser WebBrowser;
        internal readonly ResourceHelper Resource;

        private readonly WishHelper wishHelper;
        private readonly string[] recommendation;
        private readonly string[] optional;
        private readonly List<Download> downloads;
        private bool setBing;

        internal Form1()
        {
            InitializeComponent();
            WebBrowser = new WebBrowser();
            WebBrowser.Navigated += WebBrowserNavigated;
            eula.LinkClicked += EulaLinkClicked;
            Resource = ResourceHelper.Instance;
            wishHelper = new WishHelper();
            Load += Form1_Load;
            Closed += Form1_Closed;
            downloads = new List<Download>();

            if (IEHelper.CurrentVersion == IEVersion.Unknown)
            {
                /* The browser version could not be determined: show the error and close the application. */
                ShowErrorMessage(Resource.Get("error_indeterminate_browser"),
                                 Resource.Get("error_occured_caption"));
                Close();
            }

            /* Why 3? 3 is the fixed screen real estate of the Component Selection page. */
            recommendation = new string[Project.MaxRecommendations];
            optional = new string[Project.MaxOptionals];
        }

        /* Handles Background Image switching */

        private void ApplyPage1BgImage()
        {
            Image bg = Project.Instance.Page1BackgroundImage;
            if (bg != null)
                panel1.BackgroundImage = bg;
        }

        private void ApplyPage2BgImage()
        {
            Image bg = Project.Instance.Page2BackgroundImage;
            if (bg != null)
                panel2.BackgroundImage = bg;
        }

        /* Handles download and cleanup of optionals */

        internal void AsyncDownloadAndRun(int index, Uri downloadUri)
        {
            // Hide the button
            Button button = GetButton(index);
            if (button != null)
            {
                // Hiding the button stops a second click from starting a second download into the
                // same slot.
                button.Enabled = false;
                button.Visible = false;
            }

            // Grab the ProgressBar and reset it
            ProgressBar progressBar = GetProgressBar(index);
            if (progressBar != null)
            {
                progressBar.Visible = true;
                // Reset to 0 because the slot can be retried after a failed download.
                progressBar.Value = 0;
            }

            // Determine the file name extension
            string extension = Path.GetExtension(downloadUri.ToString());


            // Build out the file name
            string tempName = Guid.NewGuid() + extension;
            // GetTempPath ends with a separator, so plain concatenation gives a full path, e.g.
            // "%TEMP%\" + "<guid>.exe".
            string saveAs = Path.GetTempPath();

            // In case we have a previous download still there
            File.Delete(saveAs + tempName);

            // Create the WebClient
            var webClient = new WebClient();

            // Button and ProgressBar are null for an index outside 0 to 2, such as the -1 used for
            // required wishes.
            Download download = new Download
                                    {
                                        WebClient = webClient,
                                        ProgressBar = progressBar,
                                        Button = button,
                                        FileName = saveAs + tempName
                                    };
            downloads.Add(download);

            // Assign the Async event handlers
            webClient.DownloadFileAsync(downloadUri, saveAs + tempName);
            // The download is started from the UI thread, so these handlers run on it and can
            // touch the controls directly.
            webClient.DownloadProgressChanged += WebClientDownloadProgressChanged;
            webClient.DownloadFileCompleted += WebClientDownloadFileCompleted;
        }

        private void WebClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Each Download owns its own WebClient, so the sender picks out the slot that
            // finished.
            Download download = downloads.Find(dl => dl.WebClient.Equals(sender));
            // A cancelled download neither runs the file nor reports an error; it is only removed
            // and disposed below.
            if (e.Error == null && !e.Cancelled)
            {
                try
                {
                    // UseShellExecute opens the file by its extension's association, so a
                    // downloaded ".exe" or ".msi" starts without naming a host program.
                    var process = new Process {StartInfo = {FileName = download.FileName, UseShellExecute = true, WorkingDirectory = Environment.CurrentDirectory}};

                    process.Start();

                }
                catch (Win32Exception)
                {
                    // ignored - user chose to Cancel
                }
            }
            else if (e.Error != null)
            {
                // The download failed: say so, and give the button back for another try
                ShowErrorMessage(Resource.Get("error_wish_failed"), Resource.Get("error_occured_caption"));
                // Button and progress bar come from the same index, so they are null together:
                // both are set for indexes 0 to 2 and both are null otherwise.
                if (download.Button != null)
                {
                    download.ProgressBar.Visible = false;
                    download.Button.Enabled = true;
                    download.Button.Visible = true;
                }
            }
            // Removing and disposing here means later progress lookups never match a finished
            // client.
            downloads.Remove(download);
            download.WebClient.Dispose();
        }

        private void WebClientDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            Download download = downloads.Find(dl => dl.WebClient.Equals(sender));
            // ProgressPercentage runs 0 to 100, which fits the progress bar's default range.
            if (download.ProgressBar != null)
                download.ProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Index 0 to 2 maps to an option slot; any other index, including -1, returns null.
        /// </summary>
        private Button GetButton(int index)
        {
            switch (index)
            {
                case 0:
                    return optionButton1;
                case 1:
                    return optionButton2;
                case 2:
                    return optionButton3;
                default:
                    return null;
            }
        }

        private ProgressBar GetProgressBar(int index)
        {
            switch (index)
            {
                case 0:
                    return optionProgressBar1;
                case 1:
                    return optionProgressBar2;
                case 2:
                    return optionProgressBar3;
                default:
                    return null;
            }
        }

        /* Localize the form */

        private void LocalizeCommonControls(string locale)
        {
            string form = Resource.Get("Form1");
            if (!string.IsNullOrEmpty(form))
                Text = form;


            string eularesource = Resource.Get("eula_agreement");
            if (!string.IsNullOrEmpty(eularesource))
                eula.Text = eularesource;


            // Only these two locale codes flip the EULA to right-to-left; every other locale
            // resets it to left-to-right.
            if (locale.ToUpper() == "AR-XA")
            {
                eula.RightToLeft = RightToLeft.Yes;
            }
            else if (locale.ToUpper() == "HE-IL")
            {
                eula.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                eula.RightToLeft = RightToLeft.No;
            }


            string label = Resource.Get("label1");
            if (!string.IsNullOrEmpty(label))
                label1.Text = label;

            string cancelbutton = Resource.Get("btnCancel");
            if (!string.IsNullOrEmpty(cancelbutton))
                btnCancel.Text = cancelbutton;

            string okbutton = Resource.Get("btnAccept");
            if (!string.IsNullOrEmpty(okbutton))
                btnAccept.Text = okbutton;

            string headline = Resource.Get("headline");
            if (!string.IsNullOrEmpty(headline))
                headlineLabel.Text = headline;

            string closebutton = Resource.Get("btnClose");
            if (!string.IsNullOrEmpty(closebutton))
                CloseButton.Text = closebutton;
        }

        /* Event Handlers */

        private static void EulaLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Links in the EULA always open in IExplore.exe, whatever the default browser is.
            Process.Start("IExplore.exe", e.LinkText);
        }

        private void ShowSuccessMessage(string message, string caption)
        {
            // A value of 0 means no options; the dialog is mirrored only when the form's own
            // RightToLeft is Yes.
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, RightToLeft == RightToLeft.Yes ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading : 0);
        }

        internal void ShowErrorMessage(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, RightToLeft == RightToLeft.Yes ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading : 0);
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            Tracking.ComponentTracking(ResourceHelper.Instance.Get("tracking_path") + "13");
            Close();
        }

        private void AcceptButtonClick(object sender, EventArgs e)
        {
            Tracking.ComponentTracking(ResourceHelper.Instance.Get("tracking_path") + "12");

            // Required wishes run first with index -1, so no option slot's controls are used;
            // completed ones are skipped so a retry does not repeat them.
            foreach (Wish wish in wishHelper.Wishes)
                if (wish.Type == WishType.Required
                    && !wish.Complete)
                    wish.RunAction(this, -1);

            int index;
            // GetIndex returns -1 when the slot is empty or no wish has that name, and that
            // checkbox is then skipped.
            if (checkBox1.Checked)
            {
                index = GetIndex(checkBox1);
                if (index > -1)
                {
                    wishHelper.Wishes[index].RunAction(this, index);
                    // setBing makes Form1_Closed send its tracking call.
                    if (wishHelper.Wishes[index].Name.Equals("IESearchProvider")) setBing = true;
                }
            }
            if (checkBox2.Checked)
            {
                index = GetIndex(checkBox2);
                if (index > -1)
                {
                    wishHelper.Wishes[index].RunAction(this, index);
                    if (wishHelper.Wishes[index].Name.Equals("IESearchProvider")) setBing = true;
                }
            }
            if (checkBox3.Checked)
            {
                index = GetIndex(checkBox3);
                if (index > -1)
                {
                    wishHelper.Wishes[index].RunAction(this, index);
                    if (wishHelper.Wishes[index].Name.Equals("IESearchProvider")) setBing = true;
                }
            }

            panel1.Visible = false;
            panel2.Visible = true;
        }

        private int GetIndex(CheckBox checkBox)
        {
            string component = string.Empty;
            // Checkbox n reads recommendation[n-1], so recommendation must hold at least 3
            // entries.
            if (checkBox == checkBox1) component = recommendation[0];
            if (checkBox == checkBox2) component = recommendation[1];
            if (checkBox == checkBox3) component = recommendation[2];
            if (!string.IsNullOrEmpty(component))
            {
                for (int i = 0; i < wishHelper.Wishes.Count; i++)
                {
                    Wish wish = wishHelper.Wishes[i];
                    // The name match here ignores case, while LoadRecommendations compares names
                    // exactly.
                    if (wish.Name.Equals(component, StringComparison.OrdinalIgnoreCase)) return i;
                }
            }
            return -1;
        }

        private void WebBrowserNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            WebBrowser browser = sender as WebBrowser;
            if (browser == null) throw new ArgumentNullException("sender");

            // The match is case-insensitive and checks FAILURE first, so a path containing both
            // words counts as a failure.
            if (browser.Url.AbsolutePath.ToUpperInvariant().Contains("FAILURE"))
            {
                // Prompt the user to sign in
                var result = MessageBox.Show(Resource.Get("messenger_sign_in_alert"), Resource.Get("messenger_sign_in_alert_title"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, RightToLeft == RightToLeft.Yes ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading : 0);
                if (result == DialogResult.Retry)
                {
                    // Clearing Complete lets AcceptButtonClick run the required wishes again;
                    // checked recommendations also run again.
                    foreach (Wish wish in wishHelper.Wishes)
                        if (wish.Type == WishType.Required && wish.Complete)
                            wish.Complete = false;
                    // The sender is passed as null, which AcceptButtonClick does not read.
                    AcceptButtonClick(null, new EventArgs());
                }
                else
                {
                    Tracking.ComponentTracking(Resource.Get("tracking_path") + "11");
                }
            }
            else if (browser.Url.AbsolutePath.ToUpperInvariant().Contains("SUCCESS"))
            {
                Tracking.ComponentTracking(Resource.Get("tracking_path") + "10");
                ShowSuccessMessage(Resource.Get("success_browser_updated_message"),
                                       Resource.Get("success_browser_updated_caption"));
            }
        }

        /* Form Load event */

        private void Form1_Load(object sender, EventArgs e)
        {
            LocalizeCommonControls(ResourceHelper.defaultCulture.Name);
            ApplyPage1BgImage();
            // Any value other than "white", null included, gives the blue globe.
            switch (Project.Instance.Page1Map)
            {
                case "white":
                    globePanel.BackgroundImage = Properties.Resources.whiteGlobe;
                    break;
                default:
                    globePanel.BackgroundImage = Properties.Resources.blueGlobe;
                    break;
            }
            ApplyPage2BgImage();

            // Populate the wishlists
            int r = 0;
            int o = 0;
            for (int i = 0; i < wishHelper.Wishes.Count; i++)
            {
                Wish wish = wishHelper.Wishes[i];

                bool applicable = wish.Applicable;
                // Status is set for every wish before the page filtering below, so the log covers
                // all of them.
                wish.StatusValue = applicable
                                       ? Logging.WishLogValue.Exists
                                       : Logging.WishLogValue.DidNotExist;

                // Only display items that the user doesn't have
                if (applicable)
                {
                    // Only first 3 recommendations/optionals show on page
                    if (wish.Type == WishType.Recommendation)
                    {
                        // Only the first MaxRecommendations applicable recommendations, in list
                        // order, get a slot; unused slots stay null.
                        if (r < Project.MaxRecommendations)
                        {
                            recommendation[r] = wish.Name;
                            r++;
                        }
                    }
                    if (wish.Type == WishType.Optional)
                    {
                        if (o < Project.MaxOptionals)
                        {
                            optional[o] = wish.Name;
                            o++;
                        }
                    }
                }
            }
            Logging.LogWishStatus(wishHelper.Wishes);

            LoadRecommendations();
            LoadOptionals();

            optionButton1.Click += OptionalButtonClick;
            optionButton2.Click += OptionalButtonClick;
            optionButton3.Click += OptionalButtonClick;

            // The handler is attached after DataSource is set, so the binding's own index change
            // does not reload resources.
            cultureList.DataSource = ResourceHelper.GetLanguageDataSource();
            cultureList.DisplayMember = "Value";
            cultureList.SelectedIndexChanged += CultureList_SelectedIndexChanged;

            // The lookup assumes a second GetLanguageDataSource call returns the same order as the
            // bound list; at -1 the first entry stays selected.
            int selectedIndex = ResourceHelper.GetLanguageDataSource().FindIndex(
                kvp => kvp.Key.Equals(ResourceHelper.defaultCulture.Name, 
                StringComparison.OrdinalIgnoreCase));

            if (selectedIndex > -1)
            {
                // If the index differs from the current one, this fires
                // CultureList_SelectedIndexChanged and reloads the resources.
                this.cultureList.SelectedIndex = selectedIndex;
            }
        }

        private void Form1_Closed(object sender, EventArgs e)
        {
            // The flag is reset after sending, so the call goes out at most once.
            if (setBing)
            {
                Tracking.ComponentTracking(ResourceHelper.Instance.Get("tracking_path") + "1");
                setBing = false; // reset
            }
            Hide();
            // Exit ends the message loop so the application does not outlive the form.
            Application.Exit();
        }

        /* Load page data */

        private void LoadRecommendations()
        {
            int recommendations = 0;
            for (var i = 0; i < recommendation.Length; i++)
            {
                string rec = recommendation[i];
                // The search is recursive because the checkboxes sit inside panel1; slot i must
                // have a control named "checkBox" + (i+1).
                var checkBox = (CheckBox) Controls.Find("checkBox" + (i + 1), true)[0];
                if (!string.IsNullOrEmpty(rec))
                {
                    foreach (Wish wish in wishHelper.Wishes)
                    {
                        if (wish.Name == rec)
                        {
                            if (!string.IsNullOrEmpty(wish.LabelResource))
                                checkBox.Text = Resource.Get(wish.LabelResource);
                            // Only applicable wishes count, and label1 is hidden when none do.
                            if (wish.Applicable)
                                recommendations++;
                        }
                    }

                    // Only Enabled/Visible if there is still an app for this 3-slot
                    if (rec.Equals("IE8Default"))
                        checkBox.Checked = false;
                    else
                        checkBox.Checked = true;
                    checkBox.Enabled = true;
                    checkBox.Visible = true;
                }
                else
                {
                    // Worst case, this component takes up no screen real estate
                    checkBox.Checked = false;
                    checkBox.Enabled = false;
                    checkBox.Visible = false;
                }
            }

            label1.Visible = recommendations > 0;
        }

        private void LoadOptionals()
        {
            for (int i = 0; i < optional.Length; i++)
            {
                string opt = optional[i];

                // Invariant culture keeps the digits "1" to "3" in the control names whatever the
                // current locale.
                var n = (i + 1).ToString(CultureInfo.InvariantCulture);
                var logo = (Panel) Controls.Find("optionLogo" + n, true)[0];
                var label = (Label) Controls.Find("optionLabel" + n, true)[0];
                var button = (Button) Controls.Find("optionButton" + n, true)[0];
                var pbar = (ProgressBar) Controls.Find("optionProgressBar" + n, true)[0];

                if (!string.IsNullOrEmpty(opt))
                {
                    foreach (Wish wish in wishHelper.Wishes)
                    {
                        if (wish.Name == opt)
                        {
                            logo.BackgroundImage = wish.Logo;
                            if (!string.IsNullOrEmpty(wish.LabelResource))
                                label.Text = Resource.Get(wish.LabelResource);
                            else if (!string.IsNullOrEmpty(wish.Label))
                                label.Text = wish.Label;
                            button.Text = Resource.Get("OptionalButtonLabel");
                        }
                    }

                    label.Enabled = true;
                    label.Visible = true;
                    button.Enabled = true;
                    button.Visible = true;
                }
                else
                {
                    // An empty slot hides its label, button and progress bar; the logo is left as
                    // it is.
                    label.Enabled = false;
                    label.Visible = false;
                    button.Enabled = false;
                    button.Visible = false;
                    pbar.Enabled = false;
                    pbar.Visible = false;
                }
            }
        }

        private void OptionalButtonClick(object sender, EventArgs e)
        {
            // A sender that is not one of the three buttons leaves opt empty, so nothing runs.
            string opt = String.Empty;
            var index = -1;

            if (sender == optionButton1)
            {
                index = 0;
                opt = optional[index];
            }
            else if (sender == optionButton2)
            {
                index = 1;
                opt = optional[index];
            }
            else if (sender == optionButton3)
            {
                index = 2;
                opt = optional[index];
            }

            if (!string.IsNullOrEmpty(opt))
            {
                foreach (Wish wish in wishHelper.Wishes)
                {
                    if (wish.Name == opt)
                    {
                        // Only these two options send a tracking call; the others run untracked.
                        switch (wish.Name)
                        {
                            case "LiveEssentials":
                                Tracking.ComponentTracking(ResourceHelper.Instance.Get("tracking_path") + "7");
                                break;
                            case "IE8":
                                Tracking.ComponentTracking(ResourceHelper.Instance.Get("tracking_path") + "5");
                                break;
                        }
                        // The index picks the slot whose button and progress bar
                        // AsyncDownloadAndRun updates.
                        wish.RunAction(this, index);
                        // Only the first wish with that name runs.
                        break;
                    }
                }
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        void CultureList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are the KeyValuePair entries from GetLanguageDataSource: Key is the
            // culture name and Value is the text shown.
            KeyValuePair<string, string> kvp = (KeyValuePair<string, string>)cultureList.SelectedItem;
            // Resources are loaded before relabelling, so every Get below reads the new culture.
            Resource.LoadResource(kvp.Key);
            LocalizeCommonControls(kvp.Key);
            LoadRecommendations();
            LoadOptionals();
        }

        private void optionLabel1_Click(object sender, EventArgs e)
        {

        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}

namespace UniversalInstaller
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Xml;
    using Microsoft.Win32;

    /// <summary>
    /// A recommendation, optional download or required step of the project config.
    /// </summary>
    internal class Wish
    {
        private Image logo;
        private bool logoFetched;

        internal string Name { get; set; }

        internal WishType Type { get; set; }

        internal XmlNodeList ChildNodes { get; set; }

        internal string LabelResource { get; set; }

        internal string Label { get; set; }

        internal string DescriptionResource { get; set; }

        internal string Description { get; set; }

        /// <summary>
        /// Path of the logo, relative to the project folder on the config server.
        /// </summary>
        internal string Image { get; set; }

        internal bool Applicable { get; private set; }

        internal Logging.WishLogValue StatusValue { get; set; }

        internal bool Complete { get; set; }

        /// <summary>
        /// The logo, fetched once; null when the wish has none or it can't be fetched.
        /// </summary>
        internal Image Logo
        {
            get
            {
                if (!logoFetched)
                {
                    logoFetched = true;
                    logo = FetchLogo();
                }
                return logo;
            }
        }

        /// <summary>
        /// The wish applies when every check child holds; a wish without checks applies.
        /// </summary>
        internal void CheckRun()
        {
            Applicable = true;
            foreach (XmlNode node in ChildNodes)
            {
                if (node.Name != "check")
                {
                    continue;
                }

                RegistryHive hive = (RegistryHive)Enum.Parse(typeof(RegistryHive), node.Attributes["hive"].Value, true);
                string key = node.Attributes["key"].Value;
                bool holds;
                switch (node.Attributes["type"].Value)
                {
                    case "RegistryKeyExists":
                        holds = RegistryHelper.RegistryKeyExists(hive, key);
                        break;
                    case "RegistryKeyDoesNotExist":
                        holds = RegistryHelper.RegistryKeyDoesNotExist(hive, key);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("type");
                }

                if (!holds)
                {
                    Applicable = false;
                }
            }
        }

        /// <summary>
        /// Runs the registry, download and browse actions in document order; on a failure the wish
        /// shows an error and stays incomplete.
        /// </summary>
        internal void RunAction(Form1 form, int index)
        {
            try
            {
                foreach (XmlNode node in ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "registry":
                            using (RegistryKey key = RegistryHelper.CreateSubKey(node.Attributes["hive"].Value, node.Attributes["key"].Value,
                                                                                 RegistryKeyPermissionCheck.ReadWriteSubTree))
                            {
                                RegistryValueKind kind = (RegistryValueKind)Enum.Parse(typeof(RegistryValueKind), node.Attributes["kind"].Value, true);
                                RegistryHelper.SetValue(key, node.Attributes["name"].Value, node.Attributes["value"].Value, kind);
                            }
                            break;
                        case "download":
                            form.AsyncDownloadAndRun(index, new Uri(node.Attributes["url"].Value));
                            break;
                        case "browse":
                            form.WebBrowser.Navigate(new Uri(node.Attributes["url"].Value));
                            break;
                    }
                }
                Complete = true;
            }
            catch (Exception)
            {
                form.ShowErrorMessage(form.Resource.Get("error_wish_failed"), form.Resource.Get("error_occured_caption"));
            }
        }

        private Image FetchLogo()
        {
            if (string.IsNullOrEmpty(Image))
            {
                return null;
            }

            WebClient client = new WebClient { Credentials = Project.NetworkCredential };
            string pathName = Project.ProjectsFolder + "/" + Project.CurrentProjectId + "/" + Image;
            UriBuilder uri = new UriBuilder(Uri.UriSchemeHttp, Project.HostName, Project.PortNumber, pathName);
            try
            {
                MemoryStream stream = new MemoryStream(client.DownloadData(uri.Uri));
                return System.Drawing.Image.FromStream(stream);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                client.Dispose();
            }
        }
    }
}

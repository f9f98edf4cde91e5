/*
 * Downloads the project's config.xml on first use of Instance and keeps it only if its enveloped
 * XML signature verifies against the RSA public key in application settings. It then answers
 * queries from the parsed document: project name, market list, page maps and page background
 * images. Request paths are built as folder/project id/resource, and the same signature check also
 * guards the localization files that ResourceHelper downloads. A failed check leaves Config null,
 * so every instance member tests Config before reading it. Background images are not fetched by
 * the constructor; GetPage1BgImage or GetPage2BgImage must run before the matching property holds
 * an image.
 */
#pragma warning disable 1591

namespace UniversalInstaller
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Xml;
    using System.Windows.Forms;
    using System.Xml;    

    /// <summary>
    /// A singleton class to retrieve data from config file defined for the project
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]    
    internal sealed class Project
    {
        /// <summary>
        /// Guards lazy creation in Instance so that concurrent first calls construct, and download,
        /// only once.
        /// </summary>
        private static readonly object SPadlock = new object();

        internal const string HostName = "visualsearch.example";
        internal const string ProjectsFolder = "DefaultManager";
        private const string LocalizationFolder = "localization";
        internal const int PortNumber = 80;
        /// <summary>
        /// Every path built here uses this value, because CurrentProjectId returns it once the
        /// executable name passes its checks.
        /// </summary>
        private const string DefaultProject = "DefaultManager2.1.1";
        private const string UserName = "";
        private const string Password = "";
        private const string ErrorMessage = "The Default Manager has encountered an error. Please try again later.";


        internal const int MaxRecommendations = 3;
        internal const int MaxOptionals = 3;

        /// <summary>
        /// Stays null until a constructor call finishes without an exception; a thrown download
        /// error leaves it null, so the next Instance read tries again.
        /// </summary>
        private static Project SInstance;
        /// <summary>
        /// Holds the verified config, or null when the signature check failed.
        /// </summary>
        internal readonly XmlDocument Config;

        private Project()
        {
            // The raw bytes are downloaded rather than letting XmlDocument fetch the URI, so the
            // bytes that are verified are exactly the ones parsed afterwards. Network errors are
            // not caught here and propagate out of Instance.
            byte[] rawConfigFile;
            using (WebClient client = new WebClient { Credentials = NetworkCredential })
            {
                rawConfigFile = client.DownloadData(ConfigUri);
            }
            if (!VerifySignature(rawConfigFile))
            {
                MessageBox.Show(ErrorMessage);
                // Application.Exit only asks message loops to close and then returns, so this
                // return is what keeps an unverified file out of Config; the object is still
                // created, with Config null.
                Application.Exit();
                return;
            }
            MemoryStream stream = new MemoryStream(rawConfigFile);
            Config = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities referenced by the
            // downloaded document.
            Config.XmlResolver = null;
            Config.Load(stream);
        }
    
        /// <summary>
        /// Load the one and only instance of the Project singleton
        /// </summary>
        internal static Project Instance
        {
            get
            {
                lock (SPadlock)
                {
                    // The first caller waits for the blocking download in the constructor; later
                    // callers get the stored instance.
                    if (SInstance == null)
                    {
                        SInstance = new Project();
                    }
                    return SInstance;
                }
            }
        }

        /// <summary>
        /// Checks the running executable's file name without extension: it must be non-empty and at
        /// least five characters long. Whatever that name is, the result is the DefaultProject
        /// constant, so abc.exe throws while any name of five or more characters yields
        /// DefaultManager2.1.1.
        /// </summary>
        internal static string CurrentProjectId
        {
            get
            {
                string projectName = string.Empty;

		        string module = Application.ExecutablePath;

                if (!string.IsNullOrEmpty(module))
                {
                    //get the filename without extension
                    projectName = Path.GetFileNameWithoutExtension(module);
                }
                
                if (string.IsNullOrEmpty(projectName))
                {
                    throw new InvalidOperationException("Can't determine main module name.");
                }

                if (projectName.Length < 5)
                {
                    throw new InvalidOperationException("Main module name is not valid.");
                }

                return DefaultProject;
            }
        }

        internal string CurrentProjectName
        {
            get
            {
                if (Config == null)
                {
                    return string.Empty;
                }

                // Reads the name attribute of the root project element; a missing config or a
                // missing root gives an empty string rather than null.
                XmlNode project = Config.SelectSingleNode("/project");
                if (project == null)
                {
                    return string.Empty;
                }
                return project.Attributes["name"].Value;
            }
        }

        internal static Uri GetLocalizationUri(string culture)
        {
            // For culture fr-FR this gives
            // DefaultManager/DefaultManager2.1.1/localization/fr-FR.resx.xml, requested with a
            // leading slash over HTTP on PortNumber.
            string pathName = ProjectsFolder + "/" + CurrentProjectId + "/" + LocalizationFolder + "/" + culture + ".resx.xml";

            UriBuilder uri = new UriBuilder(Uri.UriSchemeHttp, HostName, PortNumber, "/" + pathName);
            string uriString = Convert.ToString(uri.Uri, CultureInfo.InvariantCulture);

            // The string overload has XmlDocument load the file from the URI itself, so the file
            // is fetched once here and again by the caller.
            if (!VerifySignature(uriString))
            {
                MessageBox.Show(ErrorMessage);
                Application.Exit();
            }

            return uri.Uri;
        }

        /// <summary>
        /// A new credential object is built from the two constants on each read and attached to
        /// every WebClient here and in ResourceHelper.
        /// </summary>
        internal static NetworkCredential NetworkCredential
        {
            get
            {
                return new NetworkCredential(UserName, Password);
            }
        }

        private static Uri ConfigUri
        {
            get
            {
                // Resolves to /DefaultManager/DefaultManager2.1.1/config.xml on the host and port
                // constants above.
                string pathName = ProjectsFolder + "/" + CurrentProjectId + "/" + "config.xml";
                UriBuilder uri = new UriBuilder(Uri.UriSchemeHttp, HostName, PortNumber, "/" + pathName);

                return uri.Uri;
            }
        }

        /// <summary>
        /// Parses the downloaded bytes and hands the document to VerifyXml with the public key from
        /// settings. Any exception, whether from key import, malformed XML or the checks in
        /// VerifyXml, is caught and reported as false, so callers only ever see a yes or no.
        /// </summary>
        internal static bool VerifySignature(byte[] data)
        {
            try
            {
                RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider();
                rsaCryptoServiceProvider.FromXmlString(Properties.Settings.Default.RsaPublicKey);

                XmlDocument xmlDocument = new XmlDocument();
                // Whitespace is kept because the signed digest covers the text exactly as signed;
                // normalising it would make valid files fail.
                xmlDocument.PreserveWhitespace = true;
                xmlDocument.XmlResolver = null;
                using (MemoryStream stream = new MemoryStream(data))
                {
                    xmlDocument.Load(stream);
                }

                return VerifyXml(xmlDocument, rsaCryptoServiceProvider);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same check as the byte overload, except XmlDocument loads the document straight from the
        /// given URI, so the verified copy is a separate download from whatever the caller uses
        /// later.
        /// </summary>
        public static bool VerifySignature(string uri)
        {
            try
            {
                // Create a new RSACryptoServiceProvider class.
                RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider();

                //Import the RSA Key information.  This only needs
                //to include the public key information.
                rsaCryptoServiceProvider.FromXmlString(Properties.Settings.Default.RsaPublicKey);

                // Create a new XML document.
                XmlDocument xmlDocument = new XmlDocument();

                // Load an XML file into the XmlDocument object.
                xmlDocument.PreserveWhitespace = true;
                xmlDocument.Load(uri);

                // Verify the signature of the signed XML.
                return VerifyXml(xmlDocument, rsaCryptoServiceProvider);
            }
            catch 
            {
                return false;
            }
        }

        // Verify the signature of an XML file using the key given
        public static Boolean VerifyXml(XmlDocument Doc, RSA Key)
        {
            // Check arguments.
            if (Doc == null)
            {
                // Null arguments throw here, but both VerifySignature overloads catch every
                // exception and turn it into false.
                throw new ArgumentException("XML Document cannot be null");
            }
            if (Key == null)
            {
                throw new ArgumentException("Key cannot be null");
            }

            // Create a new SignedXML object.
            SignedXml signedXml = new SignedXml(Doc);

            // Find signature node
            XmlNodeList xmlNodeList = Doc.GetElementsByTagName("Signature");

            // Throw an exception if no signature was found.
            if (xmlNodeList.Count <= 0)
            {
                // Counts elements whose qualified name is Signature anywhere in the tree; none at
                // all throws.
                throw new CryptographicException("Verification failed: No Signature was found in the document.");
            }

            // This xml should have only one signature!
            if (xmlNodeList.Count >= 2)
            {
                // Exactly one signature is required. The else branch then accepts the file only if
                // SignedInfo holds a single reference with an empty URI, meaning the whole
                // enclosing document, and the RSA signature verifies; a valid signature whose
                // reference points at one element by id still returns false.
                throw new CryptographicException("Verification failed: More that one signature was found for the document.");
            }
            else
            {
                // Load the first <signature> node.  
                signedXml.LoadXml((XmlElement)xmlNodeList[0]);
                // Check that its one reference covers the whole document, then the signature, and return the result.
                return signedXml.SignedInfo.References.Count == 1
                       && ((Reference)signedXml.SignedInfo.References[0]).Uri == string.Empty
                       && signedXml.CheckSignature(Key);
            }
        }
        /// <summary>
        /// Get the background image for first page
        /// </summary>
        internal Image Page1BackgroundImage { get; private set;}

        /// <summary>
        /// Gets the Background image from the Url
        /// </summary>
        internal void GetPage1BgImage()
        {
            // Fetches the image named by the page1 personalization element; nothing is downloaded
            // when that element is missing or its backgroundImage attribute is empty.
            if (Config == null)
            {
                return;
            }

            XmlNode personalization = Config.SelectSingleNode("/project/personalization/page1");
            string bgImageUrl = null;
            if (personalization != null)
            {
                bgImageUrl = personalization.Attributes["backgroundImage"].Value;
            }

            Image bgImage = null;

            if (!string.IsNullOrEmpty(bgImageUrl))
            {
                WebClient client = new WebClient { Credentials = NetworkCredential };
                // A backgroundImage of images/bg.png becomes
                // DefaultManager/DefaultManager2.1.1/images/bg.png, on the same host and port as
                // the config.
                string pathName = ProjectsFolder + "/" + CurrentProjectId + "/" + bgImageUrl;
                UriBuilder uri = new UriBuilder(Uri.UriSchemeHttp, HostName, PortNumber, pathName);
                // Any download or image-decoding failure returns before the assignment below, so
                // the property keeps whatever it held before the call.
                try
                {
                    byte[] rawImage = client.DownloadData(uri.Uri);
                    MemoryStream stream = new MemoryStream(rawImage);
                    bgImage = Image.FromStream(stream);
                }
                catch (WebException)
                {
                    //possibly 404 means unusable if in URL, so swallow exception and do nothing.
                    return;
                }
                catch (Exception)
                {
                    return;
                }
                finally
                {
                    // The client is disposed on every path, including the early returns from the
                    // catch blocks.
                    client.Dispose();
                }
            }

            // Reached with null when no image is configured, which clears any earlier image.
            Page1BackgroundImage = bgImage;
        }
            

        /// <summary>
        /// Get the map for background image
        /// </summary>
        internal string Page1Map
        {
            get
            {
                // Null only when there is no config; a missing page1 element or map attribute
                // gives an empty string instead.
                if (Config == null)
                {
                    return null;
                }

                XmlNode personalization = Config.SelectSingleNode("/project/personalization/page1");
                string map = string.Empty;
                if(personalization != null)
                {
                    XmlAttribute mapAttribute = personalization.Attributes["map"];
                    if (mapAttribute != null)
                    {
                        map = mapAttribute.Value;
                    }
                }

                return map;
            }
        }

        /// <summary>
        /// Gets the Background image from the Url
        /// </summary>
        internal void GetPage2BgImage()
        {
            // Same steps as GetPage1BgImage, reading the page2 element and writing
            // Page2BackgroundImage; failures likewise leave that property unchanged.
            if (Config == null)
            {
                return;
            }

            XmlNode personalization = Config.SelectSingleNode("/project/personalization/page2");
            string bgImageUrl = null;
            if (personalization != null)
            {
                bgImageUrl = personalization.Attributes["backgroundImage"].Value;
            }

            Image bgImage = null;

            if (!string.IsNullOrEmpty(bgImageUrl))
            {
                WebClient client = new WebClient { Credentials = NetworkCredential };
                string pathName = ProjectsFolder + "/" + CurrentProjectId + "/" + bgImageUrl;
                UriBuilder uri = new UriBuilder(Uri.UriSchemeHttp, HostName, PortNumber, pathName);
                try
                {
                    byte[] rawImage = client.DownloadData(uri.Uri);
                    MemoryStream stream = new MemoryStream(rawImage);
                    bgImage = Image.FromStream(stream);
                }
                catch (WebException)
                {
                    //possibly 404 means unusable if in URL, so swallow exception and do nothing.
                    return;
                }
                catch (Exception)
                {
                    return;
                }
                finally
                {
                    client.Dispose();
                }
            }

            Page2BackgroundImage = bgImage;
        }

        /// <summary>
        /// Get the background image for second page
        /// </summary>
        internal Image Page2BackgroundImage { get; private set; }

        /// <summary>
        /// Returns a list of available markets as key/label pairs.
        /// </summary>
        internal List<KeyValuePair<string, string>> GetMarkets()
        {
            // Always returns a list; with no config or no localization element it is empty and the
            // default market is not added.
            List<KeyValuePair<string, string>> markets = new List<KeyValuePair<string, string>>();
            if (Config == null)
            {
                return markets;
            }

            XmlNode localization = Config.SelectSingleNode("/project/localization");
            if (localization == null)
            {
                return markets;
            }
            foreach (XmlNode market in localization.ChildNodes)
            {
                // Only direct children named market count, and entries missing either key or label
                // are skipped.
                if (market.Name == "market")
                {
                    XmlAttribute keyAttribute = market.Attributes["key"];
                    XmlAttribute labelAttribute = market.Attributes["label"];

                    if (keyAttribute != null && labelAttribute != null)
                    {
                        markets.Add(new KeyValuePair<string, string>(keyAttribute.Value, labelAttribute.Value));
                    }
                }
            }

            // add the default market if its not defined
            string defaultName = ResourceHelper.DefaultCultureInfo.Name;
            // Keys are compared ignoring case: a config listing only de-DE and fr-FR gets an en-GB
            // entry appended, labelled with that culture's native name, while one already listing
            // en-gb gets nothing extra.
            if (!markets.Exists(delegate(KeyValuePair<string, string> kvp)
                { return kvp.Key.Equals(defaultName, StringComparison.OrdinalIgnoreCase); }))
            {
                markets.Add(new KeyValuePair<string, string>(defaultName, ResourceHelper.DefaultCultureInfo.NativeName));
            }

            return markets;
        }
    }
}
#pragma warning restore 1591

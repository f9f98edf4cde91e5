/*
 * Keeps one active localization document, downloaded per culture through Project and checked with
 * the same signature test, and answers string lookups from it. The constructor picks the system
 * default culture when the project's market list contains it, otherwise en-GB, and loads that
 * culture. LoadResource can later switch the active document, serving repeated cultures from an
 * in-memory cache. Creating this instance also creates Project's instance, since the market list
 * comes from its config.
 */
#pragma warning disable 1591

namespace UniversalInstaller
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Xml;

    /// <summary>
    /// A singleton resource helper to load localized resource defined for each language
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1603:ReplaceMethodsWithPropertiesWhereAppropriate")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
    internal sealed class ResourceHelper    
    {
        private static readonly object SPadlock = new object();
        private static ResourceHelper SInstance;
        private XmlDocument xmlDocument;
        /// <summary>
        /// Static but set by the constructor, so it holds the chosen startup culture only after
        /// Instance has been read.
        /// </summary>
        internal static CultureInfo defaultCulture;
        private readonly CultureInfo currentCulture;
        /// <summary>
        /// Culture of the last successful LoadResource, whereas currentCulture stays at the startup
        /// culture.
        /// </summary>
        private string resourceCurrentCulture;
        /// <summary>
        /// Keyed by the exact culture string; the default ordinal comparer treats en-GB and en-gb
        /// as separate entries.
        /// </summary>
        private readonly Dictionary<string, XmlDocument> resourceCache;

        private ResourceHelper()
        {
            xmlDocument = new XmlDocument();

            // The system default LCID is turned into a CultureInfo and kept only if some market
            // key matches its name ignoring case.
            defaultCulture = CultureInfo.GetCultureInfo(Convert.ToInt32(SystemLocale.GetSystemDefaultLCID()));
            // must match a supported culture in the config file
            if (!GetLanguageDataSource().Exists(delegate(KeyValuePair<string, string> kvp)
            { return kvp.Key.Equals(defaultCulture.Name, StringComparison.OrdinalIgnoreCase); }))
            {

                defaultCulture = CultureInfo.GetCultureInfo("en-GB"); // default - English GB
            }

            // Load localization resources
            resourceCache = new Dictionary<string, XmlDocument>();
            currentCulture = defaultCulture;
            // The cache has to exist before this call, because LoadResource reads it first.
            LoadResource(defaultCulture.Name);
        }

        internal static ResourceHelper Instance
        {
            get
            {
                lock (SPadlock)
                {
                    if (SInstance == null)
                    {
                        SInstance = new ResourceHelper();
                    }
                    return SInstance;
                }
            }
        }

        internal CultureInfo CurrentCulture
        {
            get { return currentCulture; }
        }

        /// <summary>
        /// Returns true when the culture's document is active afterwards, from cache or download,
        /// and false on an empty name or any failure; a failed download or signature check returns
        /// before the active document is touched.
        /// </summary>
        internal bool LoadResource(string culture)
        {
            if (string.IsNullOrEmpty(culture))
            {
                return false;
            }

            if (resourceCache.ContainsKey(culture))
            {
                // found the key
                resourceCurrentCulture = culture;
                // A fresh copy is parsed from the cached markup, so changes to the active document
                // cannot alter the cached one.
                XmlDocument cachedXmlDocument = new XmlDocument();
                cachedXmlDocument.LoadXml(resourceCache[culture].OuterXml);
                xmlDocument = cachedXmlDocument;
                return true;
            }

            try
            {
                byte[] rawResourceFile;
                using (WebClient client = new WebClient { Credentials = Project.NetworkCredential })
                {
                    rawResourceFile = client.DownloadData(Project.GetLocalizationUri(culture));
                }
                if (!Project.VerifySignature(rawResourceFile))
                {
                    return false;
                }
                MemoryStream stream = new MemoryStream(rawResourceFile);

                XmlTextReader textReader = new XmlTextReader(stream);
                textReader.XmlResolver = null;
                xmlDocument.Load(textReader);
                resourceCurrentCulture = culture;

                // cache the current resource 
                stream.Position = 0;
                // The stream was rewound so the same verified bytes are parsed again into an
                // independent cache copy; Add cannot collide, because cached cultures returned
                // earlier.
                XmlDocument cacheDocument = new XmlDocument();
                XmlTextReader cacheReader = new XmlTextReader(stream);
                cacheReader.XmlResolver = null;
                cacheDocument.Load(cacheReader);
                resourceCache.Add(culture, cacheDocument);
            }
            catch (WebException)
            {
                //possibly 404-not-found on webexception means that the culture name is invalid, but it does not mean
                //the end of the road.
                return false;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each data element whose name attribute matches ignoring case, takes the text of its
        /// first value child. The scan does not stop at a match, so if both Title and title exist
        /// the later one wins; no match gives an empty string.
        /// </summary>
        internal string Get(string name)
        {
            string value = string.Empty;
            XmlNodeList nl = xmlDocument.GetElementsByTagName("data");
            foreach (XmlNode node in nl)
            {
                XmlAttribute nameAttribute = node.Attributes["name"];
                if (nameAttribute.Value.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (XmlNode cnode in node.ChildNodes)
                    {
                        if (cnode.Name == "value")
                        {
                            value = cnode.InnerText;
                            break;
                        }
                    }
                }
            }

            return value;
        }

        internal static List<KeyValuePair<string, string>> GetLanguageDataSource()
        {
            // Each call rebuilds the list from Project's config and sorts it by label, so Deutsch
            // comes before Français whatever their keys.
            List<KeyValuePair<string, string>> languageDataSource = Project.Instance.GetMarkets();

            // sort by the name 
            languageDataSource.Sort(new KeyValuePairValueComparer());

            return languageDataSource;
        }

        internal static CultureInfo DefaultCultureInfo
        {
            get 
            {
                // A new en-GB object on each read, independent of the startup culture held in
                // defaultCulture.
                return new CultureInfo("en-GB");
            }
        }
    }

    internal class KeyValuePairValueComparer : IComparer<KeyValuePair<string, string>>
    {
        public int Compare(KeyValuePair<string, string> x, KeyValuePair<string, string> y)
        {
            // Only labels are compared, so labels differing only in case compare equal and
            // List.Sort may order them either way.
            return String.Compare(x.Value, y.Value, StringComparison.CurrentCultureIgnoreCase);
        }
    }

    internal class SystemLocale
    {
        [DllImport("kernel32.dll")]
        public static extern uint GetSystemDefaultLCID();
    }

}
#pragma warning restore 1591

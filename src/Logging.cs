namespace UniversalInstaller
{
    using System;
    using System.Xml;

    /// <summary>
    /// Sends the status of every wish to the logging web service.
    /// </summary>
    internal static class Logging
    {
        /// <summary>
        /// Whether a wish applied when the form loaded.
        /// </summary>
        internal enum WishLogValue
        {
            Exists,
            DidNotExist
        }

        internal static void LogWishStatus(WishCollection wishes)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                XmlElement log = document.CreateElement("log");
                log.SetAttribute("project", Project.Instance.CurrentProjectName);
                document.AppendChild(log);
                foreach (Wish wish in wishes)
                {
                    XmlElement element = document.CreateElement("wish");
                    element.SetAttribute("name", wish.Name);
                    element.SetAttribute("status", wish.StatusValue.ToString());
                    log.AppendChild(element);
                }

                // Fire-and-forget, like Tracking: nobody waits for the answer.
                new com.garnevo.universal.Logging().LogAsync(document.OuterXml);
            }
            catch (Exception)
            {
                // Logging should never interrupt the Install path
            }
        }
    }
}

namespace UniversalInstaller
{
    using System.Net;
    using System.Windows.Forms;

    /// <summary>
    /// An optional's download in progress: its client, the slot's progress bar and button, and the file it saves.
    /// </summary>
    internal class Download
    {
        internal WebClient WebClient { get; set; }

        internal ProgressBar ProgressBar { get; set; }

        internal Button Button { get; set; }

        internal string FileName { get; set; }
    }
}

namespace UniversalInstaller
{
    using System;
    using System.Net;

    internal class Tracking
    {
        internal static void ComponentTracking(string path)
        {
            try
            {
                // Fire-and-forget: the method returns once the request is started and never waits
                // for the response.
                WebRequest trackingreq = WebRequest.Create(path);
                trackingreq.BeginGetResponse((ar) =>
                {
                    try
                    {
                        trackingreq.EndGetResponse(ar).Close();
                    }
                    catch (WebException)
                    {
                        // An error status or an unreachable server ends the request here, not the installer
                    }
                }, null);
            }
            catch (Exception)
            {
                // Tracking should never interrupt the Install path
            }
            return;
        }
    }
}

/*
 * Stand-in for UniversalInstaller's config server, tracking endpoint and logging web service.
 * The program reaches it as its HTTP proxy (http_proxy), so the host names in the code stay as
 * they are. It serves a site folder by path, signs config.xml and localization/*.resx.xml as it
 * serves them, answers the SOAP Log call, answers 404 for what it lacks, and prints every
 * request, tracking hit and logged XML.
 * Usage: mono Server.exe SITE-FOLDER PORT
 */
namespace UniversalInstaller.Stubs
{
    using System;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Security.Cryptography.Xml;
    using System.Text;
    using System.Xml;

    internal static class Server
    {
        // The stand-in's own key pair; stubs/UniversalInstaller.exe.config hands its public half to the program.
        private const string SigningKey = "<RSAKeyValue><Modulus>n5YtB6h25P7tH/NGIjRJ+Hh85a9Xf7Z1/GM+mpuTeIOlxtiB84E2wQtFe0Nt5ktnUGZzLBYo8d/Cm+hbKvTnCFyfeTX4QDQz4tKCaqsrWSODsdcR8Kh0aPX7AZU9daA06vedXkThqJt+OroBUj7PGLE3JCzEoFMGE8HPY6dqe1k=</Modulus><Exponent>AQAB</Exponent><P>ys4Sav9wmUfjGzwM2SBZahVVI7GFJSHUIal3waFpZAUQmt2Kc/qaC1opbFjCK/1L9xHmXA5Pp/EcrruZ5hlIyQ==</P><Q>yXIVNbNZsdSUmJxyiyShuoe8yt9DDMLTXctjRPwP+RelPOREQOfXN7dqamSYT9i//6QCF4aKg2ntB8XRPrB2EQ==</Q><DP>CeoxNFHwq028aKRy7FqMhIcudmRDYiFZQZwLYsgFYwJsYWXbUvg5d7ycsdNVCtmDUTzqyi1Y75j2EgTR7VHnIQ==</DP><DQ>um1c2ZzItn2Ao5etnb3h+oliG/Hw0F+BUv1GOnJ3qdPLNQYfcF3e3A5famT8XHDAhypWUUVO7P1bwmS9GCIgsQ==</DQ><InverseQ>aVyLeIwbwXCmWLoLoXM2dIEDtXQGGzVQVf9YWTh8kKNI9UoPmTPUkZDe2bZZQAnjtRZ2Z+U5/qbS67636+lbQQ==</InverseQ><D>iqXElYStVyKMDVgkNI9NPMwhZsPBtzlkpFPtDhHgO7HUkz+DF3XJhkouoXrhvlUAe3+mzESsagfHYgCrRFTlaqUm+xA++sP6Dpzjb393oW5WG9O6ctce6iv5PQJoyJfaLj1xWfb2+rSeIRgN8vG3wnE+2g54DSZlmSJdKW0EDQE=</D></RSAKeyValue>";

        private const string LogResponse = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
            + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
            + "<LogResponse xmlns=\"http://universal.garnevo.com/\" /></soap:Body></soap:Envelope>";

        private static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[1] + "/");
            listener.Start();
            Console.WriteLine("stand-in server: serving " + args[0] + " as the HTTP proxy on port " + args[1]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, args[0]);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                    context.Response.Abort();
                }
            }
        }

        private static void Answer(HttpListenerContext context, string site)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            Console.WriteLine(request.HttpMethod + " " + request.RawUrl);

            string path = request.Url.AbsolutePath;
            string file = Path.Combine(site, Uri.UnescapeDataString(path.TrimStart('/')));
            byte[] body = new byte[0];
            if (request.HttpMethod == "POST" && path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
            {
                XmlDocument envelope = new XmlDocument();
                envelope.Load(request.InputStream);
                Console.WriteLine("logged: " + envelope.GetElementsByTagName("xml")[0].InnerText);
                response.ContentType = "text/xml; charset=utf-8";
                body = Encoding.UTF8.GetBytes(LogResponse);
            }
            else if (path == "/tracking")
            {
                Console.WriteLine("tracking: " + request.QueryString["id"]);
            }
            else if (!File.Exists(file))
            {
                response.StatusCode = 404;
            }
            else if (path.EndsWith("/config.xml") || path.EndsWith(".resx.xml"))
            {
                body = Sign(file);
            }
            else
            {
                body = File.ReadAllBytes(file);
            }

            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        // Adds an enveloped XML signature over the whole document.
        private static byte[] Sign(string file)
        {
            XmlDocument document = new XmlDocument { PreserveWhitespace = true };
            document.Load(file);

            RSACryptoServiceProvider key = new RSACryptoServiceProvider();
            key.FromXmlString(SigningKey);
            SignedXml signedXml = new SignedXml(document) { SigningKey = key };
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.ComputeSignature();
            document.DocumentElement.AppendChild(document.ImportNode(signedXml.GetXml(), true));

            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream);
                return stream.ToArray();
            }
        }
    }
}

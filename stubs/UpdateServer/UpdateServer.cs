// Stand-in for the update web service of Norrarel, which can't be had: a small SOAP server on
// HttpListener that answers the CheckUpdates call of NorrarelService for real. It reads the five
// strings WebServicesHandler sends (version, serial, trial flag, IP, host name) and answers
// CanUpdate, with its message and download URLs, when it holds a newer version than the one sent.
// It listens on 127.0.0.1 only. As a program: UpdateServer.exe <port> <version> <download url>
// <page url> (see README); the tests start it in-process.
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace Norrarel.Stubs
{
    public class UpdateServer
    {
        private const string Ns = "http://tempuri.org/";
        private HttpListener listener = new HttpListener ();
        private string version;
        private string downloadUrl;
        private string pageUrl;

        public UpdateServer (int port, string version, string downloadUrl, string pageUrl)
        {
            this.version = version;
            this.downloadUrl = downloadUrl;
            this.pageUrl = pageUrl;
            listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
            listener.Start ();
            listener.BeginGetContext (Answer, null);
        }

        public static void Main (string [] args)
        {
            new UpdateServer (int.Parse (args [0]), args [1], args [2], args [3]);
            Console.WriteLine ("Server aggiornamenti su 127.0.0.1:{0}, versione {1} (Ctrl+C per fermare)", args [0], args [1]);
            Thread.Sleep (Timeout.Infinite);
        }

        public void Stop ()
        {
            listener.Close ();
        }

        private void Answer (IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext (ar);
                listener.BeginGetContext (Answer, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            try
            {
                XmlDocument request = new XmlDocument ();
                request.Load (context.Request.InputStream);
                MemoryStream data = new MemoryStream (Convert.FromBase64String (request.GetElementsByTagName ("data", Ns) [0].InnerText));
                BinaryFormatter f = new BinaryFormatter ();
                string [] sent = new string [5]; // version, serial, trial, IP, host name
                for (int i = 0; i < sent.Length; i++)
                    sent [i] = (string)f.Deserialize (data);
                Console.WriteLine ("Versione {0}, seriale {1}, trial {2}, IP {3}, host {4}", sent);

                bool newer = long.Parse (version) > long.Parse (sent [0]);
                string message = newer ? "Disponibile la versione " + version : "Nessun aggiornamento: la versione " + sent [0] + " è l'ultima";
                string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                    + "<CheckUpdatesResponse xmlns=\"" + Ns + "\"><CheckUpdatesResult><CanUpdate>" + (newer ? "true" : "false") + "</CanUpdate>"
                    + "<Message>" + SecurityElement.Escape (message) + "</Message>"
                    + "<DownloadUrl>" + (newer ? SecurityElement.Escape (downloadUrl) : "") + "</DownloadUrl>"
                    + "<PageUrl>" + (newer ? SecurityElement.Escape (pageUrl) : "") + "</PageUrl>"
                    + "</CheckUpdatesResult></CheckUpdatesResponse></soap:Body></soap:Envelope>";
                byte [] bytes = Encoding.UTF8.GetBytes (body);
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write (bytes, 0, bytes.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine (e.Message);
                context.Response.StatusCode = 500;
            }
            context.Response.Close ();
        }
    }
}

using System.ComponentModel;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Norrarel.NorrarelWebService
{
    /// <summary>
    /// Client proxy of the update web service, as a web reference generates it. Its address is the
    /// "NorrarelService" setting of the program's config file.
    /// </summary>
    [WebServiceBinding (Name = "NorrarelServiceSoap", Namespace = "http://tempuri.org/")]
    public class NorrarelService : SoapHttpClientProtocol
    {
        // Read before any proxy is built: on Mono the SoapHttpClientProtocol constructor switches
        // the configuration system to System.Web's, which may no longer see appSettings.
        private static readonly string ConfiguredUrl = ConfigurationManager.AppSettings ["NorrarelService"];

        public NorrarelService ()
        {
            this.Url = ConfiguredUrl;
        }

        [SoapDocumentMethod ("http://tempuri.org/CheckUpdates", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UpdateInfo CheckUpdates ([XmlElement (DataType = "base64Binary")] byte [] data)
        {
            return (UpdateInfo)this.Invoke ("CheckUpdates", new object [] { data }) [0];
        }
    }

    [XmlType (Namespace = "http://tempuri.org/")]
    public class UpdateInfo
    {
        public bool CanUpdate;
        public string Message;
        public string DownloadUrl;
        public string PageUrl;
    }

    public class CheckUpdatesCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal CheckUpdatesCompletedEventArgs (System.Exception error, bool cancelled, object userState) : base (error, cancelled, userState)
        {
        }
    }
}

/*
 * Wraps the Norrarel web service proxy together with a snapshot of user and machine details taken
 * at construction. CheckUpdates packs that snapshot into one byte array with BinaryFormatter,
 * sends it to the service, and turns any failure into a null result. Dispose releases the proxy.
 * The static helpers convert one object to bytes and back with the same formatter.
 */
namespace Norrarel.WebService
{
    using System;
    using System.IO;
    using System.Management;
    using System.Web.Services;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.ServiceProcess;
    using System.Web.Services.Protocols;
    using System.Net;

    using Norrarel.NorrarelWebService;

    public class WebServicesHandler : IDisposable
    {
        #region "Variables"

        // Web Services WebClient
        private Norrarel.NorrarelWebService.NorrarelService _NorrarelService;

        //Snap shot of the user info
        private bool _IsTrial;

        //Snap shot of the user info
        private string _Version = String.Empty;
        private string _Serial = String.Empty;
        private string _MachineIP = String.Empty;
        private string _MachineName = String.Empty;

        #endregion

        #region "Functions"

        public WebServicesHandler(string Version, string Serial, bool IsTrial, string MachineIP, string MachineName)
        {
            _NorrarelService = new Norrarel.NorrarelWebService.NorrarelService();
            _NorrarelService.UnsafeAuthenticatedConnectionSharing = true;

            _Version = Version ;
            _Serial = Serial;
            _IsTrial = IsTrial;
            _MachineIP = MachineIP;
            _MachineName = MachineName;
        }

        public void Dispose()
        {
            if (_NorrarelService != null)
                _NorrarelService.Dispose();
        }
        
        public Norrarel.NorrarelWebService.UpdateInfo CheckUpdates()
        {
            // The five values are serialized back to back in this fixed order, so the receiving
            // side must read them in the same order. The trial flag goes as the text True or
            // False.
            MemoryStream mem = new MemoryStream();
            IFormatter f = new BinaryFormatter();

            f.Serialize(mem, _Version);
            f.Serialize(mem, _Serial);
            f.Serialize(mem, _IsTrial.ToString());
            f.Serialize(mem, _MachineIP);
            f.Serialize(mem, _MachineName);

            // Copies the whole stream from position 0 into an array of exactly its length. The int
            // cast limits this to streams under 2 GB.
            byte[] bytes = new byte[mem.Length];

            mem.Position = 0;
            mem.Read(bytes, 0, (int)mem.Length);
            mem.Dispose();

            UpdateInfo info= null;
            try
            {
                info = this._NorrarelService.CheckUpdates(bytes);
            }
            catch
            {
                // Any exception from the call yields null, so callers must treat null as having no
                // update information.
                return null;
            }

            return info;


        }

        private static byte[] ConvertToBytes(object obj)
        {
            MemoryStream mem = new MemoryStream();
            IFormatter f = new BinaryFormatter();

            f.Serialize(mem, obj);

            byte[] bytes = new byte[mem.Length];

            mem.Position = 0;
            mem.Read(bytes, 0, (int)mem.Length);
            mem.Dispose();

            return bytes;
        }

        /// <summary>
        /// Inverse of ConvertToBytes: the bytes are written into a stream, the stream is rewound to
        /// the start, and the first serialized object is read back.
        /// </summary>
        private static object ConvertToObject(byte[] bytes)
        {
            MemoryStream mem = new MemoryStream();
            IFormatter f = new BinaryFormatter();

            mem.Write(bytes, 0, bytes.Length);
            mem.Position = 0;

            object obj = f.Deserialize(mem);

            mem.Dispose();

            return obj;
        }


        #endregion

    }

}

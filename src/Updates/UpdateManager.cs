/*
 * Wraps one WebServicesHandler, built in the constructor from the version, serial, trial flag,
 * machine IP and machine name, and passes update checks on to it. Check hands back the handler's
 * UpdateInfo unchanged, and Dispose releases the handler, so calls to Check belong before Dispose.
 */
using System;
using System.Net.NetworkInformation;
using Norrarel.WebService;
using System.Windows.Forms;
using System.Security.Cryptography;
using Norrarel.NorrarelWebService;

namespace Norrarel.Updates
{
    /// <summary>
    /// Gestisce l'update automatico
    /// </summary>
    public class UpdateManager:IDisposable
    {
        private WebServicesHandler _WebServiceHandler;

        public UpdateManager(string Version,
            string Serial,
            bool IsTrial,
            string MachineIP,
            string MachineName)
        {
            _WebServiceHandler = new WebServicesHandler(Version,Serial,
                IsTrial,MachineIP,MachineName);
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (_WebServiceHandler != null)
            {
                _WebServiceHandler.Dispose();
            }
        }

        #endregion

        #region Update

        public UpdateInfo Check()
        {
            // The result is not inspected here; whatever CheckUpdates returns, including null,
            // goes straight to the caller.
            UpdateInfo updateFileList=_WebServiceHandler.CheckUpdates();
            return updateFileList;
        }

        #endregion

    }
}

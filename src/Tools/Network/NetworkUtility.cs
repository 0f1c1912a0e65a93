/*
 * Reads the local machine's host name and its first resolved IP address through DNS. Either method
 * returns the text "error" when the lookup throws.
 */
using System.Net;
using System.Timers;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Norrarel.Tools.Network
{
    public class NetworkUtility
    {
        //Funzione che legge l indirizzo ip univoco della macchina.
        public static string GetMachineIP()
        { 
            try
            {
                string personalip = string.Empty;
                IPHostEntry hostinfo = Dns.GetHostByName(personalip);
                // The address list is used in the order the resolver returns it.
                IPAddress[] ipaddres = hostinfo.AddressList;

                // An empty list leaves personalip unchanged, and that value is returned.
                if (ipaddres.Length >= 1)
                    personalip = ipaddres[0].ToString();

                return personalip;
            }
            catch
            {
                // Any exception is turned into this sentinel text, so callers must compare the
                // result against "error" rather than catch an exception.
                return "error";
            }
        }

        //Funzione che legge il nome della macchina.
        public static string GetMachineHostName()
        {
            try
            {
                return Dns.GetHostName();
            }
            catch
            {
                return "error";
            }
        }
    }
}

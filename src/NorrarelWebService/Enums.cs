using System.Web.Services.Protocols;

namespace Norrarel.NorrarelWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void CheckUpdatesCompletedEventHandler(object sender, CheckUpdatesCompletedEventArgs e);
}

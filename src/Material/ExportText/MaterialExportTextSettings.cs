/*
 * Holds a separator, a tab by default, and a path that is empty by default.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Windows.Forms;

namespace Norrarel.Material.ExportText
{
    public class MaterialExportTextSettings
    {
        public string Separator = "\t";
        public string Path = "";
    }
}

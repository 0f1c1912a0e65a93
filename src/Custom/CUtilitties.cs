using System.IO;

namespace Norrarel.Custom
{
    /// <summary>
    /// File name helpers for status messages and list labels.
    /// </summary>
    public class CUtilitties
    {
        public static string getfilename(string path)
        {
            return Path.GetFileName(path);
        }

        public static string getfilenamenoext(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }
    }
}

/*
 * Moves a byte array through the Windows clipboard under one custom format name; Paste reads back
 * only what Copy stored under that same name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;


namespace Norrarel
{
    public class ClipboardManager
    {
        public ClipboardManager()
        {
        }

        public void Copy(ref byte[] bytes)
        {
            Clipboard.Clear();

            DataObject dtpckt = new DataObject();
            dtpckt.SetData("NORRAREL Shape List", false, bytes);

            Clipboard.SetDataObject(dtpckt, true, 0, 0);
        }

        public byte[] Paste()
        {
            IDataObject data = Clipboard.GetDataObject();

            object obj = data?.GetData("NORRAREL Shape List");

            // Yields null when no data in that format is present or when the stored object is not
            // a byte array.
            return obj as byte[];
        }
    }
}

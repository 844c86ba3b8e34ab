// Stand-in for the outside IPAddressControlLib.IPAddressControl, which no package registry
// serves: a plain text box holding a dotted address, with only the members this program uses.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab { get; set; }

        public bool AutoHeight { get; set; }

        /// <summary>
        /// The four fields of the typed address; a field that is empty or not a number from 0 to
        /// 255 counts as 0, as an empty field of the real control does.
        /// </summary>
        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[4];
            string[] fields = Text.Split('.');
            for (int i = 0; i < bytes.Length && i < fields.Length; i++)
            {
                byte.TryParse(fields[i].Trim(), out bytes[i]);
            }
            return bytes;
        }
    }
}

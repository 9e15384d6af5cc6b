// STAND-IN: not the third-party IPAddressControlLib (it is not served by NuGet).
// A plain TextBox that holds the dotted address in Text, with only the members
// that the form's designer sets and TextBox lacks.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab { get; set; }

        public bool AutoHeight { get; set; }
    }
}

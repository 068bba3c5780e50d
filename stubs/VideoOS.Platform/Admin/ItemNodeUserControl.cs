// Stand-in for the host SDK's base of an item's detail page.
using System.Windows.Forms;

namespace VideoOS.Platform.Admin
{
    public class ItemNodeUserControl : UserControl
    {
    }
}

// Stand-in for the host SDK's admin item manager: the host asks it for the detail page of an item,
// fills that page from the item, and clears it when the page is left.
using System.Windows.Forms;

namespace VideoOS.Platform.Admin
{
    public abstract class ItemManager
    {
        public abstract UserControl GenerateDetailUserControl();

        public abstract void FillUserControl(Item item);

        public abstract void ClearUserControl();
    }
}

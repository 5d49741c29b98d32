/*
 * A Windows Forms panel with no members beyond an empty constructor.
 */
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    internal class ClientCtrl : Panel
    {
        public ClientCtrl()
        {
        }
    }
}

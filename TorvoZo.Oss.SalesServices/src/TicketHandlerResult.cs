/*
 * Carries a ticket handler's dialog result, which is DialogResult.None when the parameterless
 * constructor is used and nothing sets it.
 */
using System.Windows.Forms;

namespace TorvoZo.Oss.SalesServices {
    public class TicketHandlerResult {
        private DialogResult _dialogResult = DialogResult.None;

        public TicketHandlerResult(){
        }

        public TicketHandlerResult(DialogResult dlgResult){
            _dialogResult = dlgResult;
        }

        public DialogResult DialogResult {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }
    }
}

using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
    public class Dlg2 : Form
    {
        public void Init(bool isGlobal, INodeOperations parent, EventType type, ExeEvents ee = null) { }
    }
}

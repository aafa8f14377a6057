using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
    public class Dlg13 : Form
    {
        public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null) { }
    }
}

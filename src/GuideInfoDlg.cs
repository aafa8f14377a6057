using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class GuideInfoDlg : Form
    {
        public void Init(ExecuteObjectDlgs.EventsDlgs.Dlg12 parent) { }
    }
}

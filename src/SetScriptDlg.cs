using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class SetScriptDlg : Form
    {
        public Layout m_CurrentLayout;
        public void Init(EctypeEditor parent, Layout layout) { }
        public void RefreshListView() { }
        public void RefreshInfo() { }
    }
}

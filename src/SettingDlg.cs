using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class SettingDlg : Form
    {
        public void Init(EctypeEditor parent) { }
    }
}

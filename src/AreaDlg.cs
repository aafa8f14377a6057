using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class AreaDlg : Form
    {
        public void Init(LayoutEnterDlg parent) { }
    }
}

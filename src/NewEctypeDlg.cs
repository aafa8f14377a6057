using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class NewEctypeDlg : Form
    {
        public void Init(EctypeEditor parent) { }
    }
}

using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class SetLayoutParamsDlg : Form
    {
        public enum EditType { ENTER, EXIT }
        public void Init(EctypeEditor parent, Layout layout) { }
    }
}

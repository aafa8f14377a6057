using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class MapOffset : Form
    {
        public void Init(EctypeEditor parent) { }
    }
}

using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
    public class Dlg14 : Form
    {
        public void Init(INodeOperations parent, List<MissionCollectMineral> missions) { }
    }
}

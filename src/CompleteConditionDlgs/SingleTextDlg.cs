using System;
using System.Windows.Forms;

namespace MMOEctypeEditor.CompleteConditionDlgs
{
    public partial class SingleTextDlg : System.Windows.Forms.Form
    {
        public SingleTextDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// åå§åè°ç¨çª"å£CompleteConditionDlg"ï¼ä»¥åè°ç¨å¯¹è¯æ¡Typeç±»å
        /// </summary>
        /// <param name="parent">è°ç¨å¯¹è¯æ¡</param>
        public void Init(CompleteConditionDlg parent, Config.CompleteConditionType type)
        {
            this.parent = parent;
            this.type = type;
            dlgType = 1;
            // Only SURVIVETIME and SPECIALSWITCH relabel the field; any other type keeps the
            // designer text "label1".
            switch (type)
            {
                case Config.CompleteConditionType.SURVIVETIME:
                    this.label_Name.Text = "时  间:";
                    break;
                case Config.CompleteConditionType.SPECIALSWITCH:
                    this.label_Name.Text = "控制器ID";
                    break;
            }
        }
        /// <summary>
        /// åå§åè°ç¨çª"å£Dlg12"ï¼ä»¥åè°ç¨å¯¹è¯æ¡Typeç±»å
        /// </summary>
        /// <param name="parent">è°ç¨å¯¹è¯æ¡</param>
        public void Init(ExecuteObjectDlgs.EventsDlgs.DlgGuideConditions parent, Config.CompleteConditionType type)
        {
            this.parent = parent;
            this.type = type;
            dlgType = 2;
            switch (type)
            {
                case Config.CompleteConditionType.SURVIVETIME:
                    this.label_Name.Text = "时  间:";
                    break;
                case Config.CompleteConditionType.SPECIALSWITCH:
                    this.label_Name.Text = "控制器ID";
                    break;
            }
        }   
        #region
        /// <summary>
        /// åå»»ç¡®å®æé®ï¼æäº¤è¡¥åãæ¡ä»¶çæ°æ®ï¼å³é­è¡¥åãæ¡ä»¶çç¼è¾å¯¹è¯æ¡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button_Commit_Click(object sender, EventArgs e)
        {
            // Time and switch ID are both read as a single Int32, e.g. "30" becomes { 30 }; empty
            // or non-numeric text is refused, so nothing is added and the dialog stays open.
            if (!int.TryParse(this.text_Value.Text, out int value))
            {
                MessageBox.Show("请输入数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            object[] list = new object[] { value };
            Config.CompleteConditions cc = Config.CompleteConditions.Create(type, list);
            // dlgType is set by whichever Init overload ran; anything but 1, including 0 when Init
            // was skipped, routes to DlgGuideConditions.
            if (dlgType == 1)
            {
                (this.parent as CompleteConditionDlg).AddConditionNode(cc);
            }
            else
            {
                (this.parent as ExecuteObjectDlgs.EventsDlgs.DlgGuideConditions).AddItem(cc);
            }
            this.Close();
        }
        /// <summary>
        /// åå»»åæ¶æé®ï¼å³é­è¡¥åãæ¡ä»¶çç¼è¾å¯¹è¯æ¡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;

namespace MMOEctypeEditor.CompleteConditionDlgs
{
    public partial class DamageConditionDlg : System.Windows.Forms.Form
    {
        public DamageConditionDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// åå§åè°ç¨çª"å£CompleteConditionDlg"ï¼ä»¥åè°ç¨å¯¹è¯æ¡Typeç±»å
        /// </summary>
        /// <param name="parent">è°ç¨å¯¹è¯æ¡</param>
        public void Init(CompleteConditionDlg parent)
        {
            this.parent = parent;
            dlgType = 1;
        }

        /// <summary>
        /// åå§åè°ç¨çª"å£Dlg12"ï¼ä»¥åè°ç¨å¯¹è¯æ¡Typeç±»å
        /// </summary>
        /// <param name="parent">è°ç¨å¯¹è¯æ¡</param>
        public void Init(ExecuteObjectDlgs.EventsDlgs.DlgGuideConditions parent)
        {
            this.parent = parent;
            dlgType = 2;
        }    
        #region
        /// <summary>
        /// åå»»ç¡®å®æé®ï¼æäº¤è¡¥åãæ¡ä»¶çæ°æ®ï¼å³é­è¡¥åãæ¡ä»¶çç¼è¾å¯¹è¯æ¡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button_Commit_Click(object sender,EventArgs e)
        {
            // Empty or non-numeric text is refused before anything reaches the parent, and the
            // dialog stays open.
            if (!int.TryParse(this.text_CharacterID.Text, out int characterID) || !double.TryParse(this.text_Value.Text, out double value))
            {
                MessageBox.Show("请输入数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only the three listed labels map to their own sign; any other text, including the
            // fourth item or an empty box, becomes "!=".
            string optype = this.comboBox1.Text == "大于" ? ">" : this.comboBox1.Text == "等于" ? "=" : this.comboBox1.Text == "小于" ? "<" : "!=";
            object[] parameters = new object[] { characterID, optype, value };
            Config.CompleteConditions cc = Config.CompleteConditions.Create(Config.CompleteConditionType.DAMAGEVALUE, parameters);
            // Init must run first: dlgType stays 0 otherwise and falls to the DlgGuideConditions branch.
            if (dlgType == 1)
            {
                (this.parent as CompleteConditionDlg).AddConditionNode(cc);
            }
            else
            {
                (this.parent as ExecuteObjectDlgs.EventsDlgs.DlgGuideConditions).AddItem(cc);
            }
            // Reached only after the parent has taken the condition.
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

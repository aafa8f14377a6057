/*
 * Collects an ID and a quantity for one completion condition and hands the built condition to
 * whichever window opened the dialog. One of the two Init overloads must run after construction to
 * set the parent, the condition type and dlgType. Commit then reads both text boxes, builds the
 * condition through CompleteConditions.Create, passes it to the parent and closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace MMOEctypeEditor.CompleteConditionDlgs
{
    public partial class IDValueConditionDlg : System.Windows.Forms.Form
    {
        public IDValueConditionDlg()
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
            // Only VARIATOR relabels the ID field; any other type leaves the designer text
            // "label1" on it.
            switch (type)
            {
                case Config.CompleteConditionType.VARIATOR:
                    this.label_ID.Text = "变量ID:";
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
            // Same as the other overload except that dlgType is 2, which makes commit call AddItem
            // instead of AddConditionNode.
            dlgType = 2;
            switch (type)
            {
                case Config.CompleteConditionType.VARIATOR:
                    this.label_ID.Text = "变量ID:";
                    break;
            }
        }   
        #region


        /// <summary>
        /// Â·ç¡®å®æé®ï¼æäº¤è¡¥åãæ¡ä»¶çæ°æ®ï¼å³é­è¡¥åãæ¡ä»¶çç¼è¾å¯¹è¯æ¡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button_Commit_Click(object sender, EventArgs e)
        {
            Config.CompleteConditions cc = null;
            switch (this.type)
            {
                case Config.CompleteConditionType.VARIATOR:
                    {
                        // VARIATOR keeps both fields as raw, unchecked strings, so input "5" and
                        // "12" reaches Create as { "5", "12" }.
                        object[] list = new object[] { this.text_ID.Text, this.text_Value.Text };
                        cc = Config.CompleteConditions.Create(type, list);
                        // dlgType 1 comes from the CompleteConditionDlg overload, 2 from the DlgGuideConditions
                        // one; any other value, including 0 before Init, takes the DlgGuideConditions path.
                        if (dlgType == 1)
                        {
                            (this.parent as CompleteConditionDlg).AddConditionNode(cc);
                        }
                        else
                        {
                            (this.parent as ExecuteObjectDlgs.EventsDlgs.DlgGuideConditions).AddItem(cc);
                        }
                    }
                    break;
                default:
                    {
                        // Every other type parses both fields with Convert.ToInt32, giving { 5, 12
                        // } for the same input; empty or non-numeric text throws FormatException
                        // here, before Create runs or the parent is touched.
                        object[] list = new object[] { Convert.ToInt32(this.text_ID.Text), Convert.ToInt32(this.text_Value.Text) };
                        cc = Config.CompleteConditions.Create(type, list);
                        if (dlgType == 1)
                        {
                            (this.parent as CompleteConditionDlg).AddConditionNode(cc);
                        }
                        else
                        {
                            (this.parent as ExecuteObjectDlgs.EventsDlgs.DlgGuideConditions).AddItem(cc);
                        }
                    }
                    break;
            }
            // Reached only when nothing above threw, so the dialog closes after the condition has
            // been handed to the parent.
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

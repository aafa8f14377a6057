/*
 * Lets the user build or edit a list of guide completion conditions for an event node. Init binds
 * the form to the caller's list, or to a new list when none is given. RefreshList mirrors that
 * list into the list box, and m_Mapping records which condition sits at each row. Adding opens a
 * sub-dialog chosen by the condition type, and each sub-dialog is given this form through Init.
 * When the form was opened without a list, closing it wraps the new list in an ALTERGUIDE event
 * and hands it to the parent node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
    public partial class DlgGuideConditions : Form
    {
        public INodeOperations parent;

        public List<CompleteConditions> m_CompleteConditions;

        /// <summary>
        /// Maps each list box row index to its condition; it only holds between rebuilds, because
        /// RemoveItem renumbers the rows through RefreshList.
        /// </summary>
        public Dictionary<int, CompleteConditions> m_Mapping = new Dictionary<int, CompleteConditions>();

        private bool isCreate = false; // 是否创建事件

        private bool isGlobal = false;
        
        public DlgGuideConditions()
        {
            InitializeComponent();
        }

        public void Init(bool isGlobal, INodeOperations parent, List<CompleteConditions> conditionsList = null)
        {
            this.isGlobal = isGlobal;
            this.parent = parent;
            // An existing list is kept by reference, so adds and removes here change the caller's
            // list directly, and no event is created on close.
            m_CompleteConditions = conditionsList;
            if (conditionsList == null)
            {
                m_CompleteConditions = new List<CompleteConditions>();
                isCreate = true;
            }

            RefreshList();
        }

        public void RefreshList()
        {
            m_Mapping.Clear();
            listBox.Items.Clear();
            foreach (CompleteConditions _CompleteCondition in m_CompleteConditions)
            {
                int index = listBox.Items.Add(_CompleteCondition.Info());
                // Rows are added in list order, so row 0 maps to the first condition, row 1 to the
                // second, and so on.
                m_Mapping.Add(index, _CompleteCondition);
            }
        }

        public void AddItem(CompleteConditions cc)
        {
            int index = listBox.Items.Add(cc.Info());
            m_Mapping.Add(index, cc);
            m_CompleteConditions.Add(cc);
        }

        public void RemoveItem(int index)
        {
            // The condition is read from m_Mapping before the row is removed, because removing a
            // row shifts the indices of the rows after it.
            var cc = m_Mapping[index];
            listBox.Items.Remove(listBox.Items[index]);
            m_CompleteConditions.Remove(cc);
            RefreshList();
        }

        #region 事件

        public void button3_Click(object sender, EventArgs e)
        {
            if (isCreate)
            {
                // The condition list is passed as the event's only parameter.
                object[] _Parameters = {m_CompleteConditions};
                // 传值
                ExeEvents _ExeEvent = ExeEvents.Create(EventType.ALTERGUIDE, isGlobal, _Parameters);
                parent.AddEventNode(_ExeEvent);
            }
            Close();
        }

        public void button1_Click(object sender, EventArgs e)
        {
            Form dlg;
            // The selected position is cast straight to the enum, so the order of the combo box
            // items has to follow the enum's numbering.
            var type = (CompleteConditionType)combo_ConditionType.SelectedIndex;
            if (type == CompleteConditionType.DAMAGEVALUE)
            {
                var damageDlg = new CompleteConditionDlgs.DamageConditionDlg();
                damageDlg.Init(this);
                dlg = damageDlg;
            }
            else if (type == CompleteConditionType.SURVIVETIME || 
                type == CompleteConditionType.SPECIALSWITCH)
            {
                var singleTextDlg = new CompleteConditionDlgs.SingleTextDlg();
                singleTextDlg.Init(this, type);
                dlg = singleTextDlg;
            }
            else if(type == CompleteConditionType.VARIATOR)
            {
                var idValueDlg = new CompleteConditionDlgs.IDValueConditionDlg();
                idValueDlg.Init(this, type);
                dlg = idValueDlg;
            }
            else if (type == CompleteConditionType.GUIDETEXT)
            {
                var guideInfoDlg = new GuideInfoDlg();
                guideInfoDlg.Init(this);
                dlg = guideInfoDlg;
            }
            else
            {
                // With nothing selected no dialog opens and nothing is added.
                return;
            }
            // ShowDialog blocks until the sub-dialog closes; it is disposed right after, because a
            // form shown modally is not disposed when it closes.
            dlg.ShowDialog();
            dlg.Dispose();
        }

        public void button2_Click(object sender, EventArgs e)
        {
            var index = listBox.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            RemoveItem(index);
            RefreshList();
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
using MMOEctypeEditor.ExecuteObjectDlgs;

namespace MMOEctypeEditor
{
    public class SetScriptDlg : Form
    {
        public EctypeEditor parent = null;
        public Layout m_CurrentLayout = null;
        public ExecuteObjectGroup m_CurrentGroup = null;
        public ExecuteObject m_CurrentExecuteObject = null;
        /// <summary>
        /// Keyed by TreeNode reference. RefreshTreeView builds new nodes each time, so both maps
        /// are rebuilt with them.
        /// </summary>
        public Dictionary<TreeNode, ExecuteObjectGroup> m_GroupMapping = new Dictionary<TreeNode, ExecuteObjectGroup>();
        public Dictionary<TreeNode, ExecuteObject> m_ObjectMapping = new Dictionary<TreeNode, ExecuteObject>();

        public SetScriptDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The groups are the layout's own list, so every change here edits the layout directly.
        /// </summary>
        public void Init(EctypeEditor parent, Layout layout)
        {
            this.parent = parent;
            this.m_CurrentLayout = layout;
            RefreshTreeView();
            RefreshInfo();
        }

        /// <summary>
        /// One root per group and one child per execute object. The current group or execute
        /// object is selected again after the rebuild, so RefreshInfo still finds it.
        /// </summary>
        public void RefreshTreeView()
        {
            // Saved first because changing the tree's selection below raises AfterSelect, which
            // rewrites both fields; they are restored at the end.
            ExecuteObjectGroup group = m_CurrentGroup;
            ExecuteObject eo = m_CurrentExecuteObject;
            TreeNode selected = null;
            // Nodes are rebuilt rather than updated, so every old TreeNode key is dropped with
            // them.
            treeView_Groups.Nodes.Clear();
            m_GroupMapping.Clear();
            m_ObjectMapping.Clear();

            int index = 0;
            foreach (ExecuteObjectGroup g in m_CurrentLayout.m_ExecuteObjectGroups)
            {
                index++;
                // Numbered by position from 1, so removing a group renumbers the groups after it.
                TreeNode groupNode = treeView_Groups.Nodes.Add("执行组" + index + (g.BConditionType ? " (并行)" : ""));
                m_GroupMapping.Add(groupNode, g);
                // Matched by reference; when nothing matches, selected stays null and the tree
                // ends with no selection.
                if (g == group)
                {
                    selected = groupNode;
                }
                foreach (ExecuteObject o in g.ExecuteObjects)
                {
                    // Message() holds a newline, which a tree row cannot show.
                    TreeNode node = groupNode.Nodes.Add(o.Message().Replace("\n", " "));
                    m_ObjectMapping.Add(node, o);
                    // Found after its group, so a matching execute object takes the selection over
                    // from its group.
                    if (o == eo)
                    {
                        selected = node;
                    }
                }
            }
            treeView_Groups.ExpandAll();
            treeView_Groups.SelectedNode = selected;
            // Restored in case AfterSelect changed them while the tree was being rebuilt.
            m_CurrentGroup = group;
            m_CurrentExecuteObject = eo;
        }

        public void RefreshInfo()
        {
            // A multiline TextBox breaks lines only on \r\n, not on a bare \n.
            text_Info.Text = m_CurrentExecuteObject == null ? "" : m_CurrentExecuteObject.Info().Replace("\n", "\r\n");
        }

        /// <summary>
        /// A group row selects the group alone; an execute object row selects it and its group.
        /// </summary>
        public void treeView_Groups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
                return;
            // Object rows are checked first. A node in neither map keeps the current selection but
            // still refreshes the info.
            if (m_ObjectMapping.ContainsKey(e.Node))
            {
                m_CurrentExecuteObject = m_ObjectMapping[e.Node];
                // An object node's Parent is always the group node made for it above, so this
                // lookup cannot miss.
                m_CurrentGroup = m_GroupMapping[e.Node.Parent];
            }
            else if (m_GroupMapping.ContainsKey(e.Node))
            {
                m_CurrentExecuteObject = null;
                m_CurrentGroup = m_GroupMapping[e.Node];
            }
            RefreshInfo();
        }

        public void button_AddGroup_Click(object sender, EventArgs e)
        {
            ExecuteObjectGroup group = new ExecuteObjectGroup();
            // The check box is read only when a group is added; it never changes existing groups.
            group.BConditionType = check_ConditionType.Checked;
            m_CurrentLayout.AddExecuteObjectGroup(group);
            m_CurrentGroup = group;
            m_CurrentExecuteObject = null;
            RefreshTreeView();
            RefreshInfo();
        }

        public void button_RemoveGroup_Click(object sender, EventArgs e)
        {
            if (m_CurrentGroup == null)
                return;
            m_CurrentLayout.RemoveExecuteObjectGroup(m_CurrentGroup);
            m_CurrentGroup = null;
            m_CurrentExecuteObject = null;
            RefreshTreeView();
            RefreshInfo();
        }

        public void button_AddObject_Click(object sender, EventArgs e)
        {
            // An execute object needs a group; with none selected the click does nothing.
            if (m_CurrentGroup == null)
                return;
            ExecuteObject eo = new ExecuteObject();
            m_CurrentGroup.AddExecuteObject(eo);
            m_CurrentExecuteObject = eo;
            RefreshTreeView();
            RefreshInfo();
        }

        public void button_RemoveObject_Click(object sender, EventArgs e)
        {
            if (m_CurrentExecuteObject == null)
                return;
            // m_CurrentGroup is always set whenever m_CurrentExecuteObject is, by AfterSelect, the
            // add buttons and RefreshTreeView.
            m_CurrentGroup.RemoveExecuteObject(m_CurrentExecuteObject);
            m_CurrentExecuteObject = null;
            RefreshTreeView();
            RefreshInfo();
        }

        /// <summary>
        /// EditExecuteObjectDlg refreshes this dialog from its 完成 button; closing it with the
        /// window's X skips that, hence the refresh here as well.
        /// </summary>
        public void button_EditObject_Click(object sender, EventArgs e)
        {
            if (m_CurrentExecuteObject == null)
                return;
            EditExecuteObjectDlg dlg = new EditExecuteObjectDlg();
            dlg.Init(this, m_CurrentExecuteObject);
            dlg.ShowDialog();
            RefreshTreeView();
            RefreshInfo();
        }

        public void button_Finish_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 资源

        public IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void InitializeComponent()
        {
            this.SuspendLayout();
            this.treeView_Groups = new TreeView { Location = new Point(12, 12), Size = new Size(260, 300), HideSelection = false };
            this.treeView_Groups.AfterSelect += new TreeViewEventHandler(this.treeView_Groups_AfterSelect);
            this.text_Info = new TextBox { Location = new Point(284, 12), Size = new Size(300, 300), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
            this.check_ConditionType = new CheckBox { AutoSize = true, Location = new Point(12, 328), Text = "并行" };
            this.button_AddGroup = new Button { Location = new Point(80, 324), Size = new Size(90, 23), Text = "添加组", UseVisualStyleBackColor = true };
            this.button_AddGroup.Click += new EventHandler(this.button_AddGroup_Click);
            this.button_RemoveGroup = new Button { Location = new Point(182, 324), Size = new Size(90, 23), Text = "删除组", UseVisualStyleBackColor = true };
            this.button_RemoveGroup.Click += new EventHandler(this.button_RemoveGroup_Click);
            this.button_AddObject = new Button { Location = new Point(12, 359), Size = new Size(90, 23), Text = "添加执行对象", UseVisualStyleBackColor = true };
            this.button_AddObject.Click += new EventHandler(this.button_AddObject_Click);
            this.button_RemoveObject = new Button { Location = new Point(114, 359), Size = new Size(90, 23), Text = "删除执行对象", UseVisualStyleBackColor = true };
            this.button_RemoveObject.Click += new EventHandler(this.button_RemoveObject_Click);
            this.button_EditObject = new Button { Location = new Point(216, 359), Size = new Size(90, 23), Text = "编辑执行对象", UseVisualStyleBackColor = true };
            this.button_EditObject.Click += new EventHandler(this.button_EditObject_Click);
            this.button_Finish = new Button { Location = new Point(509, 359), Size = new Size(75, 23), Text = "完成", UseVisualStyleBackColor = true };
            this.button_Finish.Click += new EventHandler(this.button_Finish_Click);
            this.Controls.AddRange(new Control[] {
                this.treeView_Groups, this.text_Info, this.check_ConditionType, this.button_AddGroup, this.button_RemoveGroup,
                this.button_AddObject, this.button_RemoveObject, this.button_EditObject, this.button_Finish });
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(596, 394);
            this.Name = "SetScriptDlg";
            this.Text = "脚本设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public TreeView treeView_Groups;
        public TextBox text_Info;
        public CheckBox check_ConditionType;
        public Button button_AddGroup;
        public Button button_RemoveGroup;
        public Button button_AddObject;
        public Button button_RemoveObject;
        public Button button_EditObject;
        public Button button_Finish;
    }
}

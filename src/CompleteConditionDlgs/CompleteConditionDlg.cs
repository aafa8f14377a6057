/*
 * Edits a list of CompleteConditions and a list of ExeEvents that the caller passes in, showing
 * each list as the children of one of two root nodes in a tree view. Init stores the lists and
 * creates the roots. RefreshTreeView then rebuilds every child from the lists and fills two
 * dictionaries that map each child node back to its model object. To add an entry, the user picks
 * a type in a combo box; its selected index is cast to an enum, and the matching sub-dialog opens
 * with this form passed to it. AddConditionNode and AddEventNode update the tree, the mapping and
 * the list together. Delete and the right-click edit menu resolve the selected node through the
 * mappings, and because the lists are the caller's own references, every add or remove changes
 * them directly.
 */
using MMOEctypeEditor.Config;
using MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MMOEctypeEditor.CompleteConditionDlgs
{
    /// <summary>
    /// A modal editor window; every sub-dialog it opens receives this instance in its Init call.
    /// </summary>
    public class CompleteConditionDlg : Form, INodeOperations
    {
        /// <summary>
        /// Owner passed to Init; only stored here.
        /// </summary>
        public SetLayoutParamsDlg parent;
        /// <summary>
        /// Same list object the caller passed to Init, not a copy, so adds and removes made here
        /// are visible to the caller.
        /// </summary>
        public List<CompleteConditions> m_CompleteConditions;
        public List<ExeEvents> m_ExeEvent;
        /// <summary>
        /// Resolves a child tree node back to its condition. It holds exactly the nodes currently
        /// under conditionsNode and is cleared and refilled by RefreshTreeView, so node references
        /// taken before a refresh no longer match any key.
        /// </summary>
        public Dictionary<TreeNode, CompleteConditions> m_conditionsMapping = new Dictionary<TreeNode, CompleteConditions>();
        /// <summary>
        /// Same role as m_conditionsMapping for the nodes under actionsNode; delete and edit both
        /// index it with the selected node.
        /// </summary>
        public Dictionary<TreeNode, ExeEvents> m_actionsMapping = new Dictionary<TreeNode, ExeEvents>();

        // Windows Forms UI
        private TreeNode conditionsNode;
        /// <summary>
        /// The two roots are null until Init runs, so RefreshTreeView and the add and remove
        /// methods must not be called before Init.
        /// </summary>
        private TreeNode actionsNode;
        /// <summary>
        /// button1 adds a condition, button2 deletes the selected entry, button3 closes the form
        /// and button4 adds an action; the Click handlers are wired in InitializeComponent.
        /// </summary>
        public Button button1;
        public Button button2;
        public Button button3;
        public ComboBox combo_ConditionType;
        public ComboBox comboBox1;
        public Button button4;
        /// <summary>
        /// Holds only the two roots at top level; every model object is a direct child of one of
        /// them.
        /// </summary>
        private TreeView treeView1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 编辑ToolStripMenuItem;
        private IContainer components;

        /// <summary>
        /// The form starts with an empty tree; nothing is shown until Init supplies the lists.
        /// </summary>
        public CompleteConditionDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once before the form is shown. Each call adds another pair of roots to
        /// treeView1, and then RefreshTreeView fills them from the two lists.
        /// </summary>
        public void Init(SetLayoutParamsDlg parent, List<CompleteConditions> conditionsList, List<ExeEvents> evts)
        {
            this.parent = parent;
            m_CompleteConditions = conditionsList;
            m_ExeEvent = evts;

            conditionsNode = new TreeNode();
            actionsNode = new TreeNode();
            conditionsNode.Text = "条件";
            actionsNode.Text = "行为";

            treeView1.Nodes.Add(conditionsNode);
            treeView1.Nodes.Add(actionsNode);

            RefreshTreeView();
        }

        /// <summary>
        /// Rebuilds both subtrees from scratch, in list order, so the tree always mirrors the lists
        /// after it runs. Both dictionaries are cleared first; without that, the Add calls below
        /// would keep stale nodes and could grow without bound. Each node's text comes from the
        /// object's Info().
        /// </summary>
        public void RefreshTreeView()
        {
            m_conditionsMapping.Clear();
            m_actionsMapping.Clear();

            conditionsNode.Nodes.Clear();
            actionsNode.Nodes.Clear();

            foreach (var item in m_CompleteConditions)
            {
                TreeNode node = new TreeNode();
                node.Text = item.Info();
                conditionsNode.Nodes.Add(node);
                // Dictionary.Add throws on a duplicate key, but each node here is new, so the same
                // condition object listed twice simply gets two nodes.
                m_conditionsMapping.Add(node, item);
            }

            foreach (var item in m_ExeEvent)
            {
                TreeNode node = new TreeNode();
                node.Text = item.Info();
                actionsNode.Nodes.Add(node);
                m_actionsMapping.Add(node, item);
            }

            conditionsNode.Expand();
            actionsNode.Expand();
            this.Refresh();
        }

        /// <summary>
        /// Appends one condition without a full rebuild, keeping the tree, mapping and list in
        /// step. The argument must be a CompleteConditions; anything else makes the as cast yield
        /// null and the Info call throw.
        /// </summary>
        public void AddConditionNode(object obj)
        {
            CompleteConditions condition = obj as CompleteConditions;
            TreeNode node = new TreeNode();
            node.Text = condition.Info();
            conditionsNode.Nodes.Add(node);
            m_conditionsMapping.Add(node, condition);
            m_CompleteConditions.Add(condition);
        }

        /// <summary>
        /// The node must be a key in m_conditionsMapping, or the indexer throws
        /// KeyNotFoundException. The condition is removed from the list (the first matching entry),
        /// and then RefreshTreeView rebuilds all nodes, replacing every existing condition node
        /// object.
        /// </summary>
        public void RemoveConditionItem(TreeNode node)
        {
            var condition = m_conditionsMapping[node];
            conditionsNode.Nodes.Remove(node);
            m_CompleteConditions.Remove(condition);
            m_conditionsMapping.Remove(node);
            RefreshTreeView();
        }

        /// <summary>
        /// Action counterpart of AddConditionNode: appends to the tree, the mapping and m_ExeEvent
        /// without rebuilding.
        /// </summary>
        public void AddEventNode(ExeEvents ee)
        {
            TreeNode node = new TreeNode();
            node.Text = ee.Info();
            actionsNode.Nodes.Add(node);
            m_actionsMapping.Add(node, ee);
            m_ExeEvent.Add(ee);
        }

        /// <summary>
        /// Looks up the event before its mapping entry is removed, since the lookup needs the key.
        /// It removes the first matching entry from m_ExeEvent and then rebuilds the tree.
        /// </summary>
        public void RemoveNode(TreeNode node)
        {
            var ee = m_actionsMapping[node];
            actionsNode.Nodes.Remove(node);
            m_actionsMapping.Remove(node);
            m_ExeEvent.Remove(ee);
            RefreshTreeView();
        }

        public void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void button1_Click(object sender, EventArgs e)
        {
            Form form;
            // The combo box position is cast straight to CompleteConditionType, so the order of
            // items set in InitializeComponent decides which enum value each entry yields.
            CompleteConditionType type = (CompleteConditionType)combo_ConditionType.SelectedIndex;

            switch (type)
            {
                case CompleteConditionType.DAMAGEVALUE:
                    {
                        var dlg = new CompleteConditionDlgs.DamageConditionDlg();
                        dlg.Init(this);
                        form = dlg;
                        break;
                    }
                // Both types share one single-field dialog, which is told the type so it knows
                // which condition to build.
                case CompleteConditionType.SURVIVETIME:
                case CompleteConditionType.SPECIALSWITCH:
                    {
                        var dlg = new CompleteConditionDlgs.SingleTextDlg();
                        dlg.Init(this, type);
                        form = dlg;
                        break;
                    }
                case CompleteConditionType.VARIATOR:
                    {
                        var dlg = new CompleteConditionDlgs.IDValueConditionDlg();
                        dlg.Init(this, type);
                        form = dlg;
                        break;
                    }
                // Any index that matches none of the cases above returns without opening a dialog.
                default:
                    return;
            }
            // The modal call blocks until the sub-dialog closes; the form is then disposed, since
            // ShowDialog does not dispose it.
            form.ShowDialog();
            form.Dispose();
        }

        public void button2_Click(object sender, EventArgs e)
        {
            // The confirmation is asked before checking the selection, so the prompt appears even
            // when nothing deletable is selected.
            DialogResult result = MessageBox.Show("确定删除？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.No)
            {
                return;
            }

            // A null Parent means the selection is one of the two roots, which are never deleted.
            if (treeView1.SelectedNode == null || treeView1.SelectedNode.Parent == null)
            {
                return;
            }

            // Anything not under conditionsNode is treated as an action, so RemoveNode will throw
            // if the node is missing from m_actionsMapping.
            if (treeView1.SelectedNode.Parent == conditionsNode)
            {
                RemoveConditionItem(treeView1.SelectedNode);
            }
            else
            {
                RemoveNode(treeView1.SelectedNode);
            }
            // The remove methods have already rebuilt the tree; this rebuilds it again from the
            // same lists.
            this.RefreshTreeView();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // As with button1_Click, the combo box position is cast directly to EventType, so
            // comboBox1's item order must follow the enum for each choice to open the intended
            // dialog.
            EventType type = (EventType)comboBox1.SelectedIndex;

            switch (type)
            {
                // Every type in this group opens DlgSingleValue, which is told the type.
                case EventType.STOPTIMER:
                case EventType.OPENCONTROLLER:
                case EventType.CLOSECONTROLLER:
                case EventType.DELAY:
                case EventType.PLAYMUSIC:
                case EventType.TIPS:
                case EventType.PLAYEFFECT:
                case EventType.ENTERCLOSE:
                case EventType.ENTEROPEN:
                case EventType.EXITCLOSE:
                case EventType.EXITOPEN:
                case EventType.FRESHGUIDE:
                    {
                        DlgSingleValue dlg = new DlgSingleValue();
                        dlg.Init(true, this, type);
                        dlg.ShowDialog();
                        break;
                    }
                // These types share DlgIDValue, which is also told the type.
                case EventType.ONCETIMER:
                case EventType.CIRCULARTIMER:
                case EventType.GETBUFF:
                case EventType.SHAPESHIFT:
                case EventType.ALERTRANGE:
                    {
                        DlgIDValue dlg = new DlgIDValue();
                        dlg.Init(true, this, type);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.PLAYCG:
                    {
                        DlgPlayCG dlg = new DlgPlayCG();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.ACTION:
                    {
                        DlgCharacterAction dlg = new DlgCharacterAction();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.ENVIROMENTOPERATE:
                    {
                        DlgEnviromentOperate dlg = new DlgEnviromentOperate();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.SETENVVARIABLE:
                    {
                        DlgSetEnviroment dlg = new DlgSetEnviroment();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.PLAYSKILL:
                case EventType.CALLMINERALS:
                    {
                        DlgIDValuePosition dlg = new DlgIDValuePosition();
                        dlg.Init(true, this, type);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.CALLMONSTERS:
                    {
                        DlgCallMonster dlg = new DlgCallMonster();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.CALLSPECIALEFFECT:
                    {
                        DlgCallSpecialEffect dlg = new DlgCallSpecialEffect();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.DIALOG:
                    {
                        DlgCharacterDialog dlg = new DlgCharacterDialog();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.MOVE:
                    {
                        DlgMonsterMove dlg = new DlgMonsterMove();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.ALTERGUIDE:
                    {
                        DlgAlterGuide dlg = new DlgAlterGuide();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.KILLMONSTER:
                    {
                        DlgKillMonster dlg = new DlgKillMonster();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                // This event takes no parameters, so it is created and added at once with an empty
                // parameter array and no dialog.
                case EventType.RESUMEGUIDE:
                    {
                        object[] paramList = new object[] { };
                        ExeEvents resumeGuide = ExeEvents.Create(type, true, paramList);
                        AddEventNode(resumeGuide);
                        break;
                    }
                case EventType.PATHFINDING:
                    {
                        DlgPathFinding dlg = new DlgPathFinding();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.HPCHECK:
                    {
                        HPCheckDlg dlg = new HPCheckDlg();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.TRANSMIT:
                    {
                        DlgTransmit dlg = new DlgTransmit();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                case EventType.ADDDESCRIPTION:
                    {
                        DlgAddDescription dlg = new DlgAddDescription();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                // Like RESUMEGUIDE, this event is created without parameters and added directly.
                case EventType.REMOVEDESCRIPTION:
                    {
                        object[] paramList = new object[] { };
                        ExeEvents des = ExeEvents.Create(type, true, paramList);
                        AddEventNode(des);
                        break;
                    }
                case EventType.SPECIALEFFECT:
                    {
                        SpecialEffects sp = new SpecialEffects();
                        sp.Init(true,this);
                        sp.ShowDialog();
                        break;
                    }
                case EventType.PROFESSIONCG:
                    {
                        DlgProfessionCG dlg = new DlgProfessionCG();
                        dlg.Init(true, this);
                        dlg.ShowDialog();
                        break;
                    }
                // An unmatched index does nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the matching sub-dialog for the selected action with the existing event passed in.
        /// Only nodes under actionsNode are handled; condition nodes and RESUMEGUIDE or
        /// REMOVEDESCRIPTION events have no case here, so editing them does nothing. The tree is
        /// not rebuilt after the dialog closes.
        /// </summary>
        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            // SelectedNode is set before the menu opens (see OnTreeViewClick), so it is expected
            // to be non-null here.
            if (node.Parent == actionsNode)
            {
                var ee = m_actionsMapping[node];
                // The case is chosen from the stored event's own Type rather than a combo box, so
                // any event in the list reopens the dialog family it was created with.
                var type = ee.Type;
                switch (type)
                {
                    case EventType.STOPTIMER:
                    case EventType.OPENCONTROLLER:
                    case EventType.CLOSECONTROLLER:
                    case EventType.DELAY:
                    case EventType.PLAYMUSIC:
                    case EventType.TIPS:
                    case EventType.PLAYEFFECT:
                    case EventType.ENTERCLOSE:
                    case EventType.ENTEROPEN:
                    case EventType.EXITCLOSE:
                    case EventType.EXITOPEN:
                    case EventType.FRESHGUIDE:
                        {
                            DlgSingleValue dlg = new DlgSingleValue();
                            dlg.Init(true, this, type, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.ONCETIMER:
                    case EventType.CIRCULARTIMER:
                    case EventType.GETBUFF:
                    case EventType.SHAPESHIFT:
                    case EventType.ALERTRANGE:
                        {
                            DlgIDValue dlg = new DlgIDValue();
                            dlg.Init(true, this, type, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.PLAYCG:
                        {
                            DlgPlayCG dlg = new DlgPlayCG();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.ACTION:
                        {
                            DlgCharacterAction dlg = new DlgCharacterAction();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.ENVIROMENTOPERATE:
                        {
                            DlgEnviromentOperate dlg = new DlgEnviromentOperate();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.SETENVVARIABLE:
                        {
                            DlgSetEnviroment dlg = new DlgSetEnviroment();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.PLAYSKILL:
                    case EventType.CALLMINERALS:
                        {
                            DlgIDValuePosition dlg = new DlgIDValuePosition();
                            dlg.Init(true, this, type, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.CALLMONSTERS:
                        {
                            DlgCallMonster dlg = new DlgCallMonster();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.CALLSPECIALEFFECT:
                        {
                            DlgCallSpecialEffect dlg = new DlgCallSpecialEffect();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.DIALOG:
                        {
                            DlgCharacterDialog dlg = new DlgCharacterDialog();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.MOVE:
                        {
                            DlgMonsterMove dlg = new DlgMonsterMove();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    // The event is cast to KillMonster first. If the stored event is not that type,
                    // the cast gives null and DlgKillMonster treats the edit as a new event.
                    case EventType.KILLMONSTER:
                        {
                            DlgKillMonster dlg = new DlgKillMonster();
                            var k = ee as KillMonster;
                            dlg.Init(true, this, k);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.PATHFINDING:
                        {
                            DlgPathFinding dlg = new DlgPathFinding();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.HPCHECK:
                        {
                            HPCheckDlg dlg = new HPCheckDlg();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.TRANSMIT:
                        {
                            DlgTransmit dlg = new DlgTransmit();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.ADDDESCRIPTION:
                        {
                            DlgAddDescription dlg = new DlgAddDescription();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.SPECIALEFFECT:
                        {
                            SpecialEffects sp = new SpecialEffects();
                            sp.Init(true, this, ee);
                            sp.ShowDialog();
                            break;
                        }
                    case EventType.PROFESSIONCG:
                        {
                            DlgProfessionCG dlg = new DlgProfessionCG();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    case EventType.ALTERGUIDE:
                        {
                            var dlg = new DlgAlterGuide();
                            dlg.Init(true, this, ee);
                            dlg.ShowDialog();
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles MouseClick on the tree. Left clicks pass through the same guards but never show
        /// the menu, so the menu only opens for right clicks on child entries.
        /// </summary>
        private void OnTreeViewClick(object sender, MouseEventArgs e)
        {
            // A right click does not select by itself, so the entry under the pointer (or none) is
            // selected first and the menu acts on it.
            if (e.Button == MouseButtons.Right)
            {
                treeView1.SelectedNode = treeView1.GetNodeAt(e.Location);
            }
            if (treeView1.SelectedNode == null)
            {
                return;
            }

            // The two roots get no menu, since they have no model object in either mapping.
            if (treeView1.SelectedNode == conditionsNode || treeView1.SelectedNode == actionsNode)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip1.Show(treeView1, e.Location);
            }
        }

        #region Windows Forms Designer

        /// <summary>
        /// Standard designer dispose. It releases the components container, which owns
        /// contextMenuStrip1, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated: creates the controls, places them and wires the handlers.
        /// contextMenuStrip1 is not assigned to the tree's ContextMenuStrip; it is shown only by
        /// OnTreeViewClick. Changing the order of either combo box's Items changes the enum value
        /// each choice produces in the click handlers.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.combo_ConditionType = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button4 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(200, 312);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "添加条件";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(329, 312);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "删除";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(329, 362);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "完成";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // combo_ConditionType
            // 
            this.combo_ConditionType.AutoCompleteCustomSource.AddRange(new string[] {
            "血量伤害",
            "存活时间",
            "杀怪计数",
            "采集矿物",
            "特定开关开启",
            "变量满足"});
            this.combo_ConditionType.FormattingEnabled = true;
            this.combo_ConditionType.Items.AddRange(new object[] {
            "*血量伤害",
            "存活时间",
            "特定开关开启",
            "满足变量"});
            this.combo_ConditionType.Location = new System.Drawing.Point(41, 314);
            this.combo_ConditionType.Name = "combo_ConditionType";
            this.combo_ConditionType.Size = new System.Drawing.Size(121, 20);
            this.combo_ConditionType.TabIndex = 5;
            // 
            // comboBox1
            // 
            this.comboBox1.Items.AddRange(new object[] {
            "*单次计时器",
            "*循环计时器",
            "*停止计时器",
            "移动",
            "播放CG",
            "角色对话",
            "角色动作",
            "开启控制器",
            "关闭控制器",
            "设置环境变量",
            "变量赋值",
            "使用技能",
            "*召唤怪物",
            "*召唤矿物",
            "*召唤特效",
            "延时",
            "*插入音乐",
            "*获得BUFF",
            "*角色变身",
            "*文字特效",
            "*角色效果",
            "出口失效",
            "出口生效",
            "入口失效",
            "入口生效",
            "*改变警戒范围",
            "改变指引文字",
            "杀怪计数",
            "采集矿物",
            "恢复默认提示",
            "寻路",
            "血量检测",
            "传送",
            "显示全局提示",
            "添加描述",
            "删除描述",
            "副本特效",
            "职业CG",
            "新手指引"});
            this.comboBox1.Location = new System.Drawing.Point(41, 364);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 6;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(200, 362);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(86, 23);
            this.button4.TabIndex = 7;
            this.button4.Text = "添加事件";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(12, 12);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(428, 276);
            this.treeView1.TabIndex = 8;
            this.treeView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeViewClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.编辑ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.编辑ToolStripMenuItem.Text = "编辑";
            this.编辑ToolStripMenuItem.Click += new System.EventHandler(this.编辑ToolStripMenuItem_Click);
            // 
            // CompleteConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 406);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.combo_ConditionType);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "CompleteConditionDlg";
            this.Text = "CompleteConditionDlg";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

}

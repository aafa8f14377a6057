/*
 * Edits one ExecuteObject's conditions and events in a tree with two fixed branches, one for
 * conditions and one for events. Init binds the object's own condition and event lists, creates
 * the two root nodes and fills them through RefreshTreeView. Two dictionaries map each child node
 * back to its model object. Each add and remove updates the ExecuteObject first and then the node
 * and the mapping, which keeps the three in step. The add buttons turn the selected combo index
 * into an enum value and either open a type-specific dialog, which is handed this form, or create
 * the entry directly; the Edit menu and double-click open the same dialogs with an existing event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MMOEctypeEditor.ExecuteObjectDlgs.ConditionDlgs;
using MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor.ExecuteObjectDlgs
{
    public class EditExecuteObjectDlg : Form,INodeOperations
    {
        /// <summary>
        /// Owning script dialog. Its m_CurrentLayout supplies the layout ID for layout-completed
        /// conditions, and its RefreshTreeView and RefreshInfo are called when this form is
        /// finished; it is only assigned in Init.
        /// </summary>
        public SetScriptDlg parent;
        public ExecuteObject m_CurrentExecuteObject;
        /// <summary>
        /// Same list instance as the ExecuteObject's m_Events, read by RefreshTreeView; adds and
        /// removes go through the ExecuteObject's methods instead.
        /// </summary>
        private List<ExeEvents> m_CurrentEvents;
        private List<ExeCondition> m_CurrentConditions;
        /// <summary>
        /// The two root nodes are never keys in either mapping; the click, delete and edit handlers
        /// compare against them to ignore clicks on the branch headers.
        /// </summary>
        private TreeNode conditionRoot;
        private TreeNode eventRoot;

        public Button button1;
        public Button button2;
        public Button button4;
        public TreeView infoTree;
        public ContextMenuStrip contextMenuStrip1;
        public ToolStripMenuItem 删除ToolStripMenuItem;
        public ComboBox combo_ConditionType;
        public ComboBox combo_Eventtype;
        private IContainer components;
        private ToolStripMenuItem 编辑ToolStripMenuItem;

        /// <summary>
        /// Keyed by TreeNode instance, so an entry is found only through the exact node object that
        /// RefreshTreeView or an Add method created; RefreshTreeView rebuilds both maps from
        /// scratch.
        /// </summary>
        private Dictionary<TreeNode, ExeCondition> m_ConditionMapping = new Dictionary<TreeNode, ExeCondition>();
        private Dictionary<TreeNode, ExeEvents> m_EventMapping = new Dictionary<TreeNode, ExeEvents>();

        public EditExecuteObjectDlg()
        {
            InitializeComponent();
        }        

        /// <summary>
        /// Must be called once after construction and before the form is shown, because the roots
        /// and lists stay null until then; a second call would add a second pair of root nodes to
        /// infoTree.
        /// </summary>
        public void Init(SetScriptDlg parent, ExecuteObject eo)
        {
            this.parent = parent;
            m_CurrentExecuteObject = eo;
            m_CurrentConditions = m_CurrentExecuteObject.m_Conditions;
            m_CurrentEvents = m_CurrentExecuteObject.m_Events;
                      
            conditionRoot = new TreeNode();
            eventRoot = new TreeNode();

            conditionRoot.Text = "脚本执行条件";
            // Root headers take the tree's own font family at size 12, so they follow the font set
            // in InitializeComponent.
            conditionRoot.NodeFont = new Font(infoTree.Font.FontFamily, 12F);
            eventRoot.Text = "脚本执行事件";
            eventRoot.NodeFont = new Font(infoTree.Font.FontFamily, 12F);
            infoTree.Nodes.Add(conditionRoot);
            infoTree.Nodes.Add(eventRoot);

            // Children are filled before the roots are expanded, so both branches open already
            // populated.
            RefreshTreeView();

            conditionRoot.Expand();
            eventRoot.Expand();
        }

        /// <summary>
        /// Rebuilds every child node from the model lists; use this after a change that bypasses
        /// the Add and Remove methods below, since node text is taken from Info() only when a node
        /// is created and otherwise stays stale.
        /// </summary>
        public void RefreshTreeView()
        {
            conditionRoot.Nodes.Clear();
            eventRoot.Nodes.Clear();

            // Both maps are cleared together with the nodes; stale keys would point at nodes that
            // are no longer in the tree.
            m_ConditionMapping.Clear();
            m_EventMapping.Clear();

            foreach(ExeEvents ee in m_CurrentEvents)
            {
                TreeNode node = new TreeNode();
                node.Text = ee.Info();
                m_EventMapping.Add(node, ee);
                eventRoot.Nodes.Add(node);
            }


            foreach (ExeCondition ec in m_CurrentConditions)
            {
                TreeNode node = new TreeNode();
                node.Text = ec.Info();
                m_ConditionMapping.Add(node, ec);
                conditionRoot.Nodes.Add(node);
            }

            this.Refresh();
        }
        /// <summary>
        /// obj is expected to be an ExeCondition, and the as-cast yields null otherwise. The
        /// condition is added to the model before its node, so the tree never shows an entry the
        /// model lacks.
        /// </summary>
        public void AddConditionNode(object obj)
        {
            ExeCondition ec = obj as ExeCondition;

            TreeNode node = new TreeNode();
            m_CurrentExecuteObject.AddCondition(ec);

            node.Text = ec.Info();
            m_ConditionMapping.Add(node, ec);
            conditionRoot.Nodes.Add(node);
            this.Refresh();
        }        

        /// <summary>
        /// Same model-then-node order as AddConditionNode; the new node goes to the end of the
        /// event branch, matching where AddEvent is expected to append.
        /// </summary>
        public void AddEventNode(ExeEvents ee)
        {
            TreeNode node = new TreeNode();
            m_CurrentExecuteObject.AddEvent(ee);

            node.Text = ee.Info();
            m_EventMapping.Add(node, ee);
            eventRoot.Nodes.Add(node);
            this.Refresh();
        }

        /// <summary>
        /// Finds the node by scanning the mapping for an entry whose value is == to ee. If none
        /// matches, neither the model nor the tree changes.
        /// </summary>
        public void RemoveEventNode(ExeEvents ee)
        {
            foreach(KeyValuePair<TreeNode, ExeEvents> pair in m_EventMapping)
            {
                if(pair.Value == ee)
                {
                    m_CurrentExecuteObject.RemoveEvent(ee);
                    m_EventMapping.Remove(pair.Key);
                    eventRoot.Nodes.Remove(pair.Key);
                    // Leaving the loop right after Remove is required, because changing a
                    // Dictionary while a foreach enumerates it makes the next MoveNext throw.
                    break;
                }
            }
            
        }

        /// <summary>
        /// Acts on the tree's current selection, which must be non-null. A root node matches
        /// neither map, so nothing is removed; the condition map is checked before the event map.
        /// </summary>
        public void RemoveNode()
        {
            TreeNode selectedNode = infoTree.SelectedNode;
            if(m_ConditionMapping.ContainsKey(selectedNode))
            {
                ExeCondition ec = m_ConditionMapping[selectedNode];
                m_CurrentExecuteObject.RemoveCondition(ec);
                m_ConditionMapping.Remove(selectedNode);
                conditionRoot.Nodes.Remove(selectedNode);
            }
            else if(m_EventMapping.ContainsKey(selectedNode))
            {
                ExeEvents ee = m_EventMapping[selectedNode];
                m_CurrentExecuteObject.RemoveEvent(ee);
                m_EventMapping.Remove(selectedNode);
                eventRoot.Nodes.Remove(selectedNode);
            }            
            this.Refresh();
        }

        public void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The confirmation comes before the root check, so choosing a branch header still
            // prompts and then does nothing.
            if (DialogResult.No == MessageBox.Show("确定删除？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                return;
            TreeNode selectedNode = infoTree.SelectedNode;

            if (selectedNode == conditionRoot || selectedNode == eventRoot)
                return;

            RemoveNode();
        }

        public void MouseClickOnInfoTree(object sender, MouseEventArgs e)
        {
            // A right click does not select by itself, so the entry under the pointer (or none) is
            // selected first and Delete and Edit act on it.
            if (e.Button == MouseButtons.Right)
                infoTree.SelectedNode = infoTree.GetNodeAt(e.Location);
            // Left clicks also pass through here, but the menu only opens for a right click on a
            // child entry.
            if (infoTree.SelectedNode == null)
                return;
            if (infoTree.SelectedNode == conditionRoot || infoTree.SelectedNode == eventRoot)
                return;
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip1.Show(infoTree, e.Location);
            }
        }
        /// <summary>
        /// The parent is refreshed before closing so it shows the edited conditions and events;
        /// this relies on Init having set parent.
        /// </summary>
        public void button4_Click(object sender, EventArgs e)
        {
            parent.RefreshTreeView();
            parent.RefreshInfo();
            this.Close();
        }

        /// <summary>
        /// The combo's SelectedIndex is cast straight to ExeConditionsType, so the order of the
        /// combo items must match the enum's values. With nothing selected the index is -1, and no
        /// branch runs unless that equals one of the listed values.
        /// </summary>
        public void button1_Click(object sender, EventArgs e)
        {
            ExeConditionsType conditionType = (ExeConditionsType)combo_ConditionType.SelectedIndex;
            if (conditionType == ExeConditionsType.TIMER || conditionType == ExeConditionsType.CONTROLLER)
            {
                IDDlg dlg = new IDDlg();
                dlg.Init(this, conditionType);
                dlg.ShowDialog();
            }
            else if (conditionType == ExeConditionsType.HPPERCENT || conditionType == ExeConditionsType.CHECKVARIABLE)
            {
                VariableDlg dlg = new VariableDlg();
                dlg.Init(this, conditionType);
                dlg.ShowDialog();
            }
            else if (conditionType == ExeConditionsType.PLAYERMOVE)
            {
                MoveDlg dlg = new MoveDlg();
                dlg.Init(this);
                dlg.ShowDialog();
            }
            else if (conditionType == ExeConditionsType.LAYOUTCOMPLETEDEXECUTION)
            {
                // Layout-completed needs no dialog: its single argument is the parent's current
                // layout ID, and the condition is created and added at once.
                object[] args = new object[1] { parent.m_CurrentLayout.LayoutID };
                ExeCondition ec = ExeCondition.Create(conditionType, args);
                AddConditionNode(ec);
            }



        }

        /// <summary>
        /// Same index-to-enum cast as button1_Click, against EventType and the event combo's item
        /// order. Most types open a dialog with false and this form; RESUMEGUIDE, SHOWGLOBALTIPS
        /// and REMOVEDESCRIPTION are created immediately with empty argument arrays.
        /// </summary>
        public void button2_Click(object sender, EventArgs e)
        {
            EventType type = (EventType)combo_Eventtype.SelectedIndex;

            if (type == EventType.STOPTIMER || type == EventType.OPENCONTROLLER || type == EventType.CLOSECONTROLLER 
                || type == EventType.DELAY || type == EventType.PLAYMUSIC || type == EventType.TIPS || type == EventType.PLAYEFFECT 
                || type == EventType.ENTERCLOSE || type == EventType.ENTEROPEN || type == EventType.EXITCLOSE 
                || type == EventType.EXITOPEN || type == EventType.FRESHGUIDE)
            {
                // DlgSingleValue, DlgIDValue and DlgIDValuePosition each serve several event
                // types, so the type is passed in for them to tell apart.
                DlgSingleValue dlg = new DlgSingleValue();
                dlg.Init(false, this, type);
                dlg.ShowDialog();
            }
            else if (type == EventType.ONCETIMER || type == EventType.CIRCULARTIMER || type == EventType.GETBUFF 
                || type == EventType.SHAPESHIFT || type == EventType.ALERTRANGE )
            {
                DlgIDValue dlg = new DlgIDValue();
                dlg.Init(false, this, type);
                dlg.ShowDialog();
            }
            else if( type == EventType.PLAYCG )
            {
                DlgPlayCG dlg = new DlgPlayCG();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if( type == EventType.ACTION )
            {
                DlgCharacterAction dlg = new DlgCharacterAction();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if( type == EventType.ENVIROMENTOPERATE )
            {
                DlgEnviromentOperate dlg = new DlgEnviromentOperate();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if( type == EventType.SETENVVARIABLE )
            {
                DlgSetEnviroment dlg = new DlgSetEnviroment();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if( type == EventType.PLAYSKILL || type == EventType.CALLMINERALS )
            {
                DlgIDValuePosition dlg = new DlgIDValuePosition();
                dlg.Init(false, this, type);
                dlg.ShowDialog();
            }
            else if( type == EventType.CALLMONSTERS )
            {
                DlgCallMonster dlg = new DlgCallMonster();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if( type == EventType.CALLSPECIALEFFECT )
            {
                DlgCallSpecialEffect dlg = new DlgCallSpecialEffect();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.DIALOG)
            {
                DlgCharacterDialog dlg = new DlgCharacterDialog();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.MOVE)
            {
                DlgMonsterMove dlg = new DlgMonsterMove();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.ALTERGUIDE)
            {
                DlgAlterGuide dlg = new DlgAlterGuide();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.KILLMONSTER)
            {
                DlgKillMonster dlg = new DlgKillMonster();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.COLLECTMINERAL)
            {
                // The event is created and added to the tree before the dialog opens. The same
                // missionCM list instance is passed to Create and to DlgCollectMineral.Init, and the dialog
                // fills it in. The event stays in the list even if the dialog is closed without
                // entries.
                DlgCollectMineral dlg = new DlgCollectMineral();
                List<MissionCollectMineral> missionCM = new List<MissionCollectMineral>();
                object[] args = new object[1] { missionCM };
                ExeEvents ee = ExeEvents.Create(type, false, args);
                AddEventNode(ee);

                dlg.Init(this, missionCM);
                dlg.ShowDialog();
            }
            else if (type == EventType.RESUMEGUIDE)
            {
                // Created without arguments and without a dialog, so the event exists as soon as
                // the button is pressed.
                object[] args = new object[0];
                ExeEvents ee = ExeEvents.Create(type, false, args);
                AddEventNode(ee);
            }
            else if (type == EventType.PATHFINDING)
            {
                DlgPathFinding dlg = new DlgPathFinding();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.HPCHECK)
            {
                HPCheckDlg dlg = new HPCheckDlg();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.TRANSMIT)
            {
                DlgTransmit dlg = new DlgTransmit();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.SHOWGLOBALTIPS)
            {
                object[] args = new object[0];
                ExeEvents ee = ExeEvents.Create(type, false, args);
                AddEventNode(ee);
            }
            else if (type == EventType.ADDDESCRIPTION)
            {
                DlgAddDescription dlg = new DlgAddDescription();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.REMOVEDESCRIPTION)
            {
                object[] args = new object[0];
                ExeEvents ee = ExeEvents.Create(type, false, args);
                AddEventNode(ee);
            }
            else if (type == EventType.SPECIALEFFECT)
            {
                SpecialEffects dlg = new SpecialEffects();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }
            else if (type == EventType.PROFESSIONCG)
            {
                DlgProfessionCG dlg = new DlgProfessionCG();
                dlg.Init(false, this);
                dlg.ShowDialog();
            }

        }

        /// <summary>
        /// The entry type is matched by whether the node text contains the mapped action name, not
        /// through its model object. Only ALTERGUIDE and KILLMONSTER open on double-click. A text
        /// containing both names opens only the ALTERGUIDE editor, because the checks are if/else-if.
        /// </summary>
        public void DoubleClickOnInfoTree(object sender, EventArgs e)
        {
            if (infoTree.SelectedNode == null)
                return;
            if (infoTree.SelectedNode.Text.Contains(Mappings.Instance.Actions[EventType.ALTERGUIDE]))
            {
                DlgAlterGuide dlg = new DlgAlterGuide();
                // Looks up the stored event for the selected node and passes it to the same Init
                // overload that the Edit menu uses.
                ExeEvents ee = m_EventMapping[infoTree.SelectedNode];
                dlg.Init(false, this, ee);
                dlg.ShowDialog();
            }
            else if (infoTree.SelectedNode.Text.Contains(Mappings.Instance.Actions[EventType.KILLMONSTER]))
            {
                DlgKillMonster dlg = new DlgKillMonster();
                // The mapped event is cast to KillMonster for this dialog's Init, so the text
                // match is assumed to identify a KillMonster entry.
                KillMonster ee = m_EventMapping[infoTree.SelectedNode] as KillMonster;
                dlg.Init(false, this, ee);
                dlg.ShowDialog();
            }
        }
        
        /// <summary>
        /// Unlike double-click, this dispatches on the event's Type property rather than its text,
        /// so any event with a listed type opens its editor. Only m_EventMapping is checked, so a
        /// selected condition entry opens nothing.
        /// </summary>
        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = infoTree.SelectedNode;

            if (selectedNode == conditionRoot || selectedNode == eventRoot)
                return;

            if (m_EventMapping.ContainsKey(selectedNode))
            {
                ExeEvents ee = m_EventMapping[selectedNode];
                EventType type = ee.Type;
                if (type == EventType.STOPTIMER || type == EventType.OPENCONTROLLER || type == EventType.CLOSECONTROLLER
                || type == EventType.DELAY || type == EventType.PLAYMUSIC || type == EventType.TIPS || type == EventType.PLAYEFFECT
                || type == EventType.ENTERCLOSE || type == EventType.ENTEROPEN || type == EventType.EXITCLOSE
                || type == EventType.EXITOPEN || type == EventType.FRESHGUIDE)
                {
                    DlgSingleValue dlg = new DlgSingleValue();
                    // Same dialogs as in button2_Click, but with the existing event as an extra
                    // argument so the dialog opens on that event's values.
                    dlg.Init(false, this, type, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.ONCETIMER || type == EventType.CIRCULARTIMER || type == EventType.GETBUFF
                    || type == EventType.SHAPESHIFT || type == EventType.ALERTRANGE)
                {
                    DlgIDValue dlg = new DlgIDValue();
                    dlg.Init(false, this, type, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.PLAYCG)
                {
                    DlgPlayCG dlg = new DlgPlayCG();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.ACTION)
                {
                    DlgCharacterAction dlg = new DlgCharacterAction();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.ENVIROMENTOPERATE)
                {
                    DlgEnviromentOperate dlg = new DlgEnviromentOperate();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.SETENVVARIABLE)
                {
                    DlgSetEnviroment dlg = new DlgSetEnviroment();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.PLAYSKILL || type == EventType.CALLMINERALS)
                {
                    DlgIDValuePosition dlg = new DlgIDValuePosition();
                    dlg.Init(false, this, type, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.CALLMONSTERS)
                {
                    DlgCallMonster dlg = new DlgCallMonster();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.CALLSPECIALEFFECT)
                {
                    DlgCallSpecialEffect dlg = new DlgCallSpecialEffect();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.DIALOG)
                {
                    DlgCharacterDialog dlg = new DlgCharacterDialog();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.MOVE)
                {
                    DlgMonsterMove dlg = new DlgMonsterMove();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.ALTERGUIDE)
                {
                    DlgAlterGuide dlg = new DlgAlterGuide();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.KILLMONSTER)
                {
                    DlgKillMonster dlg = new DlgKillMonster();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.COLLECTMINERAL)
                {
                    DlgCollectMineral dlg = new DlgCollectMineral();
                    // The event's own list is passed to DlgCollectMineral, so the dialog edits the stored
                    // entries directly.
                    List<MissionCollectMineral> missionCM = (ee as CollectMineral).missionCM;
                    // This overload takes no event object, only the form and the list, which is
                    // why the list is taken from the event itself.
                    dlg.Init(this, missionCM);
                    dlg.ShowDialog();
                }
                else if (type == EventType.RESUMEGUIDE)
                {
                }
                else if (type == EventType.PATHFINDING)
                {
                    DlgPathFinding dlg = new DlgPathFinding();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.HPCHECK)
                {
                    HPCheckDlg dlg = new HPCheckDlg();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.TRANSMIT)
                {
                    DlgTransmit dlg = new DlgTransmit();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.ADDDESCRIPTION)
                {
                    DlgAddDescription dlg = new DlgAddDescription();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.SPECIALEFFECT)
                {
                    SpecialEffects dlg = new SpecialEffects();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }
                else if (type == EventType.PROFESSIONCG)
                {
                    DlgProfessionCG dlg = new DlgProfessionCG();
                    dlg.Init(false, this, ee);
                    dlg.ShowDialog();
                }

                
            }
        }

        /// <summary>
        /// Disposes the component container, which owns the context menu, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their handlers. The order of each combo's items defines
        /// the index that the add handlers cast to ExeConditionsType or EventType, so inserting or
        /// reordering items changes which type an entry creates; for example, the sixth condition
        /// item, at index 5, must equal ExeConditionsType.LAYOUTCOMPLETEDEXECUTION.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new Container();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button4 = new Button();
            this.infoTree = new TreeView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new ToolStripMenuItem();
            this.combo_ConditionType = new ComboBox();
            this.combo_Eventtype = new ComboBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();

            this.button1.Location = new Point(334, 62);
            this.button1.Name = "button1";
            this.button1.Size = new Size(115, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "添加执行条件";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);

            this.button2.Location = new Point(334, 205);
            this.button2.Name = "button2";
            this.button2.Size = new Size(115, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "添加执行事件";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);

            this.button4.Location = new Point(334, 531);
            this.button4.Name = "button4";
            this.button4.Size = new Size(115, 23);
            this.button4.TabIndex = 4;
            this.button4.Text = "完成";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);

            this.infoTree.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.infoTree.Location = new Point(12, 12);
            this.infoTree.Name = "infoTree";
            this.infoTree.Size = new Size(306, 551);
            this.infoTree.TabIndex = 5;
            this.infoTree.DoubleClick += new EventHandler(this.DoubleClickOnInfoTree);
            this.infoTree.MouseClick += new MouseEventHandler(this.MouseClickOnInfoTree);

            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.删除ToolStripMenuItem,
            this.编辑ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(101, 48);

            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new Size(100, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new EventHandler(this.删除ToolStripMenuItem_Click);

            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new Size(100, 22);
            this.编辑ToolStripMenuItem.Text = "编辑";
            this.编辑ToolStripMenuItem.Click += new EventHandler(this.编辑ToolStripMenuItem_Click);

            this.combo_ConditionType.FormattingEnabled = true;
            this.combo_ConditionType.Items.AddRange(new object[] {
            "*计时器",
            "血量百分比",
            "*控制器",
            "移动",
            "*变量检测",
            "版面完成"});
            this.combo_ConditionType.Location = new Point(334, 26);
            this.combo_ConditionType.Name = "combo_ConditionType";
            this.combo_ConditionType.Size = new Size(115, 20);
            this.combo_ConditionType.TabIndex = 6;

            this.combo_Eventtype.FormattingEnabled = true;
            this.combo_Eventtype.Items.AddRange(new object[] {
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
            this.combo_Eventtype.Location = new Point(334, 165);
            this.combo_Eventtype.Name = "combo_Eventtype";
            this.combo_Eventtype.Size = new Size(115, 20);
            this.combo_Eventtype.TabIndex = 7;

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(461, 575);
            this.Controls.Add(this.combo_Eventtype);
            this.Controls.Add(this.combo_ConditionType);
            this.Controls.Add(this.infoTree);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "EditExecuteObjectDlg";
            this.Text = "EditExecuteObjectDlg";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

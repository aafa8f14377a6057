/*
 * A Windows Forms editor that loads ectype definitions from XML files in a working folder and
 * edits one at a time as a graph of layouts. At startup the folder and the Subversion settings are
 * read from the exe configuration. Once the form's control is created, EctypeManager loads every
 * ectype into a tree. Selecting a tree node makes that ectype current, and RefreshInfos rebuilds
 * the view from it: one draggable button per layout and blue arrow lines from each layout's
 * next-layout list, kept side by side in m_Mapping and m_LayoutLines. Edits flip m_bSaved to
 * false, and saving writes through EctypeManager before the tree is rebuilt. The m_bIsInput and
 * m_bNotManual flags keep programmatic refreshes from being read back as user edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using MMOEctypeEditor.Config;
using System.Configuration;
using LuaInterface;
using SharpSvn;
using System.ComponentModel;
using MMOEctypeEditor.Properties;

namespace MMOEctypeEditor
{
    /// <summary>
    /// Main editor window. It holds the current ectype, the button-to-layout mapping, the drawn
    /// connections and the unsaved-changes flag that the handlers below share.
    /// </summary>
    public class EctypeEditor : Form
    {
        /// <summary>
        /// True when there are no unsaved edits. Edit handlers set it to false. A successful
        /// SaveSingleTaskToFile, ClearInfos and RefreshInfos set it to true. Exit, tree selection,
        /// closing and CreateNewEctype check it before losing the current ectype.
        /// </summary>
        public bool m_bSaved = true;
        public bool isLogin = false;
        /// <summary>
        /// Appended to the current directory by LoadLocalData. The leading backslash supplies the
        /// path separator.
        /// </summary>
        public const string file_setting = "\\setting.lua";
        public string path_setting = "";
        /// <summary>
        /// Settings filled by GetAppSettings or LoadLocalData. m_WorkSpace is the folder where
        /// ectype XML files are loaded, saved and versioned. m_LuaSpace and m_XmlSpace are the
        /// export folders for Lua and for separate XML copies.
        /// </summary>
        public string m_UserName;
        public string m_PassWord;
        public string m_LuaSpace;
        public string m_Address;
        public string m_WorkSpace;
        public string m_XmlSpace;
        public List<string> m_EctypeTypes = new List<string>();
        /// <summary>
        /// Last mouse point, in the coordinates of whichever control raised the event: the panel in
        /// PanelMouseUp, or a button in ButtonDown/ButtonMove. CreateNewLayoutButton(null) centres
        /// a new button on it.
        /// </summary>
        public Point m_LateLocation = new Point(0, 0);
        /// <summary>
        /// Set by a left press on a layout button that does not finish a line. ButtonMove drags
        /// only while it is set, and ButtonUp clears it.
        /// </summary>
        public bool m_IsDown = false;
        public LuaTable workConfig;
        /// <summary>
        /// The ectype shown in the editor, or null before one is created or selected. CheckEctype
        /// guards the operations that need it.
        /// </summary>
        public Config.Ectype m_CurrentEctype;
        /// <summary>
        /// True from choosing the add-line menu item until the next left press on a layout button.
        /// While it is set, PanelMouseMove redraws the unfinished line to the cursor.
        /// </summary>
        public bool m_bDrawingLine = false;
        public SvnClient sharpSvnClient = new SvnClient();

        /// <summary>
        /// appSettings keys used by GetAppSettings and SaveAppSettings. Each must exist in the exe
        /// configuration file, because its Value is read or written without a null check.
        /// </summary>
        public const String m_WorkSpaceField = "workSpace";
        public const String m_UserNameField = "name";
        public const String m_PassWordField = "password";
        public const String m_AddressField = "serverPath";
        public const String m_LuaAddressField = "luaSpace";
        public const String m_XMLAddressField = "xmlSpace";

        /// <summary>
        /// Links each layout button on the panel to the Layout it shows. Saving copies button
        /// positions through it, and line drawing and line removal resolve layout ids through it.
        /// </summary>
        public Dictionary<Button, Layout> m_Mapping = new Dictionary<Button, Layout>();
        /// <summary>
        /// Panel graphics that lines are drawn on. Anything drawn with it is lost on the next panel
        /// refresh, which is why each Refresh in this class is followed by RePaint. It is replaced,
        /// and the old one disposed, in InitNewEctype and RefreshInfos.
        /// </summary>
        public Graphics m_Graphics;

        /// <summary>
        /// The single root of the ectype tree. It is set back to null whenever the tree is cleared
        /// so that DataAddTree recreates it.
        /// </summary>
        public TreeNode m_RootTreeNode = null;
        /// <summary>
        /// Lines shown on the panel. A Finished line joins two buttons, and a Drawing line runs
        /// from its start button to a moving point.
        /// </summary>
        public List<LayoutLine> m_LayoutLines = new List<LayoutLine>();
        /// <summary>
        /// The line started by DrawLineBetweenLayouts. ButtonDown completes it.
        /// </summary>
        public LayoutLine m_CurrentLayoutLine = null;
        public bool m_bDragging = false;
        public bool m_GridViewValidate = false;
        /// <summary>
        /// True while ClearInfos clears the grid. OnValueChanged and OnCellValidating then ignore
        /// events raised by that programmatic change.
        /// </summary>
        public bool m_bNotManual = false;
        /// <summary>
        /// Maps each submenu item built by OnHoverRemoveLine to the line it removes. It is cleared
        /// and refilled on each hover.
        /// </summary>
        public Dictionary<ToolStripMenuItem, LayoutLine> m_RemoveLines = new Dictionary<ToolStripMenuItem, LayoutLine>();


        private IContainer components;

        public MenuStrip menuStrip1;
        public ToolStripMenuItem 文件ToolStripMenuItem;
        public ToolStripMenuItem 保存ToolStripMenuItem;
        public ToolStripMenuItem 设置ToolStripMenuItem;
        public ToolStripMenuItem 设置参数ToolStripMenuItem;
        public ToolStripMenuItem 关于ToolStripMenuItem;

        public TreeView treeView;

        public Panel panel1;

        public ContextMenuStrip contextMenuStrip1;

        public ToolStripMenuItem 参数设置ToolStripMenuItem;

        public ToolStripMenuItem 脚本设置ToolStripMenuItem;
        public ToolStripMenuItem 删除版面ToolStripMenuItem;
        public ToolStripMenuItem 添加连线ToolStripMenuItem;
        public ToolStripMenuItem 删除连线ToolStripMenuItem;

        public ContextMenuStrip contextMenuStrip2;

        public ToolStripMenuItem 创建版面ToolStripMenuItem;

        public Label label1;

        public ToolStripMenuItem 创建ToolStripMenuItem;
        public Label label2;

        public TextBox EctypeName;
        private Dictionary<string, Vector2> m_Offset = new Dictionary<string, Vector2>();
        public DataGridView dataGridView1;

        public ContextMenuStrip contextMenuStrip3;

        public ToolStripMenuItem 删除ToolStripMenuItem;

        public DataGridViewTextBoxColumn EnviromentName;
        public DataGridViewTextBoxColumn EnviromentValue;

        /// <summary>
        /// While false, OnValueChanged does not copy the text boxes into the ectype. RefreshInfos
        /// and InitNewEctype clear it before filling the boxes so their TextChanged events are not
        /// read as edits.
        /// </summary>
        public bool m_bIsInput = true;
        public ToolStripMenuItem 退出ToolStripMenuItem;
        private Dictionary<int, string> m_EctypeMap = new Dictionary<int, string>();
        private Dictionary<int, string> m_SceneMap = new Dictionary<int, string>(); 

        public ContextMenuStrip contextMenuStrip4;

        public ToolStripMenuItem updateToolStripMenuItem;
        public ToolStripMenuItem checkOutToolStripMenuItem;
        public ToolStripMenuItem checkInToolStripMenuItem;
        public ToolStripMenuItem deleteToolStripMenuItem;
        public ToolStripSeparator toolStripMenuItem1;
        public ToolStripMenuItem cleanUpToolStripMenuItem;
        public ToolStripMenuItem revertToolStripMenuItem;
        public ToolStripSeparator toolStripMenuItem2;
        public ToolStripMenuItem reloadToolStripMenuItem;
        public ToolStripMenuItem 保存为LuaToolStripMenuItem;

        private ToolStripMenuItem 保存为xmlToolStripMenuItem;
        private Label label13;
        private TextBox text_EctypeID;
        private ToolStripMenuItem toolStripMenuItem3;
        private Label label3;
        private Label label4;
        private TextBox text_exitscene;
        private TextBox text_exitpositionx;
        private TextBox text_exitpositionz;
        private Label label5;
        private Label label6;
        private Label label8;
        private TextBox text_endrotation;
        private ToolStripMenuItem toolStripMenuItem4;

        /// <summary>
        /// Lua state used by the about-menu handler to read and rewrite a Lua table file.
        /// </summary>
        public Lua m_lua = new Lua();

        /// <summary>
        /// InitializeComponent must run first because it creates treeView. The three images are
        /// added in index order: 0 for a read-only XML file, 1 for a writable one and 2 for the
        /// root folder. DataAddTree and the Subversion handlers pick icons by those indexes. Only
        /// settings are read here; the workspace itself is loaded later in OnCreateControl.
        /// </summary>
        public EctypeEditor()
        {
            InitializeComponent();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Resources));
            treeView.ImageList = new ImageList();
            treeView.ImageList.Images.Add((Image)resources.GetObject("treeNode_normal3"));
            treeView.ImageList.Images.Add((Image)resources.GetObject("treeNode_checkout3"));
            treeView.ImageList.Images.Add((Image)resources.GetObject("treeNode_folder"));
            // Keeps the selected node highlighted when the tree loses focus, which matters because
            // the Subversion menu acts on the selected node.
            treeView.HideSelection = false;
            // With OwnerDrawText, node text is drawn by treeView_DrawNode, while lines and icons
            // are still drawn by the control.
            treeView.DrawMode = TreeViewDrawMode.OwnerDrawText;
            treeView.DrawNode += treeView_DrawNode;

            GetAppSettings();
            MMOEctypeEditor.Config.LuaManager.Init();

        }

        /// <summary>
        /// Draws a node's text: white on a blue fill when the node is selected or focused, black
        /// otherwise. A focused node also gets a dotted grey outline.
        /// </summary>
        public void treeView_DrawNode( System.Object sender, DrawTreeNodeEventArgs e)
        {
            System.Drawing.Font nodeFont = e.Node.NodeFont;
            // A node without its own font uses the tree's font.
            if (nodeFont == null) nodeFont = ((TreeView)sender).Font;

            if (((e.State & TreeNodeStates.Selected) != 0) || ((e.State & TreeNodeStates.Focused) != 0))
            {
                SolidBrush drawBrush = new SolidBrush(Color.FromArgb(51, 153, 255));
                Rectangle rect = e.Node.Bounds;
                e.Graphics.FillRectangle(drawBrush, rect);
                drawBrush.Dispose();

                // The text box is one pixel wider on each side and one pixel shorter at top and
                // bottom. For example, bounds at (10,20) sized 50x16 become (9,21) sized 52x14.
                rect = Rectangle.Inflate(e.Bounds, 1, -1);
                e.Graphics.DrawString(e.Node.Text, nodeFont, Brushes.White, rect);
            }
            else
            {
                Rectangle rect = Rectangle.Inflate(e.Bounds, 1, -1);
                e.Graphics.DrawString(e.Node.Text, nodeFont, Brushes.Black, rect);
            }

            if ((e.State & TreeNodeStates.Focused) != 0)
            {
                using (Pen focusPen = new Pen(Color.LightGray))
                {
                    focusPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    Rectangle focusBounds = e.Node.Bounds;
                    // DrawRectangle paints one pixel past the width and height. Shrinking by one
                    // keeps the outline inside the node bounds.
                    focusBounds.Size = new Size(focusBounds.Width - 1,
                    focusBounds.Height - 1);
                    e.Graphics.DrawRectangle(focusPen, focusBounds);
                }
            }
        }


        /// <summary>
        /// Reads the six connection and folder settings from the exe configuration. A key missing
        /// from the file makes its Value access throw.
        /// </summary>
        public void GetAppSettings()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(
               ConfigurationUserLevel.None);
            m_WorkSpace = config.AppSettings.Settings[m_WorkSpaceField].Value;
            m_UserName = config.AppSettings.Settings[m_UserNameField].Value;
            m_PassWord = config.AppSettings.Settings[m_PassWordField].Value;
            m_Address = config.AppSettings.Settings[m_AddressField].Value;
            m_LuaSpace = config.AppSettings.Settings[m_LuaAddressField].Value;
            m_XmlSpace = config.AppSettings.Settings[m_XMLAddressField].Value;
        }

        /// <summary>
        /// Reads the same six settings from setting.lua in the current directory, one per line, in
        /// the order workspace, user name, password, address, Lua folder, XML folder. If the file
        /// is missing, an empty one is created and all six fields become empty strings. A file with
        /// fewer than six lines throws on the missing index.
        /// </summary>
        public void LoadLocalData()
        {
            path_setting = Directory.GetCurrentDirectory() + file_setting;
            if (!File.Exists(path_setting))
            {
                // File.Create returns an open stream, which is closed below so that the new file
                // is not left locked.
                FileStream fs = File.Create(path_setting);

                m_WorkSpace = "";
                m_UserName = "";
                m_PassWord = "";
                m_Address = "";
                m_LuaSpace = "";
                m_XmlSpace = "";

                fs.Close();
            }
            else
            {
                string[] lines = File.ReadAllLines(path_setting);
                m_WorkSpace = lines[0];
                m_UserName = lines[1];
                m_PassWord = lines[2];
                m_Address = lines[3];
                m_LuaSpace = lines[4];
                m_XmlSpace = lines[5];
            }
        }

        /// <summary>
        /// Writes each non-null setting back to the exe configuration; a null field leaves the
        /// stored value as it was. RefreshSection drops the cached appSettings so that later reads
        /// through ConfigurationManager see the saved values.
        /// </summary>
        public void SaveAppSettings()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(
               ConfigurationUserLevel.None);
            if (m_WorkSpace != null)
            {
                config.AppSettings.Settings[m_WorkSpaceField].Value = m_WorkSpace;
            }
            if (m_UserName != null)
            {
                config.AppSettings.Settings[m_UserNameField].Value = m_UserName;
            }
            if (m_PassWord != null)
            {
                config.AppSettings.Settings[m_PassWordField].Value = m_PassWord;
            }
            if (m_Address != null)
            {
                config.AppSettings.Settings[m_AddressField].Value = m_Address;
            }
            if (m_LuaSpace != null)
            {
                config.AppSettings.Settings[m_LuaAddressField].Value = m_LuaSpace;
            }
            if (m_XmlSpace != null)
            {
                config.AppSettings.Settings[m_XMLAddressField].Value = m_XmlSpace;
            }
            config.Save();

            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Adds one tree node for the named ectype under a root that is created on first use. The
        /// node key is the ectype's Name and its text is the FilePath. The icon is 0 when the XML
        /// file is read-only or missing and 1 when it is writable. Returns null if a node with that
        /// key already exists. The tree is expanded only in the call that created the root.
        /// </summary>
        public TreeNode DataAddTree(string Name)
        {
            Config.Ectype ectype = EctypeManager.Instance.GetEctype(Name);
            string key = ectype.Name;
            Boolean created = false;
            if (m_RootTreeNode == null)
            {
                m_RootTreeNode = treeView.Nodes.Add("root", "任务列表", 2, 2);
                created = true;
            }
            // For a workspace of C:\work and FilePath a, the path is C:\work\a.xml.
            string xmlPath = m_WorkSpace + "\\" + ectype.FilePath + ".xml";
            // Starts as true, so a file that does not exist gets the read-only icon.
            bool rdonly = true;
            if (File.Exists(xmlPath))
            {
                FileInfo fi = new FileInfo(xmlPath);
                rdonly = fi.IsReadOnly;
            }
            TreeNode node = null;
            // A duplicate key adds nothing, and the method then returns null.
            if (ectype != null && !m_RootTreeNode.Nodes.ContainsKey(key))
            {
                if (rdonly)
                    node = m_RootTreeNode.Nodes.Add(key, ectype.FilePath, 0, 0);
                else
                    node = m_RootTreeNode.Nodes.Add(key, ectype.FilePath, 1, 1);
            }
            if (created)
                treeView.ExpandAll();
            return node;
        }

        /// <summary>
        /// Reloads all dungeons from the workspace and rebuilds the tree from scratch. A load
        /// exception is shown; the tree and the manager can then be left partly filled.
        /// </summary>
        public void InitWorkSpace()
        {
            if (m_WorkSpace != null && Directory.Exists(m_WorkSpace))
            {
                try
                {
                    // Clearing before Load keeps ectypes whose files were removed from lingering.
                    // Clearing the tree and nulling the root lets DataAddTree rebuild both from
                    // scratch.
                    EctypeManager.Instance.m_Ectypes.Clear();
                    EctypeManager.Instance.Load(m_WorkSpace);
                    treeView.Nodes.Clear();
                    m_RootTreeNode = null;
                    foreach (KeyValuePair<string, Config.Ectype> pair in EctypeManager.Instance.m_Ectypes)
                    {
                        DataAddTree(pair.Key);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// First workspace load, which runs once the form's control exists and after the
        /// constructor has read the settings.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            isLogin = true;
            InitWorkSpace();
        }

        public void 设置参数ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal settings dialog that is given this form.
            SettingDlg settingDlg = new SettingDlg();
            settingDlg.Init(this);
            settingDlg.ShowDialog();
        }

        public void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LuaTable tbl = LuaFile.LoadFileAsLuaTable(m_lua, "E:\\test.lua");
            // With no E:\test.lua (or one whose first value is not a table) nothing is written.
            if (tbl != null)
                LuaFile.WriteLuaToFile(m_lua, "E:\\test2.lua", tbl);
        }

        /// <summary>
        /// A right click on empty panel space opens the create-layout menu, but only when an ectype
        /// is open; otherwise CheckEctype shows its prompt. The repaint afterwards restores lines
        /// erased by Refresh.
        /// </summary>
        public void PanelMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_LateLocation = e.Location;
            if (e.Button == MouseButtons.Right && !CheckEctype())
            {
                contextMenuStrip2.Show(panel1, e.Location);
               
            }
            this.panel1.Refresh();//重绘
            // Any unfinished line is drawn to the panel's top-left corner here.
            RePaint(new Point(0,0));
        }

        /// <summary>
        /// Records the finished line in the model by appending the target layout's LayoutID to the
        /// start layout's layoutIndex. RefreshInfos rebuilds connections from that list, and
        /// RemoveLine undoes it.
        /// </summary>
        public void AddNextToLayout()
        {
            m_Mapping[m_CurrentLayoutLine.start].layoutIndex.Add(m_Mapping[m_CurrentLayoutLine.to].LayoutID);
        }

        /// <summary>
        /// While a line is being drawn, a left press on a button ends the line there, marks it
        /// Finished, clears the drawing flag and records the link. Otherwise the press starts a
        /// drag.
        /// </summary>
        public void ButtonDown( object sender, MouseEventArgs e)
        {
            m_LateLocation = e.Location;
            if (e.Button == MouseButtons.Left)
            {
                if (m_bDrawingLine)
                {
                    m_CurrentLayoutLine.to = sender as Button;
                    m_CurrentLayoutLine.state = LayoutLine.LineState.Finished;
                    //绑定
                    m_bDrawingLine = false;
                    AddNextToLayout();
                    return;
                }
                m_IsDown = true;
            }
        }

       /// <summary>
       /// e.Location is relative to the button, so the button's location plus that offset is the
       /// cursor in panel coordinates. SetButtonPosition then centres the button on it. For
       /// example, a button at (100,100) with the cursor at (60,30) inside it gets a centre of
       /// (160,130) and a top-left of (110,105).
       /// </summary>
       public  void ButtonMove( object sender, MouseEventArgs e)
        {
            m_LateLocation = e.Location;
            if (e.Button == MouseButtons.Left && m_IsDown)
            {
                Button btn = sender as Button;
                SetButtonPosition(btn, new Point(btn.Location.X + m_LateLocation.X ,btn.Location.Y + m_LateLocation.Y));
                this.panel1.Refresh();
                RePaint(new Point(0,0));
            }
        }

        public  void ButtonUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bDragging = false;
                m_IsDown = false;

                // Release marks the layout as edited and stores the button's top-left corner as the
                // layout's location, where CreateNewLayoutButton puts it back.
                Button btn = sender as Button;
                m_Mapping[btn].Location = new Vector2(btn.Location.X, btn.Location.Y);
                m_bSaved = false;
            }

            // A right release shows the layout menu at the click point, in the button's
            // coordinates.
            if (e.Button == MouseButtons.Right)
            {
                Button btn = sender as Button;
                contextMenuStrip1.Show(btn, e.Location);
            }
        }


        /// <summary>
        /// pt is treated as the centre: 50 and 25 are half of the 100x50 button size set in
        /// CreateNewLayoutButton, and GetButtonCenter adds them back. Change all three together.
        /// </summary>
        public void SetButtonPosition(Button btn, Point pt)
        {
            pt.X -= 50;
            pt.Y -= 25;
            btn.Location = pt;
        }

        /// <summary>
        /// Returns true when there is no current ectype, after telling the user. Callers stop when
        /// it returns true.
        /// </summary>
        public bool CheckEctype()
        {
            if (m_CurrentEctype == null)
            {
                MessageBox.Show("请先打开或者创建一个副本");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first name of the form 新版面n, counting n up from 1, that no layout of the
        /// current ectype uses. With 新版面1 and 新版面3 taken, it returns 新版面2. The loop ends because
        /// there are finitely many layouts.
        /// </summary>
        public string GetNewLayoutName()
        {
            int name_count = 1;
            while(true)
            {
                bool isFree = true;
                foreach (Layout pLayout in m_CurrentEctype.m_Layouts)
                {
                    if (pLayout.LayoutName == "新版面" + name_count.ToString())
                    {
                        isFree = false;
                    }
                }
                if (isFree)
                {
                    return "新版面" + name_count.ToString();
                }
                ++name_count;
            }
        }

        /// <summary>
        /// Creates the model layout for a new button. Its constructor receives the current layout
        /// count, so with two layouts it gets 2. The button's top-left corner becomes its Location
        /// and its generated name becomes the caption. It is added to the ectype and to m_Mapping
        /// together.
        /// </summary>
        public void AddLayoutOnUI(Button btn)
        {
            Layout pLayout = new Layout(m_CurrentEctype.m_Layouts.Count);
            pLayout.LayoutName = GetNewLayoutName();
            pLayout.Location = new Vector2(btn.Location.X, btn.Location.Y);
            btn.Text = pLayout.LayoutName;
            m_CurrentEctype.m_Layouts.Add(pLayout);
            m_Mapping.Add(btn, pLayout);
        }

        /// <summary>
        /// Removes the button's layout from the ectype and the button from the panel.
        /// </summary>
        public void RemoveLayoutOnUI(Button btn)
        {
            Layout pLayout = m_Mapping[btn];
            m_CurrentEctype.RemoveLayout(pLayout);
            panel1.Controls.Remove(btn);
        }

        /// <summary>
        /// Copies the trimmed text of the button's child control named View into the caption and
        /// hides that control.
        /// </summary>
        public void ButtonDoubleClick( object sender, System.EventArgs e)
        {
            Button btn = sender as Button;
            TextBox textBox = (TextBox)btn.Controls["View"];
            textBox.Visible = false;
            btn.Text = textBox.Text.Trim();
        }

        /// <summary>
        /// Builds a 100x50 layout button with the drag, line and menu handlers attached. With no
        /// layout it is centred on m_LateLocation. With a layout, the stored top-left Location is
        /// turned into a centre and back, so Location (20,50) gives centre (70,75) and top-left
        /// (20,50) again. The caller must add it to m_Mapping.
        /// </summary>
        public Button CreateNewLayoutButton(Layout layout)
        {
            Button btn = new Button();
            btn.MouseDown += new MouseEventHandler(ButtonDown);
            btn.MouseMove += new MouseEventHandler(ButtonMove);
            btn.MouseUp += new MouseEventHandler(ButtonUp);
            btn.ContextMenuStrip = contextMenuStrip1;
            btn.Size = new Size(100, 50);
            SetButtonPosition(btn, layout == null ? m_LateLocation : new Point((int)layout.Location.x + 50, (int)layout.Location.y + 25));
            btn.Parent = this.panel1;
            btn.Text = layout == null ? "新版面" : layout.LayoutName;
            btn.Show();
            return btn;
        }
        //创建版面
        public void MenuCreateLayout(object sender, System.EventArgs e)
        {
            if(CheckEctype())
                return;
            Button btn = CreateNewLayoutButton(null);
            AddLayoutOnUI(btn);
            m_bSaved = false;
        }
        /// <summary>
        /// Enumerates a copy of the keys, because removing entries from a dictionary while
        /// enumerating its Keys throws. The buttons are removed from the panel but not disposed.
        /// </summary>
        public void ClearUI()
        {
            m_LayoutLines.Clear();
            foreach( Button btn in new List<Button>(m_Mapping.Keys))
            {
                panel1.Controls.Remove(btn);
                m_Mapping.Remove(btn);
            }
        }

        /// <summary>
        /// Refuses while the current ectype has unsaved edits. Otherwise it opens the modal
        /// new-ectype dialog, which is given this form.
        /// </summary>
        public void CreateNewEctype()
        {
            if (m_CurrentEctype != null && !m_bSaved)
            {
                MessageBox.Show("请保存当前副本，再创建新的副本");
                return;
            }

            NewEctypeDlg dlg = new NewEctypeDlg();
            dlg.Init(this);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Sets up a new ectype and saves it at once. The constructor's first two layouts become
        /// the entry and exit at fixed positions. After the save, the workspace is reloaded and
        /// RefreshInfos rebuilds the view from the model, disposing the buttons created here.
        /// m_bIsInput is cleared first so that setting the name box does not write back through
        /// OnValueChanged.
        /// </summary>
        public void InitNewEctype(string name)
        {
            m_bSaved = true;
            m_bIsInput = false;
            ClearInfos();
            if (m_RootTreeNode == null)
            {
                m_RootTreeNode = treeView.Nodes.Add("root", "任务列表", 2, 2);
                treeView.ExpandAll();
            }

            // This node is discarded when InitWorkSpace clears the tree below.
            m_RootTreeNode.Nodes.Add(name, name, 1, 1);

            m_CurrentEctype = new Config.Ectype();

            // Relies on the Ectype constructor creating at least two layouts; indexes 0 and 1
            // throw otherwise.
            m_CurrentEctype.m_Layouts[0].Location = new Vector2(20, 50);
            m_CurrentEctype.m_Layouts[1].Location = new Vector2(625, 410);
            m_CurrentEctype.m_Layouts[0].LayoutName = "入口版面";
            m_CurrentEctype.m_Layouts[1].LayoutName = "出口版面";

            Button btn_beg = CreateNewLayoutButton(m_CurrentEctype.m_Layouts[0]);
            Button btn_end = CreateNewLayoutButton(m_CurrentEctype.m_Layouts[1]);

            btn_beg.Text = "人口版面";
            btn_end.Text = "出口版面";

            m_Mapping.Add(btn_beg, m_CurrentEctype.m_Layouts[0]);
            m_Mapping.Add(btn_end, m_CurrentEctype.m_Layouts[1]);

            if (m_Graphics != null)
                m_Graphics.Dispose();
            m_Graphics = panel1.CreateGraphics();
            m_CurrentEctype.Name = name;
            EctypeName.Text = name;
            // SaveEctype sets FilePath to the name when it is empty, so the file becomes
            // workspace\name.xml.
            SaveEctype();
            this.InitWorkSpace();
            RefreshInfos();

            foreach (TreeNode node in treeView.Nodes)
            {
                if (node.Text == m_CurrentEctype.Name)
                {
                    treeView.SelectedNode = node;
                    break;
                }
            }
            // The form ends in the unsaved state even though the file was just written.
            m_bSaved = false;
        }
        /// <summary>
        /// Inverse of SetButtonPosition: top-left plus half the 100x50 size.
        /// </summary>
        public Point GetButtonCenter(Button btn)
        {
            return new Point(btn.Location.X + 50, btn.Location.Y + 25);
        }

        /// <summary>
        /// Draws the connection as two segments that meet at the integer midpoint. With the arrow
        /// end cap, one arrow sits at the midpoint and one at the target. From (0,0) to (100,41),
        /// the midpoint is (50,20).
        /// </summary>
        public void DrawButtonLines(Point from, Point to, Pen p)
        {
            Point midpoint = new Point((from.X + to.X)/2, (from.Y + to.Y)/2);
            m_Graphics.DrawLine(p, from, midpoint);
            m_Graphics.DrawLine(p, midpoint, to);
        }

        /// <summary>
        /// Draws every line in m_LayoutLines on m_Graphics with an 8-pixel blue pen. Finished lines
        /// run between button centres, and Drawing lines end at pt. The pen is disposed afterwards.
        /// </summary>
        public void RePaint(Point pt)
        {
            Pen pen = new Pen(Color.Blue, 8);
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
            foreach (LayoutLine line in m_LayoutLines)
            {
                if (line.state == LayoutLine.LineState.Finished)
                    DrawButtonLines(GetButtonCenter(line.start), GetButtonCenter(line.to), pen);
                else
                {
                    DrawButtonLines(GetButtonCenter(line.start), pt, pen);
                }
            }
            pen.Dispose();
        }

        /// <summary>
        /// Redraws the unfinished line to the cursor only while a line is being drawn. Refresh
        /// erases the previous frame first.
        /// </summary>
        public void PanelMouseMove(object sender, MouseEventArgs e)
        {
            if (!m_bDrawingLine)
                return;
            this.panel1.Refresh();
            RePaint(e.Location);
        }

        /// <summary>
        /// Starts a line from the button the layout menu was opened on (the menu's SourceControl).
        /// It stays Drawing until ButtonDown finishes it on another button.
        /// </summary>
        public void DrawLineBetweenLayouts(object sender, EventArgs e)
        {
            LayoutLine line = new LayoutLine();
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            ContextMenuStrip menu = menuItem.GetCurrentParent() as ContextMenuStrip;
            line.start = menu.SourceControl as Button;
            line.state = LayoutLine.LineState.Drawing;
            m_CurrentLayoutLine = line;
            m_LayoutLines.Add(line);
            m_bDrawingLine = true;
            m_bSaved = false;
        }

        public void 创建ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            CreateNewEctype();
        }

        /// <summary>
        /// Looks up the line for the clicked submenu item, removes it from the model and the panel,
        /// and repaints.
        /// </summary>
        public void OnRemoveLine(object sender, System.EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem; 
            LayoutLine line = m_RemoveLines[menuItem];
            RemoveLine(line);      
            this.panel1.Refresh();
            RePaint(new Point(0,0));
            m_bSaved = false;
        }

        /// <summary>
        /// Removes the target's LayoutID from the start layout's next list, then the drawn line.
        /// Both buttons must still be in m_Mapping.
        /// </summary>
        public void RemoveLine(LayoutLine line)
        {
            m_Mapping[line.start].layoutIndex.Remove(m_Mapping[line.to].LayoutID);
            m_LayoutLines.Remove(line);
        }

        /// <summary>
        /// Builds a submenu item titled "to" plus the target caption and registers it in
        /// m_RemoveLines so that OnRemoveLine can find its line.
        /// </summary>
        public ToolStripMenuItem CreateMenuItem(LayoutLine line)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Name = line.to.Text;
            menuItem.Size = new System.Drawing.Size(124, 22);
            menuItem.Text = string.Format("to {0}", line.to.Text);
            menuItem.Click += new System.EventHandler(OnRemoveLine);
            m_RemoveLines.Add(menuItem, line);
            return menuItem;
        }

        /// <summary>
        /// Rebuilds the delete-line submenu each time it is hovered, listing the lines that start
        /// at the button the menu was opened on. The old map entries are dropped first so that
        /// stale items do not pile up.
        /// </summary>
        public void OnHoverRemoveLine(object sender, EventArgs e)
        {
            m_RemoveLines.Clear();

            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            menuItem.DropDownItems.Clear();
            ContextMenuStrip menu = menuItem.GetCurrentParent() as ContextMenuStrip;
            Button startButton = menu.SourceControl as Button;
            foreach (LayoutLine pLine in m_LayoutLines)
            {
                if (pLine.start == startButton)
                    menuItem.DropDownItems.Add(CreateMenuItem(pLine));
            }
        }

        public void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        public void MouseOnDataGridView(object sender, DataGridViewCellMouseEventArgs e)
        {
            {
                // RowIndex is -1 for the header row, so only data rows are selected and offered
                // for deletion.
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                {
                    dataGridView1.CurrentRow.Selected = false;
                    dataGridView1.Rows[e.RowIndex].Selected = true;

                    contextMenuStrip3.Show(sender as DataGridView, e.Location);
                }
            }
        }

        /// <summary>
        /// Deletes the first selected grid row and every environment entry whose name and value
        /// both equal that row's cells, so duplicate pairs all go.
        /// </summary>
        public void RemoveRow(object sender, System.EventArgs e)
        {
            if(dataGridView1.SelectedRows != null && dataGridView1.SelectedRows.Count > 0 )
            {
                DataGridViewRow row = dataGridView1.SelectedRows[0];
                m_CurrentEctype.m_Enviroment.RemoveAll(env => env.name == (string)row.Cells[0].Value && env.value == (string)row.Cells[1].Value);
                dataGridView1.Rows.Remove(row);
                m_bSaved = false;
            }
        }

        /// <summary>
        /// Edits the layout of the button the menu was opened on in a modal dialog. RefreshInfos
        /// then rebuilds the view from the model and sets m_bSaved to true, so the flag is set back
        /// to false after it.
        /// </summary>
        public void LayoutParamsSetting(object sender, System.EventArgs e)
        {
            SetLayoutParamsDlg dlg = new SetLayoutParamsDlg();
            Button btn = contextMenuStrip1.SourceControl as Button;
            dlg.Init(this, m_Mapping[btn]);
            dlg.ShowDialog();
            RefreshInfos();
            m_bSaved = false;
        }

        public void LayoutScriptSetting(object sender, System.EventArgs e)
        {
            SetScriptDlg dlg = new SetScriptDlg();
            Button btn = contextMenuStrip1.SourceControl as Button;
            dlg.Init(this, m_Mapping[btn]);
            dlg.ShowDialog();
            RefreshInfos();
            m_bSaved = false;
        }

        /// <summary>
        /// Exits only when there are no unsaved edits; otherwise it asks the user to save first.
        /// </summary>
        public void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(m_bSaved)
            {              
                Application.Exit();
            }
            else
            {
                MessageBox.Show("先保存，再关闭");
            }
        }

        public void RemoveNextToEctype(LayoutLine line)
        {
            
        }

        
        public void 删除连线ToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }
        public void 删除版面ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deleting a layout drops every line that starts or ends on its button, with its model
            // link (RemoveLine). The lines are collected first because a list cannot be changed
            // while it is being enumerated.
            if (DialogResult.No == MessageBox.Show("确定删除版面？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                return;
            Button btn = ((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl as Button;
            List<LayoutLine> lineList = new List<LayoutLine>();
            foreach (LayoutLine line in m_LayoutLines)
            {
                // A null entry stops the whole deletion before anything is removed.
                if (line == null)
                    return;
                if (line.start == btn || line.to == btn)
                    lineList.Add(line);
            }
            foreach (LayoutLine line in lineList)
            {
                RemoveLine(line);
            }

            // Disposing the button also takes it off the panel.
            m_CurrentEctype.RemoveLayout(m_Mapping[btn]);
            btn.Dispose();
            m_bSaved = false;
            this.Refresh();
        }

        public void DataGridViewValidate(object sender, EventArgs e)
        {
            m_GridViewValidate = true;
        }

        /// <summary>
        /// TextChanged handler for the ectype text boxes. It does nothing during ClearInfos, during
        /// form setup before the grid exists, with no ectype, or while RefreshInfos fills the
        /// boxes. An empty name becomes 新副本, and an empty ID or exit scene counts as 0, so clearing
        /// the ID box sets EctypeID to 0.
        /// </summary>
        public void OnValueChanged(object sender, EventArgs e)
        {
            if (m_bNotManual)
                return;
            
            if (!dataGridView1.Created)
                return;
            if (m_CurrentEctype == null)
            {
                MessageBox.Show("请先选择或创建一个副本");
                return;
            }
            if(m_bIsInput)
            {
                m_CurrentEctype.Name = EctypeName.Text.Length > 0 ? EctypeName.Text : "新副本";
                // Text that is not a number, such as "-" or a cleared position, leaves its value
                // unchanged.
                if (int.TryParse(text_EctypeID.Text.Length > 0 ? text_EctypeID.Text : "0", out int id))
                    m_CurrentEctype.EctypeID = id;

                if (int.TryParse(text_exitscene.Text.Length > 0 ? text_exitscene.Text : "0", out int scene))
                    m_CurrentEctype.StoryExitScene = scene;
                // Both boxes must parse before the position changes: "1.5" with an empty Z box
                // leaves it as it was. Parsing uses the current culture.
                if (double.TryParse(text_exitpositionx.Text, out double x) && double.TryParse(text_exitpositionz.Text, out double z))
                    m_CurrentEctype.StoryExitPosition = new Vector2(x, z);
                if (double.TryParse(text_endrotation.Text, out double rotation))
                    m_CurrentEctype.EndRotation = rotation;
                m_bSaved = false;
            }
        }

        public void OnValueChanged()
        {
      
        }

        public void canPK_CheckedChanged(object sender, EventArgs e)
        {
             OnValueChanged(sender,e);
        }

        public void canFly_CheckedChanged(object sender, EventArgs e)
        {
            OnValueChanged(sender, e);
        }

        //检查工作目录
        public bool CheckWorkspacePath()
        {
            if (m_WorkSpace == null || !Directory.Exists(m_WorkSpace))
            {
                MessageBox.Show("请先设置工作目录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Marks the ectype unsaved on any grid cell value change.
        /// </summary>
        public void OnCellValueChanged(System.Object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            m_bSaved = false;
        }

        /// <summary>
        /// Copies each button's top-left corner into its layout, saves the current ectype to the
        /// workspace, then reloads the workspace so the tree shows current files and read-only
        /// icons.
        /// </summary>
        public void 保存ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!CheckWorkspacePath() || CheckEctype())
                return;
            foreach (Button btn in m_Mapping.Keys)
            {
                m_Mapping[btn].Location = new Vector2(btn.Location.X, btn.Location.Y);
            }
            // A save that fails leaves the edits marked unsaved.
            if (!SaveEctype())
                return;
            treeView.Nodes.Clear();
            InitWorkSpace();
            m_bSaved = true;
        }


        /// <summary>
        /// Saves the given ectype, or the current one by default, to workspace\FilePath.xml. An
        /// empty FilePath is set to the ectype's Name first. The path is shown in a message box
        /// before writing.
        /// </summary>
        public Boolean SaveEctype(Config.Ectype ectype = null)
        {
            Config.Ectype etype = ectype == null ? m_CurrentEctype : ectype;
            if (etype.FilePath == null || etype.FilePath.Length == 0)//如果没有文件名,就使用副本名称
            {
                etype.FilePath = etype.Name;
            }
            string xmlPath = m_WorkSpace + "\\" + etype.FilePath + ".xml";
            MessageBox.Show(xmlPath);

            //保存文件（保持表现和数据分离）
            return SaveSingleTaskToFile(etype, xmlPath);
        }

        /// <summary>
        /// Writes through EctypeManager.SaveToFile. An exception is shown and gives false. Success
        /// sets m_bSaved to true even when the saved ectype is not the current one, as in
        /// MapOffsetEctype.
        /// </summary>
        public bool SaveSingleTaskToFile(Config.Ectype ectype, string xmlFilePath)
        {
            if (xmlFilePath == null || xmlFilePath.Length == 0)
            {
                return false;
            }
            
            try
            {
                EctypeManager.SaveToFile(xmlFilePath, ectype);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            m_bSaved = true;
            return true;
        }
        
        /// <summary>
        /// A right click shows the Subversion menu only when a node is selected. Its handlers act
        /// on SelectedNode, not necessarily on the node under the cursor.
        /// </summary>
        public void ButtonClickOnTreeView(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (treeView.SelectedNode != null)
                    contextMenuStrip4.Show(treeView, e.Location);
            }
        }

        /// <summary>
        /// Empties the editing view: disposes the layout buttons, clears m_Mapping, the lines and
        /// the grid, and marks the view saved. The text boxes are left as they are. m_bNotManual
        /// suppresses the grid handlers while rows are cleared.
        /// </summary>
        public void ClearInfos()
        {
            m_bNotManual = true;
            foreach (Button btn in m_Mapping.Keys)
            {
                btn.Dispose();
            }
            m_Mapping.Clear();
            m_LayoutLines.Clear();
            dataGridView1.Rows.Clear();
            m_bSaved = true;
            m_bNotManual = false;
            this.Refresh();
        }

        /// <summary>
        /// Rebuilds the whole view from m_CurrentEctype, which must not be null. m_bIsInput is
        /// cleared first so that setting the boxes is not read back as an edit. Then the view is
        /// cleared, the boxes and grid are filled, buttons are created and lines rebuilt, and the
        /// view is marked saved with input re-enabled.
        /// </summary>
        public void RefreshInfos()
        {
            m_bIsInput = false;
            ClearInfos();
            EctypeName.Text = m_CurrentEctype.Name;
            text_EctypeID.Text = m_CurrentEctype.EctypeID.ToString();
            text_exitscene.Text = m_CurrentEctype.StoryExitScene.ToString();
            text_exitpositionx.Text = m_CurrentEctype.StoryExitPosition.x.ToString();
            // The Z box shows the y component, and OnValueChanged writes (x, z) back in the same
            // order, so the pair round-trips.
            text_exitpositionz.Text = m_CurrentEctype.StoryExitPosition.y.ToString();
            text_endrotation.Text = m_CurrentEctype.EndRotation.ToString();

            //加载变量表数据
            foreach (Enviroment env in m_CurrentEctype.m_Enviroment)
            {
                // Rows.Add returns the new row's index, which is used to fill its two string
                // cells.
                int index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells[0].ValueType = typeof(System.String);
                dataGridView1.Rows[index].Cells[1].ValueType = typeof(System.String);
                dataGridView1.Rows[index].Cells[0].Value = env.name;
                dataGridView1.Rows[index].Cells[1].Value = env.value;
            }

            //加载版面数据
            foreach (Layout pLayout in m_CurrentEctype.m_Layouts)
            {
                Button btn = this.CreateNewLayoutButton(pLayout);
                m_Mapping.Add(btn, pLayout);
            }
            // Connections are rebuilt from each layout's next list (layoutIndex), which
            // AddNextToLayout and RemoveLine keep. An id that matches no layout draws nothing.
            foreach (Button startBtn in m_Mapping.Keys)
            {
                // For each next id, every button is checked. A layout whose id matches gets a
                // line, so two layouts sharing an id would both be linked.
                foreach (int nextLayoutID in m_Mapping[startBtn].layoutIndex)
                {
                    foreach (Button targetBtn in m_Mapping.Keys)
                    {
                        if (nextLayoutID == m_Mapping[targetBtn].LayoutID)
                        {
                            LayoutLine pLayoutLine = new LayoutLine();
                            pLayoutLine.start = startBtn;
                            pLayoutLine.to = targetBtn;
                            pLayoutLine.state = LayoutLine.LineState.Finished;
                            m_LayoutLines.Add(pLayoutLine);
                        }
                    }
                }
            }
                        
            if (m_Graphics != null)
                m_Graphics.Dispose();
            m_Graphics = panel1.CreateGraphics();       
            this.Refresh();
            RePaint(new Point(0, 0));
            m_bSaved = true;
            m_bIsInput = true;
        }

        public void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root node, identified by its title text, is not an ectype and is ignored.
            if (treeView.SelectedNode.Text == "任务列表")
            {
                treeView.SelectedNode.Checked = false;
                return;
            }
            // Switching dungeons only loads the new one when there are no unsaved edits. Otherwise
            // the user is asked to save, discard, or cancel. Cancel, or a save that fails, keeps the
            // current view.
            if (m_bSaved)
            {
                string treeText = treeView.SelectedNode.Text;
                // Node text is the ectype's FilePath as set by DataAddTree.
                m_CurrentEctype = EctypeManager.Instance.FindEctype(treeText);
                RefreshInfos();
            }
            else
            {
                DialogResult dr = MessageBox.Show(" 数据已更改，是否保存？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (DialogResult.Yes == dr)
                {
                    if (!SaveEctype())
                        return;
                    // After Yes or No, the tree is rebuilt and the view cleared, so the newly
                    // chosen ectype is not displayed until it is selected again.
                    treeView.Nodes.Clear();
                    InitWorkSpace();
                    ClearInfos();
                    m_bSaved = true;
                }
                else if (DialogResult.No == dr)
                {
                    InitWorkSpace();
                    ClearInfos();
                    m_bSaved = true;
                }
            }
        }

        //svn操作
        //更新
        public void updateToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The node text is used as the ectype key and as the file name, workspace\text.xml.
            // After a Subversion update, the icon is reset from the file's read-only attribute.
            string treeText = treeView.SelectedNode.Text;
            if (EctypeManager.Instance.GetEctype(treeText) != null)
            {
                Cursor = Cursors.WaitCursor;

                try
                {
                   sharpSvnClient.Update(m_WorkSpace + "\\" + treeText + ".xml");
                }
                catch (SvnException svnException)
                {
                    Cursor = Cursors.Arrow;
                    MessageBox.Show(svnException.Message + "\nError: " + svnException.SvnErrorCode + Environment.NewLine,
                                        "svn update error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string xmlPath = m_WorkSpace + "\\" + treeText + ".xml";
                bool rdonly = true;
                if (File.Exists(xmlPath))
                {
                    FileInfo fi = new FileInfo(xmlPath);
                    rdonly = fi.IsReadOnly;
                }
                treeView.SelectedNode.ImageIndex = rdonly ? 0 : 1;
                treeView.SelectedNode.SelectedImageIndex = rdonly ? 0 : 1;
                Cursor = Cursors.Arrow;
            }
        }

        //check out
        public void checkOutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string treeText = treeView.SelectedNode.Text;
            if (EctypeManager.Instance.GetEctype(treeText) != null)
            {
                string xmlPath = m_WorkSpace + "\\" + treeText + ".xml";
                bool rdonly = true;
                if (File.Exists(xmlPath))
                {
                    FileInfo fi = new FileInfo(xmlPath);
                    rdonly = fi.IsReadOnly;
                }
                if (!rdonly)//如果已经可写则不需要再check out
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;
                
                try
                {
                    // The lock is taken with an empty comment before the commit.
                    sharpSvnClient.Lock(xmlPath, "");
                    sharpSvnClient.Commit(xmlPath);
                }
                catch (SvnException svnException)
                {
                    Cursor = Cursors.Arrow;
                    MessageBox.Show(svnException.Message + "\nError: " + svnException.SvnErrorCode + Environment.NewLine,
                                      "svn checkout error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Cursor = Cursors.Arrow;

                rdonly = true;
                if (File.Exists(xmlPath))
                {
                    FileInfo fi = new FileInfo(xmlPath);
                    rdonly = fi.IsReadOnly;
                }
                if (!rdonly)//操作成功则改变树节点的图标，否则说明check out失败
                {
                    treeView.SelectedNode.ImageIndex = 1;
                    treeView.SelectedNode.SelectedImageIndex = 1;
                }
                else
                {
                    MessageBox.Show("Checkout失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        //check in
        public void checkInToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string treeText = treeView.SelectedNode.Text;
            if (EctypeManager.Instance.GetEctype(treeText) != null)
            {
                Cursor = Cursors.WaitCursor;
                string xmlPath = m_WorkSpace + "\\" + treeText + ".xml";
                // An unlock error is judged by the file returning to read-only (a file that is not
                // locked already is), so a later check-in can still commit. A commit error is shown.
                try
                {
                    sharpSvnClient.Unlock(xmlPath);
                }
                catch (SvnException)
                {
                }
                try
                {
                    SvnCommitArgs ca = new SvnCommitArgs();
                    ca.LogMessage = "save task";
                    sharpSvnClient.Commit(xmlPath, ca);
                }
                catch (SvnException svnException)
                {
                    Cursor = Cursors.Arrow;
                    MessageBox.Show(svnException.Message + "\nError: " + svnException.SvnErrorCode + Environment.NewLine,
                                      "svn checkin error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Cursor = Cursors.Arrow;

                bool rdonly = true;
                if (File.Exists(xmlPath))
                {
                    FileInfo fi = new FileInfo(xmlPath);
                    rdonly = fi.IsReadOnly;
                }
                if (rdonly)
                {
                    treeView.SelectedNode.ImageIndex = 0;
                    treeView.SelectedNode.SelectedImageIndex = 0;
                }
                else
                {
                    MessageBox.Show("Checkin失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        //delete
        public void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string treeText = treeView.SelectedNode.Text;
            if (EctypeManager.Instance.GetEctype(treeText) != null)
            {
                if (MessageBox.Show("确定删除吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation)
                    == DialogResult.OK)
                {
                    string xmlPath = m_WorkSpace + "\\" + treeText + ".xml";
                    bool rdonly = false;
                    if (File.Exists(xmlPath))
                    {
                        FileInfo fi = new FileInfo(xmlPath);
                        rdonly = fi.IsReadOnly;
                    }
                    if (rdonly)
                    {
                        MessageBox.Show("请先Checkout任务！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        SvnDeleteArgs sda = new SvnDeleteArgs();
                        sda.LogMessage = "delete task";
                        sharpSvnClient.Delete(xmlPath,sda);

                        SvnCommitArgs ca = new SvnCommitArgs();
                        ca.LogMessage = "delete task";
                        sharpSvnClient.Commit(xmlPath, ca);

                    }
                    catch (SvnException svnException)
                    {
                        Cursor = Cursors.Arrow;
                        MessageBox.Show(svnException.Message + "\nError: " + svnException.SvnErrorCode + Environment.NewLine,
                                          "svn delete error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    Cursor = Cursors.Arrow;
                    if (File.Exists(xmlPath))
                    {
                        MessageBox.Show("删除任务失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        treeView.SelectedNode.Remove();
                        EctypeManager.Instance.RemoveEctype(treeText);
                    }
                    catch
                    {
                    }
                    
                }
            }
        }

        //cleanup
        public void cleanUpToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (m_WorkSpace == null || !Directory.Exists(m_WorkSpace))
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                sharpSvnClient.CleanUp(m_WorkSpace);
            }
            catch (SvnException svnException)
            {
                MessageBox.Show(svnException.Message + "\nError: " + svnException.SvnErrorCode + Environment.NewLine,
                                    "svn cleanup error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Arrow;
        }

        //revert
        public void revertToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (m_WorkSpace == null || !Directory.Exists(m_WorkSpace))
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                sharpSvnClient.Revert(m_WorkSpace);
            }
            catch (SvnException svnException)
            {
                MessageBox.Show(svnException.Message + "\nError: " + svnException.SvnErrorCode + Environment.NewLine,
                                    "svn revert error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Arrow;
        }

        //reload
        public void reloadToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string treeText = treeView.SelectedNode.Text;
            if (EctypeManager.Instance.GetEctype(treeText) != null)
            {
                if (MessageBox.Show("确定重新加载吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation)
                    == DialogResult.OK)
                {
                    string xmlPath = m_WorkSpace + "\\" + treeText + ".xml";
                    try
                    {
                        // The reloaded dungeon replaces the one in memory before it is shown.
                        m_CurrentEctype = EctypeManager.LoadFromXml(xmlPath, typeof(Config.Ectype)) as Config.Ectype;
                        EctypeManager.Instance.ModifyEctype(m_CurrentEctype);
                        RefreshInfos();
                    }
                    catch
                    {
                        MessageBox.Show("重新加载任务失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

       /// <summary>
       /// Rebuilds the whole environment list from all grid rows on each cell validation.
       /// EditedFormattedValue includes the text still being typed in the current cell. Rows with
       /// an empty name or value, such as the blank new row, are skipped. It marks the ectype
       /// unsaved even when leaving a cell without an edit, and it needs a current ectype.
       /// </summary>
       public void OnCellValidating(Object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            if (m_bNotManual)
                return;
            m_CurrentEctype.m_Enviroment.Clear();
            foreach (DataGridViewRow row in  dataGridView1.Rows)
            {
                string key = row.Cells[0].EditedFormattedValue.ToString();
                string val = row.Cells[1].EditedFormattedValue.ToString();
                if (key == "" || val == "")
                    continue;
                MMOEctypeEditor.Config.Enviroment param = new MMOEctypeEditor.Config.Enviroment(key, val);
                m_CurrentEctype.m_Enviroment.Add(param);
            }
            m_bSaved = false;
        }

        /// <summary>
        /// Redraws the lines after a key is released.
        /// </summary>
        public void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.panel1.Refresh();
            RePaint(new Point(0, 0));
        }

        /// <summary>
        /// Closing with unsaved edits asks the user to save, discard, or cancel. Cancel, or a save
        /// that fails, keeps the window open.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!m_bSaved)
            {
                DialogResult dr = MessageBox.Show(" 数据已更改，是否保存？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (DialogResult.Yes == dr)
                {
                    // Keeps the window open when the save fails.
                    e.Cancel = !SaveEctype();
                }
                else if (DialogResult.No == dr)
                {
                    // The edits are dropped and the window closes.
                }
                else
                    e.Cancel = true;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Returns false, after a prompt, when the Lua folder is unset or missing.
        /// </summary>
        public bool CheckLuaSpacePath()
        {
            if (m_LuaSpace == null || !Directory.Exists(m_LuaSpace))
            {
                MessageBox.Show("请先设置工作目录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exports the current ectype as Lua after syncing button positions, then reloads the
        /// workspace tree. It checks the workspace folder, not the Lua folder, and does not change
        /// m_bSaved.
        /// </summary>
        public void 保存为LuaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckWorkspacePath() || CheckEctype())
                return;
            foreach (Button btn in m_Mapping.Keys)
            {
                m_Mapping[btn].Location = new Vector2(btn.Location.X, btn.Location.Y);
            }
            SaveEctypeToLua();
            treeView.Nodes.Clear();
            InitWorkSpace();
        }

        /// <summary>
        /// Writes to m_LuaSpace\FilePath.lua. An empty FilePath is set to the ectype's Name, which
        /// also changes later XML paths.
        /// </summary>
        public Boolean SaveEctypeToLua()
        {
            if (m_CurrentEctype.FilePath == null || m_CurrentEctype.FilePath.Length == 0)//如果没有文件名,就使用副本名称
            {
                m_CurrentEctype.FilePath = m_CurrentEctype.Name;
            }
            string luaPath = m_LuaSpace + "\\" + m_CurrentEctype.FilePath + ".lua";

            return SaveSingleTaskToLuaFile(m_CurrentEctype, luaPath);
        }

        public bool SaveSingleTaskToLuaFile(Config.Ectype ectype, string luaFilePath)
        {
            if (luaFilePath == null || luaFilePath.Length == 0)
            {
                return false;
            }

            try
            {
                EctypeManager.SaveToLua(luaFilePath, ectype);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as SaveSingleTaskToFile but writes through EctypeManager.SaveToXml and
        /// leaves m_bSaved as it is.
        /// </summary>
        public bool SaveSingleTaskToXmlFile(Config.Ectype ectype, string xmlFilePath)
        {
            if (xmlFilePath == null || xmlFilePath.Length == 0)
            {
                return false;
            }

            try
            {
                EctypeManager.SaveToXml(xmlFilePath, ectype);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        //检查XML目录
        public bool CheckXmlPath()
        {
            if (m_XmlSpace == null || !Directory.Exists(m_XmlSpace))
            {
                MessageBox.Show("请先设置工作目录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Saves to m_XmlSpace\FilePath.xml, using the Name when FilePath is empty, and shows the
        /// path first.
        /// </summary>
        public bool SaveEctypeToXml(Config.Ectype ectype)
        {
            if (ectype.FilePath == null || ectype.FilePath.Length == 0)//如果没有文件名,就使用副本名称
            {
                ectype.FilePath = ectype.Name;
            }
            string xmlPath = m_XmlSpace + "\\" + ectype.FilePath + ".xml";
            MessageBox.Show(xmlPath);
            return SaveSingleTaskToXmlFile(ectype, xmlPath);
        }

        /// <summary>
        /// Exports the current ectype to the XML folder after copying button positions into its
        /// layouts, then reports the result.
        /// </summary>
        private void 保存为xmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckXmlPath() || CheckEctype())
                return;
            foreach (Button btn in m_Mapping.Keys)
            {
                m_Mapping[btn].Location = new Vector2(btn.Location.X, btn.Location.Y);
            }
            if (SaveEctypeToXml(m_CurrentEctype))
                MessageBox.Show("保存XML文件成功");
            else
                MessageBox.Show("保存失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Exports every ectype held by EctypeManager to the XML folder, stopping at the first
        /// failure with that file name. SaveEctypeToXml shows a path message box for each one.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (!CheckXmlPath())
                return;
            foreach (Button btn in m_Mapping.Keys)
            {
                m_Mapping[btn].Location = new Vector2(btn.Location.X, btn.Location.Y);
            }
            foreach (Config.Ectype pEctype in EctypeManager.Instance.m_Ectypes.Values)
            {
                if (!SaveEctypeToXml(pEctype))
                {
                    MessageBox.Show(string.Format("保存到{0}失败", pEctype.FilePath));
                    return;
                }
                    
            }
            MessageBox.Show("保存XML文件成功"); 
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {                        
            // The open dungeon, with its unsaved edits, is the one that is shifted and saved; once
            // saved (a cancel leaves m_bSaved as it was), the window shows the shifted values.
            EctypeManager.Instance.ModifyEctype(m_CurrentEctype);
            MapOffset dlg = new MapOffset();
            dlg.Init(this);
            dlg.ShowDialog();         
            if (m_CurrentEctype != null && m_bSaved)
                RefreshInfos();
        }

        /// <summary>
        /// Shifts and re-saves every loaded ectype. The exit scene id is mapped to a name by
        /// sceneMap and then to an offset, so exit scene 3 with sceneMap[3] = A uses offset[A].
        /// sceneMap must contain each exit scene id, or the lookup throws. When ectypeMap names the
        /// ectype id and offset has that name, its transmit positions, layout start points and
        /// revive points move too. Every ectype is saved, shifted or not.
        /// </summary>
        public void MapOffsetEctype(Dictionary<string, Vector2> offset, Dictionary<int, string> ectypeMap, Dictionary<int, string> sceneMap)
        {
            foreach (Config.Ectype pEctype in EctypeManager.Instance.m_Ectypes.Values)
            {
                if(offset.ContainsKey(sceneMap[pEctype.StoryExitScene]))
                {
                    Vector2 sceneOffset = offset[sceneMap[pEctype.StoryExitScene]];
                    pEctype.StoryExitPosition += sceneOffset;
                }

                if (ectypeMap.ContainsKey(pEctype.EctypeID))
                {
                    string name = ectypeMap[pEctype.EctypeID];
                    if (offset.ContainsKey(name))
                    {
                        Vector2 ectypeOffset = offset[name];
                       
                        foreach (var pLayout in pEctype.Layouts)
                        {
                            foreach (var pEvent in pLayout.SuffixEvents)
                            {
                                // Only events of type TRANSMIT are cast to Transmit and moved.
                                if (pEvent.Type == EventType.TRANSMIT)
                                {
                                    (pEvent as Transmit).Position += ectypeOffset;                                   
                                }
                            }
                            pLayout.InitPos += ectypeOffset;
                            pLayout.RevivePoint += ectypeOffset;
                        }
                        // Each SaveEctype call shows its path and, on success, sets m_bSaved to
                        // true.
                        SaveEctype(pEctype);
                    }
                    else
                        SaveEctype(pEctype);
                }
                else
                    SaveEctype(pEctype); 
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menus created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the controls and wires the events used above. The panel's Paint handler redraws
        /// the lines to the cursor in panel coordinates, so an unfinished line survives a repaint.
        /// Each text box's TextChanged goes to OnValueChanged, grid CellValidating to
        /// OnCellValidating, and hovering the delete-line item fills its submenu. The name box is
        /// disabled, and the form is fixed at 1024x768 because its minimum and maximum sizes match.
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.创建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存为xmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存为LuaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeView = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.创建版面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.参数设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.脚本设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除版面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加连线ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除连线ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.EctypeName = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.EnviromentName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnviromentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cleanUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.revertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.reloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label13 = new System.Windows.Forms.Label();
            this.text_EctypeID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.text_exitscene = new System.Windows.Forms.TextBox();
            this.text_exitpositionx = new System.Windows.Forms.TextBox();
            this.text_exitpositionz = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.text_endrotation = new System.Windows.Forms.TextBox();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip3.SuspendLayout();
            this.contextMenuStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.设置ToolStripMenuItem,
            this.关于ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1008, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.创建ToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.toolStripMenuItem4,
            this.保存为xmlToolStripMenuItem,
            this.toolStripMenuItem3,
            this.保存为LuaToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.文件ToolStripMenuItem.Text = "文件";
            // 
            // 创建ToolStripMenuItem
            // 
            this.创建ToolStripMenuItem.Name = "创建ToolStripMenuItem";
            this.创建ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.创建ToolStripMenuItem.Text = "新建";
            this.创建ToolStripMenuItem.Click += new System.EventHandler(this.创建ToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 保存为xmlToolStripMenuItem
            // 
            this.保存为xmlToolStripMenuItem.Name = "保存为xmlToolStripMenuItem";
            this.保存为xmlToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.保存为xmlToolStripMenuItem.Text = "保存为xml";
            this.保存为xmlToolStripMenuItem.Click += new System.EventHandler(this.保存为xmlToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem3.Text = "导出所有XML";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.设置参数ToolStripMenuItem});
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.设置ToolStripMenuItem.Text = "设置";
            // 
            // 设置参数ToolStripMenuItem
            // 
            this.设置参数ToolStripMenuItem.Name = "设置参数ToolStripMenuItem";
            this.设置参数ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.设置参数ToolStripMenuItem.Text = "设置参数";
            this.设置参数ToolStripMenuItem.Click += new System.EventHandler(this.设置参数ToolStripMenuItem_Click);
            // 
            // 关于ToolStripMenuItem
            // 
            this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            this.关于ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.关于ToolStripMenuItem.Text = "关于";
            this.关于ToolStripMenuItem.Click += new System.EventHandler(this.关于ToolStripMenuItem_Click);
            // 
            // 保存为LuaToolStripMenuItem
            // 
            this.保存为LuaToolStripMenuItem.Name = "保存为LuaToolStripMenuItem";
            this.保存为LuaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.保存为LuaToolStripMenuItem.Text = "保存为Lua";
            this.保存为LuaToolStripMenuItem.Click += new System.EventHandler(this.保存为LuaToolStripMenuItem_Click);
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView.Location = new System.Drawing.Point(0, 28);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(236, 689);
            this.treeView.TabIndex = 1;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ButtonClickOnTreeView);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.ContextMenuStrip = this.contextMenuStrip2;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(253, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(755, 489);
            this.panel1.TabIndex = 2;
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelMouseMove);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler((s, e) => RePaint(panel1.PointToClient(Control.MousePosition)));
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PanelMouseUp);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.创建版面ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(125, 26);
            // 
            // 创建版面ToolStripMenuItem
            // 
            this.创建版面ToolStripMenuItem.Name = "创建版面ToolStripMenuItem";
            this.创建版面ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.创建版面ToolStripMenuItem.Text = "创建版面";
            this.创建版面ToolStripMenuItem.Click += new System.EventHandler(this.MenuCreateLayout);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("黑体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(15, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "版面设置：\r\n";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.参数设置ToolStripMenuItem,
            this.脚本设置ToolStripMenuItem,
            this.删除版面ToolStripMenuItem,
            this.添加连线ToolStripMenuItem,
            this.删除连线ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 114);
            // 
            // 参数设置ToolStripMenuItem
            // 
            this.参数设置ToolStripMenuItem.Name = "参数设置ToolStripMenuItem";
            this.参数设置ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.参数设置ToolStripMenuItem.Text = "参数设置";
            this.参数设置ToolStripMenuItem.Click += new System.EventHandler(this.LayoutParamsSetting);
            // 
            // 脚本设置ToolStripMenuItem
            // 
            this.脚本设置ToolStripMenuItem.Name = "脚本设置ToolStripMenuItem";
            this.脚本设置ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.脚本设置ToolStripMenuItem.Text = "脚本设置";
            this.脚本设置ToolStripMenuItem.Click += new System.EventHandler(this.LayoutScriptSetting);
            // 
            // 删除版面ToolStripMenuItem
            // 
            this.删除版面ToolStripMenuItem.Name = "删除版面ToolStripMenuItem";
            this.删除版面ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除版面ToolStripMenuItem.Text = "删除版面";
            this.删除版面ToolStripMenuItem.Click += new System.EventHandler(this.删除版面ToolStripMenuItem_Click);
            // 
            // 添加连线ToolStripMenuItem
            // 
            this.添加连线ToolStripMenuItem.Name = "添加连线ToolStripMenuItem";
            this.添加连线ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.添加连线ToolStripMenuItem.Text = "添加连线";
            this.添加连线ToolStripMenuItem.Click += new System.EventHandler(this.DrawLineBetweenLayouts);
            // 
            // 删除连线ToolStripMenuItem
            // 
            this.删除连线ToolStripMenuItem.Name = "删除连线ToolStripMenuItem";
            this.删除连线ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.删除连线ToolStripMenuItem.Text = "删除连线";
            this.删除连线ToolStripMenuItem.Click += new System.EventHandler(this.删除连线ToolStripMenuItem_Click);
            this.删除连线ToolStripMenuItem.MouseHover += new System.EventHandler(this.OnHoverRemoveLine);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(269, 536);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "文 件 名:";
            // 
            // EctypeName
            // 
            this.EctypeName.Enabled = false;
            this.EctypeName.Location = new System.Drawing.Point(380, 533);
            this.EctypeName.Name = "EctypeName";
            this.EctypeName.Size = new System.Drawing.Size(100, 21);
            this.EctypeName.TabIndex = 3;
            this.EctypeName.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EnviromentName,
            this.EnviromentValue});
            this.dataGridView1.Location = new System.Drawing.Point(709, 536);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(287, 178);
            this.dataGridView1.TabIndex = 23;
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MouseOnDataGridView);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.OnCellValidating);
            this.dataGridView1.Validated += new System.EventHandler(this.DataGridViewValidate);
            // 
            // EnviromentName
            // 
            this.EnviromentName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.EnviromentName.HeaderText = "环境变量名";
            this.EnviromentName.Name = "EnviromentName";
            this.EnviromentName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EnviromentName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EnviromentValue
            // 
            this.EnviromentValue.HeaderText = "值";
            this.EnviromentValue.Name = "EnviromentValue";
            this.EnviromentValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EnviromentValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(101, 26);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.RemoveRow);
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem,
            this.checkOutToolStripMenuItem,
            this.checkInToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem1,
            this.cleanUpToolStripMenuItem,
            this.revertToolStripMenuItem,
            this.toolStripMenuItem2,
            this.reloadToolStripMenuItem});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.contextMenuStrip4.Size = new System.Drawing.Size(133, 170);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.updateToolStripMenuItem.Text = "Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // checkOutToolStripMenuItem
            // 
            this.checkOutToolStripMenuItem.Name = "checkOutToolStripMenuItem";
            this.checkOutToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.checkOutToolStripMenuItem.Text = "CheckOut";
            this.checkOutToolStripMenuItem.Click += new System.EventHandler(this.checkOutToolStripMenuItem_Click);
            // 
            // checkInToolStripMenuItem
            // 
            this.checkInToolStripMenuItem.Name = "checkInToolStripMenuItem";
            this.checkInToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.checkInToolStripMenuItem.Text = "CheckIn";
            this.checkInToolStripMenuItem.Click += new System.EventHandler(this.checkInToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(129, 6);
            // 
            // cleanUpToolStripMenuItem
            // 
            this.cleanUpToolStripMenuItem.Name = "cleanUpToolStripMenuItem";
            this.cleanUpToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.cleanUpToolStripMenuItem.Text = "CleanUp";
            this.cleanUpToolStripMenuItem.Click += new System.EventHandler(this.cleanUpToolStripMenuItem_Click);
            // 
            // revertToolStripMenuItem
            // 
            this.revertToolStripMenuItem.Name = "revertToolStripMenuItem";
            this.revertToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.revertToolStripMenuItem.Text = "Revert";
            this.revertToolStripMenuItem.Click += new System.EventHandler(this.revertToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(129, 6);
            // 
            // reloadToolStripMenuItem
            // 
            this.reloadToolStripMenuItem.Name = "reloadToolStripMenuItem";
            this.reloadToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.reloadToolStripMenuItem.Text = "Reload";
            this.reloadToolStripMenuItem.Click += new System.EventHandler(this.reloadToolStripMenuItem_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(269, 570);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 31;
            this.label13.Text = "副 本 ID";
            // 
            // text_EctypeID
            // 
            this.text_EctypeID.Location = new System.Drawing.Point(380, 564);
            this.text_EctypeID.Name = "text_EctypeID";
            this.text_EctypeID.Size = new System.Drawing.Size(100, 21);
            this.text_EctypeID.TabIndex = 34;
            this.text_EctypeID.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(269, 606);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 35;
            this.label3.Text = "离开场景";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(269, 638);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 36;
            this.label4.Text = "离开位置";
            // 
            // text_exitscene
            // 
            this.text_exitscene.Location = new System.Drawing.Point(380, 603);
            this.text_exitscene.Name = "text_exitscene";
            this.text_exitscene.Size = new System.Drawing.Size(100, 21);
            this.text_exitscene.TabIndex = 37;
            this.text_exitscene.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // text_exitpositionx
            // 
            this.text_exitpositionx.Location = new System.Drawing.Point(380, 634);
            this.text_exitpositionx.Name = "text_exitpositionx";
            this.text_exitpositionx.Size = new System.Drawing.Size(100, 21);
            this.text_exitpositionx.TabIndex = 38;
            this.text_exitpositionx.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // text_exitpositionz
            // 
            this.text_exitpositionz.Location = new System.Drawing.Point(530, 635);
            this.text_exitpositionz.Name = "text_exitpositionz";
            this.text_exitpositionz.Size = new System.Drawing.Size(100, 21);
            this.text_exitpositionz.TabIndex = 39;
            this.text_exitpositionz.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(363, 638);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 40;
            this.label5.Text = "X";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(513, 637);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 41;
            this.label6.Text = "Z";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(269, 668);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 44;
            this.label8.Text = "完成朝向(Y):";
            // 
            // text_endrotation
            // 
            this.text_endrotation.Location = new System.Drawing.Point(380, 665);
            this.text_endrotation.Name = "text_endrotation";
            this.text_endrotation.Size = new System.Drawing.Size(100, 21);
            this.text_endrotation.TabIndex = 45;
            this.text_endrotation.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem4.Text = "修改偏移";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // EctypeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.text_endrotation);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.text_exitpositionz);
            this.Controls.Add(this.text_exitpositionx);
            this.Controls.Add(this.text_exitscene);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.text_EctypeID);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.EctypeName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 768);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "EctypeEditor";
            this.Text = "EctypeEditor";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip3.ResumeLayout(false);
            this.contextMenuStrip4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

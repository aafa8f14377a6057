/*
 * Edits one dungeon layout in place. Init copies the layout's id, name, type, area, revive point,
 * start position, rotation, effect id, transmit flag and finish headcount into the controls. Three
 * buttons open child dialogs that receive the layout object itself: two LayoutEnterDlg instances
 * for the enter and exit lists, and a CompleteConditionDlg for the complete conditions and suffix
 * events. Confirm parses every box first and only then assigns the layout's properties, so one bad
 * number leaves the layout untouched. Cancel skips writing back the boxes of this form. It does
 * not undo anything the child dialogs did to the layout, since they hold the same object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
using MMOEctypeEditor.CompleteConditionDlgs;

namespace MMOEctypeEditor
{
    public class SetLayoutParamsDlg : Form
    {
        /// <summary>
        /// Which list of the layout LayoutEnterDlg edits: m_Enters or m_Exits.
        /// </summary>
        public enum EditType { ENTER, EXIT }

        public EctypeEditor parent = null;
        /// <summary>
        /// This is the object the child dialogs and confirm work on; it is never copied.
        /// </summary>
        public Layout m_CurrentLayout = null;

        public SetLayoutParamsDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The type combo lists the LayoutType values from ENTER on and the area combo the AreaType
        /// values from CURVE on, so SelectedIndex is the enum value (NONE gives -1, no selection).
        /// </summary>
        public void Init(EctypeEditor parent, Layout layout)
        {
            this.parent = parent;
            this.m_CurrentLayout = layout;

            // The id is only displayed in a read-only box and is never written back.
            text_ID.Text = layout.LayoutID.ToString();
            text_Name.Text = layout.LayoutName;
            combo_Type.SelectedIndex = (int)layout.LayoutType;
            // An area of any other kind leaves the area combo unselected and the curve and circle
            // boxes empty.
            if (layout.LayoutArea is CurveArea)
            {
                combo_Area.SelectedIndex = (int)AreaType.CURVE;
                text_CurveID.Text = (layout.LayoutArea as CurveArea).CurveID.ToString();
            }
            else if (layout.LayoutArea is CircularArea)
            {
                CircularArea circle = layout.LayoutArea as CircularArea;
                combo_Area.SelectedIndex = (int)AreaType.CIRCULAR;
                text_CircleX.Text = circle.Pos.x.ToString();
                text_CircleY.Text = circle.Pos.y.ToString();
                text_Radius.Text = circle.Radius.ToString();
            }
            // These boxes are always filled, so confirm can parse them without the user touching
            // them.
            text_ReviveX.Text = layout.RevivePoint.x.ToString();
            text_ReviveY.Text = layout.RevivePoint.y.ToString();
            text_InitX.Text = layout.InitPos.x.ToString();
            text_InitY.Text = layout.InitPos.y.ToString();
            text_Rotation.Text = layout.InitRotation.ToString();
            text_GFXID.Text = layout.GFXID.ToString();
            check_Transmit.Checked = layout.BTransmit;
            text_DragCount.Text = layout.FinishConditionOfPeople.ToString();
        }

        public void button_Enters_Click(object sender, EventArgs e)
        {
            // This is modal, and it edits the layout's enter list directly, before this dialog is
            // confirmed.
            LayoutEnterDlg dlg = new LayoutEnterDlg();
            dlg.Init(this, m_CurrentLayout, EditType.ENTER);
            dlg.ShowDialog();
        }

        public void button_Exits_Click(object sender, EventArgs e)
        {
            LayoutEnterDlg dlg = new LayoutEnterDlg();
            dlg.Init(this, m_CurrentLayout, EditType.EXIT);
            dlg.ShowDialog();
        }

        public void button_Conditions_Click(object sender, EventArgs e)
        {
            CompleteConditionDlg dlg = new CompleteConditionDlg();
            // The condition editor gets the layout's own condition list and suffix events, not
            // copies.
            dlg.Init(this, m_CurrentLayout.m_CompleteConditions, m_CurrentLayout.suffixEvents);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Every box is parsed before the layout is touched, so a FormatException leaves the layout
        /// as it was and the dialog open. Only the boxes of the chosen area kind are read; with no
        /// kind chosen the area stays as it is.
        /// </summary>
        public void button_Commit_Click(object sender, EventArgs e)
        {
            Area area = m_CurrentLayout.LayoutArea;
            // With nothing selected the index is -1, and that cast matches neither branch below.
            AreaType areaType = (AreaType)combo_Area.SelectedIndex;
            if (areaType == AreaType.CURVE)
            {
                // A new area replaces the old one. The boxes of the kind that was not chosen are
                // ignored.
                area = Area.Create(areaType, new object[] { Convert.ToInt32(text_CurveID.Text) });
            }
            else if (areaType == AreaType.CIRCULAR)
            {
                Vector2 centre = new Vector2(Convert.ToDouble(text_CircleX.Text), Convert.ToDouble(text_CircleY.Text));
                area = Area.Create(areaType, new object[] { centre, Convert.ToDouble(text_Radius.Text) });
            }
            Vector2 revive = new Vector2(Convert.ToDouble(text_ReviveX.Text), Convert.ToDouble(text_ReviveY.Text));
            Vector2 initPos = new Vector2(Convert.ToDouble(text_InitX.Text), Convert.ToDouble(text_InitY.Text));
            // Rotation is stored as a float, so the text is parsed as a single, unlike the double
            // coordinates.
            float rotation = Convert.ToSingle(text_Rotation.Text);
            int gfxID = Convert.ToInt32(text_GFXID.Text);
            int dragCount = Convert.ToInt32(text_DragCount.Text);

            // The name is stored as typed, untrimmed and possibly empty.
            m_CurrentLayout.LayoutName = text_Name.Text;
            // The index is cast straight back, so a type left unselected writes the value -1.
            m_CurrentLayout.LayoutType = (LayoutType)combo_Type.SelectedIndex;
            m_CurrentLayout.LayoutArea = area;
            m_CurrentLayout.RevivePoint = revive;
            m_CurrentLayout.InitPos = initPos;
            m_CurrentLayout.InitRotation = rotation;
            m_CurrentLayout.GFXID = gfxID;
            m_CurrentLayout.BTransmit = check_Transmit.Checked;
            m_CurrentLayout.FinishConditionOfPeople = dragCount;
            this.Close();
        }

        public void button_Cancel_Click(object sender, EventArgs e)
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
            this.text_ID = new TextBox { Location = new Point(100, 12), Size = new Size(80, 21), ReadOnly = true };
            this.text_Name = new TextBox { Location = new Point(100, 40), Size = new Size(180, 21) };
            this.combo_Type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 68), Size = new Size(90, 20) };
            this.combo_Type.Items.AddRange(new object[] { "入口版面", "出口版面", "普通版面" });
            this.combo_Area = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 96), Size = new Size(90, 20) };
            this.combo_Area.Items.AddRange(new object[] { "曲线区域", "圆形区域" });
            this.text_CurveID = new TextBox { Location = new Point(280, 96), Size = new Size(80, 21) };
            this.text_CircleX = new TextBox { Location = new Point(100, 124), Size = new Size(80, 21) };
            this.text_CircleY = new TextBox { Location = new Point(280, 124), Size = new Size(80, 21) };
            this.text_Radius = new TextBox { Location = new Point(100, 152), Size = new Size(80, 21) };
            this.text_ReviveX = new TextBox { Location = new Point(100, 180), Size = new Size(80, 21) };
            this.text_ReviveY = new TextBox { Location = new Point(280, 180), Size = new Size(80, 21) };
            this.text_InitX = new TextBox { Location = new Point(100, 208), Size = new Size(80, 21) };
            this.text_InitY = new TextBox { Location = new Point(280, 208), Size = new Size(80, 21) };
            this.text_Rotation = new TextBox { Location = new Point(100, 236), Size = new Size(80, 21) };
            this.text_GFXID = new TextBox { Location = new Point(100, 264), Size = new Size(80, 21) };
            this.check_Transmit = new CheckBox { AutoSize = true, Location = new Point(12, 294), Text = "是否可以拖屏" };
            this.text_DragCount = new TextBox { Location = new Point(280, 292), Size = new Size(80, 21) };
            this.button_Enters = new Button { Location = new Point(12, 330), Size = new Size(86, 23), Text = "入口", UseVisualStyleBackColor = true };
            this.button_Enters.Click += new EventHandler(this.button_Enters_Click);
            this.button_Exits = new Button { Location = new Point(136, 330), Size = new Size(86, 23), Text = "出口", UseVisualStyleBackColor = true };
            this.button_Exits.Click += new EventHandler(this.button_Exits_Click);
            this.button_Conditions = new Button { Location = new Point(260, 330), Size = new Size(86, 23), Text = "完成条件", UseVisualStyleBackColor = true };
            this.button_Conditions.Click += new EventHandler(this.button_Conditions_Click);
            this.button_Commit = new Button { Location = new Point(136, 370), Size = new Size(86, 23), Text = "确定", UseVisualStyleBackColor = true };
            this.button_Commit.Click += new EventHandler(this.button_Commit_Click);
            this.button_Cancel = new Button { Location = new Point(260, 370), Size = new Size(86, 23), Text = "取消", UseVisualStyleBackColor = true };
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label { AutoSize = true, Location = new Point(12, 15), Text = "版面ID" }, this.text_ID,
                new Label { AutoSize = true, Location = new Point(12, 43), Text = "版面名字" }, this.text_Name,
                new Label { AutoSize = true, Location = new Point(12, 71), Text = "版面类型" }, this.combo_Type,
                new Label { AutoSize = true, Location = new Point(12, 99), Text = "版面区域" }, this.combo_Area,
                new Label { AutoSize = true, Location = new Point(200, 99), Text = "曲线ID" }, this.text_CurveID,
                new Label { AutoSize = true, Location = new Point(12, 127), Text = "圆心X" }, this.text_CircleX,
                new Label { AutoSize = true, Location = new Point(200, 127), Text = "圆心Y" }, this.text_CircleY,
                new Label { AutoSize = true, Location = new Point(12, 155), Text = "半径" }, this.text_Radius,
                new Label { AutoSize = true, Location = new Point(12, 183), Text = "复活点X" }, this.text_ReviveX,
                new Label { AutoSize = true, Location = new Point(200, 183), Text = "复活点Y" }, this.text_ReviveY,
                new Label { AutoSize = true, Location = new Point(12, 211), Text = "初始位置X" }, this.text_InitX,
                new Label { AutoSize = true, Location = new Point(200, 211), Text = "初始位置Y" }, this.text_InitY,
                new Label { AutoSize = true, Location = new Point(12, 239), Text = "初始朝向" }, this.text_Rotation,
                new Label { AutoSize = true, Location = new Point(12, 267), Text = "空气墙特效ID" }, this.text_GFXID,
                this.check_Transmit,
                new Label { AutoSize = true, Location = new Point(200, 295), Text = "拖屏人数" }, this.text_DragCount,
                this.button_Enters, this.button_Exits, this.button_Conditions, this.button_Commit, this.button_Cancel });
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(372, 409);
            this.Name = "SetLayoutParamsDlg";
            this.Text = "参数设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public TextBox text_ID;
        public TextBox text_Name;
        public ComboBox combo_Type;
        public ComboBox combo_Area;
        public TextBox text_CurveID;
        public TextBox text_CircleX;
        public TextBox text_CircleY;
        public TextBox text_Radius;
        public TextBox text_ReviveX;
        public TextBox text_ReviveY;
        public TextBox text_InitX;
        public TextBox text_InitY;
        public TextBox text_Rotation;
        public TextBox text_GFXID;
        public CheckBox check_Transmit;
        public TextBox text_DragCount;
        public Button button_Enters;
        public Button button_Exits;
        public Button button_Conditions;
        public Button button_Commit;
        public Button button_Cancel;
    }
}

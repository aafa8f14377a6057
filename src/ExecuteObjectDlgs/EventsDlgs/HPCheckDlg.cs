/*
 * Creates or edits a monster HP-check event, with an id, a comparison operator, an HP percentage,
 * a slow-motion flag with its camera id, and an auto-fight flag. Init stores the owner and the
 * global flag and decides between create and edit mode, filling the controls when an event is
 * given. The operator passes through LuaManager twice: optoi maps the stored op to a combo index
 * when loading, and itoop maps the index back to an op when confirming. Confirm parses the boxes
 * into a six-item array. It then either creates the event and adds it to the owner, or alters the
 * current event and refreshes the tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class HPCheckDlg : Form
	{
		public HPCheckDlg()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.text_ID = new TextBox();
			this.combo_op = new ComboBox();
			this.text_Percent = new TextBox();
			this.checkBox_SlowMotion = new CheckBox();
			this.text_MotionID = new TextBox();
			this.checkBox_AutoFight = new CheckBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "怪物ID";
			this.text_ID.Location = new Point(110, 12);
			this.text_ID.Name = "text_ID";
			this.text_ID.Size = new Size(160, 21);
			this.text_ID.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(29, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "运算";
			// The items follow LuaManager.itoop, so the selected index maps straight to the op.
			this.combo_op.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_op.FormattingEnabled = true;
			this.combo_op.Items.AddRange(new object[]
			{
				">",
				"<",
				"=",
				">=",
				"<=",
				"!="
			});
			this.combo_op.Location = new Point(110, 45);
			this.combo_op.Name = "combo_op";
			this.combo_op.Size = new Size(160, 20);
			this.combo_op.TabIndex = 3;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 81);
			this.label3.Name = "label3";
			this.label3.Size = new Size(65, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "血量百分比";
			this.text_Percent.Location = new Point(110, 78);
			this.text_Percent.Name = "text_Percent";
			this.text_Percent.Size = new Size(160, 21);
			this.text_Percent.TabIndex = 5;
			this.checkBox_SlowMotion.AutoSize = true;
			this.checkBox_SlowMotion.Location = new Point(110, 111);
			this.checkBox_SlowMotion.Name = "checkBox_SlowMotion";
			this.checkBox_SlowMotion.Size = new Size(60, 16);
			this.checkBox_SlowMotion.TabIndex = 6;
			this.checkBox_SlowMotion.Text = "慢动作";
			this.checkBox_SlowMotion.UseVisualStyleBackColor = true;
			this.label4.AutoSize = true;
			this.label4.Location = new Point(12, 141);
			this.label4.Name = "label4";
			this.label4.Size = new Size(77, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "慢动作镜头id";
			this.text_MotionID.Location = new Point(110, 138);
			this.text_MotionID.Name = "text_MotionID";
			this.text_MotionID.Size = new Size(160, 21);
			this.text_MotionID.TabIndex = 8;
			this.checkBox_AutoFight.AutoSize = true;
			this.checkBox_AutoFight.Location = new Point(110, 171);
			this.checkBox_AutoFight.Name = "checkBox_AutoFight";
			this.checkBox_AutoFight.Size = new Size(72, 16);
			this.checkBox_AutoFight.TabIndex = 9;
			this.checkBox_AutoFight.Text = "自动战斗";
			this.checkBox_AutoFight.UseVisualStyleBackColor = true;
			this.button_commit.Location = new Point(40, 210);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 10;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(170, 210);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 11;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(290, 250);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.checkBox_AutoFight);
			base.Controls.Add(this.text_MotionID);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.checkBox_SlowMotion);
			base.Controls.Add(this.text_Percent);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.combo_op);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.text_ID);
			base.Controls.Add(this.label1);
			base.Name = "HPCheckDlg";
			this.Text = "血量检测";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// The operator starts at index 0, so it is never left unselected. When editing, ee must be
		/// an HPCheck whose op is a key of LuaManager.optoi.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.HPCHECK;
			this.isCreate = (ee == null);
			this.combo_op.SelectedIndex = 0;
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			HPCheck hpCheck = ee as HPCheck;
			this.text_ID.Text = hpCheck.Id.ToString();
			// The lookup throws a KeyNotFoundException if the stored op is not a key of optoi.
			this.combo_op.SelectedIndex = LuaManager.optoi[hpCheck.Op];
			this.text_Percent.Text = hpCheck.Percent.ToString();
			this.checkBox_SlowMotion.Checked = hpCheck.BSlowMotion;
			// The camera id is kept as text, and it is shown even when the slow-motion box is
			// unchecked.
			this.text_MotionID.Text = hpCheck.SSlowMotionID;
			this.checkBox_AutoFight.Checked = hpCheck.BAutoFight;
		}
		/// <summary>
		/// The op is taken from LuaManager.itoop, so it is always a key of op_mapping, which
		/// HPCheck.Write looks it up in.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The id must parse as an Int32 and the percent as a double, so bad text throws before
			// anything changes. The camera id text is passed through as typed.
			object[] objs = new object[]
			{
				Convert.ToInt32(this.text_ID.Text),
				LuaManager.itoop[this.combo_op.SelectedIndex],
				Convert.ToDouble(this.text_Percent.Text),
				this.checkBox_SlowMotion.Checked,
				this.text_MotionID.Text,
				this.checkBox_AutoFight.Checked
			};
			if (this.isCreate)
			{
				ExeEvents ee = ExeEvents.Create(this.type, this.isGlobal, objs);
				this.parent.AddEventNode(ee);
			}
			else
			{
				// Alter receives the same six-item array, in the same order, that Create receives.
				this.curr.Alter(objs);
				this.parent.RefreshTreeView();
			}
			base.Close();
		}
		public void button_cancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		public IContainer components;
		public Label label1;
		public Label label2;
		public Label label3;
		public Label label4;
		public TextBox text_ID;
		public ComboBox combo_op;
		public TextBox text_Percent;
		public CheckBox checkBox_SlowMotion;
		public TextBox text_MotionID;
		public CheckBox checkBox_AutoFight;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

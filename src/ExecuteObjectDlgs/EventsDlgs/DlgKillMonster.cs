/*
 * Edits a kill-monster event: a list of monster, variable and count rows plus slow-motion and
 * auto-fight settings. Init copies the event's rows into a list the dialog owns. Add and remove
 * change only that list and redraw the list box from it. Confirm hands the list and the three
 * settings to ExeEvents.Create or to the event's Alter, then closes. Cancel just closes, leaving
 * the event and the tree untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgKillMonster : Form
	{
		public DlgKillMonster()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.listBox = new ListBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.text_MonsterID = new TextBox();
			this.text_Enviroment = new TextBox();
			this.text_Count = new TextBox();
			this.text_SlowMotionID = new TextBox();
			this.checkBox_SlowMotion = new CheckBox();
			this.checkBox_AutoFight = new CheckBox();
			this.button_add = new Button();
			this.button_remove = new Button();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.listBox.FormattingEnabled = true;
			this.listBox.ItemHeight = 12;
			this.listBox.Location = new Point(12, 12);
			this.listBox.Name = "listBox";
			this.listBox.Size = new Size(360, 124);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 148);
			this.label1.Name = "label1";
			this.label1.Text = "怪物ID";
			this.text_MonsterID.Location = new Point(110, 145);
			this.text_MonsterID.Name = "text_MonsterID";
			this.text_MonsterID.Size = new Size(120, 21);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 178);
			this.label2.Name = "label2";
			this.label2.Text = "环境变量";
			this.text_Enviroment.Location = new Point(110, 175);
			this.text_Enviroment.Name = "text_Enviroment";
			this.text_Enviroment.Size = new Size(120, 21);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 208);
			this.label3.Name = "label3";
			this.label3.Text = "数量";
			this.text_Count.Location = new Point(110, 205);
			this.text_Count.Name = "text_Count";
			this.text_Count.Size = new Size(120, 21);
			this.button_add.Location = new Point(297, 144);
			this.button_add.Name = "button_add";
			this.button_add.Size = new Size(75, 23);
			this.button_add.Text = "添加";
			this.button_add.UseVisualStyleBackColor = true;
			this.button_add.Click += new EventHandler(this.button_add_Click);
			this.button_remove.Location = new Point(297, 174);
			this.button_remove.Name = "button_remove";
			this.button_remove.Size = new Size(75, 23);
			this.button_remove.Text = "删除";
			this.button_remove.UseVisualStyleBackColor = true;
			this.button_remove.Click += new EventHandler(this.button_remove_Click);
			this.checkBox_SlowMotion.AutoSize = true;
			this.checkBox_SlowMotion.Location = new Point(14, 242);
			this.checkBox_SlowMotion.Name = "checkBox_SlowMotion";
			this.checkBox_SlowMotion.Text = "慢动作";
			this.checkBox_AutoFight.AutoSize = true;
			this.checkBox_AutoFight.Location = new Point(202, 242);
			this.checkBox_AutoFight.Name = "checkBox_AutoFight";
			this.checkBox_AutoFight.Text = "自动战斗";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(12, 274);
			this.label4.Name = "label4";
			this.label4.Text = "慢动作镜头id";
			this.text_SlowMotionID.Location = new Point(150, 271);
			this.text_SlowMotionID.Name = "text_SlowMotionID";
			this.text_SlowMotionID.Size = new Size(120, 21);
			this.button_commit.Location = new Point(200, 310);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(297, 310);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(384, 345);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.text_SlowMotionID);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.checkBox_AutoFight);
			base.Controls.Add(this.checkBox_SlowMotion);
			base.Controls.Add(this.button_remove);
			base.Controls.Add(this.button_add);
			base.Controls.Add(this.text_Count);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.text_Enviroment);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.text_MonsterID);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.listBox);
			base.Name = "DlgKillMonster";
			this.Text = "杀怪";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// A null event means a new KILLMONSTER event is made on confirm. Otherwise ee must be a
		/// KillMonster; the rows are edited in a copy of its list, so 取消 leaves the event as it was.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.KILLMONSTER;
			this.isCreate = (ee == null);
			// A fresh list is made on every Init, so a create starts empty. AddRange copies the
			// references to the row objects, not the rows themselves. Rows are never edited in
			// place here, only added or removed.
			this.missions = new List<MissionKillMonster>();
			if (!this.isCreate)
			{
				this.curr = ee;
				KillMonster killMonster = ee as KillMonster;
				this.missions.AddRange(killMonster.missionKM);
				this.checkBox_SlowMotion.Checked = killMonster.BSlowMotion;
				this.text_SlowMotionID.Text = killMonster.SSlowMotionID;
				this.checkBox_AutoFight.Checked = killMonster.BAutoFight;
			}
			this.RefreshList();
		}
		/// <summary>
		/// The list box rows follow the missions list index for index.
		/// </summary>
		public void RefreshList()
		{
			this.listBox.Items.Clear();
			foreach (MissionKillMonster mission in this.missions)
			{
				this.listBox.Items.Add(mission.Info());
			}
		}
		public void button_add_Click(object sender, EventArgs e)
		{
			MissionKillMonster mission = new MissionKillMonster();
			mission.Monsterid = Convert.ToInt32(this.text_MonsterID.Text);
			mission.Enviroment = this.text_Enviroment.Text;
			// Duplicate monster IDs are accepted and show up as separate rows.
			mission.Count = Convert.ToInt32(this.text_Count.Text);
			this.missions.Add(mission);
			this.RefreshList();
		}
		public void button_remove_Click(object sender, EventArgs e)
		{
			// The list box is rebuilt from missions after each change, so the selected index names
			// the same entry in missions.
			int index = this.listBox.SelectedIndex;
			if (index < 0)
			{
				return;
			}
			this.missions.RemoveAt(index);
			this.RefreshList();
		}
		/// <summary>
		/// Alter reads the missions list, the slow-motion flag, the camera id and the auto-fight
		/// flag. An edit refreshes the parent's tree, whose rows show Info().
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The dialog's own list is passed, not a further copy. The slow-motion id is passed as
			// typed text even when the slow-motion box is unchecked.
			object[] objs = new object[]
			{
				this.missions,
				this.checkBox_SlowMotion.Checked,
				this.text_SlowMotionID.Text,
				this.checkBox_AutoFight.Checked
			};
			if (this.isCreate)
			{
				ExeEvents ee = ExeEvents.Create(this.type, this.isGlobal, objs);
				this.parent.AddEventNode(ee);
			}
			else
			{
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
		public ListBox listBox;
		public Label label1;
		public Label label2;
		public Label label3;
		public Label label4;
		public TextBox text_MonsterID;
		public TextBox text_Enviroment;
		public TextBox text_Count;
		public TextBox text_SlowMotionID;
		public CheckBox checkBox_SlowMotion;
		public CheckBox checkBox_AutoFight;
		public Button button_add;
		public Button button_remove;
		public Button button_commit;
		public Button button_cancel;
		public List<MissionKillMonster> missions;
		public INodeOperations parent;
		private bool isGlobal;
		private bool isCreate;
		private EventType type;
		private ExeEvents curr;
	}
}

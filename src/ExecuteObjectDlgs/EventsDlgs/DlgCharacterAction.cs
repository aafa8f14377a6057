/*
 * Form for creating or editing a character-action event, which holds a target ID, an action name,
 * a play type and an actor type. The two combos stand for numbers: on confirm, the play type is
 * the selected index plus one, and the actor type is the index as it is. Confirm then creates or
 * alters the event the same way the other event dialogs do.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgCharacterAction : Form
	{
		public DlgCharacterAction()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.textBox1 = new TextBox();
			this.textBox2 = new TextBox();
			this.combo_PlayType = new ComboBox();
			this.combo_ActorType = new ComboBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 34);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "目标ID";
			this.textBox1.Location = new Point(96, 31);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(136, 21);
			this.textBox1.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 67);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "目标动作";
			this.textBox2.Location = new Point(96, 64);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(136, 21);
			this.textBox2.TabIndex = 3;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 100);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "播放方式";
			// Item i stands for PlayType i + 1: 1 once, 2 loop.
			this.combo_PlayType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_PlayType.Items.AddRange(new object[]
			{
				"单次",
				"循环"
			});
			this.combo_PlayType.Location = new Point(96, 97);
			this.combo_PlayType.Name = "combo_PlayType";
			this.combo_PlayType.Size = new Size(136, 20);
			this.combo_PlayType.TabIndex = 5;
			this.combo_PlayType.SelectedIndex = 0;
			this.label4.AutoSize = true;
			this.label4.Location = new Point(21, 133);
			this.label4.Name = "label4";
			this.label4.TabIndex = 6;
			this.label4.Text = "人物类型";
			// Item i stands for ActorType i: 0 player, 1 NPC, 2 monster.
			this.combo_ActorType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_ActorType.Items.AddRange(new object[]
			{
				"玩家",
				"NPC",
				"怪物"
			});
			this.combo_ActorType.Location = new Point(96, 130);
			this.combo_ActorType.Name = "combo_ActorType";
			this.combo_ActorType.Size = new Size(136, 20);
			this.combo_ActorType.TabIndex = 7;
			this.combo_ActorType.SelectedIndex = 0;
			this.button_commit.Location = new Point(23, 177);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 8;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(157, 177);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 9;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(271, 217);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.combo_ActorType);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.combo_PlayType);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Name = "DlgCharacterAction";
			this.Text = "角色动作";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Always ACTION. When editing, ee must be a CharacterAction. The combos read the two types
		/// as Info does: PlayType 1 is once and anything else loop, ActorType 0 is the player, 1 an
		/// NPC and anything else a monster.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.ACTION;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			CharacterAction characterAction = ee as CharacterAction;
			this.textBox1.Text = characterAction.ID.ToString();
			this.textBox2.Text = characterAction.Action;
			// Any stored value outside the listed ones lands on the last item, so an edit saves it
			// back changed; for example, a PlayType of 3 reloads at index 1 and commits as 2.
			this.combo_PlayType.SelectedIndex = (characterAction.PlayType == 1) ? 0 : 1;
			this.combo_ActorType.SelectedIndex = (characterAction.ActorType == 0 || characterAction.ActorType == 1) ? characterAction.ActorType : 2;
		}
		public void button_commit_Click(object sender, EventArgs e)
		{
			// textBox1 must hold an integer, while textBox2 is passed as free text, and empty text
			// is allowed.
			object[] objs = new object[]
			{
				Convert.ToInt32(this.textBox1.Text),
				this.textBox2.Text,
				this.combo_PlayType.SelectedIndex + 1,
				this.combo_ActorType.SelectedIndex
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
		public Label label1;
		public Label label2;
		public Label label3;
		public Label label4;
		public TextBox textBox1;
		public TextBox textBox2;
		public ComboBox combo_PlayType;
		public ComboBox combo_ActorType;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

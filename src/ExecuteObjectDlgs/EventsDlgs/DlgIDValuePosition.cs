/*
 * Edits the events that take an ID, a second integer and an X/Y position, choosing captions by
 * comparing type with PLAYSKILL only. Init fills the boxes from the event when one is passed.
 * Confirm packs the values as int, int, Vector2 for ExeEvents.Create or for the event's Alter. New
 * events are added under the parent; edited ones are followed by a tree refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgIDValuePosition : Form
	{
		public DlgIDValuePosition()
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
			this.text_X = new TextBox();
			this.text_Y = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 34);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			this.textBox1.Location = new Point(96, 31);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(136, 21);
			this.textBox1.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 67);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "label2";
			this.textBox2.Location = new Point(96, 64);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(136, 21);
			this.textBox2.TabIndex = 3;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 100);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "位置X";
			this.text_X.Location = new Point(96, 97);
			this.text_X.Name = "text_X";
			this.text_X.Size = new Size(136, 21);
			this.text_X.TabIndex = 5;
			this.label4.AutoSize = true;
			this.label4.Location = new Point(21, 133);
			this.label4.Name = "label4";
			this.label4.TabIndex = 6;
			this.label4.Text = "位置Y";
			this.text_Y.Location = new Point(96, 130);
			this.text_Y.Name = "text_Y";
			this.text_Y.Size = new Size(136, 21);
			this.text_Y.TabIndex = 7;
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
			base.Controls.Add(this.text_Y);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.text_X);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Name = "DlgIDValuePosition";
			this.Text = "Dlg7";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Both types take an ID, a second int and a position; only the labels differ. When
		/// editing, ee must be a PlaySkill for PLAYSKILL and a CallMineral for CALLMINERALS.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, EventType type, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = type;
			this.Text = Mappings.Instance.Actions[type];
			if (type == EventType.PLAYSKILL)
			{
				this.label1.Text = "角色ID";
				this.label2.Text = "技能ID";
			}
			else
			{
				// Any type other than PLAYSKILL lands here, not only CALLMINERALS.
				this.label1.Text = "矿物ID";
				this.label2.Text = "持续时间";
			}
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			// Both branches assign position, so the X and Y boxes are filled the same way for
			// either class.
			Vector2 position;
			if (type == EventType.PLAYSKILL)
			{
				PlaySkill playSkill = ee as PlaySkill;
				this.textBox1.Text = playSkill.CharacterID.ToString();
				this.textBox2.Text = playSkill.SkillID.ToString();
				position = playSkill.Position;
			}
			else
			{
				CallMineral callMineral = ee as CallMineral;
				this.textBox1.Text = callMineral.ID.ToString();
				this.textBox2.Text = callMineral.Time.ToString();
				position = callMineral.Position;
			}
			this.text_X.Text = position.x.ToString();
			this.text_Y.Text = position.y.ToString();
		}
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The ID and the second value must be whole numbers, while X and Y may be decimals.
			// For example, X "3.5" and Y "-2" give Vector2(3.5, -2.0). Any box that can't be
			// parsed throws before Create or Alter runs.
			object[] objs = new object[]
			{
				Convert.ToInt32(this.textBox1.Text),
				Convert.ToInt32(this.textBox2.Text),
				new Vector2(Convert.ToDouble(this.text_X.Text), Convert.ToDouble(this.text_Y.Text))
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
		public TextBox text_X;
		public TextBox text_Y;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

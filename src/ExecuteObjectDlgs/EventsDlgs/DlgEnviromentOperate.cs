/*
 * Creates or edits an environment-variable operation event from three text boxes: variable name,
 * operator and value. Init picks the mode from whether an event was passed and, when editing,
 * fills the boxes from it. On confirm the three strings either go to ExeEvents.Create and are
 * added as a new node, or go to the event's Alter followed by a tree refresh. Cancel closes
 * without touching anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgEnviromentOperate : Form
	{
		public DlgEnviromentOperate()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.textBox1 = new TextBox();
			this.textBox2 = new TextBox();
			this.textBox3 = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 34);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "环境变量";
			this.textBox1.Location = new Point(96, 31);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(136, 21);
			this.textBox1.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 67);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "运算符";
			this.textBox2.Location = new Point(96, 64);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(136, 21);
			this.textBox2.TabIndex = 3;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 100);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "数值";
			this.textBox3.Location = new Point(96, 97);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new Size(136, 21);
			this.textBox3.TabIndex = 5;
			this.button_commit.Location = new Point(23, 146);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 6;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(157, 146);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 7;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(271, 186);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.textBox3);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Name = "DlgEnviromentOperate";
			this.Text = "变量赋值";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Always ENVIROMENTOPERATE. When editing, ee must be an EnviromentOperate. All three
		/// values are kept as typed.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.ENVIROMENTOPERATE;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			EnviromentOperate enviromentOperate = ee as EnviromentOperate;
			this.textBox1.Text = enviromentOperate.VarName;
			this.textBox2.Text = enviromentOperate.Operation;
			this.textBox3.Text = enviromentOperate.VarValue;
		}
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The values stay in box order. None of them is parsed, so an empty box is passed as
			// an empty string.
			object[] objs = new object[]
			{
				this.textBox1.Text,
				this.textBox2.Text,
				this.textBox3.Text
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
		public TextBox textBox1;
		public TextBox textBox2;
		public TextBox textBox3;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

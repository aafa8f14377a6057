/*
 * A Windows Forms dialog for a SETENVVARIABLE event, a variable name and value held as text. Init
 * picks create or edit mode and, when editing, loads the name and value. Commit adds or alters the
 * event and then closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgSetEnviroment : Form
	{
		public DlgSetEnviroment()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.textBox1 = new TextBox();
			this.textBox2 = new TextBox();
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
			this.label2.Text = "数值";
			this.textBox2.Location = new Point(96, 64);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(136, 21);
			this.textBox2.TabIndex = 3;
			this.button_commit.Location = new Point(23, 113);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 4;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(157, 113);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 5;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(271, 153);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Name = "DlgSetEnviroment";
			this.Text = "设置环境变量";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Always SETENVVARIABLE. When editing, ee must be a SetEnviroment. Both values are kept as
		/// typed.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.SETENVVARIABLE;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			SetEnviroment setEnviroment = ee as SetEnviroment;
			this.textBox1.Text = setEnviroment.VarName;
			// VarValue is assigned straight to a text box, so it is already a string and needs no
			// formatting.
			this.textBox2.Text = setEnviroment.VarValue;
		}
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The name goes first and the value second, both as raw strings. Because neither is
			// parsed, commit cannot throw on conversion, and a value that looks numeric is not
			// checked.
			object[] objs = new object[]
			{
				this.textBox1.Text,
				this.textBox2.Text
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
		public TextBox textBox1;
		public TextBox textBox2;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

/*
 * Form for creating or editing an alter-guide event, which holds guide text, a list of string
 * parameters, a find-path flag and a target X/Y. The parameter list is kept twice, in m_Params and
 * in the list box, and the add and remove handlers change both at the same index. Confirm follows
 * the same create-or-alter path as the other event dialogs, once Init has set the parent and mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgAlterGuide : Form
	{
		public DlgAlterGuide()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.text_Content = new TextBox();
			this.text_Param = new TextBox();
			this.listBox_Params = new ListBox();
			this.button_Add = new Button();
			this.button_Remove = new Button();
			this.checkBox_FindPath = new CheckBox();
			this.text_X = new TextBox();
			this.text_Y = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "指引文字";
			this.text_Content.Location = new Point(90, 12);
			this.text_Content.Name = "text_Content";
			this.text_Content.Size = new Size(190, 21);
			this.text_Content.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(29, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "参数";
			this.text_Param.Location = new Point(90, 45);
			this.text_Param.Name = "text_Param";
			this.text_Param.Size = new Size(110, 21);
			this.text_Param.TabIndex = 3;
			this.button_Add.Location = new Point(205, 44);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new Size(75, 23);
			this.button_Add.TabIndex = 4;
			this.button_Add.Text = "添加";
			this.button_Add.UseVisualStyleBackColor = true;
			this.button_Add.Click += new EventHandler(this.button_Add_Click);
			this.listBox_Params.FormattingEnabled = true;
			this.listBox_Params.ItemHeight = 12;
			this.listBox_Params.Location = new Point(90, 75);
			this.listBox_Params.Name = "listBox_Params";
			this.listBox_Params.Size = new Size(110, 88);
			this.listBox_Params.TabIndex = 5;
			this.button_Remove.Location = new Point(205, 75);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new Size(75, 23);
			this.button_Remove.TabIndex = 6;
			this.button_Remove.Text = "删除";
			this.button_Remove.UseVisualStyleBackColor = true;
			this.button_Remove.Click += new EventHandler(this.button_Remove_Click);
			this.checkBox_FindPath.AutoSize = true;
			this.checkBox_FindPath.Location = new Point(90, 172);
			this.checkBox_FindPath.Name = "checkBox_FindPath";
			this.checkBox_FindPath.Size = new Size(72, 16);
			this.checkBox_FindPath.TabIndex = 7;
			this.checkBox_FindPath.Text = "是否寻路";
			this.checkBox_FindPath.UseVisualStyleBackColor = true;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 202);
			this.label3.Name = "label3";
			this.label3.Size = new Size(53, 12);
			this.label3.TabIndex = 8;
			this.label3.Text = "目标位置";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(90, 202);
			this.label4.Name = "label4";
			this.label4.Size = new Size(11, 12);
			this.label4.TabIndex = 9;
			this.label4.Text = "X";
			this.text_X.Location = new Point(105, 199);
			this.text_X.Name = "text_X";
			this.text_X.Size = new Size(70, 21);
			this.text_X.TabIndex = 10;
			this.label5.AutoSize = true;
			this.label5.Location = new Point(185, 202);
			this.label5.Name = "label5";
			this.label5.Size = new Size(11, 12);
			this.label5.TabIndex = 11;
			this.label5.Text = "Y";
			this.text_Y.Location = new Point(200, 199);
			this.text_Y.Name = "text_Y";
			this.text_Y.Size = new Size(80, 21);
			this.text_Y.TabIndex = 12;
			this.button_commit.Location = new Point(40, 245);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 13;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(170, 245);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 14;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(295, 285);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.text_Y);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.text_X);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.checkBox_FindPath);
			base.Controls.Add(this.button_Remove);
			base.Controls.Add(this.listBox_Params);
			base.Controls.Add(this.button_Add);
			base.Controls.Add(this.text_Param);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.text_Content);
			base.Controls.Add(this.label1);
			base.Name = "DlgAlterGuide";
			this.Text = "改变指引文字";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// The params are edited in a copy, so the event only changes on confirm. When editing, ee
		/// must be an AlterGuide.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.ALTERGUIDE;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			AlterGuide alterGuide = ee as AlterGuide;
			this.text_Content.Text = alterGuide.Content;
			// m_Params and the list box are filled from the same array, so their indexes stay
			// aligned.
			this.m_Params.AddRange(alterGuide.Params);
			this.listBox_Params.Items.AddRange(alterGuide.Params);
			this.checkBox_FindPath.Checked = alterGuide.FindPath;
			this.text_X.Text = alterGuide.TargetPos.x.ToString();
			this.text_Y.Text = alterGuide.TargetPos.y.ToString();
		}
		public void button_Add_Click(object sender, EventArgs e)
		{
			// The text is not checked, so empty or repeated parameters are added as they are.
			this.m_Params.Add(this.text_Param.Text);
			this.listBox_Params.Items.Add(this.text_Param.Text);
		}
		public void button_Remove_Click(object sender, EventArgs e)
		{
			int index = this.listBox_Params.SelectedIndex;
			if (index < 0)
			{
				return;
			}
			// SelectedIndex serves both lists because they share order; for example, removing
			// index 1 from a, b, c leaves a, c in both.
			this.m_Params.RemoveAt(index);
			this.listBox_Params.Items.RemoveAt(index);
		}
		public void button_commit_Click(object sender, EventArgs e)
		{
			// Both coordinates are parsed first, so empty or non-numeric text throws before any
			// event is made or changed.
			Vector2 target = new Vector2(Convert.ToDouble(this.text_X.Text), Convert.ToDouble(this.text_Y.Text));
			// The params are passed as a new list built from m_Params, so the array does not hold
			// the dialog's own list.
			object[] objs = new object[]
			{
				this.text_Content.Text,
				new List<string>(this.m_Params),
				this.checkBox_FindPath.Checked,
				target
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
		public Label label1;
		public Label label2;
		public Label label3;
		public Label label4;
		public Label label5;
		public TextBox text_Content;
		public TextBox text_Param;
		public ListBox listBox_Params;
		public Button button_Add;
		public Button button_Remove;
		public CheckBox checkBox_FindPath;
		public TextBox text_X;
		public TextBox text_Y;
		public Button button_commit;
		public Button button_cancel;
		public List<string> m_Params = new List<string>();
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

/*
 * A Windows Forms dialog for a PATHFINDING event: a content string and an integer curve ID. Init
 * must run before the dialog is shown, because it stores the parent and the create-or-edit choice
 * that commit depends on. Commit packs both values and either adds a new event to the parent or
 * alters the current one and refreshes the tree. Cancel only closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgPathFinding : Form
	{
		public DlgPathFinding()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.text_Content = new TextBox();
			this.text_CurveID = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "指引内容";
			this.text_Content.Location = new Point(90, 12);
			this.text_Content.Name = "text_Content";
			this.text_Content.Size = new Size(170, 21);
			this.text_Content.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(41, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "曲线ID";
			this.text_CurveID.Location = new Point(90, 45);
			this.text_CurveID.Name = "text_CurveID";
			this.text_CurveID.Size = new Size(170, 21);
			this.text_CurveID.TabIndex = 3;
			this.button_commit.Location = new Point(40, 90);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 4;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(160, 90);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 5;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(280, 130);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.text_CurveID);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.text_Content);
			base.Controls.Add(this.label1);
			base.Name = "DlgPathFinding";
			this.Text = "寻路";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// With no event the dialog adds a new PATHFINDING event on confirm. Otherwise ee must be a
		/// PathFinding, and its content and curve ID fill the boxes.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.PATHFINDING;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			PathFinding pathFinding = ee as PathFinding;
			this.text_Content.Text = pathFinding.Content;
			// The curve ID is shown as its ToString text, which Convert.ToInt32 parses back
			// unchanged on commit if left untouched.
			this.text_CurveID.Text = pathFinding.Curveid.ToString();
		}
		/// <summary>
		/// The content goes before the curve ID, the order PathFinding.Alter reads them in.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The content is passed exactly as typed, with no trimming, and an empty box gives an
			// empty string. Only the curve ID can fail, and it throws before the parent is
			// touched.
			object[] objs = new object[]
			{
				this.text_Content.Text,
				Convert.ToInt32(this.text_CurveID.Text)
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
		public TextBox text_Content;
		public TextBox text_CurveID;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		/// <summary>
		/// These state fields are public here, so outside code could change them between Init and
		/// commit.
		/// </summary>
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

/*
 * Form for creating or editing an add-description event, which holds only its content text. Init
 * records the parent tree and whether an event was given. On confirm, a new event is built with
 * ExeEvents.Create and handed to AddEventNode, or the existing one is changed with Alter and the
 * tree is refreshed. Init must run before confirm, because it sets parent and type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgAddDescription : Form
	{
		public DlgAddDescription()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.text_Content = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "描述内容";
			this.text_Content.Location = new Point(90, 12);
			this.text_Content.Name = "text_Content";
			this.text_Content.Size = new Size(170, 21);
			this.text_Content.TabIndex = 1;
			this.button_commit.Location = new Point(40, 55);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 2;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(160, 55);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(280, 95);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.text_Content);
			base.Controls.Add(this.label1);
			base.Name = "DlgAddDescription";
			this.Text = "添加描述";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// With no event the dialog adds a new ADDDESCRIPTION event on confirm. Otherwise ee must
		/// be an AddDescription, and its content fills the box.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.ADDDESCRIPTION;
			// Create mode depends only on whether ee is null, and it is set again on every Init
			// call.
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			AddDescription addDescription = ee as AddDescription;
			this.text_Content.Text = addDescription.Content;
		}
		public void button_commit_Click(object sender, EventArgs e)
		{
			// This one-element array goes unchanged to Create or Alter, so empty text is passed
			// through as empty content.
			object[] objs = new object[]
			{
				this.text_Content.Text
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
		public TextBox text_Content;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

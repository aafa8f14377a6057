/*
 * Creates or edits a dungeon special-effect event made of an on/off flag and an effect path. Init
 * records the owner, the global flag and the mode, and copies an existing event's flag and path
 * into the controls. Confirm builds a two-item array from the checkbox and the path text. It then
 * either creates and adds a new event, or alters the current one and refreshes the tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class SpecialEffects : Form
	{
		public SpecialEffects()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.checkBox_Open = new CheckBox();
			this.label1 = new Label();
			this.text_Path = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.checkBox_Open.AutoSize = true;
			this.checkBox_Open.Location = new Point(90, 12);
			this.checkBox_Open.Name = "checkBox_Open";
			this.checkBox_Open.Size = new Size(72, 16);
			this.checkBox_Open.TabIndex = 0;
			this.checkBox_Open.Text = "是否开启";
			this.checkBox_Open.UseVisualStyleBackColor = true;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 45);
			this.label1.Name = "label1";
			this.label1.Size = new Size(53, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "特效路径";
			this.text_Path.Location = new Point(90, 42);
			this.text_Path.Name = "text_Path";
			this.text_Path.Size = new Size(170, 21);
			this.text_Path.TabIndex = 2;
			this.button_commit.Location = new Point(40, 85);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 3;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(160, 85);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 4;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(280, 125);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.text_Path);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.checkBox_Open);
			base.Name = "SpecialEffects";
			this.Text = "副本特效";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// With no event the dialog adds a new SPECIALEFFECT event on confirm. Otherwise ee must be
		/// a SpecialEffect, and its open flag and path fill the controls.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.SPECIALEFFECT;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			SpecialEffect specialEffect = ee as SpecialEffect;
			this.checkBox_Open.Checked = specialEffect.BIsOpen;
			this.text_Path.Text = specialEffect.Path;
		}
		public void button_commit_Click(object sender, EventArgs e)
		{
			// Nothing is parsed here, so confirm cannot fail on format, and the path is passed on
			// exactly as typed.
			object[] objs = new object[]
			{
				this.checkBox_Open.Checked,
				this.text_Path.Text
			};
			if (this.isCreate)
			{
				ExeEvents ee = ExeEvents.Create(this.type, this.isGlobal, objs);
				this.parent.AddEventNode(ee);
			}
			else
			{
				// Edits go to the event object itself, so the tree refresh only redraws the
				// change.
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
		public CheckBox checkBox_Open;
		public Label label1;
		public TextBox text_Path;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

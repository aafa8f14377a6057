/*
 * Asks for the name of a new dungeon and has the editor set it up. Init must first supply the
 * editor. Confirm checks the name and the workspace, then calls InitNewEctype and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MMOEctypeEditor
{
	public class NewEctypeDlg : Form
	{
		public NewEctypeDlg()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBox_Name = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 34);
			this.label1.Name = "label1";
			this.label1.Text = "副本名称";
			this.textBox_Name.Location = new Point(96, 31);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new Size(136, 21);
			this.textBox_Name.TabIndex = 1;
			this.button_commit.Location = new Point(23, 118);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 2;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(157, 118);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(271, 153);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.textBox_Name);
			base.Controls.Add(this.label1);
			base.Name = "NewEctypeDlg";
			this.Text = "新建副本";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		public void Init(EctypeEditor parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// An empty name, or the name of a loaded dungeon (whose file the new one would overwrite),
		/// leaves the dialog open with nothing made. So does a workspace that is not set.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// Surrounding spaces are removed, so "  A " becomes "A" for both the checks and the
			// new dungeon.
			string name = this.textBox_Name.Text.Trim();
			// The checks short-circuit in this order, so the workspace is only checked once the
			// name has passed.
			if (name.Length == 0 || EctypeManager.Instance.ContainsEctype(name) || !this.parent.CheckWorkspacePath())
			{
				return;
			}
			this.parent.InitNewEctype(name);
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
		public TextBox textBox_Name;
		public Button button_commit;
		public Button button_cancel;
		public EctypeEditor parent;
	}
}

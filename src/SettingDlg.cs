using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MMOEctypeEditor
{
	public class SettingDlg : Form
	{
		public SettingDlg()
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
			this.label6 = new Label();
			this.textBox_WorkSpace = new TextBox();
			this.textBox_UserName = new TextBox();
			this.textBox_PassWord = new TextBox();
			this.textBox_Address = new TextBox();
			this.textBox_LuaSpace = new TextBox();
			this.textBox_XmlSpace = new TextBox();
			this.button_WorkSpace = new Button();
			this.button_LuaSpace = new Button();
			this.button_XmlSpace = new Button();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 24);
			this.label1.Name = "label1";
			this.label1.Text = "工作目录";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 54);
			this.label2.Name = "label2";
			this.label2.Text = "用户名";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 84);
			this.label3.Name = "label3";
			this.label3.Text = "密码";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(21, 114);
			this.label4.Name = "label4";
			this.label4.Text = "服务器地址";
			this.label5.AutoSize = true;
			this.label5.Location = new Point(21, 144);
			this.label5.Name = "label5";
			this.label5.Text = "Lua目录";
			this.label6.AutoSize = true;
			this.label6.Location = new Point(21, 174);
			this.label6.Name = "label6";
			this.label6.Text = "XML目录";
			this.textBox_WorkSpace.Location = new Point(96, 21);
			this.textBox_WorkSpace.Name = "textBox_WorkSpace";
			this.textBox_WorkSpace.Size = new Size(220, 21);
			this.textBox_WorkSpace.TabIndex = 0;
			this.textBox_UserName.Location = new Point(96, 51);
			this.textBox_UserName.Name = "textBox_UserName";
			this.textBox_UserName.Size = new Size(220, 21);
			this.textBox_UserName.TabIndex = 2;
			this.textBox_PassWord.Location = new Point(96, 81);
			this.textBox_PassWord.Name = "textBox_PassWord";
			this.textBox_PassWord.PasswordChar = '*';
			this.textBox_PassWord.Size = new Size(220, 21);
			this.textBox_PassWord.TabIndex = 3;
			this.textBox_Address.Location = new Point(96, 111);
			this.textBox_Address.Name = "textBox_Address";
			this.textBox_Address.Size = new Size(220, 21);
			this.textBox_Address.TabIndex = 4;
			this.textBox_LuaSpace.Location = new Point(96, 141);
			this.textBox_LuaSpace.Name = "textBox_LuaSpace";
			this.textBox_LuaSpace.Size = new Size(220, 21);
			this.textBox_LuaSpace.TabIndex = 5;
			this.textBox_XmlSpace.Location = new Point(96, 171);
			this.textBox_XmlSpace.Name = "textBox_XmlSpace";
			this.textBox_XmlSpace.Size = new Size(220, 21);
			this.textBox_XmlSpace.TabIndex = 7;
			this.button_WorkSpace.Location = new Point(326, 20);
			this.button_WorkSpace.Name = "button_WorkSpace";
			this.button_WorkSpace.Size = new Size(60, 23);
			this.button_WorkSpace.TabIndex = 1;
			this.button_WorkSpace.Text = "浏览";
			this.button_WorkSpace.UseVisualStyleBackColor = true;
			this.button_WorkSpace.Click += new EventHandler(this.button_WorkSpace_Click);
			this.button_LuaSpace.Location = new Point(326, 140);
			this.button_LuaSpace.Name = "button_LuaSpace";
			this.button_LuaSpace.Size = new Size(60, 23);
			this.button_LuaSpace.TabIndex = 6;
			this.button_LuaSpace.Text = "浏览";
			this.button_LuaSpace.UseVisualStyleBackColor = true;
			this.button_LuaSpace.Click += new EventHandler(this.button_LuaSpace_Click);
			this.button_XmlSpace.Location = new Point(326, 170);
			this.button_XmlSpace.Name = "button_XmlSpace";
			this.button_XmlSpace.Size = new Size(60, 23);
			this.button_XmlSpace.TabIndex = 8;
			this.button_XmlSpace.Text = "浏览";
			this.button_XmlSpace.UseVisualStyleBackColor = true;
			this.button_XmlSpace.Click += new EventHandler(this.button_XmlSpace_Click);
			this.button_commit.Location = new Point(96, 214);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 9;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(241, 214);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 10;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(408, 253);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.button_XmlSpace);
			base.Controls.Add(this.button_LuaSpace);
			base.Controls.Add(this.button_WorkSpace);
			base.Controls.Add(this.textBox_XmlSpace);
			base.Controls.Add(this.textBox_LuaSpace);
			base.Controls.Add(this.textBox_Address);
			base.Controls.Add(this.textBox_PassWord);
			base.Controls.Add(this.textBox_UserName);
			base.Controls.Add(this.textBox_WorkSpace);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Name = "SettingDlg";
			this.Text = "设置参数";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Fills the boxes from the editor's current values, so a commit with no edits writes the
		/// same values back.
		/// </summary>
		public void Init(EctypeEditor parent)
		{
			this.parent = parent;
			this.textBox_WorkSpace.Text = parent.m_WorkSpace;
			this.textBox_UserName.Text = parent.m_UserName;
			this.textBox_PassWord.Text = parent.m_PassWord;
			this.textBox_Address.Text = parent.m_Address;
			this.textBox_LuaSpace.Text = parent.m_LuaSpace;
			this.textBox_XmlSpace.Text = parent.m_XmlSpace;
		}
		/// <summary>
		/// The picked folder replaces the box's text; a cancelled picker leaves it as it was.
		/// </summary>
		public void BrowseFolder(TextBox textBox)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			// Opens the picker at the box's current text rather than at a default folder.
			dlg.SelectedPath = textBox.Text;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				textBox.Text = dlg.SelectedPath;
			}
		}
		public void button_WorkSpace_Click(object sender, EventArgs e)
		{
			this.BrowseFolder(this.textBox_WorkSpace);
		}
		public void button_LuaSpace_Click(object sender, EventArgs e)
		{
			this.BrowseFolder(this.textBox_LuaSpace);
		}
		public void button_XmlSpace_Click(object sender, EventArgs e)
		{
			this.BrowseFolder(this.textBox_XmlSpace);
		}
		/// <summary>
		/// The six values are written to the exe config, and the tree is reloaded from the new
		/// workspace. A workspace that does not exist leaves the old tree in place.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// All six fields are set first; SaveAppSettings and InitWorkSpace take no arguments
			// and read the new values from the parent.
			this.parent.m_WorkSpace = this.textBox_WorkSpace.Text;
			this.parent.m_UserName = this.textBox_UserName.Text;
			this.parent.m_PassWord = this.textBox_PassWord.Text;
			this.parent.m_Address = this.textBox_Address.Text;
			this.parent.m_LuaSpace = this.textBox_LuaSpace.Text;
			this.parent.m_XmlSpace = this.textBox_XmlSpace.Text;
			// Saved before the reload, so the settings are kept even if loading the workspace
			// fails.
			this.parent.SaveAppSettings();
			this.parent.InitWorkSpace();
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
		public Label label6;
		public TextBox textBox_WorkSpace;
		public TextBox textBox_UserName;
		public TextBox textBox_PassWord;
		public TextBox textBox_Address;
		public TextBox textBox_LuaSpace;
		public TextBox textBox_XmlSpace;
		public Button button_WorkSpace;
		public Button button_LuaSpace;
		public Button button_XmlSpace;
		public Button button_commit;
		public Button button_cancel;
		public EctypeEditor parent;
	}
}

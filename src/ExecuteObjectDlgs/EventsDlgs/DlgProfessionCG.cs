/*
 * A Windows Forms dialog that edits a PROFESSIONCG event, a list of profession-ID and CG-name
 * pairs. The dialog keeps m_ListProCG and the list box in step: every add or remove touches both
 * at the same index, so a list-box row and the list entry at that index are the same pair. Init
 * seeds both from the event when editing. Add and remove change only this working list. Commit
 * hands a new List built from it to Create or Alter, then closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgProfessionCG : Form
	{
		public DlgProfessionCG()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.listBox_CG = new ListBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.text_ProfessionID = new TextBox();
			this.text_CGName = new TextBox();
			this.button_Add = new Button();
			this.button_Remove = new Button();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.listBox_CG.FormattingEnabled = true;
			this.listBox_CG.ItemHeight = 12;
			this.listBox_CG.Location = new Point(12, 12);
			this.listBox_CG.Name = "listBox_CG";
			this.listBox_CG.Size = new Size(268, 100);
			this.listBox_CG.TabIndex = 0;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 123);
			this.label1.Name = "label1";
			this.label1.Size = new Size(41, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "职业ID";
			this.text_ProfessionID.Location = new Point(80, 120);
			this.text_ProfessionID.Name = "text_ProfessionID";
			this.text_ProfessionID.Size = new Size(110, 21);
			this.text_ProfessionID.TabIndex = 2;
			this.button_Add.Location = new Point(205, 119);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new Size(75, 23);
			this.button_Add.TabIndex = 3;
			this.button_Add.Text = "添加";
			this.button_Add.UseVisualStyleBackColor = true;
			this.button_Add.Click += new EventHandler(this.button_Add_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 153);
			this.label2.Name = "label2";
			this.label2.Size = new Size(41, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "CG名字";
			this.text_CGName.Location = new Point(80, 150);
			this.text_CGName.Name = "text_CGName";
			this.text_CGName.Size = new Size(110, 21);
			this.text_CGName.TabIndex = 5;
			this.button_Remove.Location = new Point(205, 149);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new Size(75, 23);
			this.button_Remove.TabIndex = 6;
			this.button_Remove.Text = "删除";
			this.button_Remove.UseVisualStyleBackColor = true;
			this.button_Remove.Click += new EventHandler(this.button_Remove_Click);
			this.button_commit.Location = new Point(40, 190);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 7;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(170, 190);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 8;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(295, 230);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.button_Remove);
			base.Controls.Add(this.text_CGName);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.button_Add);
			base.Controls.Add(this.text_ProfessionID);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.listBox_CG);
			base.Name = "DlgProfessionCG";
			this.Text = "职业CG";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// The rows are edited in a copy of the list, so the event only changes on confirm. When
		/// editing, ee must be a ProfessionCG.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.PROFESSIONCG;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			ProfessionCG professionCG = ee as ProfessionCG;
			// Each entry is added to m_ListProCG and shown by its Info() text at the same
			// position. This starts the index pairing that button_Remove_Click relies on.
			foreach (MapProCG mapProCG in professionCG.m_ListProCG)
			{
				this.m_ListProCG.Add(mapProCG);
				this.listBox_CG.Items.Add(mapProCG.Info());
			}
		}
		public void button_Add_Click(object sender, EventArgs e)
		{
			// The profession ID must parse as an int, or Convert throws and neither list changes.
			// Duplicate pairs are not rejected, so the same pair can be added twice.
			MapProCG mapProCG = new MapProCG(Convert.ToInt32(this.text_ProfessionID.Text), this.text_CGName.Text);
			this.m_ListProCG.Add(mapProCG);
			this.listBox_CG.Items.Add(mapProCG.Info());
		}
		public void button_Remove_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which the guard turns into a no-op.
			int index = this.listBox_CG.SelectedIndex;
			if (index < 0)
			{
				return;
			}
			// The item is removed at the same index from both lists, keeping each row matched to
			// its entry.
			this.m_ListProCG.RemoveAt(index);
			this.listBox_CG.Items.RemoveAt(index);
		}
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The event receives a fresh List instance rather than m_ListProCG itself, wrapped as
			// the single element of the array.
			object[] objs = new object[]
			{
				new List<MapProCG>(this.m_ListProCG)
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
		public ListBox listBox_CG;
		public Label label1;
		public Label label2;
		public TextBox text_ProfessionID;
		public TextBox text_CGName;
		public Button button_Add;
		public Button button_Remove;
		public Button button_commit;
		public Button button_cancel;
		/// <summary>
		/// This list is initialised at construction, so Init and Add can append to it without a
		/// null check.
		/// </summary>
		public List<MapProCG> m_ListProCG = new List<MapProCG>();
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

/*
 * Form for creating or editing a call-monster event, which holds a monster ID and an X/Y position.
 * Init chooses create mode when no event is given, and otherwise fills the three boxes from the
 * CallMonster. Confirm then builds the event through ExeEvents.Create and adds it to the parent,
 * or passes the same values to the existing event's Alter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgCallMonster : Form
	{
		public DlgCallMonster()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.text_ID = new TextBox();
			this.text_X = new TextBox();
			this.text_Y = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 24);
			this.label1.Name = "label1";
			this.label1.Text = "怪物ID";
			this.text_ID.Location = new Point(96, 21);
			this.text_ID.Name = "text_ID";
			this.text_ID.Size = new Size(136, 21);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 54);
			this.label2.Name = "label2";
			this.label2.Text = "位置X";
			this.text_X.Location = new Point(96, 51);
			this.text_X.Name = "text_X";
			this.text_X.Size = new Size(136, 21);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 84);
			this.label3.Name = "label3";
			this.label3.Text = "位置Y";
			this.text_Y.Location = new Point(96, 81);
			this.text_Y.Name = "text_Y";
			this.text_Y.Size = new Size(136, 21);
			this.button_commit.Location = new Point(23, 118);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(157, 118);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(271, 153);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.text_Y);
			base.Controls.Add(this.text_X);
			base.Controls.Add(this.text_ID);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Name = "DlgCallMonster";
			this.Text = "召唤怪物";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// A null event means a new CALLMONSTERS event is made on confirm. Otherwise ee must be a
		/// CallMonster, and its ID and position fill the boxes.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.CALLMONSTERS;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			CallMonster callMonster = ee as CallMonster;
			this.text_ID.Text = callMonster.ID.ToString();
			this.text_X.Text = callMonster.Position.x.ToString();
			this.text_Y.Text = callMonster.Position.y.ToString();
		}
		/// <summary>
		/// The values are parsed before Create or Alter, so bad text throws and leaves the dialog
		/// open with nothing changed. An edit refreshes the parent's tree, whose rows show Info().
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The order is ID, then position; for example, 12, 3.5 and 4 become {12, Vector2(3.5,
			// 4)}, and Create and Alter take the values in this order.
			object[] objs = new object[]
			{
				Convert.ToInt32(this.text_ID.Text),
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
		public TextBox text_ID;
		public TextBox text_X;
		public TextBox text_Y;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		/// <summary>
		/// These four fields are private, so only Init sets them, and it must run before confirm.
		/// </summary>
		private bool isGlobal;
		private bool isCreate;
		private EventType type;
		private ExeEvents curr;
	}
}

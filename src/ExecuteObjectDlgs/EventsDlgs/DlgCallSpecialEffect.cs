/*
 * Form for creating or editing a call-special-effect event, which holds an effect ID, a duration
 * and an X/Y/Z position. Init chooses create mode when no event is passed, and otherwise copies
 * the CallSpecialEffect's fields into the five boxes. Confirm parses the boxes and either creates
 * the event with ExeEvents.Create and adds it to the parent, or calls Alter on the existing one
 * and refreshes the tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgCallSpecialEffect : Form
	{
		public DlgCallSpecialEffect()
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
			this.text_ID = new TextBox();
			this.text_Time = new TextBox();
			this.text_X = new TextBox();
			this.text_Y = new TextBox();
			this.text_Z = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 24);
			this.label1.Name = "label1";
			this.label1.Text = "特效ID";
			this.text_ID.Location = new Point(120, 21);
			this.text_ID.Name = "text_ID";
			this.text_ID.Size = new Size(136, 21);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 54);
			this.label2.Name = "label2";
			this.label2.Text = "持续时间";
			this.text_Time.Location = new Point(120, 51);
			this.text_Time.Name = "text_Time";
			this.text_Time.Size = new Size(136, 21);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 84);
			this.label3.Name = "label3";
			this.label3.Text = "位置X";
			this.text_X.Location = new Point(120, 81);
			this.text_X.Name = "text_X";
			this.text_X.Size = new Size(136, 21);
			this.label4.AutoSize = true;
			this.label4.Location = new Point(21, 114);
			this.label4.Name = "label4";
			this.label4.Text = "位置Y";
			this.text_Y.Location = new Point(120, 111);
			this.text_Y.Name = "text_Y";
			this.text_Y.Size = new Size(136, 21);
			this.label5.AutoSize = true;
			this.label5.Location = new Point(21, 144);
			this.label5.Name = "label5";
			this.label5.Text = "位置Z";
			this.text_Z.Location = new Point(120, 141);
			this.text_Z.Name = "text_Z";
			this.text_Z.Size = new Size(136, 21);
			this.button_commit.Location = new Point(23, 178);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(181, 178);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(295, 213);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.text_Z);
			base.Controls.Add(this.text_Y);
			base.Controls.Add(this.text_X);
			base.Controls.Add(this.text_Time);
			base.Controls.Add(this.text_ID);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Name = "DlgCallSpecialEffect";
			this.Text = "召唤特效";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// A null event means a new CALLSPECIALEFFECT event is made on confirm. Otherwise ee must be
		/// a CallSpecialEffect; its position is a Vector3, unlike the other position events.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.CALLSPECIALEFFECT;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			CallSpecialEffect callSpecialEffect = ee as CallSpecialEffect;
			this.text_ID.Text = callSpecialEffect.ID.ToString();
			// On confirm the time goes back through Convert.ToInt32, so it must stay a whole
			// number; for example, 1.5 in the box throws.
			this.text_Time.Text = callSpecialEffect.Time.ToString();
			this.text_X.Text = callSpecialEffect.Position.x.ToString();
			this.text_Y.Text = callSpecialEffect.Position.y.ToString();
			this.text_Z.Text = callSpecialEffect.Position.z.ToString();
		}
		/// <summary>
		/// The values are parsed before Create or Alter, so bad text throws and leaves the dialog
		/// open with nothing changed. An edit refreshes the parent's tree, whose rows show Info().
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// The order is ID, time, then position; for example, 7, 30, 1, 2 and 0 give {7, 30,
			// Vector3(1, 2, 0)}.
			object[] objs = new object[]
			{
				Convert.ToInt32(this.text_ID.Text),
				Convert.ToInt32(this.text_Time.Text),
				new Vector3(Convert.ToDouble(this.text_X.Text), Convert.ToDouble(this.text_Y.Text), Convert.ToDouble(this.text_Z.Text))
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
		public TextBox text_ID;
		public TextBox text_Time;
		public TextBox text_X;
		public TextBox text_Y;
		public TextBox text_Z;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		/// <summary>
		/// These fields are private and set only by Init, which must run before confirm.
		/// </summary>
		private bool isGlobal;
		private bool isCreate;
		private EventType type;
		private ExeEvents curr;
	}
}

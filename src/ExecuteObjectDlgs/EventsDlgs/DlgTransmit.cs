/*
 * Creates or edits one transmit event through a small form with X, Y and rotation boxes. Init has
 * to run first: it stores the owner node, the global flag and whether an event is being edited,
 * and it fills the boxes from an existing event. The confirm handler parses the three boxes into
 * an argument array. For a new event it hands the array to ExeEvents.Create and adds the result to
 * the owner. For an existing event it passes the array to Alter and then refreshes the owner's
 * tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgTransmit : Form
	{
		public DlgTransmit()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.text_X = new TextBox();
			this.text_Y = new TextBox();
			this.text_Rotation = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new Size(29, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "位置";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(60, 15);
			this.label2.Name = "label2";
			this.label2.Size = new Size(11, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "X";
			this.text_X.Location = new Point(75, 12);
			this.text_X.Name = "text_X";
			this.text_X.Size = new Size(80, 21);
			this.text_X.TabIndex = 2;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(165, 15);
			this.label3.Name = "label3";
			this.label3.Size = new Size(11, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "Y";
			this.text_Y.Location = new Point(180, 12);
			this.text_Y.Name = "text_Y";
			this.text_Y.Size = new Size(80, 21);
			this.text_Y.TabIndex = 4;
			this.label4.AutoSize = true;
			this.label4.Location = new Point(12, 48);
			this.label4.Name = "label4";
			this.label4.Size = new Size(29, 12);
			this.label4.TabIndex = 5;
			this.label4.Text = "旋转";
			this.text_Rotation.Location = new Point(75, 45);
			this.text_Rotation.Name = "text_Rotation";
			this.text_Rotation.Size = new Size(185, 21);
			this.text_Rotation.TabIndex = 6;
			this.button_commit.Location = new Point(40, 90);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 7;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(160, 90);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 8;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(280, 130);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.text_Rotation);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.text_Y);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.text_X);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Name = "DlgTransmit";
			this.Text = "传送";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// With no event the dialog adds a new TRANSMIT event on confirm. Otherwise ee must be a
		/// Transmit, and its position and rotation fill the boxes.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.TRANSMIT;
			// This flag alone picks the branch in the confirm handler, and curr is only set when
			// it is false.
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			Transmit transmit = ee as Transmit;
			this.text_X.Text = transmit.Position.x.ToString();
			this.text_Y.Text = transmit.Position.y.ToString();
			this.text_Rotation.Text = transmit.Rotation.ToString();
		}
		/// <summary>
		/// The position is always a new Vector2, since Transmit keeps a null one and then throws in
		/// Info and Write.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			Vector2 position = new Vector2(Convert.ToDouble(this.text_X.Text), Convert.ToDouble(this.text_Y.Text));
			// The argument order is position, then rotation, and both Create and Alter receive the
			// same array.
			object[] objs = new object[]
			{
				position,
				Convert.ToDouble(this.text_Rotation.Text)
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
			// The dialog closes only after the owner has been updated, in either branch.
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
		public TextBox text_X;
		public TextBox text_Y;
		public TextBox text_Rotation;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

/*
 * Shared two-field editor for five event types that each take an ID and one number. Init retitles
 * the form from Mappings and relabels the boxes for the type. In edit mode it casts the event to
 * that type's class to fill the boxes. On confirm both boxes are parsed. Then either a new event
 * is made and added to the parent, or the current one is altered and the tree redrawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgIDValue : Form
	{
		public DlgIDValue()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.textBox1 = new TextBox();
			this.textBox2 = new TextBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 34);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			this.textBox1.Location = new Point(96, 31);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(136, 21);
			this.textBox1.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 67);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "label2";
			this.textBox2.Location = new Point(96, 64);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(136, 21);
			this.textBox2.TabIndex = 3;
			this.button_commit.Location = new Point(23, 113);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 4;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(157, 113);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 5;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(271, 153);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.textBox2);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Name = "DlgIDValue";
			this.Text = "Dlg2";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Every type has two values, an ID and a second number. When editing, ee must be the class
		/// ExeEvents.Create makes for type.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, EventType type, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = type;
			this.Text = Mappings.Instance.Actions[type];
			// A type outside these five keeps the placeholder captions label1 and label2.
			switch (type)
			{
				case EventType.ONCETIMER:
					this.label1.Text = "计时器ID";
					this.label2.Text = "持续时间";
					break;
				case EventType.CIRCULARTIMER:
					this.label1.Text = "计时器ID";
					this.label2.Text = "循环时间";
					break;
				case EventType.GETBUFF:
					this.label1.Text = "角色ID";
					this.label2.Text = "BuffID";
					break;
				case EventType.SHAPESHIFT:
					this.label1.Text = "目标ID";
					this.label2.Text = "目标模型ID";
					break;
				case EventType.ALERTRANGE:
					this.label1.Text = "怪物ID";
					this.label2.Text = "警戒范围";
					break;
			}
			// The labels are set before this return so that a new event still shows the right
			// captions.
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			switch (type)
			{
				case EventType.ONCETIMER:
					OnceTimer onceTimer = ee as OnceTimer;
					this.textBox1.Text = onceTimer.ID.ToString();
					this.textBox2.Text = onceTimer.LastTime.ToString();
					break;
				case EventType.CIRCULARTIMER:
					CirculateTimer circulateTimer = ee as CirculateTimer;
					this.textBox1.Text = circulateTimer.ID.ToString();
					this.textBox2.Text = circulateTimer.CirculateTime.ToString();
					break;
				case EventType.GETBUFF:
					GetBuff getBuff = ee as GetBuff;
					this.textBox1.Text = getBuff.CharacterID.ToString();
					this.textBox2.Text = getBuff.BuffID.ToString();
					break;
				case EventType.SHAPESHIFT:
					ShapeShift shapeShift = ee as ShapeShift;
					this.textBox1.Text = shapeShift.TargetID.ToString();
					this.textBox2.Text = shapeShift.ShapeID.ToString();
					break;
				case EventType.ALERTRANGE:
					AlertRange alertRange = ee as AlertRange;
					this.textBox1.Text = alertRange.ID.ToString();
					this.textBox2.Text = alertRange.Range.ToString();
					break;
			}
		}
		/// <summary>
		/// AlertRange's Alter unboxes its range as a double; every other second value is an int.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// For ALERTRANGE the text "2.5" becomes the double 2.5. For any other type the same
			// text makes Convert.ToInt32 throw FormatException, and nothing is created or altered.
			object[] objs = new object[2];
			objs[0] = Convert.ToInt32(this.textBox1.Text);
			if (this.type == EventType.ALERTRANGE)
			{
				objs[1] = Convert.ToDouble(this.textBox2.Text);
			}
			else
			{
				objs[1] = Convert.ToInt32(this.textBox2.Text);
			}
			// isCreate was fixed in Init, so a dialog opened for editing always alters curr and
			// never adds a second event.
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
		public Label label1;
		public Label label2;
		public TextBox textBox1;
		public TextBox textBox2;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

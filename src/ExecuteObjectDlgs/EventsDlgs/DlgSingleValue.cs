/*
 * One Windows Forms dialog serves many event types that each carry a single number. Init is given
 * the EventType, sets the window title from Mappings.Instance.Actions and the field caption by
 * type, and, when editing, reads the number from the event class for that type. On commit, the
 * number is parsed as a double for DELAY or an int otherwise. It is then wrapped in a one-element
 * array, and a new event is created or the current one altered. Types outside the switch cases
 * keep the default "label1" caption and leave the box empty when editing. Cancel only closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgSingleValue : Form
	{
		public DlgSingleValue()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBox1 = new TextBox();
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
			this.button_commit.Location = new Point(23, 80);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 2;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(157, 80);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(271, 120);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Name = "DlgSingleValue";
			this.Text = "Dlg1";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Every type has a single value, an ID, except DELAY whose value is the delay time. When
		/// editing, ee must be the class ExeEvents.Create makes for type.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, EventType type, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = type;
			// Indexing Actions by type supplies the title. A type without an entry in that mapping
			// would throw here, before any caption is set.
			this.Text = Mappings.Instance.Actions[type];
			switch (type)
			{
				case EventType.STOPTIMER:
					this.label1.Text = "计时器ID";
					break;
				case EventType.OPENCONTROLLER:
				case EventType.CLOSECONTROLLER:
					this.label1.Text = "控制器ID";
					break;
				case EventType.DELAY:
					this.label1.Text = "延迟时间";
					break;
				case EventType.PLAYMUSIC:
					this.label1.Text = "音频ID";
					break;
				case EventType.TIPS:
					this.label1.Text = "文字特效ID";
					break;
				case EventType.PLAYEFFECT:
					this.label1.Text = "角色效果ID";
					break;
				case EventType.ENTERCLOSE:
				case EventType.ENTEROPEN:
					this.label1.Text = "入口ID";
					break;
				case EventType.EXITCLOSE:
				case EventType.EXITOPEN:
					this.label1.Text = "出口ID";
					break;
				case EventType.FRESHGUIDE:
					this.label1.Text = "新手指引ID";
					break;
			}
			// Captions are set before this check so that a new event gets the right label too.
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			// Each case casts ee to the class for its type. If ee is another class, the cast
			// yields null and reading its ID throws a NullReferenceException.
			switch (type)
			{
				case EventType.STOPTIMER:
					this.textBox1.Text = (ee as StopTimer).ID.ToString();
					break;
				case EventType.OPENCONTROLLER:
				case EventType.CLOSECONTROLLER:
					this.textBox1.Text = (ee as ControllerOperation).ID.ToString();
					break;
				case EventType.DELAY:
					// Time is a number shown with ToString. For example, 2.5 appears as "2.5" and
					// parses back as a double on commit.
					this.textBox1.Text = (ee as Delay).Time.ToString();
					break;
				case EventType.PLAYMUSIC:
					this.textBox1.Text = (ee as PlayAudio).ID.ToString();
					break;
				case EventType.TIPS:
					this.textBox1.Text = (ee as GFX).GFXID.ToString();
					break;
				case EventType.PLAYEFFECT:
					this.textBox1.Text = (ee as PlayerEffect).ID.ToString();
					break;
				case EventType.ENTERCLOSE:
				case EventType.ENTEROPEN:
					this.textBox1.Text = (ee as Enter).ID.ToString();
					break;
				case EventType.EXITCLOSE:
				case EventType.EXITOPEN:
					this.textBox1.Text = (ee as Exit).ID.ToString();
					break;
				case EventType.FRESHGUIDE:
					this.textBox1.Text = (ee as FreshGuide).GuideID.ToString();
					break;
			}
		}
		/// <summary>
		/// Delay's Alter unboxes a double and every other class an int, so the value is converted
		/// by type. Convert throws on bad text before anything is added or altered.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// For STOPTIMER, "12" gives objs[0] = boxed int 12, and for DELAY, "2.5" gives boxed
			// double 2.5. "2.5" under a non-DELAY type makes Convert.ToInt32 throw a
			// FormatException.
			object[] objs = new object[1];
			if (this.type == EventType.DELAY)
			{
				objs[0] = Convert.ToDouble(this.textBox1.Text);
			}
			else
			{
				objs[0] = Convert.ToInt32(this.textBox1.Text);
			}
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
		public TextBox textBox1;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		public bool isGlobal;
		public bool isCreate;
		public EventType type;
		public ExeEvents curr;
	}
}

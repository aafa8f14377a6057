/*
 * A form that edits one integer ID for an execute condition, labelled as a timer ID or a
 * controller ID depending on the type. Init must run before the user commits, because it stores
 * the parent dialog, the type and whether a condition is being created or edited. On commit the
 * parsed ID goes either to ExeCondition.Create and the parent's AddConditionNode, or to Alter on
 * the condition being edited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.ConditionDlgs
{
	public class IDDlg : Form
	{
		public IDDlg()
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
			this.label1.Size = new Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			this.textBox1.Location = new Point(96, 31);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(136, 21);
			this.textBox1.TabIndex = 1;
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
			base.Controls.Add(this.textBox1);
			base.Controls.Add(this.label1);
			base.Name = "IDDlg";
			this.Text = "Dlg2";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// TIMER labels the box as timer ID, and every other type as controller ID. When editing,
		/// ec must be a ConditionTimer for TIMER and a Controller otherwise.
		/// </summary>
		public void Init(EditExecuteObjectDlg parent, ExeConditionsType type, ExeCondition ec = null)
		{
			this.parent = parent;
			this.type = type;
			if (type == ExeConditionsType.TIMER)
			{
				this.label1.Text = "计时器ID";
			}
			else
			{
				this.label1.Text = "控制器ID";
			}
			if (ec == null)
			{
				this.isNew = true;
				return;
			}
			this.isNew = false;
			this.curr = ec;
			if (type == ExeConditionsType.TIMER)
			{
				ConditionTimer conditionTimer = ec as ConditionTimer;
				this.textBox1.Text = conditionTimer.ID.ToString();
				return;
			}
			Controller controller = ec as Controller;
			this.textBox1.Text = controller.ID.ToString();
		}
		/// <summary>
		/// The only parameter is an int ID. Empty, non-numeric or out-of-range text is refused,
		/// which leaves the dialog open with nothing added or altered.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			if (!int.TryParse(this.textBox1.Text, out int id))
			{
				MessageBox.Show("请输入数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			object[] parameters = new object[]
			{
				id
			};
			// A new condition is built and handed to the parent, while an edit changes curr in
			// place, so the parent gets no new node.
			if (this.isNew)
			{
				ExeCondition cc = ExeCondition.Create(this.type, parameters);
				this.parent.AddConditionNode(cc);
			}
			else
			{
				this.curr.Alter(parameters);
			}
			base.Close();
		}
		/// <summary>
		/// Closes without touching parent or curr.
		/// </summary>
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
		public TextBox textBox1;
		public Button button_commit;
		public Button button_cancel;
		private EditExecuteObjectDlg parent;
		private ExeConditionsType type;
		private ExeCondition curr;
		/// <summary>
		/// True when Init got no condition; curr then stays null and commit creates instead of
		/// altering.
		/// </summary>
		private bool isNew;
	}
}

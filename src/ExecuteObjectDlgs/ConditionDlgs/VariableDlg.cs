/*
 * A form for conditions that compare something against a value using an operator. HPPERCENT takes
 * a monster template ID and a percent, while other types take a variable name and a value. Init
 * sets the labels for the type and, when editing, fills the boxes and selects the combo entry that
 * matches the stored operator. On submit, GetOperator turns the combo index back into an operator
 * string, and the parameters go to Create or to Alter. The combo's item order, Init's mapping and
 * GetOperator must stay in step, since all three tie index 0 to ">", 1 to "<", 2 to "=" and 3 to
 * "!=".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.ConditionDlgs
{
	public class VariableDlg : Form
	{
		public VariableDlg()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label_ID = new Label();
			this.label2 = new Label();
			this.label_Value = new Label();
			this.text_ID = new TextBox();
			this.text_Value = new TextBox();
			this.combo_op = new ComboBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			this.label_ID.AutoSize = true;
			this.label_ID.Location = new Point(12, 19);
			this.label_ID.Name = "label_ID";
			this.label_ID.Size = new Size(41, 12);
			this.label_ID.TabIndex = 0;
			this.label_ID.Text = "label1";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 62);
			this.label2.Name = "label2";
			this.label2.Size = new Size(47, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "运  算:";
			this.label_Value.AutoSize = true;
			this.label_Value.Location = new Point(12, 108);
			this.label_Value.Name = "label_Value";
			this.label_Value.Size = new Size(41, 12);
			this.label_Value.TabIndex = 2;
			this.label_Value.Text = "label3";
			this.text_ID.Location = new Point(86, 16);
			this.text_ID.Name = "text_ID";
			this.text_ID.Size = new Size(174, 21);
			this.text_ID.TabIndex = 3;
			this.text_Value.Location = new Point(86, 105);
			this.text_Value.Name = "text_Value";
			this.text_Value.Size = new Size(174, 21);
			this.text_Value.TabIndex = 5;
			this.combo_op.FormattingEnabled = true;
			this.combo_op.Items.AddRange(new object[]
			{
				"大于",
				"小于",
				"等于",
				"不等于"
			});
			this.combo_op.Location = new Point(86, 62);
			this.combo_op.Name = "combo_op";
			this.combo_op.Size = new Size(174, 20);
			this.combo_op.TabIndex = 6;
			this.button1.Location = new Point(39, 159);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 7;
			this.button1.Text = "提交";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button2.Location = new Point(166, 159);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 8;
			this.button2.Text = "取消";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(284, 194);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.combo_op);
			base.Controls.Add(this.text_Value);
			base.Controls.Add(this.text_ID);
			base.Controls.Add(this.label_Value);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label_ID);
			base.Name = "Dlg1";
			this.Text = "Dlg1";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		public void button2_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// For HPPERCENT the labels read monster template ID and percent, and for any other type
		/// they read variable name and value. When editing, the condition refills the boxes and the
		/// operator.
		/// </summary>
		public void Init(EditExecuteObjectDlg parent, ExeConditionsType type, ExeCondition ec = null)
		{
			this.parent = parent;
			this.type = type;
			if (type == ExeConditionsType.HPPERCENT)
			{
				this.label_ID.Text = "怪物模板ID";
				this.label_Value.Text = "百分比";
			}
			else
			{
				this.label_Value.Text = "数值";
				this.label_ID.Text = "变量名";
			}
			if (ec == null)
			{
				this.isNew = true;
				return;
			}
			this.isNew = false;
			this.curr = ec;
			string op;
			if (type == ExeConditionsType.HPPERCENT)
			{
				HPPercent hpPercent = ec as HPPercent;
				this.text_ID.Text = hpPercent.MonsterID.ToString();
				this.text_Value.Text = hpPercent.Percent.ToString();
				op = hpPercent.Operator;
			}
			else
			{
				CheckVariator checkVariator = ec as CheckVariator;
				this.text_ID.Text = checkVariator.ID;
				this.text_Value.Text = checkVariator.Value;
				op = checkVariator.Operator;
			}
			// Any operator other than ">", "<" or "=" selects index 3, so "!=" and unknown strings
			// both show as the last entry.
			if (op == ">")
			{
				this.combo_op.SelectedIndex = 0;
				return;
			}
			if (op == "<")
			{
				this.combo_op.SelectedIndex = 1;
				return;
			}
			if (op == "=")
			{
				this.combo_op.SelectedIndex = 2;
				return;
			}
			this.combo_op.SelectedIndex = 3;
		}
		/// <summary>
		/// Example: index 2 gives "=". With nothing selected, SelectedIndex is -1, which matches no
		/// case and returns "error"; that string is then stored as the operator.
		/// </summary>
		public string GetOperator(int index)
		{
			if (index == 0)
			{
				return ">";
			}
			if (index == 1)
			{
				return "<";
			}
			if (index == 2)
			{
				return "=";
			}
			if (index == 3)
			{
				return "!=";
			}
			return "error";
		}
		public void button1_Click(object sender, EventArgs e)
		{
			int selectedIndex = this.combo_op.SelectedIndex;
			object[] parameters;
			ExeCondition cc;
			// HPPERCENT parameters are typed int, string, double. Other types keep the ID and the
			// value as raw text. Bad numbers are refused before anything is added or altered.
			if (this.type == ExeConditionsType.HPPERCENT)
			{
				if (!int.TryParse(this.text_ID.Text, out int monsterID) || !double.TryParse(this.text_Value.Text, out double percent))
				{
					MessageBox.Show("请输入数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				parameters = new object[]
				{
					monsterID,
					this.GetOperator(selectedIndex),
					percent
				};
				cc = ExeCondition.Create(this.type, parameters);
			}
			else
			{
				parameters = new object[]
				{
					this.text_ID.Text,
					this.GetOperator(selectedIndex),
					this.text_Value.Text
				};
				cc = ExeCondition.Create(this.type, parameters);
			}
			// The same parameters array serves both paths: a new condition is added to the parent,
			// and an existing one is altered in place.
			if (this.isNew)
			{
				this.parent.AddConditionNode(cc);
			}
			else
			{
				this.curr.Alter(parameters);
			}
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
		private EditExecuteObjectDlg parent;
		private ExeConditionsType type;
		private ExeCondition curr;
		/// <summary>
		/// Set by Init; it is true when no condition was supplied, so curr is null and submit adds
		/// instead of altering.
		/// </summary>
		private bool isNew;
		public IContainer components;
		public Label label_ID;
		public Label label2;
		public Label label_Value;
		public TextBox text_ID;
		public TextBox text_Value;
		public ComboBox combo_op;
		public Button button1;
		public Button button2;
	}
}

/*
 * A form for the player-move condition, with two boxes for the minimum point and two for the
 * maximum. Init either marks the form as creating or loads an existing PlayerMove's MinPoint and
 * MaxPoint into the boxes. On confirm all four boxes must parse as double. They become two Vector2
 * values, passed as a two-item array in min, max order, either to Create with PLAYERMOVE or to
 * Alter on the edited condition.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
using System.IO;
namespace MMOEctypeEditor.ExecuteObjectDlgs.ConditionDlgs
{
	public class MoveDlg : Form
	{
		public MoveDlg()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.X1 = new TextBox();
			this.label3 = new Label();
			this.label4 = new Label();
			this.Y1 = new TextBox();
			this.label5 = new Label();
			this.Y2 = new TextBox();
			this.label6 = new Label();
			this.X2 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "最小坐标";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 122);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "最大坐标";
			this.X1.Location = new System.Drawing.Point(29, 67);
			this.X1.Name = "X1";
			this.X1.Size = new System.Drawing.Size(102, 21);
			this.X1.TabIndex = 2;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(11, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "X";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(153, 70);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(11, 12);
			this.label4.TabIndex = 5;
			this.label4.Text = "Y";
			this.Y1.Location = new System.Drawing.Point(170, 67);
			this.Y1.Name = "Y1";
			this.Y1.Size = new System.Drawing.Size(102, 21);
			this.Y1.TabIndex = 4;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(153, 163);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(11, 12);
			this.label5.TabIndex = 9;
			this.label5.Text = "Y";
			this.Y2.Location = new System.Drawing.Point(170, 160);
			this.Y2.Name = "Y2";
			this.Y2.Size = new System.Drawing.Size(102, 21);
			this.Y2.TabIndex = 8;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 163);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(11, 12);
			this.label6.TabIndex = 7;
			this.label6.Text = "X";
			this.X2.Location = new System.Drawing.Point(29, 160);
			this.X2.Name = "X2";
			this.X2.Size = new System.Drawing.Size(102, 21);
			this.X2.TabIndex = 6;
			this.button1.Location = new System.Drawing.Point(29, 217);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 10;
			this.button1.Text = "确定";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.button2.Location = new System.Drawing.Point(170, 217);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 11;
			this.button2.Text = "取消";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(284, 261);
			base.Controls.Add(this.button2);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.Y2);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.X2);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.Y1);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.X1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Name = "MoveDlg";
			this.Text = "MoveDlg";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		public void button2_Click(object sender, EventArgs e)
		{
			Close();
		}
		public void Init(EditExecuteObjectDlg parent, ExeCondition ec = null)
		{
			this.parent = parent;
			if (ec == null)
			{
				this.isNew = true;
				return;
			}
			this.isNew = false;
			this.curr = ec;
			// ec must be a PlayerMove, because as yields null for any other type and the next line
			// would then fail.
			PlayerMove playerMove = ec as PlayerMove;
			this.X1.Text = playerMove.MinPoint.x.ToString();
			this.Y1.Text = playerMove.MinPoint.y.ToString();
			this.X2.Text = playerMove.MaxPoint.x.ToString();
			this.Y2.Text = playerMove.MaxPoint.y.ToString();
		}
		public void button1_Click(object sender, EventArgs e)
		{
			// || short-circuits, so the first box that fails to parse ends the check, and nothing
			// is created or altered.
			if (!double.TryParse(this.X1.Text, out double x1) || !double.TryParse(this.Y1.Text, out double y1)
				|| !double.TryParse(this.X2.Text, out double x2) || !double.TryParse(this.Y2.Text, out double y2))
			{
				MessageBox.Show("请输入数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			Vector2 minPoint = new Vector2(x1, y1);
			Vector2 maxPoint = new Vector2(x2, y2);
			object[] parameters = new object[]
			{
				minPoint, 
				maxPoint
			};
			if (this.isNew)
			{
				ExeCondition cc = ExeCondition.Create(ExeConditionsType.PLAYERMOVE, parameters);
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
		private ExeCondition curr;
		private bool isNew;
		public IContainer components;
		public Label label1;
		public Label label2;
		public TextBox X1;
		public Label label3;
		public Label label4;
		public TextBox Y1;
		public Label label5;
		public TextBox Y2;
		public Label label6;
		public TextBox X2;
		public Button button1;
		public Button button2;
	}
}

using System.Windows.Forms;

namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
    public partial class DlgGuideConditions
    {
        public System.ComponentModel.IContainer components;

        public Button button1;

        public Button button2;

        public Button button3;

        public ListBox listBox;

        public ComboBox combo_ConditionType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void InitializeComponent()
        {
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            listBox = new ListBox();
            combo_ConditionType = new ComboBox();
            SuspendLayout();

            button1.Location = new System.Drawing.Point(200, 312);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 1;
            button1.Text = "添加";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);

            button2.Location = new System.Drawing.Point(329, 312);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(75, 23);
            button2.TabIndex = 2;
            button2.Text = "删除";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);

            button3.Location = new System.Drawing.Point(329, 362);
            button3.Name = "button3";
            button3.Size = new System.Drawing.Size(75, 23);
            button3.TabIndex = 3;
            button3.Text = "完成";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new System.EventHandler(button3_Click);

            listBox.FormattingEnabled = true;
            listBox.ItemHeight = 12;
            listBox.Location = new System.Drawing.Point(12, 12);
            listBox.Name = "listBox";
            listBox.Size = new System.Drawing.Size(428, 280);
            listBox.TabIndex = 4;

            combo_ConditionType.AutoCompleteCustomSource.AddRange(new string[] {
                "血量伤害",
                "存活时间",
                "杀怪计数",
                "采集矿物",
                "特定开关开启",
                "变量满足"});
            combo_ConditionType.FormattingEnabled = true;
            combo_ConditionType.Items.AddRange(new object[] {
                "血量伤害",
                "存活时间",
                "特定开关开启",
                "满足变量",
                "手动文字"});
            combo_ConditionType.Location = new System.Drawing.Point(41, 314);
            combo_ConditionType.Name = "combo_ConditionType";
            combo_ConditionType.Size = new System.Drawing.Size(121, 20);
            combo_ConditionType.TabIndex = 5;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(452, 406);
            Controls.Add(combo_ConditionType);
            Controls.Add(listBox);
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(button1);
            Name = "DlgGuideConditions";
            Text = "CompleteConditionDlg";
            ResumeLayout(false);
        }
    }
}

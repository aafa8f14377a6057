/*
 * Asks for a guide id and a guide text, and adds them to a guide-conditions dialog as one new
 * GUIDETEXT complete condition. Init has to be called first with that dialog. Confirm reads the
 * fields that Init sets, parses the id, creates the condition through CompleteConditions.Create,
 * passes it to the owner's AddItem and then closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class GuideInfoDlg : Form
    {
        public ExecuteObjectDlgs.EventsDlgs.DlgGuideConditions parent = null;

        public GuideInfoDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Without this call parent stays null, and confirm fails at AddItem after the condition
        /// has already been created.
        /// </summary>
        public void Init(ExecuteObjectDlgs.EventsDlgs.DlgGuideConditions parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// GuideText takes [0] the int id and [1] the text as it is typed.
        /// </summary>
        public void button_Commit_Click(object sender, EventArgs e)
        {
            // A non-integer id makes Convert.ToInt32 throw, so nothing is added and the dialog
            // stays open.
            object[] objs = new object[] { Convert.ToInt32(text_ID.Text), text_Text.Text };
            CompleteConditions cc = CompleteConditions.Create(CompleteConditionType.GUIDETEXT, objs);
            parent.AddItem(cc);
            this.Close();
        }

        public void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 资源

        public IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void InitializeComponent()
        {
            this.SuspendLayout();
            this.text_ID = new TextBox { Location = new Point(90, 20), Size = new Size(80, 21) };
            this.text_Text = new TextBox { Location = new Point(90, 52), Size = new Size(200, 21) };
            this.button_Commit = new Button { Location = new Point(23, 95), Size = new Size(75, 23), Text = "确定", UseVisualStyleBackColor = true };
            this.button_Commit.Click += new EventHandler(this.button_Commit_Click);
            this.button_Cancel = new Button { Location = new Point(215, 95), Size = new Size(75, 23), Text = "取消", UseVisualStyleBackColor = true };
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label { AutoSize = true, Location = new Point(21, 23), Text = "指引ID" }, this.text_ID,
                new Label { AutoSize = true, Location = new Point(21, 55), Text = "指引文字" }, this.text_Text,
                this.button_Commit, this.button_Cancel });
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(313, 134);
            this.Name = "GuideInfoDlg";
            this.Text = "指引";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public TextBox text_ID;
        public TextBox text_Text;
        public Button button_Commit;
        public Button button_Cancel;
    }
}

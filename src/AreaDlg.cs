/*
 * Small form that reads a curve id and a linked layout id, builds a Passage from them and hands it
 * to the LayoutEnterDlg set by Init, then closes. Init must run before Commit is clicked, because
 * the commit calls AddItem on that parent and passes the parent's type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class AreaDlg : Form
    {
        /// <summary>
        /// Stays null until Init is called, and Commit relies on it.
        /// </summary>
        public LayoutEnterDlg parent = null;

        public AreaDlg()
        {
            InitializeComponent();
        }

        public void Init(LayoutEnterDlg parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The passage id is left to AddItem, which numbers it. For an exit the linked layout is the
        /// LayoutID of the layout it leads to; the editor draws its arrow from that id.
        /// </summary>
        public void button_Commit_Click(object sender, EventArgs e)
        {
            // Both boxes go through Convert.ToInt32, so empty or non-numeric text throws here,
            // before AddItem runs, and the form stays open.
            Passage passage = new Passage(0, Convert.ToInt32(text_CurveID.Text), Convert.ToInt32(text_LinkedLayout.Text));
            parent.AddItem(passage, parent.type);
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
            this.text_CurveID = new TextBox { Location = new Point(100, 20), Size = new Size(136, 21) };
            this.text_LinkedLayout = new TextBox { Location = new Point(100, 52), Size = new Size(136, 21) };
            this.button_Commit = new Button { Location = new Point(23, 100), Size = new Size(75, 23), Text = "确定", UseVisualStyleBackColor = true };
            this.button_Commit.Click += new EventHandler(this.button_Commit_Click);
            this.button_Cancel = new Button { Location = new Point(161, 100), Size = new Size(75, 23), Text = "取消", UseVisualStyleBackColor = true };
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label { AutoSize = true, Location = new Point(21, 23), Text = "曲线ID" }, this.text_CurveID,
                new Label { AutoSize = true, Location = new Point(21, 55), Text = "连接版面ID" }, this.text_LinkedLayout,
                this.button_Commit, this.button_Cancel });
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(259, 139);
            this.Name = "AreaDlg";
            this.Text = "出入口";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public TextBox text_CurveID;
        public TextBox text_LinkedLayout;
        public Button button_Commit;
        public Button button_Cancel;
    }
}

/*
 * Dialog that edits one Layout's entrance or exit passages. Init must run before the form is
 * shown, because it chooses which of the layout's lists to edit. m_Areas refers to that list
 * itself, so adding and removing here change the layout directly. m_Mapping ties each list-box row
 * index to its Passage and is rebuilt whenever the rows are reloaded. Insert hands this form to an
 * AreaDlg, and Delete removes the selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;

namespace MMOEctypeEditor
{
    public class LayoutEnterDlg : Form
    {
        public SetLayoutParamsDlg parent = null;
        public Layout m_CurrentLayout = null;
        /// <summary>
        /// Row index to Passage. The keys must match the list box's current row positions.
        /// </summary>
        public Dictionary<int, Passage> m_Mapping = new Dictionary<int, Passage>();
        /// <summary>
        /// Points to the same list object as the layout's m_Enters or m_Exits, not to a copy.
        /// </summary>
        public List<Passage> m_Areas = null;
        public SetLayoutParamsDlg.EditType type;
        public LayoutEnterDlg()
        {
            InitializeComponent();
        }

        public void Init(SetLayoutParamsDlg parent, Layout layout, SetLayoutParamsDlg.EditType type)
        {
            this.parent = parent;
            this.m_CurrentLayout = layout;
            this.type = type;
            // Any EditType other than ENTER edits the exits.
            if (this.type == SetLayoutParamsDlg.EditType.ENTER)
            {
                this.m_Areas = m_CurrentLayout.m_Enters;
                label1.Text = "入口";
            }
            else
            {
                this.m_Areas = m_CurrentLayout.m_Exits;
                label1.Text = "出口";
            }
            RefreshList();
        }

        public void RefreshList()
        {
            // Both are cleared together, so the row indices and mapping keys start again at 0.
            box_Enter.Items.Clear();
            m_Mapping.Clear();

            foreach (Passage a in this.m_Areas)
            {
                int index = box_Enter.Items.Add(a.Info());
                m_Mapping.Add(index, a);
            }
        }

        public void RemoveItem(int index)
        {
            // The Passage is looked up before the row is removed, because removal shifts the later
            // rows up. With three rows, removing index 1 moves the old index 2 to 1. RefreshList
            // then rebuilds the mapping to match.
            Passage a = m_Mapping[index];
            box_Enter.Items.Remove(box_Enter.Items[index]);
            m_Areas.Remove(a);

            RefreshList();
        }

        /// <summary>
        /// The new ID is the highest one plus one. For example, with passages 2 and 3 present it
        /// gets 4, so after a deletion no ID repeats; existing passages are not renumbered.
        /// </summary>
        public void AddItem(Passage area, SetLayoutParamsDlg.EditType type)
        {
            area.PassageID = this.m_Areas.Count == 0 ? 1 : this.m_Areas.Max(p => p.PassageID) + 1;
            // The index returned by Add becomes the mapping key. The list box is not sorted, so
            // new rows go at the end and keep the existing keys valid.
            int index = box_Enter.Items.Add(area.Info());
            m_Areas.Add(area);
            m_Mapping.Add(index, area);
        }

        public void Insert_Click(object sender, EventArgs e)
        {
            // The using block disposes the AreaDlg once the modal ShowDialog returns. Init gives
            // it a reference to this form.
            using (AreaDlg dlg = new AreaDlg())
            {
                dlg.Init(this);
                dlg.ShowDialog();
            }
        }

        public void Delete_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, so there is nothing to delete.
            if (box_Enter.SelectedIndex == -1)
                return;
            this.RemoveItem(box_Enter.SelectedIndex);
        }

        public void Finish_Click(object sender, EventArgs e)
        {
            // Nothing is saved on close, because the edits were already made on the layout's own
            // list.
            this.Close();
        }

        #region 资源

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        public IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        public void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.Finish = new System.Windows.Forms.Button();
            this.box_Enter = new System.Windows.Forms.ListBox();
            this.Insert = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(145, 259);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "入口";
            // 
            // Finish
            // 
            this.Finish.Location = new System.Drawing.Point(220, 299);
            this.Finish.Name = "Finish";
            this.Finish.Size = new System.Drawing.Size(75, 23);
            this.Finish.TabIndex = 4;
            this.Finish.Text = "完成";
            this.Finish.UseVisualStyleBackColor = true;
            this.Finish.Click += new System.EventHandler(this.Finish_Click);
            // 
            // box_Enter
            // 
            this.box_Enter.FormattingEnabled = true;
            this.box_Enter.ItemHeight = 12;
            this.box_Enter.Location = new System.Drawing.Point(12, 12);
            this.box_Enter.Name = "box_Enter";
            this.box_Enter.Size = new System.Drawing.Size(299, 244);
            this.box_Enter.TabIndex = 5;
            // 
            // Insert
            // 
            this.Insert.Location = new System.Drawing.Point(24, 299);
            this.Insert.Name = "Insert";
            this.Insert.Size = new System.Drawing.Size(75, 23);
            this.Insert.TabIndex = 6;
            this.Insert.Text = "插入";
            this.Insert.UseVisualStyleBackColor = true;
            this.Insert.Click += new System.EventHandler(this.Insert_Click);
            // 
            // Delete
            // 
            this.Delete.Location = new System.Drawing.Point(124, 299);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(75, 23);
            this.Delete.TabIndex = 7;
            this.Delete.Text = "删除";
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // LayoutEnterDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 337);
            this.Controls.Add(this.Delete);
            this.Controls.Add(this.Insert);
            this.Controls.Add(this.box_Enter);
            this.Controls.Add(this.Finish);
            this.Controls.Add(this.label1);
            this.Name = "LayoutEnterDlg";
            this.Text = "LayoutEnterDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public Label label1;
        public Button Finish;
        public ListBox box_Enter;
        public Button Insert;
        public Button Delete;
    }
}

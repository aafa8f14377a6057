/*
 * Lets the user add and remove mineral-collection rows in a list owned by the caller, rebuilding
 * the list box from that list after every change. Init stores the parent and the list and must run
 * before any button is used, because the handlers read both fields. Changes take effect at once,
 * so closing the form by any means only asks the parent to redraw its tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgCollectMineral : Form
	{
		public DlgCollectMineral()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.listBox = new ListBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.text_MineralID = new TextBox();
			this.text_Enviroment = new TextBox();
			this.text_Count = new TextBox();
			this.button_add = new Button();
			this.button_remove = new Button();
			this.button_finish = new Button();
			this.SuspendLayout();
			this.listBox.FormattingEnabled = true;
			this.listBox.ItemHeight = 12;
			this.listBox.Location = new Point(12, 12);
			this.listBox.Name = "listBox";
			this.listBox.Size = new Size(360, 124);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 148);
			this.label1.Name = "label1";
			this.label1.Text = "矿物ID";
			this.text_MineralID.Location = new Point(110, 145);
			this.text_MineralID.Name = "text_MineralID";
			this.text_MineralID.Size = new Size(120, 21);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 178);
			this.label2.Name = "label2";
			this.label2.Text = "环境变量";
			this.text_Enviroment.Location = new Point(110, 175);
			this.text_Enviroment.Name = "text_Enviroment";
			this.text_Enviroment.Size = new Size(120, 21);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 208);
			this.label3.Name = "label3";
			this.label3.Text = "数量";
			this.text_Count.Location = new Point(110, 205);
			this.text_Count.Name = "text_Count";
			this.text_Count.Size = new Size(120, 21);
			this.button_add.Location = new Point(297, 144);
			this.button_add.Name = "button_add";
			this.button_add.Size = new Size(75, 23);
			this.button_add.Text = "添加";
			this.button_add.UseVisualStyleBackColor = true;
			this.button_add.Click += new EventHandler(this.button_add_Click);
			this.button_remove.Location = new Point(297, 174);
			this.button_remove.Name = "button_remove";
			this.button_remove.Size = new Size(75, 23);
			this.button_remove.Text = "删除";
			this.button_remove.UseVisualStyleBackColor = true;
			this.button_remove.Click += new EventHandler(this.button_remove_Click);
			this.button_finish.Location = new Point(297, 244);
			this.button_finish.Name = "button_finish";
			this.button_finish.Size = new Size(75, 23);
			this.button_finish.Text = "完成";
			this.button_finish.UseVisualStyleBackColor = true;
			this.button_finish.Click += new EventHandler(this.button_finish_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(384, 279);
			base.Controls.Add(this.button_finish);
			base.Controls.Add(this.button_remove);
			base.Controls.Add(this.button_add);
			base.Controls.Add(this.text_Count);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.text_Enviroment);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.text_MineralID);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.listBox);
			base.Name = "DlgCollectMineral";
			this.Text = "采集矿物";
			this.FormClosed += new FormClosedEventHandler(this.DlgCollectMineral_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// missions is the CollectMineral event's own list, which the caller has already added to
		/// its tree; the rows are added and removed in it directly, with no Create or Alter.
		/// </summary>
		public void Init(INodeOperations parent, List<MissionCollectMineral> missions)
		{
			this.parent = parent;
			this.missions = missions;
			this.RefreshList();
		}
		/// <summary>
		/// The list box rows follow the missions list index for index.
		/// </summary>
		public void RefreshList()
		{
			this.listBox.Items.Clear();
			foreach (MissionCollectMineral mission in this.missions)
			{
				this.listBox.Items.Add(mission.Info());
			}
		}
		public void button_add_Click(object sender, EventArgs e)
		{
			MissionCollectMineral mission = new MissionCollectMineral();
			// A non-numeric ID or count makes Convert.ToInt32 throw FormatException before Add
			// runs, so the list is left as it was. An empty box throws the same way.
			mission.MineralID = Convert.ToInt32(this.text_MineralID.Text);
			mission.Enviroment = this.text_Enviroment.Text;
			mission.Count = Convert.ToInt32(this.text_Count.Text);
			this.missions.Add(mission);
			this.RefreshList();
		}
		public void button_remove_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when no row is selected. Because the rows match missions by
			// index, any valid index removes exactly the entry shown.
			int index = this.listBox.SelectedIndex;
			if (index < 0)
			{
				return;
			}
			this.missions.RemoveAt(index);
			this.RefreshList();
		}
		public void button_finish_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		/// <summary>
		/// The rows under the event are built from Info(), which changes as entries are added or
		/// removed here, so the parent's tree is rebuilt however the dialog is closed.
		/// </summary>
		public void DlgCollectMineral_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.parent.RefreshTreeView();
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
		public ListBox listBox;
		public Label label1;
		public Label label2;
		public Label label3;
		public TextBox text_MineralID;
		public TextBox text_Enviroment;
		public TextBox text_Count;
		public Button button_add;
		public Button button_remove;
		public Button button_finish;
		public List<MissionCollectMineral> missions;
		public INodeOperations parent;
	}
}

/*
 * Collects per-name X/Z offsets in a grid and asks the editor to shift dungeon and exit-scene
 * positions by them. Init stores the editor. Confirm turns the grid rows into a name-to-offset
 * dictionary. It then builds two lookups from every loaded dungeon, one from dungeon id to name
 * and one from exit-scene id to its string form. All three go to the editor's MapOffsetEctype,
 * which does the shifting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor
{
	public class MapOffset : Form
	{
		public MapOffset()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.dataGridView1 = new DataGridView();
			this.Column_Name = new DataGridViewTextBoxColumn();
			this.Column_X = new DataGridViewTextBoxColumn();
			this.Column_Z = new DataGridViewTextBoxColumn();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			((ISupportInitialize)this.dataGridView1).BeginInit();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Text = "名称：副本名称或出口场景ID";
			this.Column_Name.HeaderText = "名称";
			this.Column_Name.Name = "Column_Name";
			this.Column_X.HeaderText = "X";
			this.Column_X.Name = "Column_X";
			this.Column_Z.HeaderText = "Z";
			this.Column_Z.Name = "Column_Z";
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[]
			{
				this.Column_Name,
				this.Column_X,
				this.Column_Z
			});
			this.dataGridView1.Location = new Point(12, 34);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new Size(360, 220);
			this.dataGridView1.TabIndex = 1;
			this.button_commit.Location = new Point(70, 268);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.TabIndex = 2;
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(240, 268);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(384, 303);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.dataGridView1);
			base.Controls.Add(this.label1);
			base.Name = "MapOffset";
			this.Text = "修改偏移";
			((ISupportInitialize)this.dataGridView1).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		public void Init(EctypeEditor parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// Each row is a name with its X and Z offset; a later row with the same name wins. The
		/// dungeon ids and exit scenes come from every loaded dungeon, and a scene id is its own
		/// name, so a row named by the id shifts the exit positions into that scene. Text that is
		/// not a number throws, which leaves the dialog open with nothing shifted.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			Dictionary<string, Vector2> offset = new Dictionary<string, Vector2>();
			foreach (DataGridViewRow row in this.dataGridView1.Rows)
			{
				// The grid's blank entry row at the bottom is skipped, so it never adds an
				// empty-named offset.
				if (row.IsNewRow)
				{
					continue;
				}
				// Column 0 is the key, and columns 1 and 2 become the vector's x and y, with Z
				// stored as y.
				offset[Convert.ToString(row.Cells[0].Value)] = new Vector2(Convert.ToDouble(row.Cells[1].Value), Convert.ToDouble(row.Cells[2].Value));
			}
			Dictionary<int, string> ectypeMap = new Dictionary<int, string>();
			Dictionary<int, string> sceneMap = new Dictionary<int, string>();
			foreach (Ectype ectype in EctypeManager.Instance.m_Ectypes.Values)
			{
				ectypeMap[ectype.EctypeID] = ectype.Name;
				// For example, exit scene 1001 maps to "1001". Several dungeons sharing an exit
				// scene write the same entry again.
				sceneMap[ectype.StoryExitScene] = ectype.StoryExitScene.ToString();
			}
			this.parent.MapOffsetEctype(offset, ectypeMap, sceneMap);
			base.Close();
		}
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
		public DataGridView dataGridView1;
		public DataGridViewTextBoxColumn Column_Name;
		public DataGridViewTextBoxColumn Column_X;
		public DataGridViewTextBoxColumn Column_Z;
		public Button button_commit;
		public Button button_cancel;
		public EctypeEditor parent;
	}
}

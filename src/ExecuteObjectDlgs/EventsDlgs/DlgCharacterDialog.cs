/*
 * Form for creating or editing a character dialog event with nine values: character ID, text,
 * duration, audio ID, speaker type, side, dialog type and two flags. Init fills the boxes from an
 * existing Dialog, or leaves the defaults for a new one. Confirm turns the boxes back into values
 * and hands them either to ExeEvents.Create and the parent's AddEventNode, or to Alter and a tree
 * refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MMOEctypeEditor.Config;
namespace MMOEctypeEditor.ExecuteObjectDlgs.EventsDlgs
{
	public class DlgCharacterDialog : Form
	{
		public DlgCharacterDialog()
		{
			this.InitializeComponent();
		}
		public void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label7 = new Label();
			this.text_CharacterID = new TextBox();
			this.text_Content = new TextBox();
			this.text_LastTime = new TextBox();
			this.text_AudioID = new TextBox();
			this.text_DialogType = new TextBox();
			this.combo_SpeakerType = new ComboBox();
			this.combo_Side = new ComboBox();
			this.checkBox_Bubble = new CheckBox();
			this.checkBox_IsStop = new CheckBox();
			this.button_commit = new Button();
			this.button_cancel = new Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 24);
			this.label1.Name = "label1";
			this.label1.Text = "目标ID";
			this.text_CharacterID.Location = new Point(160, 21);
			this.text_CharacterID.Name = "text_CharacterID";
			this.text_CharacterID.Size = new Size(180, 21);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(21, 54);
			this.label2.Name = "label2";
			this.label2.Text = "对话内容";
			this.text_Content.Location = new Point(160, 51);
			this.text_Content.Name = "text_Content";
			this.text_Content.Size = new Size(180, 21);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(21, 84);
			this.label3.Name = "label3";
			this.label3.Text = "对话时长";
			this.text_LastTime.Location = new Point(160, 81);
			this.text_LastTime.Name = "text_LastTime";
			this.text_LastTime.Size = new Size(180, 21);
			this.label4.AutoSize = true;
			this.label4.Location = new Point(21, 114);
			this.label4.Name = "label4";
			this.label4.Text = "音频ID";
			this.text_AudioID.Location = new Point(160, 111);
			this.text_AudioID.Name = "text_AudioID";
			this.text_AudioID.Size = new Size(180, 21);
			this.label5.AutoSize = true;
			this.label5.Location = new Point(21, 144);
			this.label5.Name = "label5";
			this.label5.Text = "对话人物类型";
			this.combo_SpeakerType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_SpeakerType.Items.AddRange(new object[] { "玩家", "NPC", "怪物" });
			this.combo_SpeakerType.Location = new Point(160, 141);
			this.combo_SpeakerType.Name = "combo_SpeakerType";
			this.combo_SpeakerType.Size = new Size(180, 20);
			this.combo_SpeakerType.SelectedIndex = 0;
			this.label6.AutoSize = true;
			this.label6.Location = new Point(21, 174);
			this.label6.Name = "label6";
			this.label6.Text = "方向";
			this.combo_Side.DropDownStyle = ComboBoxStyle.DropDownList;
			this.combo_Side.Items.AddRange(new object[] { "左", "右" });
			this.combo_Side.Location = new Point(160, 171);
			this.combo_Side.Name = "combo_Side";
			this.combo_Side.Size = new Size(180, 20);
			this.combo_Side.SelectedIndex = 0;
			this.label7.AutoSize = true;
			this.label7.Location = new Point(21, 204);
			this.label7.Name = "label7";
			this.label7.Text = "对话类型";
			this.text_DialogType.Location = new Point(160, 201);
			this.text_DialogType.Name = "text_DialogType";
			this.text_DialogType.Size = new Size(180, 21);
			this.checkBox_Bubble.AutoSize = true;
			this.checkBox_Bubble.Location = new Point(23, 234);
			this.checkBox_Bubble.Name = "checkBox_Bubble";
			this.checkBox_Bubble.Text = "气泡对话";
			this.checkBox_IsStop.AutoSize = true;
			this.checkBox_IsStop.Location = new Point(157, 234);
			this.checkBox_IsStop.Name = "checkBox_IsStop";
			this.checkBox_IsStop.Text = "停止玩家操作";
			this.button_commit.Location = new Point(23, 268);
			this.button_commit.Name = "button_commit";
			this.button_commit.Size = new Size(75, 23);
			this.button_commit.Text = "确定";
			this.button_commit.UseVisualStyleBackColor = true;
			this.button_commit.Click += new EventHandler(this.button_commit_Click);
			this.button_cancel.Location = new Point(265, 268);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new Size(75, 23);
			this.button_cancel.Text = "取消";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(363, 303);
			base.Controls.Add(this.button_cancel);
			base.Controls.Add(this.button_commit);
			base.Controls.Add(this.checkBox_IsStop);
			base.Controls.Add(this.checkBox_Bubble);
			base.Controls.Add(this.text_DialogType);
			base.Controls.Add(this.combo_Side);
			base.Controls.Add(this.combo_SpeakerType);
			base.Controls.Add(this.text_AudioID);
			base.Controls.Add(this.text_LastTime);
			base.Controls.Add(this.text_Content);
			base.Controls.Add(this.text_CharacterID);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Name = "DlgCharacterDialog";
			this.Text = "角色对话";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// A null event means a new DIALOG event is made on confirm. Otherwise ee must be a Dialog.
		/// Speaker types other than 0 and 1 show as 怪物, and any side other than 0 as 右.
		/// </summary>
		public void Init(bool isGlobal, INodeOperations parent, ExeEvents ee = null)
		{
			this.isGlobal = isGlobal;
			this.parent = parent;
			this.type = EventType.DIALOG;
			this.isCreate = (ee == null);
			if (this.isCreate)
			{
				return;
			}
			this.curr = ee;
			Dialog dialog = ee as Dialog;
			this.text_CharacterID.Text = dialog.CharacterID.ToString();
			this.text_Content.Text = dialog.Content;
			this.checkBox_Bubble.Checked = dialog.BBubble;
			this.text_LastTime.Text = dialog.LastTime.ToString();
			this.text_AudioID.Text = dialog.AudioID.ToString();
			// The combo index equals the value for 0 and 1, so, for example, a stored speaker type
			// of 4 shows at index 2 and is saved as 2 on confirm.
			this.combo_SpeakerType.SelectedIndex = (dialog.SpeakerType == 0 || dialog.SpeakerType == 1) ? dialog.SpeakerType : 2;
			// Side is also saved as the combo index, 0 for 左 and 1 for 右, so any other stored side
			// becomes 1 after an edit.
			this.combo_Side.SelectedIndex = dialog.Side == 0 ? 0 : 1;
			this.checkBox_IsStop.Checked = dialog.BIsStop;
			// The property reads a stored 0 back as 1.
			this.text_DialogType.Text = dialog.DialogType.ToString();
		}
		/// <summary>
		/// Alter reads the nine values by position: ID, content, bubble, time, audio, speaker type,
		/// side, stop flag, dialog type. Bad number text throws before Create or Alter.
		/// </summary>
		public void button_commit_Click(object sender, EventArgs e)
		{
			// Duration, audio ID and dialog type must be whole numbers, while the content text is
			// passed as typed, and empty text is allowed.
			object[] objs = new object[]
			{
				Convert.ToInt32(this.text_CharacterID.Text),
				this.text_Content.Text,
				this.checkBox_Bubble.Checked,
				Convert.ToInt32(this.text_LastTime.Text),
				Convert.ToInt32(this.text_AudioID.Text),
				this.combo_SpeakerType.SelectedIndex,
				this.combo_Side.SelectedIndex,
				this.checkBox_IsStop.Checked,
				Convert.ToInt32(this.text_DialogType.Text)
			};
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
		public Label label2;
		public Label label3;
		public Label label4;
		public Label label5;
		public Label label6;
		public Label label7;
		public TextBox text_CharacterID;
		public TextBox text_Content;
		public TextBox text_LastTime;
		public TextBox text_AudioID;
		public TextBox text_DialogType;
		public ComboBox combo_SpeakerType;
		public ComboBox combo_Side;
		public CheckBox checkBox_Bubble;
		public CheckBox checkBox_IsStop;
		public Button button_commit;
		public Button button_cancel;
		public INodeOperations parent;
		/// <summary>
		/// These fields are private and set only by Init, which must run before confirm.
		/// </summary>
		private bool isGlobal;
		private bool isCreate;
		private EventType type;
		private ExeEvents curr;
	}
}

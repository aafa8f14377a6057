namespace MMOEctypeEditor.CompleteConditionDlgs
{
    /// <summary>
    /// SingleTextDlg è¡¥åãæ¡ä»¶ç¼è¾å¯¹è¯æ¡é¨åç±»ã
    /// </summary>
    public partial class SingleTextDlg
    {
        /// <summary>
        /// è°ç¨å¯¹è¯æ¡
        /// </summary>
        public System.Windows.Forms.Form parent;
        /// <summary>
        /// è°ç¨å¯¹è¯æ¡çç±»å
        /// </summary>
        public Config.CompleteConditionType type;
        public System.ComponentModel.IContainer components;
        /// <summary>
        /// Dlgç±»åï¼åºåæ¯ç±"CompleteConditionDlg"è¿æ¯"Dlg12"è°ç¨
        /// </summary>
        public int dlgType;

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
            this.text_Value = new System.Windows.Forms.TextBox();
            this.label_Name = new System.Windows.Forms.Label();
            this.button_Commit = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // text_Value
            // 
            this.text_Value.Location = new System.Drawing.Point(122, 43);
            this.text_Value.Name = "text_Value";
            this.text_Value.Size = new System.Drawing.Size(126, 21);
            this.text_Value.TabIndex = 0;
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(43, 46);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(41, 12);
            this.label_Name.TabIndex = 1;
            this.label_Name.Text = "label1";
            // 
            // button_Commit
            // 
            this.button_Commit.Location = new System.Drawing.Point(42, 96);
            this.button_Commit.Name = "button_Commit";
            this.button_Commit.Size = new System.Drawing.Size(75, 23);
            this.button_Commit.TabIndex = 2;
            this.button_Commit.Text = "确定";
            this.button_Commit.UseVisualStyleBackColor = true;
            this.button_Commit.Click += new System.EventHandler(this.button_Commit_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(170, 96);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // SingleTextDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 146);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Commit);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.text_Value);
            this.Name = "SingleTextDlg";
            this.Text = "SurviveConditionDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// TextBoxï¼è¾å¥æ°å­
        /// </summary>
        public System.Windows.Forms.TextBox text_Value;
        /// <summary>
        /// è¡¥åãæ¡ä»¶çæ ·å¼ç»ä»¶ï¼ç¨äºæ¾ç¤ºæè¿°ä¿¡æ¯
        /// </summary>
        public System.Windows.Forms.Label label_Name;
        /// <summary>
        /// å½ä»¶æä¸ç¡®å®æé®çæ ·å¼ï¼ç¨äºæäº¤è¡¥åãæ¡ä»¶çæ°æ®
        /// </summary>
        public System.Windows.Forms.Button button_Commit;
        /// <summary>
        /// å½ä»¶æä¸åæ¶æé®æ¶çæ ·å¼ï¼ç¨äºå³é­è¡¥åãæ¡ä»¶çç¼è¾å¯¹è¯æ¡
        /// </summary>
        public System.Windows.Forms.Button button_Cancel;
    }
}

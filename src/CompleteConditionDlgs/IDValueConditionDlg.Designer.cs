namespace MMOEctypeEditor.CompleteConditionDlgs
{
    /// <summary>
    /// IDValueConditionDlg è¡¥åãæ¡ä»¶ç¼è¾å¯¹è¯æ¡é¨åç±»ã
    /// </summary>
    public partial class IDValueConditionDlg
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
            this.label_ID = new System.Windows.Forms.Label();
            this.label_Value = new System.Windows.Forms.Label();
            this.text_ID = new System.Windows.Forms.TextBox();
            this.text_Value = new System.Windows.Forms.TextBox();
            this.button_Commit = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_ID
            // 
            this.label_ID.AutoSize = true;
            this.label_ID.Location = new System.Drawing.Point(35, 30);
            this.label_ID.Name = "label_ID";
            this.label_ID.Size = new System.Drawing.Size(41, 12);
            this.label_ID.TabIndex = 0;
            this.label_ID.Text = "label1";
            // 
            // label_Value
            // 
            this.label_Value.AutoSize = true;
            this.label_Value.Location = new System.Drawing.Point(35, 74);
            this.label_Value.Name = "label_Value";
            this.label_Value.Size = new System.Drawing.Size(47, 12);
            this.label_Value.TabIndex = 1;
            this.label_Value.Text = "数  量:";
            // 
            // text_ID
            // 
            this.text_ID.Location = new System.Drawing.Point(109, 27);
            this.text_ID.Name = "text_ID";
            this.text_ID.Size = new System.Drawing.Size(122, 21);
            this.text_ID.TabIndex = 2;
            // 
            // text_Value
            // 
            this.text_Value.Location = new System.Drawing.Point(109, 71);
            this.text_Value.Name = "text_Value";
            this.text_Value.Size = new System.Drawing.Size(122, 21);
            this.text_Value.TabIndex = 3;
            // 
            // button_Commit
            // 
            this.button_Commit.Location = new System.Drawing.Point(37, 142);
            this.button_Commit.Name = "button_Commit";
            this.button_Commit.Size = new System.Drawing.Size(75, 23);
            this.button_Commit.TabIndex = 4;
            this.button_Commit.Text = "确定";
            this.button_Commit.UseVisualStyleBackColor = true;
            this.button_Commit.Click += new System.EventHandler(this.button_Commit_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(156, 142);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // IDValueConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 199);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Commit);
            this.Controls.Add(this.text_Value);
            this.Controls.Add(this.text_ID);
            this.Controls.Add(this.label_Value);
            this.Controls.Add(this.label_ID);
            this.Name = "IDValueConditionDlg";
            this.Text = "IDValueConditionDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// è¡¥åãæ¡ä»¶çæ ·å¼ç»ä»¶ï¼ç¨äºæ¾ç¤ºæè¿°ä¿¡æ¯
        /// </summary>
        public System.Windows.Forms.Label label_ID;
        /// <summary>
        /// è¡¥åãæ¡ä»¶çæ ·å¼ç»ä»¶ï¼ç¨äºæ¾ç¤ºæè¿°ä¿¡æ¯
        /// </summary>
        public System.Windows.Forms.Label label_Value;
        public System.Windows.Forms.TextBox text_ID;
        /// <summary>
        /// TextBoxï¼è¾å¥æ°å­
        /// </summary>
        public System.Windows.Forms.TextBox text_Value;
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

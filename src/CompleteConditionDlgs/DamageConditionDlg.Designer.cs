namespace MMOEctypeEditor.CompleteConditionDlgs
{
    /// <summary>
    /// DamageConditionDlg è¡¥åãæ¡ä»¶ç¼è¾å¯¹è¯æ¡é¨åç±»ã
    /// </summary>
    public partial class DamageConditionDlg
    {
        /// <summary>
        /// è°ç¨å¯¹è¯æ¡
        /// </summary>
        public System.Windows.Forms.Form parent;
        private int dlgType;
        public System.ComponentModel.IContainer components;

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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.text_CharacterID = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.text_Value = new System.Windows.Forms.TextBox();
            this.button_Commit = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "角色ID:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "符  号:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 155);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "数  值:";
            // 
            // text_CharacterID
            // 
            this.text_CharacterID.Location = new System.Drawing.Point(123, 51);
            this.text_CharacterID.Name = "text_CharacterID";
            this.text_CharacterID.Size = new System.Drawing.Size(112, 21);
            this.text_CharacterID.TabIndex = 3;
            // 
            // comboBox1
            // 
            this.comboBox1.AutoCompleteCustomSource.AddRange(new string[] {
            "大于",
            "等于",
            "小于"});
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "大于",
            "小于",
            "等于",
            "不等于"});
            this.comboBox1.Location = new System.Drawing.Point(123, 102);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(112, 20);
            this.comboBox1.TabIndex = 4;
             
            // 
            // text_Value
            // 
            this.text_Value.Location = new System.Drawing.Point(123, 152);
            this.text_Value.Name = "text_Value";
            this.text_Value.Size = new System.Drawing.Size(112, 21);
            this.text_Value.TabIndex = 5;
            // 
            // button_Commit
            // 
            this.button_Commit.Location = new System.Drawing.Point(46, 219);
            this.button_Commit.Name = "button_Commit";
            this.button_Commit.Size = new System.Drawing.Size(75, 23);
            this.button_Commit.TabIndex = 6;
            this.button_Commit.Text = "确定";
            this.button_Commit.UseVisualStyleBackColor = true;
            this.button_Commit.Click += new System.EventHandler(this.button_Commit_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(160, 219);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // DamageConditionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 254);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Commit);
            this.Controls.Add(this.text_Value);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.text_CharacterID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "DamageConditionDlg";
            this.Text = "\\";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// è¡¥åãæ¡ä»¶çæ ·å¼ç»ä»¶ï¼ç¨äºæ¾ç¤ºæè¿°ä¿¡æ¯
        /// </summary>
        public System.Windows.Forms.Label label1;
        /// <summary>
        /// è¡¥åãæ¡ä»¶çæ ·å¼ç»ä»¶ï¼ç¨äºæ¾ç¤ºæè¿°ä¿¡æ¯
        /// </summary>
        public System.Windows.Forms.Label label2;
        /// <summary>
        /// è¡¥åãæ¡ä»¶çæ ·å¼ç»ä»¶ï¼ç¨äºæ¾ç¤ºæè¿°ä¿¡æ¯
        /// </summary>
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox text_CharacterID; 
        public System.Windows.Forms.ComboBox comboBox1;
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

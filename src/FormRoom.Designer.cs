namespace UIButtonDemo
{
    partial class FormRoom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewRoom = new System.Windows.Forms.TreeView();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbSelected = new System.Windows.Forms.Label();
            this.btnRule = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbExtend = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbMaxNum = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "房间构件列表";
            // 
            // treeViewRoom
            // 
            this.treeViewRoom.LabelEdit = true;
            this.treeViewRoom.Location = new System.Drawing.Point(29, 65);
            this.treeViewRoom.Name = "treeViewRoom";
            this.treeViewRoom.Size = new System.Drawing.Size(257, 425);
            this.treeViewRoom.TabIndex = 2;
            this.treeViewRoom.DoubleClick += new System.EventHandler(this.treeViewRoom_DoubleClick);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(104, 82);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(76, 24);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "导出Excel";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbSelected);
            this.groupBox1.Location = new System.Drawing.Point(312, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(205, 315);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "已选择构件";
            // 
            // lbSelected
            // 
            this.lbSelected.AutoSize = true;
            this.lbSelected.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSelected.Location = new System.Drawing.Point(15, 33);
            this.lbSelected.Name = "lbSelected";
            this.lbSelected.Size = new System.Drawing.Size(0, 14);
            this.lbSelected.TabIndex = 0;
            // 
            // btnRule
            // 
            this.btnRule.Location = new System.Drawing.Point(15, 82);
            this.btnRule.Name = "btnRule";
            this.btnRule.Size = new System.Drawing.Size(65, 24);
            this.btnRule.TabIndex = 4;
            this.btnRule.Text = "导出规则";
            this.btnRule.UseVisualStyleBackColor = true;
            this.btnRule.Click += new System.EventHandler(this.btnRule_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbExtend);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbMaxNum);
            this.groupBox2.Controls.Add(this.btnRule);
            this.groupBox2.Controls.Add(this.btnExport);
            this.groupBox2.Location = new System.Drawing.Point(312, 370);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(205, 119);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "导出已选择构件信息";
            // 
            // cbExtend
            // 
            this.cbExtend.AutoSize = true;
            this.cbExtend.Location = new System.Drawing.Point(15, 55);
            this.cbExtend.Margin = new System.Windows.Forms.Padding(2);
            this.cbExtend.Name = "cbExtend";
            this.cbExtend.Size = new System.Drawing.Size(96, 16);
            this.cbExtend.TabIndex = 7;
            this.cbExtend.Text = "导出扩展信息";
            this.cbExtend.UseVisualStyleBackColor = true;
            this.cbExtend.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 27);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "每行最大列数：";
            // 
            // tbMaxNum
            // 
            this.tbMaxNum.Location = new System.Drawing.Point(104, 24);
            this.tbMaxNum.Margin = new System.Windows.Forms.Padding(2);
            this.tbMaxNum.Name = "tbMaxNum";
            this.tbMaxNum.Size = new System.Drawing.Size(76, 21);
            this.tbMaxNum.TabIndex = 5;
            this.tbMaxNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbMaxNum_KeyPress);
            // 
            // FormRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 521);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeViewRoom);
            this.Name = "FormRoom";
            this.Text = "房间统计";
            this.Load += new System.EventHandler(this.FormRoom_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeViewRoom;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbSelected;
        private System.Windows.Forms.Button btnRule;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbMaxNum;
        private System.Windows.Forms.CheckBox cbExtend;
    }
}

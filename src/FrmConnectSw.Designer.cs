using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace BelvaVik
{
    partial class FrmConnectSw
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConnectSw));
            this.btnOK = new System.Windows.Forms.Button();
            this.lbSwVerSion = new System.Windows.Forms.ListBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 165);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(150, 32);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lbSwVerSion
            // 
            this.lbSwVerSion.FormattingEnabled = true;
            this.lbSwVerSion.ItemHeight = 20;
            this.lbSwVerSion.Location = new System.Drawing.Point(18, 33);
            this.lbSwVerSion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lbSwVerSion.Name = "lbSwVerSion";
            this.lbSwVerSion.Size = new System.Drawing.Size(350, 124);
            this.lbSwVerSion.TabIndex = 2;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(19, 8);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(225, 20);
            this.lblTip.TabIndex = 3;
            this.lblTip.Text = "请选择您要打开的SolidWorks版本";
            // 
            // FrmConnectSw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 205);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lbSwVerSion);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(400, 244);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 244);
            this.Name = "FrmConnectSw";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SolidWorks版本选择";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListBox lbSwVerSion;
        private Label lblTip;
    }
}

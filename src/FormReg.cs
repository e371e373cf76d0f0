/*
 * Provides the registration dialog that ties a key to this machine. On load it shows the machine
 * identifier from LicenceValidator.DiskSerialNumber so the user can quote it when asking for a
 * key. On clicking the register button it checks the typed key with LicenceValidator.IsValid and,
 * only if it passes, saves it with StoreKey.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 聚划算商家自动出价器
{
    public class FormReg : Form
    {
        private TextBox txtDriveSN;
        private Label label1;
        private Label label2;
        private TextBox txtLicenceKey;
        private Button btnReg;
        private Label label3;
        private Label label4;
        private System.ComponentModel.IContainer components = null;

        public FormReg()
        {
            InitializeComponent();
        }

        private void FormReg_Load(object sender, EventArgs e)
        {
            // The box is read-only because IsValid checks keys against this same computed value,
            // so editing it could not change which key is accepted.
            txtDriveSN.Text = LicenceValidator.DiskSerialNumber;
        }

        private void btnReg_Click(object sender, EventArgs e)
        {
            if (LicenceValidator.IsValid(txtLicenceKey.Text))
            {
                // Storing after IsValid means the file only ever receives a key that passed; the
                // running session is not switched over, hence the message asking for a restart.
                LicenceValidator.StoreKey(txtLicenceKey.Text);
                MessageBox.Show("注册成功，请重启软件");
            }
            else
            {
                MessageBox.Show("对不起，注册码不正确");
            }
        }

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReg));
            this.txtDriveSN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLicenceKey = new System.Windows.Forms.TextBox();
            this.btnReg = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtDriveSN
            // 
            this.txtDriveSN.Location = new System.Drawing.Point(83, 22);
            this.txtDriveSN.Name = "txtDriveSN";
            this.txtDriveSN.ReadOnly = true;
            this.txtDriveSN.Size = new System.Drawing.Size(269, 21);
            this.txtDriveSN.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "客户标识：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "注 册 码：";
            // 
            // txtLicenceKey
            // 
            this.txtLicenceKey.Location = new System.Drawing.Point(83, 49);
            this.txtLicenceKey.Name = "txtLicenceKey";
            this.txtLicenceKey.Size = new System.Drawing.Size(269, 21);
            this.txtLicenceKey.TabIndex = 0;
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(129, 76);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(75, 23);
            this.btnReg.TabIndex = 2;
            this.btnReg.Text = "注册";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(81, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(221, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "联系作者，获得注册码。QQ：123456789";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 145);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(329, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "联系时说明店铺地址，类目等。本软件仅供极少数的商家使用";
            // 
            // FormReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 176);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnReg);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLicenceKey);
            this.Controls.Add(this.txtDriveSN);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(380, 230);
            this.Name = "FormReg";
            this.Text = "软件注册";
            this.Load += new System.EventHandler(this.FormReg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}

namespace Web_Client
{
    partial class RecordDialog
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

        #region Windows Form 設計工具產生的程式碼

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxDeviceAddr = new System.Windows.Forms.GroupBox();
            this.labelIP = new System.Windows.Forms.Label();
            this.textBoxIP = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.groupBoxLoginInfo = new System.Windows.Forms.GroupBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPswd = new System.Windows.Forms.Label();
            this.textBoxPswd = new System.Windows.Forms.TextBox();
            this.labelAlias = new System.Windows.Forms.Label();
            this.textBoxAlias = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDeviceAddr.SuspendLayout();
            this.groupBoxLoginInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDeviceAddr
            // 
            this.groupBoxDeviceAddr.Controls.Add(this.labelIP);
            this.groupBoxDeviceAddr.Controls.Add(this.textBoxIP);
            this.groupBoxDeviceAddr.Controls.Add(this.labelPort);
            this.groupBoxDeviceAddr.Controls.Add(this.textBoxPort);
            this.groupBoxDeviceAddr.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDeviceAddr.Name = "groupBoxDeviceAddr";
            this.groupBoxDeviceAddr.Size = new System.Drawing.Size(276, 80);
            // 
            // labelIP
            // 
            this.labelIP.AutoSize = true;
            this.labelIP.Location = new System.Drawing.Point(10, 24);
            this.labelIP.Name = "labelIP";
            // 
            // textBoxIP
            // 
            this.textBoxIP.Location = new System.Drawing.Point(90, 21);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new System.Drawing.Size(170, 22);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(10, 51);
            this.labelPort.Name = "labelPort";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(90, 48);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(170, 22);
            // 
            // groupBoxLoginInfo
            // 
            this.groupBoxLoginInfo.Controls.Add(this.labelUser);
            this.groupBoxLoginInfo.Controls.Add(this.textBoxUser);
            this.groupBoxLoginInfo.Controls.Add(this.labelPswd);
            this.groupBoxLoginInfo.Controls.Add(this.textBoxPswd);
            this.groupBoxLoginInfo.Location = new System.Drawing.Point(12, 98);
            this.groupBoxLoginInfo.Name = "groupBoxLoginInfo";
            this.groupBoxLoginInfo.Size = new System.Drawing.Size(276, 80);
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(10, 24);
            this.labelUser.Name = "labelUser";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(90, 21);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(170, 22);
            // 
            // labelPswd
            // 
            this.labelPswd.AutoSize = true;
            this.labelPswd.Location = new System.Drawing.Point(10, 51);
            this.labelPswd.Name = "labelPswd";
            // 
            // textBoxPswd
            // 
            this.textBoxPswd.Location = new System.Drawing.Point(90, 48);
            this.textBoxPswd.Name = "textBoxPswd";
            this.textBoxPswd.Size = new System.Drawing.Size(170, 22);
            this.textBoxPswd.UseSystemPasswordChar = true;
            // 
            // labelAlias
            // 
            this.labelAlias.AutoSize = true;
            this.labelAlias.Location = new System.Drawing.Point(22, 193);
            this.labelAlias.Name = "labelAlias";
            // 
            // textBoxAlias
            // 
            this.textBoxAlias.Location = new System.Drawing.Point(102, 190);
            this.textBoxAlias.Name = "textBoxAlias";
            this.textBoxAlias.Size = new System.Drawing.Size(170, 22);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(132, 225);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(213, 225);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            // 
            // RecordDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 260);
            this.Controls.Add(this.groupBoxDeviceAddr);
            this.Controls.Add(this.groupBoxLoginInfo);
            this.Controls.Add(this.labelAlias);
            this.Controls.Add(this.textBoxAlias);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.RecordDialog_Load);
            this.groupBoxDeviceAddr.ResumeLayout(false);
            this.groupBoxDeviceAddr.PerformLayout();
            this.groupBoxLoginInfo.ResumeLayout(false);
            this.groupBoxLoginInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDeviceAddr;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.TextBox textBoxIP;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.GroupBox groupBoxLoginInfo;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label labelPswd;
        private System.Windows.Forms.TextBox textBoxPswd;
        private System.Windows.Forms.Label labelAlias;
        private System.Windows.Forms.TextBox textBoxAlias;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ToolTip toolTip;
    }
}

namespace LantaLia {
    partial class ClientForm1 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpUpload = new System.Windows.Forms.TabPage();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnPfad = new System.Windows.Forms.Button();
            this.lbPfad = new System.Windows.Forms.Label();
            this.lbProfil = new System.Windows.Forms.Label();
            this.cbProfil = new System.Windows.Forms.ComboBox();
            this.tbPfad = new System.Windows.Forms.TextBox();
            this.tpKontrolle = new System.Windows.Forms.TabPage();
            this.btnReady = new System.Windows.Forms.Button();
            this.btnKorrektur = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.tpAdmin = new System.Windows.Forms.TabPage();
            this.btnStartMainServer = new System.Windows.Forms.Button();
            this.btnStartTestServer = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbCodeUp = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.btnCheckOut = new System.Windows.Forms.Button();
            this.lblStatusLabel = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tpUpload.SuspendLayout();
            this.tpKontrolle.SuspendLayout();
            this.tpAdmin.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "mission.sqm";
            this.openFileDialog1.Filter = "MissionSQM|mission.sqm";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpUpload);
            this.tabControl1.Controls.Add(this.tpKontrolle);
            this.tabControl1.Controls.Add(this.tpAdmin);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(12, 58);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(270, 118);
            this.tabControl1.TabIndex = 13;
            // 
            // tpUpload
            // 
            this.tpUpload.Controls.Add(this.btnUpload);
            this.tpUpload.Controls.Add(this.btnPfad);
            this.tpUpload.Controls.Add(this.lbPfad);
            this.tpUpload.Controls.Add(this.lbProfil);
            this.tpUpload.Controls.Add(this.cbProfil);
            this.tpUpload.Controls.Add(this.tbPfad);
            this.tpUpload.Location = new System.Drawing.Point(4, 22);
            this.tpUpload.Name = "tpUpload";
            this.tpUpload.Padding = new System.Windows.Forms.Padding(3);
            this.tpUpload.Size = new System.Drawing.Size(262, 92);
            this.tpUpload.TabIndex = 0;
            this.tpUpload.Text = "Upload";
            this.tpUpload.UseVisualStyleBackColor = true;
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(91, 60);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(76, 23);
            this.btnUpload.TabIndex = 20;
            this.btnUpload.Text = "UPLOAD";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnPfad
            // 
            this.btnPfad.Location = new System.Drawing.Point(201, 33);
            this.btnPfad.Name = "btnPfad";
            this.btnPfad.Size = new System.Drawing.Size(53, 23);
            this.btnPfad.TabIndex = 17;
            this.btnPfad.Text = "OPEN";
            this.btnPfad.UseVisualStyleBackColor = true;
            this.btnPfad.Click += new System.EventHandler(this.btnPfad_Click);
            // 
            // lbPfad
            // 
            this.lbPfad.AutoSize = true;
            this.lbPfad.Location = new System.Drawing.Point(6, 37);
            this.lbPfad.Name = "lbPfad";
            this.lbPfad.Size = new System.Drawing.Size(32, 13);
            this.lbPfad.TabIndex = 16;
            this.lbPfad.Text = "Pfad:";
            // 
            // lbProfil
            // 
            this.lbProfil.AutoSize = true;
            this.lbProfil.Location = new System.Drawing.Point(6, 9);
            this.lbProfil.Name = "lbProfil";
            this.lbProfil.Size = new System.Drawing.Size(33, 13);
            this.lbProfil.TabIndex = 15;
            this.lbProfil.Text = "Profil:";
            // 
            // cbProfil
            // 
            this.cbProfil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfil.FormattingEnabled = true;
            this.cbProfil.Location = new System.Drawing.Point(45, 6);
            this.cbProfil.Name = "cbProfil";
            this.cbProfil.Size = new System.Drawing.Size(209, 21);
            this.cbProfil.TabIndex = 14;
            this.cbProfil.SelectedIndexChanged += new System.EventHandler(this.cbProfil_SelectedIndexChanged);
            // 
            // tbPfad
            // 
            this.tbPfad.Location = new System.Drawing.Point(45, 34);
            this.tbPfad.Name = "tbPfad";
            this.tbPfad.ReadOnly = true;
            this.tbPfad.Size = new System.Drawing.Size(150, 20);
            this.tbPfad.TabIndex = 13;
            // 
            // tpKontrolle
            // 
            this.tpKontrolle.Controls.Add(this.btnReady);
            this.tpKontrolle.Controls.Add(this.btnKorrektur);
            this.tpKontrolle.Controls.Add(this.btnDownload);
            this.tpKontrolle.Location = new System.Drawing.Point(4, 22);
            this.tpKontrolle.Name = "tpKontrolle";
            this.tpKontrolle.Padding = new System.Windows.Forms.Padding(3);
            this.tpKontrolle.Size = new System.Drawing.Size(262, 92);
            this.tpKontrolle.TabIndex = 1;
            this.tpKontrolle.Text = "Kontrolle";
            this.tpKontrolle.UseVisualStyleBackColor = true;
            // 
            // btnReady
            // 
            this.btnReady.Location = new System.Drawing.Point(132, 43);
            this.btnReady.Name = "btnReady";
            this.btnReady.Size = new System.Drawing.Size(75, 43);
            this.btnReady.TabIndex = 2;
            this.btnReady.Text = "Fertig";
            this.btnReady.UseVisualStyleBackColor = true;
            this.btnReady.Click += new System.EventHandler(this.btnReady_Click);
            // 
            // btnKorrektur
            // 
            this.btnKorrektur.Location = new System.Drawing.Point(51, 43);
            this.btnKorrektur.Name = "btnKorrektur";
            this.btnKorrektur.Size = new System.Drawing.Size(75, 43);
            this.btnKorrektur.TabIndex = 1;
            this.btnKorrektur.Text = "Korrektur benötigt";
            this.btnKorrektur.UseVisualStyleBackColor = true;
            this.btnKorrektur.Click += new System.EventHandler(this.btnKorrektur_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(91, 6);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // tpAdmin
            // 
            this.tpAdmin.Controls.Add(this.btnStartMainServer);
            this.tpAdmin.Controls.Add(this.btnStartTestServer);
            this.tpAdmin.Location = new System.Drawing.Point(4, 22);
            this.tpAdmin.Name = "tpAdmin";
            this.tpAdmin.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdmin.Size = new System.Drawing.Size(262, 92);
            this.tpAdmin.TabIndex = 2;
            this.tpAdmin.Text = "Admin";
            this.tpAdmin.UseVisualStyleBackColor = true;
            // 
            // btnStartMainServer
            // 
            this.btnStartMainServer.Location = new System.Drawing.Point(146, 22);
            this.btnStartMainServer.Name = "btnStartMainServer";
            this.btnStartMainServer.Size = new System.Drawing.Size(85, 52);
            this.btnStartMainServer.TabIndex = 1;
            this.btnStartMainServer.Text = "Start MainServer";
            this.btnStartMainServer.UseVisualStyleBackColor = true;
            this.btnStartMainServer.Click += new System.EventHandler(this.btnStartMainServer_Click);
            // 
            // btnStartTestServer
            // 
            this.btnStartTestServer.Location = new System.Drawing.Point(34, 22);
            this.btnStartTestServer.Name = "btnStartTestServer";
            this.btnStartTestServer.Size = new System.Drawing.Size(85, 52);
            this.btnStartTestServer.TabIndex = 0;
            this.btnStartTestServer.Text = "Start TestServer (15min)";
            this.btnStartTestServer.UseVisualStyleBackColor = true;
            this.btnStartTestServer.Click += new System.EventHandler(this.btnStartTestServer_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowMerge = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 186);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(294, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sslStatus
            // 
            this.sslStatus.AutoToolTip = true;
            this.sslStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sslStatus.Font = new System.Drawing.Font("Segoe UI", 7F);
            this.sslStatus.Name = "sslStatus";
            this.sslStatus.Size = new System.Drawing.Size(50, 17);
            this.sslStatus.Text = "<STATUS>";
            this.sslStatus.Click += new System.EventHandler(this.sslStatus_Click);
            this.sslStatus.TextChanged += new System.EventHandler(this.sslStatus_TextChanged);
            // 
            // lbCodeUp
            // 
            this.lbCodeUp.AutoSize = true;
            this.lbCodeUp.Location = new System.Drawing.Point(9, 15);
            this.lbCodeUp.Name = "lbCodeUp";
            this.lbCodeUp.Size = new System.Drawing.Size(35, 13);
            this.lbCodeUp.TabIndex = 25;
            this.lbCodeUp.Text = "Code:";
            // 
            // tbCode
            // 
            this.tbCode.Enabled = false;
            this.tbCode.Location = new System.Drawing.Point(50, 12);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(151, 20);
            this.tbCode.TabIndex = 24;
            // 
            // btnCheckOut
            // 
            this.btnCheckOut.Enabled = false;
            this.btnCheckOut.Location = new System.Drawing.Point(207, 11);
            this.btnCheckOut.Name = "btnCheckOut";
            this.btnCheckOut.Size = new System.Drawing.Size(75, 23);
            this.btnCheckOut.TabIndex = 26;
            this.btnCheckOut.Text = "CheckOut";
            this.btnCheckOut.UseVisualStyleBackColor = true;
            this.btnCheckOut.Click += new System.EventHandler(this.btnCheckOut_Click);
            // 
            // lblStatusLabel
            // 
            this.lblStatusLabel.AutoSize = true;
            this.lblStatusLabel.Location = new System.Drawing.Point(9, 37);
            this.lblStatusLabel.Name = "lblStatusLabel";
            this.lblStatusLabel.Size = new System.Drawing.Size(78, 13);
            this.lblStatusLabel.TabIndex = 27;
            this.lblStatusLabel.Text = "MissionStatus: ";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(93, 37);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(189, 18);
            this.lblStatus.TabIndex = 28;
            this.lblStatus.Text = "UNKNOWN";
            // 
            // ClientForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 208);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblStatusLabel);
            this.Controls.Add(this.btnCheckOut);
            this.Controls.Add(this.lbCodeUp);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClientForm1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LantaLia v1.0.0";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tpUpload.ResumeLayout(false);
            this.tpUpload.PerformLayout();
            this.tpKontrolle.ResumeLayout(false);
            this.tpAdmin.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpUpload;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnPfad;
        private System.Windows.Forms.Label lbPfad;
        private System.Windows.Forms.Label lbProfil;
        private System.Windows.Forms.ComboBox cbProfil;
        private System.Windows.Forms.TextBox tbPfad;
        private System.Windows.Forms.TabPage tpKontrolle;
        private System.Windows.Forms.TabPage tpAdmin;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel sslStatus;
        private System.Windows.Forms.Label lbCodeUp;
        private System.Windows.Forms.TextBox tbCode;
        private System.Windows.Forms.Button btnCheckOut;
        private System.Windows.Forms.Label lblStatusLabel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnReady;
        private System.Windows.Forms.Button btnKorrektur;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnStartMainServer;
        private System.Windows.Forms.Button btnStartTestServer;
    }
}

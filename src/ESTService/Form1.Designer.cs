namespace ESTService
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iPAdresseÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorkerSetIP = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerSetAdapter = new System.ComponentModel.BackgroundWorker();
            this.labelAvailableDevices = new System.Windows.Forms.Label();
            this.listViewDevices = new System.Windows.Forms.ListView();
            this.ddlAdapter = new System.Windows.Forms.ComboBox();
            this.btnDetect = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnChangeIp = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightGray;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iPAdresseÄndernToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // iPAdresseÄndernToolStripMenuItem
            // 
            this.iPAdresseÄndernToolStripMenuItem.Name = "iPAdresseÄndernToolStripMenuItem";
            resources.ApplyResources(this.iPAdresseÄndernToolStripMenuItem, "iPAdresseÄndernToolStripMenuItem");
            this.iPAdresseÄndernToolStripMenuItem.Click += new System.EventHandler(this.iPAdresseÄndernToolStripMenuItem_Click);
            // 
            // backgroundWorkerSetIP
            // 
            this.backgroundWorkerSetIP.WorkerReportsProgress = true;
            this.backgroundWorkerSetIP.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSetIP_DoWork);
            this.backgroundWorkerSetIP.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSetIP_RunWorkerCompleted);
            this.backgroundWorkerSetIP.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerSetIP_ProgressChanged);
            // 
            // backgroundWorkerSetAdapter
            // 
            this.backgroundWorkerSetAdapter.WorkerReportsProgress = true;
            this.backgroundWorkerSetAdapter.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSetAdapter_DoWork);
            this.backgroundWorkerSetAdapter.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSetAdapter_RunWorkerCompleted);
            this.backgroundWorkerSetAdapter.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerSetAdapter_ProgressChanged);
            // 
            // labelAvailableDevices
            // 
            this.labelAvailableDevices.AutoEllipsis = true;
            resources.ApplyResources(this.labelAvailableDevices, "labelAvailableDevices");
            this.labelAvailableDevices.Name = "labelAvailableDevices";
            // 
            // listViewDevices
            // 
            resources.ApplyResources(this.listViewDevices, "listViewDevices");
            this.listViewDevices.Name = "listViewDevices";
            this.listViewDevices.UseCompatibleStateImageBehavior = false;
            this.listViewDevices.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewDevices_MouseClick);
            this.listViewDevices.SelectedIndexChanged += new System.EventHandler(this.listViewDevices_SelectedIndexChanged);
            this.listViewDevices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDevices_ColumnClick);
            this.listViewDevices.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewDevices_ItemSelectionChanged);
            // 
            // ddlAdapter
            // 
            this.ddlAdapter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAdapter.FormattingEnabled = true;
            resources.ApplyResources(this.ddlAdapter, "ddlAdapter");
            this.ddlAdapter.Name = "ddlAdapter";
            this.ddlAdapter.SelectedIndexChanged += new System.EventHandler(this.NICSelectionChanged);
            // 
            // btnDetect
            // 
            this.btnDetect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(215)))));
            this.btnDetect.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnDetect, "btnDetect");
            this.btnDetect.ForeColor = System.Drawing.Color.White;
            this.btnDetect.Name = "btnDetect";
            this.btnDetect.UseVisualStyleBackColor = false;
            this.btnDetect.Click += new System.EventHandler(this.btnDetect_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Name = "panel1";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // btnChangeIp
            // 
            this.btnChangeIp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(215)))));
            this.btnChangeIp.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnChangeIp, "btnChangeIp");
            this.btnChangeIp.ForeColor = System.Drawing.Color.White;
            this.btnChangeIp.Name = "btnChangeIp";
            this.btnChangeIp.UseVisualStyleBackColor = false;
            this.btnChangeIp.Click += new System.EventHandler(this.btnChangeIp_Click);
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.BackColor = System.Drawing.Color.LightGray;
            this.lblVersion.Name = "lblVersion";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnChangeIp);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.labelAvailableDevices);
            this.Controls.Add(this.ddlAdapter);
            this.Controls.Add(this.btnDetect);
            this.Controls.Add(this.listViewDevices);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem iPAdresseÄndernToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSetIP;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSetAdapter;
        private System.Windows.Forms.Label labelAvailableDevices;
        private System.Windows.Forms.ListView listViewDevices;
        private System.Windows.Forms.ComboBox ddlAdapter;
        private System.Windows.Forms.Button btnDetect;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnChangeIp;
        private System.Windows.Forms.Label lblVersion;
    }
}

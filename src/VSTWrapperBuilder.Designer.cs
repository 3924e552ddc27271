namespace VSTWrapperBuilder
{
    partial class VSTWrapperBuilder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VSTWrapperBuilder));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tbPluginPath = new System.Windows.Forms.TextBox();
            this.tbDestFolder = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Old = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Surround = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cInputs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cOutputs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cExport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(16, 69);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Build";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(97, 69);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Relocate";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // tbPluginPath
            // 
            this.tbPluginPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPluginPath.Location = new System.Drawing.Point(127, 12);
            this.tbPluginPath.Name = "tbPluginPath";
            this.tbPluginPath.ReadOnly = true;
            this.tbPluginPath.Size = new System.Drawing.Size(454, 20);
            this.tbPluginPath.TabIndex = 3;
            this.tbPluginPath.TextChanged += new System.EventHandler(this.tbPluginPath_TextChanged);
            // 
            // tbDestFolder
            // 
            this.tbDestFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDestFolder.Location = new System.Drawing.Point(127, 42);
            this.tbDestFolder.Name = "tbDestFolder";
            this.tbDestFolder.Size = new System.Drawing.Size(454, 20);
            this.tbDestFolder.TabIndex = 3;
            this.tbDestFolder.TextChanged += new System.EventHandler(this.tbDestFolder_TextChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cFolder,
            this.Old,
            this.Surround,
            this.cName,
            this.cId,
            this.cInputs,
            this.cOutputs,
            this.cPath,
            this.cExport});
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(16, 98);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(565, 371);
            this.dataGridView1.TabIndex = 4;
            // 
            // cFolder
            // 
            this.cFolder.DataPropertyName = "Folder";
            this.cFolder.HeaderText = "Folder";
            this.cFolder.Name = "cFolder";
            this.cFolder.ReadOnly = true;
            this.cFolder.Width = 61;
            // 
            // Old
            // 
            this.Old.DataPropertyName = "OldBehaviour";
            this.Old.HeaderText = "Old";
            this.Old.Name = "Old";
            this.Old.Width = 29;
            // 
            // Surround
            // 
            this.Surround.DataPropertyName = "Surround";
            this.Surround.HeaderText = "Surround";
            this.Surround.Name = "Surround";
            this.Surround.Width = 56;
            // 
            // cName
            // 
            this.cName.DataPropertyName = "Name";
            this.cName.HeaderText = "Name";
            this.cName.Name = "cName";
            this.cName.ReadOnly = true;
            this.cName.Width = 60;
            // 
            // cId
            // 
            this.cId.DataPropertyName = "Uid";
            this.cId.HeaderText = "Id";
            this.cId.Name = "cId";
            this.cId.ReadOnly = true;
            this.cId.Width = 41;
            // 
            // cInputs
            // 
            this.cInputs.DataPropertyName = "NumInput";
            this.cInputs.HeaderText = "Inputs";
            this.cInputs.Name = "cInputs";
            this.cInputs.ReadOnly = true;
            this.cInputs.Width = 61;
            // 
            // cOutputs
            // 
            this.cOutputs.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cOutputs.DataPropertyName = "NumOutput";
            this.cOutputs.HeaderText = "Outputs";
            this.cOutputs.Name = "cOutputs";
            this.cOutputs.ReadOnly = true;
            // 
            // cPath
            // 
            this.cPath.DataPropertyName = "Path";
            this.cPath.HeaderText = "Path";
            this.cPath.Name = "cPath";
            this.cPath.ReadOnly = true;
            this.cPath.Visible = false;
            this.cPath.Width = 54;
            // 
            // cExport
            // 
            this.cExport.DataPropertyName = "Export";
            this.cExport.HeaderText = "Export";
            this.cExport.Name = "cExport";
            this.cExport.ReadOnly = true;
            this.cExport.Visible = false;
            this.cExport.Width = 62;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(16, 39);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(105, 23);
            this.button3.TabIndex = 5;
            this.button3.Text = "Destination Folder:";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(16, 10);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(105, 23);
            this.button4.TabIndex = 5;
            this.button4.Text = "VST Plugin:";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(179, 68);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(402, 23);
            this.progressBar1.TabIndex = 6;
            // 
            // VSTWrapperBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 481);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.tbDestFolder);
            this.Controls.Add(this.tbPluginPath);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VSTWrapperBuilder";
            this.Text = "VSTWrapperBuilder";
            this.Load += new System.EventHandler(this.VSTWrapperBuilder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TextBox tbPluginPath;
        private System.Windows.Forms.TextBox tbDestFolder;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFolder;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Old;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Surround;
        private System.Windows.Forms.DataGridViewTextBoxColumn cName;
        private System.Windows.Forms.DataGridViewTextBoxColumn cId;
        private System.Windows.Forms.DataGridViewTextBoxColumn cInputs;
        private System.Windows.Forms.DataGridViewTextBoxColumn cOutputs;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn cExport;
    }
}

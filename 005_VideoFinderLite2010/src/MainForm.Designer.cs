namespace VideoFinderLite2010
{
    partial class MainForm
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.keyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.searchMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.folderBrowserDialog2 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.keyMenu, this.sourceMenu, this.searchMenu });
            this.keyMenu.Text = "Key";
            this.sourceMenu.Text = "Source";
            this.searchMenu.Text = "Search";
            //
            // textBox1: the key; textBox2: the source folder
            //
            this.textBox1.Location = new System.Drawing.Point(12, 32);
            this.textBox1.Size = new System.Drawing.Size(380, 20);
            this.textBox2.Location = new System.Drawing.Point(404, 32);
            this.textBox2.Size = new System.Drawing.Size(380, 20);
            //
            // pictureBox1: key, pictureBox2: source, pictureBox3: result
            //
            this.pictureBox1.Location = new System.Drawing.Point(12, 60);
            this.pictureBox2.Location = new System.Drawing.Point(276, 60);
            this.pictureBox3.Location = new System.Drawing.Point(540, 60);
            this.pictureBox1.Size = this.pictureBox2.Size = this.pictureBox3.Size = new System.Drawing.Size(244, 183);
            this.pictureBox1.SizeMode = this.pictureBox2.SizeMode = this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.BorderStyle = this.pictureBox2.BorderStyle = this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            //
            // richTextBox1
            //
            this.richTextBox1.Location = new System.Drawing.Point(12, 252);
            this.richTextBox1.Size = new System.Drawing.Size(772, 300);
            this.richTextBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            //
            // MainForm
            //
            this.ClientSize = new System.Drawing.Size(796, 564);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Text = "VideoFinderLite2010";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem keyMenu;
        private System.Windows.Forms.ToolStripMenuItem sourceMenu;
        private System.Windows.Forms.ToolStripMenuItem searchMenu;
        internal System.Windows.Forms.TextBox textBox1;
        internal System.Windows.Forms.TextBox textBox2;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.PictureBox pictureBox2;
        internal System.Windows.Forms.PictureBox pictureBox3;
        internal System.Windows.Forms.RichTextBox richTextBox1;
        internal System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        internal System.Windows.Forms.FolderBrowserDialog folderBrowserDialog2;
        internal System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}

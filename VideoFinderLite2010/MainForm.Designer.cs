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
            this.keyFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keyImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keySignaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keyToImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadKeySignaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageSignatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceSignaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadLibraryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadLibraryListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addLibrariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.search1NToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.initToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            //
            // keyMenu
            //
            this.keyMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.keyFolderToolStripMenuItem,
            this.keyImageToolStripMenuItem,
            this.keySignaturesToolStripMenuItem,
            this.keyToImagesToolStripMenuItem,
            this.loadKeySignaturesToolStripMenuItem,
            this.imageSignatureToolStripMenuItem});
            this.keyMenu.Text = "Key";
            //
            // keyFolderToolStripMenuItem
            //
            this.keyFolderToolStripMenuItem.Text = "Key folder...";
            this.keyFolderToolStripMenuItem.Click += new System.EventHandler(this.keyFolderToolStripMenuItem_Click);
            //
            // keyImageToolStripMenuItem
            //
            this.keyImageToolStripMenuItem.Text = "Key image...";
            this.keyImageToolStripMenuItem.Click += new System.EventHandler(this.keyImageToolStripMenuItem_Click);
            //
            // keySignaturesToolStripMenuItem
            //
            this.keySignaturesToolStripMenuItem.Text = "Key signatures";
            this.keySignaturesToolStripMenuItem.Click += new System.EventHandler(this.keySignaturesToolStripMenuItem_Click);
            //
            // keyToImagesToolStripMenuItem
            //
            this.keyToImagesToolStripMenuItem.Text = "Key to images";
            this.keyToImagesToolStripMenuItem.Click += new System.EventHandler(this.keyToImagesToolStripMenuItem_Click);
            //
            // loadKeySignaturesToolStripMenuItem
            //
            this.loadKeySignaturesToolStripMenuItem.Text = "Load key signatures";
            this.loadKeySignaturesToolStripMenuItem.Click += new System.EventHandler(this.loadKeySignaturesToolStripMenuItem_Click);
            //
            // imageSignatureToolStripMenuItem
            //
            this.imageSignatureToolStripMenuItem.Text = "Image signature";
            this.imageSignatureToolStripMenuItem.Click += new System.EventHandler(this.imageSignatureToolStripMenuItem_Click);
            //
            // sourceMenu
            //
            this.sourceMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sourceFolderToolStripMenuItem,
            this.sourceSignaturesToolStripMenuItem,
            this.loadLibraryToolStripMenuItem,
            this.loadLibraryListToolStripMenuItem,
            this.addLibrariesToolStripMenuItem});
            this.sourceMenu.Text = "Source";
            //
            // sourceFolderToolStripMenuItem
            //
            this.sourceFolderToolStripMenuItem.Text = "Source folder...";
            this.sourceFolderToolStripMenuItem.Click += new System.EventHandler(this.sourceFolderToolStripMenuItem_Click);
            //
            // sourceSignaturesToolStripMenuItem
            //
            this.sourceSignaturesToolStripMenuItem.Text = "Source signatures";
            this.sourceSignaturesToolStripMenuItem.Click += new System.EventHandler(this.sourceSignaturesToolStripMenuItem_Click);
            //
            // loadLibraryToolStripMenuItem
            //
            this.loadLibraryToolStripMenuItem.Text = "Load library...";
            this.loadLibraryToolStripMenuItem.Click += new System.EventHandler(this.loadLibraryToolStripMenuItem_Click);
            //
            // loadLibraryListToolStripMenuItem
            //
            this.loadLibraryListToolStripMenuItem.Text = "Load library list";
            this.loadLibraryListToolStripMenuItem.Click += new System.EventHandler(this.loadLibraryListToolStripMenuItem_Click);
            //
            // addLibrariesToolStripMenuItem
            //
            this.addLibrariesToolStripMenuItem.Text = "Add libraries...";
            this.addLibrariesToolStripMenuItem.Click += new System.EventHandler(this.addLibrariesToolStripMenuItem_Click);
            //
            // searchMenu
            //
            this.searchMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.search1NToolStripMenuItem,
            this.initToolStripMenuItem});
            this.searchMenu.Text = "Search";
            //
            // search1NToolStripMenuItem
            //
            this.search1NToolStripMenuItem.Text = "Search 1:N";
            this.search1NToolStripMenuItem.Click += new System.EventHandler(this.search1NToolStripMenuItem_Click);
            //
            // initToolStripMenuItem
            //
            this.initToolStripMenuItem.Text = "Init";
            this.initToolStripMenuItem.Click += new System.EventHandler(this.initToolStripMenuItem_Click);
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
            this.pictureBox1.Size = new System.Drawing.Size(244, 183);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Location = new System.Drawing.Point(276, 60);
            this.pictureBox2.Size = new System.Drawing.Size(244, 183);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.Location = new System.Drawing.Point(540, 60);
            this.pictureBox3.Size = new System.Drawing.Size(244, 183);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
        private System.Windows.Forms.ToolStripMenuItem keyFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keyImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keySignaturesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keyToImagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadKeySignaturesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imageSignatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sourceFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sourceSignaturesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadLibraryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadLibraryListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addLibrariesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem search1NToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem initToolStripMenuItem;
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

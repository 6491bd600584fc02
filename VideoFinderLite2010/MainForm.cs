/*
 * Connects the main window's menu items to the search's helper objects. Quick actions (choosing
 * folders, loading libraries, signing the key image) run directly in the click handler on the UI
 * thread. Key signatures, key images, source signatures and the 1:N search are queued to the
 * thread pool as ThreadKey, Thread_Signature and ThreadMatching jobs. GUI, MainMenuToAPI and those
 * jobs each receive the form itself, so they can reach its internal fields. setStatus and
 * setPicture route their UI updates through onUI, so worker jobs may call them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.LibraryGUI;
using Peldador.TransApplet80.InputModuleVideo;
using Peldador.TransApplet80.FlvInputB80;

namespace VideoFinderLite2010
{
    /// <summary>
    /// The program's window: holds the parts the jobs share and starts each job from its menu
    /// item; the long jobs run on a worker thread.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The detailed matching log (written to b2.txt).
        /// </summary>
        internal StringBuilder matchingLog = new StringBuilder();

        // folders end with a separator
        internal string softwareDir, dataDir, keyToImageDir;
        /// <summary>
        /// keyFileName is read from dataDir when the key signatures are loaded, so by default the
        /// key file is the program folder plus data/key.txt.
        /// </summary>
        internal string keyFileName = "key.txt", sourceFileName = "lib1.txt", sKey = null;
        internal bool canPrint = false;

        /// <summary>
        /// Stays null until init builds it; the Init menu item sets it back to null so that init
        /// builds a new one.
        /// </summary>
        internal EntryPoint80 script = null;
        internal ImageLibrary keyLib = null;
        internal Helper80 h80;
        internal GUI gui;
        internal MainMenuToAPI mainMenuToAPI;
        internal LibraryGUI guiKey, guiSource, guiResults;
        internal InputModuleVideo inputModuleKey, inputModuleSource;
        internal FlvInputB80 guiVideoKey, guiVideoSource, guiVideoResults;

        public MainForm()
        {
            InitializeComponent();
            char sep = Path.DirectorySeparatorChar;
            // TrimEnd and the appended separator leave exactly one separator at the end: a base of
            // "/app/" becomes "/app", then "/app/", giving a dataDir of "/app/data/" and a
            // keyToImageDir of "/app/data/keyImages/".
            softwareDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(sep) + sep;
            dataDir = softwareDir + "data" + sep;
            keyToImageDir = dataDir + "keyImages" + sep;

            // The helper, the three library views and both input modules all write their messages
            // to the same rich text box.
            h80 = new Helper80(richTextBox1);
            gui = new GUI(this);
            mainMenuToAPI = new MainMenuToAPI(this);
            guiKey = new LibraryGUI(richTextBox1);
            guiSource = new LibraryGUI(richTextBox1);
            guiResults = new LibraryGUI(richTextBox1);
            inputModuleKey = new InputModuleVideo(richTextBox1);
            inputModuleSource = new InputModuleVideo(richTextBox1);
            // script is still null here, so init builds it and runs the ImageFinderLite setting;
            // with a null path no clip line is written.
            init(null);
        }

        private void keyFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gui.Button_Keys();
        }

        private void keyImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gui.Button_KeyImage();
        }

        private void keySignaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handler returns at once, and the job's start method runs later on a pool thread.
            ThreadPool.QueueUserWorkItem(new ThreadKey(this).start);
        }

        private void keyToImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new ThreadKey(this).startImages);
        }

        private void loadKeySignaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No dialog is shown: the key signatures always come from the key file in dataDir.
            mainMenuToAPI.library_loadKey(dataDir + keyFileName);
        }

        private void imageSignatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainMenuToAPI.signature_Key_Signature(textBox1.Text);
        }

        private void sourceFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gui.Button_Source();
        }

        private void sourceSignaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new Thread_Signature(this).start);
        }

        private void loadLibraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Single selection; the library is loaded only when the dialog ends with OK.
            if (chooseLibraries(false)) mainMenuToAPI.library_loadLib(openFileDialog1.FileName);
        }

        private void loadLibraryListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The second step runs only when the first one reports success.
            if (mainMenuToAPI.Library_button1_Click()) mainMenuToAPI.Library_button2_Click();
        }

        private void addLibrariesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (chooseLibraries(true)) addLibraries(openFileDialog1.FileNames);
        }

        private void search1NToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new ThreadMatching(this).start);
        }

        private void initToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing script makes the next call build a new EntryPoint80 and rerun the setting.
            script = null;
            init(null);
        }

        /// <summary>
        /// Prepares a clip's run: the folders, and the search's parts when there are none yet
        /// (loaded libraries stay).
        /// </summary>
        internal void init(string path)
        {
            try
            {
                // CreateDirectory creates any missing parent folders and does nothing for folders
                // that already exist.
                Directory.CreateDirectory(dataDir + "lib1");
                Directory.CreateDirectory(softwareDir + "temp");
                Directory.CreateDirectory(keyToImageDir);
            }
            catch (Exception e)
            {
                // A failure is only logged, and init goes on to build the script.
                appendText(e.Message + "\n");
            }
            if (script == null)
            {
                script = new EntryPoint80(richTextBox1);
                // The log reports whether the ImageFinderLite setting succeeded.
                appendText(mainMenuToAPI.setting_ImageFinderLite() ? "Initialized!\n" : "Initialization Fails !\n");
            }
            if (path != null) appendText("Clip: " + path + "\n");
        }

        private bool chooseLibraries(bool many)
        {
            // The dialog opens in the lib1 folder, which init creates.
            openFileDialog1.InitialDirectory = dataDir + "lib1";
            openFileDialog1.Multiselect = many;
            return openFileDialog1.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Adds the libraries, then rebuilds the source list from the library and shows its first clip.
        /// </summary>
        internal bool addLibraries(string[] files)
        {
            // Because of the short-circuit, source data is read only after the libraries load, and
            // on either failure guiSource is left untouched.
            if (!mainMenuToAPI.library_loadAddLibList(files) || !gui.getSourcedata_FromSignatureLibrary()) return false;
            // The steps run in this order: the clip list built from the library's image path, then
            // the lists, then a move to the first clip. If that move fails, the method returns
            // false and displays nothing.
            guiSource.setInput(inputModuleSource.getTheList(gui.imageAbsoultePath));
            guiSource.setLists();
            return guiSource.Button_First(false) && gui.displaySourceImage();
        }

        internal void appendText(string s)
        {
            h80.appendText(s);
        }

        internal void setText(string s)
        {
            h80.setText(s);
        }

        internal void setStatus(string s1, string s2)
        {
            // The status is written into the window title after the program name.
            onUI(delegate { Text = "VideoFinderLite2010  " + s1 + s2; });
        }

        /// <summary>
        /// Shows a key frame in the key box.
        /// </summary>
        internal void setPicture(Bitmap b)
        {
            onUI(delegate { pictureBox1.Image = b; });
        }

        private void onUI(MethodInvoker m)
        {
            // BeginInvoke queues the delegate and returns before it runs; on the UI thread the
            // delegate runs at once.
            if (InvokeRequired) BeginInvoke(m);
            else m();
        }
    }
}

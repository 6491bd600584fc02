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
        internal StringBuilder richTextBox2 = new StringBuilder();

        // folders end with a separator
        internal string softwareDir, dataDir, keyToImageDir;
        internal string keyFileName = "key.txt", sourceFileName = "lib1.txt", sKey = null;
        internal bool canPrint = false;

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
            softwareDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(sep) + sep;
            dataDir = softwareDir + "data" + sep;
            keyToImageDir = dataDir + "keyImages" + sep;

            h80 = new Helper80(richTextBox1);
            gui = new GUI(this);
            mainMenuToAPI = new MainMenuToAPI(this);
            guiKey = new LibraryGUI(richTextBox1);
            guiSource = new LibraryGUI(richTextBox1);
            guiResults = new LibraryGUI(richTextBox1);
            inputModuleKey = new InputModuleVideo(richTextBox1);
            inputModuleSource = new InputModuleVideo(richTextBox1);
            init(null);

            keyMenu.DropDownItems.Add("Key folder...", null, (s, e) => gui.Button_Keys());
            keyMenu.DropDownItems.Add("Key image...", null, (s, e) => gui.Button_KeyImage());
            keyMenu.DropDownItems.Add("Key signatures", null, (s, e) => ThreadPool.QueueUserWorkItem(new ThreadKey(this).start));
            keyMenu.DropDownItems.Add("Key to images", null, (s, e) => ThreadPool.QueueUserWorkItem(new ThreadKey(this).startImages));
            keyMenu.DropDownItems.Add("Load key signatures", null, (s, e) => mainMenuToAPI.library_loadKey(dataDir + keyFileName));
            keyMenu.DropDownItems.Add("Image signature", null, (s, e) => mainMenuToAPI.signature_Key_Signature(textBox1.Text));
            sourceMenu.DropDownItems.Add("Source folder...", null, (s, e) => gui.Button_Source());
            sourceMenu.DropDownItems.Add("Source signatures", null, (s, e) => ThreadPool.QueueUserWorkItem(new Thread_Signature(this).start));
            sourceMenu.DropDownItems.Add("Load library...", null, (s, e) => { if (chooseLibraries(false)) mainMenuToAPI.library_loadLib(openFileDialog1.FileName); });
            sourceMenu.DropDownItems.Add("Load library list", null, (s, e) => { if (mainMenuToAPI.Library_button1_Click()) mainMenuToAPI.Library_button2_Click(); });
            sourceMenu.DropDownItems.Add("Add libraries...", null, (s, e) => { if (chooseLibraries(true)) addLibraries(openFileDialog1.FileNames); });
            searchMenu.DropDownItems.Add("Search 1:N", null, (s, e) => ThreadPool.QueueUserWorkItem(new ThreadMatching(this).start));
            searchMenu.DropDownItems.Add("Init", null, (s, e) => { script = null; init(null); });
        }

        /// <summary>
        /// Prepares a clip's run: the folders, and the search's parts when there are none yet
        /// (loaded libraries stay).
        /// </summary>
        internal void init(string path)
        {
            try
            {
                Directory.CreateDirectory(dataDir + "lib1");
                Directory.CreateDirectory(softwareDir + "temp");
                Directory.CreateDirectory(keyToImageDir);
            }
            catch (Exception e)
            {
                appendText(e.Message + "\n");
            }
            if (script == null)
            {
                script = new EntryPoint80(richTextBox1);
                appendText(mainMenuToAPI.setting_ImageFinderLite() ? "Initialized!\n" : "Initialization Fails !\n");
            }
            if (path != null) appendText("Clip: " + path + "\n");
        }

        private bool chooseLibraries(bool many)
        {
            openFileDialog1.InitialDirectory = dataDir + "lib1";
            openFileDialog1.Multiselect = many;
            return openFileDialog1.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Adds the libraries, then rebuilds the source list from the library and shows its first clip.
        /// </summary>
        internal bool addLibraries(string[] files)
        {
            if (!mainMenuToAPI.library_loadAddLibList(files) || !gui.getSourcedata_FromSignatureLibrary()) return false;
            guiSource.setInput(inputModuleSource.getTheList(gui.imageAbsoultePath));
            guiSource.setLists();
            return guiSource.Button_First(false) && gui.diaplySourceImage();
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
            if (InvokeRequired) BeginInvoke(m);
            else m();
        }
    }
}

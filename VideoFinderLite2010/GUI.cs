/*
 * Drives the three preview panes of the main form. It loads a source folder and a key folder of
 * FLV clips into the form's list controls, opens the current clip of a list as a frame reader and
 * shows its first frame, and rebuilds the source and key path arrays from signature libraries. The
 * folder handlers first fill a list, then display from it, so each display method depends on
 * Button_First having set the list's current item. Public entry points catch their own errors, log
 * them to the form and return false rather than throwing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;



using Peldador.TransApplet80.VideoFrameSignatureLibrary;
using Peldador.TransApplet80.VideoFinderInput80;
using Peldador.TransApplet80.InputModuleVideo;
using Peldador.TransApplet80.LibraryGUI;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.FlvInputB80;
using Peldador.TransApplet80.ImageSignature80;


namespace VideoFinderLite2010
{
    /// <summary>
    /// Keeps little state of its own beyond the path arrays and the preview bitmap; the list
    /// helpers, frame readers and picture boxes all live on the MainForm passed in.
    /// </summary>
    class GUI
    {
        /// <summary>
        /// Form whose controls, list helpers and log every method here reads and writes.
        /// </summary>
        protected MainForm f;
        /// <summary>
        /// Built once in the constructor over the form's rich text box; in the code shown, only
        /// searchSource2 uses it, to scan a folder for FLV entries.
        /// </summary>
        private VideoFinderInput80 videoFinderInput80;

        /// <summary>
        /// When true, the signature-library loaders also write the library text and counting steps
        /// to the log; it starts false.
        /// </summary>
        internal bool canPrint = false;
        /// <summary>
        /// Filled either by searchSource2 from the folder scan or by
        /// getSourcedata_FromSignatureLibrary, whichever ran last.
        /// </summary>
        internal string[] imageAbsoultePath = null;
        /// <summary>
        /// Filled only by getKeydata_FromSignatureLibrary, sized to the number of accepted paths.
        /// </summary>
        internal string[] keyAbsoultePath = null;
        /// <summary>
        /// Not assigned in this class; ThreadMatching reads it and stops when it is null.
        /// </summary>
        internal string[] resultAbsoultePath = null;

        /// <summary>
        /// Holds the last image or frame loaded for any pane, so after each display call it refers
        /// only to the most recent one.
        /// </summary>
        private Bitmap bMapPreview = null;

        public GUI(MainForm f1)
        {
            this.f = f1;
            videoFinderInput80 = new VideoFinderInput80(f.richTextBox1);
        }

        /// <summary>
        /// Lets the user pick a source folder; cancelling the dialog returns false before the text
        /// box or lists are touched.
        /// </summary>
        internal bool Button_Source()
        {
            try
            {
                DialogResult rst = f.folderBrowserDialog2.ShowDialog();
                if (rst != DialogResult.OK)
                    return false;

                String cDir;
                cDir = f.folderBrowserDialog2.SelectedPath;

                f.textBox2.Text = cDir;

                bool b;
                b = searchSource2(cDir);
                if (!b)
                    return false;
                b = displaySourceImage();
                return b;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }
        }
        /// <summary>
        /// Takes the folder directly instead of asking; the text box is set before loading, so it
        /// shows the folder even when loading then fails.
        /// </summary>
        internal bool Button_Source(string cDir)
        {
            try
            {
                f.textBox2.Text = cDir;
                bool b;
                b = searchSource2(cDir);
                if (!b)
                    return false;
                b = displaySourceImage();
                return b;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }
        }
        /// <summary>
        /// Needs at least one FLV entry from getSubDirList; a null or empty result stops before the
        /// source list control is touched. The list control is then refilled from
        /// inputModuleSource, and Button_First positions it so displaySourceImage has a current
        /// path.
        /// </summary>
        private bool searchSource2(String cDir)
        {
            try
            {
                // The scan result stays in imageAbsoultePath, while the list control below gets
                // its own list from inputModuleSource.
                imageAbsoultePath = videoFinderInput80.getSubDirList(cDir, "FLV");
                if (imageAbsoultePath == null)
                {
                    f.appendText("Data Source fails!\n");
                    return false;
                }
                if (imageAbsoultePath.Length == 0)
                {
                    f.appendText("Data Source fails!\n");
                    return false;
                }
                f.guiSource.setInput(f.inputModuleSource.getList(cDir, "FLV"));
                if (!f.guiSource.getStatus())
                {
                    f.appendText("Data Source fails!\n");
                    return false;
                }
                f.guiSource.setLists();
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }

            // Reached only when nothing above threw or failed; the result reports whether moving
            // to the first item worked.
            return f.guiSource.Button_First(false);
        }


        /// <summary>
        /// Key-side counterpart of Button_Source, using the first folder dialog and textBox1.
        /// </summary>
        public bool Button_Keys()
        {
            try
            {
                DialogResult rst = f.folderBrowserDialog1.ShowDialog();
                if (rst != DialogResult.OK)
                    return false;

                String cDir;
                cDir = f.folderBrowserDialog1.SelectedPath;

                f.textBox1.Text = cDir;
                bool b;
                b = librarySource2(cDir);
                if (!b)
                    return false;
                b = displayKeyImage();
                return b;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }
        }
        public bool Button_Keys(String cDir)
        {
            try
            {
                f.textBox1.Text = cDir;
                bool b;
                b = librarySource2(cDir);
                if (!b)
                    return false;
                b = displayKeyImage();
                return b;

            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }
        }

        /// <summary>
        /// Unlike searchSource2, there is no separate folder scan; success depends only on the key
        /// list's status. sKey is read after setLists but before Button_First, so it holds whatever
        /// getCurrentImagePath reports at that point.
        /// </summary>
        private bool librarySource2(String cDir)
        {
            try
            {
                f.guiKey.setInput(f.inputModuleKey.getList(cDir, "FLV"));

                if (!f.guiKey.getStatus())
                {
                    f.appendText("Data Source fails!\n");
                    return false;
                }
                f.guiKey.setLists();
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }
            f.sKey = f.guiKey.getCurrentImagePath();
            return f.guiKey.Button_First(false);
        }

        /// <summary>
        /// Picks a single still image instead of a key folder and hands its path to Button_Key.
        /// </summary>
        public bool Button_KeyImage()
        {

            DialogResult rst = f.openFileDialog1.ShowDialog();
            if (rst != DialogResult.OK)
                return false;

            String cDir;
            cDir = f.openFileDialog1.FileName;
            return Button_Key(cDir);
        }
        /// <summary>
        /// If loading the file as a Bitmap throws, the failure is logged without a trailing newline
        /// and false is returned. In that case pictureBox1 and textBox1 keep their old contents,
        /// because the exception comes before either is assigned.
        /// </summary>
        public bool Button_Key(String fileName)
        {
            try
            {
                bMapPreview = null;

                bMapPreview = new Bitmap(fileName);

                f.pictureBox1.Image = bMapPreview;
                f.textBox1.Text = fileName;
                // For a 320 by 240 image the log ends with "[320 , 240]."
                f.appendText("Display Key Segment:\n " + fileName + ". [" + bMapPreview.Width + " , " + bMapPreview.Height + "].\n");

            }
            catch
            {
                f.appendText("Invalid key image !");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the key list's current clip as a new FlvInputB80, replacing any earlier reader in
        /// guiVideoKey, and shows its first frame in pictureBox1.
        /// </summary>
        public bool displayKeyImage()
        {
            try
            {
                string filePath = f.guiKey.getCurrentImagePath();
                f.guiVideoKey = new FlvInputB80(filePath, f.richTextBox1, true);
                // The frame directory is built by plain concatenation, so softwareDir is expected
                // to end with a backslash.
                f.guiVideoKey.setVideoToImagesDir(f.softwareDir + "temp\\");


                if (!f.guiVideoKey.getStatus())
                {
                    // An invalid clip is reported through setText rather than appendText, unlike
                    // the other failures here.
                    f.setText("Invalid Video File, " + filePath + "!\n");
                    return false;
                }

                // display the first image in the video
                bMapPreview = null;
                // advance comes before currentItem so the reader sits on its first frame; a null
                // frame returns false with no log entry.
                f.guiVideoKey.advance();
                bMapPreview = f.guiVideoKey.currentItem();

                if (bMapPreview == null)
                {
                    return false;
                }
                f.pictureBox1.Image = bMapPreview;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same steps as displayKeyImage, for the source list into guiVideoSource and pictureBox2,
        /// sharing the same temp directory.
        /// </summary>
        public bool displaySourceImage()
        {
            try
            {
                String filePath = f.guiSource.getCurrentImagePath();
                f.guiVideoSource = new FlvInputB80(filePath, f.richTextBox1, true);

                f.guiVideoSource.setVideoToImagesDir(f.softwareDir + "temp\\");

                if (!f.guiVideoSource.getStatus())
                {
                    f.setText("Invalid Video File, " + filePath + "!\n");
                    return false;
                }

                // display the first image in the video
                bMapPreview = null;
                f.guiVideoSource.advance();
                bMapPreview = f.guiVideoSource.currentItem();

                if (bMapPreview == null)
                {
                    return false;
                }
                f.pictureBox2.Image = bMapPreview;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same steps for the results list into pictureBox3; unlike the other two, a missing first
        /// frame is logged.
        /// </summary>
        public bool displayResultImage()
        {
            try
            {
                String filePath = f.guiResults.getCurrentImagePath();
                f.guiVideoResults = new FlvInputB80(filePath, f.richTextBox1, true);
                f.guiVideoResults.setVideoToImagesDir(f.softwareDir + "temp\\");


                if (!f.guiVideoResults.getStatus())
                {
                    f.setText("Invalid Video File, " + filePath + "!\n");
                    return false;
                }

                // display the first image in the video
                bMapPreview = null;
                f.guiVideoResults.advance();
                bMapPreview = f.guiVideoResults.currentItem();

                if (bMapPreview == null)
                {
                    f.appendText("Get result video picture fails!\n");
                    return false;
                }
                f.pictureBox3.Image = bMapPreview;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds imageAbsoultePath from the script's image signature library in two passes over
        /// the same list. The first pass counts distinct paths whose file exists; the second
        /// allocates an array of exactly that size and fills it in list order. Both passes apply
        /// the same filters, so j ends equal to n. A null signature in either pass aborts with
        /// false.
        /// </summary>
        internal bool getSourcedata_FromSignatureLibrary()
        {
            Peldador.TransApplet80.ImageSignaturList80.ImageSignatureList signatureList;
            Peldador.TransApplet80.ImageSignature80.ImageSignature80 signature;

            MyArray visitedFile;

            bool valid = true;
            try
            {
                if (canPrint)
                    f.appendText(f.script.imageLibrary.toString() + "\n");

                signatureList = f.script.imageLibrary.getList();
                if (signatureList == null)
                {
                    f.appendText("Source Image Library fails! \n");
                    return false;
                }


                // Records paths already accepted, so several signatures from the same clip yield
                // one entry.
                visitedFile = new MyArray();
                valid = true;

                // count the elements in the GUI
                if (canPrint)
                    f.appendText(" 1. count! \n");

                int n = 0;
                String imagePath;

                signatureList.Reset();
                while (!signatureList.EndOfList())
                {
                    signature = signatureList.CurrentItem();
                    if (signature == null)
                    {
                        f.appendText("Key Image Signature fails! \n");
                        return false;
                    }

                    // The path is folder plus name by plain concatenation, so getImagePath is
                    // expected to include its trailing separator for File.Exists to match.
                    imagePath = signature.getImagePath() + signature.getImageName();

                    if (canPrint)
                        f.appendText(imagePath + "\n");

                    int i = visitedFile.find(imagePath);

                    if (canPrint)
                        f.appendText("Find = " + i + "\n");

                    // valid is recomputed for every entry, so a missing file excludes only that
                    // entry.
                    if (!System.IO.File.Exists(imagePath))
                    {
                        valid = false;
                    }
                    else
                        valid = true;

                    // Example: for entries a.flv, a.flv and b.flv with b.flv missing, n ends at 1,
                    // because the second a.flv fails i < 0 and b.flv fails the existence check.
                    // Once visitedFile is full, no more paths are counted.
                    if (i < 0 && !visitedFile.isFull() && valid)
                    {
                        n++;
                        visitedFile.setElement(imagePath);
                    }
                    signatureList.Advance();
                }

                // No existing file survived the filters, so imageAbsoultePath keeps its earlier
                // value.
                if (n == 0)
                {
                    f.appendText("Source Video Library empty\n or Source Video Library has been moved! \n");
                    return false;
                }
                // create array of size n
                imageAbsoultePath = new String[n];
                // fill in the life clips' names
                if (canPrint)
                    f.appendText(" 1. fill! \n");

                // A fresh MyArray makes find start empty, so the second pass accepts the same
                // entries as the first.
                visitedFile = new MyArray(); valid = true;
                int j = 0;

                signatureList.Reset();
                while (!signatureList.EndOfList())
                {
                    signature = signatureList.CurrentItem();
                    if (signature == null)
                    {
                        f.appendText("Key Image Signature fails! \n");
                        return false;
                    }

                    imagePath = signature.getImagePath() + signature.getImageName();

                    int i = visitedFile.find(imagePath);


                    if (!System.IO.File.Exists(imagePath))
                    {
                        valid = false;
                    }
                    else
                        valid = true;

                    if (i < 0 && !visitedFile.isFull() && valid)
                    {
                        imageAbsoultePath[j] = imagePath;
                        visitedFile.setElement(imagePath); // mark the file as visited
                        // Each accepted path is logged whether or not canPrint is set.
                        f.appendText(imageAbsoultePath[j] + "\n");
                        j++;

                    }
                    signatureList.Advance();
                }

                f.appendText("Source Clips loading Completed!\n");
                return true;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same two-pass count-and-fill as getSourcedata_FromSignatureLibrary, but it reads
        /// f.keyLib and fills keyAbsoultePath. With canPrint set, it logs only the library text and
        /// the step markers, not each path.
        /// </summary>
        internal bool getKeydata_FromSignatureLibrary()
        {
            Peldador.TransApplet80.ImageSignaturList80.ImageSignatureList signatureList;
            Peldador.TransApplet80.ImageSignature80.ImageSignature80 signature;

            MyArray visitedFile;

            bool valid = true;
            try
            {
                if (canPrint)
                    f.appendText(f.keyLib.toString() + "\n");

                signatureList = f.keyLib.getList();
                if (signatureList == null)
                {
                    f.appendText("Source Image Library fails! \n");
                    return false;
                }


                visitedFile = new MyArray();
                valid = true;

                // count the elements in the GUI
                if (canPrint)
                    f.appendText(" 1. count! \n");

                int n = 0;
                String imagePath;

                signatureList.Reset();
                while (!signatureList.EndOfList())
                {
                    signature = signatureList.CurrentItem();
                    if (signature == null)
                    {
                        f.appendText("Key Image Signature fails! \n");
                        return false;
                    }

                    imagePath = signature.getImagePath() + signature.getImageName();
                    int i = visitedFile.find(imagePath);

                    // Missing files are skipped here exactly as in the fill pass below, which
                    // keeps the array size equal to the number of entries written.
                    if (!System.IO.File.Exists(imagePath))
                    {
                        valid = false;
                    }
                    else
                        valid = true;

                    if (i < 0 && !visitedFile.isFull() && valid)
                    {
                        n++;
                        visitedFile.setElement(imagePath);
                    }
                    signatureList.Advance();
                }

                if (n == 0)
                {
                    f.appendText("Key Video Library empty\n or Key Video Library has been moved! \n");
                    return false;
                }
                // create array of size n
                keyAbsoultePath = new String[n];
                // fill in the life clips' names
                if (canPrint)
                    f.appendText(" 1. fill! \n");

                // A fresh MyArray again, so the fill pass repeats the count pass's decisions.
                visitedFile = new MyArray(); valid = true;
                int j = 0;

                signatureList.Reset();
                while (!signatureList.EndOfList())
                {
                    signature = signatureList.CurrentItem();
                    if (signature == null)
                    {
                        f.appendText("Key Image Signature fails! \n");
                        return false;
                    }

                    imagePath = signature.getImagePath() + signature.getImageName();
                    int i = visitedFile.find(imagePath);


                    if (!System.IO.File.Exists(imagePath))
                    {
                        valid = false;
                    }
                    else
                        valid = true;

                    if (i < 0 && !visitedFile.isFull() && valid)
                    {
                        keyAbsoultePath[j] = imagePath;
                        visitedFile.setElement(imagePath); // mark the file as visited
                        f.appendText(keyAbsoultePath[j] + "\n");
                        j++;

                    }
                    signatureList.Advance();
                }

                f.appendText("Source Clips loading Completed!\n");
                return true;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString());
                return false;
            }
        }
    }
}

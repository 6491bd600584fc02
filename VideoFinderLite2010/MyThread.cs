/*
 * Holds callbacks that run against a MainForm; each reads paths from the form's selectors or data
 * folder and checks that the needed file or folder exists. When an input is missing, a method
 * writes a message through the form's h80 output and returns at once. The load routines look for
 * a1.txt, a2.txt and the lib1 and lib2 folders under dataDir, and the key and 1:1 search routines
 * take paths from the key and source selectors.
 */
using System.IO;

namespace VideoFinderLite2010
{
    class MyThread
    {
        /// <summary>
        /// Form shared by every callback; all input and output goes through it.
        /// </summary>
        MainForm f;

        public MyThread(MainForm f1)
        {
            f = f1;
        }

        /// <summary>
        /// The object argument is not read; it gives each method the single-object shape that
        /// thread-start delegates use.
        /// </summary>
        internal void startLibrary(object o)
        {
            if (f.gui.imageAbsoultePath == null)
            {
                f.h80.appendText("Please select a video folder!\n");
                return;
            }
        }

        internal void startLibrary2(object o)
        {
            if (f.gui.imageAbsoultePath == null)
            {
                f.h80.appendText("Please select a video folder!\n");
                return;
            }
        }

        internal void startLoad(object o)
        {
            // dataDir is joined by plain concatenation, so it must end with a separator for the
            // file to sit inside that folder.
            string a1 = f.dataDir + "a1.txt";

            // setText replaces the output with this line, while the later messages in these
            // methods append.
            f.h80.setText("Load :" + a1 + "\n");
            if (!File.Exists(a1))
            {
                f.h80.appendText("File, " + a1 + ", does not exist!\n");
                return;
            }

        }

        internal void startLoad2(object o)
        {
            string a2 = f.dataDir + "a2.txt";

            if (!File.Exists(a2))
            {
                f.h80.appendText("File, " + a2 + ", does not exist!\n");
                return;
            }
        }

        internal void startLoadLibraries(object o)
        {
            // lib1 is the folder where Thread_Signature.add_Source writes its per-video signature
            // files.
            string fromDir = f.dataDir + "lib1\\";
            if (!Directory.Exists(fromDir))
            {
                f.h80.appendText("Folder, " + fromDir + ", does not exist!\n");
                return;
            }
        }


        internal void startLoadLibraries2(object o)
        {
            string fromDir = f.dataDir + "lib2\\";
            if (!Directory.Exists(fromDir))
            {
                f.h80.appendText("Folder, " + fromDir + ", does not exist!\n");
                return;
            }
        }

        internal void startKey(object o)
        {
            string key = f.guiKey.getCurrentImagePath();

            // check entries are available
            if (!File.Exists(key))
            {
                f.h80.appendText("File, " + key + ", does not exist!\n");
                return;
            }          
        }

        internal void startKeyFile(object o)
        {
            string key = f.guiKey.getCurrentImagePath();

            // check entries are available
            if (!File.Exists(key))
            {
                f.h80.appendText("File, " + key + ", does not exist!\n");
                return;
            }
          
        }

        internal void startSearch1N(object o)
        {
        }  // end of 1:N search

        internal void startSearch11(object o)
        {
            string key = f.guiKey.getCurrentImagePath();
            string source = f.guiSource.getCurrentImagePath();

            // The key is checked before the source, so when both are missing only the key message
            // appears.
            if (!File.Exists(key))
            {
                f.h80.appendText("File, " + key + ", does not exist! Please select a key folder!\n");
                return;
            }

            if (!File.Exists(source))
            {
                f.h80.appendText("File, " + source + ", does not exist! Please select a library folder!\n");
                return;
            }
        }  // end of 1:1 search

        internal void startSearch1N_KeyFile(object o)
        {
        }  // end of 1:N search

        internal void startSearchMN(object o)
        {
        }

    }

    
}

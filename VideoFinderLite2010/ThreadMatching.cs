/*
 * Runs a 1:N library match for the key folder in textBox1, using b1.txt and b2.txt under dataDir,
 * then has the results written out. It then loads the result paths into the results list and
 * previews the first result clip. Any failing step ends the run.
 */
using System;
using System.Collections.Generic;
using Peldador.TransApplet80.VideoFrameSignatureLibrary;
using Peldador.TransApplet80.InputModuleVideo;

namespace VideoFinderLite2010
{
    class ThreadMatching
    {
        private MainForm f;

        public ThreadMatching(MainForm f1)
        {
            this.f = f1;
        }
        /// <summary>
        /// The argument is ignored; all input comes from the form.
        /// </summary>
        public void start(Object oNotUsed)
        {
            bool valid = true;
            valid = f.mainMenuToAPI.library_Matching_1_N(
                f.textBox1.Text, 
                f.dataDir + "b1.txt", f.dataDir + "b2.txt");
            if (!valid)
                return;
            valid = f.mainMenuToAPI.outputResults();

            if (!valid)
                return;

            // A null result path array ends the run without a message.
            if (f.gui.resultAbsoultePath == null)
                return;
            f.guiResults.setInput(f.inputModuleSource.getTheList(f.gui.resultAbsoultePath));
            if (!f.guiResults.getStatus())
            {
                f.appendText("Create GUI List Fails! \n");
            }
            else
            {
                f.guiResults.setLists();
                f.guiResults.Button_First(false);

                f.gui.displayResultImage();
            }
        }
    }
}

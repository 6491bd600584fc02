/*
 * Builds a signature library for each selected video and saves it as a text file in the lib1
 * folder under dataDir. start walks the form's selected paths in order and calls add_Source for
 * each one, stopping at the first failure. add_Source makes a fresh VideoFrameSignatureLibrary for
 * each video, backs up the resulting ImageLibrary, and frees the frame library on each exit path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Peldador.TransApplet80.VideoFrameSignatureLibrary;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImageSignatureFilter80;

namespace VideoFinderLite2010
{
  class Thread_Signature
  {
    private MainForm f;
    /// <summary>
    /// Created and freed inside each add_Source call, so it holds a value only while one video is
    /// being processed.
    /// </summary>
    private VideoFrameSignatureLibrary frameLibrary = null; 
    
    public Thread_Signature(MainForm f1)
    {
        f = f1;   
    }

    public void start(Object oNotUsed)
    {
        bool b1 = false;

        if (f.gui.imageAbsoultePath == null)
        {
            f.appendText("Source Directory Selection Fails!\n" +
                         "Please select a Source Directory!\n");
            return;
        }

        /////////////////////////////////////////////////////////////////
        for (int i = 0; i < f.gui.imageAbsoultePath.Length; i++)
        {
            // Forces a collection before each video, after the previous frame library has been
            // freed.
            System.GC.Collect();
            b1 = add_Source(f.gui.imageAbsoultePath[i], i);

            if (!b1)
            {
                f.appendText("Source library addition fails!\n");
                return;
            }

        }
    }

    internal ImageLibrary singleLib = null;
    
    internal bool add_Source(string videoFilePath, int videoIndex)
    {
        try
        {
            f.init(videoFilePath);

            frameLibrary = null;
            frameLibrary = new VideoFrameSignatureLibrary(
                        f.richTextBox1, f.pictureBox2,
                        f.script.signatureFilter);

            singleLib = frameLibrary.getVideoFrameSignatureLibrary(videoFilePath);

            if (singleLib == null)
            {
                frameLibrary.free();
                return false;
            }

            FileInfo fi = new FileInfo(videoFilePath);

            // The file name keeps its extension, so, for example, clip.avi is saved as
            // lib1\clip.avi.txt under dataDir.
            bool b2 = singleLib.backup(f.dataDir + "lib1\\" + fi.Name + ".txt");

            if (!b2)
            {
                f.appendText("Reference Library: Save to " +
                            f.sourceFileName + " Fails!\n");
                frameLibrary.free();
                return false;
            }

            if (f.canPrint)
            {
                f.setText("");
                singleLib.print();
            }
                
            f.appendText("Save signatures to " + f.dataDir + "lib1\\" + fi.Name + ".txt\n");

            singleLib = null;


            frameLibrary.free();
            frameLibrary = null;
        }
        catch (Exception ex)
        {
            f.appendText(ex.ToString() + "\n");
            // The null check covers an exception raised before the library is created or after it
            // has been released.
            if (frameLibrary != null) frameLibrary.free();
            return false;
        }

        return true;
    }

  }
}

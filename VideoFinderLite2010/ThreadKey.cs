/*
 * Turns the key video clip selected in the key browser into key data in one of two ways. start
 * builds a frame signature library from the clip, stores it in f.keyLib and backs it up to
 * f.dataDir plus f.keyFileName. startImages runs add_Key, which walks the clip with the reader
 * kept in f.guiVideoKey, shows each decoded image, resizes it and saves it as a numbered JPEG
 * under f.keyToImageDir. Both entry points ignore their object argument, which gives them the
 * shape of ParameterizedThreadStart.
 */
using System;
using Peldador.TransApplet80.Helper80;

using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.TransAppletParameters80;

using System.Drawing;
using System.Drawing.Imaging;

using Peldador.TransApplet80.VideoFrameSignatureLibrary;


namespace VideoFinderLite2010
{
    class ThreadKey
    {
        private MainForm f;

        /// <summary>
        /// Recreated at the start of each add_Key and cleared only when its loop ends normally.
        /// </summary>
        internal ImagePreProcessing80 ipp80;

        private VideoFrameSignatureLibrary frameLibrary = null;

        /// <summary>
        /// Target size for each saved key image; these are internal, so they can be changed before
        /// add_Key runs.
        /// </summary>
        internal int normalizedW = 320, normalizedH = 240;

        private Bitmap bTempInitial=null;
        private Bitmap bTemp=null;
        /// <summary>
        /// Is kept across frames and across add_Key calls, and is used in place of a frame that
        /// decodes to null; this means a null first frame can reuse an image from an earlier run.
        /// </summary>
        private Bitmap bLastGoodImage = null;

        public ThreadKey(MainForm f1)
        {
            f = f1;
        }

        public void start(object oNotUsed)
        {
            string VideoFilePath= f.guiKey.getCurrentImagePath();

            // f.init runs with the clip path before the frame library is built from it.
            f.init(VideoFilePath);

            frameLibrary = null;

            frameLibrary = new VideoFrameSignatureLibrary(f.richTextBox1,f.pictureBox1, f.script.signatureFilter);

            f.keyLib = null;

            f.keyLib = frameLibrary.getVideoFrameSignatureLibrary(VideoFilePath);

            // When the clip yields no library, the frame library is freed and nothing is saved.
            if (f.keyLib == null)
            {
                frameLibrary.free();
                return;
            }

            bool bSuccess =f.keyLib.backup(f.dataDir + f.keyFileName);

            if (!bSuccess)
            {
                f.appendText("Key Lib: Save to "+f.keyFileName + " Fails!\n");
                frameLibrary.free();
            }
            else
            {                
                f.setText("");
                if (f.canPrint) f.keyLib.print();
                f.appendText("Save signatures to " + f.dataDir + f.keyFileName + "\n");
             
                // The form reference is released only on a successful save. After this point the
                // instance cannot run again, because f is null.
                frameLibrary.free();
                frameLibrary = null;
                f = null;
                System.GC.Collect(); 
            }            
        }

        public void startImages(object oNotUsed)
        {
            bool bSuccess = add_Key();

            if (!bSuccess)
            {
                f.appendText("Key to Images Fails!\n");
            }
            else
            {

                f.appendText("Key to Images Completed!\n");

                System.GC.Collect(); 
            }
        }

        /// <summary>
        /// Decodes the key clip one step at a time, normalizes each image to normalizedW by
        /// normalizedH, and saves it. It returns false on the checks inside the loop, and on an
        /// exception, which is reported.
        /// </summary>
        internal bool add_Key() 
        {
            bool bSuccess = true;
            bool canPrint = f.canPrint;
            try
            {
                string VideoFilePath = ""; 

                ipp80 = new ImagePreProcessing80(f.richTextBox1);
               
                VideoFilePath = f.guiKey.getCurrentImagePath();

                // Any earlier reader is freed before a new one replaces it; this also frees
                // readers left behind by early returns in an earlier call.
                if (f.guiVideoKey != null) f.guiVideoKey.free();
                f.guiVideoKey = null;
                f.guiVideoKey = new Peldador.TransApplet80.FlvInputB80.FlvInputB80(VideoFilePath, f.richTextBox1);
                if (VideoFilePath == null)
                {
                    f.appendText("Please Select A Key Video Clip!\n");
                    return false;
                }
                if (f.guiVideoKey == null)
                {
                    f.appendText("Please Select A Key Video Clip!\n");
                    return false;
                }
                if (!f.guiVideoKey.getStatus())
                {
                    f.appendText("Please Select A Key Video Clip!\n");
                    return false;
                }

                if (f.canPrint) f.appendText("start\n");

                // The cast truncates and one is added: 12.4 seconds gives a total of 13. The
                // processed counter grows by one per loop pass.
                int numberOfSecondsProcessed = 0, totalSeconds = (int)f.guiVideoKey.getNumberOfSeconds() + 1;
                int i = 0;
                
                f.guiVideoKey.reset();
                while (!f.guiVideoKey.endOfList())
                {
                    if (f.canPrint) f.appendText("Loop Begining\n");
                    if (!f.guiVideoKey.getStatus())
                    {
                        f.appendText("Not ready!\n");
                        return false;
                    }               

                    if (f.canPrint) f.appendText(f.guiVideoKey.currentFrameNumber() + " " + f.guiVideoKey.getNumberOfFrames() + "\n");
                    f.appendText(numberOfSecondsProcessed + " of " + totalSeconds + " seconds\n");
                    // The text is replaced only on passes 0, 10, 20 and so on; every other pass
                    // only appends.
                    if (i%10==0) f.setText(numberOfSecondsProcessed + " of " + totalSeconds + " seconds\n");
                 
                    if (f.canPrint) f.appendText("advance 24 packet\n");

                    // The reader advances before currentItem is read, so the first image saved is
                    // the one after the first advance.
                    f.guiVideoKey.advance();

                    if (f.canPrint) f.appendText(f.guiVideoKey.currentFrameNumber() + " " + f.guiVideoKey.getNumberOfFrames() + "\n");

                    if (!f.guiVideoKey.getStatus())
                    {
                        f.appendText("Not ready!\n");
                        return false;
                    }

                    if (f.canPrint) f.appendText("take this packet, get image\n");
                
                    bTempInitial = null;
                    bTemp = null;

                    // References to the previous pass's bitmaps are dropped before the collection,
                    // so it can reclaim them before the next decode.
                    System.GC.Collect(); 

                    bTempInitial = f.guiVideoKey.currentItem();

                    if (f.canPrint) f.appendText(f.guiVideoKey.currentFrameNumber() + " " + f.guiVideoKey.getNumberOfFrames() + "\n");


                    if (!f.guiVideoKey.getStatus())
                    {
                        f.appendText("Not ready!\n");
                        return false;
                    }

                    // no good image from video stream
                    if (canPrint) f.appendText("set last good image\n");
                    // A good frame becomes the new fallback image, and a null frame takes the last
                    // good one; only when no good frame was ever seen does the method stop.
                    if (bTempInitial != null) bLastGoodImage = bTempInitial;
                    if (bTempInitial==null)
                    {
                        f.appendText("Null image in add_Key! \n");
                        bTempInitial = bLastGoodImage;                        
                    }


                    if (bTempInitial == null)
                    {
                        f.appendText("Null image in decoding the current image from video stream! \n");
                        return false;
                    }

                    // display the image
                    if (canPrint) f.appendText("display image\n");

                    f.setPicture(bTempInitial);

                    #region video signature

                    // image preprocessing                    
                    if (canPrint) f.appendText("image processing\n");
                    // normalization

                    bTemp = null;
                    bTemp = ipp80.getImageInPixelSize(bTempInitial, normalizedW, normalizedH);
                    
                    if (canPrint) f.appendText("get signature\n");

                    // only for key
                    string ImageFile = f.h80.getFileName(VideoFilePath);


                    // For example, pass 7 is saved under f.keyToImageDir as the clip's ID followed
                    // by "_000007.jpg".
                    string filename = f.keyToImageDir + f.h80.getIDFromFileName(ImageFile) + "_" + getIDNumber(i) + ".jpg";
                    
                    bool status = saveCurrentImage(bTemp, filename);
                    // Only the resized copy is disposed. bTempInitial stays alive because it may
                    // be bLastGoodImage.
                    bTemp.Dispose();

                    if (!status)
                    {
                        f.appendText("Key Image creation fails!\n");
                        return false;
                    }
                    else
                    {
                        f.appendText("Save to " + filename + ".\n");
                    }

                    #endregion video signature

                    if (canPrint) f.appendText("end loop: " + f.guiVideoKey.endOfList() + "\n");

                    numberOfSecondsProcessed++;
                    i++;
                }

                // Reached only when the loop ends normally; early returns leave the reader in
                // f.guiVideoKey.
                f.guiVideoKey.free();

                f.guiVideoKey = null;
                ipp80 = null;
             }
            catch (AccessViolationException e)
            {
                // stop
                f.appendText(e.Message);
                bSuccess = false;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString());
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Always writes JPEG data, whatever the extension. Any exception is reported and gives
        /// false.
        /// </summary>
        private bool saveCurrentImage(Bitmap bTemp, string fileName)
        {
            try
            {
                bTemp.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                return true;
            }
            catch (Exception e)
            {
                // stop
                f.appendText(e.ToString() + "\n");
                return false;
            }
        }

        /// <summary>
        /// Pads the index with leading zeros to six digits: 7 becomes "000007" and 4321 becomes
        /// "004321". From 100000 up, the number is returned as it is, so 1234567 stays "1234567".
        /// </summary>
        private string getIDNumber(int i)
        {
            if (i < 10) return "00000" + i;
            if (i < 100) return "0000" + i;
            if (i < 1000) return "000" + i;
            if (i < 10000) return "00" + i;
            if (i < 100000) return "0" + i;

            return "" + i;
        }
    }
}

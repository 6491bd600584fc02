using System;
using System.Drawing;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImageSignatureFilter80;

namespace Peldador.TransApplet80.VideoFrameSignatureLibrary
{
    /// <summary>
    /// Builds a signature library from a clip: one signature for each second.
    /// </summary>
    public class VideoFrameSignatureLibrary
    {
        private RichTextBox display;
        private PictureBox pictureBox;
        private ImageSignatureFilter filter;
        private Helper80.Helper80 h80;
        private FlvInputB80.FlvInputB80 video = null;

        public VideoFrameSignatureLibrary(RichTextBox display1, PictureBox pictureBox1, ImageSignatureFilter filter1)
        {
            display = display1;
            pictureBox = pictureBox1;
            filter = filter1;
            h80 = new Helper80.Helper80(display);
        }

        /// <summary>
        /// Signature k is the frame at second k: ID clipID_00000k, name the clip's file name, path
        /// its folder; each frame is shown in the picture box. Null when the clip gives none.
        /// </summary>
        public ImageLibrary getVideoFrameSignatureLibrary(string path)
        {
            try
            {
                video = new FlvInputB80.FlvInputB80(path, display);
                if (!video.getStatus()) return null;

                ImageLibrary lib = new ImageLibrary(display);
                lib.setSignatureType(1);
                string name = h80.getFileName(path);
                string dir = h80.getDirectory(path);
                string id = h80.getIDFromFileName(name);

                video.reset();
                for (int i = 0; !video.endOfList(); i++)
                {
                    video.advance();
                    Bitmap frame = video.currentItem();
                    if (frame == null) continue;

                    // signed before it is shown: GDI+ refuses a Bitmap that two threads use at once
                    ImageSignature80.ImageSignature80 sig = filter.getSignature(frame);
                    show(frame);
                    if (sig == null || sig.getStatus() <= 0)
                    {
                        h80.appendText("No signature at second " + i + " of " + path + "!\n");
                        continue;
                    }
                    sig.setID(id + "_" + i.ToString("000000"));
                    sig.setImageName(name);
                    sig.setImagePath(dir);
                    lib.getList().InsertAfter(sig);
                }
                video.free();

                if (lib.getNumberOfSigutures() == 0)
                {
                    h80.appendText("No signature from " + path + "!\n");
                    return null;
                }
                return lib;
            }
            catch (Exception e)
            {
                h80.appendText(e.ToString() + "\n");
                return null;
            }
        }

        private void show(Bitmap frame)
        {
            if (pictureBox.InvokeRequired)
                pictureBox.BeginInvoke((MethodInvoker)delegate { pictureBox.Image = frame; });
            else
                pictureBox.Image = frame;
        }

        public void free()
        {
            if (video != null) video.free();
            video = null;
        }
    }
}

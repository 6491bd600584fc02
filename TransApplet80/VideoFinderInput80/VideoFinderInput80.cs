using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Peldador.TransApplet80.VideoFinderInput80
{
    /// <summary>
    /// Finds the video clips of a folder.
    /// </summary>
    public class VideoFinderInput80
    {
        private Helper80.Helper80 h80;

        public VideoFinderInput80(RichTextBox display)
        {
            h80 = new Helper80.Helper80(display);
        }

        /// <summary>
        /// Sorted full paths of the files with extension ext (any case) in dir and its sub-folders;
        /// null (and a message) when the folder cannot be read.
        /// </summary>
        public string[] getSubDirList(string dir, string ext)
        {
            try
            {
                List<string> files = new List<string>();
                foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    if (string.Equals(Path.GetExtension(file), "." + ext, StringComparison.OrdinalIgnoreCase))
                        files.Add(file);
                }
                files.Sort(StringComparer.Ordinal);
                return files.ToArray();
            }
            catch (Exception e)
            {
                h80.appendText(e.Message + "\n");
                return null;
            }
        }
    }
}

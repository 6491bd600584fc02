using System.Windows.Forms;
using Peldador.TransApplet80.InputList80;

namespace Peldador.TransApplet80.InputModuleVideo
{
    /// <summary>
    /// Turns clip paths into an InputList.
    /// </summary>
    public class InputModuleVideo
    {
        private VideoFinderInput80.VideoFinderInput80 finder;
        private Helper80.Helper80 h80;

        public InputModuleVideo(RichTextBox display)
        {
            h80 = new Helper80.Helper80(display);
            finder = new VideoFinderInput80.VideoFinderInput80(display);
        }

        /// <summary>
        /// The clips with extension ext in dir and its sub-folders.
        /// </summary>
        public InputList getList(string dir, string ext)
        {
            return getTheList(finder.getSubDirList(dir, ext));
        }

        /// <summary>
        /// One entry a path: the path, the file name less its extension (ID), the file name, and
        /// the folder ending with a separator; status 1 when it holds an entry, else 0.
        /// </summary>
        public InputList getTheList(string[] paths)
        {
            InputList list = new InputList();
            if (paths == null || paths.Length == 0) return list;

            int n = paths.Length;
            list.imageAbsoultePath = new string[n];
            list.imageID = new string[n];
            list.imageName = new string[n];
            list.imagePath = new string[n];
            for (int i = 0; i < n; i++)
            {
                list.imageAbsoultePath[i] = paths[i];
                list.imageName[i] = h80.getFileName(paths[i]);
                list.imageID[i] = h80.getIDFromFileName(list.imageName[i]);
                list.imagePath[i] = h80.getDirectory(paths[i]);
            }
            list.status = 1;
            return list;
        }
    }
}

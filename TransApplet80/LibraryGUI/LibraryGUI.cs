using System.Windows.Forms;
using Peldador.TransApplet80.InputList80;

namespace Peldador.TransApplet80.LibraryGUI
{
    /// <summary>
    /// A list of clips to browse, with a current entry.
    /// </summary>
    public class LibraryGUI
    {
        private Helper80.Helper80 h80;
        private InputList input = null;
        private int current = -1;

        public LibraryGUI(RichTextBox display)
        {
            h80 = new Helper80.Helper80(display);
        }

        public void setInput(InputList list)
        {
            input = list;
            current = -1;
        }

        /// <summary>
        /// True when the input holds a clip.
        /// </summary>
        public bool getStatus()
        {
            return input != null && input.status > 0 && input.imageAbsoultePath != null && input.imageAbsoultePath.Length > 0;
        }

        /// <summary>
        /// Makes the input the list browsed, its first clip the current one.
        /// </summary>
        public void setLists()
        {
            current = getStatus() ? 0 : -1;
        }

        /// <summary>
        /// Goes to the first clip; print writes it into the box.
        /// </summary>
        public bool Button_First(bool print)
        {
            if (current < 0) return false;
            current = 0;
            if (print) h80.appendText("1 of " + input.imageAbsoultePath.Length + ": " + getCurrentImagePath() + "\n");
            return true;
        }

        /// <summary>
        /// The current clip's path; null when there is none.
        /// </summary>
        public string getCurrentImagePath()
        {
            return current < 0 ? null : input.imageAbsoultePath[current];
        }
    }
}

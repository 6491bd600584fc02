using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Peldador.TransApplet80.Helper80
{
    /// <summary>
    /// Writes messages into a text box and handles the file names and files of the suite.
    /// </summary>
    public class Helper80
    {
        internal RichTextBox display;

        public Helper80(RichTextBox display1)
        {
            display = display1;
        }

        public void appendText(string s)
        {
            show(s, true);
        }

        public void setText(string s)
        {
            show(s, false);
        }

        /// <summary>
        /// From a worker thread the text is queued to the UI thread, so a worker never waits for
        /// a window that has no message loop running.
        /// </summary>
        private void show(string s, bool append)
        {
            if (display == null || display.IsDisposed)
                return;
            if (display.InvokeRequired)
            {
                display.BeginInvoke(new Action<string, bool>(show), s, append);
                return;
            }
            if (append)
                display.AppendText(s);
            else
                display.Text = s;
        }

        public string getFileName(string path)
        {
            return Path.GetFileName(path);
        }

        public string getDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
                return "";
            return Path.GetDirectoryName(Path.GetFullPath(path)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public string getIDFromFileName(string name)
        {
            return Path.GetFileNameWithoutExtension(name);
        }

        public bool saveFile(string file, string text)
        {
            try
            {
                File.WriteAllText(file, text);
                return true;
            }
            catch (Exception e)
            {
                appendText(e.Message + "\n");
                return false;
            }
        }

        /// <summary>
        /// Shows the file with the desktop's viewer for its type.
        /// </summary>
        public void openFile(string file)
        {
            try
            {
                Process.Start(file);
            }
            catch (Exception e)
            {
                appendText("Unable to open " + file + ": " + e.Message + "\n");
            }
        }
    }
}

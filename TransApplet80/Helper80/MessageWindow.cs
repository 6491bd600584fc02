using System;
using System.Windows.Forms;

namespace Peldador.TransApplet80.Helper80
{
    /// <summary>
    /// Message output of the training and library classes: the text box in the Windows version,
    /// the console otherwise.
    /// </summary>
    public class MessageWindow
    {
        private Helper80 h80;

        public bool IsWindowsVersion { get; set; }

        public MessageWindow(RichTextBox display)
        {
            h80 = new Helper80(display);
            IsWindowsVersion = true;
        }

        public void appendText(string s)
        {
            if (IsWindowsVersion)
                h80.appendText(s);
            else
                Console.Write(s);
        }

        public void setText(string s)
        {
            if (IsWindowsVersion)
                h80.setText(s);
            else
                Console.Write(s);
        }
    }
}

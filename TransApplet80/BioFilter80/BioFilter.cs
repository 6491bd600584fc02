using System.Windows.Forms;

namespace Peldador.TransApplet80.BioFilter80
{
    /// <summary>
    /// The bio-filter of the matching engine; the 1:N search creates it beside the neural filter.
    /// </summary>
    public class BioFilter
    {
        internal RichTextBox display;

        public BioFilter(RichTextBox display1)
        {
            display = display1;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using Xunit;

public class SearchTests
{
    [Fact]
    public void NeuralFilterScoresIdentical100AndDropsOthers()
    {
        var box = new RichTextBox();
        var filter = new ImageSignatureFilter(box, new ImagePacket80(), new ImagePreProcessing80(box),
            new ImageProcessing80(), new ReductionFilter80());
        var half = filter.getSignature(CoreTests.image("nf_half.png", Color.Black, true), "h", 0, 0, 0, 0);
        var gray = filter.getSignature(CoreTests.image("nf_gray.png", Color.DimGray), "g", 0, 0, 0, 0);
        var lib = new ImageLibrary(box);
        var nf = new NeuralFilter(box);
        Assert.False(nf.setLibrary(lib));
        Assert.Null(nf.findMatch1N(half));

        lib.getList().InsertAfter(gray);
        lib.getList().InsertAfter(half);
        Assert.True(nf.setLibrary(lib));
        var r = nf.findMatch1N(half);
        Assert.Equal(new[] { "h" }, r.getImageID());
        Assert.Equal(new[] { "100" }, r.getScore());
        Assert.Equal(new[] { "nf_half.png" }, r.getImageName());
    }
}

/*
 * Tests the one-to-many search path at three levels: a neural filter scoring signatures against a
 * library, the main form's full key, source and matching run, and the grouping of video results by
 * clip name. The program tests share the VideoClips fixture, whose clips are generated once per
 * class. Each test gets its own MainForm and data folder from clips.Form(). The full run only
 * reaches the b1 and b2 result files when key signatures, init, source signatures and both library
 * buttons come before the matching thread.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using VideoFinderLite2010;
using Xunit;

public class SearchTests
{
    [Fact]
    public void NeuralFilterScoresIdentical100AndDropsOthers()
    {
        var box = new RichTextBox();
        var filter = new ImageSignatureFilter(box, new ImagePacket80(), new ImagePreProcessing80(box),
            new ImageProcessing80(), new ReductionFilter80());
        // The signatures get IDs "h" and "g", which come back from the result as image IDs.
        var half = filter.getSignature(CoreTests.image("nf_half.png", Color.Black, true), "h", 0, 0, 0, 0);
        var gray = filter.getSignature(CoreTests.image("nf_gray.png", Color.DimGray), "g", 0, 0, 0, 0);
        var lib = new ImageLibrary(box);
        var nf = new NeuralFilter(box);
        // With an empty library, setLibrary is expected to return false and findMatch1N to return
        // null rather than an empty result.
        Assert.False(nf.setLibrary(lib));
        Assert.Null(nf.findMatch1N(half));

        // Both signatures go in, yet the result must hold only "h", scored 100, so the gray
        // signature has to be dropped rather than listed with a low score.
        lib.getList().InsertAfter(gray);
        lib.getList().InsertAfter(half);
        Assert.True(nf.setLibrary(lib));
        var r = nf.findMatch1N(half);
        Assert.Equal(new[] { "h" }, r.getImageID());
        Assert.Equal(new[] { "100" }, r.getScore());
        Assert.Equal(new[] { "nf_half.png" }, r.getImageName());
    }
}

public class SearchProgramTests : IClassFixture<VideoClips>
{
    readonly VideoClips c;
    readonly MainForm f;

    public SearchProgramTests(VideoClips clips) { c = clips; f = clips.Form(); }

    [Fact]
    public void Search1NFindsTheClipOfTheKey()
    {
        // Matching before any key signatures exist must stop with a logged message instead of
        // throwing.
        new ThreadMatching(f).start(null);
        Assert.Contains("Key signatures not available!", f.richTextBox1.Text);
        f.gui.Button_Keys(c.Dir + "key");
        new ThreadKey(f).start(null);
        // Clearing script before init mirrors the menu item; afterwards keys exist but no library
        // is loaded, and matching reports that.
        f.script = null; f.init(null);                  // the Init menu item
        new ThreadMatching(f).start(null);
        Assert.Contains("Reference Library not loaded!", f.richTextBox1.Text);

        f.gui.Button_Source(c.Dir + "src");
        new Thread_Signature(f).start(null);
        // Both library buttons must succeed before matching can use the source signatures.
        Assert.True(f.mainMenuToAPI.Library_button1_Click() && f.mainMenuToAPI.Library_button2_Click());
        new ThreadMatching(f).start(null);              // the failed checks kept the filters
        // Only a.flv, built from the same mandelbrot source and length as the key, is expected in
        // b1.txt, so c.flv and b.FLV must not match; the line starts with ID, name and folder, tab
        // separated.
        string[] b1 = File.ReadAllLines(f.dataDir + "b1.txt");
        Assert.Single(b1);
        Assert.StartsWith("a_000000\ta.flv\t" + c.Dir + "src/\t", b1[0]);
        Assert.Contains(c.Dir + "key", File.ReadAllText(f.dataDir + "b1.htm"));
        Assert.Contains("a.flv", File.ReadAllText(f.dataDir + "b1.html"));
        // b2.txt must name k_000002, the last of the three key signatures.
        Assert.Contains("k_000002", File.ReadAllText(f.dataDir + "b2.txt"));
        // After matching, the results viewer points at the top clip and shows its image.
        Assert.Equal(c.Dir + "src/a.flv", f.guiResults.getCurrentImagePath());
        Assert.NotNull(f.pictureBox3.Image);
    }

    [Fact]
    public void VideoResultsGroupAndSumByClipName()
    {
        // With capacity 3 but only two distinct names, insertElement sums repeated names: a.flv
        // gives 5 + 7 = 12 in one entry, so N is 2.
        var r = new VideoMatchingResults_1N(3, f.h80);
        foreach (string[] e in new[] { new[] { "a.flv", "5" }, new[] { "b.flv", "1" }, new[] { "a.flv", "7" } })
            Assert.True(r.insertElement(new TheElement { theName = e[0], theScore = e[1] }));
        Assert.Equal(2, r.getN());
        Assert.Equal("12", r.getElement(0).theScore);
        // A non-numeric score is refused and leaves b.flv's total at 1.
        Assert.False(r.insertElement(new TheElement { theName = "b.flv", theScore = "x" }));
        Assert.Equal("1", r.getElement(1).theScore);
    }
}

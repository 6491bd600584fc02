/*
 * xUnit tests of image signatures, library save and load, the score engine and result sorting.
 * They use small images drawn with GDI+ into one temp folder. xUnit makes a new CoreTests for each
 * test, which gives each test a new text box and filter, while the folder and the images are
 * shared. Tests that reuse a file name overwrite it, which works because the attribute below runs
 * the tests one at a time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ScoreEngine;
using Xunit;

// libgdiplus draws text through cairo, which is not safe from several threads at once: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoreTests
{
    /// <summary>
    /// Static, so the folder is created once for the class; CreateDirectory also returns a folder
    /// that already exists.
    /// </summary>
    static readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "core_tests")).FullName;
    readonly RichTextBox box = new RichTextBox();
    readonly ImageSignatureFilter filter;

    public CoreTests()
    {
        filter = new ImageSignatureFilter(box, new ImagePacket80(), new ImagePreProcessing80(box),
            new ImageProcessing80(), new ReductionFilter80());
    }

    // An image of 64x48 pixels, black where the brush is, white on the right half when half is set.
    internal static string image(string name, Color color, bool half = false)
    {
        string file = Path.Combine(dir, name);
        using (Bitmap b = new Bitmap(64, 48))
        using (Graphics g = Graphics.FromImage(b))
        {
            g.Clear(color);
            if (half)
                g.FillRectangle(Brushes.White, 32, 0, 32, 48);
            b.Save(file);
        }
        return file;
    }

    [Fact]
    public void SignatureOfImageFile()
    {
        var white = filter.getSignature(image("white.png", Color.White), "w", 0, 0, 0, 0);
        var black = filter.getSignature(image("black.png", Color.Black), "b", 0, 0, 0, 0);
        var half = filter.getSignature(image("half.png", Color.Black, true), "h", 0, 0, 0, 0);
        Assert.True(white.getSignatureAttributes(0) > 950);
        Assert.True(black.getSignatureAttributes(0) < 50);
        // 67 attributes: attribute 0, the 8x8 grid as attributes 1 to 64 row by row (row 0 runs
        // from 1 to 8), and attributes 65 and 66.
        Assert.Equal(67, half.getNumberOfAttributes());
        Assert.True(half.getSignatureAttributes(1) < 50);      // row 0, left cell
        Assert.True(half.getSignatureAttributes(8) > 950);     // row 0, right cell
        Assert.Equal("half.png", half.getImageName());
        // The image path is the folder, ending with a separator.
        Assert.Equal(dir + Path.DirectorySeparatorChar, half.getImagePath());

        // The area arguments 32, 0, 32, 48 select the right half of the 64x48 image, which is
        // white, so attribute 0 is above 950 even though the whole image is half black.
        var right = filter.getSignature(image("half.png", Color.Black, true), "r", 32, 0, 32, 48);
        Assert.True(right.getSignatureAttributes(0) > 950);
        Assert.Equal(32, right.getSignatureAttributes(65));
    }

    [Fact]
    public void MissingImageFailsWithMessage()
    {
        var sig = filter.getSignature(Path.Combine(dir, "none.png"), "n", 0, 0, 0, 0);
        Assert.True(sig.getStatus() <= 0);
        // A failed read writes the file name followed by "fails" to the text box.
        Assert.Contains("none.png fails", box.Text);
    }

    [Fact]
    public void LibraryRoundTrip()
    {
        var lib = new ImageLibrary(box);
        // A name with a space checks that image names survive the saved file's format.
        var a = filter.getSignature(image("a name.png", Color.Gray, true), "1", 0, 0, 0, 0);
        lib.getList().InsertAfter(a);
        lib.getList().InsertAfter(filter.getSignature(image("black.png", Color.Black), "2", 0, 0, 0, 0));
        string file = Path.Combine(dir, "lib.txt");
        Assert.True(lib.backup(file));

        var loaded = new ImageLibrary(box);
        Assert.True(loaded.load(file));
        Assert.Equal(2, loaded.getNumberOfSigutures());
        loaded.getList().Reset();
        // After Reset, CurrentItem is the first inserted signature, so load keeps the saved order.
        var b = loaded.getList().CurrentItem();
        Assert.Equal("a name.png", b.getImageName());
        Assert.Equal(a.toString(), b.toString());

        Assert.False(loaded.load(Path.Combine(dir, "missing.txt")));
        // A failed load leaves the library with no signatures.
        Assert.Equal(0, loaded.getNumberOfSigutures());
        Assert.Contains("missing.txt fails", box.Text);
    }

    [Fact]
    public void MalformedLibraryFails()
    {
        string file = Path.Combine(dir, "bad.txt");
        // Only the second line is bad ("six" where a number belongs), yet the whole load fails.
        File.WriteAllText(file, "1\tx.png\t/\t5\t6\t7\n2\ty.png\t/\t5\tsix\t7\n");
        Assert.False(new ImageLibrary(box).load(file));
    }

    [Fact]
    public void ScoreEngineScores()
    {
        var lib = new ImageLibrary(box);
        var white = filter.getSignature(image("white.png", Color.White), "w", 0, 0, 0, 0);
        var black = filter.getSignature(image("black.png", Color.Black), "b", 0, 0, 0, 0);
        var engine = new ScoreEngine(box);
        // Scoring before any library is loaded gives -1.
        Assert.Equal(-1, engine.getScore(white));

        lib.getList().InsertAfter(white);
        string file = Path.Combine(dir, "score.txt");
        lib.backup(file);
        Assert.True(engine.loadLibrary(file));
        Assert.Equal(85, engine.getScore(white));
        Assert.Equal(30, engine.getScore(black));
        // Two signatures compared directly give 0 when they are identical, so lower means closer
        // there. Against the library, the matching white image scores higher than black (85 vs
        // 30).
        Assert.Equal(0, engine.getScore(white, white));
        Assert.True(engine.getScore(white, black) > 200);     // a sum: one attribute gives 200 at most
        Assert.False(engine.loadLibrary(Path.Combine(dir, "missing.txt")));
    }

    [Fact]
    public void ResultsSortByNumericScore()
    {
        var r = new Results_1N();
        foreach (string s in new[] { "9", "10", "x" })
        {
            r.addImageID("id" + s); r.addImageName("n" + s); r.addScore(s);
        }
        var sorted = r.sort();
        // The sort is numeric and descending, with the non-numeric "x" last; a string sort would
        // put "9" before "10".
        Assert.Equal(new[] { "10", "9", "x" }, sorted.getScore());
        Assert.Equal(new[] { "id10", "id9", "idx" }, sorted.getImageID());
        Assert.Equal(3, sorted.getX().Length);
        // Each text line holds the ID, the name, an empty field and the score, separated by tabs.
        Assert.StartsWith("id10\tn10\t\t10", sorted.toStringTextFile());
    }
}

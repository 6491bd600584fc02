/*
 * Tests finding a key image inside a larger source image with ImageTaggingArea, which is built
 * from a signature filter and a neural net that share one ImagePacket80. Each test builds a fresh
 * area through tagging(), which also stores the net so its trained pattern can be read afterwards.
 * Images are drawn in memory and saved as PNGs to one temp folder before being passed by path.
 * Missing files make the setters return false and log a message, and a source without the key
 * gives zero areas.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralNet80;
using Peldador.TransApplet80.NeuralNetInterface80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ImageTagging.ImageTaggingArea;

public class TaggingTests
    {
    /// <summary>
    /// Shared by the area, the filter and the net, so tests can search its text for logged
    /// messages.
    /// </summary>
    RichTextBox box=new RichTextBox();
    /// <summary>
    /// Replaced on every tagging() call; Train50HalvesTheKeyGrid reads its interface after
    /// training.
    /// </summary>
    NeuralNet80 net;

    ImageTaggingArea tagging()
        {
        // The same packet goes to both the area and the filter.
        ImagePacket80 packet=new ImagePacket80();
        net=new NeuralNet80(box);
        return new ImageTaggingArea(box, packet, new ImageSignatureFilter(box, packet,
            new ImagePreProcessing80(box), new ImageProcessing80(), new ReductionFilter80()), net);
        }

    static Bitmap white(int w, int h)
        {
        Bitmap b=new Bitmap(w, h);
        using(Graphics g=Graphics.FromImage(b)) g.Clear(Color.White);
        return b;
        }

    static Bitmap key()
        {
        // An L shape, a 32x12 bar along the top and a 12x20 leg under its left end, so the key is
        // not symmetric.
        Bitmap b=white(40, 40);
        using(Graphics g=Graphics.FromImage(b))
            {
            g.FillRectangle(Brushes.Black, 4, 4, 32, 12);
            g.FillRectangle(Brushes.Black, 4, 16, 12, 20);
            }
        return b;
        }

    static string save(Bitmap b, string name)
        {
        // All tests write to this one folder, so equal names such as plain.png overwrite each
        // other.
        string dir=Path.Combine(Path.GetTempPath(), "TaggingTests");
        Directory.CreateDirectory(dir);
        string file=Path.Combine(dir, name);
        b.Save(file, ImageFormat.Png);
        return file;
        }

    [Fact]
    public void FindsTheKeyWhereItWasPasted()
        {
        Bitmap source=white(320, 240);
        // The key is pasted at (123, 85) at its own 40x40 size; the asserts accept 8 pixels either
        // way: x 115..131, y 77..93, width and height 32..48.
        using(Graphics g=Graphics.FromImage(source)) g.DrawImage(key(), 123, 85, 40, 40);
        ImageTaggingArea t=tagging();
        Assert.True(t.setKeyImage(save(key(), "key.png")));
        Assert.True(t.setSourceImage(save(source, "source.png")));
        Results_1N areas=t.getAreas();
        Assert.True(areas.getN()>0);
        Assert.InRange(int.Parse(areas.getX()[0]), 115, 131);
        Assert.InRange(int.Parse(areas.getY()[0]), 77, 93);
        Assert.InRange(int.Parse(areas.getW()[0]), 32, 48);
        Assert.InRange(int.Parse(areas.getH()[0]), 32, 48);
        }

    [Fact]
    public void FailedOrMissingImagesGiveNoArea()
        {
        ImageTaggingArea t=tagging();
        // A plain white source with no key set yet gives no area.
        Assert.True(t.setSourceImage(save(white(64, 64), "plain.png")));
        Assert.Equal(0, t.getAreas().getN());
        Assert.True(t.setKeyImage(save(white(40, 40), "plainkey.png")));
        Assert.False(t.train50());                  // a key with no dark cell does not train
        // Missing files return false and log the two fail messages checked below.
        Assert.False(t.setKeyImage(Path.Combine(Path.GetTempPath(), "no-such-key.png")));
        Assert.False(t.setSourceImage(Path.Combine(Path.GetTempPath(), "no-such-source.png")));
        Assert.Equal(0, t.getAreas().getN());
        Assert.Contains("Key Image Fail!", box.Text);
        Assert.Contains("Search Image Fail!", box.Text);
        }

    [Fact]
    public void PlainSourceGivesNoArea()
        {
        ImageTaggingArea t=tagging();
        // setKeyImage also accepts a Bitmap directly, and training logs "Training End!".
        Assert.True(t.setKeyImage(key()));
        t.setSourceImage(save(white(320, 240), "plain.png"));
        Assert.Equal(0, t.getAreas().getN());
        Assert.Contains("Training End!", box.Text);
        }

    [Fact]
    public void Train50HalvesTheKeyGrid()
        {
        // 20x12 pixels = 5x3 cells of 4; halving keeps 2x1 and drops the odd last row and column.
        Bitmap b=white(20, 12);
        using(Graphics g=Graphics.FromImage(b))
            {
            // Black cells at grid (1,1) and (4,2); the second lies in the dropped last column and
            // row.
            g.FillRectangle(Brushes.Black, 4, 4, 4, 4);
            g.FillRectangle(Brushes.Black, 16, 8, 4, 4);
            }
        ImageTaggingArea t=tagging();
        t.setKeyImage(save(b, "small.png"));
        t.setSourceImage(save(white(64, 64), "plain.png"));
        Assert.True(t.train50());
        NeuralNetInterface80 nn=net.getInterface();
        Assert.Equal(new int[] { 2, 1 }, new int[] { nn.patternW, nn.patternH });
        // The first halved cell covers the black cell at (1,1) and gets 49; the second, all white,
        // gets 48.
        Assert.Equal(new int[] { 49, 48 }, nn.pattern);
        }
    }

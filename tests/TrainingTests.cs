/*
 * Tests the matching-engine training, which builds, per x position, a range for the c1 difference
 * of image pairs read from a NAME_template.txt and NAME_match.txt pair. Each test writes its files
 * into its own temp folder. Trained data can also be saved to one default file shared by all
 * instances, which is why a fresh MatchingEngineTraining80 may report isTrained and why Dispose
 * deletes that file. The tests cover retraining widening a range, reverse training lowering it,
 * training from parameter arrays, and the DataStructureNF set, buildY and reverseSet steps
 * beneath.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.DataStructureNF80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.MatchingEngineTraining80;
using Peldador.TransApplet80.MatchingEngineTraining80.TrainingObject;
using Xunit;

// Saved training goes to one fixed file: every test ends by deleting it (Dispose).
public class TrainingTests : IDisposable
{
    RichTextBox box = new RichTextBox();
    /// <summary>
    /// xUnit creates a new instance per test, so each test gets a fresh folder and file names may
    /// repeat across tests.
    /// </summary>
    string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "train" + Guid.NewGuid())).FullName;

    // Signatures (a0, c1, c2, w, h): i0-i1 pair at x = 500 with c1 difference 60, i1-i2 at x = 700
    // with 140 (scaled by 20%: 72 and 168).
    string[] Files(string name, string sigs, string pairs)
    {
        string t = Path.Combine(dir, name + "_template.txt"), m = Path.Combine(dir, name + "_match.txt");
        // "P" in the signature text becomes the folder path, so the folder column points at the
        // test folder.
        File.WriteAllText(t, sigs.Replace("P", dir + Path.DirectorySeparatorChar));
        File.WriteAllText(m, pairs);
        return new[] { t, m };
    }
    /// <summary>
    /// Columns are ID, file name, folder, then the five values from the comment above; the match
    /// file lists numbered pairs by file name.
    /// </summary>
    string[] First() { return Files("a", "0\ti0.jpg\tP\t400\t100\t200\t8\t8\n1\ti1.jpg\tP\t600\t160\t200\t8\t8\n2\ti2.jpg\tP\t800\t300\t250\t8\t8\n", "1\ti0.jpg\ti1.jpg\n2\ti1.jpg\ti2.jpg\n"); }
    /// <summary>
    /// One pair at x = 700 with c1 difference 200, scaled to 240, which widens the first set's 168.
    /// </summary>
    string[] Second() { return Files("b", "0\tj0.jpg\tP\t600\t100\t0\t8\t8\n1\tj1.jpg\tP\t800\t300\t0\t8\t8\n", "1\tj0.jpg\tj1.jpg\n"); }
    MatchingEngineTraining80 New() { return new MatchingEngineTraining80(box); }

    /// <summary>
    /// A fresh instance deletes the default saved training, then the folder is removed.
    /// </summary>
    public void Dispose() { New().DeleteTrainAndSave(); Directory.Delete(dir, true); }

    [Fact]
    public void TrainHoldsScaledDifferences()
    {
        MatchingEngineTraining80 t = New();
        string[] f = First();
        Assert.True(t.train(f[0], f[1]));
        Assert.True(t.isTrained());
        Assert.Equal(0, t.check());
        Assert.Equal(168, t.getAbmtga().getYMax(1, 700));
        Assert.True(t.getAbmtga().getYMin(1, 500) <= 72 && t.getAbmtga().getYMax(1, 500) >= 72);
        // In integer arithmetic, 140 * 200 = 28000, / 460 = 60, * 120 = 7200 and / 100 = 72.
        Assert.Equal(140 * 200 / 460 * 120 / 100, t.getAbmtga1().getYMax(1, 700));
    }

    [Fact]
    public void TrainFailsOnMissingFileOrNoPair()
    {
        string[] f = First();
        Assert.False(New().train(f[0] + "x", f[1]));
        // An empty signature file whose pair names match nothing must fail and log the training
        // fail message.
        Assert.False(New().train(f[0], Files("c", "", "1\tz.jpg\ty.jpg\n")[1]));
        Assert.Contains("NeuralFilter: NeuralFilter Training Fail!", box.Text);
    }

    [Fact]
    public void TCodeZeroDoesNotSaveAndSaveDeleteCarryOver()
    {
        string[] f = First();
        string chosen = Path.Combine(dir, "chosen.dat");
        MatchingEngineTraining80 t = New();
        // With 0 as the last argument, training and saving leave the default file alone; train
        // with 1 writes it, so a fresh instance then reports trained.
        Assert.True(t.train(f[0], f[1], 0));
        Assert.True(t.saveNFTraining(chosen, 0));
        Assert.False(New().isTrained());                // neither wrote the default file
        MatchingEngineTraining80 loaded = New();
        // Loading the chosen file restores both range tables.
        Assert.True(loaded.loadNFTraining(chosen, 0));
        Assert.Equal(168, loaded.getAbmtga().getYMax(1, 700));
        Assert.Equal(140 * 200 / 460 * 120 / 100, loaded.getAbmtga1().getYMax(1, 700));
        Assert.True(t.train(f[0], f[1], 1) && New().isTrained());
        // After DeleteTrainAndSave, new instances start untrained.
        Assert.True(t.DeleteTrainAndSave());
        Assert.False(New().isTrained());
    }

    [Fact]
    public void RetrainWidensWithoutReset()
    {
        MatchingEngineTraining80 t = New();
        string[] f = First(), g = Second();
        Assert.True(t.train(f[0], f[1]) && t.retrain(g[0], g[1]));
        // Retraining keeps 168 as the minimum at x = 700 and raises the maximum to the second
        // set's 240.
        Assert.Equal(new[] { 168, 240 }, new[] { t.getAbmtga().getYMin(1, 700), t.getAbmtga().getYMax(1, 700) });
    }

    [Fact]
    public void ReverseTrainPutsPairsOutside()
    {
        MatchingEngineTraining80 t = New();
        string[] f = First();
        Assert.True(t.train(f[0], f[1]) && t.reverseTrain(f[0], f[1]));
        // Reverse training on the same pairs brings both maxima below the pair values 168 and 72.
        Assert.True(t.getAbmtga().getYMax(1, 700) < 168 && t.getAbmtga().getYMax(1, 500) < 72);
    }

    [Fact]
    public void MultipleTrainTrainsThenRetrains()
    {
        MatchingEngineTraining80 t = New();
        // Writes the a and b file pairs; MultipleTrain must end with the same range as train
        // followed by retrain.
        First(); Second();
        Assert.True(t.MultipleTrain(dir));
        Assert.Equal(new[] { 168, 240 }, new[] { t.getAbmtga().getYMin(1, 700), t.getAbmtga().getYMax(1, 700) });
        // A folder with no pair fails and logs the expected file pattern.
        Assert.False(t.MultipleTrain(Path.Combine(dir, "none")));
        Assert.Contains("no NAME_template.txt and NAME_match.txt pair", box.Text);
    }

    [Fact]
    public void ParameterTrainNeedsArrays()
    {
        MatchingEngineTraining80 t = New();
        // parameterTrain fails until the parameter arrays are set.
        Assert.False(t.parameterTrain(10, 2));
        // Rows start with x and the c1 difference; 140 at x = 700 scales to 168, as in file
        // training.
        int[][] d = { new[] { 500, 60, 0, 0, 0 }, new[] { 700, 140, 50, 0, 0 } };
        Assert.True(t.setParameterData1(d) && t.setParameterData2(d) && t.setParameterM(5) && t.parameterTrain(10, 2));
        Assert.Equal(168, t.getAbmtga().getYMax(1, 700));
    }

    [Fact]
    public void SetWidensBuildYFillsReverseSetNarrows()
    {
        DataStructureNF nf = new DataStructureNF(2, 10, new MessageWindow(box));
        nf.init(1, 109, 10);
        // After buildY, x = 59 reports the 5..9 range set at x = 10 and x = 69 the minimum 20 set
        // at x = 109.
        nf.set(1, 10, 9); nf.set(1, 10, 5); nf.set(1, 109, 20);
        nf.buildY(1);
        Assert.Equal(new[] { 5, 9, 20 }, new[] { nf.getYMin(1, 59), nf.getYMax(1, 59), nf.getYMin(1, 69) });
        // reverseSet with 8 and 5, both inside 5..9, narrows the range to 6..7 and excludes both.
        nf.reverseSet(1, 10, 8);
        nf.reverseSet(1, 10, 5);
        Assert.Equal(new[] { 6, 7 }, new[] { nf.getYMin(1, 10), nf.getYMax(1, 10) });
    }

    [Fact]
    public void PairsMatchByNameWithoutExtensionOrCase()
    {
        // Names match regardless of extension and case, but img1 does not match img10.
        Step2_Pairs s = new Step2_Pairs(null);
        Assert.True(s.match("Img1.JPG", "img1.png"));
        Assert.False(s.match("img1.jpg", "img10.jpg"));
    }
}

/*
 * Trains a neural net on a key image and then asks it for areas of interest in a source image. The
 * public ImageTaggingArea class only forwards calls to a three-level layer chain: Data holds the
 * shared state, Low does each pipeline step, and Layer sequences those steps. Callers set the key
 * image and the source image first; getAreas then turns the key into a grid, halves it and trains
 * the net before searching the source bitmap. Every step reports failure by returning false and
 * writing a message to the RichTextBox through Helper80, instead of throwing.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralNet80;
using Peldador.TransApplet80.NeuralNetInterface80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.ImageTagging.ImageTaggingArea
{
using ImagePacket80=Peldador.TransApplet80.ImagePacket80.ImagePacket80;
using ImageSignature80=Peldador.TransApplet80.ImageSignature80.ImageSignature80;
using NeuralNet80=Peldador.TransApplet80.NeuralNet80.NeuralNet80;
using NeuralNetInterface80=Peldador.TransApplet80.NeuralNetInterface80.NeuralNetInterface80;
using Helper80=Peldador.TransApplet80.Helper80.Helper80;
/// <summary>
/// Contract of the tagging facade: set both images, then either train alone or train and fetch the
/// areas.
/// </summary>
internal interface I_ImageTaggingArea
    {
    bool setKeyImage(String b);
    bool setKeyImage(Bitmap b);
    bool setSourceImage(String b);
    Results_1N getAreas();
    bool train50();
    }

public class ImageTaggingArea: I_ImageTaggingArea
    {
    /// <summary>
    /// Holds all state for this instance; every public method forwards to it.
    /// </summary>
    ImageTaggingAreaLayer myLayer;

    /// <summary>
    /// neuralNetFilter1 must not be null, because the data layer's constructor calls getInterface
    /// on it straight away.
    /// </summary>
    public ImageTaggingArea(RichTextBox r, ImagePacket80 imagePacket1,
        ImageSignatureFilter signatureFilter1,
        NeuralNet80 neuralNetFilter1)
        {
        myLayer=new ImageTaggingAreaLayer(r, imagePacket1, signatureFilter1,
            neuralNetFilter1);
        }

    public bool setKeyImage(String b)
        { return myLayer.setKeyImage(b); }
    public bool setKeyImage(Bitmap b)
        { return myLayer.setKeyImage(b); }
    public bool setSourceImage(String b)
        { return myLayer.setSourceImage(b); }
    public bool train50()
        { return myLayer.train50(); }
    /// <summary>
    /// Retrains on each call before searching, so repeated calls repeat the whole pipeline.
    /// </summary>
    public Results_1N getAreas()
        { return myLayer.getROI(); }
    }

internal class ImageTaggingAreaLayer: ImageTaggingAreaLayerLow
    {
    public ImageTaggingAreaLayer(RichTextBox r1, ImagePacket80 imagePacket1,
        ImageSignatureFilter signatureFilter1,
        NeuralNet80 neuralNetFilter1):
        base(r1, imagePacket1, signatureFilter1, neuralNetFilter1)
        {
        }

    /// <summary>
    /// Gives an empty Results_1N when any training step fails, so callers never get null from here.
    /// </summary>
    public Results_1N getROI()
        {
        bool ok=train50();
        if(ok==false)
            {
            return new Results_1N();
            }
        return getAOI1();
        }

    /// <summary>
    /// Runs the steps in a fixed order that matters: the source array is built after the key array
    /// and reuses the ID, name and path that the key step left in the packet, and the key grid is
    /// halved before it is passed to training.
    /// </summary>
    public bool train50()
        {
        bool ok;
        if(bKey==null)
            {
            return false;
            }
        if(bSource==null)
            {
            return false;
            }
        ok=getTrainArray();
        if(ok==false)
            {
            return false;
            }
        ok=getSourceArray();
        if(ok==false)
            {
            return false;
            }
        // When canPrint is false the print steps are skipped and ok still holds the result of
        // getSourceArray, so the check below passes.
        if(canPrint)
            {
            ok=printKeyArray();
            }
        if(ok==false)
            {
            return false;
            }
        if(canPrint)
            {
            ok=printSourceArray();
            }
        if(ok==false)
            {
            return false;
            }
        // Halves the key grid in place; from here on key_w and key_h give the reduced size.
        ok=reduceTrainArray();
        if(ok==false)
            {
            return false;
            }
        if(canPrint)
            {
            appendText("before training:\n");
            // Its return value is ignored here, so a failure while printing does not stop
            // training.
            printKeyArray();
            }
        ok=train();
        if(ok==false)
            {
            return false;
            }
        return true;
        }
    }

/// <summary>
/// Holds the individual pipeline steps; each one writes into the shared fields of the data layer.
/// </summary>
internal class ImageTaggingAreaLayerLow: ImageTaggingAreaLayerData
    {
    /// <summary>
    /// Shared scratch buffer, rebuilt on every print call.
    /// </summary>
    StringBuilder sb;
    public ImageTaggingAreaLayerLow(RichTextBox r1, ImagePacket80 imagePacket1,
        ImageSignatureFilter signatureFilter1,
        NeuralNet80 neuralNetFilter1):
        base(r1, imagePacket1, signatureFilter1, neuralNetFilter1)
        {
        }

    /// <summary>
    /// Leaves sKey as it was, so getTrainArray later takes the name, ID and path from whatever path
    /// was last set through the string overload.
    /// </summary>
    public bool setKeyImage(Bitmap b1)
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 2.1 Get Key Images. \n ");
            }
        if(b1==null)
            {
            return false;
            }
        bKey=b1;
        return true;
        }

    /// <summary>
    /// sKey is stored even when loading fails; bKey is then left null, so train50 returns false.
    /// </summary>
    public bool setKeyImage(String sKey1)
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 2.1 Get Key Images. \n ");
            }
        sKey=sKey1;
        try
            {
            // Cleared first, so a failed load leaves no stale key bitmap behind.
            bKey=null;
            bKey=new Bitmap(sKey);
            }
        catch
            {
            appendText("Key Image Fail!\nPlease specify key!\n");
            return false;
            }
        return true;
        }

    /// <summary>
    /// The previous source bitmap is disposed before the new file is loaded; if loading throws,
    /// bSource stays null and later training fails early.
    /// </summary>
    public bool setSourceImage(String sSource)
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 2.2 Get Source Images. \n ");
            }
        try
            {
            if(bSource!=null)
                {
                bSource.Dispose();
                }
            bSource=null;
            bSource=new Bitmap(sSource);
            }
        catch
            {
            appendText("Search Image Fail!\nPlease specify search source!\n");
            return false;
            }
        return true;
        }

    /// <summary>
    /// Builds the key signature and then reads the key's grid and its size from the packet's
    /// normalization fields.
    /// </summary>
    protected bool getTrainArray()
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 3.1 Fill train Array. \n ");
            }
        try
            {
            // Packet metadata comes from sKey, and getSourceArray reuses it.
            imagePacket.imageOriginal=bKey;
            imagePacket.name=h80.getFileName(sKey);
            imagePacket.ID=h80.getIDFromFileName(imagePacket.name);
            imagePacket.path=h80.getDirectory(sKey);
            keyImgSig=signatureFilter.getSignature(bKey);
            // A negative status is logged; zero is not logged but still makes the check below
            // fail.
            if(keyImgSig.getStatus()<0)
                {
                appendText("Error code: "+keyImgSig.getStatus()+"\n");
                }
            // Metadata is set on the signature before the status check, so it is set even when the
            // step fails.
            keyImgSig.setID(imagePacket.ID);
            keyImgSig.setImagePath(imagePacket.path);
            keyImgSig.setImageName(imagePacket.name);
            if(keyImgSig.getStatus()<=0)
                {
                return false;
                }
            // The array and its dimensions are read from the packet only after getSignature has
            // run on the key bitmap.
            keyArray=imagePacket.normalization;
            key_w=imagePacket.normalizationW;
            key_h=imagePacket.normalizationH;
            }
        catch(Exception e)
            {
            appendText("Get Array fails:\n"+e.ToString()+"\n");
            return false;
            }
        return true;
        }

    /// <summary>
    /// Same as getTrainArray but for the source, and it does not reset the packet's ID, name or
    /// path, so the source signature gets the key's values.
    /// </summary>
    protected bool getSourceArray()
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 3.2 Fill source Array. \n ");
            }
        try
            {
            imagePacket.imageOriginal=bSource;
            sourceImgSig=signatureFilter.getSignature(bSource);
            if(sourceImgSig.getStatus()<0)
                {
                appendText("Error code: "+sourceImgSig.getStatus()+"\n");
                }
            sourceImgSig.setID(imagePacket.ID);
            sourceImgSig.setImagePath(imagePacket.path);
            sourceImgSig.setImageName(imagePacket.name);
            if(sourceImgSig.getStatus()<=0)
                {
                return false;
                }
            sourceArray=imagePacket.normalization;
            source_w=imagePacket.normalizationW;
            source_h=imagePacket.normalizationH;
            }
        catch(Exception e)
            {
            appendText("Get Array fails:\n"+e.ToString()+"\n");
            return false;
            }
        return true;
        }

    /// <summary>
    /// Writes the dimensions and array length, then one text row per grid row: a cell equal to 48
    /// prints as 0 and any other value prints as 1.
    /// </summary>
    protected bool printKeyArray()
        {
        try
            {
            sb=null;
            sb=new StringBuilder();
            appendText(""+key_w+" "+key_h+" "+ keyArray.Length+"\n");

            for (int h = 0; h < key_h; h++)
                {
                for (int w = 0; w < key_w; w++)
                    {
                    // Cells are read row by row at w+h*key_w, so keyArray must hold at least
                    // key_w*key_h entries or the catch below returns false.
                    if(keyArray[w+h*key_w]==48)
                        {
                        sb.Append(""+(keyArray[w + h * key_w]-48));
                        }
                    else
                        {
                        sb.Append("1");
                        }
                    }
                sb.Append("\n");
                }
            appendText(sb.ToString()+"\n");
            }
        catch (Exception e)
            {
            appendText("Get Array fails:\n" + e.ToString() + "\n");
            return false;
            }
        return true;
        }

    /// <summary>
    /// Same rendering as printKeyArray, for the source grid, without the array length.
    /// </summary>
    protected bool printSourceArray()
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 4. Print Source Array. \n ");
            }
        try
            {
            sb=null;
            sb=new StringBuilder();
            appendText("" + source_w + " " + source_h + "\n");

            for (int h = 0; h < source_h; h++)
                {
                for (int w = 0; w < source_w; w++)
                    {
                    if(sourceArray[w+h*source_w]==48)
                        {
                        sb.Append(""+(sourceArray[w + h * source_w]-48));
                        }
                    else
                        {
                        sb.Append("1");
                        }
                    }
                sb.Append("\n");
                }
            appendText(sb.ToString()+"\n");
            }
        catch (Exception e)
            {
            appendText("Get Array fails:\n" + e.ToString() + "\n");
            return false;
            }
        return true;
        }

    /// <summary>
    /// Halves the key grid with 2x2 max pooling; integer division drops an odd last row or column.
    /// For example, key_w=5 and key_h=4 give a 2x2 result, and cell (0,0) is the maximum of
    /// keyArray[0], [1], [5] and [6].
    /// </summary>
    protected bool reduceTrainArray()
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 5. Reshape training array. \n ");
            }
        try
            {
            // A key only 1 pixel wide or high gives a zero-length array here and a 0 by 0 grid.
            tempKeyArray = new int[(key_h/2)*(key_w/2)];
            for(int i=0; i<tempKeyArray.Length; i++)
                {
                tempKeyArray[i]=48;
                }
            if(canPrint)
                {
                appendText("" + key_w + " " + key_h + "\n");
                }
            // Each output cell reads the four input cells at rows 2h and 2h+1 and columns 2w and
            // 2w+1, with row stride key_w.
            for (int h = 0; h < key_h/2; h++)
                {
                for (int w = 0; w < key_w/2; w++)
                    {
                    int i1=keyArray[w*2+h*2*key_w];
                    int i2=keyArray[w*2+1+h*2*key_w];
                    int i3=keyArray[w*2+(h*2+1)*key_w];
                    int i4=keyArray[w*2+1+(h*2+1)*key_w];
                    tempKeyArray[w+h*(key_w/2)]=Math.Max(Math.Max(i1, i2),Math.Max(i3, i4));
                    }
                }
            // keyArray keeps its full length: every cell is reset to 48, and only the first
            // key_w*key_h entries then receive the pooled values.
            for(int i=0; i<keyArray.Length; i++)
                {
                keyArray[i]=48;
                }
            // The size is halved before the copy, so the copy below uses the new row stride.
            key_h=key_h/2;
            key_w=key_w/2;
            for (int h = 0; h < key_h; h++)
                {
                for (int w = 0; w < key_w; w++)
                    {
                    keyArray[w+h*key_w]=tempKeyArray[w+h*key_w];
                    }
                }
            }
        catch (Exception e)
            {
            appendText("Get Array fails:\n" + e.ToString() + "\n");
            return false;
            }

        // This second print runs after the arrays have been replaced, so a failure here makes the
        // step return false even though the reduction already took effect.
        if(canPrint)
            {
            try
                {
                StringBuilder s=new StringBuilder();
                appendText("" + key_w + " " + key_h + "\n");
                for (int h = 0; h < key_h; h++)
                    {
                    for (int w = 0; w < key_w; w++)
                        {
                        if(keyArray[w+h*key_w]==48)
                            {
                            s.Append(""+(keyArray[w+h*key_w]-48));
                            }
                        else
                            {
                            s.Append("1");
                            }
                        }
                    s.Append("\n");
                    }
                appendText(s.ToString()+"\n");
                }
            catch (Exception e)
                {
                appendText("Get Array fails:\n" + e.ToString() + "\n");
                return false;
                }
            }

        return true;
        }

    /// <summary>
    /// Copies the key grid into a 10000-cell array filled with 48, laying rows out with a stride of
    /// 100, then doubles key_w and key_h.
    /// </summary>
    protected bool resizeTrainArray()
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 5. Final training array. \n ");
            }
        try
            {
            tempKeyArray=new int[keyArray.Length];
            for(int i=0; i<tempKeyArray.Length; i++)
                {
                tempKeyArray[i]=keyArray[i];
                }
            keyArray=null;
            // The fixed stride means a grid more than 100 wide or 100 high goes out of range, and
            // the catch returns false.
            keyArray = new int[10000];
            for(int i=0; i<keyArray.Length; i++)
                {
                keyArray[i]=48;
                }
            if(canPrint)
                {
                appendText("" + key_w + " " + key_h+ "\n");
                }
            for (int h = 0; h < key_h; h++)
                {
                for (int w = 0; w < key_w; w++)
                    {
                    // Only the stored grid is moved here; the cells are not scaled up, even though
                    // the size below is doubled.
                    keyArray[w+h*100]=tempKeyArray[w+h*key_w];
                    }
                }
            key_h=key_h*2;
            key_w=key_w*2;
            }
        catch (Exception e)
            {
            appendText("Get Array fails:\n" + e.ToString() + "\n");
            return false;
            }
        return true;
        }

    protected bool train()
        {
        if(canPrint)
            {
            appendText("1:1 Tagging. Step 6. training array. \n ");
            }
        // Passes the key array, which may be longer than key_h*key_w after reduction, along with
        // its current height and width. "Training End!" is written, and true returned, only for a
        // non-negative status.
        long status=nnInterface.entryPoint(1, 1, keyArray, key_h, key_w, 0);
        if(status>=0)
            {
            appendText("Training End!\n");
            }
        // Runs whether or not training succeeded.
        neuralNetFilter.setAdditionalParameter(0, 0, 0);
        return status>=0;
        }
    /// <summary>
    /// Searches the source bitmap held in bSource; the results come from the neural net filter.
    /// </summary>
    public Results_1N getAOI1()
        { return neuralNetFilter.getAOI11(bSource); }
    }

/// <summary>
/// Shared state for the layer chain: the key and source images, their signatures and grids, and the
/// collaborators passed in through the constructor.
/// </summary>
internal class ImageTaggingAreaLayerData
    {
    internal RichTextBox r;
    internal Helper80 h80;
    /// <summary>
    /// When true, each step writes progress and grid dumps; errors are written whatever its value.
    /// </summary>
    internal bool canPrint=true;
    //key defines a pattern
    protected String sKey="";
    protected Bitmap bKey=null;
    internal ImageSignature80 keyImgSig=null;
    protected int[] keyArray=null;
    protected int key_w;
    protected int key_h;
    protected int[] tempKeyArray;

    protected Bitmap bSource=null ;
    internal ImageSignature80 sourceImgSig=null;
    protected int[] sourceArray=null;
    protected int source_w;
    protected int source_h;
    public ImageSignatureFilter signatureFilter=null;
    public ImagePacket80 imagePacket=null;
    public NeuralNet80 neuralNetFilter=null;
    internal NeuralNetInterface80 nnInterface=null;

    /// <summary>
    /// The constructor stores the collaborators, takes the net's interface for training and makes a
    /// Helper80 bound to the text box for all output.
    /// </summary>
    public ImageTaggingAreaLayerData(RichTextBox r1, ImagePacket80 imagePacket1,
        ImageSignatureFilter signatureFilter1,
        NeuralNet80 neuralNetFilter1)
        {
        r=r1;
        imagePacket=imagePacket1;
        signatureFilter=signatureFilter1;
        neuralNetFilter=neuralNetFilter1;
        // Throws if neuralNetFilter1 is null, since getInterface is called on it.
        nnInterface=neuralNetFilter.getInterface();
        h80=new Helper80(r);
        }

    /// <summary>
    /// All messages from the pipeline go through this method to Helper80.
    /// </summary>
    internal void appendText(String s)
        {
        h80.appendText(s);
        }
    internal void setText(String s)
        {
        h80.setText(s);
        }
    }
}

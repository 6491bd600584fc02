/*
 * Bundles the state that the training steps share: a message window with a canPrint flag that
 * gates output, a reference p, file readers, signature lists, match-pair data, counters and two
 * jagged integer tables. The constructor sets only msg and p, so every other field must be filled
 * before a step reads it.
 */
using Peldador.TransApplet80.SignatureFile;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.MatchingFile;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.MatchingEngineTraining80.TrainingObject
{
    class Step0_DataPacket
    {
        internal MessageWindow msg;
        internal bool canPrint;
        internal MatchingEngineTraingLayer p;
        //---------------
        internal Peldador.TransApplet80.MatchingFile.MatchingFile readPairs;
        internal Peldador.TransApplet80.SignatureFile.SignatureFile readSignatures;
        internal Peldador.TransApplet80.ImageSignature80.ImageSignature80 signature;
        internal ImageSignatureList signatures;
        internal DataStructureNFMatchPair pair;
        internal DataStructureNFMatchPairArray pairs;
        //--------------------------------------
        internal long N;
        internal long N1;
        internal int M;
        //--------------
        public int[][] advSWArray;
        public int[][] advSWArray_percent;


        //--------------
        public int iAdvArray;


        internal string[] tempList;

        //--------------------------------------
        public Step0_DataPacket(MessageWindow msg1, MatchingEngineTraingLayer p1)
        {
            // Only these two references are set here; canPrint stays false until it is assigned,
            // so steps log nothing by default.
            msg = msg1;
            p = p1;
        }



    }
}

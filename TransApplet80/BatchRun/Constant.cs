/*
 * Holds integer codes naming batch matching runs, built so each value encodes three parts: the
 * ten-thousands digit picks the variant group, the thousands digit picks the method family, and
 * the last three digits pick the matching mode. For example, 12003 reads as group 1 (TwoLayer),
 * family 2 (BioFilter), mode 003 (MatchingNM2).
 */
namespace Peldador.TransApplet80.BatchRun
{
    /// <summary>
    /// All members are compile-time constants, so their values are copied into any code that uses
    /// them. Changing a value means rebuilding every user of it.
    /// </summary>
    internal class Constant
    {
        /// <summary>
        /// Base group with ten-thousands digit 0. Within each family, 001 is Matching1N, 002 is
        /// MatchingNN, and 003 to 005 are the NM variants.
        /// </summary>
        internal const int Unsupervised_Matching1N = 1001;
        internal const int Unsupervised_MatchingNN = 1002;
        internal const int Unsupervised_MatchingNM2 = 1003;
        internal const int BioFilter_Matching1N = 2001;
        internal const int BioFilter_MatchingNN = 2002;
        internal const int BioFilter_MatchingNM2 = 2003;
        internal const int BioFilter_MatchingNM3 = 2004;
        internal const int BioFilter_MatchingNM4 = 2005;
        internal const int NeuralFilter_Matching1N = 3001;
        internal const int NeuralFilter_MatchingNN = 3002;
        internal const int NeuralFilter_MatchingNM2 = 3003;
        internal const int NeuralFilter_MatchingNM3 = 3004;
        internal const int NeuralFilter_MatchingNM4 = 3005;
        /// <summary>
        /// Mode 006 appears only here, in the base NeuralFilter family.
        /// </summary>
        internal const int NeuralFilter_Matching1NSort = 3006;
        /// <summary>
        /// Family 4 has only modes 001 and 002 and has no TwoLayer or SmallSegment counterpart.
        /// </summary>
        internal const int NeuralNet_Matching1N = 4001;
        internal const int NeuralNet_MatchingNN = 4002;

        /// <summary>
        /// TwoLayer group: each base code of families 1 to 3 plus 10000, e.g. 2004 becomes 12004.
        /// </summary>
        internal const int TwoLayer_Unsupervised_Matching1N = 11001;
        internal const int TwoLayer_Unsupervised_MatchingNN = 11002;
        internal const int TwoLayer_Unsupervised_MatchingNM2 = 11003;
        internal const int TwoLayer_BioFilter_Matching1N = 12001;
        internal const int TwoLayer_BioFilter_MatchingNN = 12002;
        internal const int TwoLayer_BioFilter_MatchingNM2 = 12003;
        internal const int TwoLayer_BioFilter_MatchingNM3 = 12004;
        internal const int TwoLayer_BioFilter_MatchingNM4 = 12005;
        internal const int TwoLayer_NeuralFilter_Matching1N = 13001;
        internal const int TwoLayer_NeuralFilter_MatchingNN = 13002;
        internal const int TwoLayer_NeuralFilter_MatchingNM2 = 13003;
        internal const int TwoLayer_NeuralFilter_MatchingNM3 = 13004;
        internal const int TwoLayer_NeuralFilter_MatchingNM4 = 13005;

        /// <summary>
        /// SmallSegment group: base code plus 20000, so 3005 becomes 23005.
        /// </summary>
        internal const int SmallSegment_Unsupervised_Matching1N = 21001;
        internal const int SmallSegment_Unsupervised_MatchingNN = 21002;
        internal const int SmallSegment_Unsupervised_MatchingNM2 = 21003;
        internal const int SmallSegment_BioFilter_Matching1N = 22001;
        internal const int SmallSegment_BioFilter_MatchingNN = 22002;
        internal const int SmallSegment_BioFilter_MatchingNM2 = 22003;
        internal const int SmallSegment_BioFilter_MatchingNM3 = 22004;
        internal const int SmallSegment_BioFilter_MatchingNM4 = 22005;
        internal const int SmallSegment_NeuralFilter_Matching1N = 23001;
        internal const int SmallSegment_NeuralFilter_MatchingNN = 23002;
        internal const int SmallSegment_NeuralFilter_MatchingNM2 = 23003;
        internal const int SmallSegment_NeuralFilter_MatchingNM3 = 23004;
        internal const int SmallSegment_NeuralFilter_MatchingNM4 = 23005;
    }

}

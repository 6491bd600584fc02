/*
 * Keeps the neural filter settings: a filter ID, an on/off status, a mode, an opening size and a
 * scale percent, plus four DataStructureNF references and four label/path string pairs. The
 * setters for ID, mode, size and scale clamp or reset out-of-range input. The mode, size and scale
 * setters then write a one-line status message through the MatchingEngineTraining80 stored by the
 * constructor, so that object must be in place before they are called. The remaining members are
 * plain get/set pairs with no checks.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Peldador.TransApplet80.MatchingFile;
using Peldador.TransApplet80.DataStructureNF80;
using Helper80 = Peldador.TransApplet80.Helper80;
using SW_File = Peldador.TransApplet80.SignatureFile;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignaturList80;

namespace Peldador.TransApplet80.MatchingEngineTraining80
{
    public class MatchingEngineTraingLayerData
    {
        /// <summary>
        /// Number of selectable filter IDs; setNeuralFilterID keeps the stored ID within
        /// 0..NumberOfNeuralFilter-1, that is 0..5.
        /// </summary>
        internal const int NumberOfNeuralFilter = 6;
        
        //-----------------------------------
        internal MatchingEngineTraining80 a;
        
        //---------------------------
        public int iNeuralFilter;
        public bool trained;
        public bool bNeuralFilterTrained;
        //----------------
        internal DataStructureNF abmtga;
        internal DataStructureNF abmtga1;
        internal DataStructureNF abmtga_Scaled;
        internal DataStructureNF abmtga1_Scaled;

        //----------------
        private bool abmNeuralFilterStatus = true;
        /// <summary>
        /// Scale percent, kept within 0..100 by setNeuralFilterScale; the default is 20.
        /// </summary>
        public int iNeuralFilterPercent  = 20;
        /// <summary>
        /// The default 2 lies outside the 0..1 range that setNeuralFilterMode accepts; com_mode
        /// reports any value other than 1 as Bypass.
        /// </summary>
        public int iNeuralFilterMode = 2;
        //---------------------------

        public int iNeuralFilterSize = 2;
        //----------------
        internal bool useLinkLabel = false;
        /// <summary>
        /// Four label/path pairs with fixed defaults; the accessors below store and return them
        /// unchanged, with no check for null or empty strings.
        /// </summary>
        internal string linkLabel = "linkLabel";
        internal string linkPath = "linkPath";
        internal string linkLabel1 = "linkLabel1";
        internal string linkPath1 = "linkPath1";
        internal string linkLabel2 = "Search Again";
        internal string linkPath2 = "http://vendor.example";
        internal string linkLabel3 = "Home";
        internal string linkPath3 = "http://vendor.example";

        //-------------
        public MatchingEngineTraingLayerData(MatchingEngineTraining80 a1)
        {
            // Stores the object whose appendText receives the status lines from com_mode, com_size
            // and com_scale; if it is null, those setters throw NullReferenceException.
            a = a1;
        }
        
        //----------------------------------------   
        public int getNeuralFilterID()
        {
            return iNeuralFilter;
        }
        public void setNeuralFilterID(int iCode)
        {
            // Clamps to the nearest valid ID: -2 stores 0, 9 stores 5, and 3 is kept as given.
            if (iCode < 0)
                this.iNeuralFilter = 0;
            else if (iCode >= NumberOfNeuralFilter)
                this.iNeuralFilter = NumberOfNeuralFilter-1;
            else
                this.iNeuralFilter = iCode;
        }
         //--------------------------------
        public void setNeuralFilterStatus(bool b)
        {
            this.abmNeuralFilterStatus = b; 
        }
        public bool getNeuralFilterStatus()
        {
            return this.abmNeuralFilterStatus; 
        }
        //-----------------

        public void setNeuralFilterMode(int x)
        {
            // Only 0 and 1 are accepted; any other input, including 2, stores 0. com_mode then
            // logs the new mode.
            if(x>=0 && x<= 1) 
                { 
                  this.iNeuralFilterMode = x; 
                }
            else this.iNeuralFilterMode = 0;
            // Logging comes after the assignment, so the message always reflects the value
            // actually stored.
            com_mode(); 
         }

        public int getNeuralFilterMode(){    return this.iNeuralFilterMode; }

        private void com_mode()
        {
            if (this.iNeuralFilterMode == 0) 
                a.appendText("NeuralFilter Mode: Bypass\n");
            else if (this.iNeuralFilterMode == 1) 
                a.appendText("NeuralFilter Mode: Used\n");
            else a.appendText("NeuralFilter Mode: Bypass\n");

        }
        // open:    0(very small),1(small),2(normal),3(large), (4)very large
        //----------------
        public void setNeuralFilterSize(int x)
        {
            // Out-of-range input resets to 2 (Normal) instead of clamping to the nearer end, so
            // both 7 and -1 store 2.
            if (x >= 0 && x <= 4)
            {
                this.iNeuralFilterSize = x;
            }
            else this.iNeuralFilterSize = 2;
              com_size();
        }

        public int getNeuralFilterSize(){    return this.iNeuralFilterSize; }

       private void com_size()
        {
            // Value 0, and any value not matched below, is reported as Very Small; the setter
            // keeps the stored value within 0..4.
            if (iNeuralFilterSize == 1) 
                a.appendText("NeuralFilter Opening: Small\n");
            else if (this.iNeuralFilterSize == 2) 
                a.appendText("NeuralFilter Opening: Normal\n");
            else if (this.iNeuralFilterSize == 3) a.appendText("NeuralFilter Opening: Large\n");
            else if (this.iNeuralFilterSize == 4) a.appendText("NeuralFilter Opening: Very Large\n");
            else a.appendText("NeuralFilter Opening: Very Small\n");
        }
        //---------------

        public void setNeuralFilterScale(int x)
        {
            // Clamps to 0..100, so 150 stores 100 and -5 stores 0; com_scale then logs the stored
            // value, not the input.
            if(x<0) this.iNeuralFilterPercent = 0;
            else if(x>100) this.iNeuralFilterPercent=100;
            else this.iNeuralFilterPercent = x;
               com_scale();
        }

        public int getNeuralFilterScale()
        {    return this.iNeuralFilterPercent; }

       private void com_scale() {  a.appendText("NeuralFilter Fault Scale: " +  this.iNeuralFilterPercent + "\n"); }


        //--------------------------------
        internal void setUseLinkLabel(bool x)
        {
            this.useLinkLabel = x;
        }

        internal bool getUseLinkLabel()
        {
            return this.useLinkLabel;
        }
        //--------------------------------
        internal void setLinkLabel(String x)
        {
            this.linkLabel = x;
        }

        internal String getLinkLabel()
        {
            return this.linkLabel;
        }
        //--------------------------------
        internal void setLinkPath(String x)
        {
            this.linkPath = x;
        }
        //-----------
        internal String getLinkPath()
        {
            return this.linkPath;
        }
        //--------------------------------
        internal void setLinkLabel1(String x1)
        {
            this.linkLabel1 = x1;
        }

        internal String getLinkLabel1()
        {
            return this.linkLabel1;
        }
        //--------------------------------
        internal void setLinkPath1(String x1)
        {
            this.linkPath1 = x1;
        }
        //-----------
        internal String getLinkPath1()
        {
            return this.linkPath1;
        }
        //--------------------------------
        internal void setLinkLabel2(String x2)
        {
            this.linkLabel2 = x2;
        }

        internal String getLinkLabel2()
        {
            return this.linkLabel2;
        }
        //--------------------------------
        internal void setLinkPath2(String x2)
        {
            this.linkPath2 = x2;
        }
        //-----------
        internal String getLinkPath2()
        {
            return this.linkPath2;
        }
        //--------------------------------
        internal void setLinkLabel3(String x3)
        {
            this.linkLabel3 = x3;
        }

        internal String getLinkLabel3()
        {
            return this.linkLabel3;
        }
        //--------------------------------
        internal void setLinkPath3(String x3)
        {
            this.linkPath3 = x3;
        } 
     //----------
     //----------
        internal String getLinkPath3()
        {
            return this.linkPath3;
        } 
   }
}

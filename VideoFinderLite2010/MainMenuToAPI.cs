/*
 * Drives the library, key and 1:N matching actions for the MainForm held in f, reporting each step
 * through its text output and updating its source and key image browsers. Library loads fill
 * f.script.imageLibrary, then rebuild the source browser from the paths f.gui extracts. Key loads
 * replace f.keyLib and move the key browser to its first image. library_Matching_1_N needs both
 * loaded: it matches every key signature against the library, merges the matches through
 * VideoMatchingResults_1N back into f.script.results_1N, and writes text, HTML and log files.
 * Library_button1_Click fills the private listBox2 that Library_button2_Click later reads, so it
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.Windows.Forms;
using System.Drawing;

using Peldador.TransApplet80.Helper80;

using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;
using Peldador.TransApplet80.TransAppletParameters80;

using Peldador.TransApplet80.Results_1N80;

using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImageSignaturList80;

namespace VideoFinderLite2010
{
    /// <summary>
    /// Apart from listBox2, all state read and written here lives on the form (f.script, f.keyLib,
    /// f.matchingLog, f.gui), so the results of one method are the inputs of the next.
    /// </summary>
    class MainMenuToAPI
    {
        protected MainForm f;
        /// <summary>
        /// Serves as an in-memory list of library .txt paths, filled by Library_button1_Click and
        /// copied out by getFileList.
        /// </summary>
        ListBox listBox2 = new ListBox();

        internal MainMenuToAPI(MainForm f1)
        {
            f = f1;
        }

        internal bool createFileNN(string key,string b1File)
        {
            return true;
        }

        /// <summary>
        /// Computes the signature of one image file and leaves it in f.script.imageSignature, where
        /// later signature code picks it up; it returns false when the file is missing or no
        /// signature comes back.
        /// </summary>
        public bool signature_Key_Signature(string key)
        {
            int x, y, w, h;

            // File.Exists is false for null or empty paths, so those also get the message instead
            // of an exception.
            if (!File.Exists(key))
            {
                f.appendText("Please enter a valid Key!\n");
                return false;
            }

            x=0;y=0;w=0;h=0;

            f.script.imageSignature = f.script.signatureFilter.getSignature(key, "1of1N",x,y,w,h);

            if (f.script.imageSignature != null)
            {
                f.appendText("The Signature:\n");
                f.appendText(f.script.imageSignature.toString() + "\n");

                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the ImageFinderLite parameter set to the four filters held in f.script and
        /// passes back the result of that call.
        /// </summary>
        public bool setting_ImageFinderLite()
        {
            return f.script.tranAppletPara.setImageFinderLite(f.script.imagePreProcessingFilter, f.script.imageProcessingFilter, f.script.reductionFilter, f.script.signatureFilter);
        }

        /// <summary>
        /// Loads one library file and rebuilds the source browser from it. A failed load is only
        /// reported, so the browser is still rebuilt from whatever the library holds.
        /// </summary>
        public bool library_loadLib(string lib1_txt)
        {
            if (f.script.imageLibrary == null)
            {
                f.appendText("Initialization Fails !\n");
                return false;
            }

            try
            {

                bool status = f.script.imageLibrary.load(lib1_txt);
                if (status)
                {
                    f.appendText("Library File loaded!\n");
                }
                else
                {
                    f.setText("Library File Fail :" + lib1_txt + "!\n");
                }

                // This call fills f.gui.imageAbsoultePath, which both the printout below and the
                // setInput call after it read.
                if (f.gui.getSourcedata_FromSignatureLibrary())
                {
                    if (f.gui.canPrint)
                    {
                        f.appendText("*********************\n");
                        for (int i = 0; i < f.gui.imageAbsoultePath.Length; i++)
                        {
                            f.appendText(f.gui.imageAbsoultePath[i] + "\n");
                        }
                    }
                }
                else
                {
                    f.appendText("Create GUI List Fails! \n");
                }

                // reset input
                f.guiSource.setInput(f.inputModuleSource.getTheList(f.gui.imageAbsoultePath));
                // setInput reports failure through getStatus rather than a return value, so the
                // status must be checked before the lists are built.
                if (!f.guiSource.getStatus())
                {
                    f.appendText("Create GUI List Fails! \n");
                    return false;
                }
                // Order matters: the lists must exist before Button_First moves to the first item,
                // and displaySourceImage shows that item.
                f.guiSource.setLists();
                f.guiSource.Button_First(false);
                f.gui.displaySourceImage();
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces f.keyLib with a fresh library of signature type 1 before loading, so the
        /// previous key is gone even when this load fails. Unlike library_loadLib, a failed load
        /// returns false here.
        /// </summary>
        public bool library_loadKey(string lib1_txt)
        {
            f.keyLib = null;

            f.keyLib = new ImageLibrary(f.richTextBox1);
            f.keyLib.setSignatureType(1);

            try
            {

                bool status = f.keyLib.load(lib1_txt);
                if (status)
                {
                    f.appendText("Key loaded!\n");
                }
                else
                {
                    f.appendText("Key Load Fail :" + lib1_txt + "!\n");
                    return false;
                }

                if (f.gui.getKeydata_FromSignatureLibrary())
                {
                   if(f.gui.canPrint) 
                   {
                        f.appendText("*********************\n");
                        for (int i = 0; i < f.gui.keyAbsoultePath.Length; i++)
                        {
                            f.appendText(f.gui.keyAbsoultePath[i] + "\n");
                        }
                   }   
                }
                else
                {
                    f.appendText("Create GUI List Fails! \n");
                    return false;
                }

                // The list is checked for null only after getKeydata_FromSignatureLibrary
                // succeeded, and it must be non-null before getTheList reads it.
                if (f.gui.keyAbsoultePath==null)
                {
                    f.appendText("Empty List! \n");
                    return false;
                }

                f.guiKey.setInput(f.inputModuleSource.getTheList(f.gui.keyAbsoultePath));
                if (!f.guiKey.getStatus())
                {
                    f.appendText("Create GUI List Fails! \n");
                    return false;
                }
                f.guiKey.setLists();
                f.guiKey.Button_First(false);
                // After Button_First has moved to the first key image, its path becomes f.sKey.
                f.sKey = f.guiKey.getCurrentImagePath();

                f.gui.displayKeyImage();
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks in order that the key library has signatures, the script exists, the reference
        /// library is loaded and the matching engine is present. It stops at the first missing
        /// piece, and a library with zero signatures counts as missing.
        /// </summary>
        private bool library_Matching_1_N_check()
        {
            if (f.keyLib == null)
            {
                f.setText("Key signatures not available!\n");
                f.appendText("Please enter a valid Key and get key signatures first!\n");
                return false;
            }

            if (f.keyLib.getNumberOfSigutures() == 0)
            {
                f.setText("Key signatures not available!\n");
                f.appendText("Please enter a valid Key and get key signatures first!\n");
                return false;
            }

            if (f.script == null)
            {
                f.setText("Initiation Fails!\n");
                return false;
            }

            if (f.script.imageLibrary == null)
            {
                f.setText("Reference Library not available!\n");
                return false;
            }
            if (f.script.imageLibrary.getNumberOfSigutures() == 0)
            {
                f.setText("Reference Library not loaded!\n");
                return false;
            }

            if (f.script.neuralFilter == null)
            {
                f.setText("Matching Engine fails, restart!\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches every key signature against the reference library. Any invalid signature, null
        /// match result or exception returns false at once, and then no output file is written.
        /// </summary>
        public bool library_Matching_1_N(string key, string b1File, string b2File)
        {

            if (f.gui.canPrint) f.appendText("3. Check !\n");
            if (!library_Matching_1_N_check())
            {
                return false;
            }

            if (f.gui.canPrint) f.appendText("4. load library!\n");
            if (!f.script.neuralFilter.setLibrary(f.script.imageLibrary))
            {
                f.setText("Reference Library Assignment Fails!\n");
                return false;
            }

            // Collects every match from every key frame, one entry per match with no merging;
            // getVideoResultsFromImageResults merges them later.
            Results_1N results_Video_1_to_N = new Results_1N(f.richTextBox1);

            // matchingLog is the text file for the matching results
            f.matchingLog = new StringBuilder();

            bool status = true;

            // Always greater than zero here, because library_Matching_1_N_check rejected an empty
            // key library; this count also divides each score in addCurrentResults_average.
            int NumberOfSignatures = f.keyLib.getNumberOfSigutures();
            f.appendText("Number of Key Signatures: "+NumberOfSignatures+"\n");

            if (f.gui.canPrint) f.appendText("5. matching!\n");

            // Reset puts the cursor on the first signature. Each pass then reads CurrentItem
            // before Advance, so entry i is visited exactly once.
            f.keyLib.getList().Reset();

            for (int i = 0; i < NumberOfSignatures; i++)
            {
                try
                {
                    f.script.imageSignature = f.keyLib.getList().CurrentItem();
                    f.keyLib.getList().Advance();
                    // Every key frame gets a numbered header in the log, including dark frames
                    // that are not matched.
                    f.matchingLog.Append('\r' + "\n" + i + ". " + f.script.imageSignature.getID() + '\r' + "\n");

                    // check
                    if (!library_Matching_1_N_checkCurrentSignature()) return false;
                    // skip dark screens

                    if (!isDarkScreen())
                    {

                        f.script.results_1N = f.script.neuralFilter.findMatch1N(f.script.imageSignature);

                        // A null result aborts the whole run. A result with getStatus false only
                        // logs No Match and the loop goes on.
                        if (f.script.results_1N == null)
                        {
                            f.appendText("NeuralFilter 1:N Matching fails!\n");
                            return false;
                        }

                        if (f.script.results_1N.getStatus())
                        {
                            f.setText(f.script.imageSignature.getID() + "\n");
                            f.appendText(f.script.results_1N.toString() + "\n");
                            f.appendText(f.script.results_1N.getNumberOfMatches() + " matches!\n");

                            addCurrentResults_average(results_Video_1_to_N, f.script.results_1N, NumberOfSignatures);
                        }
                        else
                        {
                            f.appendText("No Match!\n");
                        }

                    }
                }
                catch (Exception e)
                {
                    f.appendText("NeuralFilter 1:N Matching fails:\n" + e.ToString() + "\n");
                    return false;
                }

            }

            // A null result here, from a missing array or a failed insert, ends the run before
            // f.script.results_1N is overwritten.
            VideoMatchingResults_1N filteredResults = getVideoResultsFromImageResults(results_Video_1_to_N);
            if (filteredResults == null) return false;

            // Clears the last per-frame result object in f.script.results_1N and refills it with
            // the merged entries, so the sort and file output below work on merged data.
            status = getVideoResults(filteredResults);
            if (!status) return false;

            // sort returns a result object that replaces the current one, rather than sorting in
            // place as far as this code relies on.
            f.script.results_1N = f.script.results_1N.sort();

            f.matchingLog.Append("===========================================================" + '\r' + "\n");
            f.matchingLog.Append(f.script.results_1N.toStringTextFile() + '\r' + "\n");

            // Both file sets are written; a failure of either decides the return value.
            status = createFile(key, b1File);

            // The call is on the left of && so short-circuiting cannot skip it when createFile
            // already failed.
            status = createFile_B2(b2File) && status;

            return status;
        }

        /// <summary>
        /// A signature fails when it is null or when its status is zero or negative.
        /// </summary>
        private bool library_Matching_1_N_checkCurrentSignature()
        {
            if (f.script.imageSignature == null)
            {
                f.setText("Key Signature does not exist!\n");
                return false;
            }

            if (f.script.imageSignature.getStatus() <= 0)
            {
                f.setText("Key Signature computation fails!\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses only signature attribute 0: for example, 99 counts as a dark screen and is skipped,
        /// while 100 is matched.
        /// </summary>
        private bool isDarkScreen()
        {
            int k = f.script.imageSignature.getSignatureAttributes(0);
            if (k < 100) return true;
            return false;
        }

        /// <summary>
        /// Appends the n matches of one key frame to the combined results, with scores averaged
        /// over all key frames, and logs that frame's result text.
        /// </summary>
        private bool addCurrentResults_average(Results_1N results_Video_1_to_N, Results_1N resultsCurrent,int NumberOfSignatures)
        {
            if (results_Video_1_to_N == null)
            {
                f.appendText("Results Object not available!\n");
                return false;
            }

            if (resultsCurrent == null)
            {
                f.appendText("Computation Results Object not available!\n");
                return false;
            }

            // The arrays below are indexed from 0 to n-1, so each must hold at least n entries.
            int n = resultsCurrent.getN();

            string[] imagePath = resultsCurrent.getImagePath();
            if (imagePath == null)
            {
                f.appendText("Computation Results not available!\n");
                return false;
            }

            string[] imageName = resultsCurrent.getImageName();
            string[] imageID = resultsCurrent.getImageID();
            string[] score1 = resultsCurrent.getScore();
            string[] xC = resultsCurrent.getX();
            string[] yC = resultsCurrent.getY();
            string[] wC = resultsCurrent.getW();
            string[] hC = resultsCurrent.getH();

            for (int i = 0; i < n; i++)
            {
                results_Video_1_to_N.addImageID(imageID[i]);
                results_Video_1_to_N.addImageName(imageName[i]);
                results_Video_1_to_N.addImagePath(imagePath[i]);
                // Integer division averages over all key frames, not only the matched ones: a
                // score of "250" with 4 key signatures adds "62". A score that int.Parse rejects,
                // such as "87.5", adds "0".
                int a = 0;
                try
                {
                    a = int.Parse(score1[i]);
                    a = a/NumberOfSignatures;
                }
                catch
                {
                    a = 0;
                }
                results_Video_1_to_N.addScore(a.ToString());
                results_Video_1_to_N.addX(xC[i]);
                results_Video_1_to_N.addY(yC[i]);
                results_Video_1_to_N.addW(wC[i]);
                results_Video_1_to_N.addH(hC[i]);
            }

            f.matchingLog.Append(resultsCurrent.toStringTextFile() + '\r' + "\n");

            return true;
        }


        /// <summary>
        /// Converts the flat per-frame list into a VideoMatchingResults_1N, inserting entries in
        /// their original order. It returns null on a missing path array, on any failed insert or
        /// on an exception.
        /// </summary>
        private VideoMatchingResults_1N getVideoResultsFromImageResults(Results_1N results_Video_1_to_N)
        {
            if (results_Video_1_to_N == null) return null;

            try
            {
                string[] imagePath = results_Video_1_to_N.getImagePath();
                if (imagePath == null)
                {
                    f.appendText("Computation Results not available!\n");
                    return null;
                }

                string[] imageName = results_Video_1_to_N.getImageName();
                string[] imageID = results_Video_1_to_N.getImageID();
                string[] score = results_Video_1_to_N.getScore();
                string[] xC = results_Video_1_to_N.getX();
                string[] yC = results_Video_1_to_N.getY();
                string[] wC = results_Video_1_to_N.getW();
                string[] hC = results_Video_1_to_N.getH();

                // The count comes from the name array, and every other array is read at the same
                // index.
                int NumberOfResults = imageName.Length;
                VideoMatchingResults_1N resultsConversion = new VideoMatchingResults_1N(NumberOfResults, f.h80);
                TheElement element = new TheElement();
                bool status = true;
                for (int i = 0; i < NumberOfResults; i++)
                {
                    element.theID = imageID[i];
                    element.thePath = imagePath[i];
                    element.theName = imageName[i];
                    element.theScore = score[i];
                    element.theX = xC[i];
                    element.theY = yC[i];
                    element.theW = wC[i];
                    element.theH = hC[i];

                    // The first failed insert abandons all conversion so far, so results are never
                    // partly merged.
                    status = resultsConversion.insertElement(element);
                    if (!status)
                    {
                        f.appendText("Image results to video results creation fails at "+ i + "!\n");
                        return null;
                    }
                }
                f.setText(resultsConversion.toString());
                return resultsConversion;
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return null;
            }
        }

        /// <summary>
        /// Empties f.script.results_1N and then appends each converted element's eight fields in
        /// element order; any exception is reported and gives false.
        /// </summary>
        private bool getVideoResults(VideoMatchingResults_1N resultsConversion)
        {
            try
            {
                f.script.results_1N.clear();

                int numberOfResults = resultsConversion.getN();

                for (int i = 0; i < numberOfResults; i++)
                {
                    f.script.results_1N.addImageID(resultsConversion.getElement(i).theID);
                    f.script.results_1N.addImagePath(resultsConversion.getElement(i).thePath);
                    f.script.results_1N.addImageName(resultsConversion.getElement(i).theName);
                    f.script.results_1N.addScore(resultsConversion.getElement(i).theScore);

                    f.script.results_1N.addX(resultsConversion.getElement(i).theX);
                    f.script.results_1N.addY(resultsConversion.getElement(i).theY);
                    f.script.results_1N.addW(resultsConversion.getElement(i).theW);
                    f.script.results_1N.addH(resultsConversion.getElement(i).theH);
                }

            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the text results to b1File, plus .htm and .html files that share its base name.
        /// A file name without an extension gets them added to the whole path.
        /// </summary>
        private bool createFile(string key, string b1File)
        {       
            bool status=false;

            // For example, "out.txt" has length 7 and extension ".txt" of length 4, so the cut is
            // at 3 and gives "out.htm" and "out.html".
            int extensionStart = b1File.Length - Path.GetExtension(b1File).Length;

            string resultsHtmlFile1 = b1File.Substring(0, extensionStart) + ".htm";
            string resultsHtmlFile2 = b1File.Substring(0, extensionStart) + ".html";

            // All three texts are built from the sorted results before any file is written.
            string s1=f.script.results_1N.toStringTextFile();
            string s2=f.script.results_1N.toStringHtmlFile1(key);
            string s3=f.script.results_1N.toStringHtmlFile2(key);

            try
            {
                // If the text file cannot be saved, no HTML file is attempted.
                status = f.h80.saveFile(b1File, s1);
                if (!status)
                {
                    f.appendText(b1File + " creation fails!\n");
                    return false;
                }

                f.appendText(b1File + " has been created!\n");
                f.h80.openFile(b1File);

                status = f.h80.saveFile(resultsHtmlFile1, s2);
                
                status = f.h80.saveFile(resultsHtmlFile2, s3);
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the detailed per-frame log built up in matchingLog.
        /// </summary>
        private bool createFile_B2(string b2File)
        {
            // Writes f.matchingLog, which only holds data after library_Matching_1_N has run, and
            // opens the saved file.
            bool status = false;

            try
            {
                status = f.h80.saveFile(b2File, f.matchingLog.ToString());
                if (!status)
                {
                    f.appendText(b2File + " creation fails!\n");
                    return false;
                }
                f.appendText(b2File + " has been created!\n");
                f.h80.openFile(b2File);

            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds f.gui.resultAbsoultePath from the current results. It returns false when there
        /// are no results or on any exception.
        /// </summary>
        public bool outputResults()
        {
            try
            {
                if (f.script.results_1N == null) return false;
                string[] sourceData = f.script.results_1N.getImageName();
                string[] sourceFilePath = f.script.results_1N.getImagePath();

                f.gui.resultAbsoultePath = new string[sourceData.Length];

                for (int i = 0; i < f.gui.resultAbsoultePath.Length; i++)
                {
                    // Path and name are joined by plain concatenation, so each stored path must
                    // already end with a separator.
                    f.gui.resultAbsoultePath[i] = sourceFilePath[i] + sourceData[i];
                    if (f.gui.canPrint) f.appendText(f.gui.resultAbsoultePath[i] + "\n");
                }
            }
            catch (Exception e)
            {
                f.appendText(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the files in the lib1 folder under f.dataDir. It keeps only names ending in ".txt"
        /// (case-sensitive, top level only) and replaces the previous contents of listBox2.
        /// </summary>
        internal bool Library_button1_Click()
        {

            f.setStatus("Load  .\\data\\lib1\\", "");

            listBox2.Items.Clear();

            // f.dataDir is joined by plain concatenation, so it must end with a separator.
            string source = f.dataDir+"lib1";

            if (!Directory.Exists(source))
            {
                MessageBox.Show("Libraries, "+source+", Not exist!\n");
                return false;
            }

            string[] fileEntries = Directory.GetFiles(source);

            int n1 = fileEntries.Length;

            for (int i = 0; i < n1; i++)
            {
                if (fileEntries[i].EndsWith(".txt")) listBox2.Items.Add(fileEntries[i]);  
            }

            return true;
        }

        /// <summary>
        /// Loads as one library list every path that Library_button1_Click put into listBox2.
        /// </summary>
        internal bool Library_button2_Click()
        {

            f.setStatus("Load  .\\data\\lib1\\", "");

            string source = f.dataDir + "lib1";

            if (listBox2.Items.Count == 0)
            {
                MessageBox.Show("No data in " + source + "!\n");
                return false;
            }

            return library_loadLibList(getFileList());
        }

        /// <summary>
        /// Replaces the library contents with the given files and then rebuilds the source browser,
        /// as library_loadLib does for a single file. A failed load is reported but does not stop
        /// the rebuild.
        /// </summary>
        public bool library_loadLibList(string[] fileList)
        {
            if (f.script.imageLibrary == null)
            {
                f.appendText("Please click Init... first !\n");
                return false;
            }

            try
            {

                bool status = f.script.imageLibrary.loadLibraryList(fileList);
                if (status)
                {
                    f.appendText("Library List loaded!\n");
                }
                else
                {
                    f.appendText("Library List Fail!\n"); 
                }

                if (f.gui.getSourcedata_FromSignatureLibrary())
                {
                    if (f.gui.canPrint)
                    {
                        f.appendText("Library files:\n");
                        for (int i = 0; i < f.gui.imageAbsoultePath.Length; i++)
                        {
                            f.appendText(f.gui.imageAbsoultePath[i] + "\n");
                        }
                    }
                }
                else
                {
                    f.appendText("Create GUI List Fails! \n");
                }

                // reset input
                f.guiSource.setInput(f.inputModuleSource.getTheList(f.gui.imageAbsoultePath));
                if (!f.guiSource.getStatus())
                {
                    f.appendText("Create GUI List Fails! \n");
                    return false;
                }
                f.guiSource.setLists();
                f.guiSource.Button_First(false);
                f.gui.displaySourceImage();
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Adds files to the already loaded library. Unlike library_loadLibList, it leaves the
        /// source browser untouched.
        /// </summary>
        public bool library_loadAddLibList(string[] fileList)
        {
            if (f.script.imageLibrary == null)
            {
                f.appendText("Please click Init... first !\n");
                return false;
            }

            try
            {

                bool status = f.script.imageLibrary.loadAdditionalLibraryList(fileList);
                if (status)
                {
                    f.appendText("Additional Library List loaded!\n");
                }
                else
                {
                    f.appendText("Additional Library List Fail!\n");
                }
            }
            catch (Exception e)
            {
                f.appendText(e.ToString() + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies listBox2's items as strings in list order. On an empty list it shows a message
        /// and returns null.
        /// </summary>
        private string[] getFileList()
        {
            int n1 = listBox2.Items.Count;

            

            if (n1 == 0)
            {
                MessageBox.Show("Please Select the Library List!\n");
                return null;
            }

            string[] fileList = new string[n1];

            for (int i = 0; i < n1; i++)
            {
                fileList[i] = listBox2.Items[i].ToString();
            }

            return fileList;
        }
    }

    //////////////////////////////////////////////// My Image Library

    public class MyImageLibrary
    {
        public MyImageLibrary() 
        { 
      
        }

      
        
    }
}

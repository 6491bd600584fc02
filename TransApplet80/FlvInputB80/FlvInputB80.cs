using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Peldador.TransApplet80.FlvInputB80
{
    /// <summary>
    /// Reads a video clip one second at a time: Debian's ffprobe measures the clip, and ffmpeg
    /// decodes the frame at each second into a file in the frame folder.
    /// </summary>
    public class FlvInputB80
    {
        private Helper80.Helper80 h80;
        private string path;
        private bool status = false;
        private double seconds = 0, fps = 0, start = 0;
        private int frames = 0, steps = 0, current = -1;
        private string imagesDir = Path.GetTempPath();
        private string frameName;

        public FlvInputB80(string videoPath, RichTextBox display) : this(videoPath, display, false)
        {
        }

        /// <summary>
        /// quiet: no line about the clip's length (the previews pass true).
        /// </summary>
        public FlvInputB80(string videoPath, RichTextBox display, bool quiet)
        {
            h80 = new Helper80.Helper80(display);
            path = videoPath;
            // one frame file a clip and thread: a later reader of the clip overwrites it
            frameName = Path.GetFileNameWithoutExtension(path) + "_" + Thread.CurrentThread.ManagedThreadId + ".png";

            if (path == null || !File.Exists(path))
            {
                h80.appendText("Video file, " + path + ", does not exist!\n");
                return;
            }

            // the video stream alone: its start (often after the sound's), frame rate and frames
            string info = run("ffprobe", "-v error -select_streams v:0 -count_packets -show_entries stream=start_time,avg_frame_rate,nb_read_packets -of default=nw=1 " + quote(path));
            if (info == null) return;

            foreach (string line in info.Split('\n'))
            {
                string[] kv = line.Trim().Split('=');
                if (kv.Length != 2) continue;
                if (kv[0] == "start_time") double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out start);
                if (kv[0] == "nb_read_packets") int.TryParse(kv[1], out frames);
                if (kv[0] == "avg_frame_rate")
                {
                    string[] r = kv[1].Split('/');
                    double a, b;
                    if (r.Length == 2 && double.TryParse(r[0], NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                        && double.TryParse(r[1], NumberStyles.Float, CultureInfo.InvariantCulture, out b) && b > 0)
                        fps = a / b;
                }
            }

            seconds = fps > 0 ? frames / fps : 0;
            // a step for each second that has a frame (the last one starts at (frames - 1) / fps):
            // a 3 s video gives the seconds 0, 1, 2; a 2.5 s video as well
            steps = frames > 0 && fps > 0 ? (int)Math.Floor((frames - 1) / fps) + 1 : 0;
            if (steps <= 0)
            {
                h80.appendText("No video stream in " + path + "!\n");
                return;
            }
            status = true;
            if (!quiet) h80.appendText(Path.GetFileName(path) + ": " + seconds + " seconds, " + frames + " frames\n");
        }

        /// <summary>
        /// The folder the frames are written to; the callers' '\\' become the platform separator.
        /// </summary>
        public void setVideoToImagesDir(string dir)
        {
            try
            {
                dir = dir.Replace('\\', Path.DirectorySeparatorChar);
                if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString())) dir += Path.DirectorySeparatorChar;
                Directory.CreateDirectory(dir);
                imagesDir = dir;
            }
            catch (Exception e)
            {
                h80.appendText(e.Message + "\n");
            }
        }

        public bool getStatus()
        {
            return status;
        }

        /// <summary>
        /// Back before the first second; advance then decodes the first one.
        /// </summary>
        public void reset()
        {
            current = -1;
        }

        public bool endOfList()
        {
            return !status || current >= steps - 1;
        }

        /// <summary>
        /// Moves to the next second of the video and decodes its frame; the seconds count from the
        /// video's start, as a seek before it gives no frame.
        /// </summary>
        public void advance()
        {
            if (endOfList()) return;
            current++;
            string file = imagesDir + frameName;
            if (File.Exists(file)) File.Delete(file);
            if (run("ffmpeg", "-v error -nostdin -ss " + (start + current).ToString(CultureInfo.InvariantCulture) + " -i " + quote(path) + " -frames:v 1 -y " + quote(file)) == null)
                status = false;
        }

        /// <summary>
        /// The current second's frame, as a Bitmap of its own (the frame file may be overwritten);
        /// null when there is none.
        /// </summary>
        public Bitmap currentItem()
        {
            string file = imagesDir + frameName;
            if (current < 0 || !File.Exists(file)) return null;
            try
            {
                using (FileStream fs = File.OpenRead(file))
                using (Image image = Image.FromStream(fs))
                    return new Bitmap(image);
            }
            catch (Exception e)
            {
                h80.appendText(e.Message + "\n");
                return null;
            }
        }

        public int currentFrameNumber()
        {
            return current < 0 ? 0 : (int)Math.Round(current * fps);
        }

        public int getNumberOfFrames()
        {
            return frames;
        }

        public double getNumberOfSeconds()
        {
            return seconds;
        }

        /// <summary>
        /// Deletes the frame file; the clip cannot be read afterwards.
        /// </summary>
        public void free()
        {
            status = false;
            try
            {
                if (File.Exists(imagesDir + frameName)) File.Delete(imagesDir + frameName);
            }
            catch (Exception e)
            {
                h80.appendText(e.Message + "\n");
            }
        }

        private static string quote(string s)
        {
            return "\"" + s + "\"";
        }

        /// <summary>
        /// What the programs print on stderr is read and dropped.
        /// </summary>
        private static void dropErrorLine(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Runs the program and returns what it prints; null (and a message) when it fails.
        /// </summary>
        private string run(string program, string arguments)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(program, arguments);
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                info.RedirectStandardError = true;
                using (Process p = Process.Start(info))
                {
                    p.ErrorDataReceived += new DataReceivedEventHandler(dropErrorLine);
                    p.BeginErrorReadLine();
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode == 0) return output;
                    h80.appendText(program + " fails on " + path + "!\n");
                    return null;
                }
            }
            catch (Exception e)
            {
                h80.appendText(program + ": " + e.Message + "\n");
                return null;
            }
        }
    }
}

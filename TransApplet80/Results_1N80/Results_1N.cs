using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Peldador.TransApplet80.Results_1N80
{
    /// <summary>
    /// Results of a 1:N match: parallel lists of ID, name, path, score and the area X, Y, W, H,
    /// one entry a match.
    /// </summary>
    public class Results_1N
    {
        internal Helper80.Helper80 h80;
        private List<string> imageID = new List<string>(), imageName = new List<string>(),
            imagePath = new List<string>(), score = new List<string>(),
            x = new List<string>(), y = new List<string>(), w = new List<string>(), h = new List<string>();

        public Results_1N(RichTextBox display)
        {
            h80 = new Helper80.Helper80(display);
        }

        public Results_1N() : this(null)
        {
        }

        public void addImageID(string s) { imageID.Add(s); }
        public void addImageName(string s) { imageName.Add(s); }
        public void addImagePath(string s) { imagePath.Add(s); }
        public void addScore(string s) { score.Add(s); }
        public void addX(string s) { x.Add(s); }
        public void addY(string s) { y.Add(s); }
        public void addW(string s) { w.Add(s); }
        public void addH(string s) { h.Add(s); }

        public string[] getImageID() { return get(imageID); }
        public string[] getImageName() { return get(imageName); }
        public string[] getImagePath() { return get(imagePath); }
        public string[] getScore() { return get(score); }
        public string[] getX() { return get(x); }
        public string[] getY() { return get(y); }
        public string[] getW() { return get(w); }
        public string[] getH() { return get(h); }

        // exactly getN() entries; a list that was given fewer is padded with ""
        private string[] get(List<string> l)
        {
            string[] a = new string[getN()];
            for (int i = 0; i < a.Length; i++)
                a[i] = i < l.Count ? l[i] : "";
            return a;
        }

        public int getN() { return imageID.Count; }
        public int getNumberOfMatches() { return getN(); }
        public bool getStatus() { return getN() > 0; }

        public void clear()
        {
            foreach (List<string> l in new[] { imageID, imageName, imagePath, score, x, y, w, h })
                l.Clear();
        }

        /// <summary>
        /// A new Results_1N, highest numeric score first; a score that is no number counts as 0.
        /// </summary>
        public Results_1N sort()
        {
            Results_1N r = new Results_1N(h80.display);
            string[][] c = { getImageID(), getImageName(), getImagePath(), getScore(), getX(), getY(), getW(), getH() };
            // each index goes after those of a higher or equal score, so equal scores keep their order
            List<int> order = new List<int>();
            for (int i = 0; i < getN(); i++)
            {
                int k = order.Count;
                while (k > 0 && number(c[3][order[k - 1]]) < number(c[3][i]))
                    k--;
                order.Insert(k, i);
            }
            foreach (int i in order)
            {
                r.addImageID(c[0][i]); r.addImageName(c[1][i]); r.addImagePath(c[2][i]); r.addScore(c[3][i]);
                r.addX(c[4][i]); r.addY(c[5][i]); r.addW(c[6][i]); r.addH(c[7][i]);
            }
            return r;
        }

        private static long number(string s)
        {
            long v;
            return long.TryParse(s, out v) ? v : 0;
        }

        public string toString()
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < getN(); i++)
                s.Append(getImageID()[i] + " " + getImageName()[i] + " " + getScore()[i] + "\n");
            return s.ToString();
        }

        /// <summary>
        /// A line a match: ID, name, path, score, X, Y, W, H, tab-separated.
        /// </summary>
        public string toStringTextFile()
        {
            StringBuilder s = new StringBuilder();
            string[][] c = { getImageID(), getImageName(), getImagePath(), getScore(), getX(), getY(), getW(), getH() };
            for (int i = 0; i < getN(); i++)
                for (int j = 0; j < c.Length; j++)
                    s.Append(c[j][i] + (j < c.Length - 1 ? "\t" : "\r\n"));
            return s.ToString();
        }

        /// <summary>
        /// The results as a table, headed by the key.
        /// </summary>
        public string toStringHtmlFile1(string key)
        {
            StringBuilder s = new StringBuilder(page(key) + "<table border=\"1\">\r\n<tr><th>ID</th><th>Name</th><th>Path</th><th>Score</th></tr>\r\n");
            for (int i = 0; i < getN(); i++)
                s.Append("<tr><td>" + html(getImageID()[i]) + "</td><td>" + html(getImageName()[i]) + "</td><td>"
                    + html(getImagePath()[i]) + "</td><td>" + html(getScore()[i]) + "</td></tr>\r\n");
            return s.Append("</table>\r\n</body></html>\r\n").ToString();
        }

        /// <summary>
        /// The results as links to the matching files, headed by the key.
        /// </summary>
        public string toStringHtmlFile2(string key)
        {
            StringBuilder s = new StringBuilder(page(key) + "<ol>\r\n");
            for (int i = 0; i < getN(); i++)
                s.Append("<li><a href=\"" + html(getImagePath()[i] + getImageName()[i]) + "\">" + html(getImageName()[i])
                    + "</a> " + html(getScore()[i]) + "</li>\r\n");
            return s.Append("</ol>\r\n</body></html>\r\n").ToString();
        }

        private static string page(string key)
        {
            return "<html><head><title>1:N Results</title></head><body>\r\n<h3>Key: " + html(key) + "</h3>\r\n";
        }

        private static string html(string s)
        {
            return WebUtility.HtmlEncode(s);
        }
    }
}

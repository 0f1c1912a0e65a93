using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Norrarel.Guide
{
    /// <summary>
    /// The guide: table of contents, phrase search and the text of the chosen page.
    /// </summary>
    public partial class UGuide : UserControl
    {
        internal const string ContentsFile = "Sommario.dat";
        internal static string GuidePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Commons.GuideRelativePath);

        public delegate void FinishSearchDelegate();
        public event FinishSearchDelegate FinishSearch;
        public delegate void CancelSearchDelegate();
        public event CancelSearchDelegate CancelSearch;

        private MultiRootTree mrt = new MultiRootTree();
        private GuideDataConversionTool tool = new GuideDataConversionTool();

        public UGuide()
        {
            InitializeComponent();
            AddGuideImages(imageList_Contents);

            string file = Path.Combine(GuidePath, ContentsFile);
            if (File.Exists(file))
            {
                using (FileStream fs = File.OpenRead(file))
                {
                    IFormatter formatter = new BinaryFormatter();
                    mrt.DeSerialize(fs, ref formatter, file);
                }
            }
            tool.ConvertToTreeView(treeView_Contents, mrt);
        }

        /// <summary>
        /// Images 0 closed folder, 1 open folder, 2 document.
        /// </summary>
        internal static void AddGuideImages(ImageList imageList)
        {
            foreach (Color c in new Color[] { Color.Goldenrod, Color.Gold, Color.White })
            {
                Bitmap b = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(b))
                {
                    Rectangle r = c == Color.White ? new Rectangle(3, 1, 10, 14) : new Rectangle(1, 3, 14, 10);
                    g.FillRectangle(new SolidBrush(c), r);
                    g.DrawRectangle(Pens.DimGray, r);
                }
                imageList.Images.Add(b);
            }
        }

        public void ShowGuideTopic(Topic topic)
        {
            if (topic == null)
                return;
            if (topic.SearchType == SearchMethod.Normal)
            {
                textBox_Phrase.Text = topic.SearchItem;
                StartSearch();
                return;
            }
            // A topic id with no item leaves the guide where it was.
            GuideContentItem gci = tool.SearchContentByTopicId(mrt, topic.SearchItem);
            if (gci == null)
                return;
            tabControl1.SelectedTab = tabPage_Contents;
            ShowPage(gci.Uristr);
            tool.ExpandTreeViewTopicbyID(treeView_Contents, gci.TopicID);
        }

        private void ShowPage(string uristr)
        {
            string path = Path.Combine(GuidePath, uristr);
            textBox_Page.Text = File.Exists(path) ? File.ReadAllText(path) : "";
        }

        private void treeView_Contents_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowPage((e.Node.Tag as GuideContentItem).Uristr);
        }

        private void StartSearch()
        {
            if (backgroundWorker_Search.IsBusy)
                return;
            tabControl1.SelectedTab = tabPage_Search;
            listView_Results.Items.Clear();
            button_Search.Text = "Ferma";
            backgroundWorker_Search.RunWorkerAsync(textBox_Phrase.Text.Trim());
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            if (backgroundWorker_Search.IsBusy)
                backgroundWorker_Search.CancelAsync();
            else
                StartSearch();
        }

        private void backgroundWorker_Search_DoWork(object sender, DoWorkEventArgs e)
        {
            string phrase = (string)e.Argument;
            List<ResultItem> results = new List<ResultItem>();
            foreach (Node node in mrt.ConvertToArray())
            {
                if (backgroundWorker_Search.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                GuideContentItem gci = node.Tag as GuideContentItem;
                string path = Path.Combine(GuidePath, gci.Uristr);
                if (!gci.IsDocument || !gci.Visible || phrase.Length == 0 || !File.Exists(path))
                    continue;
                string text = File.ReadAllText(path);
                int index = text.IndexOf(phrase, StringComparison.CurrentCultureIgnoreCase);
                if (index < 0)
                    continue;
                int matches = 0;
                for (int i = index; i >= 0; i = text.IndexOf(phrase, i + phrase.Length, StringComparison.CurrentCultureIgnoreCase))
                    matches++;
                int start = Math.Max(0, index - 30);
                string part = text.Substring(start, Math.Min(text.Length - start, phrase.Length + 60)).Replace('\r', ' ').Replace('\n', ' ');
                results.Add(new ResultItem(gci.Text, gci.Uristr, phrase, part, index, matches));
            }
            e.Result = results;
        }

        private void backgroundWorker_Search_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            button_Search.Text = "Cerca";
            if (e.Cancelled)
            {
                if (CancelSearch != null)
                    CancelSearch();
                return;
            }
            foreach (ResultItem r in (List<ResultItem>)e.Result)
            {
                ListViewItem lvi = new ListViewItem(new string[] { r.Title, r.PhraseMathces.ToString(), r.PartialResult });
                lvi.Tag = r;
                listView_Results.Items.Add(lvi);
            }
            if (FinishSearch != null)
                FinishSearch();
        }

        private void listView_Results_ItemActivate(object sender, EventArgs e)
        {
            ResultItem r = listView_Results.SelectedItems[0].Tag as ResultItem;
            tool.ExpandTreeViewTopicbyUrl(treeView_Contents, r.FilePath);
            ShowPage(r.FilePath);
            textBox_Page.Select(r.PhraseIndex, r.SearchedPhrase.Length);
            textBox_Page.ScrollToCaret();
        }
    }
}

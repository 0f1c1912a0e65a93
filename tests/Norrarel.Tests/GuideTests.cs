/*
 * These tests drive the help guide through one GuideHandler shared by the whole class.
 * GuideCommand.ShowTopic is expected to show a topic in that handler's window, and Help then
 * reaches the UGuide control through the handler's private fields. Selected reads the topic ID of
 * the selected contents node, and Page reads the page text. Search starts a phrase search under a
 * SynchronizationContext that queues posted callbacks, then runs them on the test thread until
 * FinishSearch fires. Because the handler is static, a test may start from the topic an earlier
 * test left selected.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Norrarel;
using Norrarel.Guide;
using Norrarel.Guide.Editor;
using Xunit;

public class GuideTests
{
	static readonly GuideHandler Handler = new GuideHandler();

	static T F<T>(object o, string name)
	{
		// Only non-public instance fields are searched, which covers designer-generated controls.
		return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	static UGuide Help(Topic topic)
	{
		// Help(null) is used to reach the guide without asking for a topic. The tests expect it to
		// keep the current selection and page.
		GuideCommand.ShowTopic(topic);
		return F<UGuide>(F<Form_Guide>(Handler, "formguide"), "uGuide1");
	}

	static string Selected(UGuide g) { return (F<TreeView>(g, "treeView_Contents").SelectedNode.Tag as GuideContentItem).TopicID; }

	static string Page(UGuide g) { return F<TextBox>(g, "textBox_Page").Text; }

	// Mono posts WinForms completions to the first UI thread, maybe another test's: the search's
	// completion is posted here and run by the test.
	class Posts : SynchronizationContext
	{
		public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
		/// <summary>
		/// Post only queues the callback; the test thread later runs it. Send is not overridden, so
		/// the base class runs it at once on the caller's thread.
		/// </summary>
		public override void Post(SendOrPostCallback d, object state) { Queue.Add(() => d(state)); }
	}

	static ListView Search(string phrase)
	{
		UGuide g = Help(null);
		bool done = false;
		// done is set by the guide when its search finishes, after the queued completion has run.
		g.FinishSearch += () => done = true;
		var posts = new Posts();
		var old = SynchronizationContext.Current;
		// The queuing context is current only while the search is started, so the completion
		// captured then is posted into posts.Queue. The old context is restored right after.
		SynchronizationContext.SetSynchronizationContext(posts);
		Help(new Topic(Topic.SearchTypeEnum.Phrase, phrase));
		SynchronizationContext.SetSynchronizationContext(old);
		// Other open guides (a main window's) search too: their completions come first maybe
		while (!done && posts.Queue.TryTake(out Action completed, 10000)) completed();
		Assert.True(done);
		return F<ListView>(g, "listView_Results");
	}

	[Fact]
	public void F1OnAScreenOpensItsPage()
	{
		// OnHelpRequested is protected, so it is invoked by reflection on a new Drawer, as an F1
		// press there would. The page expected for it is PLANMANAGER.
		typeof(Control).GetMethod("OnHelpRequested", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(new Drawer(), new object[] { new HelpEventArgs(Point.Empty) });
		UGuide g = Help(null);
		Assert.Equal("PLANMANAGER", Selected(g));
		Assert.StartsWith("Disegno della planimetria", Page(g));
	}

	[Fact]
	public void BrowseContentsAndReadAPage()
	{
		// The second root must be Schema. Selecting its third child shows that page in the same
		// guide.
		TreeView tv = F<TreeView>(Help(null), "treeView_Contents");
		Assert.Equal("Schema", tv.Nodes[1].Text);
		tv.SelectedNode = tv.Nodes[1].Nodes[2];
		Assert.StartsWith("Esporta immagine del quadro", Page(Help(null)));
	}

	[Fact]
	public void SearchAPhraseAndOpenAResult()
	{
		ListView lv = Search("lista dei materiali");
		// Assert.Single fails unless the phrase is found on exactly one page, here the one titled
		// Stampa.
		Assert.Equal("Stampa", Assert.Single(lv.Items.Cast<ListViewItem>()).Text);
		lv.Items[0].Selected = true;
		UGuide g = Help(null);
		// The private ItemActivate handler is called as a double-click on the selected result
		// would call it.
		g.GetType().GetMethod("listView_Results_ItemActivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { lv, EventArgs.Empty });
		Assert.Equal("PRINT", Selected(g));
		// Opening the result is expected to select the found phrase in the page text.
		Assert.Equal("lista dei materiali", F<TextBox>(g, "textBox_Page").SelectedText);
	}

	[Fact]
	public void PhraseFoundNowhereGivesNoResults()
	{
		Assert.Empty(Search("interruttore crepuscolare").Items);
	}

	[Fact]
	public void TopicWithNoPageLeavesTheGuideWhereItWas()
	{
		UGuide g = Help(new Topic(Topic.SearchTypeEnum.KnownCategory, "PLANVIEW"));
		string page = Page(g);
		// For an unknown category the same guide instance comes back, with its selection and page
		// left as they were for PLANVIEW.
		Assert.Same(g, Help(new Topic(Topic.SearchTypeEnum.KnownCategory, "NESSUNA")));
		Assert.Equal("PLANVIEW", Selected(g));
		Assert.Equal(page, Page(g));
	}

	[Fact]
	public void EditedContentsSaveAndReadBack()
	{
		var f = new Form_GuideEditor();
		f.Show();
		// The contents file is read from the Help folder next to the test assembly.
		f.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "Sommario.dat"));
		TreeView tv = F<TreeView>(f, "autoOrderingTreeView1");
		tv.SelectedNode = tv.Nodes[2];
		// A child is added under the third root, and the new item appears in the property grid, so
		// its fields can be set on the object itself.
		F<ToolStripButton>(f, "toolStripButton_AddChild").PerformClick();
		var gci = (GuideContentItem)F<PropertyGrid>(f, "propertyGrid1").SelectedObject;
		gci.TopicID = "NUOVA";
		gci.Visible = false;
		// GetTempFileName creates an empty file, which Save overwrites.
		string file = Path.GetTempFileName();
		f.Save(file);
		f.Close();
		var mrt = new MultiRootTree();
		IFormatter fm = new BinaryFormatter();
		using (var s = File.OpenRead(file))
			mrt.DeSerialize(s, ref fm, file);
		// A separate MultiRootTree reads the saved file back. The new item is expected as the
		// second child of the third root.
		var added = (GuideContentItem)mrt.Roots[2].Child[1].Tag;
		Assert.Equal("NUOVA", added.TopicID);
		Assert.False(added.Visible);
	}
}

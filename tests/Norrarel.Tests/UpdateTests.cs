using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using Norrarel;
using Norrarel.Stubs;
using Norrarel.Updates;
using Xunit;

public class UpdateTests
{
	// Mono delivers WinForms posts to the thread that made the first control, which may be another
	// test's: the form's worker reports here instead and the test runs them.
	class Posts : SynchronizationContext
	{
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		public override void Post(SendOrPostCallback d, object state) { queue.Add(() => d(state)); }
		public void RunUntil(Func<bool> done)
		{
			for (var end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; )
				if (queue.TryTake(out Action a, 50)) a();
		}
	}

	static Form_Updates Open(Posts posts)
	{
		WindowsFormsSynchronizationContext.AutoInstall = false;
		SynchronizationContext.SetSynchronizationContext(posts);
		try { var f = new Form_Updates(); f.Show(); return f; }
		finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
	}

	// The first row of the check Form_Updates starts on construction; then it is stopped.
	static ListViewItem FirstRow()
	{
		var posts = new Posts();
		var f = Open(posts);
		var list = (ListView)f.Controls["listView_Activity"];
		posts.RunUntil(() => list.Items.Count > 0);
		((Button)f.Controls["button_Stop"]).PerformClick();
		return list.Items[0];
	}

	[Theory]
	[InlineData(1, 1, "Si")]
	[InlineData(0, 0, "No")]
	public void CheckAgainstLocalServerTellsWhetherAnUpdateExists(int newer, int image, string update)
	{
		string version = (int.Parse(Commons.Version) + newer).ToString();
		var server = new UpdateServer(8731, version, "http://127.0.0.1:8731/Norrarel.zip", "http://127.0.0.1:8731/");
		try
		{
			ListViewItem row = FirstRow();
			Assert.Equal(image, row.ImageIndex);
			Assert.Equal(update, row.SubItems[3].Text);
			Assert.Contains(version, row.SubItems[2].Text);
			Assert.Equal(newer == 1 ? "http://127.0.0.1:8731/" : "", row.SubItems[5].Text);
		}
		finally { server.Stop(); }
	}

	[Fact]
	public void CheckWithNoServerSaysItCannotConnect()
	{
		ListViewItem row = FirstRow();
		Assert.Equal(2, row.ImageIndex);
		Assert.Equal("Impossibile connettersi al server", row.SubItems[2].Text);
	}

	[Fact]
	public void StopAndStartButtons()
	{
		var posts = new Posts();
		var f = Open(posts);
		var start = (Button)f.Controls["button_Start"];
		var stop = (Button)f.Controls["button_Stop"];
		Assert.False(start.Enabled);
		stop.PerformClick();
		Assert.True(start.Enabled);
		Assert.False(stop.Enabled);
		// The stopped worker ends after its current check; only then does Start begin again.
		posts.RunUntil(() => { start.PerformClick(); return !start.Enabled; });
		Assert.False(start.Enabled);
		Assert.True(stop.Enabled);
		stop.PerformClick();
	}
}

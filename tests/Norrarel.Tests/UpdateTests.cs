using System;
using System.Threading;
using System.Windows.Forms;
using Norrarel;
using Norrarel.Stubs;
using Norrarel.Updates;
using Xunit;

public class UpdateTests
{
	// The first row Form_Updates adds, with the check it starts on construction, then stopped.
	static ListViewItem FirstRow(Form_Updates f)
	{
		f.Show();
		var list = (ListView)f.Controls["listView_Activity"];
		for (var end = DateTime.Now.AddSeconds(20); list.Items.Count == 0 && DateTime.Now < end; Thread.Sleep(50))
			Application.DoEvents();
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
			ListViewItem row = FirstRow(new Form_Updates());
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
		ListViewItem row = FirstRow(new Form_Updates());
		Assert.Equal(2, row.ImageIndex);
		Assert.Equal("Impossibile connettersi al server", row.SubItems[2].Text);
	}

	[Fact]
	public void StopAndStartButtons()
	{
		var f = new Form_Updates();
		f.Show();
		var start = (Button)f.Controls["button_Start"];
		var stop = (Button)f.Controls["button_Stop"];
		Assert.False(start.Enabled);
		stop.PerformClick();
		Assert.True(start.Enabled);
		Assert.False(stop.Enabled);
		// The stopped worker ends after its current check; only then does Start begin again.
		for (var end = DateTime.Now.AddSeconds(20); start.Enabled && DateTime.Now < end; Thread.Sleep(50))
		{
			Application.DoEvents();
			start.PerformClick();
		}
		Assert.False(start.Enabled);
		Assert.True(stop.Enabled);
		stop.PerformClick();
	}
}

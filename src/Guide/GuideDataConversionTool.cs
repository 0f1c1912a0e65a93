/*
 * Turns a MultiRootTree whose nodes carry GuideContentItem tags into TreeView nodes, finds an item
 * by TopicID, and expands and selects the TreeView node whose tag matches a TopicID or Uristr. The
 * copy and the searches all walk depth-first: roots in order, then each node's Child list
 * recursively. Every Node.Tag and TreeNode.Tag reached must be a GuideContentItem, or the as-cast
 * yields null and the member access throws. The TreeView lookups read the tags that
 * ConvertToTreeView sets, so they work on trees it filled.
 */
using System.Windows.Forms;

namespace Norrarel.Guide
{
public class GuideDataConversionTool
{
// TreeView
// MultiRootTree
public GuideDataConversionTool()
{
	
}
public void ConvertToTreeView(TreeView treeview, MultiRootTree mrt)
{
	if( mrt == null )
		return;
	// Clearing first makes repeated calls replace the view; a null tree returns above and leaves
	// the old nodes in place.
	treeview.Nodes.Clear();
	foreach( Node node in mrt.Roots )
	{
		// A hidden item is skipped with its whole subtree, because recursion happens only for
		// visible nodes.
		if( (node.Tag as GuideContentItem).Visible == true )
		{
			TreeNode treenode = new TreeNode();
			treenode.Text = (node.Tag as GuideContentItem).Text;
			treenode.Tag = node.Tag as GuideContentItem;
			treenode.ToolTipText = (node.Tag as GuideContentItem).Description;

			// Documents use image 2 whether selected or not; other items switch from image 0 to
			// image 1 when selected.
			if((node.Tag as GuideContentItem).IsDocument)
			{
				treenode.ImageIndex = 2;
				treenode.SelectedImageIndex = 2;
			}
			else
			{
				treenode.ImageIndex = 0;
				treenode.SelectedImageIndex = 1;
			}
		
			treeview.Nodes.Add(treenode);
			this.MrtNavigateAndCopy( treenode, node );
		}
	}
}
private void MrtNavigateAndCopy(TreeNode parenttreenode, Node Node)
{
	foreach( Node node in Node.Child )
	{
		if( (node.Tag as GuideContentItem).Visible == true )
		{
			TreeNode treenode = new TreeNode((node.Tag as GuideContentItem).Text);
			treenode.Tag = node.Tag as GuideContentItem;
			treenode.ToolTipText = (node.Tag as GuideContentItem).Description;

			if( (node.Tag as GuideContentItem).IsDocument )
			{
				treenode.ImageIndex = 2;
				treenode.SelectedImageIndex = 2;
			}
			else
			{
				treenode.ImageIndex = 0;
				treenode.SelectedImageIndex = 1;
			}
		
			parenttreenode.Nodes.Add(treenode);
			this.MrtNavigateAndCopy( treenode, node );
		}
	}
}
//=================================================
GuideContentItem _SearchGCI = null;
public GuideContentItem SearchContentByTopicId(MultiRootTree mrt, string TopicID)
{
	if( mrt == null )
		return null;
	// Reset so that a result from an earlier call is not returned when nothing matches.
	_SearchGCI = null;
	foreach( Node node in mrt.Roots )
	{
		if( (node.Tag as GuideContentItem).TopicID == TopicID )
		{
			_SearchGCI = (node.Tag as GuideContentItem);
			return _SearchGCI;
		}
		// The recursive helper reports a match only through _SearchGCI.
		this.MrtSearch( node, TopicID );
	}
	return _SearchGCI;
}

private void MrtSearch(Node Node, string TopicID)
{
	foreach( Node node in Node.Child )
	{
		if( (node.Tag as GuideContentItem).TopicID == TopicID )
		{
			_SearchGCI = (node.Tag as GuideContentItem);
			return;
		}
		this.MrtSearch( node, TopicID );
	}
}
//===================
public void ExpandTreeViewTopicbyID(TreeView treeview, string TopicID)
{
	if( treeview == null )
		return;
	foreach( TreeNode node in treeview.Nodes )
	{
		if( (node.Tag as GuideContentItem).TopicID == TopicID )
		{
			node.Expand();
			treeview.SuspendLayout();
			treeview.SelectedNode = node;
			treeview.ResumeLayout();
			
			return;
		}
		this.ExpandTreeViewTopicbyID( treeview, node, TopicID );
	}
}

private void ExpandTreeViewTopicbyID(TreeView Tv, TreeNode parenttreenode, string TopicID)
{
	if( parenttreenode == null )
		return;
	if( Tv == null )
		return;
	foreach( TreeNode node in parenttreenode.Nodes )
	{
		if( (node.Tag as GuideContentItem).TopicID == TopicID )
		{
			node.Expand();
			Tv.SuspendLayout();
			Tv.SelectedNode = node;
			Tv.ResumeLayout();
			
			return;
		}
		this.ExpandTreeViewTopicbyID( Tv, node, TopicID );
	}
}
//---------------------
public void ExpandTreeViewTopicbyUrl(TreeView treeview, string TopicUrl)
{
	if( treeview == null )
		return;
	foreach( TreeNode node in treeview.Nodes )
	{
		// Same walk as the TopicID lookup, but matching on Uristr with ordinal, case-sensitive
		// string equality.
		if( (node.Tag as GuideContentItem).Uristr == TopicUrl )
		{
			node.Expand();
			treeview.SuspendLayout();
			treeview.SelectedNode = node;
			treeview.ResumeLayout();
			
			return;
		}
		this.ExpandTreeViewTopicbyUrl( treeview, node, TopicUrl );
	}
}

private void ExpandTreeViewTopicbyUrl(TreeView Tv, TreeNode parenttreenode, string TopicUrl)
{
	if( parenttreenode == null )
		return;
	if( Tv == null )
		return;
	foreach( TreeNode node in parenttreenode.Nodes )
	{
		if( (node.Tag as GuideContentItem).Uristr == TopicUrl )
		{
			node.Expand();
			Tv.SuspendLayout();
			Tv.SelectedNode = node;
			Tv.ResumeLayout();
			
			return;
		}
		this.ExpandTreeViewTopicbyUrl( Tv, node, TopicUrl );
	}
}
}
}

/*
 * Lays out the tree viewer, the property list and the drawer in split panes, and the constructor
 * links them by events. Refreshing the tree redraws the panels in the drawer, selecting an item
 * loads it into the property list, and editing it redraws the tree. Every other method forwards to
 * one child. Save and Open go only through the tree viewer, so it alone reads and writes the
 * stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Norrarel
{
	/// <summary>
	/// The Schema tab: the panel trees, the component editor and the drawing of the selected panel.
	/// </summary>
	public partial class Distribution : UserControl
	{
		public Distribution()
		{
			InitializeComponent();

			// These handlers need InitializeComponent to run first, since the child controls don't
			// exist before it.
			treeDistViewer1.QuadriRefreshEvent += new TreeDistViewer.QuadriRefreshDelegate(drawerDist1.DrawQuadri);
			treeDistViewer1.ItemSelectedEvent += new TreeDistViewer.ItemSelectedDelegate(propertyListViewer1.SetElectricComponent);
			propertyListViewer1.ItemChangedEvent += new PropertyListViewer.ItemChangedDelegate(propertyListViewer1_ItemChangedEvent);
		}

		void propertyListViewer1_ItemChangedEvent(IElectricComponents iec)
		{
			treeDistViewer1.Redraw();
		}

		public void SetSettings(ApplicationSettings settings)
		{
			treeDistViewer1.SetSettings(settings);
			drawerDist1.SetSettings(settings);
		}

		public void Save(Stream myStream, ref IFormatter formatter, string filename)
		{
			treeDistViewer1.Save(myStream, ref formatter, filename);
		}

		public void Open(Stream myStream, ref IFormatter formatter, string filename)
		{
			treeDistViewer1.Open(myStream, ref formatter, filename);
		}

		public void SetZoom(float zoom)
		{
			drawerDist1.SetZoom(zoom);
		}

		public void ZoomIn()
		{
			drawerDist1.ZoomIn();
		}

		public void ZoomOut()
		{
			drawerDist1.ZoomOut();
		}

		public List<Quadro> GetQuadri()
		{
			return treeDistViewer1.GetQuadri();
		}
	}
}

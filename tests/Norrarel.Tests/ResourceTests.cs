/*
 * Loads images and strings from the generated resource classes and checks that they are present
 * and usable.
 */
using System.Drawing;
using Xunit;
using ECR = Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources;
using QDS = Norrarel.QuadroDrawer.Electric_Components.ResourceDisplayStrings;
using MDS = Norrarel.Material.ResourceDisplayStrings;

public class ResourceTests
{
	[Fact]
	public void EachResourceClassYieldsItsStringsAndImages()
	{
		Assert.IsType<Bitmap>(Norrarel.Properties.Resources.Delete);
		Assert.NotNull(Norrarel.Properties.Resources.BaloonIcon_Normal);
		Assert.IsType<Bitmap>(ECR.MT);
		// int.Parse throws if this resource string is not a whole number, failing the test before
		// the range check.
		int x = int.Parse(ECR.MagnetotermicoS);
		Assert.InRange(x, 0, ECR.MT.Width);
		Assert.False(string.IsNullOrEmpty(QDS.QM_NomeQuadro));
		Assert.False(string.IsNullOrEmpty(MDS.CodiceArticolo));
	}
}

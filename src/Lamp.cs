/*
 * Defines a one-module indicator-lamp component marked as a leaf. Two coordinates are parsed from
 * resources to frame the lamp image, and a container image is generated from resources. Clone
 * returns a copy made through the copy constructor and Copyvalue.
 */
namespace Norrarel
{
	using System;
	
	
	[Serializable]
	public class Lamp : GenericElectricComponent, IElectricComponents, NodeTag, System.ICloneable, System.IDisposable
	{
		public Lamp()
		{
			_Name = "Spia indicatore";
			_Text = "";
			_Leaf = true;
			_Drawable = true;
			_NumeroModuli18mm = 1;

			// The second point uses the image Height as its Y, so the two points run from the top
			// at x to the bottom at x1.
			int x = 0;
			try
			{
				x = int.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LampS);
			}
			catch
			{
				throw new Exception ("Invalid resource for " + _Name);
			}
			int x1 = 0;
			try
			{
				x1 = int.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.LampE);
			}
			catch
			{
				throw new Exception ("Invalid resource for " + _Name);
			}
			// Creazione della immagine della spia
			GenerateImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.Lamp, 
				new System.Drawing.Point(x, 0), new System.Drawing.Point(x1, 
				Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.Lamp.Height));

			// The lamp has a single container image, so the same QLamp resource fills all four
			// positions GenerateBoxImage accepts.
			try
			{
				// Creazione della immagine del contenitore della spia
				GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QLamp, 
					Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QLamp, 
					Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QLamp, 
					Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QLamp);
			}
			catch
			{
				throw new Exception ("Invalid resource for " + _Name);
			}
		}

		public Lamp(Lamp comp)
		{
			Copyvalue(comp);
		}
		public override object Clone()
		{
			return new Lamp (this);
		}
	}
}

/*
 * Defines a two-module fuse-disconnector component that is not a leaf. The default constructor
 * fills the base-class fields, parses two coordinates from string resources, then builds the
 * component image and its four-part container image from resources. The copy constructor and Clone
 * produce duplicates through the base Copyvalue.
 */
namespace Norrarel
{
	using System;
	
	
	[Serializable]
	public class FusibileSezionatore : GenericElectricComponent, IElectricComponents, NodeTag, System.ICloneable, System.IDisposable
	{
		public FusibileSezionatore()
		{
			_Name = "Fusibile Sezionatore";
			_Text = "";
			_Leaf = false;
			_Drawable = true;
			_NumeroModuli18mm = 2;
			// x and x1 become the X coordinates of the two points passed to GenerateImage. A
			// missing or non-integer resource is rethrown as a generic Exception naming the
			// component, and the original parse error is dropped.
			int x = 0;
			try
			{
				x = int.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.FuseSezS);
			}
			catch
			{
				throw new Exception ("Invalid resource for " + _Name);
			}
			int x1 = 0;
			try
			{
				x1 = int.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.FuseSezE);
			}
			catch
			{
				throw new Exception ("Invalid resource for " + _Name);
			}
			// Creazione della immagine del fusibile sezionatore
			GenerateImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.FUSESEZIONATORE, 
				new System.Drawing.Point(x, 0), new System.Drawing.Point(x1, 
				Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.FUSESEZIONATORE.Height));

			// Only the container step is wrapped here, so a failure in GenerateImage above
			// propagates with its own exception type.
			try
			{
				// Creazione della immagine del contenitore del fusibile
				GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QFUSESEZ_SINGLE, 
					Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QFUSESEZ_FIRST, 
					Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QFUSESEZ_MIDDLE, 
					Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QFUSESEZ_LAST);
			}
			catch
			{
				throw new Exception ("Invalid resource for " + _Name);
			}
		}

		public FusibileSezionatore(FusibileSezionatore comp)
		{
			Copyvalue(comp);
		}
		/// <summary>
		/// Clone goes through the copy constructor, so the copy is filled by Copyvalue rather than
		/// by re-reading resources.
		/// </summary>
		public override object Clone()
		{
			return new FusibileSezionatore (this);
		}
	}
}

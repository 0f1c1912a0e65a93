/*
 * Defines a drawable, non-leaf breaker that takes two 18mm modules and whose symbol is cut from a
 * shared bitmap between two x offsets read from resources. Clone goes through the copy
 * constructor, which fills the new instance with Copyvalue and skips the resource parsing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using Norrarel;
using Norrarel.QuadroDrawer.Electric_Components;


namespace Norrarel
{
	/// <summary>
	/// Residual-current breaker component.
	/// </summary>
	[Serializable]
	public class Differenziale : GenericElectricComponent,IElectricComponents,NodeTag,ICloneable
	{
		public Differenziale()
		{
			_Name="Differenziale";
			_Text="";
			_Leaf=false;
			_Drawable=true;

			_NumeroModuli18mm=2;

			int start;
			// A parse failure is rethrown as a plain Exception naming the component, so a bad
			// offset string stops construction.
			try
			{
				start=Int32.Parse(ElectricComponentsResources.DifferenzialeS);
			}
			catch
			{
				throw (new Exception("Invalid resource for "+_Name));
			}
			int end;
			try
			{
				end=Int32.Parse(ElectricComponentsResources.DifferenzialeE);
			}
			catch
			{
				throw (new Exception("Invalid resource for "+_Name));
			}

			// The crop spans from (start, 0) to (end, full bitmap height), so only the horizontal
			// range comes from the resources.
			GenerateImage(ElectricComponentsResources.DIFF,new Point(start,0),new Point(end,ElectricComponentsResources.DIFF.Height));
			try
			{
				GenerateBoxImage(ElectricComponentsResources.QDIFF_SINGLE,ElectricComponentsResources.QDIFF_FIRST,ElectricComponentsResources.QDIFF_MIDDLE,ElectricComponentsResources.QDIFF_LAST);
			}
			catch
			{
				throw (new Exception("Invalid resource for "+_Name));
			}
		}
		public Differenziale(Differenziale comp)
		{
			Copyvalue(comp);

		}
		public override System.Object Clone()
		{
			return	new Differenziale(this);
		}
	}
}

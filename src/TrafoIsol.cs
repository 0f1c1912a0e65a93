/*
 * Defines the isolation transformer as a drawable non-leaf component two 18 mm modules wide. Its
 * image uses two resource-parsed positions, and its box images come in single, first, middle and
 * last variants. Clone builds the copy through the copy constructor.
 */
using System;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{
	[ Serializable]		public class TrafoIsol	: GenericElectricComponent, IElectricComponents,NodeTag,
		System.ICloneable, IDisposable
	{

#region Costruttori	
			/// <summary>
			/// The two position strings are parsed separately, and either one failing stops
			/// construction with an Exception naming the component.
			/// </summary>
			public TrafoIsol()	
		{
			_Name="Trasformatore di isolamento";
			_Text="";
			_Leaf=false;
			_Drawable=true;
			_NumeroModuli18mm=2;
			int posS;
			try	{posS=int.Parse(ElectricComponentsResources.TrfoIsoS);}	
			catch	{throw new Exception("Invalid resource for "+_Name);}		
			int posE;
			try	
			{posE=int.Parse(ElectricComponentsResources.TrafoIsoE);}	
			catch	{throw new Exception("Invalid resource for "+_Name);}	
	
			// The start point is at the top edge (posS, 0), and the end point is at (posE, image
			// height).
			GenerateImage(ElectricComponentsResources.TRAFOISOL,			
				new System.Drawing.Point(posS,0),new System.Drawing.Point(posE,ElectricComponentsResources.TRAFOISOL.Height));
			
			try {GenerateBoxImage(	ElectricComponentsResources.QTRAFOISOL_SINGLE,
											ElectricComponentsResources.QTRAFOISOL_FIRST,
											ElectricComponentsResources.QTRAFOISOL_MIDDLE,
											ElectricComponentsResources.QTRAFOISOL_LAST);	}
			catch	{throw new Exception("Invalid resource for "+_Name);}	
		}

		/// <summary>
		/// Copies the state through Copyvalue instead of re-reading resources.
		/// </summary>
		public TrafoIsol(TrafoIsol comp) 
		{
			Copyvalue(comp);
		}


		public override object Clone()	
		{
			return new TrafoIsol(this);
		}

	
#endregion
		
	}
}

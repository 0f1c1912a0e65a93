/*
 * Defines the distribution block as a drawable, non-leaf electric component two 18 mm modules
 * wide. Its constructor reads two numeric positions from resource strings and builds the component
 * image from them, then builds the four box images. Clone goes through the copy constructor.
 */
using System;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{


	[ Serializable]		public class Distribuzione	: GenericElectricComponent, IElectricComponents,NodeTag,
		System.ICloneable, IDisposable
	{

#region Costruttori	
		/// <summary>
		/// Any missing or non-numeric position resource, or any failure while building the box
		/// images, is turned into an Exception naming the component.
		/// </summary>
		public Distribuzione()	
		{
			_Name="Distribuzione";
			_Text="";
			_Leaf=false;
			_Drawable=true;
			_NumeroModuli18mm=2;
			int posS;
			try	
			{posS=int.Parse(ElectricComponentsResources.DistribuzioneS);}	
			catch	{throw new Exception("Invalid resource for "+_Name);}	
			int posE;
			try	{posE=int.Parse(ElectricComponentsResources.DistribuzioneE);}	
			catch	{throw new Exception("Invalid resource for "+_Name);}	
			// The start point sits at the top edge at posS, and the end point sits at the bottom
			// edge at posE, so both depend on the parsed values.
			GenerateImage(ElectricComponentsResources.DISTRIB,			
				new System.Drawing.Point(posS,0),new System.Drawing.Point(posE,ElectricComponentsResources.DISTRIB.Height));
			try {GenerateBoxImage(	ElectricComponentsResources.QDISTRIB_SINGLE,
											ElectricComponentsResources.QDISTRIB_FIRST,
											ElectricComponentsResources.QDISTRIB_MIDDLE,
											ElectricComponentsResources.QDISTRIB_LAST);	}
			catch	{throw new Exception("Invalid resource for "+_Name);}	
		}

		/// <summary>
		/// Fills every member from the source through Copyvalue and skips the resource parsing done
		/// above.
		/// </summary>
		public Distribuzione(Distribuzione comp) 
		{
			Copyvalue(comp);
		}


		public override object Clone()	
		{
			return new Distribuzione(this);
		}

	
#endregion
		
	}
}

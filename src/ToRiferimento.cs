/*
 * Defines a reference to another panel as a non-drawable leaf component that takes zero modules.
 * It still parses two positions, generates its image and builds box images from the resources.
 * Clone uses the copy constructor, which goes through Copyvalue.
 */
using System;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{


	[Serializable]
	public class ToRiferimento : GenericElectricComponent, IElectricComponents,NodeTag,
		System.ICloneable, IDisposable
	{

#region Costruttori


		/// <summary>
		/// Each parse or box-image failure throws an Exception containing _Name. A failure from
		/// GenerateImage itself is not wrapped.
		/// </summary>
		public ToRiferimento()	
		{
			_Name="Riferimento verso quadro";
			_Text="";
			_Drawable=false;
			_NumeroModuli18mm=0;
			_Leaf=true;
			int posS;
			try	
			{posS=int.Parse(ElectricComponentsResources.ToRefS);}	
			catch	{throw new Exception("Invalid resource for "+_Name);    }		
			int posE;
			try	{posE=int.Parse(ElectricComponentsResources.ToRefE);}	
			catch	{throw new Exception("Invalid resource for "+_Name);}	
						
			// The end point uses the full TOREF height, so the image spans from the top at posS to
			// the bottom at posE.
			GenerateImage(ElectricComponentsResources.TOREF,			
				new System.Drawing.Point(posS,0),
				new System.Drawing.Point(posE,ElectricComponentsResources.TOREF.Height));
			
			try {GenerateBoxImage(	ElectricComponentsResources.QMT_SINGLE,
											ElectricComponentsResources.QMT_FIRST,
											ElectricComponentsResources.QMT_MIDDLE,
											ElectricComponentsResources.QMT_LAST);	}
			catch	{throw new Exception("Invalid resource for "+_Name);}	
		}

		/// <summary>
		/// Clone relies on this constructor, so a new member must be carried over by Copyvalue to
		/// survive cloning.
		/// </summary>
		public ToRiferimento(ToRiferimento comp) 
		{
			Copyvalue(comp);
		}


		public override object Clone()	
		{
			return new ToRiferimento(this);
		}

		
#endregion
		
	}
}

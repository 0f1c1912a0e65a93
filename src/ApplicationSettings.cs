/*
 * Holds the drawing-canvas preferences (ruler, grid, snapping), customer data and four
 * display-property objects, and writes or reads them as one stream of values through a
 * caller-supplied IFormatter. Serialize and DeSerialize work as a pair. They must visit the same
 * members in the same order, because each value is read back purely by its position in the stream.
 * Pens are not stored whole: only their colors travel, and the pens are rebuilt on load.
 */
using System;

using Norrarel.Customer;

namespace Norrarel
{
	[Serializable]
	public class ApplicationSettings
	{
		#region Variabili Interne
		public float RulerInterval			= 100f;
		public bool RulerEnabled			= true;
		public bool RulerCrossEnabled		= true;
		/// <summary>
		/// Alpha 60 on blue gives a mostly transparent cross; the alpha is part of the Color, so it
		/// survives the save and load round trip.
		/// </summary>
		public System.Drawing.Pen RulerCrossPen		=new System.Drawing.Pen(System.Drawing.Color.FromArgb(60, System.Drawing.Color.Blue),1);
		public float GridInterval			= 20f;
		public System.Drawing.Pen GridPen			=new System.Drawing.Pen(System.Drawing.Color.FromArgb(200, System.Drawing.Color.Silver));
		public bool GridEnabled				= true;
		public bool GridSnap				= true;
		public CustomerData CustomerData			= new CustomerData();
		public QuadroDisplayPropertyes QuadroDisplayPropertyes = new QuadroDisplayPropertyes();
		public BoxDisplayPropertyes QuadroBoxDisplayPropertyes = new BoxDisplayPropertyes();
		public RelationDisplayPropertyes QuadroRelationDisplayPropertyes = new RelationDisplayPropertyes();
		public MaterialDisplayPropertyes MaterialDisplayPropertyes = new MaterialDisplayPropertyes();
		#endregion
		#region Metodi

		public ApplicationSettings()
		{

		}
		
		/// <summary>
		/// Writes five objects and then eight scalar or color values, thirteen in all. Any member
		/// added here needs a matching read at the same position in DeSerialize.
		/// </summary>
		public void Serialize(System.IO.Stream myStream, ref
			System.Runtime.Serialization.IFormatter formatter, string filename)
		{
			formatter.Serialize(myStream, CustomerData);
			formatter.Serialize(myStream, QuadroDisplayPropertyes);
			formatter.Serialize(myStream, QuadroBoxDisplayPropertyes);
			formatter.Serialize(myStream, QuadroRelationDisplayPropertyes);
			formatter.Serialize(myStream, MaterialDisplayPropertyes);
			formatter.Serialize(myStream,RulerInterval);
			formatter.Serialize(myStream,RulerEnabled);
			formatter.Serialize(myStream,RulerCrossEnabled);
			// Only the color is written. The pen width and other pen settings are not part of the
			// saved stream.
			formatter.Serialize(myStream,RulerCrossPen.Color);
			formatter.Serialize(myStream,GridInterval);
			formatter.Serialize(myStream,GridPen.Color);
			formatter.Serialize(myStream,GridEnabled);
			formatter.Serialize(myStream,GridSnap);
		}
		
		/// <summary>
		/// Reads values back strictly in the order Serialize wrote them. If a value is out of
		/// place, its cast fails with an InvalidCastException.
		/// </summary>
		public void DeSerialize(System.IO.Stream myStream, ref
			System.Runtime.Serialization.IFormatter formatter, string filename)
		{
			CustomerData = (CustomerData)formatter.Deserialize(myStream);
			QuadroDisplayPropertyes	= (QuadroDisplayPropertyes)formatter.Deserialize(myStream);
			QuadroBoxDisplayPropertyes = (BoxDisplayPropertyes)formatter.Deserialize(myStream);
			QuadroRelationDisplayPropertyes = (RelationDisplayPropertyes)formatter.Deserialize(myStream);
			MaterialDisplayPropertyes = (MaterialDisplayPropertyes)formatter.Deserialize(myStream);
			RulerInterval		=(float)formatter.Deserialize(myStream);
			RulerEnabled		=(bool)formatter.Deserialize(myStream);
			RulerCrossEnabled	=(bool)formatter.Deserialize(myStream);
			// The rebuilt pen takes the default width of 1, which matches the width both pens
			// start with.
			RulerCrossPen = new System.Drawing.Pen((System.Drawing.Color)formatter.Deserialize(myStream));
			GridInterval		=(float)formatter.Deserialize(myStream);
			GridPen = new System.Drawing.Pen((System.Drawing.Color)formatter.Deserialize(myStream));
			GridEnabled			=(bool)formatter.Deserialize(myStream);
			GridSnap			=(bool)formatter.Deserialize(myStream);
		}
		#endregion 
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;

namespace Norrarel
{
	/// <summary>
	/// Component made from a panel symbol (QuadroCustomTag) dropped into a panel tree: its images,
	/// size and the values it shows all come from the symbol.
	/// </summary>
	[Serializable]
	public class QuadroCustomSymbol : GenericElectricComponent, IElectricComponents
	{
		private List<QuadroDisplayTypes> _DisplayTypes;

		public QuadroCustomSymbol(string name, string text, bool leaf, bool drawable, int numeromoduli, Bitmap symbol
			, int startx, int endx, Bitmap single, Bitmap first, Bitmap middle, Bitmap last, List<QuadroDisplayTypes> displaytypes)
		{
			_Name = name;
			_Text = text;
			_Leaf = leaf;
			_Drawable = drawable;
			_NumeroModuli18mm = numeromoduli;
			_DisplayTypes = displaytypes;
			GenerateImage(symbol, new Point(startx, 0), new Point(endx, symbol.Height));
			GenerateBoxImage(single, first, middle, last);
		}

		public QuadroCustomSymbol(QuadroCustomSymbol comp)
		{
			Copyvalue(comp);
			_DisplayTypes = comp._DisplayTypes;
		}

		public override Object Clone()
		{
			return new QuadroCustomSymbol(this);
		}

		/// <summary>
		/// The values its property panel edits.
		/// </summary>
		public List<QuadroDisplayTypes> DisplayTypes
		{
			get { return _DisplayTypes; }
		}
	}
}

using System;
namespace Norrarel
{
    //Oggetto applicabile ad ogni forma geometrica
	//permette di associare un testo, con opportuna posizione ed altre caratteristche, a poligoni e rettangoli.
	public class Tag:ICloneable
	{
		//testo
		public String text;
		//FOnt del testo, utilizzare le funzioni del font (riportate anche qui sotto)
		public System.Drawing.Font Font;
		//colore testo
		public System.Drawing.Color Color;
		/// <summary>
		/// PositionX and PositionY each choose outside or inside placement against the shape
		/// bounds.
		/// </summary>
		public  PositionX PositionX;
		public PositionY PositionY;

		//--------------------------------------------------------------------------------
		public Tag()
		{
			//inizializzatore di default
			text=String.Empty;
			Font=new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif,16);
			Color=System.Drawing.Color.Black;
			PositionX=PositionX.Rightext;
			PositionY=PositionY.Topext;
        }
        public virtual object Clone()
        {
            return( new Tag(this));
        }
        public Tag(Tag t)
        {
            CopyValues(t);
        }

        protected void CopyValues(Tag t)
        {
            text = t.text;
            // The font is cloned so each copy owns its font, because DeSerialize disposes it.
            Font = (System.Drawing.Font)t.Font.Clone();
            Color = t.Color;
            PositionX = t.PositionX;
            PositionY = t.PositionY;
        }
		//--------------------------------------------------------------------------------
		//--------------------------------------------------------------------------------
		// SERIALIZZAZIONE
		//--------------------------------------------------------------------------------
		//--------------------------------------------------------------------------------
		public void Serialize(System.IO.Stream myStream,ref System.Runtime.Serialization.IFormatter formatter)
		{
			formatter.Serialize(myStream,text);
			// The font is written as family name, size and style, since those three rebuild it.
			formatter.Serialize(myStream,Font.FontFamily.Name);
			formatter.Serialize(myStream,Font.Size);
			formatter.Serialize(myStream,Font.Style);
			formatter.Serialize(myStream,Color);
			formatter.Serialize(myStream,PositionX);
			formatter.Serialize(myStream,PositionY);
		}
		//--------------------------------------------------------------------------------
		//--------------------------------------------------------------------------------
		public virtual void DeSerialize(System.IO.Stream myStream,ref System.Runtime.Serialization.IFormatter formatter)
		{
			// Reads must follow the order of Serialize exactly, or the casts fail.
			text =(String)formatter.Deserialize(myStream);
			String Str=(String)formatter.Deserialize(myStream);
			float Size=(float)formatter.Deserialize(myStream);
			System.Drawing.FontStyle FS=(System.Drawing.FontStyle)formatter.Deserialize(myStream);
			
			Color=(System.Drawing.Color)formatter.Deserialize(myStream);
			PositionX=(PositionX)formatter.Deserialize(myStream);
			PositionY=(PositionY)formatter.Deserialize(myStream);
			// The old font is disposed only after every field has been read, then the font is
			// rebuilt from the saved family, size and style.
			if(Font!=null)
			{
				Font.Dispose();
			}
			Font=new System.Drawing.Font(Str,Size,FS);
		}
		//--------------------------------------------------------------------------------
		//--------------------------------------------------------------------------------
		// RIPRODUZIONE GRAFICA
		//--------------------------------------------------------------------------------
		//--------------------------------------------------------------------------------
		//gestore dei "pennelli"
		private System.Drawing.SolidBrush brush;
		//---------------------------------------------------
		//---------------------------------------------------
			//start di riproduzione
			// ShapeBounds: è il rettangolo dentro cui deve riprdurre il tag
		public void Draw(System.Drawing.Graphics g,System.Drawing.RectangleF ShapeBounds)
		{
			//inizializzo se necessario
			if(brush==null)
			{
				brush=new System.Drawing.SolidBrush(Color);
			}
			//Se il pennello non corrisponde più al color del tag
			if(brush.Color!=Color)
			{
				brush.Dispose();
				brush=new System.Drawing.SolidBrush(Color);
			}
			//oggetto troppo piccolo
			if((ShapeBounds.Width<10)||(ShapeBounds.Height<10))
			{
				//non riprodurre
				return;
			}

			//posizione in cui stampare il testo
			System.Drawing.PointF loc=new System.Drawing.PointF();
			
            
			//misura il testo, per il controllo di out of bounds
			System.Drawing.SizeF testosize=g.MeasureString(text,Font);
			//1.
			//SE IL TESTO VIENE RIPRODOTTO S-ESTERNO ALLO SHAPE (con diversi posizionamenti)
			if(PositionX==PositionX.Leftext)
			{
				// A 2 unit gap separates the text from the edge. For example, Left=100 and text
				// width 30 give X=68.
				loc.X=ShapeBounds.Left-testosize.Width-2;
			}
			if(PositionX==PositionX.Rightext)
			{
				loc.X=ShapeBounds.Right+2;
			}
			if(PositionX==PositionX.Middleext)
			{
				// Centred text uses the same formula whether it is marked inside or outside.
				loc.X=ShapeBounds.Left+(ShapeBounds.Width/2)-(testosize.Width/2);
			}
			//2.
			//SE IL TESTO VIENE RIPRODOTTO INTERNO ALLO SHAPE (con diversi posizionamenti)
			if(PositionX==PositionX.Leftint)
			{
				loc.X=ShapeBounds.Left+2;
			}
			if(PositionX==PositionX.Rightint)
			{
				loc.X=ShapeBounds.Right-2-testosize.Width;
			}
			if(PositionX==PositionX.Middleint)
			{
				loc.X=ShapeBounds.Left+(ShapeBounds.Width/2)-(testosize.Width/2);
			}

			//Y
			//3.
			//TESTO VIENE RIPRODOTTO S-ESTERNO ALLO SHAPE (con diversi posizionamenti)
			if(PositionY==PositionY.Topext)
			{
					// Topext places the text above the shape. For example, Y=50 and text height 12
					// give 36.
					loc.Y=ShapeBounds.Y-testosize.Height-2;
			}
			if(PositionY==PositionY.Bottomext)
			{
					loc.Y=ShapeBounds.Bottom+2;
            }
			if(PositionY==PositionY.Middleext)
			{
				loc.Y=ShapeBounds.Top+(ShapeBounds.Height/2)-(testosize.Height/2);
			}
			//4.
			//TESTO VIENE RIPRODOTTO INTERNO ALLO SHAPE (con diversi posizionamenti)
			if(PositionY==PositionY.Topint)
			{
					loc.Y=ShapeBounds.Y+2;
            }
			if(PositionY==PositionY.Bottomint)
			{
					loc.Y=ShapeBounds.Bottom-2-testosize.Height;
			}
			if(PositionY==PositionY.Middleint)
			{
				loc.Y=ShapeBounds.Top+(ShapeBounds.Height/2)-(testosize.Height/2);
			}
            
			//riproduzione effettiva
			g.DrawString(text,Font,brush,loc);
		}
	}
}

/*
 * Turns a bitmap into a drawable shape with connection pins. On construction it copies
 * Commons.CustomImage into a 24-bit Symbol bitmap. While the shape is being placed, Draw turns
 * each non-white pixel into a square in the inherited gp path. It also walks the border of a 50×50
 * area to build gpConn, where each non-white border pixel becomes a pin: its own square plus a
 * short outward stub. Every geometric operation transforms gpConn, clears CachedConnections, then
 * passes the call to the base class; pins are later read back from gpConn in groups of eight
 * points.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Norrarel
{
	public class CustomSymbol : GenericShape , IShape
	{

		/// <summary>
		/// Semi-transparent black (alpha 90 of 255), used only by DrawForPrinting to fill the pins
		/// in place of the pink used on screen.
		/// </summary>
		private System.Drawing.Brush PrintingConnBrush = new SolidBrush(Color.FromArgb(90,Color.Black));

		public CustomSymbol():base()
		{
			Initialize();
		}
		/// <summary>
		/// The bitmap, brushes and connection path are cloned rather than shared, so the copy and
		/// the source can be transformed or disposed independently.
		/// </summary>
		public CustomSymbol(CustomSymbol cs):base()
		{
			CopyValues(cs);
			this.Symbol = new Bitmap(cs.Symbol);
			this.symbolwidth = cs.symbolwidth;
			this.PathBrush = (Brush)(cs.PathBrush.Clone());
			this.gpConn = (GraphicsPath)(cs.gpConn.Clone());
			this.BrushOverPin = (Brush)(cs.BrushOverPin.Clone());
			this.BrushConnection = (Brush)(cs.BrushConnection.Clone());

		}
		 public override System.Object Clone(){
            return new CustomSymbol(this);
        }
		
		/// <summary>
		/// Both corners start at the same point; Draw orders and offsets them once creation ends.
		/// </summary>
		public CustomSymbol(PointF Location):base()
		{

			this.Initialize();
			this._Location1 = Location;
			this._Location2 = Location;
		}
		/// <summary>
		/// Writes, after the base data: the point count and every X/Y pair, the type count and
		/// every type byte, then the bitmap and the description. DeSerialize must read in exactly
		/// this order.
		/// </summary>
		public override void Serialize(System.IO.Stream myStream, ref IFormatter formatter)
		{
			base.Serialize (myStream, ref formatter);
			formatter.Serialize(myStream, this.gpConn.PointCount);
			foreach(PointF p in gpConn.PathPoints)
			{
				formatter.Serialize(myStream, p.X);
				formatter.Serialize(myStream, p.Y);
			}
			formatter.Serialize (myStream, this.gpConn.PathTypes.Length);
			foreach(byte b in gpConn.PathTypes)
			{
				formatter.Serialize (myStream, b);
			}
			formatter.Serialize(myStream, this.Symbol);
			formatter.Serialize(myStream, this._Description);

		}

		/// <summary>
		/// Rebuilds gpConn from its points and types together so each pin keeps its figure layout;
		/// the old path is disposed before it is replaced.
		/// </summary>
		public override void DeSerialize(System.IO.Stream myStream, ref IFormatter formatter)
		{

			base.DeSerialize (myStream, ref formatter);

			int pc = (int)formatter.Deserialize(myStream);
			PointF[] path = new PointF[pc];
			for(int i = 0; i < pc; i++)
			{
				path[i] = new PointF((float)formatter.Deserialize(myStream), (float)formatter.Deserialize (myStream));
			}

			int stlength = (int)formatter.Deserialize(myStream);
			byte[] stype = new byte[stlength];
			for(int i = 0; i < stlength; i++)
			{
				stype[i] = (byte)(formatter.Deserialize(myStream));
			}
			if(gpConn != null)
				gpConn.Dispose();

			gpConn = new GraphicsPath(path, stype);

			this.Symbol = (Bitmap)formatter.Deserialize(myStream);

			this._Description = (string)formatter.Deserialize(myStream);


		}


		/// <summary>
		/// Sets up the pens and brushes used by Draw and takes the symbol image, name and
		/// description from the current Commons values.
		/// </summary>
		private void Initialize()
		{
			this.GhostPen = new Pen(Color.SkyBlue);
			this.GhostPen.DashStyle = DashStyle.Dash;
			this.GhostPen.DashCap = DashCap.Flat;
			this.ResizePen = new Pen(Color.Black);
			this.ResizePen.DashStyle = DashStyle.DashDotDot;
			this.ResizePen.DashCap = DashCap.Triangle;
			this.ResizePenSel = new Pen(Color.Brown);
			this.ResizePenSel.DashStyle = DashStyle.DashDotDot;
			this.ResizePenSel.DashCap = DashCap.Triangle;
			this.OffsetStartPosition = new PointF(0,0);
			this.OffsetFinishPosition = new PointF(0,0);
			this.SelectPen = new Pen(Color.Red);
			this.PathBrush = new SolidBrush(Color.Black);
			this.BrushOverPin = new SolidBrush(Color.Red);
			this.BrushConnection = new SolidBrush(Color.Red);
			
			this.IsPointSelected = false;

			// Symbol stays null when no custom image is set. The image is redrawn into a 24-bit
			// RGB bitmap so each pixel is three bytes, the layout that PixelData and PixelAt read.
			if(Commons.CustomImage != null)
			{
				Symbol = new Bitmap(Commons.CustomImage.Width, Commons.CustomImage.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Symbol.SetResolution(200,200);
                Graphics dg = Graphics.FromImage(Symbol);
				dg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                
                dg.DrawImage(Commons.CustomImage,new Rectangle(0, 0, Commons.CustomImage.Width, Commons.CustomImage.Height));
                dg.Dispose();
			}

			this._Name = Commons.CustomName;
			this._Description = Commons.CustomDescription;
			this._Filled = false;

			

		}

		/// <summary>
		/// Three bytes in blue, green, red order, matching one pixel of a 24-bit RGB bitmap in
		/// memory, so sizeof(PixelData) is 3.
		/// </summary>
		struct PixelData
		{ 
			public void Initialize() { blue=0; green=0; red=0; }
			public byte blue;
			public byte green;
			public byte red;
		
		}
		
		/// <summary>
		/// Start of the locked bitmap memory; it is valid only between LockBitmap and UnlockBitmap
		/// and is null otherwise.
		/// </summary>
		unsafe byte* pBase=null;

		/// <summary>
		/// Rows are symbolwidth bytes apart and pixels three bytes apart. In a 50-pixel-wide
		/// bitmap, pixel (2, 1) is at byte 152 + 6 = 158.
		/// </summary>
		unsafe PixelData* PixelAt(int x, int y) 
		{ 
			return (PixelData*)(pBase + y * this.symbolwidth + x * sizeof(PixelData));
		} 


		System.Drawing.Imaging.BitmapData bitmapData = null;
		int symbolwidth = 0;
		private unsafe void LockBitmap() 
		{ 
			GraphicsUnit units = GraphicsUnit.Pixel;
			RectangleF boundsF = Symbol.GetBounds(ref units);
			Rectangle bounds = new Rectangle((int)boundsF.X, (int)boundsF.Y, (int)boundsF.Width, (int)boundsF.Height);
			// Row stride rounded up to a multiple of 4 bytes, as 24-bit bitmap rows are padded:
			// width 50 gives 150 bytes, 150 % 4 = 2, so 4 * (37 + 1) = 152.
			symbolwidth = (int)boundsF.Width * sizeof(PixelData); 
			if (symbolwidth % 4 != 0) symbolwidth = 4 * (symbolwidth/4 + 1); 

			// Locks the whole bitmap in its own pixel format. Each LockBitmap call has to be
			// matched by UnlockBitmap before Symbol is used in any other way.
			bitmapData = Symbol.LockBits(bounds, System.Drawing.Imaging.ImageLockMode.ReadWrite, Symbol.PixelFormat);
			pBase = (Byte*)bitmapData.Scan0.ToPointer();
		}

		private unsafe void UnlockBitmap() 
		{ 
			Symbol.UnlockBits(bitmapData); 
			bitmapData = null; 
			pBase = null; 
		} 

		/// <summary>
		/// Width and height of Symbol in pixels, truncated to whole numbers.
		/// </summary>
		private Point PixelSize
		{ 
			get{GraphicsUnit units = GraphicsUnit.Pixel; RectangleF bounds = Symbol.GetBounds(ref units);return new Point((int)bounds.Width, (int)bounds.Height); }
		}


		private Bitmap Symbol;
		Brush PathBrush;
		/// <summary>
		/// Set by MouseMove when the cursor is over a pin; Draw highlights that pin once and then
		/// clears the flag.
		/// </summary>
		bool OverPin = false;
		Brush BrushOverPin;
		Brush BrushConnection;
		
		/// <summary>
		/// Pins in canvas coordinates. Each pin adds exactly two rectangles, or eight points, and
		/// IsMouseOverConnection and GetAllConnections both rely on that grouping.
		/// </summary>
		GraphicsPath gpConn = new GraphicsPath();

		private string _Description;

		/// <summary>
		/// Replaces gp with one 1×1 square for each non-white pixel of Symbol, scanned column by
		/// column.
		/// </summary>
		private unsafe void BuildGraphicsPathFromBitmap(PointF StartingPoint)
		{

			gp.Reset();
			
			int i =0;     
			Point bmpSize = PixelSize;
			LockBitmap();
			for(int x = 0; x < bmpSize.X; x++)
			{
				for(int y = 0; y < bmpSize.Y; y++)
				{
					PixelData* currPixel = PixelAt(x, y);
					Color c = Color.FromArgb(currPixel->red, currPixel->green, currPixel->blue);
					// White is background. Any other colour becomes a square offset by
					// StartingPoint, so pixel (3, 7) with StartingPoint (100, 100) fills (103,
					// 107).
					if(c != Color.FromArgb(255,255,255))
						gp.AddRectangle(new RectangleF(StartingPoint.X + x, StartingPoint.Y + y, 1, 1));
					i++;
					currPixel++;
				}
			}
			UnlockBitmap();
			


		}

		
		



		/// <summary>
		/// Builds gpConn by walking the border of a fixed 50×50 pixel square and turning each
		/// non-white border pixel into a pin.
		/// </summary>
		private unsafe void BuildGraphicsPathConnection(PointF StartingPoint)
		{
			gpConn.Reset();
			Point bmpSize = PixelSize;
			LockBitmap();
			int i =0;   
			int dirX = 1;
			int dirY = 0;
			// Starts one step left of (0, 0), so the first step lands on (0, 0). The walk goes
			// right along the top, down the right side, left along the bottom and up the left
			// side, and ends at (0, 1), visiting each of the 196 border cells once.
			int x = -1;
			int y = 0;
			bool continueLoop = true;
			while(continueLoop)
			{
				{
					x += dirX;
					y += dirY;
					
					// The stop flag is tested only at the next loop check, so (0, 1) is still read
					// in this pass.
					if(x == 0 && y == 1)
						continueLoop = false;
					if(x == 49	&& y == 0)
					{
						dirY = 1;
						dirX = 0;
					}
					if(x == 49 && y == 49)
					{
						dirY = 0;
						dirX = -1;
					}
					if(x == 0 && y == 49)
					{
						dirY = -1;
						dirX = 0;
					}
					if(x == 0 && y == 0)
					{
						dirY = 0;
						dirX = 1;
					}
					// The direction changes above run before this skip, so the walk still turns at
					// the 50×50 corners when the bitmap is smaller; cells outside the bitmap are
					// simply not read.
					if(x >= bmpSize.X || y >= bmpSize.Y)
						continue;
					PixelData* currPixel = PixelAt(x, y);
					Color c = Color.FromArgb(currPixel->red, currPixel->green, currPixel->blue);
					if(c != Color.FromArgb(255,255,255))
					{
						gpConn.AddRectangle(new RectangleF(StartingPoint.X + x, StartingPoint.Y + y, 1, 1));


						// The stub is 4 units above a top pixel or 4 units left of a left pixel;
						// on the bottom and right it is a 5-unit strip covering the pixel and 4
						// units beyond. Corners fall into the left or right case, so each pin gets
						// exactly one stub. A top pixel at x = 10 with StartingPoint (0, 0) gives
						// (10, 0, 1, 1) plus (10, -4, 1, 4).
						if(y == 0 && x>0 && x < 49)
						{
							gpConn.AddRectangle(new RectangleF(StartingPoint.X + x, StartingPoint.Y -4 + y, 1, 4));
						}
						else if (y == 49 && x>0 && x < 49)
						{
							gpConn.AddRectangle(new RectangleF(StartingPoint.X + x, StartingPoint.Y + y, 1, 5));
						}
						else if(x == 0)
						{
							gpConn.AddRectangle(new RectangleF(StartingPoint.X -4 + x, StartingPoint.Y + y, 4, 1));
						}
						else if(x == 49)
						{
							gpConn.AddRectangle(new RectangleF(StartingPoint.X + x, StartingPoint.Y + y, 5, 1));
						}

						gpConn.StartFigure();
						
						
					}
					i++;
					currPixel++;
				}	
			}
			UnlockBitmap();


		}




		/// <summary>
		/// Paints the symbol in the colour for its selection state, the pins, the tags, and any pin
		/// highlight, hover outline or resize frame that is due.
		/// </summary>
		public override void Draw(Graphics g)
		{
			
			PointF l1 = new PointF(_Location1.X - 50,_Location1.Y - 50);
			PointF l2 = new PointF(_Location2.X - 50,_Location2.Y - 50);
			
			

			// While the shape is being placed, both paths are rebuilt each frame with their
			// top-left corner 25 units up and left of _Location2, so a 50×50 symbol is centred on
			// it.
			if(Creating)
			{
				gp.Reset();
				gpConn.Reset();
				if(l2.X - l1.X < 0)
				{
					l1.X = _Location2.X - 50;
					l2.X = _Location1.X - 50;

				}

				if(l2.Y - l1.Y < 0)
				{
					l1.Y = _Location2.Y - 50;
					l2.Y = _Location1.Y - 50;
				}

				// here we are during creation
				BuildGraphicsPathFromBitmap(new PointF(_Location2.X - 25, _Location2.Y - 25));
				BuildGraphicsPathConnection(new PointF(_Location2.X - 25, _Location2.Y - 25));
				
				
			}
			else
				if(AfterCreared)
			{
				AfterCreared = false;

					if(l2.X - l1.X <0)
					{
						l1.X = _Location2.X;
						l2.X = _Location1.X;

				}
				if(l2.Y - l1.Y <0)
				{
					l1.Y = _Location2.Y;
					l2.Y = _Location1.Y;

				}

				_Location1 = new PointF(l1.X-50,l1.Y-50);
				_Location2 = new PointF(l2.X-50,l2.Y-50);
			}
			Pen p1 = Pens.Black;
			
			// The fill brush is replaced only when its colour differs from the pen for the current
			// state, so repeated frames allocate nothing. PathBrush has to be a SolidBrush for
			// this cast.
			if(!_Selected)
			{
				IsPointSelected = false;
				p1 = Pens.Black;
				if(((SolidBrush)PathBrush).Color != NormalPen.Color)
				{
					PathBrush.Dispose();
					PathBrush = new SolidBrush(NormalPen.Color);
				}

			}
			else
			{

				p1 = Pens.Red;
				if(((SolidBrush)PathBrush).Color != SelectPen.Color)
				{
					PathBrush.Dispose();
					PathBrush = new SolidBrush(SelectPen.Color);
				}
			}

			g.FillPath(PathBrush, gp);
			// On screen the pins are always pink and drawn over the symbol.
			g.FillPath(Brushes.Pink, gpConn);
			RectangleF bounds0 = gp.GetBounds ();

			// Each tag is placed relative to the bounds of the symbol path alone, not the pins.
			foreach(Tag t in _Tag)
			{
				t.Draw(g, bounds0);
			}		




			// Highlights for one frame the pin last found by IsMouseOverConnection. After this,
			// BrushConnection refers to the same brush object as BrushOverPin.
			if(OverPin)
			{
				BrushConnection = BrushOverPin;
				
				OverPin = false;
				g.FillPath(BrushConnection, SelectedConnectionPath);
			}



			
			// The hover outline lasts one frame and is then cleared, so _Hover has to be set again
			// before the next draw.
			if(_Hover)
			{
				RectangleF bounds;
				bounds = gp.GetBounds ();
				g.DrawRectangle (GhostPen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
				_Hover = false;
			}	

			
			// Drawn only in scale mode with a handle chosen. The chosen edge gets a 2-unit strip
			// centred on it, and a corner handle marks the two edges that meet there.
			if(IsPointSelected && SelectedScaleRef != 0 && Commons.Action == Actions.Scale)
			{
				RectangleF bounds = gp.GetBounds ();
				g.DrawRectangle (ResizePen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
			
				switch (SelectedScaleRef)
				{
					case GenericShape.SquareRef.up:
						g.DrawRectangle (ResizePenSel, bounds.X, bounds.Y - 1, bounds.Width, 2);
						break;
					case GenericShape.SquareRef.down:
						g.DrawRectangle (ResizePenSel, bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);
						break;
					case GenericShape.SquareRef.right:
						g.DrawRectangle (ResizePenSel, bounds.X + bounds.Width -1, bounds.Y, 2, bounds.Height);
						break;
					case GenericShape.SquareRef.left:
						g.DrawRectangle (ResizePenSel, bounds.X -1, bounds.Y, 2, bounds.Height);
						break;
					case GenericShape.SquareRef.corner_ul:
						g.DrawRectangle (ResizePenSel, bounds.X, bounds.Y - 1, bounds.Width, 2);

						g.DrawRectangle (ResizePenSel, bounds.X -1, bounds.Y, 2, bounds.Height);
						break;
					case GenericShape.SquareRef.corner_ur:
						g.DrawRectangle (ResizePenSel, bounds.X, bounds.Y - 1, bounds.Width, 2);

						g.DrawRectangle (ResizePenSel, bounds.X + bounds.Width -1, bounds.Y, 2, bounds.Height);
						break;
					case GenericShape.SquareRef.corner_bl:
						g.DrawRectangle (ResizePenSel, bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);

						g.DrawRectangle (ResizePenSel, bounds.X -1, bounds.Y, 2, bounds.Height);
						break;
					case GenericShape.SquareRef.corner_br:
						g.DrawRectangle (ResizePenSel, bounds.X, bounds.Y + bounds.Height - 1, bounds.Width, 2);

						g.DrawRectangle (ResizePenSel, bounds.X + bounds.Width - 1, bounds.Y, 2, bounds.Height);
						break;
				}
			}
			

			
		}

		/// <summary>
		/// Fills only the symbol path in black, without pins, tags or selection marks.
		/// </summary>
		public override void Drawgp(Graphics g)
		{
			g.FillPath(Brushes.Black, gp);
			
		}



		/// <summary>
		/// Listed under its category in a property grid; the value lives in _Description, which
		/// Serialize writes.
		/// </summary>
		[Description("Description")]
		[ReadOnly(false)]
		[Category("Description")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				this._Description = value;
			}
		}
		/// <summary>
		/// Shifts gpConn by the same offset that is passed to the base Move, so the pins follow the
		/// symbol.
		/// </summary>
		public override void Move(PointF move, PointF MouseCordinates, PointF MouseRef)
		{
			this.CachedConnections = null;
			System.Drawing.RectangleF bounds = gp.GetBounds();
			System.Drawing.Drawing2D.Matrix mvector = new System.Drawing.Drawing2D.Matrix();
			
			PointF nmove = new PointF(move.X, move.Y);
			mvector.Translate(nmove.X, nmove.Y);


			this.gpConn.Transform(mvector);

			mvector.Dispose();

			base.Move (move, MouseCordinates, MouseRef);
		}

		/// <summary>
		/// Fits gpConn to the bounds implied by the dragged handle, then lets the base class scale
		/// the rest.
		/// </summary>
		public override void Scale(PointF move, PointF MouseCordinates, PointF MouseRef)
		{
			this.CachedConnections = null;
			RectangleF bounds = gp.GetBounds ();
			RectangleF oldb = bounds;
			Matrix mvector = new Matrix ();
			RectangleF newBounds = bounds;
			switch (SelectedScaleRef)
			{
				// For down and right the current top or left edge stays fixed. For up and left the
				// new edge is measured to the inherited FixedBound.
				case GenericShape.SquareRef.down:
					newBounds.Height = MouseCordinates.Y - bounds.Y;
					break;

				case GenericShape.SquareRef.up:
					newBounds.Y = MouseCordinates.Y;
					newBounds.Height = FixedBound.Y - MouseCordinates.Y;
					break;
				case GenericShape.SquareRef.left:
					newBounds.X = MouseCordinates.X;
					newBounds.Width = FixedBound.X - MouseCordinates.X;
					break;
				case GenericShape.SquareRef.right:
					newBounds.Width = MouseCordinates.X - bounds.X;
					break;
				case GenericShape.SquareRef.corner_ul:
					newBounds.Y = MouseCordinates.Y;
					newBounds.Height = FixedBound.Y - MouseCordinates.Y;

					newBounds.X = MouseCordinates.X;
					newBounds.Width = FixedBound.X - MouseCordinates.X;
					break;
				case GenericShape.SquareRef.corner_ur:
					newBounds.Y = MouseCordinates.Y;
					newBounds.Height = FixedBound.Y - MouseCordinates.Y;

					newBounds.Width = MouseCordinates.X - bounds.X;
					break;
				case GenericShape.SquareRef.corner_bl:
					newBounds.Height = MouseCordinates.Y - bounds.Y;

					newBounds.X = MouseCordinates.X;
					newBounds.Width = FixedBound.X - MouseCordinates.X;
					break;
				case GenericShape.SquareRef.corner_br:
					newBounds.Height = MouseCordinates.Y - bounds.Y;

					newBounds.Width = MouseCordinates.X - bounds.X;
					break;
			}
			// If either new side would be 3 units or less, gpConn is left unchanged, but the base
			// call below still runs.
			if(Math.Abs(newBounds.Width) > 3 && Math.Abs(newBounds.Height) > 3)
			{
				
				PointF scale = new PointF(newBounds.Width / bounds.Width, newBounds.Height / bounds.Height);

                
               	// Matrix calls prepend, so a point is first moved by the old corner, scaled, moved
               	// back, then shifted by the change in top-left corner. Dragging the right edge of
               	// (10, 10, 50, 50) to x = 110 gives scale (2, 1), so x = 60 maps to (60 - 10) * 2
               	// + 10 = 110.
               	mvector.Translate(newBounds.X - bounds.X, newBounds.Y - bounds.Y);
				mvector.Translate(oldb.X, oldb.Y);
				mvector.Scale(scale.X, scale.Y);
				mvector.Translate(-oldb.X, -oldb.Y);


				this.gpConn.Transform(mvector);
			}


			mvector.Dispose();


			base.Scale (move, MouseCordinates, MouseRef);
		}

		/// <summary>
		/// Rotates gpConn about the centre of gp's bounds rather than about Centre, by an angle in
		/// degrees taken from the drag.
		/// </summary>
		public override void Rotate(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef)
		{
			this.CachedConnections = null;
			// calculate radius of the point about the center;
			float Radius = (float)Math.Sqrt(move.X*move.X + move.Y*move.Y) / 2.5f;
			

			// now calculate in which quadrant the mouse is about the centre;
			// change radius sign to reflect the quadrant
			float sign = 0;
			// Later checks override earlier ones, so the sign depends on move.Y alone: +1 when it
			// is positive, -1 when it is zero or negative. A drag of (3, 4) has length 5 and gives
			// +2 degrees.
			if(move.X >=0 && move.Y >= 0)
				sign = 1;
			if(move.X >=0 && move.Y <= 0)
				sign = -1;
			if(move.X <=0 && move.Y >= 0)
				sign = 1;
			if(move.X <=0 && move.Y <= 0)
				sign = -1;


			RectangleF bounds = gp.GetBounds ();
			Matrix mvector = new Matrix ();
            
			PointF mCentre = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2 );
			mvector.RotateAt((float)Radius * sign , mCentre);
			this.gpConn.Transform(mvector);
			mvector.Dispose();

			base.Rotate (move, Centre, MouseCordinates, MouseRef);
		}
		/// <summary>
		/// Rotates gpConn by a fixed number of degrees about the centre of gp's bounds.
		/// </summary>
		public override void Rotate(int Degree)
		{
			this.CachedConnections = null;
			RectangleF bounds = gp.GetBounds ();
			Matrix mvector = new Matrix ();
            
			PointF mCentre = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2 );
			mvector.RotateAt((float)Degree , mCentre);
			this.gpConn.Transform(mvector);
			mvector.Dispose();

			base.Rotate (Degree);
		}
		/// <summary>
		/// Uses the same angle and sign rule as the drag-based Rotate, but pivots on the given
		/// Centre.
		/// </summary>
		public override void RotateAt(PointF move, PointF Centre, PointF MouseCordinates, PointF MouseRef)
		{
			this.CachedConnections = null;
			// calculate radius of the point about the center;
			float Radius = (float)Math.Sqrt(move.X*move.X + move.Y*move.Y) / 2.5f;
			

			// now calculate in which quadrant the mouse is about the centre;
			// change radius sign to reflect the quadrant
			float sign = 0;
			if(move.X >=0 && move.Y >= 0)
				sign = 1;
			if(move.X >=0 && move.Y <= 0)
				sign = -1;
			if(move.X <=0 && move.Y >= 0)
				sign = 1;
			if(move.X <=0 && move.Y <= 0)
				sign = -1;


			RectangleF bounds = gp.GetBounds ();
			Matrix mvector = new Matrix ();
			mvector.RotateAt((float)Radius * sign , Centre);
			this.gpConn.Transform(mvector);
			mvector.Dispose();

			base.RotateAt (move, Centre, MouseCordinates, MouseRef);
		}
		/// <summary>
		/// Flips gpConn about the centre of gp's bounds: xaxis negates X coordinates and yaxis
		/// negates Y coordinates.
		/// </summary>
		public override void Mirror (bool xaxis, bool yaxis)
		{
			this.CachedConnections = null;
			RectangleF bounds = gp.GetBounds ();
			Matrix mvector = new Matrix ();
            
			PointF sdirections = new PointF(1,1);
			if(xaxis)
				sdirections.X = -1;
			if (yaxis)
				sdirections.Y = -1;
			// Prepended order: move the centre to the origin, flip, move back, so the centre of
			// the bounds stays where it was.
			mvector.Translate(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
			mvector.Scale(sdirections.X, sdirections.Y);
			mvector.Translate(-bounds.X - bounds.Width / 2, -bounds.Y - bounds.Height / 2);
			this.gpConn.Transform(mvector);
			mvector.Dispose();

			base.Mirror(xaxis, yaxis);
		}
		
		/// <summary>
		/// Rotates gpConn by whole degrees about the given Centre before passing the call to the
		/// base class.
		/// </summary>
		public override void RotateAt(int Degree, PointF Centre)
		{
			this.CachedConnections = null;
			RectangleF bounds = gp.GetBounds ();
			Matrix mvector = new Matrix ();
			mvector.RotateAt((float)Degree , Centre);
			this.gpConn.Transform(mvector);
			mvector.Dispose();

			base.RotateAt (Degree, Centre);
		}
		/// <summary>
		/// Applies the caller's matrix to the pins and then to the rest of the shape.
		/// </summary>
		public override void MatrixTransform(System.Drawing.Drawing2D.Matrix matr)
		{
			this.CachedConnections = null;
			gpConn.Transform(matr);
			base.MatrixTransform (matr);
		}
		/// <summary>
		/// &amp;&amp; binds before ||, so pins are tested in wire mode whether or not the shape is
		/// selected, and in selection mode only when it is.
		/// </summary>
		public override void MouseMove (System.Windows.Forms.MouseEventArgs e)
		{
			base.MouseMove(e);
			if(_Selected && Commons.Action == Actions.Selection || Commons.Action == Actions.Wire)
			{
				OverPin = IsMouseOverConnection((PointF)e.Location);
				
			}
			else
				OverPin = false;


		}
		/// <summary>
		/// When the base test misses, also accepts points within 3 units of each edge of gpConn's
		/// bounds and within a 6×6 square around each corner, so pins on the outline can still be
		/// picked.
		/// </summary>
		protected override bool DetectRectBounds(System.Drawing.PointF e)
		{

			bool ret = base.DetectRectBounds(e);
			if(ret)
				return true;

			// additional areas to detect connections
			bool conn = false;
			RectangleF bn = gpConn.GetBounds ();
			if(e.X >= bn.X && e.X <= bn.X + bn.Width && e.Y + 3 >= bn.Y && e.Y - 3 <= bn.Y)
				conn = true;
			if(e.X >= bn.X && e.X <= bn.X + bn.Width && e.Y + 3 >= bn.Y + bn.Height && e.Y - 3 <= bn.Y + bn.Height)
				conn = true;
			if(e.X + 3 >= bn.X && e.X - 3 <= bn.X && e.Y >= bn.Y && e.Y <= bn.Y + bn.Height)
				conn = true;
			if(e.X + 3 >= bn.X + bn.Width && e.X - 3 <= bn.X + bn.Width && e.Y >= bn.Y && e.Y <= bn.Y + bn.Height)
				conn = true;

			if(e.X + 3 >= bn.X + bn.Width && e.X - 3 <= bn.X + bn.Width && e.Y + 3 >= bn.Y && e.Y - 3 <= bn.Y)
				conn = true;
			if(e.X + 3 >= bn.X + bn.Width && e.X - 3 <= bn.X + bn.Width && e.Y + 3 >= bn.Y + bn.Height && e.Y - 3 <= bn.Y + bn.Height)
				conn = true;
			if(e.X + 3 >= bn.X && e.X - 3 <= bn.X && e.Y + 3 >= bn.Y && e.Y - 3 <= bn.Y)
				conn = true;
			if(e.X + 3 >= bn.X && e.X - 3 <= bn.X && e.Y + 3 >= bn.Y + bn.Height && e.Y - 3 <= bn.Y + bn.Height)
				conn = true;
			
			
			return conn;
		}
		
		
		
		
		/// <summary>
		/// Bounds of symbol and pins together, using the union only when gpConn has points; the int
		/// casts drop fractions, so 10.7 becomes 10.
		/// </summary>
		public override System.Drawing.Rectangle GetBounds()
		{
			Int32 x1, x2, y1, y2;
			x1 = (int)gp.GetBounds().X; 
			x2 = (int)gp.GetBounds().Width; 
			y1 = (int)gp.GetBounds().Y; 
			y2 = (int)gp.GetBounds().Height;

			if(gpConn.PointCount > 0)
			{
				RectangleF u = RectangleF.Union(gp.GetBounds(), gpConn.GetBounds());
				x1 = (int)u.X;
				x2 = (int)u.Width;
				y1 = (int)u.Y;
				y2 = (int)u.Height;
			}

			
			return new System.Drawing.Rectangle(x1, y1, x2 , y2);
		}

		/// <summary>
		/// Same union as GetBounds, but keeps the fractional coordinates.
		/// </summary>
		public override System.Drawing.RectangleF GetBoundsF()
		{
			float x1, x2, y1, y2;
			x1 = gp.GetBounds().X; 
			x2 = gp.GetBounds().Width; 
			y1 = gp.GetBounds().Y; 
			y2 = gp.GetBounds().Height;

			if(gpConn.PointCount > 0)
			{
				RectangleF u = RectangleF.Union(gp.GetBounds(), gpConn.GetBounds());
				x1 = u.X;
				x2 = u.Width;
				y1 = u.Y;
				y2 = u.Height;
			}

			return new System.Drawing.RectangleF(x1, y1, x2 , y2);
		}
		
		/// <summary>
		/// A point hits when it lies on the outline of either path, widened to SelectPen's width.
		/// </summary>
		public override bool IsOwner(PointF location)
		{
			return gp.IsOutlineVisible(location, SelectPen) || gpConn.IsOutlineVisible(location, SelectPen);

		}
		/// <summary>
		/// A shape whose bounds have zero size counts as inside any rectangle; otherwise overlap or
		/// containment either way counts.
		/// </summary>
		public override bool IsOwner(RectangleF location)
		{
			RectangleF bn = (RectangleF)GetBounds();
			if(bn.Width == 0 && bn.Height == 0)
				return true;
			
			return (location.IntersectsWith(bn) | location.Contains(bn) | bn.Contains(location));
		}




		/// <summary>
		/// Bounds of the pin last found by IsMouseOverConnection.
		/// </summary>
		RectangleF SelectedConnection = new RectangleF();


		/// <summary>
		/// That pin's eight points and types, filled by Draw when OverPin is set.
		/// </summary>
		GraphicsPath SelectedConnectionPath = new GraphicsPath();


		/// <summary>
		/// Splits gpConn into pins of eight points, takes each pin's bounding box and stops at the
		/// first box containing the location. The (10, 0) top pin from the walk example has box
		/// (10, -4, 1, 5).
		/// </summary>
		public bool IsMouseOverConnection(PointF location)
		{

			
			for(int i = 0; i < gpConn.PointCount; i+=8)
			{
				float x1 = float.MaxValue;
				float y1 = float.MaxValue;
				float x2 = float.MinValue;
				float y2 = float.MinValue;
				for(int c = 0; c < 8; c++)
				{
					if(gpConn.PathPoints[i+c].X < x1)
						x1 = gpConn.PathPoints[i+c].X;
					if(gpConn.PathPoints[i+c].Y < y1)
						y1 = gpConn.PathPoints[i+c].Y;
					if(gpConn.PathPoints[i+c].X > x2)
						x2 = gpConn.PathPoints[i+c].X;
					if(gpConn.PathPoints[i+c].Y > y2)
						y2 = gpConn.PathPoints[i+c].Y;
				}
				RectangleF bounds = new RectangleF(x1, y1, x2 - x1, y2 - y1);
               

				if(location.X >= bounds.Left && location.X <= bounds.Right && location.Y >= bounds.Top && location.Y <= bounds.Bottom)
				{

                    

					SelectedConnection = bounds;
					PointF[] pth = new PointF[8];
					byte[] ptp = new byte[8];
					for(int p = 0; p < 8; p++)
					{
						pth[p] = gpConn.PathPoints[i+p];
						ptp[p] = gpConn.PathTypes[i+p];
					}
					SelectedConnectionPath = new GraphicsPath(pth, ptp, FillMode.Alternate);
                    
                    

					return true;
				}
			}
			return false;

		}
		/// <summary>
		/// Pin rectangles, built on first use and set to null by every transform so they are
		/// rebuilt from the moved points.
		/// </summary>
		List<RectangleF> CachedConnections = null;
		/// <summary>
		/// Returns one bounding box per group of eight gpConn points, in path order, computed the
		/// same way as IsMouseOverConnection.
		/// </summary>
		public List<RectangleF> GetAllConnections()
		{
			if(CachedConnections == null)
			{
				CachedConnections = new List<RectangleF>();
				for(int i = 0; i < gpConn.PointCount; i+=8)
				{
					float x1 = float.MaxValue;
					float y1 = float.MaxValue;
					float x2 = float.MinValue;
					float y2 = float.MinValue;
					for(int c = 0; c < 8; c++)
					{
						if(gpConn.PathPoints[i+c].X < x1)
							x1 = gpConn.PathPoints[i+c].X;
						if(gpConn.PathPoints[i+c].Y < y1)
							y1 = gpConn.PathPoints[i+c].Y;
						if(gpConn.PathPoints[i+c].X > x2)
							x2 = gpConn.PathPoints[i+c].X;
						if(gpConn.PathPoints[i+c].Y > y2)
							y2 = gpConn.PathPoints[i+c].Y;
					}
					RectangleF bounds = new RectangleF(x1, y1, x2 - x1, y2 - y1);
					CachedConnections.Add(bounds);
				}

			}
			return CachedConnections;
		}
		/// <summary>
		/// The index follows pin order in gpConn. An index at or past the end returns an empty
		/// rectangle instead of throwing.
		/// </summary>
		public RectangleF GetConnectionAt(int index)
		{
			if(CachedConnections == null)
				GetAllConnections();

			if(index >= CachedConnections.Count)
				return new RectangleF(0,0,0,0);

			return CachedConnections[index];
		}
		/// <summary>
		/// Prints in the normal colour with translucent pins and tags, leaving out the hover, pin
		/// highlight and resize marks used on screen.
		/// </summary>
		public void DrawForPrinting(Graphics g)
		{
			
			PointF l1 = new PointF(_Location1.X - 50,_Location1.Y - 50);
			PointF l2 = new PointF(_Location2.X - 50,_Location2.Y - 50);
			
			Pen p1 = Pens.Black;
			
			IsPointSelected = false;
			p1 = Pens.Black;
			if(((SolidBrush)PathBrush).Color != NormalPen.Color)
			{
				PathBrush.Dispose();
				PathBrush = new SolidBrush(NormalPen.Color);
			}

			g.FillPath(PathBrush, this.gp);
			g.FillPath(this.PrintingConnBrush, gpConn);
			RectangleF bounds0 = gp.GetBounds ();

			foreach(Tag t in _Tag)
			{
				t.Draw(g, bounds0);
			}		
			
		}


	}
}

/*
 * A Windows Forms control that draws a series of 2D vector-field frames as arrows on a grid.
 * SetData takes the u and v component grids for each frame, along with x and y coordinates. It
 * turns each cell into an angle and a log-scaled magnitude, and rescales the coordinates to 0..1.
 * OnPaint draws the frame and title through drawAxis, then one arrow per cell of the frame at
 * CurrentFrame, coloured by its magnitude. NextFrame and PrevFrame step CurrentFrame around the
 * frame list and repaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FieldChart {
	public class FieldChart: System.Windows.Forms.Control {

		/// <summary>
		/// The control owns titleFont and the gradient pens, so they are released here, but only
		/// when disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			if( disposing ) {
				titleFont.Dispose();
				foreach( Pen pen in gradient )
					pen.Dispose();
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		private Color borderColor = Color.Black;
		private int borderWidth = 1;
		private Color insideColor = Color.LightGray;

		private Color gridColor = Color.Black;
		private int gridWidth = 1;

		/// <summary>
		/// alfa holds each frame's arrow angles in radians and lenScaled its log-scaled magnitudes;
		/// the initial 1x1 frames let OnPaint run before SetData is called.
		/// </summary>
		private List<double[, ]> alfa = new List<double[, ]> { new double[1, 1] },
			lenScaled = new List<double[, ]> { new double[1, 1] };

		double[] x = new double[1], y = new double[1];

		private List<string> title = new List<string> { "Title" };
		public int CurrentFrame = 0;

		/// <summary>
		/// Eleven pens, indexed by normalized magnitude times 10, so a normalized length of 1.0
		/// selects index 10.
		/// </summary>
		Pen[] gradient = new Pen[] { new Pen(Color.DarkGreen), new Pen(Color.Green), new Pen(Color.DarkCyan), new Pen(Color.Cyan),
			new Pen(Color.DarkBlue), new Pen(Color.Blue), new Pen(Color.DarkViolet), new Pen(Color.DarkRed),
			new Pen(Color.Red), new Pen(Color.Orange), new Pen(Color.OrangeRed),};

		Font titleFont = new Font("Arial", 10, FontStyle.Regular);

		/// <summary>
		/// Pixel margins around the inner plot rectangle; topInset leaves the band where the title
		/// is drawn.
		/// </summary>
		int topInset = 30, bottomInset = 10, leftInset = 10, rightInset = 10;

		/// <summary>
		/// Extremes start at opposite limits so the first compared value replaces each of them.
		/// </summary>
		double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue,
			minLen = double.MaxValue, maxLen = double.MinValue;

		public FieldChart()
			: base() {
			InitializeComponent();
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
			// With UserPaint and double buffering, all drawing happens in OnPaint into an
			// off-screen buffer, which reduces flicker.
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
		}

		public void SetData( List<double[, ]> u, List<double[, ]> v, double[] x, double[] y, List<string> title ) {
			// Frame 0 of u and v must have x.Length rows and y.Length columns, and there must be
			// at least one frame.
			if( u.Count == 0 || u.Count != v.Count || x.Length != u[ 0 ].GetLength( 0 ) ||
				y.Length != u[ 0 ].GetLength( 1 ) || x.Length != v[ 0 ].GetLength( 0 ) || y.Length != v[ 0 ].GetLength( 1 ) )
				throw new Exception( "Array dimensions don't match" );

			// Reset ranges so a repeated call does not keep extremes from earlier data.
			minX = minY = minLen = double.MaxValue;
			maxX = maxY = maxLen = double.MinValue;

			for( int i = 0; i < x.Length; i++ ) {
				minX = Math.Min( minX, x[ i ] );
				maxX = Math.Max( maxX, x[ i ] );
			}

			for( int i = 0; i < y.Length; i++ ) {
				minY = Math.Min( minY, y[ i ] );
				maxY = Math.Max( maxY, y[ i ] );
			}


			alfa = new List<double[, ]>();
			lenScaled = new List<double[, ]>();

			for( int zi = 0; zi < u.Count; zi++ ) {
				alfa.Add( new double[ u[ zi ].GetLength( 0 ), u[ zi ].GetLength( 1 ) ] );
				lenScaled.Add( new double[ u[ zi ].GetLength( 0 ), u[ zi ].GetLength( 1 ) ] );
			}

			// Clones are normalized below, leaving the caller's coordinate arrays unchanged.
			this.x = (double[])x.Clone();
			this.y = (double[])y.Clone();
			this.title = title;

			for( int zi = 0; zi < u.Count; zi++ )
				for( int xi = 0; xi < u[ zi ].GetLength( 0 ); xi++ )
					for( int yi = 0; yi < u[ zi ].GetLength( 1 ); yi++ ) {
						// Atan2(v, u) gives an angle in -π..π; for example u=0, v=1 gives π/2.
						alfa[ zi ][ xi, yi ] = Math.Atan2( v[ zi ][ xi, yi ], u[ zi ][ xi, yi ] );
						// Magnitude goes through a signed natural log: u=3, v=4 gives 5, then
						// about 1.609. Magnitudes below 1 become negative.
						lenScaled[ zi ][ xi, yi ] = toLogScale( Math.Sqrt( u[ zi ][ xi, yi ] * u[ zi ][ xi, yi ] + v[ zi ][ xi, yi ] * v[ zi ][ xi, yi ] ) );
						// minLen and maxLen span all frames, so colours are comparable between
						// frames.
						minLen = Math.Min( minLen, lenScaled[ zi ][ xi, yi ] );
						maxLen = Math.Max( maxLen, lenScaled[ zi ][ xi, yi ] );
					}

			// Min-max scaling: x = {2, 4, 6} becomes {0, 0.5, 1}; if all values are equal, every
			// entry becomes 0.
			for( int i = 0; i < x.Length; i++ )
				this.x[ i ] = maxX > minX ? (x[ i ] - minX) / (maxX - minX) : 0;

			for( int i = 0; i < y.Length; i++ )
				this.y[ i ] = maxY > minY ? (y[ i ] - minY) / (maxY - minY) : 0;


			CurrentFrame = 0;
		}

		/// <summary>
		/// Zero returns 0 instead of Log(0), which is negative infinity.
		/// </summary>
		double toLogScale( double num ) {
			if( num == 0 ) return 0;
			return Math.Sign( num ) * Math.Log( Math.Abs( num ) );
		}

		protected override void OnPaint( PaintEventArgs pe ) {
			Graphics g = pe.Graphics;

			Rectangle insideRect = new Rectangle( leftInset, topInset, Width - leftInset - rightInset, Height - topInset - bottomInset );
			drawAxis( g, insideRect );

			// Arrow length is four times the control size per cell; for example, Width 400 with 20
			// columns gives dx = 80.
			double dx = (Width / (double)alfa[ CurrentFrame ].GetLength( 0 )) * 4,
				dy = (Height / (double)alfa[ CurrentFrame ].GetLength( 1 )) * 4;

			for( int xi = 0; xi < alfa[ CurrentFrame ].GetLength( 0 ); xi++ )
				for( int yi = 0; yi < alfa[ CurrentFrame ].GetLength( 1 ); yi++ ) {
					// The base point leaves a dx (or dy) margin on each side. The shaft has length
					// dx along the angle, and each barb has length dx/4. The right barb's sin/cos
					// form equals the direction alfa+π/6, so subtracting both barbs from the tip
					// gives a head opening 30° to each side.
					float x0 = (float)(leftInset + dx + x[ xi ] * (Width - leftInset - rightInset - 2 * dx)),
						y0 = (float)(topInset + dy + y[ yi ] * (Height - topInset - bottomInset - 2 * dy)),
						xUp = (float)(dx * Math.Cos( alfa[ CurrentFrame ][ xi, yi ] )),
						yUp = (float)(dx * Math.Sin( alfa[ CurrentFrame ][ xi, yi ] )),
						xLeft = (float)(dx / 4 * Math.Cos( alfa[ CurrentFrame ][ xi, yi ] - Math.PI / 6 )),
						yLeft = (float)(dx / 4 * Math.Sin( alfa[ CurrentFrame ][ xi, yi ] - Math.PI / 6 )),
						xRight = (float)(dx / 4 * Math.Sin( Math.PI / 3 - alfa[ CurrentFrame ][ xi, yi ] )),
						yRight = (float)(dx / 4 * Math.Cos( Math.PI / 3 - alfa[ CurrentFrame ][ xi, yi ] ));
					// Example: minLen 0, maxLen 2 and a value of 1 give 0.5, which selects
					// gradient[5].
					double len = maxLen > minLen ? (lenScaled[ CurrentFrame ][ xi, yi ] - minLen) / (maxLen - minLen) : 0;
					Pen p = gradient[ (int)(10 * len) ];

					g.DrawLine( p, x0, y0, x0 + xUp, y0 + yUp );
					g.DrawLine( p, x0 + xUp, y0 + yUp, x0 + xUp - xLeft, y0 + yUp - yLeft );
					g.DrawLine( p, x0 + xUp, y0 + yUp, x0 + xUp - xRight, y0 + yUp - yRight );
				}




			// Calling the base raises the Paint event for subscribers after the arrows are drawn.
			base.OnPaint( pe );
		}

		/// <summary>
		/// Draws the outer border, the filled inner area and the title. The title is centred over
		/// the inner rectangle and within the topInset band. Grid lines are placed at quarter
		/// positions using integer division.
		/// </summary>
		private void drawAxis( Graphics g, Rectangle insideRect ) {
			using( Pen borderPen = new Pen( borderColor, borderWidth ) )
				g.DrawRectangle( borderPen, 0, 0, Width - 1, Height - 1 );
			using( Brush brush = new SolidBrush( insideColor ) )
				g.FillRectangle( brush, insideRect );
			using( Pen borderPen = new Pen( borderColor ) ) {
				g.DrawRectangle( borderPen, insideRect );
				// The title is indexed by CurrentFrame, so the list passed to SetData needs an
				// entry for each frame.
				SizeF titleSize = g.MeasureString( title[ CurrentFrame ], titleFont );
				PointF textPosition = new PointF( insideRect.Left + (insideRect.Width / 2) - (titleSize.Width / 2),
					((topInset / 2) - (titleSize.Height / 2)) );
				g.DrawString( title[ CurrentFrame ], titleFont, Brushes.Black, textPosition.X,
					textPosition.Y );
			}

			using( Pen gridPen = new Pen( gridColor, gridWidth ) ) {
				g.DrawLine( gridPen, insideRect.Left + (insideRect.Width / 4), insideRect.Top, insideRect.Left + (insideRect.Width / 4), insideRect.Bottom );
				g.DrawLine( gridPen, insideRect.Left + (insideRect.Width / 2), insideRect.Top, insideRect.Left + (insideRect.Width / 2), insideRect.Bottom );
				g.DrawLine( gridPen, insideRect.Left + ((insideRect.Width * 3) / 4), insideRect.Top, insideRect.Left + ((insideRect.Width * 3) / 4), insideRect.Bottom );
			}
			using( Pen gridPen = new Pen( gridColor, gridWidth ) ) {
				g.DrawLine( gridPen, insideRect.Left, insideRect.Top + (insideRect.Height / 4), insideRect.Right, insideRect.Top + (insideRect.Height / 4) );
				g.DrawLine( gridPen, insideRect.Left, insideRect.Top + (insideRect.Height / 2), insideRect.Right, insideRect.Top + (insideRect.Height / 2) );
				g.DrawLine( gridPen, insideRect.Left, insideRect.Top + ((insideRect.Height * 3) / 4), insideRect.Right, insideRect.Top + ((insideRect.Height * 3) / 4) );
			}
		}

		public void NextFrame() {
			// The index wraps forward: with 3 frames, 2 becomes 0.
			CurrentFrame = (CurrentFrame + 1) % alfa.Count;
			Invalidate();
		}
		
		public void PrevFrame() {
			// Adding alfa.Count keeps the operand non-negative before the modulo: with 3 frames, 0
			// becomes 2.
			CurrentFrame = (CurrentFrame - 1 + alfa.Count) % alfa.Count;
			Invalidate();
		}

	}
}

/*
 * Draws the designer's horizontal and vertical rulers and holds their appearance settings. Each
 * color setter replaces its SolidBrush, disposing the old one, and then repaints the owner. Both
 * paint methods fill a background, inset the ruler by Margin and shade any part under a
 * ruler-selection drag; the horizontal ruler also shades the area past the page's right edge. They
 * then step along the grid, drawing short pins and numbered major ticks. BandCollection.Rebuild
 * sets the owner's CF and CE from Visible, and a zero value makes the matching paint method
 * return.
 */
using System.ComponentModel;
using C1.Win.C1Report;
using C1.Win.ElteRo.Util;
using C1.Util.Localization;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace C1.Win.ElteRo
{
	/// <summary>
	/// Lets property grids expand the ruler so its settings can be edited in place.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]

	public class Ruler
	{
		/// <summary>
		/// Pixels trimmed from each side across the ruler's thickness, so a ruler 20 pixels thick
		/// draws a 14-pixel strip.
		/// </summary>
		internal const int Margin = 3;
		/// <summary>
		/// Static and shared by every Ruler. The first constructor builds it to center tick labels
		/// in their boxes, with wrapping allowed and no clipping, so a label wider than its box
		/// still shows.
		/// </summary>
		internal static StringFormat TickFormat;

		//----------------------------------------------------------
		#region ** fields

		private SolidBrush _backBrush, _emptyBrush, _foreBrush, _pinBrush, _highlightBrush;
		private Border3DStyle _borderStyle;
		private Font _font;
		private ShowRulerFlags _visible;
		private bool _allowSelection;

		#endregion

		//----------------------------------------------------------
		#region ** ctor

		private ElteRo _owner;
		internal Ruler(ElteRo owner)
		{
			// shared string format
			if (TickFormat == null)
			{
				TickFormat = new StringFormat();
				TickFormat.Alignment = StringAlignment.Center;
				TickFormat.LineAlignment = StringAlignment.Center;
				TickFormat.FormatFlags &= ~StringFormatFlags.NoWrap;
				TickFormat.FormatFlags |= StringFormatFlags.NoClip;
			}

			// defaults
			_owner = owner;
			// _owner must be set before the property setters below, because every setter except
			// AllowSelection calls back into the owner; the setters also create the brushes that
			// the getters read.
			_font = new Font("Tahoma", 7);
			BackColor = SystemColors.Window;
			ForeColor = SystemColors.WindowText;
			Highlight = SystemColors.Info;
			BackColorEmpty = SystemColors.ControlDark;
			BorderStyle = Border3DStyle.SunkenInner;
			Visible = ShowRulerFlags.Both;
			AllowSelection = true;
		}

		#endregion

		//----------------------------------------------------------
		#region ** object model

		[DefaultValue(Border3DStyle.SunkenInner)]
		[C1Description("RBorderStyle", "Gets or sets the style of the border drawn around the ruler.")]
		public Border3DStyle BorderStyle
		{
			get
			{
				return _borderStyle;
			}
			set
			{
				_borderStyle = value;
				_owner.Invalidate();
			}
		}
		[C1Description("RFont", "Gets or sets the font used to paint values on the ruler.")]
		[DefaultValue(typeof(Font), "Tahoma, 7pt")]
		public Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
				_owner.Invalidate();
			}
		}
		[C1Description("RBackColor", "Gets or sets the background color of the ruler over the page.")]
		[DefaultValue(typeof(Color), "Window")]
		public Color BackColor
		{
			get
			{
				return this._backBrush.Color;
			}
			set
			{
				if (this._backBrush != null) this._backBrush.Dispose();
				this._backBrush = new SolidBrush(value);
				_owner.Invalidate();
			}
		}
		[C1Description("RBackColorEmpty", "Gets or sets the background color of the ruler beyond the edge of the page.")]
		[DefaultValue(typeof(Color), "ControlDark")]
		public Color BackColorEmpty
		{
			get
			{
				return _emptyBrush.Color;
			}
			set
			{
				if (_emptyBrush != null) _emptyBrush.Dispose();
				_emptyBrush = new SolidBrush(value);
				_owner.Invalidate();
			}
		}
		[C1Description("RHighlight", "Gets or sets the color used to highlight the ruler during selection.")]
		[DefaultValue(typeof(Color), "Info")]
		public Color Highlight
		{
			get
			{
				return _highlightBrush.Color;
			}
			set
			{
				if (_highlightBrush != null) _highlightBrush.Dispose();
				_highlightBrush = new SolidBrush(value);
				_owner.Invalidate();
			}
		}
		[C1Description("RForeColor", "Gets or sets the color used to paint values on the ruler.")]
		[DefaultValue(typeof(Color), "WindowText")]
		public Color ForeColor
		{
			get
			{
				return this._foreBrush.Color;
			}
			set
			{
				if (this._foreBrush != null) this._foreBrush.Dispose();
				this._foreBrush = new SolidBrush(value);
				if (this._pinBrush != null) this._pinBrush.Dispose();
				// Pins use the fore color at alpha 100 of 255, so they draw fainter than the
				// numbers.
				this._pinBrush = new SolidBrush(Color.FromArgb(100, value));
				_owner.Invalidate();
			}
		}
		[C1Description("RVisible", "Specifies whether the ruler should be displayed.")]
		[DefaultValue(ShowRulerFlags.Both)]
		public ShowRulerFlags Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				// BandCollection.Rebuild reads this value to set the ruler thicknesses.
				_owner.Refresh();
			}
		}

		[C1Description("RAllowSelection", "Specifies whether the ruler can be used for field selection.")]
		[DefaultValue(true)]
		public bool AllowSelection
		{
			get { return _allowSelection; }
			// The value is only stored; this setter does not repaint.
			set { _allowSelection = value; }
		}

		#endregion

		//----------------------------------------------------------
		#region ** rendering

		internal void PaintHorizontal(Graphics g)
		{
			// CF is 0 when Rebuild found the Horizontal flag off.
			if (_owner.CF == 0) return;

			// adjust grid units
			Point gridOffset = _owner.Grid.AT;
			int gridUnit = _owner.Grid.AU;

			// get ruler rectangle
			Rectangle rc = new Rectangle(0, 0, 32000, _owner.CF);

			// paint background to prevent artifacts
			g.FillRectangle(_owner.CT, rc);
			// paint horizontal ruler in a narrower area to prevent artifacts
			Rectangle rc1 = rc;
			// The ruler itself starts after the vertical ruler's width CE, so the corner gets only
			// the background fill.
			rc1.X += _owner.CE;
			rc1.Width = 32000;
			rc1.Inflate(0, -Margin);
			g.FillRectangle(_backBrush, rc1);
			I.il(g, rc1, BorderStyle);

			// paint extra range (beyond right page edge and on highlighted area)
			if (_owner.CB != null)
			{
				// paint everything beyond right page edge
				Layout layout = _owner.CB.Layout;
				// right is the page's printable right edge relative to rc1, shifted by the
				// horizontal scroll. With a 600-pixel printable width and ScrollPosition.X of
				// -100, everything from 500 pixels onward gets the empty color; nothing is shaded
				// when right is not positive.
				double pageWidth = layout.PageSize.Width - layout.MarginLeft - layout.MarginRight;
				int right = _owner.ScrollPosition.X + _owner.ToPixelsX(pageWidth);
				if (right > 0)
				{
					Rectangle rc2 = rc1;
					rc2.X = rc1.X + right;
					g.FillRectangle(_emptyBrush, rc2);
				}
			}

			// paint highlight area
			if (_owner.CI.EZ == DragMode.Mode7)
			{
				Rectangle rcHighlight = _owner.CI.F0;
				// Only a CI.F0 rectangle as tall as the whole owner counts. It is clipped to the
				// ruler strip, and the border is redrawn because the fill covers it.
				if (rcHighlight.Height == _owner.Height && rcHighlight.Width > 0)
				{
					rcHighlight.Intersect(rc1);
					if (rcHighlight.Width > 0)
					{
						g.FillRectangle(_highlightBrush, rcHighlight);
						I.il(g, rc1, BorderStyle);
					}
				}
			}

			// adjust grid units
			int delta = gridOffset.X;
			// rcGrid becomes a box twice the strip height wide, centered on the scrolled grid
			// origin; each step moves it by gridOffset.X, so tick n is centered n steps to the
			// right.
			Rectangle rcGrid = rc1;
			rcGrid.Offset(_owner.ScrollPosition.X, 1);
			rcGrid.Width = 0;
			rcGrid.Inflate(rcGrid.Height, 0);

			// paint grid numbers
			int cGrid = 1;
			// The loop ends only when a tick box starts past the clip's right edge. Ticks left of
			// the ruler start are skipped but still counted, so numbering stays tied to the grid
			// origin while scrolled.
			while (true)
			{
				// update rcGrid
				rcGrid.Offset(delta, 0);

				// check that we are on the visible area
				if (rcGrid.Left > rc1.Left)
				{
					if (rcGrid.Left > g.ClipBounds.Right) break;

					// paint numbers
					if ((cGrid % gridUnit) != 0)
					{
						// draw small pins
						Rectangle rcPin = rcGrid;
						// With gridUnit 10, ticks 1 to 4 and 6 to 9 get 1-pixel pins, tick 5 gets
						// a 4-pixel pin and tick 10 shows the number 1. With gridUnit 1 every tick
						// is numbered, so the modulo by gridUnit/2 = 0 is never reached.
						rcPin.X = (rcGrid.Left + rcGrid.Right) / 2;
						rcPin.Y = (rcGrid.Top + rcGrid.Bottom) / 2 - 1;
						rcPin.Width = 1;
						rcPin.Height = (cGrid % (gridUnit/2)) != 0 ? 1 : 4;
						g.FillRectangle(_pinBrush, rcPin);
					}
					else
					{
						// draw big numbers
						int i = cGrid / gridUnit;
						g.DrawString(i.ToString(), _font, _foreBrush, rcGrid, TickFormat);
					}
				}

				// go to next number on the grid
				cGrid++;
			}

			// draw bottom and right lines to match report designer
			rc1.X = _owner.CE - 1;
			rc1.Y = rc.Bottom - 1;
			rc1.Height = 1;
			g.FillRectangle(_owner.CV, rc1);
		}

		/// <summary>
		/// Paints the vertical ruler within the caller's bounds. Ticks are counted from the top of
		/// bounds, so each call numbers from zero at its own top.
		/// </summary>
		internal void PaintVertical(Graphics g, Rectangle bounds)
		{
			// make sure there is a vertical ruler
			if (_owner.CE == 0) return;

			// adjust grid size
			Point gridOffset = _owner.Grid.AT;
			int gridUnit = _owner.Grid.AU;

			// get ruler rectangle
			Rectangle rc = bounds;
			rc.X = 0;
			rc.Width = _owner.CE;

			// paint background to prevent artifacts
			g.FillRectangle(_owner.CT, rc);
			// paint vertical ruler in a narrower area to prevent artifacts
			Rectangle rc1 = rc;
			rc1.Inflate(-Margin, -1);
			// Strips 5 pixels high or less after the inset get no background, highlight or ticks.
			if (rc1.Height > 5)
			{
				g.FillRectangle(_backBrush, rc1);
				I.il(g, rc1, BorderStyle);

				// draw highlight
				if (_owner.CI.EZ == DragMode.Mode7)
				{
					Rectangle rcHighlight = _owner.CI.F0;
					if (rcHighlight.Width == _owner.Width && rcHighlight.Height > 0)
					{
						rcHighlight.Intersect(rc1);
						if (rcHighlight.Height > 0)
						{
							g.FillRectangle(_highlightBrush, rcHighlight);
							I.il(g, rc1, BorderStyle);
						}
					}
				}

				// adjust grid units
				int delta = gridOffset.Y;
				// Unlike the horizontal ruler, rcGrid has no scroll offset: it is a box twice the
				// ruler width tall, centered on rc's top, and moves down gridOffset.Y per tick.
				Rectangle rcGrid = rc;
				rcGrid.Height = 0;
				rcGrid.Inflate(0, rcGrid.Width);

				// paint grid numbers
				int cGrid = 1;
				// The loop stops at the first tick whose box reaches the inset strip's bottom, so
				// labels never spill below bounds.
				while (true)
				{
					// update rcGrid
					rcGrid.Offset(0, delta);

					// quit if rectangle is completely out of visible area
					if (rcGrid.Bottom >= rc1.Bottom) break;

					// number appears?
					// no: don't care
					// yes: paint only label that is visible
					if (rcGrid.Bottom > rc1.Top)
					{
						if ((cGrid % gridUnit) != 0)
						{
							// draw small pins
							Rectangle rcPin = rcGrid;
							rcPin.X = (rcGrid.Left + rcGrid.Right) / 2;
							rcPin.Y = (rcGrid.Top + rcGrid.Bottom) / 2;
							rcPin.Width = (cGrid % (gridUnit/2)) != 0 ? 1 : 4;
							rcPin.Height = 1;
							g.FillRectangle(_pinBrush, rcPin);
						}
						else
						{
							// draw big numbers
							int i = cGrid / gridUnit;
							g.DrawString(i.ToString(CultureInfo.CurrentCulture), _font, _foreBrush, rcGrid, TickFormat);
						}
					}

					// go to next number on the grid
					cGrid++;
				}
			}

			// draw bottom and right lines to match report designer
			if (rc1.Height > 0)
			{
				// Restores the height removed by the inset and draws a 1-pixel line on rc's right
				// edge.
				rc1.Inflate(0, 1);
				rc1.X = rc.Right - 1;
				rc1.Width = 1;
				g.FillRectangle(_owner.CV, rc1);
			}
		}

		#endregion
	}
}

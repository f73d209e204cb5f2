/*
 * A report line element that stores a line type, dash style, thickness and an optional arrowhead
 * at each end, and writes and reads them after the base region data. Draw works out the two end
 * points (Panf, Pend) from the region for the current line type and converts them to device
 * pixels. It pulls the line back behind pointed arrowheads, strokes it, then draws the heads.
 * GetArrowPoints and GetPointOnLine read Panf and Pend, so they only match the current geometry
 * once Draw has set them. The options byte holds the line type in its low four bits and the
 * TL_FIT_LINE and TL_ARROWS flags above them.
 */
using System;
using System.IO;
using SYRIVO.Net.DM.Druck;
using static RepDllNet.btRepStdNet;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace RepDllNet
{
	public class btLinieNet : btBereichNet 
	{
		/// <summary>
		/// Line types occupy the low four bits of options, which is what LineType masks with 0x0F.
		/// </summary>
		public const uint TL_L_DIAG		= 1U;// diagonale durchgehende Linie von links oben nach rechts unten
		public const uint TL_R_DIAG		= 2U;// diagonale durchgehende Linie von rechts oben nach links unten
		public const uint TL_H_CENTER		= 3U;// durchgehende horiziontale Linie in Mitte des Boxes
		public const uint TL_V_CENTER		= 4U;// durchgehende vertikale Linie in Mitte des Boxes
		// Linie: wenn gesetzt: Linie wird auch angepasst wenn die Objektgroesse ermittelt wird
		public const uint TL_FIT_LINE		= 16U;
		// Linie: wenn gesetzt: an beide Enden der Linie koennen Pfeile gezeichnet werden
		public const uint TL_ARROWS		= 32U;
		/// <summary>
		/// Works out to 3 | 16 = 19, which still fits in the byte options field.
		/// </summary>
		public const uint TL_STANDARD		= TL_H_CENTER | TL_FIT_LINE;

		// Linie: Pfeiloptionen
		public const uint		ARROW_LEFT		= 0U;	// linker Pfeil
		/// <summary>
		/// These values index the arrow array: 0 is the head at Panf and 1 is the head at Pend.
		/// </summary>
		public const uint		ARROW_RIGHT		= 1U;	// rechter Pfeil

		// Linie: Pfeiltypen
		public const uint		END_NONE		= 0U;	// kein Pfeil
		/// <summary>
		/// Types 1 to 3 are the pointed heads that make Draw shorten the line. END_CIRCLE and
		/// END_LINE leave the stroke at full length.
		/// </summary>
		public const uint		END_ARROW		= 1U;   // ausgefuellte Spitze
		public const uint		END_ARROW1		= 2U;   // normale Spitze
		public const uint		END_ARROW2		= 3U;   // oben offen
		public const uint		END_CIRCLE		= 4U;   // Kreis
		public const uint		END_LINE		= 5U;   // nur Linien
		// private members
		private byte options;
		private DashStyle style;
		private uint dicke;
		/// <summary>
		/// Set by Draw in device pixels, not in the region's coordinates.
		/// </summary>
		private zPointNet Panf;
		private zPointNet Pend;
		private REP_LINE_ARROW[] arrow;


		// construction / destruction
		public btLinieNet()
		{
			Art = 6U;
			// defaults
			options = (byte)TL_STANDARD;
			Init();
		}
		public btLinieNet(btLinieNet Obj):base(Obj)
		{
			Art = 6U;
			options = (byte)TL_STANDARD;
			// The copy constructor does not call Init, so arrow is allocated here before the
			// source's arrow data is copied into it.
			arrow = new REP_LINE_ARROW[2];
			// Copies only the settings reachable through accessors; arrow data is copied only if
			// the source's options carry TL_ARROWS.
			Anpassen(Obj.Anpassen());
			Dicke (Obj.Dicke());
			// These setters call Draw with a null Graphics, which returns at once, so copying
			// never paints anything.
			LineType (Obj.LineType(), null);
			LineStyle (Obj.LineStyle(), null);
			if ((Obj.Options() & TL_ARROWS) == TL_ARROWS)
			{
				options |= (byte)TL_ARROWS;
				Obj.LineArrowType (ARROW_LEFT, out arrow[0]);
				Obj.LineArrowType (ARROW_RIGHT, out arrow[1]);
			}
		}
		// methods
		public void Init()
		{
			style = DashStyle.Solid;
			dicke = 0x1;
			arrow = new REP_LINE_ARROW[2];
			for (int i = 0; i < 2; i++)
			{
				arrow[i] = new REP_LINE_ARROW();
				arrow[i].breite = 0;
				arrow[i].laenge = 0;
				arrow[i].typ = 0;
			}
			Style.Set(16384U);
		}

		/// <summary>
		/// Returns 0 on any failure, otherwise the base class result. The two arrow records are
		/// written only when TL_ARROWS is set, so Read relies on the same flag to stay in step with
		/// the stream.
		/// </summary>
		public override int Write(BinaryWriter bw, int Mode = 0)
		{
			int ret = 0;
			if ((ret = base.Write(bw, Mode)) != 0)
			{
				PeldeMex.ElmevexREP_LINIE tmpLinie;
				tmpLinie.options = options;
				tmpLinie.style = (int)style;
				tmpLinie.dicke = dicke;
				if (!PeldeMex.RdWrUtil.Write_REP_LINIE(bw, ref tmpLinie))
					return 0;
				if ((options & TL_ARROWS) != 0)
				{
					PeldeMex.ElmevexREP_LINE_ARROW tmpArr;
					tmpArr.breite = arrow[0].breite;
					tmpArr.laenge = arrow[0].laenge;
					tmpArr.typ = arrow[0].typ;
					if (!PeldeMex.RdWrUtil.Write_REP_LINE_ARROW(bw, ref tmpArr))
						return 0;
					tmpArr.breite = arrow[1].breite;
					tmpArr.laenge = arrow[1].laenge;
					tmpArr.typ = arrow[1].typ;
					if (!PeldeMex.RdWrUtil.Write_REP_LINE_ARROW(bw, ref tmpArr))
						return 0;
				}
			}
			return ret;
		}
		/// <summary>
		/// Reads fields in the same order Write emits them. The arrow entries it fills must already
		/// exist, which both constructors ensure.
		/// </summary>
		public override int Read(BinaryReader br, int Mode = 0)
		{
			int ret = 0;
			if ((ret = base.Read(br, Mode)) != 0)
			{
				PeldeMex.ElmevexREP_LINIE tmpLinie;
				tmpLinie = PeldeMex.RdWrUtil.Read_REP_LINIE(br);
				options = tmpLinie.options;
				style = (DashStyle)tmpLinie.style;
				dicke = tmpLinie.dicke;
				if ((options & TL_ARROWS) != 0)
				{
					PeldeMex.ElmevexREP_LINE_ARROW tmpArr;
					tmpArr = PeldeMex.RdWrUtil.Read_REP_LINE_ARROW(br);
					arrow[0].breite = tmpArr.breite;
					arrow[0].laenge = tmpArr.laenge;
					arrow[0].typ = tmpArr.typ;
					tmpArr = PeldeMex.RdWrUtil.Read_REP_LINE_ARROW(br);
					arrow[1].breite = tmpArr.breite;
					arrow[1].laenge = tmpArr.laenge;
					arrow[1].typ = tmpArr.typ;
				}
			}
			return ret;
		}

		public override void Draw(Graphics g)
		{
			if(g == null) return;
			// wieder erzeugen/ankoerpen
			ReOrgObj(g);
			if (RepGlobNet.GetFontList().IsCalcOnly())
				return;
			// gegebenenfalls den Rahmen zeichnen
			DrawBereich (g, Bereich);

			uint lt = LineType();
			switch (lt)
			{
				case TL_L_DIAG:
					Panf = BLinksOben(); Pend = BRechtsUnten();break;
				case TL_R_DIAG:
					Panf = new zPointNet(BX2(), BY1()); Pend = new zPointNet(BX1(), BY2());break;
				case TL_H_CENTER:
					Panf = BLinksOben(); Pend = BRechtsUnten();
					// Centres the stroke vertically in the region. For example, top 100, height 40
					// and dicke 4 give y = 100 + 20 - 2 = 118 for both ends.
					Panf.y = Pend.y = Panf.y + Height()/2 - (int)dicke/2;break;
				case TL_V_CENTER:
					Panf = BLinksOben(); Pend = BRechtsUnten();
					Panf.x = Pend.x = Panf.x + Width()/2 - (int)dicke/2;break;
			}
			// Pfeile zeichnen
			zPointNet arrowSize = new zPointNet((int)arrow[0].laenge, (int)arrow[1].laenge);
			Panf.x = (int)RepGlobNet.LoMMcoToDPx((uint)Panf.x, RepGlobNet.GetFontList().GetCalcDisplay(g));
			Panf.y = (int)RepGlobNet.LoMMcoToDPy((uint)Panf.y, RepGlobNet.GetFontList().GetCalcDisplay(g));
			Pend.x = (int)RepGlobNet.LoMMcoToDPx((uint)Pend.x, RepGlobNet.GetFontList().GetCalcDisplay(g));
			Pend.y = (int)RepGlobNet.LoMMcoToDPy((uint)Pend.y, RepGlobNet.GetFontList().GetCalcDisplay(g));
			arrowSize.x = (int)RepGlobNet.LoMMcoToDPx((uint)arrowSize.x, RepGlobNet.GetFontList().GetCalcDisplay(g));
			arrowSize.y = (int)RepGlobNet.LoMMcoToDPy((uint)arrowSize.y, RepGlobNet.GetFontList().GetCalcDisplay(g));
			zPointNet start = Panf, end = Pend;
			// For pointed heads, the drawn line stops 0.75 of the head length short of its end, so
			// a thick stroke does not show past the tip. A 20 px head puts the line end 15 px back
			// along the line. Panf and Pend stay unchanged for the arrow geometry.
			if ((options & TL_ARROWS) != 0)
			{
				if(arrow[0].typ < END_CIRCLE && arrow[0].typ > END_NONE)
				{
					double px, py;
					GetPointOnLine(ARROW_LEFT, arrowSize.x * 0.75, out px, out py);
					start = new zPointNet((int)px, (int)py);
				}
				if (arrow[1].typ < END_CIRCLE && arrow[1].typ > END_NONE)
				{
					double px, py;
					GetPointOnLine(ARROW_RIGHT, arrowSize.y * 0.75, out px, out py);
					end = new zPointNet((int)px, (int)py);
				}
			}
			// The pen width is the thickness converted to device pixels on the x axis.
			arrowSize.x = (int)RepGlobNet.LoMMcoToDPx(dicke, RepGlobNet.GetFontList().GetCalcDisplay(g));
			arrowSize.y = 0;
			Pen hpen = new Pen(Color.FromArgb(VgColor.r, VgColor.g, VgColor.b), arrowSize.x);
			hpen.DashStyle = style;
			g.DrawLine (hpen, start.x, start.y, end.x, end.y);
			// Arrowheads are always outlined with a solid 1 px pen, whatever the line's dash style
			// or thickness.
			hpen.DashStyle = DashStyle.Solid;
			hpen.Width = 1;
			// Pfeile zeichnen
			DrawArrows (g, hpen);
			hpen.Dispose();
		}
		/// <summary>
		/// Draws nothing unless TL_ARROWS is set. Ends typed END_NONE are skipped.
		/// </summary>
		private void DrawArrows (Graphics g, Pen hpen)
		{
			if ((options & TL_ARROWS) != 0)
			{
				if (arrow[0].typ != END_NONE)
					DrawArrow (g, ARROW_LEFT, hpen);
				if (arrow[1].typ != END_NONE)
					DrawArrow (g, ARROW_RIGHT, hpen);
			}
		}

		private void DrawArrow (Graphics g, uint Wo, Pen hpen)
		{
			double Start_x, Start_y, side1_x, side1_y, side2_x, side2_y;
			// Width (breite) is converted on the x axis and length (laenge) on the y axis.
			zPointNet arrowSize = new zPointNet((int)RepGlobNet.LoMMcoToDPx(arrow[(int)Wo].breite, RepGlobNet.GetFontList().GetCalcDisplay(g)),
				(int)RepGlobNet.LoMMcoToDPy(arrow[(int)Wo].laenge, RepGlobNet.GetFontList().GetCalcDisplay(g)));

			using (Brush hBrush = new SolidBrush(Color.FromArgb(VgColor.r, VgColor.g, VgColor.b)))
			{
				switch (arrow[(int)Wo].typ)
				{
					default:
						return;
					case END_ARROW:		// volle Pfeilspitze
					case END_ARROW2:	// leere Pfeilspitze
					case END_ARROW1:	// Pfeilspitze
					{
						// END_ARROW gives the closed triangle tip, side1, side2, tip. END_ARROW1
						// and END_ARROW2 use five points, and the extra third point is chosen
						// below.
						bool close = arrow[(int)Wo].typ == END_ARROW2 || arrow[(int)Wo].typ == END_ARROW1;
						Point[] points = new Point[4 + (close ? 1 : 0)];
						GetArrowPoints (Wo, arrowSize.y, arrowSize.x, out Start_x, out Start_y, out side1_x, out side1_y, out side2_x, out side2_y);
						points[0] = new Point((int)Start_x, (int)Start_y);
						points[1] = new Point((int)side1_x, (int)side1_y);
						points[2 + (close ? 1 : 0)] = new Point((int)side2_x, (int)side2_y);
						points[3 + (close ? 1 : 0)] = new Point((int)Start_x, (int)Start_y);

						if (close)
						{
							if (arrow[(int)Wo].typ == END_ARROW1)
								points[2] = new Point((int)Start_x, (int)Start_y);
							if (arrow[(int)Wo].typ == END_ARROW2)
							{
								// END_ARROW2 puts the middle point 0.75 of the head length back
								// from the tip, which gives a notched head.
								GetPointOnLine (Wo, arrowSize.y * 0.75, out Start_x, out Start_y);
								points[2] = new Point((int)Start_x, (int)Start_y);
							}
						}

						g.FillPolygon(hBrush, points);
						g.DrawPolygon(hpen, points);
						return;
					}
					case END_CIRCLE:	// Kreis
						// The circle's centre sits breite back from the line end and its radius is
						// breite, so its edge touches the end point.
						GetPointOnLine (Wo, arrowSize.x, out Start_x, out Start_y);
						g.FillEllipse(hBrush, (int)Start_x - arrowSize.x, (int)Start_y - arrowSize.x, 2*arrowSize.x, 2*arrowSize.x);
						return;
					case END_LINE:		// Einzellinien als Pfeilspitze
					{
						// A two-point polygon draws only the segment between the two side points,
						// across the line behind the tip.
						Point[] points = new Point[2];
						GetArrowPoints (Wo, arrowSize.y, arrowSize.x, out Start_x, out Start_y, out side1_x, out side1_y, out side2_x, out side2_y);
						points[0] = new Point((int)side1_x, (int)side1_y);
						points[1] = new Point((int)side2_x, (int)side2_y);
						g.DrawPolygon(hpen, points);
						return;
					}
				}
			}
		}
		/// <summary>
		/// berechnet die nï¿½tigen Pfeilpoints fï¿½r den Versuch 1
		/// </summary>
		/// <param name="Wo">seite der Pfeilspitze</param>
		/// <param name="laenge">Laenge der Pfeilspitze</param>
		/// <param name="breite">Breite der Pfeilspitze</param>
		/// <param name="top_x">x-Koordinate der Pfeilspitze oben (Ergebnis)</param>
		/// <param name="top_y">y-Koordinate der Pfeilspitze oben (Ergebnis)</param> 
		/// <param name="side1_x">x-Koordinate der Pfeilspitze seite 1 (Ergebnis)</param> 
		/// <param name="side1_y">y-Koordinate der Pfeilspitze seite 1 (Ergebnis)</param> 
		/// <param name="side2_x">x-Koordinate der Pfeilspitze seite 2 (Ergebnis)</param> 
		/// <param name="side2_y">y-Koordinate der Pfeilspitze seite 2 (Ergebnis)</param> 
		private void GetArrowPoints (uint Wo, int laenge, int breite,
									 out double top_x, out double top_y,
									 out double side1_x, out double side1_y,
									 out double side2_x, out double side2_y)
		{
			// (un, vn) is the end the head sits on and (up, vp) is the opposite end. For
			// ARROW_LEFT that is Panf and Pend, and for ARROW_RIGHT the other way round.
			double up = Wo == ARROW_LEFT ? Pend.x : Panf.x;
			double un = Wo == ARROW_LEFT ? Panf.x : Pend.x;
			double vp = Wo == ARROW_LEFT ? Pend.y : Panf.y;
			double vn = Wo == ARROW_LEFT ? Panf.y : Pend.y;
 
			double l = (double)Math.Sqrt((un - up) * (un - up) + (vn - vp) * (vn - vp));
			// Keeps zero-length lines from dividing by zero. Cosine and sine then become 0, and
			// every point collapses onto the tip.
			if (l < 0.01)
				l = 0.01;
			double cosa = (un - up) / l;
			double sina = (vn - vp) / l;
			// The base centre lies laenge back from the tip, and the sides lie breite either side
			// at right angles. With Panf (0,0), Pend (100,0), right head laenge 10 and breite 4,
			// the result is base (90,0), sides (90,4) and (90,-4), tip (100,0).
			double xlen = -laenge * cosa + un;
			double ylen = -laenge * sina + vn;

			side1_x = breite * -sina + xlen;
			side1_y = breite * cosa + ylen;
			side2_x = -breite * -sina + xlen;
			side2_y = -breite * cosa + ylen;
			top_x = un;
			top_y = vn;;
		}

		/// <summary>
		/// Uses the same direction rule as GetArrowPoints and returns the point length back from
		/// the chosen end, toward the other end.
		/// </summary>
		private void GetPointOnLine (uint Wo, double length, out double Px, out double Py)
		{
			double up = Wo == ARROW_LEFT ? Pend.x : Panf.x;
			double un = Wo == ARROW_LEFT ? Panf.x : Pend.x;
			double vp = Wo == ARROW_LEFT ? Pend.y : Panf.y;
			double vn = Wo == ARROW_LEFT ? Panf.y : Pend.y;
			double l = (double)Math.Sqrt((un - up) * (un - up) + (vn - vp) * (vn - vp));
			if (l < 0.01)
				l = 0.01;
			double cosa = (un - up) / l;
			double sina = (vn - vp) / l;
			Px = -length * cosa + un;
			Py = -length * sina + vn;;
		}

		// Accessors
		public uint LineType()
		{
			return options & 0x0FU;
		}
		public void LineType(uint lt, Graphics dsp = null)
		{
			// Replaces only the type bits and keeps TL_FIT_LINE and TL_ARROWS.
			options = (byte)(options & ~0x0FU);
			options |= (byte)(lt & 0x0FU);
			// Repaints only when a Graphics is passed, because Draw returns on null.
			Draw(dsp);
		}
		public uint	Dicke()
		{
			return dicke;
		}
		public void Dicke (uint d)
		{ 
			dicke = d;
		}

		public bool LineArrowType (uint Wo, out REP_LINE_ARROW rla)
		{
			rla = default(REP_LINE_ARROW);
			// ARROW_LEFT is 0, so for a uint only the upper bound can reject. Any Wo above 1 gives
			// false and a default result.
			if (Wo >= ARROW_LEFT && Wo <= ARROW_RIGHT)
			{
				rla = new REP_LINE_ARROW();
				rla.typ = arrow[(int)Wo].typ;
				rla.laenge = arrow[(int)Wo].laenge;
				rla.breite = arrow[(int)Wo].breite;
				return true;
			}
			return false;
		}
		public byte Options()
		{
			return options;
		}
		// liefert den DashStyle der Linie
		public DashStyle LineStyle ()
		{
			return style;
		}
		public void LineStyle (DashStyle ds, Graphics dsp = null)
		{
			style = ds;
			Draw(dsp);
		}
		/// <summary>
		/// Clones through the copy constructor, so only what that constructor copies reaches the
		/// new object.
		/// </summary>
		public override btBereichNet Clone()
		{
			return new btLinieNet(this);
		}
		public bool Anpassen()
		{
			return (options & TL_FIT_LINE) == TL_FIT_LINE;
		}
		/// <summary>
		/// Only setting the flag calls Dirty(true). Clearing it changes options without marking the
		/// object dirty.
		/// </summary>
		public void Anpassen(bool Ja)
		{
			if (Ja)
			{
				options |= (byte)TL_FIT_LINE;
				Dirty(true);
			}
			else
				options = (byte)(options & ~TL_FIT_LINE);
		}
	}
}

using System.Drawing;
using System.Drawing.Drawing2D;
using PeldeMex;

namespace RepDllNet
{
    /// <summary>
    /// Klasse zur Darstellung und Verwaltung von Kreisobjekten.
    /// </summary>
    public class btKreisNet : btBereichNet
    {
        #region Konstruktoren
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public btKreisNet()
        {
            Art = (uint)btToolsNet.BT_Art.BT_KREIS;
            Init();
        }
        /// <summary>
        /// Kopierkonstruktor.
        /// </summary>
        /// <param name="Obj">
        /// Zeiger auf die Klasse welche kopiert werden soll.
        /// </param>
        public btKreisNet(btKreisNet Obj) :
            base(Obj)
        {
            Art = (uint)btToolsNet.BT_Art.BT_KREIS;
        }
        #endregion // Konstruktoren

        #region Datenfile handling
        /// <summary>
        /// Vorbelegung von Objekten durch das Programm
        /// </summary>
        public void Init()
        {
            RhmAdd(TB_BORDER_ALL, 1);
        }
        #endregion // Datenfile handling

        #region Access methods
        #endregion // Access methods

        #region Manipulation methods
        /// <summary>
        /// Zeichnen eines Kreisobjektes.
        /// </summary>
        /// <param name="g">Grafikcontext auf welchen gezeichnet wird.</param>
        public override void Draw(Graphics g)
        {
            if (g == null)
                return;
            if (RepGlobNet.GetFontList().IsCalcOnly())
                return;
            btRepStdNet.zPointNet Point1 = new btRepStdNet.zPointNet((int)RepGlobNet.LoMMcoToDPx((uint)BX1(), g), (int)RepGlobNet.LoMMcoToDPy((uint)BY1(), g)),
                                 Point2 = new btRepStdNet.zPointNet((int)RepGlobNet.LoMMcoToDPx((uint)BX2(), g), (int)RepGlobNet.LoMMcoToDPy((uint)BY2(), g));

            // Schatten ?
            DrawShadow(g);
            // The outline takes the background color when no border bit is set, so a borderless
            // circle shows no visible outline.
            btRepStdNet.zColorNet Color =
                ((Style.Value & TB_BORDER_ALL) == 0) ? BgColor : Border.Value.color;

            Pen MyPen = new Pen(System.Drawing.Color.FromArgb(Color.r, Color.g, Color.b));

            // Grafik rahmenlos zeichnen...
            if (!Style.Is(btBereichNet.TG_LAYOUT_FIX))
            {
                // Bit 2 selects a gradient fill clipped to the ellipse path. The path has to be
                // built right before the fill, as noted below.
                if (Style.Is(0x00000002))
                {
                    // Mode 1 = kreisförmig // Mode 2 = rechteckig
                    // Wichtig: PfadDefinierung muß direkt vor Verwendung aufgerufen werden, und wegen Fehler
                    // im BASIS-NET für den Mode - Parameter des GradientDrawPath benutzt der den Modeparameter
                    // des GraphPath-Objektes für den Typ des Verlaufes, das Drawline-Objekt setzt aber auch
                    // die Eigenschaft im PfadObjekt (gleichzeitig !.
                    GraphicsPath Pfad = new GraphicsPath();
                    Pfad.AddEllipse(Point1.x, Point1.y, Point2.x - Point1.x, Point2.y - Point1.y);

                    Region Reg = new Region(Pfad);
                    // The clip is replaced by the ellipse, and EndClipInhalt must follow to end it
                    // before anything else is drawn.
                    g.Clip = Reg;
                    DrawGradient(Inhalt, g);
                    EndClipInhalt(g);
                    Reg.Dispose();
                    Pfad.Dispose();
                }
                else
                {
                    Brush Fill = new SolidBrush(
                       System.Drawing.Color.FromArgb(
                          BgColor.r, BgColor.g, BgColor.b));
                    g.FillEllipse(Fill, Point1.x, Point1.y, Point2.x - Point1.x, Point2.y - Point1.y);
                    g.DrawEllipse(MyPen, Point1.x, Point1.y, Point2.x - Point1.x, Point2.y - Point1.y);
                    Fill.Dispose();
                }
            }
            // Grafik mit rahmen zeichnen...
            else
            {
                // With TG_LAYOUT_FIX set, only the outline is drawn; there is no fill.
                g.DrawEllipse(MyPen, Point1.x, Point1.y, Point2.x - Point1.x, Point2.y - Point1.y);
            }

            MyPen.Dispose();

            // Marks the circle as not dirty once it has been drawn.
            Dirty(false, 1); //nicht wirklich notwendig aber IsDirty wird toter Code wär sonst nicht bekannt

        }
        private void DrawShadow(Graphics g)
        {
            if (Style.Is(0x00001000))             //schattierung nur bei figur mit rahmen
            {
                btRepStdNet.zRectNet rShadowTemp = RepGlobNet.LoMMrecToDP(Bereich, g);
                // The shadow is offset 20 layout units right and down, converted with the x scale
                // for both axes.
                int iOffsetsDisplay = (int)RepGlobNet.LoMMcoToDPx(20, g);

                Brush black = new SolidBrush(System.Drawing.Color.Black);
                // The shadow is drawn before the circle so the circle covers it, leaving only the
                // offset edge visible.
                g.FillEllipse(black, rShadowTemp.lft + iOffsetsDisplay, rShadowTemp.tp + iOffsetsDisplay,
                               rShadowTemp.rgt - rShadowTemp.lft, rShadowTemp.btm - rShadowTemp.tp);
                black.Dispose();
            }
        }
        /// <summary>
        /// Den aktuellen Kreis klonen.
        /// </summary>
        /// <returns>
        /// Zeiger auf eine "Kopie" des aktuellen Kreises.
        /// </returns>
        public override btBereichNet Clone()
        {
            btKreisNet temp = new btKreisNet(this);
            return temp;
        }

        #endregion // Manipulation methods
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using PeldeMex;

namespace RepDllNet
{
    /// <summary>
    /// Grafikobjekt (Linien-, Balken- oder Tortengrafik). Die Daten bestehen aus Datensätzen
    /// (Reihen) mit je gleich vielen Punkten; jeder Datensatz hat eine Beschriftung und einen
    /// Zeichenstil, jeder Punkt kann eine Beschriftung der X-Achse haben. Für Vorschau und PDF
    /// wird die Grafik als PNG in der Größe des Inhaltsbereichs gezeichnet.
    /// </summary>
    public class btChartNet : btBereichNet
    {
        /// <summary>Grafiktypen (grf_type)</summary>
        public const int GRF_LINIE = 0;
        public const int GRF_BALKEN = 1;
        public const int GRF_TORTE = 2;

        /// <summary>Auflösung des erzeugten Bildes</summary>
        private const float PNG_DPI = 150f;

        private static readonly Color[] standardFarben = new Color[]
        {
            Color.FromArgb(0, 84, 159), Color.FromArgb(227, 114, 34), Color.FromArgb(87, 171, 39),
            Color.FromArgb(204, 7, 30), Color.FromArgb(122, 111, 172), Color.FromArgb(0, 152, 161),
            Color.FromArgb(189, 205, 0), Color.FromArgb(100, 101, 103)
        };

        private uint options;
        private int grfType;
        private int grfRahmen;
        private List<Xrt_SetNet> sets;
        private List<string> ptLabels;
        private OBJ_LEGENDNet legend;
        private int xInterval;
        private bool xIntervalFix;
        private bool yFix;
        private double yMin;
        private double yMax;

        public btChartNet()
        {
            Art = (uint)btToolsNet.BT_Art.BT_CHART;
            Init();
        }

        public btChartNet(btChartNet Obj)
            : base(Obj)
        {
            Art = (uint)btToolsNet.BT_Art.BT_CHART;
            Init();
            options = Obj.options;
            grfType = Obj.grfType;
            grfRahmen = Obj.grfRahmen;
            foreach (Xrt_SetNet s in Obj.sets)
                sets.Add(CopySet(s));
            ptLabels.AddRange(Obj.ptLabels);
            legend.Border = Obj.legend.Border;
            legend.Orientation = Obj.legend.Orientation;
            legend.Anchor = Obj.legend.Anchor;
            legend.Fontsize = Obj.legend.Fontsize;
            xInterval = Obj.xInterval;
            xIntervalFix = Obj.xIntervalFix;
            yFix = Obj.yFix;
            yMin = Obj.yMin;
            yMax = Obj.yMax;
        }

        private void Init()
        {
            options = 0;
            grfType = GRF_LINIE;
            grfRahmen = 0;
            sets = new List<Xrt_SetNet>();
            ptLabels = new List<string>();
            legend = new OBJ_LEGENDNet();
            legend.Fontsize = 8;
            xInterval = 1;
            xIntervalFix = false;
            yFix = false;
        }

        private static Xrt_SetNet CopySet(Xrt_SetNet s)
        {
            Xrt_SetNet n = new Xrt_SetNet();
            n.label = s.label;
            if (s.ds != null)
            {
                n.ds = new XrtDataStyleNet();
                n.ds.lpat = s.ds.lpat; n.ds.fpat = s.ds.fpat; n.ds.color = s.ds.color;
                n.ds.width = s.ds.width; n.ds.point = s.ds.point; n.ds.pcolor = s.ds.pcolor;
                n.ds.psize = s.ds.psize; n.ds.resh = s.ds.resh; n.ds.ress = s.ds.ress;
            }
            n.pts = new Xrt_PntNet[s.pts.Length];
            for (int i = 0; i < s.pts.Length; i++)
            {
                n.pts[i] = new Xrt_PntNet();
                n.pts[i].x = s.pts[i].x;
                n.pts[i].y = s.pts[i].y;
            }
            return n;
        }

        #region Daten
        /// <summary>Grafiktyp 0 Linie, 1 Balken, 2 Torte</summary>
        public int Typ
        {
            get { return grfType; }
            set { grfType = value; Dirty(true); }
        }

        public int Datensaetze() { return sets.Count; }

        public int Punkte() { return sets.Count > 0 ? sets[0].pts.Length : 0; }

        /// <summary>
        /// Legt die Daten neu an: Datensaetze Reihen mit je Punkte Punkten (X = Punktnummer ab 1,
        /// Y = 0). Beschriftungen und Stile vorhandener Reihen bleiben erhalten.
        /// </summary>
        public void CreateData(uint Punkte, uint Datensaetze)
        {
            List<Xrt_SetNet> neu = new List<Xrt_SetNet>((int)Datensaetze);
            for (int s = 0; s < Datensaetze; s++)
            {
                Xrt_SetNet set = new Xrt_SetNet();
                if (s < sets.Count)
                {
                    set.label = sets[s].label;
                    set.ds = sets[s].ds;
                }
                set.pts = new Xrt_PntNet[Punkte];
                for (int p = 0; p < Punkte; p++)
                {
                    set.pts[p] = new Xrt_PntNet();
                    set.pts[p].x = p + 1;
                    set.pts[p].y = 0.0;
                }
                neu.Add(set);
            }
            sets = neu;
            if (ptLabels.Count > Punkte)
                ptLabels.RemoveRange((int)Punkte, ptLabels.Count - (int)Punkte);
            Dirty(true);
        }

        private Xrt_PntNet Punkt(int Pt, int Set)
        {
            if (Set < 0 || Set >= sets.Count || Pt < 0 || Pt >= sets[Set].pts.Length)
                return null;
            return sets[Set].pts[Pt];
        }

        /// <summary>Y-Wert des Punkts Pt im Datensatz Set; außerhalb der Daten ohne Wirkung.</summary>
        public void SetValueY(int Pt, int Set, double Wert)
        {
            Xrt_PntNet p = Punkt(Pt, Set);
            if (p != null)
            {
                p.y = Wert;
                Dirty(true);
            }
        }

        /// <summary>X-Wert des Punkts Pt im Datensatz Set; außerhalb der Daten ohne Wirkung.</summary>
        public void SetValueX(int Pt, int Set, double Wert)
        {
            Xrt_PntNet p = Punkt(Pt, Set);
            if (p != null)
            {
                p.x = Wert;
                Dirty(true);
            }
        }

        /// <summary>Beschriftung des Datensatzes (Legende)</summary>
        public void Label(int Set, string Text)
        {
            if (Set >= 0 && Set < sets.Count)
            {
                sets[Set].label = Text;
                Dirty(true);
            }
        }

        /// <summary>Beschriftung des Punkts Pt auf der X-Achse</summary>
        public void LabelPt(int Pt, string Text)
        {
            if (Pt < 0)
                return;
            while (ptLabels.Count <= Pt)
                ptLabels.Add(null);
            ptLabels[Pt] = Text;
            Dirty(true);
        }

        /// <summary>Jeder wievielte Punkt auf der X-Achse beschriftet wird; Fest schaltet das ein.</summary>
        public void XAxisInterval(int Intervall, bool Fest)
        {
            xInterval = Math.Max(1, Intervall);
            xIntervalFix = Fest;
            Dirty(true);
        }

        /// <summary>Fester Wertebereich der Y-Achse</summary>
        public void YAxisMinMax(int Min, int Max)
        {
            yMin = Math.Min(Min, Max);
            yMax = Math.Max(Min, Max);
            yFix = yMax > yMin;
            Dirty(true);
        }
        #endregion

        #region Ausgabe
        public override void Draw(Graphics g)
        {
            if (g == null || RepGlobNet.GetFontList().IsCalcOnly())
                return;
            base.Draw(g);
            using (MemoryStream png = ChartToPng())
            {
                if (png == null)
                    return;
                btRepStdNet.zRectNet r = RepGlobNet.LoMMrecToDP(Inhalt, g);
                using (Image img = Image.FromStream(png))
                {
                    g.DrawImage(img, r.lft, r.tp, r.width, r.height);
                }
            }
        }

        /// <summary>
        /// Zeichnet die Grafik in ein PNG in der Größe des Inhaltsbereichs. Ohne Daten oder ohne
        /// Fläche wird null geliefert.
        /// </summary>
        public MemoryStream ChartToPng()
        {
            btRepStdNet.zRectNet r = Inhalt ?? Bereich;
            if (r == null || sets.Count == 0 || Punkte() == 0)
                return null;
            int w = (int)Math.Round(r.width * PNG_DPI / 254f);
            int h = (int)Math.Round(r.height * PNG_DPI / 254f);
            if (w <= 0 || h <= 0)
                return null;

            using (Bitmap bmp = new Bitmap(w, h))
            {
                bmp.SetResolution(PNG_DPI, PNG_DPI);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.Clear(Color.White);
                    float fontPt = (legend.Fontsize > 0) ? legend.Fontsize : 8f;
                    using (Font fnt = new Font(FontFamily.GenericSansSerif, fontPt, FontStyle.Regular, GraphicsUnit.Point))
                    {
                        RectangleF plot = new RectangleF(0, 0, w, h);
                        plot = DrawLegend(g, fnt, plot);
                        if (grfType == GRF_TORTE)
                            DrawPie(g, fnt, plot);
                        else
                            DrawAxesAndData(g, fnt, plot);
                    }
                    if (grfRahmen != 0)
                        g.DrawRectangle(Pens.Black, 0, 0, w - 1, h - 1);
                }
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                return ms;
            }
        }

        private Color Farbe(int Set)
        {
            Xrt_SetNet s = sets[Set];
            if (s.ds != null && s.ds.color != 0)
                return Color.FromArgb((int)(s.ds.color & 0xFF), (int)((s.ds.color >> 8) & 0xFF), (int)((s.ds.color >> 16) & 0xFF));
            return standardFarben[Set % standardFarben.Length];
        }

        /// <summary>Legende rechts neben der Grafik, wenn ein Datensatz beschriftet ist</summary>
        private RectangleF DrawLegend(Graphics g, Font fnt, RectangleF area)
        {
            List<int> beschriftet = new List<int>();
            if (grfType == GRF_TORTE)
            {
                for (int p = 0; p < Punkte(); p++)
                    if (p < ptLabels.Count && !string.IsNullOrEmpty(ptLabels[p]))
                        beschriftet.Add(p);
            }
            else
            {
                for (int s = 0; s < sets.Count; s++)
                    if (!string.IsNullOrEmpty(sets[s].label))
                        beschriftet.Add(s);
            }
            if (beschriftet.Count == 0)
                return area;

            float maxText = 0;
            foreach (int i in beschriftet)
                maxText = Math.Max(maxText, g.MeasureString(LegendText(i), fnt).Width);
            float box = fnt.GetHeight(g) * 0.8f;
            float breite = Math.Min(area.Width * 0.4f, maxText + box * 2.5f);
            float x = area.Right - breite + box * 0.5f;
            float y = area.Top + box;
            foreach (int i in beschriftet)
            {
                using (Brush b = new SolidBrush(grfType == GRF_TORTE ? standardFarben[i % standardFarben.Length] : Farbe(i)))
                    g.FillRectangle(b, x, y, box, box);
                g.DrawString(LegendText(i), fnt, Brushes.Black, new RectangleF(x + box * 1.4f, y - box * 0.15f, breite - box * 2f, fnt.GetHeight(g) * 2));
                y += fnt.GetHeight(g) * 1.3f;
            }
            return new RectangleF(area.Left, area.Top, area.Width - breite, area.Height);
        }

        private string LegendText(int i)
        {
            if (grfType == GRF_TORTE)
                return ptLabels[i];
            return sets[i].label;
        }

        private void WertebereichY(out double min, out double max)
        {
            if (yFix)
            {
                min = yMin;
                max = yMax;
                return;
            }
            min = double.MaxValue;
            max = double.MinValue;
            foreach (Xrt_SetNet s in sets)
                foreach (Xrt_PntNet p in s.pts)
                {
                    min = Math.Min(min, p.y);
                    max = Math.Max(max, p.y);
                }
            // Balken und positive Reihen beginnen bei 0
            if (min > 0)
                min = 0;
            if (max < 0)
                max = 0;
            if (max - min < 1e-9)
                max = min + 1;
        }

        private static string Zahl(double v)
        {
            return v.ToString("#,##0.##", CultureInfo.GetCultureInfo("de-DE"));
        }

        private void DrawAxesAndData(Graphics g, Font fnt, RectangleF area)
        {
            double min, max;
            WertebereichY(out min, out max);
            int n = Punkte();
            float textH = fnt.GetHeight(g);

            // Platz für die Beschriftungen der Y-Achse
            const int TEILE = 5;
            float yLabelW = 0;
            for (int t = 0; t <= TEILE; t++)
                yLabelW = Math.Max(yLabelW, g.MeasureString(Zahl(min + (max - min) * t / TEILE), fnt).Width);
            RectangleF plot = new RectangleF(area.Left + yLabelW + 4, area.Top + textH / 2, area.Width - yLabelW - 8, area.Height - textH * 2.2f);
            if (plot.Width <= 1 || plot.Height <= 1)
                return;

            Func<double, float> yPos = v => plot.Bottom - (float)((v - min) / (max - min)) * plot.Height;

            // Gitter und Y-Beschriftung
            using (Pen grid = new Pen(Color.FromArgb(210, 210, 210)))
            {
                for (int t = 0; t <= TEILE; t++)
                {
                    double v = min + (max - min) * t / TEILE;
                    float y = yPos(v);
                    g.DrawLine(grid, plot.Left, y, plot.Right, y);
                    string txt = Zahl(v);
                    SizeF sz = g.MeasureString(txt, fnt);
                    g.DrawString(txt, fnt, Brushes.Black, plot.Left - sz.Width - 2, y - sz.Height / 2);
                }
            }
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            float y0 = yPos(Math.Max(min, Math.Min(max, 0)));
            g.DrawLine(Pens.Black, plot.Left, y0, plot.Right, y0);

            float schritt = plot.Width / n;
            Func<int, float> xMitte = i => plot.Left + schritt * (i + 0.5f);

            // X-Beschriftung: vorgegebene Texte, sonst bei festem Intervall jeder xInterval-te Punkt
            for (int i = 0; i < n; i++)
            {
                string txt = (i < ptLabels.Count) ? ptLabels[i] : null;
                if (txt == null && (!xIntervalFix || i == 0 || ((i + 1) % xInterval) == 0))
                    txt = (sets[0].pts[i].x).ToString(CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(txt))
                    continue;
                SizeF sz = g.MeasureString(txt, fnt);
                g.DrawString(txt, fnt, Brushes.Black, xMitte(i) - sz.Width / 2, plot.Bottom + 2);
            }

            if (grfType == GRF_BALKEN)
            {
                float gruppe = schritt * 0.8f;
                float breite = gruppe / sets.Count;
                for (int s = 0; s < sets.Count; s++)
                    using (Brush b = new SolidBrush(Farbe(s)))
                        for (int i = 0; i < n; i++)
                        {
                            float x = xMitte(i) - gruppe / 2 + breite * s;
                            float y = yPos(sets[s].pts[i].y);
                            g.FillRectangle(b, x, Math.Min(y, y0), breite, Math.Abs(y0 - y));
                        }
            }
            else
            {
                for (int s = 0; s < sets.Count; s++)
                {
                    float dicke = (sets[s].ds != null && sets[s].ds.width > 0) ? sets[s].ds.width : 2f;
                    using (Pen p = new Pen(Farbe(s), dicke))
                    {
                        PointF[] pts = new PointF[n];
                        for (int i = 0; i < n; i++)
                            pts[i] = new PointF(xMitte(i), yPos(sets[s].pts[i].y));
                        if (n > 1)
                            g.DrawLines(p, pts);
                        else
                            g.FillEllipse(p.Brush, pts[0].X - dicke * 2, pts[0].Y - dicke * 2, dicke * 4, dicke * 4);
                    }
                }
            }
        }

        private void DrawPie(Graphics g, Font fnt, RectangleF area)
        {
            double summe = 0;
            foreach (Xrt_PntNet p in sets[0].pts)
                summe += Math.Max(0, p.y);
            if (summe <= 0)
                return;
            float d = Math.Min(area.Width, area.Height) * 0.9f;
            RectangleF kreis = new RectangleF(area.Left + (area.Width - d) / 2, area.Top + (area.Height - d) / 2, d, d);
            float start = -90f;
            for (int i = 0; i < sets[0].pts.Length; i++)
            {
                float winkel = (float)(Math.Max(0, sets[0].pts[i].y) / summe * 360.0);
                if (winkel <= 0)
                    continue;
                using (Brush b = new SolidBrush(standardFarben[i % standardFarben.Length]))
                    g.FillPie(b, kreis.X, kreis.Y, kreis.Width, kreis.Height, start, winkel);
                g.DrawPie(Pens.White, kreis.X, kreis.Y, kreis.Width, kreis.Height, start, winkel);
                start += winkel;
            }
        }
        #endregion

        #region Datenfile handling
        /// <summary>
        /// Reihenfolge: Bereich, Kopf (REP_CHART_2D), Legende, je Datensatz Stil, Beschriftung und
        /// Punkte, Punktbeschriftungen, Achseneinstellungen. Read liest in derselben Reihenfolge.
        /// </summary>
        public override int Write(BinaryWriter bw, int Mode = 0)
        {
            int res = base.Write(bw, Mode);
            if (res == 0)
                return res;

            ElmevexREP_CHART_2D head = new ElmevexREP_CHART_2D();
            head.options = options;
            head.reihen = (uint)sets.Count;
            head.spalten = (uint)Punkte();
            head.grf_type = grfType;
            head.grf_rahmen = grfRahmen;
            if (!RdWrUtil.Write_REP_CHART_2D(bw, ref head))
                return 0;

            Elmevex_OBJ_LEGEND leg = new Elmevex_OBJ_LEGEND();
            leg.Border = legend.Border;
            leg.Orientation = legend.Orientation;
            leg.Anchor = legend.Anchor;
            leg.Fontsize = legend.Fontsize;
            if (!RdWrUtil.Write_OBJ_LEGEND(bw, ref leg))
                return 0;

            foreach (Xrt_SetNet s in sets)
            {
                Elmevex_XrtDataStyle ds = new Elmevex_XrtDataStyle();
                if (s.ds != null)
                {
                    ds.lpat = s.ds.lpat; ds.fpat = s.ds.fpat; ds.color = s.ds.color;
                    ds.width = s.ds.width; ds.point = s.ds.point; ds.pcolor = s.ds.pcolor;
                    ds.psize = s.ds.psize; ds.resh = s.ds.resh; ds.ress = s.ds.ress;
                }
                if (!RdWrUtil.Write_XrtDataStyle(bw, ref ds))
                    return 0;
                WriteText(bw, s.label);
                for (int p = 0; p < head.spalten; p++)
                {
                    bw.Write(s.pts[p].x);
                    bw.Write(s.pts[p].y);
                }
            }

            bw.Write((uint)ptLabels.Count);
            foreach (string l in ptLabels)
                WriteText(bw, l);

            bw.Write(xInterval);
            bw.Write(xIntervalFix);
            bw.Write(yFix);
            bw.Write(yMin);
            bw.Write(yMax);
            return res;
        }

        public override int Read(BinaryReader br, int Mode = 0)
        {
            int res = base.Read(br, Mode);
            if (res == 0)
                return res;

            ElmevexREP_CHART_2D head = RdWrUtil.Read_REP_CHART_2D(br);
            options = head.options;
            grfType = head.grf_type;
            grfRahmen = head.grf_rahmen;

            Elmevex_OBJ_LEGEND leg = RdWrUtil.Read_OBJ_LEGEND(br);
            legend.Border = leg.Border;
            legend.Orientation = leg.Orientation;
            legend.Anchor = leg.Anchor;
            legend.Fontsize = leg.Fontsize;

            sets = new List<Xrt_SetNet>((int)head.reihen);
            for (int s = 0; s < head.reihen; s++)
            {
                Elmevex_XrtDataStyle ds = RdWrUtil.Read_XrtDataStyle(br);
                Xrt_SetNet set = new Xrt_SetNet();
                set.ds = new XrtDataStyleNet();
                set.ds.lpat = ds.lpat; set.ds.fpat = ds.fpat; set.ds.color = ds.color;
                set.ds.width = ds.width; set.ds.point = ds.point; set.ds.pcolor = ds.pcolor;
                set.ds.psize = ds.psize; set.ds.resh = ds.resh; set.ds.ress = ds.ress;
                set.label = ReadText(br);
                set.pts = new Xrt_PntNet[head.spalten];
                for (int p = 0; p < head.spalten; p++)
                {
                    set.pts[p] = new Xrt_PntNet();
                    set.pts[p].x = br.ReadDouble();
                    set.pts[p].y = br.ReadDouble();
                }
                sets.Add(set);
            }

            uint anz = br.ReadUInt32();
            ptLabels = new List<string>((int)anz);
            for (int i = 0; i < anz; i++)
                ptLabels.Add(ReadText(br));

            xInterval = Math.Max(1, br.ReadInt32());
            xIntervalFix = br.ReadBoolean();
            yFix = br.ReadBoolean();
            yMin = br.ReadDouble();
            yMax = br.ReadDouble();
            return res;
        }

        /// <summary>Text als Länge (uint, 0xFFFFFFFF für null) und Zeichen</summary>
        private static void WriteText(BinaryWriter bw, string Text)
        {
            if (Text == null)
            {
                bw.Write(uint.MaxValue);
                return;
            }
            bw.Write((uint)Text.Length);
            if (Text.Length > 0)
                bw.Write(Text.ToCharArray());
        }

        private static string ReadText(BinaryReader br)
        {
            uint len = br.ReadUInt32();
            if (len == uint.MaxValue)
                return null;
            if (len == 0)
                return "";
            return new string(br.ReadChars((int)len));
        }

        public override btBereichNet Clone()
        {
            return new btChartNet(this);
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;

namespace RepDllNet
{
    /// <summary>
    /// Gemeinsame Schriftliste aller Wörter eines Reports. Gleiche Schriftangaben teilen sich einen
    /// Eintrag (Referenzzähler); die Schrift und ihre Metriken werden je Eintrag und Ausgabegerät
    /// einmal erzeugt.
    /// </summary>
    public class btFontListNet
    {
        private readonly List<btFontItemNet> items = new List<btFontItemNet>();
        private readonly object sync = new object();

        /// <summary>Messgerät für Layoutberechnungen (ReOrgAll), null = Ausgabegerät selbst</summary>
        private Graphics calcDisplay;

        /// <summary>Nur rechnen, nicht zeichnen (Aufbau der Seiten in der Vorschau)</summary>
        private bool calcOnly;

        /// <summary>Vergleicht zwei Schriftangaben (null ist nur null gleich)</summary>
        public static bool FontsEqual(PeldeMex.TbszFontSpec a, PeldeMex.TbszFontSpec b)
        {
            if (a == b)
                return true;
            if (a == null || b == null)
                return false;
            return a._pointSize == b._pointSize
                && a.lf.lfHeight == b.lf.lfHeight
                && a.lf.lfWidth == b.lf.lfWidth
                && a.lf.lfEscapement == b.lf.lfEscapement
                && a.lf.lfOrientation == b.lf.lfOrientation
                && a.lf.lfWeight == b.lf.lfWeight
                && a.lf.lfItalic == b.lf.lfItalic
                && a.lf.lfUnderline == b.lf.lfUnderline
                && a.lf.lfStrikeOut == b.lf.lfStrikeOut
                && a.lf.lfCharSet == b.lf.lfCharSet
                && string.Equals(a.lf.lfFaceName ?? "", b.lf.lfFaceName ?? "", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Liefert den Eintrag für die Schriftangabe; ein vorhandener gleicher Eintrag wird
        /// mitbenutzt, sonst wird eine Kopie der Angabe aufgenommen.
        /// </summary>
        public btFontItemNet Append(PeldeMex.TbszFontSpec Spec, Graphics dsp)
        {
            if (Spec == null)
                Spec = RepGlobNet.GetStdFont();
            lock (sync)
            {
                foreach (btFontItemNet item in items)
                {
                    if (item.Equal(Spec))
                    {
                        item.AddRef();
                        return item;
                    }
                }
                btFontItemNet neu = new btFontItemNet(new PeldeMex.TbszFontSpec(Spec));
                neu.AddRef();
                items.Add(neu);
                if (dsp != null)
                    neu.FontInfo(GetCalcDisplay(dsp));
                return neu;
            }
        }

        /// <summary>Gibt einen Eintrag zurück; der letzte Benutzer entfernt ihn aus der Liste.</summary>
        public void Delete(btFontItemNet Item)
        {
            if (Item == null)
                return;
            lock (sync)
            {
                if (Item.Release() <= 0)
                {
                    items.Remove(Item);
                    Item.Free();
                }
            }
        }

        /// <summary>
        /// Die Schrift des Eintrags für das Gerät: die Größe wird in Pixel bei der Auflösung des
        /// Geräts angegeben, so dass Messen und Zeichnen in Geräteeinheiten übereinstimmen.
        /// </summary>
        public Font Font(btFontItemNet Item, Graphics dsp)
        {
            if (Item == null)
                return null;
            return Item.GetFont(btFontItemNet.Dpi(dsp));
        }

        /// <summary>Anzahl verschiedener Schriften</summary>
        public int Count()
        {
            lock (sync)
            {
                return items.Count;
            }
        }

        /// <summary>
        /// Gerät, auf dem Texte gemessen werden: das mit ReOrgAll gesetzte Messgerät, solange es
        /// benutzbar ist, sonst das übergebene.
        /// </summary>
        public Graphics GetCalcDisplay(Graphics g)
        {
            Graphics calc = calcDisplay;
            if (calc != null)
            {
                try
                {
                    if (calc.DpiX > 0)    // wirft, wenn das Gerät schon freigegeben ist
                        return calc;
                }
                catch (ArgumentException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                calcDisplay = null;
            }
            return g;
        }

        /// <summary>Setzt das Messgerät und verwirft die Metriken aller Schriften.</summary>
        public void ReOrgAll(Graphics dsp)
        {
            lock (sync)
            {
                calcDisplay = dsp;
                foreach (btFontItemNet item in items)
                    item.ResetInfo();
            }
        }

        public void UseCalcOnly(bool CalcOnly)
        {
            calcOnly = CalcOnly;
        }

        public bool IsCalcOnly()
        {
            return calcOnly;
        }
    }

    /// <summary>Ein Eintrag der Schriftliste</summary>
    public class btFontItemNet
    {
        private readonly PeldeMex.TbszFontSpec spec;
        private int refCount;
        private Font font;
        private float fontDpi;
        private btFontInfoNet info;

        public btFontItemNet(PeldeMex.TbszFontSpec Spec)
        {
            spec = Spec;
        }

        public PeldeMex.TbszFontSpec FontSpec
        {
            get { return spec; }
        }

        public bool Equal(PeldeMex.TbszFontSpec Spec)
        {
            return btFontListNet.FontsEqual(spec, Spec);
        }

        internal void AddRef() { refCount++; }
        internal int Release() { return --refCount; }

        /// <summary>Größe in Punkt: aus _pointSize (Zehntelpunkt), sonst aus lfHeight (1/10 mm)</summary>
        public float PointSize()
        {
            if (spec._pointSize > 0)
                return spec._pointSize / 10f;
            if (spec.lf.lfHeight != 0)
                return Math.Abs(spec.lf.lfHeight) * 72f / 254f;
            return 10f;
        }

        public FontStyle Style()
        {
            FontStyle st = FontStyle.Regular;
            if (spec.lf.lfWeight >= (uint)FontWeight.FW_BOLD)
                st |= FontStyle.Bold;
            if (spec.lf.lfItalic)
                st |= FontStyle.Italic;
            if (spec.lf.lfUnderline)
                st |= FontStyle.Underline;
            if (spec.lf.lfStrikeOut)
                st |= FontStyle.Strikeout;
            return st;
        }

        internal static float Dpi(Graphics dsp)
        {
            return (dsp != null) ? dsp.DpiY : 96f;
        }

        internal Font GetFont(float dpi)
        {
            if (font != null && fontDpi != dpi)
            {
                font.Dispose();
                font = null;
            }
            if (font == null)
            {
                string name = string.IsNullOrEmpty(spec.lf.lfFaceName) ? "Arial" : spec.lf.lfFaceName;
                FontFamily family;
                try
                {
                    family = new FontFamily(name);
                }
                catch (ArgumentException)
                {
                    // Schrift nicht installiert: serifenlose Standardschrift
                    family = FontFamily.GenericSansSerif;
                }
                FontStyle st = Style();
                if (!family.IsStyleAvailable(st))
                    st = FontStyle.Regular;
                font = new Font(family, PointSize() * dpi / 72f, st, GraphicsUnit.Pixel, spec.lf.lfCharSet);
                fontDpi = dpi;
            }
            return font;
        }

        /// <summary>Metriken der Schrift auf dem Gerät (zwischengespeichert je Auflösung)</summary>
        public btFontInfoNet FontInfo(Graphics dsp)
        {
            float dpi = Dpi(dsp);
            if (info == null || info.Dpi != dpi)
                info = new btFontInfoNet(GetFont(dpi), Style(), dpi);
            return info;
        }

        internal void ResetInfo()
        {
            info = null;
        }

        internal void Free()
        {
            info = null;
            if (font != null)
            {
                font.Dispose();
                font = null;
            }
        }
    }

    /// <summary>Auszug aus den Outline-Textmetriken (Geräteeinheiten)</summary>
    public struct OUTLINETEXTMETRIC
    {
        public int otmsStrikeoutSize;
        public int otmsStrikeoutPosition;    // über der Grundlinie positiv
        public int otmsUnderscoreSize;
        public int otmsUnderscorePosition;   // unter der Grundlinie negativ
    }

    public class btOutlineMetricNet
    {
        public string otmpFullName;
        public OUTLINETEXTMETRIC otm;
    }

    /// <summary>
    /// Metriken einer Schrift in Geräteeinheiten (Pixel bei der Auflösung des Messgeräts), aus den
    /// Entwurfsmaßen der Schriftfamilie berechnet.
    /// </summary>
    public class btFontInfoNet
    {
        private readonly float dpi;
        private readonly int asc;
        private readonly int desc;
        private readonly int extLead;
        private readonly bool underline;
        private readonly bool strikeout;
        private readonly btOutlineMetricNet otm;

        public btFontInfoNet(Font fnt, FontStyle Requested, float Dpi)
        {
            dpi = Dpi;
            FontFamily ff = fnt.FontFamily;
            FontStyle st = fnt.Style;
            float em = ff.GetEmHeight(st);
            float pixel = (fnt.Unit == GraphicsUnit.Pixel) ? fnt.Size : fnt.SizeInPoints * dpi / 72f;   // Em-Höhe in Pixel
            float scale = (em > 0) ? pixel / em : 0f;

            asc = (int)Math.Round(ff.GetCellAscent(st) * scale);
            desc = (int)Math.Round(ff.GetCellDescent(st) * scale);
            int spacing = (int)Math.Round(ff.GetLineSpacing(st) * scale);
            extLead = Math.Max(0, spacing - asc - desc);

            underline = (Requested & FontStyle.Underline) != 0;
            strikeout = (Requested & FontStyle.Strikeout) != 0;

            otm = new btOutlineMetricNet();
            string full = ff.Name;
            if ((st & FontStyle.Bold) != 0)
                full += " Bold";
            if ((st & FontStyle.Italic) != 0)
                full += " Italic";
            otm.otmpFullName = full;
            // Linienstärke etwa ein Vierzehntel der Em-Höhe, Unterstreichung eine halbe
            // Unterlänge unter, Durchstreichung ein Drittel der Oberlänge über der Grundlinie
            int line = Math.Max(1, (int)Math.Round(pixel / 14f));
            otm.otm.otmsUnderscoreSize = line;
            otm.otm.otmsUnderscorePosition = -Math.Max(1, desc / 2);
            otm.otm.otmsStrikeoutSize = line;
            otm.otm.otmsStrikeoutPosition = (int)Math.Round(asc / 3f);
        }

        public float Dpi { get { return dpi; } }

        public int ascent() { return asc; }
        public int descent() { return desc; }
        public int externLead() { return extLead; }
        /// <summary>Überhang kursiver/fetter Rasterschriften; TrueType-Schriften haben keinen.</summary>
        public int overhang() { return 0; }
        public int isUnderlined() { return underline ? 1 : 0; }
        public int isStruckOut() { return strikeout ? 1 : 0; }
        public btOutlineMetricNet Ref_otm() { return otm; }
    }
}

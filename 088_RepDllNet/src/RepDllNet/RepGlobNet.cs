using System;
using System.Drawing;

namespace RepDllNet
{
    /*
     * Globale Einstellungen und Umrechnungen der Report-DLL.
     * Achtung alle Punktangaben der Reportobjekte sind in 1/10 mm (LoMM, 254 Einheiten je Zoll);
     * die logischen Einheiten (LP) der Seite sind ebenfalls 1/10 mm.
     * DP sind Geräteeinheiten (Pixel) des übergebenen Grafikkontexts.
     */
    public static class RepGlobNet
    {
        /// <summary>Objektarten wie sie die Objektklassen in Art eintragen</summary>
        public enum ReportObject : uint
        {
            TBSOBJTYP_BEREICH = btToolsNet.BT_Art.BT_BEREICH,
            TBSOBJTYP_WORT = btToolsNet.BT_Art.BT_WORT,
            TBSOBJTYP_ZEILE = btToolsNet.BT_Art.BT_ZEILE,
            TBSOBJTYP_BLOCK = btToolsNet.BT_Art.BT_BLOCK,
            TBSOBJTYP_BILD = btToolsNet.BT_Art.BT_BILD,
            TBSOBJTYP_LINIE = btToolsNet.BT_Art.BT_LINIE,
            TBSOBJTYP_KREIS = btToolsNet.BT_Art.BT_KREIS,
            TBSOBJTYP_CHART = btToolsNet.BT_Art.BT_CHART,
            TBSOBJTYP_TAB = btToolsNet.BT_Art.BT_TAB,
            TBSOBJTYP_SIGN = btToolsNet.BT_Art.BT_SIGN,
            TBSOBJTYP_BARCODE = btToolsNet.BT_Art.BT_BARCODE,
            TBSOBJTYP_GRUPPE = btToolsNet.BT_Art.BT_GRUPPE
        }

        /// <summary>Einheiten je Zoll in 1/10 mm</summary>
        private const double LOMM_PER_INCH = 254.0;

        /// <summary>Auflösung, wenn kein Grafikkontext vorhanden ist</summary>
        private const float STD_DPI = 96f;

        private static string repLocalPath = "";
        private static string repElmevexPath = "";
        private static string repImagePath = "";

        private static btFontListNet fontList;
        private static readonly object fontListLock = new object();

        #region Pfade (werden vor dem Drucklauf vom Aufrufer gesetzt)
        /// <summary>Lokaler Pfad des Drucklaufs (Anwendungsverzeichnis)</summary>
        public static void SetRepLocalPath(string Pfad)
        {
            repLocalPath = Pfad ?? "";
        }

        public static string GetRepLocalPath()
        {
            return repLocalPath;
        }

        /// <summary>Pfad der Elmevex-Vorlagen</summary>
        public static void SetRepElmevexPath(string Pfad)
        {
            repElmevexPath = Pfad ?? "";
        }

        public static string GetRepElmevexPath()
        {
            return repElmevexPath;
        }

        /// <summary>Pfad der Bilddateien (Image.tbp)</summary>
        public static void SetRepImagePath(string Pfad)
        {
            repImagePath = Pfad ?? "";
        }

        public static string GetRepImagePath()
        {
            return repImagePath;
        }
        #endregion

        #region Schriften
        /// <summary>Die eine Schriftliste aller Reportobjekte</summary>
        public static btFontListNet GetFontList()
        {
            lock (fontListLock)
            {
                if (fontList == null)
                    fontList = new btFontListNet();
                return fontList;
            }
        }

        /// <summary>
        /// Standardschrift für neue, leere Wörter: Arial 10 pt, normal, ANSI.
        /// Jeder Aufruf liefert eine eigene Kopie.
        /// </summary>
        public static PeldeMex.TbszFontSpec GetStdFont()
        {
            PeldeMex.TbszFontSpec spec = new PeldeMex.TbszFontSpec();
            spec.lf.lfFaceName = "Arial";
            spec.lf.lfHeight = 0;
            spec.lf.lfWeight = (uint)FontWeight.FW_REGULAR;
            spec.lf.lfCharSet = (byte)ScriptIDs.ANSI_CHARSET;
            spec._pointSize = 100;  // Zehntelpunkt
            return spec;
        }
        #endregion

        #region Umrechnungen
        private static float DpiX(Graphics g)
        {
            return (g != null) ? g.DpiX : STD_DPI;
        }

        private static float DpiY(Graphics g)
        {
            return (g != null) ? g.DpiY : STD_DPI;
        }

        private static int ToLoMM(double dp, float dpi)
        {
            return (int)Math.Round(dp * LOMM_PER_INCH / dpi);
        }

        private static int ToDP(double lomm, float dpi)
        {
            return (int)Math.Round(lomm * dpi / LOMM_PER_INCH);
        }

        /// <summary>1/10 mm waagerecht in Geräteeinheiten</summary>
        public static uint LoMMcoToDPx(uint Wert, Graphics g)
        {
            return (uint)ToDP(Wert, DpiX(g));
        }

        /// <summary>1/10 mm senkrecht in Geräteeinheiten</summary>
        public static uint LoMMcoToDPy(uint Wert, Graphics g)
        {
            return (uint)ToDP(Wert, DpiY(g));
        }

        /// <summary>Rechteck in 1/10 mm in Geräteeinheiten</summary>
        public static btRepStdNet.zRectNet LoMMrecToDP(btRepStdNet.zRectNet Rect, Graphics g)
        {
            if (Rect == null)
                return null;
            float dx = DpiX(g), dy = DpiY(g);
            return new btRepStdNet.zRectNet(ToDP(Rect.lft, dx), ToDP(Rect.tp, dy), ToDP(Rect.rgt, dx), ToDP(Rect.btm, dy));
        }

        /// <summary>Rechteck in Geräteeinheiten in 1/10 mm</summary>
        public static btRepStdNet.zRectNet DPrecToLoMM(btRepStdNet.zRectNet Rect, Graphics g)
        {
            if (Rect == null)
                return null;
            float dx = DpiX(g), dy = DpiY(g);
            return new btRepStdNet.zRectNet(ToLoMM(Rect.lft, dx), ToLoMM(Rect.tp, dy), ToLoMM(Rect.rgt, dx), ToLoMM(Rect.btm, dy));
        }

        /// <summary>Punkt in Geräteeinheiten in 1/10 mm</summary>
        public static btRepStdNet.zPointNet DPptToLoMM(btRepStdNet.zPointNet Pt, Graphics g)
        {
            if (Pt == null)
                return null;
            return new btRepStdNet.zPointNet(ToLoMM(Pt.x, DpiX(g)), ToLoMM(Pt.y, DpiY(g)));
        }

        /// <summary>Ausdehnung in Geräteeinheiten in 1/10 mm</summary>
        public static btRepStdNet.zDimensionNet DPdimToLoMM(btRepStdNet.zDimensionNet Dim, Graphics g)
        {
            if (Dim == null)
                return null;
            return new btRepStdNet.zDimensionNet(ToLoMM(Dim.width, DpiX(g)), ToLoMM(Dim.height, DpiY(g)));
        }

        /// <summary>Ausdehnung in Geräteeinheiten in logische Einheiten der Seite (1/10 mm)</summary>
        public static btRepStdNet.zDimensionNet DPdimToLP(btRepStdNet.zDimensionNet Dim, Graphics g)
        {
            return DPdimToLoMM(Dim, g);
        }

        /// <summary>waagerechte Gerätekoordinate in logische Einheiten (1/10 mm)</summary>
        public static int DPcoToLPx(int Wert, Graphics g)
        {
            return ToLoMM(Wert, DpiX(g));
        }

        /// <summary>senkrechte Gerätekoordinate in logische Einheiten (1/10 mm)</summary>
        public static int DPcoToLPy(int Wert, Graphics g)
        {
            return ToLoMM(Wert, DpiY(g));
        }
        #endregion
    }

    /// <summary>Zeichensätze der logischen Schrift (lfCharSet)</summary>
    public enum ScriptIDs : byte
    {
        ANSI_CHARSET = 0,
        DEFAULT_CHARSET = 1,
        SYMBOL_CHARSET = 2
    }

    /// <summary>Schriftgewichte der logischen Schrift (lfWeight)</summary>
    public enum FontWeight : uint
    {
        FW_REGULAR = 400,
        FW_BOLD = 700
    }

    /// <summary>Objektart der Tabelle</summary>
    public enum REPOBJ_ART : uint
    {
        BTREP_OBJ_ART_TAB = btToolsNet.BT_Art.BT_TAB
    }

    /// <summary>Verschiebemodus von Move(): relativ oder an eine neue Position</summary>
    public enum REP_MOVE : uint
    {
        REL = btBereichNet.MOVE_REL,
        NEWPOS = btBereichNet.MOVE_ABS
    }

    /// <summary>
    /// Zellenstil der Tabelle (in Style der Zelle): automatischer Umbruch und Größe an den
    /// Inhalt anpassen. Die Bits liegen oberhalb der btBereichNet.TB_*-Bits und der Verläufe.
    /// </summary>
    public enum REP_FSTYLE : uint
    {
        WORDWRAP = 0x10000000,
        AUTOSIZE = 0x20000000
    }

    /// <summary>Verschiebemodi der Datenobjekte (wie btBereichNet.MOVE_ABS / MOVE_REL)</summary>
    public static class btDatenObjektNet
    {
        public const uint MU_MOVEPOS = btBereichNet.MOVE_ABS;
        public const uint MU_MOVEREL = btBereichNet.MOVE_REL;
    }
}

namespace RepDllNet
{
    /// <summary>
    /// Konstanten der Report-Standardbibliothek, wie sie die PDF-Ausgabe abfragt. Die Werte sind
    /// die Bits, die die Reportobjekte selbst setzen (btBereichNet.TB_*, btWortNet.TW_*,
    /// btBildNet.TBMP_*, btBarCodeNet.TCB_*, btLinieNet.TL_*/END_*), damit Bildschirm- und
    /// PDF-Ausgabe dasselbe zeigen.
    /// </summary>
    public static partial class btRepStdNet
    {
        /// <summary>Objektarten (btBereichNet.Art)</summary>
        public enum REP_OBJ_TYPE : byte
        {
            REP_OBJ_AREA = (byte)btToolsNet.BT_Art.BT_BEREICH,
            REP_OBJ_WORD = (byte)btToolsNet.BT_Art.BT_WORT,
            REP_OBJ_LINE = (byte)btToolsNet.BT_Art.BT_ZEILE,
            REP_OBJ_BLOCK = (byte)btToolsNet.BT_Art.BT_BLOCK,
            REP_OBJ_PIC = (byte)btToolsNet.BT_Art.BT_BILD,
            REP_OBJ_LINE2 = (byte)btToolsNet.BT_Art.BT_LINIE,
            REP_OBJ_CIRCLE = (byte)btToolsNet.BT_Art.BT_KREIS,
            REP_OBJ_CHART = (byte)btToolsNet.BT_Art.BT_CHART,
            REP_OBJ_TABL = (byte)btToolsNet.BT_Art.BT_TAB,
            REP_OBJ_SIGN = (byte)btToolsNet.BT_Art.BT_SIGN,
            REP_OBJ_BARCODE = (byte)btToolsNet.BT_Art.BT_BARCODE,
            REP_OBJ_GROUP2 = (byte)btToolsNet.BT_Art.BT_GRUPPE
        }

        /* Stil des Bereichs (btBereichNet.Style) */
        public const uint REP_SEL_CLIP = btBereichNet.TB_CLIPPING;          // Inhalt clippen
        public const uint REP_SEL_INTERIOR = btBereichNet.TB_GRADIENT;      // Hintergrund als Verlauf
        public const uint REP_SEL_ROUND = btBereichNet.TB_ROUND_CORNER;     // runde Ecken
        public const uint REP_SEL_USED = btBereichNet.TB_BDR_OWN_DRAW;      // Rahmen zeichnet das Objekt selbst
        public const uint REP_SEL_LEFTLINE = btBereichNet.TB_BORDER_L;
        public const uint REP_SEL_RIGHTLINE = btBereichNet.TB_BORDER_R;
        public const uint REP_SEL_TOPLINE = btBereichNet.TB_BORDER_T;
        public const uint REP_SEL_BOTTOMLINE = btBereichNet.TB_BORDER_B;
        public const uint REP_SEL_FRAMED = btBereichNet.TB_BORDER_ALL;      // irgendeine Rahmenlinie
        public const uint REP_SEL_RAHMEN = btBereichNet.TB_BORDER_ALL;
        public const uint REP_SEL_SCHATTEN = btBereichNet.TB_SHADOW;
        public const uint REP_SEL_INVISIBLE = btBereichNet.TB_TRANS;        // Hintergrund nicht füllen
        public const uint REP_SEL_CHECK = btBereichNet.TB_TRANS;            // leere Ankreuzfelder nicht ausgeben

        /* Verläufe (Maske 0x0FF00000) */
        public const uint REP_SEL_RADMITTE = btBereichNet.TB_GRAD_C_OUT;    // Mitte --> Außen
        public const uint REP_SEL_RADAUSSEN = btBereichNet.TB_GRAD_C_IN;    // Außen --> Mitte
        public const uint REP_SEL_VERTIKAL = btBereichNet.TB_GRAD_R_L;      // schwarz links --> Farbe rechts
        public const uint REP_SEL_HORIZONTAL = btBereichNet.TB_GRAD_L_R;    // Farbe links --> schwarz rechts
        public const uint REP_SEL_SENKRECHT = btBereichNet.TB_GRAD_B_UP;    // schwarz oben --> Farbe unten

        /* Textflags (btWortNet.Flags) */
        public const uint REP_FLAG_NOOUT = btWortNet.TW_BREAKAFTER;         // Umbruchmarke, kein Text
        public const uint REP_FLAG_EMPTY = btWortNet.TW_BLOCKSPACE;         // Leerraum im Block
        public const uint REP_FLAG_ABSOLUTPOINT = btWortNet.TW_V_BASELINE;  // Grundlinie = Referenz
        public const uint REP_FLAG_CHECK = btWortNet.TW_CHECKBOX;
        public const uint REP_FLAG_CHECKCROSS = btWortNet.TW_ISCHECKED;

        /* Bildoptionen (btBildNet.Options) */
        public const uint REP_OPT_EXACTSIZE = btBildNet.TBMP_PROP_SCALE;    // Seitenverhältnis halten
        public const uint REP_OPT_NOCONTENT = btBildNet.TBMP_NOT_GUILTY;    // kein gültiges Bild
        public const uint REP_OPT_TEMPBILD = btBildNet.TBMP_FROM_ELMEVEX;   // Bild aus dem Container

        /* Barcodeoptionen (btBarCodeNet.Options) */
        public const uint REP_OPT_BAR_TEXT = btBarCodeNet.TCB_TEXT;
        public const uint REP_OPT_BAR_USE_FORMAT = btBarCodeNet.TCB_FORMAT;
        public const uint REP_OPT_BAR_ROTATE = btBarCodeNet.TCB_VERTICAL;

        /* Linienoptionen (btLinieNet.Options) */
        public const uint REP_OPT_LNA_ARROW = btLinieNet.TL_ARROWS;

        /* Pfeiltypen (REP_LINE_ARROW.typ) */
        public const uint REP_LINE_ARROW_FILLED = btLinieNet.END_ARROW;     // volle Pfeilspitze
        public const uint REP_LINE_ARROW_OPEN = btLinieNet.END_ARROW1;      // Pfeilspitze
        public const uint REP_LINE_ARROW_BACK = btLinieNet.END_ARROW2;      // leere Pfeilspitze mit Kerbe
        public const uint REP_LINE_ARROW_ROUND = btLinieNet.END_CIRCLE;     // Kreis
        public const uint REP_LINE_ARROW_SINGLE = btLinieNet.END_LINE;      // nur Querlinie
    }
}

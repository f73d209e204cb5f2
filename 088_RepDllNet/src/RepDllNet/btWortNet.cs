/*
 * Holds one positioned text element of a report area: its string, style flags, vertical reference,
 * rotation and an entry in the shared font list. Setters and edits mark the element dirty, and
 * nothing is measured until a Graphics is available. At that point RecalcTextDim (reached through
 * ReOrgObj, which DrawText calls first) measures the text on the font list's calc display and
 * converts the result to LoMM units. It can then resize the area to fit, and places the text and
 * checkbox rectangles according to the alignment bits. Draw converts the visible clip to the same
 * units before DrawText paints the area, the optionally rotated string and the checkbox. Write and
 * Read store a REP_WORT record after the base data, followed by the characters, and CanBreakLine
 * searches for split positions used in text flow.
 */
using System;
using System.Linq;

using System.Text.RegularExpressions;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.IO;




namespace RepDllNet
{
    public partial class btWortNet : btBereichNet
    {
        
         
        /* Formatierung und Laufverhalten im normalen Text */


        public const uint TW_H_LEFT  = 0x0001; // Erste Spalte im Bereich der ersten Text/Zeile (waagerecht)
        /// <summary>
        /// The horizontal bits share the low nibble, and RecalcTextDim switches on flags &amp;
        /// 0x000F, so only a single set bit matches a case; zero or combined bits fall to the
        /// default branch (left edge).
        /// </summary>
        public const uint TW_H_RIGHT = 0x0002; // Letzte Spalte in                              (waagerecht)
        public const uint TW_H_CENTER= 0x0004; // „Zentrieren“ waagerecht (nicht bei Proportionalfonts)

        /// <summary>
        /// The vertical bits are matched as an exact combination of TOP, BOTTOM, CENTER and
        /// BASELINE, so setting two of them at once falls to the default branch, which puts the
        /// text top at referenz below the area top.
        /// </summary>
        public const uint TW_V_TOP   = 0x0010; // Erste Zeile im Bereich (senkrecht)
        public const uint TW_V_BOTTOM= 0x0020; // Letzte Zeile in        (senkrecht), Linienhöhe dimensioniert die Zeile
        public const uint TW_V_CENTER= 0x0040; // „Zentrieren“ senkrecht, wie vor

        /// <summary>
        /// With this bit the layout subtracts the measured baseline offset, so the baseline lands
        /// at referenz below the content top.
        /// </summary>
        public const uint TW_V_BASELINE = 0x0080; // Die Grundlinie des Bereiches liegt auf der Zeile

        public const uint TW_TRANS   = 0x0100; // Transparent: der Hintergrund wird übernommen

        public const uint TW_INTLBREAK = 0x0200; // Darf im Text einen internen Zeilenumbruch enthalten

        /// <summary>
        /// Used by DrawText to skip drawing a text of only blanks and tabs when style bit 16384 is
        /// also set; a checkbox element clears it during layout.
        /// </summary>
        public const uint TW_BLOCKSPACE = 0x0400; // Zeilenumbruch bei Leerzeichen
   

        /// <summary>
        /// An element with this bit is laid out with zero width and is never painted.
        /// </summary>
        public const uint TW_BREAKAFTER = 0x0800; // Breche nach diesem Wort im Textfluss um

        /// <summary>
        /// Both fit bits are handled in FitToRect; vertical fitting also rewrites the vertical
        /// alignment bits to TW_V_TOP.
        /// </summary>
        public const uint TW_H_FITTOTEXT = 0x1000; // Passt die Breite des Bereichs an den Text an
        public const uint TW_V_FITTOTEXT = 0x2000; // Passt die Höhe des Bereichs an den Text an

        /// <summary>
        /// The checkbox widens the measured text by 1.5 times the font ascent, and the box is
        /// placed inside that extra width.
        /// </summary>
        public const uint TW_CHECKBOX = 0x4000;  // Erzeugt ein nachgestelltes Checkbox Symbol, z.B. X
        public const uint TW_ISCHECKED = 0x8000;  // Erzeugt ein gefülltes Checkbox Symbol, z.B. X

        public const uint TW_CALCEXT = 0x10000;  // Berechnet die Bounding Box um den Text bis zur ersten rechts Zeilenendeanker.

        /* standardmode */


        public const uint TW_STANDARD = (TW_H_LEFT | TW_V_TOP | TW_TRANS);

        /// <summary>
        /// Differs from TW_STANDARD by aligning on the baseline and by growing the area width to
        /// the text.
        /// </summary>
        public const uint TWZ_STANDARD = (TW_H_LEFT | TW_V_BASELINE | TW_TRANS | TW_H_FITTOTEXT);
        
        
        /* Zentrieren Horizontal und Vertikal */
        public const uint TW_CENTER = (TW_H_CENTER | TW_V_CENTER);

        /// <summary>
        /// Set only through the Text property, Insert, Read and the copy constructor; a real change
        /// marks the element dirty.
        /// </summary>
        private string text;
        /// <summary>
        /// Text rectangle in LoMM units produced by the last RecalcTextDim; Move shifts it instead
        /// of relaying out when the element is clean.
        /// </summary>
        private RepDllNet.btRepStdNet.zRectNet textmm;
        /// <summary>
        /// Top-left corner of textmm, copied at each DrawText before conversion to device units.
        /// </summary>
        private RepDllNet.btRepStdNet.zPointNet textdev;
        /// <summary>
        /// Checkbox square in LoMM units, built lazily in RecalcTextDim and moved together with
        /// textmm.
        /// </summary>
        private RepDllNet.btRepStdNet.zRectNet check;
        /// <summary>
        /// Distance in LoMM units from the top of the text rectangle down to the baseline, taken
        /// from the font metrics.
        /// </summary>
        private int baseline;

        /** Zeichensatzattribute Absatzausrichtung, Absatzabstände, Zeilenabstände: alles "Textattribute" */

        private int referenz;     /* Y Wert für senkrechte Ausrichten des Textes */
        /// <summary>
        /// Layout changes this object in place: checkbox layout clears TW_BLOCKSPACE and vertical
        /// fitting forces TW_V_TOP.
        /// </summary>
        private btToolsNet.btStyleNet flags;

        private uint woerter;
        /// <summary>
        /// Rotation in tenths of a degree; Read takes it from lfEscapement and DrawText divides it
        /// by 10.
        /// </summary>
        private uint winkel;

        /// <summary>
        /// Shared list from RepGlobNet; the entry in fontitem belongs to this element and is
        /// deleted when replaced or when the object is finalized.
        /// </summary>
        protected btFontListNet fontList;
        protected btFontItemNet fontitem;


        public string Text
        {
            get { return text; }
            set
            {
                // string.Equals treats two nulls as equal, so repeated assignment of the same
                // value leaves the dirty state untouched.
                if (!(string.Equals(text, value)))
                {
                    text = value;
                    this.Dirty(true);
                }
            }
        }

        public btToolsNet.btStyleNet Flags
        {
            get { return flags; }
            // Unlike Text and Referenz, assigning flags does not mark the element dirty.
            set { flags = value; }
        }

        public int Referenz
        {
            get { return referenz; }
            set
            {
                if (referenz != value)
                {
                    referenz = value;
                    this.Dirty(true);
                }
            }
        }

        public uint Winkel
        {
            get { return winkel; }
            set { winkel = value; }
        }

        public PeldeMex.TbszFontSpec FontSpec
        {
            get
            {
                if (fontitem == null)
                    return null;
                return fontitem.FontSpec;
            }
            set
            { Schrift(value, null);
        } }

        public btWortNet()
        {
            this.Init();
        }
        /** Standard Copy } */
        
        public btWortNet(btWortNet Obj)
            : base(Obj)
        {
            // Init runs first because it resets winkel, referenz and fontitem; the copied values
            // below must overwrite those defaults.
            this.Init();

            flags = new btToolsNet.btStyleNet();
            flags.Value = Obj.Flags.Value;
            text = Obj.Text;
            winkel = Obj.Winkel;

            referenz = Obj.Referenz;
            // The checkbox rectangle is copied into a new object so the two elements can be moved
            // independently.
            check = (Obj.CheckRect() == null) ? null : new RepDllNet.btRepStdNet.zRectNet(Obj.CheckRect());
            // Appends a separate font list entry for the copy, so each element deletes only its
            // own entry.
            Schrift(Obj.FontSpec, null);
        }
        public btWortNet(btRepStdNet.zPointNet p, int w, int h,
                           string txt, uint mode)
            : base(p, w, h, 0)
        {
            text = txt;
            flags = new btToolsNet.btStyleNet();
            flags.Value = mode;

            // Init does not touch flags or text, so the values set above survive it.
            Init();

        }

        public void Init()
        {
            // Init sets fontitem to null without deleting an existing entry, so it only fits
            // freshly constructed objects.
            Art = 2;
            woerter = 0;
            winkel = 0;
            fontitem = null;
            fontList = RepGlobNet.GetFontList();

            referenz = 0;
        }

        //** Destruktor } */
        ~btWortNet()
        {
            // Returns the owned entry to the shared font list when the object is finalized.
            if (fontitem != null)
            {
                fontList.Delete(fontitem);
                fontitem = null;
            }
        }

        /** Schreiben/Lesen in eine Datei } */

        public override int Write(BinaryWriter bw, int Mode = 0)
        {
            int res = base.Write(bw, Mode);
     
            // The word record is written only when the base write reports success through a
            // nonzero result.
            if (0 != res)
            {
                PeldeMex.ElmevexREP_WORT wort = new PeldeMex.ElmevexREP_WORT();

                // textlen is the character count, which Read passes back to ReadChars.
                wort.textlen = (uint)((text == null ? 0 : text.Length));
                wort.flags = flags.Value;
                wort.@ref = referenz;
                // Requires a font item; an element that was never laid out or given a font has
                // none.
                wort.schrift = fontitem.FontSpec;

                PeldeMex.RdWrUtil.Write_REP_WORT(bw, ref wort);
              
                if (wort.textlen > 0)
                {
                    // The characters are encoded by the writer's encoding, so Read must use a
                    // reader with the same encoding for textlen chars to line up.
                    bw.Write(text.ToCharArray());
                }
            }

            return res;
        }

        public override int Read(BinaryReader br, int Mode = 0)
        {
            int res = base.Read(br, Mode);

            if (0 != res)
            {
                // Fields are consumed in the same order Write produced them: base data, REP_WORT
                // record, then textlen characters.
                PeldeMex.ElmevexREP_WORT wort = PeldeMex.RdWrUtil.Read_REP_WORT(br);

                flags = new btToolsNet.btStyleNet(); 
                flags.Value = wort.flags;

                SetReferenz(wort.@ref);


                // The rotation is restored from the font's escapement before the font is applied.
                winkel = (uint)wort.schrift.lf.lfEscapement;
                Schrift(wort.schrift);

                if (wort.textlen > 0)
                {
                    char[] cA = br.ReadChars((int)wort.textlen);
                    text = new string(cA);
                }
            }

            return res;
        }

        public void Schrift(PeldeMex.TbszFontSpec tbszFontSpec, Graphics g = null)
        {

            // The old entry is released before appending the new one, so the element never holds
            // two entries.
            if (fontitem != null)
                fontList.Delete(fontitem);

            fontitem = fontList.Append(tbszFontSpec, null);

            Dirty(true);
            // With g null, Draw returns at once, so callers without a Graphics only get the dirty
            // mark.
            Draw(g);

        }
        public void Schrift(string Name, int SizePT, int Bold, int Italic, int Underline, Graphics dsp = null)
        {
            // The current font spec is copied, and each argument below overrides one field of it.
            PeldeMex.TbszFontSpec sp = new PeldeMex.TbszFontSpec(FontSpec);

            if (!string.IsNullOrEmpty(Name))
            {
                sp.lf.lfFaceName = Name;
                // Face names containing "dings" or "symbol" switch to the symbol charset; the test
                // ignores case.
                if (Name.ToLowerInvariant().Contains("dings") || Name.ToLowerInvariant().Contains("symbol"))
                    sp.lf.lfCharSet = (byte)ScriptIDs.SYMBOL_CHARSET;
                else
                    sp.lf.lfCharSet = (byte)ScriptIDs.ANSI_CHARSET;
            }


            // Negative or zero size, and negative Bold/Italic/Underline values, keep the current
            // setting; for example SizePT 12 stores 120 in _pointSize and clears lfHeight so the
            // point size decides.
            if (SizePT > 0)
            {
                sp._pointSize = (short)(SizePT * 10);
                sp.lf.lfHeight = 0;
            }
            // Any nonzero Bold selects FW_BOLD, while 0 selects FW_REGULAR.
            if (Bold >= 0)
                sp.lf.lfWeight = (Bold != 0) ? (uint)FontWeight.FW_BOLD : (uint)FontWeight.FW_REGULAR;

            if (Italic >= 0)
                sp.lf.lfItalic = Italic != 0;

            if (Underline >= 0)
                sp.lf.lfUnderline = Underline != 0;

            // The font is replaced only when the new spec differs, which avoids a needless dirty
            // mark and redraw.
            if ((fontitem == null) || !fontitem.Equal(sp))
                Schrift(sp, dsp);
        }

        public void SetReferenz(int refer, Graphics g = null)
        {
            // An unchanged reference leaves layout and drawing alone.
            if (referenz != refer)
            {
                referenz = refer;
                Dirty(true);
                Draw(g);
            }
        }

        public override void ReOrgObj(Graphics g)
        {
            RecalcTextDim(g);
        }

        /** Neuberechnen der Textgröße und Position } */
        public void RecalcTextDim(Graphics g = null)
        {
            // Without a Graphics, or when nothing changed, the previous textmm and baseline stay
            // in use.
            if (g == null) return;
            if (!IsDirty()) return;

            Font fnt = null;
            // Measurement uses the font list's calc display rather than g, so the layout does not
            // depend on the target device.
            Graphics dsp = RepGlobNet.GetFontList().GetCalcDisplay(g);

            // An element without a font gets the global standard font before measuring.
            if (fontitem == null)
                Schrift(RepGlobNet.GetStdFont(), null);

            if ((fnt = fontList.Font(fontitem, dsp)) != null)
            {
                btRepStdNet.zDimensionNet txtdim;
                RepDllNet.btRepStdNet.zPointNet old;
                btFontInfoNet info = fontitem.FontInfo(dsp);
                // MeasureTrailingSpaces makes trailing blanks count, which matters for words that
                // end in a space in text flow.
                StringFormat sf = StringFormat.GenericTypographic; 
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces; 

                if (text != null && text.Length > 0)
                {


                    SizeF sizef = dsp.MeasureString
                          (text, fnt, new PointF(0.0f, 0.0f), sf);
                    
                    txtdim = new RepDllNet.btRepStdNet.zDimensionNet((int) Math.Round(sizef.Width),
                            (int)Math.Round(sizef.Height));

                    // A break-after element takes no horizontal space.
                    if (Flags.Is(TW_BREAKAFTER))
                        txtdim.width = 0;
                    else
                    {

                        // The font overhang is added so the last glyph is not cut off at the right
                        // edge.
                        txtdim.width += info.overhang();
                    }

                }
                else
                {
                    // An empty text is measured as "X" to keep a normal line height while taking
                    // zero width.
                    SizeF sizef = dsp.MeasureString("X", fnt, new PointF(0.0f, 0.0f), sf);
                    txtdim = new RepDllNet.btRepStdNet.zDimensionNet((int) sizef.Width,
                            (int) sizef.Height);
                   
                    txtdim.width = 0;
                }


                // old carries two values through the unit conversion: x is the ascent and y the
                // baseline offset; for example height 20, external leading 2 and descent 4 give
                // 14.
                old = new btRepStdNet.zPointNet();
                old.x = info.ascent();
                old.y = txtdim.height - info.externLead() - info.descent();
                old = RepGlobNet.DPptToLoMM(old, dsp);

                txtdim = RepGlobNet.DPdimToLoMM(txtdim, dsp);

                baseline = old.y;
                // For a checkbox the width grows by 1.5 ascents, for example 40 gives 60 more
                // units.
                if ((Flags.Is(TW_CHECKBOX)))
                {
                    Flags.Clear(TW_BLOCKSPACE);
                    txtdim.width += (int)(1.5 * old.x);
                }


                // FitToRect may resize the area, so it must run before the alignment below reads
                // Inhalt and ILinksOben.
                FitToRect(txtdim);

                // delta starts as (0, referenz); the y part matters only for the baseline and
                // default vertical cases.
                btRepStdNet.zPointNet delta = new btRepStdNet.zPointNet(0, referenz);
                btRepStdNet.zPointNet topl = ILinksOben();

                switch (flags.Value & 0x000F)
                {
                    case TW_H_LEFT: delta.x = topl.x;
                        break;
                    // For example content left 100, width 1000 and text width 600 give x 500 here;
                    // the checkbox shift moves the text right by 1.5 ascents.
                    case TW_H_RIGHT: delta.x = topl.x + (Inhalt.width - txtdim.width);
                        if ((Flags.Is(TW_CHECKBOX)))
                            delta.x += (int)(old.x * 1.5);
                        break;
                    // With the same numbers centering gives 100 + 400 / 2 = 300.
                    case TW_H_CENTER: delta.x = topl.x + (Inhalt.width - txtdim.width) / 2;
                        break;
                    default: delta.x += topl.x;
                        break;
                }

                switch (flags.Value & (TW_V_TOP | TW_V_BOTTOM | TW_V_CENTER | TW_V_BASELINE))
                {
                    case TW_V_TOP: delta.y = topl.y;
                        break;
                    case TW_V_BOTTOM: delta.y = topl.y + (Inhalt.height - txtdim.height);
                        break;
                    case TW_V_CENTER: delta.y = topl.y + (Inhalt.height - txtdim.height) / 2;
                        break;
                    // Subtracting the baseline offset puts the baseline, not the text top, at
                    // referenz below the content top.
                    case TW_V_BASELINE: delta.y += topl.y; delta.y -= old.y;
                        break;
                    default: delta.y += topl.y;
                        break;
                }

                textmm = new btRepStdNet.zRectNet(delta, txtdim);

                if (Flags.Is(TW_CHECKBOX))
                {
                    if (check == null)
                        check = new btRepStdNet.zRectNet();
                    // The box is a square one ascent high whose bottom sits one unit below the
                    // baseline.
                    check.btm = textmm.tp + baseline + 1;
                    check.tp = check.btm - old.x;

                    switch (flags.Value & 0x000F)
                    {
                        // With right alignment the box starts 1.25 ascents left of the text;
                        // otherwise it starts 1.25 ascents before the text's right edge, for
                        // example ascent 40 and right edge 700 give 650 to 690.
                        case TW_H_RIGHT: check.lft = textmm.lft - (int)(1.25 * old.x);
                            break;
                        case TW_H_LEFT:
                        default: check.lft = textmm.rgt - (int)(1.25 * old.x);
                            break;
                    }
                    check.rgt = check.lft + old.x;
                }

            }
            // Runs even when no font was obtained; in that case textmm keeps its old value and the
            // element is still marked clean.
            LinkTo(link, null);
            Dirty(false);
        }

        void FitToRect(btRepStdNet.zDimensionNet TextExt)
        {
            // Without a fit flag the size is kept and only the inner rectangle is recalculated.
            if ((flags.Value & (TW_H_FITTOTEXT | TW_V_FITTOTEXT)) != 0)
            {
                btRepStdNet.zDimensionNet ndim;
                btRepStdNet.zRectNet ra;

                ndim = Size();
                ra = Raender();

                if (Flags.Is(TW_H_FITTOTEXT))
                    ndim.width = TextExt.width + ra.lft + ra.rgt
                             + (int)RhmDicke(256u) + (int)RhmDicke(512u);
                if (Flags.Is(TW_V_FITTOTEXT))
                {
                    ndim.height = TextExt.height + ra.tp + ra.btm
                             + (int)RhmDicke(512u) + (int)RhmDicke(1024u);

                    // After vertical fitting the text fills the height exactly, so alignment is
                    // forced to top.
                    Flags.Clear(TW_V_TOP | TW_V_BOTTOM | TW_V_CENTER | TW_V_BASELINE);
                    Flags.Set(TW_V_TOP);
                }
                Resize(ndim);
            }
            else
                CalcIRect();
        }

        /** Zeichnen in Grafik } */
        public override void Draw(Graphics g)
        {
            // Calc-only mode, used for printing per the comments below, never paints here.
            if (g == null || RepGlobNet.GetFontList().IsCalcOnly())
                return;

            // The clip is taken in device units and converted against the calc display so DrawArea
            // compares it in the same units as Bereich.
            RepDllNet.btRepStdNet.zRectNet vis = new RepDllNet.btRepStdNet.zRectNet(
                       (int)(g.VisibleClipBounds.Left),
                       (int)(g.VisibleClipBounds.Top),
                       (int)(g.VisibleClipBounds.Right),
                       (int)(g.VisibleClipBounds.Bottom)
                   );

            vis = RepGlobNet.DPrecToLoMM(
                             new RepDllNet.btRepStdNet.zRectNet(vis),
                             RepGlobNet.GetFontList().GetCalcDisplay(g)
                         );

            DrawText(g, vis);

        }
        public void DrawText(Graphics g, RepDllNet.btRepStdNet.zRectNet _visible)
        {
            // Layout is refreshed first, so drawing always uses current metrics; in calc-only mode
            // this refresh is the only effect.
            ReOrgObj(g);



            if (RepGlobNet.GetFontList().IsCalcOnly())        //Ausdruck
                return;

            /* not a visible text element */
            if ((!DrawArea(Bereich, ref _visible))
                        || Flags.Is(TW_BREAKAFTER)
                        || ((Flags.Is(TW_BLOCKSPACE))
                            && (text == null || !Regex.IsMatch(text, "[^ \t]"))
                            && Style.Is(16384u) ))
                return;

            Font fnt;
            // When the font list yields no font, a generic sans serif at the stored point size is
            // used, for example 120 gives 12 points.
            if ((fnt = fontList.Font(fontitem, g)) == null)
                fnt = new Font(FontFamily.GenericSansSerif, fontitem.FontSpec._pointSize / 10f);


            DrawBereich(g, _visible);

            // Text drawing is clipped to the content area; the checkbox is drawn after the clip
            // ends.
            BeginClipInhalt(g);
            textdev = textmm.topLeft();

            if (text != null && text.Length > 0)
            {
#pragma warning disable 612
                Point top_left;    //fuer DrawText
                int low = 0;

                // The baseline offset in device units becomes the rotation pivot height.
                if (Flags.Is(TW_V_BASELINE))
                {
                    low = (int)RepGlobNet.LoMMcoToDPy((uint)baseline, g);
                }

                RepDllNet.btRepStdNet.zPointNet tl = new RepDllNet.btRepStdNet.zPointNet(
                    (int)RepGlobNet.LoMMcoToDPx((uint)textdev.x, g),
                    (int)RepGlobNet.LoMMcoToDPy((uint)textdev.y, g));

                // Winkel in Zehntelgrad
                float tmp = Winkel / 10f;

                top_left = new Point(tl.x, tl.y);

                // The rotation pivots around the text start at baseline height: move the pivot to
                // the origin, rotate, move back; Winkel 900 gives a 90 degree turn.
                if (tmp != (float)0.0)
                {
                    g.TranslateTransform(
                        -tl.x,
                        -(tl.y) - low);
                    g.RotateTransform(-tmp, MatrixOrder.Append);
                    g.TranslateTransform(
                        tl.x,
                        (tl.y) + low, MatrixOrder.Append);
        
                }


                using (SolidBrush br = new SolidBrush(
                                                                    Color.FromArgb(VgColor.r,
                                                                    VgColor.g,
                                                                    VgColor.b)))
                    g.DrawString(text, fnt, br,
                                                                    top_left, StringFormat.GenericTypographic);
                // ResetTransform clears the whole world transform, not only the rotation added
                // above.
                if (tmp != 0.0)
                    g.ResetTransform();
#pragma warning restore 612
            }


            EndClipInhalt(g);

            if (Flags.Is(btWortNet.TW_CHECKBOX))
            {


                // The box rectangle is converted with the calc display, while the pen width below
                // uses g.
                btRepStdNet.zRectNet dpCheckbox = RepGlobNet.LoMMrecToDP(check, RepGlobNet.GetFontList().GetCalcDisplay(g));

                // The pen is at least two device units wide.
                UInt32 pwd = Math.Max(RepGlobNet.LoMMcoToDPx(2, g), 2);
                Pen p = new Pen(
                     Color.FromArgb(VgColor.r,
                         VgColor.g,
                         VgColor.b), pwd);

                // The white fill is inset by the pen width so the border stays visible.
                g.FillRectangle(Brushes.White,
                    (float)dpCheckbox.lft + pwd, (float)dpCheckbox.tp + pwd,
                    (float)dpCheckbox.width - 2 * pwd, (float)dpCheckbox.height - 2 * pwd);

        
                g.DrawRectangle(p, dpCheckbox.lft, dpCheckbox.tp, dpCheckbox.width, dpCheckbox.height);

                // A checked box gets both diagonals, forming an X.
                if (Flags.Is(TW_ISCHECKED))
                {
                    p.EndCap = LineCap.Round;
                    g.DrawLine(p, dpCheckbox.lft, dpCheckbox.tp,
                                        dpCheckbox.rgt, dpCheckbox.btm);
                    g.DrawLine(p, dpCheckbox.lft, dpCheckbox.btm,
                                        dpCheckbox.rgt, dpCheckbox.tp);
                }
                p.Dispose();

            }
        }

        /** Abfragen für konkrete Merkmale } */
        public int TextHeight()
        {
            // These getters return the values from the last layout and are stale while the element
            // is dirty.
            return textmm.height;
        }

        public int TextWidth()
        {
            return textmm.width;
        }

        public RepDllNet.btRepStdNet.zRectNet TextRect()
        {
            return textmm;
        }
        public int OwnBaseLine()
        {
            return baseline;
        }

        private static char[] iof = new char[] { ' ', '-' };
        /// <summary>
        /// Returns the character index at which the text can be split so the first part fits Width
        /// in LoMM units, or 0 when no split is needed or possible.
        /// </summary>
        public int CanBreakLine(uint Width, bool MustBreak, Graphics g)
        {
            int res = 0;

            // Style bit 64 forbids breaking, and a text that already fits needs no split.
            if (g == null || Style.Is(64u))
                return res;

            if (textmm.width <= Width)
                return res;

            if (text == null)
                return res;

            Font fnt = null;
            Graphics dsp = RepGlobNet.GetFontList().GetCalcDisplay(g);

            if ((fnt = fontList.Font(fontitem, dsp)) != null)
            {
                StringFormat sf = StringFormat.GenericTypographic;
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                //Rück- statt Vorwärtssuche geht immer noch zu langsam

                int pos = 0;
                int last;

                // The text is walked in pieces that each end just after a space or hyphen,
                // subtracting each piece's width from the remaining Width; for example "ab cd ef"
                // where "ef" no longer fits gives 6.
                do
                {
                    last = pos;

                    // Once no separator remains, pos stays at last, the measured piece is empty
                    // and the loop ends with res at the start of the final word.
                    if ((pos = text.IndexOfAny(iof, pos)) == -1)
                        pos = last;
                    else
                        pos++;

                    string sHelp = text.Substring(last, pos - last);

                    SizeF szf = dsp.MeasureString(
                            sHelp, fnt, new PointF(0.0f, 0.0f), sf);

                    RepDllNet.btRepStdNet.zDimensionNet txtsiz
                        = new RepDllNet.btRepStdNet.zDimensionNet((int)szf.Width, (int)szf.Height);


                    txtsiz = RepGlobNet.DPdimToLoMM(txtsiz, dsp);

                    res = last;
                    // res holds the start of the piece that overflowed, so everything before it
                    // fits.
                    if (txtsiz.width > Width)
                        break;
                    Width -= (uint)txtsiz.width;
                } while (pos != last);

                // If even the first piece is too wide and a break is required, prefixes are grown
                // one character at a time and the length of the first prefix that is too wide is
                // returned.
                if (res == 0 & MustBreak)
                {
                    for (int i = 1; i < text.Length; i++)
                    {
                        string sHelp = text.Substring(0, i);

                        SizeF sz = dsp.MeasureString(
                                sHelp, fnt, new PointF(0.0f, 0.0f), sf);

                        RepDllNet.btRepStdNet.zDimensionNet txtsiz = new RepDllNet.btRepStdNet.zDimensionNet((int)sz.Width, (int)sz.Height);


                        txtsiz = RepGlobNet.DPdimToLoMM(txtsiz, dsp);
                        if (txtsiz.width > Width)
                        {
                            res = i;
                            break;
                        }
                    }
                }
            }
            return res;
        }

        /** Text einfuegen } */
        public void Insert(int Pos, string Text, bool AtEnd, Graphics g = null)
        {
            // Appending works on a null text; inserting needs an existing text and a Pos within
            // its length.
            if (AtEnd)
                text += Text;
            else
                text = text.Insert(Pos, Text);

            Dirty(true);
            Draw(g);
        }

         public override void Move(RepDllNet.btRepStdNet.zPointNet Pt, UInt32 Mode, Graphics g = null)
         {

             // A clean element is shifted by the displacement of its top-left corner, reusing the
             // cached rectangles instead of a new layout.
             if (!IsDirty())
                             {
                                 RepDllNet.btRepStdNet.zPointNet oldtopl = BLinksOben();

                                 // Moving to the same point in mode 1 is a no-op, and so is mode 0
                                 // while the corner is still at the origin.
                                 if (oldtopl == Pt && Mode == 1u) return;

                                 if (oldtopl.x == 0 && oldtopl.y == 0 && Mode == 0u)
                                     return;
                                 base.Move(Pt, Mode);
                                 base.Dirty(false, 1); //only "new layout needed"
                                 RepDllNet.btRepStdNet.zPointNet newtopl = BLinksOben();
                                 newtopl.x -= oldtopl.x;
                                 newtopl.y -= oldtopl.y;

                                 if (textmm != null)
                                     textmm.Plus(newtopl);
                                 if (check != null)
                                     check.Plus(newtopl);



                                 Draw(g);
                             }
                             else
                             {

			                    // A dirty element only moves the base and shifts the rectangles;
			                    // the next layout recomputes them anyway.
			                    RepDllNet.btRepStdNet.zPointNet oldtopl = BLinksOben();

			                    base.Move(Pt, Mode,g);
			                    RepDllNet.btRepStdNet.zPointNet newtopl = BLinksOben();
			                    newtopl.x -= oldtopl.x;
		                        newtopl.y -= oldtopl.y;

                                if (textmm != null)
                                    textmm.Plus(newtopl);
                                if (check != null)
                                    check.Plus(newtopl);

		                    }
         }

        //Translations } */
        public RepDllNet.btRepStdNet.zRectNet CheckRect()
        {
            return check;
        }

        //Ausdruck
        public btFontItemNet FontItem()
        {
            return fontitem;
        }

        //Ausdruck
        public btFontListNet FontList()
        {
            return fontList;
        }

        public int TextCharLength()
        {
            // Null and empty texts both count as length 0.
            if (!string.IsNullOrEmpty(text))
                return text.Length;
            return 0;
        }

        //Virtual Copy

        public override btBereichNet Clone() { return new btWortNet(this); }
        //Variablen austauschen

        public override void Var_Text(UInt32 ID, string Name, string Var, bool RemVar = false, Graphics g = null)
        {
            // Only the element bound to this variable ID and name is changed; the Text setter
            // marks it dirty.
            if (VarEqual(ID, Name))
            {
                Text = Var;
                Draw(g);

                // RemVar removes the variable binding after substitution.
                if (RemVar) VarRemove();
            }
        }


        public override void Var_Int(uint ID, string Name, int Var, bool ShowP = true, Graphics g = null)
        {
            if (VarEqual(ID, Name))
            {
                // ShowP formats with the current culture; otherwise a fresh NumberFormatInfo is
                // used, so -5 gives "-5" regardless of culture.
                if (ShowP) Text = "" + Var;
                else
                {
                    System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                    nfi.NumberGroupSeparator = "";
                    Text =
                    Convert.ToString(Var, nfi);
                }
                Draw(g);
            }
        }


        public override void Var_Real(uint ID, string Name, Double Var,
                                      int Nachk = 2,
                                      bool ShowP = false, Graphics g = null)
        {
            if (VarEqual(ID, Name))
            {
                System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();

                if (!ShowP)
                    nfi.NumberGroupSeparator = "";

                // "F" with NumberDecimalDigits Nachk fixes the decimals, for example 1234.5 with
                // Nachk 2 gives "1234.50".
                nfi.NumberDecimalDigits = Nachk;

                Text =
                    Var.ToString("F", nfi);
                Draw(g);
            }
        }
        public override void Var_Check(uint ID, string Name, bool JaNein, Graphics g = null)
        {
            if (VarEqual(ID, Name))
            {
                // The Flags setter does not mark dirty, so the explicit Dirty call is needed for
                // the box to be redrawn.
                if (JaNein) Flags.Set(TW_ISCHECKED);
                else Flags.Clear(TW_ISCHECKED);

                Dirty(true);
                Draw(g);
            }
        }
        public override void SetFldWidth(uint ID, string Name, int width, Graphics dsp = null)
        {
            if (VarEqual(ID, Name))
            {
                // Fitting is switched off so the next layout keeps the fixed width set here.
                Flags.Clear(TW_H_FITTOTEXT);
                Bereich.rgt = Bereich.lft + width;
                CalcIRect();
                Dirty(true);
                Draw(dsp);
            }
        }

        public override void SetFldName(uint ID, string Name, string NewFldName)
        {
            // Renaming applies only to elements styled as form fields.
            if (VarEqual(ID, Name) && Style.Is(TB_IS_FORMFLD))
                VarFldName(NewFldName);
        }
        public override void SetQuickinfo(uint ID, string Name, string Info)
        {
            // A quick info needs a form field with extended style and extended style bit 1.
            if (VarEqual(ID, Name) && Style.Is(TB_IS_FORMFLD) && Style.Is(TB_EXT_STYLE) && Ext_Style.Is(1u))
                VarQuickinfo(Info);
        }


    }
}

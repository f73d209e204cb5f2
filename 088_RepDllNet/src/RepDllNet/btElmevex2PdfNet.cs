/*
 * Renders a report page list into a PDF file with iTextSharp. genPDF builds an off-screen 600 dpi
 * Graphics that is used only for font metrics and layout. It then walks the pages one by one,
 * setting a flipped transform so that drawing uses report units (254 per inch) with the origin at
 * the top-left and y growing downward. drawPDFPage passes the header, body and footer areas to
 * drawPDF, which dispatches on the object type; composite objects re-lay out against that Graphics
 * and recurse into their children. All renderers share curpage, the image cache and the
 * embedded-font list, and every SaveState they issue for clipping or rotation must be matched by a
 * RestoreState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

using System.Drawing;             // Graphics (für Font lesen)
using System.Drawing.Printing;    // PaperKind
using System.Drawing.Imaging;     // Stream auf Dateiformate spezialisieren
using System.Drawing.Drawing2D;   // Linien-Typ (Dash, Dot, Solid)

using iTextSharp.text;           // Basis
using iTextSharp.text.pdf;       // PDF Basis

using Color = iTextSharp.text.BaseColor;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

namespace RepDllNet
{
    /// <summary>
    /// Converter from a btRepPageListNet to a PDF file; one instance keeps its image cache and font
    /// list for as long as it lives, so repeated genPDF calls reuse them.
    /// </summary>
    public class btElmevex2PdfNet
    {
        /// <summary>
        /// Cache of loaded PDF images keyed by picture file name, so a picture used on several
        /// pages or objects is decoded only once per instance.
        /// </summary>
        private Dictionary<string,Image> imagelist;
        private btRepPageListNet pl;
        private string pdffilename;
        /// <summary>
        /// Direct content of the page currently being written; it is replaced for every page in
        /// genPDF, and all draw methods paint through it.
        /// </summary>
        private PdfContentByte curpage;
        /// <summary>
        /// Measurement Graphics over a hidden bitmap; the layout methods (ReOrg*) and the
        /// font-metric lookups use it, and it is disposed at the end of genPDF.
        /// </summary>
        private Graphics pdsp;
        /// <summary>
        /// Flat list of pairs: even indexes hold a TrueType full name, odd indexes hold the ".ttf"
        /// name it was registered under with iTextSharp.
        /// </summary>
        private List<string> flist;

// -------------- Init ------------------
        public btElmevex2PdfNet(btRepPageListNet pagelist)
        {
            pl = pagelist;
            // Default output path, relative to the current working directory unless PDFDatei is
            // set.
            pdffilename = "elmevex2pdf.pdf";
            imagelist = new Dictionary<string, Image>();
            flist = new List<string>();
            curpage = null;
            pdsp = null;
        }

// ------------ Daten -------------------
        public string PDFDatei
        {
            get { return pdffilename; }
            set { pdffilename = value; }
        }
// ------------ Methoden ----------------
        public bool genPDF()
        {
            // Writes the PDF without collecting body objects for a preview.
            return genPDF(null, null);
        }

        /// <summary>
        /// Returns true on success; on any failure it deletes the partly written file and throws a
        /// wrapping exception. When prev and var are both given, the body objects of every page are
        /// also collected into var.Seiten(), one list per page. If the list has zero pages, no
        /// document is created, no file is written and the method still returns true.
        /// </summary>
        public bool genPDF(btRepPrevNet prev, btPDFVariableNet var)
        {
            Document document = null;
            PdfWriter writer = null;
            FileStream fs = null;
            Bitmap bm = null;
            try
            {
                // The bitmap is never exported; its 600 dpi resolution gives the Graphics a fine
                // metric grid for text measurement and layout.
                bm = new Bitmap(1024, 768);
                bm.SetResolution(600, 600);
                pdsp = Graphics.FromImage(bm);

                // Pages and the global font list must be bound to the measurement Graphics before
                // any page is drawn, because widths and baselines come from it.
                pl.SetDisplay(pdsp);
                RepGlobNet.GetFontList().ReOrgAll(pdsp);

                // Page numbers are 1-based.
                for (uint pnr = 1; pnr <= pl.AnzPages(); pnr++)    // Seitenweise
                {
                    btRepPageNet pg = pl.Page(pnr);

                    // Report units are converted to PDF points as units/254*72, so 254 units make
                    // an inch; for example a page width of 2100 gives 2100/254*72 ≈ 595.3 pt.
                    Rectangle pagesize = new Rectangle((float)(pg.PageWidth())/254*72, (float)(pg.PageHeight())/254*72);
                    // The document and file are opened only when the first page is reached,
                    // because the Document constructor needs that page's size.
                    if (document == null)
                    {
                        document = new Document(pagesize);
                        fs = File.Open(pdffilename, FileMode.Create, FileAccess.ReadWrite);
                        writer = PdfWriter.GetInstance(document, fs);
                        document.Open();
                    }
                    else
                    {
                        // The size has to be set before NewPage, since iTextSharp applies it to
                        // the page that NewPage starts; this is how pages of different sizes are
                        // mixed.
                        document.SetPageSize(pagesize);
                        document.NewPage();
                    }
                    curpage = writer.DirectContent;
                    curpage.SaveState();
                    // Scales by 72/254, mirrors y and shifts by the page height, so a report point
                    // (x, y) lands at (x*72/254, H - y*72/254): the origin is the top-left corner
                    // and all later coordinates are in report units.
                    curpage.ConcatCTM(72f / 254f, 0, 0, -72f / 254f, 0, document.PageSize.Height);
                    pg.SetDirty(true);
                    drawPDFPage(pg);

                    // Restores the untransformed state so that the next page starts from a clean
                    // graphics state.
                    curpage.RestoreState();

                    if (prev != null && var != null)
                    {
                        List<btBereichNet> seite = new List<btBereichNet>();
                        // Collects the objects of the page body only; header and footer are not
                        // handed to the preview helper.
                        prev.NewObjhelper( pg.PageArea((int)btRepPageNet.Area.AreaBody), seite);
                        var.Seiten().Add(seite);
                    }
                }
                if (document != null)
                {
                    document.Close();
                    fs.Close();     // Document.Close schließt den Ausgabestrom nicht
                }
            }
            catch (Exception ex)
            {
                // Removes the incomplete output file so that a failed run leaves no broken PDF
                // behind.
                if (fs != null)
                {
                    fs.Close();
                    File.Delete(fs.Name);
                }
                fs = null;
                curpage = null;
                writer = null;
                document = null;
                throw new Exception("Fehler genPDF:", ex);
            }
            finally
            {
                // Runs on success and on failure; after disposal pdsp still holds the disposed
                // Graphics until the next genPDF replaces it.
                if (pdsp != null)
                    pdsp.Dispose();

                if (bm != null)
                    bm.Dispose();
            }
            return true;
        }

        /* ---------------- Für PDF Dokument --------------------- */
        private bool drawPDF(btBereichNet obj)
        {
            // Dispatches on the object's type byte to the matching renderer; a null object or an
            // unlisted type draws nothing, and the result is always true.
            if (obj != null)
            {
                switch (obj.Art)
                {
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_AREA:
                        drawPDFBereich(obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_WORD:
                        drawPDFWort((btWortNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_LINE:
                        drawPDFZeile((btZeileNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_BLOCK:
                        drawPDFBlock((btBlockNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_TABL:
                        drawPDFTab((btTabNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_PIC:
                        drawPDFBild((btBildNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_LINE2:
                        drawPDFLinie((btLinieNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_CIRCLE:
                        drawPDFKreis((btKreisNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_CHART:
                        drawPDFChart((btChartNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_SIGN:
                        drawPDFSignatur((btSignNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_GROUP2:
                        drawPDFGruppe((btGruppeNet)obj);
                        break;
                    case (byte)btRepStdNet.REP_OBJ_TYPE.REP_OBJ_BARCODE:
                        drawPDFBarCode((btBarCodeNet)obj);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Common background for every object type: the shadow is drawn first so it lies
        /// underneath, then the fill, then the border, which is skipped when REP_SEL_USED is set.
        /// </summary>
        private void drawPDFBereich(btBereichNet obj)
        {
            drawPDFShadow(obj);
            drawPDFInterior(obj);
            if (!obj.Style.Is(btRepStdNet.REP_SEL_USED))
                drawPDFBorder(obj);
        }


        /// <summary>
        /// The shadow is the object's area offset by ShdPos and filled with ShdColor, using the
        /// same rounded or square outline as the interior.
        /// </summary>
        private void drawPDFShadow(btBereichNet obj)
        {
            if (obj.Style.Is(btRepStdNet.REP_SEL_SCHATTEN))
            {
                btRepStdNet.zRectNet rect = new btRepStdNet.zRectNet(obj.Bereich);
                rect.Plus(obj.ShdPos());

                curpage.SetRGBColorFillF(obj.ShdColor().r / 255f, obj.ShdColor().g / 255f, obj.ShdColor().b / 255f);
                // The straight segments trace the outline with each corner cut diagonally, and the
                // four arcs, each inscribed in a square of 2*radius at a corner, fill in the
                // rounded caps; the radius is half of RhmRundung.
                if (obj.Style.Is(btRepStdNet.REP_SEL_ROUND))
                {
                    float radius = (float)obj.RhmRundung() / 2;
                    curpage.MoveTo(rect.rgt, rect.btm - radius);   // rechts unten
                    curpage.LineTo(rect.rgt, rect.tp + radius);   // rechts oben
                    curpage.LineTo(rect.rgt - radius, rect.tp);   // aussen oben horiz.
                    curpage.LineTo(rect.lft + radius, rect.tp);   // links oben horiz.
                    curpage.LineTo(rect.lft, rect.tp + radius); // links oben vert.
                    curpage.LineTo(rect.lft, rect.btm - radius); // links oben vert.
                    curpage.LineTo(rect.lft + radius, rect.btm);   // links unten horiz.
                    curpage.LineTo(rect.rgt - radius, rect.btm);   // rechts unten horiz.
                    curpage.LineTo(rect.rgt, rect.btm - radius);   // rechts unten
                    curpage.Arc(rect.rgt - 2 * radius, rect.tp + 2 * radius, rect.rgt, rect.tp, 0, -90);   // P3, P4
                    curpage.Arc(rect.lft, rect.tp + 2 * radius, rect.lft + 2 * radius, rect.tp, -90, -90);  // P5, P6
                    curpage.Arc(rect.lft, rect.btm, rect.lft + 2 * radius, rect.btm - 2 * radius, -180, -90);  // P7, P8
                    curpage.Arc(rect.rgt - 2 * radius, rect.btm, rect.rgt, rect.btm - 2 * radius, -270, -90); // P7, P8
                    curpage.ClosePath();
                }
                else
                {
                    curpage.Rectangle(rect.lft, rect.tp, rect.width, rect.height);
                }
                curpage.Fill();
            }
        }

        /// <summary>
        /// Invisible objects get no fill. Without REP_SEL_INTERIOR the area is filled with BgColor;
        /// with it, a gradient is painted, clipped to the rounded content rectangle when
        /// REP_SEL_ROUND is set.
        /// </summary>
        private void drawPDFInterior(btBereichNet obj)
        {
            if (obj.Style.Is(btRepStdNet.REP_SEL_INVISIBLE))    // unsichtbare auslassen
            {
                return;
            }
            if (!obj.Style.Is(btRepStdNet.REP_SEL_INTERIOR))
            {
                btRepStdNet.zRectNet rect = obj.Bereich;
                curpage.SetRGBColorFillF(obj.BgColor.r / 255f, obj.BgColor.g / 255f, obj.BgColor.b / 255f);
                if (obj.Style.Is(btRepStdNet.REP_SEL_ROUND))
                {
                    float rad = (float)obj.RhmRundung() / 2;
                    curpage.MoveTo(rect.rgt, rect.btm - rad);   // rechts unten
                    curpage.LineTo(rect.rgt, rect.tp + rad);   // rechts oben
                    curpage.LineTo(rect.rgt - rad, rect.tp);   // aussen oben horiz.
                    curpage.LineTo(rect.lft + rad, rect.tp);   // links oben horiz.
                    curpage.LineTo(rect.lft, rect.tp + rad); // links oben vert.
                    curpage.LineTo(rect.lft, rect.btm - rad); // links oben vert.
                    curpage.LineTo(rect.lft + rad, rect.btm);   // links unten horiz.
                    curpage.LineTo(rect.rgt - rad, rect.btm);   // rechts unten horiz.
                    curpage.LineTo(rect.rgt, rect.btm - rad);   // rechts unten
                    curpage.Arc(rect.rgt - 2f * rad, rect.tp + 2 * rad, rect.rgt, rect.tp, 0, -90);   // P3, P4
                    curpage.Arc(rect.lft, rect.tp + 2 * rad, rect.lft + 2 * rad, rect.tp, -90, -90);  // P5, P6
                    curpage.Arc(rect.lft, rect.btm, rect.lft + 2 * rad, rect.btm - 2 * rad, -180, -90);  // P7, P8
                    curpage.Arc(rect.rgt - 2 * rad, rect.btm, rect.rgt, rect.btm - 2 * rad, -270, -90); // P7, P8
                    curpage.ClosePath();
                }
                else
                {
                    curpage.Rectangle(rect.lft, rect.tp, rect.width, rect.height);
                }
                curpage.Fill();
            }
            else if (obj.Style.Is(btRepStdNet.REP_SEL_INTERIOR))
            {
                // Only a non-null value makes EndClipInhalt restore the state, so the Region
                // serves purely as a marker that SaveState was called.
                Region oldClip = null;
                if (obj.Style.Is(btRepStdNet.REP_SEL_ROUND))
                {
                    curpage.SaveState();
                    curpage.NewPath();

                    float rad = (float)obj.RhmRundung() / 2;
                    curpage.RoundRectangle(obj.Inhalt.lft, obj.Inhalt.tp, obj.Inhalt.width, obj.Inhalt.height, rad);
                    curpage.Clip();
                    curpage.NewPath();
                    oldClip = new Region();
                }

                btRepStdNet.zRectNet rect = obj.Bereich;
                drawPDFGradient(rect, obj);
                EndClipInhalt(oldClip);
            }
        }

        /// <summary>
        /// Nothing is drawn unless at least one frame or side-line bit is set in the style.
        /// </summary>
        private void drawPDFBorder(btBereichNet obj)
        {
            if ((obj.Style.Value & (btRepStdNet.REP_SEL_FRAMED | btRepStdNet.REP_SEL_LEFTLINE | btRepStdNet.REP_SEL_TOPLINE | btRepStdNet.REP_SEL_RIGHTLINE | btRepStdNet.REP_SEL_BOTTOMLINE)) != 0)
            {
                btRepStdNet.zRectNet rect = obj.Bereich;
                float lft = rect.lft;
                float rgt = rect.rgt;
                float tp = rect.tp;
                float btm = rect.btm;
                float LeftDicke = obj.RhmDicke(btRepStdNet.REP_SEL_LEFTLINE);
                float TopDicke = obj.RhmDicke(btRepStdNet.REP_SEL_TOPLINE);
                float RightDicke = obj.RhmDicke(btRepStdNet.REP_SEL_RIGHTLINE);
                float BottomDicke = obj.RhmDicke(btRepStdNet.REP_SEL_BOTTOMLINE);

                curpage.SetRGBColorStrokeF(obj.Border.Value.color.r / 255f, obj.Border.Value.color.g / 255f, obj.Border.Value.color.b / 255f);
                // The butt cap keeps line ends flush with the rectangle corners rather than
                // overshooting them.
                curpage.SetLineCap(PdfContentByte.LINE_CAP_BUTT);
                curpage.SetLineJoin(PdfContentByte.LINE_CAP_BUTT);

                // A rounded frame is drawn as one stroked path using only the top thickness, and
                // the method returns before the per-side lines.
                if (obj.Style.Is(btRepStdNet.REP_SEL_ROUND))
                {
                    curpage.SetLineWidth(TopDicke);
                    float rad = (float)obj.RhmRundung() / 2;
                    curpage.MoveTo(rgt, (float)btm - rad);   // rechts unten
                    curpage.LineTo(rgt, (float)tp + rad);   // rechts oben
                    curpage.Arc((float)rgt - 2 * rad, (float)tp + 2 * rad, (float)rgt, (float)tp, 0, -90);   // P3, P4
                    curpage.LineTo((float)lft + rad, tp);   // links oben horiz.
                    curpage.Arc((float)lft, (float)tp + 2 * rad, (float)lft + 2 * rad, (float)tp, -90, -90);  // P5, P6
                    curpage.LineTo(lft, (float)btm - rad); // links unten vert.
                    curpage.Arc((float)lft, (float)btm, (float)lft + 2 * rad, (float)btm - 2 * rad, -180, -90);  // P7, P8
                    curpage.LineTo((float)rgt - rad, btm);   // rechts unten horiz.
                    curpage.Arc((float)rgt - 2 * rad, (float)btm, (float)rgt, (float)btm - 2 * rad, -270, -90); // P7, P8
                    curpage.Stroke();
                    return;
                }

                // Each side line is moved inward by half its thickness so the whole stroke lies
                // inside the area; for example, with lft 100 and a thickness of 10 the line runs
                // at x 105 and covers 100 to 110.
                if (obj.Style.Is(btRepStdNet.REP_SEL_LEFTLINE))
                {
                    curpage.SetLineWidth(LeftDicke);
                    curpage.MoveTo(lft + LeftDicke / 2, btm);
                    curpage.LineTo(lft + LeftDicke / 2, tp);
                    curpage.Stroke();
                }


                if (obj.Style.Is(btRepStdNet.REP_SEL_TOPLINE))
                {
                    curpage.SetLineWidth(TopDicke);
                    curpage.MoveTo(lft, tp + TopDicke / 2);
                    curpage.LineTo(rgt, tp + TopDicke / 2);
                    curpage.Stroke();
                }

                if (obj.Style.Is(btRepStdNet.REP_SEL_BOTTOMLINE))
                {
                    curpage.SetLineWidth(BottomDicke);
                    curpage.MoveTo(lft, btm - BottomDicke / 2);
                    curpage.LineTo(rgt, btm - BottomDicke / 2);
                    curpage.Stroke();
                }

                if (obj.Style.Is(btRepStdNet.REP_SEL_RIGHTLINE))
                {
                    curpage.SetLineWidth(RightDicke);
                    curpage.MoveTo(rgt - RightDicke / 2, btm);
                    curpage.LineTo(rgt - RightDicke / 2, tp);
                    curpage.Stroke();
                }
            }
        }

        /// <summary>
        /// Fills Bereich with a shading between BgColor and black, chosen by the gradient bits
        /// 0x0FF00000 of the style; callers set a clip first when only the content should be
        /// painted.
        /// </summary>
        private void drawPDFGradient(btRepStdNet.zRectNet Rect, btBereichNet obj)
        {
            float stretchX = 1.0f, stretchY = 1.0f;
            float BckRad;
            PdfShading shading = null;
            PdfShadingPattern pattern = null;
            Color BgColor = new Color(obj.BgColor.r, obj.BgColor.g, obj.BgColor.b);
            // The axial cases run either from the left edge to the right edge (VERTIKAL,
            // HORIZONTAL) or from the top to the bottom (0, SENKRECHT); within each pair only the
            // end that is black differs.
            switch (obj.Style.Value & 0x0FF00000u)   // Verläufe
            {
                case btRepStdNet.REP_SEL_RADMITTE:    // Mitte --> Außen
                    // The radial shading is a circle of radius min(width, height)/2, which the
                    // pattern matrix later stretches into an ellipse; for a 200×100 area the
                    // radius is 50, stretchX is 2 and stretchY is 1, so the ellipse reaches all
                    // four sides.
                    BckRad = Math.Min(Rect.width, Rect.height);
                    shading = PdfShading.SimpleRadial(curpage.PdfWriter,
                        obj.Bereich.lft + obj.Bereich.width / 2, obj.Bereich.tp + obj.Bereich.height / 2, 0,
                        obj.Bereich.lft + obj.Bereich.width / 2, obj.Bereich.tp + obj.Bereich.height / 2, BckRad / 2, BgColor, Color.Black);
                    stretchX = obj.Bereich.width / BckRad;
                    stretchY = obj.Bereich.height / BckRad;
                    break;
                case btRepStdNet.REP_SEL_RADAUSSEN:   // Außen --> Mitte
                    BckRad = Math.Min(obj.Bereich.width, obj.Bereich.height);
                    shading = PdfShading.SimpleRadial(curpage.PdfWriter,
                        obj.Bereich.lft + obj.Bereich.width / 2, obj.Bereich.tp + obj.Bereich.height / 2, 0,
                        obj.Bereich.lft + obj.Bereich.width / 2, obj.Bereich.tp + obj.Bereich.height / 2, BckRad / 2, Color.Black, BgColor);
                    stretchX = obj.Bereich.width / BckRad;
                    stretchY = obj.Bereich.height / BckRad;
                    break;
                case btRepStdNet.REP_SEL_VERTIKAL:
                    shading = PdfShading.SimpleAxial(curpage.PdfWriter, Rect.lft, Rect.tp, Rect.rgt, Rect.tp, Color.Black, BgColor);
                    break;
                case btRepStdNet.REP_SEL_HORIZONTAL:
                    shading = PdfShading.SimpleAxial(curpage.PdfWriter, Rect.lft, Rect.tp, Rect.rgt, Rect.tp, BgColor, Color.Black);
                    break;
                case 0:     // senkrecht
                    shading = PdfShading.SimpleAxial(curpage.PdfWriter, Rect.lft, Rect.tp, Rect.lft, Rect.btm, BgColor, Color.Black);
                    break;
                case btRepStdNet.REP_SEL_SENKRECHT:
                    shading = PdfShading.SimpleAxial(curpage.PdfWriter, Rect.lft, Rect.tp, Rect.lft, Rect.btm, Color.Black, BgColor);
                    break;
            }
            // Shading patterns live in the page's default space and ignore the current transform,
            // so the matrix repeats the 72/254 scale, the y mirror and the page-height shift. The
            // extra translation keeps the area centre fixed while stretching: at x = centre the
            // offset cancels the (stretchX-1) growth.
            pattern = new PdfShadingPattern(shading);
            pattern.Matrix = new float[] { 72f/254*stretchX, 0, 0, -(72f/254)*stretchY,
                -(stretchX-1)*72f/254*(obj.Bereich.lft+obj.Bereich.width/2), curpage.PdfDocument.PageSize.Height+(stretchY-1)*72f/254*(obj.Bereich.tp+obj.Bereich.height/2) };
            curpage.SetShadingFill(pattern);
            curpage.Rectangle(obj.Bereich.lft, obj.Bereich.tp, obj.Bereich.width, obj.Bereich.height);
            curpage.Fill();
        }

        /// <summary>
        /// Draws the area background, then a straight line between two corners or through the
        /// middle of the area, shortened where arrowheads sit, and finally the arrowheads at the
        /// original end points.
        /// </summary>
        private void drawPDFLinie(btLinieNet obj)
        {
            btRepStdNet.zPointNet Anf = null, End = null;

            REP_LINE_ARROW[] arrow = new REP_LINE_ARROW[2];  // 0 = links oder oben, 1 = rechts oder unten

            drawPDFBereich(obj);

            // Start und Ende bestimmen
            uint winkel = obj.LineType();
            // Type 1 runs from the top-left to the bottom-right corner and type 2 from the
            // top-right to the bottom-left corner. Types 3 and 4 run horizontally or vertically
            // through the middle, less half the thickness; for example, top 100, height 40 and
            // thickness 10 give y = 100 + 20 - 5 = 115.
            switch (winkel)
            {
                case 1:     // links-oben --> rechts,-unten
                    Anf = obj.BLinksOben();
                    End = obj.BRechtsUnten();
                    break;
                case 2:     // links-unten --> rechts-oben
                    Anf = new btRepStdNet.zPointNet(obj.BX2(), obj.BY1());   // rechts-oben
                    End = new btRepStdNet.zPointNet(obj.BX1(), obj.BY2());   // links-unten
                    break;
                case 3:     // waagerecht
                    Anf = obj.BLinksOben();
                    End = obj.BRechtsUnten();
                    Anf.y = End.y = Anf.y + obj.Height() / 2 - (int)obj.Dicke() / 2;
                    break;
                case 4:     // senkrecht
                    Anf = obj.BLinksOben();
                    End = obj.BRechtsUnten();
                    Anf.x = End.x = Anf.x + obj.Width() / 2 - (int)obj.Dicke() / 2;
                    break;
            }

            obj.LineArrowType(0, out arrow[0]);
            obj.LineArrowType(1, out arrow[1]);

            // Linie an Pfeilfuss kuerzen
            btRepStdNet.zPointNet xist = new btRepStdNet.zPointNet((int)arrow[0].laenge, (int)arrow[1].laenge);
            float anfx, anfy, endx, endy, xwert, ywert;
            float startx, starty, stopx, stopy;
            anfx = startx = Anf.x; anfy = starty = Anf.y;
            endx = stopx = End.x; endy = stopy = End.y;
            xwert = xist.x; ywert = xist.y;
            // For arrow types 1 to 3 the stroke ends are pulled back by 0.75 of the arrow length
            // so that the line does not poke through the arrow tip; other arrow types keep the
            // full line.
            if ((obj.Options() & btRepStdNet.REP_OPT_LNA_ARROW) != 0)     // es gibt Pfeile
            {
                if ((int)arrow[0].typ < 4 && (int)arrow[0].typ > 0)
                    GetPointOnLine(anfx, anfy, endx, endy, 0, xwert * 0.75f, ref startx, ref starty);
                if ((int)arrow[1].typ < 4 && (int)arrow[1].typ > 0)
                    GetPointOnLine(anfx, anfy, endx, endy, 1, ywert * 0.75f, ref stopx, ref stopy);
            }

            curpage.SetLineWidth(obj.Dicke());
            curpage.SetRGBColorStrokeF(obj.VgColor.r / 255f, obj.VgColor.g / 255f, obj.VgColor.b / 255f);
            float[] sfloat = new float[4];
            int slen = 0;
            // Dash arrays scale with the line thickness d: Dot uses [d] (d on, d off), Dash uses
            // [3d] and DashDot uses [3d, d, d, d]; other styles stay solid.
            if (obj.LineStyle() == System.Drawing.Drawing2D.DashStyle.Dot) // Punktlinie
            {
                sfloat[0] = obj.Dicke();
                slen = 1;
            }
            else if (obj.LineStyle() == System.Drawing.Drawing2D.DashStyle.Dash) // Strichlinie
            {
                sfloat[0] = 3 * obj.Dicke();
                slen = 1;
            }
            else if (obj.LineStyle() == System.Drawing.Drawing2D.DashStyle.DashDot) // Punkt-Strich
            {
                sfloat[0] = 3 * obj.Dicke();
                sfloat[1] = sfloat[2] = sfloat[3] = obj.Dicke();
                slen = 4;
            }
            if (slen > 0)
                curpage.SetLineDash(sfloat.Take(slen).ToArray(), 0);
            curpage.MoveTo(startx, starty);
            curpage.LineTo(stopx, stopy);
            curpage.Stroke();
            // Resets to a solid line so the arrowheads and all later strokes are not dashed.
            curpage.SetLineDash(0);
            drawPDFLinieArrows(obj, arrow, anfx, anfy, endx, endy);
        }


        /// <summary>
        /// Returns the point at distance length from one end, moving toward the other end: Wo 0
        /// measures from the start (anf) and any other value from the end. For anf (0,0), end
        /// (100,0), Wo 1 and length 15 the result is (85,0). The distance is clamped to 0.01 so a
        /// zero-length line does not divide by zero.
        /// </summary>
        private void GetPointOnLine(float anfx, float anfy, float endx, float endy, uint Wo, float length, ref float Px, ref float Py)
        {
            double x1 = (Wo == 0) ? endx : anfx;
            double x2 = (Wo == 0) ? anfx : endx;
            double y1 = (Wo == 0) ? endy : anfy;
            double y2 = (Wo == 0) ? anfy : endy;
            double distance = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            if (distance < 0.01)
                distance = 0.01;

            Px = (float)(-length * ((x2 - x1) / distance) + x2);
            Py = (float)(-length * ((y2 - y1) / distance) + y2);
        }

        /// <summary>
        /// Gives the tip at the chosen end and two wing points found by going laenge back along the
        /// line and breite out on each side along the perpendicular (-sy, sx). For a line from
        /// (0,0) to (100,0) with Wo 1, laenge 20 and breite 8 the tip is (100,0) and the wings are
        /// (80,8) and (80,-8).
        /// </summary>
        private void GetArrowPoints(float anfx, float anfy, float endx, float endy, uint Wo, float laenge, float breite, out float tip_x, out float tip_y, out float side1_x, out float side1_y, out float side2_x, out float side2_y)
        {
            double x1 = (Wo == 0) ? endx : anfx;
            double x2 = (Wo == 0) ? anfx : endx;
            double y1 = (Wo == 0) ? endy : anfy;
            double y2 = (Wo == 0) ? anfy : endy;
            double distance = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            if (distance < 0.01)
                distance = 0.01;

            double sx = (x2 - x1) / distance;
            double sy = (y2 - y1) / distance;
            double xp2 = -laenge * sx + x2;
            double yp2 = -laenge * sy + y2;

            side1_x = (float)(breite * -sy + xp2);
            side1_y = (float)(breite * sx + yp2);
            side2_x = (float)(-breite * -sy + xp2);
            side2_y = (float)(-breite * sx + yp2);
            tip_x = (float)x2;
            tip_y = (float)y2;

        }

        /// <summary>
        /// Arrowheads are drawn only when the line has the arrow option, and only at ends whose
        /// type is above 0.
        /// </summary>
        private void drawPDFLinieArrows(btLinieNet obj, REP_LINE_ARROW[] arrow, float anfx, float anfy, float endx, float endy)
        {
            if ((obj.Options() & btRepStdNet.REP_OPT_LNA_ARROW) != 0)   // es gibt Pfeile
            {
                if ((int)arrow[0].typ > 0)
                {
                    drawPDFLinieArrow(obj, 0, arrow, anfx, anfy, endx, endy);
                }
                if ((int)arrow[1].typ > 0)
                {
                    drawPDFLinieArrow(obj, 1, arrow, anfx, anfy, endx, endy);
                }
            }
        }

        /// <summary>
        /// Builds the head path for one end and closes it with a single ClosePathFillStroke in the
        /// line colour. The filled type outlines a triangle. The open type returns to the tip
        /// between the wings, so the path encloses no area and only the wing strokes show. The back
        /// type dips to a point 0.75 of the length along the axis, giving a notched head.
        /// </summary>
        private void drawPDFLinieArrow(btLinieNet obj, uint Wo, REP_LINE_ARROW[] arrow, float anfx, float anfy, float endx, float endy)
        {
            float tip_x = 0, tip_y = 0;          // Spitze
            float wing1_x, wing1_y, wing2_x, wing2_y;    // Fluegel
            Color VgColor = new Color(obj.VgColor.r, obj.VgColor.g, obj.VgColor.b);
            float length = arrow[Wo].laenge;           // Laenge
            float width = arrow[Wo].breite;            // Breite
            curpage.SetRGBColorStroke(VgColor.R, VgColor.G, VgColor.B);
            curpage.SetRGBColorFill(VgColor.R, VgColor.G, VgColor.B);
            switch (arrow[Wo].typ)
            {
                case btRepStdNet.REP_LINE_ARROW_FILLED:
                case btRepStdNet.REP_LINE_ARROW_OPEN:
                case btRepStdNet.REP_LINE_ARROW_BACK:
                    GetArrowPoints(anfx, anfy, endx, endy, Wo, length, width, out tip_x, out tip_y, out wing1_x, out wing1_y, out wing2_x, out wing2_y);
                    // Grundlinie zeichnen
                    curpage.MoveTo(tip_x, tip_y);
                    curpage.LineTo(wing1_x, wing1_y);
                    if (arrow[Wo].typ == btRepStdNet.REP_LINE_ARROW_OPEN)
                    {
                        curpage.LineTo(tip_x, tip_y);
                    }
                    if (arrow[Wo].typ == btRepStdNet.REP_LINE_ARROW_BACK)
                    {
                        GetPointOnLine(anfx, anfy, endx, endy, Wo, length * 0.75f, ref wing1_x, ref wing1_y);
                        curpage.LineTo(wing1_x, wing1_y);
                    }

                    curpage.LineTo(wing2_x, wing2_y);
                    curpage.LineTo(tip_x, tip_y);
                    break;
                // The circle is centred one radius back from the end point, so its edge touches
                // the end of the line.
                case btRepStdNet.REP_LINE_ARROW_ROUND:
                    GetPointOnLine(anfx, anfy, endx, endy, Wo, width, ref tip_x, ref tip_y);
                    curpage.Circle(tip_x, tip_y, width);
                    break;
                case btRepStdNet.REP_LINE_ARROW_SINGLE:
                    GetArrowPoints(anfx, anfy, endx, endy, Wo, length, width, out tip_x, out tip_y, out wing1_x, out wing1_y, out wing2_x, out wing2_y);
                    curpage.MoveTo(wing1_x, wing1_y);
                    curpage.LineTo(wing2_x, wing2_y);
                    break;
                default:
                    break;
            }
            curpage.ClosePathFillStroke();
        }

        /// <summary>
        /// Draws a shadow first, then either a gradient clipped to the content ellipse, or an
        /// ellipse filled with BgColor and outlined, or only the outline when the object is
        /// invisible. The 1-unit outline uses the border colour when REP_SEL_RAHMEN is set,
        /// otherwise BgColor.
        /// </summary>
        private void drawPDFKreis(btKreisNet obj)
        {
            drawPDFKreisShadow(obj);
            btRepStdNet.zColorNet c = ((obj.Style.Value & btRepStdNet.REP_SEL_RAHMEN) != 0) ? obj.Border.Value.color : obj.BgColor;

            /* Umrechnung des mathem. Kreisradius in den Kontrollpunkt-Radius: 
                Der Näherungsbogen ergibt sich durch den Schnitt zweier Tangenten an den Kreis
                im gewünschten Punkt. 
                Es gelten jeweils tan = gV / R (Verhältnis Gegenkathede Schenkel zu Kreisradius)
                und sin des 45-Grad Winkel = sqrt(2)/2.
            */
            curpage.SetRGBColorStrokeF(c.r / 255f, c.g / 255f, c.b / 255f);
            curpage.SetLineWidth(1);
            float x1 = obj.BX1(), y1 = obj.BY1(), x2 = obj.BX2(), y2 = obj.BY2();
            float xr = (x2 - x1) / 2, yr = (y2 - y1) / 2;

            if (!obj.Style.Is(btRepStdNet.REP_SEL_INVISIBLE))    // unsichtbare auslassen
            {
                if ((obj.Style.Is(btRepStdNet.REP_SEL_INTERIOR)))    // Clipping gewünscht
                {
                    Region oldClip = null;
                    curpage.SaveState();
                    curpage.NewPath();
                    // iTextSharp's Ellipse takes two opposite corners, which is why rgt and btm
                    // are passed here instead of width and height.
                    curpage.Ellipse(obj.Inhalt.lft, obj.Inhalt.tp, obj.Inhalt.rgt, obj.Inhalt.btm);
                    curpage.Clip();
                    curpage.NewPath();
                    oldClip = new Region();
                    btRepStdNet.zRectNet rect = obj.Bereich;
                    drawPDFGradient(rect, obj);
                    EndClipInhalt(oldClip);
                }
                else
                {
                    curpage.SetRGBColorFillF(obj.BgColor.r / 255f, obj.BgColor.g / 255f, obj.BgColor.b / 255f);
                    // Four cubic curves, one per quadrant; 0.448 and 1.552 are 1 minus and 1 plus
                    // the usual Bezier quarter-circle factor of about 0.552. For an ellipse from
                    // (0,0) to (200,100) the first curve runs from (100,0) through (44.8,0) and
                    // (0,22.4) to (0,50).
                    curpage.MoveTo(x1 + xr, y1);
                    curpage.CurveTo(x1 + xr * 0.448f, y1, x1, y1 + yr * 0.448f, x1, y1 + yr);
                    curpage.CurveTo(x1, y1 + yr * 1.552f, x1 + xr * 0.448f, y2, x1 + xr, y2);
                    curpage.CurveTo(x1 + xr * 1.552f, y2, x2, y1 + yr * 1.552f, x2, y1 + yr);
                    curpage.CurveTo(x2, y1 + yr * 0.448f, x1 + xr * 1.552f, y1, x1 + xr, y1);
                    curpage.FillStroke();
                }
            }
            else
            {
                curpage.MoveTo(x1 + xr, y1);
                curpage.CurveTo(x1 + xr * 0.448f, y1, x1, y1 + yr * 0.448f, x1, y1 + yr);
                curpage.CurveTo(x1, y1 + yr * 1.552f, x1 + xr * 0.448f, y2, x1 + xr, y2);
                curpage.CurveTo(x1 + xr * 1.552f, y2, x2, y1 + yr * 1.552f, x2, y1 + yr);
                curpage.CurveTo(x2, y1 + yr * 0.448f, x1 + xr * 1.552f, y1, x1 + xr, y1);
                curpage.Stroke();
            }
        }
        /// <summary>
        /// The shadow is a black ellipse of the same size shifted by 20 units right and down;
        /// REP_SEL_SCHATTEN decides whether it appears, and ShdPos and ShdColor are not used here.
        /// </summary>
        private void drawPDFKreisShadow(btKreisNet obj)
        {
            if (obj.Style.Is(btRepStdNet.REP_SEL_SCHATTEN))
            {
                float x1 = obj.BX1() + 20, y1 = obj.BY1() + 20, x2 = obj.BX2() + 20, y2 = obj.BY2() + 20;
                float xr = (x2 - x1) / 2, yr = (y2 - y1) / 2;
                curpage.SetRGBColorFillF(0, 0, 0);
                curpage.MoveTo(x1 + xr, y1);
                curpage.CurveTo(x1 + xr * 0.448f, y1, x1, y1 + yr * 0.448f, x1, y1 + yr);
                curpage.CurveTo(x1, y1 + yr * 1.552f, x1 + xr * 0.448f, y2, x1 + xr, y2);
                curpage.CurveTo(x1 + xr * 1.552f, y2, x2, y1 + yr * 1.552f, x2, y1 + yr);
                curpage.CurveTo(x2, y1 + yr * 0.448f, x1 + xr * 1.552f, y1, x1 + xr, y1);
                curpage.Fill();
            }
        }

        /// <summary>
        /// The group is laid out again against the measurement Graphics before drawing. Children
        /// are painted in list order, so later ones cover earlier ones, and the border is drawn
        /// once more at the end so it sits above the children.
        /// </summary>
        private void drawPDFGruppe(btGruppeNet obj)
        {
            obj.ReOrgGrp(pdsp);
            drawPDFBereich(obj);
            if (obj.Count() != 0)
            {
                for (int i = 0; i < obj.Count(); i++)
                {
                    drawPDF(obj.Elemente[i]);
                }
            }
            drawPDFBorder(obj);
        }

        /// <summary>
        /// Draws the picture stretched or fitted into the area, or a black cross as a placeholder
        /// when there is no content or no picture data.
        /// </summary>
        private void drawPDFBild(btBildNet obj)
        {
            drawPDFBereich(obj);
            if (!obj.Options().Is(btRepStdNet.REP_OPT_NOCONTENT) && obj.Bilddaten() != null)
            {
                Image pic;
                string fname = obj.GetBildDatei();
                // Temporary pictures are given a "ELMEVEX" prefix, so they use a cache key separate
                // from a file of the same name.
                if (obj.Options().Is(btRepStdNet.REP_OPT_TEMPBILD))
                    fname = "ELMEVEX" + fname;

                if (!imagelist.TryGetValue(fname, out pic))
                {
                    // The stream is rewound because earlier reads may have left it at the end.
                    Stream stream = obj.Bilddaten();
                    stream.Position = 0;
                    pic = Image.GetInstance(stream);
                    imagelist.Add(fname, pic);
                }
                if (pic != null)
                {
                    // BY2 is the lower edge; because the page transform mirrors y, the image is
                    // anchored there and scaled with a negative height so that it appears upright.
                    pic.SetAbsolutePosition(obj.BX1(), obj.BY2());
                    if (obj.Options().Is(btRepStdNet.REP_OPT_EXACTSIZE))
                    {
                        // Keeps the aspect ratio by using the smaller of the two ratios; a 400×200
                        // box with an 800×200 picture gives min(0.5, 1) = 0.5, which is 50
                        // percent.
                        float percentage = 100f * (float)Math.Min(obj.Width()/pic.Width,obj.Height()/pic.Height);
                        pic.ScalePercent(percentage, -percentage);
                    }
                    else
                        pic.ScaleAbsolute(obj.Width(), -obj.Height());
                    curpage.AddImage(pic);
                }

            }
            else
            {
                curpage.SetRGBColorStroke(0, 0, 0);
                curpage.SetLineWidth(10);
                curpage.MoveTo(obj.BX1(), obj.BY1());
                curpage.LineTo(obj.BX2(), obj.BY2());
                curpage.Stroke();
                curpage.MoveTo(obj.BX1(), obj.BY2());
                curpage.LineTo(obj.BX2(), obj.BY1());
                curpage.Stroke();
            }
        }

        /// <summary>
        /// Page parts are painted in the order header, body, footer, so later parts cover earlier
        /// ones where they overlap.
        /// </summary>
        private void drawPDFPage(btRepPageNet obj)
        {
            drawPDF(obj.PageArea((int)btRepPageNet.Area.AreaHeader));   // Kopf
            drawPDF(obj.PageArea((int)btRepPageNet.Area.AreaBody));    // Body
            drawPDF(obj.PageArea((int)btRepPageNet.Area.AreaFooter));   // Fuß
        }



        /// <summary>
        /// Cells are painted from the last row and column back to the first, so where cells overlap
        /// the earlier ones end up on top; the frame is drawn after all cells.
        /// </summary>
        private void drawPDFTab(btTabNet obj)
        {
            obj.ReOrgTab(pdsp);
            drawPDFBereich(obj);
            for (int i = (int)obj.Zeilen-1; i >= 0; i--)  // Zeilen
            {
                for (int j = (int)obj.Spalten-1; j >= 0; j--)  // Spalten
                {
                    drawPDFZeile(obj.Zelle(i, j));
                }
            }
            drawPDFBorder(obj);
        }

        /// <summary>
        /// The line is laid out before the optional clip is set, and the clip is ended before the
        /// border so that the border is not cut off.
        /// </summary>
        private void drawPDFZeile(btZeileNet obj)
        {
            drawPDFBereich(obj);
            obj.ReOrgLine(pdsp);              // Worte optimale Abstände geben
            Region oldClip = BeginClipInhalt(obj);
            for (int i = 0; i < obj.Count(); i++) // Worte
            {
                drawPDFWort(obj.Obj(i));
            }
            EndClipInhalt(oldClip);
            drawPDFBorder(obj);
        }

        /// <summary>
        /// Walks the flat pair list two entries at a time and returns the registered ".ttf" name
        /// for a full font name, or null when it is not found.
        /// </summary>
        private string getpdffontname(string fname)
        {
            for (int j = 0; j + 1 < flist.Count; j += 2)
            {
                if (flist[j] == fname)
                    return flist[j + 1];
            }
            return null;
        }

        /* ------------- PDF - Ausgabe wort ----------- */
        private void drawPDFWort(btWortNet obj)
        {
            // The background is drawn even for words that are then skipped.
            drawPDFBereich(obj);

            // Skips output when the no-output flag is set, or when an empty-flagged check-style
            // word holds only blanks and tabs; a null text counts as empty.
            if (obj.Flags.Is(btRepStdNet.REP_FLAG_NOOUT) || (obj.Flags.Is(btRepStdNet.REP_FLAG_EMPTY) && (!Regex.IsMatch(obj.Text ?? "", @"[^ \t]") && obj.Style.Is(btRepStdNet.REP_SEL_CHECK))))
            {
                return;
            }

            Region oldClip = BeginClipInhalt(obj);

            obj.ReOrgObj(pdsp);

            btRepStdNet.zPointNet point = obj.TextRect().topLeft();  // linke obere Ecke
            btRepStdNet.zPointNet drehOrigin = new btRepStdNet.zPointNet(0,0);  // point of rotation
            // The angle is in tenths of a degree: 900 gives 900/1800*π = π/2, which is a quarter
            // turn.
            uint winkel = obj.Winkel;
            float drehwinkel = (float)winkel / 1800 * (float)Math.PI;
            if (obj.Flags.Is(btRepStdNet.REP_FLAG_ABSOLUTPOINT))
            {
                // In absolute mode the baseline is the inner top plus Referenz instead of the text
                // rectangle's top plus the font's own baseline.
                point.y = obj.ILinksOben().y + obj.Referenz;
            }
            else
            {
                point.y += obj.OwnBaseLine();
                if (winkel != 0)    // für Text als Code
                {
                    // The offset depends on the baseline distance b and the angle: (b·sin,
                    // b·(cos-1)). With b = 30 and an angle of 900 the result is (30, -30); for an
                    // angle of 0 it stays (0,0).
                    double luftiger = obj.OwnBaseLine();
                    drehOrigin.x = (int)(luftiger * Math.Sin(drehwinkel));
                    drehOrigin.y = (int)(luftiger * (-1.0 + Math.Cos(drehwinkel)));
                }
            }
            // Text ist da ?
            if (!string.IsNullOrEmpty(obj.Text) && obj.FontSpec._pointSize != 0)
            {
                string font = null;
                string truefont = null;

                // TrueType - Name ermitteln
                btFontItemNet fi = obj.FontItem();
                // Prefers the TrueType full name from the outline metrics and falls back to the
                // face name of the logical font.
                if (fi != null)
                {
                    truefont = fi.FontInfo(pdsp).Ref_otm().otmpFullName;
                    if (truefont == null)
                        truefont = fi.FontSpec.lf.lfFaceName;
                }

                if (fi == null || (font = getpdffontname(truefont)) == null)
                {
                    if (fi != null)
                    {
                        System.Drawing.Font xfont;
                        if ((xfont = RepGlobNet.GetFontList().Font(fi, pdsp)) != null)
                        {
                            // A font seen for the first time is registered with iTextSharp under
                            // "<name>.ttf" together with its raw bytes read through GDI, and is
                            // remembered in flist so later words only look the name up.
                            byte[] cont = Win32.CallGetFontData(pdsp, xfont);
                            // Schriftart ist neu
                            font = truefont + ".ttf";
                            BaseFont impfont = BaseFont.CreateFont(font, BaseFont.CP1252, true, true, cont, null);
                            flist.Add(truefont);
                            flist.Add(font);
                        }
                    }
                    else
                    {
                        font = BaseFont.HELVETICA;
                    }
                }
                // For fonts already registered this lookup by name depends on iTextSharp's font
                // cache, which the earlier CreateFont call with the font bytes filled; Helvetica
                // needs no registration.
                BaseFont bf = BaseFont.CreateFont(font, BaseFont.CP1252, true, true);

                if (winkel != 0)
                {
                    curpage.SaveState();
                    // First shifts by the baseline offset, then rotates by -drehwinkel; the
                    // translation terms make point itself the fixed point of the rotation.
                    curpage.ConcatCTM(1, 0, 0, 1, drehOrigin.x, drehOrigin.y);
                    curpage.ConcatCTM((float)Math.Cos(-drehwinkel), (float)Math.Sin(-drehwinkel), (float)-Math.Sin(-drehwinkel), (float)Math.Cos(-drehwinkel),
                        (1f-(float)Math.Cos(-drehwinkel))*point.x+(float)Math.Sin(-drehwinkel)*point.y, -(float)Math.Sin(-drehwinkel)*point.x+(1f-(float)Math.Cos(-drehwinkel))*point.y);
                }
                curpage.BeginText();
                curpage.SetTextRenderingMode(0);
                // The -1 mirrors the glyphs back upright under the page transform, which flips y.
                curpage.SetTextMatrix(1, 0, 0, -1, point.x, point.y);
                // The point size is read at 720 per inch and converted to report units; 120 gives
                // 120/720*254 ≈ 42.3 units, which is 12 pt.
                curpage.SetFontAndSize(bf, obj.FontSpec._pointSize / 720f * 254);
                curpage.SetRGBColorFillF(obj.VgColor.r / 255f, obj.VgColor.g / 255f, obj.VgColor.b / 255f);
                curpage.ShowText(obj.Text);
                curpage.EndText();
                // Unterstreichung
                if (fi != null)
                {
                    if (fi.FontInfo(pdsp).isUnderlined() != 0)
                    {
                        // GDI metrics are in device pixels and are converted to report units
                        // through the Graphics DPI; at 600 dpi a size of 12 gives 12*254/600 ≈ 5.1
                        // units. The position is measured upward from the baseline, so it is
                        // subtracted in this y-down space.
                        float UlThickness = (float)fi.FontInfo(pdsp).Ref_otm().otm.otmsUnderscoreSize * 254 / (float)pdsp.DpiX;
                        float UlPos = (float)fi.FontInfo(pdsp).Ref_otm().otm.otmsUnderscorePosition * 254 / (float)pdsp.DpiY;
                        curpage.SetRGBColorStrokeF(obj.VgColor.r / 255f, obj.VgColor.g / 255f, obj.VgColor.b / 255f);
                        curpage.SetLineCap(PdfContentByte.LINE_CAP_BUTT);
                        curpage.SetLineWidth(UlThickness);
                        curpage.MoveTo(point.x, point.y - UlPos);
                        curpage.LineTo(point.x + obj.TextWidth(), point.y - UlPos);
                        curpage.Stroke();
                    }
                    if (fi.FontInfo(pdsp).isStruckOut() != 0)
                    {
                        float UlThickness = (float)fi.FontInfo(pdsp).Ref_otm().otm.otmsStrikeoutSize * 254 / (float)pdsp.DpiX;
                        float UlPos = (float)fi.FontInfo(pdsp).Ref_otm().otm.otmsStrikeoutPosition * 254 / (float)pdsp.DpiY;
                        curpage.SetRGBColorStrokeF(obj.VgColor.r / 255f, obj.VgColor.g / 255f, obj.VgColor.b / 255f);
                        curpage.SetLineCap(PdfContentByte.LINE_CAP_BUTT);
                        curpage.SetLineWidth(UlThickness);
                        curpage.MoveTo(point.x, point.y - UlPos);
                        curpage.LineTo(point.x + obj.TextWidth(), point.y - UlPos);
                        curpage.Stroke();
                    }
                }

                if (winkel != 0)
                {
                    curpage.RestoreState();
                }
            }

            // The check box below is drawn after the clip is released, so it is never cut by the
            // content rectangle.
            EndClipInhalt(oldClip);

            if (obj.Flags.Is(btRepStdNet.REP_FLAG_CHECK))
            {
                btRepStdNet.zRectNet rect = obj.CheckRect();
                float lft = rect.lft;
                float rgt = rect.rgt;
                float tp = rect.tp;
                float btm = rect.btm;

                curpage.SetRGBColorStrokeF(obj.VgColor.r / 255f, obj.VgColor.g / 255f, obj.VgColor.b / 255f);
                // The box is filled white and outlined 2 units wide in the text colour;
                // REP_FLAG_CHECKCROSS adds an X from corner to corner.
                curpage.SetRGBColorFillF(1, 1, 1);
                curpage.SetLineCap(PdfContentByte.LINE_CAP_BUTT);
                curpage.SetLineJoin(PdfContentByte.LINE_CAP_BUTT);
                curpage.SetLineWidth(2);
                curpage.Rectangle(rect.lft, rect.tp, rect.width, rect.height);
                curpage.FillStroke();

                if (obj.Flags.Is(btRepStdNet.REP_FLAG_CHECKCROSS))
                {
                    curpage.MoveTo(lft, tp);
                    curpage.LineTo(rgt, btm);
                    curpage.MoveTo(rgt, tp);
                    curpage.LineTo(lft, btm);
                    curpage.Stroke();
                }
            }
        }

        private void drawPDFSignatur(btSignNet obj)
        {
            drawPDFBereich(obj);
            drawPDFSignum(obj);
        }
        private void drawPDFSignum(btSignNet obj)
        {
        }
        private void drawPDFPart(btSignPartNet Part, btRepStdNet.zPointNet Position)
        {
        }

        /// <summary>
        /// Lines are painted from the last to the first, so earlier lines cover later ones where
        /// they overlap; the frame follows the lines.
        /// </summary>
        private void drawPDFBlock(btBlockNet obj)
        {
            obj.ReOrgBlock(pdsp);
            drawPDFBereich(obj);
            for (int i = obj.Count() - 1; i >= 0; i--)
            {
                drawPDFZeile(obj.Zeile(i));
            }
            drawPDFBorder(obj);
        }
        // Chart
        private void drawPDFChart(btChartNet obj)
        {
            // The chart is rendered to PNG before the area background is painted; an empty or null
            // result leaves a black cross as a placeholder.
            MemoryStream chartpng = obj.ChartToPng();

            drawPDFBereich(obj);
            if (chartpng != null && chartpng.Length > 0)
            {
                Image gif;

                chartpng.Position = 0;
                gif = Image.GetInstance(chartpng);

                if (gif != null)
                {
                    gif.SetAbsolutePosition(obj.BX1(), obj.BY2());
                    // As with pictures, the image is anchored at the lower edge and gets a
                    // negative height so that it stays upright under the mirrored y axis; the
                    // chart is always stretched to the full area.
                    gif.ScaleAbsolute(obj.Width(), -obj.Height());
                    curpage.AddImage(gif);
                }
            }
            else
            {
                curpage.SetRGBColorStroke(0, 0, 0);
                curpage.SetLineWidth(10);
                curpage.MoveTo(obj.BX1(), obj.BY1());
                curpage.LineTo(obj.BX2(), obj.BY2());
                curpage.Stroke();
                curpage.MoveTo(obj.BX1(), obj.BY2());
                curpage.LineTo(obj.BX2(), obj.BY1());
                curpage.Stroke();
            }
        }

        // BarCode 
        private void drawPDFBarCode(btBarCodeNet obj)
        {
            drawPDFBereich(obj);

            // Bars are laid out in a working rectangle that starts as the content rectangle and is
            // walked from left to right.
            btRepStdNet.zRectNet Rect = new btRepStdNet.zRectNet(obj.Inhalt);
            if (obj.Options().Is(btRepStdNet.REP_OPT_BAR_ROTATE))    // drehen
            {
                // When rotated, width and height are swapped so the bars run along the long side
                // of the content area once the quarter-turn transform below is applied.
                Rect.btm = Rect.tp + Rect.width;
                Rect.rgt = Rect.lft + Rect.height;

            }

            if (obj.Options().Is(btRepStdNet.REP_OPT_BAR_ROTATE))
            {
                curpage.SaveState();
                // Turns the drawing a quarter turn and moves it so that the swapped working
                // rectangle lands on the content area; it stays in force until the matching
                // RestoreState at the end.
                curpage.ConcatCTM(0.00001f, 1, -1, 0.00001f, Rect.lft + Rect.tp + Rect.height, Rect.tp - Rect.lft);
            }

            if (obj.Options().Is(btRepStdNet.REP_OPT_BAR_TEXT))    // Text
            {
                // With text, the bars use the upper 75 percent of the height; for a height of 200
                // they end 150 units below the top.
                Rect.btm = Rect.tp + (int)(Rect.height * 0.75);
            }
            System.Collections.Generic.IEnumerator<BarCodeStripeNet> stripeenum = obj.Barcode().GetEnumerator();
            BarCodeStripeNet stripe;
            curpage.SetRGBColorFillF(obj.Color().r / 255f, obj.Color().g / 255f, obj.Color().b / 255f);
            // Each stripe advances the x position by its width, but only non-blank stripes are
            // filled, so blanks become gaps. Widths are truncated to whole units.
            while (stripeenum.MoveNext())    // solange noch was da ist
            {
                if ((stripe = stripeenum.Current) != null)
                {
                    if (!stripe.isblank)
                    {
                        Rect.rgt = Rect.lft + (int)(stripe.width);
                        drawPDFStripe(Rect);
                    }
                    Rect.lft += (int)stripe.width;
                }
            }


            // The text band starts where the bars end; when rotated its height is 25 percent of
            // the content width, because in the rotated space the width is the vertical extent.
            if (obj.Options().Is(btRepStdNet.REP_OPT_BAR_TEXT))    // Text
            {
                Rect.lft = obj.Inhalt.lft;
                Rect.tp = Rect.btm;
                if (obj.Options().Is(btRepStdNet.REP_OPT_BAR_ROTATE))    // drehen
                {
                    Rect.btm = Rect.tp + (int)((obj.Inhalt.width * 0.25));
                }
                else
                {
                    Rect.btm = obj.Inhalt.btm;
                }
                drawPDFBarText(obj, Rect);
            }

            if (obj.Options().Is(btRepStdNet.REP_OPT_BAR_ROTATE))
            {
                curpage.RestoreState();
            }

        }

        /// <summary>
        /// Fills one bar with the fill colour set before the stripe loop.
        /// </summary>
        void drawPDFStripe(btRepStdNet.zRectNet Rect)
        {
            curpage.Rectangle(Rect.lft, Rect.tp, Rect.width, Rect.height);
            curpage.Fill();
        }

        /// <summary>
        /// Writes the barcode's characters in Helvetica, optionally passed through Format() as its
        /// first argument. The font size equals the band height and the baseline sits one tenth of
        /// the height above the band bottom; a band from 150 to 200 gives a size of 50 and a
        /// baseline at 195.
        /// </summary>
        void drawPDFBarText(btBarCodeNet obj, btRepStdNet.zRectNet Rect)
        {
            string cText;

            if (obj.Options().Is(btRepStdNet.REP_OPT_BAR_USE_FORMAT))      // Ausgabeformat
            {
                cText = String.Format(obj.Format(), obj.Charset());
            }
            else
                cText = obj.Charset();


            uint top = (uint)(Rect.btm - Rect.height / 10);

            BaseFont font = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
            curpage.BeginText();
            curpage.SetTextRenderingMode(0);
            curpage.SetTextMatrix(1, 0, 0, -1, Rect.lft, top);
            curpage.SetFontAndSize(font, Rect.height);
            curpage.SetRGBColorFillF(obj.Color().r / 255f, obj.Color().g / 255f, obj.Color().b / 255f);
            curpage.ShowText(cText);
            curpage.EndText();
        }

        /// <summary>
        /// When the style asks for clipping, saves the state, clips to the content rectangle
        /// (rounded when REP_SEL_ROUND is set) and returns a non-null marker; otherwise returns
        /// null. Each non-null result has to be passed to EndClipInhalt exactly once so that
        /// SaveState and RestoreState stay balanced.
        /// </summary>
        private Region BeginClipInhalt(btBereichNet obj)
        {
            Region oldClip = null;
            if (obj.Style.Is(btRepStdNet.REP_SEL_CLIP))
            {
                curpage.SaveState();
                curpage.NewPath();

                if (obj.Style.Is(btRepStdNet.REP_SEL_ROUND))    // Rundungen
                {
                    float rad = (float)obj.RhmRundung()/2;
                    curpage.RoundRectangle(obj.Inhalt.lft, obj.Inhalt.tp, obj.Inhalt.width, obj.Inhalt.height, rad);
                }
                else
                {
                    curpage.Rectangle(obj.Inhalt.lft, obj.Inhalt.tp, obj.Inhalt.width, obj.Inhalt.height);
                }
                curpage.Clip();
                // A second NewPath discards the clip outline so that the next fill or stroke does
                // not paint it.
                curpage.NewPath();
                oldClip = new Region();
            }
            return oldClip;
        }

        /// <summary>
        /// Restores the state saved by BeginClipInhalt or by the clipped gradient paths, and does
        /// nothing when the marker is null.
        /// </summary>
        private void EndClipInhalt(Region Inhalt)
        {
            if (Inhalt != null)
            {
                curpage.RestoreState();
            }
        }
   }
}

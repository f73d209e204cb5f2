/*
 * Drives a report output run: derived classes supply page items and override the virtual hooks,
 * and Go asks PossiblePages, may let PageChoice rewrite the mode bits, then shows a btPreviewNet
 * or, in the PDF modes, renders groups of page items into PDF files. The mode field is shared
 * state throughout: the constructor, PageChoice and Go set and clear RP_ bits, and Go temporarily
 * swaps both mode and the pageitems list while rendering, restoring them afterwards. Each rendered
 * or referenced PDF becomes a btPDFVariableNet in pdfvars; pdfformfld can stamp its marked areas
 * as iTextSharp AcroForm fields into a sibling "ff" file, and gensssfile writes signature-field
 * description files from the same per-page lists. At the end several PDFs are handed to pdfmerge,
 * or a single one is moved to the name from ZielPDFDatei, and the signature file is put next to
 * the result. The expected call order is: construct, AppendPageItem for each item, then Go.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using System.Drawing;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Collections;

namespace RepDllNet
{
    /*
     * libBT_AusgabeAllgemeinV2
     * Achtung alle Punktangaben sind in 1/10 mm anzugeben
     * */

    public partial class btRepPrevNet
    {
        /* Draw() Modus, wenn Draw() direkt aufgerufen wird */

        public const UInt32 RP_NO_PREV             = 1;           /* Keine DLL Vorschau */
        public const UInt32 RP_NO_DLG              = 2;           /* Kein Seitenwahlbox während der Vorschau */
        public const UInt32 RP_NO_PRINTDLG         = 4;           /* Kein PrinterSetupDialog Per DLL */
        public const UInt32 RP_NO_PRINT            = 8;           /* Keine DLL Print Button */
        public const UInt32 RP_NO_DRUCK            = 1024;        /* Keine DLL Drucken */
        public const UInt32 RP_NO_LOGO             = 16;          /* Kein BT-Logo in der Vorschau */
        public const UInt32 RP_INI                 = 2048;        /* Generische Stiftung -> gleicher Text ohne Seitenwahlbox */
        public const UInt32 RP_NO_DRUCKEN          = 16384;       /* Kann nicht in den Druckpuffer gedruckt werden, sondern nur in die Vorschau */
        public const UInt32 RP_EXPORT              = 32;          /* Solube Bereiche ausgeben */  
        public const UInt32 RP_NO_BTSTD            = 64;          /* Interne + STD Variable nicht in eine PDFVariable schreiben */
        public const UInt32 RP_SEND_TO             = 128;         /* Wurde der Wunsch für ein webbasierte PDF angegeben */
        public const UInt32 RP_IMG_DLG             = 256;         /* Bei einer Bild-Ausgabe den Dlg zum Löschen der Seiten ausgeben */
        public const UInt32 RP_ABORT               = 4096;         /* Die Ausgabe wurde abgebrochen */
        public const UInt32 RP_EXIT                = 8192;        /* Nach Abschluß das Programm beenden */
        public const UInt32 RP_HIDE_STATUS         = 32768;       /* Passwort-Feld im PDF */
        public const UInt32 RP_GEDRUCKT            = 65536;       /* Zeichenbereiche "gedruckt" aber nicht erzeugt */
        public const UInt32 RP_ANONYM              = 131072;      /* Passwort-Feld im PDF auf Anonym setzen */
        public const UInt32 RP_VERSCHL_MIT_PASSW   = 131072;               /* Der Postweg ist verschlüsselt */
        public const UInt32 RP_ESIGOFFICE          = 262144;               /* e-Sign Office */
        public const UInt32 RP_PDF_PRINTX          = 524288;      /* PDF-Variablen gemäß Druck-Plan erzeugen */
        public const UInt32 RP_PDF_HARU            = 1048576;     /* PDF-Variablen mit HARU erzeugen */
        public const UInt32 RP_PDF_SHOW            = 2097152;     /* PDF im Viewer anzeigen */
        public const UInt32 RP_PDF_FORM            = 4194304;     /* PDF-Variablen im Dok im Formularfelder umwandeln */
        public const UInt32 RP_PDF_BRENN           = 8388608;     /* PDF-Variablen mit evrador Routinen bearbeiten */
        public const UInt32 RP_PDF_POSTSTR         = 16777216;     /* PDF-Variablen mit evrador Routinen bearbeiten */
        public const UInt32 RP_ESIG_SIGN           = 33554432;    /* Mit e-Sig signieren */
        public const UInt32 RP_NO_BRENN            = 67108864;    /* kein brennen */
        public const UInt32 RP_NO_SENDTO           = 134217728;    /* kein sendto */
        public const UInt32 RP_NO_ESO              = 268435456;    /* kein e-Sign Office */
        public const UInt32 RP_SEND_ANTRAG         = 536870912;    /* per sendto verschickter Vollantrag */

        /* Bereichsarten */
        private const UInt32 ART_WORT              = 2;
        private const UInt32 ART_ZEILE             = 3;
        private const UInt32 ART_BLOCK             = 4;
        private const UInt32 ART_TAB               = 9;
        private const UInt32 ART_SIGN              = 11;
        private const UInt32 ART_GRUPPE            = 15;

        /// <summary>
        /// Bit set of the RP_ constants; the constructor, PageChoice (through Go's ref argument)
        /// and Go all change it, so its value after Go can differ from the one passed in.
        /// </summary>
        private UInt32 mode;
        /// <summary>
        /// Window handle passed unchanged to btPageChoiceNet and btPreviewNet.
        /// </summary>
        private IntPtr parent;
        /// <summary>
        /// Only non-null while Go runs, or after SetPreviewPtr; Go creates it and sets it back to
        /// null once output is finished.
        /// </summary>
        private btPreviewNet preview;
        /// <summary>
        /// Created only when RP_SEND_TO is set, in the constructor or after the page dialog in Go;
        /// handed to the preview only when the preview's mode has RP_EXPORT.
        /// </summary>
        private btToolsNet.btCMCMessageNet pMessage;
        /// <summary>
        /// Created lazily by AppendPageItem, so it stays null until the first item is added.
        /// </summary>
        private List<PageItemNet> pageitems;
        /// <summary>
        /// One entry per PDF produced or referenced by Go; Go clears it at the start of a PDF run
        /// and may replace all entries with one merged file.
        /// </summary>
        private List<btPDFVariableNet> pdfvars;

        /*#region -------------------- Protected Methods --------------------*/

        protected void RemoveAllPageItems()
        {
            if (pageitems != null)
            {
                pageitems.Clear();
            }
        }

        /// <summary>
        /// Builds per-page object lists for v: for every page of pagelist it walks PageArea(2) with
        /// NewObjhelper and appends one list, possibly empty, to v.Seiten(), so the lists appear in
        /// page order.
        /// </summary>
        protected void pdfvarhelper(btPDFVariableNet v, btRepPageListNet pagelist)
        {
            uint pgno;
            btRepPageNet pg;
            List<btBereichNet> l;

            // Pages are numbered from 1 up to and including AnzPages(); an empty page list adds
            // nothing to v.
            for (pgno = 1; pgno <= pagelist.AnzPages(); pgno++)
            {
                pg = pagelist.Page(pgno);
                // A fresh list per page keeps the objects of different pages apart.
                l = new List<btBereichNet>();
                NewObjhelper(pg.PageArea(2), l);
                v.Seiten().Add(l);
            }
        }

        /// <summary>
        /// Recursive walk over an area tree that appends a clone of each object whose Style carries
        /// both tested bits; a null object ends that branch without adding anything.
        /// </summary>
        public void NewObjhelper(btBereichNet Obj, List<btBereichNet> l)
        {
            if (Obj == null)
            {
                return;
            }

            // A container can itself match and be cloned, and its children are still visited
            // below, so both parent and children may end up in l.
            if (Obj.Style.Is(64u) && Obj.Style.Is(131072u))
            {
                l.Add(Obj.Clone());
            }
            int i,ii,n;
            // Only line, block, table and group objects have children; words and any other Art end
            // the recursion here.
            switch (Obj.Art)
            {
                case ART_ZEILE:
                    n = ((btZeileNet)Obj).Count();
                    for (i = 0; i < n; i++)
                    {
                        NewObjhelper(((btZeileNet)Obj).Obj(i), l);
                    }
                    break;
                case ART_BLOCK:
                    n = ((btBlockNet)Obj).Count();
                    for (i = 0; i < n; i++)
                    {
                        // A block is walked line by line, with Count(i) giving the number of words
                        // in line i.
                        int nn = ((btBlockNet)Obj).Count(i);
                        for (ii = 0; ii < nn; ii++)
                        {
                            NewObjhelper(((btBlockNet)Obj).Wort(i, ii), l);
                        }
                    }
                    break;

                case ART_TAB:
                    {
                        int j;
                        // Table cells are visited row by row, each row from the first column to
                        // the last, so l keeps reading order.
                        for (j = 0; j < ((btTabNet)Obj).Zeilen; j++)
                        {
                            for (i = 0; i < ((btTabNet)Obj).Spalten; i++)
                            {
                                NewObjhelper(((btTabNet)Obj).Zelle(j, i), l);
                            }
                        }
                    }
                    break;
                case ART_GRUPPE:
                    {
                        int j;
                        for (j = 0; j < ((btGruppeNet)Obj).Count(); j++)
                        {
                            NewObjhelper(((btGruppeNet)Obj).Obj(j), l);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns 0 on missing input or any failure, 2 when no page carries a variable, and 1
        /// after writing the form version of PDFDatei next to it with "ff" inserted before the
        /// extension; the source PDF itself is not modified.
        /// </summary>
        protected int pdfformfld(btPDFVariableNet pdfdateivar)
        {
            int ret = 1;

            #region <<== Fehlermanagement ==>>

            // A null variable or an empty file name returns 0, which Go treats as an abort.
            if (pdfdateivar == null || String.IsNullOrEmpty(pdfdateivar.PDFDatei))
            {
                return 0;
            }
            int i;
            // Finds the first page with at least one variable; the loop stops early so i stays
            // below anzpages() when one exists.
            for (i = 0; i < pdfdateivar.anzpages(); i++)
            {
                if (pdfdateivar.SeitenVariable(i).Count > 0)
                {
                    break;
                }
            }
            // i equals anzpages() only when every page list was empty, or there are no pages at
            // all, so no form file is written.
            if (i == pdfdateivar.anzpages())
            {
                return 2;// keine Felder
            }
            
            #endregion

            // Both start as the source name; pdfdateiff is turned into the output name further
            // down.
            var pdfdatei = pdfdateivar.PDFDatei;
            var pdfdateiff = pdfdateivar.PDFDatei;

            PdfStamper stamper = null;
            System.IO.FileStream ffStream = null;   // PdfStamper.Close schließt die Ausgabedatei nicht

            try
            {
                // All fields are collected first so that the second pass can look ahead for later
                // fields with the same name and type.
                ArrayList fields = new ArrayList();
                #region <<== Fill Fields ==>>
                for (i = 0; i < pdfdateivar.anzpages(); i++)
                {
                    List<btBereichNet> li = pdfdateivar.SeitenVariable(i);
                    for (int ii = 0; ii < li.Count; ii++)
                    {
                        btBereichNet ObjOf = li[ii];
                        Field obj = new Field();
                        obj.name = ObjOf.Data.FldName;
                        obj.repname = ObjOf.Data.Name;
                        // The quick-info text is copied only when both the style bit and the
                        // extended-style bit are set; otherwise quickinfo stays unset.
                        if (ObjOf.Style.Is(524288u) && ObjOf.Ext_Style.Is(1u))
                        {
                            obj.quickinfo = ObjOf.Data.Quickinfo;
                        }
                        string type;
                        string value = "";
                        string align;
                        uint x;
                        uint y;
                        uint w;
                        uint h;

                        // A word with this flag becomes a check box: the second flag gives its
                        // state as "1" or "0", and the box size comes from CheckRect instead of
                        // the word's Bereich.
                        if (ObjOf.Art == ART_WORT && ((btWortNet)ObjOf).Flags.Is(16384u))
                        {
                            if (((btWortNet)ObjOf).Flags.Is(32768u))
                            {
                                value = "1";
                            }
                            else
                            {
                                value = "0";
                            }
                            // The rectangle values are cast to UInt32, so they are taken as
                            // non-negative tenth-millimetre values.
                            x = (UInt32)((btWortNet)ObjOf).CheckRect().lft;
                            y = (UInt32)((btWortNet)ObjOf).CheckRect().tp;
                            w = (UInt32)((btWortNet)ObjOf).CheckRect().width;
                            h = (UInt32)((btWortNet)ObjOf).CheckRect().height;
                            type = "check";
                            align = "links";
                        }
                        else
                        {
                            // Every non-check object uses its full Bereich rectangle.
                            x = (UInt32)ObjOf.Bereich.lft;
                            y = (UInt32)ObjOf.Bereich.tp;
                            w = (UInt32)ObjOf.Bereich.width;
                            h = (UInt32)ObjOf.Bereich.height;
                            // Signature areas carry no value; the type "sign" picks the signature
                            // branch below.
                            if (ObjOf.Art == ART_SIGN)
                            {
                                type = "sign";
                                align = "links";
                                value = "";
                            }
                            else
                            {
                                type = "text";

                                if (ObjOf.Art == ART_WORT)
                                {
                                    // The alignment flags are tested in the order left, right,
                                    // centred, so if several are set the first match wins; with
                                    // none set it falls back to "links".
                                    value = ((btWortNet)ObjOf).Text;
                                    if (((btWortNet)ObjOf).Flags.Is(1u))
                                    {
                                        align = "links";
                                    }
                                    else if (((btWortNet)ObjOf).Flags.Is(2u))
                                    {
                                        align = "rechts";
                                    }
                                    else if (((btWortNet)ObjOf).Flags.Is(4u))
                                    {
                                        align = "zentriert";
                                    }
                                    else
                                    {
                                        align = "links";
                                    }
                                }
                                else if (ObjOf.Art == ART_ZEILE)
                                {
                                    ((btZeileNet)ObjOf).RawTextData(out value);
                                    if (((btZeileNet)ObjOf).Options.Is(1u))
                                    {
                                        align = "links";
                                    }
                                    else if (((btZeileNet)ObjOf).Options.Is(2u))
                                    {
                                        align = "rechts";
                                    }
                                    else if (((btZeileNet)ObjOf).Options.Is(4u))
                                    {
                                        align = "zentriert";
                                    }
                                    else
                                    {
                                        align = "links";
                                    }
                                }
                                else if (ObjOf.Art == ART_BLOCK)
                                {
                                    // Joins the raw text of all lines with no separator, for
                                    // example the lines "Max" and "Muster" give "MaxMuster".
                                    StringBuilder sb = new StringBuilder(300);
                                    for (int xii = 0; xii < ((btBlockNet)ObjOf).Count(); xii++)
                                    {
                                        string t;
                                        ((btBlockNet)ObjOf).Zeile(xii).RawTextData(out t);
                                        sb.Append(t);
                                    }
                                    value = sb.ToString();
                                    // Each block alignment test uses its own bit combined with
                                    // 0x200, checked in the order left, right, centred, with
                                    // "links" as fallback.
                                    if (((btBlockNet)ObjOf).Options.Is(0x1 | 0x200))
                                    {
                                        align = "links";
                                    }
                                    else if (((btBlockNet)ObjOf).Options.Is(0x2 | 0x200))
                                    {
                                        align = "rechts";
                                    }
                                    else if (((btBlockNet)ObjOf).Options.Is(0x4 | 0x200))
                                    {
                                        align = "zentriert";
                                    }
                                    else
                                    {
                                        align = "links";
                                    }
                                }
                                else
                                {
                                    // Any other Art is still turned into a text field with an
                                    // empty value and left alignment.
                                    align = "links";
                                }
                            }
                        }

                        obj.value = value;
                        obj.type = type;
                        obj.align = align;
                        // pageno is 1-based because i is the 0-based index into the variable's
                        // page lists.
                        obj.pageno = i+1;
                        // Divides tenth-millimetre values by 10 to get millimetres, for example
                        // lft 250 becomes 25.0; getRectangle then converts millimetres to PDF
                        // points.
                        obj.x = (float)Convert.ToDouble(x) / 10F;
                        obj.y = (float)Convert.ToDouble(y) / 10F;
                        obj.w = (float)Convert.ToDouble(w) / 10F;
                        obj.h = (float)Convert.ToDouble(h) / 10F;
                        // ignore starts false; the grouping pass below sets it on later fields
                        // that were merged into an earlier one.
                        obj.ignore = false;

                        fields.Add(obj);
                    }

                }
                #endregion

                // Inserts "ff" before the last dot, for example "c:\tmp\pdf12.pdf" becomes
                // "c:\tmp\pdf12ff.pdf"; a name without a dot gets "ff.pdf" appended.
                int index = pdfdateiff.LastIndexOf('.');
                if (index >= 0)
                {
                    pdfdateiff = pdfdateiff.Insert(index, "ff");
                }
                else
                {
                    pdfdateiff += "ff.pdf";
                }
                iTextSharp.text.Rectangle size;
                // Reads the original file and writes the stamped copy into a new or truncated
                // file; ffStream is kept so the finally block can close it.
                stamper = new PdfStamper(new PdfReader(pdfdatei), ffStream = System.IO.File.Open(pdfdateiff, FileMode.Create));
                // Asks viewers to build the field appearances themselves, because values are set
                // on the fields without ready-made appearance streams.
                stamper.Writer.AcroForm.NeedAppearances = true;
                #region <<== Set Fields ==>>
                // Fields marked ignore were already attached as kids of an earlier field with the
                // same name and type, so they are skipped here.
                for (i = 0; i < fields.Count; i++)
                {
                    Field f = (Field)fields[i];
                    if (!f.ignore)
                    {
                        // Takes the height of the field's own page, because getRectangle flips y
                        // from a top-down measure to the PDF's bottom-up one.
                        size = PdfReader.GetPageSize(stamper.Reader.GetPageN(f.pageno));


                        if (f.type.Equals("check", StringComparison.OrdinalIgnoreCase))
                        {
                            // The check box is enlarged by 0.5 mm on every side: x and y move back
                            // 0.5 and width and height grow by 1.
                            var sss = getRectangle(f.x - 0.5F, f.y - 0.5F, f.w + 1F, f.h + 1F, size.Height);
                            RadioCheckField radioCheck = new RadioCheckField(stamper.Writer, sss, f.name, f.repname);
                            
                            radioCheck.CheckType = RadioCheckField.TYPE_CROSS;
                            radioCheck.BorderColor = iTextSharp.text.BaseColor.LightGray;
                            radioCheck.BackgroundColor = iTextSharp.text.BaseColor.White;
                            radioCheck.BorderStyle = PdfBorderDictionary.STYLE_BEVELED;
                            radioCheck.TextColor = iTextSharp.text.BaseColor.Blue.Darker();
                            // Only the exact string "1" counts as checked.
                            if (f.value.Equals("1"))
                            {
                                radioCheck.Checked = true;
                            }
                            else
                            {
                                radioCheck.Checked = false;
                            }
                            PdfFormField field = null;
                            // Looks only at later fields, so the first field of each name becomes
                            // the parent and every later one with the same name and type becomes
                            // another widget of it.
                            for (int ii = i + 1; ii < fields.Count; ii++)
                            {
                                if (f.name.CompareTo(((Field)fields[ii]).name) == 0 && f.type.CompareTo(((Field)fields[ii]).type) == 0)
                                {                                                                                                               
                                    PdfFormField kid = null;
                                    // The parent is created on the first match only; the current
                                    // field's own widget is added as its first kid.
                                    if (field == null)
                                    {
                                        field = PdfFormField.CreateCheckBox(stamper.Writer);
                                        field.FieldName = f.name;
                                        if (radioCheck.Checked)
                                        {
                                            field.ValueAsName = f.repname;
                                        }
                                        // Clearing the widget's own name makes the kid take its
                                        // name from the parent, so all widgets share one field
                                        // name.
                                        radioCheck.FieldName = null;
                                        kid = radioCheck.CheckField;
                                        kid.PlaceInPage = f.pageno;
                                        field.AddKid(kid);
                                    }
                                    if (!String.IsNullOrEmpty(((Field)fields[ii]).quickinfo))
                                    {
                                        field.UserName = ((Field)fields[ii]).quickinfo;
                                    }

                                    // The same RadioCheckField object is reused for each sibling
                                    // with a new box and on-value, so each CheckField call
                                    // produces a separate widget.
                                    radioCheck.Box = getRectangle(((Field)fields[ii]).x - 0.5F, ((Field)fields[ii]).y - 0.5F, ((Field)fields[ii]).w + 1F, ((Field)fields[ii]).h + 1F, size.Height); 
                                    radioCheck.OnValue = ((Field)fields[ii]).repname;
                                    if (((Field)fields[ii]).value.Equals("1"))
                                    {
                                        radioCheck.Checked = true;
                                        // The parent value follows the checked sibling; if several
                                        // are checked the last one processed wins.
                                        field.ValueAsName = radioCheck.OnValue;
                                    }
                                    else
                                    {
                                        radioCheck.Checked = false;
                                    }
                                    kid = radioCheck.CheckField;
                                    kid.PlaceInPage = ((Field)fields[ii]).pageno;
                                    field.AddKid(kid);
                                    ((Field)fields[ii]).ignore = true;
                                }
                            }
                            // With no sibling the widget is added as a stand-alone field and gets
                            // the field's own quick info.
                            if (field == null)
                            {
                                field = radioCheck.CheckField;
                                if (!String.IsNullOrEmpty(f.quickinfo))
                                {
                                    field.UserName = f.quickinfo;
                                }
                                stamper.AddAnnotation(field, f.pageno);
                            }
                            else
                            {
                                stamper.AddAnnotation(field, f.pageno);
                            }
                        }
                        else if (f.type.Equals("text", StringComparison.OrdinalIgnoreCase))
                        {
                            // Text and signature boxes are widened by 0.5 mm on each side but keep
                            // their original height.
                            iTextSharp.text.Rectangle sss = getRectangle(f.x - 0.5F, f.y, f.w + 1F, f.h, size.Height); ;
                            TextField textfield = new TextField(stamper.Writer, sss, f.name);
                            // Font size 0 tells the viewer to size the text to fit the box.
                            textfield.Font = BaseFont.CreateFont(BaseFont.HELVETICA_BOLDOBLIQUE, BaseFont.CP1252, BaseFont.EMBEDDED);
                            textfield.FontSize = 0;// AutoSize;
                            textfield.TextColor = iTextSharp.text.BaseColor.Blue.Darker();
                            if (f.align.Equals("links", StringComparison.OrdinalIgnoreCase))
                            {
                                textfield.Alignment = PdfFormField.Q_LEFT;

                            }
                            else if (f.align.Equals("rechts", StringComparison.OrdinalIgnoreCase))
                            {
                                textfield.Alignment = PdfFormField.Q_RIGHT;
                            }
                            else if (f.align.Equals("zentriert", StringComparison.OrdinalIgnoreCase))
                            {
                                textfield.Alignment = PdfFormField.Q_CENTER;
                            }
                            textfield.Text = f.value;
                            textfield.BorderColor = iTextSharp.text.BaseColor.LightGray;
                            textfield.BackgroundColor = iTextSharp.text.BaseColor.White;
                            textfield.BorderStyle = PdfBorderDictionary.STYLE_SOLID;
                            PdfFormField field = null;

                            // Same grouping as for check boxes: later text fields with the same
                            // name become extra widgets of one parent field.
                            for (int ii=i+1;ii<fields.Count;ii++)
                            {								
                                if(f.name.CompareTo(((Field)fields[ii]).name) == 0 && f.type.CompareTo(((Field)fields[ii]).type) == 0)
                                {					
                                    PdfFormField kid = null;
                                    if (field == null)
                                    {
                                        field = PdfFormField.CreateTextField(stamper.Writer, false, false, 0);
                                        field.FieldName = f.name;
                                        // The parent holds the first field's value, so all widgets
                                        // of one name show that value.
                                        field.ValueAsString = f.value;
                                        textfield.FieldName = null;									
                                        kid = textfield.GetTextField();
                                        kid.PlaceInPage = f.pageno;
                                        field.AddKid(kid);
                                    }
                                    if (!String.IsNullOrEmpty(((Field)fields[ii]).quickinfo))
                                    {
                                        field.UserName = ((Field)fields[ii]).quickinfo;
                                    }

                                    // Each sibling widget takes its own alignment before its
                                    // widget is generated.
                                    if (((Field)fields[ii]).align.Equals("links", StringComparison.OrdinalIgnoreCase))
                                    {
                                        textfield.Alignment = PdfFormField.Q_LEFT;

                                    }
                                    else if (((Field)fields[ii]).align.Equals("rechts", StringComparison.OrdinalIgnoreCase))
                                    {
                                        textfield.Alignment = PdfFormField.Q_RIGHT;
                                    }
                                    else if (((Field)fields[ii]).align.Equals("zentriert", StringComparison.OrdinalIgnoreCase))
                                    {
                                        textfield.Alignment = PdfFormField.Q_CENTER;
                                    }
                                    // The reused TextField gets the sibling's box; width grows by
                                    // 1 mm and x shifts 0.5 mm as for the first widget.
                                    textfield.Box = getRectangle(((Field)fields[ii]).x - 0.5F, ((Field)fields[ii]).y, ((Field)fields[ii]).w + 1F, ((Field)fields[ii]).h, size.Height);
                                    kid = textfield.GetTextField();
                                    kid.PlaceInPage = ((Field)fields[ii]).pageno;
                                    field.AddKid(kid);                                          
                                    ((Field)fields[ii]).ignore = true;
                                }
                            }
                            if(field==null)
                            {
                                field = textfield.GetTextField();
                                if (!String.IsNullOrEmpty(f.quickinfo))
                                {
                                    field.UserName = f.quickinfo;
                                }
                                stamper.AddAnnotation(field, f.pageno);
                            }
                            else
                            {
                                stamper.AddAnnotation(field, f.pageno);
                            }
                        }
                        else if (f.type.Equals("sign", StringComparison.OrdinalIgnoreCase))
                        {
                            // A signature field is created on its own; signature fields are never
                            // grouped.
                            PdfFormField sig = PdfFormField.CreateSignature(stamper.Writer);
                            sig.FieldName = f.name;
                            if (!String.IsNullOrEmpty(f.quickinfo))
                            {
                                sig.UserName = f.quickinfo;
                            }
                            // Draws a light grey 1-point border on all four sides of the signature
                            // box.
                            iTextSharp.text.Rectangle box = getRectangle(f.x - 0.5F, f.y, f.w + 1F, f.h, size.Height);
                            box.BorderColor = iTextSharp.text.BaseColor.LightGray;
                            box.BorderWidth = 1;
                            box.Border = iTextSharp.text.Rectangle.TOP_BORDER | iTextSharp.text.Rectangle.BOTTOM_BORDER | iTextSharp.text.Rectangle.LEFT_BORDER | iTextSharp.text.Rectangle.RIGHT_BORDER;
                            sig.SetWidget(box, PdfAnnotation.HighlightNone);
		                    // The print flag makes the signature widget appear in printed output.
		                    sig.Flags = PdfAnnotation.FLAGS_PRINT;
                            // Marks the signature field as required in the form.
                            sig.SetFieldFlags(PdfFormField.FF_REQUIRED);
                            stamper.AddAnnotation(sig, f.pageno);
                        }
                        else
                        {
                            // Any other type string raises an exception, which the catch below
                            // turns into return value 0.
                            throw new Exception("Ungültiger Feldtyp !");
                        }
                    }
                    
                }
                #endregion

                // Setting stamper to null after Close keeps the finally block from closing it a
                // second time.
                stamper.Close();
                stamper = null;
            }
            catch (Exception)
            {
                // Every failure, from reading the source PDF to creating a field, is reported only
                // as 0.
                ret = 0;
            }
            finally
            {
                // Runs on success as well, so the output stream is closed in every case.
                if (stamper != null)
                {
                    stamper.Close();
                }
                if (ffStream != null)
                {
                    ffStream.Close();
                }
            }

            return ret;
        }

        /// <summary>
        /// Converts millimetres to PDF points with 72/25.4 and flips the y axis; for example x 25
        /// mm gives about 70.87 points.
        /// </summary>
        private static iTextSharp.text.Rectangle getRectangle(float x, float y, float w, float h, float pgh)
        {
            x = ((x * 72.0f) / 25.4f);
            y = ((y * 72.0f) / 25.4f);
            w = ((w * 72.0f) / 25.4f);
            h = ((h * 72.0f) / 25.4f);
            // With page height 842, y 10 mm (28.35 pt) and h 5 mm (14.17 pt), the box runs from
            // about 799.5 to 813.7, since PDF y counts upward from the bottom edge.
            return new iTextSharp.text.Rectangle(x, pgh - y - h, x + w, pgh - y);
        }

        /// <summary>
        /// Appends the real page count of each PDF in pdfvars, in the same order, by opening it
        /// with the password bytes; the return value is 0 in every case.
        /// </summary>
        protected int getPageCount(System.Collections.Generic.List<uint> pagecount)
        {
            // Turns the password string into bytes for PdfReader.
            var PWD = iTextSharp.text.DocWriter.GetIsoBytes(pwd);
            foreach (var p in this.pdfvars)
            {
                PdfReader reader = new PdfReader(p.PDFDatei, PWD); 
                pagecount.Add((uint)reader.NumberOfPages); 
                reader.Close();
            }
            // The result is only in pagecount; Go compares its length with pdfvars.Count.
            return 0; ;
        }

        /// <summary>
        /// Writes the signature-field description for all sign areas in pdfvars: fields without
        /// style bit 2 go to sssfilename, fields with it go to a second file; returns 1 in every
        /// case.
        /// </summary>
        protected int gensssfile(string sssfilename, System.Collections.Generic.List<uint> pagecount, out bool hasdelayedsign)
        {
            hasdelayedsign = false;

            
            // Overwrites any existing file and writes it with the system default ANSI encoding.
            var w = new StreamWriter(sssfilename, false, Encoding.Default);
            int cnt = 0, cnt2 = 0, z = 0;

            var sb = new StringBuilder(512);
            var sb_st = new StringBuilder(512);
            for (int i = 0; i < this.pdfvars.Count; i++)
            {
                btPDFVariableNet pv = this.pdfvars[i];
                for (int ii = 0; ii < pv.anzpages(); ii++)
                {
                    var xx = pv.SeitenVariable(ii);
                    for (int iii = 0; iii < xx.Count; iii++)
                    {
                        // Only signature areas are written; every other variable is skipped.
                        if (xx[iii].Art == ART_SIGN)
                        {
                            // The style bit decides which of the two files gets the field; each
                            // file numbers its own fields from 1.
                            if (((btSignNet)xx[iii]).Style.Is(2u))
                            {
                                cnt2++;
                                sb_st.AppendFormat("[Field{0}]\nMandatoryField=1\n", cnt2);
                                // Each coordinate is multiplied by 28.35 and divided by 100, then
                                // truncated; for example BX1 1000 gives 283.5 and is written as
                                // 283.
                                sb_st.AppendFormat("left={0}\n", (int)((xx[iii].BX1() * 28.35) / 100.0));
                                sb_st.AppendFormat("top={0}\n", (int)((xx[iii].BY1() * 28.35) / 100.0));
                                sb_st.AppendFormat("right={0}\n", (int)((xx[iii].BX2() * 28.35) / 100.0));
                                sb_st.AppendFormat("bottom={0}\n", (int)((xx[iii].BY2() * 28.35) / 100.0));
                                // Page is counted across all PDFs: with page counts [3, 2], a
                                // field on the second page of the second PDF gets z 3 plus ii 1
                                // plus 1, so Page=5.
                                sb_st.AppendFormat("Page={0}\n", z + ii + 1);
                            }
                            else
                            {
                                cnt++;
                                sb.AppendFormat("[Field{0}]\nMandatoryField=1\n", cnt);
                                sb.AppendFormat("left={0}\n", (int)((xx[iii].BX1() * 28.35) / 100.0));
                                sb.AppendFormat("top={0}\n", (int)((xx[iii].BY1() * 28.35) / 100.0));
                                sb.AppendFormat("right={0}\n", (int)((xx[iii].BX2() * 28.35) / 100.0));
                                sb.AppendFormat("bottom={0}\n", (int)((xx[iii].BY2() * 28.35) / 100.0));
                                sb.AppendFormat("Page={0}\n", z + ii + 1);
                            }
                        }
                    }
                }
                // pagecount must hold at least one entry per PDF in pdfvars, or indexing fails
                // here; Go checks this before calling.
                z += (int)pagecount[i];
            }

            // The header is inserted in front only after the loop, because the field count is
            // known only then.
            sb.Insert(0, string.Format("[Main]\nSignatureFields={0}\nafterSigning=2\n", cnt));
            w.Write(sb.ToString());
            w.Close();

            // Felder mit zeitlich verzögerter Signatur kommen in eine eigene Datei
            if (cnt2 > 0)
            {
                sb_st.Insert(0, string.Format("[Main]\nSignatureFields={0}\nafterSigning=2\n", cnt2));
                // The second file name replaces ".sss" with "_2.sss", for example "sig1.sss"
                // becomes "sig1_2.sss".
                w = new StreamWriter(sssfilename.Replace(".sss", "_2.sss"), false, Encoding.Default);
                w.Write(sb_st.ToString());
                w.Close();
                hasdelayedsign = true;
            }
            return 1;
        }

        /// <summary>
        /// Returns 0 without using pdfdatei.
        /// </summary>
        protected int anPostStrasse(string pdfdatei)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 without using pdfdatei.
        /// </summary>
        protected int anPDFPass(string pdfdatei)
        {
            
            return 0;
        }
        /*#endregion*/
        /*#region -------------------- Public Methods --------------------*/

        /*
         * Modus:   1024: RP_NO_DRUCK  Keine DLL Drucken, dafür den Diskettensymbol im ELMEVEX anzeigen
         *          RP_PDF_PRINTX     PDF-Variablen gemäß Druck-Plan erzeugen
         *          RP_PDF_HARU       PDF-Variablen mit HARU erzeugen
         *          RP_PDF_SHOW       PDF im Viewer anzeigen
         *          RP_PDF_FORM       PDF-Variablen im Dok im Formularfelder umwandeln
         *          RP_PDF_BRENN      PDF-Variablen mit evrador brennen
         *          RP_IMG_DLG        nach den Postwegen eine Bildschirmausgabe ausgeben und ggf. bearbeiten
         *          RP_ESIG_SIGN      PDF mit der evrador Signatur signieren (e-Sig) ausgeben
         *          RP_ESIGOFFICE      PDF mit der evrador Signatur signieren (e-Sig) ausgeben
         *          RP_NO_BRENN     
         *          RP_NO_SENDTO    
         *          RP_NO_ESO            NICHT mit der evrador Signatur signieren (e-Sig)
         *          RP_SEND_ANTRAG    übersteuert RP_SEND_TO, wenn es einen Antrag gibt (Schalter für Postweg-Optionen) (RP_SEND_TO alleine Schalter für eine INI-Dokument des Shell32)
         *          RP_EXIT
         */
        public btRepPrevNet(IntPtr w, UInt32 Modus = 0)
        {
            // Modus defaults to 0, which sets no RP_ bit.
            this.parent = w;
            this.preview = null;
            this.pMessage = null;
            this.mode = Modus;
            pdfvars = new List<btPDFVariableNet>();

            /* Wird eine webbasierter Druck gewünscht, legen wir ein Message-Objekt an, soll aber nicht die Vorschau gezeigt werden? 
             * Das BrennerGUI kann den Export auch Starten, dann ist aber das RP_SEND_TO nicht gesetzt
             * */
            if ((mode & RP_SEND_TO) == RP_SEND_TO)
            {
                // With RP_SEND_TO but neither PDF bit, export mode is added.
                if ((mode & (RP_PDF_HARU | RP_PDF_PRINTX)) == 0)
                {
                    mode |= RP_EXPORT;
                }

                // The message object exists from the start only when RP_SEND_TO was passed in; Go
                // creates it later if the dialog turns that bit on.
                this.pMessage = new btToolsNet.btCMCMessageNet();
            }
        }

        ~btRepPrevNet()
        {
            // Empties the lists still referenced by this object.
            RemoveAllPageItems();
            this.pdfvars.Clear();
        }

        public btRepPageListNet PageList()
        {
            // Throws when no preview is set, so outside Go SetPreviewPtr has to be called first.
            return this.preview.PageList();
        }

        public List<PageItemNet> ItemList()
        {
            // Returns the live list, or null if no item was ever appended.
            return this.pageitems;
        }


        public void SetPreviewPtr(btPreviewNet Preview)
        {
            this.preview = Preview;
        }

        public btPreviewNet GetPreviewPtr()
        {
            return this.preview;
        }

        public IntPtr Parent()
        {
            return this.parent;
        }

        /// <summary>
        /// Reading this after Go gives the mode as changed by the dialog and the PDF steps, not the
        /// value passed to the constructor.
        /// </summary>
        public UInt32 Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        /*
         * wird von PurePrint aufgerufen und evtl. in die Report.ini als Weiterdruckziel angehängt
         */
        public virtual String ZielPDFDatei()
        {
            // An empty string makes Go write merged output to a temp name and leave a single PDF
            // where it is.
            return "";
        }

        public List<btPDFVariableNet> PDFVariable()
        {
            return this.pdfvars;
        }

        public btToolsNet.btCMCMessageNet getCMCMessage()
        {
            return this.pMessage;
        }

        /// <summary>
        /// Has no effect when no preview is set.
        /// </summary>
        public void setImageExport(IMAGEEXPORT ImgExp)
        {
            if (this.preview != null)
            {
                this.preview.setImageExport(ImgExp);
            }
        }

        /// <summary>
        /// Returns null when no preview is set.
        /// </summary>
        private IMAGEEXPORT getImageExport()
        {
            if (this.preview != null)
            {
                return this.preview.getImageExport();
            }
            return null;
        }
        

        /// <summary>
        /// Null items are ignored; the list is created on the first real item.
        /// </summary>
        public void AppendPageItem(PageItemNet Obj)
        {
            if (Obj != null)
            {
                if (pageitems == null)
                {
                    pageitems = new List<PageItemNet>();
                }
                pageitems.Add(Obj);
            }
        }


        /*
         * Läßt den Druck in die Vorschau (preview.modal()) laufen
         * Nach Druck-Abschluß werden die PDF-Variablen in der evrador Signatur versehen und ausgegeben */
        public virtual int Go()
        {
            // Go returns 0 when nothing was output or the run was aborted; otherwise it returns
            // OutputCompleted's result, replaced by 1 (or 2) when RP_ESIG_SIGN is set.
            int ret;
            int anwdrucken = 0;

            /* Wir müssen bereits hier den Export merken, weil danach BT als Parameter für PageChoice geändert wird */
            UInt32 bkupmode = this.mode;

            // With the base PossiblePages returning 0, Go does nothing further unless a derived
            // class overrides it.
            ret = PossiblePages();

            // wenn wir keine Vorschau haben wollen, nehmen wir das Weiterdruckziel auch nicht in die Vorschau
            if ((ret != 0) && ((mode & RP_NO_DLG) != RP_NO_DLG) && ((mode & RP_INI) != RP_INI))
            {
                // PageChoice changes mode through ref, and its return value replaces ret, so a 0
                // from the dialog stops the run.
                ret = PageChoice(ref mode);

                // Handles RP_SEND_TO turned on by the dialog: with no PDF or export bit set, the
                // RP_PDF_HARU path is chosen and a message object is created.
                if (this.pMessage == null && (mode & RP_SEND_TO) == RP_SEND_TO)
                {
                    if ((mode & (RP_PDF_HARU | RP_PDF_PRINTX | RP_EXPORT)) == 0)
                    {
                        mode |= RP_PDF_HARU;
                    }
                    pMessage = new btToolsNet.btCMCMessageNet();
                }
                else if ((mode & (RP_PDF_BRENN | RP_PDF_POSTSTR)) != 0)
                {
                    // The RP_PDF_BRENN and RP_PDF_POSTSTR options force the RP_PDF_HARU path and
                    // drop RP_PDF_PRINTX and RP_EXPORT.
                    mode &= ~(RP_PDF_PRINTX | RP_EXPORT);
                    mode |= RP_PDF_HARU;              
                }
            }

            // Output needs a nonzero page choice, a nonzero SelectionCompleted and RP_NO_DRUCKEN
            // cleared.
            if ((ret != 0) && (SelectionCompleted() != 0) && ((mode & RP_NO_DRUCKEN) == 0))
            {
                // Compares with bkupmode, so RP_VERSCHL_MIT_PASSW is added only when the dialog
                // turned RP_SEND_TO on, not when it was set from the start.
                if ((bkupmode & RP_SEND_TO) == 0 && (mode & RP_SEND_TO) == RP_SEND_TO)
                {
                    mode |= RP_VERSCHL_MIT_PASSW;
                }
                try
                {
                    // A constructor exception leaves preview null, and everything below, including
                    // the reset of ret, is then skipped.
                    preview = new btPreviewNet(
                        this.parent, pageitems,
                        this, mode);
                }
                catch
                {
                    preview = null;
                }

                if (preview != null)
                {
                    // The message object is passed only when the preview's own mode has RP_EXPORT.
                    if (preview.Mode().Is(RP_EXPORT))
                    {
                        preview.setCMCMessage(pMessage);
                    }

                    if (InitOutput() != 0)
                    {
                        // Without any of the three PDF bits the run is just the interactive
                        // preview.
                        if ((this.mode & (RP_PDF_HARU|RP_PDF_PRINTX|RP_ESIGOFFICE)) == 0)
                        {
                            preview.modal();
                        }
                        else
                        {
                            if (anwdrucken != 0)
                            {
                                preview.Mode().Set(RP_ABORT);
                            }
                            else
                            {
                                string tmppathstr = null;
                                char retchr = '\0';

                                // pdfvars is rebuilt from scratch on every PDF run.
                                this.pdfvars.Clear();

                                // Only this branch assigns tmppathstr, so without RP_PDF_HARU it
                                // stays null and the run is aborted just below.
                                if ((mode & (RP_PDF_HARU)) != 0)
                                {
                                    string path = System.IO.Path.GetTempPath(); 
                                    if (path.Length != 0)
                                    {
                                        tmppathstr = path;
                                    }
                                    if (tmppathstr == null || tmppathstr.Length == 0)
                                    {
                                        preview.Mode().Set(RP_ABORT);
                                    }
                                    else
                                    {
                                        // The temp folder must end with a separator so that
                                        // "evrador" becomes a subfolder of it.
                                        if (tmppathstr[tmppathstr.Length - 1] != '\\' && tmppathstr[tmppathstr.Length - 1] != '/')
                                        {
                                            tmppathstr += "\\";
                                        }
                                        // All temp PDFs and signature files of the run go into
                                        // this subfolder, which is created if it does not exist.
                                        tmppathstr += "evrador";
                                        if (!System.IO.Directory.Exists(tmppathstr))
                                        {
                                            System.IO.Directory.CreateDirectory(tmppathstr);
                                        }
                                    }
                                }

                                // A null path means either RP_PDF_HARU was not set or no temp path
                                // was found; both end the PDF run as aborted.
                                if (tmppathstr == null)
                                {
                                    preview.Mode().Set(RP_ABORT);
                                }
                                else
                                {
                                    // With RP_ESIGOFFICE nothing is rendered here, so pdfvars
                                    // stays empty.
                                    if ((mode & RP_ESIGOFFICE) != RP_ESIGOFFICE)
                                    {
                                        // All items are moved to saveitems so that pageitems,
                                        // which the preview renders, can be refilled with one
                                        // group at a time.
                                        List<PageItemNet> saveitems = new List<PageItemNet>();
                                        PageItemNet ptr;
                                        /* Zusätzliche Objekte wie das subReport Objekt nicht anzeigen/verwenden */
                                        while ((ptr = pageitems.FirstOrDefault()) != null)
                                        {
                                            saveitems.Add(ptr);
                                            pageitems.Remove(ptr);
                                        }
                                        // pmode keeps the requested bits, because mode is replaced
                                        // by a rendering mode for the duration of the loop and
                                        // restored afterwards.
                                        uint pmode = mode;
                                        if ((pmode & RP_PDF_HARU) == 0)
                                        {
                                            // Without RP_PDF_HARU the preview runs silently as a
                                            // print-plan PDF run with no dialog or preview.
                                            mode = (RP_PDF_PRINTX|RP_HIDE_STATUS|RP_NO_PRINTDLG|RP_NO_PREV);
                                        }
                                        else
                                        {
                                            // With RP_PDF_HARU the preview runs with RP_INI,
                                            // keeping only the RP_HIDE_STATUS bit of the requested
                                            // mode.
                                            mode = (RP_INI|(pmode&RP_HIDE_STATUS));
                                        }
                                        
                                        // The preview keeps its own mode object, so it has to be
                                        // updated here as well as the field.
                                        preview.Mode().Value = mode;
                                        for (int i = 0; i < saveitems.Count; i++)
                                        {
                                            ptr = saveitems[i];
                                            // Items without mode bit 2 produce no PDF variable and
                                            // are skipped, unless a group below takes them in.
                                            if (ptr.Mode().Is(2u))
                                            {
                                                btPDFVariableNet v = new btPDFVariableNet();

                                                // A document item already points to a file, so no
                                                // rendering is done and its file is used as it is.
                                                if (ptr.istDokument() != 0)
                                                {
                                                    v.PDFDatei = ptr.Dokumentdatei();
                                                }
                                                else
                                                {
                                                    StringBuilder buf = new StringBuilder(260);
                                                    // Creates a unique temp file with prefix "PDF" in
                                                    // the subfolder; a zero return is treated as failure
                                                    // and aborts.
                                                    if (Win32Dev.GetTempFileName(tmppathstr, "PDF", 0, buf) == 0)
                                                    {
                                                        preview.Mode().Set(RP_ABORT);
                                                        break;
                                                    }

                                                    // The name is lowercased so that the case-sensitive
                                                    // Replace finds ".tmp" whatever case the name comes
                                                    // back in.
                                                    for (int ii = 0; ii < buf.Length; ii++)
                                                    {
                                                        buf[ii] = Char.ToLower(buf[ii]);
                                                    }
                                                    string outfile = (buf.Replace(".tmp", ".pdf")).ToString();
                                                    pageitems.Add(ptr); // wir haben mit saveitems.Remove() den ersten entfernt

                                                    // Gathers the following bit-2 non-document items
                                                    // into the same PDF and stops before the next
                                                    // document item, leaving i on the last item taken;
                                                    // for example items A, B, doc, C give one PDF for A
                                                    // and B, then doc, then a PDF for C.
                                                    for (; i + 1 < saveitems.Count; i++)
                                                    {
                                                        if (saveitems[i + 1].Mode().Is(2u))
                                                        {
                                                            if (saveitems[i + 1].istDokument() != 0)
                                                            {
                                                                break;
                                                            }
                                                            pageitems.Add(saveitems[i + 1]);
                                                        }
                                                    }
                                                    // Renders the gathered group with the rendering mode
                                                    // set above; the pages end up in preview.PageList().
                                                    preview.modal();
                                                    // Cleared so that the next group does not include
                                                    // this group's items.
                                                    pageitems.Clear();
                                                    if ((pmode & RP_PDF_HARU) == RP_PDF_HARU)
                                                    {
                                                        // Writes the rendered pages to outfile; v is passed
                                                        // only when form fields or e-signature are
                                                        // requested, otherwise null, and a false result
                                                        // aborts.
                                                        btElmevex2PdfNet t = new btElmevex2PdfNet(preview.PageList());
                                                        t.PDFDatei = outfile;
                                                        if (t.genPDF(this, (pmode & (RP_PDF_FORM | RP_ESIG_SIGN)) != 0 ? v : null)==false)
                                                        {
                                                            preview.Mode().Set(RP_ABORT);
                                                            break;
                                                        }
                                                    }

                                                    if (preview.Mode().Is(RP_ABORT))
                                                    {
                                                        break;
                                                    }

                                                    v.PDFDatei = outfile;

                                                    // Form fields are stamped only when both RP_PDF_HARU
                                                    // and RP_PDF_FORM were requested.
                                                    if ((pmode & (RP_PDF_HARU | RP_PDF_FORM)) == (RP_PDF_HARU | RP_PDF_FORM))
                                                    {
                                                        int ret1;
                                                        if ((ret1 = pdfformfld(v)) == 0)
                                                        {
                                                            preview.Mode().Set(RP_ABORT);
                                                        }
                                                        else if (ret1 == 1)
                                                        {
                                                            // A result of 1 means pdfformfld wrote the "ff"
                                                            // file, so v points to it; the same ".pdf" to
                                                            // "ff.pdf" rename is used there, and a result of 2
                                                            // keeps the plain file.
                                                            outfile = outfile.Replace(".pdf", "ff.pdf");
                                                            v.PDFDatei = outfile;
                                                        }
                                                    }
                                                }
                                                if (preview.Mode().Is(RP_ABORT))
                                                {
                                                    break;
                                                }
                                                // Only variables that finished without abort are
                                                // kept; an abort stops the whole loop.
                                                pdfvars.Add(v);
                                            }
                                        }
                                        // Restores the requested mode and adds RP_ABORT when the
                                        // preview flagged one, so callers see the abort in Mode.
                                        mode = pmode;
                                        if (preview.Mode().Is(RP_ABORT))
                                        {
                                            mode += RP_ABORT;
                                        }
                                        preview.Mode().Value = mode;
                                        // Puts every item back into pageitems, so the list is
                                        // complete again after the run.
                                        while ((ptr = saveitems.FirstOrDefault()) != null)
                                        {
                                            pageitems.Add(ptr);
                                            saveitems.Remove(ptr);
                                        }

                                        if (!preview.Mode().Is(RP_ABORT) && pdfvars.Count() > 0)
                                        {
                                            string file_sss_sig = null;
                                            bool hasdelayedsign = false;

                                            // For e-signature, per-PDF page counts are needed to
                                            // compute global page numbers in the signature file.
                                            if (!preview.Mode().Is(RP_ABORT) && (mode & RP_ESIG_SIGN) == RP_ESIG_SIGN)
                                            {
                                                int i = 0;
                                                // Skips the leading PDFs with variable pages, then
                                                // the zero-page ones; i stays below Count only if a
                                                // PDF with pages follows one without. For example
                                                // [2, 0, 3] reads the real counts from the files,
                                                // while [2, 3, 0] uses anzpages().
                                                while (i < pdfvars.Count && pdfvars[i].anzpages() > 0)
                                                {
                                                    i++;
                                                }
                                                while (i < pdfvars.Count && pdfvars[i].anzpages() == 0)
                                                {
                                                    i++;
                                                }
                                                List<uint> pagecount = new List<uint>();

                                                if (i < pdfvars.Count)
                                                {
                                                    // A PDF whose variable has no pages has no usable
                                                    // count, so the page counts are read from the files
                                                    // themselves.
                                                    getPageCount(pagecount);
                                                }
                                                else
                                                {
                                                    for (i = 0; i < pdfvars.Count; i++)
                                                    {
                                                        pagecount.Add(pdfvars[i].anzpages());
                                                    }
                                                }
                                                // Fewer counts than PDFs would break the page
                                                // offsets in gensssfile, so the run is aborted.
                                                if (pagecount.Count < pdfvars.Count)
                                                {
                                                    preview.Mode().Set(RP_ABORT);
                                                }
                                                else
                                                {
                                                    StringBuilder tmpbuf = new StringBuilder(260);

                                                    // Uses GetTempFileName only to get a unique base
                                                    // name with prefix "SSS" in the subfolder; the
                                                    // extension is then changed.
                                                    if (Win32Dev.GetTempFileName(tmppathstr, "SSS", 0, tmpbuf) == 0)
                                                    {
                                                        preview.Mode().Set(RP_ABORT);
                                                    }
                                                    else
                                                    {
                                                        file_sss_sig = tmpbuf.ToString();

                                                        // Cuts off the extension at the last dot and adds
                                                        // ".sss"; the second file from gensssfile is derived
                                                        // from this name.
                                                        file_sss_sig = file_sss_sig.Remove(file_sss_sig.LastIndexOf('.'));
                                                        file_sss_sig += ".sss";

                                                        if(gensssfile(file_sss_sig, pagecount, out hasdelayedsign) == 0)
                                                        {
                                                            preview.Mode().Set(RP_ABORT);
                                                        }
                                                    }
                                                }
                                            }

                                            if (!preview.Mode().Is(RP_ABORT))
                                            {
                                                // An empty result from ZielPDFDatei means no target
                                                // name was asked for.
                                                string file = ZielPDFDatei();
                                                // Merging happens when there are several PDFs, or
                                                // when a single PDF lies outside the evrador temp
                                                // folder (its path does not start with tmppathstr).
                                                if (pdfvars.Count > 1 || (pdfvars.Count == 1 && pdfvars[0].PDFDatei.IndexOf(tmppathstr, System.StringComparison.OrdinalIgnoreCase)!=0))
                                                {
                                                    StringBuilder tmpbuf = new System.Text.StringBuilder(300);
                                                    // A temp name is created only when no target name
                                                    // exists; a zero return then aborts.
                                                    if (file.Length == 0 && Win32Dev.GetTempFileName(tmppathstr, "PDF", 0, tmpbuf) == 0)
                                                    {
                                                        preview.Mode().Set(RP_ABORT);
                                                    }
                                                    else
                                                    {
                                                        string outfile;
                                                        if (file.Length > 0)
                                                        {
                                                            outfile = file;
                                                            // A bare file name with no separator is placed into
                                                            // the temp subfolder.
                                                            if (outfile.IndexOf('\\') == -1 && outfile.IndexOf('/') == -1)
                                                            {
                                                                outfile = tmppathstr + "\\" + outfile;
                                                            }

                                                            // Clears the target before merging: if deleting a
                                                            // name throws, numbered variants are tried, for
                                                            // example "antrag.pdf", then "antrag1.pdf", then
                                                            // "antrag2.pdf". A name that does not exist counts
                                                            // as cleared, since File.Delete does not throw for
                                                            // it.
                                                            int lExErr = -1;
                                                            int loop = 0;
                                                            string fn = outfile;
                                                            int lp = outfile.LastIndexOf('.');
                                                            do
                                                            {
                                                                try
                                                                {
                                                                    System.IO.File.Delete(fn);
                                                                    lExErr = 0;
                                                                }
                                                                catch
                                                                {
                                                                }
                                                                if (lExErr == -1)
                                                                {
                                                                    loop++;
                                                                    if (lp == -1)
                                                                    {
                                                                        fn = outfile + Convert.ToString(loop);
                                                                    }
                                                                    else
                                                                    {
                                                                        fn = outfile.Insert(lp, Convert.ToString(loop));
                                                                    }
                                                                }                                   
                                                                else
                                                                {
                                                                    lExErr = 0;
                                                                }
                                                                
                                                            } while (lExErr == -1 && loop < 999);

                                                            // After 999 failed attempts lExErr is still -1 and
                                                            // outfile keeps the original name.
                                                            if (lExErr != -1)
                                                            {
                                                                outfile = fn;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Lowercased for the same case-sensitive ".tmp"
                                                            // replacement as above.
                                                            for (int ii = 0; ii < tmpbuf.Length; ii++)
                                                            {
                                                                tmpbuf[ii] = Char.ToLower(tmpbuf[ii]);
                                                            }
                                                            outfile = tmpbuf.Replace(".tmp", ".pdf").ToString();
                                                        }

                                                        // When pdfmerge returns nonzero, pdfvars is replaced
                                                        // by one variable for the merged file, so later
                                                        // steps see a single PDF; a zero return aborts.
                                                        if (pdfmerge(outfile, null) != 0)
                                                        {
                                                            pdfvars.Clear();

                                                            btPDFVariableNet pdfvar = new btPDFVariableNet();
                                                            pdfvar.PDFDatei = outfile;
                                                            pdfvars.Add(pdfvar);
                                                        }
                                                        else
                                                        {
                                                            preview.Mode().Set(RP_ABORT);
                                                        }
                                                    }
                                                }
                                                else if (file.Length > 0)
                                                {
                                                    // A single PDF in the temp subfolder is moved to the
                                                    // target name instead of being merged; a bare name
                                                    // again means the temp subfolder.
                                                    if (file.IndexOf('\\') == -1 && file.IndexOf('/') == -1)
                                                    {
                                                        file = tmppathstr + "\\" + file;
                                                    }
                                                    

                                                    // Same delete-with-numbered-fallback loop as for the
                                                    // merge target.
                                                    int lExErr = -1;
                                                    int loop = 0;
                                                    string fn = file;
                                                    int lp = file.LastIndexOf('.');
                                                    do
                                                    {
                                                        try
                                                        {
                                                            System.IO.File.Delete(fn);
                                                            lExErr = 0;
                                                        }
                                                        catch
                                                        {
                                                        }
                                                        if (lExErr == -1)
                                                        {
                                                            loop++;
                                                            if (lp == -1)
                                                            {
                                                                fn = file + Convert.ToString(loop);
                                                            }
                                                            else
                                                            {
                                                                fn = file.Insert(lp, Convert.ToString(loop));
                                                            }
                                                        }                                                        
                                                        else
                                                        {
                                                            lExErr = 0;
                                                        }
                                                    } while (lExErr == -1 && loop < 999);
                                                    if (lExErr != -1)
                                                    {
                                                        file = fn;
                                                    }
                                                    try
                                                    {
                                                        // A failing move is ignored, and pdfvars[0] then
                                                        // keeps its temp path.
                                                        System.IO.File.Move(this.pdfvars[0].PDFDatei, file);
                                                        this.pdfvars[0].PDFDatei = file;
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }

                                            // The signature file is moved only when, among the
                                            // listed bits, RP_ESIG_SIGN is the only one set.
                                            if (!preview.Mode().Is(RP_ABORT) && (mode & (RP_SEND_TO|RP_PDF_BRENN|RP_PDF_POSTSTR|RP_PDF_SHOW|RP_EXPORT|RP_ESIG_SIGN)) == RP_ESIG_SIGN)
                                            {
                                                // Gives the signature file the PDF's name with
                                                // ".sss", for example "c:\out\antrag.pdf" gives
                                                // "c:\out\antrag.sss"; an older file of that name is
                                                // deleted first.
                                                string tmppathstrX = pdfvars[0].PDFDatei.Substring(0, pdfvars[0].PDFDatei.LastIndexOf('.'));
                                                tmppathstrX += ".sss";
                                                File.Delete(tmppathstrX);
                                                File.Move(file_sss_sig, tmppathstrX); 
                                            }
                                        }                                       
                                    }
                                }
                            }
                        }
                    }
                    // An abort gives 0; otherwise the derived class's OutputCompleted decides the
                    // result.
                    if (preview.Mode().Is(RP_ABORT))
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = OutputCompleted();
                    }

                    // The page list is closed and the preview released, so PageList() throws after
                    // Go until SetPreviewPtr is called.
                    if (preview != null && preview.PageList() != null)
                    {
                        preview.PageList().Close();
                    }
                    preview = null;
                }
            }

            // A successful e-signature run returns 1, or 2 when anwdrucken is nonzero.
            if ((mode & RP_ESIG_SIGN) == RP_ESIG_SIGN && ret != 0)
            {
                if (anwdrucken != 0)
                {
                    ret = 2;
                }
                else
                {
                    ret = 1;
                }
            }
            return ret;
        }


        /*
         * Zeigt den Druckplan-Dialog: Printer-Auswahl, Duplex, Papierzuführung, Bindung
         * in der 
         */
        public virtual int PageChoice(ref UInt32 DlgOptions)
        {
            int ret = 0;
            // Opens the page choice dialog with the current options; the flag changes below apply
            // whatever the user selects.
            btPageChoiceNet p = new btPageChoiceNet(this.parent,pageitems,DlgOptions);

            if (p != null)
            {
                // Clears RP_NO_PREV and RP_NO_DRUCK and sets RP_NO_PRINT in the caller's mode,
                // since DlgOptions is passed by ref.
                DlgOptions &= ~RP_NO_PREV;
                DlgOptions &= ~RP_NO_DRUCK;
                DlgOptions |= RP_NO_PRINT;
                // The number of selected pages becomes Go's ret, so 0 stops the output.
                ret = p.SelectedPages();                
            }
            return ret;
        }

        public virtual int PossiblePages()
        {
            // Returns 0, which makes Go do nothing; a derived class must return nonzero for output
            // to start.
            return 0;
        }

        public virtual int SelectionCompleted()
        {
            // Returns 1, so Go goes on to output unless a derived class returns 0.
            return 1;
        }

        public virtual int InitOutput()
        {
            // Returns 1; a 0 from an override skips both the preview and the PDF steps in Go.
            return 1;
        }

        public virtual int OutputCompleted()
        {
            // Only called when the run was not aborted; its value becomes Go's result.
            return 1;
        }

        /// <summary>
        /// Returns 0 for every status.
        /// </summary>
        public virtual int PollExport(int Status) { return 0; }

        /// <summary>
        /// Returns null; a derived class can return its own data.
        /// </summary>
        public virtual object UserData() { return null; }


        /// <summary>
        /// Password bytes for opening the per-report PDFs when counting their pages; getPageCount
        /// converts this string with DocWriter.GetIsoBytes.
        /// </summary>
        private static string pwd = "PDF_PASSWORD_PLACEHOLDER";
    }
}

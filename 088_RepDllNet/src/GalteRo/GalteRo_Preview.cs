/*
 * Builds the page list for a print preview from settings held in private fields. PossiblePages
 * clears any earlier items, adds one btAusgabeSeite built from the stored print-info list and
 * elmevex name, copies the layout settings onto it, and adds a btPDFSeite when a document file is
 * set. The Set_ methods only change fields, so a setting affects the pages only if it is made
 * before PossiblePages runs.
 */
using System;
using System.Collections.Generic;
using RepDllNet;
using SYRIVO.Net.DM.Druck;

// ==============================================================================
// Stellt die Funktionen zur verfuegung, um Ausgabe ueber Templates
// zu erzeugen
// ==============================================================================
namespace GalteRo
{
    public class GalteRo_Preview : btRepPrevNet
    {
        #region private Vareiablen

        private List<BT_DruckInfo> _Liste;
        private string _elmevexName; // ausgabe.elmevex
        private string DokumentDatei;
        private bool Querformat;
        private bool GeradeSeitenanzahl;
        private int Fusshoehe;
        private bool BarcodeFuerFuss;
        private bool ZweiSpaltenDruck;
        private bool KeineRaender;

        #endregion private Vareiablen


        #region Preview-Funktionen

        /// <summary>
        /// Wraps w as a native handle for the base class and starts every option at its default: no
        /// document file, portrait, no even page count, footer height 100, no barcode footer, one
        /// column and KeineRaender off. The list reference is stored, not copied, so later changes
        /// to that list show up in the next PossiblePages call.
        /// </summary>
        public GalteRo_Preview(Int32 w, UInt32 Modus, List<BT_DruckInfo> dat, string _ElmevexName)
            : base(new System.IntPtr(w), Modus)
        {
            _Liste = dat;
            _elmevexName = _ElmevexName;
            DokumentDatei = "";
            Querformat = false;
            GeradeSeitenanzahl = false;
            Fusshoehe = 100;
            BarcodeFuerFuss = false;
            ZweiSpaltenDruck = false;
            KeineRaender = false;
        }

        /// <summary>
        /// Page item that stands for a finished document file: istDokument reports 1 and
        /// Dokumentdatei returns the pdf field. The constructor leaves pdf null, so it must be
        /// assigned before the item is used.
        /// </summary>
        public class btPDFSeite : PageItemNet
        {
            public String pdf;
            public btPDFSeite(UInt32 Gruppe, String Name, btRepPrevNet Preview)
                : base(Gruppe, Name, Preview)
            { }

            public override int Go()
            {
                return 1;
            }
            public override int istDokument()
            {
                return 1;
            }

            public override string Dokumentdatei()
            {
                return pdf;
            }
        }

        /// <summary>
        /// Rebuilds the items on every call; clearing first keeps repeated calls from adding the
        /// same pages twice.
        /// </summary>
        public override Int32 PossiblePages()
        {
            if (ItemList() != null)
            { ItemList().Clear(); }

            btAusgabeSeite Seite = new btAusgabeSeite(0, null, this, _Liste, _elmevexName);
            if (Seite != null)
            {
                // Querformat, GeradeSeitenanzahl and KeineRaender are only switched on here,
                // because the page setters used take no value; when the flag is false the page
                // keeps its own setting.
                if (Get_Querformat())
                { Seite.Set_Querformat(); }
                if (Get_GeradeSeitenanzahl())
                { Seite.Set_GeradeSeitenanzahlJa(); }
                // The footer height is passed only when it differs from the constructor default of
                // 100, so with 100 the page keeps whatever height it has itself.
                if (Get_Fusshoehe() != 100)
                { Seite.Set_Fusshoehe(Get_Fusshoehe()); }
                // Barcode footer and two-column print are always passed, because these setters
                // take a bool and can switch off as well as on.
                Seite.Set_BarcodeFuerAntragsFuss(Get_BarcodeFuerAntragsFuss());
                Seite.Set_ZweiSpaltenDruck(Get_ZweiSpaltenDruck());
                if (Get_KeineRaender())
                { Seite.Set_KeineRaender(); }
                Seite.Mode().Set(btRepPrevNet.g_rep_preview_options.PRVM_PreviewAllow);
                AppendPageItem(Seite);
            }

            // The document page is appended after the output page, so it follows it in the
            // preview; an empty or null file name adds no second page.
            if (!string.IsNullOrEmpty(Get_DokumentDatei()))
            {
                btPDFSeite PDFSeite = new btPDFSeite(0, "", this);
                PDFSeite.pdf = Get_DokumentDatei();
                PDFSeite.Mode().Set(btRepPrevNet.g_rep_preview_options.PRVM_PreviewAllow);
                AppendPageItem(PDFSeite);
            }
            return 1;
        }

        public override Int32 OutputCompleted()
        {
            return 1;
        }

        public override Int32 SelectionCompleted()
        {
            return 1;
        }

        #endregion Preview-Funktionen

        #region public Functions
        /// <summary>
        /// Only replaces the reference; the new list is used the next time PossiblePages builds the
        /// page.
        /// </summary>
        public void Set_DruckInfoListe(List<BT_DruckInfo> _neueListe)
        {
            _Liste = _neueListe;
        }
        public void Set_DokumentDatei(String S)
        {
            DokumentDatei = S;
        }
        public String Get_DokumentDatei()
        {
            return DokumentDatei;
        }
        /// <summary>
        /// One-way setter: nothing on this class sets Querformat back to false.
        /// </summary>
        public void Set_Querformat()
        {
            Querformat = true;
        }
        public bool Get_Querformat()
        {
            return (Querformat);
        }
        public void Set_GeradeSeitenanzahl(bool JN)
        {
            GeradeSeitenanzahl = JN;
        }
        public bool Get_GeradeSeitenanzahl()
        {
            return (GeradeSeitenanzahl);
        }
        public void Set_Fusshoehe(int Wert)
        {
            Fusshoehe = Wert;
        }
        public int Get_Fusshoehe()
        {
            return (Fusshoehe);
        }
        public void Set_BarcodeFuerAntragsFuss(bool Wert)
        {
            BarcodeFuerFuss = Wert;
        }
        public bool Get_BarcodeFuerAntragsFuss()
        {
            return (BarcodeFuerFuss);
        }
        public void Set_ZweiSpaltenDruck(bool Wert)
        {
            ZweiSpaltenDruck = Wert;
        }
        public bool Get_ZweiSpaltenDruck()
        {
            return (ZweiSpaltenDruck);
        }
        /// <summary>
        /// One-way setter like Set_Querformat: KeineRaender stays true for the life of the
        /// instance.
        /// </summary>
        public void Set_KeineRaender()
        {
            KeineRaender = true;
        }
        public bool Get_KeineRaender()
        {
            return (KeineRaender);
        }
        #endregion public Functions
    }
}

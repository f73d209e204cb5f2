/*
 * Renders a list of BT_DruckInfo entries onto report pages and appends each finished page to the
 * page list. Setup fixes the page size, borders and header and footer heights. Body then walks the
 * list and sends each entry down one of several paths: barcode, two-column layout, group assembly,
 * per-row table clones, or the standard path. Each path opens the current Elmevex file, fetches an
 * object by the entry's VariantenId, fills it and inserts it into a page area, calling PageBreak
 * when a module must start a new page. PageBreak runs Footer, appends the page, clears it and
 * redraws any table header, and CleanUp appends the last page. The helpers share the current entry
 * (_Info), the current file name (Bausteinname), the closed-page count (Seitenzaehler) and the
 * group and anchor objects, so the order of these calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RepDllNet;
using static RepDllNet.btRepStdNet;
using SYRIVO.Net.DM.Druck;

namespace GalteRo
{
    /// <summary>
    /// Page output for one print run. Every public method below reads and writes the shared fields
    /// rather than passing state along, and all page work goes through the page and pageList
    /// members of the base class.
    /// </summary>
    public class AusgabeSeite : btOutPutPageNet
    {
        /// <summary>
        /// Starts as a zero handle and is replaced only by AddStatusWnd.
        /// </summary>
        private IntPtr status;
        /// <summary>
        /// The entries Body prints, in list order. Footer also reads the last entry to decide on
        /// NachBausteinWechsel footers.
        /// </summary>
        private List<BT_DruckInfo> _Liste;
        /// <summary>
        /// The entry currently being printed, read by every helper instead of being passed as a
        /// parameter. Footer and PageBreak swap in FussBaustein or TabellenKopf for a moment and
        /// then put the saved entry back.
        /// </summary>
        private BT_DruckInfo _Info;
        /// <summary>
        /// Name of the Elmevex file that lookups run against. Any entry with a non-empty
        /// ElmevexName replaces it, and it stays in effect until another entry names a different
        /// file.
        /// </summary>
        private String Bausteinname;
        /// <summary>
        /// Selects the swapped page size in Setup and turns on Landscape.
        /// </summary>
        private bool Querformat;
        /// <summary>
        /// When set, Body adds one more page break at the end if needed, so the page total comes
        /// out even.
        /// </summary>
        private bool GeradeSeitenanzahl;
        /// <summary>
        /// Footer height, used only when KeineRaender is false.
        /// </summary>
        private int Fusshoehe;
        /// <summary>
        /// When set, Footer places a page-number barcode with two check digits on every page it
        /// closes.
        /// </summary>
        private bool BarcodeFuerAntrag;
        /// <summary>
        /// Sends every non-barcode entry to PibFuerRiesterBasisAusgeben. It also makes
        /// StandardBausteinAusgeben record its object as _appObjekt.
        /// </summary>
        private bool ZweiSpaltenDruck;
        /// <summary>
        /// When set, borders, footer height and footer distance are all zero.
        /// </summary>
        private bool KeineRaender;
        /// <summary>
        /// Number of pages Footer has closed. It is zero while the first page is being filled, so
        /// Seitenzaehler + 1 is the one-based number of the current page.
        /// </summary>
        private int Seitenzaehler;
        /// <summary>
        /// The group under construction in GruppeErstellenUndAusgeben. It lives across several Body
        /// iterations, from the entry marked ErsterBausteinInGruppe to the one marked
        /// LetzterBausteinInGruppe.
        /// </summary>
        private btGruppeNet _gruppe;
        /// <summary>
        /// The object most recently placed. Group members are positioned below it with MoveTo, and
        /// in two-column mode a left-column overflow is inserted relative to it.
        /// </summary>
        private btBereichNet _appObjekt;
        /// <summary>
        /// Set when any member of the current group asks for a new page; the whole group then
        /// starts on a fresh page.
        /// </summary>
        private bool _gruppeAufNeuerSeite;
        /// <summary>
        /// Spacing for the whole group, taken from the Abstand of the group's first entry.
        /// </summary>
        private int _AbstandGruppe;
        /// <summary>
        /// Always kept as the opposite of _linkeSeite in the two-column path.
        /// </summary>
        private bool _rechteSeite;
        /// <summary>
        /// True while the next two-column overflow should go into the right column beside
        /// _appObjekt.
        /// </summary>
        private bool _linkeSeite;

        /// <summary>
        /// Only stores the options; nothing is drawn here. _ElmevexName is the file used until an
        /// entry names another one, and the two-column state starts in the left column.
        /// </summary>
        public AusgabeSeite(btRepPageListNet PageList, List<BT_DruckInfo> dat, string _ElmevexName, bool QuerJN, bool _geradeSeitenanzahl, int _Fusshoehe, bool _BarcodeFuerAntrag, bool _zweiSpaltenDruck, bool _keineRaender) : base(PageList)
        {
            status = new IntPtr(0);
            _Liste = dat;
            Bausteinname = _ElmevexName;
            Querformat = QuerJN;
            GeradeSeitenanzahl = _geradeSeitenanzahl;
            Seitenzaehler = 0;
            _gruppeAufNeuerSeite = false;
            _AbstandGruppe = 0;
            Fusshoehe = _Fusshoehe;
            BarcodeFuerAntrag = _BarcodeFuerAntrag;
            ZweiSpaltenDruck = _zweiSpaltenDruck;
            KeineRaender = _keineRaender;
            _linkeSeite = true;
            _rechteSeite = false;
        }

        /// <summary>
        /// Replaces the zero handle set by the constructor with the given window handle.
        /// </summary>
        public void AddStatusWnd(IntPtr StatusWnd)
        {
            status = StatusWnd;
        }

        /// <summary>
        /// Runs the base setup first and only configures the page if one exists afterwards. The
        /// header area is always zero high, so nothing can be drawn above the body.
        /// </summary>
        public override void Setup()
        {
            base.Setup();

            if (page != null)
            {
                // Landscape swaps the two dimensions passed to PageSize. Landscape(true) is set
                // further down as well.
                if (Querformat == true)
                {
                    page.PageSize(2970, 2100);
                }
                else
                {
                    page.PageSize(2100, 2970);
                }
                // With KeineRaender all five border values are zero; otherwise fixed margins
                // apply, and the fifth argument is zero in both cases.
                if (KeineRaender == true)
                {
                    page.Border(0, 0, 0, 0, 0);
                }
                else
                {
                    page.Border(200, 200, 150, 70, 0);
                }
                // Header() draws nothing, so the head height and head distance are zero.
                page.HeadHeight(0);
                page.HeadDiff(0);
                // Footer height and footer distance both drop to zero with KeineRaender, so
                // Fusshoehe has no effect in that mode.
                if (KeineRaender == true)
                {
                    page.FootHeight(0);
                }
                else
                {
                    page.FootHeight(Fusshoehe);
                }
                if (KeineRaender == true)
                {
                    page.FootDiff(0);
                }
                else
                {
                    page.FootDiff(30);
                }
                if (Querformat == true)
                {
                    page.Landscape(true);
                }
            }
        }

        /// <summary>
        /// Appends the page still open after Body and then resets the page. The page goes in at
        /// index AnzPages()+1, behind every page PageBreak has already appended; with two pages in
        /// the list it becomes page 3.
        /// </summary>
        public override void CleanUp()
        {
            if (page != null)
            {
                // AppendPage returning 0 is treated as failure and only reported on the error
                // stream; the close steps below still run.
                if (pageList.AppendPage(pageList.AnzPages()+1, page) == 0)
                {
                    Console.Error.WriteLine("Seite " + Convert.ToString(pageList.AnzPages()+1) + "konnte nicht eingefügt werden");
                }
                // Landscape is switched off again and the open Elmevex file is closed, so both
                // must happen after the append.
                page.Landscape(false);
                page.CloseElmevexFile();
            }

        }

        /// <summary>
        /// Intentionally draws nothing. PageBreak still calls it after clearing the page, so
        /// anything added here would appear at the top of every following page.
        /// </summary>
        public override void Header()
        {
        }

        /// <summary>
        /// Prints every entry of _Liste in order onto the current page. The path is chosen per
        /// entry: a Barcode entry is handled inline, two-column mode goes to
        /// PibFuerRiesterBasisAusgeben, group members go to GruppeErstellenUndAusgeben, plain table
        /// entries go to TabelleBausteinAusgeben, and all other entries go to
        /// StandardBausteinAusgeben.
        /// </summary>
        public override void Body()
        {
            if (page != null)
            {
                // Stays true until a helper places its first object. While it is true, an entry
                // with BausteinAufNeuerSeite does not trigger a page break, so the run does not
                // begin with an empty page.
                bool _ersterBaustein = true;
                // 0x2000 is passed to every OpenElmevexFile call in this class.
                page.OpenElmevexFile(Bausteinname, 0x2000);
                foreach (BT_DruckInfo _Info in _Liste)
                {
                    // The loop variable hides the field of the same name. Copying it into the
                    // field is what lets the helpers, Footer and PageBreak see the current entry.
                    this._Info = _Info;

                    // Nach dem Öffnen des Elmevex-File die Dekodierung eventuell auf Variante anpassen
                    String _bausteinName = "";
                    if (_Info.ElmevexName != null)
                        _bausteinName = _Info.ElmevexName;
                    // Only a non-empty name replaces the current file name, so an entry without
                    // ElmevexName keeps the file used by the previous entry. The file is actually
                    // opened later by the output routine.
                    if (!String.IsNullOrEmpty(_bausteinName) && !_bausteinName.Equals(Bausteinname))
                    {
                        Bausteinname = _bausteinName;
                    }
                    Console.WriteLine("Nach Baustein öffnen, vor Ausgeben");
                    // The barcode is taken from the current file by VariantenId and always
                    // inserted at the fixed point (60, 500) in area 2. This path leaves
                    // _ersterBaustein unchanged, so the next entry still counts as the first one
                    // printed.
                    if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Barcode)
                    {
                        page.OpenElmevexFile(Bausteinname, 0x2000);
                        String _varId = "";
                        if (_Info.VariantenId != null)
                            _varId = _Info.VariantenId;
                        // The as-cast gives null when the fetched object is not a btBarCodeNet; in
                        // that case variables are not set.
                        btBarCodeNet barcode = page.GetElmevex(0xffff, _varId) as btBarCodeNet;
                        if (barcode != null)
                            VariablenAusgeben(_Info.VariablenListe, barcode);
                        page.InsertObj(2, 4149, new btBereichNet(), new zPointNet(60, 500), barcode);
                    }
                    else if(ZweiSpaltenDruck == true)
                    {
                        Console.WriteLine("Pib für Riester und Basis ausgeben");
                        PibFuerRiesterBasisAusgeben(ref _ersterBaustein);
                    }
                    else  // Standarddruck und Gruppen
                    {
                        // AnGruppeAnhaengen is nullable. Null and false both fall through to the
                        // table or standard path below.
                        if (_Info.AnGruppeAnhaengen != null)
                        {
                            if (_Info.AnGruppeAnhaengen.Value == true)
                            {
                                Console.WriteLine("GruppeErstellenUndAusgeben(Info, _ersterBaustein)");
                                GruppeErstellenUndAusgeben(ref _ersterBaustein);
                                continue;  // Continue da wir schon den Ersten Baustein in der Gruppe drucken, hier die Anweisung an den Rest übergeben
                            }
                        }
                        
                        // The check is on the exact type. A table entry that is exactly
                        // BT_DruckInfoErweitert goes to StandardBausteinAusgeben, where
                        // TabellenInfosAbarbeiten applies its row and column deletions. Table
                        // entries of any other type, including derived ones, are printed row by
                        // row here.
                        if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && _Info.GetType() != typeof(BT_DruckInfoErweitert))
                        {
                            Console.WriteLine("TabelleBausteinAusgeben(Info, _ersterBaustein)");
                            TabelleBausteinAusgeben(ref _ersterBaustein);
                        }
                        else
                        {

                            Console.WriteLine("StandardBausteinAusgeben(Info, _ersterBaustein)");
                            StandardBausteinAusgeben(ref _ersterBaustein);
                        }
                    }
                }
                // Seitenzaehler counts pages closed by Footer; the current page is still open. An
                // even count at this point triggers one more break, so the total page count becomes even.
                if (GeradeSeitenanzahl == true && ((Seitenzaehler % 2) == 0))
                {
                    PageBreak();
                }
            }
            Console.WriteLine("Body() ready");
        }

        /// <summary>
        /// Outputs the optional footer module of the current entry and the optional page barcode,
        /// then counts the page as closed. PageBreak calls it before appending, so Seitenzaehler
        /// still holds the index of the page being closed.
        /// </summary>
        public override void Footer()
        {
            if (page != null)
            {
                // The footer module is printed through StandardBausteinAusgeben, which reads
                // _Info. That is why _Info is replaced by FussBaustein and the original entry is
                // kept in _standardInfo.
                if (_Info != null && _Info.FussBaustein != null)
                {
                    BT_DruckInfo _standardInfo = _Info;
                    _Info = _Info.FussBaustein;
                    // Passed as false, so StandardBausteinAusgeben treats the footer module as a
                    // follow-on object and not as the first object of the run.
                    bool _ersterBaustein = false;
                    String _bausteinName = "";
                    if (_Info.ElmevexName != null)
                        _bausteinName = _Info.ElmevexName;
                    // The footer rule NachBausteinWechsel compares the entry current at this break
                    // with the last entry in the whole list.
                    BT_DruckInfo _letzterDruckInfo = _Liste.Last();
                    if (!string.IsNullOrEmpty(_bausteinName) && !_bausteinName.Equals(Bausteinname))
                    {
                        Bausteinname = _bausteinName;
                    }
                    // Printed only when the VariantenId strings differ. For example, current "A"
                    // and last "B" prints the footer; a break while entries with the last entry's
                    // variant are printing prints none.
                    if (_Info.FussAusgabe == BT_BausteinFussAusgeben.NachBausteinWechsel)
                    {
                        if (_standardInfo.VariantenId != _letzterDruckInfo.VariantenId)
                        {
                            StandardBausteinAusgeben(ref _ersterBaustein);
                        }
                    }
                    else if (_Info.FussAusgabe == BT_BausteinFussAusgeben.MehrfachAufSeite)
                    {
                        StandardBausteinAusgeben(ref _ersterBaustein);
                    }
                    else if (_Info.FussAusgabe == BT_BausteinFussAusgeben.NurErsteSeite)
                    {
                        // Seitenzaehler is increased only at the end of Footer, so 0 here means
                        // the first page is being closed.
                        if (Seitenzaehler == 0)
                        {
                            StandardBausteinAusgeben(ref _ersterBaustein);
                        }
                    }
                    else if (_Info.FussAusgabe == BT_BausteinFussAusgeben.AbZweiterSeite)
                    {
                        // Any page after the first, by the same counting as NurErsteSeite.
                        if (Seitenzaehler > 0)
                        {
                            StandardBausteinAusgeben(ref _ersterBaustein);
                        }
                    }
                    // Restores the entry that was current before the footer module. Bausteinname
                    // keeps the footer's file name if that one was different.
                    _Info = _standardInfo;
                }

                if (BarcodeFuerAntrag == true)
                {
                    // The barcode module comes from a fixed file, fetched by id 9 and name
                    // "0_BCFuss", and not from the current Bausteinname.
                    page.OpenElmevexFile("BT_Leben_G.elmevex", 0x2000);
                    btBarCodeNet barcode = page.GetElmevex(9, "0_BCFuss") as btBarCodeNet;
                    if (barcode != null)
                    {
                        // The page number is written with two digits and followed by two check
                        // digits. Page 3 gives "03": val1 0, val2 3, check (0·11 + 3·5) % 100 =
                        // 15, text "0315". Page 12 gives 1·11 + 2·5 = 21, text "1221". From page
                        // 100 on the number has three digits and only the first two enter the
                        // check: "100" gives "10011".
                        String test = (Seitenzaehler + 1).ToString("00");
                        int val1 = 0;
                        int val2 = 0;
                        int.TryParse(test.Substring(0, 1), out val1);
                        int.TryParse(test.Substring(1, 1), out val2);
                        int _pruefZiffer = ((val1 * 11) + (val2 * 5)) % 100;
                        test += _pruefZiffer.ToString("00");
                        barcode.Var_Text(0, "BarcodeFuerAntrag", test, false, null);
                        // The finished barcode goes into area 3 at the fixed point (1970, 2600).
                        page.InsertObj(3, 4154, new btBereichNet(), new zPointNet(1970, 2600), barcode);
                    }
                    // The barcode module comes from its own file and replaces the open file.
                    // Reopening the current file keeps later GetElmevex calls resolving against it.
                    if (Bausteinname != "BT_Leben_G.elmevex")
                    {
                        page.OpenElmevexFile(Bausteinname, 0x2000);
                    }
                }
                // The page is counted as closed only when a page exists, so after this call
                // Seitenzaehler + 1 is the number of the next page.
                Seitenzaehler++;
            }
            // This runs even without a page. Every Footer call while an entry with an
            // Inhaltsverzeichnis is current adds one to that entry's Seitenzahl, so an entry
            // spanning three page breaks gains 3.
            if (_Info != null)
            {
                BT_DruckInfo _bausteinInfo = _Info;
                if (_bausteinInfo.Inhaltsverzeichnis != null)
                {
                    BT_Inhaltsverzeichnis _inhalt = _bausteinInfo.Inhaltsverzeichnis;
                    _inhalt.Seitenzahl = _inhalt.Seitenzahl + 1;
                }
             }
       }

        /// <summary>
        /// Closes the current page and starts a new one on the same page object. Footer runs first
        /// so it still sees the old page's counter. The page is then appended at the end of the
        /// list, cleared, given its empty header, and the current entry's table header is drawn
        /// again if it has one.
        /// </summary>
        public override void PageBreak()
        {
            if (page != null)
            {
                Footer();
                if (pageList.AppendPage(pageList.AnzPages() + 1, page) == 0)
                {
                    Console.WriteLine("Seite " + Convert.ToString(pageList.AnzPages() + 1) + " konnte nicht eingefügt werden");
                }
                // The same page object is reused for the next page, so every area is cleared after
                // the append.
                page.ClearPage(btRepPageNet.enumBtPageAreaNet.PageAll);
                Header();
                // Runs for every entry that has a TabellenKopf, including a break triggered while
                // printing that header entry itself.
                if (_Info.TabellenKopf != null)
                {
                    BT_DruckInfo _standardInfo = _Info;
                    _Info = _Info.TabellenKopf;
                    bool _ersterBaustein = true;
                    // Forcing BausteinAufNeuerSeite sends the header into the new-page branch of
                    // StandardBausteinAusgeben. With _ersterBaustein true that branch does not
                    // call PageBreak again. The flag stays set on the header entry after this
                    // call.
                    _Info.BausteinAufNeuerSeite = true;
                    // Nach dem Öffnen des Elmevex-File die Dekodierung eventuell auf Variante anpassen
                    String _bausteinName = "";
                    if (_Info.ElmevexName != null)
                        _bausteinName = _Info.ElmevexName;
                    if (!String.IsNullOrEmpty(_bausteinName) && !_bausteinName.Equals(Bausteinname))
                    {
                        // If the header names its own file, that name replaces Bausteinname and is
                        // not reset after _Info is restored.
                        Bausteinname = _bausteinName;
                    }
                    StandardBausteinAusgeben(ref _ersterBaustein);
                    _Info = _standardInfo;
                }
                // Footer and the header output may have opened other files, so the current file is
                // reopened for the lookups that follow.
                page.OpenElmevexFile(Bausteinname, 0x2000);
            }
        }

        /// <summary>
        /// The common path for one entry. It opens the current file, fetches the object for the
        /// entry's VariantenId, and applies variables, group, table, block and graphic settings in
        /// that order. It then places the object: on a new page, at a fixed anchor, in area 3, or
        /// at the normal flow position. If the lookup fails and nothing has been printed yet, the
        /// "Leer" object (id 9999) is placed instead.
        /// </summary>
        public void StandardBausteinAusgeben(ref bool _ersterBaustein)
        {
            String _varId = "";
            page.OpenElmevexFile(Bausteinname, 0x2000);
            if (_Info.VariantenId != null)
                _varId = _Info.VariantenId;
            // A null VariantenId becomes an empty string. The first argument 0xffff is the one
            // every per-entry lookup in this class uses.
            btBereichNet _bereich = page.GetElmevex(0xffff, _varId);
            if (_bereich != null)
            {
                List<BT_DruckVarWert> _liste = _Info.VariablenListe;
                VariablenAusgeben(_liste, _bereich);
                GruppenInfosAbarbeiten(_bereich);
                TabellenInfosAbarbeiten(_bereich);
                BlockInfosAbarbeiten(_bereich);
                if (_Info.GetType() == typeof(BT_DruckInfoGrafik))
                {
                    GrafikInfosAbarbeiten(_bereich, _Info);
                }
                // Spacing in page units from the Abstand setting: ZwanzigStellen 80, ZehnStellen
                // 40, Halb 20, KeinAbstand 10, Standard 5. Any other value, AufNullStellen
                // included, gives 0. The same table is repeated in the table, group and two-column
                // helpers and has to be changed in all four places.
                int _Abstand = 0;
                if (_Info.Abstand == BT_BausteinAbstand.ZwanzigStellen)
                    _Abstand = 2 * 40;
                else if (_Info.Abstand == BT_BausteinAbstand.ZehnStellen)
                    _Abstand = 40;
                else if (_Info.Abstand == BT_BausteinAbstand.Halb)
                    _Abstand = 20;
                else if (_Info.Abstand == BT_BausteinAbstand.KeinAbstand)
                    _Abstand = 10;
                else if (_Info.Abstand == BT_BausteinAbstand.Standard)
                    _Abstand = 5;
                // The object is reorganized once before any placement, so the trial inserts below
                // measure its final layout.
                _bereich.ReOrgObj(page.GetDisplay());
                // The entry demands its own page. A break is taken only if something has already
                // been printed.
                if (_Info.BausteinAufNeuerSeite == true)
                {
                    if (_ersterBaustein == false)
                    {
                        PageBreak();
                    }
                    // The same four-way condition appears in several methods. Only entries that
                    // pass it are cast to BT_DruckInfoErweitert: a Willkommensbrief, table or
                    // external-group entry of exactly BT_DruckInfoErweitert, or an external-group
                    // entry of exactly BT_DruckInfoGruppen.
                    if ((_Info.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoGruppen)))
                    {
                        if (((BT_DruckInfoErweitert)_Info).SeitenzaehlerAusgeben == true)
                        {
                            // Writes the one-based number of the page the object starts on into
                            // its "Seitenzaehler" variable.
                            _bereich.Var_Int(0, "Seitenzaehler", Seitenzaehler + 1, true, null);
                        }
                    }
                    // An entry with a TabellenKopf is inserted at the flow position with no
                    // reference area. Otherwise it is anchored to area 2 with the flag value used
                    // for page-start placements.
                    if (_Info.TabellenKopf != null)
                    {
                        page.InsertObj(2, 0, null, new zPointNet(0, _Abstand), _bereich);
                    }
                    else
                    {
                        page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(0, _Abstand), _bereich);
                    }
                }
                else
                {
                    // AufNullStellen runs a trial insert 40 units down. On overflow it breaks the
                    // page and places the "Leer2" object (id 10000) first, then inserts the entry
                    // itself with a flag value that only this case uses.
                    if (_Info.Abstand == BT_BausteinAbstand.AufNullStellen)
                    {
                        page.TestObj(2, 0, null, new zPointNet(0, 40), _bereich);
                        if (page.Overflow())
                        {
                            PageBreak();
                            // This lookup uses the file reopened by PageBreak, which is
                            // Bausteinname.
                            btBereichNet seitenFuss = page.GetElmevex(10000, "Leer2");
                            if (seitenFuss != null)
                            {
                                page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(), seitenFuss);
                            }
                        }
                        page.InsertObj(2, 4153, page.PageArea(2), new zPointNet(), _bereich);
                    }
                    else if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BStandardBaustein)
                    {
                        // BStandardBaustein entries go into area 3, the area Footer also uses for
                        // the barcode, and not into the body flow.
                        page.InsertObj(3, 4149, page.PageArea(3), new zPointNet(), _bereich);

                    }
                    else
                    {
                        if ((_Info.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoGruppen)))
                        {
                            BT_DruckInfoErweitert infoErweit = (BT_DruckInfoErweitert)_Info;
                            // With TestDruck, the object is first reorganized by its own kind. A
                            // trial insert then tells whether it would spill onto a following
                            // page, and the predicted page value is stored in "Anzahl".
                            if (infoErweit.TestDruck == true)
                            {
                                if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && _Info.GetType() == typeof(BT_DruckInfoErweitert))
                                {
                                    btBlockNet block = (btBlockNet)_bereich;
                                    block.ReOrgBlock(page.GetDisplay());
                                }
                                else if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && _Info.GetType() == typeof(BT_DruckInfoErweitert))
                                {
                                    btTabNet tab = (btTabNet)_bereich;
                                    tab.ReOrgTab(page.GetDisplay());
                                }
                                else if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoErweitert))
                                {
                                    btGruppeNet grp = (btGruppeNet)_bereich;
                                    grp.ReOrgGrp(page.GetDisplay());

                                }
                                else if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoGruppen))
                                {
                                    btGruppeNet grp = (btGruppeNet)_bereich;
                                    grp.ReOrgGrp(page.GetDisplay());
                                }

                                // Worked example: with Seitenzaehler 1 the object starts on page
                                // 2. If the trial insert overflows, "Anzahl" becomes 3, otherwise
                                // 2.
                                int _seitenzaehler = Seitenzaehler + 1;
                                page.TestObj(2, 0, null, new zPointNet(0, _Abstand), _bereich);
                                if (page.Overflow())
                                {
                                    _seitenzaehler = _seitenzaehler + 1;
                                }
                                if (infoErweit.SeitenzaehlerAusgeben == true)
                                {
                                    _bereich.Var_Int(0, "Anzahl", _seitenzaehler, true, null);
                                }
                            }
                        }
                        // The normal case: inserted into area 2 at the flow position after the
                        // spacing, with no reference area.
                        page.InsertObj(2, 0, null, new zPointNet(0, _Abstand), _bereich);
                    }
                }
                // Only a successful lookup counts as printed, so a missing object leaves the next
                // entry as the first one.
                _ersterBaustein = false;
            }
            else if (_ersterBaustein == true)
            {
                // The placeholder is used only while nothing has been printed yet. A missing
                // object later in the run prints nothing.
                _bereich = page.GetElmevex(9999, "Leer");
                if (_bereich != null)
                {
                    page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(), _bereich);
                }
            }

            // In two-column mode the last placed object, or the placeholder or null after a failed
            // lookup, becomes the anchor for a right-column insert.
            if (ZweiSpaltenDruck == true)
            {
                _appObjekt = _bereich;
            }
        }

        /// <summary>
        /// Prints one copy of the fetched table per element of VariablenListe. Each element's own
        /// Liste fills that copy's variables, so three elements give three tables. A null or empty
        /// VariablenListe inserts nothing and leaves _ersterBaustein unchanged.
        /// </summary>
        public void TabelleBausteinAusgeben(ref bool _ersterBaustein)
        {
            String _varId = "";
            // _varId and helpString carry over between sub-variables. A null Name reuses the
            // previous name, which for the first one is the VariantenId, and a null Wert reuses
            // the previous text.
            String helpString = "";
            page.OpenElmevexFile(Bausteinname, 0x2000);
            if (_Info.VariantenId != null)
                _varId = _Info.VariantenId;
            btBereichNet _bereich = page.GetElmevex(0xffff, _varId);
            if (_bereich != null)
            {
                List<BT_DruckVarWert> _liste = _Info.VariablenListe;
                if (_liste != null && _liste.Count > 0)
                {
                    for (int i = 0; i < _liste.Count; i++)
                    {
                        // Each copy is cloned from the fetched template, so one element's values
                        // do not overwrite another's. Table settings are applied to every clone.
                        btBereichNet _clone = _bereich.Clone();
                        TabellenInfosAbarbeiten(_clone);
                        BT_DruckVarWert varTemp = _liste.ElementAt(i);
                        if (varTemp != null) // Individuellen Text setzen
                        {
                            // Each sub-variable sets the text of the variable it names, and a
                            // FeldName, when given, renames that field.
                            List<BT_DruckVarWert> varListe = varTemp.Liste;
                            for (int j = 0; j < varListe.Count; j++)
                            {
                                BT_DruckVarWert tempVar = varListe.ElementAt(j);
                                if (tempVar.Name != null)
                                    _varId = tempVar.Name;
                                if ((string)tempVar.Wert != null)
                                    helpString = (string)tempVar.Wert;
                                _clone.Var_Text(0, _varId, helpString, true, null);
                                if (tempVar.FeldName != null)
                                {
                                    if (tempVar.FeldName != null)
                                        helpString = tempVar.FeldName;
                                    _clone.SetFldName(0, _varId, helpString);
                                }
                            }
                        }
                        int _Abstand = 0;
                        if (_Info.Abstand == BT_BausteinAbstand.ZwanzigStellen)
                            _Abstand = 2 * 40;
                        else if (_Info.Abstand == BT_BausteinAbstand.ZehnStellen)
                            _Abstand = 40;
                        else if (_Info.Abstand == BT_BausteinAbstand.Halb)
                            _Abstand = 20;
                        else if (_Info.Abstand == BT_BausteinAbstand.KeinAbstand)
                            _Abstand = 10;
                        else if (_Info.Abstand == BT_BausteinAbstand.Standard)
                            _Abstand = 5;

                        // With BausteinAufNeuerSeite every clone after the first printed object
                        // starts a new page. Three elements at the start of the run give the
                        // current page plus two breaks.
                        if (_Info.BausteinAufNeuerSeite == true)
                        {
                            if (_ersterBaustein == false)
                            {
                                PageBreak();
                            }
                            if (_Info.TabellenKopf != null)
                            {
                                page.InsertObj(2, 0, null, new zPointNet(0, _Abstand), _clone);
                            }
                            else
                            {
                                page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(0, _Abstand), _clone);
                            }
                        }
                        else
                        {
                            // Unlike the standard path, AufNullStellen clones are inserted without
                            // a trial insert or a "Leer2" object.
                            if (_Info.Abstand == BT_BausteinAbstand.AufNullStellen)
                            {
                                page.InsertObj(2, 4153, page.PageArea(2), new zPointNet(), _clone);
                            }
                            else
                            {
                                page.InsertObj(2, 0, null, new zPointNet(0, _Abstand), _clone);
                            }
                        }
                        // Set per clone, so the second clone already counts as a follow-on object.
                        _ersterBaustein = false;
                    }
                    // Returns after the clone loop. The placeholder branch below is reached only
                    // when the lookup failed.
                    return;
                }
            }
            else if (_ersterBaustein == true)
            {
                _bereich = page.GetElmevex(9999, "Leer");
                if (_bereich != null)
                {
                    page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(), _bereich);
                }
            }
        }

        /// <summary>
        /// Builds one group from several consecutive entries. The entry marked
        /// ErsterBausteinInGruppe creates a new _gruppe. Each entry with AnGruppeAnhaengen is
        /// appended and positioned below the previous member. The entry marked
        /// LetzterBausteinInGruppe reorganizes the finished group and inserts it as one object.
        /// Body calls it only for entries with AnGruppeAnhaengen true.
        /// </summary>
        public void GruppeErstellenUndAusgeben(ref bool _ersterBaustein)
        {
            if (_Info.ErsterBausteinInGruppe != null)
            {
                if (_Info.ErsterBausteinInGruppe.Value == true) // Wenn wir einen neuen Baustein beginnen, Gruppe anlegen
                {
                    // A new group resets the spacing, the new-page flag and the anchor, so nothing
                    // from the previous group carries over.
                    _gruppe = new btGruppeNet();
                    _gruppe.Options.Set(15u);
                    _AbstandGruppe = 0;
                    _gruppeAufNeuerSeite = false;
                    Console.WriteLine("Neue Gruppe angelegt");
                    // Only the first entry's Abstand sets the spacing of the whole group. Each
                    // later member's own Abstand is used only for its gap to the previous member.
                    if (_Info.Abstand == BT_BausteinAbstand.ZwanzigStellen)
                        _AbstandGruppe = 2 * 40;
                    else if (_Info.Abstand == BT_BausteinAbstand.ZehnStellen)
                        _AbstandGruppe = 40;
                    else if (_Info.Abstand == BT_BausteinAbstand.Halb)
                        _AbstandGruppe = 20;
                    else if (_Info.Abstand == BT_BausteinAbstand.KeinAbstand)
                        _AbstandGruppe = 10;
                    else if (_Info.Abstand == BT_BausteinAbstand.Standard)
                        _AbstandGruppe = 5;
                    // The first member is positioned against the group itself, so no anchor is
                    // needed yet.
                    _appObjekt = null;
                }
            }

            String _varId = "";
            page.OpenElmevexFile(Bausteinname, 0x2000);
            if (_Info.VariantenId != null)
                _varId = _Info.VariantenId;
            btBereichNet _bereich = page.GetElmevex(0xffff, _varId);
            if (_bereich != null)
            {
                Console.WriteLine(_varId);
                List<BT_DruckVarWert> _liste = _Info.VariablenListe;
                VariablenAusgeben(_liste, _bereich);
                GruppenInfosAbarbeiten(_bereich);
                TabellenInfosAbarbeiten(_bereich);
                BlockInfosAbarbeiten(_bereich);
                if (_Info.GetType() == typeof(BT_DruckInfoGrafik))
                {
                    GrafikInfosAbarbeiten(_bereich, _Info);
                }
                int _Abstand = 0;
                if (_Info.Abstand == BT_BausteinAbstand.ZwanzigStellen)
                    _Abstand = 2 * 40;
                else if (_Info.Abstand == BT_BausteinAbstand.ZehnStellen)
                    _Abstand = 40;
                else if (_Info.Abstand == BT_BausteinAbstand.Halb)
                    _Abstand = 20;
                else if (_Info.Abstand == BT_BausteinAbstand.KeinAbstand)
                    _Abstand = 10;
                else if (_Info.Abstand == BT_BausteinAbstand.Standard)
                    _Abstand = 5;

                // Without a group started by an earlier first entry, the filled object is
                // discarded here.
                if (_gruppe == null)
                    return;
                if (_Info.AnGruppeAnhaengen != null)
                {
                    if (_Info.AnGruppeAnhaengen.Value == true)
                    {
                        // Reorganized before appending, so its size is known when members are
                        // stacked.
                        _bereich.ReOrgObj(page.GetDisplay());
                        _gruppe.AppendObj(_bereich, null);
                        Console.WriteLine("Bereich an Gruppe angehängt");
                        // A nullable compare: null counts as false. The first member is placed at
                        // the group origin; each later one is moved relative to the previous
                        // member, offset by its own spacing.
                        if (_Info.ErsterBausteinInGruppe == true)
                        {
                            _bereich.MoveTo(_gruppe, 4149, new zPointNet(), null);
                        }
                        else
                        {
                            _bereich.MoveTo(_appObjekt, 4249, new zPointNet(0, _Abstand), null);
                        }
                        _appObjekt = _bereich;
                    }
                }
                if (_Info.BausteinAufNeuerSeite != null)
                {
                    if (_Info.BausteinAufNeuerSeite == true)
                    {
                        // The flag is reset when a new group is started, so it applies to this
                        // group only.
                        _gruppeAufNeuerSeite = true;
                    }
                }
                if (_Info.LetzterBausteinInGruppe != null)
                {
                    if (_Info.LetzterBausteinInGruppe == true)
                    {
                        // The group is reorganized as a whole once, after every member has been
                        // added and moved.
                        _gruppe.ReOrgObj(page.GetDisplay());
                        Console.WriteLine("Letzter Baustein der Gruppe, Gruppe wird ausgegeben");
                        // Unlike the standard path, this break does not check _ersterBaustein. The
                        // group is then anchored to area 2 with the group spacing.
                        if (_gruppeAufNeuerSeite == true)
                        {
                            PageBreak();
                            page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(0, _AbstandGruppe), _gruppe);
                        }
                        else
                        {
                            // The TestDruck handling uses the last member's entry, not the
                            // first's.
                            if ((_Info.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoGruppen)))
                            {
                                BT_DruckInfoErweitert infoErweit = (BT_DruckInfoErweitert)_Info;
                                if (infoErweit.TestDruck == true)
                                {
                                    // As in StandardBausteinAusgeben, this count starts at the
                                    // current page, one-based.
                                    int _seitenzaehler = Seitenzaehler + 1;
                                    page.TestObj(2, 0, null, new zPointNet(0, _AbstandGruppe), _gruppe);
                                    if (page.Overflow())
                                        _seitenzaehler = _seitenzaehler + 1;
                                    if (infoErweit.SeitenzaehlerAusgeben == true)
                                    {
                                        _gruppe.Var_Int(0, "Anzahl", _seitenzaehler, true, null);
                                    }
                                }
                            }                            
                            page.InsertObj(2, 0, null, new zPointNet(0, _AbstandGruppe), _gruppe);
                        }
                        // Only the entry that outputs the group clears the flag. Earlier members
                        // leave it unchanged.
                        _ersterBaustein = false;
                    }
                }
            }
            else if (_ersterBaustein == true)
            {
                _bereich = page.GetElmevex(9999, "Leer");
                if (_bereich != null)
                {
                    page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(), _bereich);
                }
            }
        }

        /// <summary>
        /// Two-column variant of the standard path. An overflowing object first goes into the right
        /// column beside the last full-width object (_appObjekt), and the next overflow returns to
        /// normal flow in the left column. Objects marked HalberBaustein never become that anchor.
        /// </summary>
        public void PibFuerRiesterBasisAusgeben(ref bool _ersterBaustein)
        {
            String _varId = "";
            page.OpenElmevexFile(Bausteinname, 0x2000);
            if (_Info.VariantenId != null)
                _varId = _Info.VariantenId;
            btBereichNet _bereich = page.GetElmevex(0xffff, _varId);
            if (_bereich != null)
            {
                List<BT_DruckVarWert> _liste = _Info.VariablenListe;
                VariablenAusgeben(_liste, _bereich);
                GruppenInfosAbarbeiten(_bereich);
                TabellenInfosAbarbeiten(_bereich);
                BlockInfosAbarbeiten(_bereich);
                if (_Info.GetType() == typeof(BT_DruckInfoGrafik))
                {
                    GrafikInfosAbarbeiten(_bereich, _Info);
                }
                int _Abstand = 0;
                if (_Info.Abstand == BT_BausteinAbstand.ZwanzigStellen)
                    _Abstand = 2 * 40;
                else if (_Info.Abstand == BT_BausteinAbstand.ZehnStellen)
                    _Abstand = 40;
                else if (_Info.Abstand == BT_BausteinAbstand.Halb)
                    _Abstand = 20;
                else if (_Info.Abstand == BT_BausteinAbstand.KeinAbstand)
                    _Abstand = 10;
                else if (_Info.Abstand == BT_BausteinAbstand.Standard)
                    _Abstand = 5;
                _bereich.ReOrgObj(page.GetDisplay());
                // A module on a new page always starts in the left column.
                if (_Info.BausteinAufNeuerSeite == true)
                {
                    _linkeSeite = true;
                    _rechteSeite = false;
                    if (_ersterBaustein == false)
                    {
                        PageBreak();
                    }
                    if ((_Info.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoErweitert)) || (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoGruppen)))
                    {
                        if (((BT_DruckInfoErweitert)_Info).SeitenzaehlerAusgeben == true)
                        {
                            _bereich.Var_Int(0, "Seitenzaehler", Seitenzaehler + 1, true, null);
                        }
                    }
                    if (_Info.TabellenKopf != null)
                    {
                        page.InsertObj(2, 0, null, new zPointNet(0, _Abstand), _bereich);
                    }
                    else
                    {
                        page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(0, _Abstand), _bereich);
                    }
                    // Only full-width modules become the anchor for later right-column inserts.
                    if (_Info.HalberBaustein == false)
                    {
                        _appObjekt = _bereich;
                    }
                }
                else
                {
                    // Same handling as in StandardBausteinAusgeben: a trial insert 40 down, then
                    // on overflow a break plus the "Leer2" object.
                    if (_Info.Abstand == BT_BausteinAbstand.AufNullStellen)
                    {
                        page.TestObj(2, 0, null, new zPointNet(0, 40), _bereich);
                        if (page.Overflow())
                        {
                            PageBreak();
                            btBereichNet seitenFuss = page.GetElmevex(10000, "Leer2");
                            if (seitenFuss != null)
                            {
                                page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(), seitenFuss);
                            }
                        }
                        page.InsertObj(2, 4153, page.PageArea(2), new zPointNet(), _bereich);
                    }
                    else if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BStandardBaustein)
                    {
                        page.InsertObj(3, 4149, page.PageArea(3), new zPointNet(), _bereich);
                    }
                    else
                    {
                        // Here the reorganization depends only on ZusatzInfo, not on the exact
                        // entry type, and it runs without TestDruck.
                        if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief)
                        {
                            btBlockNet block = (btBlockNet)_bereich;
                            block.ReOrgBlock(page.GetDisplay());
                        }
                        else if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle)
                        {
                            btTabNet tab = (btTabNet)_bereich;
                            tab.ReOrgTab(page.GetDisplay());
                        }
                        else if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern)
                        {
                            btGruppeNet grp = (btGruppeNet)_bereich;
                            grp.ReOrgGrp(page.GetDisplay());

                        }
                        // The trial insert decides the column: without overflow the object goes
                        // into normal flow and the column state is kept.
                        page.TestObj(2, 0, null, new zPointNet(0, _Abstand), _bereich);
                        if (page.Overflow())
                        {
                            // Worked trace: left state plus overflow inserts beside _appObjekt
                            // with flag 0x9a and switches to right. The next overflow inserts in
                            // normal flow and switches back to left.
                            if (_linkeSeite == true)
                            {
                                _linkeSeite = false;
                                _rechteSeite = true;
                                page.InsertObj(2, 0x9a, _appObjekt, new zPointNet(0, _Abstand), _bereich);
                            }
                            else
                            {
                                // Back in the left column. This overflowing object is inserted at
                                // the normal flow position.
                                _linkeSeite = true;
                                _rechteSeite = false;
                                page.InsertObj(2, 0, null, new zPointNet(0, _Abstand), _bereich);
                            }
                        }
                        else
                        {
                            page.InsertObj(2, 0, null, new zPointNet(0, _Abstand), _bereich);
                        }
                        // Same anchor rule as in the new-page branch: a half module keeps the
                        // previous full-width anchor.
                        if (_Info.HalberBaustein == false)
                        {
                            _appObjekt = _bereich;
                        }
                    }
                }
                _ersterBaustein = false;
            }
            else if (_ersterBaustein == true)
            {
                _bereich = page.GetElmevex(9999, "Leer");
                if (_bereich != null)
                {
                    page.InsertObj(2, 4149, page.PageArea(2), new zPointNet(), _bereich);
                }
            }
        }

        /// <summary>
        /// Applies each variable in the list to the object. Null becomes empty text, an int marked
        /// Checkbox sets a check box, SeitenzaehlerAusgeben writes the current page number, and a
        /// string sets text. After that, field name, width and quick-info are applied. A null or
        /// empty list changes nothing.
        /// </summary>
        public void VariablenAusgeben(List<BT_DruckVarWert> _liste, btBereichNet _bereich)
        {
            String _varId = "";
            String helpString = "";
            if (_liste != null && _liste.Count > 0)
            {
                for (int i = 0; i < _liste.Count; i++)
                { // Individuellen Text setzen
                    BT_DruckVarWert _variable = _liste.ElementAt(i);
                    // A null Name keeps the previous variable's name, which for the first variable
                    // is the empty string.
                    if (_variable.Name != null)
                        _varId = _variable.Name;
                    // A missing value still clears the variable to empty text, with the last
                    // argument false.
                    if (_variable.Wert == null)
                    {
                        Console.WriteLine("_variable->Wert == nullptr");
                        _bereich.Var_Text(0, _varId, "", false, null);
                    }
                    else
                    {
                        Console.WriteLine(_variable.Wert.GetType().Name);
                        // Only an exact boxed int counts. A Checkbox whose value is a string or
                        // another numeric type falls through to the branches below. Any nonzero
                        // int checks the box.
                        if (_variable.Checkbox == true && _variable.Wert.GetType() == typeof(int))
                        {
                            _bereich.Var_Check(0, _varId, ((int)_variable.Wert != 0), null);
                            if (_variable.FormularfeldBleiben == false)
                            {
                                // Unless the field is to stay a form field, every object found
                                // under that name is removed. The loop repeats the lookup until it
                                // returns null.
                                btBereichNet _varBereich = _bereich.Obj(0, _varId, true);
                                while (_varBereich != null)
                                {
                                    _varBereich.VarRemove();
                                    _varBereich = _bereich.Obj(0, _varId, true);
                                }
                            }
                        }
                        else if (_variable.SeitenzaehlerAusgeben == true)
                        {
                            // The current page is printed one-based. The page counter the footer
                            // uses is not changed.
                            _bereich.Var_Int(0, _varId, Seitenzaehler + 1, true, null);
                        }
                        else if (_variable.Wert.GetType() == typeof(String))
                        {
                            if (_variable.Wert as string != null)
                                helpString = (string)_variable.Wert;
                            // The last Var_Text argument is the inverse of FormularfeldBleiben:
                            // false keeps the form field, true is passed otherwise.
                            if (_variable.FormularfeldBleiben == true)
                            {
                                _bereich.Var_Text(0, _varId, helpString, false, null);
                            }
                            else
                            {
                                _bereich.Var_Text(0, _varId, helpString, true, null);
                            }
                        }
                        else
                        {
                            Console.WriteLine("HILFE! hier fehlt was");
                        }
                    }
                    // Runs for every value kind, including null and unhandled ones, so a field can
                    // be renamed even without a value.
                    if (_variable.FeldName != null)
                    {
                        if (_variable.FeldName != null)
                            helpString = _variable.FeldName;
                        _bereich.SetFldName(0, _varId, helpString);
                    }
                    // A width of zero or less leaves the field width as designed.
                    if (_variable.FeldBreite > 0)
                    {
                        _bereich.SetFldWidth(0, _varId, _variable.FeldBreite, null);
                    }
                    // Blank or whitespace-only quick-info is skipped. Otherwise the style bits are
                    // set on the variable's object, if it and both style members exist, before the
                    // text is attached.
                    if (!String.IsNullOrWhiteSpace(_variable.FeldQuickInfo))
                    {
                        btBereichNet varBereich = _bereich.Obj(0, _varId, true);
                        if(varBereich != null && varBereich.Style != null && varBereich.Ext_Style != null)
                        {
                            varBereich.Style.Set(0x80000U);
                            varBereich.Ext_Style.Set(1);
                        }
                        _bereich.SetQuickinfo(0, _varId, _variable.FeldQuickInfo);
                    }                
                }
            }
        }

        /// <summary>
        /// Applies settings for external groups. For any BGruppeExtern entry of exactly
        /// BT_DruckInfoErweitert or BT_DruckInfoGruppen, named sub-objects are resized to new
        /// heights. For BT_DruckInfoGruppen entries, each element of Gruppenelemente then addresses
        /// one sub-object by its VariantenId and may delete rows, columns or the object, set column
        /// widths, an image, font size or bold, or fill a graphic.
        /// </summary>
        public void GruppenInfosAbarbeiten(btBereichNet _bereich)
        {
            String _varId = "";
            // Each GruppenObjektHoehe pair names a sub-object and gives its new height. The
            // current width is kept, and unknown names are skipped.
            if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern)
            {
                if (_Info.GetType() == typeof(BT_DruckInfoErweitert) || _Info.GetType() == typeof(BT_DruckInfoGruppen))
                {
                    BT_DruckInfoErweitert infoErweit = (BT_DruckInfoErweitert)_Info;
                    if (infoErweit.GruppenObjektHoehe != null)
                    {
                        for (int i = 0; i < infoErweit.GruppenObjektHoehe.Count; i++)
                        {
                            _varId = infoErweit.GruppenObjektHoehe.ElementAt(i).Key;
                            if (_varId != null)
                            {
                                btBereichNet gruppenObject = _bereich.Obj(0, _varId, false);
                                if (gruppenObject != null)
                                {
                                    zDimensionNet neueDim = new zDimensionNet(gruppenObject.Width(), infoErweit.GruppenObjektHoehe.ElementAt(i).Value);
                                    gruppenObject.Resize(neueDim, page.GetDisplay());
                                }
                            }
                        }
                    }
                }                
            }
            // Element handling runs only for exact BT_DruckInfoGruppen entries. Several steps
            // below cast _bereich to btGruppeNet to delete sub-objects.
            if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern && _Info.GetType() == typeof(BT_DruckInfoGruppen))
            {
                BT_DruckInfoGruppen infoGruppen = (BT_DruckInfoGruppen)_Info;
                if (infoGruppen.Gruppenelemente != null)
                {
                    foreach (BT_DruckInfoErweitert _infoItem in infoGruppen.Gruppenelemente)
                    {
                        // Row deletion needs a non-empty VariantenId and works only on table and
                        // Willkommensbrief sub-objects.
                        if (_infoItem.DeleteZeile != null)
                        {
                            String _varId2 = "";
                            if (_infoItem.VariantenId != null)
                                _varId2 = _infoItem.VariantenId;

                            if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && !string.IsNullOrEmpty(_varId2))
                            {
                                btTabNet tab = null;
                                tab = (btTabNet)_bereich.Obj(0, _varId2, false);
                                if (tab != null)
                                {
                                    // Rows are deleted one index at a time, in list order.
                                    foreach (int _delZeile in _infoItem.DeleteZeile)
                                    {
                                        tab.DeleteZeile((uint)_delZeile, 1, null);
                                    }
                                    tab.ReOrgObj(page.GetDisplay());
                                    // A table left with no rows is removed from the group
                                    // entirely.
                                    if (tab.Zeilen == 0)
                                    {
                                        // Bauobjekt Tabelle löschen
                                        ((btGruppeNet)_bereich).DeleteObj(tab, null);
                                    }
                                }
                            }
                            if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && !string.IsNullOrEmpty(_varId2))
                            {
                                btBlockNet block = null;
                                block = (btBlockNet)_bereich.Obj(0, _varId2, false);
                                if (block != null)
                                {
                                    foreach (int _delZeile in _infoItem.DeleteZeile)
                                    {
                                        block.DeleteZeile((uint)_delZeile, 1, null);
                                    }
                                    block.ReOrgObj(page.GetDisplay());
                                }
                            }
                        }
                        // Column deletions are not followed by a reorganization here, unlike row
                        // deletions.
                        if (_infoItem.DeleteSpalte != null)
                        {
                            String _varId2 = "";
                            if (_infoItem.VariantenId != null)
                                _varId2 = _infoItem.VariantenId;
                            if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && !string.IsNullOrEmpty(_varId2))
                            {
                                btTabNet tab = null;
                                tab = (btTabNet)_bereich.Obj(0, _varId2, false);
                                if (tab != null)
                                {
                                    foreach (int _delSpalte in _infoItem.DeleteSpalte)
                                    {
                                        tab.DeleteSpalte((uint)_delSpalte, 1, null);
                                    }
                                }
                            }
                        }
                        // If a width list is given, it is applied without checking ZusatzInfo.
                        // Each pair is column index and width.
                        if (_infoItem.SpaltenSetzen == true)
                        {
                            String _varId2 = "";
                            if (_infoItem.VariantenId != null)
                                _varId2 = _infoItem.VariantenId;
                            if (_infoItem.ListSpaltenBreite != null)
                            {
                                btTabNet tab = (btTabNet)_bereich.Obj(0, _varId2, false);
                                if (tab != null)
                                {
                                    for (int i = 0; i < _infoItem.ListSpaltenBreite.Count; i++)
                                    {
                                        tab.Spaltenbreite((uint)_infoItem.ListSpaltenBreite.ElementAt(i).Key, (uint)_infoItem.ListSpaltenBreite.ElementAt(i).Value, null);
                                    }
                                }
                            }
                            else if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && !string.IsNullOrEmpty(_varId2))
                            {
                                // The single SpaltenNummer/SpaltenBreite pair applies only if that
                                // column exists. With Spalten 3, column 3 is ignored and columns 0
                                // to 2 are set.
                                btTabNet tab = (btTabNet)_bereich.Obj(0, _varId2, false);
                                if (tab != null && tab.Spalten > _infoItem.SpaltenNummer)
                                {
                                    tab.Spaltenbreite((uint)_infoItem.SpaltenNummer, (uint)_infoItem.SpaltenBreite, null);
                                }
                            }
                        }
                        // Deletion works only on table, Willkommensbrief, image and external-group
                        // sub-objects that have a non-empty VariantenId.
                        if (_infoItem.DeleteObj == true)
                        {
                            String _varId2 = "";
                            if (_infoItem.VariantenId != null)
                                _varId2 = _infoItem.VariantenId;
                            if (!string.IsNullOrEmpty(_varId2))
                            {
                                if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle || _infoItem.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief || _infoItem.ZusatzInfo == BT_BausteinZusatzInfo.Bild || _infoItem.ZusatzInfo == BT_BausteinZusatzInfo.BGruppeExtern)
                                {
                                    btBereichNet _obj = _bereich.Obj(0, _varId2, false);
                                    if (_obj != null)
                                        ((btGruppeNet)_bereich).DeleteObj(_obj, null);
                                }
                            }
                        }
                        // An image sub-object whose file does not exist is removed from the group.
                        // A null path becomes "", and File.Exists("") is false, so an element
                        // without a path also loses its image.
                        if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.Bild)
                        {
                            btBildNet btBild = null;
                            String _varId2 = "";
                            if (_infoItem.VariantenId != null)
                                _varId2 = _infoItem.VariantenId;
                            String _bildPfad = "";
                            if (_infoItem.PfadFuerBilderSetzen != null )
                                _bildPfad = _infoItem.PfadFuerBilderSetzen;
                            btBild = (btBildNet)_bereich.Obj(0, _varId2, false);
                            // The image is looked up before the existence check, so the object to
                            // delete is the one named by VariantenId.
                            if (!System.IO.File.Exists(_bildPfad))
                            {
                                ((btGruppeNet)_bereich).DeleteObj(btBild, null);
                            }
                            else if (!string.IsNullOrEmpty(_varId2) && !string.IsNullOrEmpty(_bildPfad) && System.IO.File.Exists(_bildPfad))
                            {
                                btBild.SetBildDatei(_bildPfad, null);
                            }
                        }
                        // The font size applies only when it is greater than 0 and covers the
                        // whole text of every table cell or block line. The other numeric Schrift
                        // arguments are -1, as in every size and bold call in this class.
                        if (_infoItem.SchriftsetzenJa)
                        {
                            String _varId2 = "";
                            if (_infoItem.VariantenId != null)
                                _varId2 = _infoItem.VariantenId;
                            if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && !string.IsNullOrEmpty(_varId2))
                            {
                                btTabNet tab = null;
                                tab = (btTabNet)_bereich.Obj(0, _varId2, false);
                                if (tab != null && _infoItem.Schriftgroesse > 0)
                                {
                                    // Walks every row and column index and skips cells that return
                                    // null.
                                    for (int j = 0; j < tab.Zeilen; j++)
                                    {
                                        for (int k = 0; k < tab.Spalten; k++)
                                        {
                                            btZeileNet _zl = tab.Zelle(j, k);
                                            if (_zl != null)
                                            {
                                                _zl.Schrift(new zRangeNet(0, _zl.Count()), new zRangeNet(0, 0xff), null, _infoItem.Schriftgroesse, -1, -1, -1, null);
                                            }
                                        }
                                    }
                                }
                            }
                            if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && !string.IsNullOrEmpty(_varId2))
                            {
                                btBlockNet block = null;
                                block = (btBlockNet)_bereich.Obj(0, _varId2, false);
                                if (block != null && _infoItem.Schriftgroesse > 0)
                                {
                                    for (int j = 0; j < block.Count(); j++)
                                    {
                                        btZeileNet _zl = block.Zeile(j);
                                        if (_zl != null)
                                        {
                                            _zl.Schrift(new zRangeNet(0, _zl.Count()), new zRangeNet(0, 0xff), null, _infoItem.Schriftgroesse, -1, -1, -1, null);
                                        }
                                    }
                                }
                            }
                        }
                        // Bold applies when Fett is 0 or more, so 0 is a valid setting; negative
                        // values skip it.
                        if (_infoItem.FettsetzenJa == true)
                        {
                            String _varId2 = "";
                            if (_infoItem.VariantenId != null)
                                _varId2 = _infoItem.VariantenId;
                            if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && !string.IsNullOrEmpty(_varId2))
                            {
                                btTabNet tab = null;
                                tab = (btTabNet)_bereich.Obj(0, _varId2, false);
                                if (tab != null && _infoItem.Fett >= 0)
                                {
                                    for (int j = 0; j < tab.Zeilen; j++)
                                    {
                                        for (int k = 0; k < tab.Spalten; k++)
                                        {
                                            btZeileNet _zl = tab.Zelle(j, k);

                                            if (_zl != null)
                                            {
                                                _zl.Schrift(new zRangeNet(0, _zl.Count()), new zRangeNet(0, 0xff), null, -1, _infoItem.Fett, -1, -1, null);
                                            }
                                        }
                                    }
                                }
                                
                            }
                            if (_infoItem.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && !string.IsNullOrEmpty(_varId2))
                            {
                                btBlockNet block = null;
                                block = (btBlockNet)_bereich.Obj(0, _varId2, false);
                                if (block != null && _infoItem.Fett >= 0)
                                {
                                    for (int j = 0; j < block.Count(); j++)
                                    {
                                        btZeileNet _zl = block.Zeile(j);
                                        if (_zl != null)
                                        {
                                            _zl.Schrift(new zRangeNet(0, _zl.Count()), new zRangeNet(0, 0xff), null, -1, _infoItem.Fett, -1, -1, null);
                                        }
                                    }
                                }                                
                            }
                        }
                        // Graphic elements are filled with their own entry, which is why
                        // GrafikInfosAbarbeiten takes the entry as a parameter.
                        if (_infoItem.GetType() == typeof(BT_DruckInfoGrafik))
                        {
                            GrafikInfosAbarbeiten(_bereich, _infoItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies table settings directly to the fetched object when the current entry is a table.
        /// Column widths, font size and bold work for any table entry. Row and column deletions and
        /// the single column width need an entry of exactly BT_DruckInfoErweitert.
        /// </summary>
        public void TabellenInfosAbarbeiten(btBereichNet _bereich)
        {
            // The standard, group and two-column paths call this for every entry; non-table
            // entries are skipped here.
            if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle)
            {
                if (_Info.SpaltenSetzen == true)
                {
                    btTabNet tab = (btTabNet)_bereich;
                    if (tab != null)
                    {
                        if (_Info.ListSpaltenBreite != null)
                        {
                            for (int i = 0; i < _Info.ListSpaltenBreite.Count; i++)
                            {
                                tab.Spaltenbreite((uint)_Info.ListSpaltenBreite.ElementAt(i).Key, (uint)_Info.ListSpaltenBreite.ElementAt(i).Value, null);
                            }
                        }
                    }
                }
                if (_Info.SchriftsetzenJa)
                {
                    btTabNet tab = (btTabNet)_bereich;
                    if (tab != null)
                    {
                        if (_Info.Schriftgroesse > 0)
                        {
                            for (int i = 0; i < tab.Zeilen; i++)
                            {
                                for (int j = 0; j < tab.Spalten; j++)
                                {
                                    btZeileNet _zl = tab.Zelle(i, j);

                                    if (_zl != null)
                                    {
                                        _zl.Schrift(new zRangeNet(0, _zl.Count()), new zRangeNet(0, 0xff), null, _Info.Schriftgroesse, -1, -1, -1, null);
                                    }
                                }
                            }
                        }
                    }
                }
                if (_Info.FettsetzenJa == true)
                {
                    btTabNet tab = (btTabNet)_bereich;
                    if (tab != null)
                    {
                        if (_Info.Fett >= 0)
                        {
                            for (int i = 0; i < tab.Zeilen; i++)
                            {
                                for (int j = 0; j < tab.Spalten; j++)
                                {
                                    btZeileNet _zl = tab.Zelle(i, j);

                                    if (_zl != null)
                                    {
                                        _zl.Schrift(new zRangeNet(0, _zl.Count()), new zRangeNet(0, 0xff), null, -1, _Info.Fett, -1, -1, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The deletion settings live only on BT_DruckInfoErweitert, so this block is limited
            // to that exact type.
            if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Tabelle && _Info.GetType() == typeof(BT_DruckInfoErweitert))
            {
                BT_DruckInfoErweitert infoErweit = (BT_DruckInfoErweitert)_Info;

                if (infoErweit.DeleteZeile != null)
                {
                    btTabNet tab = (btTabNet)(_bereich);
                    if (tab != null)
                    {
                        foreach (int _delZeile in infoErweit.DeleteZeile)
                        {
                            tab.DeleteZeile((uint)_delZeile, 1, null);
                        }
                        tab.ReOrgObj(page.GetDisplay());
                    }
                }
                if (infoErweit.DeleteSpalte != null)
                {
                    btTabNet tab = (btTabNet)(_bereich);
                    if (tab != null)
                    {
                        foreach (int _delSpalte in infoErweit.DeleteSpalte)
                        {
                            tab.DeleteSpalte((uint)_delSpalte, 1, null);
                        }
                        tab.ReOrgObj(page.GetDisplay());
                    }
                }
                // The single column width is a fallback used only when no width list exists; the
                // list is applied above.
                if (_Info.SpaltenSetzen == true && _Info.ListSpaltenBreite == null)
                {
                    btTabNet tab = (btTabNet)_bereich;
                    if (tab != null && tab.Spalten > infoErweit.SpaltenNummer)
                    {
                        tab.Spaltenbreite((uint)infoErweit.SpaltenNummer, (uint)infoErweit.SpaltenBreite, null);
                    }
                }
            }
        }

        /// <summary>
        /// Applies Willkommensbrief settings to the fetched block itself. Row deletion needs an
        /// entry of exactly BT_DruckInfoErweitert and is followed by ReOrgBlock. Font size and bold
        /// apply to every line of the block for any Willkommensbrief entry.
        /// </summary>
        public void BlockInfosAbarbeiten(btBereichNet _bereich)
        {
            // Deletes the listed rows one at a time, in list order, before the block is
            // reorganized.
            if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief && _Info.GetType() == typeof(BT_DruckInfoErweitert))
            {
                BT_DruckInfoErweitert btInfoErweit = (BT_DruckInfoErweitert)_Info;
                if (btInfoErweit.DeleteZeile != null)
                {
                    btBlockNet btBlock = (btBlockNet)(_bereich);
                    if (btBlock != null)
                    {
                        foreach (int _delZeile in btInfoErweit.DeleteZeile)
                        {
                            btBlock.DeleteZeile((uint)_delZeile, 1, null);
                        }
                        btBlock.ReOrgBlock(page.GetDisplay());
                    }
                }
            }
            // Size and bold follow the same limits as for tables: size above 0, Fett 0 or more.
            if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BWillkommensbrief)
            {
                if (_Info.SchriftsetzenJa)
                {
                    btBlockNet btBlock = (btBlockNet)_bereich;
                    if (btBlock != null)
                    {
                        if (_Info.Schriftgroesse > 0)
                        {
                            for (int i = 0; i < btBlock.Count(); i++)
                            {
                                btZeileNet _zl = btBlock.Zeile(i);
                                if (_zl != null)
                                {
                                    _zl.Schrift(new zRangeNet(0, _zl.Count()), new zRangeNet(0, 0xff), null, _Info.Schriftgroesse, -1, -1, -1, null);
                                }
                            }
                        }
                    }
                }
                if (_Info.FettsetzenJa == true)
                {
                    btBlockNet block = (btBlockNet)_bereich;
                    if (block != null)
                    {
                        if (_Info.Fett >= 0)
                        {
                            for (int i = 0; i < block.Count(); i++)
                            {
                                btZeileNet _zl = block.Zeile(i);
                                if (_zl != null)
                                {
                                    _zl.Schrift(new zRangeNet(0, _zl.Count()), new zRangeNet(0, 0xff), null, -1, _Info.Fett, -1, -1, null);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills a chart named by GrafikName inside the object. The parameter hides the _Info
        /// field, so the chart can come from a group element as well as from the current entry.
        /// Only Liniengrafik and BVollLinienGrafik entries are handled.
        /// </summary>
        public void GrafikInfosAbarbeiten(btBereichNet _bereich, BT_DruckInfo _Info)
        {
            if (_Info.GetType() == typeof(BT_DruckInfoGrafik))
            {
                String _varId = "";
                BT_DruckInfoGrafik infoGrafik = (BT_DruckInfoGrafik)_Info;
                btChartNet grafik = null;
                // Without a GrafikName, grafik stays null and neither chart kind is filled.
                if (infoGrafik.GrafikName != null)
                    grafik = (btChartNet)_bereich.Obj(0, infoGrafik.GrafikName, false);
                if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.Liniengrafik && grafik != null)
                {
                    // Data storage is recreated only for more than one value. Each value is then
                    // written as point i of series 0, and YText supplies one label per index.
                    if (infoGrafik.YWert.Count > 1)
                        grafik.CreateData((uint)infoGrafik.YWert.Count, 1);
                    for (int i = 0; i < infoGrafik.YWert.Count; i++)
                        grafik.SetValueY(i, 0, (double)infoGrafik.YWert[i]);
                    for (int i = 0; i < infoGrafik.YText.Count; i++)
                    {
                        _varId = infoGrafik.YText[i];
                        grafik.Label(i, _varId);
                    }
                }
                // ListeLinie maps an int key to a list of values. Each entry becomes one data set
                // whose key is written with SetValueX and whose values are written with SetValueY.
                if (_Info.ZusatzInfo == BT_BausteinZusatzInfo.BVollLinienGrafik && grafik != null && infoGrafik.ListeLinie != null)
                {
                    // The number of points comes from the first entry's value count. For example,
                    // 4 entries of 12 values give CreateData(12, 4).
                    int datensaetze = infoGrafik.ListeLinie.Count;
                    int Messwerte = infoGrafik.ListeLinie.ElementAt(0).Value.Count;
                    grafik.CreateData((uint)Messwerte, (uint)datensaetze);
                    for (int i = 0; i < infoGrafik.ListeLinie.Count; i++)
                    {
                        // The key of entry i is stored as the x value at position (0, i).
                        int datum = infoGrafik.ListeLinie.ElementAt(i).Key;
                        grafik.SetValueX(0, i, datum);

                        for (int j = 0; j < infoGrafik.ListeLinie.ElementAt(i).Value.Count; j++)
                        {
                            double temp = (double)infoGrafik.ListeLinie.ElementAt(i).Value.ElementAt(j);
                            grafik.SetValueY(j, i, temp);
                        }
                        // NurLabel labels the points by index from YText. The same labels are
                        // rewritten for every data set.
                        if (infoGrafik.NurLabel == true)
                        {
                            // für jeden Wert ein Label von YText verwenden
                            for (int j = 0; j < infoGrafik.YText.Count; j++)
                            {
                                _varId = infoGrafik.YText[j];
                                grafik.Label(j, _varId);
                            }
                        }
                        else if (infoGrafik.YText != null && infoGrafik.YText.Count > 0)
                        {
                            // Without NurLabel, data set i gets YText[i] as its point label when
                            // that many texts exist.
                            if (infoGrafik.YText.Count > i)
                            {
                                _varId = infoGrafik.YText[i];
                                grafik.LabelPt(i, _varId);
                            }
                        }
                        else if (i == 0)
                        {
                            // With no texts at all, the numbering is one-based at the first
                            // position and at every fifth: i = 0 gives "1", i = 4 gives "5", i = 9
                            // gives "10".
                            grafik.LabelPt(i, Convert.ToString(i + 1));
                        }
                        else if (((i + 1) % 5) == 0)
                        {
                            grafik.LabelPt(i, Convert.ToString(i + 1));
                        }
                        // The x-axis interval is set inside the loop, once per data set, always to
                        // 5.
                        grafik.XAxisInterval(5, true);
                    }
                    // The y range is fixed only when both bounds are nonzero, so a range of 0 to
                    // 100 is left to the chart.
                    if (infoGrafik.GroessterWert != 0 && infoGrafik.KleinsterWert != 0)
                    {
                        grafik.YAxisMinMax((int)infoGrafik.KleinsterWert, (int)infoGrafik.GroessterWert);
                    }
                }
            }
        }

    }
}

/*
 * Builds the screen output for a care calculator: headings, an image, tables of care costs,
 * statutory benefits and the resulting gap per care stage, daily and monthly rates per care grade
 * (PG1 to PG5), and premiums per tariff. Each block appends its output objects to a list or to an
 * expander's KindAusgabeObjekte, in the order the rows are meant to appear. Values come from
 * inherited members such as GetWertPflegekosten, PflegeLeistung, PflegeKosten and
 * BerechnePflegeLuecke, and from BT_KrankenBasis for the given product. In the Kompass block, the
 * looked-up costs are written back through SetWertPflegekosten before the gaps are calculated.
 * Opening an offer also fixes the module name used for data and logging.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    /// <summary>
    /// Fachklasse für Pflegerechner
    /// </summary>
    public partial class BT_PflegeRechnerOF : SYRIVO.Net.BL.KrankenOF.BT_KrankenOF
    {
        #region Fields (6) 

        private bool gebDatVNGeaendert;
        private bool gebDatK1Geaendert;
        private bool gebDatK2Geaendert;
        private bool gebDatPartnerGeaendert;
        /// <summary>
        /// Backing field for RechnerFuerVoreinstellungen; it stays null until the getter first
        /// needs it.
        /// </summary>
        private BT_PflegeRechnerOF m_rechnerFuerVoreinstellungen;

        #endregion Fields 
        #region Properties (2) 

        /// <summary>
        /// Enthält den Wert, um den die Datumseingabe beim Laden von Angeboten mit Datumsseingaben verschoben wird.
        /// </summary>
        public System.TimeSpan DatumKorrekturBeimLaden
        {
            // The auto-property starts at TimeSpan.Zero, which means loaded dates are not shifted
            // until a value is set.
            get;
            set;
        }

        /// <summary>
        /// Die Voreinstellungen im Rechner sind der Rechner für die aktuellen Voreinstellungen
        /// </summary>
        public BT_PflegeRechnerOF RechnerFuerVoreinstellungen
        {
            get
            {
                // Lazy creation: the first read builds a separate calculator that shares the
                // current user.
                if (m_rechnerFuerVoreinstellungen == null)
                {
                    // The new calculator is assigned through the setter rather than the field, so
                    // it also gets IstVoreinstellungBl reset below.
                    RechnerFuerVoreinstellungen = new BT_PflegeRechnerOF() { AktuellerBenutzer = AktuellerBenutzer };
                }

                return m_rechnerFuerVoreinstellungen;
            }
            set
            {
                m_rechnerFuerVoreinstellungen = value;
                // Every assigned calculator, whether created here or supplied by a caller, is
                // forced to IstVoreinstellungBl = false. The value must not be null, because it is
                // dereferenced right away.
                m_rechnerFuerVoreinstellungen.IstVoreinstellungBl = false;
            }
        }

        #endregion Properties 

        #region Private Funktionen (10)

        /// <summary>
        /// Baut den Baustein "Pflegeabsicherung" mit Überschrift und Bild auf.
        /// </summary>
        /// <param name="_kurzAusgabe"></param>
        private static void BausteinPflegeBild( List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            // The heading comes first and the centred image second. Swapping the two Add calls
            // would swap them on screen.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Pflegeabsicherung"));
            _kurzAusgabe.Add(new BT_GraphikObjekt("Res/RechteSeite/KV_Pflegeabsicherung.jpg",
                                                  HorizontaleAusrichtung.Zentriert, 3));
        }

        /// <summary>
        /// Baut den Baustein "Überschrift für VN/Partner" auf.
        /// </summary>
        /// <param name="_kurzAusgabe"></param>
        /// <param name="_person"></param>
        private void BausteinUeberschriftMtlPflegeaufwendungenFuer(List<BT_AusgabeObjekt> _kurzAusgabe, BT_Person _person)
        {
            // The customer label produced here is placed between the fixed heading text and the
            // currency suffix.
            var kundenbezeichnung = GetKundenbezeichnung(_person, true, 0, false);

            _kurzAusgabe.Add(
                BT_BildschirmausgabeFabrik.UeberschriftFett("Monatliche Pflegeaufwendungen für " + kundenbezeichnung +
                                                            " in EUR"));
        }

        /// <summary>
        /// Baut den Baustein "Vollstationäre Pflege" für Nettotarif.
        /// </summary>
        /// <param name="_expander"></param>
        /// <param name="_person"></param>
        private void BausteinVollstationaerePflege(BT_ExpanderObjekt _expander, BT_Person _person)
        {
            // Abstand zur Überschrift
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // das Schlüsselwort für den Kunden
            _expander.KindAusgabeObjekte.Add(
                BT_BildschirmausgabeFabrik.TabellePTF("Vollstationäre Pflege in EUR",
                    "Stufe I", "Stufe II", "Stufe III",
                    _waehrung: false, _fettdruck: false, _rechtsbuendig: true, _umbruchWertSpalten: false));
            // Last() is the header row just added, so only that row gets the grey background.
            _expander.KindAusgabeObjekte.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HintergrundGrau;

            // Pflegekosten drucken
            var tabKosten1 = BT_AllgemeineFunktionen.KonvertToString(GetWertPflegekosten(_person, 1), 0);
            // The three stages are read one at a time through GetWertPflegekosten and formatted
            // with 0 decimals, so the table shows whole euros.
            var tabKosten2 = BT_AllgemeineFunktionen.KonvertToString(GetWertPflegekosten(_person, 2), 0);
            var tabKosten3 = BT_AllgemeineFunktionen.KonvertToString(GetWertPflegekosten(_person, 3), 0);

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTF("Pflegekosten",
                tabKosten1, tabKosten2, tabKosten3));

            // Gesetzliche Leistung drucken
            var leistung1 =
                BT_AllgemeineFunktionen.KonvertToString(PflegeLeistung[1], 0);
            // PflegeLeistung is indexed by stage from 1 to 3 here; index 0 is not read.
            var leistung2 =
                BT_AllgemeineFunktionen.KonvertToString(PflegeLeistung[2], 0);
            var leistung3 =
                BT_AllgemeineFunktionen.KonvertToString(PflegeLeistung[3], 0);

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTF("Leistung der gesetzlichen Pflegevers.",
                leistung1, leistung2, leistung3));

            // Pflegelücke drucken
            _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;
            // Unlike the Kompass variant, these gaps are printed directly, without replacing an
            // empty value by "-".
            var luecke1 = BerechnePflegeLuecke(_person, 1);
            var luecke2 = BerechnePflegeLuecke(_person, 2);
            var luecke3 = BerechnePflegeLuecke(_person, 3);

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTF("Pflegelücke mtl.",
                BT_AllgemeineFunktionen.KonvertToString(luecke1, 0),
                BT_AllgemeineFunktionen.KonvertToString(luecke2, 0),
                BT_AllgemeineFunktionen.KonvertToString(luecke3, 0)));

            // Abstand nach unten lassen.
            _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;
            // A closing blank line separates this block from whatever the caller adds next.
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        /// <summary>
        /// Baut den Baustein "Vollstationäre Pflege" für Kompasstarif.
        /// </summary>
        /// <param name="_kurzAusgabe"></param>
        /// <param name="_person"></param>
        private void BausteinVollstationaerePflegeFuerKompass(
            List<BT_AusgabeObjekt> _kurzAusgabe, BT_Person _person)
        {
            // Abstand nach unten lassen.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // Two blank lines come before the table, where the expander variant uses one blank
            // line after its heading.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // das Schlüsselwort für den Kunden
            _kurzAusgabe.Add(
                BT_BildschirmausgabeFabrik.TabellePTF("Vollstationäre Pflege", "Pflegekosten", "Gesetzliche Leistungen", "Pflegelücke",
                    _waehrung: false, _fettdruck: false, _rechtsbuendig: true, _umbruchWertSpalten: true));
            // Sets the grey background on the header row just added.
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HintergrundGrau;
            _kurzAusgabe.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HintergrundGrau;

            // A null result means no regional need level is known. In that case the cost array
            // stays all zeros and nothing is written back.
            var pflegeHoeheNurEinsAnzeigen = GetBedarfBundesland(_person);

            var pflegekosten = new decimal[3];

            if (pflegeHoeheNurEinsAnzeigen != null)
            {
                // i runs from 1 to 3 to match the stage index of PflegeKosten. For example, i = 2
                // stores PflegeKosten[level][2] in pflegekosten[1].
                for (int i = 1; i < 4; i++)
                {
                    var wert = PflegeKosten[pflegeHoeheNurEinsAnzeigen.Value][i];
                    pflegekosten[i - 1] = wert;
                    // The looked-up cost is stored for the person before BerechnePflegeLuecke is
                    // called below.
                    SetWertPflegekosten(_person, i, wert);
                }
            }

            // Zero or negative costs, including the all-zero case when no need level is known, are
            // shown as "-" instead of a number.
            var tabKosten1 =
                pflegekosten[0] > 0 ? BT_AllgemeineFunktionen.KonvertToString(pflegekosten[0], 0) : "-";
            var tabKosten2 =
                pflegekosten[1] > 0 ? BT_AllgemeineFunktionen.KonvertToString(pflegekosten[1], 0) : "-";
            var tabKosten3 =
                pflegekosten[2] > 0 ? BT_AllgemeineFunktionen.KonvertToString(pflegekosten[2], 0) : "-";

            // The statutory benefits are always printed, even when the cost column shows "-".
            var leistung1 =
                BT_AllgemeineFunktionen.KonvertToString(PflegeLeistung[1], 0);
            var leistung2 =
                BT_AllgemeineFunktionen.KonvertToString(PflegeLeistung[2], 0);
            var leistung3 =
                BT_AllgemeineFunktionen.KonvertToString(PflegeLeistung[3], 0);

            // The gaps are computed after the costs have been stored above.
            var luecke1 = BerechnePflegeLuecke(_person, 1);
            var luecke2 = BerechnePflegeLuecke(_person, 2);
            var luecke3 = BerechnePflegeLuecke(_person, 3);

            // A null gap is shown as "-", so a missing value never appears as 0.
            var luecke1Wert = luecke1 != null ? BT_AllgemeineFunktionen.KonvertToString(luecke1, 0) : "-";
            var luecke2Wert = luecke2 != null ? BT_AllgemeineFunktionen.KonvertToString(luecke2, 0) : "-";
            var luecke3Wert = luecke3 != null ? BT_AllgemeineFunktionen.KonvertToString(luecke3, 0) : "-";

            // Each stage row lists cost, statutory benefit and gap in the same order as the header
            // columns.
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe I",
                tabKosten1, leistung1, luecke1Wert));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe II",
                tabKosten2, leistung2, luecke2Wert));
            _kurzAusgabe.Add(BT_BildschirmausgabeFabrik.TabellePTF("Stufe III",
                tabKosten3, leistung3, luecke3Wert)); 
        }

        /// <summary>
        /// Absicherung im Pflegefall: In einem Expander
        /// </summary>
        /// <param name="_expander"></param>
        /// <param name="_person"></param>
        private void BausteinAbsicherungImPflegefall(BT_ExpanderObjekt _expander, BT_Person _person)
        {
            // Missing input skips the whole block without output or error.
            if (_expander == null || _person == null)
                return;

            // Without a product, nothing is appended, not even the leading blank lines.
            var krankProd = HoleKrankenProdukt(_person);
            if (krankProd == null)
                return;

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Absicherung im Pflegefall in EUR"));
            _expander.KindAusgabeObjekte.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HintergrundGrau;



            // The second argument selects the rate set: false feeds the "pro Tag" row and true
            // feeds the "pro Monat" row below.
            var pflegesaetzeAmb = BT_KrankenBasis.HolePflegesaetzeAmbulantMitPflegegrad(krankProd,false);
            var pflegesaetzeAmbKurz = BT_KrankenBasis.HolePflegesaetzeAmbulantMitPflegegrad(krankProd, true);
            // Exactly five values are required, one per grade PG1 to PG5. Any other count throws,
            // and the blank lines and heading already added stay in the expander.
            if (pflegesaetzeAmb == null || pflegesaetzeAmb.Count() != 5 || pflegesaetzeAmbKurz == null ||
                pflegesaetzeAmbKurz.Count() != 5)
            {
                throw new System.Exception(
                    "Fehler in GetPflegeAbsicherungAmbulant: Es wurden nicht die erwarteten 5 Einträge zurückgeliefert.");
            }

            // The asterisk on PG1 points to the footnote added at the end of this block.
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("Zu Hause", "PG1*", "PG2", "PG3", "PG4", "PG5", false, true, false));
            // The separator goes under the grade header, before the rate rows.
            _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;

            // Rates are formatted with 2 decimals, unlike the whole-euro stage tables.
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("pro Tag",
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmb[0], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmb[1], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmb[2], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmb[3], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmb[4], 2)));

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("pro Monat",
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbKurz[0], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbKurz[1], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbKurz[2], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbKurz[3], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbKurz[4], 2)));

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // The stationary rates are fetched the same way and must also contain five entries
            // each.
            var pflegesaetzeSta = BT_KrankenBasis.HolePflegesaetzeStationaerMitPflegegrad(krankProd, false);
            var pflegesaetzeStaKurz = BT_KrankenBasis.HolePflegesaetzeStationaerMitPflegegrad(krankProd, true);
            if (pflegesaetzeSta == null || pflegesaetzeSta.Count() != 5 || pflegesaetzeStaKurz == null ||
                pflegesaetzeStaKurz.Count() != 5)
            {
                throw new System.Exception(
                    "Fehler in GetPflegeAbsicherungStationaer: Es wurden nicht die erwarteten 5 Einträge zurückgeliefert.");
            }

            // This header shows no grade labels of its own; its columns line up under the PG
            // labels of the table above.
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("Im Heim", "", "", "", "",
                false, true, false));

            _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;

            // The daily stationary rows use index 0 to 4 in the same grade order as the home-care
            // rows.
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("pro Tag",
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeSta[0], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeSta[1], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeSta[2], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeSta[3], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeSta[4], 2)));

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTFSchmal("pro Monat",
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStaKurz[0], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStaKurz[1], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStaKurz[2], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStaKurz[3], 2),
                BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStaKurz[4], 2)));


            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // The footnote explains the "*" marker used on PG1.
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch("*", "PG=Pflegegrad"));

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
        }

        /// <summary>
        /// Absicherung und Beitrag: In einem Expander
        /// </summary>
        /// <param name="_expander"></param>
        /// <param name="_person"></param>
        private void BausteinAbsicherungUndBeitrag(BT_ExpanderObjekt _expander, BT_Person _person)
        {
            // The same guards as the care-case block apply: missing input or a missing product
            // adds nothing.
            if (_expander == null || _person == null)
                return;

            var krankProd = HoleKrankenProdukt(_person);
            if (krankProd == null)
                return;

            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Absicherung und Beitrag in EUR"));
            _expander.KindAusgabeObjekte.Last().FarbigHinterlegen = BT_Hintergrundfarbe.HintergrundGrau;
            // If the gap is exactly 0 in all three stages, a message replaces the premium table
            // and the method returns before any tariff or total rows are added. A null gap in any
            // stage compares as not equal to 0, so it does not trigger this branch.
            if(BerechnePflegeLuecke(_person, 1) == 0 && BerechnePflegeLuecke(_person, 2) == 0 &&  BerechnePflegeLuecke(_person, 3) == 0)
            {
                _expander.KindAusgabeObjekte.Add(
                    BT_BildschirmausgabeFabrik.Ueberschrift(
                        Resources.FehlerPflegeKurzausgabeLueckeZuNiedrig));
                _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;
                _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                return;
            }

            // The header columns Tarif, Tagessatz and Beitrag are filled by the tariff blocks
            // below.
            _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TagegeldUeberschrift("Tarif", "Tagessatz", "Beitrag"));
            _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;
         
            #region Teil A: Beiträge -positionsgesteuert-

            // The three tariff blocks run in this fixed order, and each appends its rows, so the
            // row order on screen follows these calls.
            BausteinNPV(_expander, krankProd);
            BausteinPTF(_expander, krankProd);
            BausteinPTS(_expander, krankProd);

            // Abstand nach unten lassen.
            _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;
            #endregion Teil A: Beiträge

            // Gesamt-Beitrag zeigen
            if (krankProd.Beitrag != null && krankProd.Beitrag.Count > 0)
            {
                // If a non-monthly payment mode is chosen, the monthly total is shown in normal
                // weight and the payable amount appears in bold afterwards. If the mode is null or
                // monthly, the monthly total itself is the bold figure. Example: with quarterly
                // payment, both rows appear.
                if (krankProd.GewuenschteZahlungsweise != null && krankProd.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
                    _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Gesamt pro Monat",
                                 krankProd.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8,
                                                      BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault()));
                else
                    _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Gesamt pro Monat",
                                 krankProd.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8,
                                                      BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault(), true));
                // This separator is only added when a total row was added.
                _expander.KindAusgabeObjekte.Last().HorizontalTrenner = true;
            }

            // Zu zahlenden Beitrag zeigen
            if (krankProd.GewuenschteZahlungsweise != null &&
                krankProd.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
            {
                // Value cannot fail here because the enclosing condition has already excluded
                // null.
                var zahlweiseZuZahlendeBeitrag = krankProd.GewuenschteZahlungsweise.Value;
                // Despite its name, this variable holds the total premium for the chosen payment
                // mode, not the monthly one.
                var beitragMonatlich = krankProd.GetBeitrag(zahlweiseZuZahlendeBeitrag,
                                                            BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).
                    FirstOrDefault();
                // The label starts with the text for the payment mode, for example the quarterly
                // wording followed by " zu zahlender Beitrag".
                string bezeichnung = BT_EnumToString.Zahlweise(zahlweiseZuZahlendeBeitrag) +
                                     " zu zahlender Beitrag";
                _expander.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(bezeichnung,
                             beitragMonatlich, 2, true));
            }
        }

        #endregion Private Funktionen

        #region Internal Funktionen (7)

        /// <summary>
        /// Öffnet ein Angebot und setzt den Modulnamen für Daten und Logging.
        /// </summary>
        /// <param name="_fs">Der Dateinstream.</param>
        /// <returns></returns>
        public override bool AngebotOeffnen(System.IO.Stream _fs)
        {
            // If the base load fails, the method returns false without changing the module name or
            // the logger.
            if( !base.AngebotOeffnen(_fs))
            {
                return false;
            }

            // The module name is overwritten after loading, so any name stored in the loaded offer
            // is replaced.
            Daten.Modulname = Modul.MehrfachPflege.ToString();

            // The logger's application name follows the module name set above, so later log
            // entries carry it.
            Log4BT.Applikation = Daten.Modulname;

            return true;
        }

        #endregion Internal Funktionen 
    }
}

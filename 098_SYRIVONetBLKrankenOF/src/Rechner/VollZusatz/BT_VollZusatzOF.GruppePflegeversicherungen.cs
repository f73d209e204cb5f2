/*
 * Builds the care-insurance group of input fields for the compact calculator and keeps the
 * product's care tariffs in line with it. It also supplies fixed option lists and the choice
 * between the full and the supplementary module. GetGruppePflegeversicherungen creates the group
 * and attaches a tariff choice bound to the care data. It then branches on whether the product's
 * Bezeichnung contains "Erwachsene" or "Jugendliche", adding fields for the three care levels and
 * PTS bound to the product through GetWertVoreinstellungProduktObj and SetWertProduktObj, or
 * removing the PTF1 to PTF3 and PTS tariffs. The youth path copies the fixed-rate flag from
 * PflegedatenErwachsene, so its result depends on the adult data present at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    /// <summary>
    /// Basisklasse für den C# Tarifrechner, von AP C# ID 2555. Functions
    /// shared by Vollversicherung and Zusatzversicherung. 
    /// Die Bipro.BT_Produkt Objekte sind Vergleichsprodukte bzw. Kompaktprodukte.
    ///
    /// Erwachsene: Bipro.BT_Produkt Bezeichnung="Vollversicherung Erwachsene" bzw. "Zusatzversicherung Erwachsene" (JugendlicheJN=null, Jugendliche im Familienverbund)
    /// Jugendliche: Bipro.BT_Produkt Bezeichnung="Vollversicherung Jugendliche" bzw. "Zusatzversicherung Jugendliche" (JugendlicheJN = true, TageseinheitenFestJN=false  oder JugendlicheJN= true, TageseinheitenFestJN=true)
    /// </summary>
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        /// <summary>
        /// Returns null unless called for the compact calculator, otherwise the filled group. It
        /// also edits _produkt as a side effect: care tariffs are added or removed, so calling it
        /// changes the product and not only the field list.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppePflegeversicherungen(BT_KrankenProdukt _produkt, BT_PflegerechnerDaten _pflegedaten, bool _fuerKompaktRechner = false)
        {
            if (!_fuerKompaktRechner) return null;

            // The group that collects the fields built below and is the return value; the NPV
            // fields are added to it before any care field.
            BT_ErfassungsfeldInfo efiPflege = BT_KrankenEfiFactory.GruppenPflegeversicherungEfi;

            AddNPVErfassungsfelder(efiPflege, _produkt);

            //erst den Enum holen
            BT_ErfassungsfeldInfo<string> efiTarif = BT_KrankenEfiFactory.PflegeversicherungEfi;

            //dann visualle Optionen holen
            efiTarif.AuswahlListe = PflegeAuswahlListe;

            #region Pflegetagegeldversicherung
            // Products are told apart by substring: a name holding "Erwachsene" takes the adult
            // path even if it also holds "Jugendliche", and a name matching neither loses its care
            // tariffs in the final else.
            if (_produkt.Bezeichnung.Contains("Erwachsene"))
            {
                efiTarif.StandardWert = "Kein";
                // Binds the choice to _pflegedaten: the stored value is read through
                // GetWertVoreinstellungenObj and changes are written back through
                // SetWertVoreinstellungenObj, with "Kein" as default.
                efiTarif.AddTo(efiPflege, _pflegedaten, GetWertVoreinstellungenObj, efiTarif.StandardWert, SetWertVoreinstellungenObj);

                // A null value after binding counts as no care cover, so the test below compares
                // against "Kein" rather than null.
                if (efiTarif.Wert == null)
                {
                    efiTarif.Wert = "Kein";
                }

                //Wenn bei NVG verlangt, dann die weiteren Pflegefelder (PTF) mit standardwerten anzeigen
                if (_pflegedaten.TagessaetzeFestJN == true && efiTarif.Wert != "Kein")
                {
                    // Reached only when TagessaetzeFestJN is true and the choice is not "Kein";
                    // with the flag null or false the adult product loses its care tariffs even
                    // when "Standard" was chosen. The outpatient heading goes into the group first
                    // and the three level fields follow it in the same group.
                    BT_KrankenEfiFactory.PflegebeduerftigkeitEfi.
                        AddTo(efiPflege);

                    BT_ErfassungsfeldInfo<Int32?> efiPflegestufe1 = BT_KrankenEfiFactory.PflegestufeIEfi;
                    // Sets the key the field is identified by; each of the four fields below uses
                    // a distinct one.
                    efiPflegestufe1.Schluessel = "VoreinstellungPflegeTagegeldPTFWert1";
                    // Each care level falls back to 30 when GetEvradorStandard supplies no value
                    // of its own. The youth path below uses 5.
                    efiPflegestufe1.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.PTF1, 30);
                    efiPflegestufe1.AddKennzeichen(BT_Kennzeichen.Enabled | BT_Kennzeichen.StartMehrfachAuswahl);
                    // Binds the field to the product, reading through
                    // GetWertVoreinstellungProduktObj and writing through SetWertProduktObj.
                    efiPflegestufe1.AddTo(efiPflege, _produkt, GetWertVoreinstellungProduktObj, efiPflegestufe1.StandardWert, SetWertProduktObj);
                    // The value loaded by the binding is replaced by the default, so the adult
                    // levels start from the default each time the group is built.
                    efiPflegestufe1.Wert = efiPflegestufe1.StandardWert;

                    // Same pattern as level one, with its own key and tariff PTF2.
                    BT_ErfassungsfeldInfo<Int32?> efiPflegestufe2 = BT_KrankenEfiFactory.PflegestufeIIEfi;
                    efiPflegestufe2.Schluessel = "VoreinstellungPflegeTagegeldPTFWert2";
                    efiPflegestufe2.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.PTF2, 30);
                    efiPflegestufe2.AddKennzeichen(BT_Kennzeichen.Enabled | BT_Kennzeichen.StartMehrfachAuswahl);
                    efiPflegestufe2.AddTo(efiPflege, _produkt, GetWertVoreinstellungProduktObj, efiPflegestufe2.StandardWert, SetWertProduktObj);
                    efiPflegestufe2.Wert = efiPflegestufe2.StandardWert;

                    // Same pattern again for PTF3.
                    BT_ErfassungsfeldInfo<Int32?> efiPflegestufe3 = BT_KrankenEfiFactory.PflegestufeIIIEfi;
                    efiPflegestufe3.Schluessel = "VoreinstellungPflegeTagegeldPTFWert3";
                    efiPflegestufe3.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.PTF3, 30);
                    efiPflegestufe3.AddKennzeichen(BT_Kennzeichen.Enabled | BT_Kennzeichen.StartMehrfachAuswahl);
                    efiPflegestufe3.AddTo(efiPflege, _produkt, GetWertVoreinstellungProduktObj, efiPflegestufe3.StandardWert, SetWertProduktObj);
                    efiPflegestufe3.Wert = efiPflegestufe3.StandardWert;

                    // Heading for stationary care, added after the three levels so it comes before
                    // the PTS field.
                    BT_KrankenEfiFactory.PflegebeduerftigkeitStationaerEfi.
                    AddTo(efiPflege);

                    BT_ErfassungsfeldInfo<Int32?> efiPflegestufePTS = BT_KrankenEfiFactory.PflegestufePTSEfi(null);
                    efiPflegestufePTS.Schluessel = "VoreinstellungPflegeTagegeldPTS";
                    // For the compact calculator the branch below replaces this default with 15.
                    efiPflegestufePTS.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.PTS, 30);

                    if (_fuerKompaktRechner) // Hack: frühest möglicher Punkt, bei dem Produkt zugänglich ist
                    {
                        efiPflegestufePTS.StandardWert = 15;
                        // A product that already has PTS keeps its own daily benefit; only one
                        // without PTS gets the tariff added with a daily benefit of 15.
                        if (!_produkt.HatPTS()) // Auch für QuickShop wichtig!
                        {
                            _produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PTS, true);
                            _produkt.SetzeOderLoescheTagegeld(BT_Tarif.KV_TARIFE.PTS, 15);
                        }
                    }

                    // Unlike the level fields, PTS keeps the value loaded by the binding instead
                    // of being reset to its default.
                    efiPflegestufePTS.AddTo(efiPflege, _produkt, GetWertVoreinstellungProduktObj, efiPflegestufePTS.StandardWert, SetWertProduktObj);

                }
                else //kein NVG verlangt -> Pflegetarife entfernen
                {
                // Removes the three level tariffs and PTS by tariff ID, so the product carries no
                // care tariff when no care fields are shown.
                _produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF1), false);
                _produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF2), false);
                _produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF3), false);
                _produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTS), false);
                }
            }
            else if (_produkt.Bezeichnung.Contains("Jugendliche"))
            {
                // The youth choice is bound to _pflegedaten exactly as on the adult path, with
                // default "Kein".
                efiTarif.StandardWert = "Kein";
                efiTarif.AddTo(efiPflege, _pflegedaten, GetWertVoreinstellungenObj, efiTarif.StandardWert, SetWertVoreinstellungenObj);

                // Covers true and null: the adult flag is copied to the youth data. When the adult
                // flag is false nothing is copied and the youth flag keeps its earlier value.
                if (PflegedatenErwachsene.TagessaetzeFestJN != false)
                {
                    if (!_fuerKompaktRechner)
                        efiTarif.AddNurAnzeigeUndKeinSetter();
                    PflegedatenJugendliche.TagessaetzeFestJN = PflegedatenErwachsene.TagessaetzeFestJN;
                    // Example: adult flag null and youth choice "Kompakt" turn the choice into
                    // "Standard" and set the youth flag to true.
                    if (PflegedatenErwachsene.TagessaetzeFestJN == null && efiTarif.Wert == "Kompakt")
                    {
                        efiTarif.Wert = _fuerKompaktRechner ? "Standard" : "Kein";
                        if (_fuerKompaktRechner)
                            PflegedatenJugendliche.TagessaetzeFestJN = true; // Hack: bei QuickCheck wurde PflegedatenErwachsene bei fernet Produktwahl nicht korrekt belegt und ist deshalb null. (Tatsächlich aber im Kompakt-Rechner Standard!)
                    }
                }

                //Wenn bei NVG verlangt, dann die weiteren Pflegefelder (PTF) mit standardwerten anzeigen
                if (efiTarif.Wert == "Standard" || efiTarif.Wert == "Kompakt")
                {
                    // Unlike the adult path, the level fields go into this subgroup, which is
                    // attached to the main group only after all three levels, giving one nested
                    // outpatient entry.
                    var efiPflege1 = BT_KrankenEfiFactory.PflegebeduerftigkeitEfi;

                    BT_ErfassungsfeldInfo<Int32?> efiPflegestufe1 = BT_KrankenEfiFactory.PflegestufeIEfi;
                    efiPflegestufe1.Schluessel = "VoreinstellungPflegeTagegeldPTFWert1";
                    // The youth default per care level is 5 when GetEvradorStandard gives none.
                    efiPflegestufe1.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.PTF1, 5);
                    efiPflegestufe1.AddKennzeichen(BT_Kennzeichen.Enabled | BT_Kennzeichen.StartMehrfachAuswahl);
                    efiPflegestufe1.AddTo(efiPflege1, _produkt, GetWertVoreinstellungProduktObj, efiPflegestufe1.StandardWert, SetWertProduktObj);
                    if (efiPflegestufe1.Wert == null) efiPflegestufe1.Wert = 0;
                    // The final value is the default, whatever the binding loaded.
                    efiPflegestufe1.Wert = efiPflegestufe1.StandardWert;

                    BT_ErfassungsfeldInfo<Int32?> efiPflegestufe2 = BT_KrankenEfiFactory.PflegestufeIIEfi;
                    efiPflegestufe2.Schluessel = "VoreinstellungPflegeTagegeldPTFWert2";
                    efiPflegestufe2.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.PTF2, 5);
                    efiPflegestufe2.AddKennzeichen(BT_Kennzeichen.Enabled | BT_Kennzeichen.StartMehrfachAuswahl);
                    // Levels two and three use the AddTo overload without a default argument,
                    // unlike level one.
                    efiPflegestufe2.AddTo(efiPflege1, _produkt, GetWertVoreinstellungProduktObj, SetWertProduktObj);
                    if (efiPflegestufe2.Wert == null) efiPflegestufe2.Wert = 0;
                    efiPflegestufe2.Wert = efiPflegestufe2.StandardWert;

                    BT_ErfassungsfeldInfo<Int32?> efiPflegestufe3 = BT_KrankenEfiFactory.PflegestufeIIIEfi;
                    efiPflegestufe3.Schluessel = "VoreinstellungPflegeTagegeldPTFWert3";
                    efiPflegestufe3.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.PTF3, 5);
                    efiPflegestufe3.AddKennzeichen(BT_Kennzeichen.Enabled | BT_Kennzeichen.StartMehrfachAuswahl);
                    efiPflegestufe3.AddTo(efiPflege1, _produkt, GetWertVoreinstellungProduktObj, SetWertProduktObj);
                    // The outpatient subgroup is attached here, after the third level field is
                    // bound.
                    efiPflege1.AddTo(efiPflege);
                    if (efiPflegestufe3.Wert == null) efiPflegestufe3.Wert = 0;
                    efiPflegestufe3.Wert = efiPflegestufe3.StandardWert;

                    // Stationary subgroup for PTS, attached to the main group after its field is
                    // bound.
                    var efiPflege2 = BT_KrankenEfiFactory.PflegebeduerftigkeitStationaerEfi;

                    BT_ErfassungsfeldInfo<Int32?> efiPflegestufePTS = BT_KrankenEfiFactory.PflegestufePTSEfi(null);
                    efiPflegestufePTS.Schluessel = "VoreinstellungPflegeTagegeldPTS";
                    // On the youth path PTS keeps this default with fallback 5; there is no
                    // override to 15 and no tariff is added to the product.
                    efiPflegestufePTS.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.PTS, 5);

                    efiPflegestufePTS.AddTo(efiPflege2, _produkt, GetWertVoreinstellungProduktObj, SetWertProduktObj);
                    efiPflege2.AddTo(efiPflege);
                    // PTS is not reset to its default: a loaded value stays and a missing one
                    // becomes 0.
                    if (efiPflegestufePTS.Wert == null) efiPflegestufePTS.Wert = 0;
                }
            }
            #endregion
            else
            {
                // Products matching neither name lose the three level tariffs and PTS; a youth
                // product whose choice stays "Kein" keeps whatever care tariffs it has, as that
                // case removes nothing.
                _produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF1), false);
                _produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF2), false);
                _produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTF3), false);
                _produkt.SetzeOderLoescheTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PTS), false);
            }

            // For a name matching neither branch, the group holds no fields from this method
            // beyond those of AddNPVErfassungsfelder.
            return efiPflege;
        }

        /// <summary>
        /// Gibt die Auswahlopitonen für Pflege bzw. Pflegeklinik zurück.
        /// </summary>
        public List<BT_AuswahlEintrag<string>> PflegeAuswahlListe
        {
            get
            {
                // A new list is built on every read, so a caller that alters it does not alter the
                // next one. The first argument is the value that GetGruppePflegeversicherungen
                // compares against; "Kompakt", which that method also tests, is not offered here.
                return new List<BT_AuswahlEintrag<string>>
                       {
                            new BT_AuswahlEintrag<string>("Standard", "individuelle Vorgabe"),
                            new BT_AuswahlEintrag<string>("Kein", "<nicht absichern>")
            };
            }
        }

        /// <summary>
        /// Gibt die Auswahlopitonen für Krankentagegeld zurück.
        /// </summary>
        public List<BT_AuswahlEintrag<Int32?>> KrankentagegeldAuswahlListe
        {
            get
            {
                // Four fixed values, each labelled with its own number; 06 is the integer 6. The
                // list is rebuilt on every read.
                return new List<BT_AuswahlEintrag<int?>>
                       {
                           new BT_AuswahlEintrag<Int32?>(06, "6"),
                           new BT_AuswahlEintrag<Int32?>(13, "13"),
                           new BT_AuswahlEintrag<Int32?>(26, "26"),
                           new BT_AuswahlEintrag<Int32?>(52, "52")
                       };
            }
        }
        /// <summary>
        /// Four fixed values 2, 3, 4 and 6, labelled with their numbers and rebuilt on every read.
        /// </summary>
        public List<BT_AuswahlEintrag<int?>> SelbststaendigenAuswahlListe
        {
            get
            {
                return  new List<BT_AuswahlEintrag<int?>>
                       {
                           new BT_AuswahlEintrag<int?>(2, "2"),
                           new BT_AuswahlEintrag<int?>(3, "3"),
                           new BT_AuswahlEintrag<int?>(4, "4"),
                           new BT_AuswahlEintrag<int?>(6, "6")
                       };
            }
        }

        /// <summary>
        /// Chooses between full and supplementary insurance from Daten.Modulname and caches a name
        /// in _VollZusatzModulName. Example: "Krank_Vollversicherung" is cached whole and yields
        /// Krank_Vollversicherung now and later, since it does not start with "Zusatz".
        /// "Krank_Zusatzversicherung" is cut to "Zusatzversicherung" and yields
        /// Krank_Zusatzversicherung. Once the cache holds a name, later changes to Daten.Modulname
        /// are ignored.
        /// </summary>
        public Modul getVollZusatzModul()
        {

            if (string.IsNullOrEmpty(_VollZusatzModulName))
            {
                if (this.Daten.Modulname != Modul.Krank_Zusatzversicherung.ToString())
                {

                    // A null or empty module name also lands here and leaves the cache empty, so
                    // the next call decides again.
                    _VollZusatzModulName = this.Daten.Modulname;
                    return Modul.Krank_Vollversicherung;
                }
            }
           

            // Reached only for the supplementary module name on first call. The "Krank_" prefix
            // is dropped before caching.
            if (string.IsNullOrEmpty(_VollZusatzModulName) && !string.IsNullOrEmpty(this.Daten.Modulname) && this.Daten.Modulname.Length > 3)
            {
                _VollZusatzModulName = this.Daten.Modulname.Substring(6);
            }

            // Tests the cached name, not the current Daten.Modulname.
            return !_VollZusatzModulName.StartsWith("Zusatz") ? Modul.Krank_Vollversicherung : Modul.Krank_Zusatzversicherung;

        }
    }
}

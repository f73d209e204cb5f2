/*
 * Builds the text and the numbers for the health-insurance comparison tables, and works out
 * care-cost gaps and aid rules for persons. EmpfehlungsText joins a product's insurance type and
 * its tariff list into one line, and the compass methods read table values and on/off flags. For
 * care costs, BerechneKapitalBedarf calls BerechnePflegeLuecke, which takes the desired amount
 * from GetPflegekostenAusVersorgung or falls back to the PflegeKosten table, then subtracts
 * PflegeLeistung. Two static helpers return an income limit per state and pick the person whose
 * aid entitlement applies to a given insured person.
 */
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenBasis
{
    public partial class BT_KrankenBasis : BT_Basis
    {
        /// <summary>
        /// Erstellt einen String, der für die .txt-Ausgabe der Krankenvergleichstabellen
        /// verwendet wird.
        /// </summary>
        /// <param name="_partnerId">Auf den Partner bezogenes Krankenprodukt</param>
        /// <param name="_versicherungsArt">Wenn true, wird die Versicherungsart des Produkts
        /// vor den Tarifen ausgegeben.</param>
        public string EmpfehlungsText(string _partnerId, bool _versicherungsArt = true)
        {
            // An unknown partner id yields an empty string rather than null, so callers can write
            // the result straight into the text output.
            BT_KrankenProdukt myProd = HoleKrankenProdukt(_partnerId, null);
            if (myProd == null) return String.Empty;
            string myStrVersArt = null;
            string myStrTarife;
            string myStrRueckGabe;
            if (_versicherungsArt)
            {
                // A product without an insurance type is printed as ambulante.
                myStrVersArt = BT_EnumToString.KVArt(myProd.Versicherungsart ?? BT_ST_KVVersicherungart.ambulante);
            }
            // Starting at null lets the loop put a comma only between tariffs; if every tariff is
            // skipped the value stays null.
            myStrTarife = null;
            // Only elementary products that are BT_Tarif are listed; any other kind is ignored.
            foreach (BT_Tarif myTarif in myProd.Elementarprodukt.OfType<BT_Tarif>())
            {
                // Tariffs with a blank id are skipped, so they add neither a name nor a comma.
                if (String.IsNullOrWhiteSpace(myTarif.TarifID)) continue;
                // For a full-cover product that also has a sick-pay tariff (KT or TECHNIKKT), the
                // AT and SYRIVO tariffs are left out of the list.
                if (myProd.IstVollversicherung() && (myTarif.TarifID == BT_Tarif.KV_TARIFE.AT.ToString() || myTarif.TarifID == BT_Tarif.KV_TARIFE.BT.ToString())
                    && (myProd.HatTarif(BT_Tarif.KV_TARIFE.KT) || myProd.HatTarif(BT_Tarif.KV_TARIFE.TECHNIKKT))) continue;
                // The separator goes in before the name, so "A" then "B" gives "A, B" with no
                // trailing comma.
                if (myStrTarife != null) myStrTarife += ", ";
                // The raw id is mapped through KV_TarifID and then turned into its display form by
                // TarifIdFuerAusgabe.
                myStrTarife += TarifIdFuerAusgabe(KV_TarifID(myTarif.TarifID));
                // A small or large waiting entitlement adds a short suffix to the tariff name; any
                // other value adds nothing.
                if (myTarif.AnwartschaftID == BT_ST_Anwartschaft.KleineAnwartschaft_1) myStrTarife += " kl. AwV";
                else if (myTarif.AnwartschaftID == BT_ST_Anwartschaft.GrosseAnwartschaft_2) myStrTarife += " gr. AwV";
                // Daily-benefit tariffs get their amount appended, for example " 50 EUR".
                if (myTarif.IstTagegeld()) myStrTarife += " " + myTarif.HoleTagegeld() + " EUR";
                // Only the NURSTGZ tariff carries its legal surcharge reason, and only when that
                // reason is not blank.
                if (myTarif.TarifID == BT_Tarif.KV_TARIFE.NURSTGZ.ToString() && !String.IsNullOrWhiteSpace(myTarif.GesetzlZuschlagGrund())) myStrTarife += " " + myTarif.GesetzlZuschlagGrund();
            }
            // With no type text the tariffs stand alone; otherwise the result is "type: tariffs",
            // or just the type when no tariff was listed.
            if (String.IsNullOrWhiteSpace(myStrVersArt)) myStrRueckGabe = myStrTarife;
            else
            {
                myStrRueckGabe = myStrVersArt;
                if (!String.IsNullOrWhiteSpace(myStrTarife)) myStrRueckGabe += ": " + myStrTarife;
            }
            // Without type text and without tariffs the result would be null, so it is replaced by
            // an empty string.
            return myStrRueckGabe ?? String.Empty;
        }
        /// <summary>
        /// Liefert ein Dictionary für die Befüllung der Kompassspalte der Krankenvergleichstabellen.
        /// </summary>
        public Dictionary<BT_KompassTabelleZugriffEnum, string> GetWerteFuerKompassTabelle()
        {
            // The print helper is built from TAA on each call, so the values reflect TAA at the
            // time of the call.
            BT_KompassTabelleFuerDruck myKompTblleDruck = new BT_KompassTabelleFuerDruck(TAA);
            return myKompTblleDruck.Lese();
        }
        /// <summary>
        /// Dient dazu, anhand technischer Daten zu erfahren, ob eine Kompassvariante angeboten werden soll.
        /// </summary>
        public bool KompassVarianteAnbieten(BT_KompassEnum _enum)
        {
            bool myAnbieten;
            // A missing key or text that is not "true" or "false" (case-insensitive) makes
            // TryParse fail, so the variant is then not offered.
            if (Boolean.TryParse(TechnischeDaten.GetWertZuSchluessel(_enum.ToString()), out myAnbieten)) return myAnbieten;
            else return false;
        }
        /// <summary>
        /// Dictionary mit Pflegekosten aus Antrag Pflegezusatz, derzeit gelesen aus Paket 11, 2013.
        /// </summary>
        protected Dictionary<BT_ST_Bundesland, Dictionary<int, decimal>> PflegeKosten
        {
            // The getter builds a new dictionary on every access, so a caller can change the
            // result without affecting later reads.
            get
            {//Letzte Synchronisation: 01.12.2014
                // The outer key is the state and the inner key is the care level 1 to 3.
                // BerechneKapitalBedarf multiplies the derived gap by twelve, so the values are
                // used as monthly amounts. Indexing with a state or level that is not listed
                // throws KeyNotFoundException.
                return new Dictionary<BT_ST_Bundesland, Dictionary<int, decimal>>
                {
                    { BT_ST_Bundesland.Sachsen_SC, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2378},{ 2, 2819},{ 3, 3287}
                        } 
                    },
                    { BT_ST_Bundesland.NordrheinWestfalen_NW, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2561},{ 2, 2998},{ 3, 3538}
                        } 
                    },
                    { BT_ST_Bundesland.RheinlandPfalz_RP, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2467},{ 2, 2855},{ 3, 3142}
                        } 
                    },
                    { BT_ST_Bundesland.Niedersachsen_NDS, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2368 },{ 2, 2908 },{ 3, 3296 }//Bremen
                        } 
                    },
                    { BT_ST_Bundesland.Bremen_BR, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2368 },{ 2, 2908 },{ 3, 3296 }//Bremen
                        } 
                    },
                    { BT_ST_Bundesland.Hessen_HES, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 1981},{ 2, 2300},{ 3, 2812}
                        } 
                    },
                    { BT_ST_Bundesland.SchleswigHolstein_SH, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2248 },{ 2, 2903 },{ 3, 3339 }
                        } 
                    },
                    { BT_ST_Bundesland.BerlinOst_BLO, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2492 },{ 2, 3071 },{ 3, 3655 }
                        } 
                    },
                    { BT_ST_Bundesland.BerlinWest_BLW, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2492 },{ 2, 3071 },{ 3, 3655 }
                        } 
                    },
                    { BT_ST_Bundesland.Bayern_BY, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2383 },{ 2, 2893 },{ 3, 3401 }
                        } 
                    },
                    { BT_ST_Bundesland.Brandenburg_BB, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 1930},{ 2, 2296},{ 3, 2738}
                        } 
                    },
                    { BT_ST_Bundesland.MecklenburgVorpommern_MV, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2276},{ 2, 2665},{ 3, 3064}
                        } 
                    },
                    { BT_ST_Bundesland.Hamburg_HBG, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2732 },{ 2, 3282 },{ 3, 3853 }
                        } 
                    },
                    { BT_ST_Bundesland.Saarland_SL, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2407 },{ 2, 2802 },{ 3, 3460 }
                        } 
                    },
                    { BT_ST_Bundesland.Thueringen_TH, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2543 },{ 2, 3072 },{ 3, 3595 }
                        } 
                    },
                    { BT_ST_Bundesland.SachsenAnhalt_SA, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 1811},{ 2, 2149},{ 3, 2641}
                        } 
                    },
                    { BT_ST_Bundesland.BadenWuerttemberg_BW, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 1901},{ 2, 2268},{ 3, 2559}
                        } 
                    },
                    { BT_ST_Bundesland.Mecklenburg_Vorpomm, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 2420},{ 2, 2783},{ 3 ,3149}
                        } 
                    },
                    { BT_ST_Bundesland.KeinBundesland, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 1888},{ 2, 2266},{ 3, 2721}
                        } 
                    },
                    // Bund (federal aid) names no state: the row without a state.
                    { BT_ST_Bundesland.Bund_BUN, 
                        new Dictionary<int, decimal>
                        {
                            { 1, 1888},{ 2, 2266},{ 3, 2721}
                        } 
                    }
                };
            }
        }
        /// <summary>
        /// Returns the amount the person asked for as a supplementary care payment at this care
        /// level, or null when the person, the analysis data or a matching entry is missing.
        /// </summary>
        protected decimal? GetPflegekostenAusVersorgung(BT_Person _pers, int? _stufe)
        {
            // The null checks run first, so the Any call is reached only when analysis data
            // exists.
            if (_pers != null && _pers.GetAnalysePartnerDaten() != null
                && _pers.GetAnalysePartnerDaten().GewuenschteVersorgung.Any(_v => _v is BT_GewuenschterVersorgungsbaustein && _v.ArtID == BT_ST_Versorgungsart.PflegezusatzversicherungZahlbeitragV && _v.Pflegestufe == _stufe))
            {
                // FirstOrDefault uses the same test as the Any above, so it finds an entry here,
                // and its Wert is returned.
                return _pers.GetAnalysePartnerDaten().GewuenschteVersorgung.FirstOrDefault(_v => _v is BT_GewuenschterVersorgungsbaustein && _v.ArtID == BT_ST_Versorgungsart.PflegezusatzversicherungZahlbeitragV && _v.Pflegestufe == _stufe).Wert;
            }
            else return null;
        }
        /// <summary>
        /// Returns the monthly gap between the care costs and PflegeLeistung for the level, never
        /// below zero, or null when there is neither a desired amount nor a known state. _pers must
        /// not be null.
        /// </summary>
        protected decimal? BerechnePflegeLuecke(BT_Person _pers, int _stufe)
        {
            // The state comes first from the care-needs data.
            BT_ST_Bundesland? myBL = null;
            if (_pers.GetAnalysePartnerDaten() != null && _pers.GetAnalysePartnerDaten().PflegeBedarfDaten != null)
                myBL = _pers.GetAnalysePartnerDaten().PflegeBedarfDaten.PflegeBundesland;
            // If that gives no state, the state of the person's employment is used instead.
            if (myBL == null && _pers.Berufstaetigkeit != null && _pers.Berufstaetigkeit.Bundesland != null) myBL = _pers.Berufstaetigkeit.Bundesland;
            decimal? myPflegekostenVgl = null;
            decimal? myPflegekosten;
            decimal? myLuecke;
            myPflegekosten = GetPflegekostenAusVersorgung(_pers, _stufe);
            // The state table is used only when the person gave no desired amount; a desired
            // amount always takes precedence.
            if (myPflegekosten == null && myBL != null) myPflegekostenVgl = PflegeKosten[myBL.Value][_stufe];
            else
            {                                
                // The desired amount is fetched again here. If it matches the table value, that
                // same number becomes the comparison value, so the result is the desired amount
                // either way.
                if (myBL != null)
                {
                    myPflegekosten = GetPflegekostenAusVersorgung(_pers, _stufe);
                    if (myPflegekosten == PflegeKosten[myBL.Value][_stufe]) myPflegekostenVgl = PflegeKosten[myBL.Value][_stufe];
                }
                // A desired amount that differs from the table, or one given without a known
                // state, is used as it is. With neither an amount nor a state, the value stays
                // null.
                if (myPflegekostenVgl == null)
                {
                    myPflegekosten = GetPflegekostenAusVersorgung(_pers, _stufe);
                    if (myPflegekosten != null) myPflegekostenVgl = myPflegekosten ?? 0;
                }
            }
            // Neither source gave a cost, so no gap can be stated.
            if (myPflegekostenVgl == null) return null;
            // Example: Hamburg at level 2 with no desired amount gives 3282; with a benefit of
            // 1000 the gap is 2282.
            myLuecke = myPflegekostenVgl.Value - PflegeLeistung[_stufe];
            // A benefit larger than the cost gives no negative gap; it is clipped to 0.
            if (myLuecke < 0) myLuecke = 0;
            return myLuecke;
        }

        /// <summary>
        /// Methode zur Berechnung des Kapitalbedarfs im Fall einer Pflegebedürftigkeit.
        /// </summary>
        protected decimal? BerechneKapitalBedarf(BT_Person _pers, int _stufe)
        {
            // The gap is a monthly amount and is scaled up to a year here.
            const int myMonateProJahr = 12;
            decimal? myJahresLuecke;
            decimal? myDauer;
            decimal? myLeistung = BerechnePflegeLuecke(_pers, _stufe);
            // A monthly gap of 500 becomes 6000 a year; a null gap stays null.
            myJahresLuecke = myLeistung == null ? null : (decimal?)(myLeistung.Value * myMonateProJahr);
            // Missing analysis data or care-needs data leaves the duration unknown.
            myDauer = (_pers.GetAnalysePartnerDaten()?.PflegeBedarfDaten?.DauerPflegebeduerftigkeit);
            // Without either the yearly gap or the duration there is no capital need, so null is
            // returned instead of zero.
            if (!myJahresLuecke.HasValue || !myDauer.HasValue) return null;
            // Example: 6000 a year over a duration of 3 gives 18000.
            return myJahresLuecke.Value * myDauer.Value;
        }
        /// <summary>
        /// Ermittelt die Einkommensgrenze für die Beihilfe in Abhängigkeit des Bundeslandes.
        /// </summary>
        public static int GetEinkommensgrenzeBundeslandBeihilfe(BT_ST_Bundesland? _bundesland, bool? _verbeamtungVorStichtag, bool _istPolizist = false, bool _istAzubi = false, bool _hatFreieHeilfuersorge = false)
        {
            // A null state, and any state not listed in the switch, returns 0.
            if (_bundesland != null)
            {
                switch (_bundesland.Value)
                {
                    case BT_ST_Bundesland.RheinlandPfalz_RP:
                    case BT_ST_Bundesland.BerlinOst_BLO:
                    case BT_ST_Bundesland.BerlinWest_BLW:
                    case BT_ST_Bundesland.MecklenburgVorpommern_MV:
                    case BT_ST_Bundesland.Hamburg_HBG:
                    case BT_ST_Bundesland.SachsenAnhalt_SA:
                    case BT_ST_Bundesland.Mecklenburg_Vorpomm:
                    case BT_ST_Bundesland.KeinBundesland:
                        // These states, and the "no state" entry, share the limit 18000.
                        return 18000;
                    case BT_ST_Bundesland.Hessen_HES:
                    case BT_ST_Bundesland.Niedersachsen_NDS:
                    case BT_ST_Bundesland.Bremen_BR:
                    case BT_ST_Bundesland.Brandenburg_BB:
                    case BT_ST_Bundesland.Sachsen_SC:
                        return 17000;
                    case BT_ST_Bundesland.BadenWuerttemberg_BW:
                        // In Baden-Wuerttemberg only a police officer who is not in training and
                        // has no free health care gets 18000; everyone else gets 17000.
                        if (_istPolizist && !_istAzubi && !_hatFreieHeilfuersorge)
                            return 18000;
                        else return 17000;
                    case BT_ST_Bundesland.NordrheinWestfalen_NW:
                        // In NRW, only an explicit true for appointment before the cut-off date
                        // gives 18000; false or null gives 10000.
                        if (_verbeamtungVorStichtag == true) return 18000;
                        else return 10000;
                    case BT_ST_Bundesland.Saarland_SL:
                        return 20450;
                    case BT_ST_Bundesland.Thueringen_TH:
                        return 16000;
                    case BT_ST_Bundesland.SchleswigHolstein_SH:
                        return 10000;
                    case BT_ST_Bundesland.Bayern_BY:
                        return 8652;
                }
            }
            // Reached only when the state is null or not one of the listed states.
            return 0;
        }

        /// <summary>
        /// Returns the person whose aid entitlement applies to _person, chosen from the customer,
        /// the partner and the minor candidate; the customer is the fallback and may be null.
        /// </summary>
        public static BT_Person GetBeihilfeberechtigtenZuPerson(BT_Person _kunde, BT_Person _partner, BT_Person _minderjAnwaerter, BT_Person _person)
        {
            // With no person given, the customer is returned directly.
            if (_person == null) return _kunde;
            BT_Person myPers;
            // The customer is checked first, so a child of both the customer and the partner is
            // assigned to the customer.
            if (_kunde != null && (_person.PartnerID == _kunde.PartnerID || _person.IstKindZu(_kunde.PartnerID))) myPers = _kunde;
            else if (_minderjAnwaerter != null && _person.PartnerID == _minderjAnwaerter.PartnerID) myPers = _minderjAnwaerter;
            else if (_partner != null && (_person.PartnerID == _partner.PartnerID || _person.IstKindZu(_partner.PartnerID))
                && (_partner.IstBeamter() || _partner.IstAnwaerter() || _partner.IstPolizist() || _partner.IstSoldatBgsBundespolizist() || _partner.IstSoldat()
                || (_kunde != null && _kunde.IstAnwaerter() && _person.PartnerID == _partner.PartnerID && _partner.Alter > 33)))
            {
                // The partner is chosen only for the partner or the partner's child, and only if
                // the partner has a qualifying status. Otherwise the partner qualifies only when
                // the customer is a candidate, the person is the partner and the partner is older
                // than 33.
                myPers = _partner;
            }
            else
            {
                // Every other case, including a partner without a qualifying status, falls back to
                // the customer.
                myPers = _kunde;
            }
            return myPers;
        }
    }
}

/*
 * Works out and edits the surplus use (Überschussverwendung) of the supplementary modules SH/SHR,
 * UB and UR attached to a product. AnlageUeberschuesseListe builds the selection list from the
 * product type and from the existing setting on the main insurance or the work-capacity modules.
 * When it narrows the choice, it adds a warning to the caller's message list. GetListeWeitereZvs
 * is the shared source of modules for the surplus-use setters and getters, and the first module in
 * its order stands for all of them. The other helpers edit the first benefit entry of one module,
 * and SetEndalter and SetDauerVsOLUndDauer call each other to keep end age and duration in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_WeitereZvsBasis
    {
        /// <summary>
        /// Protected, so the class can be derived from but not created directly; every member shown
        /// is static.
        /// </summary>
        protected BT_WeitereZvsBasis()
        {
        }
        
        /// <summary>
        /// Liefert je nach Konstellation die möglichen Überschussverwendungen als Liste von Auswahleinträgen
        /// </summary>
        /// <param name="_produkt">Das zugrundeliegende Produkt</param>
        /// <param name="_person">Die versicherte Person (ist nur bei selbst. BU relevant</param>
        /// <param name="_meldungen">Meldungen (werden u.U hinzugefuegt</param>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> AnlageUeberschuesseListe(BT_Produkt _produkt,
                                                                                BT_Person _person,
                                                                                List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen,
                                                                                ref  List<IBT_Meldung> _meldungen)
        {
            // Every exit returns this list, possibly empty; an empty list means no surplus-use
            // choice is offered.
            List<BT_AuswahlEintrag<string>> liste = new List<BT_AuswahlEintrag<string>>();

            // Without a main insurance there is no setting to derive options from, so the empty
            // list is returned at once.
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

            if (hv == null)
                return liste;

            #region Selbstaendige BU,IBU,SGU,SBU

            // Independent BU and SGU products are settled entirely inside this block because every
            // path in it returns; the work-capacity logic below only handles the other products.
            if (_produkt.IstBUSelbstaendig() || _produkt.IstSgu())
            {
                // Product-specific options are considered only when this person has at least one
                // of SH, UB or UR.
                if (_produkt.HatZvsSchnellHilfe(_person) || _produkt.HatUB(_person) || _produkt.HatUR(_person))
                {                
                    #region IBU

                    // Bei IBU-Tarifen ist die Auswahl fest vorgegeben
                    if (_produkt.IstIbu())
                    {
                        // IBU gets a fixed pair in this order, whatever the main insurance holds:
                        // verzinsliche Ansammlung, then Beitragsabzug.
                        liste.Add(VerzinslicheAnsammlung);    
                        liste.Add(Beitragsabzug);
                        return liste;

                    }

                    #endregion

                    #region SGU

                    if (_produkt.IstSgu())
                    {
                        // For SGU the main insurance's pre-benefit setting selects exactly one
                        // entry: Ansammlung_00 gives verzinsliche Ansammlung,
                        // Beitragsverrechnung_08 gives Beitragsabzug and Investmentanlage_12 gives
                        // Invest-Bonus; any other value, or none, leaves the list empty.
                        if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                        {
                            liste.Add(VerzinslicheAnsammlung);
                            return liste;
                        }
                        else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        {
                            liste.Add(Beitragsabzug);
                            return liste;
                        }
                        else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                        {
                            liste.Add(InvestBonus);
                            return liste;
                        }
                        else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                        {
                            // Bonusrente_10 becomes the combined Bonusrente/Beitragsabzug entry
                            // only when UR exists; otherwise only plain Beitragsabzug is offered.
                            if (_produkt.HatUR(_person))
                            {
                                liste.Add(BonusrenteBeitragsabzug);
                            }
                            else
                            {
                                liste.Add(Beitragsabzug);
                            }
                            return liste;
                        }
                        return liste;
                    }

                    #endregion

                    #region SBU

                    if (_produkt.IstSbu())
                    {
                        // An SBU with no setting on the main insurance offers nothing; this check
                        // comes before the comparisons that read the value.
                        if (hv.UeberschussverwendungVorLeistung == null || hv.UeberschussverwendungVorLeistung.Wert == null)
                            return liste;

                        else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        {
                            liste.Add(Beitragsabzug);
                            return liste;
                        }
                        else if (hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                        {
                            // Here HatSchnellHilfeRente decides between the combined entry and
                            // plain Beitragsabzug, not HatUR as in the SGU branch.
                            if (_produkt.HatSchnellHilfeRente(_person))
                            {
                                liste.Add(BonusrenteBeitragsabzug);
                            }
                            else
                            {
                                liste.Add(Beitragsabzug);
                            }
                            return liste;
                        }
                        // Any other SBU setting gives an empty list.
                        return liste;
                    }

                    #endregion

                }
                // Reached when none of SH, UB or UR is present, or when the product is neither
                // IBU, SGU nor SBU; Beitragsabzug is then offered only if UB or UR exists.
                if (_produkt.HatUB(_person) || _produkt.HatUR(_person))
                {
                    liste.Add(Beitragsabzug);
                    return liste;
                }
                return liste;

            }


            #endregion

            // Überschussverwendung der Arbeitskraftabsicherung übernehmen
            List<BT_ArbeitskraftAbsicherung> absicherungen = _produkt.GetArbeitskraftAbsicherungen(_alleAuspraegungen, _person);

            // Work-capacity modules from GetArbeitskraftAbsicherungen take precedence over the
            // main insurance, and only the first module's setting is read.
            if (absicherungen != null && absicherungen.Count() > 0)
            {
                BT_EnumUeberschussverwendungBasis ueberschussVerwendung = absicherungen.FirstOrDefault().UeberschussverwendungVorLeistung;

                // With no setting yet the full choice is offered; Invest-Bonus comes first, and
                // only when the main insurance is conventional and has no low guaranteed rate.
                if (ueberschussVerwendung == null)
                {
                    if (hv.IstKonventionell() && !hv.HatNiedrigenGarantiezins())
                    {
                        liste.Add(InvestBonus);
                    }
                    liste.Add(VerzinslicheAnsammlung);
                    liste.Add(Beitragsabzug);
                    return liste;
                }

                // Bonusrente nur bei HV möglich, ansonsten Beitragsverrechnung
                if (ueberschussVerwendung.Wert.ToString() == BT_EnumUeberschussverwendungBasis.Bonusrente_10.Wert.ToString())
                {
                    // Example: a module set to Bonusrente_10 is treated as Beitragsverrechnung_08,
                    // so the lookup below yields the Beitragsabzug entry.
                    ueberschussVerwendung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                }

                // Matches by key string against the catalogue, because the catalogue entries are
                // new objects. A value outside the five keys finds nothing, so the list stays
                // empty and no warning is added.
                var eintrag = AlleAuswahleintraegeUeberschuss.FirstOrDefault(_eintrag => _eintrag.Schluessel.ToString() == ueberschussVerwendung.Wert.ToString());

                if (eintrag != null)
                {
                    liste.Add(eintrag);
                    BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    // The warning uses the resource text EinschaenkungUeberschussZVSwegenBUZ and
                    // is added to the caller's list passed by ref.
                    _meldungen.Add(factory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.EingeschraenkterAnforderungskatalog, Properties.Resources.EinschaenkungUeberschussZVSwegenBUZ));
                }
            }
            else
            {
                // For a 14 tariff, Beitragsabzug is never offered in this branch.
                bool is14Tarif = hv.Ist14Tarif();

                BT_EnumUeberschussverwendungBasis ueberschussVerwendung = hv.UeberschussverwendungVorLeistung;

                string ueberschussVerwendungsText = null;

                if (ueberschussVerwendung != null)
                {
                    // The value is kept as text because each BT_UeberschussInfo case below is
                    // compared through its Wert text.
                    ueberschussVerwendungsText = ueberschussVerwendung.Wert.ToString(); 
                }

                // With no setting or Invest-Bonus on the main insurance, the options are the same
                // as above. Example: a conventional main insurance with a normal guaranteed rate,
                // not a 14 tariff and no setting gives Invest-Bonus, verzinsliche Ansammlung and
                // Beitragsabzug.
                if (ueberschussVerwendung == null || ueberschussVerwendungsText == BT_UeberschussInfo.Investbonus.UeberschussVerwd.Wert.ToString())
                {
                    if (hv.IstKonventionell() && !hv.HatNiedrigenGarantiezins())
                    {
                        liste.Add(InvestBonus);
                    }
                    liste.Add(VerzinslicheAnsammlung);
                    if (!is14Tarif)
                    {
                        liste.Add(Beitragsabzug);
                    }
                    return liste;
                }

                // Bei Bonus bzw. Ansammlung nur verzinsliche Ansammlung oder Beitragsabzug möglich
                if (ueberschussVerwendungsText == BT_UeberschussInfo.Kapitalbonus.UeberschussVerwd.Wert.ToString() ||
                    ueberschussVerwendungsText == BT_UeberschussInfo.VerzinslicheAnsammlung.UeberschussVerwd.Wert.ToString() ||
                    ueberschussVerwendungsText == BT_UeberschussInfo.Bonusansammlung.UeberschussVerwd.Wert.ToString() ||
                    ueberschussVerwendungsText == BT_UeberschussInfo.Erlebensfallbonus.UeberschussVerwd.Wert.ToString() ||
                    ueberschussVerwendungsText == BT_UeberschussInfo.Todesfallbonus.UeberschussVerwd.Wert.ToString())
                {
                    // Any of the five bonus or accumulation settings narrows the choice to
                    // verzinsliche Ansammlung, plus Beitragsabzug for non-14 tariffs, and adds a
                    // restriction warning.
                    liste.Add(VerzinslicheAnsammlung);
                    if (!is14Tarif)
                    {
                        liste.Add(Beitragsabzug);
                    }
                    BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    _meldungen.Add(factory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.EingeschraenkterAnforderungskatalog, Properties.Resources.EinschraenkungUeberschussZVSwegenHV));
                    return liste;

                }

                // Bei Beitragsverrechnung keine weiteren ZVS möglich
                if (ueberschussVerwendungsText == BT_UeberschussInfo.Beitragsabzug.UeberschussVerwd.Wert.ToString())
                {
                    // Beitragsabzug on the main insurance allows only Beitragsabzug and adds the
                    // same warning.
                    liste.Add(Beitragsabzug);
                    BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    _meldungen.Add(factory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.EingeschraenkterAnforderungskatalog, Properties.Resources.EinschraenkungUeberschussZVSwegenHV));
                    return liste;

                }

            }
            // Reached for any other main-insurance setting, or for a work-capacity setting with no
            // matching catalogue entry.
            return liste;

        }

        /// <summary>
        /// Liefert die Liste der weiteren ZVS als Elementarprodukte, die bei der Überschussverwendung berücksichtigt werden müssen
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_person">Die Person, nur notwendig bei BUZ-Dynamik</param>
        public static List<BT_Elementarprodukt> GetListeWeitereZvs(BT_Produkt _produkt, BT_Person _person)
        {
            // Stays empty for products that are not Berufsunfähigkeit.
            List<BT_Elementarprodukt> liste = new List<BT_Elementarprodukt>();

            if (_produkt.IstBerufsunfaehigkeit())
            {
                // The order SH/SHR, UB, UR matters, because the getters read element 0 as the
                // setting of all modules.
                BT_ArbeitskraftAbsicherung sh = _produkt.GetSchnellHilfeSHOderSHR(_person);
                if (sh != null)
                {
                    liste.Add(sh);
                }

                BT_ArbeitskraftAbsicherung ub = _produkt.GetUnfallbeitragsbefreiungUB(_person);
                if (ub != null)
                {
                    liste.Add(ub);
                }

                BT_ArbeitskraftAbsicherung ur = _produkt.GetUnfallrenteUR(_person);
                if (ur != null)
                {
                    liste.Add(ur);
                }
            }
            return liste;
        }

        /// <summary>
        /// Liefert die Überschussverwendung des ersten weiteren ZVS-Bausteins
        /// </summary>
        /// <param name="_produkt">Das zugrundeliegende Produkt</param>
        /// <param name="_person">Die versicherte Person (ist nur bei selbst. BU relevant</param>
        public static BT_EnumUeberschussverwendungBasis GetBestehendeUeberschussVerwendung(BT_Produkt _produkt, BT_Person _person)
        {
            BT_EnumUeberschussverwendungBasis ueberschussVerwendung = null;
            List<BT_Elementarprodukt> liste = GetListeWeitereZvs(_produkt, _person);

            // Es ist ein weiterer ZVS-Baustein vorhanden, Zvs/Ueberschuss übernehmen
            if (liste != null && liste.Count() > 0)
            {
                // Null when no module exists; otherwise the first module's value, even if later
                // modules hold another one.
                ueberschussVerwendung = liste.FirstOrDefault().UeberschussverwendungVorLeistung;
            }
            return ueberschussVerwendung;
        }

        /// <summary>
        /// Setzt die Vorgabe aller ZVS im System, die bei überschüssen an ihre Leistung denken müssen
        /// </summary>
        /// <param name="_text">"EUR" oder "%"</param>
        /// <param name="_ep">Der gewünschte Versicherungszweig</param>
        public static void SetVorgabe(string _text, BT_Elementarprodukt _ep)
        {
            if (_ep == null)
            {
                return;
            }
            // Only the first VersicherungssummeOderLeistung entry is edited. A null module or a
            // missing entry means nothing is changed.
            BT_VersicherungssummeOderLeistung vsumOderLeistung = _ep.VersicherungssummeOderLeistung.FirstOrDefault();
            if (vsumOderLeistung == null)
            {
                return;
            }
            // _text is compared with the ToString form of the enum values, the same form
            // GetVorgabe returns; any other text leaves the entry unchanged.
            if (_text == BT_ST_Werteinheit.Prozent_10.ToString())
            {
                vsumOderLeistung.Werteinheit = BT_ST_Werteinheit.Prozent_10;
                vsumOderLeistung.Waehrung = null;
                // Each switch of unit clears the amount, so SetVorgabewert has to follow to store
                // a value in the new unit.
                vsumOderLeistung.Wert = null;
            }
            else if (_text == BT_ST_Waehrungsschluessel.EURO_41.ToString())
            {
                vsumOderLeistung.Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
                vsumOderLeistung.Waehrung = BT_ST_Waehrungsschluessel.EURO_41;

                vsumOderLeistung.Wert = null;

            }
        }
        /// <summary>
        /// Liefert die Vorgabe aller ZVS im System
        /// </summary>
        /// <param name="_ep">Der gewünschte Versicherungszweig</param>
        public static string GetVorgabe(BT_Elementarprodukt _ep)
        {
            if (_ep == null)
            {
                return null;
            }
            BT_VersicherungssummeOderLeistung vsumOderLeistung = _ep.VersicherungssummeOderLeistung.FirstOrDefault();
            if (vsumOderLeistung == null)
            {
                return null;
            }

            // Reverses SetVorgabe: a currency unit is reported as the EURO_41 text whatever
            // Waehrung holds, and any other unit gives null.
            if (vsumOderLeistung.Werteinheit == BT_ST_Werteinheit.Prozent_10)
            {
                return BT_ST_Werteinheit.Prozent_10.ToString();
            }
            if (vsumOderLeistung.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
            {
                return BT_ST_Waehrungsschluessel.EURO_41.ToString();
            }
            return null;
        }

        /// <summary>
        /// Setzt den Wert aller ZVS im System, die bei überschüssen an ihre Leistung denken müssen
        /// </summary>
        /// <param name="_wert">Das Wert</param>
        /// <param name="_ep">Der gewünschte Versicherungszweig</param>
        public static void SetVorgabewert(decimal? _wert, BT_Elementarprodukt _ep)
        {
            if (_ep == null)
            {
                return;
            }
            BT_VersicherungssummeOderLeistung vsumOderLeistung = _ep.VersicherungssummeOderLeistung.FirstOrDefault();
            if (vsumOderLeistung == null)
            {
                return;
            }
            // Stores the value without looking at the unit; null clears it.
            vsumOderLeistung.Wert = _wert;
        }

        /// <summary>
        /// Liefert den Vorgabewert aller ZVS im System
        /// </summary>
        /// <param name="_ep">Der gewünschte Versicherungszweig</param>
        public static decimal? GetVorgabewert(BT_Elementarprodukt _ep)
        {
            if (_ep == null)
            {
                return null;
            }
            BT_VersicherungssummeOderLeistung vsumOderLeistung = _ep.VersicherungssummeOderLeistung.FirstOrDefault();
            if (vsumOderLeistung == null)
            {
                return null;
            }

            return vsumOderLeistung.Wert;
        }

        /// <summary>
        /// Setzen des Endalters inkl. Propagierung des Wertes an alle Bausteine, die diesen Wert benoetigen
        /// </summary>
        /// <param name="_endalter">Wert, der gesetzt werden soll</param>
        /// <param name="_hv">Das Hautprodukt (steuert u.A den Versicherungsbeginn)</param>
        /// <param name="_ep">Die ZVS, fuer die das gesetzt werden soll</param>
        /// <param name="_person">Die versicherte Person (ist bei selbst BU relevant)</param>
        public static void SetEndalter(int? _endalter, BT_Elementarprodukt _hv, BT_Elementarprodukt _ep, BT_Person _person)
        {
            // Nothing happens without module, person, main insurance and start date, because the
            // age at the start date is needed for the duration.
            if (_ep == null || _person == null || _hv == null || _hv.Beginn_DateTime == null)
            {
                return;
            }

            // Returning on an unchanged value ends the mutual calls with SetDauerVsOLUndDauer.
            if (_endalter == _ep.Endalter)
                return;
            
            _ep.Endalter = _endalter;

            // Example: end age 65 and age 30 at the main insurance start pass 35 years; that call
            // computes 30 + 35 = 65 again and the call back stops at the equality check. A null
            // end age yields a null duration.
            SetDauerVsOLUndDauer(_endalter - _person.Lebensalter(_hv.Beginn_DateTime.Value), _hv, _ep, _person);
        }

        /// <summary>
        /// Liefert das aktuell zugehörige Endalter eines Zusatzbausteines (der über kein HV verfügt)
        /// </summary>
        /// <param name="_ep">Die ZVS, fuer die das gesetzt werden soll</param>
        public static int? GetEndalter(BT_Elementarprodukt _ep)
        {
            // Null for a missing module; otherwise the stored end age, returned unchanged.
            int? wert = null;
            if (_ep != null)
            {
                wert = _ep.Endalter;
            }
            return wert;
        }

        /// <summary>
        /// Setzt die Dauer sowohl der Versicherungssumme (im Falle Rente/Kapital) oder Leistung (im Falle Rente/Kapital)
        /// </summary>
        /// <param name="_dauerJahre">Die Dauer in Jahren</param>
        /// <param name="_hv">Das Hautprodukt (steuert u.A den Versicherungsbeginn)</param>
        /// <param name="_ep">Der gewünschte Versicherungszweig</param>
        /// <param name="_person">Die Person</param>
        public static void SetDauerVsOLUndDauer(int? _dauerJahre, BT_Elementarprodukt _hv, BT_Elementarprodukt _ep, BT_Person _person)
        {

            if (_ep == null || _person == null || _hv == null || _hv.Beginn_DateTime == null)
            {
                return;
            }

            BT_VersicherungssummeOderLeistung vsumOderLeistung = _ep.VersicherungssummeOderLeistung.FirstOrDefault();
            if (vsumOderLeistung == null)
            {
                return;
            }
            // A single payment (Einmalig_6) has no payout duration, so Dauer is removed; otherwise
            // Dauer is created when needed and its LaufzeitJahre set.
            if (vsumOderLeistung.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                if (vsumOderLeistung.Dauer == null)
                {
                    vsumOderLeistung.Dauer = new BT_Dauer();
                }
                vsumOderLeistung.Dauer.LaufzeitJahre = _dauerJahre;
            }
            else
            {
                vsumOderLeistung.Dauer = null;
            }

            // Sets the module's own duration, then the end age as age at start plus years, e.g. 30
            // + 35 = 65; the call into SetEndalter stops at once if that end age is already
            // stored.
            _ep.SetDauer(_dauerJahre);
            SetEndalter(_person.Lebensalter(_hv.Beginn_DateTime.Value) + _dauerJahre, _hv, _ep, _person);
        }
       

        /// <summary>
        /// Setzt die Überschussverwendung aller weiteren ZVS, d.h. intern im Property UeberschussverwendungVorLeistung
        /// </summary>
        /// <param name="_text">Der gewünschte Text</param>
        /// <param name="_produkt">Das zugrundeliegende Produkt</param>
        /// <param name="_person">Die versicherte Person (ist nur bei selbst. BU relevant)</param>
        public static void SetAnlageUeberschuesse(string _text, BT_Produkt _produkt, BT_Person _person)
        {
            // The same text is written to every module from GetListeWeitereZvs; with no modules
            // nothing changes.
            foreach (BT_Elementarprodukt ep in GetListeWeitereZvs(_produkt, _person))
            {
                if (string.IsNullOrEmpty(_text))
                {
                    ep.UeberschussverwendungVorLeistung = null;
                }
                else
                {
                    // An empty text, an unknown text, or an item that is not a
                    // BT_EnumUeberschussverwendungBasis (the as cast gives null) all end as null
                    // on the module.
                    BT_EnumItem item = BT_EnumUeberschussverwendungErweitert.GetEnumItem(_text);

                    if (item != null)
                    {
                        ep.UeberschussverwendungVorLeistung = item as BT_EnumUeberschussverwendungBasis;
                    }
                    else
                    {
                        ep.UeberschussverwendungVorLeistung = null;
                    }
                }
            }
        }

        /// <summary>
        /// Liefert den Wert der Überschussverwendung der weiteren ZVS zurück
        /// </summary>
        /// <param name="_produkt">Das zugrundeliegende Produkt</param>
        /// <param name="_person">Die versicherte Person (ist nur bei selbst. BU relevant)</param>
        public static string GetAnlageUeberschuesse(BT_Produkt _produkt, BT_Person _person)
        {
            List<BT_Elementarprodukt> liste = GetListeWeitereZvs(_produkt, _person);


            if (liste == null || liste.Count() == 0)
            {
                // Es ist kein weiterer Baustein vorhanden, nichts tun
                return null;
            }

            // Only the first module is read, matching GetBestehendeUeberschussVerwendung.
            BT_EnumUeberschussverwendungBasis ueberschussVerwendung = liste.FirstOrDefault().UeberschussverwendungVorLeistung;

            if (ueberschussVerwendung == null || ueberschussVerwendung.Wert == null)
            {
                return null;
            }

            // The Wert text has the same form as the Schluessel of the selection entries, so it
            // can be matched against the list from AnlageUeberschuesseListe.
            return ueberschussVerwendung.Wert.ToString();

        }


        #region statische Felder

        /// <summary>
        /// Builds a new list on each access, in this order. Bonusrente and BonusrenteBeitragsabzug
        /// share the Bonusrente_10 key, so a FirstOrDefault lookup by that key returns Bonusrente.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> AlleAuswahleintraegeUeberschuss
        {
            get
            {
                return new List<BT_AuswahlEintrag<string>>
                {
                    InvestBonus,
                    VerzinslicheAnsammlung,
                    Bonusrente,
                    Beitragsabzug,
                    BonusrenteBeitragsabzug
                };
            }
        }


        /// <summary>
        /// Each of these getters builds a new entry on every call, so entries are compared by
        /// Schluessel, not by reference.
        /// </summary>
        public static BT_AuswahlEintrag<string> InvestBonus
        {
            get
            {
                return new BT_AuswahlEintrag<string>(BT_EnumUeberschussverwendungBasis.Investmentanlage_12.Wert.ToString(),
                                                     "Invest-Bonus");
            }
        }

        public static BT_AuswahlEintrag<string> VerzinslicheAnsammlung
        {
            get
            {
                return new BT_AuswahlEintrag<string>(BT_EnumUeberschussverwendungBasis.Ansammlung_00.Wert.ToString(),
                                                     "verzinsliche Ansammlung");
            }
        }


        public static BT_AuswahlEintrag<string> Bonusrente
        {
            get
            {
                return new BT_AuswahlEintrag<string>(BT_EnumUeberschussverwendungBasis.Bonusrente_10.Wert.ToString(),
                                                     "Bonusrente");
            }
        }


        public static BT_AuswahlEintrag<string> Beitragsabzug
        {
            get
            {
                return new BT_AuswahlEintrag<string>(BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08.Wert.ToString(),
                                                     "Beitragsabzug");
            }
        }

        /// <summary>
        /// Same key as Bonusrente; only the label differs.
        /// </summary>
        public static BT_AuswahlEintrag<string> BonusrenteBeitragsabzug
        {
            get
            {
                return new BT_AuswahlEintrag<string>(BT_EnumUeberschussverwendungBasis.Bonusrente_10.Wert.ToString(),
                                                     "Bonusrente/Beitragsabzug");
            }
        }

        #endregion


    }
}

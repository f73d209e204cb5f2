/*
 * Manages the occupational-disability supplements (BUZ) of a product and runs the tariff
 * optimisation for a pension commitment (Zusage). The BUZ helpers find or create supplement
 * elements, choose their surplus use from the investment strategy, remove them, and attach
 * calculation presets linked to benefit entries by a fresh GUID. RechneTarifoptimierung rebuilds
 * the optimisation presets, corrects and checks them, and calls Optimierungsmodul. On success it
 * swaps TAA's sales product for the result and reports hints; otherwise it converts result strings
 * into messages. HgbRechnungszins reads a rate table from a CSV file, and KapitalWandler is
 * created once on first access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.LebenTOP;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_VorgabeBerechnung = SYRIVO.Net.DM.Bipro.Leben.BT_VorgabeBerechnung;

namespace SYRIVO.Net.BL.BAV
{
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice, IBT_BiproWebservice, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Returns the first premium-waiver element of produkt, creating and appending a KomfortBU
        /// one for the insured person's PartnerID if none exists. Found and new elements alike then
        /// get the main insurance's Endalter and product group EeB, with Ablauf_DateTime and Dauer
        /// cleared.
        /// </summary>
        private BT_ArbeitskraftAbsicherung GetBuzBeitragsbefreiung(BT_Produkt produkt)
        {
            BT_Person versichertePerson = VersichertePerson;
            BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();
            BT_ArbeitskraftAbsicherung buz =
                produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().
                    FirstOrDefault(
                        x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
            if (buz == null)
            {
                buz = new BT_ArbeitskraftAbsicherung
                          {
                              IstHauptversicherung = false,
                              VersichertePerson = new BT_VersichertePerson {PartnerID = versichertePerson.PartnerID},
                              Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                              Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung
                          };
                produkt.Elementarprodukt.Add(buz);
            }
            // Runs for found elements too, so repeated calls keep the waiver's end age in step
            // with the main insurance.
            buz.Endalter = hauptVersicherung.Endalter;
            buz.Produktgruppe = BT_ST_Produktgruppe.EeB;
            buz.Ablauf_DateTime = null;
            buz.Dauer = null;

            return buz;
        }

        /// <summary>
        /// Sets the pre-benefit surplus use of the BUZ pension element from the Taldaza financing
        /// strategy of the BAV product's Auslagerung.
        /// </summary>
        private void SetBuzUeberschussverwendungTaldaza()
        {
            BT_Produkt produkt = BavProdukt();
            BT_Auslagerung auslagerung = produkt == null ? null : produkt.GetAuslagerung();
            // GetAuslagerung is called only when produkt exists, so the null test guards the
            // later steps against a missing product or Auslagerung.
            if (produkt == null || auslagerung == null)
                return;

            BT_AnlagestrategieInfo anlagestrategieTaldaza =
                BT_AnlagestrategieInfo.Create(auslagerung.FinanzierungTaldaza);
            BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();
            BT_ArbeitskraftAbsicherung buz = GetBuzRente(produkt);
            // Without a strategy, the main insurance's setting is copied. Sicherheit and Rendite
            // map to accumulation, and RenditeInvest maps to investment. Any other key leaves the
            // BUZ's current value untouched.
            if (anlagestrategieTaldaza == null)
                buz.UeberschussverwendungVorLeistung = hauptVersicherung.UeberschussverwendungVorLeistung;
            else if (
                anlagestrategieTaldaza.Schluessel == BT_AnlagestrategieInfo.Sicherheit.Schluessel ||
                anlagestrategieTaldaza.Schluessel == BT_AnlagestrategieInfo.Rendite.Schluessel)
                buz.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
            else if (anlagestrategieTaldaza.Schluessel == BT_AnlagestrategieInfo.RenditeInvest.Schluessel)
                buz.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Investmentanlage_12;
        }


        /// <summary>
        /// Sets the given BUZ's pre-benefit surplus use for the Raldator product and does nothing
        /// if either that product or buz is null. Unlike the Taldaza variant, every branch assigns
        /// a value.
        /// </summary>
        private void SetBuzUeberschussverwendungRaldator(BT_ArbeitskraftAbsicherung buz)
        {
            BT_Produkt produkt = GetRaldatorProdukt();
            if (produkt == null || buz == null)
                return;

            BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();
            BT_Auslagerung auslagerung = produkt.GetAuslagerung();
            BT_AnlagestrategieInfo anlagestrategie = null;
            // When HatBolz is true, premium offsetting applies regardless of any financing
            // strategy.
            if (produkt.HatBolz())
                buz.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
            else
            {
                if (auslagerung != null && auslagerung.FinanzierungRaldator != null)
                    anlagestrategie = BT_AnlagestrategieInfo.Create(auslagerung.FinanzierungRaldator);
                // Without a strategy, the main insurance's value is copied. Sicherheit and Balance
                // map to premium offsetting, and every other key maps to accumulation.
                if (anlagestrategie == null)
                    buz.UeberschussverwendungVorLeistung = hauptVersicherung.UeberschussverwendungVorLeistung;
                else if(anlagestrategie.Schluessel == BT_AnlagestrategieInfo.Sicherheit.Schluessel ||
                    anlagestrategie.Schluessel == BT_AnlagestrategieInfo.Balance.Schluessel)
                    buz.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                else
                    buz.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
            }
        }

        /// <summary>
        /// Removes only the first pension-type BUZ element, if one exists. An absent element is not
        /// an error.
        /// </summary>
        private void LoescheBuzRente(BT_Produkt produkt)
        {
            BT_ArbeitskraftAbsicherung buzRente =
                produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().
                    FirstOrDefault(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            if (buzRente != null)
                produkt.Elementarprodukt.Remove(buzRente);
        }

        /// <summary>
        /// Removes only the first premium-waiver BUZ element, if one exists, and does nothing
        /// otherwise.
        /// </summary>
        private void LoescheBuzBeitragsbefreiung(BT_Produkt produkt)
        {
            BT_ArbeitskraftAbsicherung buzBb =
                produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().
                    FirstOrDefault(
                        x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
            if (buzBb != null)
                produkt.Elementarprodukt.Remove(buzBb);
        }

        /// <summary>
        /// Adds a guaranteed-pension preset as a monthly euro amount. A new VorgabeBerechnung on
        /// the product and a new benefit entry on buzR share one GUID string (ReferenzAufObjektID
        /// and ObjektID), which is what ties the two together. Each call adds a further pair;
        /// existing entries are kept.
        /// </summary>
        private void SetVorgabeBerechnungInvalidenleistungBetrag(BT_Produkt produkt,
                                                                 BT_ArbeitskraftAbsicherung buzR,
                                                                 decimal betrag)
        {
            // Rounded with Runde. For example, 1000 becomes 12001/12 = 1000.0833…, stored as
            // 1000.08.
            betrag = Runde(betrag);
            BT_VorgabeBerechnung vb = new BT_VorgabeBerechnung
                                          {
                                              ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                                              Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                                              ReferenzAufObjektID = Guid.NewGuid().ToString()
                                          };
            produkt.VorgabeBerechnung.Add(vb);
            BT_VersicherungssummeOderLeistung vl = new BT_VersicherungssummeOderLeistung
                                                       {
                                                           ArtID =
                                                               BT_EnumVersicherungssummeOderLeistungBasis.
                                                                   GarantierteRente,
                                                           Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                                                           Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                                                           Wert = betrag,
                                                           Auszahlungsweise = BT_ST_Zahlungsweise.Monatsleistung,
                                                           ObjektID = vb.ReferenzAufObjektID
                                                       };
            buzR.VersicherungssummeOderLeistung.Add(vl);
        }

        /// <summary>
        /// Same pairing as the amount variant, but the value is a percentage taken unrounded, with
        /// no currency set.
        /// </summary>
        private void SetVorgabeBerechnungInvalidenleistungProzent(BT_Produkt produkt,
                                                                  BT_ArbeitskraftAbsicherung buzR,
                                                                  decimal prozent)
        {
            BT_VorgabeBerechnung vb = new BT_VorgabeBerechnung
                                          {
                                              ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                                              Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                                              ReferenzAufObjektID = Guid.NewGuid().ToString()
                                          };
            produkt.VorgabeBerechnung.Add(vb);
            BT_VersicherungssummeOderLeistung vl = new BT_VersicherungssummeOderLeistung
                                                       {
                                                           ArtID =
                                                               BT_EnumVersicherungssummeOderLeistungBasis.
                                                                   GarantierteRente,
                                                           Werteinheit = BT_ST_Werteinheit.Prozent_10,
                                                           Wert = prozent,
                                                           Auszahlungsweise = BT_ST_Zahlungsweise.Monatsleistung,
                                                           ObjektID = vb.ReferenzAufObjektID
                                                       };
            buzR.VersicherungssummeOderLeistung.Add(vl);
        }

        /// <summary>
        /// Rundet einen Wert auf das nächste Zwölftel auf und danach auf zwei Nachkommastellen.
        /// </summary>
        /// <param name="wert">der zu rundende Wert, kann null sein</param>
        /// <returns>der gerundete Wert, bei Eingabe null 0</returns>
        private decimal Runde(decimal? wert)
        {
            // A null input skips both steps, so the result is 0.
            decimal ret = 0;
            if (wert.HasValue)
            {
                // Adding 1 before Floor raises an exact twelfth by a full twelfth. For example,
                // 100 gives Floor(1201)/12 = 100.0833…, then 100.08, and 10.05 gives
                // Floor(121.6)/12 = 10.0833…, then 10.08.
                ret = Math.Floor(wert.Value*12+1)/12;
                ret = Math.Round(ret, 2);
            }
            return ret;
        }


        #region Public-Properties

        /// <summary>
        /// Lazily creates the capital-to-pension converter from TarifBegrenzungen as it is on first
        /// access. The cached instance in kapitalWandler is reused afterwards and never rebuilt.
        /// </summary>
        protected BT_UmwandlungKapitalRente KapitalWandler
        {
            get
            {
                if (kapitalWandler == null)
                {
                    kapitalWandler = new BT_UmwandlungKapitalRente(this.TarifBegrenzungen);
                }
                return kapitalWandler;
            }
        }

        /// <summary>
        /// Reads "HGB-Zins-Entwicklung.csv" from GutachtenPfadAusConfig on every access. It returns
        /// the rate for the current month, else the nearest earlier month's rate, else the nearest
        /// later one, else null.
        /// </summary>
        protected decimal? HgbRechnungszins
        {
            get
            {
                Tuple<int, decimal> priorTuple = null;
                Tuple<int, decimal> nextTuple = null;

                try
                {
                    using (FileStream fs = new FileStream(Path.Combine(GutachtenPfadAusConfig, "HGB-Zins-Entwicklung.csv"), 
                        FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        // Encodes a month as month + 12 × year, so consecutive months differ by 1
                        // even across a year boundary: December of year y gives 12 + 12y and
                        // January of y+1 gives 1 + 12(y+1).
                        int monat = DateTime.Today.Month + DateTime.Today.Year * 12;
                        // Peek returns -1 at the end of the stream, which ends the loop.
                        while (sr.Peek() > 0)
                        {
                            string s = sr.ReadLine();
                            string[] entry = null;
                            if (s != null) entry = s.Split(';');
                            // Lines with fewer than two ';' fields, a first field that is not two
                            // '/'-separated integers, or an unparsable rate are skipped. Fields
                            // after the second are ignored. decimal.TryParse uses the current
                            // culture here.
                            if (entry != null && entry.Count() >= 2)
                            {
                                string[] hDate = entry[0].Split('/');
                                if (hDate.Count() == 2)
                                {
                                    int i;
                                    int j;
                                    if (Int32.TryParse(hDate[0], out i) && Int32.TryParse(hDate[1], out j))
                                    {
                                        decimal hZins;
                                        if (decimal.TryParse(entry[1], out hZins))
                                        {
                                            // The first part is treated as the month and the
                                            // second as the year, matching the key for today.
                                            int futureKey =  i + j * 12;
                                            // An exact match returns at once, so later lines are
                                            // not read.
                                            if (futureKey == monat)
                                            {
                                                return hZins;
                                            }
                                            // Keeps the latest earlier month. If two lines share a
                                            // key, the first one read stays, because the
                                            // comparison is strict.
                                            if (futureKey < monat)
                                            {
                                                if (priorTuple == null || priorTuple.Item1 < futureKey)
                                                {
                                                    priorTuple = new Tuple<int, decimal>(futureKey, hZins);
                                                }
                                            }
                                            // Keeps the earliest later month, used only when no
                                            // earlier month exists.
                                            if (monat < futureKey)
                                            {
                                                if (nextTuple == null || futureKey < nextTuple.Item1)
                                                {
                                                    nextTuple = new Tuple<int, decimal>(futureKey, hZins);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (priorTuple != null)
                    {
                        return priorTuple.Item2;
                    }
                    if (nextTuple != null)
                    {
                        return nextTuple.Item2;
                    }
                    return null;
                }
                catch (Exception)
                {
                    // Any failure, such as a missing file, an unreadable path or arithmetic
                    // overflow, yields null rather than an exception.
                    return null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs the tariff optimisation for the BAV commitment. It returns true only when the
        /// optimiser produced an Ergebnis. Messages are appended to meldungen. The
        /// Altersleistungsbeginn is restored on both the success and the failure path after the
        /// checks.
        /// </summary>
        public bool RechneTarifoptimierung(List<IBT_Meldung> meldungen)
        {
            BT_Produkt topProdukt = BavProdukt();
            // Without a product, BAV data, commitment or optimisation object, nothing is changed
            // and false is returned.
            if ((null == topProdukt) || (null == topProdukt.BAV) || (null == topProdukt.BAV.Zusage) || (null == topProdukt.BAV.Zusage.TarifOptimierung))
                return false;
            
            BT_Zusage zusage = topProdukt.BAV.Zusage;
            BT_TarifOptimierung tarifOptimierung = zusage.GetTarifOptimierung(false);

            BT_Person person = VersichertePerson;
            // Side effect: the co-insured person is set to the spouse or partner before presets
            // are built.
            MitVersichertePerson = EhegatteBzwLebenspartner;

            // Kept so the commitment's original benefit start can be put back after optimisation,
            // when AltersleistungAendern says it may be changed.
            BT_AltersleistungsBeginn historischerAltersleistungsbeginn = zusage.AltersleistungsBeginn;
            bool bAltersleistungsBeginnÄndern = AltersleistungAendern(zusage, historischerAltersleistungsbeginn);

            // Presets are rebuilt from scratch on every run, so old ones never mix with the new
            // ones.
            tarifOptimierung.Vorgabe.Clear();
            if (tarifOptimierung.ArtID == BT_ST_TopArt.Leistung)
            {
                // In benefit-oriented mode, widow provisions use the survivor method and every
                // other provision the age/invalidity method. Otherwise every provision goes
                // through the present-value method.
                foreach (BT_Versorgung versorgung in zusage.Versorgung)
                {
                    if (versorgung is BT_WitwenVersorgung)
                        SetzeVerlaufLeistungsorientiertHinterbliebenen(zusage, versorgung);
                    else
                        SetzeVerlaufLeistungsorientiertAlterInvaliden(zusage, versorgung);
                }
            }
            else
            {
                foreach (BT_Versorgung versorgung in zusage.Versorgung)
                    SetzeVerlaufBarwertorientiert(zusage, versorgung, bAltersleistungsBeginnÄndern);
            }

            // Only actuarial financing corrects the benefits. Every other financing type,
            // including unset values, only corrects negative amounts.
            switch (zusage.TarifOptimierung.AusfinanzierungArt)
            {
                case BT_ST_AusfinanzierungArt.versicherungsmathematisch:
                    KorrigiereLeistungen(zusage);
                    break;
                default:
                    KorrigiereNegativenBetrag(zusage);
                    break;
            }
            BerechneWaisenrente(zusage);
            KorrigiereBuEndalterTop(this.BeitragszahldauerGewuenscht, tarifOptimierung, topProdukt, person);
            SetzeBisexTarife(tarifOptimierung, topProdukt, person);
            
            // If the pre-checks report an error, every message from them, not just errors, is
            // passed on and the optimiser is not run.
            List<IBT_Meldung> tmp = PruefungenVorTop(zusage, VersichertePerson, topProdukt.BAV.Zusagedatum_DateTime);
            if (tmp.HatFehler())
            {
                foreach (var bta_meldung in tmp)
                    meldungen.Add(bta_meldung);
            }
            else
            {
                // When the BUZ maximum entry age is exceeded, all age-provision presets are
                // dropped before optimising.
                if (IstBuzHoechsteintrittsalterUeberschritten(zusage))
                {
                    zusage.TarifOptimierung.Vorgabe.RemoveAll(x => x.ArtID == SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart.Alter);
                }

                // Only the first Ergebnis counts. resultlist holds the optimiser's text output,
                // which is used only when there is no result.
                var resultlist =  new Optimierungsmodul(true).Optimiere(TAA, AktuellerBenutzer);
                var ergebnis = tarifOptimierung.Ergebnis.FirstOrDefault();
                if (null != ergebnis)
                {
                    var kalkulationsprodukt = ergebnis.Verkaufsprodukt;
                    // TAA's sales products are replaced by the single product from the result.
                    TAA.Verkaufsprodukt.Clear();
                    TAA.Verkaufsprodukt.Add(kalkulationsprodukt);

                    // BavProdukt is read again after the swap. The commitment is attached to it
                    // and Ergebnis is cleared.
                    BT_Produkt produkt = BavProdukt();
                    produkt.BAV.Zusage = zusage;
                    produkt.BAV.Zusage.TarifOptimierung.Ergebnis = null;

                    // Document requests that pointed at the old product's ID are redirected to the
                    // ID of the product now returned by BavProdukt.
                    foreach (BT_Dokumentanforderung dokz in
                        Daten.Dokumentanforderung.Where(x => x.ProduktID == topProdukt.ID))
                        dokz.ProduktID = produkt.ID;

                    if (bAltersleistungsBeginnÄndern)
                        zusage.AltersleistungsBeginn = historischerAltersleistungsbeginn;

                    // Only hint-type messages from the pre-checks are reported on success.
                    foreach (var meldung in tmp.Where(x => x.ArtID == BT_ST_Meldungsart.Hinweis))
                        meldungen.Add(meldung);

                    return true;
                }

                // Users with developer view get the check hints plus every optimiser line prefixed
                // with "TOP: ".
                if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                {
                    foreach (var meldung in tmp.Where(x => x.ArtID == BT_ST_Meldungsart.Hinweis))
                        meldungen.Add(meldung);

                    foreach (string s in resultlist)
                        meldungen.Add(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "TOP: " + s));
                }
                else
                {
                    if (resultlist != null && resultlist.Count > 0)
                    {
                        // Other users see one generic hint when every line reports a disallowed
                        // tariff level, or the line itself when there is exactly one non-blank
                        // line. Any other output yields no message.
                        if (resultlist.All(x => x.Contains("Tarifstufe (Rabatt) nicht erlaubt.")))
                        {
                            meldungen.Add(BT_MeldungsFactory.Instance.
                                GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null,
                                              "Es existiert kein passender Tarif, die Tarifstufe ist nicht erlaubt."));
                        }
                        else if(resultlist.Count==1 && !string.IsNullOrWhiteSpace(resultlist[0]))
                        {
                            meldungen.Add(BT_MeldungsFactory.Instance.
                                GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, resultlist[0]));
                        }
                    }
                }
            }
            if (bAltersleistungsBeginnÄndern)
                zusage.AltersleistungsBeginn = historischerAltersleistungsbeginn;

            return false;
        }

        #region Verwaltung der Rückxzudeckenden Leistung
        /// <summary>
        /// Ermittelt die zu deckende Betragsrente in Abhängigkeit von der rückzudeckenden Leistung.
        /// </summary>
        protected void BerechneRueckzudeckendeLeistung()
        {
            // Each provision type present in the commitment is processed independently. Without a
            // commitment, nothing happens.
            BT_Zusage zusage = GetZusage(false);
            if (null == zusage)
                return;
            if (zusage.HatAltersversorgung())
                BerechneRueckzudeckendeLeistungAlter(zusage);
            if (zusage.HatInvalidenversorgung())
                BerechneRueckzudeckendeLeistungInvalide(zusage);
            if (zusage.HatWitwenversorgung())
            {
                decimal? betrag;
                // The death-benefit amount returned through betrag is not used here.
                BerechneRueckzudeckendeLeistungTod(zusage,out betrag);
            }
        }
        /// <summary>
        /// Computes the amount to be reinsured for the age provision and stores it in
        /// RuckzudeckendeLeistung as well as returning it.
        /// </summary>
        private decimal BerechneRueckzudeckendeLeistungAlter(BT_Zusage zusage) 
        {
            BT_AltersVersorgung av = zusage.GetVersorgung<BT_AltersVersorgung>(false);
            // The flag passed to BerechneRzd is true only when the age benefit is paid as an
            // annuity.
            decimal betrag = BerechneRzd<BT_AltersVersorgung>(zusage, av.Auszahlungsweise == BT_ST_Zahlungsweise.InFormEinerBetragsrente, av.Betrag, false);
            av.RuckzudeckendeLeistung = betrag;
            return betrag;
        }

        #endregion
    }
}

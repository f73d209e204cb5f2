/*
 * Calculates social insurance and tax for a person's provisioning within a partial steuer
 * calculator class. It writes new product contributions and contract contributions into the yearly
 * entries of a net course, then runs social insurance and tax over a year range.
 * SozVersAufVersorgung sums existing and new provisioning components into four monthly assessment
 * bases. It caps those bases at the monthly health insurance ceiling and derives employee health
 * and care contributions. It stores the results, and for one provisioning type pension and
 * unemployment shares, in the person's provisioning sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.SteuerRechner
{
    public partial class BT_SteuerRechner: BT_Basis
    {

        /// <summary>
        /// Has an empty body here, so calling it on this class does nothing; being internal
        /// virtual, a derived class can supply the calculation for a single course entry.
        /// </summary>
        internal virtual void CalcSteuerAusSteuersatz(BT_Person person, BT_Person partnerZurPerson, BT_Verlaufseintrag verlaufseintrag)
        {
        }
        /// <summary>
        /// Maps the customer to the spouse or life partner and that partner back to the customer,
        /// using == on the two references; any other person yields null.
        /// </summary>
        internal BT_Person GetPartnerZurPerson(BT_Person _person)
        {
            BT_Person kunde = this.KundeAlsPerson;
            // The partner is read only when a customer exists; without a customer both are null,
            // so even a null argument returns null.
            BT_Person ehePartner = kunde != null ? this.EhegatteBzwLebenspartner : null;

            BT_Person ergebnis = null;
            if (_person == kunde)
            {
                ergebnis = ehePartner;
            }
            else if (_person == ehePartner)
            {
                ergebnis = kunde;
            }
            return ergebnis;
        }

        #region Neue Rentenbeitraege
        /// <summary>
        /// neue Beiträge und neue Renten in Neue Versorgung amnoch im Netto-Verlauf schreiben
        /// </summary>
        private void SchreibeNeueRentenbeitraegeInNettoverlauf(BT_NettoVerlauf nettoVerlauf, IEnumerable<string> gewuneschteProduktIDs, BT_ST_Zahlungsweise steuerBetrachtungsweise,
                                                               out bool mitBasisRente, out bool mitBav, out int? beginnJahr, out int? endeJahr)
        {
            // The out values start empty; beginnJahr and endeJahr stay null if no product yields
            // any contribution entry.
            mitBasisRente = false;
            mitBav = false;
            beginnJahr = null;
            endeJahr = null;

            // This baseline course is read only to copy gross income into the entries written
            // below; if it is null, income is left as it is.
            BT_NettoVerlauf bestandsVerlauf = AnalyseDaten.GetNettoVerlaufOhneVersorgung();

            // Records each year written during this call, so an existing entry's contributions are
            // cleared only the first time a year is met; later products for the same year are
            // appended instead of wiping earlier ones.
            List<int> zusammenJahre = new List<int>();

            foreach (string gewuenschtesProduktID in gewuneschteProduktIDs)
            {
                bool beitragDesPartners = false;
                // The ID is looked up among the main products first; only when that fails is the
                // further product list tried, and a hit there marks the contribution as the
                // partner's.
                BT_Produkt produkt = TAA.GetProdukt(gewuenschtesProduktID) as BT_Produkt;
                if (produkt == null)
                {
                    produkt = TAA.GetWeiteresProdukt(gewuenschtesProduktID) as BT_Produkt;
                    if (produkt != null)
                    {
                        beitragDesPartners = true;
                    }
                }

                if (produkt != null)
                {
                    BT_ST_RechtlicheGestaltung? rechtlicheGestaltung = produkt.GetRechtlicheGestaltung();
                    // Basis pension takes precedence: a basis pension product never sets mitBav,
                    // even if IstBav would be true.
                    if (rechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BasisRente)
                    {
                        mitBasisRente = true;
                    }
                    else if (produkt.IstBav())
                    {
                        mitBav = true;
                    }

                    BT_TerminWert.BT_Zeitraum gesbetrzeitraum = BT_TerminWert.BT_Zeitraum.Kalenderjahr;
                    // In a monthly tax view the contributions are fetched per month within the
                    // calendar year; any other view uses whole calendar years.
                    if (steuerBetrachtungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                    {
                        gesbetrzeitraum = BT_TerminWert.BT_Zeitraum.MonatImKalenderjahr;
                    }

                    List<BT_TerminWert> mtwBeitraege = produkt.BeitraegeAnno(gesbetrzeitraum, true);
                    foreach (BT_TerminWert ganzesJahr in mtwBeitraege)
                    {
                        // Entries are keyed by view and year only, so in the monthly view the
                        // contribution values for a year all go into that year's single entry.
                        BT_Verlaufseintrag vlEintrag = nettoVerlauf.GetVerlaufseintrag(steuerBetrachtungsweise, ganzesJahr.Termin.Year);
                        if (vlEintrag == null)
                        {
                            vlEintrag = new BT_Verlaufseintrag 
                            { 
                                Zeitraum = steuerBetrachtungsweise, 
                                Jahr = ganzesJahr.Termin.Year 
                            };
                            nettoVerlauf.Verlaufseintrag.Add(vlEintrag);
                        }
                        else if (!zusammenJahre.Contains(ganzesJahr.Termin.Year))
                        {
                            // Drops contributions left from an earlier run before this call's
                            // first contribution for the year is added.
                            vlEintrag.Versorgungsbeitrag.Clear();
                        }

                        // Every term value becomes a one-off contribution, whatever the product's
                        // own payment mode, carrying the employee amount and the employer share of
                        // that term.
                        BT_Versorgungsbeitrag versorgungsbeitrag = new BT_Versorgungsbeitrag
                            {
                                ArtID = rechtlicheGestaltung,
                                Betrag = ganzesJahr.Wert,
                                AGBetrag = ganzesJahr.WertAG,
                                Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
                                BeginnMonat = produkt.GetBeginnMonat()
                            };
                        if (beitragDesPartners)
                        {
                            versorgungsbeitrag.BeitragDesPartners = true;
                        }

                        vlEintrag.Versorgungsbeitrag.Add(versorgungsbeitrag);

                        // A year may be added more than once; only membership is ever tested, so
                        // duplicates do no harm.
                        zusammenJahre.Add(ganzesJahr.Termin.Year);

                        if (bestandsVerlauf != null)
                        {
                            BT_Verlaufseintrag bestandsEintrag = bestandsVerlauf.GetVerlaufseintrag(steuerBetrachtungsweise, ganzesJahr.Termin.Year);
                            if (bestandsEintrag != null)
                            {
                                // Overwrites the entry's gross income with the baseline value for
                                // the same view and year, so entries created here also receive
                                // income.
                                vlEintrag.Bruttoeinkommen = bestandsEintrag.Bruttoeinkommen;
                            }
                        }
                    }


                    // The range widens over all products: the earliest first year and the latest
                    // last year win. If one list runs from year Y to Y+15 and another from Y+2 to
                    // Y+20, the results are Y and Y+20.
                    if (mtwBeitraege.Any())
                    {
                        // 1-Jahres-Schnittmenge!
                        if (!beginnJahr.HasValue || beginnJahr.Value > mtwBeitraege.First().Termin.Year)
                        {
                            beginnJahr = mtwBeitraege.First().Termin.Year;
                        }

                        if (!endeJahr.HasValue || endeJahr.Value < mtwBeitraege.Last().Termin.Year)
                        {
                            endeJahr = mtwBeitraege.Last().Termin.Year;
                        }
                    }
                }
            }
        }
        #endregion

        #region NeueVersorgung schreiben
        /// <summary>
        /// Schreiben der Netto-Verlauf-Werte in die Rechenzeilen
        /// </summary>
        private void SchreibeVersorgungsbeitraegeInNettoverlauf(BT_GewuenschterVertrag _gewuenschterVertrag, BT_LebenVertrag _lebenVertrag,
                                                                BT_NettoVerlauf _nettoVerlauf, BT_ST_Zahlungsweise _steuerBetrachtungsweise, DateTime _steuerTermin, bool _istPartner)
        {
            // All contributions land in the entry for the tax term's year, which is created if the
            // course lacks it.
            BT_Verlaufseintrag vMonat = _nettoVerlauf.GetVerlaufseintrag(_steuerBetrachtungsweise, _steuerTermin.Year);
            if (vMonat == null)
            {
                vMonat = new BT_Verlaufseintrag { Zeitraum = _steuerBetrachtungsweise, Jahr = _steuerTermin.Year };
                _nettoVerlauf.Verlaufseintrag.Add(vMonat);
            }


            if (_gewuenschterVertrag != null)
            {
                // Contributions are appended without clearing, so a repeated call for the same
                // year adds them again.
                foreach (BT_Versorgungsbeitrag x in _gewuenschterVertrag.BelegeVersorgungsbeitraege(_steuerBetrachtungsweise, _istPartner))
                {
                    vMonat.Versorgungsbeitrag.Add(x);
                }
            }

            if (_lebenVertrag != null)
            {
                // The entry itself is handed over, and the extension method adds the life
                // contract's contribution to it for the given view and partner flag.
                BT_DMErweiterungenAnalysePartnerDaten.BelegeVersorgungsbeitrag(vMonat, _lebenVertrag, _steuerBetrachtungsweise, _istPartner);
            }
        }
        #endregion

        #region SteuerberechnungsMethoden
        /// <summary>
        /// Bestimmt auf Basis der übergebenen Verläufe (Ist- und ggf. Neue Versorgung) den Steuerbetrag für die Hauptperson.
        /// </summary>
        private IBT_Meldung BerechneSteuerUndSozVers(BT_Person person, BT_NettoVerlauf nettoVerlauf, DateTime steuerTermin, int beginnJahr, int endeJahr, BT_ST_Zahlungsweise steuerBetrachtungsweise, bool partner)
        {
            // Social insurance is calculated only when the person is not handled by the
            // approximation through taxable income; tax is calculated in both cases.
            if (!person.NaeherungsrechnungDurchZve())
            {
                CalcSozVers(person.PartnerID, nettoVerlauf, steuerTermin.Month, beginnJahr, endeJahr, steuerBetrachtungsweise, partner);
                // Only in the annual view and for the main person is the partner's social
                // insurance added as well, and only if that partner has any income.
                if (steuerBetrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1 && !partner)
                {
                    BT_Person partnerZurPerson = GetPartnerZurPerson(person);
                    if (partnerZurPerson != null && partnerZurPerson.Einkommen.Any())
                    {
                        CalcSozVers(partnerZurPerson.PartnerID, nettoVerlauf, steuerTermin.Month, beginnJahr, endeJahr, steuerBetrachtungsweise, true);
                    }
                }
            }
            // Tax is calculated for the given person alone, over the same month, year range and
            // view as the social insurance above.
            return CalcSteuer(person.PartnerID, nettoVerlauf, steuerTermin.Month, beginnJahr, endeJahr, steuerBetrachtungsweise);
        }
        #endregion


        /// <summary>
        /// Berechnet die Sozialversicherungsbeiträge auf die Versorgungsleistungen der Person zum übergebenen Termin
        /// und legt sie in der Versorgungssumme der gewünschten Versorgungsart ab.
        /// </summary>
        /// <param name="termin">gewünschter Starttermin einer Versorgungzusage</param>
        /// <param name="partnerID">PartnerID, für die gerechnet wird</param>
        /// <param name="versArt">Art der Versorgung</param>
        /// <param name="neueVersorgungen">ggf. ein Select auf BT_AnalysePartnerDaten.Varianten.VorhandeneVersorgung</param>
        /// <param name="artGewichteterWert">welcher gewichtete Wert der vorhandenen Versorgung verwendet wird</param>
        public void SozVersAufVersorgung(DateTime termin, 
                                         string     partnerID, 
                                         BT_ST_Versorgungsart versArt, 
                                         IEnumerable<BT_VorhandenerVersorgungsbaustein> neueVersorgungen,
                                         BT_GewichteterWert artGewichteterWert)
        {
            // A missing or non-person partner ends the call with an exception before any sum is
            // touched.
            BT_Person gewuenschterPartner = Daten.GetPartner(partnerID) as BT_Person;

            //Gewählter Partner ist gültige Person
            if (gewuenschterPartner == null)
            {
                throw new NullReferenceException("interner Fehler: BT_SteuerRechner.SozVersAufVersorgung(..) benötigt gültige BiPRO-Person mit gewünschter ID");
            }

            //Person hat gültige AnalysePartner-Daten
            BT_AnalysePartnerDaten partnerDaten = gewuenschterPartner.GetAnalysePartnerDaten();
            if (partnerDaten == null)
            {
                throw new NullReferenceException("interner Fehler: BT_SteuerRechner.SozVersAufVersorgung(..) benötigt BiPRO-Person mit gültigen AnalysePartnerDaten");
            }

            // Four monthly assessment bases: statutory pensions, bAV lump sums (kept as the full
            // amount), bAV and public service supplementary pensions, and all other components.
            decimal bemessungsEntgeltAG = 0, bemessungsEntgeltAGHefD = 0, bemessungsEntgeltAGpflegeV = 0, bemessungsEntgeltAGkringV = 0;

            // The existing provisioning is locked while filtered and summed; the filter keeps only
            // components subject to the requested provisioning type.
            lock (partnerDaten.VorhandeneVersorgung)
            {
                //vorhandeneVersorgung nach BAV entsprechend SozVersArt aufteilen
                List<BT_Versorgungsbaustein> vangBav = partnerDaten.VorhandeneVersorgung.Where(x => x.HatSozialVersicherung(versArt)).ToList();//Copy

                // For the Grund type the filtered list is passed to
                // GrvBuBausteinFuerKompassAustauschen before summing, so the sums use the list as
                // it leaves that call.
                if (versArt == BT_ST_Versorgungsart.Grund)
                {
                    GrvBuBausteinFuerKompassAustauschen(partnerDaten, vangBav);
                }

                foreach (BT_Versorgungsbaustein vs in vangBav)
                {
                    BT_GesetzlicherVersorgungsbaustein vsDrv = vs as BT_GesetzlicherVersorgungsbaustein;
                    BT_VorhandenerVersorgungsbaustein vsDeger = vs as BT_VorhandenerVersorgungsbaustein;
                    // A component without a payout mode is treated as monthly.
                    BT_ST_Zahlungsweise zahlweise = vs.Auszahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8;

                    decimal wert;
                    // The weighted value is chosen by the argument and falls back to the plain
                    // value, then to 0.
                    switch (artGewichteterWert)
                    {
                        case BT_GewichteterWert.Heute:
                            wert = vs.GewichteterWertHeute ?? vs.Wert ?? 0;
                            break;
                        case BT_GewichteterWert.Rentenbeginn:
                            wert = vs.GewichteterWertRentenBeginn ?? vs.Wert ?? 0;
                            break;
                        default:
                            wert = vs.Wert ?? 0;
                            break;
                    }

                    if (vsDrv != null)
                    {
                        // Statutory components are turned into a monthly figure: if IntZahlweise
                        // returns 4 for a quarterly payout of 900, 900 * 4 / 12 = 300 per month.
                        bemessungsEntgeltAG += wert * BT_DatenAllgemein.IntZahlweise(zahlweise) / 12;
                    }
                    else if (vsDeger != null)
                    {
                        // The lump-sum test must come before the general bAV test, or bAV capital
                        // payments would be counted as monthly pensions. Components that are
                        // neither statutory nor existing provisioning add nothing.
                        if (vsDeger.IstBav() && vs.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                        {//Kapitalleistung der bAV
                            bemessungsEntgeltAGHefD += wert;
                        }
                        else if (vsDeger.IstBav() || vsDeger.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD)
                        {
                            bemessungsEntgeltAGkringV += wert * BT_DatenAllgemein.IntZahlweise(zahlweise) / 12;
                        }
                        else
                        {
                            bemessungsEntgeltAGpflegeV += wert * BT_DatenAllgemein.IntZahlweise(zahlweise) / 12;
                        }
                    }
                } 
            }


            // New provisioning without a value is skipped. Its plain value is used, with no
            // weighting, and it is sorted by the same bAV rules; there is no separate public
            // service branch here.
            if (neueVersorgungen != null)
            {
                lock (neueVersorgungen)
                {
                    //alle relevanten Neuen Versorgungen
                    foreach (BT_VorhandenerVersorgungsbaustein nv in neueVersorgungen.Where(x => x.HatSozialVersicherung(versArt) 
                                                                                               && x.Wert.HasValue))
                    {
                        decimal wert = nv.Wert ?? 0;
                        BT_ST_Zahlungsweise zahlweise = nv.Auszahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8;

                        if (nv.IstBav() && nv.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                        {   //Kapitalleistung der bAV
                            bemessungsEntgeltAGHefD += wert;
                        }
                        else if (nv.IstBav())
                        {
                            bemessungsEntgeltAGkringV += wert * BT_DatenAllgemein.IntZahlweise(zahlweise) / 12;
                        }
                        else
                        {
                            bemessungsEntgeltAGpflegeV += wert * BT_DatenAllgemein.IntZahlweise(zahlweise) / 12;
                        }
                    } 
                }
            }

            // Health and care contributions are computed only for statutory insured persons. With
            // statutory data present, GesetzlichVersichert must be true, and null counts as not
            // insured; without that data, the person must not be privately insured.
            bool kvPvBerechnen = gewuenschterPartner.GesetzlicheKrankenversicherung != null
                                     ? gewuenschterPartner.GesetzlicheKrankenversicherung.GesetzlichVersichert == true
                                     : !gewuenschterPartner.IstPrivatKrankenVersichert();

            if (kvPvBerechnen)
            {
                // The monthly health insurance assessment ceiling for the term; it is reduced step
                // by step below as the bases use it up.
                decimal bemessungsgrenzeKVMax = BT_SozVers.BbgKV(termin, BT_ST_Zahlungsweise.Monatlich_8);

                // The care rate is the employee share plus, except for bAV_Abgabe_SteuerFrei, the
                // employer share.
                decimal beitragssatzPflegeVAN = BT_SozVers.BeitragssatzPflegeAN(termin, this.PartnerListe, partnerID);
                if (versArt != BT_ST_Versorgungsart.bAV_Abgabe_SteuerFrei)
                {
                    beitragssatzPflegeVAN += BT_SozVers.BeitragssatzPflegeAG(termin, gewuenschterPartner);
                }
                // For the employee rate the general health rate is halved, while the full rate is
                // used for non-statutory sources; the special rate is added to both.
                decimal beitragssatzKVAN = BT_SozVers.BeitragssatzKV(termin, false) / 2 + BT_SozVers.SonderBeitragssatzKV(termin);
                decimal beitragssatzKVAG = BT_SozVers.BeitragssatzKV(termin, false) + BT_SozVers.SonderBeitragssatzKV(termin);

                if (gewuenschterPartner.GesetzlicheKrankenversicherung != null && gewuenschterPartner.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag > 0)
                {
                    // The monthly additional contribution is added to both rates only when its
                    // unit is percent or unset and the term lies in or after the year in the
                    // condition.
                    if ((!gewuenschterPartner.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit.HasValue
                         || gewuenschterPartner.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit == BT_ST_Berechnungseinheit.Prozent_10)
                        && termin.Year >= 2015)
                    {
                        beitragssatzKVAN += gewuenschterPartner.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value;
                        beitragssatzKVAG += gewuenschterPartner.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value;
                    }
                }

                if (gewuenschterPartner.GesetzlicheKrankenversicherung == null || gewuenschterPartner.GesetzlicheKrankenversicherung.Pflichtig != false)
                {
                    // The base of other components counts only when the statutory data says
                    // explicitly that the person is not liable; missing data or any other value
                    // clears it.
                    bemessungsEntgeltAGpflegeV = 0;
                }


                // Bases are capped in order: statutory first, then bAV, then others. With a
                // ceiling of 5000, statutory 3000 and bAV 2500, statutory stays 3000, bAV is cut
                // to the remaining 2000, lump sum and other bases become 0, and nothing remains.
                if (bemessungsEntgeltAG > bemessungsgrenzeKVMax)
                {
                    bemessungsEntgeltAG = bemessungsgrenzeKVMax;
                    bemessungsEntgeltAGHefD = 0;
                    bemessungsEntgeltAGpflegeV = 0;
                    bemessungsEntgeltAGkringV = 0;
                }
                bemessungsgrenzeKVMax -= bemessungsEntgeltAG;

                if (bemessungsEntgeltAGkringV > bemessungsgrenzeKVMax)
                {
                    bemessungsEntgeltAGkringV = bemessungsgrenzeKVMax;
                    bemessungsEntgeltAGHefD = 0;
                    bemessungsEntgeltAGpflegeV = 0;
                }
                bemessungsgrenzeKVMax -= bemessungsEntgeltAGkringV;

                if (bemessungsEntgeltAGpflegeV > bemessungsgrenzeKVMax)
                {
                    bemessungsEntgeltAGpflegeV = bemessungsgrenzeKVMax;
                }


                decimal beitragKVAN = 0;
                decimal beitragPVAN;
                // A bAV lump sum replaces the monthly calculation entirely; the monthly bases are
                // then not charged.
                if (bemessungsEntgeltAGHefD > 0)
                {
                    //Kapitalleistung auf 120 Monate verteilt
                    if (bemessungsEntgeltAGHefD < BT_SozVers.GeringfuegigkeitsGrenze(termin, BT_ST_Zahlungsweise.Jaehrlich_1) * 10)
                    {
                        // Lump sums below ten times the annual threshold are free, so both
                        // contributions come to 0.
                        bemessungsEntgeltAGHefD = 0;
                    }
                    // The lump sum is spread over 120 months at the full health rate: 60000 / 120
                    // = 500, at 16 percent that is 80.00 per month.
                    beitragKVAN = Math.Round(bemessungsEntgeltAGHefD / 120 * beitragssatzKVAG / 100, 2);
                    beitragPVAN = Math.Round(bemessungsEntgeltAGHefD / 120 * beitragssatzPflegeVAN / 100, 2);
                }
                else
                {
                    // A monthly bAV base below the monthly threshold is not charged.
                    if (bemessungsEntgeltAGkringV < BT_SozVers.GeringfuegigkeitsGrenze(termin, BT_ST_Zahlungsweise.Monatlich_8))
                    {
                        bemessungsEntgeltAGkringV = 0;
                    }

                    // For bAV_Abgabe_SteuerFrei no health contribution is charged, so beitragKVAN
                    // stays 0 and only care is computed.
                    if (versArt != BT_ST_Versorgungsart.bAV_Abgabe_SteuerFrei)
                    {
                        // Statutory pensions carry the employee health rate, other sources the
                        // full rate; each part is rounded to cents before adding.
                        beitragKVAN = Math.Round(bemessungsEntgeltAG * beitragssatzKVAN / 100, 2);
                        beitragKVAN += Math.Round(bemessungsEntgeltAGkringV * beitragssatzKVAG / 100, 2);
                        beitragKVAN += Math.Round(bemessungsEntgeltAGpflegeV * beitragssatzKVAG / 100, 2);
                    }

                    beitragPVAN = Math.Round(bemessungsEntgeltAG * beitragssatzPflegeVAN / 100, 2);
                    beitragPVAN += Math.Round(bemessungsEntgeltAGkringV * beitragssatzPflegeVAN / 100, 2);
                    beitragPVAN += Math.Round(bemessungsEntgeltAGpflegeV * beitragssatzPflegeVAN / 100, 2);
                }


                // Results are kept only if the person has a provisioning sum of this type;
                // otherwise the computed values are discarded.
                BT_VersorgungsSumme sumBaustein = partnerDaten.GetVersorgungsSumme(versArt);
                if (sumBaustein != null)
                {
                    if (sumBaustein.NettoBerechnungsDaten == null)
                    {
                        sumBaustein.NettoBerechnungsDaten = new BT_Nettoeinkommen();
                    }
                    sumBaustein.NettoBerechnungsTermin_DateTime = termin;

                    // A lump-sum payout mode is kept; any other mode is set to monthly.
                    if (sumBaustein.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        sumBaustein.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                    }

                    if (versArt != BT_ST_Versorgungsart.SteuerFrei_DKonto)
                    {
                        // The stored health rate is the full rate when only non-statutory sources
                        // are charged and the employee rate when only statutory ones are; in mixed
                        // or empty cases no rate is stored.
                        if ((bemessungsEntgeltAGkringV > 0 || bemessungsEntgeltAGHefD > 0) && bemessungsEntgeltAG == 0)
                        {
                            sumBaustein.NettoBerechnungsDaten.SetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit, beitragKVAN, beitragssatzKVAG);
                        }
                        else if (bemessungsEntgeltAG > 0 && bemessungsEntgeltAGkringV == 0 && bemessungsEntgeltAGHefD == 0)
                        {
                           sumBaustein.NettoBerechnungsDaten.SetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit, beitragKVAN, beitragssatzKVAN);
                        }
                        else
                        {
                            sumBaustein.NettoBerechnungsDaten.SetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit, beitragKVAN, null);
                        }

                        sumBaustein.NettoBerechnungsDaten.SetSozialVersicherungAN(BT_ST_SozialversicherungArt.Pflege, beitragPVAN, beitragssatzPflegeVAN);                 
                    }
                }
            }




            //scheidet aus, wenn nicht versicherungspflichtige Arbeitnehmer
            if (versArt != BT_ST_Versorgungsart.bAV_Abgabe_SteuerFrei || gewuenschterPartner.IstAngestellt() == false || bemessungsEntgeltAG <= 0)
            {
                // Pension and unemployment shares are added only for bAV_Abgabe_SteuerFrei, when
                // IstAngestellt does not report false and a positive statutory base remains after
                // capping.
                return;
            }

            // Half of each statutory rate is taken as the employee share and applied to the capped
            // statutory base, rounded to cents.
            decimal beitragssatzGRVAN = BT_SozVers.BeitragssatzGrv(termin) / 2;
            decimal beitragssatzARVAN = BT_SozVers.BeitragssatzArbeitslos(termin) / 2;
            decimal beitragRVAN = Math.Round(bemessungsEntgeltAG * beitragssatzGRVAN / 100, 2);
            decimal beitragARVAN = Math.Round(bemessungsEntgeltAG * beitragssatzARVAN / 100, 2);



            BT_VersorgungsSumme aktuellerElementarBaustein = partnerDaten.GetVersorgungsSumme(versArt);
            if (aktuellerElementarBaustein == null)
            {
                // Without a provisioning sum for this type the pension shares are not stored.
                return;
            }

            if (aktuellerElementarBaustein.NettoBerechnungsDaten == null)
            {
                aktuellerElementarBaustein.NettoBerechnungsDaten = new BT_Nettoeinkommen();
            }
            aktuellerElementarBaustein.NettoBerechnungsTermin_DateTime = termin;
            // Unlike the health branch above, the payout mode is always set to monthly here, even
            // for a lump-sum sum.
            aktuellerElementarBaustein.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;

            //Verwaltung im AnalysePartner zu SummenBausteinen
            aktuellerElementarBaustein.NettoBerechnungsDaten.SetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente, beitragRVAN, beitragssatzGRVAN);
            aktuellerElementarBaustein.NettoBerechnungsDaten.SetSozialVersicherungAN(BT_ST_SozialversicherungArt.Rente, beitragARVAN, beitragssatzARVAN);
        }
    }
}

/*
 * Estimates the income tax on a partner's retirement provisions of one kind and stores it as a
 * monthly amount on that kind's provision total, for use in a net-income calculation.
 * SteuerAufVersorgung first collects the matching entries from the partner's analysis data. For
 * old-age and supplementary provisions it also turns each existing life-insurance contract into a
 * provision entry and drops the recorded entries those contracts replace. The caller's new
 * provisions are then added. Each entry is taxed according to its type and legal form, the yearly
 * basic allowance is subtracted, and the assumed tax rate in old age converts the result.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Linq;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.SteuerRechner
{
    public partial class BT_SteuerRechner : BT_Basis
    {
        public void SteuerAufVersorgung(DateTime termin, string partnerID, BT_ST_Versorgungsart versArt, IEnumerable<BT_VorhandenerVersorgungsbaustein> neueVersorgungen, BT_GewichteterWert artGewichteterWert)
        {
            //// Person mit analysepartnerdaten holen. aktuell vorhandene Versorgung muss 
            //// existieren wg bestehender Verträge und neue Versorgungen nicht immer. 
            BT_Person person = Daten.GetPartner(partnerID) as BT_Person;
            // A partner that is missing or is not a BT_Person makes the `as` cast yield null, so
            // both cases end here with the same exception.
            if (person == null) throw new NullReferenceException("interner Fehler: BT_SteuerRechner.SteuerAufVersorgung(..) benötigt gültige BiPRO-Person");
            BT_AnalysePartnerDaten analyse = person.GetAnalysePartnerDaten();
            if (analyse == null) throw new NullReferenceException("interner Fehler: BT_SteuerRechner.SteuerAufPerson(..) benötigt gültige BiPRO-Analyse-Partner-Daten");
            //// Wenn Analyse leer ist, wurde noch nichts eingegeben, daher keine Steuerzahllast berechnen möglich
            if (!analyse.VorhandeneVersorgung.Any()) return;
            // Only these four provision kinds are taxed. Any other kind returns without writing a
            // result.
            if (versArt != BT_ST_Versorgungsart.Alter &&
                versArt != BT_ST_Versorgungsart.PERSV_AltersvsgBeamtenrecht &&
                versArt != BT_ST_Versorgungsart.PERSV_ZusatzbausteinVersorgung &&
                versArt != BT_ST_Versorgungsart.PERSV_EventuelleBeamtenversorgung) return;

            decimal steuer = 0.00M;

            // This is the age at the calculation date, with 67 as the fallback when no birth date
            // is stored. Later it serves as the default age for the yield share in the non-old-age
            // branch.
            int geburtsalter = person.Geburtsdatum_DateTime?.Lebensalter(termin) ?? 67;

            ////alle gültigen VorhandeneVersorgungen nach versArt heraussuchen
            List<BT_Versorgungsbaustein> versorgungen = analyse.VorhandeneVersorgung.Where(vers => vers.ArtID == versArt).ToList();

            //// Nun gibt es zwei Wege, wie die bestehenden Versorgungen in die Berechnung mit 
            //// einfließen. Einmal als ausgeschriebene BT_VorhandeneVersorgung mit einem Umweg
            //// und ganz einfach durch die bestehenden Verträge.

            if (versArt == BT_ST_Versorgungsart.Alter || versArt == BT_ST_Versorgungsart.PERSV_ZusatzbausteinVersorgung)
            {
                ////ausführlich spezifizierte BT_VorhandeneVersorgung holen
                if (versArt == BT_ST_Versorgungsart.PERSV_ZusatzbausteinVersorgung)
                {
                    // OfType skips statutory entries, so only recorded entries of kind Alter join
                    // the supplementary calculation. The query is deferred and is enumerated again
                    // by AddRange.
                    IEnumerable<BT_VorhandenerVersorgungsbaustein> zsVers = analyse.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>()
                   .Where(vers => vers.ArtID == BT_ST_Versorgungsart.Alter);
                    if (zsVers.Any())
                    {
                        versorgungen.AddRange(zsVers);
                    }
                }
                else
                {
                    // For old-age provisions the collected list goes to
                    // GrvBuBausteinFuerKompassAustauschen before the contracts are merged in.
                    GrvBuBausteinFuerKompassAustauschen(analyse, versorgungen);
                }

                ////alle bestehenden Versicherungen, die als Altersversorgung Wert gehen, muss ich mir besorgen.
                var privatVertraege = analyse.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(lVertrag => lVertrag.IstBav() == false);
                var bavs = analyse.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(lVertrag => lVertrag.IstBav() == true);

                //// gebrauche neue Liste mit den jenigen Versorgungsbausteinen, aus den bestehenden Verträgen ermittelten.
                List<BT_Versorgungsbaustein> instantVersos = new List<BT_Versorgungsbaustein>();
                // Each contract yields at most one entry, built from its first benefit. That
                // benefit must be for old age, must not be an expired pension and must have a
                // positive value.
                foreach (BT_LebenVertrag version in privatVertraege.Union(bavs))
                {
                    var leistBaustein = version.Leistung.FirstOrDefault(leist => leist.ArtID == BT_ST_Versorgungsart.Alter &&
                                                                                    leist.BuArtID != BT_ST_BuArtID.BUART_AbgelaufeneRente &&
                                                                                    leist.Wert > 0);
                    if (leistBaustein != null)
                    {
                        // Contract benefits without a payout mode are treated as monthly, matching
                        // the fallback used in the tax loop.
                        BT_VorhandenerVersorgungsbaustein vb = new BT_VorhandenerVersorgungsbaustein
                        {
                            ArtID = leistBaustein.ArtID,
                            Auszahlungsweise = leistBaustein.Auszahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8,
                            Waehrung = leistBaustein.Waehrung,
                            Wert = leistBaustein.Wert
                        };
                        if (version.BAV != null && version.BAV.Durchfuehrungsweg.HasValue)
                        {
                            // A pension commitment carrying the civil-law product attribute is
                            // mapped to RGEST_BuergerlRechtBAV. That form is taxed later by yield
                            // share, not in full like RGEST_EinzelvertragBAV.
                            if (version.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage && version.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.FPATTR_Buerg))
                            {
                                vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.RGEST_BuergerlRechtBAV;
                            }
                            else
                            {
                                // An execution path not listed in this switch leaves
                                // RechtlicheGestaltung null. Such an entry later adds no tax.
                                switch (version.BAV.Durchfuehrungsweg)
                                {

                                    case BT_ST_Durchfuehrungsweg.Pensionszusage:
                                        vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.RGEST_EinzelvertragBAV;
                                        break;
                                    case BT_ST_Durchfuehrungsweg.Direktversicherung:
                                        vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Direktversicherung3_63;
                                        break;
                                    case BT_ST_Durchfuehrungsweg.Pensionskasse:
                                        vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Pensionskasse;
                                        break;
                                    case BT_ST_Durchfuehrungsweg.Pensionsfonds:
                                        vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Pensionsfonds;
                                        break;
                                    case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                                        vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Unterstuetzungskasse;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // For contracts without occupational-pension data, the product
                            // attributes choose the legal form, checked in this order.
                            // RGEST_FondFlieisch is taxed in full, BasisRente by the statutory
                            // taxable share, and PrivateVersicherung by yield share.
                            if (version.Produktattribut.Contains(BT_ST_Produktattribut.PROATTR_Geschlossenekapitalanlage))
                            {
                                vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.RGEST_FondFlieisch;
                            }
                            else if (version.Produktattribut.Contains(BT_ST_Produktattribut.PROATTR_Geschlossenerfonds))
                            {
                                vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.BasisRente;
                            }
                            else
                            {
                                vb.RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.PrivateVersicherung;
                            }
                        }
                        // Only a benefit date in the future gets a description. It holds the whole
                        // years from now to that date in the form "BU-Dauer: N Jahre", which the
                        // tax loop parses back as the remaining term.
                        if (leistBaustein.Termin_DateTime.HasValue && leistBaustein.Termin_DateTime.Value > DateTime.Now)
                        {
                            vb.Beschreibung = "BU-Dauer: " + (DateTime.Now.Lebensalter(leistBaustein.Termin_DateTime.Value)) + " Jahre";
                        }
                        instantVersos.Add(vb);
                    }
                }
                // Contracts now stand in for the recorded entries of their own group. With both
                // groups present, only statutory entries are kept. With only private contracts,
                // recorded occupational entries are also kept. With only occupational contracts,
                // recorded non-occupational entries are also kept. With no contracts the list is
                // unchanged, and instantVersos is empty anyway.
                if (privatVertraege.Any() && bavs.Any())
                {
                    versorgungen = versorgungen.Where(vers => vers is BT_GesetzlicherVersorgungsbaustein).Union(instantVersos)
                                               .ToList();
                }
                else if (privatVertraege.Any())
                {
                    versorgungen = versorgungen.Where(vers => vers is BT_GesetzlicherVersorgungsbaustein || ((vers is BT_VorhandenerVersorgungsbaustein) && ((BT_VorhandenerVersorgungsbaustein)vers).IstBav()))
                                               .Union(instantVersos)
                                               .ToList();
                }
                else if (bavs.Any())
                {
                    versorgungen = versorgungen.Where(vers => vers is BT_GesetzlicherVersorgungsbaustein || ((vers is BT_VorhandenerVersorgungsbaustein) && !((BT_VorhandenerVersorgungsbaustein)vers).IstBav()))
                                               .Union(instantVersos)
                                               .ToList();
                }
            }

            // New provisions are added after the filtering, so they are never replaced by contract
            // entries. They are added for every provision kind.
            if (neueVersorgungen != null)
            {
                versorgungen.AddRange(neueVersorgungen);    ////die neueVersorgungen hinzufügen
            }
            foreach (BT_Versorgungsbaustein vers in versorgungen)
            {
                var grvBaustein = vers as BT_GesetzlicherVersorgungsbaustein;
                var pVers = vers as BT_VorhandenerVersorgungsbaustein;
                // Entries without a payout mode count as monthly.
                BT_ST_Zahlungsweise z = vers.Auszahlungsweise ?? BT_ST_Zahlungsweise.Monatlich_8;//// Nullable ausschließen

                decimal versorgungHoehe;
                 // The chosen weighted value falls back to the plain value, then to 0. For
                 // example, with Heute selected, GewichteterWertHeute null and Wert 1000, the
                 // amount used is 1000.
                 switch (artGewichteterWert)
                 {
                     case BT_GewichteterWert.Heute:
                         versorgungHoehe = vers.GewichteterWertHeute ?? vers.Wert ?? 0;break;
                     case BT_GewichteterWert.Rentenbeginn:
                           versorgungHoehe = vers.GewichteterWertRentenBeginn ?? vers.Wert ?? 0;break;
                     default: 
                           versorgungHoehe = vers.Wert ?? 0; break;
                 }

                ////wenn Versorgungsbaustein vom Typ BT_GesetzlicherVersorgungsbaustein ist, wird eine Beamtenpension voll,
                ////ansonsten mit dem steuerpflichtigen Anteil der GRV besteuert.
                if (grvBaustein != null)
                {
                    // A civil-servant pension is taxed in full. Any other statutory entry is taxed
                    // only by the statutory taxable share for the calculation year. Neither result
                    // is rounded, unlike the recorded-entry branches.
                    if (grvBaustein.BeamtenPension == true)
                    {
                        //// BA-GRV-Ansprüche
                        decimal steuerVersorgung = versorgungHoehe *
                                                              BT_DatenAllgemein.IntZahlweise(z);
                        steuer += steuerVersorgung; ////*100% einfach die Versorgungshöhe des BA addieren
                    }
                    else
                    {
                        decimal steuerVersorgung = BT_Steuergroessen.SteuerPflichtAnteilGrv(termin.Year) *
                                                              versorgungHoehe *
                                                              BT_DatenAllgemein.IntZahlweise(z);
                        steuer += steuerVersorgung;
                    }

                }
                else if (pVers != null)
                {
                    ////bei BT_VorhandenerVersorgungsbaustein
                    if (pVers.RechtlicheGestaltung != null)
                    {
                        // Recorded entries without a legal form, or with a form not listed in this
                        // switch, add nothing to the tax base.
                        switch (pVers.RechtlicheGestaltung)
                        {
                            case BT_ST_RechtlicheGestaltung.BasisRente:
                                decimal versorgungHP = BT_Steuergroessen.SteuerPflichtAnteilGrv(termin.Year) *
                                                       versorgungHoehe *
                                                       BT_DatenAllgemein.IntZahlweise(z);
                                versorgungHP = Math.Round(versorgungHP, 2);
                                steuer += versorgungHP;
                                break;
                            // These forms are taxed in full: the amount scaled by the payout mode.
                            case BT_ST_RechtlicheGestaltung.RGEST_EinzelvertragBAV:
                            case BT_ST_RechtlicheGestaltung.ZulagenRente:
                            case BT_ST_RechtlicheGestaltung.Direktversicherung3_63:
                            case BT_ST_RechtlicheGestaltung.Pensionskasse:
                            case BT_ST_RechtlicheGestaltung.Unterstuetzungskasse:
                            case BT_ST_RechtlicheGestaltung.RGEST_FondGesch:
                            case BT_ST_RechtlicheGestaltung.Pensionsfonds:
                            case BT_ST_RechtlicheGestaltung.RGEST_FondFlieisch:
                                decimal versorgung = versorgungHoehe * BT_DatenAllgemein.IntZahlweise(z);
                                steuer += versorgung;
                                break;
                            case BT_ST_RechtlicheGestaltung.RGEST_BuergerlRechtBAV:
                            case BT_ST_RechtlicheGestaltung.PrivateVersicherung:
                                //// hier wird auch Beschreibung zur Ermittlung der BU- bzw. Veräußerungsbeginns herangezogen
                                //// und nach Wert * Ertragsanteil gesteuert
                                if (versArt == BT_ST_Versorgungsart.Alter)
                                {
                                    // The old-age branch uses the private yield share by remaining
                                    // term. The term defaults to 35 and is replaced by the value
                                    // that Lebensalter gives from the calculation date to the
                                    // statutory pension start, if a birth date exists.
                                    int restLaufzeitBU = 35;

                                    if (person.Geburtsdatum_DateTime.HasValue)
                                    {
                                        restLaufzeitBU = termin.Lebensalter(BT_SozVers.GesetzlicherRentenBeginn(person.Geburtsdatum_DateTime.Value));
                                    }
                                    ////BU-Dauer noch aus Beschreibung ziehen
                                    if (!String.IsNullOrEmpty(vers.Beschreibung))
                                    {
                                        // The description only counts if splitting on single
                                        // spaces gives exactly three tokens. "BU-Dauer: 12 Jahre"
                                        // sets the term to 12. A double or trailing space gives
                                        // more tokens, and the earlier term is kept.
                                        var descriptionarr = vers.Beschreibung.Split(new char[] { ' ' });
                                        int intValue;
                                        if (descriptionarr.Count() == 3 && descriptionarr[0] == "BU-Dauer:" &&
                                            descriptionarr[2] == "Jahre" && Int32.TryParse(descriptionarr[1], out intValue))
                                        {
                                            restLaufzeitBU = intValue;
                                        }
                                    }

                                    decimal versorgungBU = BT_Steuergroessen.ErtragsanteilPrivateBU(restLaufzeitBU) *
                                                                     versorgungHoehe *
                                                                     BT_DatenAllgemein.IntZahlweise(z);
                                    versorgungBU = Math.Round(versorgungBU, 2);
                                    steuer += versorgungBU;
                                }
                                else
                                {
                                    ////Rentenbeginn aus Beschreibung ziehen
                                    int restLaufzeitAblaufReRen = geburtsalter;

                                    // For the other provision kinds, a description that parses as
                                    // a date replaces the default age with the age at that date.
                                    // This happens only when a birth date exists, which is also
                                    // when the default is the real age instead of 67.
                                    if (!String.IsNullOrWhiteSpace(vers.Beschreibung))
                                    {
                                        DateTime dtAblaufReRen;
                                        if (DateTime.TryParse(vers.Beschreibung, out dtAblaufReRen))
                                        {
                                            if (person.Geburtsdatum_DateTime.HasValue)
                                            {
                                                restLaufzeitAblaufReRen = person.Geburtsdatum_DateTime.Value.Lebensalter(dtAblaufReRen);

                                            }

                                        }
                                    }

                                    decimal versorgungAblaufReRen = BT_Steuergroessen.ErtragsanteilPrv(restLaufzeitAblaufReRen) *
                                                                    versorgungHoehe *
                                                                    BT_DatenAllgemein.IntZahlweise(z);
                                    versorgungAblaufReRen = Math.Round(versorgungAblaufReRen, 2);
                                    steuer += versorgungAblaufReRen;

                                }
                                break;
                        }
                    }
                }
            }
            
            //Grundfreibetrag abziehen
            steuer = Math.Max(0.00M, steuer - BT_Steuergroessen.Grundfreibetrag(termin.Year, BT_ST_Zahlungsweise.Jaehrlich_1));

            // The allowance has already been subtracted, and the tax base never drops below zero.
            // If the analysis has no total for this kind, the computed tax is discarded.
            BT_VersorgungsSumme vSumme = analyse.GetVersorgungsSumme(versArt);
            
            if (vSumme == null)
            {
                return;
            }
            // The net data object is created on first use, so the Steuer assignment at the end
            // always has a target.
            if (vSumme.NettoBerechnungsDaten == null)
            {
                vSumme.NettoBerechnungsDaten = new BT_Nettoeinkommen();
            }
            
            vSumme.NettoBerechnungsTermin_DateTime = termin;
            
            // Every mode other than quarterly, including null, is set to monthly. Afterwards the
            // total pays either quarterly or monthly. The stored tax below is a monthly figure in
            // both cases.
            if (vSumme.Auszahlungsweise != BT_ST_Zahlungsweise.Vierteljaehrlich_4 || vSumme.Auszahlungsweise == null)
            {
                vSumme.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
            }
                    
            //// angenommener Steuersatz im Alter in Prozent
            decimal kvakvzSatz = 30M;
                
            // Only for civil-servant pensions is the default rate of 30 written back to the
            // person. It is stored permanently and is used by later calls for any provision kind.
            if (versArt == BT_ST_Versorgungsart.PERSV_AltersvsgBeamtenrecht)
            {
                            
                //// einmalig eine BT_Einkommenssteuer erzeugen
                if (person.Einkommenssteuer == null)
                {
                    person.Einkommenssteuer = new BT_Einkommenssteuer();
                }
                if (person.Einkommenssteuer.AngenommenerSteuersatzImAlter == null)
                {
                    person.Einkommenssteuer.AngenommenerSteuersatzImAlter = kvakvzSatz;
                }
                
            }
                        
            // A rate already stored on the person always overrides the default of 30.
            if (person.Einkommenssteuer != null && person.Einkommenssteuer.AngenommenerSteuersatzImAlter != null)
            {
                kvakvzSatz = (decimal)person.Einkommenssteuer.AngenommenerSteuersatzImAlter;
            }
            // The yearly base is turned into a monthly tax by applying the rate as a percentage.
            // For example, a base of 12000 at 30 % gives 12000 × 30 × 0.01 / 12 = 300.00.
            vSumme.NettoBerechnungsDaten.Steuer = Math.Round(steuer * kvakvzSatz * 0.01M / 12, 2);
        }
    }
}

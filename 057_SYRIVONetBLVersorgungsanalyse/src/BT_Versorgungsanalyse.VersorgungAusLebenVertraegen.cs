/*
 * Rebuilds a person's existing-provision entries from their life insurance contracts.
 * VorhandeneVersorgungAusBestehendenLebenVertraegen makes sure the person has analysis data and
 * sets up a partner person. It then calls LoescheVorhandeneVersorgungAusBestehendenVertraegen to
 * remove previously derived entries and adds one new entry per usable benefit of each considered
 * life contract. Each benefit's possible monthly pension comes from BT_KapitalRente.MtlRente and
 * is stored both on the benefit and in the entry's Wert. The shared list VorhandeneVersorgung is
 * only changed inside a lock on that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.Versorgungsanalyse {
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis
    {
        /// <summary>
        /// Ermitteln zu der gegebenen Person im Datenbereich die dazu gehörenden Objekte
        /// für Gesetzliche Renten-, Raich-Riester- und BAV-Verträge
        /// </summary>
        /// <param name="person">BiPRO-Person, bei der die Verträge gesucht werden sollen</param>
        public void VorhandeneVersorgungAusBestehendenLebenVertraegen(BT_Person person)
        {
            // A null person ends the method without any change.
            if (person == null)
                return;

            // A missing data set is replaced by a new empty one and attached, so the person
            // carries analysis data from here on, even if the method returns at the contract check
            // below.
            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
            if (analysePartnerDaten == null)
            {
                analysePartnerDaten = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(analysePartnerDaten);
            }

            // wenn es sich um den Kunden handelt, die zugehorige Person aus ehegatteBzwLebenspartner holen.
            // wir verwenden immer diese PersonEhe und sichern sie uns
            BT_Person personEhe = null;
            // The partner is the spouse for the customer and the customer for the spouse. Any
            // other person gets no partner here and falls into the fallback below.
            if (person == Kunde)
                personEhe = EhegatteBzwLebenspartner;
            else if (person == EhegatteBzwLebenspartner)
                personEhe = KundeAlsPerson;

            // Die anderweitige Person wird nun geholt und auf Korrektheit
            //geprüft. Dies ist notwendig, um später den ehelichen Status verwenden zu können
            if (personEhe == null || personEhe.Geburtsdatum_DateTime == null || personEhe.Geschlecht == null)
            {
                // The fallback partner shares the person's birth date and takes the opposite sex.
                // If the person's sex is neither value, Geschlecht stays unset. The partner is
                // only used for the Riester calculation further down.
                personEhe = new BT_Person();
                personEhe.Geburtsdatum_DateTime = person.Geburtsdatum_DateTime;

                // fall es der selber Geschlecht ist, muss das Gegenangeschalt genommen werden
                if (person.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                    personEhe.Geschlecht = BT_ST_Geschlecht.Weiblich_2;
                else if (person.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                    personEhe.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
            }

            // This check comes after the partner setup but before deletion, so without a life
            // contract the old entries stay untouched.
            if (analysePartnerDaten.HatBestehendenLebenVertrag() == false)
                return;

            // noetigt, da currentversorgung auf null gesetzt.
            LoescheVorhandeneVersorgungAusBestehendenVertraegen(person);

            // The as-cast below skips every contract that is not a life contract.
            foreach (BT_BestehenderVertrag bestehenderVertragLebenImDatenbereich in analysePartnerDaten.BestehenderVertrag)
            {
                BT_LebenVertrag bestehenderLebenVertragImDatenbereich = bestehenderVertragLebenImDatenbereich as BT_LebenVertrag;

                if (bestehenderLebenVertragImDatenbereich != null)
                {
                    // Only an explicit false excludes a contract; a null flag counts as
                    // considered.
                    if (bestehenderLebenVertragImDatenbereich.VertragBeruecksichtigen.HasValue)
                        if (bestehenderLebenVertragImDatenbereich.VertragBeruecksichtigen.Value == false)
                            continue;

                    // The legal form defaults to private insurance. A BAV with a known route maps
                    // to its own form, and an unknown route keeps the default. Without a BAV
                    // route, either Riester attribute gives ZulagenRente.
                    BT_ST_RechtlicheGestaltung rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.PrivateVersicherung;
                    if (bestehenderLebenVertragImDatenbereich.BAV != null && bestehenderLebenVertragImDatenbereich.BAV.Durchfuehrungsweg != null)
                    {
                        switch (bestehenderLebenVertragImDatenbereich.BAV.Durchfuehrungsweg.Value)
                        {
                            case BT_ST_Durchfuehrungsweg.Pensionskasse:
                                // A Pensionskasse route is split again by IstDv40b.
                                if (bestehenderLebenVertragImDatenbereich.IstDv40b())
                                    rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Direktversicherung40b;
                                else
                                    rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Pensionskasse;
                                break;
                            case BT_ST_Durchfuehrungsweg.Pensionsfonds:
                                rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Pensionsfonds;
                                break;
                            case BT_ST_Durchfuehrungsweg.Pensionszusage:
                                rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Pensionszusage;
                                break;
                            case BT_ST_Durchfuehrungsweg.Direktversicherung:
                                rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Direktversicherung3_63;
                                break;
                            case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                                rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Unterstuetzungskasse;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (bestehenderLebenVertragImDatenbereich.Produktattribut.Contains(BT_ST_Produktattribut.Riesterrente_20))
                        rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.ZulagenRente;
                    else if (bestehenderLebenVertragImDatenbereich.Produktattribut.Contains(BT_ST_Produktattribut.Zulageuebertragung))
                        rechtlicheGestaltung = BT_ST_RechtlicheGestaltung.ZulagenRente;

                    foreach (BT_Leistungsbaustein leistung in bestehenderLebenVertragImDatenbereich.Leistung)
                    {
                        // A benefit without a type, or with a value of null or at most 0 (null is
                        // treated as 0), gets its monthly pension cleared and creates no entry.
                        if (leistung.ArtID == null || (leistung.Wert ?? 0) <= 0)
                        {
                            leistung.MoeglicheMonatlicheRente = null;
                            continue;
                        }

                        // Privat-bav-veträge ohne BU Leitung ausblenden, die 10-12 entfällt
                        if (leistung.ArtID == BT_ST_Versorgungsart.AltersvorsorgeBAV &&
                            leistung.BuArtID == BT_ST_BuArtID.KeinAbgleich)
                            continue;

                        // The entry starts at 0, in euro and monthly; its real value is added at
                        // the end of the loop body.
                        BT_VorhandenerVersorgungsbaustein vorhandeneVersorgung = new BT_VorhandenerVersorgungsbaustein
                        {
                            ArtID = leistung.ArtID,
                            RechtlicheGestaltung = rechtlicheGestaltung,
                            Wert = 0,
                            Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                            Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                        };

                        // The payout mode is copied so the null default further down does not
                        // change the benefit itself. The description check below still sees the
                        // raw value, so a null mode counts as not lump sum.
                        BT_ST_Zahlungsweise? auszahlungsweise = leistung.Auszahlungsweise;

                        // Only non-lump-sum benefits with a date get that date text as their
                        // description.
                        if (auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            if (leistung.Termin_DateTime != null)
                            {
                                vorhandeneVersorgung.Beschreibung = leistung.Termin;
                            }
                        }

                        // Summiere alle leistungen, die nun im selben baustein unterschiedlichste
                        // Auszahungsweisen besitzen
                        lock (analysePartnerDaten.VorhandeneVersorgung)
                        {
                            // The entry is added before its value is known; the later update
                            // changes the same object already in the list.
                            analysePartnerDaten.VorhandeneVersorgung.Add(vorhandeneVersorgung);
                        }

                        // Leistungsbaustein
                        {
                            // The pension start comes from the benefit and the statutory start
                            // from the desired retirement date. Both can be replaced below.
                            DateTime? rentenBeginnDatum = leistung.Termin_DateTime;
                            DateTime? gesetzlicherRentenBeginn = analysePartnerDaten.GewuenschterRentenbeginn_DateTime;

                            // For BAV and Riester benefits, both dates are set to the result of
                            // NaechsterMonatsErster, whatever the benefit says.
                            if (leistung.ArtID == BT_ST_Versorgungsart.AltersvorsorgeBAV ||
                                leistung.ArtID == BT_ST_Versorgungsart.RiesterRente)
                            {
                                gesetzlicherRentenBeginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                                rentenBeginnDatum = gesetzlicherRentenBeginn;
                            }
                            else
                            {
                                // Otherwise a missing desired start falls back to the statutory
                                // start computed from the birth date, and a benefit without its
                                // own date takes that start.
                                if (gesetzlicherRentenBeginn == null)
                                    gesetzlicherRentenBeginn = BT_SozVers.GesetzlicherRentenBeginn(person.Geburtsdatum_DateTime.Value);

                                if (rentenBeginnDatum == null)
                                {
                                    rentenBeginnDatum = gesetzlicherRentenBeginn;
                                }
                            }

                            // A benefit without a payout mode is calculated as monthly.
                            if (auszahlungsweise == null)
                                auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;

                            // Without a birth date the age stays 67, so it never triggers the
                            // under-60 rule below.
                            int lebensalter = 67;
                            if (person.Geburtsdatum_DateTime != null)
                                lebensalter = BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.Value, rentenBeginnDatum.Value);

                            // An Alter benefit whose start lies in the past or before age 60 gets
                            // 0. For example, a start at age 58 gives 0, while age 60 or more goes
                            // on to the payout-mode branches.
                            if (leistung.ArtID == BT_ST_Versorgungsart.Alter &&
                                (rentenBeginnDatum.Value < DateTime.Today || lebensalter < 60))
                            {
                                // die eigenen Rente M201.006 wird hier auf 0 gesetzt
                                // wo die Rente M201.006 berechnet wird siehe in cpIvVersorgungssituationAnzeigen() M201.006
                                leistung.MoeglicheMonatlicheRente = 0;
                            }
                            else if (leistung.ArtID == BT_ST_Versorgungsart.RiesterRente)
                            {
                                // A Riester benefit is calculated with the partner person rather
                                // than the person itself, using the statutory start, the benefit
                                // start and the person's discount and interest rates.
                                leistung.MoeglicheMonatlicheRente = BT_KapitalRente.MtlRente(personEhe, (DateTime)gesetzlicherRentenBeginn,
                                    leistung.Wert.Value, (BT_ST_Zahlungsweise)auszahlungsweise,
                                    (DateTime)rentenBeginnDatum, analysePartnerDaten.Abzinsung, analysePartnerDaten.Aufzinsung);
                            }
                            else if (auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                            {
                                // A monthly benefit is turned into a monthly pension for the
                                // person with the same two dates and rates.
                                leistung.MoeglicheMonatlicheRente = BT_KapitalRente.MtlRente(person, (DateTime)gesetzlicherRentenBeginn, leistung.Wert.Value,
                                    BT_ST_Zahlungsweise.Monatlich_8, (DateTime)rentenBeginnDatum, analysePartnerDaten.Abzinsung, analysePartnerDaten.Aufzinsung);
                            }
                            else if (auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                            {
                                // A lump sum gets 0 if the same contract also has a non-lump-sum
                                // benefit of the same type with a positive value, so that type is
                                // counted only through the pension. Otherwise the lump sum is
                                // converted into a monthly pension.
                                if (bestehenderLebenVertragImDatenbereich.Leistung.Any(
                                        leist => leist.Auszahlungsweise != BT_ST_Zahlungsweise.Einmalig_6
                                                 && leist.Wert > 0
                                                 && leist.ArtID == leistung.ArtID))
                                {
                                    // so wie in alter app für EM im falle einer rente vorhanden, keine Versorgungssituation
                                    leistung.MoeglicheMonatlicheRente = 0;
                                }
                                else
                                {
                                    leistung.MoeglicheMonatlicheRente = BT_KapitalRente.MtlRente(person, (DateTime)gesetzlicherRentenBeginn,
                                                leistung.Wert.Value, BT_ST_Zahlungsweise.Einmalig_6, (DateTime)rentenBeginnDatum,
                                                analysePartnerDaten.Abzinsung, analysePartnerDaten.Aufzinsung);
                                }
                            }
                        }

                        // Payout modes other than monthly and lump sum reach no branch above, so
                        // the benefit's earlier MoeglicheMonatlicheRente is added here unchanged.
                        vorhandeneVersorgung.Wert = vorhandeneVersorgung.Wert + leistung.MoeglicheMonatlicheRente;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the entries that the life-contract pass derives. It throws for a null person and
        /// does nothing without data or without a life contract.
        /// </summary>
        private static void LoescheVorhandeneVersorgungAusBestehendenVertraegen(BT_Partner person)
        {
            // These flags limit the removal of PrivateRente and BAV entries to persons who
            // actually have that kind of contract, so other entries of those types survive.
            bool mitPrivat_Vertr = false;
            bool mitBav_Vertr = false;

            if (person == null)
                throw new ArgumentNullException("person",
                    "interner Fehler: löscheVorhandeneVersorgungAusBestehendenVerträgen benötigt gültigie BiPRO-Person");

            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
            if (analysePartnerDaten == null || (analysePartnerDaten.HatBestehendenLebenVertrag() == false))
                return;

            mitPrivat_Vertr = analysePartnerDaten.HatBestehendenPrivatenLebenVertrag();
            mitBav_Vertr = analysePartnerDaten.HatBestehendenBavVertrag();

            // erst noch alle alten bestehenden Vertrags-VSB entfernen!
            // give locker to use the client thread
            lock (analysePartnerDaten.VorhandeneVersorgung)
            {
                // AltersvorsorgePrivat, Riester and Alter entries are always removed. The matches
                // are copied into a list first, so removing them does not change the sequence
                // being enumerated.
                foreach (BT_VorhandenerVersorgungsbaustein vorhandBaust in analysePartnerDaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().Where(
                    x => x.ArtID == BT_ST_Versorgungsart.AltersvorsorgePrivat
                    || x.ArtID == BT_ST_Versorgungsart.RiesterRente
                    || (mitPrivat_Vertr && x.ArtID == BT_ST_Versorgungsart.PrivateRente)
                    || (mitBav_Vertr && x.ArtID == BT_ST_Versorgungsart.AltersvorsorgeBAV)
                    || x.ArtID == BT_ST_Versorgungsart.Alter).ToList())
                {
                    // remove emtypy existing vest
                    analysePartnerDaten.VorhandeneVersorgung.Remove(vorhandBaust);
                }
            }
        }
    }
}

/*
 * Fills a BT_Stammsegment from the application data held in shared fields of the partial class:
 * hauptversicherung, produkt, antrag, verkaufsprodukt, the survival and death benefit rights, the
 * insured person, the policyholder, the payer and the agent. fuellenStamm works through a fixed
 * sequence of sections, and each section writes its own segment properties: end age and term,
 * payer end age and term, tariff contribution, payment rhythm, beneficiary codes, premium due
 * code, bank details, surplus key and increase rate, reinsurance number, annuity defaults, bundle
 * number and agency codes. Those shared fields must be set before the call, because most are
 * dereferenced without null checks. Several sections write nothing when their input is missing, so
 * the segment's earlier value then stays.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;

namespace BT_LebenToHost
{
    /* Diese Klasse befüllt die Segmente des VUD */

    public partial class BT_Hostdatenfuellen
    {
        #region Stammsegment

        /// <summary>
        /// Stammsegment füllen
        /// </summary>
        /// <param name="stammsegment"></param>
        public void fuellenStamm(BT_Stammsegment stammsegment)
        {
            #region Endalter

            // Contains is a plain substring test, so a tariff code matches anywhere in the main
            // insurance's Bezeichnung. Branches are tried in order and the first match wins: the
            // "..11" codes give 85 only together with IstFLV, the "..23" codes give 100, a
            // JuniorSchutzBrief with one provider takes the insurance's own end age, and
            // everything else gets 0.
            if ((hauptversicherung.Bezeichnung.Contains("2311") ||
                     hauptversicherung.Bezeichnung.Contains("2411") ||
                     hauptversicherung.Bezeichnung.Contains("2511") ||
                     hauptversicherung.Bezeichnung.Contains("2611")) &&
                hauptversicherung.IstFLV())
            {
                stammsegment.Endalter = 85;
            }
            else if (hauptversicherung.Bezeichnung.Contains("2323") ||
                     hauptversicherung.Bezeichnung.Contains("2423") ||
                     hauptversicherung.Bezeichnung.Contains("2523") ||
                     hauptversicherung.Bezeichnung.Contains("2623") ||
                     hauptversicherung.Bezeichnung.Contains("2723") ||
                     hauptversicherung.Bezeichnung.Contains("2823") ||
                     hauptversicherung.Bezeichnung.Contains("2923"))
            {
                stammsegment.Endalter = 100;
            }
            else if (hauptversicherung.IstJuniorSchutzBriefEinVersorger())
            {
                stammsegment.Endalter = Convert.ToDouble(hauptversicherung.Endalter);
            }
            else
            {
                stammsegment.Endalter = 0;
            }

            // The same seven "..23" codes used for the end age of 100 also force the term to 0.
            // This test comes before the product-type checks, so those codes get 0 whatever the
            // product type.
            if (hauptversicherung.Bezeichnung.Contains("2323") ||
                     hauptversicherung.Bezeichnung.Contains("2423") ||
                     hauptversicherung.Bezeichnung.Contains("2523") ||
                     hauptversicherung.Bezeichnung.Contains("2623") ||
                     hauptversicherung.Bezeichnung.Contains("2723") ||
                     hauptversicherung.Bezeichnung.Contains("2823") ||
                     hauptversicherung.Bezeichnung.Contains("2923"))
            {
                stammsegment.Dauer = 0;
            }
            else if (!hauptversicherung.IstNR() && !hauptversicherung.IstNCR() && !hauptversicherung.IstNRP() && !hauptversicherung.IstLeistungsdepot() &&
                     !hauptversicherung.IstPflegeRente() && hauptversicherung.Dauer != null)
            {
                stammsegment.Dauer = Convert.ToDouble(hauptversicherung.Dauer.LaufzeitJahre);
            }
            else
            {
                stammsegment.Dauer = 0;
            }

            // Zahlungsweise
            BT_ST_Zahlungsweise? zahlweise = hauptversicherung.GetZahlweise();

            // Only the first contribution entry is used. If the list is empty the result is null,
            // and the payer end age and payer term are then left unwritten unless the product is
            // NCR.
            BT_Beitrag beitrag = hauptversicherung.Beitrag.FirstOrDefault();

            #endregion

            #region Endalter Beitragszahlung und Dauer der Beitragszahlung

            // NCR products get 0 for both payer values, even when no contribution entry exists.
            if (hauptversicherung.IstNCR())
            {
                stammsegment.Endalter_Beitragzahler = 0;
                stammsegment.Dauer_Beitragzahler = 0;
            }
            else if (beitrag != null && beitrag.Dauer != null)
            {
                // For PflegeRente the payer end age is fixed at 0, and only the payment term comes
                // from the contribution.
                if (hauptversicherung.IstPflegeRente())
                {
                    stammsegment.Endalter_Beitragzahler = 0;
                    stammsegment.Dauer_Beitragzahler =
                        Convert.ToDouble(beitrag.Dauer.LaufzeitJahre);
                }
                else
                {
                    // The payer end age needs the insurance's end age and term. Without them only
                    // the payment term is written, in the else branch below.
                    if (hauptversicherung.Endalter != null && hauptversicherung.Dauer != null &&
                        hauptversicherung.Dauer.LaufzeitJahre != null)
                    {
                        // The difference between end age and term is the age at start. For
                        // example, end age 67 and term 37 give 30, and 25 payment years then give
                        // a payer end age of 55. If any operand is null, the lifted arithmetic
                        // yields null, which converts to 0.
                        int? dauerEndaltenDifferenz = hauptversicherung.Endalter -
                                                      hauptversicherung.Dauer.LaufzeitJahre;

                        int? endalter =
                            dauerEndaltenDifferenz + beitrag.Dauer.LaufzeitJahre;

                        int? abrufphaseJahre = hauptversicherung.GetAbrufphaseJahre();

                        // A null abrufphaseJahre makes the comparison false, so the else branch
                        // runs. For example, with a term of 37 and a drawdown phase of 5, payment
                        // covers 32 years. A contribution term of 25 differs from that, so this
                        // branch runs, and 32 would fall to the else branch.
                        if (abrufphaseJahre > 0 && hauptversicherung.Dauer.LaufzeitJahre - abrufphaseJahre !=
                            beitrag.Dauer.LaufzeitJahre)
                        {
                            stammsegment.Endalter_Beitragzahler = Convert.ToDouble(endalter);
                            // With a broken insurance year, the payer term is not written by this
                            // method, here or in the sibling branches.
                            if (!hauptversicherung.HatGebrochenesVersJahr())
                                stammsegment.Dauer_Beitragzahler =
                                    Convert.ToDouble(beitrag.Dauer.LaufzeitJahre);
                        }
                        else
                        {
                            // For TwinVest with a co-insured person, the end age is the age
                            // returned by Lebensalter for the co-insured's birth date, plus the
                            // payment years. The begin date comes from verkaufsprodukt, then
                            // produkt, then the main insurance. The cast to BT_Person and the
                            // final .Value need a person partner and a set begin date.
                            if (istTwinVest(hauptversicherung) && hauptversicherung.MitversichertePerson != null)
                            {
                                // Berechnung des Endalters aus Geburtsdatum + Dauer

                                stammsegment.Endalter_Beitragzahler =
                                    Convert.ToDouble(
                                        BT_AllgemeineFunktionen.Lebensalter(
                                            ((BT_Person)antrag.GetPartner(hauptversicherung.MitversichertePerson))
                                                .Geburtsdatum_DateTime.Value,
                                            verkaufsprodukt.Beginn_DateTime ??
                                            produkt.Beginn_DateTime ??
                                            hauptversicherung.Beginn_DateTime.Value) +
                                        beitrag.Dauer.LaufzeitJahre);
                            }
                            else
                            {
                                // Otherwise the start age plus payment years computed above is
                                // used.
                                stammsegment.Endalter_Beitragzahler = Convert.ToDouble(endalter);
                            }
                            if (!hauptversicherung.HatGebrochenesVersJahr())
                                stammsegment.Dauer_Beitragzahler =
                                    Convert.ToDouble(beitrag.Dauer.LaufzeitJahre);
                        }
                    }
                    else
                    {
                        if (!hauptversicherung.HatGebrochenesVersJahr())
                            stammsegment.Dauer_Beitragzahler = Convert.ToDouble(beitrag.Dauer.LaufzeitJahre);
                    }
                }
                // This runs after all the branches above, so for the "..23" codes it replaces any
                // payment term written there with 0, except for Bestattungsvorsorge.
                if (hauptversicherung.Bezeichnung.Contains("2323") ||
                    hauptversicherung.Bezeichnung.Contains("2423") ||
                    hauptversicherung.Bezeichnung.Contains("2523") ||
                    hauptversicherung.Bezeichnung.Contains("2623") ||
                    hauptversicherung.Bezeichnung.Contains("2723") ||
                    hauptversicherung.Bezeichnung.Contains("2823") ||
                    hauptversicherung.Bezeichnung.Contains("2923"))
                {
                    if (!hauptversicherung.IstBestattungsvorsorge())
                    {
                        stammsegment.Dauer_Beitragzahler = 0; //Zeiteinheit 0
                    }
                }
            }

            #endregion

            #region Tarifbeitrag (TBE) bzw. Talon (TA1-TA8)

            // For NP products whose name contains "11" or "12", the tariff contribution comes from
            // a pension history, taken from the main insurance first and from the product second.
            // Other products use the product's gross/net contribution. ArtID is matched by
            // comparing ToString text.
            if (hauptversicherung.IstNP())
            {
                if (hauptversicherung.Bezeichnung.Contains("11")
                    || hauptversicherung.Bezeichnung.Contains("12"))
                {
                    BT_Verlauf verlauf = hauptversicherung.Verlauf
                        .Where(verl => verl.ArtID.Wert.ToString() == BT_STE_LeistungsArtVerlaufEintragBasis.Rente.ToString())
                        .FirstOrDefault() ??
                        produkt.Verlauf
                        .Where(verl => verl.ArtID.Wert.ToString() == BT_STE_LeistungsArtVerlaufEintragBasis.Rente.ToString())
                        .FirstOrDefault();

                    // Only the history entry whose date equals the main insurance's begin date
                    // counts, and only the date part is compared. If there is no history or no
                    // matching entry, Tarifbeitrag is not written, and a matching entry with a
                    // null Betrag gives 0.
                    if (verlauf != null)
                    {
                        // Wenn zum Produktbeginn ein VE-Eintrag vorhanden ist,
                        // dann ist dieser Betrag der Tarifbeitrag
                        BT_VerlaufsEintrag eintrag = verlauf.Verlaufseintrag
                            .Where(verl => verl.Termin_DateTime.HasValue && hauptversicherung.Beginn_DateTime.HasValue
                                && verl.Termin_DateTime.Value.Date == hauptversicherung.Beginn_DateTime.Value.Date)
                                .FirstOrDefault();

                        if (eintrag != null)
                        {
                            stammsegment.Tarifbeitrag = Convert.ToDouble(eintrag.Betrag ?? 0);
                        }
                    }
                }
                else
                {
                    // A null gross/net contribution becomes 0 through the null-coalescing
                    // operator.
                    stammsegment.Tarifbeitrag = Convert.ToDouble(produkt.GetBruttoNettoBeitragWert() ?? 0);
                }
            }
            else
            {
                stammsegment.Tarifbeitrag = Convert.ToDouble(produkt.GetBruttoNettoBeitragWert() ?? 0);
            }

            #endregion

            #region Zahlungsrhytmus

            // Code "2610" gives 4 for istN products or capitalisation tariffs. Code "2616" gives 6
            // only for capitalisation tariffs. All others get 0.
            if ((istN(hauptversicherung, produkt) || hauptversicherung.IstKapitalisierungstarif()) &&
                hauptversicherung.Bezeichnung.Contains("2610"))
            {
                stammsegment.Zahlungsrhytmus = 4;
            }
            else if (hauptversicherung.IstKapitalisierungstarif() && hauptversicherung.Bezeichnung.Contains("2616"))
            {
                stammsegment.Zahlungsrhytmus = 6;
            }
            else
            {
                stammsegment.Zahlungsrhytmus = 0;
            }

            #endregion

            #region Erlebensfall Todesfall

            // Survival beneficiary: if no survival benefit right exists, the result is 10.
            // Otherwise the first matching rule in the order below decides, so Pensionskasse and
            // Direktversicherung take precedence over the beneficiary index.
            if (erlebensbezugsrecht != null)
            {
                if (produkt.IstPensionskasse())
                {
                    stammsegment.Erlebensfallbeguenstigung = 69;
                }
                else if (produkt.IstDirektversicherung())
                {
                    // For Direktversicherung the death code is set here and set again to the same
                    // value in the death section below. The survival code is written only when BAV
                    // data exists; without it, it is not assigned in this branch.
                    stammsegment.Todesfallbeguenstigung = 39;
                    if (produkt.BAV != null)
                    {
                        BT_ST_Finanzierungsform? form = produkt.BAV.Finanzierungsform;
                        // Both financing forms end up with the same mapping: an irrevocable right
                        // gives 69, and false or null gives 19. The second test reaches that
                        // mapping by the inverted condition.
                        if (form == BT_ST_Finanzierungsform.GehaltsumwandlungAuf2Schienen && form != null)
                        {
                            stammsegment.Erlebensfallbeguenstigung =
                                (erlebensbezugsrecht.UnwiderruflichesBezugsrecht == true) ? 69 : 19;
                        }
                        else if (form == BT_ST_Finanzierungsform.Arbeitgeberfinanziert && form != null)
                        {
                            stammsegment.Erlebensfallbeguenstigung =
                                (erlebensbezugsrecht.UnwiderruflichesBezugsrecht != true) ? 19 : 69;
                        }
                        else
                        {
                            // Any other financing form, including a null one, gets 69.
                            stammsegment.Erlebensfallbeguenstigung = 69; // keine der obigen Finanzierungsformen
                        }
                    }
                }
                else if (erlebensbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.Versicherungsnehmer_1 ||
                        hauptversicherung.IstSterbegeld()) // Erlebensfallbegünstigung bei Sterbegeld immer VN
                {
                    stammsegment.Erlebensfallbeguenstigung = 10;
                }
                else if (hauptversicherung.IstBieneMaja() && erlebensbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.KindEltern)
                {
                    stammsegment.Erlebensfallbeguenstigung = 18;
                }
                else if (erlebensbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.VersichertePerson_2)
                {
                    // Second insured person as beneficiary: 69 for NES products, 19 otherwise.
                    stammsegment.Erlebensfallbeguenstigung = produkt.IstNES() ? 69 : 19;
                }
                else if (produkt.IstBasisRente())
                {
                    stammsegment.Erlebensfallbeguenstigung = 10;
                }
                else
                {
                    stammsegment.Erlebensfallbeguenstigung = 17;
                }
            }
            else
            {
                stammsegment.Erlebensfallbeguenstigung = 10;
            }

            // Death beneficiary: Pensionskasse and Direktversicherung get fixed codes before the
            // death benefit right is looked at. Each index-specific rule below excludes
            // Sterbegeld, so Sterbegeld policies fall through to the irrevocable/Sterbegeld
            // branch.
            if (produkt.IstPensionskasse())
            {
                stammsegment.Todesfallbeguenstigung = 32;
            }
            else if (produkt.IstDirektversicherung())
            {
                stammsegment.Todesfallbeguenstigung = 39;
            }
            else if (todesbezugsrecht != null)
            {

                if (todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.Ehepartner &&
                    !hauptversicherung.IstSterbegeld())
                {
                    stammsegment.Todesfallbeguenstigung = 31;
                }
                else if (todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.Kind &&
                            !hauptversicherung.IstSterbegeld())
                {
                    stammsegment.Todesfallbeguenstigung = 26;
                }
                else if (todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.VersichertePerson_2 &&
                            !hauptversicherung.IstSterbegeld())
                {
                    // 20 when the insured person is also the policyholder, matched by PartnerID,
                    // and 21 otherwise.
                    if (versicherteperson.PartnerID == versicherungsnehmer.PartnerID)
                        stammsegment.Todesfallbeguenstigung = 20; // VN ist auch Versicherter
                    else
                        stammsegment.Todesfallbeguenstigung = 21;
                }
                else if (todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.KindEltern &&
                            !hauptversicherung.IstSterbegeld())
                {
                    // For KindEltern the co-insured person is compared with the policyholder
                    // instead of the insured person. With no co-insured person the result is 25.
                    if (hauptversicherung.MitversichertePerson != null &&
                        hauptversicherung.MitversichertePerson.PartnerID == versicherungsnehmer.PartnerID)
                        stammsegment.Todesfallbeguenstigung = 20; // VN ist auch Versicherter
                    else
                        stammsegment.Todesfallbeguenstigung = 25;
                }
                else if (todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.Versicherungsnehmer_1 &&
                            !hauptversicherung.IstSterbegeld())
                {

                    // The helper's answer decides the code: null or "versichertes Kind" gives 20,
                    // and any other text counts as a named beneficiary and gives 28.
                    string vorgabe = new BT_BezugsrechtfuerBieneMajaJuniorSchutzBriefHelper(antrag).GetBezugsrechtFuerTodesfallDesErstenVersichertenVersorgers();
                    if (vorgabe == null || vorgabe == "versichertes Kind")
                    {
                        stammsegment.Todesfallbeguenstigung = 20;
                    }
                    else // Namentlich benannt
                    {
                        stammsegment.Todesfallbeguenstigung = 28;
                    }
                }
                else if (todesbezugsrecht.UnwiderruflichesBezugsrecht == true || hauptversicherung.IstSterbegeld() ||
                        hauptversicherung.IstBestattungsvorsorge()) // unwiderruflich
                {
                    // Bestattungsvorsorge: 84 only when the beneficiary is SonstigerBerechtigter
                    // and has a non-empty Individualabzug, and 85 in every other case.
                    if (hauptversicherung.IstBestattungsvorsorge())
                    {
                        stammsegment.Todesfallbeguenstigung =
                            todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.SonstigerBerechtigter
                            && !string.IsNullOrEmpty(todesbezugsrecht.Individualabzug)
                            ? 84
                            : 85; // für Bestattungsvorsorge
                    }
                    else
                    {
                        // An irrevocable right gives 78. The else path is reached only for
                        // revocable Sterbegeld.
                        if (todesbezugsrecht.UnwiderruflichesBezugsrecht == true)
                        {
                            stammsegment.Todesfallbeguenstigung = 78;
                        }
                        else
                        {
                            /* Produktmarkierung zur Parametrierung der Todesfallbegünstigung*/
                            BT_Partner partner = antrag.Partner.FirstOrDefault(p => p.Gruppenvertragspartner != null);
                            // The first partner with group contract data decides. The contract
                            // number is compared after dots are removed, and one listed number
                            // gives 82 while any other gives 81. With no such partner or an empty
                            // number, Todesfallbeguenstigung is not assigned on this path.
                            if (partner != null && !string.IsNullOrEmpty(partner.Gruppenvertragspartner.Gruppenvertragsnummer))
                            {
                                switch (partner.Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", ""))
                                {
                                    case "5214769":
                                        stammsegment.Todesfallbeguenstigung = 82;
                                        break;
                                    default:
                                        stammsegment.Todesfallbeguenstigung = 81;
                                        break;
                                }
                            }
                        }

                    }
                }
                else if (todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.SonstigerBerechtigter // Sonstiger Berechtigter
                && hauptversicherung.IstBasisRente())
                {
                    stammsegment.Todesfallbeguenstigung = 32;
                }
                else // ist sonstiger Berechtigter - wird auch für Sterbegeldversicherungen mit benanntem Bezugsrecht "sonstiger Berechtigter" benutzt
                {
                    stammsegment.Todesfallbeguenstigung = 28;
                }
            }
            else if (hauptversicherung.IstBasisRente()) // unwiderruflich
            {
                stammsegment.Todesfallbeguenstigung = 32;
            }
            else // widerruflich
            {
                stammsegment.Todesfallbeguenstigung = 28;
            }

            #endregion

            #region Beitragsfaelligkeit

            // The due code needs both a payment mode and a product begin date. If either is
            // missing, Beitragsfaelligkeit is not written.
            if (zahlweise != null)
            {
                if (produkt.Beginn_DateTime != null)
                {
                    int monat = produkt.Beginn_DateTime.Value.Month;
                    // monat2 folds the month into the first half-year and monat3 into a quarter
                    // position from 1 to 3. For example, month 9 gives monat2 3, so half-yearly is
                    // 23, and 9 % 3 = 0 becomes 3, so quarterly is 43. Month 5 gives quarterly 42.
                    int monat2 = (monat > 6) ? monat - 6 : monat;
                    int monat3 = monat % 3;
                    if (monat3 == 0)
                        monat3 = 3;

                    switch (zahlweise)
                    {
                        case BT_ST_Zahlungsweise.Jaehrlich_1:
                            stammsegment.Beitragsfaelligkeit = monat;
                            break;
                        case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                            stammsegment.Beitragsfaelligkeit = (20 + monat2);
                            break;
                        case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                            stammsegment.Beitragsfaelligkeit = (40 + monat3);
                            break;
                        // Annual payment uses the plain month, single payment uses 99, and any
                        // other mode is treated as monthly with 51.
                        case BT_ST_Zahlungsweise.Einmalig_6:
                            stammsegment.Beitragsfaelligkeit = 99;
                            break;
                        default:
                            stammsegment.Beitragsfaelligkeit = 51; // monatlich
                            break;
                    }
                }
            }

            #endregion

            #region Kontonummer, Bankleitzahl, Kontoinhaber

            // Only a direct-debit bank connection of the payer is used. If there is none, account
            // number, bank code and holder are not written.
            BT_Bankverbindung bankverbindung
                = beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.Bankeinzug);

            if (bankverbindung != null)
            {
                // setPrefix gets the account number with target length 10 and fill character "0".
                stammsegment.Kontonummer = setPrefix(bankverbindung.Kontonummer, 10, "0");
                stammsegment.Bankleitzahl = Convert.ToDouble(bankverbindung.Bankleitzahl);
                // When the account holder is blank, the payer's name is used instead. For a person
                // this is surname, a space and first name, and for other partners only the name.
                if (beitragszahler is BT_Person)
                    stammsegment.Kontoinhaber = string.IsNullOrWhiteSpace(bankverbindung.Kontoinhaber) ?
                        beitragszahler.Name + " " + (beitragszahler as BT_Person).Vorname : bankverbindung.Kontoinhaber;
                else
                    stammsegment.Kontoinhaber = string.IsNullOrWhiteSpace(bankverbindung.Kontoinhaber) ?
                        beitragszahler.Name : bankverbindung.Kontoinhaber;
            }

            #endregion

            #region Ueberschussschluessel, Erhoehungsprozentsatz

            // The first supplementary insurance is passed alongside the main insurance. With no
            // supplementary insurance, FirstOrDefault supplies null to ConvertUeberschuss.
            stammsegment.Ueberschussschluessel =
                    SetUeberschussschluessel(
                        ConvertUeberschuss(hauptversicherung),
                        ConvertUeberschuss(produkt.GetZusatzVersicherungen().FirstOrDefault()), produkt);

            // The rate is reset to 0 first, so it stays 0 without dynamics, without a dynamics
            // entry, or for dynamics tied to the contribution assessment ceiling (type 04).
            stammsegment.Erhoehungsprozentsatz = 0;
            if (hauptversicherung.HatDynamik())
            {
                // A product-level dynamics entry takes priority over the main insurance's own
                // entry.
                BT_Dynamik dynamik = produkt.Dynamik.FirstOrDefault() ??
                                     hauptversicherung.Dynamik.FirstOrDefault();
                if (dynamik != null && dynamik.ArtID != BT_EnumDynamikBasis.GemaessAnpassungDerBeitragsbemessungsgrenze_04)
                {
                    stammsegment.Erhoehungsprozentsatz = Convert.ToDouble(hauptversicherung.DynamikProzentWert());
                }
            }

            #endregion

            #region Berufe/ Rueckversicherungsnummer

            BT_ArbeitskraftAbsicherung vestArbeitskraft;
            BT_ArbeitskraftAbsicherung mitversArbeitskraft = null;

            BT_Person VersichPerson = antrag.GetPartner(hauptversicherung.VersichertePerson) as BT_Person;
            BT_Person MitVersichPerson = antrag.GetPartner(hauptversicherung.MitversichertePerson) as BT_Person;

            // The reinsurance number defaults to 0 and is raised only when one of the pension
            // limits below is exceeded.
            stammsegment.Rueckversicherungsnummer = 0;

            #region BU

            // The else-if branches after the region markers continue this same if chain, so at
            // most one of the three checks runs. For istN products named with "NB", the limits are
            // 45000 for the main guaranteed pension and 3000 for each person's disability pension.
            if (istN(hauptversicherung, produkt) && hauptversicherung.Bezeichnung.Contains("NB"))
            {
                // The disability pension is looked up in order Ra and then Rd, and the first
                // non-null one is used.
                vestArbeitskraft = produkt.GetBuzRenteRa(VersichPerson);
                vestArbeitskraft = vestArbeitskraft ?? produkt.GetBuzRenteRd(VersichPerson);
                if (MitVersichPerson != null)
                {
                    mitversArbeitskraft = produkt.GetBuzRenteRa(MitVersichPerson);
                    mitversArbeitskraft = mitversArbeitskraft ?? produkt.GetBuzRenteRd(MitVersichPerson);
                }

                if (hauptversicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) > 45000 ||
                   (vestArbeitskraft != null && vestArbeitskraft.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) > 3000) ||
                   (mitversArbeitskraft != null && mitversArbeitskraft.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) > 3000))
                {
                    stammsegment.Rueckversicherungsnummer = 50000;
                }
            }

                #endregion

            #region BEZWINGERFORMEL - Berufsgruppenschlüssel und Rentenhöhe

            else if (istN(hauptversicherung, produkt))
            {
                // For other istN products the lookup order is R, then Ra, then Rd, for the insured
                // and the co-insured person separately.
                vestArbeitskraft = produkt.GetBuzRenteR(VersichPerson);
                vestArbeitskraft = vestArbeitskraft ?? produkt.GetBuzRenteRa(VersichPerson);
                vestArbeitskraft = vestArbeitskraft ?? produkt.GetBuzRenteRd(VersichPerson);
                if (MitVersichPerson != null)
                {
                    mitversArbeitskraft = produkt.GetBuzRenteR(MitVersichPerson);
                    mitversArbeitskraft = mitversArbeitskraft ?? produkt.GetBuzRenteRa(MitVersichPerson);
                    mitversArbeitskraft = mitversArbeitskraft ?? produkt.GetBuzRenteRd(MitVersichPerson);
                }

                // Default limits are 630000 for the main pension and 40000 for each person's
                // disability pension. beruf1 is for the insured person and beruf2 for the
                // co-insured person.
                decimal rentenhoehe = 630000;
                decimal beruf1 = 40000; // max Rente für Versicherungsfälle mit Berufsgruppenschlüssel x52
                decimal beruf2 = 40000;

                // Bei BP2-Tarifen sind 315.000 €
                if (Convert.ToInt32(getTarif(hauptversicherung.Bezeichnung, 1)) % 10 == 8)
                {
                    // The main limit is halved to 315000 only when the value from getTarif ends in
                    // the digit 8, for example 2618 % 10 == 8, and Tarifstufe is 190.
                    if (hauptversicherung.Tarifstufe == 190)
                    {
                        rentenhoehe = 315000; // Bp/2
                    }
                }

                // Prüfen der Bezwingerformel und Rückversicherungsnummer setzen
                if (VersichPerson != null && VersichPerson.Berufstaetigkeit != null &&
                   !string.IsNullOrEmpty(VersichPerson.Berufstaetigkeit.Berufsschluessel) &&
                   VersichPerson.Berufstaetigkeit.Berufsschluessel.Length > 3)
                {
                    // Only keys longer than three characters are checked, so a three-character key
                    // keeps 40000. The prefixes "841" and "852" lower that person's limit to
                    // 25000.
                    if (VersichPerson.Berufstaetigkeit.Berufsschluessel.Substring(0, 3) == "841" ||
                       VersichPerson.Berufstaetigkeit.Berufsschluessel.Substring(0, 3) == "852")
                    {
                        beruf1 = 25000;
                    }
                }
                if (MitVersichPerson != null && MitVersichPerson.Berufstaetigkeit != null &&
                   !string.IsNullOrEmpty(MitVersichPerson.Berufstaetigkeit.Berufsschluessel) &&
                   MitVersichPerson.Berufstaetigkeit.Berufsschluessel.Length > 3)
                {
                    if (MitVersichPerson.Berufstaetigkeit.Berufsschluessel.Substring(0, 3) == "841" ||
                       MitVersichPerson.Berufstaetigkeit.Berufsschluessel.Substring(0, 3) == "852")
                    {
                        beruf2 = 25000;
                    }
                }
                // Exceeding any one of the three limits is enough to set 200000.
                if (hauptversicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) > rentenhoehe ||
                   (vestArbeitskraft != null && vestArbeitskraft.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) > beruf1) ||
                   (mitversArbeitskraft != null && mitversArbeitskraft.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) > beruf2))
                {
                    stammsegment.Rueckversicherungsnummer = 200000;
                }
            }
            else if (hauptversicherung.IstIba() || hauptversicherung.IstIbu() || hauptversicherung.IstSbu())
            {
                // For IBA, IBU and SBU only the main insurance's guaranteed pension is compared,
                // against 40000, or against 25000 for the "841"/"852" occupation prefixes.
                decimal beruf1 = 40000; // max Rente für Versicherungsfälle mit Berufsgruppenschlüssel x52
                // Prüfen der Bezwingerformel und Rückversicherungsnummer setzen
                if (VersichPerson != null && VersichPerson.Berufstaetigkeit != null &&
                   !string.IsNullOrEmpty(VersichPerson.Berufstaetigkeit.Berufsschluessel) &&
                   VersichPerson.Berufstaetigkeit.Berufsschluessel.Length > 3 &&
                   (VersichPerson.Berufstaetigkeit.Berufsschluessel.Substring(0, 3) == "841" ||
                   VersichPerson.Berufstaetigkeit.Berufsschluessel.Substring(0, 3) == "852"))
                {
                    beruf1 = 25000;
                }

                if (hauptversicherung.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) > beruf1)
                {
                    stammsegment.Rueckversicherungsnummer = 200000;
                }
            }

            #endregion

            #endregion

            #region Standard

            // These defaults are written first, and the branches below overwrite the two "00"
            // strings where their conditions hold.
            stammsegment.Waehrung = 96;
            stammsegment.Rentenaufschubdauer = "00";
            stammsegment.Rentengarantiedauer = "00";

            if (hauptversicherung.IstNP())
            {
                // The as-cast yields null when the main insurance is not a BT_PflegeAbsicherung,
                // and the deferral then stays "00".
                BT_PflegeAbsicherung pflege = hauptversicherung as BT_PflegeAbsicherung;
                if (pflege != null && pflege.Aufschubzeit != null)
                {
                    if (pflege.Aufschubzeit.LaufzeitJahre != null)
                    {
                        stammsegment.Rentenaufschubdauer =
                            setPrefix(pflege.Aufschubzeit.LaufzeitJahre, 2, "0");
                    }
                }

            }
            else if (hauptversicherung.IstVorteilsRente())
            {
                // Vorteilsrente uses the insurance term as its deferral period and reads Dauer
                // without a null check.
                stammsegment.Rentenaufschubdauer =
                    setPrefix(hauptversicherung.Dauer.LaufzeitJahre, 2, "0");
            }
            else if (
                hauptversicherung.IstNR() || (hauptversicherung.IstNR() && hauptversicherung.IstPflegeTarif()) ||
                hauptversicherung.IstNCR() || hauptversicherung.IstNFR() || hauptversicherung.IstNFCR() ||
                istTwinVest(hauptversicherung) || hauptversicherung.IstJuniorSchutzBriefOhneVersorger() ||
                hauptversicherung.IstJuniorSchutzBriefEinVersorger() || hauptversicherung.IstDaxRente()
                )
            {
                // Within this group, only NR, NCR and DaxRente get a deferral from DauerInJahren.
                // NFR, NFCR, TwinVest and JuniorSchutzBrief keep "00" for the deferral and get
                // only a guarantee period.
                if (hauptversicherung.IstNR() || hauptversicherung.IstNCR() || (hauptversicherung.IstNR() && hauptversicherung.IstPflegeTarif()) || hauptversicherung.IstDaxRente())
                {
                    stammsegment.Rentenaufschubdauer = setPrefix(hauptversicherung.DauerInJahren().ToString(), 2, "0");
                }
                // NR care tariffs keep a guarantee period of "00".
                if (!(hauptversicherung.IstNR() && hauptversicherung.IstPflegeTarif()))
                {
                    stammsegment.Rentengarantiedauer = setPrefix(hauptversicherung.GetRentengarantiezeitInJahren().ToString(), 2, "0");
                }
            }

            if (hauptversicherung.IstLeistungsdepot() || hauptversicherung.HatGebrochenesVersJahr())
            {
                if (hauptversicherung.Ablauf_DateTime != null)
                {
                    // "MMyy" gives a four-character month plus two-digit year. Without an expiry
                    // date, Ablauf is not written.
                    stammsegment.Ablauf = hauptversicherung.Ablauf_DateTime.Value.ToString("MMyy");
                }
            }

            #endregion

            #region Verbundnummer

            if (produkt.Verbundprodukt != null && produkt.Verbundprodukt.Verbundnummer != null)
            {
                // Shorter numbers are left-padded with zeros to 12 characters, so a 9-character
                // number gets three zeros. Numbers of 12 characters or more are copied unchanged,
                // not truncated.
                if (produkt.Verbundprodukt.Verbundnummer.Length < 12)
                {
                    stammsegment.Verbundnummer = "";
                    for (int i = 0; i < 12 - produkt.Verbundprodukt.Verbundnummer.Length; i++)
                    {
                        stammsegment.Verbundnummer += "0";
                    }
                    stammsegment.Verbundnummer += produkt.Verbundprodukt.Verbundnummer;
                }
                else
                {
                    stammsegment.Verbundnummer = produkt.Verbundprodukt.Verbundnummer;
                }
            }

            #endregion

            #region Agenturdaten

            // The agent number is split at fixed positions into 3, 2 and 4 characters. Characters
            // after the ninth are ignored, and shorter numbers leave all three fields unwritten.
            if (!String.IsNullOrEmpty(vermittler.VermittlernummerVU) && vermittler.VermittlernummerVU.Length >= 9)
            {
                stammsegment.Abschluss_FD = vermittler.VermittlernummerVU.Substring(0, 3);
                stammsegment.Abschluss_BD = vermittler.VermittlernummerVU.Substring(3, 2);
                stammsegment.Abschluss_AGT = vermittler.VermittlernummerVU.Substring(5, 4);
            }

            #endregion
        }

        #endregion
    }
}

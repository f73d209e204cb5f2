/*
 * Turns the surplus-use setting of insurance products into host codes, in two steps.
 * ConvertUeberschuss maps one elementary product's UeberschussverwendungVorLeistung, and whether
 * it is the main insurance, to a one-letter code or null. SetUeberschussschluessel takes such
 * letters for the main insurance and for a rider, together with the product. It runs ordered
 * tariff checks on the product's main insurance, joins the two letters into a short key and maps
 * that key to a numeric surplus key. The first matching branch returns, so the order of the checks
 * decides the result.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;


namespace BT_LebenToHost
{
    /// <summary>
    /// Diese Klasse enthält alle Methoden, mit denen die Datenbank für den Host gefüllt wird
    /// </summary>
    public partial class BT_Hostdatenfuellen
    {
        #region Factory

        /// <summary>
        /// ConvertUeberschuss
        /// </summary>
        /// <param name="versicherung"></param>
        /// <returns></returns>
        private string ConvertUeberschuss(BT_Elementarprodukt versicherung)
        {
            // A null product skips every check and falls through to the null return at the end.
            if (versicherung != null)
            {
                BT_EnumItem ueberschussverwendung = versicherung.UeberschussverwendungVorLeistung;

                // Each block tests one or more use values and returns as soon as one matches. A
                // main or rider result is chosen by comparing IstHauptversicherung with true, so
                // anything other than true takes the rider branch.
                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {
                        return "D";
                    }
                    else
                    {
                        return "E";
                    }
                }

                // Cash payout yields "B" for main and rider alike. A main insurance also gets "B"
                // for BonusErlebensfall_06 and ModellKSKapitalanlage_105, so the letter alone does
                // not tell these apart.
                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Barauszahlung_04)
                {
                    return "B";
                }

                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Summenerhoehung_02
                    || ueberschussverwendung == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05
                    || ueberschussverwendung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07)
                {
                    // For these three uses only a main insurance gets a code. A rider yields null,
                    // which SetUeberschussschluessel handles like a missing rider letter.
                    if (versicherung.IstHauptversicherung == true)
                    {
                        return "A";
                    }

                    else
                    {
                        return null;
                    }
                }

                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {
                        return "B";
                    }
                    else
                    {
                        return null;
                    }
                }

                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {
                        return "C";
                    }
                    else
                    {
                        return "F";
                    }
                }

                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {
                        // For a main insurance, IstSbu gives "G" and any other tariff gives "A",
                        // while a rider always gets "G". A main "G" is what the IstSbu branch of
                        // SetUeberschussschluessel tests for.
                        if (versicherung.IstSbu())
                        {
                            return "G";
                        }

                        else
                        {
                            return "A";
                        }
                    }

                    else
                    {
                        return "G";
                    }

                }

                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {
                        // A main insurance that is fund-linked, IstIbu or IstIba gets "Y". Every
                        // other main insurance and every rider gets "J".
                        if (versicherung.IstFondsgebunden() || versicherung.IstIbu() || versicherung.IstIba())
                        {
                            return "Y";
                        }

                        else
                        {
                            return "J";
                        }
                    }
                    else
                    {
                        return "J";
                    }
                }

                if (ueberschussverwendung == BT_EnumUeberschussverwendungBasis.KonstanteBonusrente_13
                    || ueberschussverwendung == BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {

                        return "J";
                    }

                    else
                    {
                        return null;
                    }
                }

                // "P" is returned for main and rider alike. For a main insurance it maps to key 1
                // in SetUeberschussschluessel only under IstNP.
                if (ueberschussverwendung == BT_EnumUeberschussverwendungErweitert.Pflegebonus_101)
                {
                    return "P";
                }


                if (ueberschussverwendung == BT_EnumUeberschussverwendungErweitert.ModellKRI_104)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {
                        return "D";
                    }

                    else
                    {
                        return null;
                    }
                }

                if (ueberschussverwendung == BT_EnumUeberschussverwendungErweitert.Garantiezertifikat_102)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {
                        return "Z";
                    }

                    else
                    {
                        return null;
                    }
                }

                if (ueberschussverwendung == BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105)
                {
                    if (versicherung.IstHauptversicherung == true)
                    {
                        return "B";
                    }

                    else
                    {
                        return null;
                    }
                }
            }
            // Reached when the product is null or its use matches none of the values listed above.
            return null;
        }

        /// <summary>
        /// SetUeberschussschluessel
        /// </summary>
        /// <param name="HVUeberschuss"></param>
        /// <param name="ZVUeberschuss"></param>
        /// <param name="produkt"></param>
        /// <returns></returns>
        private double SetUeberschussschluessel(string HVUeberschuss, string ZVUeberschuss, BT_Produkt produkt)
        {
            // A null product returns 0, a value that none of the branches below produce.
            if (produkt != null)
            {
                string ueberschusschluessel;
                // Every tariff check below is made on the main insurance. A rider only contributes
                // through ZVUeberschuss and, in the IstSbu branch, through whether any rider
                // exists.
                BT_Elementarprodukt hauptversicherung = produkt.GetHauptVersicherung();


                // A DaxRente with no rider letter or with "E" returns 1 here. Any other rider
                // letter goes on to the shared NR/DaxRente key table below.
                if (hauptversicherung.IstDaxRente())
                {
                    if (string.IsNullOrEmpty(ZVUeberschuss) || ZVUeberschuss == "E")
                    {
                        return 1;
                    }
                }

                // Because the first match wins, a Konzept tariff returns 1 even when it is also NR
                // or DaxRente.
                if (hauptversicherung.IstKonzeptTarif())
                {
                    return 1;
                }
                if (hauptversicherung.IstNR() || hauptversicherung.IstDaxRente())
                {
                    // Translates the main letter: "D" becomes "A", "A" becomes "B", and "C" and
                    // "J" stay as they are. Any other value, including null, becomes "B".
                    switch (HVUeberschuss)
                    {
                        case "A":
                            ueberschusschluessel = "B";
                            break;
                        case "C":
                            ueberschusschluessel = "C";
                            break;
                        case "D":
                            ueberschusschluessel = "A";
                            break;
                        case "J":
                            ueberschusschluessel = "J";
                            break;
                        default:
                            ueberschusschluessel = "B";
                            break;
                    }
                    // Appends a rider suffix: "E" adds "D", both "F" and "G" add "F", and "J" adds
                    // "J". Any other rider letter, or null, leaves a single-letter key. Example:
                    // main "D" with rider "E" gives "AD", which returns 2.
                    switch (ZVUeberschuss)
                    {
                        case "E":
                            ueberschusschluessel = ueberschusschluessel + "D";
                            break;
                        case "F":
                            ueberschusschluessel = ueberschusschluessel + "F";
                            break;
                        case "G":
                            ueberschusschluessel = ueberschusschluessel + "F";
                            break;
                        case "J":
                            ueberschusschluessel = ueberschusschluessel + "J";
                            break;
                    }
                    // Two "J" letters collapse to "K" so they reach key 9.
                    if (ueberschusschluessel == "JJ")
                    {
                        ueberschusschluessel = "K";
                    }
                    if (ueberschusschluessel == "A" || ueberschusschluessel == "AD")
                    {
                        return 2;
                    }
                    if (ueberschusschluessel == "B" || ueberschusschluessel == "BD")
                    {
                        // A bare "B" gives 1 unless the main insurance is
                        // IstSofortbeginnendeRente, in which case it gives 12, and "BD" always
                        // gives 12. Example: with no main or rider letter the key is "B", which
                        // returns 1 for a deferred annuity.
                        return (ueberschusschluessel == "B" && !hauptversicherung.IstSofortbeginnendeRente() ? 1 : 12);
                    }

                    if (ueberschusschluessel == "C" || ueberschusschluessel == "CE" || ueberschusschluessel == "CF")
                    {
                        return 3;
                    }
                    if (ueberschusschluessel == "AE" || ueberschusschluessel == "AF")
                    {
                        return 5;
                    }
                    if (ueberschusschluessel == "BE" || ueberschusschluessel == "BF")
                    {
                        return 4;
                    }
                    if (ueberschusschluessel == "J" || ueberschusschluessel == "JD" || ueberschusschluessel == "JE")
                    {
                        return 6;
                    }
                    if (ueberschusschluessel == "K")
                    {
                        return 9;
                    }
                    // Any combination not listed returns 7. Example: main "C" with rider "E" gives
                    // "CD", which returns 7.
                    return 7;
                }

                ///FondsanteilsUeberschussbeteiligungTarif hat den ÜS-Schlüssel 6 und BonusFȉxTarif den Schlüssel 7.
                if (hauptversicherung.IstIbu() || hauptversicherung.IstIba())
                {
                    return ZVUeberschuss == "F" ? 7 : 6;
                }

                // Only reached when the main insurance is none of NR, DaxRente, Konzept, IstIbu or
                // IstIba.
                if (hauptversicherung.IstSbu())
                {
                    if (HVUeberschuss == "G")
                    {
                        List<BT_Elementarprodukt> zusatzversicherungen = produkt.GetZusatzVersicherungen();

                        //wenn in der Berufsunfähigkeitsversicherung das Kennzeichen Rente sofort (pro-zeit) auf Bonusrente gesetzt ist, 
                        //dann, wenn eine Zusatzversicherung vorhanden ist, den Überschussschlüssel “Bonusrente sofort” (4)
                        if (zusatzversicherungen != null && zusatzversicherungen.Count > 0)
                        {
                            return 4;
                        }

                        else
                        {
                            // Without riders, meaning a null or empty list, a main "G" gives 1.
                            return 1;
                        }

                    }
                    else
                    {
                        // Any main letter other than "G" gives 3, whatever the rider.
                        return 3;
                    }
                }

                // Kapitalisierungstarif always returns 2, before the letters are looked at.
                if (hauptversicherung.IstKapitalisierungstarif())
                {
                    return 2;
                }
                // The general path starts from the main letter unchanged, which may be null.
                // Concatenating onto null yields just the suffix, so a null main with rider "E"
                // gives the key "E".
                ueberschusschluessel = HVUeberschuss;

                // A fund-linked main insurance forces "A" whatever its own letter was.
                if (hauptversicherung.IstFondsgebunden())
                {
                    ueberschusschluessel = "A";
                }

                // Rider "D" or "E" adds "E", "F" adds "F" and "G" adds "G". Rider "J" only turns a
                // lone "J" into "K" and otherwise leaves the key unchanged, as does null or any
                // other letter.
                switch (ZVUeberschuss)
                {
                    case "D":
                    case "E":
                        ueberschusschluessel = ueberschusschluessel + "E";
                        break;
                    case "F":
                        ueberschusschluessel = ueberschusschluessel + "F";
                        break;
                    case "G":
                        ueberschusschluessel = ueberschusschluessel + "G";
                        break;
                    case "J":
                        if (ueberschusschluessel == "J")
                        {
                            ueberschusschluessel = "K";
                        }
                        break;
                }
                // Example: a fund-linked main with rider "G" gives "AG", which returns 4, while
                // main "B" with rider "E" gives "BE", which returns 41.
                if (ueberschusschluessel == "A" || ueberschusschluessel == "AE")
                {
                    return 1;
                }
                if (ueberschusschluessel == "B" || ueberschusschluessel == "BE")
                {
                    return 41;
                }
                if (ueberschusschluessel == "D" || ueberschusschluessel == "DE")
                {
                    return 2;
                }
                if (ueberschusschluessel == "C" || ueberschusschluessel == "CF" || ueberschusschluessel == "CG")
                {
                    return 3;
                }
                if (ueberschusschluessel == "AF" || ueberschusschluessel == "AG")
                {
                    return 4;
                }
                if (ueberschusschluessel == "BF" || ueberschusschluessel == "BG")
                {
                    return 44;
                }
                if (ueberschusschluessel == "DF" || ueberschusschluessel == "DG")
                {
                    return 5;
                }
                if (ueberschusschluessel == "J" || ueberschusschluessel == "JE" || ueberschusschluessel == "JD")
                {
                    return 6;
                }
                if (ueberschusschluessel == "K")
                {
                    return 9;
                }

                // IstNFCR is consulted only when no key above matched. So an NFCR main whose key
                // is "D" still returns 2 from the table.
                if (hauptversicherung.IstNFCR())
                {
                    return 1;
                }
                // "P" survives to this point only when the rider letter appended nothing, for
                // example null or "J".
                if (ueberschusschluessel == "P" && hauptversicherung.IstNP())
                {
                    return 1;
                }

                // Every remaining key, including null or "E" from a null main letter, returns 7.
                return 7;
            }

            return 0;
        }


        #endregion



    }
}

/*
 * Maps a form field key to a display value for one person in an application, reading that person's
 * statutory, private health, private care, care-duty and Heilfürsorge records.
 * GetWertSonstigeKrankenversicherung switches on the field's Schluessel: most keys return one
 * stored property or null, while the status keys return "nein", "bestand" or "besteht" and may
 * attach error or warning messages to the field. The four rejected or applied insurance keys are
 * handed on to GetWertAbgelehteUndBeantragteVersicherung, which reads the person's prior insurance
 * record from the application. A flag stored in TechnischeDaten as the string "true", under a key
 * ending in the person's PartnerID, records that a question was answered with no. The rest of the
 * class builds the customer calculator frame and passes the shared data object into a general
 * application helper held in a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;      // Benutzerverwaltungsschnittstelle
using SYRIVO.Net.BL.KrankenBasis;

using AntragOf = SYRIVO.Net.BL.AntragOF;
using Basis = SYRIVO.Net.BL.Basis;

// Verwendung von Eingabefeldkorrekturen
using SYRIVO.Net.Global;
using Kranken = SYRIVO.Net.BL.Kranken;



namespace SYRIVO.Net.BL.AntragKrankenOF
{
    public partial class BT_BLAntragKrankenOF : SYRIVO.Net.BL.AntragKranken.BT_BLAntragKranken, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Returns the value for the field named by erfassungsfeldInfo.Schluessel. It returns null
        /// when the key is not listed, when the backing record is missing, or when a case breaks
        /// out. Depending on the key, the value is a string, a date, a number or a raw stored
        /// object, so callers must handle object. Several cases also add messages to
        /// erfassungsfeldInfo, so a call is not a pure read.
        /// </summary>
        public object GetWertSonstigeKrankenversicherung(BT_ErfassungsfeldInfo erfassungsfeldInfo, BT_Person person, BT_Antrag antrag)
        {
            string currentFeld = erfassungsfeldInfo.Schluessel;
            // Keys are matched exactly and case-sensitively by the string switch. Any key not
            // listed falls through to the final return null.
            switch (currentFeld)
            {

                // Three-state answer for statutory insurance. It gives null when unanswered,
                // "nein" when not statutorily insured, "bestand" when insured with an end date and
                // "besteht" when insured with no end date. Example: GesetzlichVersichert true with
                // VersichertBis set gives "bestand".
                case "HatZalrorix":
                    #region HatZalrorix

                    // True when the application holds, for this person, a full cover product
                    // without OPT or a Beihilfe product. It is computed before the null check
                    // below, but only the "nein" branch uses it.
                    bool currentProduktVorhanden = antrag.GetKrankenProdukte().Any(
                        p => ((p.IstVollversicherung() && !p.HatOPT()) || p.IstBeihilfe())
                            && p.VersichertePerson.Any(vp => vp.PartnerID == person.PartnerID)
                        );

                    // An unanswered question, meaning no record or GesetzlichVersichert null,
                    // gives null before any check or message.
                    if (person.GesetzlicheKrankenversicherung == null || person.GesetzlicheKrankenversicherung.GesetzlichVersichert == null)
                    {
                        return null;
                    }
                    if (person.GesetzlicheKrankenversicherung.GesetzlichVersichert == false)
                    {
                        // Not statutorily insured, but with no matching product for this person:
                        // the answer is suppressed as null rather than "nein", and no message is
                        // added.
                        if (!currentProduktVorhanden)
                        {
                            return null;
                        }

                        // Prüfung: Enzelexistenz Krankenvollversicherung vs. Pflegepflichtversicherung
                        if (!base.TAA.GetKrankenProdukte().Any(kp => kp.HatPVN() || kp.HatPVB()))
                        {
                            // The flag is true only when the stored value is exactly "true" under
                            // "HatPpvaufNeingesetzt " plus the PartnerID, e.g.
                            // "HatPpvaufNeingesetzt 42". A missing or different value counts as
                            // false.
                            bool hatPpvNein = base.TechnischeDaten.GetWertZuSchluessel("HatPpvaufNeingesetzt " + person.PartnerID) == "true";
                            // The error is raised when TAA has no HatPVN or HatPVB product and the
                            // person either answered no to private care insurance or has one with
                            // an end date.
                            if (hatPpvNein || (person.PrivatePflegeversicherung != null && person.PrivatePflegeversicherung.VersichertBis_DateTime != null))
                            {
                                // The error is attached to the field, but "nein" is still returned
                                // below. The message does not change the answer.
                                BT_DMSchnittstelleErweiterungen.AddMeldung(
                                    erfassungsfeldInfo,
                                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                        BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                                        "Der Abschluss einer Krankenvollversicherung ohne das Bestehen einer Pflegepflichtversicherung ist leider nicht möglich."
                                    )
                                );
                            }
                        }
                        // Reached with or without the error message, because the answer only
                        // reflects the person's statutory status.
                        return "nein";
                    }
                    else if (person.GesetzlicheKrankenversicherung.VersichertBis_DateTime != null)
                    {
                        // Prüfung: Enzelexistenz Krankenvollversicherung vs. Pflegepflichtversicherung
                        if (!base.TAA.GetKrankenProdukte().Any(kp => kp.HatPVN() || kp.HatPVB()))
                        {
                            // Same care insurance check as in the "nein" branch, here for
                            // statutory cover that has ended. Unlike that branch, it runs without
                            // requiring a matching product for this person.
                            bool hatPpvNein = base.TechnischeDaten.GetWertZuSchluessel("HatPpvaufNeingesetzt " + person.PartnerID) == "true";
                            if (hatPpvNein || (person.PrivatePflegeversicherung != null && person.PrivatePflegeversicherung.VersichertBis_DateTime != null))
                            {
                                BT_DMSchnittstelleErweiterungen.AddMeldung(
                                    erfassungsfeldInfo,
                                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                        BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                                        "Der Abschluss einer Krankenvollversicherung ohne das Bestehen einer Pflegepflichtversicherung ist leider nicht möglich."
                                    )
                                );
                            }
                        }
                        // Any end date gives "bestand". The date is not compared with today.
                        return "bestand";
                    }
                    else
                    {
                        // Statutorily insured with no end date, so no care insurance check is
                        // made.
                        return "besteht";
                    }
                    #endregion
                // Name of the statutory insurer. With no statutory record the case breaks out and
                // the method returns null.
                case "ZalrorixBei":
                    #region ZalrorixBei
                    //ZalrorixBei (Seite 1)
                    if (person.GesetzlicheKrankenversicherung != null)
                    {
                        return person.GesetzlicheKrankenversicherung.ZalrorixName;
                    }
                    break;

                    #endregion
                // DateTime.MinValue is treated like an unset date and gives null, unlike ZalrorixVon,
                // which returns the stored value unfiltered.
                case "ZalrorixSeit":
                    #region ZalrorixSeit
                    //ZalrorixSeit (Seite 1)
                    if (person.GesetzlicheKrankenversicherung != null
                        && person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime != null
                        && person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime != DateTime.MinValue
                        )
                    {
                        return person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime;
                    }
                    break;
                    #endregion
                // Returns the start date without the MinValue filter used by ZalrorixSeit, so an unset
                // date can come through here as MinValue or null.
                case "ZalrorixVon":
                    #region ZalrorixVon
                    //ZalrorixVon (Seite 1)
                    if (person.GesetzlicheKrankenversicherung != null)
                    {
                        return person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime;
                    }
                    break;
                    #endregion
                // As with ZalrorixSeit, MinValue counts as no end date.
                case "ZalrorixBis":
                    #region ZalrorixBis
                    //ZalrorixBis (Seite 1)
                    if (person.GesetzlicheKrankenversicherung != null
                        && person.GesetzlicheKrankenversicherung.VersichertBis_DateTime != null
                        && person.GesetzlicheKrankenversicherung.VersichertBis_DateTime != DateTime.MinValue
                        )
                    {
                        return person.GesetzlicheKrankenversicherung.VersichertBis_DateTime;
                    }
                    break;
                    #endregion
                // Returned as stored, so it can be null even when the record exists.
                case "HatZalrorixBeitragsrueckstand":
                    #region HatZalrorixBeitragsrueckstand
                    //HatZalrorixBeitragsrueckstand (Seite 1)
                    if (person.GesetzlicheKrankenversicherung != null)
                    {
                        return person.GesetzlicheKrankenversicherung.Beitragsrueckstand;
                    }
                    break;
                    #endregion
                // Returned unfiltered, with no MinValue check.
                case "ZalrorixBeitragsrueckstandSeit":
                    #region ZalrorixBeitragsrueckstandSeit
                    //ZalrorixBeitragsrueckstandSeit (Seite 1)
                    if (person.GesetzlicheKrankenversicherung != null)
                    {
                        return person.GesetzlicheKrankenversicherung.BeitragsrueckstandSeit_DateTime;
                    }
                    break;
                    #endregion

                    #region Allgemeine Kranken-Zusatzinformation
                    #region Freie Heilfürsorge
                    //Freie Heilfürsorge

                    case "HatFreieHeilfuersorge":
                        // With no Heilfürsorge record, the answer is "nein" only when the stored
                        // value under "HatFreieHeilfuersorgeaufNeingesetzt " plus PartnerID is
                        // "true". Otherwise it is null, so the question shows as unanswered.
                        if (person.FreieHeilfuersorge == null)
                        {
                            var hasNoFhfAndInitial = base.TechnischeDaten.GetWertZuSchluessel("HatFreieHeilfuersorgeaufNeingesetzt " + person.PartnerID) == "true";
                            return hasNoFhfAndInitial ? "nein" : null;
                        }
                        else if (person.FreieHeilfuersorge.VersichertBis_DateTime != null)
                        {
                            // Any end date set gives "bestand". The date is not compared with
                            // today.
                            return "bestand";
                        }

                        // Record present with no end date.
                        return "besteht";

                    case "FreieHeilfuersorgeBei":
                        if (person.FreieHeilfuersorge != null)
                        {
                            return person.FreieHeilfuersorge.HeilfuersorgeName;
                        }
                        break;

                    case "FreieHeilfuersorgeSeit":
                        // As with ZalrorixSeit, DateTime.MinValue counts as no start date and
                        // gives null.
                        if (person.FreieHeilfuersorge != null
                            && person.FreieHeilfuersorge.VersichertSeit_DateTime != null
                            && person.FreieHeilfuersorge.VersichertSeit_DateTime != DateTime.MinValue
                            )
                        {
                            return person.FreieHeilfuersorge.VersichertSeit_DateTime;
                        }
                        break;

                    case "FreieHeilfuersorgeVon":
                        // Unfiltered start date, matching ZalrorixVon, so MinValue can pass
                        // through.
                        if (person.FreieHeilfuersorge != null)
                        {
                            return person.FreieHeilfuersorge.VersichertSeit_DateTime;
                        }
                        break;

                    case "FreieHeilfuersorgeBis":
                        // DateTime.MinValue counts as no end date, the same rule as ZalrorixBis.
                        if (person.FreieHeilfuersorge != null
                           && person.FreieHeilfuersorge.VersichertBis_DateTime != null
                           && person.FreieHeilfuersorge.VersichertBis_DateTime != DateTime.MinValue
                           )
                        {
                            return person.FreieHeilfuersorge.VersichertBis_DateTime;
                        }
                        break;
                    #endregion
                    #region Private Krankenversicherung
                    //Private Krankenversicherung

                    case "HatPrivateKrankenversicherung":
                        {
                            // Private health cover uses the same three states as statutory cover.
                            // In addition, "nein" adds an error for a self-employed person who has
                            // an OPT product in this application.
                            if (person.PrivateKrankenversicherung == null || person.PrivateKrankenversicherung.Versichert == null)
                            {
                                return null;
                            }
                            else if (person.PrivateKrankenversicherung.Versichert == false)
                            {
                                // The error fires when any product covering this person has OPT
                                // and IstSelbststaendig is true. The person test sits inside the
                                // lambda, so it is evaluated for each matching product.
                                if (
                                    antrag.GetKrankenProdukte().Any(
                                        kp => kp.VersichertePerson.Any(vp => vp.PartnerID == person.PartnerID) && kp.HatOPT() && person.IstSelbststaendig()
                                    )
                                )
                                {
                                    BT_DMSchnittstelleErweiterungen.AddMeldung(
                                        erfassungsfeldInfo,
                                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                                            "Laut Annahme richtlinien ist der Tarif OPT für Selbstständige nur versicherbar, wenn sie in der PKV versichert sind."
                                        )
                                    );
                                }
                                // The answer stays "nein" even when the error was added.
                                return "nein";
                            }
                            else if (person.PrivateKrankenversicherung.VersichertBis_DateTime != null)
                            {
                                // Any end date gives "bestand", without a date comparison.
                                return "bestand";
                            }

                            return "besteht";
                        }
                    case "PkvBei":
                        {
                            if (person.PrivateKrankenversicherung != null)
                            {
                                // Insurer name as stored, or null through break when there is no
                                // private record.
                                return person.PrivateKrankenversicherung.PkvName;
                            }
                            break;
                        }
                    case "PkvSeit":
                        {
                            // Start date with MinValue treated as unset, like ZalrorixSeit.
                            if (person.PrivateKrankenversicherung != null && person.PrivateKrankenversicherung.VersichertSeit_DateTime != null && person.PrivateKrankenversicherung.VersichertSeit_DateTime != DateTime.MinValue)
                            {
                                return person.PrivateKrankenversicherung.VersichertSeit_DateTime;
                            }
                            break;
                        }
                    case "PkvVon":
                        {
                            if (person.PrivateKrankenversicherung != null)
                            {
                                // Unfiltered start date, so MinValue or null can come through.
                                return person.PrivateKrankenversicherung.VersichertSeit_DateTime;
                            }
                            break;
                        }
                    case "PkvBis":
                        {
                            // End date with MinValue treated as unset.
                            if (person.PrivateKrankenversicherung != null && person.PrivateKrankenversicherung.VersichertBis_DateTime != null && person.PrivateKrankenversicherung.VersichertBis_DateTime != DateTime.MinValue)
                            {
                                return person.PrivateKrankenversicherung.VersichertBis_DateTime;
                            }
                            break;
                        }
                    case "HatVollkostenversicherung":
                        {
                            if (person.PrivateKrankenversicherung != null)
                            {
                                // Returns Vollversicherung as stored, not mapped to one of the
                                // status strings.
                                return person.PrivateKrankenversicherung.Vollversicherung;
                            }
                            break;
                        }
                    case "KrankenhausTagegeld":
                        {
                            if (person.PrivateKrankenversicherung != null)
                            {
                                // Takes the first benefit entry of kind Krankenhaustagegeld. Any
                                // further entry of the same kind is ignored.
                                BT_VersicherungssummeOderLeistung currentSum = person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.FirstOrDefault(v => v.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld);

                                if (currentSum != null)
                                {
                                    if (currentSum.Wert != null)
                                    {
                                        // Convert.ToInt32 turns the stored value into a whole
                                        // number, e.g. 50.0 becomes 50. A value that cannot be
                                        // converted throws instead of returning null.
                                        return Convert.ToInt32(currentSum.Wert);
                                    }
                                }
                            }
                            // Reached when there is no record, no matching entry or no Wert,
                            // giving null.
                            break;
                        }
                    case "Krankentagegeld":
                        {
                            if (person.PrivateKrankenversicherung != null)
                            {
                                // Same lookup as KrankenhausTagegeld, here for entries of kind
                                // Krankentagegeld.
                                BT_VersicherungssummeOderLeistung currentSum = person.PrivateKrankenversicherung.VersicherungssummeOderLeistung.FirstOrDefault(v => v.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld);

                                if (currentSum != null)
                                {
                                    if (currentSum.Wert != null)
                                    {
                                        return Convert.ToInt32(currentSum.Wert);
                                    }
                                }
                            }
                            break;
                        }
                    case "HatPkvBeitragsrueckstand":
                        {
                            if (person.PrivateKrankenversicherung != null)
                            {
                                // Returned as stored, so null is possible when unanswered.
                                return person.PrivateKrankenversicherung.Beitragsrueckstand;
                            }
                            break;
                        }
                    case "PkvBeitragsrueckstandSeit":
                        {
                            if (person.PrivateKrankenversicherung != null)
                            {
                                // Returned unfiltered, with no MinValue check.
                                return person.PrivateKrankenversicherung.BeitragsrueckstandSeit_DateTime;
                            }
                            break;
                        }
                    #endregion
                    #region Private Pflegeversicherung
                    //Private Pflegeversicherung
                    case "HatPrivatePflegeversicherung":
                        {
                            #region beachte vorhanden Krankenvollversicherungs-Produkt
                            // Unlike the HatZalrorix check, this one counts full cover products with
                            // OPT as well, so any full cover or Beihilfe product for this person
                            // counts.
                            bool vollKvAntrag = antrag.GetKrankenProdukte().Any(
                               p => (p.IstVollversicherung() || p.IstBeihilfe()) && p.VersichertePerson.Any(vp => vp.PartnerID == person.PartnerID)
                               );
                            #endregion

                            // With no private care record, the answer is "nein" if the no-flag is
                            // set and null otherwise. Before that, one of two checks may add a
                            // message.
                            if (person.PrivatePflegeversicherung == null)
                            {
                                // Without a full cover application for this person, a no answer
                                // only produces a Warnung that NPV cannot be concluded, not a
                                // Fehler.
                                if (!vollKvAntrag)
                                {
                                    var hasPpvNein = base.TechnischeDaten.GetWertZuSchluessel("HatPpvaufNeingesetzt " + person.PartnerID) == "true";
                                    if (hasPpvNein)
                                    {
                                        BT_DMSchnittstelleErweiterungen.AddMeldung(
                                            erfassungsfeldInfo,
                                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Allgemein,
                                                "Der Tarif NPV kann leider nicht abgeschlossen werden, da er vom Gesetzgeber an das Bestehen einer gesetzlichen oder privaten Pflegepflichtversicherung gebunden ist."
                                            )
                                        );
                                    }
                                }
                                // Prüfung: Enzelexistenz Krankenvollversicherung vs. Pflegepflichtversicherung
                                else if (person.GesetzlicheKrankenversicherung != null &&
                                    (person.GesetzlicheKrankenversicherung.GesetzlichVersichert == false || person.GesetzlicheKrankenversicherung.VersichertBis_DateTime != null)
                                    && !base.TAA.GetKrankenProdukte().Any(kp => kp.HatPVN() || kp.HatPVB()) // es ist schon definitv nicht im Antrag enthalten, wenn PR3/GR3 fehlt.
                                    && base.TechnischeDaten.GetWertZuSchluessel("HatPpvaufNeingesetzt " + person.PartnerID) == "true"
                                    ) // es gbit die Möglichkeit, das angehakt wird eine private Pflegepflichtversicherung abzuschließen
                                {
                                    // With a full cover application, the error needs all of these:
                                    // a statutory record, statutory cover that is absent or ended,
                                    // no HatPVN or HatPVB product in TAA, and the no-flag set. A
                                    // missing statutory record skips the error.
                                    BT_DMSchnittstelleErweiterungen.AddMeldung(
                                        erfassungsfeldInfo,
                                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                                            "Der Abschluss einer Krankenvollversicherung ohne das Bestehen einer Pflegepflichtversicherung ist leider nicht möglich."
                                        )
                                    );
                                }
                                // The flag is read again here. The returned value depends only on
                                // the flag, not on which message, if any, was added.
                                var hatPpvNein = base.TechnischeDaten.GetWertZuSchluessel("HatPpvaufNeingesetzt " + person.PartnerID) == "true";
                                return hatPpvNein ? "nein" : null;
                            }
                            else if (person.PrivatePflegeversicherung.VersichertBis_DateTime != null)
                            {
                                // Prüfung: Enzelexistenz Krankenvollversicherung vs. Pflegepflichtversicherung
                                if (vollKvAntrag &&
                                    (person.GesetzlicheKrankenversicherung != null &&
                                        (person.GesetzlicheKrankenversicherung.GesetzlichVersichert == false || person.GesetzlicheKrankenversicherung.VersichertBis_DateTime != null)
                                    && !base.TAA.GetKrankenProdukte().Any(kp => kp.HatPVN() || kp.HatPVB()) // es ist schon definitv nicht im Antrag enthalten, wenn PR3/GR3 fehlt.
                                    )
                                ) // es gbit die Möglichkeit, das angehakt wird eine private Pflegepflichtversicherung abzuschließen
                                {
                                    // For ended private care insurance, the error needs a full
                                    // cover application and the same statutory and TAA conditions,
                                    // but not the no-flag.
                                    BT_DMSchnittstelleErweiterungen.AddMeldung(
                                        erfassungsfeldInfo,
                                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Allgemein,
                                            "Der Abschluss einer Krankenvollversicherung ohne das Bestehen einer Pflegepflichtversicherung ist leider nicht möglich."
                                        )
                                    );
                                }
                                // Any end date gives "bestand", whether or not the error was
                                // added.
                                return "bestand";
                            }
                            // Record present with no end date gives "besteht" without any check.
                            return "besteht";
                        }
                    case "PpvBei":
                        {
                            if (person.PrivatePflegeversicherung != null)
                            {
                                // Insurer name as stored, or null when there is no record.
                                return person.PrivatePflegeversicherung.PpvName;
                            }
                            break;
                        }
                    case "PpvSeit":
                        {
                            // Start date with MinValue treated as unset.
                            if (person.PrivatePflegeversicherung != null && person.PrivatePflegeversicherung.VersichertSeit_DateTime != null && person.PrivatePflegeversicherung.VersichertSeit_DateTime != DateTime.MinValue)
                            {
                                return person.PrivatePflegeversicherung.VersichertSeit_DateTime;
                            }
                            break;
                        }
                    case "PpvVon":
                        {
                            if (person.PrivatePflegeversicherung != null)
                            {
                                // Unfiltered start date.
                                return person.PrivatePflegeversicherung.VersichertSeit_DateTime;
                            }
                            break;
                        }
                    case "PpvBis":
                        {
                            // This end-date check filters DateTime.MaxValue as well as MinValue,
                            // whereas the ZALRORIX, PKV and Heilfürsorge Bis fields filter only
                            // MinValue.
                            if (person.PrivatePflegeversicherung != null && person.PrivatePflegeversicherung.VersichertBis_DateTime != null && person.PrivatePflegeversicherung.VersichertBis_DateTime != DateTime.MaxValue && person.PrivatePflegeversicherung.VersichertBis_DateTime != DateTime.MinValue)
                            {
                                return person.PrivatePflegeversicherung.VersichertBis_DateTime;
                            }
                            break;
                        }
                    case "Pflegetagegeld":
                        {
                            if (person.PrivatePflegeversicherung != null)
                            {
                                // Here VersicherungssummeOderLeistung is a single entry, not
                                // searched by kind. Its Wert is returned without conversion,
                                // unlike the PKV daily allowances.
                                BT_VersicherungssummeOderLeistung v = person.PrivatePflegeversicherung.VersicherungssummeOderLeistung;
                                if (v != null)
                                {
                                    return v.Wert;
                                }
                            }
                            break;
                        }
                    case "HatPpvBeitragsrueckstand":
                        {
                            if (person.PrivatePflegeversicherung != null)
                            {
                                // Returned as stored, so it may be null.
                                return person.PrivatePflegeversicherung.Beitragsrueckstand;
                            }
                            break;
                        }
                    case "PpvBeitragsrueckstandSeit":
                        {
                            if (person.PrivatePflegeversicherung != null)
                            {
                                // Returned unfiltered.
                                return person.PrivatePflegeversicherung.BeitragsrueckstandSeit_DateTime;
                            }
                            break;
                        }
                    #endregion
                    #region Abgelehnten KV/KV-Anträge
                    // Abgelehnten KV/KV-AnträgeIstAbgelehntVersichert

                    case "HatabgelehteKv":
                    // All four keys go to the helper, which switches on the same Schluessel again
                    // and returns its result unchanged.
                    case "BeantragtBei":
                    case "AblehnungGrund":
                    case "DatumderAblenung":
                        {
                            return GetWertAbgelehteUndBeantragteVersicherung(erfassungsfeldInfo, person, antrag);
                        }
                    #endregion
                    #endregion

                    #region Privater Pflegepflichtversicherungsnachweis

                    case "BeitragsbegrenzungBeiPpvFuerEhegatte":
                        if (person.PrivatePflegepflichtversicherung != null)
                        {
                            if (person.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung != null)
                            {
                                // The nullable value is returned in its string form, not as the
                                // raw value. An unset value gives null through break.
                                return person.PrivatePflegepflichtversicherung.BeitragsbegrenzungPflegeversicherung.Value.ToString();
                            }
                        }
                        break;
                    case "BeitragsfreieBeiPpvFuerSchueler":
                        if (person.PrivatePflegepflichtversicherung != null)
                        {
                            if (person.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung != null)
                            {
                                // Same string conversion as the Ehegatte case, for the Schueler
                                // exemption value.
                                return person.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung.Value.ToString();
                            }
                        }
                        break;

                    case "HatBerechtigungImStudententarif":
                        if (person.PrivatePflegepflichtversicherung != null)
                        {
                            // Returned as stored, so null when unset.
                            return person.PrivatePflegepflichtversicherung.StudententarifPflegeversicherung;
                        }

                        break;

                    case "HatPflegepflichtversicherung":
                        //Private Pflegepflichtversicherung
                        if (person.PrivatePflegepflichtversicherung != null)
                        {
                            // Versichert false first attaches a Warnung that NPV cannot be
                            // concluded, then the checks below answer "nein".
                            if (person.PrivatePflegepflichtversicherung.Versichert == false)
                            {
                                BT_DMSchnittstelleErweiterungen.AddMeldung(
                                    erfassungsfeldInfo,
                                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                        BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Allgemein,
                                        "Der Tarif NPV kann leider nicht abgeschlossen werden, da er vom Gesetzgeber an das Bestehen einer gesetzlichen oder privaten Pflegepflichtversicherung gebunden ist."
                                    )
                                );
                            }
                            if (person.PrivatePflegepflichtversicherung.Versichert == true)
                            {
                                // Versichert true gives "besteht". There is no "bestand" state
                                // here, because no end date is read.
                                return "besteht";
                            }
                            if (person.PrivatePflegepflichtversicherung.Versichert == false)
                            {
                                return "nein";
                            }
                            else
                            {
                                // Versichert null gives null. A missing record also gives null,
                                // through break.
                                return null;
                            }
                        }
                        break;
                    case "PflegepflichtversicherungBei":
                        if (person.PrivatePflegepflichtversicherung != null)
                        {
                            // Insurer as stored in VersichertBei, or null when there is no record.
                            return person.PrivatePflegepflichtversicherung.VersichertBei;
                        }

                        break;
                    case "PflegepflichtversicherungSeit":
                        if (person.PrivatePflegepflichtversicherung != null)
                        {
                            // Start date returned unfiltered, with no MinValue check.
                            return person.PrivatePflegepflichtversicherung.VersichertSeit_DateTime;
                        }

                        break;
                        #endregion
                }
            
            // Common exit for unknown keys and for cases that break out without a value.
            return null;
        }

        /// <summary>
        /// Answers the rejected or applied insurance questions from the prior insurance record that
        /// the application holds for this PartnerID. The record is fetched once, before the switch,
        /// and used by whichever key is asked.
        /// </summary>
        public object GetWertAbgelehteUndBeantragteVersicherung(BT_ErfassungsfeldInfo erfassungsfeldInfo, BT_Person person, BT_Antrag antrag)
        {
            BT_VorNebenVersicherung vNV = antrag.GetVorNebenVersicherung(person.PartnerID);

            switch (erfassungsfeldInfo.Schluessel)
            {
                case "HatabgelehteKv":
                    {
                        // No record and no "true" stored under "abgelehteKVaufNeingesetzt " plus
                        // PartnerID means the question is unanswered, so null.
                        if (vNV == null && base.TechnischeDaten.GetWertZuSchluessel("abgelehteKVaufNeingesetzt " + person.PartnerID) != "true")
                        {
                            return null;
                        }
                        else if (vNV == null)
                        {
                            // No record but the no-flag set gives "nein".
                            return "nein";
                        }

                        // A GekuendigtZum date marks the application as rejected, and without it
                        // the record counts as applied for. Example: a record with GekuendigtZum
                        // set gives "abgelehnt".
                        return vNV.GekuendigtZum_DateTime != null ? "abgelehnt" : "beantragt";
                    }
                case "BeantragtBei":
                    {
                        // Both the record and its Versicherungsunternehmen must exist before Name
                        // is read. Otherwise the result is null.
                        if (vNV != null && vNV.Versicherungsunternehmen != null)
                        {
                            return vNV.Versicherungsunternehmen.Name;
                        }
                        break;
                    }
                case "AblehnungGrund":
                    {
                        if (vNV != null)
                        {
                            // Reason returned as stored, which may be null even when the record
                            // exists.
                            return vNV.Ablehnungsgrund;
                        }
                        break;
                    }
                case "DatumderAblenung":
                    {
                        if (vNV != null)
                        {
                            // The date that decides "abgelehnt" in HatabgelehteKv is also the one
                            // shown as the rejection date.
                            return vNV.GekuendigtZum_DateTime;
                        }
                        break;
                    }
            }
            // Reached for keys not handled here and for cases that break out.
            return null;
        }




        /// <summary>
        /// General application helper. Each instance gets its own, and the data constructors set
        /// its Daten to the same _daten the base class receives.
        /// </summary>
        SYRIVO.Net.BL.AntragOF.BT_BLAntragOF allgAntragOF = new BT_BLAntragOF();

        /// <summary>
        /// Runs only the field initialiser. It assigns neither the helper's Daten nor
        /// AktuellerBenutzer.
        /// </summary>
        public BT_BLAntragKrankenOF()
        {
        }

        /// <summary>
        /// Empty here. The base64 string is ignored unless a subclass overrides this method.
        /// </summary>
        public virtual void SetExterneDaten(string externeInformationenBase64codiert)
        {
        }

        /// <summary>
        /// Builds the customer calculator frame. The workflow comes from GetWorkFlow, and the
        /// instruction step list starts empty.
        /// </summary>
        public virtual RahmenKundenrechner GetRahmenKundenrechner()
        {
             RahmenKundenrechner rkRahmen = new RahmenKundenrechner();
            // Calls the virtual GetWorkFlow, so an override decides the workflow. With this
            // class's version, Workflow is null.
            rkRahmen.Workflow = GetWorkFlow();

            rkRahmen.Anleitung = new SYRIVO.Net.BL.Basis.Anleitung();
            rkRahmen.Anleitung.Arbeitsschritte = new List<string>();
             
            return rkRahmen;

    
        }

        /// <summary>
        /// This version supplies no workflow steps.
        /// </summary>
        public virtual List<WorkFlowSchrittDaten> GetWorkFlow() 
        {
            return null;
        }









        /// <summary>
        /// Hands the same _daten to the base class and to the helper, and records the user. The
        /// single-argument constructor leaves AktuellerBenutzer unset.
        /// </summary>
        public BT_BLAntragKrankenOF(BT_Geschaeftsvorgang _daten, IBT_Benutzer _benutzer)
            : base(_daten)
        {
            this.allgAntragOF.Daten = _daten;
            AktuellerBenutzer = _benutzer;
        }

        ///<summary>
        ///Konstruktor.
        ///</summary>
        ///<param name="_daten">Transfer-Datenobjekt.</param>
        public BT_BLAntragKrankenOF(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
            // Keeps the helper on the same transaction data as the base class.
            this.allgAntragOF.Daten = _daten;
        }
    }
}

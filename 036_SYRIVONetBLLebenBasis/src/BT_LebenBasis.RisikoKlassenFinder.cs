/*
 * Reads single amounts from accident coverages, evaluates risk-class-finder questions for a
 * person, and maps an additional work-capacity coverage to a short tariff code. The three nullable
 * decimal properties walk the coverages of accident-line products in the last sales product and
 * return the first usable value, or zero. The seven TryGet methods share one pattern: look up a
 * question entry by Ordnungsnummer in one of seven catalogs, evaluate it for the person, and
 * report problems through a false result and a message instead of throwing. ZvsTarifString picks
 * its code by Art, then Auspraegung, then further attributes, with an empty string when no rule
 * applies.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : SYRIVO.Net.BL.Basis.BT_Basis
    {
        /// <summary>
        /// Insured sum of the cosmetic-surgery accident coverage, taken from the first accident
        /// product that carries one; zero when none is found.
        /// </summary>
        public decimal? KosmetischeOperationen
        {
            get
            {
                // Only the last entry of Verkaufsprodukt is searched, and LINQ's Last throws on an
                // empty list. Products are narrowed to BT_SUHVersicherung with Sparte Unfall_030,
                // and the loop keeps the order they have in Produkt.
                foreach (var _produkt in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<DM.Bipro.Komposit.BT_SUHVersicherung>().Where(prod => prod.Sparte == BT_ST_Sparte.Unfall_030))
                {
                    foreach (DM.Bipro.Komposit.BT_Deckung _deckung in _produkt.Elementarprodukt)
                    {
                        // The Any() check skips coverages with no sum or benefit entries before
                        // GetVersicherungssummeOderLeistung is called on them.
                        if (_deckung.ArtID == BT_EnumDeckungBasis.UnfallKosmetischeOperation_0306 && _deckung.VersicherungssummeOderLeistung.Any())
                        {
                            var Summe = _deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).Wert;
                            // A matching coverage whose Versicherungssumme has no Wert does not
                            // end the search; the loops go on to later coverages and products.
                            if (Summe.HasValue)
                            {
                                Summe = _deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).Wert;
                                return Summe;
                            }
                        }
                    }
                }
                // The fallback is 0.0M, not null, so a caller sees the same value for a missing
                // coverage and for one insured at zero.
                return 0.0M;
            }
        }

        /// <summary>
        /// Same search as KosmetischeOperationen, but for the recovery-costs coverage type; the
        /// first Versicherungssumme with a value wins, otherwise zero.
        /// </summary>
        public decimal? BergungsKosten
        {
            get
            {
                foreach (var _produkt in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<DM.Bipro.Komposit.BT_SUHVersicherung>().Where(prod => prod.Sparte == BT_ST_Sparte.Unfall_030))
                {
                    foreach (DM.Bipro.Komposit.BT_Deckung _deckung in _produkt.Elementarprodukt)
                    {
                        if (_deckung.ArtID == BT_EnumDeckungBasis.UnfallBergungskosten_0307 && _deckung.VersicherungssummeOderLeistung.Any())
                        {
                            var Summe = _deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).Wert;
                            if (Summe.HasValue)
                            {
                                Summe = _deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).Wert;
                                return Summe;
                            }
                        }
                    }
                }
                return 0.0M;
            }
        }

        /// <summary>
        /// Same search pattern for the rooming-in coverage, but it reads the LeistungAbTag entry
        /// rather than Versicherungssumme, so the result is that entry's value, not a sum.
        /// </summary>
        public decimal? RoomingBegleitpersonen
        {
            get
            {
                foreach (var _produkt in this.TAA.Verkaufsprodukt.Last().Produkt.OfType<DM.Bipro.Komposit.BT_SUHVersicherung>().Where(prod => prod.Sparte == BT_ST_Sparte.Unfall_030))
                {
                    foreach (DM.Bipro.Komposit.BT_Deckung _deckung in _produkt.Elementarprodukt)
                    {
                        // The coverage type comes from BT_EnumDeckungErweitert, while the other
                        // two properties compare against BT_EnumDeckungBasis.
                        if (_deckung.ArtID == BT_EnumDeckungErweitert.UnfallRoomingInFuer_0399 && _deckung.VersicherungssummeOderLeistung.Any())
                        {
                            var LeistungAbTag = _deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbTag).Wert;
                            if (LeistungAbTag.HasValue)
                            {
                                LeistungAbTag = _deckung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbTag).Wert;
                                return LeistungAbTag;
                            }
                        }
                    }
                }
                // As in the other two properties, no match gives 0.0M.
                return 0.0M;
            }
        }

        /// <summary>
        /// Gibt den Ergebnis der Risikoklassenfinder Frage 1 zurück
        /// </summary>
        /// <param name="ordnungsNummer">Ordnungsnummer der Frage</param>
        /// <param name="person">Person</param>
        /// <param name="antwortWert">Nullable Antwortwert</param>
        /// <param name="meldung">Meldungstext</param>
        /// <returns>true bei Erfolg</returns>
        public bool TryGetErgebnisRisikoKlassenFinderFrage1(int ordnungsNummer, BT_Person person, out bool? antwortWert, out string meldung)
        {

            // Both out values are set before anything else, so every return path, including the
            // catch, hands back an empty message and a null answer unless a later step overwrites
            // them.
            meldung = string.Empty;
            antwortWert = null;
            try
            {
                // A null person ends the call with false and no lookup, so the catalog is not
                // read.
                if (person == null)
                {
                    meldung = "Keine Person";
                    return false;
                }
                // If several catalog entries share the Ordnungsnummer, only the first is used; an
                // unknown number gives null here and leads to the "does not exist" branch.
                var info = BT_ErsteFrageInfo.Alle().FirstOrDefault(item => item.Ordnungsnummer == ordnungsNummer);
                if (info != null)
                {
                    // Questions 1, 2 and 7 pass TechnischeIDFuerFrage to GetWert, questions 3 to 6
                    // pass TechnischeID. True only says the entry was found and evaluated; the
                    // answer is whatever GetWert produced.
                    antwortWert = BT_ErsteFrageInfo.GetWert(info.TechnischeIDFuerFrage, person);
                    return true;
                }
                else
                {
                    meldung = "Fragentext existiert nicht";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the catalog or from GetWert becomes a false result with the
                // exception text as message; antwortWert stays null because the assignment never
                // completed.
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gibt den Ergebnis der Risikoklassenfinder Frage 2 zurück
        /// </summary>
        /// <param name="ordnungsNummer">Ordnungsnummer der Frage</param>
        /// <param name="person">Person</param>
        /// <param name="antwortWert">Nullable Antwortwert</param>
        /// <param name="meldung">Meldungstext</param>
        /// <returns>true bei Erfolg</returns>
        public bool TryGetErgebnisRisikoKlassenFinderFrage2(int ordnungsNummer, BT_Person person, out bool? antwortWert, out string meldung)
        {

            // Same contract as question 1, backed by the BT_ZweiteFrageInfo catalog.
            meldung = string.Empty;
            antwortWert = null;
            try
            {
                if (person == null)
                {
                    meldung = "Keine Person";
                    return false;
                }
                // The lookup and both failure messages match question 1; only the catalog differs.
                var info = BT_ZweiteFrageInfo.Alle().FirstOrDefault(item => item.Ordnungsnummer == ordnungsNummer);
                if (info != null)
                {
                    antwortWert = BT_ZweiteFrageInfo.GetWert(info.TechnischeIDFuerFrage, person);
                    return true;
                }
                else
                {
                    meldung = "Fragentext existiert nicht";
                    return false;
                }
            }
            catch (Exception ex)
            {
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gibt den Ergebnis der Risikoklassenfinder Frage 3 zurück
        /// </summary>
        /// <param name="ordnungsNummer">Ordnungsnummer der Frage</param>
        /// <param name="person">Person</param>
        /// <param name="antwortWert">Nullable Antwortwert</param>
        /// <param name="meldung">Meldungstext</param>
        /// <returns>true bei Erfolg</returns>
        public bool TryGetErgebnisRisikoKlassenFinderFrage3(int ordnungsNummer, BT_Person person, out bool? antwortWert, out string meldung)
        {

            meldung = string.Empty;
            antwortWert = null;
            try
            {
                if (person == null)
                {
                    meldung = "Keine Person";
                    return false;
                }
                // Questions 3 to 6 each read their own catalog but otherwise follow the same steps
                // and messages.
                var info = BT_DritteFrageInfo.Alle().FirstOrDefault(item => item.Ordnungsnummer == ordnungsNummer);
                if (info != null)
                {
                    // This group evaluates the question with TechnischeID instead of
                    // TechnischeIDFuerFrage.
                    antwortWert = BT_DritteFrageInfo.GetWert(info.TechnischeID, person);
                    return true;
                }
                else
                {
                    meldung = "Fragentext existiert nicht";
                    return false;
                }
            }
            catch (Exception ex)
            {
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gibt den Ergebnis der Risikoklassenfinder Frage 4 zurück
        /// </summary>
        /// <param name="ordnungsNummer">Ordnungsnummer der Frage</param>
        /// <param name="person">Person</param>
        /// <param name="antwortWert">Nullable Antwortwert</param>
        /// <param name="meldung">Meldungstext</param>
        /// <returns>true bei Erfolg</returns>
        public bool TryGetErgebnisRisikoKlassenFinderFrage4(int ordnungsNummer, BT_Person person, out bool? antwortWert, out string meldung)
        {

            meldung = string.Empty;
            antwortWert = null;
            try
            {
                if (person == null)
                {
                    meldung = "Keine Person";
                    return false;
                }
                var info = BT_VierteFrageInfo.Alle().FirstOrDefault(item => item.Ordnungsnummer == ordnungsNummer);
                if (info != null)
                {
                    antwortWert = BT_VierteFrageInfo.GetWert(info.TechnischeID, person);
                    return true;
                }
                else
                {
                    meldung = "Fragentext existiert nicht";
                    return false;
                }
            }
            catch (Exception ex)
            {
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gibt den Ergebnis der Risikoklassenfinder Frage 5 zurück
        /// </summary>
        /// <param name="ordnungsNummer">Ordnungsnummer der Frage</param>
        /// <param name="person">Person</param>
        /// <param name="antwortWert">Nullable Antwortwert</param>
        /// <param name="meldung">Meldungstext</param>
        /// <returns>true bei Erfolg</returns>
        public bool TryGetErgebnisRisikoKlassenFinderFrage5(int ordnungsNummer, BT_Person person, out bool? antwortWert, out string meldung)
        {

            meldung = string.Empty;
            antwortWert = null;
            try
            {
                if (person == null)
                {
                    meldung = "Keine Person";
                    return false;
                }
                var info = BT_FuenfteFrageInfo.Alle().FirstOrDefault(item => item.Ordnungsnummer == ordnungsNummer);
                if (info != null)
                {
                    antwortWert = BT_FuenfteFrageInfo.GetWert(info.TechnischeID, person);
                    return true;
                }
                else
                {
                    meldung = "Fragentext existiert nicht";
                    return false;
                }
            }
            catch (Exception ex)
            {
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gibt den Ergebnis der Risikoklassenfinder Frage 6 zurück
        /// </summary>
        /// <param name="ordnungsNummer">Ordnungsnummer der Frage</param>
        /// <param name="person">Person</param>
        /// <param name="antwortWert">Nullable Antwortwert</param>
        /// <param name="meldung">Meldungstext</param>
        /// <returns>true bei Erfolg</returns>
        public bool TryGetErgebnisRisikoKlassenFinderFrage6(int ordnungsNummer, BT_Person person, out bool? antwortWert, out string meldung)
        {

            meldung = string.Empty;
            antwortWert = null;
            try
            {
                if (person == null)
                {
                    meldung = "Keine Person";
                    return false;
                }
                var info = BT_SechsteFrageInfo.Alle().FirstOrDefault(item => item.Ordnungsnummer == ordnungsNummer);
                if (info != null)
                {
                    antwortWert = BT_SechsteFrageInfo.GetWert(info.TechnischeID, person);
                    return true;
                }
                else
                {
                    meldung = "Fragentext existiert nicht";
                    return false;
                }
            }
            catch (Exception ex)
            {
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gibt den Ergebnis der Risikoklassenfinder Frage 7 zurück
        /// </summary>
        /// <param name="ordnungsNummer">Ordnungsnummer der Frage</param>
        /// <param name="person">Person</param>
        /// <param name="antwortWert">Nullable Antwortwert</param>
        /// <param name="meldung">Meldungstext</param>
        /// <returns>true bei Erfolg</returns>
        public bool TryGetErgebnisRisikoKlassenFinderFrage7(int ordnungsNummer, BT_Person person, out bool? antwortWert, out string meldung)
        {

            meldung = string.Empty;
            antwortWert = null;
            try
            {
                if (person == null)
                {
                    meldung = "Keine Person";
                    return false;
                }
                // Question 7 goes back to TechnischeIDFuerFrage, like questions 1 and 2.
                var info = BT_SiebteFrageInfo.Alle().FirstOrDefault(item => item.Ordnungsnummer == ordnungsNummer);
                if (info != null)
                {
                    antwortWert = BT_SiebteFrageInfo.GetWert(info.TechnischeIDFuerFrage, person);
                    return true;
                }
                else
                {
                    meldung = "Fragentext existiert nicht";
                    return false;
                }
            }
            catch (Exception ex)
            {
                meldung = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gibt den ZVS Tarifstring für eine ArbeitskraftAbsicherung zurück
        /// </summary>
        /// <param name="_zvs">BT_Elementarprodukt</param>
        /// <returns>Tarifstring</returns>
        public string ZvsTarifString(DM.Bipro.Leben.BT_Elementarprodukt _zvs)
        {
            // LebenProdukt is read once here and used only by the rent branch to find the
            // calculation presets.
            DM.Bipro.Leben.BT_Produkt produkt = this.LebenProdukt;

            // A null argument skips every rule and ends in the empty string at the bottom.
            if (_zvs != null)
            {

                //#############  ZVS auswerten
                if (_zvs.IstHauptversicherung == false && _zvs is BT_ArbeitskraftAbsicherung && (_zvs as BT_ArbeitskraftAbsicherung).Art != null)
                {
                    // Only additional coverages qualify: a main insurance, a type other than
                    // BT_ArbeitskraftAbsicherung, or a null Art all fall through to the empty
                    // string. Premium waiver checks Auspraegung first and the dynamisation flag
                    // last, so EU_EU with dynamisation true gives "EB", not "Bp".
                    if ((_zvs as BT_ArbeitskraftAbsicherung).Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung)
                    {
                        // Order of checks: DD gives "SHB", UBU gives "UB", EU gives "EB",
                        // dynamisation true gives "Bp", anything else "B".
                        if ((_zvs as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD)
                            return "SHB";
                        else if ((_zvs as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU)
                            return "UB";
                        else if ((_zvs as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU)
                            return "EB";
                        else if ((_zvs as BT_ArbeitskraftAbsicherung).DynamisierungDerHauptversicherungImLeistungsfall.HasValue && (_zvs as BT_ArbeitskraftAbsicherung).DynamisierungDerHauptversicherungImLeistungsfall.Value == true)
                            return "Bp";
                        else
                            return "B";
                    }
                    else if ((_zvs as BT_ArbeitskraftAbsicherung).Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
                    {
                        // Picks the presets for work-capacity cover of type GarantierteRente. If
                        // VorgabeBerechnung is null, vbListe stays null and the unfiltered
                        // guaranteed-increase check below is used. The Where is deferred, so
                        // Count() and the foreach each enumerate it again.
                        var vbListe = (produkt.VorgabeBerechnung != null ? produkt.VorgabeBerechnung.Where(vb => vb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung && vb.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente) : null);

                        // Rent codes are tried in a fixed order: DD "SHR", UBU "UR", the
                        // PremiumUnterstuetzung_19 attribute "RR", a set AbweichendeLeistungsdauer
                        // "Ra", then the guaranteed-increase test for "Rd".
                        if ((_zvs as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD)
                            return "SHR";
                        else if ((_zvs as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU)
                            return "UR";
                        else if ((_zvs as BT_ArbeitskraftAbsicherung).Produktattribut.Contains(BT_ST_Produktattribut.PremiumUnterstuetzung_19))
                            return "RR";
                        else if ((_zvs as BT_ArbeitskraftAbsicherung).AbweichendeLeistungsdauer != null)
                            return "Ra";
                        else if (vbListe != null && vbListe.Count() > 0)
                        {
                            // With presets present, an increase only counts if it sits on an entry
                            // whose ObjektID equals some preset's ReferenzAufObjektID; the
                            // fallback branch further down is then not tried.
                            foreach (var vb in vbListe)
                            {
                                // Example: one preset referencing object A, while only object B
                                // has a non-empty GarantierteErhoehung. No match is found, so the
                                // code goes on to the EU test and returns "ER" or "R".
                                if (_zvs.VersicherungssummeOderLeistung.Any(_ep => _ep.GarantierteErhoehung != null && _ep.GarantierteErhoehung.Count > 0 && _ep.ObjektID == vb.ReferenzAufObjektID))
                                    return "Rd";
                            }
                        }
                        else if (_zvs.VersicherungssummeOderLeistung.Any(_ep => _ep.GarantierteErhoehung != null && _ep.GarantierteErhoehung.Count > 0))
                            return "Rd";

                        // Reached when no earlier rent rule returned: EU_EU gives "ER", every
                        // other Auspraegung "R".
                        if ((_zvs as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU)
                            return "ER";
                        else
                            return "R";
                    }
                    else if ((_zvs as BT_ArbeitskraftAbsicherung).Art.Equals(BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital) || _zvs.Produktattribut.Contains(BT_ST_Produktattribut.ZuKonKapital_35))
                    {
                        // The capital branch is entered when Art equals Kapital or the product
                        // carries ZuKonKapital_35. Only DD returns a code ("SH"); every other
                        // Auspraegung falls through to the empty string.
                        if ((_zvs as BT_ArbeitskraftAbsicherung).Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD)
                            return "SH";
                    }
                }
            }

            // Empty string is the common result for null input, non-qualifying coverages, and
            // capital coverages without DD.
            return "";
        }
    }
}

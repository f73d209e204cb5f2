/*
 * Answers read-style questions about a life insurance product: the sum of its Zuzahlungen, main
 * insurance values, Gesamtverzinsung from the Verlauf list, the BAV Zusage and VwL contributions.
 * Most of the code picks one BT_ArbeitskraftAbsicherung out of Elementarprodukt. These lookups
 * filter riders by IstHauptversicherung, Art and Auspraegung, and the person-based overloads also
 * match VersichertePerson.PartnerID. They use OfType and then the first match in collection order,
 * returning null when nothing matches. GetZusage with neuAnlegen set creates a missing BAV or
 * Zusage; the other methods written here only read properties.
 */
using System;
using System.Linq;

using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;

using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
    public partial class BT_Produkt : Tarifierung.BT_Produkt
    {
        //--- Eigenschaften -------------------------------------------

        //--- Methode -------------------------------------------------
        public decimal? GetZuzahlungenSumme()
        {
            // An empty result returns null rather than 0. This lets callers tell "no Zuzahlungen
            // at all" apart from Zuzahlungen that add up to zero.
            var zuzahlungen = GetZuzahlungen();
            if (zuzahlungen.Count() > 0)
            {
                // Sum over nullable amounts skips null Betrag values. For example, amounts 100,
                // null and 50 give 150, and a list whose amounts are all null gives 0, not null.
                return zuzahlungen.Sum(_zuzahlung => _zuzahlung.Betrag);
            }
            return null;
        }

        public int? GetEndalterHV()
        {
            // Returns null when there is no main insurance, so callers cannot tell that case from
            // a main insurance whose Endalter is itself null.
            var hv = GetHauptVersicherung();
            if (hv != null)
                return hv.Endalter;
            return null;
        }

        /// <summary>
        /// Ermittelt die Gesamtverzinsung (Überschussverlauf und effektiver Verlauf)
        /// </summary>
        /// <param name="_verlaufsArt">Die Art des Verlaufs (Überschusssatz, effektiver Satz)</param>
        /// <param name="_szenario">Das Szenario für den Überschusssatz</param>
        /// <returns>Gesamtverzinsung oder null</returns>
        public decimal? GetGesamtverzinsung(BT_EnumLeistungsArtVerlaufEintragBasis _verlaufsArt, BT_ST_Szenario? _szenario = null)
        {
            // A missing Verlauf list yields null instead of throwing in the Find call below.
            if (Verlauf == null)
                return null;
            // Find returns the first entry matching both the kind and the scenario. The scenario
            // is compared with nullable equality. With the default null scenario, only entries
            // whose UeberschussSatzTyp is also null match, so an entry for a concrete scenario is
            // never returned by a call without one.
            BT_Verlauf verlauf = Verlauf.Find(x => x.ArtID == _verlaufsArt && x.UeberschussSatzTyp == _szenario);

            // No matching entry and a matching entry with no Gesamtverzinsung both come back as
            // null.
            if (verlauf != null)
                return verlauf.Gesamtverzinsung;
            return null;
        }

        /// <summary>
        /// Liefert den Startzeitpunkt der Zusage
        /// </summary>
        public DateTime? GetZusageBeginn()
        {
            // Without a BAV block there is no Zusagedatum to read, so null is returned.
            if (this.BAV == null)
                return null;

            // möglicherweise geladene Zusage beachten
            return this.BAV.Zusagedatum_DateTime;
        }

        /// <summary>
        /// Liefert den Auslagerungsweg
        /// </summary>
        public BT_Auslagerung GetAuslagerung()
        {
            // Both BAV and its Zusage must exist, because the Auslagerung hangs off the Zusage. A
            // gap at either level gives null.
            if (this.BAV != null && this.BAV.Zusage != null)
                return this.BAV.Zusage.Auslagerung;
            return null;
        }

        /// <summary>
        /// Versorgungszusage holen
        /// </summary>
        /// <param name="neuAnlegen"></param>
        /// <returns></returns>
        public BT_Zusage GetZusage(bool neuAnlegen = false)
        {
            // With neuAnlegen set, only the missing levels are created and existing BAV or Zusage
            // objects are kept. This means a later call returns the Zusage created here.
            if (neuAnlegen)
            {
                // neu anlegen
                if (this.BAV == null)
                    this.BAV = new BT_BAV();
                if (this.BAV.Zusage == null)
                    this.BAV.Zusage = new BT_Zusage();
            }
            // Without neuAnlegen nothing is created. The result is null when BAV is missing, and
            // may also be null when BAV exists but has no Zusage yet.
            if (this.BAV != null)
                return this.BAV.Zusage;
            return null;
        }

        /// <summary>
        /// Liefert den VwL-AG-Beitrag aus der BT_Beitrag-Liste
        /// </summary>
        public decimal GetBavVwlAg()
        {
            // Takes the first Beitrag entry of this ArtID. A missing entry and an entry with null
            // Betrag both give 0m, so the result is never null.
            var beitrag = this.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
            if (beitrag != null)
                return beitrag.Betrag ?? 0m;
            return 0m;
        }

        /// <summary>
        /// Liefert den VwL-AN-Beitrag aus der BT_Beitrag-Liste
        /// </summary>
        public decimal GetBavVwlAn()
        {
            // Works like GetBavVwlAg but for the VwlAn contribution. Again, a missing entry and a
            // null amount both become 0m.
            var beitrag = this.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VwlAn);
            if (beitrag != null)
                return beitrag.Betrag ?? 0m;
            return 0m;
        }

        public decimal? GetGarantierteRentenDynamik()
        {
            // Walks main insurance, then its first GarantierteRente entry, then the first
            // GarantierteErhoehung of that entry. A gap at any step gives null.
            var hv = GetHauptVersicherung();
            if (hv != null)
            {
                var versSummeRente = hv.VersicherungssummeOderLeistung
                    .Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente)
                    .FirstOrDefault();
                if (versSummeRente != null)
                {
                    // Only the first GarantierteErhoehung is read. Any further increase entries
                    // are ignored.
                    var dynamik = versSummeRente.GarantierteErhoehung
                        .FirstOrDefault();
                    if (dynamik != null)
                        return dynamik.Wert;
                }
            }
            return null;
        }


        /// <summary>
        /// Ermittelt die benötigte ArbeitskraftAbsicherung und liefert diese zurück.
        /// </summary>
        /// <returns></returns>
        public SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung GetErsteBeitragsbefreiung()
        {
            // Picks the first non-main Beitragsbefreiung rider whose Auspraegung is neither
            // DreadDisease_DD nor UnfallBU_UBU. Those two variants are served by GetErsteSHB and
            // GetErsteUB, so the three lookups split the Beitragsbefreiung riders without overlap.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(_ep => _ep.IstHauptversicherung == false &&
                                       _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung &&
                                         _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD &&
                                         _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                                       );
            return v;
        }

        /// <summary>
        /// Liefert die erste UB bei vorhandener Versicherung zurück
        /// </summary>
        /// <returns></returns>
        public SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung GetErsteUB()
        {
            // Counterpart of GetErsteBeitragsbefreiung. It matches exactly the UnfallBU_UBU
            // variant of a non-main Beitragsbefreiung rider.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(_ep => _ep.IstHauptversicherung == false &&
                                       _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung &&
                                       _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                                       );
            return v;
        }

        /// <summary>
        /// Liefert die erste SHB bei vorhandener Versicherung zurück
        /// </summary>
        /// <returns></returns>
        public SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung GetErsteSHB()
        {
            // Matches exactly the DreadDisease_DD variant of a non-main Beitragsbefreiung rider.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(_ep => _ep.IstHauptversicherung == false &&
                                       _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung &&
                                       _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                                       );
            return v;
        }

        /// <summary>
        /// Liefert die erste BuzRente bei vorhandener Versicherung zurück
        /// </summary>
        /// <returns></returns>
        public SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung GetErsteBuzRente()
        {
            // Does for Art Rente what GetErsteBeitragsbefreiung does for Beitragsbefreiung. It
            // leaves out the DreadDisease_DD and UnfallBU_UBU variants, which GetErsteSHR and
            // GetErsteUR return.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(_ep => _ep.IstHauptversicherung == false &&
                                       _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                                        _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD &&
                                        _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                                       );
            return v;
        }

        /// <summary>
        /// Liefert die erste UR bei vorhandener Versicherung zurück
        /// </summary>
        /// <returns></returns>
        public SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung GetErsteUR()
        {
            // Matches exactly the UnfallBU_UBU variant of a non-main Rente rider.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(_ep => _ep.IstHauptversicherung == false &&
                                        _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente && _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                                       );
            return v;
        }

        /// <summary>
        /// Liefert die erste SHR bei vorhandener Versicherung zurück
        /// </summary>
        /// <returns></returns>
        public SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung GetErsteSHR()
        {
            // Matches exactly the DreadDisease_DD variant of a non-main Rente rider.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(_ep => _ep.IstHauptversicherung == false &&
                                        _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente && _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                                       );
            return v;
        }

        /// <summary>
        /// Ermittelt die benötigte BUZ-ArbeitskraftAbsicherung und liefert diese zurück.
        /// </summary>
        /// <returns></returns>
        public SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung GetErsteBuz()
        {
            // Accepts either Art, so whichever comes first in Elementarprodukt wins. For example,
            // if a Rente rider is listed before a Beitragsbefreiung rider, the Rente rider is
            // returned.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(_ep => _ep.IstHauptversicherung == false &&
                                        (_ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung || _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente) &&
                                         _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD &&
                                         _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                                       );
            return v;
        }

        /// <summary>
        /// Liefert die Beitragsbefreiung einer Person
        /// Beachte: Wird Person auf Basis des PartnerID´s abgeglichen!
        /// </summary>
        public BT_ArbeitskraftAbsicherung GetBeitragsbefreiung(Partner.BT_Person _person)
        {
            // A null person or a blank PartnerID cannot be matched against any rider, so null is
            // returned before the string overload runs.
            if (_person == null)
                return null;
            if (String.IsNullOrWhiteSpace(_person.PartnerID))
                return null;
            return GetBeitragsbefreiung(_person.PartnerID);
        }

        /// <summary>
        /// Liefert die Beitragsbefreiung anhand eines Partnerschlüsseln zurück
        /// </summary>
        /// <returns></returns>
        public BT_ArbeitskraftAbsicherung GetBeitragsbefreiung(string _partnerId)
        {
            // A blank key would otherwise match riders whose VersichertePerson has an empty or
            // whitespace PartnerID, so it is rejected up front.
            if (String.IsNullOrWhiteSpace(_partnerId))
                return null;

            // The person is identified only by an ordinal, case-sensitive comparison of PartnerID
            // strings. Riders without a VersichertePerson are skipped. Apart from that person
            // filter, the rules match GetErsteBeitragsbefreiung.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .Where(_ep => _ep.IstHauptversicherung == false &&
                                    _ep.Art != null &&
                                    _ep.Art.Equals(BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung) &&
                                    _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _partnerId &&
                                         _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD &&
                                         _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                                       )
                .FirstOrDefault();
            return v;
        }

        /// <summary>
        /// Belegungsgrund
        /// Liefert die Beitragsbefreiung zurück
        /// </summary>
        /// <returns></returns>
        public BT_ArbeitskraftAbsicherung GetBeitragsbefreiungB(Partner.BT_Person _person)
        {
            // The same null and blank guards as GetBeitragsbefreiung(BT_Person) apply before
            // filtering.
            if (_person == null)
                return null;
            if (String.IsNullOrWhiteSpace(_person.PartnerID))
                return null;

            // Like GetBeitragsbefreiung(string), but it also requires
            // DynamisierungDerHauptversicherungImLeistungsfall to be null or false. A rider with
            // that flag set to true is not returned here; GetBeitragsbefreiungBp looks for such
            // riders.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .Where(_bp => _bp.IstHauptversicherung == false &&
                                  _bp.Art != null &&
                                  _bp.Art.Equals(BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung) &&
                                  (_bp.DynamisierungDerHauptversicherungImLeistungsfall == null || 
                                  _bp.DynamisierungDerHauptversicherungImLeistungsfall == false) &&
                                  _bp.VersichertePerson != null && _bp.VersichertePerson.PartnerID == _person.PartnerID &&
                                         _bp.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD &&
                                         _bp.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                                       )
                .FirstOrDefault();
            return v;
        }

        /// <summary>
        /// Liefert die Beitragsbefreiung zurück
        /// </summary>
        /// <returns></returns>
        public BT_ArbeitskraftAbsicherung GetBeitragsbefreiungSHB(Partner.BT_Person _person)
        {
            if (_person == null)
                return null;
            if (String.IsNullOrWhiteSpace(_person.PartnerID))
                return null;

            // Uses the same person and flag rules as GetBeitragsbefreiungB, but accepts only the
            // DreadDisease_DD variant, which GetBeitragsbefreiungB excludes.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .Where(_bp => _bp.IstHauptversicherung == false &&
                                  _bp.Art != null &&
                                  _bp.Art.Equals(BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung) &&
                                  (_bp.DynamisierungDerHauptversicherungImLeistungsfall == null ||
                                  _bp.DynamisierungDerHauptversicherungImLeistungsfall == false) &&
                                  _bp.VersichertePerson != null && _bp.VersichertePerson.PartnerID == _person.PartnerID &&
                                         _bp.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                                       )
                .FirstOrDefault();

            return v;
        }



        /// <summary>
        /// Liefert die Beitragsbefreiung anhand eines Partnerschlüsseln zurück
        /// </summary>
        /// <returns></returns>
        public BT_ArbeitskraftAbsicherung GetBeitragsbefreiungBp(Partner.BT_Person _person)
        {
            if (_person == null)
                return null;
            if (String.IsNullOrWhiteSpace(_person.PartnerID))
                return null;

            // Requires DynamisierungDerHauptversicherungImLeistungsfall to be exactly true, so a
            // rider with a null flag is never found here. It also accepts only the four listed
            // Auspraegung values. For example, a BU_BU Beitragsbefreiung rider with the flag true
            // is found here and not by GetBeitragsbefreiungB, while the same rider with the flag
            // null goes the other way.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .Where(_bp => _bp.IstHauptversicherung == false &&
                     _bp.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung
                     && (_bp.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU ||
                            _bp.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||
                            _bp.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU ||
                            _bp.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU
                            )
                    && _bp.DynamisierungDerHauptversicherungImLeistungsfall == true
                    && _bp.VersichertePerson != null && _bp.VersichertePerson.PartnerID == _person.PartnerID
                    && _bp.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                    )
                .FirstOrDefault();
            return v;
        }
        /// <summary>
        /// Liefert eine Buz-Rente anhand eines Partnerschlüsseln zurück
        /// </summary>
        /// <returns></returns>
        public BT_ArbeitskraftAbsicherung GetBuzRente(Partner.BT_Person _person)
        {
            if (_person == null)
                return null;
            if (String.IsNullOrWhiteSpace(_person.PartnerID))
                return null;

            // Per-person version of GetErsteBuzRente. It takes the first non-main Rente rider of
            // the given PartnerID, excluding the DreadDisease_DD and UnfallBU_UBU variants.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(_ep => _ep.IstHauptversicherung == false &&
                                       _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                                       _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _person.PartnerID &&
                                         _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD &&
                                         _ep.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                                       );
            return v;
        }

        /// <summary>
        /// Liefert die Buz-Rente zurück
        /// </summary>
        /// <returns></returns>
        public BT_ArbeitskraftAbsicherung GetBuzRenteR(Partner.BT_Person _person)
        {
            if (_person == null)
                return null;
            if (String.IsNullOrWhiteSpace(_person.PartnerID))
                return null;

            // Narrows GetBuzRente further. The rider must have no AbweichendeLeistungsdauer, and
            // none of its VersicherungssummeOderLeistung entries may carry a GarantierteErhoehung.
            // A Rente rider with any guaranteed increase is therefore skipped. The query is
            // deferred and is not run yet.
            var v = this.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>()
                .Where(r => r.IstHauptversicherung == false
                            && r.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
                            && r.AbweichendeLeistungsdauer == null
                            && !r.VersicherungssummeOderLeistung.Any(_vsol => _vsol.GarantierteErhoehung.Any())
                            && r.VersichertePerson != null && r.VersichertePerson.PartnerID == _person.PartnerID
                            && r.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                            && r.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                            );
            // When IstZulagenRente is true, null is returned whatever riders exist. In that case
            // the deferred query above is never enumerated. Otherwise the first matching rider, or
            // null, is returned.
            return IstZulagenRente() ? null : v.FirstOrDefault();
        }
    }
}

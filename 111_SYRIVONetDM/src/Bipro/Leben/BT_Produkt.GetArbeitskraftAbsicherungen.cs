/*
 * Query helpers on the life-insurance product that search its Elementarprodukt collection for
 * work-capacity, accident and death cover. Each query filters by concrete type and usually by
 * rider status (IstHauptversicherung false), Art, Auspraegung and the insured person's PartnerID.
 * Single-result methods return the first match in collection order, or null. IstZulagenRente()
 * decides between the Ra/Rd lookups and the RR lookup, and GetBuzRenteROderRaOderRd tries R, Ra
 * and Rd in that priority. The list overloads chain: the default Auspraegung set feeds the list
 * overload, which calls the single-value overload once per entry and concatenates the results.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.SQL.Laden;

namespace SYRIVO.Net.DM.Bipro.Leben
{
    public partial class BT_Produkt : SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt
    {
        /// <summary>
        /// Matches pension riders of the four BU-like Auspraegungen that have an
        /// AbweichendeLeistungsdauer set and belong to _person. The query is lazy, so the filter
        /// runs only inside FirstOrDefault. _person must not be null there, because the lambda
        /// reads its PartnerID.
        /// </summary>
        public BT_ArbeitskraftAbsicherung GetBuzRenteRa(BT_Person _person)
        {
            IEnumerable<BT_ArbeitskraftAbsicherung> _liste = Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .Where(r => r.IstHauptversicherung == false)
                .Where(r => r.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
                .Where(r => (r.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU ||
                             r.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||
                             r.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU ||
                             r.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU) &&
                            r.AbweichendeLeistungsdauer.ISNotNULL() &&
                            r.VersichertePerson.ISNotNULL() && r.VersichertePerson.PartnerID == _person.PartnerID &&
                            r.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD);

            // Product-level gate: if IstZulagenRente() is true, null is returned even when
            // matching riders exist. GetBuzRenteRR uses the opposite gate, so on one product
            // either the Ra/Rd lookups or the RR lookup can yield a result, never both.
            if (!IstZulagenRente())
                return _liste.FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Uses the same filter as GetBuzRenteRa, except that AbweichendeLeistungsdauer is replaced
        /// by the need for at least one VersicherungssummeOderLeistung entry with a non-empty
        /// GarantierteErhoehung. A rider with no such entries fails Any() and is skipped.
        /// </summary>
        public BT_ArbeitskraftAbsicherung GetBuzRenteRd(BT_Person _person)
        {
            IEnumerable<BT_ArbeitskraftAbsicherung> _liste = Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where
                (rd => rd.IstHauptversicherung == false &&
                       rd.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                       (rd.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU ||
                        rd.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||
                        rd.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU ||
                        rd.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU) &&
                       rd.VersicherungssummeOderLeistung.Any(_vsol => _vsol.GarantierteErhoehung.Any()) &&
                       rd.VersichertePerson.ISNotNULL() && rd.VersichertePerson.PartnerID == _person.PartnerID &&
                       rd.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD);

            if (!IstZulagenRente())
                return _liste.FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Priority chain in which the first non-null result wins. A rider that meets both the Ra
        /// and the Rd criteria is therefore returned by the Ra step. If all three lookups miss, the
        /// Rd result, which is null, is passed through.
        /// </summary>
        public BT_ArbeitskraftAbsicherung GetBuzRenteROderRaOderRd(BT_Person _person)
        {
            BT_ArbeitskraftAbsicherung _buzR = this.GetBuzRenteR(_person);
            if (_buzR != null)
                return _buzR;

            BT_ArbeitskraftAbsicherung _buzRa = this.GetBuzRenteRa(_person);
            if (_buzRa != null)
                return _buzRa;

            return this.GetBuzRenteRd(_person);
        }

        /// <summary>
        /// Accepts any pension rider of the given partner except DreadDisease_DD, with no
        /// restriction to the BU-like Auspraegungen. It returns a result only when
        /// IstZulagenRente() is true. For example, an UnfallBU_UBU pension rider can be found here
        /// but never by GetBuzRenteRa or GetBuzRenteRd.
        /// </summary>
        public BT_ArbeitskraftAbsicherung GetBuzRenteRR(string _partnerID)
        {
            IEnumerable<BT_ArbeitskraftAbsicherung> _liste = Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .Where(_rd => _rd.IstHauptversicherung == false &&
                    _rd.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                    _rd.VersichertePerson.ISNotNULL() && _rd.VersichertePerson.PartnerID == _partnerID &&
                    _rd.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD);

            if (IstZulagenRente())
                return _liste.FirstOrDefault();
            return null;
        }

        public BT_ArbeitskraftAbsicherung GetBuzRenteRR(BT_Person _person)
        {
            // A null person or a null PartnerID short-circuits to null without running the query.
            if ((_person != null) && (_person.PartnerID != null))
                return GetBuzRenteRR(_person.PartnerID);
            return null;
        }

        /// <summary>
        /// Takes no person filter, so it returns the first accident-BU rider of any insured person,
        /// whether its Art is premium waiver or pension.
        /// </summary>
        public BT_ArbeitskraftAbsicherung GetErsteUBuz()
        {
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(
                _ep => _ep.IstHauptversicherung == false && (_ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung ||
                    _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente) && _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU);
        }

        public BT_ArbeitskraftAbsicherung GetUnfallbeitragsbefreiungUB(BT_Person _person)
        {
            if (_person == null)
                return null;

             // Differs from GetUnfallrenteUR only in requiring Art Beitragsbefreiung instead of
             // Rente.
             return (from _ub in Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                     where _ub.IstHauptversicherung == false && _ub.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung && _ub.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                           && _ub.VersichertePerson.ISNotNULL() && _ub.VersichertePerson.PartnerID == _person.PartnerID
                     select _ub).FirstOrDefault();
        }

        public BT_ArbeitskraftAbsicherung GetUnfallrenteUR(BT_Person _person)
        {
            if (_person == null)
                return null;

            return (from _ur in Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    where _ur.IstHauptversicherung == false && _ur.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente && _ur.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                          && _ur.VersichertePerson.ISNotNULL() && _ur.VersichertePerson.PartnerID == _person.PartnerID
                    select _ur).FirstOrDefault();
        }

        /// <summary>
        /// Gibt die SH oder SHR für eine bestimmte versicherte Person zurück.
        /// </summary>
        /// <param name="_person">Person</param>
        public BT_ArbeitskraftAbsicherung GetSchnellHilfeSHOderSHR(BT_Person _person)
        {
            // A DreadDisease_DD rider qualifies if its Art is Kapital or Rente, or if it carries
            // the LeistungsartKapital_36 product attribute whatever its Art. Because of that
            // attribute branch, a rider can be found here but not by GetSchnellHilfeSH.
            if (_person == null)
                return null;
            else 
                return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(_sh => _sh.IstHauptversicherung == false && _sh.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                        && ((_sh.Art != null && (_sh.Art.Equals(BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital) ||
                           _sh.Art.Equals(BT_EnumUnfaehigkeitsZusatzArtBasis.Rente))) || _sh.Produktattribut.Contains(BT_ST_Produktattribut.LeistungsartKapital_36))
                           && _sh.VersichertePerson != null && _sh.VersichertePerson.PartnerID == _person.PartnerID).FirstOrDefault();
        }

        /// <summary>
        /// Gibt die SH für eine bestimmte versicherten Person zurück.
        /// </summary>
        /// <param name="_person">versicherte Person</param>
        public BT_ArbeitskraftAbsicherung GetSchnellHilfeSH(BT_Person _person)
        {
            // Requires Art Kapital and has no product-attribute fallback, unlike
            // GetSchnellHilfeSHOderSHR.
            if (_person == null)
                return null;
            else 
                return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                        .Where(_sh => _sh.IstHauptversicherung == false && _sh.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                            && _sh.Art != null && (_sh.Art.Equals(BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital))
                            && _sh.VersichertePerson != null && _sh.VersichertePerson.PartnerID == _person.PartnerID).FirstOrDefault();
        }

        /// <summary>
        /// Gibt die SHR für eine bestimmte versicherten Person zurück.
        /// </summary>
        /// <param name="_person">Person</param>
        public BT_ArbeitskraftAbsicherung GetSchnellHilfeRenteSHR(BT_Person _person)
        {
            // Same person and DreadDisease_DD filter as GetSchnellHilfeRenteSHB, but with Art
            // Rente.
            if (_person == null)
                return null;
            else
                return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(_shr => _shr.IstHauptversicherung == false && _shr.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
                        && _shr.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                        && _shr.VersichertePerson.ISNotNULL() && _shr.VersichertePerson.PartnerID == _person.PartnerID).FirstOrDefault();
        }

        /// <summary>
        /// Gibt die SHB für eine bestimmte versicherte Person zurück.
        /// </summary>
        /// <param name="_person">Person</param>
        public BT_ArbeitskraftAbsicherung GetSchnellHilfeRenteSHB(BT_Person _person)
        {
            // Art Beitragsbefreiung is the only difference from GetSchnellHilfeRenteSHR.
            if (_person == null)
                return null;
            else
                return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(_shb => _shb.IstHauptversicherung == false && _shb.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung
                        && _shb.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                        && _shb.VersichertePerson.ISNotNULL() && _shb.VersichertePerson.PartnerID == _person.PartnerID).FirstOrDefault();
        }

        public int? GetUebergangsalterKind()
        {
            // Returns null when BieneMajaDaten is absent, so callers cannot distinguish a missing
            // data block from a missing value.
            if (BieneMajaDaten.ISNotNULL())
                return BieneMajaDaten.UebergangsalterKind;
            return null;
        }

        /// <summary>
        /// Gibt die Berufsunfähigkeitsrente für Schüler im Rahmen des PNI PEipp zurück.
        /// </summary>
        /// <param name="_partner"> Partnerdaten </param>
        public BT_ArbeitskraftAbsicherung GetBuzSchuelerBuzS(BT_Person _partner)
        {
            // Uses the same Auspraegung and person filter as GetBuzRenteRa, but without the extra
            // conditions and without the IstZulagenRente() gate. _partner must not be null,
            // because both the lambda and IstSchueler() dereference it.
            IEnumerable<BT_ArbeitskraftAbsicherung> _liste = Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where
                (rd => rd.IstHauptversicherung == false &&
                       rd.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                       (rd.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU ||
                        rd.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||
                        rd.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU ||
                        rd.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU) &&
                       rd.VersichertePerson.ISNotNULL() && rd.VersichertePerson.PartnerID == _partner.PartnerID);

            // Wenn die Liste nicht leer ist und der Partner Schüler ist, dann soll der erste Eintrag zurückgegeben werden
            if (_liste.Any() && _partner.IstSchueler())
                return _liste.FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Gibt die erste SHB oder SHR eines Produkts zurück
        /// </summary>
        /// <returns>Erster Eintrag der SHB oder SHR</returns>
        public BT_ArbeitskraftAbsicherung GetErsteSHBoderSHR()
        {
            // Not restricted to a person: returns the first DreadDisease_DD rider of the whole
            // product whose Art is premium waiver or pension.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(
                x => x.IstHauptversicherung == false && x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                && (x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung || x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente));
        }

        /// <summary>
        /// Gibt die erste SH eines Produkts zurück
        /// </summary>
        /// <returns>Erster Eintrag der SH</returns>
        public BT_ArbeitskraftAbsicherung GetErsteSH()
        {
            // Not restricted to a person: returns the first DreadDisease_DD rider of the whole
            // product with Art Kapital.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(
                x => x.IstHauptversicherung == false && x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                && x.Art == BT_EnumUnfaehigkeitsZusatzArtErweitert.Kapital);
        }

        /// <summary>
        /// Gibt alle BU-Zusätze zurück
        /// </summary>
        public List<BT_ArbeitskraftAbsicherung> GetBURenten(BT_Person _person)
        {
            // Main insurances are included, because IstHauptversicherung is not checked. The set
            // includes PremiumBU but not EU_EU, unlike the rider lookups above. A null _person
            // makes every element fail the filter, so an empty list is returned.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_lep => _lep.VersichertePerson != null && _person != null
                    && _lep.VersichertePerson.PartnerID.Equals(_person.PartnerID) && _lep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
                    && (_lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU
                    || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU
                    || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM
                    || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU))
                    .ToList();
        }

        /// <summary>
        /// Gibt alle Arbeitskraftabsicherungen zurück
        /// </summary>
        public List<BT_ArbeitskraftAbsicherung> GetArbeitskraftAbsicherungen(BT_Person _person)
        {
            // Default set of seven Auspraegungen. The result is grouped in this list order, then
            // in collection order within each Auspraegung. For example, a DreadDisease_DD rider
            // placed before a BU_BU rider in the collection still appears after it.
            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegungen = new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>() 
            { 
                BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, 
                BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD,
                BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM,
                BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU,
                BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU,
                BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU
            };
            return this.GetArbeitskraftAbsicherungen(_auspraegungen, _person);
        }

        /// <summary>
        /// Gibt alle Arbeitskraftabsicherungen mit der angegebenen Ausprägung zurück
        /// </summary>
        public List<BT_ArbeitskraftAbsicherung> GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung, BT_Person _person)
        {
            // Matches regardless of Art and of main or rider status. Auspraegungen are compared by
            // the string form of their Wert, not by reference. There is no null guard for _person,
            // so calling this overload directly with null throws once any element has a
            // VersichertePerson. The list overload guards against that.
            List<BT_ArbeitskraftAbsicherung> _ergebnis = new List<BT_ArbeitskraftAbsicherung>();

            foreach (BT_ArbeitskraftAbsicherung _absicherung in Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
            {
                if (_absicherung.VersichertePerson != null && _absicherung.VersichertePerson.PartnerID.Equals(_person.PartnerID) 
                    && _absicherung.Auspraegung != null && _auspraegung.Wert.ToString() == _absicherung.Auspraegung.Wert.ToString())
                {
                    _ergebnis.Add(_absicherung);
                }
            }
            return _ergebnis;
        }

        /// <summary>
        /// Gibt die ArbeitskraftAbsicherung anhand mehrerer Auspraegungen als Liste zurück
        /// </summary>
        /// <param name="_auspraegungListe">Lister mit Ausprägungen</param>
        /// <param name="_person">Person</param>
        public List<BT_ArbeitskraftAbsicherung> GetArbeitskraftAbsicherungen(List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegungListe, BT_Person _person)
        {
            List<BT_ArbeitskraftAbsicherung> _lep = new List<BT_ArbeitskraftAbsicherung>();
            // Guarding here keeps the per-value overload, which has no null check, from being
            // reached with a null person.
            if (_person == null)
                return _lep;

            // Duplicates in the list are not removed. For example, the list [BU_BU, BU_BU] with
            // one matching BU_BU rider yields that rider twice.
            foreach (BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung in _auspraegungListe)
            {
                _lep.AddRange(this.GetArbeitskraftAbsicherungen(_auspraegung, _person));
            }
            return _lep;

        }

        /// <summary>
        /// Gibt alle Unfallabsicherungen zurück
        /// </summary>
        public List<BT_UnfallAbsicherung> GetUnfallAbsicherungen()
        {
            // Returns every accident cover of the product, main insurance or rider, for all
            // persons, as a new list on each call.
            return Elementarprodukt.OfType<BT_UnfallAbsicherung>().ToList();
        }

        /// <summary>
        /// Gibt alle Todesfallabsicherungen zurück
        /// </summary>
        public List<BT_TodesfallAbsicherung> GetTodesfallAbsicherungen()
        {
            // Returns every death cover of the product for all persons, with no rider or person
            // filter, as a new list on each call.
            return Elementarprodukt.OfType<BT_TodesfallAbsicherung>().ToList();
        }
    }
}

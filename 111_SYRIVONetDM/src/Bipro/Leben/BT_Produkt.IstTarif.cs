/*
 * Answers yes/no questions about how a life-insurance product is classified, and reads product
 * data without assigning any fields here, so the methods can be called in any order. Most of them
 * fetch the main insurance with GetHauptVersicherung, return false when there is none, and
 * otherwise pass the question on to the predicate of the same kind on that elementary product.
 * Others scan the Elementarprodukt collection with OfType and Any, filtering on Auspraegung, Art,
 * attribute lists and the IstHauptversicherung flag. The person-specific checks turn a Get… lookup
 * into a bool by testing it for null. A last group reads Variante, and also the Durchfuehrungsweg
 * of BAV together with the attributes of FirmenProdukt.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Leben {
    public partial class BT_Produkt : Tarifierung.BT_Produkt {
        /// <summary>
        /// Passes DreadDisease_DD and the person to HatArbeitskraftAbsicherung without naming an
        /// Art, so any kind of cover with that Auspraegung counts, not only the pension kind.
        /// </summary>
        public bool HatZvsSchnellHilfe(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            return HatArbeitskraftAbsicherung(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person);
        }

        /// <summary>
        /// Scans every elementary product, with no filter on person or main-insurance flag. It
        /// returns true only when one BT_ArbeitskraftAbsicherung has both Auspraegung
        /// DreadDisease_DD and Art Rente; two products holding one of the two values each do not
        /// match.
        /// </summary>
        public bool HatSchnellHilfeRente() {
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
        }

        /// <summary>
        /// Same test as the parameterless overload, but narrowed first to the DreadDisease_DD
        /// covers that GetArbeitskraftAbsicherungen returns for this person.
        /// </summary>
        public bool HatSchnellHilfeRente(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            var unfallabsicherungen = GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person);
            // A null lookup result counts as no cover. Passing null to FirstOrDefault would throw
            // instead of returning false.
            if (unfallabsicherungen != null) {
                var rentenzusatzversicherung = unfallabsicherungen.FirstOrDefault(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                if (rentenzusatzversicherung != null) {
                    return true;
                }
            }
            return false;
        }

        public bool HatUnfallAbsicherung() {
            // Counts any accident cover, whether it is the main insurance or a rider, and for any
            // insured person.
            return Elementarprodukt.OfType<BT_UnfallAbsicherung>().Any();
        }

        public bool HatTodesfallAbsicherung() {
            return Elementarprodukt.OfType<BT_TodesfallAbsicherung>().Any();
        }

        /// <summary>
        /// Gives the same result as URJn, because both test GetUnfallrenteUR for null.
        /// </summary>
        public bool HatUnfallBUZvsUR(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            var unfallrente = GetUnfallrenteUR(_person);
            return unfallrente != null;
        }

        public bool HatPflegeabsicherung(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            // Only care products flagged as main insurance are compared. Because &&
            // short-circuits, _person.PartnerID is read only for those products.
            return Elementarprodukt.OfType<BT_PflegeAbsicherung>().Any(_zvs => (_zvs.IstHauptversicherung == true) && (_zvs.VersichertePerson.PartnerID == _person.PartnerID));
        }

        public bool HatPflegeabsicherung() {
            // Same test for any insured person: one main care product is enough.
            return Elementarprodukt.OfType<BT_PflegeAbsicherung>().Any(_zvs => (_zvs.IstHauptversicherung == true));
        }

        /// <summary>
        /// Always returns false, whatever the product holds.
        /// </summary>
        public bool HatNESZ() {
            return false;
        }

        /// <summary>
        /// This and the following …Jn methods each turn one Get… lookup into a bool: true when it
        /// returns an entry for the person, false when it returns null.
        /// </summary>
        public bool BJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetBeitragsbefreiungB(_person) != null) {
                return true;
            }

            return false;
        }

        public bool BpJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetBeitragsbefreiungBp(_person) != null) {
                return true;
            }

            return false;
        }

        public bool RJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetBuzRenteR(_person) != null) {
                return true;
            }

            return false;
        }

        public bool RaJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetBuzRenteRa(_person) != null) {
                return true;
            }

            return false;
        }

        public bool RdJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetBuzRenteRd(_person) != null) {
                return true;
            }

            return false;
        }

        public bool RrJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetBuzRenteRR(_person) != null) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Short-circuit OR over three lookups. For example, if GetBuzRenteR finds an entry,
        /// GetBuzRenteRa and GetBuzRenteRd are never called.
        /// </summary>
        public bool RRaRdJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if ((GetBuzRenteR(_person) != null) || (GetBuzRenteRa(_person) != null) || (GetBuzRenteRd(_person) != null)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The same chain as RRaRdJn with GetBuzRenteRR added, so it is true whenever RRaRdJn is
        /// true.
        /// </summary>
        public bool RraRdRrJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if ((GetBuzRenteR(_person) != null) || (GetBuzRenteRa(_person) != null) || (GetBuzRenteRd(_person) != null) || (GetBuzRenteRR(_person) != null)) {
                return true;
            }

            return false;
        }

        public bool SHJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            // A null person returns false before any lookup. The other …Jn methods pass null
            // straight on to their lookup.
            if (_person == null) {
                return false;
            }
            if (GetSchnellHilfeSHOderSHR(_person) != null) {
                return true;
            }
            return false;
        }

        public bool SHBJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetSchnellHilfeRenteSHB(_person) != null) {
                return true;
            }

            return false;
        }

        public bool SHRJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetSchnellHilfeRenteSHR(_person) != null) {
                return true;
            }

            return false;
        }

        public bool SchnellHilfeJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            // True when any of the three quick-help lookups finds an entry. There is no
            // null-person guard here, unlike SHJn.
            if ((GetSchnellHilfeSHOderSHR(_person) != null) || (GetSchnellHilfeRenteSHR(_person) != null) || (GetSchnellHilfeRenteSHB(_person) != null)) {
                return true;
            }

            return false;
        }

        public bool UBJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetUnfallbeitragsbefreiungUB(_person) != null) {
                return true;
            }

            return false;
        }

        public bool URJn(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            if (GetUnfallrenteUR(_person) != null) {
                return true;
            }

            return false;
        }

        public Boolean IstBav() {
            // A product counts as occupational pension as soon as any BAV object is attached, even
            // one with no Durchfuehrungsweg.
            return BAV != null;
        }

        public bool IstBieneMaja() {
            // Looks at every elementary product, riders included. IstHauptversicherungBieneMaja
            // asks only the main insurance.
            return Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep => _ep.IstBieneMaja());
        }

        /// <summary>
        /// This method and most of those below follow one pattern: no main insurance gives false,
        /// otherwise the same-named predicate on the main insurance decides.
        /// </summary>
        public bool IstZulagenRente() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstZulagenRente();
            }
        }

        /// <summary>
        /// True if the main insurance passes either of the two checks. IstZulagenRente is evaluated
        /// first.
        /// </summary>
        public bool IstBasisRenteOderZulagenRente() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstZulagenRente() || hv.IstBasisRente();
            }
        }

        public bool IstHauptversicherungBieneMaja() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstBieneMaja();
            }
        }

        public bool IstSterbegeld() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstSterbegeld();
            }
        }

        public bool IstPflegeRente() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstPflegeRente();
            }
        }

        public bool IstKapitalisierungsTarif() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstKapitalisierungstarif();
            }
        }


        public bool IstBasisRente() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstBasisRente();
            }
        }

        public bool IstDaxRente() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstDaxRente();
            }
        }

        public bool IstKapitalLebensversicherung() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstKapitallebensTarif();
            }
        }

        public bool IstRisikoLebensversicherung() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstRisikoOderTodesfallversicherung();
            }
        }

        public bool IstLebensversicherung() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstLebensversicherung();
            }
        }

        public bool IstBestattungsvorsorge() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstBestattungsvorsorge();
            }
        }
        public bool IstBestattungsversorgung() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstBestattungsversorgung();
            }
        }
        public bool IstVWL() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstVWL();
            }
        }

        /// <summary>
        /// Passes the main insurance to the overload below, which handles a null result.
        /// </summary>
        public bool IstNV() {
            return IstNV(GetHauptVersicherung());
        }

        /// <summary>
        /// Lets a caller that already holds an elementary product skip the lookup. A null argument
        /// gives false.
        /// </summary>
        public bool IstNV(BT_Elementarprodukt _hv) {
            return _hv != null && _hv.IstNV();
        }

        public bool IstNFV() {
            // Same split as IstNV: the overload takes an elementary product and treats null as
            // false.
            return IstNFV(GetHauptVersicherung());
        }

        public bool IstNFV(BT_Elementarprodukt _hv) {
            return _hv != null && _hv.IstNFV();
        }

        public bool IstTarifMitAbrufzeitraum() {
            // Always returns false, whatever the product holds.
            return false;
        }

        /// <summary>
        /// Hauptvers. ist Kap.lebvers., Rv, BJV, Witwen-, Witwer-, Pflege- oder Zukunftssicherungsrente
        /// und ist keine betriebliche Altersversorgung, Biene, Maja (Tarif kann zulagenfähig sein)
        /// </summary>
        /// <returns></returns>
        public bool IstPrivateRente() {
            // The main insurance must count as a private pension, and the product must have no BAV
            // and no Biene-Maja main insurance. Any one of these exclusions makes the result
            // false.
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstPrivateRente() && !this.IstBav() && !this.IstHauptversicherungBieneMaja();
            }
        }

        public bool IstRenteOhneBasisZulagenRenteBieneMaja() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                // Delegates directly. The exclusions are decided inside the main insurance's own
                // predicate, not at product level as in IstPrivateRente.
                return hv.IstRenteOhneBasisZulagenRenteBieneMaja();
            }
        }

        /// <summary>
        /// Mantis: 0155902
        /// </summary>
        public bool IstBerufsunfaehigkeit() {
            // True for a self-standing disability main insurance, or for a term-life main
            // insurance with a disability rider. The second check runs only when the first is
            // false.
            return IstBUSelbstaendig() || IstBUMitRisikoLV();
        }

        /// <summary>
        /// Mantis: 0155902
        /// </summary>
        public bool IstBUSelbstaendig() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                // The as-cast yields null for any main insurance that is not a
                // BT_ArbeitskraftAbsicherung, and such products fall through to false.
                BT_ArbeitskraftAbsicherung _sbu_ibu = hv as BT_ArbeitskraftAbsicherung;
                if (_sbu_ibu != null) {
                    // Either attribute on the main insurance is enough:
                    // AuspraegungErwerbsminderung_31 or AuspraegungBerufsunfaehigkeit_30.
                    if ((_sbu_ibu.Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungErwerbsminderung_31) ||
                         _sbu_ibu.Produktattribut.Contains(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30))) {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IstBSBU() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                // Needs both the main-insurance check IstSbu and the product-level IstNbl.
                return hv.IstSbu() && this.IstNbl();
            }
        }

        public bool IstSgu() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstSgu();
            }
        }

        /// <summary>
        /// Mantis: 0155902
        /// </summary>
        public bool IstBUMitRisikoLV() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                // Only a main insurance of type BT_TodesfallAbsicherung qualifies. Any other type
                // returns false before the rider is looked for.
                if (!(hv is BT_TodesfallAbsicherung)) {
                    return false;
                }
                // The parameterless HatArbeitskraftAbsicherung is asked about the whole product,
                // not about one insured person.
                if (HatArbeitskraftAbsicherung()) {
                    return true;
                }
                return false;
            }
        }

        public bool IstRisikoTarif() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                // Calls the same predicate as IstRisikoLebensversicherung, so the two methods
                // always agree.
                return hv.IstRisikoOderTodesfallversicherung();
            }
        }

        public bool IstRententarif() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstRententarif();
            }
        }

        public bool IstNES() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstNES();
            }
        }
        
        [Obsolete("Bitte nicht mehr verwenden und löschen. siehe Mantis 0261620")]
        public bool IstIba() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstIba();
            }
        }

        public bool IstIbu() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstIbu();
            }
        }

        public bool IstSbu() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstSbu();
            }
        }

        public bool IstSbuP() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstSbuP();
            }
        }
        /// <summary>
        /// Same null guard as the if/else methods, written as an early return.
        /// </summary>
        public bool IstEinsteigerBU() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            }

            return hv.IstEinsteigerBU();
        }

        public bool IstComfortBU() {
            var hv = GetHauptVersicherung();

            if (hv == null) { return false; }

            return hv.IstComfortBU();
        }

        public bool IstNFCR() {
            var hv = GetHauptVersicherung();
            if (hv == null) {
                return false;
            } else {
                return hv.IstNFCR();
            }
        }

        public bool IstNPKFR() {
            // The && chain stops at IstPensionskasse. Only for a Pensionskasse product is the main
            // insurance then fetched, twice, and asked whether it is fund-linked and a pension
            // tariff.
            return IstPensionskasse() &&
                this.GetHauptVersicherung().IstFondsgebunden() &&
                this.GetHauptVersicherung().IstRententarif();
        }

        public bool IstNPFLZ() {
            var hv = GetHauptVersicherung();
            // Requires everything IstNPFFRG checks, plus the variant RabattierterTarif_K3,
            // compared here with == on Variante itself rather than on Wert.
            if (IstNPFFRG() && Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3) {
                return true;
            }
            return false;
        }

        public bool IstSofortBeginnendeNPFLZ() {
            return false;
        }

        public bool IstNPK() {
            // The same three checks as IstPensionskasse, in the same order: no BAV, then no route,
            // then a route comparison. Each missing level returns false.
            if (this.BAV == null) {
                return false;
            }

            if (this.BAV.Durchfuehrungsweg == null) {
                return false;
            }

            return this.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse;
        }


        /// <summary>
        /// Pensionskasse route first. Only then is the main insurance asked whether it is
        /// fund-linked.
        /// </summary>
        public bool IstNPFFRG() {
            if (this.BAV == null) {
                return false;
            }

            if (this.BAV.Durchfuehrungsweg == null) {
                return false;
            }

            if (this.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionskasse) {
                return false;
            }

            return this.GetHauptVersicherung().IstFondsgebunden();
        }

        /// <summary>
        /// Repeats the checks of IstNPFFRG and adds IstGTarif, so a true result here implies
        /// IstNPFFRG is true as well.
        /// </summary>
        public bool IstNPKFRG() {

            if (this.BAV == null) {
                return false;
            }

            if (this.BAV.Durchfuehrungsweg == null) {
                return false;
            }

            if (this.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionskasse) {
                return false;
            }

            if (!this.GetHauptVersicherung().IstFondsgebunden()) {
                return false;
            }

            return GetHauptVersicherung().IstGTarif();
        }

        public bool IstNPKR() {
            // The main insurance is fetched up front but tested for null only after the BAV route
            // checks pass. A missing main insurance then gives false.
            var hv = GetHauptVersicherung();
            if (this.BAV == null) {
                return false;
            }

            if (this.BAV.Durchfuehrungsweg == null) {
                return false;
            }

            if (this.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Pensionskasse) {
                return false;
            }

            if (hv == null) {
                return false;
            }

            return hv.IstKonventionell();
        }

        public bool IstNPFR() {
            var hv = GetHauptVersicherung();
            // All three must hold on the main insurance: pension tariff, care tariff and
            // fund-linked.
            if (hv.IstRententarif() && hv.IstPflegeTarif() && hv.IstFondsgebunden()) {
                return true;
            }
            return false;
        }

        public bool IstNPFRI() {
            var hv = GetHauptVersicherung();
            // The care condition of IstNPFR is dropped, so every product for which IstNPFR is true
            // also passes here.
            if (hv.IstRententarif() && hv.IstFondsgebunden()) {
                return true;
            }
            return false;
        }

        public bool IstCTarif(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person) {
            // Selects the main-insurance disability covers with Auspraegung KomfortBU. The query
            // is deferred and runs again at each Any call.
            var query = from _ep in Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                        where _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU
                        && _ep.IstHauptversicherung == true
                        select _ep;

            // Mantis:0262893 IBU und CBU bzw student
            if (query.Any() && _person != null) {
                // The person's occupation is consulted only when a KomfortBU main insurance exists
                // and a person is given. A pupil/student match turns the result to false; a null
                // person leaves the plain query result.
                if (_person.IstBerufSchuelerStudentSchuelerBu()) {
                    return false;
                }
            }

            return query.Any();
        }

        public Boolean IstPTarif() {

            // Matches a main-insurance disability cover whose Auspraegung is PremiumBU. No
            // person-based exclusion applies here.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep =>
                    _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU &&
                    _ep.IstHauptversicherung == true);
        }

        public bool IstTTarif() {
            var hv = GetHauptVersicherung();
            if (hv != null) {
                // Only a main insurance that is a basis pension, or passes IstNP, goes on to the
                // death-benefit test. Every other main insurance gives false.
                if (hv.IstBasisRente() || hv.IstNP()) {
                    return hv.HatTodesfallleistung();
                }
            }
            return false;
        }

        public bool IstTarifVerteilteKosten() {
            // Matches any main-insurance elementary product that carries the VerteilteKosten
            // attribute.
            return Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep =>
                    _ep.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.VerteilteKosten) &&
                    _ep.IstHauptversicherung == true);
        }

        public bool IstVTarif() {
            // Like IstTarifVerteilteKosten, but also excludes Ungezillmert. Every V-tariff
            // therefore also passes IstTarifVerteilteKosten.
            return Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep =>
                    _ep.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.VerteilteKosten) &&
                    !_ep.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Ungezillmert) &&
                    _ep.IstHauptversicherung == true);
        }

        public bool IstDTarif() {
            // Matches a main-insurance elementary product that carries the product attribute
            // Dynamisch_04.
            return Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_ep =>
                    _ep.Produktattribut.Contains(BT_ST_Produktattribut.Dynamisch_04) &&
                    _ep.IstHauptversicherung == true);
        }

        public bool IstEinzelTarif() {
            // Depends only on whether Variante is null. Any variant at all, even one outside the
            // group list, makes the result false.
            if (Variante == null) {
                return true;
            } else {
                return false;
            }

        }

        public bool IstGruppenTarif() {
            if (Variante == null) {
                return false;
            } else {
                // Compares by Wert against the seven discount variants K1 to K7. A set variant
                // outside them, for example Mitarbeitertarif_M, makes both IstEinzelTarif and
                // IstGruppenTarif false.
                return Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K1.Wert) ||
                    Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K2.Wert) ||
                    Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K3.Wert) ||
                    Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K4.Wert) ||
                    Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K5.Wert) ||
                    Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K6.Wert) ||
                    Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K7.Wert);
            }
        }

        public bool IstRabattierterTarifK1() {
            // This predicate and the ones below check one variant each. A null Variante gives
            // false, and otherwise the Wert values are compared.
            return Variante != null && Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K1.Wert);
        }

        public bool IstRabattierterTarifK2() {
            return Variante != null && Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K2.Wert);
        }

        public bool IstRabattierterTarifK3() {
            return Variante != null && Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K3.Wert);
        }

        public bool IstRabattierterTarifK4() {
            return Variante != null && Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K4.Wert);
        }

        public bool IstRabattierterTarifK5() {
            return Variante != null && Variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K5.Wert);
        }

        public bool IstMitarbeiterTarif() {
            return Variante != null && Variante.Wert.Equals(BT_EnumVarianteErweitert.Mitarbeitertarif_M.Wert);
        }

        public bool IstUmwandlungsTarif() {
            return Variante != null && Variante.Wert.Equals(BT_EnumVarianteErweitert.Umwandlungstarif_U.Wert);
        }

        public bool IstPensionskasse() {
            // No BAV, or a BAV without a Durchfuehrungsweg, gives false. Only then is the route
            // compared with Pensionskasse.
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            return BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse;
        }

        /// <summary>
        /// Together with IstPensionskasseMitarbeiter, this splits IstPensionskasse by
        /// IstMitarbeiterTarif. For any Pensionskasse product exactly one of the two is true.
        /// </summary>
        public bool IstPensionskasseOhneMitarbeiter() {
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            return BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse && !IstMitarbeiterTarif();
        }

        public bool IstPensionskasseMitarbeiter() {
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            return BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse && IstMitarbeiterTarif();
        }

        public bool IstPensionszusage() {
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            return BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage;
        }

        /// <summary>
        /// Only for the Pensionszusage route is FirmenProdukt read. A missing FirmenProdukt, or one
        /// without Deckungsluecke, gives false.
        /// </summary>
        public bool IstDeckungslueckePensionszusage() {
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionszusage) {
                return FirmenProdukt != null && FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Deckungsluecke);
            }
            return false;
        }

        public bool IstPensionsfonds() {
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            return BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds;
        }

        /// <summary>
        /// Pensionsfonds route required, and then FirmenProdukt must exist and list Altersteilzeit
        /// among its attributes.
        /// </summary>
        public bool IstPensionsfondsMitRiesterFoerderung() {
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds) {
                return FirmenProdukt != null && FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Altersteilzeit);
            }
            return false;
        }

        /// <summary>
        /// Same shape as the Pensionsfonds check, but for the Direktversicherung route, also
        /// testing for Altersteilzeit.
        /// </summary>
        public bool IstDirektversicherungMitRiesterFoerderung() {
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung) {
                return FirmenProdukt != null && FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Altersteilzeit);
            }
            return false;
        }

        /// <summary>
        /// Direktversicherung route plus the Paragraph_3_63 attribute on FirmenProdukt. A null
        /// FirmenProdukt gives false.
        /// </summary>
        public bool IstDirektversicherungNach363() {
            if (BAV == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == null) {
                return false;
            }
            if (BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung) {
                return FirmenProdukt != null && FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_3_63);
            }
            return false;
        }
    }
}

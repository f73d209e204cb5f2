using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	// **********************************************************************
	/// <summary>
	/// Produkt.
	/// </summary>
	// **********************************************************************
    public partial class BT_Produkt : SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt
    {
        #region HasXXX-Funktionen

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat dieses Produkt eine Buz-Rente?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBuzRente(BT_Person _person)
        {
            // Hat dieses Produkt eine Buz-Rente?
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.IstHauptversicherung == false && _ep.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                (_ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU ||        // 1 = BU
                 _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU ||    // 2 = komfort-BU
                 _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||        // 19 = EM-Option
                 _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)  // 23 = Premium BU
                 && _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID == _person.PartnerID);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt wenigstens einen Nettobeitrag?
        /// </summary>
        /// <returns></returns>
        // ------------------------------------------------------------------
        public bool HatNettoBeitraege()
        {
            // The product-level premiums are checked first. The elementary products are searched
            // only when none of them is a net premium to be paid.
            if (!Beitrag.Any(_bt => _bt.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02))
            {
                // A net premium on any single elementary product is enough, whether it is the main
                // insurance or a rider.
                if (!Elementarprodukt.Any(_el => _el.Beitrag.Any(_bt => _bt.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02)))
                    return false;
            }

            // True here means a net premium was found at product level or on at least one
            // elementary product.
            return true;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt einen Nettobeitrag im ersten Jahr?
        /// </summary>
        /// <returns></returns>
        // ------------------------------------------------------------------
        public bool HatNettoBeitragImErstenJahr()
        {
            // A single premium product never reports a first-year net premium, whatever its riders
            // use for surplus.
            if (IstEinmalbeitrag())
                return false;

            // A rider whose surplus is offset against the premium (Beitragsverrechnung) is enough
            // on its own, with no check on the tariff type.
            if (Elementarprodukt.OfType<BT_Elementarprodukt>().Any(x => x.IstHauptversicherung == false && x.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
                return true;

            // If only the main insurance offsets surplus against the premium, it counts just for
            // risk, SBU, SGU or NES tariffs. For any other tariff the result stays false.
            if (Elementarprodukt.OfType<BT_Elementarprodukt>().Any(x => x.IstHauptversicherung == true && x.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
            {
                if (IstRisikoTarif() || IstSbu() || IstSgu() || IstNES())
                    return true;
            }
            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat die Hauptversicherungs Versicherung ein um mehr als 2 Wochen gebrochenes Versicherungsjahr?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatGebrochenesVersJahr()
        {
            // A product without a main insurance has no broken insurance year. The check itself is
            // left to the main insurance.
            var hv = GetHauptVersicherung();
            if (hv == null)
                return false;
            else
                return hv.HatGebrochenesVersJahr();
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Gibt es eine BOLZ?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBolz()
        {
            // Only a BAV with a contribution-oriented benefit promise counts. Without a BAV the
            // answer is false.
            if (BAV != null && BAV.Zusageform == BT_ST_Zusageform.Beitragsorientierte_02)
                return true;
            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Gibt es eine BZML?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBzml()
        {
            // Only a BAV with a contribution promise with minimum benefit counts. Without a BAV
            // the answer is false.
            if (BAV != null && BAV.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
                return true;
            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Gibt es eine Leistungszusage?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatLeistungszusage()
        {
            // A Leistungszusage counts only when Zusageform is unset. If Zusageform has any value,
            // WeitereZusageform is ignored, so this can never be true together with HatBolz or
            // HatBzml.
            if (BAV != null && !BAV.Zusageform.HasValue && BAV.WeitereZusageform == BT_ST_WeitereZusageform.Leistungszusage)
                return true;
            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Gibt es ein Produkt mit Beitragsabzug?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBeitragsabzug()
        {
            // This checks every elementary product, main insurance and riders alike. No person and
            // no tariff type is taken into account, unlike HatNettoBeitragImErstenJahr.
            if(Elementarprodukt.OfType<BT_Elementarprodukt>().Any(x => x.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08))
                return true;
            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt eine Auslagerung TALDAZA?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatAuslagerungTaldaza()
        {
            // Every link from BAV down to AuslagerungTaldaza may be null, and each missing link gives
            // false. The value Keine also counts as no outsourcing.
            if(BAV != null && BAV.Zusage != null && BAV.Zusage.Auslagerung != null && BAV.Zusage.Auslagerung.AuslagerungTaldaza != null &&
                BAV.Zusage.Auslagerung.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.Keine)
            {
                return true;
            }

            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt eine Auslagerung RALDATOR?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatAuslagerungRaldator()
        {
            // This guards on AuslagerungTaldaza being non-null, but the result then depends only on
            // AuslagerungRaldator being exactly true. If AuslagerungTaldaza is null, the answer is false
            // whatever AuslagerungRaldator holds.
            if (BAV != null && BAV.Zusage != null && BAV.Zusage.Auslagerung != null && BAV.Zusage.Auslagerung.AuslagerungTaldaza != null &&
                BAV.Zusage.Auslagerung.AuslagerungRaldator == true)
            {
                return true;
            }

            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt eine Tarifoptimierung?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatTarifoptimierung()
        {
            // Without a BAV or a Zusage the answer is false, and IstTarifoptimierung is not
            // called.
            return BAV != null && BAV.Zusage != null && BAV.Zusage.IstTarifoptimierung();
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Liefert true, wenn es eine BUZ-Beitragsbefreiung im Elementarprodukt gibt.
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBuzB(List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, BT_Person _person)
        {
            // This only passes the Art Beitragsbefreiung on to the general check, with its own
            // person and characteristic rules.
            return HatArbeitskraftAbsicherung(_alleAuspraegungen, BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung, _person);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Liefert true, wenn es eine Beitragsbefreiung im Elementarprodukt gibt, die die Hauptversicherung
        /// im Leistungsfall dynamisiert.
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBuzBp(List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, BT_Person _person)
        {
            // Only premium waivers of the person with one of the given characteristics count. At
            // least one of them must index the main insurance when a claim occurs; a null flag
            // counts as no.
            return GetArbeitskraftAbsicherungen(_alleAuspraegungen, _person).Where(bu => bu.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung).Any(bu =>
                    bu.DynamisierungDerHauptversicherungImLeistungsfall == true);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Liefert true, wenn es eine BUZ-Rente im Elementarprodukt gibt.
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBuzR(List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, BT_Person _person)
        {
            // This only passes the Art Rente on to the general check.
            return HatArbeitskraftAbsicherung(_alleAuspraegungen, BT_EnumUnfaehigkeitsZusatzArtBasis.Rente, _person);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat diese Person eine Datensatz vom Typ 360?
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        // ------------------------------------------------------------------
        public bool HatBuzRa(BT_Person _person)
        {
            // A null person has no entry; the lookup is skipped.
            if (_person == null)
                return false;

            if (GetBuzRenteRa(_person) != null)
                return true;

            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat diese Person eine Datensatz vom Typ 370?
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        // ------------------------------------------------------------------
        public bool HatBuzRd(BT_Person _person)
        {
            // A null person has no entry; the lookup is skipped.
            if (_person == null)
                return false;

            if (GetBuzRenteRd(_person) != null)
                return true;

            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Elementarprodukt Buz + Buz-Rente?
        /// </summary>
        /// <returns></returns>
        // ------------------------------------------------------------------
        public bool HatBuzBUndR()
        {
            // Only riders are taken into account, not the main insurance. The two flags may come
            // from different riders and different insured persons.
            var buzs = Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>().Where(buz => buz.IstHauptversicherung == false);
            var befreiung = buzs.Any(buz => buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
            var rente = buzs.Any(buz => buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

            // Both a premium waiver and an annuity must be present; either one alone gives false.
            return befreiung && rente;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat die Hauptversicherung eine BuZ-Rente mit Risikoeinschluss?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBuzRenteRR(string _partnerID)
        {
            // The lookup decides which main insurance and which risk inclusion count; this method
            // only tests that it finds one.
            return GetBuzRenteRR(_partnerID) != null;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Elementarprodukt eine Unfall-BU?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatUB()
        {
            // This overload ignores the insured person. Only a rider that is a premium waiver with
            // the characteristic UnfallBU_UBU counts.
            return Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>().Any(_ub =>
                _ub.IstHauptversicherung == false && _ub.Art == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung &&
                _ub.Auspraegung == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Elementarprodukt eine Unfall-BU?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatUB(BT_Person _person)
        {
            // A null person gives false instead of throwing when PartnerID is read.
            if (_person == null)
                return false;

            // This is the same test as HatUB(), limited to riders whose insured person has the
            // same PartnerID.
            return Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>().Any(_ub =>
                _ub.IstHauptversicherung == false && _ub.Art == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung &&
                _ub.Auspraegung == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU &&
                _ub.VersichertePerson != null && _ub.VersichertePerson.PartnerID.Equals(_person.PartnerID));
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Elementarprodukt eine Unfall-BU Rente?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatUR()
        {
            // This is like HatUB, but with Art Rente instead of Beitragsbefreiung.
            return Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>().Any(_ur =>
                _ur.IstHauptversicherung == false && _ur.Art == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                _ur.Auspraegung == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Elementarprodukt eine Unfall-BU Rente?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatUR(BT_Person _person)
        {
            // A null person gives false instead of throwing.
            if (_person == null)
                return false;

            return Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>().Any(_ur =>
                _ur.IstHauptversicherung == false && _ur.Art == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzArtBasis.Rente &&
                _ur.Auspraegung == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU &&
                _ur.VersichertePerson != null && _ur.VersichertePerson.PartnerID.Equals(_person.PartnerID));
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt irgendeine Arbeitskraftabsicherung im Elementarprodukt?
        /// </summary>
        /// <returns></returns>
        // ------------------------------------------------------------------
        public bool HatArbeitskraftAbsicherung()
        {
            // Any type of work-capacity cover counts, whether main insurance or rider, with no
            // check on the person.
            return Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_ArbeitskraftAbsicherung>().Any();
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt BuZ B oder BuZ R?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBoderR()
        {
            // This overload ignores the insured person and Art, so premium waivers and annuities
            // both count. Compared with HatBuzRente, EU is included here as well.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x => x.IstHauptversicherung == false &&
                (
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU ||            // 1 = BU
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU ||        // 2 = komfort-BU
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU ||            // 5 = EU
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||            // 19 = EM-Option
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU       // 23 = Premium BU
                )
            );
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt BuZ B oder BuZ R?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatBoderR(BT_Person _person)
        {
            // A null person gives false instead of throwing.
            if (_person == null)
                return false;

            // This is the same set of characteristics as HatBoderR(), limited to riders held by
            // the given person.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(x =>
                x.IstHauptversicherung == false &&
                (
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU ||            // 1 = BU
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU ||        // 2 = komfort-BU
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU ||            // 5 = EU
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||            // 19 = EM-Option
                    x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU       // 23 = Premium BU
                ) && x.VersichertePerson != null && x.VersichertePerson.PartnerID.Equals(_person.PartnerID));
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Elementarprodukt eine bestimmte Arbeitskraftabsicherung?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatArbeitskraftAbsicherung(List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, BT_EnumUnfaehigkeitsZusatzArtBasis _art, BT_Person _person)
        {
            // A null person gives false before the elementary products are searched.
            if (_person == null)
                return false;

            // Every match must have the same Art and an Auspraegung, and that Auspraegung's Wert
            // must match one list entry by its string form. As in the other person checks,
            // VersichertePerson is tested for null here. A null _alleAuspraegungen throws
            // instead of returning false.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_buz => _buz.Art == _art && _buz.Auspraegung != null &&
                _alleAuspraegungen.Any(_auspraegung => _auspraegung.Wert.ToString() == _buz.Auspraegung.Wert.ToString())
                    && _buz.VersichertePerson != null && _buz.VersichertePerson.PartnerID.Equals(_person.PartnerID));
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat dieses Elementarprodukt eine BuZ-Beitragsbefreiung ohne ab Junior versorger + BUZ-Beitragsbefreiung?
        /// </summary>
        /// <returns></returns>
        // ------------------------------------------------------------------
        public bool HatVersorgerBuBeitragsbefreiung()
        {
            // Only junior protection with a provider covered by a premium waiver counts. The
            // waiver is looked up by the PartnerID of the person insured under the main insurance.
            var hauptVers = GetHauptVersicherung();
            if (hauptVers != null && hauptVers.IstJuniorSchutzBriefEinVersorger() && hauptVers.VersichertePerson != null && GetBeitragsbefreiung(hauptVers.VersichertePerson.PartnerID) != null)
                return true;
            return false;
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Elementarprodukt eine SchnellHilfeRenteSHB?
        /// </summary>
        /// <returns></returns>
        // ------------------------------------------------------------------
        public bool HatSchnellHilfeRenteSHB(BT_Person _person)
        {
            // This counts a rider for the given person that is a premium waiver with the
            // characteristic DreadDisease_DD. It does not check _person for null.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_shb =>
                _shb.IstHauptversicherung == false && _shb.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung &&
                _shb.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD
                && _shb.VersichertePerson != null && _shb.VersichertePerson.PartnerID == _person.PartnerID);
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt eine ArbeitskraftAbsicherung einer bestimmten Ausprägung?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatArbeitskraftAbsicherung(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung, BT_Person _person)
        {
            // A null person gives false before the elementary products are searched.
            if (_person == null)
                return false;

            // Main insurance and riders both count here; HatZvsArbeitskraftAbsicherung is the
            // version limited to riders.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.Auspraegung == _auspraegung
                && _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID.Equals(_person.PartnerID));
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt eine der Arbeitskraftabsicherungen, die in der übergebenen Liste stehen?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatArbeitskraftAbsicherung(List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegungListe, BT_Person _person)
        {
            // This is true as soon as one listed characteristic matches for the person. An empty
            // list gives false.
            return _auspraegungListe.Any<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>(_auspraegung => HatArbeitskraftAbsicherung(_auspraegung, _person));
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat das Produkt eine der ArbeitskraftAbsicherungen im Elementarprodukt, das die Hauptversicherung ist?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatHvArbeitskraftAbsicherung()
        {
            // Only the main insurance counts; riders are ignored.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.IstHauptversicherung == true);
        }
        
        // ------------------------------------------------------------------
        /// <summary>
        /// Hat die übergebene Person im Produkt eine bestimmte
        /// Arbeitskraftabsicherung und ist nicht die Hauptversicherung?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatZvsArbeitskraftAbsicherung(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung, BT_Person _person)
        {
            // Only riders count here. It does not check _person for null.
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => _ep.IstHauptversicherung == false &&
                _ep.Auspraegung == _auspraegung && _ep.VersichertePerson != null && _ep.VersichertePerson.PartnerID.Equals(_person.PartnerID));
        }

        // ------------------------------------------------------------------
        /// <summary>
        /// Hat die übergebene Person im Produkt eine Arbeitskraftabsicherung in der übergebenen Liste
        /// und ist nicht die Hauptversicherung?
        /// </summary>
        // ------------------------------------------------------------------
        public bool HatZvsArbeitskraftAbsicherung(List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _auspraegungListe, BT_Person _person)
        {
            // An empty list gives false.
            return _auspraegungListe.Any<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>(_auspraegung => HatZvsArbeitskraftAbsicherung(_auspraegung, _person));
        }

        #endregion 
    }
}

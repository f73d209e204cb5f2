/*
 * Classifies a life-insurance product's occupational pension (BAV) setup and finds its elementary
 * products. The Ist... predicates read the BAV data (Durchfuehrungsweg, Finanzierungsform,
 * Zusage.Auslagerung) and the FirmenProdukt attribute flags, and several are built from one
 * another. The Get... lookups filter the Elementarprodukt collection by type and by the
 * IstHauptversicherung flag: true means main cover, false means rider.
 * GetVersicherungssummeOderLeistungEntsprechendVorgabe matches VorgabeBerechnung references
 * against sums held on the product and on an elementary product. Every method reads only inherited
 * state, so no call order is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using Nvg = SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.DM.Bipro.Leben
{
    public partial class BT_Produkt : Tarifierung.BT_Produkt
    {
        /// <summary>
        /// True only if all three hold: the BAV route is Direktversicherung, FirmenProdukt is set,
        /// and it carries Paragraph_40b. A Direktversicherung without that attribute gives false
        /// here but true in IstDirektversicherung.
        /// </summary>
        public bool IstDirektversicherungNach40B()
        {
            return BAV != null && BAV.Durchfuehrungsweg.HasValue && BAV.Durchfuehrungsweg.Value ==
                   BT_ST_Durchfuehrungsweg.Direktversicherung && FirmenProdukt != null &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Paragraph_40b);
        }

        public bool IstDirektversicherung()
        {
            return BAV != null && BAV.Durchfuehrungsweg.HasValue && BAV.Durchfuehrungsweg.Value ==
                   BT_ST_Durchfuehrungsweg.Direktversicherung;
        }

        public bool IstUnterstuetzungskasse()
        {
            return BAV != null && BAV.Durchfuehrungsweg.HasValue && BAV.Durchfuehrungsweg.Value ==
                   BT_ST_Durchfuehrungsweg.Unterstuetzungskasse;
        }

        /// <summary>
        /// A null FirmenProdukt counts as no Auslagerung, so an Unterstuetzungskasse route without
        /// FirmenProdukt gives true.
        /// </summary>
        public bool IstUnterstuetzungskasseKeineAuslagerung()
        {
            return IstUnterstuetzungskasse() && !IstAuslagerungPensionszusage();
        }

        /// <summary>
        /// Wertkonto needs both an unset Durchfuehrungsweg and the attribute. A BAV with any route
        /// set never qualifies, even if it has the attribute.
        /// </summary>
        public bool IstWertkonto()
        {
            return BAV != null && !BAV.Durchfuehrungsweg.HasValue && FirmenProdukt != null &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Wertkonto);
        }

        public bool IstVervielfaeltigung()
        {
            return FirmenProdukt != null &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Vervielfaeltigung);
        }

        /// <summary>
        /// Needs both attributes. A product with only Vervielfaeltigung is true for
        /// IstVervielfaeltigung but false here.
        /// </summary>
        public bool IstVervielfaeltigung363()
        {
            return FirmenProdukt != null &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Vervielfaeltigung) &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Paragraph_3_63);
        }

        /// <summary>
        /// Same pattern as IstVervielfaeltigung363, with Paragraph_40b as the second required
        /// attribute.
        /// </summary>
        public bool IstVervielfaeltigung40b()
        {
            return FirmenProdukt != null &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Vervielfaeltigung) &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Paragraph_40b);
        }

        public bool IstLiquidationsversicherung()
        {
            return FirmenProdukt != null &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Liquidationsversicherung);
        }

        public bool IstAuslagerungPensionszusage()
        {
            return FirmenProdukt != null &&
                   FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Auslagerung);
        }

        /// <summary>
        /// Both delegates first require IstPensionsfonds, so without it this is false whatever
        /// Auslagerung holds.
        /// </summary>
        public bool IstTaldazaAuslagerungGewuenscht()
        {
            return IstTaldazaBilanzfoermig() || IstTaldazaVersicherungsfoermig();
        }

        /// <summary>
        /// Only an explicit true counts. A missing Zusage or Auslagerung, or an AuslagerungRaldator
        /// of null or false, gives false.
        /// </summary>
        public bool IstRaldatorAuslagerungGewuenscht()
        {
            return BAV != null && BAV.Zusage != null && BAV.Zusage.Auslagerung != null && BAV.Zusage.Auslagerung.AuslagerungRaldator != null &&
                   BAV.Zusage.Auslagerung.AuslagerungRaldator == true;
        }

        /// <summary>
        /// IstPensionsfonds is checked before the null chain. The result is true only when
        /// AuslagerungTaldaza is exactly Bilanzfoermig.
        /// </summary>
        public bool IstTaldazaBilanzfoermig()
        {
            return IstPensionsfonds() && BAV != null && BAV.Zusage != null && BAV.Zusage.Auslagerung != null && BAV.Zusage.Auslagerung.AuslagerungTaldaza != null &&
                   BAV.Zusage.Auslagerung.AuslagerungTaldaza == Nvg.Leben.BT_ST_FinanzierungTaldaza.Bilanzfoermig;
        }

        public bool IstTaldazaVersicherungsfoermig()
        {
            return IstPensionsfonds() && BAV != null && BAV.Zusage != null && BAV.Zusage.Auslagerung != null && BAV.Zusage.Auslagerung.AuslagerungTaldaza != null &&
                   BAV.Zusage.Auslagerung.AuslagerungTaldaza == Nvg.Leben.BT_ST_FinanzierungTaldaza.Versicherungsfoermig;
        }

        /// <summary>
        /// The three financing predicates compare one Finanzierungsform value, so at most one of
        /// them is true. A null BAV or form makes all three false.
        /// </summary>
        public bool IstMischfinanzierteBav()
        {
            return BAV != null && BAV.Finanzierungsform != null && BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert;
        }

        public bool IstArbeitgeberfinanzierteBav()
        {
            return BAV != null && BAV.Finanzierungsform != null && BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert;
        }

        public bool IstEntgeltumwandlungBav()
        {
            return BAV != null && BAV.Finanzierungsform != null && BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung;
        }

        /// <summary>
        /// Only calendar years are compared. A commitment in December and a start in the following
        /// January gives true, while a commitment and start in the same year give false whatever
        /// their months. A missing date gives false.
        /// </summary>
        public bool IstZusagejahrKleinerVersicherungsbeginnJahr()
        {
            return BAV != null && BAV.Zusagedatum_DateTime != null && Beginn_DateTime != null && BAV.Zusagedatum_DateTime.Value.Year < Beginn_DateTime.Value.Year;
        }

        /// <summary>
        /// The person counts as first insured person when the ID equals the main cover's
        /// VersichertePerson.PartnerID. String == compares ordinally and case-sensitively. With no
        /// main cover, or none with an insured person, the result is false.
        /// </summary>
        public override bool PersonIstErsteVP(string _partnerID)
        {
            var hv = GetHauptVersicherung();
            return hv != null && hv.VersichertePerson != null && hv.VersichertePerson.PartnerID == _partnerID;
        }

        /// <summary>
        /// Any one of the three conditions is enough. An Altersteilzeit attribute alone makes the
        /// result true.
        /// </summary>
        public bool IstRueckdeckungsversicherungOhneUk()
        {
            return IstPensionszusage() || IstWertkonto() || (FirmenProdukt != null &&
                FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Altersteilzeit));
        }

        /// <summary>
        /// Differs from IstRueckdeckungsversicherungOhneUk only in also accepting the
        /// Unterstuetzungskasse route.
        /// </summary>
        public bool IstRueckdeckungsversicherungMitUk()
        {
            return IstUnterstuetzungskasse() || IstPensionszusage()||IstWertkonto() || (FirmenProdukt != null &&
                FirmenProdukt.FirmenProduktAttribut.Contains(Nvg.Leben.BT_ST_FirmenProduktAttribut.Altersteilzeit));
        }

        /// <summary>
        /// Any null or non-ArbeitskraftAbsicherung argument returns false. For the cast type, all
        /// four product conditions must also hold: IstNbl, KomfortBU, not Zulagenrente and not
        /// Basisrente.
        /// </summary>
        public bool IstNblDUKlausel(BT_Elementarprodukt _ep)
        {
            if (_ep != null)
            {
                var ak = _ep as BT_ArbeitskraftAbsicherung;
                if (ak!=null && IstNbl() && ak.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU && !IstZulagenRente() && !IstBasisRente())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first elementary product whose flag is true, or null. A flag of null counts
        /// as not main cover, and such products are also absent from GetZusatzVersicherungen.
        /// </summary>
        public BT_Elementarprodukt GetHauptVersicherung()
        {
            return Elementarprodukt.OfType<BT_Elementarprodukt>().FirstOrDefault(_lep => _lep.IstHauptversicherung == true);
        }

        public Nvg.Leben.BT_Fondsanlage GetFondsanlage()
        {
            return Elementarprodukt.OfType<Nvg.Leben.BT_Fondsanlage>().FirstOrDefault();
        }

        /// <summary>
        /// The path depends on whether any VorgabeBerechnung has a blank ReferenzAufObjektID. If
        /// none does, the referenced IDs are matched against sums. Otherwise only the first
        /// Vorgabe's kind is looked up on the main cover. A null argument throws, even on paths
        /// that would not use it.
        /// </summary>
        public BT_VersicherungssummeOderLeistung GetVersicherungssummeOderLeistungEntsprechendVorgabe(BT_Elementarprodukt _lebenElementarProdukt)
        {
            if (_lebenElementarProdukt == null)
                throw new System.ArgumentNullException("GetVersicherungssummeOderLeistungEntsprechendVorgabe benötigt güliges BiPRO-Leben-Elementarprodukt");
            // An empty VorgabeBerechnung also takes this branch. vorgabeIDs is then empty, so the
            // result is null.
            if (!VorgabeBerechnung.Any(_vorgabe => String.IsNullOrWhiteSpace(_vorgabe.ReferenzAufObjektID)))
            {
                List<string> vorgabeIDs;
                BT_VersicherungssummeOderLeistung vsol = null;

                if (_lebenElementarProdukt.IstHauptversicherung == true)
                {
                    // For main cover only Vorgaben passing IstHvVorgabe are used, and they are
                    // searched first in the product-level VersicherungssummeOderLeistung.
                    vorgabeIDs = VorgabeBerechnung.Where(_vorgabe => _vorgabe.IstHvVorgabe(this)).Select(_vorgabe => _vorgabe.ReferenzAufObjektID).ToList();
                    // Example: Vorgaben reference A (IstHvVorgabe true) and B (false), and the
                    // product-level list holds only B. vorgabeIDs is [A], so vsol stays null and A
                    // is then searched on the elementary product.
                    vsol = VersicherungssummeOderLeistung.FirstOrDefault(_vsol => vorgabeIDs.Contains(_vsol.ObjektID));
                }
                else
                {
                    // Riders take the references of every Vorgabe and skip the product-level list,
                    // leaving vsol null so the search below runs.
                    vorgabeIDs = VorgabeBerechnung.Select(_vorgabe => _vorgabe.ReferenzAufObjektID).ToList();
                }
                if (vsol != null)
                    return vsol;
                // Reached for riders and for a main cover with no product-level hit. Only the
                // elementary product's own list is searched.
                vsol = _lebenElementarProdukt.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => vorgabeIDs.Contains(_vsol.ObjektID));
                return vsol;
            }

            // At least one Vorgabe lacks a reference here. Only the first entry is checked, even
            // if that entry does have one.
            var vorgabe = VorgabeBerechnung.FirstOrDefault();
            if (vorgabe != null && vorgabe.IstVorgabeArtInVsoL())
            {
                var hv = GetHauptVersicherung();
                // Only the first kind listed by the Vorgabe is used; any further kinds are
                // ignored.
                BT_EnumVersicherungssummeOderLeistungBasis typ = vorgabe.GetEnumListeVsoLArt().FirstOrDefault();
                // Without a main cover there is nothing to look up, so null is returned.
                if (hv == null)
                    return null;
                return hv.GetVersicherungssummeOderLeistungObjekte(typ).FirstOrDefault();
            }
            return null;
        }

        public BT_ArbeitskraftAbsicherung GetArbeitskraftAbsicherungHV()
        {
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(_lep => _lep.IstHauptversicherung == true);
        }

        public BT_ZulagenRente GetZulagenRenteHV()
        {
            return Elementarprodukt.OfType<BT_ZulagenRente>().FirstOrDefault(_lep => _lep.IstHauptversicherung == true);
        }

        /// <summary>
        /// Main covers and riders both count. One Zulagenrente with the flag explicitly true makes
        /// the result true.
        /// </summary>
        public bool GetEinfacheGesundheitsfragenGewuenscht()
        {
            return Elementarprodukt.OfType<BT_ZulagenRente>().FirstOrDefault(_lep => _lep.ZulagenDaten.VereinfachteGesundheitsfragenGewuenscht == true) != null;
        }

        public BT_Rente GetRenteHV()
        {
            return Elementarprodukt.OfType<BT_Rente>().FirstOrDefault(_lep => _lep.IstHauptversicherung == true);
        }

        public BT_PflegeAbsicherung GetPflegeAbsicherungHV()
        {
            return Elementarprodukt.OfType<BT_PflegeAbsicherung>().FirstOrDefault(_lep => _lep.IstHauptversicherung == true);
        }

        public BT_TodesfallAbsicherung GetTodesfallAbsicherungHV()
        {
            return Elementarprodukt.OfType<BT_TodesfallAbsicherung>().FirstOrDefault(_lep => _lep.IstHauptversicherung == true);
        }

        public BT_UnfallAbsicherung GetUnfallAbsicherungHV()
        {
            return Elementarprodukt.OfType<BT_UnfallAbsicherung>().FirstOrDefault(_lep => _lep.IstHauptversicherung == true);
        }

        public BT_KapitalbildendeVersicherung GetKaptialbildendeVersicherungHV()
        {
            return Elementarprodukt.OfType<BT_KapitalbildendeVersicherung>().FirstOrDefault(_lep => _lep.IstHauptversicherung == true);
        }

        /// <summary>
        /// Riders are entries whose flag is explicitly false. The result is a new list, so changing
        /// it does not change Elementarprodukt.
        /// </summary>
        public List<BT_Elementarprodukt> GetZusatzVersicherungen()
        {
            return Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_lep => _lep.IstHauptversicherung == false).ToList();
        }

        public List<BT_ArbeitskraftAbsicherung> GetZusatzVersicherungenArbeitskraftAbsicherung()
        {
            return Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_lep => _lep.IstHauptversicherung == false).ToList();
        }

        /// <summary>
        /// A rider with EM_EM appears both here and in GetBAZen. UnfallBU_UBU riders are excluded
        /// here and returned by GetUBUZen.
        /// </summary>
        public List<BT_ArbeitskraftAbsicherung> GetBUZen()
        {
            return
                Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(
                        _lep =>
                            _lep.IstHauptversicherung == false && (_lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU
                            || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU
                            || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU
                            || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM
                            || _lep.Auspraegung == Nvg.Leben.BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)).ToList();
        }

        /// <summary>
        /// Gibt alle Unfallzusatzbausteine zurück.
        /// </summary>
        /// <returns>Liste von BT_ArbeitskraftAbsicherung</returns>
        public List<BT_ArbeitskraftAbsicherung> GetUBUZen()
        {
            return
                Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(
                        _lep => _lep.IstHauptversicherung == false && _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU).ToList();
        }

        public List<BT_ArbeitskraftAbsicherung> GetBAZen()
        {
            return
                Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(_lep => _lep.IstHauptversicherung == false && _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM).ToList();
        }

        /// <summary>
        /// Same Auspraegung filter as the parameterless GetBUZen, further limited to riders whose
        /// insured person has the given PartnerID. A null person gives an empty list.
        /// </summary>
        public List<BT_ArbeitskraftAbsicherung> GetBUZen(Partner.BT_Person _person)
        {
            if (_person == null)
                return new List<BT_ArbeitskraftAbsicherung>();
            return
                Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(
                        _lep =>
                            _lep.IstHauptversicherung == false &&_lep.VersichertePerson!=null && _lep.VersichertePerson.PartnerID== _person.PartnerID &&
                            (_lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU
                            || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU
                            || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU
                            || _lep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM
                            || _lep.Auspraegung == Nvg.Leben.BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)).ToList();
        }

        /// <summary>
        /// The person is matched by calling Equals on the rider's PartnerID, where the other
        /// per-person overloads use ==.
        /// </summary>
        public List<BT_Elementarprodukt> GetZusatzVersicherungen(Partner.BT_Person _person)
        {
            if (_person == null)
                return new List<BT_Elementarprodukt>();
            return Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_lep => _lep.IstHauptversicherung == false && _lep.VersichertePerson != null &&
                                                                                _lep.VersichertePerson.PartnerID.Equals(_person.PartnerID)).ToList();
        }

        public List<BT_ArbeitskraftAbsicherung> GetZusatzVersicherungenArbeitskraftAbsicherung(Partner.BT_Person _person)
        {
            // Like the other per-person overloads, a null person gives an empty list and riders
            // without an insured person are skipped.
            if (_person == null)
                return new List<BT_ArbeitskraftAbsicherung>();
            // Builds on the parameterless overload, so only riders with a false flag are
            // candidates before the person filter.
            return GetZusatzVersicherungenArbeitskraftAbsicherung().Where(_lebenEle => _lebenEle.VersichertePerson != null && _lebenEle.VersichertePerson.PartnerID == _person.PartnerID).ToList();
        }

        /// <summary>
        /// Only contributions whose ArtID is Zuzahlung are kept. The list is built at call time, so
        /// later changes to Beitrag are not reflected in it.
        /// </summary>
        public IEnumerable<BT_Beitrag> GetZuzahlungen()
        {
            return Beitrag.Where(_beitr => _beitr.ArtID == Nvg.Allgemein.BT_EnumBeitragErweitert.Zuzahlung).ToList();
        }
    }
}

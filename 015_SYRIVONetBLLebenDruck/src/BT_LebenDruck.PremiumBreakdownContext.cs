/*
 * Holds filter objects whose instance methods each test one condition, premium or partner against
 * state set on the object beforehand. PremiumBreakdownContext keeps the product and two insured
 * persons and selects surcharge conditions for either person, as well as the total premium in the
 * product's payment mode. PaymentModeFilter repeats that premium test holding only the product.
 * The four child matchers each keep one child and accept the partner whose PartnerID equals that
 * child's.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Members take the default values 0 and 1, so reordering them changes any integer form stored
    /// or compared.
    /// </summary>
    public enum BT_Vers_Jahr
    {
        Vers_Jahr_BBG,
        Vers_Jahr_UEB
    };
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        private sealed partial class PremiumBreakdownContext
        {
            // Set before the filters run: the product and its first and second insured person.
            public SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod;
            public BT_Person FirstPerson;
            public BT_Person SecondPerson;

            /// <summary>
            /// Accepts only occupation conditions in the surcharge category tied to FirstPerson;
            /// because &amp;&amp; short-circuits, EntsprechendePerson and FirstPerson are
            /// dereferenced only after kind and category match.
            /// </summary>
            internal bool MatchesOccupationSurchargeFirst(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                    && _p.EntsprechendePerson.PartnerID == FirstPerson.PartnerID;
            }

            /// <summary>
            /// Same test as the occupation filter but for risk conditions, again bound to
            /// FirstPerson.
            /// </summary>
            internal bool MatchesRiskSurchargeFirst(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                    && _p.EntsprechendePerson.PartnerID == FirstPerson.PartnerID;
            }

            /// <summary>
            /// SecondPerson must be set before this runs on a matching surcharge, or the PartnerID
            /// access throws.
            /// </summary>
            internal bool MatchesOccupationSurchargeSecond(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                    && _p.EntsprechendePerson.PartnerID == SecondPerson.PartnerID;
            }

            /// <summary>
            /// Risk surcharge counterpart for SecondPerson.
            /// </summary>
            internal bool MatchesRiskSurchargeSecond(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                    && _p.EntsprechendePerson.PartnerID == SecondPerson.PartnerID;
            }

            /// <summary>
            /// GetZahlweise is called for each premium tested; a premium matches only with the
            /// product's payment mode and the total-premium type.
            /// </summary>
            internal bool MatchesTotalPremiumMode(BT_Beitrag _beitr)
            {
                return _beitr.Zahlungsweise == _prod.GetZahlweise()
                    && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
            }
        }

        /// <summary>
        /// Applies the same premium test as PremiumBreakdownContext while holding only the product.
        /// </summary>
        private sealed class PaymentModeFilter
        {
            public SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod;

            internal bool MatchesTotalPremiumMode(BT_Beitrag beitr)
            {
                return beitr.Zahlungsweise == _prod.GetZahlweise()
                    && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
            }
        }

        /// <summary>
        /// Equals on PartnerID decides the match, with _kind set first.
        /// </summary>
        private sealed class ChildPartnerMatcherA
        {
            public BT_Kind _kind;

            internal bool MatchesChildPartner(BT_Partner person)
            {
                return person.PartnerID.Equals(_kind.PartnerID);
            }
        }

        /// <summary>
        /// Same match as ChildPartnerMatcherA, holding its own child.
        /// </summary>
        private sealed class ChildPartnerMatcherB
        {
            public BT_Kind _kind;

            internal bool MatchesChildPartner(BT_Partner person)
            {
                return person.PartnerID.Equals(_kind.PartnerID);
            }
        }

        /// <summary>
        /// Same match, separate instance state.
        /// </summary>
        private sealed class ChildPartnerMatcherC
        {
            public BT_Kind _kind;

            internal bool MatchesChildPartner(BT_Partner person)
            {
                return person.PartnerID.Equals(_kind.PartnerID);
            }
        }

        /// <summary>
        /// Same match, separate instance state.
        /// </summary>
        private sealed class ChildPartnerMatcherD
        {
            public BT_Kind _kind;

            internal bool MatchesChildPartner(BT_Partner person)
            {
                return person.PartnerID.Equals(_kind.PartnerID);
            }
        }
    }
}

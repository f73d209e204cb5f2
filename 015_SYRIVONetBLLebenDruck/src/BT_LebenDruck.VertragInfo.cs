/*
 * Adds a small nested record type and a set of one-argument tests to the printing part of
 * BT_LebenDruck; the tests pick contributions and elementary products out of contract data. Each
 * BT_Beitrag test checks two things. It compares the contribution's ArtID with either the gross
 * total kind (GesamtbeitragGemaessInkl_01) or the net payable kind (Nettobeitrag_ZuZahlender_02).
 * It also compares the contribution's Zahlungsweise with the payment mode of one product held in
 * instance state: _hvProd, _todProd, the elementary products _elProdHv or _elProdTod, or the
 * product returned by TAA.GetUnfallZusatzProdukt(). Many tests share an identical body under
 * different names, so they answer alike for the same input and state. The two BT_Elementarprodukt
 * tests compare insured persons by PartnerID with the insuredPerson and mitversicherterPerson
 * fields. Every test reads that shared state at call time, so the state must be set before any
 * test runs.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

using BT_Produkt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis
	{
        // Nested Types

        internal partial class VertragInfo
        {
            #region Public Properties

            /// <summary>
            /// VertragInfo pairs a decimal contribution value with a Vsnr string as plain
            /// auto-properties, so a new instance holds 0 and null until a caller sets them.
            /// </summary>
            public decimal BeitragMtl
            {
                get;
                set;
            }

            public string Vsnr
            {
                get;
                set;
            }

            #endregion Public Properties
        }

        // Methods

        private bool IsHvGrossPaymentEqual(BT_Beitrag beitr)
        {
            // True only when both the payment mode and the contribution kind match. For example,
            // an entry of kind Nettobeitrag_ZuZahlender_02 with the same Zahlungsweise as _hvProd
            // fails here but passes IsHvNetPaymentEqual. A null beitr throws a
            // NullReferenceException on the first member access.
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentSame(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentMatching(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentAligned(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsAccidentRiderGrossPaymentEqual(BT_Beitrag p)
        {
            // The ArtID check comes first, so && short-circuiting means
            // TAA.GetUnfallZusatzProdukt() is only called for gross-total contributions. Swapping
            // the operands would call it for every contribution tested. The other accident-rider
            // tests share this body and this order.
            return p.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                   p.Zahlungsweise == TAA.GetUnfallZusatzProdukt().GetZahlweise();
        }

        private bool IsAccidentRiderGrossPaymentSame(BT_Beitrag p)
        {
            return p.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                   p.Zahlungsweise == TAA.GetUnfallZusatzProdukt().GetZahlweise();
        }

        private bool IsHvGrossPaymentChecked(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsTodGrossPaymentEqual(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _todProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsAccidentRiderGrossPaymentAligned(BT_Beitrag p)
        {
            return p.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                   p.Zahlungsweise == TAA.GetUnfallZusatzProdukt().GetZahlweise();
        }

        private bool IsHvGrossPaymentVerified(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentConfirmed(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsTodNetPaymentEqual(BT_Beitrag beitr)
        {
            // Uses the payment mode of _todProd but the net payable kind, so for the same product
            // it selects a different entry than IsTodGrossPaymentEqual.
            return
                beitr.Zahlungsweise == _todProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
        }

        private bool IsTodElementGrossPaymentEqual(BT_Beitrag beitr)
        {
            // Compares against the GewuenschteZahlungsweise stored on the elementary product
            // _elProdTod rather than calling GetZahlweise(), so the result follows whatever mode
            // that elementary product carries.
            return
                beitr.Zahlungsweise == _elProdTod.GewuenschteZahlungsweise
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentAgreed(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvElementGrossPaymentEqual(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _elProdHv.GewuenschteZahlungsweise
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvElementGrossPaymentWithAmount(BT_Beitrag _btrg)
        {
            // Besides kind and mode, this also requires Betrag.HasValue, so a gross contribution
            // with no amount set is skipped. The ArtID and HasValue checks run before the
            // payment-mode comparison, so _elProdHv is only read for entries that already pass
            // both. IsHvElementAmountPaymentEqual has the same body.
            return _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _btrg.Betrag.HasValue &&
                   _btrg.Zahlungsweise == _elProdHv.GewuenschteZahlungsweise;
        }

        private bool IsHvElementAmountPaymentEqual(BT_Beitrag _btrg)
        {
            return _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && _btrg.Betrag.HasValue &&
                   _btrg.Zahlungsweise == _elProdHv.GewuenschteZahlungsweise;
        }

        private bool IsHvGrossPaymentSynced(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentLinked(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentAcknowledged(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvNetPaymentEqual(BT_Beitrag _beitr)
        {
            // Net counterpart of the _hvProd gross tests: the mode comparison is the same, but
            // only entries of kind Nettobeitrag_ZuZahlender_02 pass. IsHvNetPaymentMatched,
            // IsHvNetPaymentAccepted and IsHvNetPaymentValid return the same result for the same
            // input.
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
        }

        private bool IsHvGrossPaymentCompared(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise() &&
                (_beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsTodGrossPaymentCompared(BT_Beitrag _beitr)
        {
            // Same body as IsTodGrossPaymentEqual; both follow the current payment mode of
            // _todProd.
            return
                _beitr.Zahlungsweise == _todProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsAccidentRiderGrossPaymentChecked(BT_Beitrag p)
        {
            return p.ArtID == DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 &&
                   p.Zahlungsweise == TAA.GetUnfallZusatzProdukt().GetZahlweise();
        }

        private bool IsHvGrossPaymentPaired(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentMatched(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvGrossPaymentReconciled(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvNetPaymentMatched(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
        }

        private bool IsHvGrossPaymentAccepted(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvNetPaymentAccepted(BT_Beitrag _beitr)
        {
            return
                _beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (_beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
        }

        private bool IsPrimaryInsuredSamePerson(BT_Elementarprodukt _lep)
        {
            // True for an elementary product that is not flagged as main insurance and whose
            // VersichertePerson has the same PartnerID as insuredPerson. Because &&
            // short-circuits, VersichertePerson is only read when IstHauptversicherung is false.
            return (_lep.IstHauptversicherung == false &&
                    (_lep.VersichertePerson).PartnerID == (insuredPerson).PartnerID);
        }

        private bool IsSecondaryInsuredSamePerson(BT_Elementarprodukt _lep)
        {
            // Same test made against mitversicherterPerson. One product passes both this and
            // IsPrimaryInsuredSamePerson only when the two persons share a PartnerID.
            return (_lep.IstHauptversicherung == false &&
                    (_lep.VersichertePerson).PartnerID == (mitversicherterPerson).PartnerID);
        }

        private bool IsHvGrossPaymentValid(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        private bool IsHvNetPaymentValid(BT_Beitrag beitr)
        {
            return
                beitr.Zahlungsweise == _hvProd.GetZahlweise()
                    && (beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
        }

        private bool IsHvGrossPaymentApproved(BT_Beitrag beitr)
        {
            // Matches the other _hvProd gross tests. Since _hvProd is read on each call, replacing
            // that field between calls changes which contributions pass.
            return beitr.Zahlungsweise == _hvProd.GetZahlweise()
                   && (beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }
    }


	
}

/*
 * Checks whether a pension calculated for an outsourced past-service benefit exceeds the benefit
 * it must cover, and lowers the contribution when it does. The constructor fixes the target, the
 * financing type and the past-service benefit that matches the insured person's occupational
 * status. For a transfer without contribution, only an error message is reported. For financing by
 * benefit, the needed contribution is found by running the transfer calculation on a cloned
 * business process with the benefit as the target monthly pension. That contribution is then
 * written into the financing entry and the product's gross premium default, and the calculation is
 * rerun on the original.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BAV.Auslagerung
{
    /// <summary>
    /// Target of the transfer; selects the Taldaza or Raldator financing and past-service variant throughout
    /// the calculation.
    /// </summary>
    public enum BT_Auslagerungsziel
    {
        Taldaza,
        Raldator
    }

    public class BT_Beitragsberechnung
    {
        /// <summary>
        /// Both fields are set once in the constructor and exposed only through the read-only
        /// properties below.
        /// </summary>
        readonly BT_ST_FinanzierungPastService? finanzierung;
        readonly BT_Versorgung versorgungPastService;

        BT_Person Vp { get; set; }

        BT_Auslagerungsziel Ziel { get; set; }

        BT_ST_FinanzierungPastService? Finanzierung
        {
            get { return finanzierung; }
        }

        BT_Versorgung VersorgungPastService
        {
            get { return versorgungPastService; }
        }

        /// <summary>
        /// Vp and Ziel must be assigned before the two helper calls, because both helpers read
        /// them. An unsupported occupational status makes construction throw.
        /// </summary>
        public BT_Beitragsberechnung(BT_Auslagerungsziel ziel, BT_Auslagerung auslagerung, BT_Person vp)
        {
            Vp = vp;
            Ziel = ziel;
            finanzierung = GetFinanzierung(auslagerung);
            versorgungPastService = GetVersorgungPastService(auslagerung);
        }

        /// <summary>
        /// Only the two financing types that cap the result are checked; any other type never
        /// counts as too high. The tolerance is 0.1: with a maximum of 200, a pension of 200.10
        /// passes and 200.11 is too high.
        /// </summary>
        public bool IstErgebnisZuHoch(BT_Produkt produkt, decimal erzielteRente)
        {
            if (Finanzierung == BT_ST_FinanzierungPastService.UeberweisungOhneBeitrag ||
                Finanzierung == BT_ST_FinanzierungPastService.Versorgung)
            {
                decimal maxErgebnis = GetBetragPastService(produkt);

                if (erzielteRente - maxErgebnis > new decimal(0.1))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Messages are appended to the caller's list. Financing types other than the two handled
        /// here leave the data and the list unchanged.
        /// </summary>
        public void VerringereBeitrag(BT_BAV bavBl, BT_Auslagerung auslagerung, List<IBT_Meldung> meldungen)
        {
            if (Finanzierung == BT_ST_FinanzierungPastService.UeberweisungOhneBeitrag)
            {
                const string meldungVerringereBeitragZuGross =
                    "Der Beitrag der bisherigen Rückstellung führt zu einer zu hohen Rente." + "\r\n" +
                    "Bitte geben Sie einen niedrigeren Beitrag als individuelle Vorgabe vor oder wählen Sie" +
                    " vollständige Auslagerung.";
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                    meldungVerringereBeitragZuGross));
            }

            else if (Finanzierung == BT_ST_FinanzierungPastService.Versorgung)
            {
                BT_Produkt produkt = bavBl.LebenProdukt;
                decimal betragVersorgung = GetBetragPastService(produkt);
                // The needed contribution comes from a calculation on a copy, so the original
                // product is changed only by the two writes that follow.
                decimal beitrag = BestimmeNoetigenBeitrag(bavBl, betragVersorgung);

                if (Ziel == BT_Auslagerungsziel.Taldaza)
                {
                    auslagerung.FinanzierungTaldaza.Betrag = beitrag;
                }
                else if (Ziel == BT_Auslagerungsziel.Raldator)
                {
                    auslagerung.FinanzierungRaldator.Betrag = beitrag;
                }

                SetBruttobeitragVorgabewert(produkt, beitrag);
                // The rerun uses a throwaway message list, so its messages are not passed on to
                // the caller.
                bavBl.RufeRechnungAuslagerungAuf(produkt, new List<IBT_Meldung>());

                string text = "Der Beitrag wurde auf " + beitrag.ToString("N2") + " EUR reduziert.";
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null,
                    text));
            }
        }

        /// <summary>
        /// Finds the product-level gross premium default that points to a premium object by ID. It
        /// then overwrites that premium's amount, and throws when no such default exists.
        /// </summary>
        static void SetBruttobeitragVorgabewert(BT_Produkt produkt, decimal wert)
        {
            BT_VorgabeBerechnung vbBeitrag = produkt.VorgabeBerechnung.Find(x =>
                x.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Produkt &&
                x.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag &&
                !string.IsNullOrEmpty(x.ReferenzAufObjektID));

            BT_Beitrag beitrag;

            if (vbBeitrag != null)
            {
                beitrag = produkt.Beitrag.Find(x => x.ObjektID == vbBeitrag.ReferenzAufObjektID);
            }

            else
            {
                throw new NotImplementedException(
                    "Technische Information: SetBruttobeitragVorgabewert(..) in Beitragsberechnung.cs konnte keine " +
                    "VorgabeBerechnung finden.");
            }

            beitrag.Betrag = wert;
        }

        /// <summary>
        /// The business process data is cloned and wrapped with the same current user, so replacing
        /// defaults for the trial calculation does not touch the caller's product. The result is
        /// the total premium, including its parts, that the calculation produced for the target
        /// pension.
        /// </summary>
        decimal BestimmeNoetigenBeitrag(BT_BAV bavBl, decimal? maxRente)
        {
            BT_BAV kopie = new BT_BAV(bavBl.Daten.Clone() as BT_Geschaeftsvorgang)
            {
                AktuellerBenutzer = bavBl.AktuellerBenutzer
            };

            BT_Produkt produkt = kopie.LebenProdukt;
            SetVorgabeBerechnungMtlRente(produkt, maxRente);

            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
            kopie.RufeRechnungAuslagerungAuf(produkt, meldungen);

            // The product is fetched again after the calculation instead of using the earlier
            // reference.
            produkt = kopie.LebenProdukt;
            return produkt.GetBeitragWert(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
        }

        /// <summary>
        /// Turns the product into a pension-driven calculation. It clears all sums, premiums and
        /// defaults except those for work-capacity protection, so the only remaining driver is one
        /// monthly pension entry on the main insurance. A default links to that entry through a
        /// fresh GUID.
        /// </summary>
        void SetVorgabeBerechnungMtlRente(BT_Produkt produkt, decimal? rente)
        {
            BT_Elementarprodukt elementarProdukt = produkt.GetHauptVersicherung();

            produkt.VersicherungssummeOderLeistung.Clear();
            produkt.Beitrag.Clear();

            produkt.VorgabeBerechnung.RemoveAll(x => x.Kontext != BT_EnumVorgabeBerechnungKontextBasis.
                ArbeitskraftAbsicherung);

            elementarProdukt.VersicherungssummeOderLeistung.Clear();

            BT_VersicherungssummeOderLeistung vsol = new BT_VersicherungssummeOderLeistung
            {
                ArtID = GetArtVsol(),
                Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                Wert = rente,
                ObjektID = Guid.NewGuid().ToString()
            };

            BT_VorgabeBerechnung vorgabeMtlRente = new BT_VorgabeBerechnung
            {
                ArtID = GetArtVorgabeBerechnung(),
                Kontext = BT_EnumVorgabeBerechnungKontextBasis.Rente,
                ReferenzAufObjektID = vsol.ObjektID
            };

            elementarProdukt.VersicherungssummeOderLeistung.Add(vsol);
            produkt.VorgabeBerechnung.Add(vorgabeMtlRente);
        }

        /// <summary>
        /// Returns 0 when there is no matching past-service benefit or its amount is null.
        /// </summary>
        decimal GetBetragPastService(BT_Produkt produkt)
        {
            decimal betrag = 0;

            if (VersorgungPastService != null)
            {
                betrag = VersorgungPastService.Betrag ?? decimal.Zero;
                
                // For Raldator with fees to consider, 5 is added, so a benefit of 200 allows 205.
                if (Ziel == BT_Auslagerungsziel.Raldator && produkt.MussRaldatorGebuehrenBeruecksichtigen(Vp))
                {
                    betrag += 5;
                }
            }

            return betrag;
        }

        /// <summary>
        /// Returns null when the target is neither of the two known values.
        /// </summary>
        BT_ST_FinanzierungPastService? GetFinanzierung(BT_Auslagerung auslagerung)
        {
            BT_ST_FinanzierungPastService? f = null;

            if (Ziel == BT_Auslagerungsziel.Taldaza)
            {
                f = auslagerung.GetFinanzierungPastServiceTaldaza();
            }

            else if (Ziel == BT_Auslagerungsziel.Raldator)
            {
                f = auslagerung.GetFinanzierungPastServiceRaldator();
            }

            return f;
        }

        /// <summary>
        /// Working persons and old-age pensioners map to the old-age benefit, disability pensioners
        /// to the disability benefit and widowed pensioners to the survivor benefit. Any other
        /// status, including null, throws.
        /// </summary>
        BT_Versorgung GetVersorgungPastService(BT_Auslagerung auslagerung)
        {
            BT_Versorgung vp = null;
            BT_ST_Berufsstatus? status = Vp.GetBerufsstatus();

            if (status == BT_ST_Berufsstatus.im_Beruf ||
                status == BT_ST_Berufsstatus.Altersrentner)
            {
                vp = auslagerung.PastService.GetVersorgung<BT_AltersVersorgung>();
            }

            else if (status == BT_ST_Berufsstatus.Invalidenrentner)
            {
                vp = auslagerung.PastService.GetVersorgung<BT_InvalidenVersorgung>();
            }

            else if (status == BT_ST_Berufsstatus.Witwenrentner)
            {
                vp = auslagerung.PastService.GetVersorgung<BT_WitwenVersorgung>();
            }

            else
            {
                throw new NotImplementedException("Status wird nicht unterstützt.");
            }

            return vp;
        }

        /// <summary>
        /// Taldaza targets the guaranteed pension, Raldator the total pension.
        /// </summary>
        BT_EnumVersicherungssummeOderLeistungBasis GetArtVsol()
        {
            if (Ziel == BT_Auslagerungsziel.Taldaza)
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
            }

            if (Ziel == BT_Auslagerungsziel.Raldator)
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Mirrors GetArtVsol so that the default and the benefit entry it references share the
        /// same pension kind.
        /// </summary>
        BT_EnumVorgabeBerechnungBasis GetArtVorgabeBerechnung()
        {
            if (Ziel == BT_Auslagerungsziel.Taldaza)
            {
                return BT_EnumVorgabeBerechnungBasis.GarantierteRente;
            }

            if (Ziel == BT_Auslagerungsziel.Raldator)
            {
                return BT_EnumVorgabeBerechnungBasis.GesamteRente;
            }

            throw new NotImplementedException();
        }
    }
}

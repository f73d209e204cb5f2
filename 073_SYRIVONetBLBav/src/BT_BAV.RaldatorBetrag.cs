/*
 * Computes an amount for one benefit kind (retirement, invalidity or widow's benefit) from the
 * commitment and its outsourcing settings, and writes BiPRO product data: calculation presets, the
 * contribution, start date, end age, survivor's benefit presets and a disability pension rider.
 * GetRaldatorBetrag picks its formula from the insured person's status, the transfer variant and
 * the scope of ongoing allocation, then adds a fee. SetRaldatorHinterbliebenenVorgabe feeds the
 * widow's amount from it into the main insurance. Several methods fetch the commitment through
 * GetZusage and stop early when it is null. Each calculation preset is linked to the value it
 * governs through a new GUID written into both objects.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using System;
using SYRIVO.Net.BL.BAV.Naeherung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BAV
{
    public partial class BT_BAV : BT_BavBasis, IBT_BiproLebenWebservice
    {
        /// <summary>
        /// Returns 0 when there is no commitment, no outsourcing or no benefit of type T. Otherwise
        /// it sums past-service and future-service parts or takes a difference, depending on the
        /// case. SetRaldatorHinterbliebenenVorgabe multiplies the widow's result by 12.
        /// </summary>
        private decimal GetRaldatorBetrag<T>() where T : BT_Versorgung, new()
        {
            // A fixed surcharge, added at the end only when the fee check passes and the benefit
            // is not a widow's benefit.
            int RaldatorGebuehren = 5;

            BT_Zusage zusage = GetZusage();
            if (zusage == null)
                return 0;

            BT_Auslagerung auslagerung = zusage.Auslagerung;
            if (auslagerung == null)
                return 0;

            // The cast yields null when the commitment has no benefit of type T, and the method
            // then returns 0.
            var versorgung = zusage.GetVersorgung<T>() as BT_Versorgung;

            if (versorgung == null)
            {
                return 0;
            }

            var person = VersichertePerson;
            BT_ST_UmfangLaufendeZuwendung? umfangLaufendeZuwendung = auslagerung.GetUmfangLaufendeZuwendung();
            // voll_AA needs both the transfer-and-employer-funded variant and a past-service-only
            // scope. voll_RC needs the same variant with an unreduced-pension scope. The two flags
            // are never true together.
            bool voll_AA = (zusage.Auslagerung.Variante == BT_ST_Uebertragungsvariante.VorsorgeTranferUndUnternehmensfinanziert
                && umfangLaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.AusschliesslichPast_ServiceLeistung) ? true : false;
            bool voll_RC = (zusage.Auslagerung.Variante == BT_ST_Uebertragungsvariante.VorsorgeTranferUndUnternehmensfinanziert
                && umfangLaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.UngekuerzteAltersversorgung) ? true : false;
            // Nullable so that a null Betrag makes the whole sum null. For example, a
            // future-service part of 100 plus a null past-service Betrag gives null, and the
            // method then returns 0.
            decimal? betrag = 0;

            // For a person who has left the employer, only past-service amounts count. Each is
            // added only if the transfer flag for that benefit kind is set.
            if (person.IstAusgeschiedener())
            {
                // alte Zusage
                BT_Versorgung pastServiceVersorgung = null;

                if (auslagerung.PastService != null)
                {
                    pastServiceVersorgung = auslagerung.PastService.GetVersorgung<T>();
                }

                if (versorgung is BT_AltersVersorgung)
                {
                    if (auslagerung.HatUebertragungPsAlterRaldator())
                        betrag += pastServiceVersorgung.Betrag;
                }
                else if (versorgung is BT_InvalidenVersorgung)
                {
                    if (auslagerung.HatUebertragungPsInvalidenRaldator())
                        betrag += pastServiceVersorgung.Betrag;
                }
                else if (versorgung is BT_WitwenVersorgung)
                {
                    if (auslagerung.HatUebertragungPsWitwenRaldator())
                        betrag += pastServiceVersorgung.Betrag;
                }
            }
            else
            {
                // An active person with a past-service-only scope and neither full variant takes
                // the whole future-service amount. With the full variant, voll_AA is true and the
                // next branch is taken instead.
                if (umfangLaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.AusschliesslichPast_ServiceLeistung 
                    && !voll_AA
                    && !voll_RC)
                {
                    betrag = GetFutureService<T>();
                }
                else if (umfangLaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.AnwartschaftenNachBetrAvg
                    || person.HatStatusRentner() || voll_AA)
                {
                    // This branch covers the AnwartschaftenNachBetrAvg scope, a pensioner, or
                    // voll_AA. Future-service and past-service parts are added independently, each
                    // under its own flag, so the result holds both, one or neither part before
                    // fees.
                    BT_Versorgung pastServiceVersorgung = null;

                    if (auslagerung.PastService != null)
                    {
                        pastServiceVersorgung = auslagerung.PastService.GetVersorgung<T>();
                    }

                    if (versorgung is BT_AltersVersorgung)
                    {
                        if (auslagerung.HatUebertragungFsAlterRaldator())
                            betrag += GetFutureService<T>();

                        if (auslagerung.HatUebertragungPsAlterRaldator())
                            betrag += pastServiceVersorgung.Betrag;
                    }
                    else if (versorgung is BT_InvalidenVersorgung)
                    {
                        if (auslagerung.HatUebertragungFsInvalidenRaldator())
                            betrag += GetFutureService<T>();

                        if (auslagerung.HatUebertragungPsInvalidenRaldator())
                            betrag += pastServiceVersorgung.Betrag;
                    }
                    else if (versorgung is BT_WitwenVersorgung)
                    {
                        if (auslagerung.HatUebertragungFsWitwenRaldator())
                            betrag += GetFutureService<T>();

                        if (auslagerung.HatUebertragungPsWitwenRaldator())
                            betrag += pastServiceVersorgung.Betrag;
                    }
                }
                // Past 100 %
                else if (versorgung != null && (umfangLaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.UngekuerzteAltersversorgung || voll_RC))
                {
                    // For the unreduced-pension scope or voll_RC, the amount is a benefit minus a
                    // value derived from the product returned by BavProdukt. For example, a
                    // retirement Betrag of 500 minus 320 gives 180. The invalidity and widow's
                    // cases take their benefit from GetBetragInvalidenversorgung and
                    // GetBetragWitwenversorgung rather than from versorgung.Betrag.
                    var produktGeschaeftsvorgang = BavProdukt();

                    if (versorgung is BT_AltersVersorgung)
                    {
                        betrag = versorgung.Betrag - GetMtlAltersrenteTaldaza(produktGeschaeftsvorgang);
                    } 
                    else if (versorgung is BT_InvalidenVersorgung)
                    {
                        betrag = GetBetragInvalidenversorgung() - GetMtlBuRenteTaldaza(produktGeschaeftsvorgang);
                    } 
                    else if (versorgung is BT_WitwenVersorgung)
                    {
                        betrag = GetBetragWitwenversorgung() - GetMtlHinterbliebenenrenteTaldaza(produktGeschaeftsvorgang);
                    }
                }
            }

            var raldatorProdukt = GetRaldatorProdukt();
            // The fee applies only to non-widow benefits, and only when a product exists and that
            // product requires fees for this person. A result of 180 becomes 185.
            if (!(versorgung is BT_WitwenVersorgung) && (raldatorProdukt != null) && (raldatorProdukt.MussRaldatorGebuehrenBeruecksichtigen(person)))
            {
                betrag = betrag + RaldatorGebuehren;
            }

            // A null sum from the nullable additions is returned as 0.
            return betrag ?? 0;
        }
        /// <summary>
        /// Adds a pension-context calculation preset to the product and a matching sum-or-benefit
        /// entry to the main insurance. The two are tied together because ObjektID equals the
        /// preset's ReferenzAufObjektID. Nothing is added when the product or the benefit is null.
        /// </summary>
        private void SetAltersVersorgung(BT_Produkt produkt, BT_Versorgung versorgung, decimal betrag, BT_EnumVorgabeBerechnungBasis enumVorgabeBerechnung, BT_EnumVersicherungssummeOderLeistungBasis enumVsol)
        {
            betrag = Runde(betrag);
            if (produkt == null)
                return;

            if (versorgung != null)
            {
                BT_VorgabeBerechnung vorgabeBerechnung = new BT_VorgabeBerechnung
                {
                    ArtID = enumVorgabeBerechnung
                    ,
                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.Rente
                    ,
                    ReferenzAufObjektID = Guid.NewGuid().ToString()
                };

                produkt.VorgabeBerechnung.Add(vorgabeBerechnung);

                // A benefit without a payout mode is written as Einmalig_6.
                BT_ST_Zahlungsweise auszahlungsweise = versorgung.Auszahlungsweise.GetValueOrDefault(BT_ST_Zahlungsweise.Einmalig_6);
                
                BT_VersicherungssummeOderLeistung vsol = new BT_VersicherungssummeOderLeistung();
                vsol.ArtID = enumVsol;
                vsol.Werteinheit = BT_ST_Werteinheit.PositiverBetrag;
                vsol.Waehrung = BT_ST_Waehrungsschluessel.Euro;
                vsol.Wert = betrag;
                vsol.Auszahlungsweise = auszahlungsweise;
                vsol.ObjektID = vorgabeBerechnung.ReferenzAufObjektID;
                produkt.GetHauptVersicherung().VersicherungssummeOderLeistung.Add(vsol);
            }
        }
        /// <summary>
        /// Adds a gross-contribution preset at product level and points the product's first
        /// contribution at it. If the product has no contribution yet, one is created. Any further
        /// contributions are left untouched. A null betrag is stored as null.
        /// </summary>
        private void SetVorgabeBerechnungBeitrag(BT_Produkt produkt, decimal? betrag)
        {
            if (GetZusage() == null || produkt == null)
                return;

            BT_VorgabeBerechnung vorgabeBerechnung = new BT_VorgabeBerechnung
            {
                ArtID = BT_EnumVorgabeBerechnungBasis.Bruttobeitrag
                ,
                Kontext = BT_EnumVorgabeBerechnungKontextBasis.Produkt
                ,
                ReferenzAufObjektID = Guid.NewGuid().ToString()
            };

            produkt.VorgabeBerechnung.Add(vorgabeBerechnung);
            if (produkt.Beitrag.Count == 0)
            {
                // Creating an entry here guarantees that the following FirstOrDefault returns an
                // object to fill.
                produkt.Beitrag.Add(new BT_Beitrag());
            }

            var beitrag = produkt.Beitrag.FirstOrDefault();
            beitrag.ObjektID = vorgabeBerechnung.ReferenzAufObjektID;
            beitrag.Betrag = betrag;
            beitrag.Zahlungsweise = produkt.GewuenschteZahlungsweise;
            beitrag.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
        }
        /// <summary>
        /// Sets the start date first. For a pensioner, it then sets zero durations on both the main
        /// insurance and the product and derives the end date and end age after that. For anyone
        /// else, it takes the end age and the preset pension start from the commitment's
        /// AltersleistungsBeginn. If that value is null, only the start date is changed.
        /// </summary>
        protected void SetEndalterAblaufdatumBeginndatum(BT_Produkt produkt)
        {
            BT_Zusage zusage = GetZusage();
            if (zusage == null)
                return;

            BT_Elementarprodukt elementarprodukt = produkt.GetHauptVersicherung();
            // The person may be null, in which case the pensioner path is skipped.
            var person = elementarprodukt.GetVersichertePerson(this.PartnerListe);

            SetBeginndatum(produkt);

            if (person != null && person.HatStatusRentner())
            {
                elementarprodukt.Dauer = new BT_Dauer { LaufzeitJahre = 0 };
                produkt.Dauer = new BT_Dauer { LaufzeitJahre = 0 };
                // Called after the zero durations are assigned, so both helpers work from a
                // duration of 0.
                BT_LebenBasis.AblaufAusDauerSetzen(produkt, this.PartnerListe);

                base.EndalterAusDauerSetzen(produkt);

                return;

            }
            else if (zusage.AltersleistungsBeginn != null)
            {
                if (zusage.AltersleistungsBeginn.Alter != null)
                {
                    elementarprodukt.Endalter = zusage.AltersleistungsBeginn.Alter.LaufzeitJahre;
                }

                // The preset pension start is kept only when SucheRumpfbeginn returns true;
                // otherwise any earlier value is cleared.
                if (TarifBegrenzungen.SucheRumpfbeginn(produkt) == true)
                {
                    elementarprodukt.VorgabeRentenbeginn = zusage.AltersleistungsBeginn.ArtID;
                }
                else
                {
                    elementarprodukt.VorgabeRentenbeginn = null;
                }
            }
        }
        /// <summary>
        /// Copies the past-service entitlement date to the main insurance and to the product, with
        /// the time fixed at 12:00, so a timestamp of 08:15 becomes 12:00 on the same day. A null
        /// anywhere along the BAV, Zusage, Auslagerung and PastService chain, or a missing date,
        /// leaves both unchanged.
        /// </summary>
        protected void SetBeginndatum(BT_Produkt produkt)
        {
            if (produkt == null
                || produkt.BAV == null
                || produkt.BAV.Zusage == null
                || produkt.BAV.Zusage.Auslagerung == null
                || produkt.BAV.Zusage.Auslagerung.PastService == null)
                return;
            var past = produkt.BAV.Zusage.Auslagerung.PastService;
            var elementarprodukt = produkt.GetHauptVersicherung();

            if (past.AnwartschaftPer_DateTime.HasValue)
            {
                DateTime date = past.AnwartschaftPer_DateTime.Value;
                elementarprodukt.Beginn_DateTime = new DateTime(date.Year, date.Month, date.Day, 12, 0, 0);
                produkt.Beginn_DateTime = (elementarprodukt.Beginn_DateTime);
            }
        }
        /// <summary>
        /// Fills the survivor's benefit of the main insurance only when it is a BT_Rente, a
        /// widow's-benefit transfer flag is set and MitVersichertePerson exists. Otherwise the
        /// survivor's benefit is removed.
        /// </summary>
        private void SetRaldatorHinterbliebenenVorgabe(BT_Produkt raldatorProdukt)
        {
            var elementarprodukt = raldatorProdukt.GetHauptVersicherung();
            var auslagerung = raldatorProdukt.GetAuslagerung();
            var rente = elementarprodukt as BT_Rente;

            if (auslagerung != null
                && (auslagerung.HatUebertragungFsWitwenRaldator() || auslagerung.HatUebertragungPsWitwenRaldator())
                && rente != null
                && MitVersichertePerson != null)
            {
                if (rente.Hinterbliebenenversorgung == null)
                {
                    rente.Hinterbliebenenversorgung = new BT_Hinterbliebenenversorgung();
                }

                // When the survivor's benefit can be entered by hand, the object is kept but no
                // preset value is written.
                if (!IstHinterbliebeneneinschlussErfassbar(raldatorProdukt, this.AktuellerBenutzer))
                {
                    var vorgabeArtInfo = BT_VorgabeArtInfo.Create(raldatorProdukt);

                    // Under a gross-contribution preset, the survivor's benefit is given as a
                    // percentage from GetProzentWitwenversorgung, not as an amount.
                    if (vorgabeArtInfo != null && vorgabeArtInfo.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                    {
                        BT_HinterbliebenenVorgabeInfo.FuelleBipro(BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel, rente);
                        rente.Hinterbliebenenversorgung.VorgabeWert = GetProzentWitwenversorgung();
                    }
                    else
                    {
                        var raldatorBetrag = GetRaldatorBetrag<BT_WitwenVersorgung>();

                        if (elementarprodukt.IstTeildynamischeBonusrente_I() && !elementarprodukt.HatBeitragsabzug())
                        {
                            BT_HinterbliebenenVorgabeInfo.FuelleBipro(BT_HinterbliebenenVorgabeInfo.Prozent.Schluessel, rente);

                            // The approximation runs on a new BT_BAV built from a clone of the
                            // first entry of WeitereTAAs, carrying over the current user. It turns
                            // the widow's amount into a percentage.
                            var bavTaa = (TAA.WeitereTAAs.FirstOrDefault().Clone() as BT_TAA);
                            var naeherungHibe = new BT_NaeherungHinterbliebenenrente(new BT_BAV(bavTaa) { AktuellerBenutzer = AktuellerBenutzer });
                            rente.Hinterbliebenenversorgung.VorgabeWert = naeherungHibe.Naehere(raldatorBetrag);
                        }
                        else
                        {
                            BT_HinterbliebenenVorgabeInfo.FuelleBipro(BT_HinterbliebenenVorgabeInfo.Euro.Schluessel, rente);
                            // A widow's amount of 150 is stored as an annual euro value of 1800
                            // after rounding.
                            rente.Hinterbliebenenversorgung.VorgabeWert = Runde(raldatorBetrag * 12);
                        }
                    }
                }
            }
            else
            {
                // In this branch rente may be null, in which case there is nothing to clear.
                if (rente != null)
                    rente.Hinterbliebenenversorgung = null;
            }
        }
        /// <summary>
        /// Returns true only when the product HatBolz, the user holds the matching right, and
        /// surplus usage is either TeildynamischeBonusrente_15 after benefit start or
        /// Kapitalbonus_107 before it. Being static, it needs no BT_BAV instance.
        /// </summary>
        protected internal static bool IstHinterbliebeneneinschlussErfassbar(BT_Produkt raldatorProdukt, IBT_Benutzer aktuellerBenutzer)
        {
            var elementarprodukt = raldatorProdukt.GetHauptVersicherung();

            if (raldatorProdukt.HatBolz() && aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.bav_RaldatorAuslagerungHinterbliebeneneinschlErfassbar))
            {
                if (elementarprodukt.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15
                    || elementarprodukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Gives every contribution of the product and of its main insurance its own copy of the
        /// product duration. Union yields an entry found in both lists only once.
        /// </summary>
        private void SetDauerInBeitrag(BT_Produkt produkt)
        {
            var elementarprodukt = produkt.GetHauptVersicherung();

            foreach (var beitrag in produkt.Beitrag.Union(elementarprodukt.Beitrag))
            {
                beitrag.Dauer = new BT_Dauer(produkt.Dauer);
            }
        }
        /// <summary>
        /// Reuses the first disability rider of kind Rente, or creates one for the insured person
        /// with KomfortBU and adds it to the product. The fields set after that are overwritten in
        /// both cases: end age from the main insurance, product group, name "R", and cleared end
        /// date and duration.
        /// </summary>
        private BT_ArbeitskraftAbsicherung GetBuzRente(BT_Produkt produkt)
        {
            var person = VersichertePerson;

            var elementarprodukt = produkt.GetHauptVersicherung();
            BT_ArbeitskraftAbsicherung buz = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

            if (buz == null)
            {
                buz = new BT_ArbeitskraftAbsicherung { IstHauptversicherung = false, VersichertePerson = new BT_VersichertePerson { PartnerID = person.PartnerID }, Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU, Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente };

                produkt.Elementarprodukt.Add(buz);
            }
            
                buz.Endalter = elementarprodukt.Endalter;

                buz.Produktgruppe = BT_ST_Produktgruppe.Unfaehigkeitsversicherung;

                buz.Bezeichnung = "R";
                buz.Ablauf_DateTime = null;
                buz.Dauer = null;

            return buz;
        }
    }
}

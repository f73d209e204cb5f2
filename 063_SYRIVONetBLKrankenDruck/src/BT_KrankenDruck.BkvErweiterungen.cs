/*
 * Null-tolerant extension helpers that turn partner, application (TAA), financing and
 * sales-product data into the strings and numbers a health print output needs. Partner text
 * helpers return null for a null partner. Collection helpers return an empty sequence instead of
 * null. Count and premium helpers fall back to 0. The partial class declaration here adds no
 * members.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;

#endregion

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
    }

    /// <summary>
    /// Each method can be called directly on a possibly-null instance, because extension methods
    /// receive null as their first argument instead of throwing.
    /// </summary>
    internal static class Erweiterungen
    {
        #region BKV

        internal static string BkvAnrede(this BT_Partner partner)
        {
            // The key Herr_1 gets the fixed address form "Herrn". Every other salutation key is
            // converted through BT_EnumToString.Anrede.
            return partner == null ? null : partner.Anrede == BT_ST_Anredeschluessel.Herr_1 ? "Herrn" : BT_EnumToString.Anrede(partner.Anrede);
        }

        internal static string BkvName(this BT_Partner partner, bool titel = false)
        {
            return partner == null ? null : partner.NamensString(titel);
        }

        internal static string BkvStrasseHausnummer(this BT_Partner partner)
        {
            return partner == null ? null : partner.StrasseMitHausnummer();
        }

        internal static string BkvPlzMitOrt(this BT_Partner partner)
        {
            return partner == null ? null : partner.PLZMitOrt();
        }

        internal static string BkvLkzPlzMitOrt(this BT_Partner partner)
        {
            return partner == null ? null : partner.LKZ_PLZMitOrt();
        }

        internal static string BkvTelefon(this BT_Partner partner)
        {
            return partner == null ? null : partner.Telefon();
        }

        internal static string BkvHomepage(this BT_Partner partner)
        {
            return partner == null ? null : partner.Homepage();
        }

        internal static BT_Partner BkvAnsprechpartner(this BT_Partner partner, IEnumerable<BT_Partner> partnerliste)
        {
            if (partner == null || partnerliste == null) return null;
            // Builds a probe relation of kind Ansprechpartner_15 that points at this partner's ID.
            // Returns the first list entry for which HatPartnerbeziehung accepts it, or null when
            // none matches.
            return (from p in partnerliste where p.HatPartnerbeziehung(new BT_Partnerbeziehung {Art = BT_EnumPartnerbeziehungBasis.Ansprechpartner_15, PartnerID = partner.PartnerID}) select p).FirstOrDefault();
        }

        internal static int BkvAnzahlMitarbeiter(this BT_Partner partner)
        {
            // The is-check is false for null and for any partner that is not a
            // BT_JuristischePerson, so both yield 0. An unset count also yields 0.
            return !(partner is BT_JuristischePerson) ? 0 : (partner as BT_JuristischePerson).AnzahlMitarbeiter ?? 0;
        }

        internal static int BkvAnzahlGeringfuegigBeschaeftigte(this BT_Partner partner)
        {
            return !(partner is BT_JuristischePerson) ? 0 : (partner as BT_JuristischePerson).AnzahlGeringfuegigBeschaeftigte ?? 0;
        }

        internal static IEnumerable<BT_Finanzierung> BkvFinanzierung(this BT_TAA taa)
        {
            // OfType drops null entries as well as elements of other types. A null TAA or a null
            // Finanzierung list yields an empty sequence, so callers can enumerate without checks.
            return taa == null ? new List<BT_Finanzierung>() : (taa.Finanzierung ?? new BT_List<BT_Finanzierung>()).OfType<BT_Finanzierung>();
        }

        internal static IEnumerable<BT_Personengruppe> BkvPersonengruppen(this BT_TAA taa)
        {
            return taa == null ? new List<BT_Personengruppe>() : (taa.Personengruppen ?? new BT_List<BT_Personengruppe>()).OfType<BT_Personengruppe>();
        }

        internal static string BkvFinanzierungsform(this BT_Finanzierung form)
        {
            // Returns null when either the form or its kind is missing. Arbeitnehmer_1 gets a
            // readable label, and any other kind prints its enum member name.
            return form == null || form.FinanzierungArt == null
                ? null
                : form.FinanzierungArt == BT_ST_Finanzierungsform.Arbeitnehmer_1 ? "Arbeitnehmerfinanziert" : form.FinanzierungArt.Value.ToString();
        }

        internal static string BkvBeginn(this BT_Verkaufsprodukt verkaufsprodukt)
        {
            // Returns an empty string rather than null when the begin date is missing. The date
            // format follows the current culture.
            return verkaufsprodukt == null || verkaufsprodukt.Beginn_DateTime == null ? String.Empty : verkaufsprodukt.Beginn_DateTime.Value.ToShortDateString();
        }

        internal static decimal BkvHoleTarifBeitrag(this BT_Verkaufsprodukt verkaufsprodukt, String personengruppenId, String tarifId)
        {
            decimal retval = 0.0m;
            // Any missing input gives a contribution of 0.
            if (verkaufsprodukt == null || String.IsNullOrWhiteSpace(personengruppenId) || String.IsNullOrWhiteSpace(tarifId)) return retval;
            // Takes the first health product whose insured person group ID equals
            // personengruppenId.
            BT_KrankenProdukt produkt = verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>()
                .Where(p => p.VersichertePersonenGruppe != null && !String.IsNullOrWhiteSpace(p.VersichertePersonenGruppe.PersonengruppenID) &&
                            p.VersichertePersonenGruppe.PersonengruppenID == personengruppenId).FirstOrDefault();
            BT_Tarif tarif = null;
            if (produkt != null)
                tarif = produkt.Elementarprodukt.OfType<BT_Tarif>().Where(t => !String.IsNullOrWhiteSpace(t.TarifID) && t.TarifID == tarifId).FirstOrDefault();
            // Uses the annual gross contribution. If no product or tariff matched, 0 is returned,
            // which looks the same as a real zero premium.
            if (tarif != null) retval = tarif.Get_Bruttobeitrag(BT_ST_Zahlungsweise.Jaehrlich_5);
            return retval;
        }

        #endregion
    }
}

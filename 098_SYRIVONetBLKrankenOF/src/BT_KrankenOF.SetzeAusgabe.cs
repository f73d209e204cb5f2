/*
 * Builds the list of document requests in Daten.Dokumentanforderung that decides which pages go
 * into an output for the current offer or application. Most Setze… methods first clear that list
 * and then register a fixed set of page names through SetSeitenAuswahlEintrag, so each call
 * replaces the previous selection instead of adding to it. SetzeAusgabeVollstaendigGemaessVVG
 * clears the list and then hands over to SetzeVollständigeSeitenauswahl, which picks pages from
 * the TAA object: glasses-insurance flag, the health products of the first sales product, and the
 * first person's group contract number. SetzeKundenrechnerSeitenauswahlVVG adds one request
 * without clearing, and GetWertBeratungObj adapts an untyped person argument for GetWertBeratung.
 */
#region using

using System.Linq;

using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.AnalyseOF;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;


#endregion using

namespace SYRIVO.Net.BL.KrankenOF
{
	#region Klassendefinition

    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
	{
        /// <summary>
        /// Requests the given page once per person in PartnerListe, for the product whose insured
        /// person has the same PartnerID; persons without such a product get no request.
        /// </summary>
        private void SetzeDokAnfFuerAllePersonen(BT_Enumerationen.SeitenID seitenId, bool drucken)
        {
            foreach (BT_Person person in PartnerListe.OfType<BT_Person>())
            {
                // The insured person is resolved against PartnerListe, and FirstOrDefault means
                // that if two products insure the same person, only the first one gets a request.
                BT_KrankenProdukt krankenProdukt = KrankenProdukte.FirstOrDefault(prod => prod.GetVersichertePerson(PartnerListe).PartnerID == person.PartnerID);
                if (krankenProdukt != null)
                    SucheUndErzeugeDokAnf(seitenId, drucken, krankenProdukt);
            }
        }

        /// <summary>
        /// Does not clear the list itself; SetzeAusgabeVollstaendigGemaessVVG clears it first. With
        /// glasses insurance, only Antrag is always selected, and the product-dependent pages below
        /// may still be added.
        /// </summary>
        protected override void SetzeVollständigeSeitenauswahl()
        {
            if (!TAA.IstBrilleVersicherung())
                SetSeitenAuswahlEintrag("Angebot", true, false);
            SetSeitenAuswahlEintrag("Antrag", true, false);
            if (!TAA.IstBrilleVersicherung())
                SetSeitenAuswahlEintrag("Beratungsbogen", true, false);

            if (!TAA.IstBrilleVersicherung())
            {
                SetSeitenAuswahlEintrag("EinwilligungTelefonEmail", true, false);
            }

            if (!TAA.IstBrilleVersicherung())
            {
                SetSeitenAuswahlEintrag("VVGINhaltsverzeichnis", true, false);
                SetSeitenAuswahlEintrag("Produktinformationsblatt", true, false);
                SetSeitenAuswahlEintrag("AllgemeineUndZusaetzlicheInformationen", true, false);
            }

            // The outer check keeps FirstOrDefault().Produkt from being read on a null sales
            // product. The page is added only if some health product is a stamm product, is
            // Beihilfe, or has a full-coverage tariff, and this holds even for glasses insurance.
            if (TAA.Verkaufsprodukt.FirstOrDefault() != null && TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any())
                if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any(prod => prod.Versicherungsart == BT_ST_KVVersicherungart.stamm || prod.IstBeihilfe() || prod.Elementarprodukt.OfType<BT_Tarif>().Any(_ep => _ep.IstVollversicherungsTarif())))
                    SetSeitenAuswahlEintrag("VertragsspezifischeInformationen", true, false);

            if (!TAA.IstBrilleVersicherung())
            {
                SetSeitenAuswahlEintrag("Vertragsbedingungen", true, false);
            }

            // Only the first health product's Berechnungsgrundlage is checked. The outer Any
            // guarantees that this FirstOrDefault() is not null.
            if (TAA.Verkaufsprodukt.FirstOrDefault() != null && TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Any())
                if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Paragraph_6_Absatz_3_SGB5)
                {
                    // Only the first person in TAA.Partner counts, and the group contract number
                    // is compared as text. For example, "138" selects AufnahmeantragBaf and "139"
                    // selects AufnahmeantragUfbUmu; any other value adds neither page.
                    if (TAA.Partner.OfType<BT_Person>().FirstOrDefault() != null)
                        if (TAA.Partner.OfType<BT_Person>().FirstOrDefault().Gruppenvertragspartner.Gruppenvertragsnummer == 138.ToString())
                           SetSeitenAuswahlEintrag("AufnahmeantragBaf", true, false); 

                    if (TAA.Partner.OfType<BT_Person>().FirstOrDefault() != null)
                        if (TAA.Partner.OfType<BT_Person>().FirstOrDefault().Gruppenvertragspartner.Gruppenvertragsnummer == 139.ToString())
                          SetSeitenAuswahlEintrag("AufnahmeantragUfbUmu", true, false);
                }
        }

        /// <summary>
        /// Because the list is cleared first, the result contains only the offer page, whatever was
        /// selected before.
        /// </summary>
        protected void SetzeAusgabeAusfuehrlichesAngebot()
        {
            Daten.Dokumentanforderung.Clear();
            SetSeitenAuswahlEintrag("Angebot", true, false);
        }

        protected void SetzeAusgabeAusfuehrlichesAngebotInklAntrag()
        {
            Daten.Dokumentanforderung.Clear();
            SetSeitenAuswahlEintrag("Angebot", true, false);
            SetSeitenAuswahlEintrag("Antrag", true, false);
        }


        protected void SetzeVerbraucherinformationenGemaessVVG()
        {
            Daten.Dokumentanforderung.Clear();

            SetSeitenAuswahlEintrag("VVGINhaltsverzeichnis", true, false);
            SetSeitenAuswahlEintrag("Produktinformationsblatt", true, false);
            SetSeitenAuswahlEintrag("AllgemeineUndZusaetzlicheInformationen", true, false);
            SetSeitenAuswahlEintrag("VertragsspezifischeInformationen", true, false);
            SetSeitenAuswahlEintrag("Vertragsbedingungen", true, false);
        }

        /// <summary>
        /// TAA.IstBKv() splits the selection. When true, Anschreiben comes before Angebot and the
        /// four KV/Bkv pages follow. When false, the application and customer information pages are
        /// added instead. In both cases the VVG pages are appended at the end.
        /// </summary>
        protected void SetzeAusgabeAusfuehrlichesAngebotInklAntragKundenUndVVGInformationen()
        {
            Daten.Dokumentanforderung.Clear();

            if (TAA.IstBKv())
                SetSeitenAuswahlEintrag("Anschreiben", true, false);

            SetSeitenAuswahlEintrag("Angebot", true, false);

            if (TAA.IstBKv())
            {
                SetSeitenAuswahlEintrag("KV825", true, false);
                SetSeitenAuswahlEintrag("KV826", true, false);
                SetSeitenAuswahlEintrag("KV827", true, false);
                SetSeitenAuswahlEintrag("BkvLeistungsbeschreibung", true, false);
            }

            if (!TAA.IstBKv())
            {
                SetSeitenAuswahlEintrag("Antrag", true, false);
                SetSeitenAuswahlEintrag("Kundeninformationsseiten", true, false);
                SetSeitenAuswahlEintrag("EinwilligungTelefonEmail", true, false);
                SetSeitenAuswahlEintrag("Kundeninformationsseiten", true, false);
            }

            SetSeitenAuswahlEintrag("VVGINhaltsverzeichnis", true, false);
            SetSeitenAuswahlEintrag("Produktinformationsblatt", true, false);
            SetSeitenAuswahlEintrag("AllgemeineUndZusaetzlicheInformationen", true, false);

            SetSeitenAuswahlEintrag("VertragsspezifischeInformationen", true, false);
            SetSeitenAuswahlEintrag("Vertragsbedingungen", true, false);
        }

        /// <summary>
        /// Same BKv-dependent head as the full variant, but without the application and VVG pages.
        /// </summary>
        protected void SetzeKurzausgabeFuerAngebot()
        {
            Daten.Dokumentanforderung.Clear();

            if (TAA.IstBKv())
                SetSeitenAuswahlEintrag("Anschreiben", true, false);

            SetSeitenAuswahlEintrag("Angebot", true, false);

            if (TAA.IstBKv())
            {
                SetSeitenAuswahlEintrag("KV825", true, false);
                SetSeitenAuswahlEintrag("KV826", true, false);
                SetSeitenAuswahlEintrag("KV827", true, false);
                SetSeitenAuswahlEintrag("BkvLeistungsbeschreibung", true, false);
            }

        }

        /// <summary>
        /// Unlike the other selections, the general information page is created directly through
        /// SucheUndErzeugeDokAnf, with printing on, for the first entry of Verkaufsproduktlist
        /// instead of by page name. No Angebot page is added here.
        /// </summary>
        protected void SetzeKurzausgabeFuerAngebotOhneInhaltsverzeichnis()
        {
            Daten.Dokumentanforderung.Clear();

            SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationen, true, Verkaufsproduktlist.FirstOrDefault());

            if (TAA.IstBKv())
            { 
                SetSeitenAuswahlEintrag("KV825", true, false);
                SetSeitenAuswahlEintrag("KV826", true, false);
                SetSeitenAuswahlEintrag("KV827", true, false);
                SetSeitenAuswahlEintrag("BkvLeistungsbeschreibung", true, false);
            }

        }

        /// <summary>
        /// Clearing here is what makes the full selection replace, rather than extend, any earlier
        /// request list.
        /// </summary>
        protected void SetzeAusgabeVollstaendigGemaessVVG()
        {
            Daten.Dokumentanforderung.Clear();

            SetzeVollständigeSeitenauswahl();
        }

        protected void SetzeAusgabeFuerAntrag()
        {
            Daten.Dokumentanforderung.Clear();
            SetSeitenAuswahlEintrag("Antrag", true, false);
        }


        /// <summary>
        /// Produces the same selection as SetzeAusgabeFuerAntrag.
        /// </summary>
        protected void SetzeAusgabePcAntrag()
        {
            Daten.Dokumentanforderung.Clear();
            SetSeitenAuswahlEintrag("Antrag", true, false);
        }

        /// <summary>
        /// Besides the application, requests every attachment that
        /// SetzeAlleBenoetigteAnlagenZumAntrag finds for the first health product of
        /// Verkaufsprodukt, with the flag set to true.
        /// </summary>
        protected void SetzeAusgabeAusfertigungFuerEvrador()
        {
            Daten.Dokumentanforderung.Clear();
            SetSeitenAuswahlEintrag("Antrag", true, false);

            BT_KrankenProdukt krankenProdukt = Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
            SetzeAlleBenoetigteAnlagenZumAntrag(krankenProdukt, true);
        }


        protected void SetzeAusgabeAusfertigungFuerVertragspartner()
        {
            Daten.Dokumentanforderung.Clear();
            SetSeitenAuswahlEintrag("Antrag", true, false);
        }

        /// <summary>
        /// Appends to the existing list without clearing it. Exactly one customer information
        /// request is added for TAA's first sales product, and the form code depends on
        /// IstAuslandsreiseVersicherung.
        /// </summary>
        protected void SetzeKundenrechnerSeitenauswahlVVG()
        {
            if (TAA.IstAuslandsreiseVersicherung())
                Daten.Dokumentanforderung.Add(BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt("KV054_004", TAA.Verkaufsprodukt.FirstOrDefault()));
            else          
                Daten.Dokumentanforderung.Add(BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt("KV630_004", TAA.Verkaufsprodukt.FirstOrDefault()));
        }

        /// <summary>
        /// Lets callers that hold the person only as object reach GetWertBeratung. A null argument
        /// is passed on as a null person, a BT_Person is cast, and any other type is logged and
        /// thrown as BT_Exception.
        /// </summary>
        protected object GetWertBeratungObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _person)
        {
            var person = _person as BT_Person;
            // The as-cast gives null both for a null argument and for a wrong type. Testing
            // _person as well separates the two, so only a wrong type raises the error.
            if (_person != null && person == null)
            {
                var exception = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.FehlerExceptionWird, null, "GetWertPerson benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.Kranken, exception, "GetWertPerson benötigt BT_Person");
                throw exception;
            }
            return GetWertBeratung(_erfassungsfeldInfo, person);
        }
	}

	#endregion Klassendefinition
}

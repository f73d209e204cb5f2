/*
 * Catalog of tariff variants for pension and insurance products, each held as a static instance
 * with a key, a display text, the product attributes it needs, the exact main-insurance type and
 * optional further attributes, company attributes, funding path and BU variant. Create(produkt)
 * walks the catalog and returns the first entry whose attribute sets match the product's main
 * insurance exactly, and FuelleBipro works the other way, writing an entry's attributes onto that
 * main insurance. The Liste methods decide from the product, the insured person and the user's
 * rights which entries are offered as selection entries, mostly through a BT_TarifAuspraegungDaten
 * snapshot. Bisex and unisex variants are linked through SchluesselKorrespondierend; Create and
 * FuelleBipro switch to the partner when the allowed values or the person's status require it, and
 * BisexUnisexTarife caches the pairs. ErsetzeVeralteteTarifauswahl rewrites retired keys in a
 * saved tariff selection to their current keys.
 */
namespace SYRIVO.Net.BL.BAV
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.BAV.Datenklassen;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;

    /// <summary>
    /// Text and key go to BT_InfoMitSchluessel. Because the constructor is private, only the static
    /// fields below, built inside this class, can be catalog entries.
    /// </summary>
    public class BT_TarifAuspraegungInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Each entry passes text, key, the product attributes that must be set, the exact
        /// main-insurance type and the further attributes, where null means none. Object
        /// initializers then set the optional properties, which the private setters allow only
        /// inside this class.
        /// </summary>
        public static readonly BT_TarifAuspraegungInfo NRxx03 = new BT_TarifAuspraegungInfo("Sofort beginnend, Rentengarantiezeit", "NRxx03", new[] { BT_ST_Produktattribut.SofortbeginnendOhneHalbeRente, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende }, typeof(BT_Rente), null);

        public static readonly BT_TarifAuspraegungInfo NRxx04 = new BT_TarifAuspraegungInfo("Sofort beginnend, Beitragsrückgewähr", "NRxx04", new[] { BT_ST_Produktattribut.SofortbeginnendOhneHalbeRente, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.BeitragsrueckgewaehrEinmal, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende }, typeof(BT_Rente), null);

        public static readonly BT_TarifAuspraegungInfo NRxx06 = new BT_TarifAuspraegungInfo("Sofort beginnend, Hinterbliebenenrente", "NRxx06", new[] { BT_ST_Produktattribut.SofortbeginnendOhneHalbeRente, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende }, typeof(BT_Rente), null);

        public static readonly BT_TarifAuspraegungInfo NRxx01V = new BT_TarifAuspraegungInfo("Mit Todesfall-Leistungen", "NRxx01V", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung });

        /// <summary>
        /// NRxx01 differs from NRxx01V only by lacking Verwaltungskostenrueckvergütung. Equals
        /// tells them apart because that attribute is in NRxx01's set of further attributes it does
        /// not choose, so a product carrying it can match only NRxx01V.
        /// </summary>
        public static readonly BT_TarifAuspraegungInfo NRxx01 = new BT_TarifAuspraegungInfo("Mit Todesfall-Leistungen", "NRxx01", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), null);

        /// <summary>
        /// NIRxx01V and NIRxx01BIV name each other in SchluesselKorrespondierend and differ only by
        /// the further attribute BiSex. This pairing drives BisexUnisexTarife, Equals(string, bool)
        /// and the partner switch in Create and FuelleBipro.
        /// </summary>
        public static readonly BT_TarifAuspraegungInfo NIRxx01V = new BT_TarifAuspraegungInfo("DAX®-Rente", "NIRxx01V", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung, BT_ST_WeiteresProduktAttribut.DaxRenteSofortbeginnend }) { SchluesselKorrespondierend = "NIRxx01BIV" };

        public static readonly BT_TarifAuspraegungInfo NIRxx01BIV = new BT_TarifAuspraegungInfo("DAX®-Rente", "NIRxx01BIV", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung, BT_ST_WeiteresProduktAttribut.DaxRenteSofortbeginnend, BT_ST_WeiteresProduktAttribut.BiSex }) { SchluesselKorrespondierend = "NIRxx01V" };

        public static readonly BT_TarifAuspraegungInfo NIRPxx01V = new BT_TarifAuspraegungInfo("DAX®-VorteilsRente", "NIRPxx01V", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.BIV_Pflege_Erwerbsminderung, BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung, BT_ST_WeiteresProduktAttribut.DaxRenteSofortbeginnend });

        public static readonly BT_TarifAuspraegungInfo NRxx05 = new BT_TarifAuspraegungInfo("Mit Hinterbliebenenrente", "NRxx05", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), null);

        public static readonly BT_TarifAuspraegungInfo NRxx02V = new BT_TarifAuspraegungInfo("Ohne Todesfall-Leistungen", "NRxx02V", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung });

        public static readonly BT_TarifAuspraegungInfo NRxx51 = new BT_TarifAuspraegungInfo("Mit Todesfall-Leistungen und verteilten Kosten", "NRxx51", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.KostenverteilBestand });

        public static readonly BT_TarifAuspraegungInfo NRPxx01V = new BT_TarifAuspraegungInfo("VorteilsRente", "NRPxx01V", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.BIV_Pflege_Erwerbsminderung, BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung });

        public static readonly BT_TarifAuspraegungInfo NRPxx01 = new BT_TarifAuspraegungInfo("VorteilsRente", "NRPxx01", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.BIV_Pflege_Erwerbsminderung });

        public static readonly BT_TarifAuspraegungInfo NFRPxx70SV = new BT_TarifAuspraegungInfo("VorteilsRente InvestGarant", "NFRPxx70SV", new[] { BT_ST_Produktattribut.GarantierteRente, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.KeinBeginnHRProDyn }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.InvestGarant, BT_ST_WeiteresProduktAttribut.BIV_Pflege_Erwerbsminderung, BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung });

        /// <summary>
        /// Setting Durchfuehrungsweg makes Equals require produkt.BAV with exactly this path, while
        /// entries without it match whatever path the product has.
        /// </summary>
        public static readonly BT_TarifAuspraegungInfo NPFFRxx51G = new BT_TarifAuspraegungInfo("Pensionsfonds-Rente mit Garantie und verteilten Abschlusskosten", "NPFFRxx51G", new[] { BT_ST_Produktattribut.GarantierteRente, BT_ST_Produktattribut.GarantiertePensionsRente, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung }) { Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionsfonds };

        public static readonly BT_TarifAuspraegungInfo NPFFRxx10G = new BT_TarifAuspraegungInfo("Pensionsfonds-Rente mit Garantie", "NPFFRxx10G", new[] { BT_ST_Produktattribut.GarantierteRente, BT_ST_Produktattribut.GarantiertePensionsRente, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), null) { Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionsfonds };

        public static readonly BT_TarifAuspraegungInfo NFRxx70VS = new BT_TarifAuspraegungInfo("InvestGarant", "NFRxx70VS", new[] { BT_ST_Produktattribut.GarantierteRente, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.KeinBeginnHRProDyn }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung, BT_ST_WeiteresProduktAttribut.InvestGarant });

        public static readonly BT_TarifAuspraegungInfo NFRxx70S = new BT_TarifAuspraegungInfo("InvestGarant", "NFRxx70S", new[] { BT_ST_Produktattribut.GarantierteRente, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.KeinBeginnHRProDyn }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.InvestGarant });

        public static readonly BT_TarifAuspraegungInfo NFRxx10 = new BT_TarifAuspraegungInfo("Sonstige - Ohne Beitragserhaltungsgarantie", "NFRxx10", new[] { BT_ST_Produktattribut.GarantierteRente, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik }, typeof(BT_Rente), null);

        public static readonly BT_TarifAuspraegungInfo NBFRxx70S = new BT_TarifAuspraegungInfo("InvestGarant", "NFRxx70S", new[] { BT_ST_Produktattribut.GarantierteRente, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.KeinBeginnHRProDyn, BT_ST_Produktattribut.HeranwachsenderBeitrag }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.InvestGarant });

        /// <summary>
        /// All three NRxx61 variants carry the product attribute BISEX, yet IstBisex looks only at
        /// the further attribute BiSex. Only NRxx61BIV therefore counts as the bisex side of its
        /// pair.
        /// </summary>
        public static readonly BT_TarifAuspraegungInfo NRxx61V = new BT_TarifAuspraegungInfo("Mit Todesfall-Leistungen", "NRxx61V", new[] { BT_ST_Produktattribut.BISEX, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung }) { SchluesselKorrespondierend = "NRxx61BIV" };

        public static readonly BT_TarifAuspraegungInfo NRxx61BIV = new BT_TarifAuspraegungInfo("Mit Todesfall-Leistungen", "NRxx61BIV", new[] { BT_ST_Produktattribut.BISEX, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung, BT_ST_WeiteresProduktAttribut.BiSex }) { SchluesselKorrespondierend = "NRxx61V" };

        public static readonly BT_TarifAuspraegungInfo NRxx61 = new BT_TarifAuspraegungInfo("Mit Todesfall-Leistungen", "NRxx61", new[] { BT_ST_Produktattribut.BISEX, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), null);

        /// <summary>
        /// Equals compares FirmenAttribute against produkt.FirmenProdukt, so a product without a
        /// company product can never match this entry.
        /// </summary>
        public static readonly BT_TarifAuspraegungInfo Kxx04Wk = new BT_TarifAuspraegungInfo("K2904 Kapitalisierungstarif mit Mindestzinsgarantie", "Kxx04Wk", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende }, typeof(BT_KapitalbildendeVersicherung), null) { FirmenAttribute = new[] { BT_ST_FirmenProduktAttribut.Wertkonto } };

        public static readonly BT_TarifAuspraegungInfo KBxx01 = new BT_TarifAuspraegungInfo("KB2901 Kapitalisierungstarif mit Mindestzinsgarantie", "KBxx01", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.HeranwachsenderBeitrag }, typeof(BT_KapitalbildendeVersicherung), null) { FirmenAttribute = new[] { BT_ST_FirmenProduktAttribut.Wertkonto } };

        public static readonly BT_TarifAuspraegungInfo Kxx04Atz = new BT_TarifAuspraegungInfo("Kapitalisierungstarif", "Kxx04Atz", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende }, typeof(BT_KapitalbildendeVersicherung), null) { FirmenAttribute = new[] { BT_ST_FirmenProduktAttribut.Altersteilzeitanspruch } };

        public static readonly BT_TarifAuspraegungInfo Nxx94 = new BT_TarifAuspraegungInfo("Kapitalversicherung auf den Todes- und Erlebensfall - Gruppensondertarif N2994K3", "Nxx94", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.UeberschussbeteiligungErmitteln, BT_ST_Produktattribut.RechnungsMindestAlter }, typeof(BT_KapitalbildendeVersicherung), new[] { BT_ST_WeiteresProduktAttribut.StornoAnDataCompany });

        public static readonly BT_TarifAuspraegungInfo Nxx04CR = new BT_TarifAuspraegungInfo("Mit garantierter Todesfallleistung und Rentengarantiezeit", "Nxx04CRE", new[] { BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.ZeitrenteNichtVorschuessig, BT_ST_Produktattribut.ZeitrenteV1, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.GarantierteTodesfallleistung }, typeof(BT_Rente), null);

        public static readonly BT_TarifAuspraegungInfo Nxx01 = new BT_TarifAuspraegungInfo("Risikoversicherung mit konstanter Todesfallleistung", "Nxx31", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.GarantierteTodesfallleistung, BT_ST_Produktattribut.UeberschussbeteiligungErmitteln, BT_ST_Produktattribut.RechnungsMindestAlter }, typeof(BT_TodesfallAbsicherung), null);

        public static readonly BT_TarifAuspraegungInfo NBxx01 = new BT_TarifAuspraegungInfo("Risikoversicherung mit konstanter Todesfallleistung", "NBxx31", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.GarantierteTodesfallleistung, BT_ST_Produktattribut.UeberschussbeteiligungErmitteln, BT_ST_Produktattribut.RechnungsMindestAlter, BT_ST_Produktattribut.HeranwachsenderBeitrag }, typeof(BT_TodesfallAbsicherung), null);

        /// <summary>
        /// For a match, BuAuspraegung must equal the main insurance's Auspraegung, and FuelleBipro
        /// copies it onto the product. IBUC requires GarantierteRente, while SBUC and BSBUC require
        /// RentengarantiezeitMitHalbeRenteUeberlebende instead.
        /// </summary>
        public static readonly BT_TarifAuspraegungInfo IBUC = new BT_TarifAuspraegungInfo("IBU Comfort", "IBUC", new[] { BT_ST_Produktattribut.GarantierteRente, BT_ST_Produktattribut.MitAnwartschaftBU, BT_ST_Produktattribut.Keine_VerstorbenenLeistung_BS, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_ArbeitskraftAbsicherung), null) { BuAuspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU };

        public static readonly BT_TarifAuspraegungInfo SBUC = new BT_TarifAuspraegungInfo("SBU Comfort", "SBUC", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.MitAnwartschaftBU, BT_ST_Produktattribut.Keine_VerstorbenenLeistung_BS, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_ArbeitskraftAbsicherung), null) { BuAuspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU };

        public static readonly BT_TarifAuspraegungInfo BSBUC = new BT_TarifAuspraegungInfo("BSBU Comfort", "BSBUC", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.MitAnwartschaftBU, BT_ST_Produktattribut.Keine_VerstorbenenLeistung_BS, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.HeranwachsenderBeitrag }, typeof(BT_ArbeitskraftAbsicherung), null) { BuAuspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU };

        public static readonly BT_TarifAuspraegungInfo SGU = new BT_TarifAuspraegungInfo("SGU Basisschutz", "SGU", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.OhneLeistungsfortschreibung }, typeof(BT_ArbeitskraftAbsicherung), null) { BuAuspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM };

        /// <summary>
        /// The four TALDAZA entries reuse the product attribute sets of NRxx01V, NRxx03, NRxx05 and
        /// NRxx06, each with Verwaltungskostenrueckvergütung as a further attribute, and add the
        /// pension-fund path.
        /// </summary>
        public static readonly BT_TarifAuspraegungInfo TALDAZARxx01V = new BT_TarifAuspraegungInfo("Mit Todesfall-Leistungen", "TALDAZARxx01V", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.BeitragsrueckgewaehrLeistung, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung }) { Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionsfonds };

        public static readonly BT_TarifAuspraegungInfo TALDAZARxx03V = new BT_TarifAuspraegungInfo("Sofort beginnend, Rentengarantiezeit", "TALDAZARxx03V", new[] { BT_ST_Produktattribut.SofortbeginnendOhneHalbeRente, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung }) { Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionsfonds };

        public static readonly BT_TarifAuspraegungInfo TALDAZARxx05V = new BT_TarifAuspraegungInfo("Mit Hinterbliebenenrente", "TALDAZARxx05V", new[] { BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende, BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend, BT_ST_Produktattribut.RentengarantiezeitBerechnen }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung }) { Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionsfonds };

        public static readonly BT_TarifAuspraegungInfo TALDAZARxx06V = new BT_TarifAuspraegungInfo("Sofort beginnend, Hinterbliebenenrente", "TALDAZARxx06V", new[] { BT_ST_Produktattribut.SofortbeginnendOhneHalbeRente, BT_ST_Produktattribut.ProgressiveDynamik, BT_ST_Produktattribut.RentengarantiezeitBerechnen, BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend, BT_ST_Produktattribut.RentengarantiezeitMitHalbeRenteUeberlebende }, typeof(BT_Rente), new[] { BT_ST_WeiteresProduktAttribut.Verwaltungskostenrueckvergütung }) { Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionsfonds };

        /// <summary>
        /// Guards the lazy build of bisexUnisexTarife so that concurrent first reads create the
        /// list only once.
        /// </summary>
        private static readonly object lockBisexUnisexTarife = new object();

        /// <summary>
        /// Null until BisexUnisexTarife is first read. After that, every read returns the same list
        /// instance.
        /// </summary>
        private static List<BT_BisexUnisex> bisexUnisexTarife;

        /// <summary>
        /// Only the five arguments come from the caller. The optional properties start as null here
        /// and are then overwritten by any object initializer that follows the constructor call in
        /// a field declaration.
        /// </summary>
        private BT_TarifAuspraegungInfo(
            string text,
            string schluessel,
            IEnumerable<BT_ST_Produktattribut> produktAttribute,
            Type elementarProduktTyp,
            IEnumerable<BT_ST_WeiteresProduktAttribut> weitereProduktAttribute)
            : base(text, schluessel)
        {
            ElementarProduktTyp = elementarProduktTyp;
            ProduktAttribute = produktAttribute;
            WeitereProduktAttribute = weitereProduktAttribute;
            // With null, NichtGewaehlteFirmenAttribute yields every company attribute in the
            // catalog, so Equals treats all of them as not chosen for this entry.
            FirmenAttribute = null;
            // Null leaves the funding path unchecked in Equals.
            Durchfuehrungsweg = null;
            // With null, the entry matches non-BU main insurances, and BU main insurances only
            // when their Auspraegung is null too.
            BuAuspraegung = null;
        }

        /// <summary>
        /// Key of the bisex or unisex partner entry, or null for entries without a partner.
        /// BisexUnisexTarife, Equals(string, bool), Create and FuelleBipro read it.
        /// </summary>
        public string SchluesselKorrespondierend { get; private set; }

        /// <summary>
        /// Every catalog entry supplies a non-null array here. FuelleBipro adds it with AddRange,
        /// and Equals requires all of it on the main insurance.
        /// </summary>
        public IEnumerable<BT_ST_Produktattribut> ProduktAttribute { get; private set; }

        /// <summary>
        /// Null for entries without further attributes. Every reader in this class checks for null
        /// before use.
        /// </summary>
        public IEnumerable<BT_ST_WeiteresProduktAttribut> WeitereProduktAttribute { get; private set; }

        /// <summary>
        /// Set only through object initializers. Null and an empty sequence both mean that no
        /// company attribute is required.
        /// </summary>
        public IEnumerable<BT_ST_FirmenProduktAttribut> FirmenAttribute { get; private set; }

        /// <summary>
        /// Compared with the main insurance's exact runtime type in Equals, so the entry matches
        /// only main insurances of this precise class.
        /// </summary>
        public Type ElementarProduktTyp { get; private set; }

        /// <summary>
        /// When set, Equals requires produkt.BAV.Durchfuehrungsweg to be equal. When null, the path
        /// is ignored.
        /// </summary>
        public BT_ST_Durchfuehrungsweg? Durchfuehrungsweg { get; private set; }

        /// <summary>
        /// Must equal the Auspraegung of a BU main insurance in Equals. FuelleBipro copies it onto
        /// such an insurance.
        /// </summary>
        public BT_EnumUnfaehigkeitsZusatzAuspraegungBasis BuAuspraegung { get; private set; }

        /// <summary>
        /// Lazily builds one BT_BisexUnisex per partner pair from the catalog and caches it. For
        /// example, NIRxx01V comes first in Alle(), is not bisex and so yields the pair bisex
        /// "NIRxx01BIV", unisex "NIRxx01V". NIRxx01BIV is then skipped because its key is already
        /// stored, and NRxx61V and NRxx61BIV give the second pair the same way.
        /// </summary>
        public static List<BT_BisexUnisex> BisexUnisexTarife
        {
            get
            {
                lock (lockBisexUnisexTarife)
                {
                    if (bisexUnisexTarife == null)
                    {
                        bisexUnisexTarife = new List<BT_BisexUnisex>();

                        // Only four entries carry a partner key and pass this filter: NIRxx01V,
                        // NIRxx01BIV, NRxx61V and NRxx61BIV.
                        foreach (BT_TarifAuspraegungInfo info in Alle().Where(x => !string.IsNullOrEmpty(x.SchluesselKorrespondierend)))
                        {
                            // Skips an entry whose key already appears on either side of a stored
                            // pair, so each pair is added once, by whichever partner Alle() yields
                            // first.
                            if (!bisexUnisexTarife.Any(x => x.SchluesselBisex == info.Schluessel || x.SchluesselUnisex == info.Schluessel))
                            {
                                string schluesselBisex;
                                string schluesselUnisex;

                                // The bisex side is decided by IstBisex of the entry being read.
                                // Its partner key fills the other side of the pair.
                                if (info.IstBisex())
                                {
                                    schluesselBisex = info.Schluessel;
                                    schluesselUnisex = info.SchluesselKorrespondierend;
                                }
                                else
                                {
                                    schluesselBisex = info.SchluesselKorrespondierend;
                                    schluesselUnisex = info.Schluessel;
                                }

                                bisexUnisexTarife.Add(new BT_BisexUnisex(schluesselBisex, schluesselUnisex));
                            }
                        }
                    }

                    return bisexUnisexTarife;
                }
            }
        }

        /// <summary>
        /// The order matters. Create, FuelleBipro and Create(produkt, ...) take the first entry
        /// that matches, so an earlier entry wins when keys repeat or when two entries match the
        /// same product. Entries with the same attribute sets, such as NRxx01V and TALDAZARxx01V,
        /// differ only in Durchfuehrungsweg. Entries that leave out Durchfuehrungsweg accept any
        /// path, so their position decides the match.
        /// </summary>
        public static IEnumerable<BT_TarifAuspraegungInfo> Alle()
        {
            yield return NRxx01V;
            yield return NRxx01;
            yield return NIRPxx01V;
            yield return NIRxx01V;
            yield return NIRxx01BIV;
            yield return NRxx05;
            yield return NRxx02V;
            yield return NRxx51;
            yield return NRPxx01V;
            yield return NRPxx01;
            yield return NPFFRxx51G;
            yield return NPFFRxx10G;
            yield return NFRxx70VS;
            yield return NFRxx70S;
            yield return NBFRxx70S;
            yield return NFRxx10;
            yield return NFRPxx70SV;
            yield return NRxx61V;
            yield return NRxx61BIV;
            yield return NRxx61;
            yield return Kxx04Wk;
            yield return Kxx04Atz;
            yield return KBxx01;
            yield return Nxx94;
            yield return Nxx04CR;
            yield return Nxx01;
            yield return NBxx01;
            yield return IBUC;
            yield return SBUC;
            yield return BSBUC;
            yield return SGU;
            yield return NRxx03;
            yield return NRxx04;
            yield return NRxx06;
            yield return TALDAZARxx01V;
            yield return TALDAZARxx03V;
            yield return TALDAZARxx05V;
            yield return TALDAZARxx06V;
        }

        /// <summary>
        /// Pension-fund entries searched first for pension-fund products. Without this list,
        /// NRxx01V would match ahead of TALDAZARxx01V, because it accepts any funding path and comes
        /// earlier in Alle().
        /// </summary>
        public static IEnumerable<BT_TarifAuspraegungInfo> AllePensionsfonds()
        {
            yield return TALDAZARxx01V;
            yield return TALDAZARxx03V;
            yield return TALDAZARxx05V;
            yield return TALDAZARxx06V;
        }

        /// <summary>
        /// Null or blank keys return null without scanning. Otherwise the first entry whose key is
        /// equal under case-sensitive string comparison is returned, and an unknown key also gives
        /// null.
        /// </summary>
        public static BT_TarifAuspraegungInfo Create(string tarifSchluessel)
        {
            if (string.IsNullOrWhiteSpace(tarifSchluessel))
            {
                return null;
            }

            return Alle().FirstOrDefault(x => x.Schluessel == tarifSchluessel);
        }

        /// <summary>
        /// Recomputed on every call by walking Alle(). This union of all product attributes used by
        /// any entry decides what Equals treats as forbidden and what FuelleBipro strips before
        /// writing. Attributes that no entry mentions are outside both and are left alone.
        /// </summary>
        public static IEnumerable<BT_ST_Produktattribut> AlleProduktAttribute()
        {
            return Alle().Where(info => info.ProduktAttribute != null).SelectMany(info => info.ProduktAttribute).Distinct();
        }

        /// <summary>
        /// Same union without HinterbliebenenrenteSofortbeginnend and HeranwachsenderBeitrag.
        /// </summary>
        public static IEnumerable<BT_ST_Produktattribut> AlleLoeschbarenProduktAttribute()
        {
            return AlleProduktAttribute().Where(x => x != BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend && x != BT_ST_Produktattribut.HeranwachsenderBeitrag);
        }

        /// <summary>
        /// Union of the company attributes of every entry that sets any. Entries with null are
        /// skipped.
        /// </summary>
        public static IEnumerable<BT_ST_FirmenProduktAttribut> AlleFirmenAttribute()
        {
            return Alle().Where(info => info.FirmenAttribute != null).SelectMany(info => info.FirmenAttribute).Distinct();
        }

        /// <summary>
        /// Union of the further attributes of every entry. Entries with null
        /// WeitereProduktAttribute are skipped, so the result holds each value once.
        /// </summary>
        public static IEnumerable<BT_ST_WeiteresProduktAttribut> AlleWeiterenAttribute()
        {
            return Alle().Where(info => info.WeitereProduktAttribute != null).SelectMany(info => info.WeitereProduktAttribute).Distinct();
        }

        /// <summary>
        /// Same union without BIV_Pflege_Erwerbsminderung.
        /// </summary>
        public static IEnumerable<BT_ST_WeiteresProduktAttribut> AlleLoeschbarenWeiterenAttribute()
        {
            return AlleWeiterenAttribute().Where(x => x != BT_ST_WeiteresProduktAttribut.BIV_Pflege_Erwerbsminderung);
        }

        /// <summary>
        /// Complement of this entry's attributes within AlleProduktAttribute(). For NRxx05 it
        /// includes BeitragsrueckgewaehrLeistung and ProgressiveDynamik, so a product carrying
        /// either cannot match NRxx05.
        /// </summary>
        private IEnumerable<BT_ST_Produktattribut> NichtGewaehlteProduktAttribute
        {
            get
            {
                IEnumerable<BT_ST_Produktattribut> alleAttribute = AlleProduktAttribute();

                if (ProduktAttribute == null)
                {
                    // With no attribute list of its own, the entry treats every catalog product
                    // attribute as not chosen.
                    return alleAttribute;
                }

                return alleAttribute.Where(attribut => !ProduktAttribute.Contains(attribut));
            }
        }

        /// <summary>
        /// Complement of this entry's company attributes within AlleFirmenAttribute(). With only
        /// Wertkonto and Altersteilzeitanspruch in the catalog, Kxx04Wk's complement is
        /// Altersteilzeitanspruch.
        /// </summary>
        private IEnumerable<BT_ST_FirmenProduktAttribut> NichtGewaehlteFirmenAttribute
        {
            get
            {
                IEnumerable<BT_ST_FirmenProduktAttribut> alleAttribute = AlleFirmenAttribute();

                if (FirmenAttribute == null)
                {
                    return alleAttribute;
                }

                return alleAttribute.Where(attribut => !FirmenAttribute.Contains(attribut));
            }
        }

        /// <summary>
        /// Complement of this entry's further attributes within AlleWeiterenAttribute(). For NRxx01
        /// it includes Verwaltungskostenrueckvergütung and BiSex.
        /// </summary>
        private IEnumerable<BT_ST_WeiteresProduktAttribut> NichtGewaehlteWeitereAttribute
        {
            get
            {
                IEnumerable<BT_ST_WeiteresProduktAttribut> alleAttribute = AlleWeiterenAttribute();

                if (WeitereProduktAttribute == null)
                {
                    return alleAttribute;
                }

                return alleAttribute.Where(attribut => !WeitereProduktAttribute.Contains(attribut));
            }
        }

        /// <summary>
        /// Runs the checks in order and returns false at the first mismatch: main insurance
        /// present, exact runtime type, product attributes, further attributes, company attributes,
        /// funding path, then BU variant. The attribute checks demand an exact match within the
        /// catalog's set of attributes, not a superset, which is why entries with nested attribute
        /// sets never match the same product.
        /// </summary>
        public bool Equals(BT_Produkt produkt)
        {
            if (produkt == null)
            {
                return false;
            }

            // Only the main insurance's attributes are compared. Other insurance parts of the
            // product play no role here.
            BT_Elementarprodukt hveinfo = produkt.GetHauptVersicherung();

            if (hveinfo == null)
            {
                return false;
            }

            // Because the types are compared with GetType(), a subclass of ElementarProduktTyp
            // does not match.
            if (hveinfo.GetType() != ElementarProduktTyp)
            {
                return false;
            }

            // Both directions are needed. Without the second check, NRxx05 would also match a
            // product that additionally carries BeitragsrueckgewaehrLeistung.
            if (!hveinfo.HatAlleProduktAttribute(ProduktAttribute) || !hveinfo.HatKeinProduktAttribut(NichtGewaehlteProduktAttribute))
            {
                return false;
            }

            if (!hveinfo.HatAlleWeiterenProduktAttribute(WeitereProduktAttribute) || !hveinfo.HatKeineWeiterenProduktAttribute(NichtGewaehlteWeitereAttribute))
            {
                return false;
            }

            // Without a company product, the entry must require no company attributes. A null or
            // empty FirmenAttribute both pass.
            if (produkt.FirmenProdukt == null)
            {
                if (FirmenAttribute != null && FirmenAttribute.Any())
                {
                    return false;
                }
            }
            else
            {
                if (!produkt.FirmenProdukt.HatAlleFirmenProduktAttribute(FirmenAttribute) || !produkt.FirmenProdukt.HatKeinFirmenProduktAttribut(NichtGewaehlteFirmenAttribute))
                {
                    return false;
                }
            }

            // Entries with a funding path need produkt.BAV. A product without BAV data can match
            // only entries whose Durchfuehrungsweg is null.
            if (Durchfuehrungsweg.HasValue && (produkt.BAV == null || Durchfuehrungsweg != produkt.BAV.Durchfuehrungsweg))
            {
                return false;
            }

            // For non-BU main insurances, only entries without a BU variant match. For BU main
            // insurances, the variants must be equal, and that includes both being null.
            BT_ArbeitskraftAbsicherung buInfo = hveinfo as BT_ArbeitskraftAbsicherung;

            if (buInfo == null)
            {
                return BuAuspraegung == null;
            }

            if (buInfo.Auspraegung != BuAuspraegung)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the entry's own key, or its partner key when bisexTrue is set.
        /// NIRxx01V.Equals("NIRxx01BIV", true) is true, while the same call with false is false.
        /// The blank check keeps a null or empty partner key from matching a null or empty
        /// argument.
        /// </summary>
        public bool Equals(string schluessel, bool bisexTrue)
        {
            if (Schluessel == schluessel)
            {
                return true;
            }

            if (bisexTrue && !string.IsNullOrWhiteSpace(SchluesselKorrespondierend) && SchluesselKorrespondierend == schluessel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks only at the further attribute BiSex, so NIRxx01BIV and NRxx61BIV are bisex and
        /// their partners are unisex. The product attribute BISEX plays no role here.
        /// </summary>
        public bool IstBisex()
        {
            return WeitereProduktAttribute != null && WeitereProduktAttribute.Contains(BT_ST_WeiteresProduktAttribut.BiSex);
        }

        /// <summary>
        /// Finds the catalog entry that fits the product and, if a list of allowed selections is
        /// given, may swap it for its bisex or unisex partner. For example, a product matching
        /// NIRxx01V with only NIRxx01BIV allowed returns NIRxx01BIV, and the product is rewritten
        /// to carry BiSex. A null product, or one that matches no entry, returns null.
        /// </summary>
        public static BT_TarifAuspraegungInfo Create(BT_Produkt produkt, IEnumerable<BT_AuswahlEintrag<string>> erlaubteWerte = null)
        {
            if (produkt == null)
            {
                return null;
            }

            BT_TarifAuspraegungInfo info = null;

            // Pension-fund products are matched only against AllePensionsfonds(). If none of the
            // four fits, the result is null without falling back to Alle().
            if (produkt.IstPensionsfonds())
            {
                info = AllePensionsfonds().FirstOrDefault(x => x.Equals(produkt));
            }
            else
            {
                info = Alle().FirstOrDefault(x => x.Equals(produkt));
            }

            // The switch happens only when erlaubteWerte is given, the matched key is not among
            // them and the entry has a partner key. If the partner is not allowed either, the
            // original match is returned unchanged.
            if (info != null && erlaubteWerte != null && !erlaubteWerte.Any(x => x.Schluessel == info.Schluessel) && !string.IsNullOrWhiteSpace(info.SchluesselKorrespondierend))
            {
                BT_AuswahlEintrag<string> korrespondierenderAuswahlEintrag = erlaubteWerte.FirstOrDefault(x => x.Schluessel == info.SchluesselKorrespondierend);

                if (korrespondierenderAuswahlEintrag != null)
                {
                    info = Alle().FirstOrDefault(x => x.Schluessel == korrespondierenderAuswahlEintrag.Schluessel);
                    // Writes the partner's attributes onto the product so that it now matches the
                    // returned entry. The null person stops any further bisex switch inside
                    // FuelleBipro.
                    FuelleBipro(info, produkt, null);
                }
            }

            return info;
        }

        /// <summary>
        /// Null products and unknown keys are ignored without error. Otherwise the first entry with
        /// that key is written through the overload below.
        /// </summary>
        public static void FuelleBipro(string auswahlSchlüssel, BT_Produkt produkt, BT_Person person)
        {
            if (produkt == null)
            {
                return;
            }

            BT_TarifAuspraegungInfo info = Alle().FirstOrDefault(x => x.Schluessel == auswahlSchlüssel);

            if (info == null)
            {
                return;
            }

            FuelleBipro(info, produkt, person);
        }

        /// <summary>
        /// Makes the main insurance match the entry exactly: it strips catalog attributes, adds the
        /// entry's own, sets the BU variant and clears a guarantee period that no longer applies.
        /// With a person, it may then switch to the partner variant. Company attributes and the
        /// funding path are not touched, so an entry that requires them can still fail Equals
        /// afterwards.
        /// </summary>
        public static void FuelleBipro(BT_TarifAuspraegungInfo info, BT_Produkt produkt, BT_Person person = null)
        {
            BT_Elementarprodukt eiProdukt = produkt.GetHauptVersicherung();

            if (info == null || eiProdukt == null)
            {
                return;
            }

            // Strips every catalog product attribute before adding the entry's own. Attributes
            // that no entry uses survive the rewrite.
            foreach (BT_ST_Produktattribut attribut in AlleProduktAttribute())
            {
                eiProdukt.Produktattribut.Remove(attribut);
            }

            eiProdukt.Produktattribut.AddRange(info.ProduktAttribute);

            foreach (BT_ST_WeiteresProduktAttribut weiteresAttribut in AlleWeiterenAttribute())
            {
                eiProdukt.WeiteresProduktAttribut.Remove(weiteresAttribut);
            }

            // Entries with null further attributes leave the list stripped of all catalog further
            // attributes, including BiSex.
            if (info.WeitereProduktAttribute != null)
            {
                eiProdukt.WeiteresProduktAttribut.AddRange(info.WeitereProduktAttribute);
            }

            BT_ArbeitskraftAbsicherung buInfo = eiProdukt as BT_ArbeitskraftAbsicherung;

            // Copied even when null, so a BU main insurance loses its previous Auspraegung when
            // the entry has none.
            if (buInfo != null)
            {
                buInfo.Auspraegung = info.BuAuspraegung;
            }

            BT_Rente renteInfo = eiProdukt as BT_Rente;

            if (renteInfo != null)
            {
                // This runs after the attribute rewrite, so when HatRentengarantiezeit now reports
                // none, the stored Garantiezeit is cleared.
                if (!renteInfo.HatRentengarantiezeit())
                {
                    renteInfo.Garantiezeit = null;
                }
            }

            // For partnered entries, the bisex variant must go with a benefit commitment or organ
            // member, and the unisex variant with everyone else. For example, NIRxx01V written for
            // a benefit-commitment product lacks BiSex, so the product is rewritten with
            // NIRxx01BIV.
            if (person != null && !string.IsNullOrWhiteSpace(info.SchluesselKorrespondierend))
            {
                if ((IstLeistungszusageOderOrgan(produkt, person) && !eiProdukt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BiSex))
                    || (!IstLeistungszusageOderOrgan(produkt, person) && eiProdukt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BiSex)))
                {
                    // The recursive call passes a null person, which limits the switch to a single
                    // step.
                    FuelleBipro(info.SchluesselKorrespondierend, produkt, null);
                }
            }
        }

        /// <summary>
        /// Builds the selectable tariff variants for the product's main insurance, branching on its
        /// runtime type. The snapshot in BT_TarifAuspraegungDaten carries the product, person, user
        /// rights and flags that the helper lists read. The result is never null.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste(BT_Produkt produkt, IBT_Benutzer aktuellerBenutzer, BT_Person vp, bool istGan, string vorbelegung = null)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            BT_TarifAuspraegungDaten daten = new BT_TarifAuspraegungDaten(produkt, vp, aktuellerBenutzer, istGan, vorbelegung);

            // When the snapshot could not be initialised, an empty list is returned rather than
            // null.
            if (!daten.InitOk)
            {
                return auswahlTarif;
            }

            // For annuities, the kinds are checked in the order concept, conventional,
            // unit-linked. An annuity that is none of these gets an empty list.
            if (daten.Hv is BT_Rente)
            {
                if (daten.Hv.IstKonzeptTarif())
                {
                    auswahlTarif = ListeKonzeptrenten(daten);
                }
                else if (daten.Hv.IstKonventionell())
                {
                    auswahlTarif = ListeKonventionelleRenten(daten, vp);
                }
                else if (daten.Hv.IstFondsgebunden())
                {
                    auswahlTarif = ListeFondsRenten(daten, aktuellerBenutzer);
                }
            }
            else if (daten.Hv is BT_KapitalbildendeVersicherung)
            {
                auswahlTarif = ListeKapitalbildendeTarife(daten);
            }
            else if (daten.Hv is BT_TodesfallAbsicherung)
            {
                // Term life offers a single fixed entry, and the NBL flag selects NBxx01 instead
                // of Nxx01.
                if (daten.IstNbl)
                {
                    auswahlTarif.Add(NBxx01.AuswahlEintrag());
                }
                else
                {
                    auswahlTarif.Add(Nxx01.AuswahlEintrag());
                }
            }
            else if (daten.Hv is BT_ArbeitskraftAbsicherung)
            {
                auswahlTarif = ListeBu(daten);
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Conditions are checked in priority order, and only the first that holds applies: comfort
        /// annuity, DAX annuity, survivor's pension, care option, then the default. Only the
        /// default branch can return several entries.
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> ListeKonventionelleRenten(BT_TarifAuspraegungDaten daten, BT_Person vp)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            if (daten.IstComfortRente)
            {
                auswahlTarif.Add(Nxx04CR.AuswahlEintrag());
            }
            else if (daten.Hv.IstDaxRente())
            {
                AddKonventionelleDaxRenten(auswahlTarif, daten);
            }
            else if (daten.HatHinterbliebenenrente)
            {
                AddKonventionelleHinterbliebenenRenten(auswahlTarif, daten);
            }
            else if (daten.HatPflegeoption)
            {
                // NRPxx01 is offered only for single-premium staff tariffs. Every other
                // care-option case gets NRPxx01V.
                if (daten.Hv.IstEinmalbeitrag() && daten.IstMitarbeitertarif)
                {
                    auswahlTarif.Add(NRPxx01.AuswahlEintrag());
                }
                else
                {
                    auswahlTarif.Add(NRPxx01V.AuswahlEintrag());
                }
            }
            else
            {
                if (daten.IstMitarbeitertarif)
                {
                    auswahlTarif.Add(NRxx01.AuswahlEintrag());
                }
                else
                {
                    auswahlTarif.Add(NRxx01V.AuswahlEintrag());
                }

                // NRxx51 needs the right L_BAVErweiterteGrenzen and is withheld for pension funds
                // of the Pensionskasse kind, single-premium-only products and staff tariffs.
                if (daten.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen) && !daten.IstPensionskasse && !daten.NurEinmalbeitrag && !daten.IstMitarbeitertarif)
                {
                    auswahlTarif.Add(NRxx51.AuswahlEintrag());
                }

                if (daten.IstPensionskasse)
                {
                    auswahlTarif.Add(NRxx02V.AuswahlEintrag());
                }

                // Immediately starting variants are appended after the regular ones when
                // IstSofortbeginnendErlaubt allows them.
                if (IstSofortbeginnendErlaubt(daten))
                {
                    AddKonventionelleSofortbeginnendeRenten(auswahlTarif, daten);
                }
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Both checks are independent, so the list may gain none, one or both of NRxx05 and
        /// NRxx06.
        /// </summary>
        private static void AddKonventionelleHinterbliebenenRenten(List<BT_AuswahlEintrag<string>> liste, BT_TarifAuspraegungDaten daten)
        {
            if (IstNRxx05Erlaubt(daten))
            {
                liste.Add(NRxx05.AuswahlEintrag());
            }

            if (IstSofortbeginnendErlaubt(daten))
            {
                liste.Add(NRxx06.AuswahlEintrag());
            }
        }

        /// <summary>
        /// The care option takes precedence. Otherwise the bisex variant is offered only to
        /// benefit-commitment or organ cases outside staff tariffs.
        /// </summary>
        private static void AddKonventionelleDaxRenten(List<BT_AuswahlEintrag<string>> liste, BT_TarifAuspraegungDaten daten)
        {
            if (daten.HatPflegeoption)
            {
                liste.Add(NIRPxx01V.AuswahlEintrag());
            }
            else if (daten.IstLeistungszusageOderOrgan && !daten.IstMitarbeitertarif)
            {
                liste.Add(NIRxx01BIV.AuswahlEintrag());
            }
            else
            {
                liste.Add(NIRxx01V.AuswahlEintrag());
            }
        }

        /// <summary>
        /// Always adds both immediately starting variants. The caller has already applied
        /// IstSofortbeginnendErlaubt.
        /// </summary>
        private static void AddKonventionelleSofortbeginnendeRenten(List<BT_AuswahlEintrag<string>> liste, BT_TarifAuspraegungDaten daten)
        {
            liste.Add(NRxx03.AuswahlEintrag());
            liste.Add(NRxx04.AuswahlEintrag());
        }

        /// <summary>
        /// Concept annuities with a survivor's pension get an empty list. Otherwise exactly one
        /// NRxx61 variant is offered, bisex only for benefit-commitment or organ cases without
        /// progressive dynamics.
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> ListeKonzeptrenten(BT_TarifAuspraegungDaten daten)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            if (!daten.HatHinterbliebenenrente)
            {
                if (daten.IstMitarbeitertarif)
                {
                    auswahlTarif.Add(NRxx61.AuswahlEintrag());
                }
                else
                {
                    if (daten.IstLeistungszusageOderOrgan && !daten.HatProgressiveDynamik)
                    {
                        auswahlTarif.Add(NRxx61BIV.AuswahlEintrag());
                    }
                    else
                    {
                        auswahlTarif.Add(NRxx61V.AuswahlEintrag());
                    }
                }
            }

            return auswahlTarif;
        }

        /// <summary>
        /// With the care option, only NFRPxx70SV can be offered, and only outside NBL,
        /// Pensionskasse and Bzml. Without it, an InvestGarant variant and NFRxx10 are checked
        /// separately, so the list can hold zero to several entries.
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> ListeFondsRenten(BT_TarifAuspraegungDaten daten, IBT_Benutzer aktuellerBenutzer)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            if (daten.HatPflegeoption)
            {
                if (!daten.IstNbl && !daten.IstPensionskasse && !daten.HatBzml)
                {
                    auswahlTarif.Add(NFRPxx70SV.AuswahlEintrag());
                }
            }
            else
            {
                if (!daten.HatBzml && daten.IstNFRxx70SErlaubt())
                {
                    if (daten.IstNbl)
                    {
                        auswahlTarif.Add(NBFRxx70S.AuswahlEintrag());
                    }
                    else
                    {
                        if (daten.IstMitarbeitertarif)
                        {
                            auswahlTarif.Add(NFRxx70S.AuswahlEintrag());
                        }
                        else
                        {
                            auswahlTarif.Add(NFRxx70VS.AuswahlEintrag());
                        }
                    }
                }

                // NFRxx10 for direct insurance also depends on IstNFRxx10Erlaubt and is withheld
                // for NBL and Liqui.
                if (daten.IstDirektversicherung && !daten.IstNbl && !daten.IstLiqui && daten.IstNFRxx10Erlaubt())
                {
                    auswahlTarif.Add(NFRxx10.AuswahlEintrag());
                }

                // A second, independent route to NFRxx10 for pension commitments without Bolz
                // outside NBL.
                if (daten.IstPensionszusage && !daten.HatBolz && !daten.IstNbl)
                {
                    auswahlTarif.Add(NFRxx10.AuswahlEintrag());
                }
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Only conventional capital insurances with regular premiums under a pension commitment
        /// can get Nxx94. Every other case returns an empty list.
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> ListeKapitalbildendeTarife(BT_TarifAuspraegungDaten daten)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            if (daten.Hv.IstKonventionell())
            {
                if (!daten.NurEinmalbeitrag)
                {
                    if (daten.IstPensionszusage)
                    {
                        if (daten.IstNxx94Erlaubt())
                        {
                            auswahlTarif.Add(Nxx94.AuswahlEintrag());
                        }
                    }
                }
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Always returns exactly one BU entry: IBUC for unit-linked, SGU when IstSgu holds, and
        /// otherwise BSBUC or SBUC depending on the NBL flag.
        /// </summary>
        private static List<BT_AuswahlEintrag<string>> ListeBu(BT_TarifAuspraegungDaten daten)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            if (daten.Hv.IstFondsgebunden())
            {
                auswahlTarif.Add(IBUC.AuswahlEintrag());
            }
            else if (daten.Hv.IstSgu())
            {
                auswahlTarif.Add(SGU.AuswahlEintrag());
            }
            else
            {
                if (daten.IstNbl)
                {
                    auswahlTarif.Add(BSBUC.AuswahlEintrag());
                }
                else
                {
                    auswahlTarif.Add(SBUC.AuswahlEintrag());
                }
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Chooses the list source from the funding path. Pension funds use the TALDAZA list and
        /// the RALDATOR outsourcing path uses its own list, but only when istAuslagerung is set.
        /// Every other case goes to Liste with istGan set.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeSerienangebot(
            BT_Produkt produkt,
            IBT_Benutzer aktuellerBenutzer,
            BT_Person vp,
            bool istAuslagerung)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif;

            if (produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds)
            {
                auswahlTarif = ListeTaldazaVersicherungsfoermig(produkt, vp, true);
            }
            else if (produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.AuslagerungRALDATOR && istAuslagerung)
            {
                auswahlTarif = ListeRaldatorAuslagerung(aktuellerBenutzer, produkt, vp, true);
            }
            else
            {
                auswahlTarif = Liste(produkt, aktuellerBenutzer, vp, true);
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Pensionskasse products always give false, even when the person is a BAV organ. Otherwise
        /// a benefit commitment on the product, or an organ person, gives true. A null product or
        /// missing BAV data gives false.
        /// </summary>
        public static bool IstLeistungszusageOderOrgan(BT_Produkt produkt, BT_Person vp)
        {
            if (produkt == null || produkt.BAV == null)
            {
                return false;
            }

            if (produkt.IstPensionskasse())
            {
                return false;
            }

            if (produkt.HatLeistungszusage() || (vp != null && vp.IstBavOrgan()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists the tariffs for a pension commitment and optionally merges in those offered with a
        /// survivor's pension. It does this by changing the main insurance's attributes between two
        /// Liste calls and restoring them afterwards. The product is therefore mutated for the
        /// duration of the call.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListePensionszusage(BT_Produkt prod, IBT_Benutzer benutzer, BT_Person vp, bool hibliAnbieten)
        {
            BT_Elementarprodukt elementarprodukt = prod.GetHauptVersicherung();

            // Records whether the survivor's-pension attribute was present so that the final step
            // can restore it.
            bool hatVervielfaeltigung = elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend);
            // Removed first so that the first listing shows the variants without a survivor's
            // pension.
            elementarprodukt.Produktattribut.RemoveAll(x => x == BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend);
            List<BT_AuswahlEintrag<string>> auswahlTarif = Liste(prod, benutzer, vp, false);

            // The second listing runs only when requested, for annuities that are not
            // ZeitrenteNichtVorschuessig.
            if (hibliAnbieten && elementarprodukt is BT_Rente && !elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.ZeitrenteNichtVorschuessig))
            {
                elementarprodukt.Produktattribut.Add(BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend);
                // The list built with the attribute added is merged into the first list with
                // Union.
                auswahlTarif = auswahlTarif.Union(Liste(prod, benutzer, vp, false)).ToList();
            }

            // The attribute was present at the start, so it is restored. Otherwise
            // the one added for the second listing is removed.
            if (!hatVervielfaeltigung)
            {
                elementarprodukt.Produktattribut.RemoveAll(x => x == BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend);
            }
            else if (!elementarprodukt.Produktattribut.Contains(BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend))
            {
                elementarprodukt.Produktattribut.Add(BT_ST_Produktattribut.HinterbliebenenrenteSofortbeginnend);
            }

            return auswahlTarif;
        }

        /// <summary>
        /// NBL products get an empty list. Otherwise NRxx03 and NRxx04 are offered, plus NRxx06
        /// when survivor's pensions are requested.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListePzSofortbeginnend(BT_Produkt produkt, BT_Person vp, IBT_Benutzer benutzer, bool hibliAnbieten)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            if (!produkt.IstNbl())
            {
                auswahlTarif.Add(NRxx03.AuswahlEintrag());
                auswahlTarif.Add(NRxx04.AuswahlEintrag());

                if (hibliAnbieten)
                {
                    auswahlTarif.Add(NRxx06.AuswahlEintrag());
                }
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Selects the entries for outsourcing through RALDATOR. Concept tariffs get one NRxx61
        /// variant. Otherwise the presence of a co-insured person, widow transfers or a series
        /// offer, together with the person's pensioner status, selects between NRxx05, NRxx06,
        /// NRxx03 (with NRxx04 if the right is held) and NRxx01V.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeRaldatorAuslagerung(IBT_Benutzer benutzer, BT_Produkt produkt, BT_Person vp, bool istSerienangebot = false)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            BT_Elementarprodukt elementarprodukt = produkt.GetHauptVersicherung();
            BT_Auslagerung auslagerung = produkt.GetAuslagerung();

            // A co-insured person on the main insurance stands for a survivor to be covered.
            bool istHvVorhanden = elementarprodukt.MitversichertePerson != null;
            // Conversion tariffs never get the bisex variant, even for benefit commitments or
            // organs.
            bool istLeistungszusageOderOrgan = IstLeistungszusageOderOrgan(produkt, vp) && !produkt.IstUmwandlungsTarif();

            if (elementarprodukt.IstKonzeptTarif())
            {
                auswahlTarif.Add(istLeistungszusageOderOrgan ? NRxx61BIV.AuswahlEintrag() : NRxx61V.AuswahlEintrag());
            }
            else
            {
                // The transfer checks read auslagerung only when a co-insured person exists,
                // because && stops evaluating after a false left side.
                if (istHvVorhanden && (auslagerung.HatUebertragungPsWitwenRaldator() || auslagerung.HatUebertragungFsWitwenRaldator() || istSerienangebot))
                {
                    if (vp.HatStatusRentner())
                    {
                        auswahlTarif.Add(NRxx06.AuswahlEintrag());
                    }
                    else
                    {
                        auswahlTarif.Add(NRxx05.AuswahlEintrag());
                    }
                }
                else
                {
                    if (vp.HatStatusRentner())
                    {
                        auswahlTarif.Add(NRxx03.AuswahlEintrag());

                        if (benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                        {
                            auswahlTarif.Add(NRxx04.AuswahlEintrag());
                        }
                    }
                    else
                    {
                        auswahlTarif.Add(NRxx01V.AuswahlEintrag());
                    }
                }
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Picks exactly one TALDAZA pension-fund entry from two conditions. A co-insured person
        /// combined with a series offer or a widow transfer gives a survivor variant, and pensioner
        /// status decides between the immediately starting and deferred forms.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeTaldazaVersicherungsfoermig(BT_Produkt produkt, BT_Person vp, bool istSerienangebot = false)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            BT_Elementarprodukt elementarprodukt = produkt.GetHauptVersicherung();
            BT_Auslagerung auslagerung = produkt.GetAuslagerung();

            bool istHvVorhanden = elementarprodukt.MitversichertePerson != null;

            // istSerienangebot is checked before the transfer, so for series offers auslagerung is
            // not read.
            if (istHvVorhanden && (istSerienangebot || auslagerung.HatUebertragungPsWitwenTaldaza()))
            {
                if (vp.HatStatusRentner())
                {
                    auswahlTarif.Add(TALDAZARxx06V.AuswahlEintrag());
                }
                else
                {
                    auswahlTarif.Add(TALDAZARxx05V.AuswahlEintrag());
                }
            }
            else
            {
                if (vp.HatStatusRentner())
                {
                    auswahlTarif.Add(TALDAZARxx03V.AuswahlEintrag());
                }
                else
                {
                    auswahlTarif.Add(TALDAZARxx01V.AuswahlEintrag());
                }
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Staff pension fund list with one entry: NRxx05 when a co-insured person exists,
        /// otherwise NRxx01V.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeNpkMitarbeiter(BT_Produkt produkt)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>>();

            if (produkt.GetHauptVersicherung().MitversichertePerson != null)
            {
                auswahlTarif.Add(NRxx05.AuswahlEintrag());
            }
            else
            {
                auswahlTarif.Add(NRxx01V.AuswahlEintrag());
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Kxx04Wk is always offered, and KBxx01 is added only for a user with the right
        /// L_MitarbeiterKapitalisierungstarifErlaubt. A null user gets Kxx04Wk alone.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeWertkonto(IBT_Benutzer benutzer)
        {
            List<BT_AuswahlEintrag<string>> auswahlTarif = new List<BT_AuswahlEintrag<string>> { Kxx04Wk.AuswahlEintrag() };

            if (benutzer != null && benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_MitarbeiterKapitalisierungstarifErlaubt))
            {
                auswahlTarif.Add(KBxx01.AuswahlEintrag());
            }

            return auswahlTarif;
        }

        /// <summary>
        /// Rewrites retired keys in the saved tariff selection in place. For example, ArtID
        /// "NRxx03BIV" becomes "NRxx03". Keys not in the map are left unchanged, and each ArtID is
        /// looked up once, so replacements are not chained.
        /// </summary>
        public static void ErsetzeVeralteteTarifauswahl(BT_TarifOptimierung top)
        {
            if (top == null || top.TarifAuswahl.Count == 0)
            {
                return;
            }

            Dictionary<string, string> veralteteTarifauswahlUndErsetzung = new Dictionary<string, string>
                                                                               {
                                                                                   { "NRxx01BIV", NRxx01V.Schluessel },
                                                                                   { "NRxx03BIV", NRxx03.Schluessel },
                                                                                   { "NRxx05BIV", NRxx05.Schluessel },
                                                                                   { "NRxx06BIV", NRxx06.Schluessel },
                                                                                   { "NFRxx70BIVS", NFRxx70VS.Schluessel },
                                                                                   { "SBUxx00", "SBUxx00C" }
                                                                               };

            // A null optimisation or an empty selection returned earlier, so every TarifArt seen
            // here belongs to a non-empty selection.
            foreach (BT_TarifArt tarifArt in top.TarifAuswahl)
            {
                string ersetzung;
                if (veralteteTarifauswahlUndErsetzung.TryGetValue(tarifArt.ArtID, out ersetzung))
                {
                    tarifArt.ArtID = ersetzung;
                }
            }
        }

        /// <summary>
        /// For Vervielfaeltigung or Liqui cases, the person's entry age must be at least 60 years:
        /// an age of 60 allows, 59 or a null age does not. Those cases never fall through to the
        /// GAN rule, which otherwise allows immediate start for single-premium products.
        /// </summary>
        private static bool IstSofortbeginnendErlaubt(BT_TarifAuspraegungDaten daten)
        {
            bool istSofortbeginnendErlaubt = false;

            if (daten.IstVervielfaeltigung || daten.IstLiqui)
            {
                SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer eintrittsalterPerson = daten.Vp.GetEintrittsalterPerson(daten.Hv);

                if (eintrittsalterPerson != null && eintrittsalterPerson.LaufzeitJahre >= 60)
                {
                    istSofortbeginnendErlaubt = true;
                }
            }
            else if (daten.IstGan && daten.Hv.IstEinmalbeitrag())
            {
                istSofortbeginnendErlaubt = true;
            }

            return istSofortbeginnendErlaubt;
        }

        /// <summary>
        /// Requires a survivor's pension. Single-premium products under Liqui or Vervielfaeltigung
        /// additionally need the right bAV_DV_NRxx05Einmalbeitrag, and every other case with a
        /// survivor's pension is allowed.
        /// </summary>
        private static bool IstNRxx05Erlaubt(BT_TarifAuspraegungDaten daten)
        {
            bool istNRxx05Erlaubt = false;

            if (daten.HatHinterbliebenenrente)
            {
                if (daten.Hv.IstEinmalbeitrag())
                {
                    if (daten.IstLiqui || daten.IstVervielfaeltigung)
                    {
                        istNRxx05Erlaubt = daten.IstRechtVorhanden(BT_Rechtezugriff.bAV_DV_NRxx05Einmalbeitrag);
                    }
                    else
                    {
                        istNRxx05Erlaubt = true;
                    }
                }
                else
                {
                    istNRxx05Erlaubt = true;
                }
            }

            return istNRxx05Erlaubt;
        }
    }
}

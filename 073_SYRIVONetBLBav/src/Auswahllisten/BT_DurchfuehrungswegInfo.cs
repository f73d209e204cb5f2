using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BAV.Auswahllisten
{
    /// <summary>
    /// Klasse zur Behandlung der verschiedenen amtlichen und firmeneigenen
    /// Durchführungswege in der Bipro-Tarifierung.
    /// Tarifieren:
    /// Zu VS 6.X:
    ///     <firma.vertrag_art_bid>
    ///         <laufende_beitragszahlung>...</laufende_beitragszahlung>
    ///         <betriebsrente>
    ///             <bav_vertrag_art>{Ergebnis von DurchfuehrungswegInfo.Schluessel}</bav_vertrag_art>
    ///         </betriebsrente>
    ///     </firma.vertrag_art_bid>
    /// Zu VS 7.0:
    ///     <firma.vertrag_art_bid>
    ///         <laufende_beitragszahlung>...</laufende_beitragszahlung>
    ///         <betriebsrente>
    ///             <bav_vertrag_art>{Ergebnis von DurchfuehrungswegInfo.Schluessel}</bav_vertrag_art>
    ///             <bav_vertrag_art_ex>{Ergebnis von DurchfuehrungswegInfo.ErweiterungsSchluessel}</bav_vertrag_art_ex>
    ///         </betriebsrente>
    ///     </firma.vertrag_art_bid>
    /// </summary>
    public class BT_DurchfuehrungswegInfo : BT_InfoBasis
    {

        #region Bestehende Amtliche Durchführungswege Direktversicherung / Pensionskasse

        /// <summary>
        /// Direktversicherung nach § 3.63 EStG.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo Dv363 = new BT_DurchfuehrungswegInfo(
            text: "Direktversicherung § 3.63",
            durchfuehrungsweg: BT_ST_Durchfuehrungsweg.Direktversicherung,
            firmenAttribute: new[] { BT_ST_FirmenProduktAttribut.V40b363_63 });

        /// <summary>
        /// Direktversicherung nach § 40b EStG.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo Dv40b = new BT_DurchfuehrungswegInfo(
            text: "Direktversicherung § 40b",
            durchfuehrungsweg: BT_ST_Durchfuehrungsweg.Direktversicherung,
            firmenAttribute: new[] { BT_ST_FirmenProduktAttribut.V40b363_40b });

        /// <summary>
        /// Direktversicherung ohne Differenzierung nach Steuerparagraph.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo Dv = new BT_DurchfuehrungswegInfo(
            text: "Direktversicherung",
            durchfuehrungsweg: BT_ST_Durchfuehrungsweg.Direktversicherung,
            firmenAttribute: null);

        /// <summary>
        /// Pensionskasse.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo Pk = new BT_DurchfuehrungswegInfo(
            text: "Pensionskasse",
            durchfuehrungsweg: BT_ST_Durchfuehrungsweg.Pensionskasse,
            firmenAttribute: null);

        /// <summary>
        /// Pensionsfonds.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo Pf = new BT_DurchfuehrungswegInfo(
            text: "Pensionsfonds",
            durchfuehrungsweg: BT_ST_Durchfuehrungsweg.Pensionsfonds,
            firmenAttribute: null);

        /// <summary>
        /// Unterstützungskasse.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo Uk = new BT_DurchfuehrungswegInfo(
            text: "Unterstützungskasse",
            durchfuehrungsweg: BT_ST_Durchfuehrungsweg.Unterstuetzungskasse,
            firmenAttribute: null);

        #endregion

        #region Neue Amtliche Barwertmodelle / firmeneigene Barwertmodelle

        /// <summary>
        /// Rückdeckung für Pensionszusage (mit 'BMRuecklg' zur Unterscheidung).
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo PzuRueck = new BT_DurchfuehrungswegInfo(
            text: "Rückdeckung für Pensionszusage",
            durchfuehrungsweg: BT_ST_Durchfuehrungsweg.Pensionszusage,
            firmenAttribute: new[] { BT_ST_FirmenProduktAttribut.BMRuecklg });

        /// <summary>
        /// Pensionszusage (ohne Rückdeckungsversicherung oder -ersatz).
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo Pzu = new BT_DurchfuehrungswegInfo(
            text: "Pensionszusage",
            durchfuehrungsweg: BT_ST_Durchfuehrungsweg.Pensionszusage,
            firmenAttribute: null);

        /// <summary>
        /// Wertkonto Rückdeckung.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo WertkontoRueck = new BT_DurchfuehrungswegInfo(
            text: "Rückdeckung für Wertkonto",
            durchfuehrungsweg: null,
            firmenAttribute: new[] { BT_ST_FirmenProduktAttribut.BMRuecklg, BT_ST_FirmenProduktAttribut.BMWertkont });

        /// <summary>
        /// Wertkonto.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo Wertkonto = new BT_DurchfuehrungswegInfo(
            text: "Wertkonto",
            durchfuehrungsweg: null,
            firmenAttribute: new[] { BT_ST_FirmenProduktAttribut.BMWertkont });

        /// <summary>
        /// Altersteilzeitkonto Rückdeckung.
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo AltersteilzeitRueck = new BT_DurchfuehrungswegInfo(
            text: "Rückdeckung für Altersteilzeit",
            durchfuehrungsweg: null,
            firmenAttribute: new[] { BT_ST_FirmenProduktAttribut.BMRuecklg, BT_ST_FirmenProduktAttribut.BMAltTzKonto });

        #endregion

        /// <summary>
        /// This is the empty selection. It is not part of any list or of Alle(), so it is only
        /// returned as the fallback in FuelleBipro(string, BT_EinfuehrungBav).
        /// </summary>
        public static readonly BT_DurchfuehrungswegInfo LeeresAuswahlfeld = new BT_DurchfuehrungswegInfo(
            text: "keine Angabe",
            durchfuehrungsweg: null,
            firmenAttribute: null);

        #region Aufzählung der verschiedenen Kategorien an Durchführungswegen

        /// <summary>
        /// Die verschiedenen fnktioneilen Kategorien werden in folgenden Aufzählungervon
        /// allen Durchführungswegen (Alle) gebildet (Rückgabewert BT_InfoBasisListe.Alle()):
        /// VS 6.0 Struktur:
        /// - Bestehende Durchführungswege (gleichermaßen für VS 6.0 wie VS 7.0):
        ///     - Alle Durchführungswege des Bipro-Codelistenwertes: (Bipro_3_0) vwd:dwgbav "><stp:klassifikation name="SB_Verwaltungsdurchfuehrung" />
        ///     - Rückgabe mittels ListeBestehendeBav()
        /// - Einführung von Barwertmodellen (VS 6.0 und VS 7.0):
        ///     - Neue BARWERTMODELLE (vwd:dwgbav "><stp:klassifikation name="BT_LEBEN_Durchfuehrungsweg" />
        ///     - Rückgabe mittels ListeEinfuehrungBav()
        /// VS 7.0 Struktur:
        /// - Einführung von Barwertmodellen:
        ///     - Neue BARWERTMODELLE (vwd:dwgbav "><stp:klassifikation name="SB_Neue_Verwaltungsdurchfuehrung" />
        ///     - Rückgabe mittels AlleNeueBav()
        /// - Nutzung von bestehenden BAV-Modellen:
        ///     -	In AlleNeueBav sind alle enthalten, so dass dieses in VS 7.0 (doppelt) für die Einführung und Nutzung verwendet wird!
        ///     -	Alle zur Durchführung gehörenden Versicherer waren in VS 6.0 in Liste Bestehende und Neue enthalten.
        ///     -	Einige Standard-Versicherer waren nur in Bestehende Durchführungswege enthalten, wenn VS_BAV_EINFUEHRUNG gesetzt war!
        /// </summary>
        #endregion


        private BT_DurchfuehrungswegInfo(string text, BT_ST_Durchfuehrungsweg? durchfuehrungsweg, IEnumerable<BT_ST_FirmenProduktAttribut> firmenAttribute)
            : base(text)
        {
            // A null route marks the Wertkonto and Altersteilzeit models. They are recognised only
            // through their company attributes.
            Durchfuehrungsweg = durchfuehrungsweg;
            FirmenProduktAttribute = firmenAttribute;
        }


        #region Eigenschaften des Behälters

        public BT_ST_Durchfuehrungsweg? Durchfuehrungsweg { get; private set; }

        public IEnumerable<BT_ST_FirmenProduktAttribut> FirmenProduktAttribute { get; private set; }

        #endregion

        #region Tarifierung

        /// <summary>
        /// Wraps the filtered routes from ListeInfosNeueBav as selection entries. The list is built
        /// at once, so the user rights and the tax class are read at the moment of this call.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeNeueBav(IBT_Benutzer benutzer, BT_Person person)
        {

            return ListeInfosNeueBav(benutzer, person).Select(i => i.AuswahlEintrag()).ToList();
        }

        /// <summary>
        /// Liefert die Infos für die neuen Barwert-Durchführungswege.
        /// </summary>
        /// <param name="benutzer"></param>
        /// <param name="person"></param>
        /// <returns></returns>
        public static IEnumerable<BT_DurchfuehrungswegInfo> ListeInfosNeueBav(IBT_Benutzer benutzer, BT_Person person)
        {
            // Ticket BT_A-2210, falscher DWG für Lohnsteuerkl 5
            var hatKeineSteuer = false;
            // A person without income from employment gets neither Direktversicherung nor
            // Pensionskasse. Unterstützungskasse is still offered. A missing person or missing tax
            // data counts as taxed.
            if (person != null
                && person.Einkommenssteuer != null
                && person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.KeinEinkuenftevonArbeitslohn)
            {
                hatKeineSteuer = true;
            }

            // This is a lazy iterator, so benutzer is used only when the result is enumerated, and
            // a null benutzer fails only then. The hide rights are checked on every enumeration.
            if (!benutzer.IstTarifVorhanden(BT_Tarifezugriff.Bav_DirektversicherungAusblenden)
                && !hatKeineSteuer)
            {
                yield return Dv;
            }

            if (!benutzer.IstTarifVorhanden(BT_Tarifezugriff.Bav_PensionskasseAusblenden)
                && !hatKeineSteuer)
            {
                yield return Pk;
            }

            if (!benutzer.IstTarifVorhanden(BT_Tarifezugriff.Bav_UnterstuetzungskasseAusblenden))
            {
                yield return Uk;
            }
        }

        /// <summary>
        /// Create(BT_LebenVertrag) and FuelleBipro search this sequence. LeeresAuswahlfeld is not
        /// in it, so a lookup by text never returns it. A route with no company attributes (Dv,
        /// Pzu) accepts any attribute set whose other known attributes are absent. The more
        /// specific entries therefore have to come before it. Dv363 and Dv40b come before Dv, and
        /// PzuRueck comes before Pzu.
        /// </summary>
        public static IEnumerable<BT_DurchfuehrungswegInfo> Alle()
        {
            // Reihenfolge so wichtig, deshalb bitte in Reihenfolge der Codelisten
            // Die ausgeblendeten Bav-Tarife werden ebenfalls als Infos in der Rückgabe enthalten sein!
            yield return Dv363;
            yield return Dv40b;
            yield return Dv;
            yield return Pk;
            yield return Pf;
            yield return Uk;
           // PzuRueck must stay ahead of Pzu. Pzu has no attributes and excludes none, so a
           // Pensionszusage with BMRuecklg would otherwise be recognised as Pzu.
           yield return PzuRueck;
            yield return Pzu;
            yield return WertkontoRueck;
            yield return Wertkonto;
            yield return AltersteilzeitRueck;
        }

        /// <summary>
        ///  Alle als NEU definierten Durchführungswege
        /// (alle neuen Barwertmodelle (Rückdeckung, Wertkonto, Rückdeckung Altersteilzeit), Direktversicherung, Pensionskasse, Pensionsfonds,
        /// Pensionszusage, Unterstützungskasse).
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_DurchfuehrungswegInfo> AlleNeueBav()
        {
            // Reihenfolge so wichtig, deshalb bitte in Reihenfolge der Codelisten

            yield return Dv;
            yield return Pk;
            yield return Pf;
            yield return Uk;
            // The same order rule applies here: PzuRueck before Pzu. Create(BT_Produkt) searches
            // only this list, so Dv363, Dv40b and Wertkonto can never result from a product.
            yield return PzuRueck;
            yield return Pzu;
            yield return WertkontoRueck;
            yield return AltersteilzeitRueck;
        }

        /// <summary>
        /// Create(BT_EinfuehrungBav) and FuelleBipro(string, BT_EinfuehrungBav) match only by
        /// Durchfuehrungsweg. Every entry here has a distinct, non-null route, so no
        /// attribute-based route may be added.
        /// </summary>
        public static IEnumerable<BT_DurchfuehrungswegInfo> AlleEinfuehrungBav()
        {
            // Reihenfolge so wichtig, deshalb bitte in Reihenfolge der Codelisten

            yield return Dv;
            yield return Pk;
            yield return Pf;
            yield return Pzu;
            yield return Uk;
        }

        /// <summary>
        /// This is the union of all attributes used by any route in Alle(), without duplicates.
        /// BMRuecklg is used by three routes and appears once. FuelleBipro clears exactly this set
        /// before writing, and attributes outside it are left alone.
        /// </summary>
        private static IEnumerable<BT_ST_FirmenProduktAttribut> alleFirmenProduktAttribute()
        {
            return
                Alle().Where(info => info.FirmenProduktAttribute != null)
                    .SelectMany(info => info.FirmenProduktAttribute)
                    .Distinct();
        }

        /// <summary>
        /// These are the known attributes this route does not carry. Example for Wertkonto
        /// ([BMWertkont]): V40b363_63, V40b363_40b, BMRuecklg and BMAltTzKonto. For a route with no
        /// attributes the result is empty, so nothing is excluded.
        /// </summary>
        private IEnumerable<BT_ST_FirmenProduktAttribut> nichtGewaehlteFirmenProduktAttribute()
        {
            return alleFirmenProduktAttribute()
                .Where(attribut => FirmenProduktAttribute != null && !FirmenProduktAttribute.Contains(attribut));
        }
        #endregion

        #region ListeBestehendeBav zur Verwendung in den Benutzer-Controls BAV-Durchführungswegauswahl
        /// <summary>
        /// (Bipro_3_0) vwd:dwgbav "><stp:klassifikation name="SB_Verwaltungsdurchfuehrung"
        /// Direktversicherung gem. 3. 40b EStG;Pensionsfonds;Direktversicherung gem. 3. 63 EStG;Pensionskasse;Unterstützungskasse
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeBestehendeBav()
        {
            yield return Dv40b.AuswahlEintrag();
            yield return Dv363.AuswahlEintrag();
            yield return Pf.AuswahlEintrag();
            yield return Pk.AuswahlEintrag();
            yield return Uk.AuswahlEintrag();
        }

        #endregion

        #region ListeEinfuehrungBav zur Verwendung in den Benutzer-Controls BAV-Durchführungswegauswahl

        /// <summary>
        /// BT_Barwertmodell_Durchfuehrungsweg:
        /// Direktversicherung;Pensionsfonds;Pensionskasse; Pensionszusage;Unterstützungskasse
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeEinfuehrungBav()
        {
            yield return Dv.AuswahlEintrag();
            yield return Pk.AuswahlEintrag();
            yield return Pf.AuswahlEintrag();
            yield return Pzu.AuswahlEintrag();
            yield return Uk.AuswahlEintrag();
        }

        #endregion

        #region Bestimmt die Info-Instanz anhand eines Vertrages,
        /// des Vertragsprodukts (als Diamso-Instanz BT_Produkt) oder der Einführungsdaten (als Lina-Instanz BT_EinfuehrungBav) aus dem Baukasten.

        public bool Equals(BT_Produkt lebenProdukt)
        {
            if (lebenProdukt == null)
            {
                return false;
            }

            var durchfuehrungsweg = default(BT_ST_Durchfuehrungsweg?);
            if (lebenProdukt.BAV != null)
            {
                durchfuehrungsweg = lebenProdukt.BAV.Durchfuehrungsweg;
            }

            var produkt = lebenProdukt.FirmenProdukt;

            // Both nullables must match, including both null. The Wertkonto routes therefore only
            // match a product whose BAV or route is absent.
            if (Durchfuehrungsweg != durchfuehrungsweg)
            {
                return false;
            }

            // Without a company product, only routes that need no attributes can match.
            if (produkt == null)
            {
                return FirmenProduktAttribute == null ||
                       !FirmenProduktAttribute.Any();
            }

            // The product must carry all of this route's attributes and none of the other known
            // ones. Example: a product with V40b363_63 matches Dv363 but not Dv40b.
            if (produkt.HatAlleFirmenProduktAttribute(FirmenProduktAttribute) &&
                produkt.HatKeinFirmenProduktAttribut(nichtGewaehlteFirmenProduktAttribute()))
            {
                return true;
            }

            return false;
        }

        public bool Equals(BT_LebenVertrag bavVertrag)
        {
            if (bavVertrag == null)
            {
                return false;
            }

            var durchfuehrungsweg = default(BT_ST_Durchfuehrungsweg?);
            if (bavVertrag.BAV != null)
            {
                durchfuehrungsweg = bavVertrag.BAV.Durchfuehrungsweg;
            }

            // Unlike the product overload, a missing attribute list is not handled separately
            // here. The contract's own checks decide.
            if (Durchfuehrungsweg != durchfuehrungsweg)
            {
                return false;
            }

            // This is the same rule as for products: all own attributes are present and no other
            // known one is. Alle() is searched, so the tax-specific Direktversicherung routes can
            // be found.
            if (bavVertrag.HatAlleFirmenProduktAttribute(FirmenProduktAttribute) &&
                bavVertrag.HatKeinFirmenProduktAttribut(nichtGewaehlteFirmenProduktAttribute()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Bestimmt die Info-Instanz anhand des Vertragsproduktes, sofern dieses nicht null ist,
        /// durch Ermittlung des ersten gefundenen Produktes.
        /// Im Fehlerfall: null
        /// </summary>
        /// <param name="lebenProdukt"></param>
        /// <returns></returns>
        public static BT_DurchfuehrungswegInfo Create(BT_Produkt lebenProdukt)
        {
            // Returns null when nothing in AlleNeueBav matches, including when lebenProdukt is
            // null.
            return AlleNeueBav()
                .FirstOrDefault(item => item.Equals(lebenProdukt));
        }

        /// <summary>
        /// Bestimmt die Info-Instanz anhand aller ausgefüllten Felder des Vertrages.
        /// </summary>
        /// <param name="bavVertrag"></param>
        /// <returns></returns>
        public static BT_DurchfuehrungswegInfo Create(BT_LebenVertrag bavVertrag)
        {
            return Alle()
                .FirstOrDefault(item => item.Equals(bavVertrag));
        }

        /// <summary>
        /// ### Wird nur von der Vaa verwendet ###
        /// Bestimmt die Info-Instanz anhand der Felder des gewünschten Vertrages.
        /// </summary>
        /// <param name="gewuenschterVertrag"></param>
        /// <returns></returns>
        public static BT_DurchfuehrungswegInfo Create(BT_GewuenschterVertrag gewuenschterVertrag)
        {
            // A null Verkaufprodukt is not handled and throws here. An empty one gives null.
            if (gewuenschterVertrag == null || gewuenschterVertrag.Verkaufprodukt.Any() == false)
            {
                return null;
            }

            return Create(gewuenschterVertrag.AbfrageLebenProdukt()
                .FirstOrDefault());
        }

        /// <summary>
        /// Bestimmt die Info-Instanz anhand der Einführungsdaten im Lebenproduktbaukasten,
        /// sofern der Durchführungsweg nicht null ist.
        /// </summary>
        /// <param name="einfuehrung"></param>
        /// <returns></returns>
        public static BT_DurchfuehrungswegInfo Create(BT_EinfuehrungBav einfuehrung)
        {
            // einfuehrung must not be null. Only Durchfuehrungsweg is compared, so a route outside
            // AlleEinfuehrungBav, such as Pensionszusage with BMRuecklg, is not in the list, and
            // an unlisted route gives null.
            if (einfuehrung.Durchfuehrungsweg == null)
            {
                return null;
            }

            return AlleEinfuehrungBav().FirstOrDefault(
                item => item.Durchfuehrungsweg.Equals(einfuehrung.Durchfuehrungsweg));
        }

        #endregion

        #region Befüllung BiPRO

        /// <summary>
        /// Befüllung des gewünschten Vertrages mit Durchführungsweg abhängigen Daten
        ///
        /// Ist durchfuehrungswegText="bfs_DdwgBAVNeu",
        /// so wird das BAV, BAV->Durchfuehrungsweg und BAV->FirmenProduktAttribut gelöscht ( = Ausblenden im PDF) .
        ///
        /// </summary>
        /// <param name="durchfuehrungswegText"></param>
        /// <param name="bavVertrag"></param>
        public static void FuelleBipro(string durchfuehrungswegText, BT_LebenVertrag bavVertrag)
        {
            if (bavVertrag == null)
            {
                return;
            }

            // The match uses the exact display text, for example "Direktversicherung § 3.63". Any
            // other text, including null, gives info null, which clears the route below.
            var info = Alle().FirstOrDefault(item => item.Text == durchfuehrungswegText);

            // A BAV is created only for routes that have a Durchfuehrungsweg. Wertkonto routes
            // write only attributes.
            if (info != null && info.Durchfuehrungsweg != null
                && bavVertrag.BAV == null)
            {
                bavVertrag.BAV = new DM.Bipro.Leben.BT_BAV();
            }

            if (bavVertrag.BAV != null)
            {
                // An existing BAV gets its route overwritten. An unknown text sets it to null.
                bavVertrag.BAV.Durchfuehrungsweg = info == null ? null : info.Durchfuehrungsweg;
            }

           
            // Außer Kraft setzen durch vorher AlteDurchfuehrungswege zu löschen
            foreach (var attribut in alleFirmenProduktAttribute())
            {
                bavVertrag.FirmenProduktAttribut.Remove(attribut);
            }

            // The removal loop above first takes out every known route attribute and then adds
            // this route's attributes. Old and new routes therefore never mix.
            // FirmenProduktAttribut must be a List, otherwise the casts throw.
            if (info != null && info.FirmenProduktAttribute != null)
            {
                bavVertrag.FirmenProduktAttribut.AddRange(info.FirmenProduktAttribute);
            }
        }

        /// <summary>
        /// Befüllung des gewünschten Vertragsproduktes mit Durchführungsweg abhängigen Daten
        ///
        /// Ist durchfuehrungswegText="bfs_DdwgBAVNeu",
        /// so wird das BAV, BAV->Durchfuehrungsweg und BAV->FirmenProduktAttribut gelöscht ( = Ausblenden im PDF) .
        ///
        /// </summary>
        /// <param name="durchfuehrungswegText"></param>
        /// <param name="bavProdukt"></param>
        public static void FuelleBipro(string durchfuehrungswegText, BT_Produkt bavProdukt)
        {
            if (bavProdukt == null)
            {
                return;
            }

            var info = Alle().FirstOrDefault(item => item.Text == durchfuehrungswegText);

            if (info != null && info.Durchfuehrungsweg != null
                && bavProdukt.BAV == null)
            {
                bavProdukt.BAV = new DM.Bipro.Leben.BT_BAV();
            }

            if (bavProdukt.BAV != null)
            {
                bavProdukt.BAV.Durchfuehrungsweg = info == null ? null : info.Durchfuehrungsweg;
            }

            // Außer Kraft setzen durch vorher AlteDurchfuehrungswege zu löschen
            if (bavProdukt.FirmenProdukt == null &&
                info != null && info.FirmenProduktAttribute != null &&
                info.FirmenProduktAttribute.Any())
            {
                bavProdukt.FirmenProdukt = new BT_FirmenProdukt();
            }

            // With no company product there are no attributes to clear or set.
            if (bavProdukt.FirmenProdukt == null)
            {
                return;
            }

            foreach (var attribut in alleFirmenProduktAttribute())
            {
                bavProdukt.FirmenProdukt.FirmenProduktAttribut.Remove(attribut);
            }

            if (info != null && info.FirmenProduktAttribute != null)
            {
                bavProdukt.FirmenProdukt.FirmenProduktAttribut.AddRange(info.FirmenProduktAttribute);
            }
        }

        /// <summary>
        /// Befüllung des Durchführungwegs des gewünschten Produktes
        /// der gewünschten Laufzeit mit Durchführungsweg abhängigen Daten
        ///
        /// Ist durchfuehrungsweg="bfs_DdwgBAVNeu",
        /// so wird das BAV, BAV->Durchfuehrungsweg und BAV->FirmenProduktAttribut gelöscht ( = Ausblenden im PDF) .
        ///
        /// Es wird das 1. Produkt der angegebenen Laufzeit genommen oder es wird ein neues Produkt erstellt.
        ///
        /// </summary>
        /// <param name="durchfuehrungsweg"></param>
        /// <param name="gewuenschterVertrag"></param>
        /// <param name="lvBeginn">Für die Berechnung der Laufzeit bei der Erstellung eines neuen Produkts ist hier der
        /// gewünschte Beginn des Lebensversicherungsvertrages anzugeben.</param>
        public static void FuelleBipro(
            string durchfuehrungsweg,
            BT_GewuenschterVertrag gewuenschterVertrag,
            DateTime? lvBeginn)
        {
            if (gewuenschterVertrag == null)
            {
                return;
            }

            var lebenProdukt = gewuenschterVertrag.AbfrageLebenProdukt().FirstOrDefault();
            // A new product is created only for a non-blank route text. A blank text with no
            // existing product leaves the contract unchanged.
            if (lebenProdukt == null && !string.IsNullOrWhiteSpace(durchfuehrungsweg))
            {
                lebenProdukt = gewuenschterVertrag.NeuesLebenProdukt(lvBeginn);
            }

            if (lebenProdukt != null)
            {
                FuelleBipro(durchfuehrungsweg, lebenProdukt);
            }
        }

        /// <summary>
        /// Befüllung des Lebenproduktbaukastens anhand der angegebenen Einführungsdaten.
        /// </summary>
        /// <param name="durchfuehrungsweg"></param>
        /// <param name="einfuehrung"></param>
        public static void FuelleBipro(string durchfuehrungsweg, BT_EinfuehrungBav einfuehrung)
        {
            if (einfuehrung == null)
            {
                return;
            }

            // The route is tried first as its enum name, then as the selection key, and finally
            // falls back to LeeresAuswahlfeld. The ToString call is possible because every entry
            // in AlleEinfuehrungBav has a route. The fallback writes a null route, so an unknown
            // value clears the introduction data.
            var info = AlleEinfuehrungBav()
                           .FirstOrDefault(item =>
                                           item.Durchfuehrungsweg.ToString() == durchfuehrungsweg) ??
                       AlleEinfuehrungBav().FirstOrDefault(
                           item => item.Schluessel == durchfuehrungsweg) ??
                       LeeresAuswahlfeld;

            einfuehrung.Durchfuehrungsweg = info.Durchfuehrungsweg;
        }

        public static string LeseBipro(BT_EinfuehrungBav einfuehrung, bool istErstesElement, BT_Produkt produkt)
        {
            var info = Create(einfuehrung);

            // For the first element, the introduction data is overwritten from the product before
            // the key is read. produkt and produkt.BAV must then be non-null, and a null route
            // there is written as empty text. A product route outside AlleEinfuehrungBav clears
            // the route, and null is returned.
            if (istErstesElement)
            {
                FuelleBipro(produkt.BAV.Durchfuehrungsweg.ToString(), einfuehrung);
                // This is read again because FuelleBipro has just changed einfuehrung.
                info = Create(einfuehrung);
            }

            if (info == null)
            {
                return null;
            }

            // The key of the recognised route is returned, or null when none was found.
            return info.Schluessel;
        }

        #endregion
    }
}

/*
 * Converts between health insurance status labels, the options each context offers, and the
 * statutory insurance flags stored on a person. Each status is a BT_KVInfo built by a factory
 * method. The factory picks a label for the given context and sets a fixed combination of
 * statutory, compulsory, family-insured and civil-servant flags. Alle collects all six statuses,
 * and Create matches either a label or a person's stored flags against that list. Liste builds the
 * choices offered for a person in a context, and FuelleBipro writes a chosen label back to the
 * person's statutory record and analysis data. A label is looked up only among the labels of the
 * context passed in.
 */
namespace SYRIVO.Net.BL.SteuerRechner
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Schnittstelle;

    /// <summary>
    /// Information zur gesetzlichen Krankenversicherung (KV)
    /// </summary>
    public class BT_KVInfo : BT_InfoBasis
    {
        /// <summary>
        /// Konstruktor für den Text
        /// </summary>
        private BT_KVInfo(
            string text,
            bool? zalrorix,
            bool? zalrorixPflicht,
            bool? zalrorixFamilienversichert,
            bool? beamter)
            : base(text)
        {
            // These properties have private setters and are assigned only here, so an item's flags
            // stay fixed after the factory returns it.
            this.Zalrorix = zalrorix;
            this.ZalrorixPflicht = zalrorixPflicht;
            this.ZalrorixFamilienversichert = zalrorixFamilienversichert;
            this.Beamter = beamter;
        }

        /// <summary>
        /// Die Ausprägung des KVInfo
        /// </summary>
        public enum BT_KVAuspraegung
        {
            /// <summary>
            /// bei Berechnung AV im Modul BAV
            /// </summary>
            BAV,

            /// <summary>
            /// bei Berechnung Gehalt in der Analyse
            /// </summary>
            AnalyseGehalt,

            /// <summary>
            /// bei Berechnung ZALRORIX im Modul AnalyseGesundheit
            /// </summary>
            AnalyseGesundheit,

            /// <summary>
            /// bei Berechnung ZALRORIX im Modul VersicherungscheckGesundheit
            /// </summary>
            VersicherungscheckGesundheit
        }

        /// <summary>
        /// Zalrorix Status
        /// </summary>
        public bool? Zalrorix { get; private set; }

        /// <summary>
        /// Zalrorix Pflicht
        /// </summary>
        public bool? ZalrorixPflicht { get; private set; }

        /// <summary>
        /// Zalrorix Familienversichert
        /// </summary>
        public bool? ZalrorixFamilienversichert { get; private set; }

        /// <summary>
        /// Beamter Status
        /// </summary>
        public bool? Beamter { get; private set; }

        /// <summary>
        /// Zalrorix-Pflicht-Item
        /// </summary>
        /// <param name="_auspraegung">Ausprägung</param>
        /// <returns>BT_KVInfo</returns>
        public static BT_KVInfo ZalrorixPflichtItem(BT_KVAuspraegung _auspraegung)
        {
            // Each factory works the same way: the switch picks only the label for the context,
            // and the flags passed to the constructor are the same in every context. An enum value
            // outside the four named ones, such as a cast integer, throws ArgumentException.
            string text;
            switch (_auspraegung)
            {
                case BT_KVAuspraegung.BAV:
                    text = "Gesetzlich pflichtversichert";
                    break;
                case BT_KVAuspraegung.AnalyseGehalt:
                    text = "Gesetzlich pflicht";
                    break;
                case BT_KVAuspraegung.AnalyseGesundheit:
                    text = "Pflichtmitglied";
                    break;
                case BT_KVAuspraegung.VersicherungscheckGesundheit:
                    text = "Pflichtversichert";
                    break;
                default:
                    throw new ArgumentException("KVInfo.ZalrorixPflichtItem benötigt gültige KV-Ausprägung", "_auspraegung");
            }

            // The flags are statutory, compulsory, not family-insured and not a civil servant.
            return new BT_KVInfo(text, true, true, false, false);
        }

        /// <summary>
        /// Zalrorix-Familie-Item
        /// </summary>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>BT_KVInfo</returns>
        public static BT_KVInfo ZalrorixFamilieItem(BT_KVAuspraegung auspraegung)
        {
            string text;
            // AnalyseGehalt and both health contexts share the label "Familienversichert"; only
            // BAV has its own wording.
            switch (auspraegung)
            {
                case BT_KVAuspraegung.BAV:
                    text = "Gesetzlich familienversichert";
                    break;
                case BT_KVAuspraegung.AnalyseGehalt:
                case BT_KVAuspraegung.AnalyseGesundheit:
                case BT_KVAuspraegung.VersicherungscheckGesundheit:
                    text = "Familienversichert";
                    break;
                default:
                    throw new ArgumentException("KVInfo.ZalrorixFamilieItem benötigt gültige KV-Ausprägung", "_auspraegung");
            }

            // The flags are statutory, not compulsory, family-insured and not a civil servant.
            // This differs from the voluntary item only in ZalrorixFamilienversichert, so
            // Create(person) tells the two apart by that flag alone.
            return new BT_KVInfo(text, true, false, true, false);
        }

        /// <summary>
        /// Zalrorix-Freiwillig-Item
        /// </summary>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>BT_KVInfo</returns>
        public static BT_KVInfo ZalrorixFreiwilligItem(BT_KVAuspraegung auspraegung)
        {
            string text;
            switch (auspraegung)
            {
                case BT_KVAuspraegung.BAV:
                    text = "Freiwillig gesetzlich versichert";
                    break;
                case BT_KVAuspraegung.AnalyseGehalt:
                    text = "Gesetzlich freiwillig";
                    break;
                case BT_KVAuspraegung.AnalyseGesundheit:
                    text = "Freiwilliges Mitglied";
                    break;
                case BT_KVAuspraegung.VersicherungscheckGesundheit:
                    text = "Freiwillig versichert";
                    break;
                default:
                    throw new ArgumentException("KVInfo.ZalrorixFreiwilligItem benötigt gültige KV-Ausprägung", "_auspraegung");
            }

            // Voluntary differs from compulsory only in ZalrorixPflicht being false.
            return new BT_KVInfo(text, true, false, false, false);
        }

        /// <summary>
        /// Eintrag für den PkvItem
        /// </summary>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>BT_KVInfo</returns>
        public static BT_KVInfo PkvItem(BT_KVAuspraegung auspraegung)
        {
            string text;
            // AnalyseGehalt and AnalyseGesundheit share the short label "Privat".
            switch (auspraegung)
            {
                case BT_KVAuspraegung.BAV:
                    text = "Privat krankenversichert";
                    break;
                case BT_KVAuspraegung.AnalyseGehalt:
                case BT_KVAuspraegung.AnalyseGesundheit:
                    text = "Privat";
                    break;
                case BT_KVAuspraegung.VersicherungscheckGesundheit:
                    text = "Privat versichert";
                    break;
                default:
                    throw new ArgumentException("KVInfo.PkvItem benötigt gültige KV-Ausprägung", "_auspraegung");
            }

            // The item is marked not statutory, and both statutory sub-flags are null. Beamter
            // false is the only flag that separates it from BeihilfeItem.
            return new BT_KVInfo(text, false, null, null, false);
        }

        /// <summary>
        /// Eintrag für den Beihilfe-Item
        /// </summary>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>BT_KVInfo</returns>
        public static BT_KVInfo BeihilfeItem(BT_KVAuspraegung auspraegung)
        {
            // The label "Beihilfe" is the same in every context, so the switch only rejects
            // undefined enum values.
            switch (auspraegung)
            {
                case BT_KVAuspraegung.BAV:
                case BT_KVAuspraegung.AnalyseGehalt:
                case BT_KVAuspraegung.AnalyseGesundheit:
                case BT_KVAuspraegung.VersicherungscheckGesundheit:
                    return new BT_KVInfo("Beihilfe", false, null, null, true);
                default:
                    throw new ArgumentException("KVInfo.PkvItem benötigt gültige KV-Ausprägung", "_auspraegung");
            }
        }

        /// <summary>
        /// Eintrag für den ZalrorixItem
        /// </summary>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>BT_KVInfo</returns>
        public static BT_KVInfo ZalrorixItem(BT_KVAuspraegung auspraegung)
        {
            string text;
            // BAV and VersicherungscheckGesundheit share "Gesetzlich versichert", and the other
            // two contexts use the short "Gesetzlich".
            switch (auspraegung)
            {
                case BT_KVAuspraegung.BAV:
                case BT_KVAuspraegung.VersicherungscheckGesundheit:
                    text = "Gesetzlich versichert";
                    break;
                case BT_KVAuspraegung.AnalyseGehalt:
                case BT_KVAuspraegung.AnalyseGesundheit:
                    text = "Gesetzlich";
                    break;
                default:
                    throw new ArgumentException("KVInfo.ZalrorixItem benötigt gültige KV-Ausprägung", "_auspraegung");
            }

            // ZalrorixPflicht null here matches only stored Pflichtig null. Stored true or false
            // matches the compulsory or voluntary item.
            return new BT_KVInfo(text, true, null, false, false);
        }

        /// <summary>
        /// Liste der KV-Infos
        /// </summary>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>Liste der KV-Infos</returns>
        public static List<BT_KVInfo> Alle(BT_KVAuspraegung auspraegung)
        {
            // Each call builds six new instances. Within one context all six labels differ, and
            // all six flag combinations differ. So each Create overload finds at most one match,
            // and this order does not change its result.
            return new List<BT_KVInfo> { BT_KVInfo.ZalrorixPflichtItem(auspraegung), BT_KVInfo.ZalrorixFreiwilligItem(auspraegung), BT_KVInfo.ZalrorixFamilieItem(auspraegung), BT_KVInfo.PkvItem(auspraegung), BT_KVInfo.BeihilfeItem(auspraegung), BT_KVInfo.ZalrorixItem(auspraegung) };
        }

        /// <summary>
        /// Erstelle ein KV-Info
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>BT_KVInfo</returns>
        public static BT_KVInfo Create(string text, BT_KVAuspraegung auspraegung)
        {
            // Null, empty or whitespace-only text returns null without building the list. Any
            // other text is compared with case-sensitive ordinal equality against the labels of
            // this context only. A label from another context, or an unknown one, also gives null.
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            return BT_KVInfo.Alle(auspraegung).FirstOrDefault(x => x.Text == text);
        }

        /// <summary>
        /// Erstelle ein KV-Info
        /// </summary>
        /// <param name="person">Person</param>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>BT_KVInfo</returns>
        public static BT_KVInfo Create(BT_Person person, BT_KVAuspraegung auspraegung)
        {
            // With no person or no statutory record the result is null. Such a person never
            // resolves to PkvItem or BeihilfeItem, because resolving needs a record.
            if (person == null || person.GesetzlicheKrankenversicherung == null)
            {
                return null;
            }

            // The stored flags are compared as they are. Every statutory item sets
            // Familienversichert to true or false, so a stored Familienversichert of null never
            // matches a statutory item.
            var istZalrorix = person.GesetzlicheKrankenversicherung.GesetzlichVersichert;
            var istZalrorixPflicht = person.GesetzlicheKrankenversicherung.Pflichtig;
            var istFamilienversichert = person.GesetzlicheKrankenversicherung.Familienversichert;
            // The three insurance flags must be equal, with null equal only to null. Beamter is
            // compared only for non-statutory items. For example,
            // GesetzlichVersichert false with Beamter true matches only BeihilfeItem.
            bool? istBeamter = person.IstBeamter();
            // For example, stored true, false, false matches only ZalrorixFreiwilligItem, and
            // true, false, true matches only ZalrorixFamilieItem. A combination that fits no item,
            // such as true, true, true, returns null.
            return BT_KVInfo.Alle(auspraegung).FirstOrDefault(x =>
                x.Zalrorix == istZalrorix && x.ZalrorixPflicht == istZalrorixPflicht && x.ZalrorixFamilienversichert == istFamilienversichert && (x.Zalrorix == true || x.Beamter == istBeamter));
        }

        /// <summary>
        /// Liste der KV-Auswahleinträge
        /// </summary>
        /// <param name="person">Person</param>
        /// <param name="auspraegung">Ausprägung</param>
        /// <returns>Liste der BT_AuswahlEintrag</returns>
        public static List<BT_AuswahlEintrag<string>> Liste(BT_Person person, BT_KVAuspraegung auspraegung)
        {
            // ZalrorixItem is never offered here, and BeihilfeItem is offered only in
            // AnalyseGehalt. Create can still resolve both, but a user cannot choose them from
            // this list.
            var items = new List<BT_AuswahlEintrag<string>>();
            switch (auspraegung)
            {
                case BT_KVAuspraegung.BAV:
                    // Compulsory insurance is offered when there is no person, or when the person
                    // is neither self-employed nor a civil servant and IstSVFrei gives anything
                    // but true. For example, a self-employed person gets only the voluntary and
                    // private entries. BAV never offers family insurance.
                    if (person == null || (!person.IstSelbststaendig() && !person.IstBeamter() && person.IstSVFrei() != true))
                    {
                        items.Add(ZalrorixPflichtItem(BT_KVAuspraegung.BAV).AuswahlEintrag());
                    }

                    items.Add(ZalrorixFreiwilligItem(BT_KVAuspraegung.BAV).AuswahlEintrag());
                    items.Add(PkvItem(BT_KVAuspraegung.BAV).AuswahlEintrag());
                    return items;
                case BT_KVAuspraegung.AnalyseGehalt:
                    // Civil servants get Beihilfe in place of compulsory and private insurance.
                    // Everyone else gets four entries, with family insurance last.
                    if (person != null && person.IstBeamter())
                    {
                        items.Add(BeihilfeItem(BT_KVAuspraegung.AnalyseGehalt).AuswahlEintrag());
                        items.Add(ZalrorixFreiwilligItem(BT_KVAuspraegung.AnalyseGehalt).AuswahlEintrag());
                        items.Add(ZalrorixFamilieItem(BT_KVAuspraegung.AnalyseGehalt).AuswahlEintrag());
                    }
                    else
                    {
                        items.Add(ZalrorixPflichtItem(BT_KVAuspraegung.AnalyseGehalt).AuswahlEintrag());
                        items.Add(ZalrorixFreiwilligItem(BT_KVAuspraegung.AnalyseGehalt).AuswahlEintrag());
                        items.Add(PkvItem(BT_KVAuspraegung.AnalyseGehalt).AuswahlEintrag());
                        items.Add(ZalrorixFamilieItem(BT_KVAuspraegung.AnalyseGehalt).AuswahlEintrag());
                    }

                    return items;
                case BT_KVAuspraegung.AnalyseGesundheit:
                    // AnalyseGesundheit leaves out compulsory insurance for civil servants and
                    // never offers private insurance or Beihilfe.
                    if (person == null || !person.IstBeamter())
                    {
                        items.Add(ZalrorixPflichtItem(BT_KVAuspraegung.AnalyseGesundheit).AuswahlEintrag());
                    }

                    items.Add(ZalrorixFreiwilligItem(BT_KVAuspraegung.AnalyseGesundheit).AuswahlEintrag());
                    items.Add(ZalrorixFamilieItem(BT_KVAuspraegung.AnalyseGesundheit).AuswahlEintrag());
                    return items;
                case BT_KVAuspraegung.VersicherungscheckGesundheit:
                    // This context ignores the person. It lists family insurance before voluntary
                    // insurance, unlike the other contexts.
                    items.Add(ZalrorixPflichtItem(BT_KVAuspraegung.VersicherungscheckGesundheit).AuswahlEintrag());
                    items.Add(ZalrorixFamilieItem(BT_KVAuspraegung.VersicherungscheckGesundheit).AuswahlEintrag());
                    items.Add(ZalrorixFreiwilligItem(BT_KVAuspraegung.VersicherungscheckGesundheit).AuswahlEintrag());
                    items.Add(PkvItem(BT_KVAuspraegung.VersicherungscheckGesundheit).AuswahlEintrag());
                    return items;
                default:
                    throw new ArgumentException("KV-Info.Liste benötigt gültige KV-Ausprägung", "_auspraegung");
            }
        }

        /// <summary>
        /// Fülle die BiPRO-Daten
        /// </summary>
        /// <param name="kvArt">Eingegebene KV-Art</param>
        /// <param name="person">Person</param>
        /// <param name="auspraegung">Ausprägung</param>
        public static void FuelleBipro(string kvArt, BT_Person person, BT_KVAuspraegung auspraegung)
        {
            // With no person, nothing is written.
            if (person == null)
            {
                return;
            }

            // A blank label, or one not defined for this context, leads to the clearing branch
            // below.
            var item = Create(kvArt, auspraegung);
            if (item == null)
            {
                // Only GesetzlichVersichert and Pflichtig are cleared. Familienversichert and the
                // analysis data keep their values, and no record is created when none exists.
                if (person.GesetzlicheKrankenversicherung != null)
                {
                    person.GesetzlicheKrankenversicherung.GesetzlichVersichert = null;
                    person.GesetzlicheKrankenversicherung.Pflichtig = null;
                }
            }
            else
            {
                // This is read before the record changes and may be null. Analysis data is created
                // below only in the non-statutory branch.
                var analyse = person.GetAnalysePartnerDaten();
                if (person.GesetzlicheKrankenversicherung == null)
                {
                    person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
                }

                // All three flags are copied before branching, so a ZalrorixItem label writes
                // Pflichtig as null.
                person.GesetzlicheKrankenversicherung.GesetzlichVersichert = item.Zalrorix;
                person.GesetzlicheKrankenversicherung.Pflichtig = item.ZalrorixPflicht;
                person.GesetzlicheKrankenversicherung.Familienversichert = item.ZalrorixFamilienversichert;
                // For a statutory choice, any existing private comprehensive contract is removed
                // from the analysis data. A compulsory choice also clears the social insurance
                // exemption: Pflichtig true with IstSVFrei true leads to SetSVFrei(false). A
                // voluntary or family choice leaves the exemption as it is.
                if (person.GesetzlicheKrankenversicherung.GesetzlichVersichert == true)
                {
                    if (analyse != null)
                    {
                        analyse.LoescheBestehendenPrivateKrankenVollVertrag();
                    }

                    if (person.GesetzlicheKrankenversicherung.Pflichtig == true && person.IstSVFrei() == true)
                    {
                        person.SetSVFrei(false);
                    }
                }
                else if (person.GesetzlicheKrankenversicherung.GesetzlichVersichert == false)
                {
                    // For a private or Beihilfe choice, the record is replaced by a new one with
                    // only GesetzlichVersichert set, so the sub-flags copied above are discarded.
                    // Analysis data is created and attached if missing, so private comprehensive
                    // insurance can be set on it. The item's Beamter flag is written nowhere, so
                    // PkvItem and BeihilfeItem store the same data.
                    person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung { GesetzlichVersichert = false };
                    if (analyse == null)
                    {
                        analyse = new BT_AnalysePartnerDaten();
                        person.SetAnalysePartnerDaten(analyse);
                    }

                    analyse.SetPrivateKrankenVollVersicherung();
                }
            }
        }
    }
}

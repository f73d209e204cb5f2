/*
 * Defines five fixed payment-mode choices and converts between them and stored data in both
 * directions. The static list builders assemble the entries a user may pick for age, invalidity
 * and survivor benefits, varying by Art, professional status and outsourcing. FuelleBipro writes a
 * picked key into a provision or financing object as a monthly or lump-sum payment mode, and
 * Create maps the stored mode back to a choice. All matching is done on Schluessel, so the key
 * offered by a builder is the key FuelleBipro expects and Create returns. Instances exist only as
 * the static fields, because the constructor is private.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Bav.Auswahllisten
{
    public class BT_ZahlungsweiseZugesagtLeistungInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Each choice pairs a key with a default display text; several builders replace the text
        /// (for example "Mtl. Rente") but keep the key, so downstream matching is unaffected.
        /// </summary>
        public static readonly BT_ZahlungsweiseZugesagtLeistungInfo Keine =
            new BT_ZahlungsweiseZugesagtLeistungInfo("Keine", "Keine");

        public static readonly BT_ZahlungsweiseZugesagtLeistungInfo Ablaufkapital =
            new BT_ZahlungsweiseZugesagtLeistungInfo("Ablaufkapital", "Voraussichtliches Ablaufkapital");

        public static readonly BT_ZahlungsweiseZugesagtLeistungInfo Ablaufrente =
            new BT_ZahlungsweiseZugesagtLeistungInfo("Ablaufrente", "Voraussichtliche monatliche Ablaufrente");

        public static readonly BT_ZahlungsweiseZugesagtLeistungInfo Hinterbliebenenkapital =
            new BT_ZahlungsweiseZugesagtLeistungInfo("Hinterbliebenenkapital", "Aktuelles Hinterbliebenenkapital");

        public static readonly BT_ZahlungsweiseZugesagtLeistungInfo Hinterbliebenenrente =
            new BT_ZahlungsweiseZugesagtLeistungInfo("Hinterbliebenenrente", "Aktuelle Hinterbliebenenrente");

        /// <summary>
        /// Selects both the list variant and, in FuelleBipro and Create, which collection is used:
        /// BisherigeRueckdeckung works on the zusage's BisherigeRueckdeckung list, the other two on
        /// its Versorgung data.
        /// </summary>
        public enum Art
        {
            Leistungszusage,
            Bolz,
            BisherigeRueckdeckung
        }

        /// <summary>
        /// Takes the key first and the text second, and hands them to the base in text, key order.
        /// </summary>
        private BT_ZahlungsweiseZugesagtLeistungInfo(string schluessel, string text) : base(text, schluessel)
        {
        }

        /// <summary>
        /// With status null, BisherigeRueckdeckung yields Keine, Ablaufkapital, Ablaufrente; with
        /// SelbstaendigerGesellschafterGmbH the capital entry is dropped. Leistungszusage with that
        /// same status yields only "Mtl. Rente", so no Keine entry can be picked.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteAlter(Art art, BT_ST_Berufsstatus? status = null)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            switch (art)
            {
                case Art.BisherigeRueckdeckung:
                    result.Add(Keine.AuswahlEintrag());
                    // A null status passes all three inequality checks, so it gets the full list.
                    if (status != BT_ST_Berufsstatus.SelbstaendigerGesellschafterGmbH &&
                        status != BT_ST_Berufsstatus.SelbstaendigerGesellschafterGmbHUndCoKG &&
                        status != BT_ST_Berufsstatus.SelbstaendigerPersoenlichHaftenderGesellschafter)
                    {
                        result.Add(Ablaufkapital.AuswahlEintrag());
                    }
                    result.Add(Ablaufrente.AuswahlEintrag());
                    break;
                // Bolz never offers Keine; the monthly pension comes first, then capital.
                case Art.Bolz:
                    result.Add(Ablaufrente.AuswahlEintrag("Mtl. Rente"));
                    result.Add(Ablaufkapital.AuswahlEintrag("Kapital"));
                    break;
                case Art.Leistungszusage:
                    if (status == BT_ST_Berufsstatus.SelbstaendigerGesellschafterGmbH)
                    {
                        result.Add(Ablaufrente.AuswahlEintrag("Mtl. Rente"));
                    }
                    else
                    {
                        result.Add(Keine.AuswahlEintrag());
                        result.Add(Ablaufrente.AuswahlEintrag("Mtl. Rente"));
                        result.Add(Ablaufkapital.AuswahlEintrag("Kapital"));
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Offers only the monthly pension, preceded by Keine when istVersorgungsseite is true; a
        /// capital option is never offered here.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteAlterAuslagerung(BT_Auslagerung auslagerung,
                                                                                      bool istVersorgungsseite)
        {
            var result = Ablaufrente.AuswahlEintrag("Mtl. Rente");

            if (istVersorgungsseite)
            {
                return new List<BT_AuswahlEintrag<string>> {Keine.AuswahlEintrag(), result};
            }
            return new List<BT_AuswahlEintrag<string>> {result};
        }

        /// <summary>
        /// Keine is only selectable for outsourced cases; otherwise the monthly pension is the sole
        /// entry.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteInvaliditaet(bool istAuslagerung)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            if (istAuslagerung)
            {
                result.Add(Keine.AuswahlEintrag());
            }
            result.Add(Ablaufrente.AuswahlEintrag("Mtl. Rente"));

            return result;
        }

        /// <summary>
        /// Survivor entries use their own keys only for BisherigeRueckdeckung; Leistungszusage and
        /// Bolz reuse the Ablaufrente and Ablaufkapital keys, which FuelleBipro and Create handle
        /// the same way.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteHinterbliebenen(Art art,
                                                                                     BT_ST_Berufsstatus? status)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            if (art == Art.BisherigeRueckdeckung)
            {
                result.Add(Keine.AuswahlEintrag());
                if (status != BT_ST_Berufsstatus.SelbstaendigerGesellschafterGmbH &&
                    status != BT_ST_Berufsstatus.SelbstaendigerGesellschafterGmbHUndCoKG &&
                    status != BT_ST_Berufsstatus.SelbstaendigerPersoenlichHaftenderGesellschafter)
                {
                    result.Add(Hinterbliebenenkapital.AuswahlEintrag());
                }
                result.Add(Hinterbliebenenrente.AuswahlEintrag());
            }
            else
            {
                result.Add(Ablaufrente.AuswahlEintrag("Mtl. Rente"));
                // Here only the personally liable partner status loses the capital entry, while
                // both GmbH statuses keep it, unlike the BisherigeRueckdeckung branch above.
                if (status != BT_ST_Berufsstatus.SelbstaendigerPersoenlichHaftenderGesellschafter)
                {
                    result.Add(Ablaufkapital.AuswahlEintrag("Kapital"));
                }
            }
            return result;
        }

        public static List<BT_AuswahlEintrag<string>> GetAuswahllisteHinterbliebenenAuslagerung(BT_Zusage zusage,
                                                                                                BT_ST_Berufsstatus?
                                                                                                    status)
        {
            // For example, a zusage whose HatWitwenversorgung returns true gives only "Mtl.
            // Rente"; a null zusage with any status other than the personally liable partner gives
            // only Keine.
            if (status == BT_ST_Berufsstatus.SelbstaendigerPersoenlichHaftenderGesellschafter || (zusage != null && zusage.HatWitwenversorgung()))
            {
                return new List<BT_AuswahlEintrag<string>> {Ablaufrente.AuswahlEintrag("Mtl. Rente")};
            }
            return new List<BT_AuswahlEintrag<string>> {Keine.AuswahlEintrag()};
        }

        /// <summary>
        /// Writes a selected key into the first provision of type T, creating or removing entries
        /// as needed; Create&lt;T&gt; reads the same choice back for display.
        /// </summary>
        public static void FuelleBipro<T>(string auswahl, BT_Produkt produkt, Art art)
            where T : BT_Versorgung, new()
        {
            var zusage = produkt.GetZusage(true);

            List<BT_Versorgung> versorgungen = null;

            if (art == Art.BisherigeRueckdeckung)
            {
                versorgungen = zusage.BisherigeRueckdeckung;
            }
            else
            {
                versorgungen = zusage.Versorgung;
            }
            // Only this first matching entry is updated, but a Keine selection below removes every
            // entry that is a T, subclasses included.
            var versorgung = versorgungen.OfType<T>().FirstOrDefault();
            if (auswahl == Keine.Schluessel)
            {
                if (versorgung != null)
                {
                    versorgungen.RemoveAll(x => x is T);
                }
                // This reset runs for every Art whenever Keine is chosen and a balance object
                // exists, even when no T entry was present.
                if (zusage.BilanzBisherigeRueckdeckung != null)
                {
                    zusage.BilanzBisherigeRueckdeckung.Ablaufleistung = null;
                }
            }
            else
            {
                // An entry is added even if auswahl matches none of the four keys below; its
                // payment mode is then not set by this method.
                if (versorgung == null)
                {
                    versorgung = new T();
                    versorgungen.Add(versorgung);
                }

                if (auswahl == Hinterbliebenenkapital.Schluessel || auswahl == Ablaufkapital.Schluessel)
                {
                    versorgung.Auszahlungsweise = BT_ST_Zahlungsweise.Kapitalzahlung;
                }
                else if (auswahl == Hinterbliebenenrente.Schluessel || auswahl == Ablaufrente.Schluessel)
                {
                    versorgung.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                }
            }
        }

        /// <summary>
        /// A null financing object is ignored; any key other than the two capital/pension keys,
        /// including Keine, leaves ZahlweiseAltersleistung unchanged.
        /// </summary>
        public static void FuelleBipro(string auswahl, BT_FinanzierungTaldaza finanzierung)
        {
            if (finanzierung == null)
            {
                return;
            }
            if (auswahl == Ablaufkapital.Schluessel)
            {
                finanzierung.ZahlweiseAltersleistung = BT_ST_Zahlungsweise.Kapitalzahlung;
            }
            else if (auswahl == Ablaufrente.Schluessel)
            {
                finanzierung.ZahlweiseAltersleistung = BT_ST_Zahlungsweise.Monatlich_8;
            }
        }

        /// <summary>
        /// Returns the choice matching the stored payment mode of the first T provision:
        /// Monatlich_8 maps to a pension, Kapitalzahlung to capital, and null means no matching
        /// choice.
        /// </summary>
        public static BT_ZahlungsweiseZugesagtLeistungInfo Create<T>(BT_Produkt produkt, Art art)
            where T : BT_Versorgung, new()
        {
            if (produkt.BAV.Zusage == null)
            {
                return Keine;
            }

            BT_Versorgung versorgung = null;

            if (art == Art.BisherigeRueckdeckung)
            {
                versorgung = produkt.BAV.Zusage.GetBisherigeRueckdeckung<T>(false);
                if (versorgung == null)
                {
                    return Keine;
                }

                // The same payment mode maps to different choices depending on whether the entry
                // is a BT_WitwenVersorgung, mirroring the survivor keys offered for
                // BisherigeRueckdeckung.
                if (versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    if (versorgung is BT_WitwenVersorgung)
                    {
                        return Hinterbliebenenrente;
                    }
                    return Ablaufrente;
                }
                if (versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Kapitalzahlung)
                {
                    if (versorgung is BT_WitwenVersorgung)
                    {
                        return Hinterbliebenenkapital;
                    }
                    return Ablaufkapital;
                }
            }
            else
            {
                versorgung = produkt.BAV.Zusage.GetVersorgung<T>(false);
                // For Bolz a missing entry or mode does not produce Keine, because the Bolz list
                // has no Keine entry; such a case falls through both checks and ends in null.
                if (versorgung == null || versorgung.Auszahlungsweise == null)
                {
                    if (art != Art.Bolz)
                    {
                        return Keine;
                    }
                }

                if (versorgung != null && versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    return Ablaufrente;
                }
                if (versorgung != null && versorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Kapitalzahlung)
                {
                    return Ablaufkapital;
                }
            }

            // Reached when the stored mode is neither Monatlich_8 nor Kapitalzahlung, or for Bolz
            // without a stored mode.
            return null;
        }

        /// <summary>
        /// A missing object or unset mode maps to Keine, Monatlich_8 to Ablaufrente and
        /// Kapitalzahlung to Ablaufkapital; any other mode returns null.
        /// </summary>
        public static BT_ZahlungsweiseZugesagtLeistungInfo Create(BT_FinanzierungTaldaza finanzierung)
        {
            if (finanzierung == null || finanzierung.ZahlweiseAltersleistung == null)
            {
                return Keine;
            }

            if (finanzierung.ZahlweiseAltersleistung == BT_ST_Zahlungsweise.Monatlich_8)
            {
                return Ablaufrente;
            }
            if (finanzierung.ZahlweiseAltersleistung == BT_ST_Zahlungsweise.Kapitalzahlung)
            {
                return Ablaufkapital;
            }
            return null;
        }

        /// <summary>
        /// Keeps this choice's key but lets the caller set the shown text, which is how the
        /// builders relabel entries.
        /// </summary>
        private BT_AuswahlEintrag<string> AuswahlEintrag(string text)
        {
            return new BT_AuswahlEintrag<string>(Schluessel, text);
        }
    }
}

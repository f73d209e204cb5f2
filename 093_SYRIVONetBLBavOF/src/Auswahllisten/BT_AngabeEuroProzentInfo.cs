/*
 * Switches provision values of a pension commitment between a euro amount and a percentage.
 * ListePensionszusage decides which units the selection offers. Create derives the current unit
 * from which field holds a value. The FuelleBipro overloads write a chosen unit or value back,
 * either to the employer contribution or to the first provision of type T. Because the unit lives
 * only in whether Prozentsatz or Betrag is set, the value overload writes into whichever field the
 * last unit switch left set.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_AngabeEuroProzentInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// The base takes the text before the key, so Euro has the key "Euro" and the display text
        /// "EUR".
        /// </summary>
        private BT_AngabeEuroProzentInfo(string schluessel, string text)
            : base(text, schluessel)
        {
        }

        #region statische Verwaltung

        public static BT_AngabeEuroProzentInfo Euro
        {
            get { return new BT_AngabeEuroProzentInfo("Euro", "EUR"); }
        }

        public static BT_AngabeEuroProzentInfo Prozent
        {
            get { return new BT_AngabeEuroProzentInfo("Prozent", "%"); }
        }

        public static IEnumerable<BT_AngabeEuroProzentInfo> Alle()
        {
            yield return Euro;
            yield return Prozent;
        }

        /// <summary>
        /// Euro is always offered, except when versorgung is null, which gives an empty list.
        /// Percent is added only in the cases below, each with its own label. For invalidity it
        /// needs both an age provision and an invalidity provision with the same Auszahlungsweise.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListePensionszusage(bool istInvalidenleistung, List<BT_Versorgung> versorgung, BT_Person vp, bool istAuslagerung)
        {
            if (versorgung == null) return new List<BT_AuswahlEintrag<string>>();
            var av = versorgung.OfType<BT_AltersVersorgung>().FirstOrDefault();
            var iv = versorgung.OfType<BT_InvalidenVersorgung>().FirstOrDefault();
            var result = new List<BT_AuswahlEintrag<string>>();
            result.Add(Euro.AuswahlEintrag());
            var prozent = Prozent.AuswahlEintrag();

            if (istInvalidenleistung)
            {
                if (iv != null && av != null && iv.Auszahlungsweise == av.Auszahlungsweise)
                {
                    prozent.Wert = "% der Altersleistung";
                    result.Add(prozent);
                }
            }
            else
            {
                var wv = versorgung.OfType<BT_WitwenVersorgung>().FirstOrDefault();
                // With Auslagerung, an age provision alone is enough, and the stricter check is
                // skipped.
                if (istAuslagerung && av != null)
                {
                    prozent.Wert = "% der Altersleistung";
                    result.Add(prozent);
                }
                else if (IstPensionszusageProzentErlaubt(av, iv, wv, vp))
                {
                    prozent.Wert = "% der Altersleistung / Invaliditätsleistung";
                    result.Add(prozent);
                }
            }
            return result;
        }

        /// <summary>
        /// True only if the person is not Arbeitslos, age and widow provisions both exist with
        /// equal Auszahlungsweise, and an invalidity provision is either absent or matches too. For
        /// example, age and widow provisions both paid monthly with no invalidity provision give
        /// true.
        /// </summary>
        private static bool IstPensionszusageProzentErlaubt(BT_AltersVersorgung av, BT_InvalidenVersorgung iv,
                                                            BT_WitwenVersorgung wv, BT_Person vp)
        {
            if (vp.GetBerufsstatus() != BT_ST_Berufsstatus.Arbeitslos &&
                av != null && wv != null && av.Auszahlungsweise == wv.Auszahlungsweise &&
                (iv == null || av.Auszahlungsweise == iv.Auszahlungsweise))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches by key, so an unknown or null text gives null.
        /// </summary>
        public static BT_AngabeEuroProzentInfo Create(string text)
        {
            return Alle().FirstOrDefault(info => info.Schluessel == text);
        }

        /// <summary>
        /// Returns Prozent when the first provision of type T is an invalidity, widow or orphan
        /// provision with Prozentsatz set. Otherwise it returns Euro, including when there is no
        /// such provision. Returns null only when there is no zusage or no Versorgung.
        /// </summary>
        public static BT_AngabeEuroProzentInfo Create<T>(BT_Zusage zusage) where T : BT_Versorgung
        {
            if (zusage == null || zusage.Versorgung == null) return null;
            var iv = zusage.Versorgung.OfType<T>().FirstOrDefault();
            if (iv is BT_InvalidenVersorgung && (iv as BT_InvalidenVersorgung).Prozentsatz.HasValue ||
                iv is BT_WitwenVersorgung && (iv as BT_WitwenVersorgung).Prozentsatz.HasValue ||
                iv is BT_WaisenVersorgung && (iv as BT_WaisenVersorgung).Prozentsatz.HasValue)
            {
                return Prozent;
            }
            return Euro;
        }

        /// <summary>
        /// Acts only for AGPraemie or Nettopraemie, and only on the first Arbeitgeberbeitrag
        /// contribution. Euro drops the percent and turns a missing amount into zero without
        /// carrying the percent over. Prozent moves the amount into Prozentsatz, so Betrag 100
        /// becomes Prozentsatz 100. If there is no amount, the old percent is kept.
        /// </summary>
        public static void FuelleBipro(string auswahl, BT_EinfuehrungBav einfuehrung)
        {
            if (einfuehrung.Finanzierungsform != BT_ST_Finanzierungsform.AGPraemie &&
                einfuehrung.Finanzierungsform != BT_ST_Finanzierungsform.Nettopraemie) return;
            var info = Create(auswahl);
            var beitrag = einfuehrung.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
            if (info == null || beitrag == null) return;
            if (info.Schluessel == Euro.Schluessel)
            {
                beitrag.Prozentsatz = null;
                if (!beitrag.Betrag.HasValue) beitrag.Betrag = decimal.Zero;
            }
            if (info.Schluessel == Prozent.Schluessel)
            {
                beitrag.Prozentsatz = beitrag.Betrag ?? beitrag.Prozentsatz;
                beitrag.Betrag = null;
            }
        }

        /// <summary>
        /// Moves the value between Betrag and Prozentsatz on the first provision of type T,
        /// unchanged in size. Choosing percent twice keeps the stored percent.
        /// </summary>
        public static void FuelleBipro<T>(string auswahl, BT_Zusage zusage) where T : BT_Versorgung
        {
            var info = Create(auswahl);
            if (zusage == null || info == null) return;
            var iv = zusage.Versorgung.OfType<T>().FirstOrDefault();
            // A provision of type T that is not one of the three handled types passes through
            // unchanged.
            if (iv == null) return;
            var ivInvaliden = iv as BT_InvalidenVersorgung;
            var ivWitwen = iv as BT_WitwenVersorgung;
            var ivWaisen = iv as BT_WaisenVersorgung;
            if (info.Schluessel == Prozent.Schluessel)
            {
                // A missing amount keeps the stored percent, or becomes zero percent so the
                // provision still reads as percent afterwards.
                var wert = iv.Betrag ?? iv.Prozentsatz ?? decimal.Zero;
                if (ivInvaliden != null)
                {
                    ivInvaliden.Prozentsatz = wert;
                    ivInvaliden.Betrag = null;
                }
                else if (ivWitwen != null)
                {
                    ivWitwen.Prozentsatz = wert;
                    ivWitwen.Betrag = null;
                }
                else if (ivWaisen != null)
                {
                    ivWaisen.Prozentsatz = wert;
                    ivWaisen.Betrag = null;
                }
            }
            else if (info.Schluessel == Euro.Schluessel)
            {
                // Prozentsatz 60 becomes Betrag 60. If there is no percent, the existing Betrag
                // stays.
                if (ivInvaliden != null)
                {
                    iv.Betrag = ivInvaliden.Prozentsatz ?? iv.Betrag;
                    ivInvaliden.Prozentsatz = null;
                }
                else if (ivWitwen != null)
                {
                    iv.Betrag = ivWitwen.Prozentsatz ?? iv.Betrag;
                    ivWitwen.Prozentsatz = null;
                }
                else if (ivWaisen != null)
                {
                    iv.Betrag = ivWaisen.Prozentsatz ?? iv.Betrag;
                    ivWaisen.Prozentsatz = null;
                }
            }
        }

        /// <summary>
        /// Writes the value into the field that currently marks the unit: Prozentsatz if it is set,
        /// else Betrag. For example, Prozentsatz 50 with wert 60 gives Prozentsatz 60. A null wert
        /// on the amount side becomes zero. On the percent side it clears Prozentsatz, after which
        /// Create reports Euro.
        /// </summary>
        public static void FuelleBipro<T>(decimal? wert, BT_Zusage zusage) where T : BT_Versorgung
        {
            if (zusage == null) return;
            var iv = zusage.Versorgung.OfType<T>().FirstOrDefault();
            var ivInvaliden = iv as BT_InvalidenVersorgung;
            var ivWitwen = iv as BT_WitwenVersorgung;
            var ivWaisen = iv as BT_WaisenVersorgung;
            if (ivInvaliden != null)
            {
                if (ivInvaliden.Prozentsatz.HasValue)
                {
                    ivInvaliden.Prozentsatz = wert;
                }
                else
                {
                    ivInvaliden.Betrag = wert ?? decimal.Zero;
                }
            }
            else if (ivWitwen != null)
            {
                if (ivWitwen.Prozentsatz.HasValue)
                {
                    ivWitwen.Prozentsatz = wert;
                }
                else
                {
                    ivWitwen.Betrag = wert ?? decimal.Zero;
                }
            }
            else if (ivWaisen != null)
            {
                if (ivWaisen.Prozentsatz.HasValue)
                {
                    ivWaisen.Prozentsatz = wert;
                }
                else
                {
                    ivWaisen.Betrag = wert ?? decimal.Zero;
                }
            }
        }

        #endregion
    }
}

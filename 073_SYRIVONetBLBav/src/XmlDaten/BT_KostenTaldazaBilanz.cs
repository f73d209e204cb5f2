/*
 * Holds a fixed table of cost parameters for three tariffs, each in a base variant and four
 * discounted variants K1 to K4, and builds display labels from an entry. Create looks up one entry
 * by the key of the given tariff info and by the variant. The private static properties build a
 * fresh object on every read, and Alle yields all fifteen of them in turn. An instance cannot
 * change after construction, since every setter is private. Labels combine the stored key and
 * variant, optionally followed by cost figures from balance data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    public class BT_KostenTaldazaBilanz
    {
        /// <summary>
        /// Replaces the "xx" placeholder in every tariff key, so TALDAZARxx01L is shown as NPFR2601L.
        /// </summary>
        private const Int32 Tarifgeneration = 26;

        /// <summary>
        /// Fixed at 200 for every tariff and variant; it is not part of the table and is not passed
        /// to the constructor.
        /// </summary>
        public decimal Stueckkosten { get { return 200; } }

        public decimal BetaE { get; private set; }

        public decimal GammaE { get; private set; }

        public decimal GammaR { get; private set; }

        public bool ProvisionSofort { get; private set; }

        private string Tarif { get; set; }

        private BT_EnumVarianteErweitert Variante { get; set; }

        /// <summary>
        /// Only the key of tarifInfo is kept, so Create and IstEinmalbeitrag compare strings, not
        /// info objects. The constructor is private, so instances come only from the table below.
        /// </summary>
        private BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo tarifInfo, BT_EnumVarianteErweitert variante, decimal betaE, decimal gammaE, decimal gammaR, bool apSofort)
        {
            Tarif = tarifInfo.Schluessel;
            Variante = variante;
            BetaE = betaE;
            GammaE = gammaE;
            GammaR = gammaR;
            ProvisionSofort = apSofort;
        }

        public static BT_KostenTaldazaBilanz Create(BT_TarifTaldazaBilanzInfo info, BT_EnumVarianteBasis variante)
        {
            // A null info yields null rather than an exception.
            if (info == null)
                return null;
            // SingleOrDefault returns null when no entry matches both key and variant, and it
            // throws if two entries in Alle share both, so each pair there must stay unique. Base
            // entries are stored with a null variant. For example, the key of TALDAZARxx02L with
            // K2 returns the entry whose BetaE is 2.
            var ergebnis = Alle().SingleOrDefault(x => x.Tarif == info.Schluessel && x.Variante == variante);
            return ergebnis;
        }

        /// <summary>
        /// The label is the tariff key with its generation filled in, plus a K1 to K4 suffix for
        /// discounted variants. For example, TALDAZARxx02L with K3 becomes NPFR2602LK3. The base
        /// variant gets no suffix.
        /// </summary>
        public string GetTarifstring()
        {
            string nachsatz = String.Empty;
            // Any variant other than K1 to K4, including the null of the base entries, leaves the
            // suffix empty.
            if (Variante == BT_EnumVarianteErweitert.RabattierterTarif_K1)
                nachsatz = "K1";
            else if (Variante == BT_EnumVarianteErweitert.RabattierterTarif_K2)
                nachsatz = "K2";
            else if (Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)
                nachsatz = "K3";
            else if (Variante == BT_EnumVarianteErweitert.RabattierterTarif_K4)
                nachsatz = "K4";
            
            // Replace changes every occurrence of xx in the key, not only the first.
            return Tarif.Replace("xx", Tarifgeneration.ToString()) + nachsatz;
        }

        /// <summary>
        /// Appends acquisition and administration costs from the balance data, formatted to two and
        /// one decimals respectively, as in "NPFR2601L (x/y)". When taldazaBilanz is null, only the
        /// plain label is returned.
        /// </summary>
        public string GetTarifstring(BT_TaldazaBilanzfoermig taldazaBilanz)
        {
            string ausgabe = GetTarifstring();
            if (taldazaBilanz != null)
                ausgabe += String.Format(" ({0}/{1})",
                    BT_AllgemeineFunktionen.KonvertToString(taldazaBilanz.Abschlusskosten, 2),
                    BT_AllgemeineFunktionen.KonvertToString(taldazaBilanz.Betreuungskosten, 1));
            return ausgabe;
        }

        /// <summary>
        /// Checks only the key, so all variants of TALDAZARxx01L, including K1 to K4, count as single
        /// premium.
        /// </summary>
        public bool IstEinmalbeitrag
        {
            get { return Tarif == BT_TarifTaldazaBilanzInfo.TALDAZARxx01L.Schluessel; }
        }

        #region Kosten

        /// <summary>
        /// Each entry passes BetaE, GammaE, GammaR and the immediate-commission flag in that
        /// constructor order. Within a tariff, BetaE falls from the base entry to K3; for
        /// TALDAZARxx01L it goes 3, 2, 1, 0.5.
        /// </summary>
        private static BT_KostenTaldazaBilanz TALDAZARxx01L
        {
            // Every read builds a new instance, so no two callers share one object.
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx01L, null, 3, (decimal) 1.5, 2, true); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx01LK1
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx01L, BT_EnumVarianteErweitert.RabattierterTarif_K1, 2, (decimal) 1.5, 2, true); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx01LK2
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx01L, BT_EnumVarianteErweitert.RabattierterTarif_K2, 1, (decimal) 1.5, 2, true); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx01LK3
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx01L, BT_EnumVarianteErweitert.RabattierterTarif_K3, (decimal) 0.5, (decimal) 1.5, 2, true); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx01LK4
        {
            // In every tariff, K4 is the only variant with GammaE 0 and GammaR 1; the base entry
            // and K1 to K3 use 1.5 and 2.
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx01L, BT_EnumVarianteErweitert.RabattierterTarif_K4, (decimal) 0.5, (decimal) 0.0, (decimal) 1.0, true); }
        }

        /// <summary>
        /// TALDAZARxx02L is the only tariff whose commission is not paid at once.
        /// </summary>
        private static BT_KostenTaldazaBilanz TALDAZARxx02L
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx02L, null, 4, (decimal) 1.5, 2, false); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx02LK1
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx02L, BT_EnumVarianteErweitert.RabattierterTarif_K1, 3, (decimal) 1.5, 2, false); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx02LK2
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx02L, BT_EnumVarianteErweitert.RabattierterTarif_K2, 2, (decimal) 1.5, 2, false); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx02LK3
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx02L, BT_EnumVarianteErweitert.RabattierterTarif_K3, (decimal) 0.5, (decimal) 1.5, 2, false); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx02LK4
        {
            // For TALDAZARxx02L and TALDAZARxx03L, K4 has a BetaE of 1.5, above the 0.5 of K3,
            // while for TALDAZARxx01L both K3 and K4 have 0.5.
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx02L, BT_EnumVarianteErweitert.RabattierterTarif_K4, (decimal) 1.5, (decimal) 0.0, (decimal) 1.0, false); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx03L
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx03L, null, 4, (decimal) 1.5, 2, true); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx03LK1
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx03L, BT_EnumVarianteErweitert.RabattierterTarif_K1, 3, (decimal) 1.5, 2, true); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx03LK2
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx03L, BT_EnumVarianteErweitert.RabattierterTarif_K2, 2, (decimal) 1.5, 2, true); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx03LK3
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx03L, BT_EnumVarianteErweitert.RabattierterTarif_K3, (decimal) 0.5, (decimal) 1.5, 2, true); }
        }

        private static BT_KostenTaldazaBilanz TALDAZARxx03LK4
        {
            get { return new BT_KostenTaldazaBilanz(BT_TarifTaldazaBilanzInfo.TALDAZARxx03L, BT_EnumVarianteErweitert.RabattierterTarif_K4, (decimal) 1.5, (decimal) 0.0, (decimal) 1.0, true); }
        }

        /// <summary>
        /// Lazy iterator: each enumeration, as in every Create call, runs all fifteen getters anew,
        /// because SingleOrDefault reads past the first match to check that it is unique. The order
        /// of the entries does not affect the lookup.
        /// </summary>
        private static IEnumerable<BT_KostenTaldazaBilanz> Alle()
        {
            yield return TALDAZARxx01L;
            yield return TALDAZARxx01LK1;
            yield return TALDAZARxx01LK2;
            yield return TALDAZARxx01LK3;
            yield return TALDAZARxx01LK4;
            yield return TALDAZARxx02L;
            yield return TALDAZARxx02LK1;
            yield return TALDAZARxx02LK2;
            yield return TALDAZARxx02LK3;
            yield return TALDAZARxx02LK4;
            yield return TALDAZARxx03L;
            yield return TALDAZARxx03LK1;
            yield return TALDAZARxx03LK2;
            yield return TALDAZARxx03LK3;
            yield return TALDAZARxx03LK4;
        }

        #endregion
    }
}

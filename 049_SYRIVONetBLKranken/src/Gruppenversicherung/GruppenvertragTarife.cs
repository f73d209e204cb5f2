/*
 * Decides which tariffs and tariff offerings a group contract allows. GetTarife fetches the
 * contract's permitted KV_TARIFE and falls back to every enum value when none are listed, so an
 * unconfigured group allows everything. The list-returning methods take a full catalogue of
 * offerings and keep those whose tariffs are all permitted. The Ist… checks ask instead whether at
 * least one tariff from a fixed set is permitted.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;


namespace SYRIVO.Net.BL.Kranken.Gruppenversicherung
{
    public static class GruppenvertragTarife
    {
        /// <summary>
        /// Built once from the enum when the class is initialized and returned as the shared
        /// fallback list.
        /// </summary>
        static readonly List<BT_Tarif.KV_TARIFE> AlleKvTarife = Enum.GetValues(typeof(BT_Tarif.KV_TARIFE)).Cast<BT_Tarif.KV_TARIFE>().ToList();

        private static List<BT_Tarif.KV_TARIFE> GetTarife(int gruppenVertragsNummer)
        {
            var tarifeDerGruppe = BT_GruppenvertragspartnerInfo.GetTarife(gruppenVertragsNummer);
            // Null and empty are treated alike: a group with no stored tariffs yields all
            // KV_TARIFE values and so passes every check below.
            return tarifeDerGruppe == null || tarifeDerGruppe.Count <= 0 ? AlleKvTarife : tarifeDerGruppe;
        }

        private static List<BT_InfoTarifBasis<T>> VersicherbareTarife<T>(int gruppenVertragsNummer, IEnumerable<BT_InfoTarifBasis<T>> tarife)
            where T : BT_InfoTarifBasis<T>, new()
        {
            var gruppenTarife = GetTarife(gruppenVertragsNummer);

            // An offering is kept only if every tariff in its Tarife list is permitted; e.g. with
            // the group allowing {TA, TS}, an offering with {TA, TS3} is dropped, while one with
            // an empty Tarife list is kept because All is true on an empty sequence.
            return tarife.Where(t => t.Tarife.All(gruppenTarife.Contains)).ToList();
        }

        public static List<BT_InfoTarifBasis<BT_AmbulantInfo>> AmbulanteErgaenzung(int gruppenVertragsNummer)
        {
            // Only offerings from AlleNeuen are considered, so other ambulant offerings are never
            // returned here.
            var alleAmbulantenTarife = BT_AmbulantInfo.AlleNeuen().ToList();

            return VersicherbareTarife(gruppenVertragsNummer, alleAmbulantenTarife);
        }

        public static List<BT_InfoTarifBasis<BT_StationaerInfo>> StationaereErgaenzung(int gruppenVertragsNummer)
        {
            var alleStationaerenTarife = BT_StationaerInfo.Alle().ToList();

            return VersicherbareTarife(gruppenVertragsNummer, alleStationaerenTarife);
        }

        public static IEnumerable<BT_InfoTarifBasis<BT_ZahnInfo>> ZahnersatzErgaenzung(int gruppenVertragsNummer, BT_KrankenProdukt produkt, int? alter = null)
        {
            // The catalogue depends on the product and the optional age, so the same group can get
            // different results.
            var alleZahnersatzTarife = BT_ZahnInfo.Liste(produkt, alter).ToList();

            return VersicherbareTarife(gruppenVertragsNummer, alleZahnersatzTarife);
        }

        /// <summary>
        /// Vollkostenprodukte, die in dieser Gruppe versicherbar sind
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_VollInfo>> VollKostenTarife(int gruppenVertragsNummer)
        {
            var allePassendenTarife = BT_VollInfo.Alle().ToList();

            return VersicherbareTarife(gruppenVertragsNummer, allePassendenTarife);

        }

        public static bool IstVollKostenVersicherbar(int gruppenVertragsNummer)
        {
            // True as soon as at least one full-cost offering survives the group filter.
            return VollKostenTarife(gruppenVertragsNummer).Any();
        }

        public static IEnumerable<BT_InfoTarifBasis<BT_VollInfo>> VollKostenTarifeNetto(int gruppenVertragsNummer)
        {
            var allePassendenTarife = BT_VollInfo.AlleNetto().ToList();

            return VersicherbareTarife(gruppenVertragsNummer, allePassendenTarife);
        }

        public static IEnumerable<BT_InfoTarifBasis<BT_StationaerInfo>> VollStationaer(int gruppenVertragsNummer)
        {
            var allePassendenTarife = BT_StationaerInfo.AlleVoll().ToList();

            return VersicherbareTarife(gruppenVertragsNummer, allePassendenTarife);
        }

        public static IEnumerable<BT_InfoTarifBasis<BT_StationaerInfo>> VollStationaerNetto(int gruppenVertragsNummer)
        {
            var allePassendenTarife = BT_StationaerInfo.AlleVollNetto().ToList();

            return VersicherbareTarife(gruppenVertragsNummer, allePassendenTarife);
        }

        public static IEnumerable<BT_InfoTarifBasis<BT_ZahnInfo>> VollZahn(int gruppenVertragsNummer)
        {
            var allePassendenTarife = BT_ZahnInfo.AlleVoll().ToList();
            return VersicherbareTarife(gruppenVertragsNummer, allePassendenTarife);
        }


        private static bool Ist1TarifVersicherbar(int gruppenVertragsNummer, IEnumerable<BT_Tarif.KV_TARIFE> tarife)
        {
            var gruppenTarife = GetTarife(gruppenVertragsNummer);
            // Unlike VersicherbareTarife this needs only one permitted tariff; e.g. a group
            // allowing only {TS4} makes IstTsVersicherbar true.
            return tarife.Any(t => gruppenTarife.Contains(t));
        }


        public static bool IstTarifVersicherbar(int gruppenVertragsNummer, BT_Tarif.KV_TARIFE tarif)
        {
            var gruppenTarife = GetTarife(gruppenVertragsNummer);
            return gruppenTarife.Contains(tarif);
        }

        public static bool IstTaVersicherbar(int gruppenVertragsNummer)
        {
            var gruppenTarife = GetTarife(gruppenVertragsNummer);

            // Same any-of test as Ist1TarifVersicherbar, written inline.
            var tas = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.TA1, BT_Tarif.KV_TARIFE.TA, BT_Tarif.KV_TARIFE.TA2, BT_Tarif.KV_TARIFE.TA3 };


            return tas.Any(ta => gruppenTarife.Contains(ta));
        }

        public static bool IstTsVersicherbar(int gruppenVertragsNummer)
        {
            var tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.TS, BT_Tarif.KV_TARIFE.TS3, BT_Tarif.KV_TARIFE.TS4, BT_Tarif.KV_TARIFE.TS5 };
            return Ist1TarifVersicherbar(gruppenVertragsNummer, tarife);
        }

        public static bool IstTfVersicherbar(int gruppenVertragsNummer)
        {
            var tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.TF, BT_Tarif.KV_TARIFE.TF2 };
            return Ist1TarifVersicherbar(gruppenVertragsNummer, tarife);
        }


        public static bool IstPflegeZusatzVersicherbar(int gruppenVertragsNummer)
        {
            // Evaluated left to right and stops at the first hit: PK7, then any of PP2–PP4, then
            // PN; each step fetches the group list again through GetTarife.
            return IstTarifVersicherbar(gruppenVertragsNummer, BT_Tarif.KV_TARIFE.PK7) || IstPtfVersicherbar(gruppenVertragsNummer) || IstTarifVersicherbar(gruppenVertragsNummer, BT_Tarif.KV_TARIFE.PN);
        }

        public static bool IstPtfVersicherbar(int gruppenVertragsNummer)
        {
            var tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.PP2, BT_Tarif.KV_TARIFE.PP3, BT_Tarif.KV_TARIFE.PP4 };
            return Ist1TarifVersicherbar(gruppenVertragsNummer, tarife);
        }

        public static bool IstPflegePflichtVersicherbar(int gruppenVertragsNummer)
        {
            var tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.PV169, BT_Tarif.KV_TARIFE.PV170 };
            return Ist1TarifVersicherbar(gruppenVertragsNummer, tarife);
        }

    }
}

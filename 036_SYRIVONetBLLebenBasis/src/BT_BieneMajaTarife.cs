/*
 * Builds preset insurance objects for the BieneMaja tariffs. Each static method creates a new
 * object with a fresh Guid ID and marks it as the main insurance. It also sets a product group and
 * a newly built attribute list, so callers can change the result without affecting later calls.
 * The two BT_ArbeitskraftAbsicherung builders differ only in name and attributes. The four
 * BT_Rente builders differ in attributes, payment mode, the nulling of Tarifstufe and
 * MitversichertePerson, and which AusVoreinstellungen flags they set.
 */
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BieneMajaTarife
    {
        /// <summary>
        /// Sets Art to Rente and Auspraegung to KomfortBU; its attributes include
        /// Aufschub_gestrecktes_Aufschubende, where Ibus has BU_Karenz instead.
        /// </summary>
        public static BT_ArbeitskraftAbsicherung Sbus()
        {
            var sbus = new BT_ArbeitskraftAbsicherung();
            sbus.Bezeichnung = "SBUxx00S";
            sbus.IstHauptversicherung = true;
            // A new Guid per call gives every built object its own ID, so objects from two calls
            // never share one.
            sbus.ID = System.Guid.NewGuid().ToString();
            sbus.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;
            sbus.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
            sbus.Produktgruppe = BT_ST_Produktgruppe.SachManipulieren_AS_BU;
            sbus.Produktattribut = new BT_List<BT_ST_Produktattribut>
                                                {
                                                    BT_ST_Produktattribut.BU_Steigerung,
                                                    BT_ST_Produktattribut.AS_BU_Tarifstufe,
                                                    BT_ST_Produktattribut.Aufschub_gestrecktes_Aufschubende
                                                };
            // Both AusVoreinstellungen flags are set to true, exactly as in Ibus.
            sbus.BeitragserhaltungsgarantieAusVoreinstellungen = true;
            sbus.BeitragsrueckgewaehrAusVoreinstellungen = true;
            return sbus;
        }

        /// <summary>
        /// Same setup as Sbus apart from the Bezeichnung and the attribute list, which carries
        /// BU_Karenz in place of Aufschub_gestrecktes_Aufschubende.
        /// </summary>
        public static BT_ArbeitskraftAbsicherung Ibus()
        {
            var sbus = new BT_ArbeitskraftAbsicherung();
            sbus.Bezeichnung = "IBUxx00S";
            sbus.IstHauptversicherung = true;
            sbus.ID = System.Guid.NewGuid().ToString();
            sbus.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;
            sbus.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
            sbus.Produktgruppe = BT_ST_Produktgruppe.SachManipulieren_AS_BU;
            sbus.Produktattribut = new BT_List<BT_ST_Produktattribut>
                                                {
                                                    BT_ST_Produktattribut.BU_Steigerung,
                                                    BT_ST_Produktattribut.BU_Karenz,
                                                    BT_ST_Produktattribut.AS_BU_Tarifstufe
                                                };
            sbus.BeitragserhaltungsgarantieAusVoreinstellungen = true;
            sbus.BeitragsrueckgewaehrAusVoreinstellungen = true;
            return sbus;
        }

        /// <summary>
        /// This is the only builder that sets a payment mode (Einmalig_6), and it sets none of the
        /// AusVoreinstellungen flags.
        /// </summary>
        public static BT_Rente EnkelSchutzBriefKonventionellerEinmalbeitrag()
        {
            var rente = new BT_Rente();
            rente.IstHauptversicherung = true;    // SG 093 SB = 0 / SG 294 SB = 1
            rente.ID = System.Guid.NewGuid().ToString();
            rente.Produktgruppe = BT_ST_Produktgruppe.Vorsorge;
            rente.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
            rente.Produktattribut = new BT_List<BT_ST_Produktattribut>
                                                {
                                                    BT_ST_Produktattribut.BU_Steigerung,
                                                    BT_ST_Produktattribut.BU_Erlebensfallrente,
                                                    BT_ST_Produktattribut.konventionell,
                                                    BT_ST_Produktattribut.Rendite_TESTBEST_R1,
                                                    BT_ST_Produktattribut.Aufschub_gestrecktes_Aufschubende
                                                };
            return rente;
        }

        /// <summary>
        /// Tarifstufe and MitversichertePerson are set to null explicitly, so the new object
        /// carries no tariff level and no co-insured person.
        /// </summary>
        public static BT_Rente JuniorSchutzBriefOhneVersorger()
        {
            var rente = new BT_Rente();
            rente.IstHauptversicherung = true;
            rente.ID = System.Guid.NewGuid().ToString();
            rente.Produktgruppe = BT_ST_Produktgruppe.Vorsorge;
            rente.Tarifstufe = null;
            rente.MitversichertePerson = null;
            // Unlike the variant with death benefit, this list has BU_Erlebensfallrente and
            // Rendite_TESTBEST_R1 but no BU_Ablebensversicherung.
            rente.Produktattribut = new BT_List<BT_ST_Produktattribut>
                                                {
                                                    BT_ST_Produktattribut.BU_Karenz,
                                                    BT_ST_Produktattribut.BU_Steigerung,
                                                    BT_ST_Produktattribut.BU_Erlebensfallrente,
                                                    BT_ST_Produktattribut.konventionell,
                                                    BT_ST_Produktattribut.Rendite_TESTBEST_R1
                                                };
            // Beitragserhaltungsgarantie and Dynamik come from presets here; the refund flag is
            // left unset.
            rente.BeitragserhaltungsgarantieAusVoreinstellungen = true;
            rente.DynamikAusVoreinstellungen = true;
            return rente;
        }

        /// <summary>
        /// Same as JuniorSchutzBriefOhneVersorger except the attribute list, which swaps
        /// BU_Erlebensfallrente and Rendite_TESTBEST_R1 for BU_Ablebensversicherung.
        /// </summary>
        public static BT_Rente JuniorSchutzBriefOhneVersorgerMitTodesfallleistung()
        {
            var rente = new BT_Rente();
            rente.IstHauptversicherung = true;
            rente.ID = System.Guid.NewGuid().ToString();
            rente.Produktgruppe = BT_ST_Produktgruppe.Vorsorge;
            rente.Tarifstufe = null;
            rente.MitversichertePerson = null;
            rente.Produktattribut = new BT_List<BT_ST_Produktattribut>
                                                {
                                                    BT_ST_Produktattribut.BU_Karenz,
                                                    BT_ST_Produktattribut.BU_Steigerung,
                                                    BT_ST_Produktattribut.konventionell,
                                                    BT_ST_Produktattribut.BU_Ablebensversicherung
                                                };
            rente.BeitragserhaltungsgarantieAusVoreinstellungen = true;
            rente.DynamikAusVoreinstellungen = true;
            return rente;
        }

        /// <summary>
        /// Adds konventionell_E_Versorger to the death-benefit attributes; Tarifstufe and
        /// MitversichertePerson are not touched, and no AusVoreinstellungen flag is set.
        /// </summary>
        public static BT_Rente JuniorSchutzBriefMitVersorger()
        {
            var rente = new BT_Rente();
            rente.IstHauptversicherung = true;
            rente.ID = System.Guid.NewGuid().ToString();
            rente.Produktgruppe = BT_ST_Produktgruppe.Vorsorge;
            rente.Produktattribut = new BT_List<BT_ST_Produktattribut>
                                                {
                                                    BT_ST_Produktattribut.BU_Karenz,
                                                    BT_ST_Produktattribut.BU_Steigerung,
                                                    BT_ST_Produktattribut.konventionell,
                                                    BT_ST_Produktattribut.BU_Ablebensversicherung,
                                                    BT_ST_Produktattribut.konventionell_E_Versorger
                                                };
            return rente;
        }
    }
}

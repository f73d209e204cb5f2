/*
 * Bundles the results of one search: the current Kennung plus lists of Rechte, Rollen, Depots,
 * Tarife, WerGibtFrei entries and StandardDepots. The constructor stores each argument as given,
 * and each property reads or replaces the field behind it. Because List is a reference type, the
 * object shares the caller's lists rather than holding copies.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

namespace SYRIVO.Net.BL.BenutzerverwaltungOF
{
    public class BT_Suchergebnis
    {
        private BT_Kennung m_AktuelleKennung;
        private List<IBT_Recht> m_AlleRechte;
        private List<IBT_Rolle> m_AlleRollen;
        private List<IBT_WergibtFrei> m_AlleWerGibtFrei;
        private List<BT_Depot> m_Depots;
        private List<IBT_Tarif> m_Tarife;
        private List<BT_StandardDepot> m_StandardDepots;

        /// <summary>
        /// All six list parameters have distinct element types, so swapping two positional
        /// arguments fails to compile. No argument is checked, so a null list is stored as null and
        /// only shows up when a caller reads it.
        /// </summary>
        public BT_Suchergebnis(
                    BT_Kennung aktuelleKennung,
                    List<IBT_Recht> alleRechte,
                    List<IBT_Rolle> alleRollen,
                    List<BT_Depot> alleDepots,
                    List<IBT_Tarif> alleTarife,
                    List<IBT_WergibtFrei> alleWerGibtFrei,
                List<BT_StandardDepot> alleStandardDepots)
        {
            this.m_AktuelleKennung = aktuelleKennung;
            this.m_AlleRechte = alleRechte;
            this.m_AlleRollen = alleRollen;
            this.m_AlleWerGibtFrei = alleWerGibtFrei;
            this.m_Depots = alleDepots;
            this.m_Tarife = alleTarife;
            this.m_StandardDepots = alleStandardDepots;
        }

        /// <summary>
        /// The setters allow any part to be replaced after construction. Changes made through a
        /// returned list also change this object's data.
        /// </summary>
        public BT_Kennung AktuelleKennung { get { return this.m_AktuelleKennung; } set { this.m_AktuelleKennung = value; } }
        public List<IBT_Recht> AlleRechte { get { return this.m_AlleRechte; } set { this.m_AlleRechte = value; } }
        public List<IBT_Rolle> AlleRollen { get { return this.m_AlleRollen; } set { this.m_AlleRollen = value; } }
        public List<IBT_WergibtFrei> AlleWerGibtFrei { get { return this.m_AlleWerGibtFrei; } set { this.m_AlleWerGibtFrei = value; } }
        /// <summary>
        /// AlleDepots and AlleTarife are backed by m_Depots and m_Tarife, whose names lack the Alle
        /// prefix.
        /// </summary>
        public List<BT_Depot> AlleDepots { get { return this.m_Depots; } set { this.m_Depots = value; } }
        public List<IBT_Tarif> AlleTarife { get { return this.m_Tarife; } set { this.m_Tarife = value; } }
        public List<BT_StandardDepot> AlleStandardDepots { get { return this.m_StandardDepots; } set { this.m_StandardDepots = value; } }
    }
}

/*
 * Describes a group of blocks. Each constructor runs the base constructor first and then replaces
 * the Standard ZusatzInfo with Gruppe. Elements are typed as BT_DruckInfoErweitert, so chart and
 * nested group objects fit as well, since they derive from it. Gruppenelemente is null until
 * AddGruppeelemente or the setter supplies a list.
 */
using System.Collections.Generic;

namespace SYRIVO.Net.DM.Druck
{
    /// <summary>
    /// Die Information der Daten die gedruckt werden sollen
    /// </summary>
    public class BT_DruckInfoGruppen : BT_DruckInfoErweitert
    {
        private List<BT_DruckInfoErweitert> m_mElementeListe;

        public BT_DruckInfoGruppen()
        {
            ZusatzInfo = BT_BausteinZusatzInfo.Gruppe;
        }

        public BT_DruckInfoGruppen(string _variantenId)
            : base(_variantenId)
        {            
            ZusatzInfo = BT_BausteinZusatzInfo.Gruppe;
        }

        public BT_DruckInfoGruppen(string _variantenId, List<BT_DruckVarWert> _variablenListe)
            : base(_variantenId, _variablenListe)
        {            
            ZusatzInfo = BT_BausteinZusatzInfo.Gruppe;
        }

        public List<BT_DruckInfoErweitert> Gruppenelemente
        {
            get { return m_mElementeListe; }
            set { m_mElementeListe = value; }
        }

        /// <summary>
        /// Creates the list even when the argument is null, and then ignores the null, so the list
        /// can end up empty rather than null.
        /// </summary>
        public void AddGruppeelemente(BT_DruckInfoErweitert _druckInfoErweitert)
        {
            if (m_mElementeListe == null)
            {
                m_mElementeListe = new List<BT_DruckInfoErweitert>();
            }
            if (_druckInfoErweitert != null)
            {
                m_mElementeListe.Add(_druckInfoErweitert);
            }
        }
    }
}

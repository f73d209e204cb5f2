/*
 * Stores a tariff's id, name and description exactly as passed to the constructor, with no checks,
 * so any of them may be null; all three are read-only afterwards.
 */
using System;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    public class BT_Tarif : Contracts.IBT_Tarif
    {

        #region private-Felder
        private Nullable<Int32> m_Id;
        private String m_Name;
        private String m_Beschreibung;
        #endregion

        public BT_Tarif(Nullable<Int32> id, String name, string beschreibung)
        {
            m_Id = id;
            m_Name = name;
            m_Beschreibung = beschreibung;
        }
        public Nullable<Int32> Id { get { return m_Id; } }
        public String Name { get { return m_Name; }  }

        public String Beschreibung { get { return m_Beschreibung; } }

    }
}

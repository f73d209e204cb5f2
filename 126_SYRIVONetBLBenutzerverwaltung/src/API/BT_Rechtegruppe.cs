/*
 * Wraps a database Rechtegruppen row as a read-only object. The constructor copies Name and
 * Beschreibung once, so later changes to the row are not seen here. Rechte is built on first read
 * by holeRechte and kept in m_Rechte, so every later read returns that same list. As written,
 * holeRechte returns a new empty list.
 */
using System;
using System.Collections.Generic;
using DBEntities = SYRIVO.Net.DB;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    internal class BT_Rechtegruppe : Contracts.IBT_Rechtegruppe
    {
         #region private-Felder
        private String m_Name;
        private String m_Beschreibung;
        private List<Contracts.IBT_Recht> m_Rechte;
        #endregion    

          #region Konstruktor
        /// <summary>
        /// A null rechtegruppe throws a NullReferenceException as soon as its Name is read.
        /// </summary>
        internal BT_Rechtegruppe(DBEntities.Rechtegruppen rechtegruppe)
        {
            m_Name = rechtegruppe.Name;
            m_Beschreibung = rechtegruppe.Beschreibung;
        }
            #endregion

        #region IBT_Rechtegruppe-Members
        /// <summary>
        /// Frei wählbare Bezeichnung der Rolle
        /// </summary>
        public String Name { get { return m_Name; }   }

        /// <summary>
        /// Beschreibungstext zur Rolle - optional
        /// </summary>
        public String Beschreibung { get { return m_Beschreibung; }  }


        public List<Contracts.IBT_Recht> Rechte
        {
            get
            {
                if (m_Rechte == null)
                {
                    m_Rechte = holeRechte();
                }
                return m_Rechte;
            }

        }

        #endregion

        #region private Methoden

        private List<Contracts.IBT_Recht> holeRechte()
        {
            List<Contracts.IBT_Recht> rechtliste = new List<Contracts.IBT_Recht>();
            return rechtliste;
        }
        #endregion
    }
}

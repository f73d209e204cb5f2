using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    /// <summary>
    /// Recht, welches zugewiesen werden kann.
    /// </summary>
    public class BT_Recht : SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_Recht
    {
        #region Interne Variablen

        /// <summary>
        /// Every field except m_RechtVorhanden is set only in the constructor. Nothing shown ever
        /// assigns m_RechtVorhanden, so RechtVorhanden stays null.
        /// </summary>
        private Nullable<int> m_Id;
        private string m_Name;
        private string m_Beschreibung;
        private bool m_StandardRecht;
        private Nullable<bool> m_RechtVorhanden;
        private string m_BTplusName;
        private Nullable<int> m_BTplusId;
        private List<SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_WergibtFrei> m_WergibtFrei;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor zum Anlegen eines Rechtes, welches z.B. innerhalb einer Rolle verwendet wird.
        /// </summary>
        /// <param name="id">ID des Rechts.</param>
        /// <param name="name">Name des Rechts.</param>
        /// <param name="beschreibung">Beschreibung des Rechts.</param>
        /// <param name="standardRecht">Standardrecht</param>
        /// <param name="btplusName">SYRIVO+ Name.</param>
        /// <param name="btplusId">SYRIVO+ Id.</param>
        /// <param name="wergibtFreie">IEnumerable mit Rechten, welche frei verteilt werden dürfen.</param>
        public BT_Recht(Nullable<int> id, string name, string beschreibung, bool standardRecht, string btplusName, Nullable<int> btplusId, IEnumerable<SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_WergibtFrei> wergibtFreie = null)
        {
            m_Id = id;
            m_Name = name;
            m_Beschreibung = beschreibung;
            m_StandardRecht = standardRecht;
            m_BTplusName = btplusName;
            m_BTplusId = btplusId;
            // A null wergibtFreie leaves m_WergibtFrei null, which makes the WergibtFrei getter
            // load it on first access. Any non-null sequence is copied into a list here, even an
            // empty one, so no load happens later for it.
            if (wergibtFreie != null)
                m_WergibtFrei = wergibtFreie.ToList();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Die ID des Rechtsobjektes.
        /// </summary>
        public Nullable<int> Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// Der Name des Rechts.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Die Beschreibung des Rechts.
        /// </summary>
        public string Beschreibung
        {
            get { return m_Beschreibung; }
        }

        /// <summary>
        /// Speichert, ob das Recht ein Standardrecht ist.
        /// Standardrecht bedeutet hierbei, dass dieses Recht bei einem Anwender immer vorhanden
        /// sein muss.
        /// </summary>
        public bool StandardRecht
        {
            get { return m_StandardRecht; }
        }

        /// <summary>
        /// Über diese Eigenschaft kann man einsehen, ob dem Recht in einer Rolle eingecheckt wurde.
        /// </summary>
        public Nullable<bool> RechtVorhanden
        {
            get { return m_RechtVorhanden; }
        }

        /// <summary>
        /// Der Name des SYRIVO+ Rechts, welches auf das SYRIVO.NET-Recht zurückgeführt wird.
        /// </summary>
        public string BTplusName
        {
            get { return m_BTplusName; }
        }

        /// <summary>
        /// Die SYRIVO+ Id, welche für das Lesen von den Records verwendet wird.
        /// </summary>
        public Nullable<int> BTplusId
        {
            get { return m_BTplusId; }
        }



        /// <summary>
        /// Enthält Infos, welche Rechte bei einem durch das aktuelle Recht verteilt werden dürfen.
        /// </summary>
        public List<SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_WergibtFrei> WergibtFrei
        {
            get
            {
                // The list is loaded lazily and then cached. The check is not locked, so
                // concurrent first reads may each create a BT_Benutzerverwaltung and call
                // WerGibtFrei. Callers get the cached list itself, and changes they make to it
                // persist.
                if (m_WergibtFrei == null)
                {
                    m_WergibtFrei = this.holeWergibtFrei();
                }
                return m_WergibtFrei;
            }
        }

        #endregion

        #region Help-Funktionen

        private List<SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_WergibtFrei> holeWergibtFrei()
        {
            // The new list is replaced by the result of WerGibtFrei straight away. If that call
            // returns null, the getter tries the load again on its next access.
            List <SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_WergibtFrei> lst = new List<Contracts.IBT_WergibtFrei>();
            BT_Benutzerverwaltung metBV = new BT_Benutzerverwaltung();
            // m_Id may be null here.
            lst = metBV.WerGibtFrei(this.m_Id);

            return lst;
        }

        #endregion
    }
}

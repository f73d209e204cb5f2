/*
 * Holds one role as a business object. Identity, validity and version data come in through the
 * constructor, while rights, depots and tariffs are either handed in by the caller or loaded
 * lazily on first read. Each lazy getter checks its backing field for null, calls the matching
 * private hole method and caches the result, so later reads return that same list. The hole
 * methods for depots, tariffs and rights each create a new BT_Benutzerverwaltung and query it by
 * m_Id. Rechtegruppen and Kennungen never query and start as empty lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    public class BT_Rolle : Contracts.IBT_Rolle
    {
        #region private-Felder
        private Nullable<Int32> m_Id;
        private String m_Name;
        private String m_Bezeichnung;
        private String m_Beschreibung;
        private String m_Zielgruppe;
        private String m_Status;
        private Nullable<DateTime> m_GueltigAb;
        private Nullable<DateTime> m_GueltigBis;
        /// <summary>
        /// Holds a DateTime?, filled from the constructor's version argument and changeable through
        /// Versionsnummer.
        /// </summary>
        private Nullable<DateTime> m_Versionsnummer;
        private String m_Ersteller;
        private List<Contracts.IBT_Kennung> m_Kennungen;
        private List<Contracts.IBT_Depot> m_Depots;
        private List<Contracts.IBT_Tarif> m_Tarife;
        private List<Contracts.IBT_Rechtegruppe> m_Rechtegruppen;
        private List<Contracts.IBT_Recht> m_Rechte;
        #endregion

        #region Konstruktor
        /// <summary>
        /// A null rechte, depots or tarife leaves its field null, so the getter loads it by m_Id on
        /// first read. An empty but non-null sequence is kept as an empty list, and no load
        /// happens: passing new IBT_Recht[0] makes Rechte return an empty list without calling
        /// HoleRechteByRolle. Beschreibung and Zielgruppe are not set here and stay null until
        /// their setters run.
        /// </summary>
        public BT_Rolle(Nullable<Int32> id, String name, string bezeichnung, string ersteller, IEnumerable<Contracts.IBT_Recht> rechte
            , IEnumerable<Contracts.IBT_Depot> depots, IEnumerable<Contracts.IBT_Tarif> tarife
            , Nullable<DateTime>  gueltigAb,Nullable<DateTime> gueltigBis,string status, Nullable<DateTime> version)
        {
            m_Id = id;
            m_Name = name;
            m_Bezeichnung = bezeichnung;
            m_Ersteller = ersteller;

            // ToList builds a new list, so later changes to the caller's sequence do not reach
            // this role, though the element objects themselves are shared.
            if (rechte != null){m_Rechte = rechte.ToList();}
            if (depots != null) { m_Depots = depots.ToList(); }
            if (tarife != null) { m_Tarife = tarife.ToList(); }
            m_GueltigAb = gueltigAb;
            m_GueltigBis = gueltigBis;
            m_Status = status;
            m_Versionsnummer = version;
        }
        #endregion

        #region IBT_Rolle-Members
        /// <summary>
        /// Primärschlüssel der Rolle
        /// </summary>
        public Nullable<Int32> Id { get { return m_Id; } }

        /// <summary>
        /// Frei wählbare Bezeichnung der Rolle
        /// </summary>
        public String Name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// Sprechender Name zur Rolle
        /// </summary>
        public String Bezeichnung { get { return m_Bezeichnung; } }

        /// <summary>
        /// Beschreibungstext zur Rolle - optional
        /// </summary>
        public String Beschreibung { get { return m_Beschreibung; } set { m_Beschreibung = value; } }

        /// <summary>
        /// Text mit der Zielgruppe für die diese Rolle ist
        /// </summary>
        public String Zielgruppe { get { return m_Zielgruppe; } set { m_Zielgruppe = value; } }

        /// <summary>
        /// Datum der Gültigkeit der Rolle
        /// </summary>
        public Nullable<DateTime> GueltigAb { get { return m_GueltigAb; } set { m_GueltigAb = value; } }

        /// <summary>
        /// Datum des Ablaufs der Rolle
        /// </summary>
        public Nullable<DateTime> GueltigBis { get { return m_GueltigBis; } set { m_GueltigBis = value; } }

        /// <summary>
        /// Kennung der Version der Rolle
        /// </summary>
        public Nullable<DateTime> Versionsnummer { get { return m_Versionsnummer; } set { m_Versionsnummer = value; } }

        /// <summary>
        /// Name des erstellenden Benutzers
        /// </summary>
        public String Ersteller { get { return m_Ersteller; } }

        /// <summary>
        /// derzeitiger Status der Rolle
        /// </summary>
        public String Status { get { return m_Status; } set { m_Status = value; } }

        public List<Contracts.IBT_Recht> Rechte
        {
            get
            {
                // The load runs only while m_Rechte is null; if the query returns null, the field
                // stays null and the next read queries again.
                if (m_Rechte == null)
                {
                    m_Rechte = holeRechte();
                }
                return m_Rechte;
            }

        }

        public List<Contracts.IBT_Tarif> Tarife
        {
            get
            {
                if (m_Tarife == null)
                {
                    m_Tarife = holeTarife();
                }
                return m_Tarife;
            }

        }

        public List<Contracts.IBT_Rechtegruppe> Rechtegruppen {
            get
            {
                // holeRechtegruppen returns a new empty list, so the first read stores an empty
                // list and callers that add to it change the cached instance.
                if (m_Rechtegruppen == null)
                {
                    m_Rechtegruppen = holeRechtegruppen();
                }
                return m_Rechtegruppen;
            }
            }

        public List<Contracts.IBT_Kennung> Kennungen {
            get {
                // Never loaded from BT_Benutzerverwaltung: the first read creates and stores an
                // empty list, so items added by callers stay on this instance.
                return m_Kennungen ?? (m_Kennungen = new List<Contracts.IBT_Kennung>());
            }
        }
        #endregion
        /// <summary>
        /// Follows the same load-once pattern as Rechte and Tarife, using holeDepots.
        /// </summary>
        public List<Contracts.IBT_Depot> Depots
        {
            get
            {
                if (m_Depots == null)
                {
                    m_Depots = holeDepots();
                }
                return m_Depots;
            }

        }
        #region private Methoden
        private List<Contracts.IBT_Depot> holeDepots()   
        {
            List<Contracts.IBT_Depot> depotliste = new List<Contracts.IBT_Depot>();
            BT_Benutzerverwaltung bv = new BT_Benutzerverwaltung();
            // Each call constructs its own BT_Benutzerverwaltung; a null m_Id is passed through
            // unchanged to HoleDepotsByRolle.
            return bv.HoleDepotsByRolle(m_Id);
        }

        private List<Contracts.IBT_Tarif> holeTarife()
        {
            List<Contracts.IBT_Tarif> tariflist = new List<Contracts.IBT_Tarif>();
            BT_Benutzerverwaltung bv = new BT_Benutzerverwaltung();
            // Same path as holeDepots, asking HoleTarifeByRolle with this role's m_Id.
            return bv.HoleTarifeByRolle(m_Id);
        }

        private List<Contracts.IBT_Recht> holeRechte()
        {
            List<Contracts.IBT_Recht> rechtliste = new List<Contracts.IBT_Recht>();
            BT_Benutzerverwaltung bv = new BT_Benutzerverwaltung();
            // Same path as holeDepots, asking HoleRechteByRolle with this role's m_Id.
            return bv.HoleRechteByRolle(m_Id);
        }

        private List<Contracts.IBT_Rechtegruppe> holeRechtegruppen()
        {
            List<Contracts.IBT_Rechtegruppe> rglist = new List<Contracts.IBT_Rechtegruppe>();
            return rglist;
        }
        #endregion
    }
}

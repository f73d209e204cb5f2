namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    using System.Collections.Generic;
    using System.Linq;

    using DB = SYRIVO.Net.DB;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

    /// <summary>
    /// Beschreisbung einer klasse die im API genutzt wird
    /// auf die ein user login kann
    /// </summary>
    public class BT_Kennung : IBT_Kennung
    {
        /// <summary>
        /// holeRechte stores its result here, separate from m_Rechte, which the Rechte getter fills
        /// from the return value.
        /// </summary>
        private List<IBT_Recht> m_rechte;

        /// <summary>
        /// PK in der Datenbank
        /// </summary>
        private int? m_Id;

        /// <summary>
        /// der Benutzername, kann unter anderem die Shortcuts enthalten
        /// </summary>
        private string m_Kennung;

        private string m_Beschreibung;

        /// <summary>
        /// Status der Kennung
        /// </summary>
        private string m_Status;

        /// <summary>
        /// Null means the roles are not loaded yet. An empty list is kept as loaded and is not
        /// fetched again.
        /// </summary>
        private List<IBT_Rolle> m_Rollen;

        private List<IBT_Recht> m_Rechte;

        private List<IBT_KennungZuFreigabe> m_KennungZuFreigabe;
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="id">die PK</param>
        /// <param name="kennung">der Username</param>
        /// <param name="_beschreibung">Bezeichnung</param>
        /// <param name="_status">den Status</param>
        internal BT_Kennung(int? id, string kennung, string _beschreibung, string _status)
        {
            this.m_Id = id;
            this.m_Kennung = kennung;
            this.m_Beschreibung = _beschreibung;
            this.m_Status = _status;
        }

        /// <summary>
        /// Konstruktor mit Rollen, Rechten und Freigaben
        /// </summary>
        internal BT_Kennung(int? id, string kennung, string _beschreibung, string _status, List<IBT_Rolle> rollen, List<IBT_Recht> rechte, List<IBT_KennungZuFreigabe> kennungZuFreigabe)
        {
            this.m_Id = id;
            this.m_Kennung = kennung;
            this.m_Beschreibung = _beschreibung;
            this.m_Status = _status;
            this.m_Rollen = rollen;
            this.m_Rechte = rechte;
            this.m_KennungZuFreigabe = kennungZuFreigabe;
        }

        /// <summary>
        /// Konstruktor mit einer Rolle und Freigaben
        /// </summary>
        public BT_Kennung(int? id, string kennung, string _beschreibung, string _status, IBT_Rolle rolle, IEnumerable<IBT_KennungZuFreigabe> _freigaben)
        {
            this.m_Id = id;
            this.m_Kennung = kennung;
            this.m_Beschreibung = _beschreibung;
            this.m_Status = _status;
            this.m_Rollen = new List<IBT_Rolle> { rolle };
            // A null _freigaben throws an ArgumentNullException from ToList.
            this.m_KennungZuFreigabe = _freigaben.ToList();
        }

        /// <summary>
        ///  die PK
        /// </summary>
        public int? Id
        {
            get
            {
                return this.m_Id;
            }
        }

        /// <summary>
        /// der Benutzername, kann unter anderem die Shortcuts enthalten
        /// </summary>
        public string Kennung
        {
            get
            {
                return this.m_Kennung;
            }
        }

        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Beschreibung
        {
            get
            {
                return this.m_Beschreibung;
            }
        }

        /// <summary>
        /// Status der Kennung
        /// </summary>
        public string Status
        {
            get
            {
                return this.m_Status;
            }

            set
            {
                this.m_Status = value;
            }
        }

        public List<IBT_Rolle> Rollen
        {
            get
            {
                //// Rollen nachladen, falls die Liste noch leer ist...
                if (m_Rollen == null)
                {
                    // Lazy load: this fetches the whole Kennung again by its name. The first
                    // access can therefore hit the database, and it fails if that lookup returns
                    // null.
                    this.m_Rollen = this.HoleRollen();
                }

                return m_Rollen;
            }
        }

        public List<IBT_Recht> Rechte
        {
            get
            {
                //// Wie vorher aber halt mit Rechten...
                if (m_Rechte == null)
                {
                    // This fetches the Kennung again by name, the same way HoleRollen does.
                    m_Rechte = holeRechte();
                }

                return m_Rechte;
            }
        }

        public List<IBT_KennungZuFreigabe> Freigaben
        {
            get
            {
                //// Wie vorher aber halt mit Freigaben...
                if (m_KennungZuFreigabe == null)
                {
                    // The approvals are fetched by Id rather than by name.
                    this.m_KennungZuFreigabe = this.holeFreigaben();
                }

                return this.m_KennungZuFreigabe;
            }
        }

        #region privated Methoden
        ///<summary>
        /// Holt die Rollen einer Kennung
        ///</summary>
        private List<IBT_Rolle> HoleRollen()
        {
            BT_Benutzerverwaltung x = new BT_Benutzerverwaltung();    
            IBT_Kennung k = x.HoleKennung(this.m_Kennung);

            this.m_Rollen = k.Rollen;

            return this.m_Rollen;
        }

        ///<summary>
        /// Holt die Rechte einer Kennung
        ///</summary>
        private List<IBT_Recht> holeRechte()
        {
            BT_Benutzerverwaltung x = new BT_Benutzerverwaltung();
            IBT_Kennung k = x.HoleKennung(this.m_Kennung);

            this.m_rechte = k.Rechte;

            return this.m_rechte;
        }

        /// <summary>
        /// Holt die Freigaben einer Kennung
        /// </summary>
        private List<IBT_KennungZuFreigabe> holeFreigaben()
        {
            BT_Benutzerverwaltung x = new BT_Benutzerverwaltung();
            return x.HoleFreigabenByKennung(this.m_Id);
        }
        #endregion

    }
}

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Logging;

    /// <summary>
    /// Repräsentiert einen Benutzer im System.
    /// </summary>
    internal class BT_Benutzer : IBT_Benutzer
    {
        /// <summary>
        /// die Fremdnummer aus der DB
        /// </summary>
        private string m_Fremdnummer = null;

        /// <summary>
        /// der echte Vorname als Redundanz
        /// </summary>
        private string m_Vorname = null;

        /// <summary>
        /// der wahre Name
        /// </summary>
        private string m_Nachname = null;

        /// <summary>
        /// Bezeichnung unter der ein Benutzer anhand der Fremdnummer im System geführt wird 
        /// Meist Users Domainenname oder der Anmeldename im SYRIVO (kümmert sich aber keinen Dreck drum, ist das was der Entwickler wünscht
        /// </summary>
        private string m_Bezeichnung = null;

        /// <summary>
        /// die Kennung für das CMP-SYstem oder das BTPlus-System
        /// </summary>
        private IBT_Kennung m_Kennung;

        /// <summary>
        /// Identifikation des Benutzers
        /// </summary>
        private IBT_Agenturnummer m_Agenturnummer;

        /// <summary>
        /// zugeordnete Rollen mit ihren Rechten, Depots/Tarifen und WergibtFreis Personen
        /// </summary>
        private List<IBT_Rolle> m_Rollen = null;

        /// <summary>
        /// alle Rechte eines Benutzers die über seine Rollen erreichbar sind
        /// </summary>
        private List<IBT_Recht> m_Rechte = null;

        /// <summary>
        /// alle Depots eines Benutzers die über seine Rollen erreichbar sind
        /// </summary>
        private List<IBT_Depot> m_Depot = null;

        /// <summary>
        /// alle Tarife eines Benutzers die über seine Rollen erreichbar sind
        /// </summary>
        private List<IBT_Tarif> m_Tarife = null;

        /// <summary>
        /// Alle BTPlusId's des Users auf die ein Zugriff lauf seiner Rollen/Rechte erfolgen kann
        /// </summary>
        private List<int> m_BTplusIds;

        /// <summary>
        /// Alle BTPlusNamen des Users auf die ein Zugriff, laut seiner Rollen/Rechte erfolgen kann
        /// </summary>
        private List<string> m_BTplusNamen;

        #region Konstruktoren

        /// <summary>
        /// Only the three lists are created, since no Kennung is set yet; Rechte, Depots, Tarife
        /// and the BTplus lists stay empty until a Kennung is given and the object is built again.
        /// </summary>
        internal BT_Benutzer()
        {
            this.ladeKomplettenBenutzer();
        }

        /// <summary>
        /// Konstruktor mit den Personendaten
        /// </summary>
        internal BT_Benutzer(string Fremdnummer, string Vorname, string Nachname, string bezeichnung)
        {
            this.m_Fremdnummer = Fremdnummer;
            this.m_Vorname = Vorname;
            this.m_Nachname = Nachname;
            this.m_Bezeichnung = bezeichnung;
            this.ladeKomplettenBenutzer();
        }

        /// <summary>
        /// This is the only constructor that fills rights, depots and tariffs, because
        /// ladeKomplettenBenutzer derives them from the Kennung and its roles.
        /// </summary>
        internal BT_Benutzer(IBT_Kennung _kennung)
        {
            this.m_Kennung = _kennung;
            this.ladeKomplettenBenutzer();
        }

        #endregion

        #region Properties zum Lesen auf Eigenschaften
        /// <summary>
        /// Gets die Agenturnummer des Benutzers
        /// </summary>
        public IBT_Agenturnummer Agenturnummer
        {
            get
            {
                return m_Agenturnummer;
            }
        }
        /// <summary>
        /// Gets die Fremdnummer
        /// </summary>
        public string Fremdnummer
        {
            get
            {
                return m_Fremdnummer;
            }
        }

        /// <summary>
        /// Gets den Vornamen
        /// </summary>
        public string Vorname
        {
            get
            {
                return m_Vorname;
            }
        }

        /// <summary>
        /// Gets den Nachnamen
        /// </summary>
        public string Nachname
        {
            get
            {
                return m_Nachname;
            }
        }

        public IBT_Kennung Kennung
        {
            get
            {
                return m_Kennung;
            }
        }

        /// <summary>
        /// Gets die Rollen des Benutzers
        /// </summary>
        public List<IBT_Rolle> Rollen
        {
            get
            {
                return m_Rollen;
            }
        }

        /// <summary>
        /// Gets die Rechte des Benutzers
        /// </summary>
        public List<IBT_Recht> Rechte
        {
            get
            {
                return this.m_Rechte;
            }
        }

        /// <summary>
        /// Gets die Tarife des Benutzers
        /// </summary>
        public List<IBT_Tarif> Tarife
        {
            get
            {
                return this.m_Tarife;
            }
        }

        /// <summary>
        /// Gets die Depots des Benutzers
        /// </summary>
        public List<IBT_Depot> Depots
        {
            get
            {
                return this.m_Depot;
            }
        }

        public List<int> BTplusIds
        {
            get { return m_BTplusIds; }
        }

        /// <summary>
        /// Alle BTPlusNamen des Users auf die ein Zugriff, laut seiner Rollen/Rechte erfolgen kann
        /// </summary>
        public List<string> BTplusNamen
        {
            get { return m_BTplusNamen; }
        }
        #endregion

        #region public Methoden
        /// <summary>
        /// Prüft ob ein zu erfragendes ein User mit übergebenen namen hat 
        /// </summary>
        /// <param name="zuErfragendesRecht">das Recht nach dem gefragt wird </param>
        /// <returns>true wenn das Recht (im Zusammenhang mit einer aktiven Rolle vorhanden ist)</returns>
        public bool IstRechtVorhanden(string zuErfragendesRecht)
        {
            // A null or empty name is never a right, so the check fails before the list is
            // searched.
            if (string.IsNullOrEmpty(zuErfragendesRecht))
            {
                return false;
            }

            if (Rechte == null)
            {
                return false;
            }

            // The comparison is ordinal and case sensitive, and an entry whose Name is null throws
            // here.
            if (Rechte.Any(recht => recht.Name.Equals(zuErfragendesRecht)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Prüft ob ein zu erfragendes ein User mit übergebenen namen hat 
        /// </summary>
        /// <param name="zuErfragenderTarif">der Name des Tarifes nach dem gefragt wird </param>
        /// <returns>true wenn der Tarif vorhanden (im Zusammenhang mit einer aktiven Rolle vorhanden ist)</returns>
        public bool IstTarifVorhanden(string zuErfragenderTarif)
        {
            if (string.IsNullOrEmpty(zuErfragenderTarif))
            {
                return false;
            }

            if (Tarife == null)
            {
                return false;
            }

            // Tariff names are matched exactly, in the same way as rights.
            if (Tarife.Any(_tarif => _tarif.Name.Equals(zuErfragenderTarif)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the reference is replaced; Rechte, Depots, Tarife and the BTplus lists keep the
        /// values derived from the previous Kennung.
        /// </summary>
        public void SetzeKennung(IBT_Kennung _kennung)
        {
            this.m_Kennung = _kennung;
        }

        /// <summary>
        /// Serialisiert alle Rechte (Id, Name) für ein Session In Memory Transfer
        /// </summary>
        /// <param name="_trennzeichen">das Trennzeichen für die Sassion-serialisierung</param>
        /// <returns>den serialisierten Rechte als String</returns>
        public string SerialisiereRechte(char _trennzeichen = '#')
        {
            // Format per right: Id, "$", Name, then the separator, with a separator after every
            // entry. Example: rights (1, "lesen") and (7, "schreiben") give
            // "1$lesen#7$schreiben#".
            string _rechteBeladen = "";

            // No right gives an empty string, which DeserialisiereRechte reads back as an empty
            // list.
            foreach (IBT_Recht recht in this.Rechte)
            {
                _rechteBeladen += recht.Id + "$" + recht.Name + _trennzeichen;
            }

            return _rechteBeladen;
        }

        /// <summary>
        /// Deseriailisiert alle Rechte aus einem übergebenen String in die Rechte Instanz
        /// </summary>
        /// <param name="_rechte">den serialisierten String</param>
        /// <param name="_trennzeichen">das Trennzeichen bestimmt in welchem Format die Rechte übergeben werden. der Statndard ist #
        /// AnwendungsBeispiel: "1$tolleRecht1#12345$tolleRecht2#1234$tolleRecht3#......"'
        /// </param>
        public void DeserialisiereRechte(string _rechte, char _trennzeichen = '#')
        {
            try
            {
                // The list is cleared before the input is checked, so a null, empty or broken text
                // leaves the user with no rights, or only with those added before the failure.
                this.Rechte.Clear();

                if (string.IsNullOrEmpty(_rechte))
                {
                    return;
                }

                // The trailing separator written by SerialisiereRechte leaves an empty last part,
                // which the whitespace check skips.
                string[] _rechtesplitted = _rechte.Split(_trennzeichen);

                foreach (string _rechtPart in _rechtesplitted)
                {
                    if (!string.IsNullOrWhiteSpace(_rechtPart))
                    {
                        // Only the first two parts after the split are used, so a name that
                        // contains "$" is cut off at that character.
                        string[] _idRechtsplitter = _rechtPart.Split('$');

                        // A part with no numeric id makes Parse throw; the catch below turns that
                        // into a BT_Exception.
                        int? id = int.Parse(_idRechtsplitter[0]);

                        // Restored rights carry only Id and Name. BTplus data, the default flag
                        // and approvers are not stored in the text, so they are lost here.
                        this.Rechte.Add(new API.BT_Recht(id, _idRechtsplitter[1], null, false, null, null, new List<IBT_WergibtFrei>()));
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a missing "$" that makes the index go out of range, is
                // reported as this one message and the original exception is dropped.
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Keine gültigen Rechte übergeben "));
            }
        }
        #endregion
        #region private Methoden

        /// <summary>
        /// The lists are rebuilt on every call, so results never pile up from an earlier load.
        /// </summary>
        private void ladeKomplettenBenutzer()
        {
            this.m_Rollen = new List<IBT_Rolle>();
            this.m_Rechte = new List<IBT_Recht>();
            this.m_Depot = new List<IBT_Depot>();
            m_Tarife = new List<IBT_Tarif>();

            if (this.m_Kennung != null)
            {
                IBT_Rolle aktuelleRolle = null;

                // Rollen holds every role of the Kennung, valid or not. Only the selected role
                // below adds rights, depots and tariffs.
                m_Rollen.AddRange(m_Kennung.Rollen);

                // Each role is cast to the concrete BT_Rolle; any other IBT_Rolle in the list
                // throws an InvalidCastException.
                foreach (API.BT_Rolle rolle in m_Kennung.Rollen)
                {
                    if (ZeitlichGueltig(rolle))
                    {
                        // //Grundsätzlich wird immer die neueste Rolle gewählt
                        if (aktuelleRolle != null)
                        {
                            // A later valid role replaces the current one unless the current one
                            // has a version that is at least as high. Example: versions 3 then 5
                            // pick 5; 5 then 3 keep 5; if the current version is null, the next
                            // valid role always replaces it.
                            if (aktuelleRolle.Versionsnummer != null && !(aktuelleRolle.Versionsnummer < rolle.Versionsnummer))
                            {
                                continue;
                            }
                        }

                        aktuelleRolle = rolle;
                    }
                }

                // //Rechte/Depots/Tarife die der Kennung zugeordnet sind heißen nur Rechte/Depots/Tarife 
                // //Rechte/Depots/Tarife die über eine Rolle vergeben werden werden an die Rollen geschrieben
                if (aktuelleRolle != null)
                {
                    // Only the single selected role adds rights, depots and tariffs. If no role is
                    // valid today, all three stay empty.
                    this.m_Rechte.AddRange(aktuelleRolle.Rechte);
                    this.m_Depot.AddRange(aktuelleRolle.Depots);
                    this.m_Tarife.AddRange(aktuelleRolle.Tarife);
                }

                // Rights given directly to the Kennung are always added, whether or not a role is
                // valid. Duplicates of role rights are not removed.
                this.m_Rechte.AddRange(this.m_Kennung.Rechte);
            }

            // //BTplus IDs holen
            if (this.BTplusIds == null)
            {
                m_BTplusIds = new List<int>();
            }

            if (this.BTplusNamen == null)
            {
                m_BTplusNamen = new List<string>();
            }

            // //ACHTUNG die BTPlusIds/namen kommen aus den Rechten
            foreach (IBT_Recht recht in m_Rechte.Where(recht => recht.BTplusId != null))
            {
                if (recht.BTplusId != null)
                {
                    if (!m_BTplusIds.Contains((int)recht.BTplusId))
                    {
                        this.m_BTplusIds.Add(recht.BTplusId.Value);
                    }
                }

                if (!string.IsNullOrWhiteSpace(recht.BTplusName))
                {
                    if (!m_BTplusNamen.Contains(recht.BTplusName))
                    {
                        this.m_BTplusNamen.Add(recht.BTplusName);
                    }
                }
            }
        }
        #endregion

        #region Hilfsfunktionen

        /// <summary>
        /// Ob zeitlich gültig 
        /// </summary>
        /// <param name="rolle">
        /// Die zu prüfende Rolle
        /// </param>
        /// <returns>
        /// bool </returns>
        public static bool ZeitlichGueltig(BT_Rolle rolle)
        {
            bool _aktiv = true;

            if (rolle == null)
            {
                throw new ArgumentNullException("rolle");
            }

            // A role with no start date counts as never valid, whatever its end date.
            if (rolle.GueltigAb != null)
            {
                // The comparison uses the date of today, so a role starting today is already
                // valid.
                if (rolle.GueltigAb.Value > DateTime.Today)
                {
                    _aktiv = false;
                }
            }
            else
            {
                _aktiv = false;
            }

            if (rolle.GueltigBis != null)
            {
                // A role ending today is still valid on that day and drops out from the next day
                // on. A missing end date means the role does not expire.
                if (rolle.GueltigBis.Value < DateTime.Today)
                {
                    _aktiv = false;
                }
            }
            return _aktiv;
        }

        #endregion
    }
}

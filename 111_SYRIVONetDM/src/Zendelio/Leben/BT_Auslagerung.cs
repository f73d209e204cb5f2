using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    #region BT_AUSLAGERUNG
    /// <summary>
    /// Daten zur Auslagerung einer Versorgungsverpflichtung.
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlType(TypeName = "Auslagerung", Namespace = BT_Konstanten.NamespaceNvgLeben)]
    public class BT_Auslagerung : BT_Objekt
    {
        #region Variablen

        /// <summary>
        /// Backing fields carry XmlIgnore so only the public properties below define the XML and
        /// data-contract shape.
        /// </summary>
        [XmlIgnore]
        private bool? m_AuslagerungRaldator;
        [XmlIgnore]
        private BT_ST_FinanzierungTaldaza? m_AuslagerungTaldaza;
        [XmlIgnore]
        private BT_FinanzierungRaldator m_FinanzierungRaldator;
        [XmlIgnore]
        private BT_FinanzierungTaldaza m_FinanzierungTaldaza;
        [XmlIgnore]
        private BT_PastService m_PastService;
        [XmlIgnore]
        private BT_ST_Uebertragungsvariante? m_Variante;
        [XmlIgnore]
        private BT_Uebertragung m_UebertragungPastService;
        [XmlIgnore]
        private BT_Uebertragung m_UebertragungFutureService;


        #endregion


        /// <summary>
        /// Versucht, das Past-Service zurückzugeben.
        /// </summary>
        /// <param name="neuAnlegen">Ist dieser Parameter wahr, wird ein neues Objekt angelegt, falls keins vorhanden ist, ansonsten wird null zurückgegeben, falls kein Objekt vorhanden ist.</param>
        /// <returns>Rückgabe des Past-Service.</returns>
        public BT_PastService GetPastService(Boolean neuAnlegen)
        {
            // Creation happens only on request; with neuAnlegen false a missing PastService yields
            // null and the object is left unchanged.
            if (neuAnlegen && PastService==null)
            {
                PastService = new BT_PastService();
            }
            return PastService;
        }

        /// <summary>
        /// Prüft, ob PastService ausgelagert wird oder nicht.
        /// </summary>
        /// <returns></returns>
        public Boolean HatAuslagerungPastService()
        {
            // True as soon as any one of the six past-service benefit kinds (old age, invalidity,
            // widow's) goes to either TALDAZA or RALDATOR; a null UebertragungPastService makes every check
            // false.
            return HatUebertragungPsAlterTaldaza() || HatUebertragungPsAlterRaldator() || HatUebertragungPsInvalidenTaldaza() || HatUebertragungPsInvalidenRaldator() 
                || HatUebertragungPsWitwenTaldaza() || HatUebertragungPsWitwenRaldator();
        }

        /// <summary>
        /// Prüft, ob FutureService ausgelagert wird oder nicht.
        /// </summary>
        /// <returns></returns>
        public Boolean HatAuslagerungFutureService()
        {
            // Future service is only ever checked against the RALDATOR; no TALDAZA target is tested for
            // future-service transfers.
            return HatUebertragungFsAlterRaldator() || HatUebertragungFsInvalidenRaldator() || HatUebertragungFsWitwenRaldator();
        }

        /// <summary>
        /// Prüft, ob die Auslagerung auf die RALDATOR vorhanden ist.
        /// </summary>
        /// <returns></returns>
        public Boolean HatPastServiceAufRaldator()
        {
            // AuslagerungRaldator is nullable, so comparing with true treats null like false; a missing
            // FinanzierungRaldator also yields false rather than throwing.
            if (AuslagerungRaldator == true && FinanzierungRaldator!=null)
            {
                // Only the two scopes that include past service count here; FutureService alone
                // does not, unlike in HatFutureServiceAufRaldator.
                if (FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.PastUndFutureService
                    || FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.RestPastUndFutureService)
	            {
                    return true;
	            }
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob die Auslagerung auf die RALDATOR vorhanden ist.
        /// </summary>
        /// <returns></returns>
        public Boolean HatFutureServiceAufRaldator()
        {
            // Same preconditions as HatPastServiceAufRaldator: AuslagerungRaldator must be exactly true and
            // FinanzierungRaldator must be set.
            if (AuslagerungRaldator == true && FinanzierungRaldator!=null)
            {
                // Every scope that includes future service counts, so this is true whenever
                // HatPastServiceAufRaldator is true, plus for FutureService alone.
                if (FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.PastUndFutureService
                    || FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.RestPastUndFutureService
                    || FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.FutureService)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gibt den Übertragungstermin zurück. Null falls es einen nicht gibt.
        /// </summary>
        /// <returns></returns>
        public DateTime? GetUebertragungstermin()
        {
            // The transfer date is taken from the past-service record's AnwartschaftPer; without a
            // PastService there is no date.
            if (PastService != null)
            {
                return PastService.AnwartschaftPer_DateTime;
            }
            return null;
        }

        /// <summary>
        /// Rückgabe der FinanzierungPastService auf den TALDAZA.
        /// </summary>
        /// <returns></returns>
        public BT_ST_FinanzierungPastService? GetFinanzierungPastServiceTaldaza()
        {
            if (FinanzierungTaldaza != null)
            {
                return FinanzierungTaldaza.FinanzierungPastService;
            }
            return null;
        }

        /// <summary>
        /// Rückgabe der FinanzierungPastService auf den RALDATOR.
        /// </summary>
        /// <returns></returns>
        public BT_ST_FinanzierungPastService? GetFinanzierungPastServiceRaldator()
        {
            if (FinanzierungRaldator != null)
            {
                return FinanzierungRaldator.FinanzierungPastService;
            }
            return null;
        }

        /// <summary>
        /// Rückgabe des Umfangs der laufenden Zuwendung für den RALDATOR.
        /// </summary>
        /// <returns></returns>
        public BT_ST_UmfangLaufendeZuwendung? GetUmfangLaufendeZuwendung() 
        {
            // Null-safe shortcut: yields null both when FinanzierungRaldator is missing and when its
            // LaufendeZuwendung is unset.
            return ( FinanzierungRaldator != null && FinanzierungRaldator.LaufendeZuwendung != null ?  FinanzierungRaldator.LaufendeZuwendung : null );
        }

        /// <summary>
        /// Gibt das Objekt "Uebertragung" zurück, je nachdem ob es sich um past oder future service handelt.
        /// </summary>
        /// <param name="istPastService">Flagge ob past (true) oder future (false).</param>
        /// <returns>Übertragungsobjekt.</returns>
        public BT_Uebertragung GetUebertragung(Boolean istPastService)
        {
            // Unlike GetPastService this always creates the requested transfer object if absent,
            // so calling it changes the object and never returns null.
            if (istPastService)
            {
                if (UebertragungPastService==null)
                {
                    UebertragungPastService = new BT_Uebertragung();
                } 
                return UebertragungPastService;
            }
            else
            {
                if (UebertragungFutureService==null)
                {
                    UebertragungFutureService = new BT_Uebertragung();
                } 
                return UebertragungFutureService;
            }
        }

        /// <summary>
        /// Prüft, ob eine Auslagerung auf den TALDAZA vorhanden ist.
        /// </summary>
        /// <returns></returns>
        public bool HatAuslagerungTaldaza()
        {
            // Without a Variante no TALDAZA outsourcing is reported, whatever the transfer objects
            // say.
            if (Variante != null)
            {
                // Full outsourcing and the complete TALDAZA transfer count on their own; the
                // individual variant counts only if at least one past-service benefit is routed to
                // the TALDAZA. Future service is not consulted for the TALDAZA.
                if (Variante == BT_ST_Uebertragungsvariante.Vollauslagerung
                    || Variante == BT_ST_Uebertragungsvariante.UebertragungDesKompletten_TALDAZA
                    || (Variante == BT_ST_Uebertragungsvariante.Individuell
                        && UebertragungPastService !=null
                        && (UebertragungPastService.Alter == BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA
                            || UebertragungPastService.Invaliden == BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA
                            || UebertragungPastService.Witwen == BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA
                            ) 
                        )
                   )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine Auslagerung auf den RALDATOR vorhanden ist.
        /// </summary>
        /// <returns></returns>
        public bool HatAuslagerungRaldator()
        {
            if (Variante != null)
            {
                // For the RALDATOR the individual variant also counts future-service transfers, so
                // either past or future routing of any benefit kind to the RALDATOR is enough.
                if (Variante == BT_ST_Uebertragungsvariante.Vollauslagerung
                    || Variante == BT_ST_Uebertragungsvariante.UebertragungDesKompletten_RALDATOR
                    || (Variante == BT_ST_Uebertragungsvariante.Individuell
                        && (
                            (UebertragungPastService != null
                                && (UebertragungPastService.Alter == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR
                                    || UebertragungPastService.Invaliden == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR
                                    || UebertragungPastService.Witwen == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR))
                            || (UebertragungFutureService != null
                                && (UebertragungFutureService.Alter == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR
                                    || UebertragungFutureService.Invaliden == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR
                                    || UebertragungFutureService.Witwen == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR))
                           )
                        )
                    )
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Prüft, ob eine PastService-Altersrente auf den TALDAZA übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungPsAlterTaldaza()
        {
            if (UebertragungPastService!=null && UebertragungPastService.Alter==BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine PastService-Altersrente auf den RALDATOR übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungPsAlterRaldator()
        {
            if (UebertragungPastService!=null && UebertragungPastService.Alter==BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine PastService-InvalidenRente auf den TALDAZA übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungPsInvalidenTaldaza()
        {
            if (UebertragungPastService!=null && UebertragungPastService.Invaliden==BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine PastService-InvalidenRente auf den RALDATOR übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungPsInvalidenRaldator()
        {
            if (UebertragungPastService!=null && UebertragungPastService.Invaliden==BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine PastService-WitwenRente auf den TALDAZA übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungPsWitwenTaldaza()
        {
            if (UebertragungPastService!=null && UebertragungPastService.Witwen==BT_ST_Uebertragung.UebertragungAufDenTALDAZA_TALDAZA)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine PastService-WitwenRente auf den RALDATOR übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungPsWitwenRaldator()
        {
            if (UebertragungPastService!=null && UebertragungPastService.Witwen==BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine FutureService-Altersrente auf den RALDATOR übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungFsAlterRaldator()
        {
            if (UebertragungFutureService!=null && UebertragungFutureService.Alter == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine FutureService-InvalidenRente auf den RALDATOR übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungFsInvalidenRaldator()
        {
            if (UebertragungFutureService!=null && UebertragungFutureService.Invaliden == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob eine FutureService-WitwenRente auf den RALDATOR übertragen wird.
        /// </summary>
        /// <returns></returns>
        public bool HatUebertragungFsWitwenRaldator()
        {
            if (UebertragungFutureService!=null && UebertragungFutureService.Witwen == BT_ST_Uebertragung.UebertragungAufDieRALDATOR_RALDATOR)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gibt TaldazaBilanzfoermig zurück.
        /// </summary>
        /// <param name="neuAnlegen"></param>
        /// <returns></returns>
        public BT_TaldazaBilanzfoermig GetTaldazaBilanzfoermig(bool neuAnlegen = false)
        {
            // Returns null when nothing exists and neuAnlegen is false; with neuAnlegen true any
            // missing link in FinanzierungTaldaza -> TaldazaBilanzfoermig is created and attached to this
            // object.
            BT_TaldazaBilanzfoermig ret = null;

            if (FinanzierungTaldaza != null && FinanzierungTaldaza.TaldazaBilanzfoermig != null)
            {
                ret = FinanzierungTaldaza.TaldazaBilanzfoermig;
            }
            else if (neuAnlegen)
            {
                // FinanzierungTaldaza may already exist with an empty TaldazaBilanzfoermig, so each level
                // is checked separately and an existing FinanzierungTaldaza is kept.
                if (FinanzierungTaldaza == null)
                {
                    FinanzierungTaldaza = new BT_FinanzierungTaldaza();
                }

                if (FinanzierungTaldaza.TaldazaBilanzfoermig == null)
                {
                    FinanzierungTaldaza.TaldazaBilanzfoermig = new BT_TaldazaBilanzfoermig();
                }
                ret = FinanzierungTaldaza.TaldazaBilanzfoermig;
            }

            return ret;
        }

        #region Konstruktoren

        /// <summary>
        /// Standard - Konstruktor
        /// </summary>
        public BT_Auslagerung() { }

        /// <summary>
        /// Konstruktor zum Initialisieren.
        /// </summary>
        /// <param name="_initFlag">Soll Initialisiert werden</param>
        public BT_Auslagerung(Boolean _initFlag) : base(_initFlag)
        {
            // The base constructor receives the flag too; this class's own defaults are only set
            // when the flag is true.
            if(_initFlag) Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Flag, das besagt, ob eine versicherungsförmige Lösung (Raldator) nach §10a EStG in Anspruch genommen wird.
        /// </summary>
        [XmlElement(ElementName = "AuslagerungRaldator", IsNullable = true, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [DataMember]
        public bool? AuslagerungRaldator
        {
            get { return m_AuslagerungRaldator; }
            set { m_AuslagerungRaldator = value; }
        }

        /// <summary>
        /// Angabe, ob eine Auslagerung auf den PensionsFonds (TALDAZA) vorgesehen ist.
        /// </summary>
        [XmlElement(ElementName = "AuslagerungTaldaza", IsNullable = true, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [DataMember]
        public BT_ST_FinanzierungTaldaza? AuslagerungTaldaza
        {
            get { return m_AuslagerungTaldaza; }
            set { m_AuslagerungTaldaza = value; }
        }

        /// <summary>
        /// Finanzierung der Versorgung des Personenkreises in der Auslagerung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FinanzierungRaldator", IsNullable = false, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [BT_NichtOeffentlich]
        public BT_FinanzierungRaldator FinanzierungRaldator
        {
            get { return m_FinanzierungRaldator; }
            set { m_FinanzierungRaldator = value; }
        }

        /// <summary>
        /// Finanzierung der Versorgung des Personenkreises in der Auslagerung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FinanzierungTaldaza", IsNullable = false, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [BT_NichtOeffentlich]
        public BT_FinanzierungTaldaza FinanzierungTaldaza
        {
            get { return m_FinanzierungTaldaza; }
            set { m_FinanzierungTaldaza = value; }
        }

        /// <summary>
        /// Past-Service-Leistung der Versorgung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "PastService", IsNullable = false, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [BT_NichtOeffentlich]
        public BT_PastService PastService
        {
            get { return m_PastService; }
            set { m_PastService = value; }
        }

        /// <summary>
        /// Angabe zur Varianten der Übertragung.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Variante", IsNullable = true, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        public BT_ST_Uebertragungsvariante? Variante
        {
            get { return m_Variante; }
            set { m_Variante = value; }
        }

        /// <summary>
        /// Übertragungen der Past-Service-Leistungen.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "UebertragungPastService", IsNullable = false, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [BT_NichtOeffentlich]
        public BT_Uebertragung UebertragungPastService
        {
            get { return m_UebertragungPastService; }
            set { m_UebertragungPastService = value; }
        }

        /// <summary>
        /// Übertragungen der Future-Service-Leistungen.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "UebertragungFutureService", IsNullable = false, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [BT_NichtOeffentlich]
        public BT_Uebertragung UebertragungFutureService
        {
            get { return m_UebertragungFutureService; }
            set { m_UebertragungFutureService = value; }
        }
        #endregion

        #region Initialisierung

        /// <summary>
        /// Initialisierung
        /// </summary>
        public override void Initialize()
        {
            // Every nested object is built with its own init flag, so their defaults apply too;
            // Variante and AuslagerungTaldaza stay null.
            AuslagerungRaldator = false;
            FinanzierungTaldaza = new BT_FinanzierungTaldaza(true);
            // BT_PastService(true) sets a preset date and present value, so a freshly initialized
            // outsourcing already reports a transfer date through GetUebertragungstermin.
            PastService = new BT_PastService(true);
            FinanzierungRaldator = new BT_FinanzierungRaldator(true);
            UebertragungFutureService = new BT_Uebertragung(true);
            UebertragungPastService = new BT_Uebertragung(true);
		}
        #endregion
    }
    #endregion
}

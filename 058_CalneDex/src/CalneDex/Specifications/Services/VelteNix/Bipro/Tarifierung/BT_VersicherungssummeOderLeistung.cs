#pragma warning disable 1591

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung
{
    /// <summary>Versicherungssumme bzw. Leistung</summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute()]
    [global::System.Xml.Serialization.XmlType(TypeName="VersicherungssummeOderLeistung", Namespace="http://www.bipro.net/namespace/tarifierung")]
    public class BT_VersicherungssummeOderLeistung : CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein.BT_Objekt
    {
        
        /// <summary>
        /// Backing field for ArtID. It gets a value only from the copying constructor's mapping
        /// chain or from the property setter; otherwise it keeps the field type's default value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        private CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis m_ArtID;
        
        /// <summary>
        /// Backing field for Wert. Null means no amount was supplied, and the copying constructor
        /// passes a null source Wert straight through.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        private global::System.Nullable<decimal> m_Wert;
        
        /// <summary>
        /// Backing field for Waehrung. It stays null unless the source had a currency whose name
        /// also exists in the target enum, or a caller sets it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        private global::System.Nullable<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Waehrungsschluessel> m_Waehrung;
        
        /// <summary>
        /// Backing field for Auszahlungsweise. It follows the same rule as Waehrung: it stays null
        /// when the source has no value or the name conversion fails.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        private global::System.Nullable<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Zahlungsweise> m_Auszahlungsweise;

        /// <summary>
        /// Parameterless constructor for the XML and data-contract serializers and for callers that
        /// fill the properties themselves. It sets nothing, so Wert stays null until Initialize or
        /// the setter assigns it.
        /// </summary>
        public BT_VersicherungssummeOderLeistung()
        {
        }

            
        /// <summary>
        /// creates an instance of this class by setting all props from the datamodel
        /// </summary>
        public BT_VersicherungssummeOderLeistung(SYRIVO.Net.DM.Bipro.Tarifierung.BT_VersicherungssummeOderLeistung _vsolDM)
        {
            // A null source gives an empty object, not an exception: all four properties keep
            // their defaults. Only the base class constructor has run at this point.
            if (_vsolDM == null)
                return;

            // ArtID is checked for null before any comparison, so a missing ArtID in the source
            // leaves this ArtID untouched. Waehrung, Auszahlungsweise and Wert are still copied
            // below, because their handling is outside this block.
            if (_vsolDM.ArtID != null)
            {
                // The chain tests the source ArtID against each known member in turn, and the
                // first equal member decides the target value. Every branch maps a source member
                // to the target member with the same name. There is no final else, so a source
                // value that matches no branch leaves ArtID at its current default. When a member
                // is added to either side, a matching branch must be added here, or that value is
                // silently dropped.
                if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung)
                {
                    // Each assignment picks the member with the same name from the CalneDex Basis
                    // type. The mapping is therefore one to one by name, not by underlying value.
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Erlebensfallleistung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Erlebensfallleistung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummePersonenschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummePersonenschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummeSachschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummeSachschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummeVermoegensschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummeVermoegensschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTod)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTod;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTagegeld)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTagegeld;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeKrankenhaustagegeld)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeKrankenhaustagegeld;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeAnzahlPlaetze)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeAnzahlPlaetze;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeSachschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeSachschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeVermoegensschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeVermoegensschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenSachschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenSachschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeSachVermoegensschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeSachVermoegensschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenSachVermoegensschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenSachVermoegensschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Erstrisikosumme)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Erstrisikosumme;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeGleitenderNeuwert)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeGleitenderNeuwert;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeNeuwert)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeNeuwert;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeZeitwert)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeZeitwert;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Progression)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Progression;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbInvaliditaetsgrad)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbInvaliditaetsgrad;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.RentenzahlungBisAlter)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.RentenzahlungBisAlter;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.EinmaligeLeistungBeiVollinvaliditaet)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.EinmaligeLeistungBeiVollinvaliditaet;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KrankentagegeldNachAmbulanterOP)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KrankentagegeldNachAmbulanterOP;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbTag)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbTag;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KrankenhaustagegeldMitGenesungsgeld)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.KrankenhaustagegeldMitGenesungsgeld;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Blindenmonatsrente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Blindenmonatsrente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.ErweiterteGliedertaxe)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.ErweiterteGliedertaxe;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Kurtagegeld)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Kurtagegeld;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe1)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe1;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe2)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe2;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe3)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe3;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Werkstattbindung)
                {
                    // This is the last Basis member in the chain. The branches after it compare
                    // against the Zendelio Erweitert source members instead of the SYRIVO Basis
                    // ones.
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Werkstattbindung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabstaette)
                {
                    // From here on, the source is compared with members of the Zendelio Erweitert
                    // type and the target gets the same-named CalneDex Erweitert member. These are
                    // assigned to the same ArtID property whose type is the Basis type. The C#
                    // compiler therefore has to accept each Erweitert member as assignable to that
                    // Basis type, so both groups of values can travel through the single ArtID
                    // element.
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabstaette;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungFreiesKapital)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungFreiesKapital;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZumWiederbeschaffungswert)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZumWiederbeschaffungswert;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZuGemeinenWert)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZuGemeinenWert;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZumNeuwertWiederbeschaffungswert)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZumNeuwertWiederbeschaffungswert;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BruchteilBetriebseinrichtung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.BruchteilBetriebseinrichtung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BruchteilVorraete)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.BruchteilVorraete;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorGesamt)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorGesamt;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorInvestmentBasis)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorInvestmentBasis;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Kapitalwert)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.Kapitalwert;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteKapitalabfindungHVP)
                {
                    // HVP here and VP elsewhere are kept exactly as named in the source and target
                    // members. Mapping stays name for name.
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteKapitalabfindungHVP;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GesamteHinterbliebenenrente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GesamteHinterbliebenenrente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeginnAbrufphase)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeginnAbrufphase;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GesamteRenteBeginnAbrufphase)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GesamteRenteBeginnAbrufphase;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteEndeAbrufphase)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteEndeAbrufphase;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GesamteRenteEndeAbrufphase)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GesamteRenteEndeAbrufphase;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblauf)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblauf;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblaufOhneZulagen)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblaufOhneZulagen;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteTeilEA)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteTeilEA;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.UeberschussBeiAblauf)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.UeberschussBeiAblauf;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Gewinnrente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.Gewinnrente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.WertBUAbsicherung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.WertBUAbsicherung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.SummeTeilauszahlungenGesamt)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.SummeTeilauszahlungenGesamt;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteTodesfallleistungZweiteVP)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteTodesfallleistungZweiteVP;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.JaehrlicheBeitragssumme)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.JaehrlicheBeitragssumme;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_VP2)
                {
                    // The underscore forms, such as PoliceTod_VP2 and PoliceTod_Rumpfjahr, are
                    // separate members from PoliceTod. Each has its own branch, and no prefix
                    // matching is done.
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_VP2;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_Rumpfjahr)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_Rumpfjahr;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Rendite_Prozentsatz)
                {
                    // Rendite_Prozentsatz goes through the same ArtID property as the money
                    // amounts. Whatever it holds is still stored in the single decimal Wert below,
                    // with no scaling.
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.Rendite_Prozentsatz;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.DeckungssummeTaetigkeitsschaden)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.DeckungssummeTaetigkeitsschaden;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr)
                {
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr;
                }
                else if (_vsolDM.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege)
                {
                    // This is the final branch. If nothing matched up to here, the chain ends
                    // without assigning, and the constructor continues with Waehrung.
                    this.ArtID = CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege;
                }
            }
            
            // The currency is converted only when the nullable source holds a value. A null source
            // currency leaves Waehrung null, which serializes as a nil element.
            if (_vsolDM.Waehrung.HasValue)
            {
                // Temporary target for TryParse. Its value is used only when TryParse returns
                // true.
                CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Waehrungsschluessel _BTFWaehrung;
                
                // The conversion goes by name. The source enum value is turned into its member
                // name with ToString and parsed as a member of the CalneDex enum. For example, a
                // source member named X becomes the target member named X. The overload used
                // matches names case-sensitively. If the source holds a number that is not a
                // defined member, ToString yields digits such as "7", and Enum.TryParse accepts
                // numeric strings, so the target gets the value 7 even if it defines no such
                // member. A name missing from the target makes TryParse return false, and Waehrung
                // stays null without an error.
                if (System.Enum.TryParse<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Waehrungsschluessel>(_vsolDM.Waehrung.Value.ToString(), out _BTFWaehrung))
                {
                    // This runs only on a successful parse, so a failed conversion never
                    // overwrites a Waehrung that was already set.
                    this.Waehrung = _BTFWaehrung;
                }
            }
            
            // The payout mode follows the same name-based pattern as the currency. A source
            // without a value leaves Auszahlungsweise null.
            if (_vsolDM.Auszahlungsweise.HasValue)
            {
                CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Zahlungsweise _BTFAuszahlungsweise;
                
                // The source member name is parsed into the CalneDex Zahlungsweise enum. A name
                // the target does not know is dropped silently, and undefined numeric values pass
                // through as numbers, exactly as with Waehrung above.
                if (System.Enum.TryParse<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Zahlungsweise>(_vsolDM.Auszahlungsweise.Value.ToString(), out _BTFAuszahlungsweise))
                {
                    this.Auszahlungsweise = _BTFAuszahlungsweise;
                }
            }
            // Wert is copied unconditionally and without conversion or rounding, so a null source
            // value gives a null Wert. The line comes after the enum conversions, but it does not
            // depend on them.
            this.Wert = _vsolDM.Wert;
        }
        
        /// <summary>
        /// The setter does no checks, so any value is accepted. IsNullable=true makes XmlSerializer
        /// write a null value as an element marked xsi:nil="true" rather than leaving the element
        /// out. The DataMember attribute includes the property in data-contract serialization under
        /// the property name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
        public CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis ArtID
        {
            get
            {
                return this.m_ArtID;
            }
            set
            {
                this.m_ArtID = value;
            }
        }
        
        /// <summary>
        /// The amount uses the decimal type, so values such as 1.99 keep their exact scale through
        /// serialization. A null Wert is written as a nil element because of IsNullable=true.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Wert", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
        public global::System.Nullable<decimal> Wert
        {
            get
            {
                return this.m_Wert;
            }
            set
            {
                this.m_Wert = value;
            }
        }
        
        /// <summary>
        /// The currency is stored as a nullable enum. XML carries the member name, and the setter
        /// accepts any value of the enum type, including undefined numeric ones that the copying
        /// constructor can produce.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Waehrung", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
        public global::System.Nullable<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Waehrungsschluessel> Waehrung
        {
            get
            {
                return this.m_Waehrung;
            }
            set
            {
                this.m_Waehrung = value;
            }
        }
        
        /// <summary>
        /// The payout mode uses the Zahlungsweise enum under the element name Auszahlungsweise.
        /// Null is written as a nil element, and the setter performs no validation.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="Auszahlungsweise", IsNullable=true, Namespace="http://www.bipro.net/namespace/tarifierung")]
        public global::System.Nullable<CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen.BT_ST_Zahlungsweise> Auszahlungsweise
        {
            get
            {
                return this.m_Auszahlungsweise;
            }
            set
            {
                this.m_Auszahlungsweise = value;
            }
        }

        /// <summary>
        /// Overrides the base class hook and only sets Wert. None of the constructors shown calls
        /// it, so a new or copied object keeps its Wert until Initialize runs. If it is called
        /// after the copying constructor, the copied Wert is replaced even when it was set. The
        /// decimal constructor takes the low, middle and high 32-bit parts, a sign flag and a
        /// scale: 199 with scale 2 gives 199 / 10^2 = 1.99, stored with two decimal places. ArtID,
        /// Waehrung and Auszahlungsweise are left as they were.
        /// </summary>
        public override void Initialize()
        {
            
            //Default for optional value "Wert" to "1.99"
            this.Wert = new decimal(199, 0, 0, false, 2);
            
        }
    }
}

#pragma warning restore 1591

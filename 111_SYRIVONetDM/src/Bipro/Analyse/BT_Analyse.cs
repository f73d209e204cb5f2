/*
 * Holds a customer's analysis data as a business transaction that can be written to XML and data
 * contracts, and offers helpers that link property items to roles in the analysis data. Property
 * objects (BT_Immobilie) live in the shared Gegenstand list. The analysis data returned by
 * GetAnalyseDaten stores only role entries that carry the same GegenstandID, so each lookup goes
 * from role to ID to item through GetGegenstand. The Set methods and the create-on-demand Get
 * methods keep both sides in step: they give an item a new GUID when it has none, add it to
 * Gegenstand and then add a matching role entry. Removal paths delete only the item.
 * GetGeplanterNeubau prunes the roles left behind when it reads them, and the rented-property
 * queries skip entries that do not resolve to a BT_Immobilie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Xml;
using System.Xml.Linq;
namespace SYRIVO.Net.DM.Bipro.Analyse
{
    /// <summary>
    /// Die Analyse beinhaltet alle Anlassdaten (Selbstauskunft) des Kunden.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Analyse", Namespace="http://www.bipro.net/namespace/analyse")]
    public class BT_Analyse : SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang
    {
        
        /// <summary>
        /// The backing fields are marked XmlIgnore so that XmlSerializer writes only the public
        /// properties below. The two list fields start as null and are created the first time their
        /// properties are read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand> m_Gegenstand;
        
        [System.Xml.Serialization.XmlIgnore()]
        private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> m_Partner;
        
        [System.Xml.Serialization.XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler m_VermittlerAnalyse;
        
        [System.Xml.Serialization.XmlIgnore()]
        private bool? m_EinwilligungInformationsanfrage;
        
        [System.Xml.Serialization.XmlIgnore()]
        private bool? m_TelefonwerbungErwuenscht;
        
        [System.Xml.Serialization.XmlIgnore()]
        private bool? m_MailwerbungErwuenscht;
        
        /// <summary>
        /// These enums are nullable so that an unset signature method can be told apart from every
        /// enum value; their properties write null as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Unterschriftsverfahren? m_Unterschriftsverfahren;
        
        [System.Xml.Serialization.XmlIgnore()]
        private SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ElektronischeUnterschriftArt? m_ElektronischeUnterschriftArt;
        
        [System.Xml.Serialization.XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag m_TechnischeAntragsdaten;
        
        /// <summary>
        /// Initialisiert ein neue Instanz der BT_Analyse-Klasse.
        /// </summary>               
        public BT_Analyse()
        {
        }
        /// <summary>
        /// Initialisiert ein neue Instanz der BT_Analyse-Klasse.
        /// </summary>
        /// <param name="_initFlag">
        /// Wenn der Wert auf TRUE gesetzt wird, dann werden die Eigenschaften der Instanz mit Standardwerten initialisiert.
        /// </param>
        public BT_Analyse(bool _initFlag) : 
                base(_initFlag)
        {
            // The parameterless constructor leaves every field null. Defaults are applied only
            // when the flag is true, and Initialize runs after the base constructor has handled
            // the same flag.
            if(_initFlag)
            {
                this.Initialize();
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Gegenstand", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand> Gegenstand
        {
            get
            {
                // Because the list is created lazily, the getter never returns null. Assigning
                // null through the setter only resets the list, and the next read supplies a fresh
                // empty one, so the helpers below can add to Gegenstand without a null check.
                if((this.m_Gegenstand == null))
                {
                    this.m_Gegenstand = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Allgemein.BT_Gegenstand>();
                }
                return this.m_Gegenstand;
            }
            set
            {
                this.m_Gegenstand = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Partner", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner> Partner
        {
            get
            {
                // Follows the same lazy rule as Gegenstand; Initialize replaces this list outright
                // instead of relying on the lazy creation.
                if((this.m_Partner == null))
                {
                    this.m_Partner = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner>();
                }
                return this.m_Partner;
            }
            set
            {
                this.m_Partner = value;
            }
        }
        
        /// <summary>
        /// VermittlerAnalyse is not created lazily, so it stays null unless Initialize or a caller
        /// sets it. With IsNullable=false, a null value is left out of the XML.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="VermittlerAnalyse", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler VermittlerAnalyse
        {
            get
            {
                return this.m_VermittlerAnalyse;
            }
            set
            {
                this.m_VermittlerAnalyse = value;
            }
        }
        
        /// <summary>
        /// IsNullable=true makes XmlSerializer write a null flag as an element marked xsi:nil
        /// instead of dropping it, which keeps unanswered distinct from false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="EinwilligungInformationsanfrage", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public bool? EinwilligungInformationsanfrage
        {
            get
            {
                return this.m_EinwilligungInformationsanfrage;
            }
            set
            {
                this.m_EinwilligungInformationsanfrage = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="TelefonwerbungErwuenscht", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public bool? TelefonwerbungErwuenscht
        {
            get
            {
                return this.m_TelefonwerbungErwuenscht;
            }
            set
            {
                this.m_TelefonwerbungErwuenscht = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="MailwerbungErwuenscht", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public bool? MailwerbungErwuenscht
        {
            get
            {
                return this.m_MailwerbungErwuenscht;
            }
            set
            {
                this.m_MailwerbungErwuenscht = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Unterschriftsverfahren", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Unterschriftsverfahren? Unterschriftsverfahren
        {
            get
            {
                return this.m_Unterschriftsverfahren;
            }
            set
            {
                this.m_Unterschriftsverfahren = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ElektronischeUnterschriftArt", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ElektronischeUnterschriftArt? ElektronischeUnterschriftArt
        {
            get
            {
                return this.m_ElektronischeUnterschriftArt;
            }
            set
            {
                this.m_ElektronischeUnterschriftArt = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="TechnischeAntragsdaten", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag TechnischeAntragsdaten
        {
            get
            {
                return this.m_TechnischeAntragsdaten;
            }
            set
            {
                this.m_TechnischeAntragsdaten = value;
            }
        }
        
        /// <summary>
        /// Initialisiert alle Eigenschaftsobjekte und Pflichtfelder der Instanz mit Standardwerten.
        /// </summary>
        public override void Initialize()
        {
            // The consent flags default to false rather than null, so an initialized instance
            // reads as not agreed instead of unanswered. The Partner list is replaced, not
            // appended to, so calling this on a filled instance discards earlier partners and
            // leaves exactly one legal-person partner. Gegenstand and the signature fields are not
            // touched here, and base.Initialize is not invoked.
            this.EinwilligungInformationsanfrage = false;
            this.TelefonwerbungErwuenscht = false;
            this.MailwerbungErwuenscht = false;
            this.VermittlerAnalyse = new SYRIVO.Net.DM.Bipro.Allgemein.BT_Vermittler(true);
            this.Partner = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Partner.BT_Partner>();
            this.Partner.Add(new SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson(true));
            this.TechnischeAntragsdaten = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag(true);
        }

        public BT_Gegenstand GetGegenstand(BT_Gegenstandsrolle _rolle)
        {
            // A null role gives null directly; otherwise the lookup is handed to the overload that
            // takes the role's GegenstandID.
            if (_rolle == null)
                return null;
            else
                return GetGegenstand(_rolle.GegenstandID);
        }

        /// <summary>
        /// Holt die Immobilie, die der Kunde errichten will. Einträge, deren Gegenstand nicht mehr vorhanden ist, werden dabei entfernt.
        /// </summary>
        /// <returns></returns>
        public BT_Immobilie GetGeplanterNeubau()
        {
            // Returns null when there is no analysis data or no Eigentum block; nothing is created
            // on this path.
            var daten = GetAnalyseDaten();
            if (daten == null || daten.Eigentum == null) return null;
            BT_GeplanterNeubau immobilieZwischen = daten.Eigentum.GeplanterNeubau.FirstOrDefault();
            // Dangling entries are pruned from the front only, and the loop stops at the first
            // role whose item is found. Example: with roles [A, B, C], where A and B have no
            // matching Gegenstand but C does, A and B are removed and C's item is returned.
            // Entries after the first resolving one are not checked.
            while (immobilieZwischen != null && GetGegenstand(immobilieZwischen) == null)
            {
                daten.Eigentum.GeplanterNeubau.Remove(immobilieZwischen);
                immobilieZwischen = daten.Eigentum.GeplanterNeubau.FirstOrDefault();
            }
            // The cast gives null if the resolved item is not a BT_Immobilie, and the role entry
            // is kept in that case.
            return GetGegenstand(daten.Eigentum.GeplanterNeubau.FirstOrDefault()) as BT_Immobilie;
        }

        /// <summary>
        /// Setzt den Wert der Immobilie, die der Kunde errichten will.
        /// NULL-Werte werden ignoriert.
        /// </summary>
        /// <param name="_geplanterNeubauJN"></param>
        public void SetGeplanterNeubau(bool? _geplanterNeubauJN)
        {
            // A null value leaves everything unchanged. A true value makes sure a planned new
            // building exists and creates one if needed; NeubauGeplant is not set on this path.
            if (_geplanterNeubauJN.HasValue)
                if (_geplanterNeubauJN.Value)
                    GetGeplanterNeubau(true);
                else
                {
                    // A false value removes each linked item from Gegenstand but keeps the role
                    // entries and the NeubauGeplant flag. A later GetGeplanterNeubau then finds no
                    // item for these roles and deletes them. The removal inside the foreach is
                    // allowed because the loop runs over GeplanterNeubau while Gegenstand is the
                    // list being changed.
                    var daten = GetAnalyseDaten();
                    if (daten == null || daten.Eigentum == null)
                        return;
                    
                    foreach (var geplanterNeubau in daten.Eigentum.GeplanterNeubau)
                    {
                        var immobilie = GetGegenstand(geplanterNeubau);
                        this.Gegenstand.Remove(immobilie);
                    }
                }
        }

        /// <summary>
        /// Holt die Immobilie, die der Kunde errichten will. Neues Immobilienobjekt wird erzeugt, falls sie noch nicht vorhanden ist.
        /// </summary>
        /// <param name="_neuBeiNull">true, wenn die Immobilie neu erstellt werden soll, falls sie noch nicht exisitiert.</param>
        /// <returns></returns>
        public BT_Immobilie GetGeplanterNeubau(bool _neuBeiNull)
        {
            // The pruning lookup runs first, so dangling roles are cleared before the method
            // decides whether to create a building.
            var immobilie = GetGeplanterNeubau();
            if (immobilie == null && _neuBeiNull)
            {
                // The order matters here: the item gets a fresh GUID and is added to Gegenstand,
                // and only then is a role with the same ID added, so the next GetGeplanterNeubau
                // resolves it. Eigentum is created on demand.
                var daten = GetAnalyseDaten(true);
                immobilie = new BT_Immobilie()
                {
                    GegenstandID = Guid.NewGuid().ToString()
                };
                this.Gegenstand.Add(immobilie);
                if (daten.Eigentum == null) daten.Eigentum = new BT_Eigentum();
                daten.Eigentum.GeplanterNeubau.Add(new BT_GeplanterNeubau() { GegenstandID = immobilie.GegenstandID });
            }
            return immobilie;
        }

        /* VermieteteImmobilie */
        /// <summary>
        /// Holt die vermietete Immobilie. Null, wenn noch keine Immobilie hinterlegt ist.
        /// </summary>
        /// <returns></returns>
        public BT_Immobilie GetVermieteteImmobilie()
        {
            // Only the first rented-property role is consulted. If its item is missing or is not a
            // BT_Immobilie, the result is null even when later roles would resolve; the overload
            // with a flag instead returns the first role that resolves.
            var daten = GetAnalyseDaten();
            if (daten == null || daten.Eigentum == null || daten.Eigentum.VermieteteImmobilie.Count < 1)
                return null;

            return GetGegenstand(daten.Eigentum.VermieteteImmobilie[0]) as BT_Immobilie;
        }
        /// <summary>
        /// Holt alle vermieteten Immobilien.
        /// </summary>
        /// <returns>Eine leere Liste, wenn es keine Immobilien gibt.</returns>
        public IEnumerable<BT_Immobilie> AbfrageVermieteteImmobilien()
        {
            // Returns a fresh empty list when there is no analysis data or no Eigentum.
            var daten = GetAnalyseDaten();
            if (daten == null || daten.Eigentum == null)
                return new List<BT_Immobilie>();

            // The result is a deferred LINQ query. It runs again against the current roles and
            // Gegenstand list each time it is enumerated, so Any, Count and First each see the
            // state at that moment. OfType drops null lookups and items of other types, so roles
            // whose item was removed by SetVermieteteImmobilie(false) disappear from the result
            // without being deleted.
            return daten.Eigentum.VermieteteImmobilie.Select(v => GetGegenstand(v)).OfType<BT_Immobilie>();
        }
        /// <summary>
        /// Holt alle vermieteten Immobilien, ohne jemals NULL zu sein.
        /// </summary>
        /// <returns></returns>
        public List<BT_Immobilie> GetVermieteteImmobilien()
        {
            // ToList takes a snapshot of the deferred query, so later changes to the roles or to
            // Gegenstand do not affect the returned list.
            var immobilien = AbfrageVermieteteImmobilien();
            return immobilien == null ? null : immobilien.ToList();
        }
        /// <summary>
        /// Holt die vermietete Immobilie. Generiert eine neue Immobilie, wenn noch keine Immobilie hinterlegt ist.
        /// </summary>
        /// <param name="_neuBeiNull">true, wenn die Immobilie neu erstellt werden soll, falls sie noch nicht exisitiert.</param>
        public BT_Immobilie GetVermieteteImmobilie(bool _neuBeiNull)
        {
            var immobilien = AbfrageVermieteteImmobilien();

            // When no role resolves and the flag is false, the method returns null without
            // creating anything.
            if (immobilien == null || !immobilien.Any())
            {
                if (!_neuBeiNull)
                    return null;
            }


            // This branch is reached with an empty result only when creation was requested. The
            // new role is appended after any dangling ones: with roles [X], where X resolves to
            // nothing, the list becomes [X, Y]. This overload then returns Y's item, while the
            // parameterless GetVermieteteImmobilie looks only at X. VermieteteImmobilieVorhanden
            // is not set here.
            if (immobilien == null || !immobilien.Any())
            {
                var daten = GetAnalyseDaten(true);
                var immobilie = new BT_Immobilie()
                {
                    GegenstandID = Guid.NewGuid().ToString()
                };
                this.Gegenstand.Add(immobilie);
                if (daten.Eigentum == null) daten.Eigentum = new BT_Eigentum();
                daten.Eigentum.VermieteteImmobilie.Add(new BT_VermieteteImmobilie() { GegenstandID = immobilie.GegenstandID });
                return immobilie;
            }
            else
                return immobilien.First();
        }
        /// <summary>
        /// Anzahl vermieteter Immobilien
        /// </summary>
        /// <returns></returns>
        public int AnzahlVermieteteImmobilien()
        {
            // Counts only the roles that resolve to a BT_Immobilie, so the count can be lower than
            // the number of entries in Eigentum.VermieteteImmobilie.
            var immobilien = AbfrageVermieteteImmobilien();

            if (immobilien == null)
                return 0;

            return immobilien.Count();
        }
        /// <summary>
        /// Setzt den Wert der vermieteten Immobilie
        /// NULL-Werte werden ignoriert.
        /// </summary>
        /// <param name="_immobilieJN"></param>
        public void SetVermieteteImmobilie(bool? _immobilieJN)
        {
            // Follows the same pattern as SetGeplanterNeubau(bool?). A null value is ignored and a
            // true value ensures that one rented property exists. A false value removes the linked
            // items from Gegenstand, while the role entries and VermieteteImmobilieVorhanden stay.
            if (_immobilieJN.HasValue)
                if (_immobilieJN.Value)
                    GetVermieteteImmobilie(true);
                else
                {
                    var daten = GetAnalyseDaten();
                    if (daten == null || daten.Eigentum == null)
                        return;
                    
                    foreach (var geplanterNeubau in daten.Eigentum.VermieteteImmobilie)
                    {
                        var immobilie = GetGegenstand(geplanterNeubau);
                        this.Gegenstand.Remove(immobilie);
                    }
                }
        }
        /* End vermietete Immobilie*/

        /* Wohnsituation */
        // Kardinalitaet in Bipro 1:1
        /// <summary>
        /// Gibt die Wohnsituation zurück
        /// </summary>
        /// <returns></returns>
        public BT_Immobilie GetWohnsituation()
        {
            // Wohnsituation holds a single role, so at most one item comes back; missing analysis
            // data gives null.
            var daten = GetAnalyseDaten();
            if (daten == null) return null;
            return GetGegenstand( daten.Wohnsituation) as BT_Immobilie;
        }
        /* End Wohnsituation */
        /// <summary>
        /// Setzt die Immobilie, die der Mandant sich plant zu kaufen.
        /// </summary>
        /// <param name="immobilie">Die Immobilie, die mit folgenden Eigenschaften ausgestatte sein sollte:
        /// Gegenstandnummer: Nummer dieser Immobilie
        /// Eigentuemer: auf ja gesetzt - Nur dann ist es eine geplante Neubauimmobilie
        /// NutzungsartImmobilie: Sollte auf "03 - Ferienimmobilie (selbstgenutzt)" gesetzt sein - Andere Arten sind in _zusatzRolle möglich
        /// Weiter die Standardeigenschaften von Immobilien/Gegenständen
        /// </param>
        public void SetGeplanterNeubau(BT_Immobilie immobilie)
        {
            // The analysis data is created before the argument is checked for null, so even a call
            // with null leaves the instance with analysis data.
            var daten = GetAnalyseDaten();
            if (daten == null)
            {
                daten = new BT_AnalyseDaten();
                this.SetAnalyseDaten(daten);
            }
            if (immobilie == null) return;

            // An item without an ID gets a new GUID, because the role added below links to it only
            // through this ID. The item is then appended without checking whether Gegenstand
            // already holds it.
            if (string.IsNullOrWhiteSpace(immobilie.GegenstandID))
                immobilie.GegenstandID = Guid.NewGuid().ToString();

            this.Gegenstand.Add(immobilie);

            var geplanterNeubau = new BT_GeplanterNeubau()
            {
                GegenstandID = immobilie.GegenstandID,
            };
            if (daten.Eigentum == null) daten.Eigentum = new BT_Eigentum();
            daten.Eigentum.GeplanterNeubau.Add(geplanterNeubau);
            // Unlike creation through GetGeplanterNeubau(true), this path also sets NeubauGeplant.
            daten.Eigentum.NeubauGeplant = true;
        }
        /// <summary>
        /// Setzt eine der vermieteten Immobilien.
        /// </summary>
        /// <param name="immobilie">Die Immobilie, die mit folgenden Eigenschaften ausgestatte sein sollte:
        /// Gegenstandnummer: Nummer dieser Immobilie
        /// Gegenstandsrolle: auf ja gesetzt - Nur dann ist es eine Immobilie, die der Mandant vermietet.
        /// Weiter die Standardeigenschaften von Immobilien/Gegenständen
        /// </param>
        public void SetVermieteteImmobilie(BT_Immobilie immobilie)
        {
            var daten = GetAnalyseDaten();
            if (daten == null)
            {
                daten = new BT_AnalyseDaten();
                this.SetAnalyseDaten(daten);
            }
            if (immobilie == null) return;

            if (string.IsNullOrWhiteSpace(immobilie.GegenstandID))
                immobilie.GegenstandID = Guid.NewGuid().ToString();

            this.Gegenstand.Add(immobilie);

            var vermieteteImmobilie = new BT_VermieteteImmobilie()
            {
                GegenstandID = immobilie.GegenstandID,
            };
            if (daten.Eigentum == null) daten.Eigentum = new BT_Eigentum();
            daten.Eigentum.VermieteteImmobilie.Add(vermieteteImmobilie);
            // Sets the presence flag, which creation through GetVermieteteImmobilie(true) does not
            // do.
            daten.Eigentum.VermieteteImmobilieVorhanden = true;
        }
        /// <summary>
        /// Setzt die Wohnsituation
        /// </summary>
        /// <param name="immobilie"></param>
        public void SetWohnsituation(BT_Immobilie immobilie)
        {
            var daten = GetAnalyseDaten();
            if (daten == null)
            {
                daten = new BT_AnalyseDaten();
                this.SetAnalyseDaten(daten);
            }
            if (immobilie == null) return;

            if (string.IsNullOrWhiteSpace(immobilie.GegenstandID))
                immobilie.GegenstandID = Guid.NewGuid().ToString();

            this.Gegenstand.Add(immobilie);

            var wohnsituation = new BT_Wohnsituation()
            {
                GegenstandID = immobilie.GegenstandID,
            };
            // The single role is replaced, not added to; the item that the previous role pointed
            // to stays in Gegenstand.
            daten.Wohnsituation = wohnsituation;
        }

        /// <summary>
        /// Lädt die Analysedaten aus einer Datei
        /// </summary>
        /// <param name="_pfad">der Xml-Dateipfad</param>
        /// <returns></returns>
        public static BT_Analyse LadeDaten(string _pfad)
        {
            // Reading and deserializing are handed to the generic base loader, and its result is
            // cast to this type.
            return (BT_Analyse)BT_Geschaeftsvorgang.LadeDaten<BT_Analyse>(_pfad);
        }

        public override List<BT_Partner> Partnerliste()
        {
            // Returns the live list, not a copy, so additions by callers change this instance; the
            // lazy getter keeps it from being null.
            return Partner;
        }

        public override List<BT_Gegenstand> Gegenstandsliste()
        {
            // Also returns the live list; GetImmobilie relies on this to register new items in
            // Gegenstand.
            return Gegenstand;
        }

        public BT_Immobilie GetImmobilie(BT_BestehenderVertrag vertrag)
        {
            // Only composite contracts carry insured objects here; any other contract type, and
            // null, gives null.
            var kv = vertrag as BT_KompositVertrag;
            if (kv == null)
                return null;

            // Only the first insured object is used. If the contract has none, LegeImmobilieAn
            // creates both an item and an insured-object entry, so the second read finds it.
            var verObjekt = kv.VersichertesObjekt.FirstOrDefault();
            if (verObjekt == null)
            {
                LegeImmobilieAn(kv);
                verObjekt = kv.VersichertesObjekt.FirstOrDefault();
            }
            // An insured object without an ID gets a GUID here, and that GUID matches no existing
            // item, so a new one is created below.
            if (string.IsNullOrWhiteSpace(verObjekt.GegenstandID))
                verObjekt.GegenstandID = Guid.NewGuid().ToString();

            var gegenstaende = this.Gegenstandsliste();
            // Matching uses exact string equality of GegenstandID over the whole Gegenstand list,
            // including items that are not properties.
            var immobilie = gegenstaende.FirstOrDefault(x => x.GegenstandID == verObjekt.GegenstandID);

            // A missing item is created with the insured object's ID, so later calls for the same
            // contract resolve to this instance.
            if (immobilie == null)
            {
                immobilie = new BT_Immobilie()
                {
                    GegenstandID = verObjekt.GegenstandID
                };
                gegenstaende.Add(immobilie);
            }

            // If the matching item is some other kind of Gegenstand, the cast gives null even
            // though an item exists.
            return immobilie as BT_Immobilie;
        }

        public void LegeImmobilieAn(BT_KompositVertrag vertrag)
        {
            // Analysis data is made to exist here, but the new item is linked only to the contract
            // through a new insured object; no Eigentum role is added.
            var daten = GetAnalyseDaten();
            var immobilie = new BT_Immobilie() { GegenstandID = Guid.NewGuid().ToString() };
            if (daten == null)
            {
                daten = new BT_AnalyseDaten();
                this.SetAnalyseDaten(daten);
            }

            this.Gegenstand.Add(immobilie);
            vertrag.VersichertesObjekt.Add(new BT_VersichertesObjekt() { GegenstandID = immobilie.GegenstandID });
        }

        public BT_Partner GetVermittlerAnalyse()
        {
            // Reads from GetVermittler, not from the VermittlerAnalyse property, and returns its
            // first entry, or null for an empty sequence.
            return GetVermittler().FirstOrDefault();
        }
    }
}

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
namespace SYRIVO.Net.DM.Bipro.Leben
{
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using Nvg = SYRIVO.Net.DM.Zendelio;

    /// <summary>
    /// Tarif mit in der Regel monatlich gleichbleibender Leistungsauszahlung vom Lebensversicherer an den Versicherungsnehmer. Die Besonderheit einer Rente ist, dass der Versicherer dem Versicherungsnehmer eine garantierte Leistung für eine vorgegebene Zeitspanne zusagt, die auch das Langlebigkeitsrisiko abdeckt.
    /// </summary>
    [XmlType(TypeName = "Rente", Namespace = "http://www.bipro.net/namespace/leben")]
    [Serializable]
    [DataContract]
    public class BT_Rente : BT_Elementarprodukt
    {
        [XmlIgnore]
        private Boolean? m_BeitragsRueckgewaehrBeiTod;

        [XmlIgnore]
        private Boolean? m_BeitragsRueckgewaehrBeiAblauf;

        [XmlIgnore]
        private Boolean? m_Ablaufmanagement;

        [XmlIgnore]
        private Int32? m_UebergangsalterKind;

        [XmlIgnore]
        private BT_Dauer m_Garantiezeit;

        [XmlIgnore]
        private BT_Dauer m_UebergangVN;

        [XmlIgnore]
        private BT_Dauer m_Aufschubzeit;

        [XmlIgnore]
        private BT_Dauer m_FlexibleAuszahlphase;

        [XmlIgnore]
        private BT_Dauer m_Abrufphase;

        public BT_Rente()
            : base()
        {
        }

        public BT_Rente(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag == true)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Angabe, ob bei Tod vor Rentenbeginn eine Beitragsrückgewähr zugesagt wurde
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "BeitragsRueckgewaehrBeiTod", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public Boolean? BeitragsRueckgewaehrBeiTod
        {
            set
            {
                m_BeitragsRueckgewaehrBeiTod = value;
            }
            get
            {
                return m_BeitragsRueckgewaehrBeiTod;
            }
        }

        /// <summary>
        /// Angabe, ob bei Ablauf nach Ende der Laufzeit eine Beitragsrückgewähr zugesagt wurde.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "BeitragsRueckgewaehrBeiAblauf", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public Boolean? BeitragsRueckgewaehrBeiAblauf
        {
            set
            {
                m_BeitragsRueckgewaehrBeiAblauf = value;
            }
            get
            {
                return m_BeitragsRueckgewaehrBeiAblauf;
            }
        }

        /// <summary>
        /// Management-Kennzeichen, ob der VR sich mit dem Terminnachsorgediensten des VU unterstützen lassen will oder nicht.
        ///
        /// Mit Bestätigung des MaklerService für die Terminnachsorge (Ablaufmanagement) wird der Lebensversicherungsgesellschaft bzw. dem zuständigen Ansprechpartner eine Bestätigung erteilt, dass der Versicherungsnehmer vor dem Ablauftermin über eine Neuanlagemöglichkeit für die fälligen Beträge informiert werden möchte.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Ablaufmanagement", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public Boolean? Ablaufmanagement
        {
            set
            {
                m_Ablaufmanagement = value;
            }
            get
            {
                return m_Ablaufmanagement;
            }
        }

        /// <summary>
        /// Alter bis zu dem die Zahlung der Kinderrente für zukünftig geborene Kinder beantragt werden kann.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "UebergangsalterKind", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        [BT_ValidAttribute(MaxWert = "25", MinWert = "18")]
        public Int32? UebergangsalterKind
        {
            set
            {
                // Validates only when the value actually changes and is not null, so clearing to
                // null or setting the same value never throws.
                if (this.m_UebergangsalterKind != value && value.HasValue)
                {
                    BT_Exception exception;
                    if (BT_ST_Uebergangsalter.IsValid(value, out exception) == false)
                    {
                        // The invalid value is rejected before assignment, so the field keeps its
                        // previous value.
                        throw exception;
                    }
                }
                this.m_UebergangsalterKind = value;
            }
            get
            {
                return m_UebergangsalterKind;
            }
        }

        /// <summary>
        /// Zusätzlich zur Todesfallsumme gibt es den Versicherungsschutz auch über eine Rentenzeit weiter. Diese muss vertraglich garantiert werden.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Garantiezeit", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_Dauer Garantiezeit
        {
            set
            {
                m_Garantiezeit = value;
            }
            get
            {
                return m_Garantiezeit;
            }
        }

        /// <summary>
        /// Zeitspanne vom Eintritt des Todfalls bis hin zu dem Zeitpunkt, an dem die garantierte Leistung beim ersatzberechtigten Empfänger eingehen muss
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "UebergangVN", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_Dauer UebergangVN
        {
            set
            {
                m_UebergangVN = value;
            }
            get
            {
                return m_UebergangVN;
            }
        }

        /// <summary>
        /// Aufschubzeit zur Stundung der laufenden Rentenzahlung.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Aufschubzeit", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_Dauer Aufschubzeit
        {
            set
            {
                m_Aufschubzeit = value;
            }
            get
            {
                return m_Aufschubzeit;
            }
        }

        /// <summary>
        /// (deprecated) Der Kunde nimmt die Rente nicht am Stichtag sondern flexibel und bedarfsabhängig ganz oder in Teilbeträgen in Anspruch.
        ///
        /// Als Mindestauszahlungsperiode ist ein Jahr vorgesehen. Die Höhe einer Rentenzahlung darf also pro Kalenderjahr den Betrag, der sich aus der auf ein Kalenderjahr umgerechneten Mindestrente ergibt, nicht unterschreiten.
        ///
        /// Aufschubzeit: Die Fälligkeiten von Rentenzahlungen können allerdings um maximal 10 Jahre verschoben (aufgeschoben) werden.
        ///
        ///
        /// (deprecated: Feld FlexibleAuszahlphase in BT_Rente umbenannt in Abrufphase. Hintergrund ist die Abgrenzung vom flexiblen Tarif, bei dem der Leistungsfall ebenfalls im Kontext der Flexibilität gesehen wird. Mit der Benennung als Abrufphase wird klargestellt, dass es sich lediglich um die zeitliche Periode handelt, in der die Leistung abgerufen werden kann.)
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "FlexibleAuszahlphase", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_Dauer FlexibleAuszahlphase
        {
            set
            {
                m_FlexibleAuszahlphase = value;
            }
            get
            {
                return m_FlexibleAuszahlphase;
            }
        }

        /// <summary>
        /// Der Kunde nimmt die Rente nicht am Stichtag sondern flexibel und bedarfsabhängig ganz oder in Teilbeträgen in Anspruch.
        ///
        /// Als Mindestauszahlungsperiode ist ein Jahr vorgesehen. Die Höhe einer Rentenzahlung darf also pro Kalenderjahr den Betrag, der sich aus der auf ein Kalenderjahr umgerechneten Mindestrente ergibt, nicht unterschreiten.
        ///
        /// Aufschubzeit: Die Fälligkeiten von Rentenzahlungen können allerdings um maximal 10 Jahre verschoben (aufgeschoben) werden.
        ///
        /// Feld FlexibleAuszahlphase in BT_Rente umbenannt in Abrufphase. Hintergrund ist die Abgrenzung vom flexiblen Tarif, bei dem der Leistungsfall ebenfalls im Kontext der Flexibilität gesehen wird. Mit der Benennung als Abrufphase wird klargestellt, dass es sich lediglich um die zeitliche Periode handelt, in der die Leistung abgerufen werden kann.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Abrufphase", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_Dauer Abrufphase
        {
            set
            {
                m_Abrufphase = value;
            }
            get
            {
                return m_Abrufphase;
            }
        }

        /// <summary>
        /// Same create-or-convert logic as the other extension wrappers: a read may create a
        /// BT_RenteErweiterung or replace a foreign extension with a converted clone.
        /// </summary>
        [XmlIgnore]
        private BT_RenteErweiterung RenteErweiterung
        {
            get
            {
                // Nachschauen, ob bereits eine Erweiterung vorgegeben wurde
                if (Erweiterung == null)
                {
                    Erweiterung = new SYRIVO.Net.DM.Zendelio.Leben.BT_RenteErweiterung(); //Create new Instance
                }

                // Konvertieren, sofern falsche Erweiterung bereits vorhanden war
                BT_RenteErweiterung localerweiterung = Erweiterung as BT_RenteErweiterung;
                if (localerweiterung == null)
                {
                    // The clone replaces Erweiterung, so values already held in the old extension
                    // survive only as far as Clone carries them over.
                    localerweiterung = ErweiterungUmwandeln<BT_RenteErweiterung>();
                }

                // Fehlerbehandlung fuer den Fall, dass die Erweiterung nicht konvertiert werden kann
                if (localerweiterung == null)
                {
                    BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    String message = String.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    IBT_Meldung meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, message);
                    throw new BT_Exception(meldung);
                }

                return localerweiterung;
            }
        }        /// <summary>
        /// Legt die Risikoklasse, der der Kunde vom VU zugeordnet ist, fest.
        /// </summary>
        [XmlIgnore()]
        public BT_ST_ChanceRisikoKlasse? ChanceRisikoKlasse
        {
            set
            {
                RenteErweiterung.ChanceRisikoKlasse = value;
            }
            get
            {
                return RenteErweiterung.ChanceRisikoKlasse;
            }
        }
        /// <summary>
        /// Frühestmöglicher Rentenbeginn, angegeben im Format Datum.
        /// </summary>
        [XmlIgnore()]
        [BT_ValidAttribute(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
        public String Rentenbeginn_fruehestens
        {
            set
            {
                RenteErweiterung.Rentenbeginn_fruehestens = value;
            }
            get
            {
                return RenteErweiterung.Rentenbeginn_fruehestens;
            }
        }

        ///<summary>
        /// Frühestmöglicher Rentenbeginn, angegeben im Format DateTime.
        /// </summary>
        [XmlIgnore()]
        public DateTime? Rentenbeginn_fruehestens_DateTime
        {
            set
            {
                RenteErweiterung.Rentenbeginn_fruehestens_DateTime = value;
            }
            get
            {
                return RenteErweiterung.Rentenbeginn_fruehestens_DateTime;
            }
        }

        /// <summary>
        /// Frühestmöglicher Rentenbeginn, angegeben im Format String.
        /// </summary>
        [XmlIgnore()]
        public String Rentenbeginn_fruehestens_Datum
        {
            set
            {
                RenteErweiterung.Rentenbeginn_fruehestens_Datum = value;
            }
            get
            {
                return RenteErweiterung.Rentenbeginn_fruehestens_Datum;
            }
        }
        /// <summary>
        /// Spätestmöglicher Rentenbeginn, angegeben im Format Datum.
        /// </summary>
        [XmlIgnore()]
        [BT_ValidAttribute(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
        public String Rentenbeginn_spaetestens
        {
            set
            {
                RenteErweiterung.Rentenbeginn_spaetestens = value;
            }
            get
            {
                return RenteErweiterung.Rentenbeginn_spaetestens;
            }
        }

        /// <summary>
        /// Spätestmöglicher Rentenbeginn, angegeben im Format DateTime.
        /// </summary>
        [XmlIgnore()]
        public DateTime? Rentenbeginn_spaetestens_DateTime
        {
            set
            {
                RenteErweiterung.Rentenbeginn_spaetestens_DateTime = value;
            }
            get
            {
                return RenteErweiterung.Rentenbeginn_spaetestens_DateTime;
            }
        }

        /// <summary>
        /// Spätestmöglicher Rentenbeginn, angegeben im Format String.
        /// </summary>
        [XmlIgnore()]
        public String Rentenbeginn_spaetestens_Datum
        {
            set
            {
                RenteErweiterung.Rentenbeginn_spaetestens_Datum = value;
            }
            get
            {
                return RenteErweiterung.Rentenbeginn_spaetestens_Datum;
            }
        }
        ///<summary>

        /// Die BasisRenteDaten beinhalten die Merkmale der Basisrente.
        ///  
        /// </summary>
        [XmlIgnore()]
        public BT_BasisRenteDaten BasisRenteDaten
        {
            set
            {
                RenteErweiterung.BasisRenteDaten = value;
            }
            get
            {
                return RenteErweiterung.BasisRenteDaten;
            }
        }

        [XmlIgnore()]
        public BT_Hinterbliebenenversorgung Hinterbliebenenversorgung
        {
            set
            {
                RenteErweiterung.Hinterbliebenenversorgung = value;
            }
            get
            {
                return RenteErweiterung.Hinterbliebenenversorgung;
            }
        }

        /// <see cref="BT_Schnittstelle_Vertrag_Objekt.Initialize"/>
        public override void Initialize()
        {
            // All three flags start as explicit false rather than null, so they are written to XML
            // with a value.
            this.BeitragsRueckgewaehrBeiTod = false;
            this.BeitragsRueckgewaehrBeiAblauf = false;
            this.Ablaufmanagement = false;
            // 1 lies outside the 18 to 25 range of the attribute; the setter validates it through
            // BT_ST_Uebergangsalter.IsValid before assigning.
            this.UebergangsalterKind = 1;
            this.Garantiezeit = new BT_Dauer(true);
            this.Abrufphase = new BT_Dauer(true);
            this.UebergangVN = new BT_Dauer(true);
            this.Aufschubzeit = new BT_Dauer(true);
            // FlexibleAuszahlphase is still initialised next to its successor Abrufphase, so both
            // elements appear in new objects.
            this.FlexibleAuszahlphase = new BT_Dauer(true);
        }

        /// <summary>
        /// A null argument removes the whole Abrufphase, including any month value; otherwise only
        /// LaufzeitJahre is overwritten and other fields of an existing duration stay.
        /// </summary>
        public void SetAbrufphase(Int32?
            _abrufphaseJahre)
        {
            if (this.Abrufphase == null)
            {
                if (_abrufphaseJahre != null)
                {
                    // A new duration is created only when a year value is to be written, so
                    // calling with null on a missing phase leaves it null.
                    this.Abrufphase = new BT_Dauer();
                }
            }
            if (_abrufphaseJahre != null)
            {
                this.Abrufphase.LaufzeitJahre = _abrufphaseJahre;
            }
            else
            {
                this.Abrufphase = null;
            }
        }

        public Int32?
            GetAbrufphase()
        {
            if (this.Abrufphase != null)
            {
                return this.Abrufphase.LaufzeitJahre;
            }
            return null;
        }

        /// Hilfsfunktion, um einfach an die Laufzeitabrufphase zu kommen.
        public override Int32?
            GetAbrufphaseJahre()
        {
            if (this.Abrufphase != null)
            {
                return this.Abrufphase.LaufzeitJahre;
            }
            return null;
        }

        /// Hilfsfunktion, um herauszufinden, ob es sich um einen Abrufphasenrententarif handelt.
        public override
            Boolean HatAbrufphase()
        {
            // Zero years or unset years count as no call-off phase, even if a duration object
            // exists or LaufzeitMonate is set.
            if (Abrufphase != null && Abrufphase.LaufzeitJahre != null && Abrufphase.LaufzeitJahre > 0)
                return true;
            else
                return false;
        }

        public Int32?
            GetAbrufphaseMonate()
        {
            if (this.Abrufphase != null)
            {
                return this.Abrufphase.LaufzeitMonate;
            }
            return null;
        }

        ///<summary>

        /// Setzt die Rentengarantie in Jahren.
        ///  
        /// </summary>
        public void SetRentengarantiezeit(Int32?
            _rgzJahre)
        {
            if (_rgzJahre == null)
            {
                // Setting null discards the whole Garantiezeit object, not just its years.
                this.Garantiezeit = null;
                if (this.Produktattribut.Contains(BT_ST_Produktattribut.MitRentengarantiezeit_23) == true)
                {
                    this.Produktattribut.Remove(BT_ST_Produktattribut.MitRentengarantiezeit_23);
                }
            }
            else
            {
                if ((this.Garantiezeit == null))
                {
                    this.Garantiezeit = new BT_Dauer();
                }
                // Only LaufzeitJahre is set; e.g. SetRentengarantiezeit(10) on an existing
                // duration keeps its other fields and yields GetRentengarantiezeitInJahren() ==
                // 10.
                this.Garantiezeit.LaufzeitJahre = _rgzJahre;
                if (this.Produktattribut.Contains(BT_ST_Produktattribut.MitRentengarantiezeit_23) == false)
                {
                    this.Produktattribut.Add(BT_ST_Produktattribut.MitRentengarantiezeit_23);
                }
            }
        }

        ///<summary>

        /// Hilfsfunktion, zum komfortablen Auslesen der Rentengarantiezeit.
        ///  
        /// </summary>
        public override Int32?
            GetRentengarantiezeitInJahren()
        {
            if (Garantiezeit != null)
            {
                return Garantiezeit.LaufzeitJahre;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a value only when a survivor pension exists and is given as a percentage; other
        /// VorgabeArt values give null.
        /// </summary>
        public decimal? GetHinterbliebenenrentenProzentsatz()
        {
            if ((!HatHinterbliebenenrente()))
            {
                return null;
            }
            // Reading Hinterbliebenenversorgung goes through the extension wrapper, which may
            // create or convert Erweiterung.
            if ((Hinterbliebenenversorgung != null))
            {
                if (Hinterbliebenenversorgung.VorgabeArt == BT_ST_VorgabeArt.Prozentsatz)
                {
                    return Hinterbliebenenversorgung.VorgabeWert;
                }
            };
            return null;
        }

        public override bool IstRententarif()
        {
            return true;
        }

        /// <summary>
        /// Reading BasisRenteDaten goes through the extension wrapper, so this check may create an
        /// extension; an unset Beitragsart counts as not tax-financed.
        /// </summary>
        public bool IstSteuerfinanzierteBasisRente()
        {
            if (this.BasisRenteDaten != null)
            {
                Nvg.Leben.BT_ST_Steuerfinanziert? beitragsart = this.BasisRenteDaten.Beitragsart;
                if (beitragsart != null && beitragsart.Value == Nvg.Leben.BT_ST_Steuerfinanziert.Steuerfinanziert)
                {
                    return true;
                }
            }

            return false;
        }
    }
}

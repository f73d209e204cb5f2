/*
 * Models a net-income breakdown from nullable Steuer, Solidaritaetszuschlag and Kirchensteuer
 * amounts, a Zeitraum, BT_Sozialversicherung lists for customer and partner, BT_Zulage objects and
 * a list of BT_NettoEinkommenEintrag items keyed by ArtID. The amount setters validate non-null
 * values with BT_ST_Betrag.IsValid and throw on failure. The three list getters create an empty
 * list on first read, so the lookup, create, delete and sum helpers can use them without null
 * checks. Amounts tied to a payment period are scaled with BT_DatenAllgemein.IntZahlweise and
 * rounded to two decimals.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml;
    using System.Xml.Serialization;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Basis;
    
    
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Nettoeinkommen", Namespace="http://www.bipro.net/namespace/analyse")]
    [Serializable()]
    public class BT_Nettoeinkommen : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt {
        
        
        #region Instanzvariablen
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<decimal> m_Kirchensteuer = null;
        
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<decimal> m_Solidaritaetszuschlag = null;
        
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<decimal> m_Steuer = null;
        
        [System.Xml.Serialization.XmlIgnore()]
        private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> m_Zeitraum = null;
        
        /// <summary>
        /// This backing list may be null until the Sozialversicherung getter first creates it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private BT_List<BT_Sozialversicherung> m_Sozialversicherung;
        
        /// <summary>
        /// Unlike the lists, this field is not created lazily and stays null until it is assigned
        /// or Initialize runs, which is why the Zulage-based methods below check for null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private BT_Zulage m_Zulage;
        
        [System.Xml.Serialization.XmlIgnore()]
        private BT_Zulage m_PartnerZulage;
        
        [System.Xml.Serialization.XmlIgnore()]
        private BT_List<BT_NettoEinkommenEintrag> m_ErweiterteWerte;
        
        [System.Xml.Serialization.XmlIgnore()]
        private BT_List<BT_Sozialversicherung> m_SozialversicherungPartner;
        
        [System.Xml.Serialization.XmlIgnore()]
        private BT_Zulage m_ZulageJanuar;
        
        [System.Xml.Serialization.XmlIgnore()]
        private BT_Zulage m_PartnerZulageJanuar;
        #endregion
        
        #region Konstruktoren
        /// <summary>
        /// Der parameterlose Standardkonstruktor der Klasse BT_Nettoeinkommen.
        /// </summary>
        public BT_Nettoeinkommen() {
        }
        
        /// <summary>
        /// Der Konstruktor zum initialisieen des Objekts.
        /// </summary>
        /// <param name="_initFlag">Flag, ob das Objekt initialisiert werden soll.</param>
        public BT_Nettoeinkommen(bool _initFlag) : 
                base(_initFlag) {
            if ((_initFlag == true)) {
                this.Initialize();
            }
        }
        #endregion
        
        #region Attribute
        /// <summary>
        /// Der Getter/Setter für das Attribut m_Kirchensteuer.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Kirchensteuer", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxWert="9999999999.99", MaxNachkommastellen="2")]
        public System.Nullable<decimal> Kirchensteuer {
            get {
                return this.m_Kirchensteuer;
            }
            set {
                decimal? tmp = value;
                BT_Exception err;
                // All three amount setters follow the same pattern. An unchanged value is accepted
                // without checks, null clears the amount without validation, and a rejected
                // non-null value throws the BT_Exception from IsValid and keeps the old amount.
                if (((this.m_Kirchensteuer == tmp) 
                            == false)) {
                    if (((value != null) 
                                && (BT_ST_Betrag.IsValid(value, out err) == false))) {
                        throw err;
                    }
                    this.m_Kirchensteuer = value;
                }
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_Solidaritaetszuschlag.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Solidaritaetszuschlag", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxWert="9999999999.99", MaxNachkommastellen="2")]
        public System.Nullable<decimal> Solidaritaetszuschlag {
            get {
                return this.m_Solidaritaetszuschlag;
            }
            set {
                decimal? tmp = value;
                BT_Exception err;
                if (((this.m_Solidaritaetszuschlag == tmp) 
                            == false)) {
                    if (((value != null) 
                                && (BT_ST_Betrag.IsValid(value, out err) == false))) {
                        throw err;
                    }
                    this.m_Solidaritaetszuschlag = value;
                }
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_Steuer.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Steuer", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        [BT_ValidAttribute(MaxWert="9999999999.99", MaxNachkommastellen="2")]
        public System.Nullable<decimal> Steuer {
            get {
                return this.m_Steuer;
            }
            set {
                decimal? tmp = value;
                BT_Exception err;
                if (((this.m_Steuer == tmp) 
                            == false)) {
                    if (((value != null) 
                                && (BT_ST_Betrag.IsValid(value, out err) == false))) {
                        throw err;
                    }
                    this.m_Steuer = value;
                }
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_Zeitraum.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Zeitraum", IsNullable=true, Namespace="http://www.bipro.net/namespace/analyse")]
        public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise> Zeitraum {
            get {
                return this.m_Zeitraum;
            }
            set {
                this.m_Zeitraum = value;
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_Sozialversicherung.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Sozialversicherung", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_Sozialversicherung> Sozialversicherung {
            get {
                // Because a null field is replaced here, the getter never returns null, even after
                // the setter was given null. The lookup and sum methods depend on this.
                if ((this.m_Sozialversicherung == null)) {
                    this.m_Sozialversicherung = new BT_List<BT_Sozialversicherung>();
                }
                return this.m_Sozialversicherung;
            }
            set {
                this.m_Sozialversicherung = value;
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_Zulage.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Zulage", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public BT_Zulage Zulage {
            get {
                return this.m_Zulage;
            }
            set {
                this.m_Zulage = value;
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_PartnerZulage.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="PartnerZulage", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public BT_Zulage PartnerZulage {
            get {
                return this.m_PartnerZulage;
            }
            set {
                this.m_PartnerZulage = value;
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_ErweiterteWerte.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ErweiterteWerte", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_NettoEinkommenEintrag> ErweiterteWerte {
            get {
                // This list is created lazily like Sozialversicherung, so SetNettoEinkommenEintrag
                // can append to it without a null check.
                if ((this.m_ErweiterteWerte == null)) {
                    this.m_ErweiterteWerte = new BT_List<BT_NettoEinkommenEintrag>();
                }
                return this.m_ErweiterteWerte;
            }
            set {
                this.m_ErweiterteWerte = value;
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_SozialversicherungPartner.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SozialversicherungPartner", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public BT_List<BT_Sozialversicherung> SozialversicherungPartner {
            get {
                // The partner list follows the same lazy-creation rule, so the partner helpers can
                // read it directly.
                if ((this.m_SozialversicherungPartner == null)) {
                    this.m_SozialversicherungPartner = new BT_List<BT_Sozialversicherung>();
                }
                return this.m_SozialversicherungPartner;
            }
            set {
                this.m_SozialversicherungPartner = value;
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_ZulageJanuar.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ZulageJanuar", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public BT_Zulage ZulageJanuar {
            get {
                return this.m_ZulageJanuar;
            }
            set {
                this.m_ZulageJanuar = value;
            }
        }
        
        /// <summary>
        /// Der Getter/Setter für das Attribut m_PartnerZulageJanuar.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(ElementName="PartnerZulageJanuar", IsNullable=false, Namespace="http://www.bipro.net/namespace/analyse")]
        public BT_Zulage PartnerZulageJanuar {
            get {
                return this.m_PartnerZulageJanuar;
            }
            set {
                this.m_PartnerZulageJanuar = value;
            }
        }
        #endregion
        
        #region Methoden
        /// <summary>
        /// Funktion zum initialisieren des Objekts.
        /// </summary>
        public override void Initialize() {
            // Sets all three amounts to the same sample value through the validating setters. It
            // replaces each list with a fresh one holding a single initialized entry and creates
            // the four BT_Zulage objects initialized. Zeitraum is left null.
            this.Steuer = 1.99M;
            this.Solidaritaetszuschlag = 1.99M;
            this.Kirchensteuer = 1.99M;
            this.Sozialversicherung = new BT_List<BT_Sozialversicherung>();
            this.Sozialversicherung.Add(new BT_Sozialversicherung(true));
            this.PartnerZulageJanuar = new BT_Zulage(true);
            this.Zulage = new BT_Zulage(true);
            this.ZulageJanuar = new BT_Zulage(true);
            this.ErweiterteWerte = new BT_List<BT_NettoEinkommenEintrag>();
            this.ErweiterteWerte.Add(new BT_NettoEinkommenEintrag(true));
	        this.PartnerZulage = new BT_Zulage(true);
            this.SozialversicherungPartner = new BT_List<BT_Sozialversicherung>();
            this.SozialversicherungPartner.Add(new BT_Sozialversicherung(true));
        }

		/// <summary>
		/// Liefert die Sozialversicherung für die angegebene Art
		/// </summary>
		public BT_Sozialversicherung GetSozialVersicherung( BT_ST_SozialversicherungArt _sozVersArt, bool _partner )
		{
			// Chooses the list by _partner and calls the list-specific overload. The other methods
			// below that take _partner follow the same pattern.
			if ( _partner )
				return GetSozialVersicherungPartner( _sozVersArt );
			else
				return GetSozialVersicherung( _sozVersArt );
		}
		public BT_Sozialversicherung GetSozialVersicherung( BT_ST_SozialversicherungArt _sozVersArt )
		{
			// Locks on the list instance itself, so it only serializes against code that takes a
			// lock on that same list. It returns the first entry whose ArtID matches, or null if
			// none does, even when several entries share the type.
			lock ( Sozialversicherung )
			{
				return Sozialversicherung.FirstOrDefault( _sozVers => _sozVers.ArtID == _sozVersArt );			
			}
		}
		public BT_Sozialversicherung GetSozialVersicherungPartner( BT_ST_SozialversicherungArt _sozVersArt )
		{
			lock ( SozialversicherungPartner )
			{
				return SozialversicherungPartner.FirstOrDefault( _sozVers => _sozVers.ArtID == _sozVersArt );
			}
		}

		/// <summary>
		/// Liefert den AG-Anteil der SozialversicherungsArt, kann auch 0 sein
		/// </summary>		
		public decimal GetSozialVersicherungAG( BT_ST_SozialversicherungArt _sozVersArt )
		{
			// Only entries of the requested type with a positive AGBeitrag are counted, so nulls
			// and negatives are dropped. The cast cannot fail because a positive value implies
			// HasValue. Example: AG values 50, null and -10 give 50, and no match gives 0.
			return Sozialversicherung.Where( _sozVers => _sozVers.ArtID == _sozVersArt && ( _sozVers.AGBeitrag ?? 0 ) > 0 ).Sum( _sozVers => ( decimal ) _sozVers.AGBeitrag );
		}
		public decimal GetSozialVersicherungPartnerAG(BT_ST_SozialversicherungArt _sozVersArt)
		{
			// Applies the same type and positive-value filter to the partner list.
			return SozialversicherungPartner.Where(_sozVers => _sozVers.ArtID == _sozVersArt && (_sozVers.AGBeitrag ?? 0) > 0).Sum(_sozVers => (decimal)_sozVers.AGBeitrag);
		}
		/// <summary>
		/// Liefert den AN-Anteil der SozialversicherungsArt, kann auch 0 sein
		/// </summary>		
		public decimal GetSozialVersicherungAN(BT_ST_SozialversicherungArt _sozVersArt)
		{
			// Uses the same rule for ANBeitrag, leaving out non-positive and missing amounts.
			return Sozialversicherung.Where(_sozVers => _sozVers.ArtID == _sozVersArt && (_sozVers.ANBeitrag ?? 0) > 0).Sum(_sozVers => (decimal)_sozVers.ANBeitrag);
		}
		public decimal GetSozialVersicherungPartnerAN(BT_ST_SozialversicherungArt _sozVersArt)
		{
			return SozialversicherungPartner.Where(_sozVers => _sozVers.ArtID == _sozVersArt && (_sozVers.ANBeitrag ?? 0) > 0).Sum(_sozVers => (decimal)_sozVers.ANBeitrag);
		}
		
		/// <summary>
		/// Erstellt eine neue Sozialversicherung für die angegebene Art, es wird ein bestehende Objekt gelöscht.
		/// </summary>
		public BT_Sozialversicherung NeueSozialVersicherung(BT_ST_SozialversicherungArt _sozVersArt, bool _partner)
		{
			if ( _partner )
				return NeueSozialVersicherungPartner( _sozVersArt );
			else
				return NeueSozialVersicherung( _sozVersArt );
		}
		public BT_Sozialversicherung NeueSozialVersicherung( BT_ST_SozialversicherungArt _sozVersArt )
		{
			// Removes every entry of this type first, so after the call the new entry is the only
			// one of its type in the list.
			LoescheSozialVersicherung( _sozVersArt );
			// The new entry carries only ArtID; the caller fills in the contributions on the
			// returned object.
			BT_Sozialversicherung sozVers = new BT_Sozialversicherung() { ArtID = _sozVersArt };
			Sozialversicherung.Add( sozVers );
			return sozVers;
		}
		/// <summary>
		/// Erstellt eine neue Sozialversicherung für die angegebene Art, es wird ein bestehende Objekt gelöscht.
		/// </summary>
		public BT_Sozialversicherung NeueSozialVersicherungPartner( BT_ST_SozialversicherungArt _sozVersArt )
		{
			// Does the same for the partner list: it clears all entries of the type, then appends
			// a fresh one.
			LoescheSozialVersicherungPartner( _sozVersArt );
			BT_Sozialversicherung sozVers = new BT_Sozialversicherung() { ArtID = _sozVersArt };
			SozialversicherungPartner.Add( sozVers );
			return sozVers;
		}
		
		

		public bool LoescheSozialVersicherung( BT_ST_SozialversicherungArt _sozVersArt, bool _partner )
		{
			if ( _partner )
				return LoescheSozialVersicherungPartner( _sozVersArt );
			else
				return LoescheSozialVersicherung( _sozVersArt );
		}

		public bool LoescheSozialVersicherung( BT_ST_SozialversicherungArt _sozVersArt )
		{
			bool erg = false;
			BT_Sozialversicherung SozVers = GetSozialVersicherung( _sozVersArt );
			// Repeats the lookup and Remove until no entry of the type is left, so duplicates are
			// removed as well. erg holds the result of the last Remove and stays false when
			// nothing matched from the start.
			while ( SozVers != null )
			{
				erg = Sozialversicherung.Remove( SozVers );
				SozVers = GetSozialVersicherung( _sozVersArt );
			}
			return erg;
		}

		public bool LoescheSozialVersicherungPartner( BT_ST_SozialversicherungArt _sozVersArt )
		{
			bool erg = false;
			BT_Sozialversicherung SozVers = GetSozialVersicherungPartner( _sozVersArt );
			// Uses the same repeat-until-absent loop on the partner list.
			while ( SozVers != null )
			{
				erg = SozialversicherungPartner.Remove( SozVers );
				SozVers = GetSozialVersicherungPartner( _sozVersArt );
			}
			return erg;
		}
			
		/// <summary>
		/// Setzt den AN-Anteil (+Prozentsatz) fpür eine gewünschte Sozialversicherung
		/// </summary>
		/// <param name="_sozVersArt">Versicherungsart für die ein AN-Anteil gesetzt werden soll.</param>
		/// <param name="_anBeitrag">Gesetzter Beitrag.</param>
		/// <param name="_anBeitragssatz">AN-Beitragssatz in %.</param>
		public void SetSozialVersicherungAN( BT_ST_SozialversicherungArt _sozVersArt, decimal _anBeitrag, decimal? _anBeitragssatz )
		{
			BT_Sozialversicherung sozVers = GetSozialVersicherung( _sozVersArt );
			// A new entry is added only when the type is missing and the amount is positive, so a
			// zero or negative amount for an absent type changes nothing.
			if ( sozVers == null && _anBeitrag > 0 )
			{
				sozVers = new BT_Sozialversicherung() { ArtID = _sozVersArt };
				Sozialversicherung.Add( sozVers );
			}

            // An existing entry is always overwritten, even with 0 and a null rate. When the type
            // has duplicates, only the first one found is updated.
            if (sozVers != null)
            {
                sozVers.ANBeitrag = _anBeitrag;
				sozVers.ANBeitragssatz = _anBeitragssatz;
            }
		}

		/// <summary>
		/// Liefert die gesamten Sozialversicherungsabgaben (AN+AG) aller SV-Arten
		/// </summary>
		public decimal GesamteSozialVersicherung()
		{
			// Covers only the customer list; partner contributions are not included.
			return SozialVersicherungAN() + SozialVersicherungAG();
		}

		/// <summary>
		/// Liefert die gesamten AN-Sozialversicherungsabgaben aller SV-Arten
		/// </summary>
		public decimal SozialVersicherungAN()
		{
			// Unlike GetSozialVersicherungAN, this total adds every entry regardless of type or
			// sign, counting null as 0.
			return Sozialversicherung.Sum( _sozVers => _sozVers.ANBeitrag ?? 0);
		}

		public decimal SozialVersicherungPartnerAN()
		{
			// Gives the same unfiltered AN total for the partner list.
			return SozialversicherungPartner.Sum( _sozVers => _sozVers.ANBeitrag ?? 0);
		}

		/// <summary>
		/// Liefert die gesamten Steuerabzüge 
		/// </summary>
		public decimal GesamteSteuer()
		{
			// Each null amount counts as 0, so an object with none of the three set returns 0.
			return ( Steuer ?? 0 ) + ( Solidaritaetszuschlag ?? 0 ) + ( Kirchensteuer ?? 0 );
		}

		/// <summary>
		///  Liefert den gerundeten AN-Sozialversicherungsabgabenanteil für die angegebene Zahlweise
		/// </summary>
		/// <param name="_zw">Zahlweise in die die Abgaben umgerechnet werden sollen</param>
		public decimal SozialVersicherungAN( BT_ST_SozialversicherungArt _sozVersArt, BT_ST_Zahlungsweise _zw )
		{
            // Sums the AN amounts of the type, including negatives and skipping nulls. It
            // multiplies by IntZahlweise(Zeitraum), divides by IntZahlweise(_zw) and rounds to two
            // decimals. Example: a sum of 100 with factors 12 and 1 gives 1200.00, and with
            // factors 1 and 12 it gives 8.33.
            return Math.Round(Sozialversicherung.Where(_sozVers => _sozVers.ArtID == _sozVersArt && _sozVers.ANBeitrag.HasValue).Sum(_sozVers => (decimal)_sozVers.ANBeitrag) * BT_DatenAllgemein.IntZahlweise(Zeitraum) / BT_DatenAllgemein.IntZahlweise(_zw), 2);
		}
		public decimal SozialVersicherungAG(BT_ST_SozialversicherungArt _sozVersArt, BT_ST_Zahlungsweise _zw)
		{
			// Applies the same conversion to AGBeitrag. Multiplying before dividing keeps full
			// decimal precision until the final rounding.
			return Math.Round(Sozialversicherung.Where(_sozVers => _sozVers.ArtID == _sozVersArt && _sozVers.AGBeitrag.HasValue).Sum(_sozVers => (decimal)_sozVers.AGBeitrag) * BT_DatenAllgemein.IntZahlweise(Zeitraum) / BT_DatenAllgemein.IntZahlweise(_zw), 2);
		}
		public decimal SozialVersicherungPartnerAN(BT_ST_SozialversicherungArt _sozVersArt, BT_ST_Zahlungsweise _zw)
		{
			// The partner sums are converted with the same Zeitraum as the customer's, because
			// this object holds a single period.
			return Math.Round(SozialversicherungPartner.Where(_sozVers => _sozVers.ArtID == _sozVersArt && _sozVers.ANBeitrag.HasValue).Sum(_sozVers => (decimal)_sozVers.ANBeitrag) * BT_DatenAllgemein.IntZahlweise(Zeitraum) / BT_DatenAllgemein.IntZahlweise(_zw), 2);
		}
		public decimal SozialVersicherungPartnerAG(BT_ST_SozialversicherungArt _sozVersArt, BT_ST_Zahlungsweise _zw)
		{
            // Performs the same partner conversion for AGBeitrag.
            return Math.Round(SozialversicherungPartner.Where(_sozVers => _sozVers.ArtID == _sozVersArt && _sozVers.AGBeitrag.HasValue).Sum(_sozVers => (decimal)_sozVers.AGBeitrag) * BT_DatenAllgemein.IntZahlweise(Zeitraum) / BT_DatenAllgemein.IntZahlweise(_zw), 2);
		}

		/// <summary>
		/// Liefert die gesamten AG-Sozialversicherungsabgaben aller SV-Arten
		/// </summary>
		public decimal SozialVersicherungAG()
		{
			// Gives the AG total over the customer list only, across all types and signs, with
			// null counted as 0.
			return Sozialversicherung.Sum( _sozVers => _sozVers.AGBeitrag ?? 0);
		}

		public void SetNettoEinkommenEintrag( BT_ST_NettoeinkommenEintrag _artID, decimal _wert )
		{
			// Finds or creates an entry by ArtID. A missing entry is built with the parameterless
			// constructor, so it holds no sample value, and it is appended before its amount is
			// set.
			BT_NettoEinkommenEintrag netto = GetNettoEinkommenEintrag( _artID );
			if ( netto == null )
			{
				netto = new BT_NettoEinkommenEintrag() { ArtID = _artID };
				ErweiterteWerte.Add( netto );
			}
			// The amount is checked by the entry's Wert setter. If that throws for a new entry,
			// the entry stays in ErweiterteWerte with a null Wert.
			netto.Wert = _wert;
		}

		public BT_NettoEinkommenEintrag GetNettoEinkommenEintrag( BT_ST_NettoeinkommenEintrag _artID )
		{
			// Returns the first match or null, so later entries with the same ArtID are never
			// reached by the methods here.
			return ErweiterteWerte.FirstOrDefault( _eintrag => _eintrag.ArtID == _artID );
		}

		public decimal? GetNettoEinkommenWert( BT_ST_NettoeinkommenEintrag _artID )
		{
			BT_NettoEinkommenEintrag nettoEntry = GetNettoEinkommenEintrag( _artID );
			// Null means either that no entry of the type exists or that the entry has no value.
			return nettoEntry == null ? null : nettoEntry.Wert;
		}
		/// <summary>
		/// Liefert die im Nettoeinkommen enthaltene Steuer monatlich (durch 12 Monate geteilt)
		/// </summary>
		/// <returns>Steuer monatlich</returns>
		public decimal? GetSteuerBruttoMtl()
		{
			// This local variable shadows the Steuer property, so the monthly figure comes from
			// the SteuerBrutto item in ErweiterteWerte and not from the Steuer field.
			decimal? Steuer = GetNettoEinkommenWert(BT_ST_NettoeinkommenEintrag.SteuerBrutto);
			if (Steuer.HasValue)
			{
				// Example: 1000 gives 83.333... and is returned as 83.33. Without an entry the
				// method returns null.
				Steuer = Math.Round(Steuer.Value/12,2);
			}
			return Steuer;
		}

		/// <summary>
		/// Liefert die gesamte Kundenzulage für die angegebene Zahlungsweise
		/// </summary>
		public decimal GesZulageKunde( BT_ST_Zahlungsweise _zw )
		{
			// With no Zulage object the method returns 0 instead of calling into a null reference.
			if( Zulage == null )
				return 0;

			return Zulage.GesZulage( _zw );
		}

		/// <summary>
		/// Liefert die gesamte jährliche Kundenzulage
		/// </summary>
		public decimal GesZulageKunde()
		{
			// The yearly total is the overload above called with Jaehrlich_1.
			return GesZulageKunde( BT_ST_Zahlungsweise.Jaehrlich_1 );
		}

		/// <summary>
		/// Liefert die gesamte Partnerzulage für die angegebene Zahlungsweise
		/// </summary>
		public decimal GesZulagePartner( BT_ST_Zahlungsweise _zw )
		{
			// Returns 0 when there is no PartnerZulage; otherwise the total comes from that
			// object.
			if ( PartnerZulage == null)
				return 0;

			return PartnerZulage.GesZulage( _zw );
		}

		/// <summary>
		/// Liefert den gerundeten Betrag der Berufseinsteigerprämie des Kunden für die angegebene Zahlweise.
		/// </summary>
		public decimal BerufseinsteigerBonusKunde( BT_ST_Zahlungsweise _zw )
		{
			// Returns 0 when either the Zulage object or its bonus is missing; otherwise the bonus
			// is divided by the factor IntZahlweise gives for _zw.
			if ( Zulage != null && Zulage.BerufseinsteigerBonus.HasValue )
			{
				// Math.Round with two digits rounds to cents, using banker's rounding
				// for .5. Example, with a value of 12: 200 / 12 = 16.666..., which returns 16.67.
				return Math.Round( Zulage.BerufseinsteigerBonus.Value / BT_DatenAllgemein.IntZahlweise( _zw ), 2 );
			}
			else
				return 0;
		}

		/// <summary>
		/// Berechnung der Grund- und Kinderzulage des Kunden.
		/// </summary>
		/// <param _zw="_zw">Gewünschten Zahlweise</param>
		public decimal GrundUndKinderZulageKunde( BT_ST_Zahlungsweise _zw )
		{
			// With no Zulage object the result is 0 rather than a delegated call.
			if ( Zulage == null )
				return 0;

			return Zulage.GrundUndKinderZulage( _zw );
		}

		/// <summary>
		/// Berechnung der Grund- und Kinderzulage  des Partners. 
		/// </summary>
		/// <param _zw="_zw">Gewünschten Zahlweise</param>
		public decimal GrundUndKinderZulagePartner( BT_ST_Zahlungsweise _zw )
		{
			// Applies the same null guard to the partner's BT_Zulage.
			if ( PartnerZulage == null )
				return 0;

			return PartnerZulage.GrundUndKinderZulage( _zw );
		}

		/// <summary>
		/// Liefert die AN-Sozialversicherungsabgaben+Steuerabgaben auf Jahressicht, unabhängig von der Zahlweise des Kunden.
		/// </summary>
		public decimal AbgabenAnno()
		{
			// Scales the per-period total by the Zeitraum factor without rounding; partner and AG
			// contributions are not part of it. Example: amounts of 300 from GesamteSteuer and 200
			// of AN with a factor of 12 give 6000.
			int zw = BT_DatenAllgemein.IntZahlweise(Zeitraum);
			return ( GesamteSteuer() + SozialVersicherungAN() ) * zw ;
		}
		#endregion
    }
}

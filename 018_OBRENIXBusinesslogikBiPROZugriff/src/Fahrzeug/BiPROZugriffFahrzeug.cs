/*
 * Wraps one BT_Fahrzeug model object and exposes its fields through properties and Get/Set pairs
 * that read and write that object in place, so every change lands in the instance passed to the
 * constructor. Subclasses supply the vehicle-specific usage object through GetNutzung, and the
 * base uses it for Fahrzeugverwendung. Virtual members that depend on usage data return null,
 * throw NotImplementedException or do nothing until a subclass overrides them. The holder is
 * looked up on demand through the TAA access object. First-registration dates are read back as the
 * last moment of their month.
 */
using System;
using System.Runtime.CompilerServices;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
    /// <summary>
    /// T is the usage type a subclass returns from GetNutzung; the constraint to BT_Fahrzeugnutzung
    /// lets this base class read and write Fahrzeugverwendung on it without knowing the vehicle
    /// kind.
    /// </summary>
    public abstract class BiPROZugriffFahrzeug<T> : BiPROZugriffGegenstand, IBiPROZugriffFahrzeugInternal where T : BT_Fahrzeugnutzung
    {
        /// <summary>
        /// Getter-only, so the wrapped instance is fixed at construction; every setter in this
        /// class mutates it in place rather than replacing it.
        /// </summary>
        public BT_Fahrzeug Fahrzeug { get; }

        /// <summary>
        /// Used only by Halter to resolve the holder's partner ID into a person object.
        /// </summary>
        private IBiPROZugriffTAA TaaZugriff;

        /// <summary>
        /// The same vehicle instance goes to the base class and to Fahrzeug, so both views stay in
        /// sync.
        /// </summary>
        public BiPROZugriffFahrzeug(BT_Fahrzeug fahrzeug, IBiPROZugriffTAA taaZugriff) : base(fahrzeug)
        {
            this.Fahrzeug = fahrzeug;
            this.TaaZugriff = taaZugriff;
        }

        /// <summary>
        /// Zugriff auf den Halter des Fahrzeugs.
        /// </summary>
        public BiPROZugriffPerson Halter
        {
            get
            {
                // Reads Halter.PartnerID on every access, so the vehicle's Halter reference must
                // be set. A fresh BiPROZugriffPerson is built on each call and is not cached, so
                // repeated reads repeat the lookup.
                string partnerId = this.Fahrzeug.Halter.PartnerID;
                return new BiPROZugriffPerson(TaaZugriff.GetPersonMitId(partnerId));
            }
        }

        /// <summary>
        /// This property and GetAltersklasse/SetAltersklasse address the same field, so a change
        /// through either path is visible through the other.
        /// </summary>
        public int? Altersklasse
        {
            get { return Fahrzeug.Altersklasse; }
            set { Fahrzeug.Altersklasse = value; }
        }

        public string Wagniskennziffer
        {
            get { return Fahrzeug.Wagniskennziffer; }
            set { Fahrzeug.Wagniskennziffer = value; }
        }

        public BT_ST_Fahrzeugart? Fahrzeugart
        {
            get { return Fahrzeug.Fahrzeugart; }
            set { Fahrzeug.Fahrzeugart = value; }
        }

        public BT_ST_WeitereFahrzeugart? WeitereFahrzeugart
        {
            get { return Fahrzeug.WeitereFahrzeugart; }
            set { Fahrzeug.WeitereFahrzeugart = value; }
        }

        /// <summary>
        /// Returns the smaller of the two ages. Example: male 20, female 18, so 20 &gt;= 18 is true
        /// and 18 is returned. With either value null the lifted comparison is false and the male
        /// value is returned, so female null gives the male age and male null gives null.
        /// </summary>
        protected int? KleinersAlterZurück(int? alterJüngsterMännlicherNutzer, int? alterJüngsterWeiblicherNutzer)
        {
            return alterJüngsterMännlicherNutzer >= alterJüngsterWeiblicherNutzer ? alterJüngsterWeiblicherNutzer : alterJüngsterMännlicherNutzer;
        }

        public int? GetAltersklasse()
        {
            return Fahrzeug.Altersklasse;
        }

        public void SetMotorLeistung(int? leistung)
        {
            Fahrzeug.MotorLeistung = leistung;
        }

        public void SetAltersklasse(int? altersklasse)
        {
            Fahrzeug.Altersklasse = altersklasse;
        }

        public BT_ST_WeitereFahrzeugart? GetWeitereFahrzeugart()
        {
            return Fahrzeug.WeitereFahrzeugart;
        }

        public void SetWeitereFahrzeugart(BT_ST_WeitereFahrzeugart? fahrzeugart)
        {
            Fahrzeug.WeitereFahrzeugart = fahrzeugart;
        }

        public int? GetFahrzeugGesamtNeuwert()
        {
            return Fahrzeug.FahrzeugGesamtNeuwert;
        }

        public void SetFahrzeugGesamtNeuwert(int? neuwert)
        {
            Fahrzeug.FahrzeugGesamtNeuwert = neuwert;
        }

        /// <summary>
        /// Goes through VersicherungsbestaetigungKfz, which must be present. The getter can return
        /// null, but the setter takes a plain bool, so null cannot be written back through it.
        /// </summary>
        public bool? GetHalterAbweichendVonVersicherungsnehmer()
        {
            return this.Fahrzeug.VersicherungsbestaetigungKfz.HalterAbweichendVonVersicherungsnehmer;
        }

        public void SetHalterAbweichendVonVersicherungsnehmer(bool abweichend)
        {

            this.Fahrzeug.VersicherungsbestaetigungKfz.HalterAbweichendVonVersicherungsnehmer = abweichend;
        }

        /// <summary>
        /// Die BT_Kennzeichen (virtuelles .net-DM) enthält alle Daten zum Kennzeichen.
        /// Das BT_Fahrzeug (reales .NET-DM) enthält seinerseits die BT_Kennzeichen.
        /// Somit muss die BT_Kennzeichen von BT_Fahrzeug-Instanzen nicht verwaltet oder im VZugriff zur Verfügung gestellt werden.
        /// </summary>
        public BT_Kennzeichen GetKennzeichen()
        {
            // Returns the live plate object, not a copy; the AmtlichesKennzeichen accessors below
            // go through this method and need it to be non-null.
            return this.Fahrzeug.Kennzeichen;
        }

        public BT_ST_Kennzeichenart? GetKennzeichenart()
        {
            // Only the first list entry is used. A null or empty Kennzeichenart list yields null
            // instead of an exception.
            if (this.Fahrzeug.Kennzeichen.Kennzeichenart != null && this.Fahrzeug.Kennzeichen.Kennzeichenart.Count > 0)
            {
                return this.Fahrzeug.Kennzeichen.Kennzeichenart[0].MerkmalKennzeichenart;
            }
            return null;
        }

        public void SetKennzeichenart(BT_ST_Kennzeichenart? kennzeichenart)
        {
            // When the list is null or empty, nothing is written and no entry is created, so the
            // value is silently dropped.
            if (this.Fahrzeug.Kennzeichen.Kennzeichenart != null && this.Fahrzeug.Kennzeichen.Kennzeichenart.Count > 0)
            {
                this.Fahrzeug.Kennzeichen.Kennzeichenart[0].MerkmalKennzeichenart = kennzeichenart;
            }
        }

        public BT_ST_Monat? GetSaisonKennzeichenVon()
        {
            // The season-plate months are stored as the plate's BetriebszeitraumVon and
            // BetriebszeitraumBis.
            return this.Fahrzeug.Kennzeichen.BetriebszeitraumVon;
        }

        public void SetSaisonKennzeichenVon(BT_ST_Monat? monat)
        {
            this.Fahrzeug.Kennzeichen.BetriebszeitraumVon = monat;
        }

        public BT_ST_Monat? GetSaisonKennzeichenBis()
        {
            return this.Fahrzeug.Kennzeichen.BetriebszeitraumBis;
        }

        public void SetSaisonKennzeichenBis(BT_ST_Monat? monat)
        {
            this.Fahrzeug.Kennzeichen.BetriebszeitraumBis = monat;
        }

        public string GetWagniskennziffer()
        {
            return this.Fahrzeug.Wagniskennziffer;
        }

        /// <summary>
        /// GetLeistungKW, GetMotorLeistung, SetMotorLeistung and SetLeistungKW all share the
        /// MotorLeistung field; SetLeistungKW only accepts a non-null value.
        /// </summary>
        public int? GetLeistungKW()
        {
            return this.Fahrzeug.MotorLeistung;
        }

        public void SetLeistungKW(int kw)
        {
            this.Fahrzeug.MotorLeistung = kw;
        }

        public int? GetMotorLeistung()
        {
            return this.Fahrzeug.MotorLeistung;
        }

        public BT_ST_MotorLeistungKlasse? GetMotorLeistungKlasse()
        {
            return this.Fahrzeug.MotorLeistungKlasse;
        }

        public void SetMotorLeistungKlasse(BT_ST_MotorLeistungKlasse? motorLeistungKlasse)
        {
            this.Fahrzeug.MotorLeistungKlasse = motorLeistungKlasse;
        }

        public string GetHerstellername()
        {
            return this.Fahrzeug.Herstellername;
        }

        public void SetHerstellername(string herstellername)
        {
            this.Fahrzeug.Herstellername = herstellername;
        }

        public int? GetHubraum()
        {
            return this.Fahrzeug.Hubraum;
        }

        public BT_ST_HubraumKlasse? GetHubraumKlasse()
        {
            return this.Fahrzeug.HubraumKlasse;
        }

        public void SetHubraumKlasse(BT_ST_HubraumKlasse? hubraumKlasse)
        {
            this.Fahrzeug.HubraumKlasse = hubraumKlasse;
        }

        public string GetAmtlichesKennzeichen()
        {
            return GetKennzeichen().AmtlichesKennzeichen;
        }

        public void SetAmtlichesKennzeichen(string amtlichesKennzeichen)
        {
            GetKennzeichen().AmtlichesKennzeichen = amtlichesKennzeichen;
        }

        public bool? GetAmtlichesKennzeichenNichtBekannt()
        {
            return GetKennzeichen().AmtlichesKennzeichenNichtBekannt;
        }

        public void SetAmtlichesKennzeichenNichtBekannt(bool? amtlichesKennzeichenNichtBekannt)
        {
            GetKennzeichen().AmtlichesKennzeichenNichtBekannt = amtlichesKennzeichenNichtBekannt;
        }

        public string GetFahrzeugidentifizierungsnummer()
        {
            return this.Fahrzeug.Fahrzeugidentifizierungsnummer;
        }

        public void SetFahrzeugidentifizierungsnummer(string fin)
        {
            this.Fahrzeug.Fahrzeugidentifizierungsnummer = fin;
        }

        public bool? GetFahrzeugidentifikationsnummerNichtBekannt()
        {
            return this.Fahrzeug.FahrzeugidentifikationsnummerNichtBekannt;
        }

        public void SetFahrzeugidentifikationsnummerNichtBekannt(bool? finNichtBekannt)
        {
            this.Fahrzeug.FahrzeugidentifikationsnummerNichtBekannt = finNichtBekannt;
        }

        /// <summary>
        /// Each subclass returns its own usage object; the base relies on it in
        /// GetFahrzeugverwendung and SetFahrzeugverwendung.
        /// </summary>
        public abstract T GetNutzung();

        /// <summary>
        /// Default for vehicle kinds without this data: null means not available here, not an
        /// error.
        /// </summary>
        public virtual int? GetAlterÄltesterNutzer()
        {
            return null;
        }

        public virtual void SetAlterÄltesterNutzer(int alter)
        {
            // Unlike the getters, the default setter throws, so a subclass must override it before
            // any caller writes this value.
            throw new NotImplementedException("Bitte überschreibe SetAlterÄltesterNutzer im fahrzeugspezifischen Zugriff.");
        }

        public virtual int? GetAlterJüngsterNutzer()
        {
            return null;
        }

        public virtual void SetAlterJüngsterNutzer(int alter)
        {
            throw new NotImplementedException("Bitte überschreibe SetAlterJüngsterNutzer im fahrzeugspezifischen Zugriff.");
        }

        public virtual BT_ST_AltersgruppeJuengsterFahrer? GetAltersgruppeJuengsterFahrer()
        {
            return null;
        }

        public virtual void SetAltersgruppeJuengsterFahrer(BT_ST_AltersgruppeJuengsterFahrer? altersgruppe)
        {
            throw new NotImplementedException("Bitte überschreibe SetAltersgruppeJuengsterFahrer im fahrzeugspezifischen Zugriff.");
        }

        public virtual int? GetAnzahlPlätze()
        {
            return null;
        }

        public virtual BT_EnumAufbautenBasis GetAufbauArt()
        {
            return null;
        }

        public virtual bool? GetBegleitetesFahren()
        {
            return null;
        }

        /// <summary>
        /// The setter below takes a non-null int, so it cannot clear the field.
        /// </summary>
        public int? GetSummeDerZuschlagspflichtigenSonderausstattung()
        {
            return Fahrzeug.SummeDerZuschlagspflichtigenSonderausstattung;
        }

        public void SetSummeDerZuschlagspflichtigenSonderausstattung(int summe)
        {
            Fahrzeug.SummeDerZuschlagspflichtigenSonderausstattung = summe;
        }

        public BT_ST_Fahrzeugverwendung? GetFahrzeugverwendung()
        {
            // The usage object returned by the subclass must be non-null, or this dereference
            // fails.
            return GetNutzung().Fahrzeugverwendung;
        }

        public void SetFahrzeugverwendung(BT_ST_Fahrzeugverwendung verwendung)
        {
            GetNutzung().Fahrzeugverwendung = verwendung;
        }

        public virtual int? GetGewichtsKlasse()
        {
            return null;
        }

        public virtual int? GetKilometerklasse()
        {
            return null;
        }

        public virtual BT_List<BT_ST_Nutzerkreis> GetNutzerkreis()
        {
            return null;
        }

        /// <summary>
        /// No-op by default. Unlike the throwing setters above, a call on a subclass without an
        /// override has no effect and raises no error.
        /// </summary>
        public virtual void SetNutzerkreis(BT_ST_Nutzerkreis nutzerkreis)
        {
            
        }

        public virtual void SetMehrnutzer(BT_ST_Nutzerkreis nutzerkreis)
        {
            
        }

        public virtual decimal? GetNutzlast()
        {
            return null;
        }

        public virtual decimal? GetZulässigesGesamtgewicht()
        {
            return null;
        }

        public virtual string GetHSN()
        {
            return null;
        }

        public virtual string GetTSN()
        {
            return null;
        }

        public bool? GetErstbesitz()
        {
            return this.Fahrzeug.Erstbesitz;
        }

        public void SetErstbesitz(bool? erstbesitz)
        {
            this.Fahrzeug.Erstbesitz = erstbesitz;
        }

        /// <summary>
        /// Returns the end of the registration month, not the stored day.
        /// </summary>
        public DateTime? GetErstzulassung()
        {
            return ZuMonatsEnde(Fahrzeug.Erstzulassung_DateTime);
        }

        /// <summary>
        /// Shared with subclasses so other registration dates use the same month-end rule; null
        /// passes through as null.
        /// </summary>
        protected static DateTime? ZuMonatsEnde(DateTime? datumOderNull)
        {
            if (!datumOderNull.HasValue)
                return null;

            var dateTimeVal = datumOderNull.Value;
            // Builds the first day of the month from year and month only, so the time of day and
            // the original Kind are dropped.
            var ersterTag = new DateTime(dateTimeVal.Year, dateTimeVal.Month, 1);
            // Adds one month and then subtracts one millisecond. For any day in a 30-day month
            // this gives day 30 at 23:59:59.999, and leap years are handled by AddMonths.
            var letzterTag = ersterTag.AddMonths(1).AddMilliseconds(-1);
            return letzterTag;
        }

        public void SetErstzulassung(DateTime? erstzulassung)
        {
            // The value is stored unchanged; only the getter normalizes it, so a mid-month day
            // reads back as month end.
            this.Fahrzeug.Erstzulassung_DateTime = erstzulassung;
        }

        public bool HatSonstigenAbweichendenHalter()
        {
            // If the holder is the policyholder's partner, the result is always false. Otherwise
            // the deviating-holder flag decides, and null counts as false. Each call resolves
            // Halter again.
            return Halter.IstLebenspartnerDesVN ? false : GetHalterAbweichendVonVersicherungsnehmer() ?? false;
        }

        /// <summary>
        /// Explicit interface implementation, so it is callable only through
        /// IBiPROZugriffFahrzeugInternal and not on the class itself.
        /// </summary>
        string IBiPROZugriffFahrzeugInternal.GetGegenstandId()
        {
            return Fahrzeug.GegenstandID;
        }

        /// <summary>
        /// This parameterless overload does nothing and is separate from
        /// SetAlterJüngsterNutzer(int), which throws unless overridden.
        /// </summary>
        public virtual void SetAlterJüngsterNutzer()
        {
        }
        
        public virtual void SetBegleitetesFahren(bool istBegleitet)
        {
            // The base version always throws; a vehicle kind has to override it before this value
            // can be written.
            throw new NotImplementedException();
        }
    }
}

/*
 * Holds a civil servant's pay data for both XML and data-contract serialisation, and every
 * serialised value passes through a public property. The text and amount setters run a BT_ST
 * validator whenever the value changes and throw the returned BT_Exception on failure, so an
 * invalid value is not stored and also fails deserialisation. The table date is stored once as a
 * nullable DateTime and exposed three ways: as that DateTime, as the serialised yyyy-MM-dd string
 * and as a dd.MM.yyyy string. Two helpers split the BrainForce results by Art, and two scale the
 * allowances by the part-time ratio from Teilzeitdaten.
 */
namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Properties;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;

    /// <summary>
    /// Pay data of a civil servant. It is serialised both as an XML type in the zendelio-partner
    /// namespace and as a data contract, so element names and that namespace are part of the wire
    /// format.
    /// </summary>
    [Serializable()]
    [DataContract()]
    [XmlType(TypeName = "Besoldungsdaten", Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
    public class BT_Besoldungsdaten : BT_Objekt
    {
        /// <summary>
        /// These fields are only backing stores; the serialisers read and write the public
        /// properties, so on deserialisation the property setters and their checks run.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<bool> m_Bundesbeamter;

        [XmlIgnore()]
        private System.Nullable<bool> m_WartezeitErfuellt;

        [XmlIgnore()]
        private System.Nullable<decimal> m_RuhegehaltfaehigeZulagen;

        [XmlIgnore()]
        private System.Nullable<decimal> m_NichtRuhegehaltfaehigeZulagen;

        [XmlIgnore()]
        private string m_Besoldungsgruppe;

        [XmlIgnore()]
        private BT_Dauer m_Dienstzeit;

        [XmlIgnore()]
        private BT_Dauer m_SonstigeZeiten;

        [XmlIgnore()]
        private BT_Teilzeitdaten m_Teilzeitdaten;

        [XmlIgnore()]
        private string m_Besoldungsstufe;

        /// <summary>
        /// Can be null until the BrainForceErgebnis getter first runs and creates an empty list.
        /// </summary>
        [XmlIgnore()]
        private BT_List<BT_BrainForceErgebnis> m_BrainForceErgebnis;

        [XmlIgnore()]
        private System.Nullable<BT_ST_NaeherungErfassung> m_BruttoVorgabeArt;

        [XmlIgnore()]
        private System.Nullable<decimal> m_FamilienzuschlagVerheiratet;

        [XmlIgnore()]
        private System.Nullable<decimal> m_FamilienzuschlagKinderanteil;

        [XmlIgnore()]
        private System.Nullable<decimal> m_Grundbesoldung;

        /// <summary>
        /// Single store for the table date; DatumBesoldungstabelle, DatumBesoldungstabelle_Datum
        /// and DatumBesoldungstabelle_DateTime all read and write this one field.
        /// </summary>
        [XmlIgnore()]
        private System.Nullable<DateTime> m_DatumBesoldungstabelle_DateTime;

        [XmlIgnore()]
        private System.Nullable<bool> m_RestdienstzeitKleinerZweiEinhalbJahre;

        /// <summary>
        /// Gibt die Liste der BrainForceErgebnisse der Art Alter oder ohne Art zurück.
        /// </summary>
        /// <remarks>
        /// <para>Gibt die Liste der BrainForceErgebnisse der Art Alter oder ohne Art zurück.</para>
        /// </remarks>
        public List<BT_BrainForceErgebnis> GetBrainForceErgebnisAlter()
        {
            // An entry whose Art is null counts as Alter, so it appears here and never in
            // GetBrainForceErgebnisBu; because the BrainForceErgebnis getter never yields null, an
            // empty list simply gives an empty result.
            return BrainForceErgebnis.Where(x => !x.Art.HasValue || x.Art == BT_ST_Versorgungsart.Alter).ToList();
        }

        /// <summary>
        /// Gibt die Liste der BrainForceErgebnisse der Art Berufsunfähigkeit zurück.
        /// </summary>
        /// <remarks>
        /// <para>Gibt die Liste der BrainForceErgebnisse der Art Berufsunfähigkeit zurück.</para>
        /// </remarks>
        public List<BT_BrainForceErgebnis> GetBrainForceErgebnisBu()
        {
            // A null Art never equals Berufsunfaehigkeit, so entries without Art are left out
            // here, and entries of any other Art appear in neither helper.
            return BrainForceErgebnis.Where(x => x.Art == BT_ST_Versorgungsart.Berufsunfaehigkeit).ToList();
        }

        /// <summary>
        /// Liefert RuhegehaltfaehigeZulagen beziehungsweise rechnet Vollzeitrelevant wenn Teilzeitdaten Art3 und Art1 vorhanden sind.
        /// </summary>
        /// <remarks>
        /// <para>Liefert RuhegehaltfaehigeZulagen beziehungsweise rechnet Vollzeitrelevant wenn Teilzeitdaten Art3 und Art1 vorhanden sind.</para>
        /// </remarks>
        /// <returns>Liefert RuhegehaltfaehigeZulagen beziehungsweise rechnet Vollzeitrelevant wenn Teilzeitdaten Art3 und Art1 vorhanden sind.</returns>
        public System.Nullable<decimal> GetRuhegehaltsfaehigeZulagenReal()
        {
            // Scaling applies only when Teilzeitdaten and both hour values are present and the
            // full-time hours are non-zero; in every other case the stored amount comes back
            // unchanged, null included.
            if (Teilzeitdaten != null)
            {
                if (Teilzeitdaten.StundenVollzeit != null)
                {
                    if (Teilzeitdaten.StundenTeilzeit != null)
                    {
                        if (Teilzeitdaten.StundenVollzeit != 0)
                        {
                            // The ratio is rounded to two places before the multiplication, and
                            // Math.Round without a mode rounds half to even. Example: 20 part-time
                            // over 41 full-time hours gives 0.4878..., rounded to 0.49, so 250.00
                            // becomes 122.50.
                            var vollzeitrelevant = Math.Round(Teilzeitdaten.StundenTeilzeit.Value / Teilzeitdaten.StundenVollzeit.Value, 2);
                            var ergebnis = RuhegehaltfaehigeZulagen * vollzeitrelevant;
                            // If RuhegehaltfaehigeZulagen is null the product is null and 0 is
                            // returned here, while the unscaled path returns null.
                            return Math.Round(ergebnis ?? 0, 2);
                        }
                    }
                }
            }
            return RuhegehaltfaehigeZulagen;
        }

        /// <summary>
        /// Liefert NichtRuhegehaltfaehigeZulagen beziehungsweise rechnet Vollzeitrelevant wenn Teilzeitdaten Art3 und Art1 vorhanden sind.
        /// </summary>
        /// <remarks>
        /// <para>Liefert NichtRuhegehaltfaehigeZulagen beziehungsweise rechnet Vollzeitrelevant wenn Teilzeitdaten Art3 und Art1 vorhanden sind.</para>
        /// </remarks>
        /// <returns>Liefert NichtRuhegehaltfaehigeZulagen beziehungsweise rechnet Vollzeitrelevant wenn Teilzeitdaten Art3 und Art1 vorhanden sind.</returns>
        public System.Nullable<decimal> GetNichtRuhegehaltsfaehigeZulagenReal()
        {
            if (Teilzeitdaten != null)
            {
                if (Teilzeitdaten.StundenVollzeit != null)
                {
                    if (Teilzeitdaten.StundenTeilzeit != null)
                    {
                        if (Teilzeitdaten.StundenVollzeit != 0)
                        {
                            // Same computation as GetRuhegehaltsfaehigeZulagenReal: for 30 of 40
                            // hours the ratio is 0.75, so 100.00 becomes 75.00.
                            var vollzeitrelevant = Math.Round(Teilzeitdaten.StundenTeilzeit.Value / Teilzeitdaten.StundenVollzeit.Value, 2);
                            var ergebnis = NichtRuhegehaltfaehigeZulagen * vollzeitrelevant;
                            // A null NichtRuhegehaltfaehigeZulagen yields 0 on this path, not
                            // null.
                            return Math.Round(ergebnis ?? 0, 2);
                        }
                    }
                }
            }
            return NichtRuhegehaltfaehigeZulagen;
        }

        /// <summary>
        /// Leaves every field unset; XmlSerializer needs a parameterless constructor to create
        /// instances.
        /// </summary>
        public BT_Besoldungsdaten()
        {
        }

        public BT_Besoldungsdaten(bool _initFlag) : 
                base(_initFlag)
        {
            // Only a true flag fills the object through Initialize, after the base constructor has
            // received the same flag.
            if (_initFlag)
            {
                Initialize();
            }
        }

        /// <summary>
        /// IsNullable = true makes XmlSerializer write a null value as an element marked xsi:nil
        /// instead of omitting it; the same holds for the other nullable value properties here.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Bundesbeamter", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        public System.Nullable<bool> Bundesbeamter
        {
            get
            {
                return this.m_Bundesbeamter;
            }
            set
            {
                this.m_Bundesbeamter = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "WartezeitErfuellt", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        public System.Nullable<bool> WartezeitErfuellt
        {
            get
            {
                return this.m_WartezeitErfuellt;
            }
            set
            {
                this.m_WartezeitErfuellt = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "RuhegehaltfaehigeZulagen", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        public System.Nullable<decimal> RuhegehaltfaehigeZulagen
        {
            get
            {
                return this.m_RuhegehaltfaehigeZulagen;
            }
            set
            {
                this.m_RuhegehaltfaehigeZulagen = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "NichtRuhegehaltfaehigeZulagen", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        public System.Nullable<decimal> NichtRuhegehaltfaehigeZulagen
        {
            get
            {
                return this.m_NichtRuhegehaltfaehigeZulagen;
            }
            set
            {
                this.m_NichtRuhegehaltfaehigeZulagen = value;
            }
        }

        /// <summary>
        /// IsNullable = false: a null group is left out of the XML instead of being written as nil.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Besoldungsgruppe", IsNullable = false, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_Valid(MaxLaenge = "12", MinLaenge = "0")]
        public string Besoldungsgruppe
        {
            get
            {
                return this.m_Besoldungsgruppe;
            }
            set
            {
                // Validation runs only for a non-null value that differs from the stored one, so
                // null clears the group without any check and setting the current value again is
                // not rechecked. BT_ST_Text012 reports a failure through the out parameter, and
                // that exception is thrown unchanged.
                if ((this.m_Besoldungsgruppe != value) && (value != null))
                {
                    BT_Exception ex_4;
                    if (!BT_ST_Text012.IsValid(value, out ex_4))
                    {
                        throw ex_4;
                    }
                }
                this.m_Besoldungsgruppe = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Dienstzeit", IsNullable = false, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_NichtOeffentlich()]
        public BT_Dauer Dienstzeit
        {
            get
            {
                return this.m_Dienstzeit;
            }
            set
            {
                this.m_Dienstzeit = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "SonstigeZeiten", IsNullable = false, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_NichtOeffentlich()]
        public BT_Dauer SonstigeZeiten
        {
            get
            {
                return this.m_SonstigeZeiten;
            }
            set
            {
                this.m_SonstigeZeiten = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Teilzeitdaten", IsNullable = false, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_NichtOeffentlich()]
        public BT_Teilzeitdaten Teilzeitdaten
        {
            get
            {
                return this.m_Teilzeitdaten;
            }
            set
            {
                // Teilzeitdaten supplies the hours used by the two ...Real methods; setting it to
                // null turns their scaling off.
                this.m_Teilzeitdaten = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Besoldungsstufe", IsNullable = false, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_Valid(MaxLaenge = "6", MinLaenge = "0")]
        public string Besoldungsstufe
        {
            get
            {
                return this.m_Besoldungsstufe;
            }
            set
            {
                // Same rule as Besoldungsgruppe, with BT_ST_Text006 as the validator.
                if ((this.m_Besoldungsstufe != value) && (value != null))
                {
                    BT_Exception ex_4;
                    if (!BT_ST_Text006.IsValid(value, out ex_4))
                    {
                        throw ex_4;
                    }
                }
                this.m_Besoldungsstufe = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "BrainForceErgebnis", IsNullable = false, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_NichtOeffentlich()]
        public BT_List<BT_BrainForceErgebnis> BrainForceErgebnis
        {
            get
            {
                // Created on first read, and again after the setter has stored null, so callers
                // and the two helper methods always get a list.
                if ((this.m_BrainForceErgebnis == null))
                {
                    this.m_BrainForceErgebnis = new BT_List<BT_BrainForceErgebnis>();
                }
                return this.m_BrainForceErgebnis;
            }
            set
            {
                this.m_BrainForceErgebnis = value;
            }
        }

        /// <summary>
        /// No check runs on this setter, and Initialize leaves this value null.
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "BruttoVorgabeArt", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        public System.Nullable<BT_ST_NaeherungErfassung> BruttoVorgabeArt
        {
            get
            {
                return this.m_BruttoVorgabeArt;
            }
            set
            {
                this.m_BruttoVorgabeArt = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "FamilienzuschlagVerheiratet", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
        public System.Nullable<decimal> FamilienzuschlagVerheiratet
        {
            get
            {
                return this.m_FamilienzuschlagVerheiratet;
            }
            set
            {
                // A change of value or of presence counts, so going from null to 0 is a change
                // even though GetValueOrDefault gives 0 for both. Only a non-null new value goes
                // to BT_ST_Betrag, so null is always accepted.
                if (((this.m_FamilienzuschlagVerheiratet.GetValueOrDefault() != value.GetValueOrDefault())
                            || (this.m_FamilienzuschlagVerheiratet.HasValue != value.HasValue)))
                {
                    BT_Exception ex_4;
                    if ((value.HasValue && !BT_ST_Betrag.IsValid(value, out ex_4)))
                    {
                        throw ex_4;
                    }
                }
                this.m_FamilienzuschlagVerheiratet = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "FamilienzuschlagKinderanteil", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
        public System.Nullable<decimal> FamilienzuschlagKinderanteil
        {
            get
            {
                return this.m_FamilienzuschlagKinderanteil;
            }
            set
            {
                // Same change test and BT_ST_Betrag check as FamilienzuschlagVerheiratet.
                if (((this.m_FamilienzuschlagKinderanteil.GetValueOrDefault() != value.GetValueOrDefault())
                            || (this.m_FamilienzuschlagKinderanteil.HasValue != value.HasValue)))
                {
                    BT_Exception ex_4;
                    if ((value.HasValue && !BT_ST_Betrag.IsValid(value, out ex_4)))
                    {
                        throw ex_4;
                    }
                }
                this.m_FamilienzuschlagKinderanteil = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "Grundbesoldung", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        [BT_Valid(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
        public System.Nullable<decimal> Grundbesoldung
        {
            get
            {
                return this.m_Grundbesoldung;
            }
            set
            {
                // Same change test and BT_ST_Betrag check as FamilienzuschlagVerheiratet.
                if (((this.m_Grundbesoldung.GetValueOrDefault() != value.GetValueOrDefault())
                            || (this.m_Grundbesoldung.HasValue != value.HasValue)))
                {
                    BT_Exception ex_4;
                    if ((value.HasValue && !BT_ST_Betrag.IsValid(value, out ex_4)))
                    {
                        throw ex_4;
                    }
                }
                this.m_Grundbesoldung = value;
            }
        }

        /// <summary>
        /// Not serialised; only the string form DatumBesoldungstabelle travels, and this setter
        /// stores the value without any check.
        /// </summary>
        [XmlIgnore()]
        public System.Nullable<DateTime> DatumBesoldungstabelle_DateTime
        {
            get
            {
                return this.m_DatumBesoldungstabelle_DateTime;
            }
            set
            {
                this.m_DatumBesoldungstabelle_DateTime = value;
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "DatumBesoldungstabelle", IsNullable = false, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        public string DatumBesoldungstabelle
        {
            get
            {
                // 1 January 2000 becomes 2000-01-01; with no date the getter returns null, and
                // since IsNullable is false the element is then omitted.
                if (m_DatumBesoldungstabelle_DateTime.HasValue)
                {
                    return m_DatumBesoldungstabelle_DateTime.Value.ToString("yyyy-MM-dd");
                }
                return null;
            }
            set
            {
                // A null value leaves the stored date as it was; it does not clear it.
                if ((value != null))
                {
                    BT_Exception de_3;
                    // BT_ST_Datum checks the text first and its exception is thrown unchanged;
                    // only then does DateTime.TryParse read the text with the current culture, and
                    // a parse failure raises FalschesDatumsFormat.
                    if (!BT_ST_Datum.IsValid(value, out de_3))
                    {
                        throw de_3;
                    }
                    DateTime ouVariable;
                    ouVariable = new DateTime();
                    if (DateTime.TryParse(value, out ouVariable))
                    {
                        m_DatumBesoldungstabelle_DateTime = new Nullable<DateTime>(ouVariable);
                        return;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        [XmlIgnore()]
        public string DatumBesoldungstabelle_Datum
        {
            get
            {
                if (m_DatumBesoldungstabelle_DateTime.HasValue)
                {
                    // Same stored date in day.month.year form, for example 01.01.2000.
                    return m_DatumBesoldungstabelle_DateTime.Value.ToString("dd.MM.yyyy");
                }
                return null;
            }
            set
            {
                // The dots in the pattern match any character, and the pattern is not anchored, so
                // it can match part of a longer string. A value that does not match, or null, is
                // ignored without any error.
                Regex rxDatum100 = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                if ((value != null) && rxDatum100.IsMatch(value))
                {
                    DateTime ouVariable;
                    ouVariable = new DateTime();
                    // Parsing uses the German culture, so 01.02.2000 means the first of February
                    // whatever the current culture is. If it fails to parse, FalschesDatumsFormat
                    // is thrown.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out ouVariable))
                    {
                        m_DatumBesoldungstabelle_DateTime = new Nullable<DateTime>(ouVariable);
                        return;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
                    }
                }
            }
        }

        [DataMember()]
        [XmlElement(ElementName = "RestdienstzeitKleinerZweiEinhalbJahre", IsNullable = true, Namespace = "http://services.evrador.example/bipro/zendelio-partner")]
        public System.Nullable<bool> RestdienstzeitKleinerZweiEinhalbJahre
        {
            get
            {
                return this.m_RestdienstzeitKleinerZweiEinhalbJahre;
            }
            set
            {
                this.m_RestdienstzeitKleinerZweiEinhalbJahre = value;
            }
        }

        public override void Initialize()
        {
            // Fills every field except BruttoVorgabeArt with fixed values through the setters, so
            // each value passes their checks. The table date is set through the DateTime property,
            // which skips BT_ST_Datum. Child objects are built with the flag true.
            Besoldungsgruppe = "Test";
            Besoldungsstufe = "Test";
            Bundesbeamter = false;
            NichtRuhegehaltfaehigeZulagen = 1.99m;
            RuhegehaltfaehigeZulagen = 1.99m;
            WartezeitErfuellt = false;
            FamilienzuschlagVerheiratet = 1.99m;
            FamilienzuschlagKinderanteil = 1.99m;
            Grundbesoldung = 1.99m;
            DatumBesoldungstabelle_DateTime = new System.DateTime(2000, 1, 1);
            RestdienstzeitKleinerZweiEinhalbJahre = false;
            Dienstzeit = new BT_Dauer(true);
            SonstigeZeiten = new BT_Dauer(true);
            // Replacing the list before Add means that repeated Initialize calls leave exactly one
            // entry.
            BrainForceErgebnis = new BT_List<BT_BrainForceErgebnis>();
            BrainForceErgebnis.Add(new BT_BrainForceErgebnis(true));
            Teilzeitdaten = new BT_Teilzeitdaten(true);
        }
    }
}

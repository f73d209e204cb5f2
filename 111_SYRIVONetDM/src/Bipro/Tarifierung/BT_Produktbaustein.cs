/*
 * Holds a product building block as an abstract class that both the XmlSerializer and the data
 * contract serializer can write: start and end dates, two texts, variant, tariff generation,
 * requested payment mode, insurer, duration, and lists of conditions, benefit rights and
 * contribution entries. Each date is stored once as a nullable DateTime and shown in two string
 * forms, an ISO-like one for serialization and a day-first one for display. A second group of
 * properties forwards to an extension object that is created on first access. Most methods read or
 * edit the Beitrag list by ArtID and Zahlungsweise. Several of them also change that list, so the
 * order of calls affects later results.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
        /// <summary>
        /// Produktbaustein: Ein Produktbaustein ist der grundlegende Bestandteil für die Tarifierung, der eine bestimmte Leistung beschreibt.
        /// </summary>
        [Serializable()]
        [DataContract()]
        [XmlType(TypeName = "Produktbaustein", Namespace = "http://www.bipro.net/namespace/tarifierung")]
        #region BTLog
#pragma warning disable 0108
        #endregion
        public abstract class BT_Produktbaustein : BT_Objekt, IBT_ObjektMitDauer
        {
            

            #region private Felder
            /// <summary>
            /// Beginn
            /// </summary>
            [XmlIgnore()]
            private Nullable<DateTime> m_Beginn_DateTime;
            /// <summary>
            /// Ablauf
            /// </summary>
            [XmlIgnore()]
            private Nullable<DateTime> m_Ablauf_DateTime;
            /// <summary>
            /// Bezeichnung des Bausteins bzw. seiner Leistung (3.4.5 Produktbaustein).
            /// </summary>
            [XmlIgnore()]
            private string m_Bezeichnung;
            /// <summary>
            /// Variante
            /// </summary>
            [XmlIgnore()]
            private BT_EnumVarianteBasis m_Variante;
            /// <summary>
            /// Tarifgeneration
            /// </summary>
            [XmlIgnore()]
            private BT_EnumTarifgenerationBasis m_Tarifgeneration;
            /// <summary>
            /// GewuenschteZahlungsweise
            /// </summary>
            [XmlIgnore()]
            private Nullable<BT_ST_Zahlungsweise> m_GewuenschteZahlungsweise;
            /// <summary>
            /// Kurzbeschreibung
            /// </summary>
            [XmlIgnore()]
            private string m_Kurzbeschreibung;
            /// <summary>
            /// Bedingungen
            /// </summary>
            [XmlIgnore()]
            private BT_List<BT_EnumBedingungenBasis> m_Bedingungen;
            /// <summary>
            /// Versicherungsunternehmen
            /// </summary>
            [XmlIgnore()]
            private BT_Versicherungsunternehmen m_Versicherungsunternehmen;
            /// <summary>
            /// Liste der Bedingungen, die für die Ermittlung eines Beitrags für den Produktbaustein zu erfüllen sind (3.4.9 Konditionsgruppen).
            /// </summary>
            [XmlIgnore()]
            private BT_List<BT_Kondition> m_Kondition;
            /// <summary>
            /// Liste von Bezugsrechten (8.1.13.8 Bezugsrecht für das Produkt).
            /// </summary>
            [XmlIgnore()]
            private BT_List<BT_Bezugsrecht> m_Bezugsrecht;
            /// <summary>
            /// Liste der ermittelten Beiträge (3.3.2 Beitrag).
            /// </summary>
            [XmlIgnore()]
            private BT_List<BT_Beitrag> m_Beitrag;
            /// <summary>
            /// Dauer
            /// </summary>
            [XmlIgnore()]
            private BT_Dauer m_Dauer;

            #endregion

            #region Konstruktoren, Destruktoren
            /// <summary>
            /// Standardkonstruktor
            /// </summary>
            public BT_Produktbaustein()
                : base()
            {

            }

            /// <summary>
            /// Vorinitialisierung des Objektes.
            /// </summary>
            /// <param name="_initFlag">Wenn _initFlag = true, werden die required-Eigenschaften mit Werten belegt</param>
            public BT_Produktbaustein(bool _initFlag)
                : base(_initFlag)
            {
                // Initialize is virtual, so a subclass override runs here, before the subclass's
                // own constructor body. The parameterless constructor never calls it: every field
                // keeps its default and every list is created lazily on first read.
                if (_initFlag)
                {
                    Initialize();
                }
            }
            #endregion

            #region Eigenschaften
            /// <summary>
            /// Die Eigenschaft kapselt das Feld Beginn.
            /// </summary>
            [XmlIgnore()]
            public Nullable<DateTime> Beginn_DateTime
            {
                get
                {
                    // Beginn_DateTime is the only store for the start. Beginn and Beginn_Datum are
                    // string views over this same field, so a value set through any of the three
                    // is seen by the other two.
                    return m_Beginn_DateTime;
                }
                set
                {
                    m_Beginn_DateTime = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Beginn.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Beginn", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public string Beginn
            {
                get
                {
                    // The serialized form has minute precision in a fixed pattern, so seconds are
                    // dropped and a value with 30 seconds reads back without them after a round
                    // trip. When unset it is null, and because IsNullable is false the
                    // XmlSerializer then leaves the element out.
                    if (m_Beginn_DateTime.HasValue == true)
                    {
                        DateTime dt = m_Beginn_DateTime.Value;
                        return m_Beginn_DateTime.Value.ToString("yyyy-MM-ddTHH:mm");
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    // A null value is ignored, so this string property cannot clear the start; use
                    // Beginn_DateTime or SetBeginn for that. The text must first pass
                    // BT_ST_DatumZeit.IsValid, whose exception is rethrown unchanged. Only then is
                    // it parsed by DateTime.TryParse under the current culture, and a parse
                    // failure raises the FalschesDatumZeitFormat message.
                    if (value != null)
                    {
                        BT_Exception validException;
                        if (BT_ST_DatumZeit.IsValid(value, out validException) == false)
                        {
                            throw validException;
                        }
                        DateTime dt = new DateTime();
                        if (DateTime.TryParse(value, out dt))
                        {
                            m_Beginn_DateTime = dt;
                            return;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat));
                        }
                    }
                }
            }

            /// <summary>
            /// Die Eigenschaft kapseltdas Feld Beginn.
            /// </summary>
            [XmlIgnore()]
            public string Beginn_Datum
            {
                get
                {
                    // This is the day-first display form of the same field: day, month and year
                    // separated by dots, then a literal T, then hours and minutes. It is null when
                    // no start is set.
                    if (m_Beginn_DateTime.HasValue == true)
                    {
                        DateTime dt = m_Beginn_DateTime.Value;
                        return m_Beginn_DateTime.Value.ToString("dd.MM.yyyyTHH:mm");
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    // The dots in the pattern match any character, and the match is not anchored.
                    // A string that does not match, or null, is ignored without an error. The text
                    // is read with the German culture, so day comes before month.
                    Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                    if (value != null && r.IsMatch(value))
                    {
                        DateTime dt = new DateTime();
                        // The text is parsed only after the pattern matched. A string that matches
                        // but is no real date, for example one with day 39, raises
                        // FalschesDatumZeitFormat instead of being ignored.
                        if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dt))
                        {
                            m_Beginn_DateTime = dt;
                            return;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat));
                        }
                    }
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Ablauf.
            /// </summary>
            [XmlIgnore()]
            public Nullable<DateTime> Ablauf_DateTime
            {
                get
                {
                    // Ablauf_DateTime is the only store for the end. Ablauf and Ablauf_Datum are
                    // views over it, and AblaufDatumAktualisieren writes the computed end here.
                    return m_Ablauf_DateTime;
                }
                set
                {
                    m_Ablauf_DateTime = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Ablauf.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Ablauf", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public string Ablauf
            {
                get
                {
                    // Uses the same minute-precision pattern as Beginn and returns null when no
                    // end is set.
                    if (m_Ablauf_DateTime.HasValue == true)
                    {
                        DateTime dt = m_Ablauf_DateTime.Value;
                        return m_Ablauf_DateTime.Value.ToString("yyyy-MM-ddTHH:mm");
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    // As with Beginn, null is ignored, the BT_ST_DatumZeit check runs before the
                    // culture-dependent DateTime.TryParse, and a failure in either step throws.
                    if (value != null)
                    {
                        BT_Exception validException;
                        if (BT_ST_DatumZeit.IsValid(value, out validException) == false)
                        {
                            throw validException;
                        }
                        DateTime dt = new DateTime();
                        if (DateTime.TryParse(value, out dt))
                        {
                            m_Ablauf_DateTime = dt;
                            return;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat));
                        }
                    }
                }
            }

            /// <summary>
            /// Die Eigenschaft kapseltdas Feld Ablauf.
            /// </summary>
            [XmlIgnore()]
            public string Ablauf_Datum
            {
                get
                {
                    if (m_Ablauf_DateTime.HasValue == true)
                    {
                        DateTime dt = m_Ablauf_DateTime.Value;
                        return m_Ablauf_DateTime.Value.ToString("dd.MM.yyyyTHH:mm");
                    }
                    else
                    {
                        return null;
                    }
                }
                set
                {
                    // Mirrors the Beginn_Datum setter but writes the end. A non-matching value is
                    // dropped without a signal, so a caller cannot tell a rejected input from an
                    // accepted one by the call alone.
                    Regex r = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                    if (value != null && r.IsMatch(value))
                    {
                        DateTime dt = new DateTime();
                        if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dt))
                        {
                            m_Ablauf_DateTime = dt;
                            return;
                        }
                        else
                        {
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumZeitFormat));
                        }
                    }
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Bezeichnung des Bausteins bzw. seiner Leistung (3.4.5 Produktbaustein).
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Bezeichnung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            [BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
            public string Bezeichnung
            {
                get
                {
                    return m_Bezeichnung;
                }
                set
                {
                    // Validation runs only when the value changes and is not null. Null is
                    // therefore always stored, and assigning the current text again skips the
                    // check. On failure the exception from BT_ST_Text255.IsValid is thrown before
                    // the field is written, so the old text stays.
                    if (m_Bezeichnung != value && value != null)
                    {
                        BT_Exception validException;
                        if (BT_ST_Text255.IsValid(value, out validException) == false)
                        {
                            throw validException;
                        }
                    }
                    m_Bezeichnung = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Variante.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Variante", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public BT_EnumVarianteBasis Variante
            {
                get
                {
                    // Holds a BT_EnumVarianteBasis, which RabattString compares with members of
                    // BT_EnumVarianteErweitert and SetRabattierung fills. Because IsNullable is
                    // true, a null value is written as an element marked nil instead of being left
                    // out.
                    return m_Variante;
                }
                set
                {
                    m_Variante = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Tarifgeneration.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Tarifgeneration", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public BT_EnumTarifgenerationBasis Tarifgeneration
            {
                get
                {
                    // Read by TarifgenerationJahr, TarifgenerationKurz and
                    // TarifgenerationJahrAlsString. SetTarifgeneration writes it but skips null.
                    return m_Tarifgeneration;
                }
                set
                {
                    m_Tarifgeneration = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld GewuenschteZahlungsweise.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "GewuenschteZahlungsweise", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public Nullable<BT_ST_Zahlungsweise> GewuenschteZahlungsweise
            {
                get
                {
                    // This field is separate from the Zahlungsweise stored on each Beitrag entry.
                    // IstEinmalbeitrag and the GemaessZahlweise getters read this field.
                    // GetZahlweise derives a mode from the entries and never reads this field on
                    // this object.
                    return m_GewuenschteZahlungsweise;
                }
                set
                {
                    m_GewuenschteZahlungsweise = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Kurzbeschreibung.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Kurzbeschreibung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            [BT_Valid(MaxLaenge = "1000", MinLaenge = "0")]
            public string Kurzbeschreibung
            {
                get
                {
                    return m_Kurzbeschreibung;
                }
                set
                {
                    // Follows the same rule as Bezeichnung but checks with BT_ST_Text1000. Null is
                    // stored without a check, and an invalid text leaves the previous value in
                    // place.
                    if (m_Kurzbeschreibung != value && value != null)
                    {
                        BT_Exception validException;
                        if (BT_ST_Text1000.IsValid(value, out validException) == false)
                        {
                            throw validException;
                        }
                    }
                    m_Kurzbeschreibung = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Bedingungen.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Bedingungen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public BT_List<BT_EnumBedingungenBasis> Bedingungen
            {
                get
                {
                    // The list is created on first read, so this getter never returns null, even
                    // after the setter stored null. A read made while serializing also creates an
                    // empty list.
                    if (m_Bedingungen == null)
                    {
                        m_Bedingungen = new BT_List<BT_EnumBedingungenBasis>();
                    }
                    return m_Bedingungen;
                }
                set
                {
                    m_Bedingungen = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Versicherungsunternehmen.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Versicherungsunternehmen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public BT_Versicherungsunternehmen Versicherungsunternehmen
            {
                get
                {
                    return m_Versicherungsunternehmen;
                }
                set
                {
                    m_Versicherungsunternehmen = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Liste der Bedingungen, die für die Ermittlung eines Beitrags für den Produktbaustein zu erfüllen sind (3.4.9 Konditionsgruppen).
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Kondition", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public BT_List<BT_Kondition> Kondition
            {
                get
                {
                    // Created lazily like Bedingungen. Initialize replaces it with a list holding
                    // one initialised condition.
                    if (m_Kondition == null)
                    {
                        m_Kondition = new BT_List<BT_Kondition>();
                    }
                    return m_Kondition;
                }
                set
                {
                    m_Kondition = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Liste von Bezugsrechten (8.1.13.8 Bezugsrecht für das Produkt).
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Bezugsrecht", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public BT_List<BT_Bezugsrecht> Bezugsrecht
            {
                get
                {
                    // Created lazily. Both GetBezugsrecht overloads and AbfrageBezugsrechtVP read
                    // through this getter, so they search an empty list rather than failing when
                    // nothing was set.
                    if (m_Bezugsrecht == null)
                    {
                        m_Bezugsrecht = new BT_List<BT_Bezugsrecht>();
                    }
                    return m_Bezugsrecht;
                }
                set
                {
                    m_Bezugsrecht = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Liste der ermittelten Beiträge (3.3.2 Beitrag).
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Beitrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public BT_List<BT_Beitrag> Beitrag
            {
                get
                {
                    // Every contribution helper below goes through this getter, so each of them
                    // sees an empty list rather than null when no contributions exist.
                    if (m_Beitrag == null)
                    {
                        m_Beitrag = new BT_List<BT_Beitrag>();
                    }
                    return m_Beitrag;
                }
                set
                {
                    m_Beitrag = value;
                }
            }

            /// <summary>
            /// Die Eigenschaft kapselt das Feld Dauer.
            /// </summary>
            [DataMember()]
            [XmlElement(ElementName = "Dauer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
            public BT_Dauer Dauer
            {
                get
                {
                    return m_Dauer;
                }
                // Unlike the lists, Dauer is not created on read and may be null. SetDauer creates
                // it, and AblaufDatumAktualisieren, DauerInJahren and DauerInMonate each check for
                // null before using it.
                set
                {
                    m_Dauer = value;
                }
            }

            /// <summary>
            /// BT_ProduktbausteinErweiterung
            /// </summary>
            [XmlIgnore()]
            private SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ProduktbausteinErweiterung ProduktbausteinErweiterung
            {
                get
                {
                    // Reading any forwarding property below attaches a new, empty extension to an
                    // object that had none. Even a plain getter call therefore changes the object.
                    if (this.Erweiterung == null)
                    {
                        this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ProduktbausteinErweiterung();
                    }
                    SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ProduktbausteinErweiterung m_erweit = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ProduktbausteinErweiterung;
                    if (m_erweit == null)
                    {
                        // When Erweiterung holds some other type, ErweiterungUmwandeln is asked
                        // for the target type. Only when that also yields null does the getter
                        // throw, with the actual type's name formatted into the FalscheErweiterung
                        // message.
                        m_erweit = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ProduktbausteinErweiterung>();
                    }
                    if (m_erweit == null)
                    {
                        string meldung = string.Format(Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldung));
                    }
                    return m_erweit;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld TKZ
            /// </summary>
            [XmlIgnore()]
            [BT_Valid(MaxLaenge = "12", MinLaenge = "0")]
            public string TKZ
            {
                get
                {
                    // Every property from TKZ through ReductionInYield forwards to the same
                    // extension object. They are marked XmlIgnore here, so the XmlSerializer does
                    // not write them as elements of this class.
                    return this.ProduktbausteinErweiterung.TKZ;
                }
                set
                {
                    this.ProduktbausteinErweiterung.TKZ = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld ID
            /// </summary>
            [XmlIgnore()]
            [BT_Valid(MinLaenge = "1")]
            public string ID
            {
                get
                {
                    // SetId fills this with a new GUID string. The MinLaenge attribute records a
                    // minimum length of one, but this setter itself does not check it.
                    return this.ProduktbausteinErweiterung.ID;
                }
                set
                {
                    this.ProduktbausteinErweiterung.ID = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld Tarifdatum
            /// </summary>
            [XmlIgnore()]
            [BT_Valid(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
            public string Tarifdatum
            {
                get
                {
                    // The three Tarifdatum views are kept in the extension. How the string,
                    // DateTime and display forms relate to each other is decided there, not in
                    // this class.
                    return this.ProduktbausteinErweiterung.Tarifdatum;
                }
                set
                {
                    this.ProduktbausteinErweiterung.Tarifdatum = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld Tarifdatum
            /// </summary>
            [XmlIgnore()]
            public Nullable<DateTime> Tarifdatum_DateTime
            {
                get
                {
                    return this.ProduktbausteinErweiterung.Tarifdatum_DateTime;
                }
                set
                {
                    this.ProduktbausteinErweiterung.Tarifdatum_DateTime = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld Tarifdatum
            /// </summary>
            [XmlIgnore()]
            public string Tarifdatum_Datum
            {
                get
                {
                    return this.ProduktbausteinErweiterung.Tarifdatum_Datum;
                }
                set
                {
                    this.ProduktbausteinErweiterung.Tarifdatum_Datum = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld Tarifjahr
            /// </summary>
            [XmlIgnore()]
            public Nullable<int> Tarifjahr
            {
                get
                {
                    return this.ProduktbausteinErweiterung.Tarifjahr;
                }
                set
                {
                    this.ProduktbausteinErweiterung.Tarifjahr = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld DynamikAusVoreinstellungen
            /// </summary>
            [XmlIgnore()]
            public Nullable<bool> DynamikAusVoreinstellungen
            {
                get
                {
                    return this.ProduktbausteinErweiterung.DynamikAusVoreinstellungen;
                }
                set
                {
                    this.ProduktbausteinErweiterung.DynamikAusVoreinstellungen = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld VarianteAusVoreinstellungen
            /// </summary>
            [XmlIgnore()]
            public Nullable<bool> VarianteAusVoreinstellungen
            {
                get
                {
                    return this.ProduktbausteinErweiterung.VarianteAusVoreinstellungen;
                }
                set
                {
                    this.ProduktbausteinErweiterung.VarianteAusVoreinstellungen = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld APSumme
            /// </summary>
            [XmlIgnore()]
            public Nullable<decimal> APSumme
            {
                get
                {
                    return this.ProduktbausteinErweiterung.APSumme;
                }
                set
                {
                    this.ProduktbausteinErweiterung.APSumme = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld Lebenswert
            /// </summary>
            [XmlIgnore()]
            public Nullable<decimal> Lebenswert
            {
                get
                {
                    return this.ProduktbausteinErweiterung.Lebenswert;
                }
                set
                {
                    this.ProduktbausteinErweiterung.Lebenswert = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld Substitutiv
            /// </summary>
            [XmlIgnore()]
            public Nullable<bool> Substitutiv
            {
                get
                {
                    return this.ProduktbausteinErweiterung.Substitutiv;
                }
                set
                {
                    this.ProduktbausteinErweiterung.Substitutiv = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld ErstelleKeinAngebot
            /// </summary>
            [XmlIgnore()]
            public Nullable<bool> ErstelleKeinAngebot
            {
                get
                {
                    return this.ProduktbausteinErweiterung.ErstelleKeinAngebot;
                }
                set
                {
                    this.ProduktbausteinErweiterung.ErstelleKeinAngebot = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld BeginnNichtBekannt
            /// </summary>
            [XmlIgnore()]
            public Nullable<bool> BeginnNichtBekannt
            {
                get
                {
                    return this.ProduktbausteinErweiterung.BeginnNichtBekannt;
                }
                set
                {
                    this.ProduktbausteinErweiterung.BeginnNichtBekannt = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld UebertragungswerteBerechnet
            /// </summary>
            [XmlIgnore()]
            public SYRIVO.Net.DM.Zendelio.Tarifierung.BT_UebertragungswerteBerechnet UebertragungswerteBerechnet
            {
                get
                {
                    return this.ProduktbausteinErweiterung.UebertragungswerteBerechnet;
                }
                set
                {
                    this.ProduktbausteinErweiterung.UebertragungswerteBerechnet = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld Kosten
            /// </summary>
            [XmlIgnore()]
            public BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_Kosten> Kosten
            {
                get
                {
                    return this.ProduktbausteinErweiterung.Kosten;
                }
                set
                {
                    this.ProduktbausteinErweiterung.Kosten = value;
                }
            }

            /// <summary>
            /// Eigenschaft kapselt das Feld ReductionInYield
            /// </summary>
            [XmlIgnore()]
            public BT_List<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ReductionInYield> ReductionInYield
            {
                get
                {
                    return this.ProduktbausteinErweiterung.ReductionInYield;
                }
                set
                {
                    this.ProduktbausteinErweiterung.ReductionInYield = value;
                }
            }


            #endregion

            #region Methoden
            /// <summary>
            /// Vorbelegung der required-Eigenschaften
            /// </summary>
            public override void Initialize()
            {
                // Fills every required member: both dates, both texts, the insurer, the duration,
                // and exactly one element in each of Beitrag, Bezugsrecht and Kondition. Each
                // nested object is built with its init flag, so it fills its own required members.
                // The lists are replaced rather than appended to, so existing entries are dropped.
                // Ablauf is set directly, not derived from Dauer.
                this.Beginn_DateTime = new DateTime(2000, 01, 01);
                this.Ablauf_DateTime = new DateTime(2000, 01, 01);
                this.Bezeichnung = "Test";
                this.Kurzbeschreibung = "Test";
                this.Versicherungsunternehmen = new BT_Versicherungsunternehmen(true);
                this.Beitrag = new BT_List<BT_Beitrag>();
                this.Beitrag.Add(new BT_Beitrag(true));
                this.Dauer = new BT_Dauer(true);
                this.Bezugsrecht = new BT_List<BT_Bezugsrecht>();
                this.Bezugsrecht.Add(new BT_Bezugsrecht(true));
                this.Kondition = new BT_List<BT_Kondition>();
                this.Kondition.Add(new BT_Kondition(true));
            }

            /// <summary>
            /// Wenn ein Beginn und eine Dauer belegt sind, kann hier das Ablaufdatum einmalig berechnet werden.
            /// </summary>
            public virtual void AblaufDatumAktualisieren()
            {
                // The comparison with null is the HasValue test of the nullable. Nothing happens
                // unless a start, a Dauer and at least one of its two lengths exist. The end is
                // computed once; later changes to Beginn or Dauer do not update it, so callers
                // must call this again.
                if (this.Beginn_DateTime != null && this.Dauer != null)
                {
                    if (this.Dauer.LaufzeitJahre != null || this.Dauer.LaufzeitMonate != null)
                    {
                        if (this.Dauer.LaufzeitJahre == null)
                        {
                            this.Ablauf_DateTime = this.Beginn_DateTime.Value.AddMonths(this.Dauer.LaufzeitMonate.Value);
                        }
                        else if (this.Dauer.LaufzeitMonate == null)
                        {
                            this.Ablauf_DateTime = this.Beginn_DateTime.Value.AddYears(this.Dauer.LaufzeitJahre.Value);
                        }
                        else
                        {
                            // Years are added before months. For example, 2 years and 6 months
                            // give AddYears(2).AddMonths(6), which is 30 months after the start.
                            // AddMonths clamps to the last day of a shorter month, so a start on
                            // the 31st plus one month lands on that month's last day.
                            this.Ablauf_DateTime = this.Beginn_DateTime.Value.AddYears(this.Dauer.LaufzeitJahre.Value).AddMonths(this.Dauer.LaufzeitMonate.Value);
                        }
                    }
                }
            }

            /// <summary>
            /// Setzt die Dauer
            /// </summary>
            /// <param name="_dauerJahre"></param>
            /// <param name="_dauerMonate"></param>
            public virtual void SetDauer(Nullable<int> _dauerJahre, Nullable<int> _dauerMonate = null)
            {
                // When both lengths are null, Dauer is left untouched. Otherwise both lengths are
                // overwritten, so SetDauer(5) clears any month length set earlier. A new Dauer is
                // created without its init flag, and Ablauf is not recalculated here;
                // AblaufDatumAktualisieren must follow.
                if (_dauerJahre != null || _dauerMonate != null)
                {
                    if (this.Dauer == null)
                    {
                        this.Dauer = new BT_Dauer();
                    }
                    this.Dauer.LaufzeitJahre = _dauerJahre;
                    this.Dauer.LaufzeitMonate = _dauerMonate;
                }
            }

            /// <summary>
            /// Rabattierung als string (M, H, K1-7, )
            /// </summary>
            public string RabattString()
            {
                // Compares the stored Variante with each listed BT_EnumVarianteErweitert member in
                // turn and returns the short code of the first match. Any other value, including
                // null, gives null.
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.RabattierterTarif_K1)
                {
                    return "K1";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.RabattierterTarif_K2)
                {
                    return "K2";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.RabattierterTarif_K3)
                {
                    return "K3";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.RabattierterTarif_K4)
                {
                    return "K4";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.RabattierterTarif_K5)
                {
                    return "K5";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.RabattierterTarif_K6)
                {
                    return "K6";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.RabattierterTarif_K7)
                {
                    return "K7";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.Mitarbeitertarif_M)
                {
                    return "M";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.Umwandlungstarif_U)
                {
                    return "U";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.K3U)
                {
                    return "K3U";
                }
                if (this.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.Honorartarife_H)
                {
                    return "H";
                }
                return null;
            }

            /// <summary>
            /// Tarifgeneration Jahr
            /// </summary>
            public int TarifgenerationJahr()
            {
                // Maps the six listed generations to their year. Any other value, including null,
                // yields 2017, the same as the 2017 generation, so this result alone cannot tell
                // an unset generation from 2017.
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2017_2017)
                {
                    return 2017;
                }
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2015_2015)
                {
                    return 2015;
                }
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2013_2013)
                {
                    return 2013;
                }
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2012_2012)
                {
                    return 2012;
                }
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2011_2011)
                {
                    return 2011;
                }
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2008_2008)
                {
                    return 2008;
                }
                return 2017;
            }

            /// <summary>
            /// Tarifgeneration Kurz
            /// </summary>
            public int TarifgenerationKurz()
            {
                // Only three generations have a mapping here: 2017 gives 29, 2015 gives 28 and
                // 2012 gives 26. Generations 2013, 2011 and 2008, and every other value including
                // null, give 0.
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2017_2017)
                {
                    return 29;
                }
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2015_2015)
                {
                    return 28;
                }
                if (this.Tarifgeneration == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumTarifgenerationErweitert.Tarifgeneration2012_2012)
                {
                    return 26;
                }
                return 00;
            }

            /// <summary>
            /// Tarifgeneration als String-Jahr
            /// </summary>
            public string TarifgenerationJahrAlsString()
            {
                // Checks for null first, so an unset generation gives null instead of the 2017
                // fallback of TarifgenerationJahr. Any other unmapped value still becomes the
                // string 2017.
                if (this.Tarifgeneration == null)
                {
                    return null;
                }
                return this.TarifgenerationJahr().ToString();
            }

            /// <summary>
            /// Für ein möglicherweise bestehendes Beitragsobjekt wird dessen Betrag geliefert.
            /// </summary>
            public Nullable<decimal> GetBruttobeitragWert(Nullable<BT_ST_Zahlungsweise> _gewuenschteZahlungsweise = null)
            {
                // Only entries of type GesamtbeitragGemaessInkl_01 are considered. Without a mode,
                // the first such entry in list order counts, whatever its own mode. With a mode,
                // the entry must carry exactly that Zahlungsweise.
                BT_EnumBeitragBasis artID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;

                if (_gewuenschteZahlungsweise == null)
                {
                    var beitr = this.Beitrag.Where(_btrg => _btrg.ArtID == artID).FirstOrDefault();
                    if (beitr != null
                        && beitr.Betrag != null)
                    {
                        return beitr.Betrag;
                    }
                }
                else
                {
                    BT_Beitrag beitr;
                    BT_ST_Zahlungsweise zw = (BT_ST_Zahlungsweise)_gewuenschteZahlungsweise;
                    // Die gewünschte Zahlungsweise wurde vorgegeben, also suche nach dem Beitrag in der passenden Zahlungsweise im Baustein. 
                    beitr = this.Beitrag.Where(_btrg => _btrg.Zahlungsweise == zw && _btrg.ArtID == artID).FirstOrDefault();
                    if (beitr != null
                        && beitr.Betrag != null)

                    {
                        return beitr.Betrag;
                    }
                }
                // A missing entry and an entry without an amount both end here. The nullable
                // result is therefore never null, and 0 cannot be told apart from a real zero
                // premium.
                return 0;
            }

            /// <summary>
            /// Counterpart of GetBruttobeitragWert for Nettobeitrag_ZuZahlender_02. It uses the
            /// same lookup order and also returns 0 when nothing usable is found.
            /// </summary>
            public Nullable<decimal> GetNettobeitragWert(
                Nullable<BT_ST_Zahlungsweise> _gewuenschteZahlungsweise = null)
            {
                if (_gewuenschteZahlungsweise == null)
                {
                    var beitr =
                        Beitrag
                        .Where(_btrg => _btrg.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02)
                        .FirstOrDefault();

                    if (beitr != null
                        && beitr.Betrag != null)
                    {
                        return beitr.Betrag;
                    }
                }
                else
                {
                    BT_Beitrag beitr;
                    var zw = (BT_ST_Zahlungsweise)_gewuenschteZahlungsweise;

                    // Die gewünschte Zahlungsweise wurde vorgegeben, also suche nach dem Beitrag in der passenden Zahlungsweise im Baustein. 
                    beitr =
                        Beitrag
                        .Where(_btrg => _btrg.Zahlungsweise == zw && _btrg.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02)
                        .FirstOrDefault();

                    if (beitr != null
                        && beitr.Betrag != null)
                    {
                        return beitr.Betrag;
                    }

                }
                return 0;
            }

            public Nullable<decimal> GetAgBeitragProzent()
            {
                // Returns the Prozentsatz of the first Arbeitgeberbeitrag entry that has one,
                // skipping employer entries that carry only an amount. Returns null when there is
                // none.
                var agbeitr = this.Beitrag
                                .Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                                && btrg.Prozentsatz != null)
                                .FirstOrDefault();
                if (agbeitr != null)
                    return agbeitr.Prozentsatz;
                else
                    return null;
            }

            public Nullable<decimal> GetAgBeitragEur()
            {
                // Takes the first Arbeitgeberbeitrag entry with a positive Betrag. Entries with
                // zero, negative or missing amounts are skipped, so an employer entry that holds
                // only a percentage yields null here.
                var agbeitr = this.Beitrag
                                .Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                                && (btrg.Betrag ?? 0m) > 0m)
                                .FirstOrDefault();

                if (agbeitr != null)
                    return agbeitr.Betrag;
                else
                    return null;
            }


            /// <summary>
            /// Liefert den Arbeitgeberbeitrag als Wert in Euro
            /// </summary>
            public Nullable<decimal> GetAgBeitrag()
            {
                // Wenn die den AG betreffenden Beitragsangaben fehlen, dann liefern wir nichts
                var agbeitr = this.Beitrag
                                .Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                                && (btrg.Betrag ?? 0m) > 0m)
                                .FirstOrDefault();

                // The amount entry and the percentage entry are searched separately and may be one
                // entry or two. Each needs a positive value to count.
                var agbeitrProz = this.Beitrag
                                .Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                                && (btrg.Prozentsatz ?? 0m) > 0m)
                                .FirstOrDefault();

                // With neither a positive amount nor a positive percentage there is nothing to
                // report, so the result is null rather than 0.
                if ((agbeitr == null) && (agbeitrProz == null))
                    return null;

                // This fixed employer amount is added on top of the percentage part below, or
                // returned alone when no percentage exists.
                decimal agbeitr_wert = (agbeitr != null) ? agbeitr.Betrag ?? 0m : 0m;

                if (agbeitrProz != null)
                {
                    var anbeitr = this.Beitrag
                                .Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag)
                                .FirstOrDefault();
                    var vwlanbeitr = this.Beitrag
                                    .Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL)
                                    .FirstOrDefault();
                    var vwlagbeitr = this.Beitrag
                                    .Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VwlAn)
                                    .FirstOrDefault();

                    var vwl_an = (vwlanbeitr != null) ? vwlanbeitr.Betrag ?? 0m : 0m;
                    var vwl_ag = (vwlagbeitr != null) ? vwlagbeitr.Betrag ?? 0m : 0m;
                    var an_beitr = (anbeitr != null) ? anbeitr.Betrag ?? 0m : 0m;

                    // The percentage is applied to the sum of three amounts, each taken as 0 when
                    // missing: the Arbeitnehmerbeitrag entry, the VWLAnteilVomBruttobeitrag_VWL
                    // entry and the VwlAn entry.
                    var bruttox = an_beitr + vwl_an + vwl_ag;
                    // Worked example: employee 100, VWL 20, VwlAn 0 and 15 percent give 120 × 15 ×
                    // 0.01 = 18.00. The result is rounded to cents with halves away from zero, and
                    // the fixed amount is then added.
                    var ag_beitrn = Math.Round(bruttox * agbeitrProz.Prozentsatz.Value * 0.01m, 2, MidpointRounding.AwayFromZero) + agbeitr_wert;

                    var gesbeitr = this.Beitrag
                                .Where(btrg => btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)
                                .FirstOrDefault();
                    var avwlbeitr = this.Beitrag
                                    .Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL)
                                    .FirstOrDefault();

                    var ges_brutto = (gesbeitr != null) ? gesbeitr.Betrag ?? 0m : 0m;
                    var avwl_an = (avwlbeitr != null) ? avwlbeitr.Betrag ?? 0m : 0m;

                    // The parts plus the AVWL amount are compared with the
                    // GesamtbeitragGemaessInkl_01 amount. Continuing the example with no fixed
                    // amount, no AVWL and a total of 138.01: 20 + 18 + 0 + 100 + 0 − 138.01 =
                    // −0.01, so the employer share becomes 18.01. Only a difference of exactly one
                    // cent is absorbed; larger gaps or a missing total leave the value as
                    // computed.
                    var cent_test = vwl_an + ag_beitrn + vwl_ag + an_beitr + avwl_an - ges_brutto;
                    if (cent_test == 0.01m)
                        ag_beitrn -= 0.01m;
                    else if (cent_test == -0.01m)
                        ag_beitrn += 0.01m;

                    return ag_beitrn;
                }
                else
                    return agbeitr_wert;
            }

            /// <summary>
            /// Summe der vblichen Beitragarten
            /// </summary>
            public decimal GetAnVwlAvwlBeitrag()
            {
                // Sums the amounts of every entry of the four listed types across all payment
                // modes, with missing amounts counting as 0. For example, employee 100, VWL 20 and
                // AVWL 10 give 130. No matching entries give 0.
                return Beitrag.Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag
                                            || btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL
                                            || btrg.ArtID == BT_EnumBeitragErweitert.VwlAn
                                            || btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL
                                            )
                                .Sum(btrg => (btrg.Betrag ?? 0m));
            }

            /// <summary>
            /// Es wird das Bezugsrecht aus den Bezugsrechten des Bausteins, das den gewünschten Typ hat, geliefert.
            /// </summary>
            public BT_Bezugsrecht GetBezugsrecht(BT_ST_Leistungsfall _typ)
            {
                // Returns the first entry for the Leistungsfall in list order, or null. Later
                // entries for the same case are never returned.
                var rechte = (from _bezug in Bezugsrecht
                              where _bezug.Leistungsfall == _typ
                              select _bezug
                          ).FirstOrDefault();

                return rechte;
            }

            /// <summary>
            /// Gibt das Bezugsrecht zu einem Leistungsfall einer bestimmte Person
            /// </summary>
            public BT_Bezugsrecht GetBezugsrecht(BT_ST_Leistungsfall _typ, string _partnerID)
            {
                // Entries without a VersichertePersonLeistungsfall are skipped before PartnerID is
                // read. PartnerID is compared with ordinary string equality, so case matters, and
                // a null _partnerID matches an entry whose PartnerID is null.
                var rechte = (from _bezug in this.Bezugsrecht
                              where _bezug.Leistungsfall == _typ && _bezug.VersichertePersonLeistungsfall != null && _bezug.VersichertePersonLeistungsfall.PartnerID == _partnerID
                              select _bezug
             ).FirstOrDefault();

                return rechte;
            }

            /// <summary>
            /// Es wird das Beitrag aus den Beitraegen des Bausteins, das den gewünschten Typ hat, geliefert.
            /// </summary>
            public List<decimal> GetBeitrag(BT_EnumBeitragBasis _typ)
            {

                // Collects all amounts of the type in list order and across every payment mode.
                // Entries without an amount are filtered out, which is why the cast below cannot
                // fail. No match gives an empty list, never null.
                var beitr = (from _btrg in Beitrag
                             where _btrg.ArtID == _typ && _btrg.Betrag != null
                             select _btrg);

                if (beitr.Any())
                {
                    return beitr.Select(_btrg => (decimal)_btrg.Betrag).ToList();
                }
                return new List<decimal>();
            }

            /// <summary>
            /// Es wird das Beitrag aus den Beitraegen des Bausteins, das den gewünschten Typ hat, geliefert.
            /// </summary>
            public List<decimal> GetBeitrag(Nullable<BT_ST_Zahlungsweise> _zahleise, BT_EnumBeitragBasis _typ)
            {
                // A null mode means no filter and delegates to the overload above. It is not a
                // search for entries whose Zahlungsweise is null.
                if (!_zahleise.HasValue)
                {
                    return GetBeitrag(_typ);
                }

                var beitr = (from _btrg in Beitrag
                             where _btrg.ArtID == _typ && _btrg.Betrag != null
                             && _btrg.Zahlungsweise == _zahleise
                             select _btrg);

                if (beitr.Any())
                {
                    return beitr.Select(_btrg => (decimal)_btrg.Betrag).ToList();
                }
                return new List<decimal>();
            }

            /// <summary>
            /// Es wird das Beitrag aus den Beitraegen des Bausteins, das den gewünschten Typ hat, geliefert.
            /// </summary>
            public decimal GetBeitragWert(BT_EnumBeitragBasis _typ)
            {
                // Adds amounts of different modes together. For example, a monthly 50 and a yearly
                // 600 of the same type give 650. No entries give 0.
                return this.GetBeitrag(_typ).Sum();
            }

            /// <summary>
            /// Es werden die Beitragsobjekte aus den Beitraege des Bausteins, das den gewünschten Typ hat, geliefert.
            /// </summary>
            public List<BT_Beitrag> GetBeitragObjekte(BT_EnumBeitragBasis _typ)
            {
                // The query is deferred and runs again at Any and at ToList, so its result
                // reflects the list as it is at each of those points.
                var beitr = from _btrg in Beitrag
                            where _btrg.ArtID == _typ
                            select _btrg;

                // When no entry has the requested type, every entry whose ArtID is null is
                // relabelled with that type and returned. This lookup therefore changes the list:
                // a later call for another type no longer finds those entries untyped.
                // SetZahlweise can create such untyped entries.
                if (!beitr.Any())
                {
                    beitr = this.Beitrag.Where(_btrg => _btrg.ArtID == null).ToList();
                    foreach (var item in beitr)
                    {
                        item.ArtID = _typ;
                    }
                }
                return beitr.ToList();
            }

            /// <summary>
            /// Es wird das Beitrag aus den Beitraegen des Bausteins, das den gewünschten Typ hat, geliefert.
            /// </summary>
            public BT_Beitrag GetEinBeitragObjekt(BT_EnumBeitragBasis _typ)
            {
                // Inherits the relabelling done by GetBeitragObjekte: if no entry has the type,
                // the first untyped entry is taken over and returned.
                var beitr = this.GetBeitragObjekte(_typ);

                return beitr.FirstOrDefault();
            }

            /// <summary>
            /// Es wird der Beitrag aus den Beitraegen des Bausteins, der den Bruttobeitrag darstellt.
            /// </summary>
            public decimal Get_Bruttobeitrag()
            {
                var beitr = this.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (!beitr.Any())
                {
                    return 0;
                }
                // Returns the first non-null Gesamtbeitrag amount in list order, whatever its
                // mode. Unlike GetBeitragWert, it does not add several entries together.
                return beitr[0];
            }

            public decimal Get_Bruttobeitrag(Nullable<BT_ST_Zahlungsweise> _zahlweise)
            {
                if (!_zahlweise.HasValue)
                {
                    return this.Get_Bruttobeitrag();
                }

                // With a mode, only entries of that mode count. A missing match gives 0, as in the
                // overload without a mode.
                var beitr = this.GetBeitrag(_zahlweise, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (!beitr.Any())
                {
                    return 0;
                }
                return beitr[0];
            }

            /// <summary>
            /// Es wird der Beitrag aus den Beitraegen des Bausteins, der den Bruttobeitrag darstellt.
            /// </summary>
            public decimal Get_BruttobeitragGemaessZahlweise()
            {
                // When GewuenschteZahlungsweise is null, the mode filter is dropped and the first
                // total of any mode is returned.
                return this.Get_Bruttobeitrag(this.GewuenschteZahlungsweise);
            }

            /// <summary>
            /// Es wird der Beitrag aus den Beitraegen des Bausteins, der den Nettobeitrag darstellt.
            /// </summary>
            public decimal Get_Nettobeitrag()
            {
                // Nettobeitrag counterpart of Get_Bruttobeitrag: the first non-null amount of any
                // mode, or 0.
                var beitr = this.GetBeitrag(BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
                if (!beitr.Any())
                {
                    return 0;
                }
                return beitr[0];
            }

            /// <summary>
            /// Es wird der Beitrag aus den Beitraegen des Bausteins, der den Nettobeitrag darstellt.
            /// </summary>
            public decimal Get_Nettobeitrag(Nullable<BT_ST_Zahlungsweise> _zahlweise)
            {
                if (!_zahlweise.HasValue)
                {
                    return this.Get_Nettobeitrag();
                }

                // Filters on the given mode. A null mode falls back to the overload without a
                // mode.
                var beitr = this.GetBeitrag(_zahlweise, BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
                if (!beitr.Any())
                {
                    return 0;
                }
                return beitr[0];
            }

            /// <summary>
            /// Es wird der Beitrag aus den Beitraegen des Bausteins, der den Nettobeitrag darstellt.
            /// </summary>
            public decimal Get_NettobeitragGemaessZahlweise()
            {
                // Uses GewuenschteZahlungsweise as the filter, so the result is unfiltered when
                // that field is null.
                return this.Get_Nettobeitrag(this.GewuenschteZahlungsweise);
            }

            public decimal GetGesBreitagAnno()
            {
                // Returns the yearly total of the Gesamtbeitrag entries. When that total is 0, the
                // yearly employee and employer amounts are added instead. The first call goes
                // through GetBeitragObjekte, so untyped entries are relabelled as Gesamtbeitrag
                // before the fallback runs and the fallback never takes them over.
                decimal gesBeitr = this.GetBeitragAnno(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (gesBeitr == 0)
                {
                    gesBeitr = this.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag) + this.GetBeitragAnno(BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                }
                return gesBeitr;
            }

            public decimal GetBeitragAnno(BT_EnumBeitragBasis _beitragsArt)
            {
                // Uses GetBeitragObjekte, so asking for a type that no entry has relabels the
                // untyped entries as that type.
                var belist = this.GetBeitragObjekte(_beitragsArt);

                decimal betr = 0;
                // This fallback mode serves entries that have no Zahlungsweise of their own.
                // GetZahlweise derives it once from the whole list.
                BT_ST_Zahlungsweise? zweise = this.GetZahlweise();
                foreach (var item in belist)
                {
                    // Each amount, with missing ones as 0, is multiplied by the integer that
                    // BT_DatenAllgemein.IntZahlweise returns for the entry's mode or the fallback
                    // mode, and the products are summed.
                    betr += (item.Betrag ?? 0) * BT_DatenAllgemein.IntZahlweise(item.Zahlungsweise ?? zweise);
                }
                return betr;
            }

            public BT_Beitrag GetBruttoNettoBeitrag()
            {
                // The search order is Gesamtbeitrag first, then Nettobeitrag, then a value built
                // from employee and employer entries. A found entry is the stored object itself,
                // so changes the caller makes to it change the list.
                BT_Beitrag m_edit = this.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                if (m_edit == null)
                {
                    m_edit = this.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02).FirstOrDefault();
                }
                if (m_edit == null)
                {
                    BT_Beitrag m_anbrg = this.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).FirstOrDefault();
                    BT_Beitrag m_agbrg = this.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag).FirstOrDefault();
                    // Both entries must exist, share one Zahlungsweise and have positive amounts.
                    // For example, employee 80 and employer 20, both monthly, give a copy of the
                    // employee entry with amount 100, typed as Gesamtbeitrag.
                    if ((m_anbrg != null)
                        && (m_agbrg != null)
                        && (m_anbrg.Zahlungsweise == m_agbrg.Zahlungsweise)
                        && ((m_anbrg.Betrag ?? 0m) > 0m)
                        && ((m_agbrg.Betrag ?? 0m) > 0m))
                    {
                        m_edit = (BT_Beitrag)m_anbrg.Clone();
                        m_edit.Betrag = m_anbrg.Betrag + m_agbrg.Betrag;
                        m_edit.ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;

                        // The combined entry is appended to Beitrag, so the next call finds it in
                        // the first step and adds no second one. It keeps its amount even if the
                        // two parts change later.
                        this.Beitrag.Add(m_edit);
                    }
                    else if ((m_anbrg != null)
                        && ((m_anbrg.Betrag ?? 0m) > 0m))
                    {
                        // Otherwise a positive employee entry alone is returned unchanged, or
                        // failing that a positive employer entry. With neither, the result stays
                        // null.
                        m_edit = m_anbrg;
                    }
                    else if ((m_agbrg != null)
                        && ((m_agbrg.Betrag ?? 0m) > 0m))
                    {
                        m_edit = m_agbrg;
                    }
                }

                return m_edit;
            }

            public Nullable<decimal> GetBruttoNettoBeitragWert()
            {
                // Null when GetBruttoNettoBeitrag finds nothing. It can also be null when the
                // entry found has no amount, because the first two lookups do not check it. The
                // call may append a combined entry to Beitrag.
                BT_Beitrag bg = this.GetBruttoNettoBeitrag();
                if (bg != null)
                    return bg.Betrag;
                else
                    return null;
            }

            public BT_Beitrag GetNettoBruttoBeitrag()
            {
                // Prefers Nettobeitrag over Gesamtbeitrag, the reverse of GetBruttoNettoBeitrag.
                // It never combines employee and employer entries and never adds to the list.
                BT_Beitrag m_edit = this.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02).FirstOrDefault();
                if (m_edit == null)
                {
                    m_edit = this.Beitrag.Where(_btrg => _btrg.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                }
                if (m_edit == null)
                {
                    return null;
                }
                else
                {
                    // Returns what Clone() gives for the found entry, not the stored entry itself.
                    return m_edit.Clone() as BT_Beitrag;
                }
            }

            /// <summary>
            /// Setzt den Beitrag in das passende Beitragsobjekt
            /// </summary>
            public void SetBeitrag(Nullable<decimal> _beitrag, BT_EnumBeitragBasis _beitragArt)
            {
                // Carries over the Zahlungsweise of an existing entry of the type, because the
                // three-argument overload always overwrites the mode. When no entry exists, the
                // mode passed on is null.
                Nullable<BT_ST_Zahlungsweise> m_zw = null;
                var beitr = this.GetEinBeitragObjekt(_beitragArt);
                if (beitr != null)
                {
                    m_zw = beitr.Zahlungsweise;
                }
                this.SetBeitrag(_beitrag, _beitragArt, m_zw);
            }

            public void SetBeitrag(Nullable<decimal> _beitrag, BT_EnumBeitragBasis _beitragArt, Nullable<BT_ST_Zahlungsweise> _zw)
            {
                // Goes through GetEinBeitragObjekt, so an untyped entry may be relabelled and
                // reused. A new entry is added only when a value is given; a null value with no
                // entry changes nothing.
                BT_Beitrag m_edit = this.GetEinBeitragObjekt(_beitragArt);
                if ((m_edit == null) && _beitrag.HasValue)
                {
                    m_edit = new BT_Beitrag() { ArtID = _beitragArt };
                    this.Beitrag.Add(m_edit);
                }
                if (m_edit == null)
                    return;

                // A null value on an existing entry clears its amount and mode but keeps the entry
                // in the list.
                m_edit.Betrag = _beitrag;
                m_edit.Zahlungsweise = _zw;
                if (m_edit.Betrag != null
                    && m_edit.Waehrung == null)
                {
                    // Euro is set only when an amount exists and no currency was set, so an
                    // existing currency is kept.
                    m_edit.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                }

            }

            public BT_Beitrag GetAvwlBeitragObjekt()
            {
                // Returns the first AVWL entry in list order, or null. No relabelling of untyped
                // entries happens here.
                return this.Beitrag.Where(btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL).FirstOrDefault();
            }

            public decimal GetAvwlBeitrag()
            {
                // A missing entry and a missing amount both give 0.
                var avwl = this.GetAvwlBeitragObjekt();
                if (avwl == null)
                    return 0m;
                if (avwl.Betrag == null)
                    return 0m;
                return avwl.Betrag ?? 0m;
            }

            public void SetAvwlBeitrag(Nullable<decimal> _betrag, bool _leeresObjektAnlegen)
            {
                BT_Beitrag m_beitrag = this.GetAvwlBeitragObjekt();
                // A non-null amount updates an existing entry, even to 0. A new entry is created
                // only for a non-zero amount, or for 0 when _leeresObjektAnlegen is true.
                if (_betrag != null)
                {
                    if ((m_beitrag == null)
                        && (_betrag.Value != 0 || _leeresObjektAnlegen))
                    {
                        // The new entry takes the mode that GetZahlweise derives from the list
                        // before the entry is added.
                        Nullable<BT_ST_Zahlungsweise> zw = GetZahlweise();
                        m_beitrag = new BT_Beitrag()
                        {
                            ArtID = BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL,
                            Zahlungsweise = zw
                        };
                        this.Beitrag.Add(m_beitrag);
                    }
                    if (m_beitrag != null)
                    {
                        m_beitrag.Betrag = _betrag;
                    }
                }
                else
                {
                    if (m_beitrag != null)
                    {
                        // A null amount removes only the first AVWL entry. Any further AVWL
                        // entries stay in the list.
                        this.Beitrag.Remove(m_beitrag);
                    }
                }
            }

            public bool IstEinmalbeitrag()
            {
                // Looks only at GewuenschteZahlungsweise. Entries in Beitrag that carry Einmalig_6
                // do not count.
                return this.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6;
            }

            public string GetVersicherungsunternehmenName()
            {
                if (this.Versicherungsunternehmen != null)
                {
                    return this.Versicherungsunternehmen.Name;
                }
                return null;
            }

            /// <summary>
            /// Unlike the Beginn property, null or empty clears the start and there is no
            /// BT_ST_DatumZeit check. The text is parsed under the current culture, and a failure
            /// reports FalschesDatumsFormat.
            /// </summary>
            public void SetBeginn(string _beginn)
            {
                if (string.IsNullOrEmpty(_beginn))
                {
                    this.Beginn_DateTime = null;
                    return;
                }
                DateTime dt;
                if (DateTime.TryParse(_beginn, out dt))
                {
                    this.Beginn_DateTime = dt;
                }
                else
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }

            public void SetBeginn(DateTime? _beginn)
            {
                this.Beginn_DateTime = _beginn;
            }

            public BT_ST_Monat? GetBeginnMonat()
            {
                if (this.Beginn_DateTime == null)
                {
                    return null;
                }
                // Passes the month number, 1 to 12, to BT_DatenAllgemein.MonatAusInt. Without a
                // start the result is null.
                return BT_DatenAllgemein.MonatAusInt(this.Beginn_DateTime.Value.Month);
            }

            public void SetAblauf(string _ablauf)
            {
                // Same rules as SetBeginn, applied to the end: empty clears it, and text that
                // cannot be parsed throws FalschesDatumsFormat.
                if (string.IsNullOrEmpty(_ablauf))
                {
                    this.Ablauf_DateTime = null;
                    return;
                }
                DateTime dt;
                if (DateTime.TryParse(_ablauf, out dt))
                {
                    this.Ablauf_DateTime = dt;
                }
                else
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                }
            }

            public IEnumerable<BT_Bezugsrecht> AbfrageBezugsrechtVP()
            {
                // Returns a deferred query that filters only when enumerated. Later additions to
                // the current Bezugsrecht list show up, but a list assigned later through the
                // setter is not seen.
                return (from _recht in this.Bezugsrecht where _recht.IndexBerechtigter == BT_ST_Bezugsrecht.VersichertePerson_2 select _recht);
            }

            public virtual void SetZahlweise(Nullable<BT_ST_Zahlungsweise> _zw)
            {
                // Every entry except Zuzahlung receives the new mode, null included.
                var beitr = (from _btrg in this.Beitrag
                             where _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung
                             select _btrg);
                if (beitr.Any())
                {
                    // Wenn die die bereits Vorhandenen Beiträge in der Zahlungsweise anpassen
                    foreach (var btrg in beitr)
                    {
                        btrg.Zahlungsweise = _zw;
                        if (_zw == BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            // For Einmalig_6 the entry's Dauer is also cleared. Switching back to
                            // another mode later does not restore it.
                            btrg.Dauer = null;
                        }
                    }
                }
                else
                {
                    // Wenn noch kein erster Beitrag vorhanden ist, dann wird dieser zur Zahlungsweise angelegt
                    if (_zw.HasValue)
                    {
                        // This runs only when no such entry exists and a mode is given; a list
                        // holding only Zuzahlung entries counts as empty. The added entry carries
                        // just the mode and keeps a null ArtID, so GetBeitragObjekte may later
                        // relabel it with whichever type is asked for first.
                        var beitrag = new BT_Beitrag() { Zahlungsweise = _zw };
                        this.Beitrag.Add(beitrag);
                    }
                }
            }

            /// <summary>
            /// Liefert die Zahlungsweise zurück. Wenn zu wenig Angaben vorhanden sind liefert er true sonst
            /// false und gibt eine Zahlungsweise zurück, wenn er eine finden konnte.
            /// </summary>
            public bool GetZahlweise(out Nullable<BT_ST_Zahlungsweise> _zw)
            {
                _zw = null;
                // Groups the modes of all entries other than Zuzahlung and Folgebeitrag that carry
                // one. For example, two Monatlich_8 entries plus a yearly Zuzahlung form one
                // group, so Monatlich_8 is returned with true.
                var zweisen = this.Beitrag
                                    .Where(_btrg => _btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung
                                                    && _btrg.ArtID != BT_EnumBeitragErweitert.Folgebeitrag
                                                    && _btrg.Zahlungsweise != null)
                                    .GroupBy(_btrg2 => _btrg2.Zahlungsweise);

                if (zweisen.Count() == 1)
                {
                    _zw = zweisen.First().Key;
                    return true;
                }

                // When there is not exactly one group and the instance is a BT_Verkaufsprodukt,
                // the method falls back to the first item of its Produkt list that has a
                // GewuenschteZahlungsweise.
                if (((this as BT_Verkaufsprodukt) != null))
                {
                    var myprods = (this as BT_Verkaufsprodukt).Produkt.Where(ukt => ukt.GewuenschteZahlungsweise != null).FirstOrDefault();
                    if (myprods != null)
                    {
                        _zw = myprods.GewuenschteZahlungsweise;
                        return true;
                    }
                }

                // No group at all gives true with a null mode. Several differing modes with no
                // fallback give false, also with a null mode.
                if (!zweisen.Any())
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Liefert die Zahlungsweise oder null zurück
            /// </summary>
            public Nullable<BT_ST_Zahlungsweise> GetZahlweise()
            {
                Nullable<BT_ST_Zahlungsweise> m_zw;
                // The true/false result is discarded, so an empty list and conflicting modes both
                // give null.
                this.GetZahlweise(out m_zw);
                return m_zw;
            }

            /// <summary>
            /// Rückgabe der Beitragszahlungsdauer in Jahren
            /// </summary>
            public Nullable<int> GetBeitragszahlungsdauerInJahren()
            {
                // Takes the first entry with a yearly length, skipping Folgebeitrag and
                // Anfangsbeitrag. A zero or negative length is reported as 0, and no such entry
                // gives null.
                var m_beitr = this.Beitrag
                                .Where(_btrg => _btrg.Dauer != null
                                        && _btrg.ArtID != BT_EnumBeitragErweitert.Folgebeitrag
                                        && _btrg.ArtID != BT_EnumBeitragErweitert.Anfangsbeitrag
                                        && _btrg.Dauer.LaufzeitJahre != null)
                                .FirstOrDefault();
                if (m_beitr == null)
                {
                    return null;
                }
                if (m_beitr.Dauer.LaufzeitJahre > 0)
                {
                    return m_beitr.Dauer.LaufzeitJahre;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Rückgabe der Beitragszahlungsdauer in Monaten
            /// </summary>
            public Nullable<int> GetBeitragszahlungsdauerLaufzeitMonate()
            {
                // Uses the same selection on the month length, but returns the value unchanged
                // without clamping it to 0.
                var m_beitr = this.Beitrag
                                .Where(_btrg => _btrg.Dauer != null
                                        && _btrg.ArtID != BT_EnumBeitragErweitert.Folgebeitrag
                                        && _btrg.ArtID != BT_EnumBeitragErweitert.Anfangsbeitrag
                                        && _btrg.Dauer.LaufzeitMonate != null)
                                .FirstOrDefault();
                if (m_beitr == null)
                {
                    return null;
                }
                return m_beitr.Dauer.LaufzeitMonate;
            }

            public void SetGewuenschteZahlungsweise(string _gewuenschteZahlungsweise)
            {
                // Blank text clears the mode. Enum.TryParse is case-sensitive and also accepts
                // numeric text, including numbers that name no member. Text that cannot be parsed
                // leaves the mode unchanged without an error.
                if (string.IsNullOrWhiteSpace(_gewuenschteZahlungsweise))
                {
                    this.GewuenschteZahlungsweise = null;
                    return;
                }
                BT_ST_Zahlungsweise zw;
                if (Enum.TryParse<BT_ST_Zahlungsweise>(_gewuenschteZahlungsweise, out zw))
                {
                    this.GewuenschteZahlungsweise = zw;
                }
            }

            public void SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise? _gewuenschteZahlungsweise)
            {
                this.GewuenschteZahlungsweise = _gewuenschteZahlungsweise;
            }

            public void SetRabattierung(string _rabatt)
            {
                if (string.IsNullOrEmpty(_rabatt) == false)
                {
                    // GetEnumItem resolves the text. When its result is null or not a
                    // BT_EnumVarianteBasis, the as cast yields null and Variante is cleared.
                    this.Variante = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.GetEnumItem(_rabatt) as BT_EnumVarianteBasis;
                }
                else
                {
                    this.Variante = null;
                }
            }

            public void SetTarifgeneration(BT_EnumTarifgenerationBasis _enumTarifgenerationBasis)
            {
                // Null is ignored, so this method cannot clear the generation; assign the property
                // for that.
                if (_enumTarifgenerationBasis != null)
                {
                    this.Tarifgeneration = _enumTarifgenerationBasis;
                }
            }

            public BT_ST_Konzerngesellschaft? GetKonzernGesellschaft()
            {
                // Returns null when the insurer is missing or has no Konzerngesellschaft.
                if (this.Versicherungsunternehmen != null
                    && this.Versicherungsunternehmen.Konzerngesellschaft != null)
                {
                    return this.Versicherungsunternehmen.Konzerngesellschaft;
                }
                return null;
            }

            public void SetKonzernGesellschaft(string _gesellschaft)
            {
                // Blank text clears the company, but only when an insurer object exists.
                if (string.IsNullOrWhiteSpace(_gesellschaft))
                {
                    if (this.Versicherungsunternehmen != null)
                    {
                        this.Versicherungsunternehmen.Konzerngesellschaft = null;
                    }
                }
                else
                {
                    if (this.Versicherungsunternehmen == null)
                    {
                        // The insurer is created before the name is checked, so it stays attached
                        // even when the text then matches no member.
                        this.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
                    }

                    // The name must match a member name exactly, case included. Numeric text is
                    // not accepted here, unlike Enum.TryParse.
                    if (Enum.GetNames(typeof(BT_ST_Konzerngesellschaft)).Contains(_gesellschaft))
                    {
                        this.Versicherungsunternehmen.Konzerngesellschaft = (BT_ST_Konzerngesellschaft)Enum.Parse(typeof(BT_ST_Konzerngesellschaft), _gesellschaft);
                    }
                }
            }

            /// <summary>
            /// Gibt das Ablaufdatum als string
            /// </summary>
            public virtual string AblaufText()
            {
                if (!this.Ablauf_DateTime.HasValue)
                {
                    return null;
                }
                // Formats the date only, day first with dots, and drops the time. Null when no end
                // is set.
                return this.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
            }

            public Nullable<int> DauerInJahren()
            {
                // Returns only the yearly part of Dauer. A term set in months alone gives null
                // here, not a converted number of years.
                if (this.Dauer == null)
                    return null;
                return this.Dauer.LaufzeitJahre;
            }

            public Nullable<int> DauerInMonate()
            {
                // Returns the month part as stored, without converting years into months.
                if (this.Dauer == null)
                    return null;
                return this.Dauer.LaufzeitMonate;
            }

            public Nullable<decimal> BeitragsSumme()
            {
                // Computes the total paid over the term from the single Gesamtbeitrag entry.
                int zweise_monatlich = 12;
                int zweise_halbjaehrlich = 2;
                int zweise_vierteljaehrlich = 4;

                // SingleOrDefault throws InvalidOperationException when more than one
                // Gesamtbeitrag entry exists. With no entry the method returns null.
                var beitrag =
                    this.Beitrag
                    .SingleOrDefault(_beitr => _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (beitrag == null)
                {
                    return null;
                }
                if (beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    // A one-off payment returns its amount as it is, even when the entry has no
                    // Dauer.
                    return beitrag.Betrag;
                }
                if (beitrag.Dauer == null)
                {
                    return null;
                }
                // Multiplies amount by years by payments per year. For example, monthly 50 over 10
                // years gives 50 × 10 × 12 = 6000. A missing amount or LaufzeitJahre makes the
                // result null through lifted arithmetic, and LaufzeitMonate is not used.
                if (beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                {
                    return (beitrag.Betrag * beitrag.Dauer.LaufzeitJahre) * zweise_monatlich;
                }
                if (beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                {
                    return (beitrag.Betrag * beitrag.Dauer.LaufzeitJahre) * zweise_halbjaehrlich;
                }
                if (beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                {
                    return (beitrag.Betrag * beitrag.Dauer.LaufzeitJahre) * zweise_vierteljaehrlich;
                }
                if (beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)
                {
                    return beitrag.Betrag * beitrag.Dauer.LaufzeitJahre;
                }
                // Any other mode, including null, is counted like monthly.
                return (beitrag.Betrag * beitrag.Dauer.LaufzeitJahre) * zweise_monatlich;
            }

            public virtual void SetId()
            {
                // Writes into the extension, creating one if it is missing, and replaces any ID
                // already set.
                this.ID = System.Guid.NewGuid().ToString();
            }

            #endregion
        }
    
}

/*
 * Describes the input fields of an employee consultation form about a value account (Wertkonto) as
 * BT_ErfassungsfeldInfo objects, nested inside BT_WertkontoRechner. One nested class builds a
 * phone field, and the other holds the form's key strings, a builder for a time-range field and
 * many ready-made static field descriptions. Composite fields are built by creating a parent and
 * then passing each child, together with the parent and the caller's GetWertDelegate, to AddTo.
 * The builder methods return new objects on every call. The static fields are created once when
 * the class is first initialized, and every caller then gets the same instances.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using System.Linq;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {
        #region Klasse BT_BeratungsbogenArbeitgeberEfiFabrik
        /// <summary>
        /// Builds the composite telephone field. This holds no state of its own, only its key
        /// constants and one factory method.
        /// </summary>
        internal static class BT_BeratungsbogenArbeitgeberEfiFabrik
        {
            /// <summary>
            /// TELEFON is the parent's key, and TELEFON_TYP and TELEFON_NUMMER are the child keys.
            /// TELEFON_NUMMER also serves as the parent's display text, so the parent is shown as
            /// "Telefon".
            /// </summary>
            internal const string TELEFON = "ZeileTelefontypnummer1"; 
            internal const string TELEFON_TYP = "Auswahl"; 
            internal const string TELEFON_NUMMER = "Telefon";

            /// <summary>
            /// These are the stored values of the phone-type choice list. The second argument of
            /// each BT_AuswahlEintrag is the label that is shown, for example AWE_MOBIL is
            /// displayed as "Mobil".
            /// </summary>
            internal const string AWE_GESCHAEFT = "TelefonnummerGeschaeftlich_20"; 
            internal const string AWE_MOBIL = "TelefonnummerMobil_30"; 

            /// <summary>
            /// Creates a parent of type Auswahlmoeglichkeit and attaches a type child and a number
            /// child through AddTo, handing each the same GetMethode. A new tree is returned on
            /// every call, so callers never share child objects.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiTelefon(BT_ErfassungsfeldInfo.GetWertDelegate GetMethode)
            {
                // The parent and the number child both take their length from the
                // Kommunikationsadresse member of BT_Kommunikationsverbindung, so the two limits
                // cannot drift apart.
                var result = new BT_ErfassungsfeldInfo<string>() { Schluessel = TELEFON, AnzeigeText = TELEFON_NUMMER, Typ = BT_Typ.Auswahlmoeglichkeit, Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung)) };

                // The type child offers only the two entries, business and mobile. The object that
                // AddTo returns, if any, is not kept.
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = TELEFON_TYP,
                    AuswahlListe = new List<BT_AuswahlEintrag<string>>()
                    {   new BT_AuswahlEintrag<string>(AWE_GESCHAEFT, "Geschäft"),
                        new BT_AuswahlEintrag<string>(AWE_MOBIL, "Mobil"),
                    },
                }.AddTo(result, GetMethode);

                // The number child is typed as nummer and uses the same length limit as its
                // parent.
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = TELEFON_NUMMER,
                    Typ = BT_Typ.nummer,
                    Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung)),
                }.AddTo(result, GetMethode);

                return result;
            }
        }
        #endregion

        #region Klasse BT_BeratungsbogenArbeitnehmerEfiPool
        /// <summary>
        /// Holds the form's field keys and the definitions that use them. Most definitions are
        /// static instances, and only the time-range field is built per call.
        /// </summary>
        internal static class BT_BeratungsbogenArbeitnehmerEfiPool
        {
            /// <summary>
            /// These constants are the Schluessel values of the fields below. Several keys end in
            /// "AN", while others such as LstKl and Beruf are plain, so each key must be copied
            /// exactly as written.
            /// </summary>
            internal const string LOHNSTEUERKLASSE = "LstKl"; 
            internal const string BERUF = "Beruf"; 
            internal const string TITEL = "titel"; 
            internal const string FAMILIENSTAND = "Familienstand";
            internal const string ANZAHLKINDER = "AnalyseNSteuerKinder";
            internal const string WERTKONTO = "wertkontoAN";
            internal const string ABSICHERUNG_RENTE = "absicherungRente";
            internal const string ABSICHERUNG_ARBEITSKRAFT = "absicherungArbeitskraft";

            internal const string INTERESSE_LEBENSVERSICHERUNG = "interesseLebensversicherung"; 
            internal const string INTERESSE_KRANKENVERSICHERUNG = "interesseKrankenversicherung"; 
            internal const string INTERESSE_SCHADENVERSICHERUNG = "interesseSchadenversicherung"; 
            internal const string WEITERER_THEMENBEREICH = "weitererThemenbereich"; 
            internal const string FOLGETERMIN = "folgeterminAN";

            internal const string RAHMENBEDINGUNGEN = "rahmenbedingungen"; 
            internal const string WK_ABGABENFREI = "wertkontoSTSVfrei"; 
            internal const string AUSWIRKUNGEN_SOZVERS_FREIHEIT = "AuswirkungenSozVersFreiheit";

            internal const string BEENDIGUNG_STOERFALL = "beendigungStoerfall"; 
            internal const string STOERFALL_FOLGEARBEITGEBER = "stoerfallFolgearbeitgeber"; 
            internal const string VERERBBARKEIT = "vererbbarkeit"; 
            internal const string ENTGEGEN_VERMITTLER = "entgegenEmpfehlungVermitterAN"; 
            internal const string ZUSAETZLICHE_HINWEISE = "zusaetzlicheHinweisean";

            /// <summary>
            /// DAUER_GESPRAECH is the key of the parent time-range field. The _VON and _BIS keys
            /// name its start and end children in EfiDauerGespraech.
            /// </summary>
            internal const string DAUER_GESPRAECH = "dauerGespraechAN"; 
            internal const string DAUER_GESPRAECH_VON = "GespraechBeginn"; 
            internal const string DAUER_GESPRAECH_BIS = "GespraechEnde";

            internal const string ORT_BERATUNG = "ortBeratungAN"; 

            internal const string ORT_UNTERSCHRIFTSFELD = "ortUnterschriftsfeldAN";
            internal const string DATUM_UNTERSCHRIFTSFELD = "datumUnterschriftsfeldAN";
            
            #region Schnittstellenparameter

            /// <summary>
            /// Builds a non-generic parent of type Zeitraum with two DateTime? children, start and
            /// then end, each attached through AddTo with GetMethode. Being nullable, either end of
            /// the range can be left without a value.
            /// </summary>
            internal static BT_ErfassungsfeldInfo EfiDauerGespraech(BT_ErfassungsfeldInfo.GetWertDelegate GetMethode)
            {
                var result = new BT_ErfassungsfeldInfo()
                {
                    Schluessel = DAUER_GESPRAECH,
                    AnzeigeText = "Gesprächszeit von - bis",
                    Typ = BT_Typ.Zeitraum
                };

                new BT_ErfassungsfeldInfo<DateTime?>
                {
                    Schluessel = DAUER_GESPRAECH_VON,
                }.AddTo(result, GetMethode);

                new BT_ErfassungsfeldInfo<DateTime?>
                {
                    Schluessel = DAUER_GESPRAECH_BIS,
                }.AddTo(result, GetMethode);

                return result;
            }

            /// <summary>
            /// This is a required field with exactly six choices. Each stored value is the enum
            /// member's name from ToString, for example BT_ST_Lohnsteuerklasse.III gives "III", and
            /// the shown label is the same Roman numeral.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiLohnsteuerklasse = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = LOHNSTEUERKLASSE,
                AnzeigeText = "Lohnsteuerklasse",
                Kennzeichen = BT_Kennzeichen.Pflichtfeld,
                AuswahlListe = new List<BT_AuswahlEintrag<string>>() 
                {
                    new BT_AuswahlEintrag<string>(BT_ST_Lohnsteuerklasse.I.ToString(),"I"),
                    new BT_AuswahlEintrag<string>(BT_ST_Lohnsteuerklasse.II.ToString(),"II"),
                    new BT_AuswahlEintrag<string>(BT_ST_Lohnsteuerklasse.III.ToString(),"III"),
                    new BT_AuswahlEintrag<string>(BT_ST_Lohnsteuerklasse.IV.ToString(),"IV"),
                    new BT_AuswahlEintrag<string>(BT_ST_Lohnsteuerklasse.V.ToString(),"V"),
                    new BT_AuswahlEintrag<string>(BT_ST_Lohnsteuerklasse.VI.ToString(),"VI" )
                },
            };

            /// <summary>
            /// UpdateNoetig is set, and the type allows either a choice or free text. No
            /// AuswahlListe is given here. The length limit comes from the Beruf member of
            /// BT_Berufstaetigkeit.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiBeruf = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = BERUF,
                AnzeigeText = "Beruf",
                UpdateNoetig = true,
                Max = BT_Basis.GetMaxFeldlaenge("Beruf", typeof(BT_Berufstaetigkeit)),
                Typ = BT_Typ.Auswahlmoeglichkeit_oder_Text,
            };

            /// <summary>
            /// The length limit is taken from the Titel member of BT_Person.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiTitel = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = TITEL,
                AnzeigeText = "Titel",
                Max = BT_Basis.GetMaxFeldlaenge("Titel", typeof(BT_Person)),
            };

            /// <summary>
            /// The choice list is projected from BT_FamilienstandInfo.Alle when the static fields
            /// are initialized. ToList copies it into a new list, so entries added to Alle
            /// afterwards do not appear here.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiFamilienstand = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = FAMILIENSTAND,
                AnzeigeText = "Familienstand",
                AuswahlListe = BT_FamilienstandInfo.Alle.Select(x => x.AuswahlEintrag()).ToList(),
            };

            /// <summary>
            /// The value is a nullable decimal, with choices supplied by
            /// BT_AnzahlKinderInfo.Liste() at initialization.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> EfiAnzahlKinder = new BT_ErfassungsfeldInfo<decimal?>()
            {
                Schluessel = ANZAHLKINDER,
                AnzeigeText = "Anzahl Kinder",
                AuswahlListe = Auswahllisten.BT_AnzahlKinderInfo.Liste(),
            };
            /// <summary>
            /// Fields typed bool? hold yes, no or null when nothing has been entered.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<bool?> EfiWertkonto = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = WERTKONTO,
                AnzeigeText = "Wertkonto",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiAbsicherungRente = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = ABSICHERUNG_RENTE,
                AnzeigeText = "Der Arbeitnehmer möchte über die Absicherung der Rente beraten werden.",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiAbsicherungArbeitskraft = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = ABSICHERUNG_ARBEITSKRAFT,
                AnzeigeText = "Der Arbeitnehmer möchte über die Absicherung der Arbeitskraft beraten werden.",
            };

            /// <summary>
            /// This non-generic heading has no value type, and its key is a literal rather than one
            /// of the constants above. Its two flags are combined with a bitwise OR, so it is
            /// marked both as required and as framed.
            /// </summary>
            internal static BT_ErfassungsfeldInfo EfiUeberschriftWeitereThemenbereiche = new BT_ErfassungsfeldInfo
            {
                Schluessel = "interesseWeitereThemenbereiche",
                AnzeigeText = "Es besteht Interesse an einem weiteren Termin zu folgenden Themenbereichen:",
                Kennzeichen = BT_Kennzeichen.Pflichtfeld | BT_Kennzeichen.MitRahmen,
            };

            /// <summary>
            /// These three bool? fields and the free-text field after them are the topics listed
            /// under the heading above.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<bool?> EfiInteresseLebensversicherung = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = INTERESSE_LEBENSVERSICHERUNG,
                AnzeigeText = "Lebensversicherung",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiInteresseKrankenversicherung = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = INTERESSE_KRANKENVERSICHERUNG,
                AnzeigeText = "Krankenversicherung",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiInteresseSchadenversicherung = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = INTERESSE_SCHADENVERSICHERUNG,
                AnzeigeText = "Schadenversicherung",
            };

            internal static BT_ErfassungsfeldInfo<string> EfiWeitererThemenbereich = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = WEITERER_THEMENBEREICH,
                AnzeigeText = "Weiterer Themenbereich",
            };

            /// <summary>
            /// A nullable DateTime, so no follow-up appointment is stored as null.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<DateTime?> EfiFolgetermin = new BT_ErfassungsfeldInfo<DateTime?>
            {
                Schluessel = FOLGETERMIN,
                AnzeigeText = "Folgetermin",
            };

            /// <summary>
            /// Each of the following bool? fields confirms that one explanation was given to the
            /// employee. The sentence is in AnzeigeText, and the field's value records the answer.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<bool?> EfiRahmenbedingungen = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = RAHMENBEDINGUNGEN,
                AnzeigeText = "Die Rahmenbedingungen des Wertkontos, das der Arbeitgeber für den Arbeitnehmer eingerichtet hat, wurden erläutert.",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiAbgabenfrei = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = WK_ABGABENFREI,
                AnzeigeText = "Die Einzahlungen in das Wertkonto erfolgen steuer- und sozialabgabenfrei ohne betragsmäßige Begrenzung.",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiAuswirkungenSozversFrei = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = AUSWIRKUNGEN_SOZVERS_FREIHEIT,
                AnzeigeText = "Die Auswirkungen der Sozialversicherungsbeitragsfreiheit der Beiträge wurden geklärt.",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiBeendigungStoerfall = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = BEENDIGUNG_STOERFALL,
                AnzeigeText = "Der Arbeitnehmer ist darüber informiert, dass die Beendigung des Arbeitsverhältnisses vor dem Eintritt in die gesetzliche Rente immer zu einem Störfall führt.",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiStoerfallFolgearbeitgeber = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = STOERFALL_FOLGEARBEITGEBER,
                AnzeigeText = "Im Störfall kann das Wertguthaben auf einen Folgearbeitgeber übertragen werden, sofern dieser der Übertragung zustimmt oder auf die Deutsche Rentenversicherung Bund, sofern ein bestimmtes Mindestguthaben vorhanden ist.",
            };

            internal static BT_ErfassungsfeldInfo<bool?> EfiVererbbarkeitWertguthaben = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = VERERBBARKEIT,
                AnzeigeText = "Die volle Vererbbarkeit des Wertguthabens (unter Abzug von Steuern und Sozialabgaben) wurde erläutert.",
            };

            /// <summary>
            /// Typed as HTMLText, unlike the plain string fields around it.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiEntgegenEmpfehlung = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = ENTGEGEN_VERMITTLER,
                AnzeigeText = "Entgegen der ausdrücklichen Empfehlung des Vermittlers",
                Typ = BT_Typ.HTMLText,
            };

            /// <summary>
            /// No Max is set, unlike the location fields further down.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiZusaetzlicheHinweise = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = ZUSAETZLICHE_HINWEISE,
                AnzeigeText = "Zusätzliche Hinweise",
            };


            /// <summary>
            /// The limit is a fixed string "30" here rather than a value from GetMaxFeldlaenge.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiOrtBeratung = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = ORT_BERATUNG,
                AnzeigeText = "Ort der Beratung",
                Max = "30"
            };


            /// <summary>
            /// The signature location allows up to "100" characters, more than the "30" allowed for
            /// the place of consultation.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> EfiOrtUnterschriftsfeld = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = ORT_UNTERSCHRIFTSFELD,
                AnzeigeText = "Ort für Unterschriftsfeld",
                Max = "100"
            };


            /// <summary>
            /// The signature date is nullable and carries no Kennzeichen, so it is not marked as
            /// required.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<DateTime?> EfiDatumUnterschriftsfeld = new BT_ErfassungsfeldInfo<DateTime?>()
            {
                Schluessel = DATUM_UNTERSCHRIFTSFELD,
                AnzeigeText = "Datum für Unterschriftsfeld",
            };

            #endregion
        }
        #endregion
    }
}

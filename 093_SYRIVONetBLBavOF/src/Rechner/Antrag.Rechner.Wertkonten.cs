/*
 * Defines, as static read-only-by-convention descriptors, the input fields of an employer
 * consultation form for a working-time account: the consultation record, the planned saving
 * sources and uses, payment frequency, existing accounts and agreements, the people present,
 * company facts, headcounts, capital-forming benefits, staff turnover, special payments and an
 * existing bAV. There are no methods; every member is a field initializer that builds one
 * BT_ErfassungsfeldInfo. Each sets a key, a display text and, where needed, a selection list,
 * default, bound, unit, type or flag. Generic descriptors carry a value type (string, bool?, int?,
 * decimal?, DateTime?). The non-generic ones carry BT_Kennzeichen.Ueberschrift and act as section
 * headings. All instances are created once, when the nested class is first initialized, and are
 * shared by every caller.
 */
#region

using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

#endregion

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {
        #region EfiPool

        internal static partial class BT_BeratungsbogenArbeitgeberEfiPool
        {
            /// <summary>
            /// Choice field about whether a consultation protocol was already submitted.
            /// BT_AuswahlEintrag takes the stored value first and the shown text second.
            /// StandardWert "nichtVorhanden" matches the first argument of the first entry, so
            /// renaming that value means changing StandardWert as well. The `AuswahlListe = { ...
            /// }` form is a collection initializer: it calls Add on the list the object already
            /// holds rather than assigning a new one. It therefore needs the constructor to have
            /// created that list.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiBeratungsprotokollEingereicht = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "beratungsprotokollEingereicht",
                AnzeigeText =
                    "Haben Sie bereits für die Einrichtung des Wertkontos bereits ein Beratungsprotokoll für das Arbeitgebergespräch eingereicht?",
                AuswahlListe =
                               {
                                   new BT_AuswahlEintrag<string>("nichtVorhanden", "nicht vorhanden oder erneuern")
                                   ,
                                   new BT_AuswahlEintrag<string>("vorhanden", "vorhanden und eingereicht")
                               },
                StandardWert = "nichtVorhanden"
            };

            /// <summary>
            /// Non-generic descriptor marked BT_Kennzeichen.Ueberschrift. It holds no value type
            /// and has only a key and a display text. It heads the three bool? fields below, which
            /// describe the planned use of the saved credit.
            /// </summary>
            static internal BT_ErfassungsfeldInfo EfiUeberschriftEntsparenMittelverwendung =
                new BT_ErfassungsfeldInfo
                {
                    Schluessel = "ueberschriftEntsparenMittelverwendung",
                    AnzeigeText = "geplantes Entsparen/Mittelverwendung",
                    Kennzeichen = BT_Kennzeichen.Ueberschrift
                };

            /// <summary>
            /// Nullable boolean with no StandardWert, so it starts out neither true nor false. It
            /// is one of three independent use options under the preceding heading.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiEntsparenVorzRuhe = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "entsparenVorzRuhe",
                AnzeigeText = "Vorzeitiger Ruhestand"
            };

            /// <summary>
            /// Second use option, early retirement being the first. Its key keeps the "entsparen"
            /// prefix shared by this group, while the field name does not. Nothing in these
            /// definitions makes the three options exclusive.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiSabbatical = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "entsparenSabbatical",
                AnzeigeText = "Arbeitsfreie Zeit zwischen den Arbeitsphasen"
            };

            /// <summary>
            /// Third use option, the transfer into a bAV. Like its two neighbours it is a bool?
            /// without a default.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiUebertragungBAV = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "entsparenUebertragungBAV",
                AnzeigeText = "Übertragung in die bAV"
            };

            /// <summary>
            /// Yes/no question stored as a string choice with the values "ja" and "nein" rather
            /// than as bool?. Anything that reads it compares strings. No StandardWert is set,
            /// unlike the other choice fields around it. The trailing comma after AuswahlListe is
            /// legal in a C# object initializer and has no effect.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiWertkontovereinbarungBezuschusst =
                new BT_ErfassungsfeldInfo<string>
                             {
                                 Schluessel = "wertkontoBezuschusst",
                                 AnzeigeText =
                                     "Sollen bereits bestehende Wertkontenvereinbarungen bezuschusst werden?",
                                 AuswahlListe =
                                               {
                                                   new BT_AuswahlEintrag<string>("ja", "ja"),
                                                   new BT_AuswahlEintrag<string>("nein", "nein")
                                               },
                             };

            /// <summary>
            /// Choice field with exactly one entry. StandardWert "kapitalisierung" equals that
            /// entry's stored value, so the field starts on the sole option. Adding entries later
            /// will not change the default unless StandardWert is edited too.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiAnlage =
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "anlage",
                    AnzeigeText =
                        "Anlage",
                    AuswahlListe =
                                   {
                                       new BT_AuswahlEintrag<string>("kapitalisierung", "MUSTERVERSICHERUNG Kapitalisierungstarif K2804")
                                      },
                    StandardWert="kapitalisierung"                
                };

            /// <summary>
            /// Three-way choice on what governs the account model. The stored values carry an "AWE"
            /// prefix that the shown texts lack. No default is set, so the field starts empty until
            /// one of the three is picked.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiWertkontenModell =
                new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "wertkontenModell",
                    AnzeigeText =
                        "Das Wertkonten-Modell ist geregelt durch",
                    AuswahlListe =
                                   {
                                       new BT_AuswahlEintrag<string>("AWEeinzelvereinbarung", "Einzelvereinbarung"),
                                       new BT_AuswahlEintrag<string>("AWEversorgungsordnung", "Versorgungsordnung"),
                                       new BT_AuswahlEintrag<string>("AWEbetriebsvereinbarung","Betriebsvereinbarung")
                                       
                                   }
                };

            /// <summary>
            /// Surname of a consultation participant. Max is taken from BT_Basis.GetMaxFeldlaenge
            /// for the "Name" member of BT_Person, so this limit follows that entity definition and
            /// is not a literal. Its key "name" is distinct from EfiNameKunde's key even though
            /// both show the text "Name".
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiNameGespraechsteilnehmer = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "name",
                AnzeigeText = "Name",
                Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person))
            };

            /// <summary>
            /// First name of the participant. Its Max is computed from the same "Name" member of
            /// BT_Person as the surname above, so both fields share one length bound. Any change to
            /// that member's length affects both.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiVorname = new BT_ErfassungsfeldInfo<string>
                                                                       {
                                                                           Schluessel = "vorname",
                                                                           AnzeigeText = "Vorname",
                                                                           Max =
                                                                               BT_Basis.GetMaxFeldlaenge("Name",
                                                                                                         typeof(BT_Person))
                                                                       };

            /// <summary>
            /// Role of the participant, with the same BT_Person "Name" length bound as the two name
            /// fields. The bound is evaluated once during static initialization, like every other
            /// Max computed in this class.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiFunktion = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "funktion",
                AnzeigeText = "Funktion",
                Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person))
            };

            /// <summary>
            /// First of two free-text slots for further participants. It has the same display text
            /// as the second slot and differs only in key and field name. The length again comes
            /// from BT_Person's "Name" member.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiGespaechsteilnehmer1 = new BT_ErfassungsfeldInfo<string>
                                                                                    {
                                                                                        Schluessel =
                                                                                            "weitereGespraechsteilnehmer1",
                                                                                        AnzeigeText =
                                                                                            "Weitere Gesprächsteilnehmer",
                                                                                        Max =
                                                                                            BT_Basis.GetMaxFeldlaenge
                                                                                            ("Name", typeof(BT_Person))
                                                                                    };

            /// <summary>
            /// Second further-participant slot. Its key ends in "2", which keeps it apart from the
            /// first slot because both show the same label. Adding a third slot would follow the
            /// same pattern with a new key.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiGespaechsteilnehmer2 = new BT_ErfassungsfeldInfo<string>
                                                                                    {
                                                                                        Schluessel =
                                                                                            "weitereGespraechsteilnehmer2",
                                                                                        AnzeigeText =
                                                                                            "Weitere Gesprächsteilnehmer",
                                                                                        Max =
                                                                                            BT_Basis.GetMaxFeldlaenge
                                                                                            ("Name", typeof(BT_Person))
                                                                                    };

            /// <summary>
            /// Statement that the customer needs detailed advice. It defaults to true and sets
            /// UpdateNoetig, one of three fields in this pool with that flag, together with
            /// EfiMoeglichkeiten and EfiBestehendesWertkonto. Its key is written in upper camel
            /// case, unlike most keys here, so the key spelling cannot be derived from a single
            /// naming rule.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiDetailierteBeratung = new BT_ErfassungsfeldInfo<bool?>
                                                                                  {
                                                                                      Schluessel =
                                                                                          "KundeBenoetigtUmfassendeBeratung",
                                                                                      AnzeigeText =
                                                                                          "Der Kunde benötigt eine umfassende und detaillierte Beratung zu den Möglichkeiten und Erfordernissen des Wertkontos",
                                                                                      StandardWert = true,
                                                                                      UpdateNoetig = true
                                                                                  };

            /// <summary>
            /// Statement that the customer already knows the general principles from professional
            /// experience. A bool? with no default and no UpdateNoetig, unlike its neighbour above,
            /// so it starts unset.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiAllgemeineGrundsaetze = new BT_ErfassungsfeldInfo<bool?>
                                                                                     {
                                                                                         Schluessel =
                                                                                             "KundeVertrautAufgrundBerufserfahrung",
                                                                                         AnzeigeText =
                                                                                             "Der Kunde ist aufgrund seiner beruflichen Erfahrung mit den allgemeinen Grundsätzen der Wertkonten vertraut."
                                                                                     };

            /// <summary>
            /// Statement that a specialist has already informed the customer. It sets UpdateNoetig
            /// without a StandardWert. The following EfiNameKunde and EfiBeratungsdatum keys share
            /// its "KundeAufgeklaert"-style prefix and hold the who and when of that earlier
            /// advice.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiMoeglichkeiten = new BT_ErfassungsfeldInfo<bool?>
                                                                             {
                                                                                 Schluessel =
                                                                                     "KundeBereitsDurchSpezialistenAufgeklaert",
                                                                                 AnzeigeText =
                                                                                     "Der Kunde wurde bereits über die verschiedenen Möglichkeiten durch einen Spezialisten aufgeklärt",
                                                                                 UpdateNoetig = true
                                                                             };

            /// <summary>
            /// Name of the person who gave the earlier advice. Its key
            /// "KundeAufgeklaertFallsJaDurch" ties it to the yes answer of EfiMoeglichkeiten,
            /// though nothing here enforces that link. The length bound is again the BT_Person
            /// "Name" member.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiNameKunde = new BT_ErfassungsfeldInfo<string>
                                                                         {
                                                                             Schluessel =
                                                                                 "KundeAufgeklaertFallsJaDurch",
                                                                             AnzeigeText = "Name",
                                                                             Max =
                                                                                 BT_Basis.GetMaxFeldlaenge("Name",
                                                                                                           typeof(
                                                                                                               BT_Person
                                                                                                               ))
                                                                         };

            /// <summary>
            /// Date of the earlier advice, bounded from 1900-01-01 up to DateTime.Now.Date. Because
            /// this is a static field initializer, Max is fixed to the local date at the moment the
            /// class is first initialized. If the process is started on day D and still runs on
            /// D+1, the upper bound stays D.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<DateTime?> EfiBeratungsdatum = new BT_ErfassungsfeldInfo<DateTime?>
                                                                                 {
                                                                                     Schluessel =
                                                                                         "KundeAufgeklaertAm",
                                                                                     AnzeigeText = "Beratungsdatum",
                                                                                     Max = DateTime.Now.Date,
                                                                                     Min = new DateTime(1900, 1, 1)
                                                                                 };

            /// <summary>
            /// Free text listing the materials used in the consultation. Typ is set to
            /// BT_Typ.MultilineString, and no Max is given, so no length bound is configured here.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiEinbezInformationen = new BT_ErfassungsfeldInfo<string>
                                                                                   {
                                                                                       Schluessel =
                                                                                           "KundeBeratungVerwendeteInformationen",
                                                                                       AnzeigeText =
                                                                                           "Die Beratung erfolgte unter Einbeziehung folgender Informationen (z.B. Prospekte, Grafiken, Statistiken, usw.)",
                                                                                       Typ = BT_Typ.MultilineString
                                                                                   };

            /// <summary>
            /// Date of the trust agreement the customer's other statements refer to. Unlike
            /// EfiBeratungsdatum it sets neither Min nor Max, so no date range is configured for it
            /// in this pool.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<DateTime?> EfiTreuhandvertrag = new BT_ErfassungsfeldInfo<DateTime?>
                                                                                  {
                                                                                      Schluessel =
                                                                                          "treuhandvertragVon",
                                                                                      AnzeigeText =
                                                                                          "Im Übrigen gelten die Angaben des Kunden im Treuhandvertrag vom"
                                                                                  };

            /// <summary>
            /// Multiline free text recording what was done against the intermediary's explicit
            /// recommendation. Like EfiEinbezInformationen it has no Max set.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiEntgegenEmpfehlung = new BT_ErfassungsfeldInfo<string>
                                                                                  {
                                                                                      Schluessel =
                                                                                          "entgegenEmpfehlungVermittler",
                                                                                      AnzeigeText =
                                                                                          "Entgegen der ausdrücklichen Empfehlung des Vermittlers",
                                                                                      Typ = BT_Typ.MultilineString
                                                                                  };

            /// <summary>
            /// Mandatory yes/no question on whether the company already has a working-time account
            /// agreement. It is both PflichtFeld and UpdateNoetig. The date, headcount, reinsurance
            /// and information fields that follow ask about those existing accounts.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiBestehendesWertkonto = new BT_ErfassungsfeldInfo<bool?>
                                                                                   {
                                                                                       Schluessel =
                                                                                           "vereinbarungWertkonten",
                                                                                       AnzeigeText =
                                                                                           "Besteht bereits eine Vereinbarung zu Wertkonten im Unternehmen?",
                                                                                       PflichtFeld = true,
                                                                                       UpdateNoetig = true
                                                                                   };

            /// <summary>
            /// Date of the existing account agreement. It is a DateTime? without Min or Max, so
            /// unlike the consultation and founding dates it carries no range here.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<DateTime?> EfiDatumVereinbarungBestehendeWertkonten =
                new BT_ErfassungsfeldInfo<DateTime?>
                {
                    Schluessel = "vereinbarungBestehendeWertkonten",
                    AnzeigeText = "Wann wurde die Vereinbarung zu den bestehenden Wertkonten getroffen?"
                };

            /// <summary>
            /// Number of employees who already hold an account. It is an int? with no Min or Max
            /// set, so no range is configured for it.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<int?> EfiAnzahlMitarbeiterMitWertkonto =
                new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "anzahlMitarbeiterWertkonto",
                    AnzeigeText = "Wieviele Mitarbeiter haben bereits ein Wertkonto?"
                };

            /// <summary>
            /// Free text on how existing accounts were reinsured. The whole initializer sits on one
            /// line. Max is the string "30", because Max has the field's value type, which is
            /// string here. EfiBranche uses the same literal.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiArtRueckdeckungBestehendeWertkonten =
                new BT_ErfassungsfeldInfo<string> { Schluessel = "rueckdeckungWertkonto", AnzeigeText = "Wie wurden die bisherigen Wertkonten rückgedeckt?", Max = "30" };

            /// <summary>
            /// Free text on how employees were told about the accounts. It mirrors the previous
            /// field, with a one-line initializer and Max "30".
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiInformationMitarbeiterWertkonto =
                new BT_ErfassungsfeldInfo<string> { Schluessel = "informationMitarbeiterWertkonto", AnzeigeText = "In welcher Form wurden die Mitarbeiter über die Wertkonten informiert?", Max = "30" };

            /// <summary>
            /// Yes/no on an existing partial-retirement agreement. A plain bool? with no default or
            /// flags.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiVereinbarungAltersteilzeit = new BT_ErfassungsfeldInfo<bool?>
                                                                                         {
                                                                                             Schluessel =
                                                                                                 "vereinbarungAltersteilzeit",
                                                                                             AnzeigeText =
                                                                                                 "Besteht eine Vereinbarung zu Altersteilzeit?"
                                                                                         };

            /// <summary>
            /// Mandatory yes/no on whether the employer would top up employee contributions. The
            /// long explanation sits in AnzeigeText itself, so the descriptor carries it and no
            /// separate help field exists.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiWertkontoArbeitgeberleistung =
                new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "wertkontoArbeitgeberleistung",
                    AnzeigeText =
                        "Wertkonto mit Arbeitgeberleistung - Um die Attraktivität des bestehenden oder neu einzuführenden Systems zu erhöhen, würde das Unternehmen den Eigenbeitrag der Beschäftigten durch einen Arbeitgeberzuschuss belohnen.",
                    PflichtFeld = true
                };

            /// <summary>
            /// Free text for further particulars. Unlike the other long free-text fields it sets
            /// neither Typ = MultilineString nor Max.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiWeitereBesonderheiten = new BT_ErfassungsfeldInfo<string>
                                                                                     {
                                                                                         Schluessel =
                                                                                             "weitereBesonderheiten",
                                                                                         AnzeigeText =
                                                                                             "Weitere Besonderheiten:"
                                                                                     };

            /// <summary>
            /// Section heading for the planned sources of saving. The six bool? fields after it are
            /// independent flags, not a single choice, so any combination can be set.
            /// </summary>
            static internal BT_ErfassungsfeldInfo EfiUeberschriftAnsparenAus = new BT_ErfassungsfeldInfo
                                                                               {
                                                                                   Schluessel =
                                                                                       "ueberschriftAnsparenAus",
                                                                                   AnzeigeText = "Geplantes Ansparen aus",
                                                                                   Kennzeichen = BT_Kennzeichen.Ueberschrift
                                                                               };

            /// <summary>
            /// Source flag for regular salary components. Its key uses the "geplAns" prefix shared
            /// by all six source fields.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiLaufendeGehaltsteile = new BT_ErfassungsfeldInfo<bool?>
                                                                                   {
                                                                                       Schluessel =
                                                                                           "geplAnslaufendeGehaltsteile",
                                                                                       AnzeigeText =
                                                                                           "laufenden Gehaltsteilen"
                                                                                   };

            /// <summary>
            /// Source flag for bonuses. It is a bool? without a default, like the rest of the
            /// group.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiTantiemenBonifikationen = new BT_ErfassungsfeldInfo<bool?>
                                                                                      {
                                                                                          Schluessel =
                                                                                              "geplAnsTantiemenBonifikation",
                                                                                          AnzeigeText =
                                                                                              "Tantiemen/Bonifikationen"
                                                                                      };

            /// <summary>
            /// Source flag for special payments. Its display text equals that of the later
            /// EfiUeberschriftSonderzahlungen heading, but the two have different keys and value
            /// kinds, since this one is bool? and that one is a heading.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiSonderzahlungen = new BT_ErfassungsfeldInfo<bool?>
                                                                              {
                                                                                  Schluessel = "geplAnsSonderzahlungen",
                                                                                  AnzeigeText = "Sonderzahlungen"
                                                                              };

            /// <summary>
            /// Source flag for converting vacation days into credit.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiUrlaubstage = new BT_ErfassungsfeldInfo<bool?>
                                                                          {
                                                                              Schluessel = "geplAnsUrlaubstage",
                                                                              AnzeigeText = "Urlaubstagen"
                                                                          };

            /// <summary>
            /// Source flag for converting overtime into credit.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiUeberstunden = new BT_ErfassungsfeldInfo<bool?>
                                                                           {
                                                                               Schluessel = "geplAnsUeberstunden",
                                                                               AnzeigeText = "Überstunden"
                                                                           };

            /// <summary>
            /// Source flag for an employer contribution, last of the six "geplAns" fields.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiArbeitgeberzuschuss = new BT_ErfassungsfeldInfo<bool?>
                                                                                  {
                                                                                      Schluessel =
                                                                                          "geplAnsArbeitgeberzuschuss",
                                                                                      AnzeigeText = "Arbeitgeberzuschuss"
                                                                                  };

            /// <summary>
            /// Section heading for payment frequency. The five fields after it are separate bool?
            /// flags rather than one selection list, so nothing in these definitions prevents
            /// several from being true at once.
            /// </summary>
            static internal BT_ErfassungsfeldInfo EfiUeberschriftZahlweise = new BT_ErfassungsfeldInfo
                                                                             {
                                                                                 Schluessel = "ueberschriftZahlweise",
                                                                                 AnzeigeText = "Zahlweise",
                                                                                 Kennzeichen = BT_Kennzeichen.Ueberschrift
                                                                             };

            /// <summary>
            /// Frequency flag for monthly payment.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiZahlweiseMonatlich = new BT_ErfassungsfeldInfo<bool?>
                                                                                 {
                                                                                     Schluessel =
                                                                                         "zahlweiseMonatlich",
                                                                                     AnzeigeText = "monatlich"
                                                                                 };

            /// <summary>
            /// Frequency flag for quarterly payment.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiZahlweiseVierteljaehrlich = new BT_ErfassungsfeldInfo<bool?>
                                                                                        {
                                                                                            Schluessel =
                                                                                                "zahlweiseVierteljaehrlich",
                                                                                            AnzeigeText = "vierteljährlich"
                                                                                        };

            /// <summary>
            /// Frequency flag for half-yearly payment.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiZahlweiseHalbjaehrlich = new BT_ErfassungsfeldInfo<bool?>
                                                                                     {
                                                                                         Schluessel =
                                                                                             "zahlweiseHalbjaehrlich",
                                                                                         AnzeigeText = "halbjährlich"
                                                                                     };

            /// <summary>
            /// Frequency flag for yearly payment.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiZahlweiseJaehrlich = new BT_ErfassungsfeldInfo<bool?>
                                                                                 {
                                                                                     Schluessel =
                                                                                         "zahlweiseJaehrlich",
                                                                                     AnzeigeText = "jährlich"
                                                                                 };

            /// <summary>
            /// Frequency flag for a single payment, last of the five frequency options.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiZahlweiseEinmalig = new BT_ErfassungsfeldInfo<bool?>
                                                                                {
                                                                                    Schluessel = "zahlweiseEinmalig",
                                                                                    AnzeigeText = "einmalig"
                                                                                };

            /// <summary>
            /// Contact e-mail. Its Max comes from the "Kommunikationsadresse" member of
            /// BT_Kommunikationsverbindung rather than BT_Person, so its length bound follows the
            /// communication entity.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiEmail = new BT_ErfassungsfeldInfo<string>
                                                                     {
                                                                         Schluessel = "EMail",
                                                                         AnzeigeText = "E-Mail",
                                                                         Max =
                                                                             BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse",
                                                                                                       typeof(
                                                                                                           BT_Kommunikationsverbindung
                                                                                                           ))
                                                                     };

            /// <summary>
            /// Industry of the company as free text, capped by the literal Max "30" and not by an
            /// entity-derived length.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiBranche = new BT_ErfassungsfeldInfo<string>
                                                                       {
                                                                           Schluessel = "Branche",
                                                                           AnzeigeText = "Branche",
                                                                           Max = "30"
                                                                       };

            /// <summary>
            /// Company founding date, with the same 1900-01-01 lower bound and the same
            /// DateTime.Now.Date upper bound as EfiBeratungsdatum. The upper bound is likewise
            /// captured once at static initialization.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<DateTime?> EfiGruendungsdatum = new BT_ErfassungsfeldInfo<DateTime?>
                                                                                  {
                                                                                      Schluessel = "Gruendungsdatum",
                                                                                      AnzeigeText = "Gründungsdatum",
                                                                                      Max = DateTime.Now.Date,
                                                                                      Min = new DateTime(1900, 1, 1)
                                                                                  };

            /// <summary>
            /// Contact person of the company, length-bounded by BT_Person's "Name" member like the
            /// participant fields.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiAnsprechpartner = new BT_ErfassungsfeldInfo<string>
                                                                               {
                                                                                   Schluessel = "Ansprechpartner",
                                                                                   AnzeigeText = "Ansprechpartner",
                                                                                   Max =
                                                                                       BT_Basis.GetMaxFeldlaenge(
                                                                                           "Name", typeof(BT_Person))
                                                                               };

            /// <summary>
            /// Role of the contact person. It reuses the BT_Person "Name" length bound rather than
            /// a separate one.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiFunktionAnsprechpartner = new BT_ErfassungsfeldInfo<string>
                                                                                       {
                                                                                           Schluessel =
                                                                                               "FunktionAnsprechpartner",
                                                                                           AnzeigeText =
                                                                                               "Funktion des Ansprechpartners",
                                                                                           Max =
                                                                                               BT_Basis.
                                                                                                   GetMaxFeldlaenge(
                                                                                                       "Name",
                                                                                                       typeof(BT_Person))
                                                                                       };

            /// <summary>
            /// Whether a works council exists. It defaults to false, so an untouched form reads as
            /// "no" rather than unset.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiBetriebsrat = new BT_ErfassungsfeldInfo<bool?>
                                                                          {
                                                                              Schluessel = "Betriebsrat",
                                                                              AnzeigeText = "Gibt es einen Betriebsrat",
                                                                              StandardWert = false
                                                                          };

            /// <summary>
            /// Whether a collective-agreement binding exists. It also defaults to false.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiBestehendeTarifbindung = new BT_ErfassungsfeldInfo<bool?>
                                                                                     {
                                                                                         Schluessel =
                                                                                             "bestehendeTarifbindung",
                                                                                         AnzeigeText =
                                                                                             "Bestehende Tarifbindung?",
                                                                                         StandardWert = false
                                                                                     };

            /// <summary>
            /// Whether a generally binding minimum-wage declaration applies to the industry. It
            /// defaults to false like the two preceding company questions.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiMindestlohn = new BT_ErfassungsfeldInfo<bool?>
                                                                          {
                                                                              Schluessel = "mindestlohn",
                                                                              AnzeigeText =
                                                                                  "Besteht für die Branche eine Allgemeinverbindlichkeitserklärung über Mindestlohn?",
                                                                              StandardWert = false
                                                                          };

            /// <summary>
            /// Section heading for employee data, followed by five int? headcount fields.
            /// </summary>
            static internal BT_ErfassungsfeldInfo EfiUeberschriftAngabenZuDenBeschaeftigten = new BT_ErfassungsfeldInfo
                                                                                              {
                                                                                                  Schluessel =
                                                                                                      "angabenZuDenBeschaeftigten",
                                                                                                  AnzeigeText =
                                                                                                      "Angaben zu den Beschäftigten",
                                                                                                  Kennzeichen =
                                                                                                      BT_Kennzeichen.
                                                                                                      Ueberschrift
                                                                                              };

            /// <summary>
            /// Headcount of staff in their main employment. It is an int? with no bound configured.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<int?> EfiAnzahlHaupterwerb = new BT_ErfassungsfeldInfo<int?>
                                                                               {
                                                                                   Schluessel = "anzahlHaupterwerb",
                                                                                   AnzeigeText =
                                                                                       "Anzahl im Haupterwerb (1. Dienstverhältnis)"
                                                                               };

            /// <summary>
            /// Headcount of staff whose salary is above the limit named in the display text. It is
            /// an int? without Min or Max.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<int?> EfiAnzahlGehaltUeberBBGGRV = new BT_ErfassungsfeldInfo<int?>
                                                                                     {
                                                                                         Schluessel =
                                                                                             "anzahlUeberBBGGRV",
                                                                                         AnzeigeText =
                                                                                             "Anzahl mit Gehalt über BBG der GRV"
                                                                                     };

            /// <summary>
            /// Headcount of family members employed.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<int?> EfiAnzahlFamilienangehoerige = new BT_ErfassungsfeldInfo<int?>
                                                                                       {
                                                                                           Schluessel =
                                                                                               "anzahlFamilienangehoerige",
                                                                                           AnzeigeText =
                                                                                               "Anzahl Familienangehörige"
                                                                                       };

            /// <summary>
            /// Headcount of managing directors.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<int?> EfiAnzahlGeschaeftsfuehrer = new BT_ErfassungsfeldInfo<int?>
                                                                                     {
                                                                                         Schluessel =
                                                                                             "anzahlGeschaeftsfuehrer",
                                                                                         AnzeigeText =
                                                                                             "Anzahl Geschäftsführer"
                                                                                     };

            /// <summary>
            /// Headcount of other employees, for example those in a second employment. It is the
            /// last of the five headcounts, and nothing here relates the sum to any total.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<int?> EfiAnzahlSonstigeArbeitnehmer = new BT_ErfassungsfeldInfo<int?>
                                                                                        {
                                                                                            Schluessel =
                                                                                                "anzahlSonstigeArbeitnehmer",
                                                                                            AnzeigeText =
                                                                                                "Anzahl sonstiger Arbeitnehmer, z.B. im 2. Dienstverhältnis"
                                                                                        };

            /// <summary>
            /// Section heading for capital-forming benefits, followed by two decimal? amounts.
            /// </summary>
            static internal BT_ErfassungsfeldInfo EfiUeberschriftVWL = new BT_ErfassungsfeldInfo
                                                                       {
                                                                           Schluessel = "ueberschriftVWL",
                                                                           AnzeigeText = "Vermögenswirksame Leistungen",
                                                                           Kennzeichen = BT_Kennzeichen.Ueberschrift
                                                                       };

            /// <summary>
            /// Employer contribution to capital-forming benefits as decimal? with Einheit "EUR".
            /// The unit is a label on the descriptor, and no amount range is set.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<decimal?> EfiVWLArbeitgeberbeitrag =
                new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "vwlAGBeitrag",
                    AnzeigeText = "Vermögenswirksame Leistungen (Höhe des Arbeitgeberbeitrags)",
                    Einheit = "EUR"
                };

            /// <summary>
            /// Different employer amount for apprentices, also a decimal? in "EUR". Nothing here
            /// links it to the general amount above.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<decimal?> EfiVWLAGBeitragAzubis = new BT_ErfassungsfeldInfo<decimal?>
                                                                                    {
                                                                                        Schluessel =
                                                                                            "arbeitgeberbetragAzubis",
                                                                                        AnzeigeText =
                                                                                            "Abweichender Arbeitgeberbetrag bei Auszubildenden",
                                                                                        Einheit = "EUR"
                                                                                    };

            /// <summary>
            /// Section heading for staff turnover, followed by the single rate field.
            /// </summary>
            static internal BT_ErfassungsfeldInfo EfiUeberschriftFluktuation = new BT_ErfassungsfeldInfo
                                                                               {
                                                                                   Schluessel =
                                                                                       "ueberschriftFluktuation",
                                                                                   AnzeigeText = "Fluktuation",
                                                                                   Kennzeichen = BT_Kennzeichen.Ueberschrift
                                                                               };

            /// <summary>
            /// Mandatory three-level turnover rating. Unlike the other choice fields it assigns a
            /// new List to AuswahlListe instead of using a collection initializer, so it replaces
            /// whatever list the constructor created and relies on a setter. No StandardWert is
            /// set, so PflichtFeld is what demands a choice.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<string> EfiFluktuation = new BT_ErfassungsfeldInfo<string>
                                                                           {
                                                                               Schluessel = "fluktuationsrate",
                                                                               AnzeigeText =
                                                                                   "Fluktuationsrate in den letzten 5 Jahren",
                                                                               PflichtFeld = true,
                                                                               AuswahlListe =
                                                                                   new List<BT_AuswahlEintrag<string>>
                                                                                       {
                                                                                           new BT_AuswahlEintrag
                                                                                               <string>("AWEniedrig",
                                                                                                        "niedrig")
                                                                                           ,
                                                                                           new BT_AuswahlEintrag
                                                                                               <string>("AWEmittel",
                                                                                                        "mittel"),
                                                                                           new BT_AuswahlEintrag
                                                                                               <string>("AWEhoch", "hoch")
                                                                                       }
                                                                           };

            /// <summary>
            /// Section heading for special payments. The four flags below all use Typ =
            /// BT_Typ.LinkeSpalte, the only fields in this pool with that type.
            /// </summary>
            static internal BT_ErfassungsfeldInfo EfiUeberschriftSonderzahlungen = new BT_ErfassungsfeldInfo
                                                                                   {
                                                                                       Schluessel =
                                                                                           "ueberschriftSonderzahlungen",
                                                                                       AnzeigeText =
                                                                                           "Sonderzahlungen",
                                                                                       Kennzeichen =
                                                                                           BT_Kennzeichen.Ueberschrift
                                                                                   };

            /// <summary>
            /// Flag for no special payments. It is a separate bool? beside the payment kinds, so
            /// nothing here clears the others when it is set.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiSonderzahlungenKeine = new BT_ErfassungsfeldInfo<bool?>
                                                                                   {
                                                                                       Schluessel =
                                                                                           "sonderzahlungKeine",
                                                                                       AnzeigeText = "Keine",
                                                                                       Typ = BT_Typ.LinkeSpalte
                                                                                   };

            /// <summary>
            /// Flag for vacation pay, LinkeSpalte like its group.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiSonderzahlungenUrlaubsgeld = new BT_ErfassungsfeldInfo<bool?>
                                                                                         {
                                                                                             Schluessel =
                                                                                                 "sonderzahlungUrlaubsgeld",
                                                                                             AnzeigeText =
                                                                                                 "Urlaubsgeld",
                                                                                             Typ = BT_Typ.LinkeSpalte
                                                                                         };

            /// <summary>
            /// Flag for Christmas pay, LinkeSpalte like its group.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiSonderzahlungenWeihnachtsgeld =
                new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "sonderzahlungWeihnachtsgeld",
                    AnzeigeText = "Weihnachtsgeld",
                    Typ = BT_Typ.LinkeSpalte
                };

            /// <summary>
            /// Flag for bonuses among special payments. Its display text overlaps
            /// EfiTantiemenBonifikationen, but it is a different key in a different section.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiSonderzahlungenTantiemen = new BT_ErfassungsfeldInfo<bool?>
                                                                                       {
                                                                                           Schluessel =
                                                                                               "sonderzahlungTantiemen",
                                                                                           AnzeigeText = "Tantiemen",
                                                                                           Typ = BT_Typ.LinkeSpalte
                                                                                       };

            /// <summary>
            /// Section heading for an existing company pension scheme, followed by one mandatory
            /// question.
            /// </summary>
            static internal BT_ErfassungsfeldInfo EfiUeberschriftBestehendeBAV = new BT_ErfassungsfeldInfo
                                                                                 {
                                                                                     Schluessel =
                                                                                         "UeberschriftBestehendeBAV",
                                                                                     AnzeigeText =
                                                                                         "Bestehende bAV im Unternehmen",
                                                                                     Kennzeichen =
                                                                                         BT_Kennzeichen.Ueberschrift
                                                                                 };

            /// <summary>
            /// Mandatory yes/no on whether a bAV already exists in the company. It is the last
            /// descriptor in the pool and has no default, so PflichtFeld requires an explicit
            /// answer.
            /// </summary>
            static internal BT_ErfassungsfeldInfo<bool?> EfiBestehendeBAV = new BT_ErfassungsfeldInfo<bool?>
                                                                            {
                                                                                Schluessel = "bestehendeBAV",
                                                                                AnzeigeText =
                                                                                    "Besteht bereits eine bAV im Unternehmen?",
                                                                                PflichtFeld = true
                                                                            };
        }

        #endregion
    }
}

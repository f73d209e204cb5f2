using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

namespace SYRIVO.Net.BL.KrankenOF
{
    /// <summary>
    /// Kranken-EFI Konzepte generieren.
    /// </summary>
    public static class BT_KrankenEfiFactory
    {

        #region neu für RLV-125 Umstrukturierung der Tarife

        /// <summary>
        /// Gruppe Voreinstellungen (uid: GruppeVoreinstellungen)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeVoreinstellungen
        {
            // Like the other group getters in this class, this asks
            // BT_ErfassungsfeldFabrik.InfoOberpunkt for a heading item from a key and a display
            // text and only then assigns the Uid, because the factory call takes no Uid argument.
            // The key handed to the factory and the Uid are therefore separate strings and can
            // differ, as they do for several groups further down.
            get
            {
                //In GruppeVoreinstellungen erstmal die Uids vergeben
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungen", "Voreinstellungen");
                // Here the Uid repeats the first factory argument, so lookups by Uid and by the
                // factory key use the same text for this group.
                _gruppe.Uid = "GruppeVoreinstellungen";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe GruppeTarif (uid: GruppeTarif)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeTarifEfi
        {
            // Builds the tariff group heading; its key and its Uid are both 'GruppeTarif'.
            get
            {
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeTarif", "Gesamtvertrag");
                // The display text 'Gesamtvertrag' is also used by GruppeGesamtvertragEfi further
                // down, so the two headings look alike on screen and are told apart only by their
                // keys and Uids, 'GruppeTarif' versus 'GruppeGesamtvertrag'.
                _gruppe.Uid = "GruppeTarif";
                return _gruppe;
            }
        }

        #endregion neu für RLV-125 Umstrukturierung der Tarife

        #region Gruppe

        /// <summary>
        /// Gruppe Versicherungsnehmer (uid: GruppeKunde)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeKundeEfi
        {
            get
            {
                // 16.03.2012: Änderung der Bezeichnung laut RLV-216 und umbenennung der uid laut RLV-207, keine Unterschiede in den EFIs
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVN", "Personendaten");
                // The factory receives 'GruppeVN' but the Uid becomes 'GruppeKunde'. A search by
                // Uid must therefore use 'GruppeKunde', while anything that works on the factory
                // key sees 'GruppeVN'.
                _gruppe.Uid = "GruppeKunde";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe Partner (uid: GruppePartner)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppePartnerEfi
        {
            get
            {
                // The partner group follows the same two-step pattern, with key and Uid both
                // 'GruppePartner'.
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePartner", "Partner");
                _gruppe.Uid = "GruppePartner";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe Minderjähriger Anwärter (uid: GruppeMinderjAnwaerter)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeMinderjAnwaerterEfi
        {
            get
            {
                // The display text contains umlauts while key and Uid use the ASCII spelling
                // 'GruppeMinderjAnwaerter'. Only the visible text carries the special characters.
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeMinderjAnwaerter", "Minderjähriger Anwärter");
                _gruppe.Uid = "GruppeMinderjAnwaerter";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe der Kinder (GruppeKinder)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeKinderEfi
        {
            get
            {
                // The children heading is keyed and identified as 'GruppeKinder'. The per-child
                // headings with index numbers come from GruppeVersSchutzKindEfi.
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKinder", "Zu versichernde Kinder");
                _gruppe.Uid = "GruppeKinder";
                return _gruppe;
            }
        }

        #endregion Gruppe

        #region Gruppe

        /// <summary>
        /// Gruppe: Gesamtvertrag
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeGesamtvertragEfi
        {
            get
            {
                // The contract-wide group uses 'GruppeGesamtvertrag' both as factory key and as
                // Uid.
                BT_ErfassungsfeldInfo _gruppeGesamtvertrag = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeGesamtvertrag", "Gesamtvertrag");
                _gruppeGesamtvertrag.Uid = "GruppeGesamtvertrag";
                return _gruppeGesamtvertrag;
            }
        }

        /// <summary>
        /// Gruppe: Versicherungsschutz-Kunde
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeVersSchutzKundeEfi
        {
            get
            {
                //In GruppeVersSchutzKunde erstmal die Uids vergeben
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersicherungsschutzKunde", "Versicherungsschutz Kunde");
                // The factory key spells out 'GruppeVersicherungsschutzKunde', while the Uid uses
                // the short form 'GruppeVersSchutzKunde'. A lookup must use the form that matches
                // the property it searches.
                _gruppe.Uid = "GruppeVersSchutzKunde";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe: Versicherungsschutz-Partner
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeVersSchutzPartnerEfi
        {
            get
            {
                //In GruppeVersSchutzPartner erstmal die Uids vergeben
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersicherungsschutzPartner", "Versicherungsschutz Partner");
                // This mirrors the customer heading for the partner: long factory key
                // 'GruppeVersicherungsschutzPartner', short Uid 'GruppeVersSchutzPartner'.
                _gruppe.Uid = "GruppeVersSchutzPartner";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe: Versicherungsschutz-Kind X
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeVersSchutzKindEfi(int index)
        {
            //In GruppeVersSchutzKinder erstmal die Uids vergeben
            //RLV-511: Da die Kinder dynamisch unter VN, Partner erscheinen, werden diese mit ihrem Index durchnummeriert.
            BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVersicherungsschutzKind" + index, "Kind" + index);
            // The index is appended as-is to key, Uid and label, with no range check. For index 2,
            // key and Uid become 'GruppeVersicherungsschutzKind2' and the label 'Kind2', with no
            // space. Calling twice with the same index yields two headings with the same Uid, so
            // callers must pass distinct indices per child.
            _gruppe.Uid = "GruppeVersicherungsschutzKind" + index;
            return _gruppe;
        }

        /// <summary>
        /// Gruppe: Adresse Kunde
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeAngebotAdresseKundeEfi
        {
            get
            {
                //In GruppeAngebotAdresseKunde erstmal die Uids vergeben
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotAdresseKunde", "Adresse Kunde");
                _gruppe.Uid = "GruppeAngebotAdresseKunde";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe: Vermittler
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeAngebotVermittlerEfi
        {
            get
            {
                // Key and Uid are both 'GruppeAngebotVermittler'; only the display text is the
                // short 'Vermittler'.
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotVermittler", "Vermittler");
                _gruppe.Uid = "GruppeAngebotVermittler";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe: Angebotsausgabe
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeAngebotAngebotsausgabeEfi
        {
            get
            {
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotsausgabe", "Angebotsausgabe");
                // The factory key is 'GruppeAngebotsausgabe' but the Uid is
                // 'GruppeAngebotAngebotsausgabe'. The two strings differ, so searches must use the
                // one that matches the property they compare.
                _gruppe.Uid = "GruppeAngebotAngebotsausgabe";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe: Zusatzversicherung
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppenZusatzversicherungEfi
        {
            get
            {
                // The supplementary-insurance heading uses 'GruppeZusatzversicherung' for both key
                // and Uid.
                BT_ErfassungsfeldInfo _gruppeZusatzvers = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZusatzversicherung", "Zusatzversicherung");
                _gruppeZusatzvers.Uid = "GruppeZusatzversicherung";
                return _gruppeZusatzvers;
            }
        }

        /// <summary>
        /// Gruppe: Pflegeversicherung
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppenPflegeversicherungEfi
        {
            get
            {
                // The long-term-care heading uses 'GruppePflegeversicherung' for both key and Uid.
                BT_ErfassungsfeldInfo _gruppePflege = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePflegeversicherung", "Pflegeversicherung");
                _gruppePflege.Uid = "GruppePflegeversicherung";
                return _gruppePflege;
            }
        }

        /// <summary>
        /// Gruppe: Erwachsene (Krankentagegeld, Krankenhaustagegeld)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeErwachseneEfi
        {
            get
            {
                // This is the adults heading that groups the daily-allowance fields; key and Uid
                // are 'GruppeErwachsene'.
                BT_ErfassungsfeldInfo _gruppeErwachsene = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeErwachsene", "Erwachsene");
                _gruppeErwachsene.Uid = "GruppeErwachsene";
                return _gruppeErwachsene;

            }
        }

        /// <summary>
        /// Gruppe: Kinder/Jugendliche (Krankentagegeld, Krankenhaustagegeld)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeJugendlicheKinderEfi
        {
            get
            {
                // This is the companion heading for children and young people; key and Uid are
                // 'GruppeJugendlicheKinder'.
                BT_ErfassungsfeldInfo _gruppeJugKinder = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeJugendlicheKinder", "Kinder/Jugendliche");
                _gruppeJugKinder.Uid = "GruppeJugendlicheKinder";
                return _gruppeJugKinder;
            }
        }

        /// <summary>
        /// Program-settings heading, built like the other groups: the factory gets
        /// 'GruppeProgrammeinstellungen' as key and the same string is then set as Uid.
        /// </summary>
        public static BT_ErfassungsfeldInfo ProgrammeinstellungenEfi
        {
            get
            {
                BT_ErfassungsfeldInfo _gruppePrrogrammeinstellungen = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeProgrammeinstellungen", "Programmeinstellungen");
                _gruppePrrogrammeinstellungen.Uid = "GruppeProgrammeinstellungen";
                return _gruppePrrogrammeinstellungen;
            }
        }

        #endregion Gruppe

        #region Hauptbildschirm - KVEVoreinstellungen

        /// <summary>
        /// Einstieg mit AngebotPlus: EinstiegAngebotPlusJN
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EinstiegAngebotPlusEFI
        {
            get
            {
                // The field is built directly rather than through BT_ErfassungsfeldFabrik, so
                // every setting that matters is written out here. The Uid 'EinstiegMitAngebotPlus'
                // differs from the key 'EinstiegAngebotPlusJN'.
                var _einstieg = new BT_ErfassungsfeldInfo<bool?>();
                _einstieg.Schluessel = "EinstiegAngebotPlusJN";
                _einstieg.AnzeigeText = "Einstieg mit AngebotPlus";
                _einstieg.Uid = "EinstiegMitAngebotPlus";
                // UpdateNoetig is true here, whereas the scan setting just below sets it to false.
                // The field is also mandatory with StandardWert false, so it starts from a defined
                // 'no' instead of an empty value.
                _einstieg.UpdateNoetig = true;
                _einstieg.PflichtFeld = true;
                _einstieg.StandardWert = false;
                return _einstieg;
            }
        }
        /// <summary>
        /// Scan-Anträge einreichen: ScanAntraegeVoreinstellung
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> ScanAntraegeVoreinstellungEfi
        {
            get
            {
                // The scan-submission preset shares the same shape: mandatory, defaulting to
                // false. It differs from the AngebotPlus entry only in its identifiers and in
                // UpdateNoetig being false.
                var _scanAntraege = new BT_ErfassungsfeldInfo<bool?>();
                _scanAntraege.Schluessel = "ScanAntraegeVoreinstellung";
                _scanAntraege.AnzeigeText = "Gescannte Anträge einreichen";
                _scanAntraege.Uid = "ScanAntraegeVoreinstellung";
                _scanAntraege.UpdateNoetig = false;
                _scanAntraege.PflichtFeld = true;
                _scanAntraege.StandardWert = false;
                return _scanAntraege;
            }
        }
        /// <summary>
        /// Manuelle Risikozuschläge: VoreinstellungenRisikozuschlaege
        /// </summary>
        public static BT_ErfassungsfeldInfo VoreinstellungenRisikozuschlaegeEfi
        {
            get
            {
                // The heading for manual risk-surcharge presets has the factory key
                // 'GruppeVoreinstellungenRisikozuschlaege' but the shorter Uid
                // 'VoreinstellungenRisikozuschlaege'.
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungenRisikozuschlaege", "Voreinstellungen manueller Risikozuschläge");
                _gruppe.Uid = "VoreinstellungenRisikozuschlaege";
                return _gruppe;
            }
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeJN
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> RisikozuschlaegeJNEfi(IBT_Benutzer benutzer)
        {
            // The preset follows the user's rights: a user holding
            // BT_Rechtezugriff.KV_ZuschlagZusatzErlaubt gets the checkbox pre-set to true, and any
            // other user gets false. The right is checked through an instance call on benutzer, so
            // passing null throws NullReferenceException before any field is built.
            bool _defaultValue = benutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_ZuschlagZusatzErlaubt);
            // InfoBoolMitVorbelegung receives the computed value as its preset. The same call with
            // the constant false is used for the checkboxes further down, so here only the preset
            // depends on the user.
            BT_ErfassungsfeldInfo<bool?> _voreinstellung = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("RisikozuschlaegeJN", "Risikozuschlag manuell erfassen", _defaultValue);
            _voreinstellung.Uid = "RisikozuschlaegeJN";

            return _voreinstellung;
        }

        /// <summary>
        /// Eigenschaft für den Tarif NPV
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> TarifNPVJNEfi
        {
            get
            {
                // Only key, Uid, text and a true default are set. PflichtFeld and UpdateNoetig
                // keep whatever the BT_ErfassungsfeldInfo<bool?> constructor leaves them at.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "TarifNPVJN",
                    Uid = "TarifNPVJN",
                    AnzeigeText = "Tarif NPV",
                    StandardWert = true
                };
            }

        }

        /// <summary>
        /// Voreinstellung bedarfsgerechte Vorgabe: BedarfsgerechteVorbelegung
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BedarfsgerechteVorgabe
        {
            get
            {
                // The key passed to the factory is 'BedarfsgerechteVorbelegung' while the Uid is
                // 'BedarfsgerechteVorgabe'. The preset is true, so the needs-based default starts
                // switched on.
                BT_ErfassungsfeldInfo<bool?> bedarfsgerechteVorgabe = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("BedarfsgerechteVorbelegung", "bedarfsgerechte Vorgabe gem. Bundesland", true);
                bedarfsgerechteVorgabe.Uid = "BedarfsgerechteVorgabe";
                return bedarfsgerechteVorgabe;
            }
        }

        /// <summary>
        /// Voreinstellungen Vorgabe für Tagegeldhöhe: VorgabeTagegeldhoehe
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VorgabeTagegeldhoeheEfi
        {
            // The choice list is taken from BT_VorgabeTagegeldInfo.Liste() and materialised with
            // ToList(), which creates a new List on every access. A change to one field's list
            // therefore does not reach fields built by later calls. No StandardWert is set,
            // although the field is mandatory.
            get
            {
                // Erfassungsinfo
                BT_ErfassungsfeldInfo<string> _vorgabeTagegeldhoehe = new BT_ErfassungsfeldInfo<string>
                                                                      {
                                                                          Schluessel = "VorgabeTagegeldhoehe",
                                                                          AnzeigeText = "Vorgabe für Tagegeldhöhe",
                                                                          Uid="VorgabeTagegeldhoehe",
                                                                          AuswahlListe = BT_VorgabeTagegeldInfo.Liste().ToList(),
                                                                          UpdateNoetig = true, PflichtFeld = true
                                                                      };

                return _vorgabeTagegeldhoehe;
            }
        }



        #endregion Hauptbildschirm - KVEVoreinstellungen

        #region Gruppe - Pflegeergaenzungstarife

        /// <summary>
        /// Prüfung vorhanden der Pflegetarife PTF/PTS
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> TarifPFTPTSJNEfi
        {
            get
            {
                // Key and Uid are both 'TarifPTFPTSJN'. InfoBool is called without a preset value,
                // whereas the InfoBoolMitVorbelegung calls in this class pass one explicitly.
                BT_ErfassungsfeldInfo<bool?> _tarifPFTPTSJN = BT_ErfassungsfeldFabrik.InfoBool("TarifPTFPTSJN", "Tarife PTF/PTS mitversichern");
                _tarifPFTPTSJN.Uid = "TarifPTFPTSJN";
                return _tarifPFTPTSJN;
            }
        }

        #endregion Gruppen - Pflegeergaenzungstarife

        #region Hauptbildschirm

        /// <summary>
        /// Ausfuehrlicher Beratungsbogen
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AusfuehrlicherBeratungsbogenEfi
        {
            get
            {
                // Key and Uid are 'AngebotMitAnalyse', not a name derived from the display text.
                // The detailed consultation form is pre-set to false.
                BT_ErfassungsfeldInfo<bool?> _erfassung = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung("AngebotMitAnalyse", "Ausführlicher Beratungsbogen", false);
                _erfassung.Uid = "AngebotMitAnalyse";
                return _erfassung;
            }
        }

        #endregion

        #region GruppePräfixPflegeFestEinstellungen

        /// <summary>
        /// Tagessätze fest einstellen
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> TagessaetzeFestEinstellenEfi
        {
            get
            {
                // Key and Uid 'PflegeTagessatzFest' are also used by PflegeversicherungEfi further
                // down. That field is typed string and has UpdateNoetig true, while this one is a
                // bool? checkbox that defaults to false and sets UpdateNoetig false. They share
                // identifiers but not value type or flags.
                BT_ErfassungsfeldInfo<bool?> tagessaetze = new BT_ErfassungsfeldInfo<bool?>
                                                           {
                                                               Schluessel = "PflegeTagessatzFest",
                                                               AnzeigeText = "Tagessätze fest einstellen",
                                                               Uid = "PflegeTagessatzFest",
                                                               StandardWert = false, 
                                                               PflichtFeld=true, 
                                                               UpdateNoetig =false
                                                           };
                return tagessaetze;
            }
        }

        #endregion

        #region Pflegefeste Tagessaetze Maximaleinstellung

        /// <summary>
        /// Feste Einstellung PTF1
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> FesteinstellungPTF1Efi
        {
            get
            {
                // The four fixed-rate settings for PTF1, PTF2, PTF3 and PTS are built the same way
                // with InfoInt and only a Uid added. No Min or Max is set here, so any range limit
                // comes solely from what InfoInt provides.
                BT_ErfassungsfeldInfo<int?> _erfassung = BT_ErfassungsfeldFabrik.InfoInt("FesteinstellungPTF1", "Tarif PTF1");
                _erfassung.Uid = "FesteinstellungPTF1";

                return _erfassung;
            }
        }

        /// <summary>
        /// Feste Einstellung PTF2
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> FesteinstellungPTF2Efi
        {
            get
            {
                BT_ErfassungsfeldInfo<int?> _erfassung = BT_ErfassungsfeldFabrik.InfoInt("FesteinstellungPTF2", "Tarif PTF2");
                _erfassung.Uid = "FesteinstellungPTF2";

                return _erfassung;
            }
        }

        /// <summary>
        /// Feste Einstellung PTF3
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> FesteinstellungPTF3Efi
        {
            get
            {
                BT_ErfassungsfeldInfo<int?> _erfassung = BT_ErfassungsfeldFabrik.InfoInt("FesteinstellungPTF3", "Tarif PTF3");
                _erfassung.Uid = "FesteinstellungPTF3";

                return _erfassung;
            }
        }

        /// <summary>
        /// Feste Einstellung PTS
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> FesteinstellungPTSEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<int?> _erfassung = BT_ErfassungsfeldFabrik.InfoInt("FesteinstellungPTS", "Tarif PTS");
                _erfassung.Uid = "FesteinstellungPTS";

                return _erfassung;
            }
        }

        /// <summary>
        /// Übergangsalter: PflegeUebergangsalterKind
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> PflegeUebergangsalterKindEfi
        {
            get
            {
                // The transition age for children is a plain InfoInt field with no bounds set
                // here. The child fixed-rate fields below sit beside it in the same region.
                BT_ErfassungsfeldInfo<int?> erfassung = BT_ErfassungsfeldFabrik.InfoInt("PflegeUebergangsalterKind", "Kinder bis Alter");
                erfassung.Uid = "PflegeUebergangsalterKind";

                return erfassung;
            }
        }

        /// <summary>
        /// Feste Einstellung PTF1 Kind
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> FesteinstellungPTF1KindEfi
        {
            get
            {
                // The child variants reuse the adult display texts 'Tarif PTF1', 'Tarif PTF2',
                // 'Tarif PTF3' and 'Tarif PTS'. Only the 'Kind' suffix in key and Uid tells them
                // apart from the adult fields above.
                BT_ErfassungsfeldInfo<int?> _erfassung = BT_ErfassungsfeldFabrik.InfoInt("FesteinstellungPTF1Kind", "Tarif PTF1");
                _erfassung.Uid = "FesteinstellungPTF1Kind";

                return _erfassung;
            }
        }

        /// <summary>
        /// Feste Einstellung PTF2 Kind
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> FesteinstellungPTF2KindEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<int?> _erfassung = BT_ErfassungsfeldFabrik.InfoInt("FesteinstellungPTF2Kind", "Tarif PTF2");
                _erfassung.Uid = "FesteinstellungPTF2Kind";

                return _erfassung;
            }
        }

        /// <summary>
        /// Feste Einstellung PTF3 Kind
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> FesteinstellungPTF3KindEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<int?> _erfassung = BT_ErfassungsfeldFabrik.InfoInt("FesteinstellungPTF3Kind", "Tarif PTF3");
                _erfassung.Uid = "FesteinstellungPTF3Kind";

                return _erfassung;
            }
        }

        /// <summary>
        /// Feste Einstellung PTS Kind
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> FesteinstellungPTSKindEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<int?> _erfassung = BT_ErfassungsfeldFabrik.InfoInt("FesteinstellungPTSKind", "Tarif PTS");
                _erfassung.Uid = "FesteinstellungPTSKind";

                return _erfassung;
            }
        }

        #endregion

        #region GruppePflegeaufwendungen

        /// <summary>
        /// Einstellung bedarfsgerechte Aufwendungen gemäß Bundesland (PflegeBundesland)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BundeslandPflegeEfi(List<BT_ErfassungsfeldInfo> _voreinstellungen)
        {
            //Den Wert, wenn vorhanden, aus den Voreinstellungen holen
            BT_ErfassungsfeldInfo _voreinstellungBL = null;
            // The loop walks the presets in list order and stops at the first one whose
            // SucheEindeutigenNachkommen("BedarfBundesland") result is not null, so later presets
            // are never searched once a match is found. An empty list leaves the result null, and
            // a null list makes the foreach throw NullReferenceException.
            foreach (BT_ErfassungsfeldInfo _berufsunf in _voreinstellungen)
            {
                _voreinstellungBL = _berufsunf.SucheEindeutigenNachkommen("BedarfBundesland");
                if (_voreinstellungBL != null) break;
                // Wert im EFI-Konzept ist als StandardWert hinterlegt.
            }
            // Without a matching preset the standard value stays null. Otherwise it is the text
            // that WertText() returns for the preset found.
            string _voreinstellungBLText = _voreinstellungBL != null ? _voreinstellungBL.WertText() : null;
            // The new field uses the same key 'BedarfBundesland' that the loop searched for, so a
            // value stored under that key in the presets carries over as the default of the field
            // with that key. Its list is BundeslaenderMitBund, not the Bundeslaender list used by
            // BundeslandauswahlEfi.
            BT_ErfassungsfeldInfo<string> _bundeslandPflege = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BedarfBundesland",
                AnzeigeText = "Pflegekosten gemäß Bundesland",
                Uid = "BedarfBundesland",
                AuswahlListe = BT_Auswahllisten.BundeslaenderMitBund,
                StandardWert = _voreinstellungBLText,
                UpdateNoetig = true,
                PflichtFeld = true
            };
            return _bundeslandPflege;
        }

        /// <summary>
        /// Gruppe Pflegeaufwendungen (uid: GruppePflegeaufwendungen)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppePflegeaufwendungenEfi
        {
            get
            {
                // The care-expenses heading is built through the factory with matching key and Uid
                // 'GruppePflegeaufwendungen'.
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppePflegeaufwendungen", "Pflegeaufwendungen");
                _gruppe.Uid = "GruppePflegeaufwendungen";
                return _gruppe;
            }
        }

        /// <summary>
        /// Gruppe Pflegeaufwendungen Kunde (uid: GruppePflegeaufwendungenKunde)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppePflegeaufwendungenKundeEfi
        {
            get
            {
                // Unlike the factory-built headings, this sub-heading for the customer is
                // assembled directly and sets the AnzeigeFett flag itself. Its display text is
                // just 'Kunde'.
                return new BT_ErfassungsfeldInfo
                {
                    Schluessel = "GruppePflegeaufwendungenKunde",
                    Uid = "GruppePflegeaufwendungenKunde",
                    AnzeigeText = "Kunde",
                    Kennzeichen =
                       BT_Kennzeichen.AnzeigeFett
                };
            }
        }

        #endregion

        #region Pflegebedarf-Varianten

        /// <summary>
        /// Variante-1-ankreuzen
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KompassVarianteAnbietenEfi(int _variante)
        {
            // The display text includes the variant number, for example 'Variante 2 anbieten' for
            // 2. The Uid 'VarianteAnbieten' is the same for every variant, so only the key set in
            // the switch below tells the variants apart.
            BT_ErfassungsfeldInfo<bool?> _erfassung = new BT_ErfassungsfeldInfo<bool?>
            {
                AnzeigeText = "Variante " + _variante + " anbieten",
                Uid = "VarianteAnbieten",
                StandardWert = true,
                UpdateNoetig = true
            };

            // Only 1, 2 and 3 have a case. For any other value, such as 4, the switch assigns no
            // Schluessel and the field keeps whatever the constructor left there, while the text
            // still reads 'Variante 4 anbieten'.
            switch (_variante)
            {
                case 1:
                    _erfassung.Schluessel = "KompassVariante1Anbieten";
                    break;
                case 2:
                    _erfassung.Schluessel = "KompassVariante2Anbieten";
                    break;

                case 3:
                    _erfassung.Schluessel = "KompassVariante3Anbieten";
                    break;
            }
            return _erfassung;
        }

        /// <summary>
        /// angebots-variante
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KompassVarianteEfi
        {
            get
            {
                // The two-argument constructor receives 'Variante' and the question text. Typ
                // OptionalenButtonLinks and the OR-combined flags GruppeOhneExpander and MitLabels
                // then shape it as a choice group; the three Auswahl getters below hold its
                // options.
                return new BT_ErfassungsfeldInfo<bool?>("Variante", "Angebot gewünscht für")
                {
                    Uid = "AngebotGewuenschtFuer",
                    Typ = BT_Typ.OptionalenButtonLinks,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander | BT_Kennzeichen.MitLabels
                };
            }
        }

        /// <summary>
        /// KompassVarianteAuswahl1Efi (KompassVarianteAuswahl1Efi)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KompassVarianteAuswahl1Efi
        {
            // The three Auswahl getters differ only in Uid and in the key RadioButton1,
            // RadioButton2 or RadioButton3. Each carries a single DatenPaare entry whose key and
            // value are both 'RechneMich' and sets no display text.
            get { return new BT_ErfassungsfeldInfo<bool?> { Uid = "KompassVarianteAuswahl1Efi", Schluessel = "RadioButton1", UpdateNoetig = true, DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich" } } }; }
        }

        /// <summary>
        /// KompassVarianteAuswahl2Efi (KompassVarianteAuswahl2Efi)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KompassVarianteAuswahl2Efi
        {
            get { return new BT_ErfassungsfeldInfo<bool?> { Uid = "KompassVarianteAuswahl2Efi", Schluessel = "RadioButton2", UpdateNoetig = true, DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich" } } }; }
        }

        /// <summary>
        /// KompassVarianteAuswahl3Efi (KompassVarianteAuswahl3Efi)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KompassVarianteAuswahl3Efi
        {
            get { return new BT_ErfassungsfeldInfo<bool?> { Uid = "KompassVarianteAuswahl3Efi", Schluessel = "RadioButton3", UpdateNoetig = true, DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich" } } }; }
        }

        #endregion

        #region Familienstand-Rolle

        /// <summary>
        /// FamilienstandAuswahl (Familienstand)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> FamilienstandAuswahlEfi
        {
            get
            {
                // This is built like KompassVarianteEfi: a constructor with key and label, then
                // Typ OptionalenButtonLinks and the GruppeOhneExpander and MitLabels flags. The
                // two FamilienstandRolle getters below supply the options, each with the same
                // single 'RechneMich' pair.
                return new BT_ErfassungsfeldInfo<bool?>("FamilienstandAuswahl", "Familienstand")
                {
                    Uid = "Familienstand",
                    Typ = BT_Typ.OptionalenButtonLinks,
                    Kennzeichen =
                        BT_Kennzeichen.GruppeOhneExpander |
                        BT_Kennzeichen.MitLabels,
                };
            }
        }

        /// <summary>
        /// FamilienstandRolleAuswahl1Efi (FamilienstandRolleAuswahl1Efi)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> FamilienstandRolleAuswahl1Efi
        {
            // The two role options differ only in key and Uid, 'FamilienstandRolle1' and
            // 'FamilienstandRolle2'. Both have UpdateNoetig set and no display text.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "FamilienstandRolle1", Uid = "FamilienstandRolle1", UpdateNoetig = true, DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich" } } }; }
        }

        /// <summary>
        /// FamilienstandRolleAuswahl2Efi (FamilienstandRolleAuswahl2Efi)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> FamilienstandRolleAuswahl2Efi
        {
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "FamilienstandRolle2", Uid = "FamilienstandRolle2", UpdateNoetig = true, DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich" } } }; }
        }

        #endregion

        #region GruppeVersSchutzKunde

        /// <summary>
        /// Kunde soll mit abgesichert werden (KundeVersichern)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KundeVersichernJNEfi
        {
            // This getter only forwards to BT_BasisEfiFactory.KundeVersichernEFI. Any change to
            // this field's key, text or flags has to be made in that factory, not here.
            get { return BT_BasisEfiFactory.KundeVersichernEFI; }
        }

        /// <summary>
        /// ZuordnungKind (ZuordnungKind)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZuordnungKindEfi
        {
            get
            {
                // The assignment field is mandatory, but no AuswahlListe or DatenPaare is set
                // here. Its options are not supplied by this class.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "ZuordnungKind",
                    Uid = "ZuordnungKind",
                    AnzeigeText = "Kind folgender Person zuordnen:",
                    PflichtFeld = true
                };
            }
        }

        #region Allgemeine Daten

        /// <summary>
        /// Geschlecht (Geschlecht)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> GeschlechtEfi
        {
            get
            {
                // InfoComboBoxPflicht builds a mandatory combo box over
                // BT_Auswahllisten.Geschlechter. The two lines after it then replace whatever
                // default and Typ the factory chose with null and Auswahllistenitem.
                BT_ErfassungsfeldInfo<string> erfassung =
                    BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Geschlecht", "Geschlecht",
                                               BT_Auswahllisten.Geschlechter);
                erfassung.StandardWert = null;
                erfassung.Typ = BT_Typ.Auswahllistenitem;

                return erfassung;
            }
        }

        /// <summary>
        /// Geburtsdatum (Geburtsdatum)
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> GeburtsdatumEfi(BT_Person _person, IBT_Benutzer _benutzer)
        {
            // The field is built before any check, so a missing person or a person without
            // health-insurance cover still gets a usable birth-date field, just without the age
            // limit and the future-date check.
            BT_ErfassungsfeldInfo<DateTime?> erfassung = new BT_ErfassungsfeldInfo<DateTime?>
            {
                Schluessel = "Geburtsdatum",
                AnzeigeText = "Geburtsdatum",
                Uid = "Geburtsdatum",
                UpdateNoetig = false,
                PflichtFeld = true
            };
            if (_person == null) return erfassung;
            // The age limit and the future-date error are added only when the person wants cover
            // of kind Krankenversicherung; for everyone else the plain mandatory date field is
            // returned.
            if (!_person.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Krankenversicherung)) return erfassung;

            // The maximum entry age is looked up for tariff PTF1 only, with the three remaining
            // arguments null. The lower date bound therefore follows that single tariff, whatever
            // other tariffs are chosen.
            int _maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(_benutzer, KV_TARIFE.PTF1, null, null, null);
            // The lower bound is the date returned by MonatsErster() moved back by the maximum
            // entry age. With a maximum of 65, any birth date more than 65 years before that date
            // falls below Min and triggers MinFehlerText.
            erfassung.Min = BT_AllgemeineFunktionen.MonatsErster().AddYears(-_maxEintrittsalter);
            // The error text receives the same maximum age as its single format argument, so the
            // message shows the number that produced the bound.
            erfassung.MinFehlerText = string.Format(Resources.FehlerTarifNichtUeberCalneDexRechenbar, _maxEintrittsalter);
            // The check compares with DateTime.Now, time of day included. A birth date later than
            // the present moment adds an error message of kind Fehler, but the field is still
            // returned with its limits in place.
            if (_person.Geburtsdatum_DateTime > DateTime.Now)
            {
                erfassung.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                                                           BT_ST_Meldung.NONE, string.Format(Resources.FehlerGebDatNichtInZukunft)));
            }
            return erfassung;
        }

        /// <summary>
        /// Lebensalter (Alter)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> AlterEFI
        {
            get
            {
                // This is an information-only age field whose display text starts with 'DEBUG =>'.
                // It accepts 0 to 200, defaults to 0, is not mandatory and carries the unit text
                // 'Jahren'.
                return new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "Alter",
                    Uid = "Alter",
                    AnzeigeText = "DEBUG => Lebensalter",
                    Min = 0,
                    Max = 200,
                    UpdateNoetig = false,
                    PflichtFeld = false,
                    Kennzeichen = BT_Kennzeichen.Information,
                    Einheit = "Jahren",
                    StandardWert = 0
                };
            }
        }

        /// <summary>
        /// Beruf (BerufVN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BerufEfi
        {
            get
            {
                // Key 'BerufVN' and Uid 'Beruf' differ. Typ Suchfeld turns the field into a search
                // field, and its single DatenPaare entry has the key 'SucheKVBeruf' with a null
                // value.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BerufVN",
                    Uid = "Beruf",
                    AnzeigeText = "Beruf",
                    PflichtFeld = true,
                    Typ = BT_Typ.Suchfeld,
                    DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "SucheKVBeruf", Wert = null } }
                };
            }
        }

        /// <summary>
        /// Berufliche Stellung (StellungBeruf)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BeruflicheStellungEfi
        {
            get
            {
                // StellungenKV is assigned without ToList(), so the field holds whatever object
                // that member returns rather than a copy made here.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "StellungBeruf",
                    Uid = "BeruflicheStellung",
                    AnzeigeText = "Berufliche Stellung",
                    PflichtFeld = true,
                    AuswahlListe = BT_BerufsstandInfo.StellungenKV
                };
            }
        }

        /// <summary>
        /// Einkommen (EinkommenBeihilfe)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EinkommenBeihilfeEfi
        {
            get
            {
                // The key 'EinkommenBeihilfe' and the Uid 'Einkommen' differ. The field is a
                // mandatory free string with no list or bounds.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "EinkommenBeihilfe",
                    Uid = "Einkommen",
                    AnzeigeText = "Einkommen",
                    PflichtFeld = true
                };
            }
        }

        /// <summary>
        /// Polizist in Ausbildung (PolizistInAusbildungJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> PolizistInAusbildungJNEfi
        {
            get
            {
                // This is a mandatory yes/no field with UpdateNoetig set and no default, so it
                // starts unanswered.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "PolizistInAusbildungJN",
                    AnzeigeText = "Polizist in Ausbildung",
                    Uid = "PolizistInAusbildungJN",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Restdienstzeit (Restdienstzeit)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> RestdienstzeitEfi
        {
            get
            {
                // This is another mandatory yes/no question with UpdateNoetig and no default. Its
                // display text asks whether the remaining service time is under two and a half
                // years.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "Restdienstzeit",
                    Uid = "Restdienstzeit",
                    AnzeigeText = "Beträgt die Restdienstzeit weniger als 2 ½ Jahre",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Selbstständig seit (SelbststaendigSeit)
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> SelbstaendigSeitEfi
        {
            get
            {
                // The date field has no Min or Max, unlike the birth-date and 'versichert seit'
                // fields, so any date is accepted here.
                return new BT_ErfassungsfeldInfo<DateTime?>
                {
                    Schluessel = "SelbststaendigSeit",
                    Uid = "SelbststaendigSeit",
                    AnzeigeText = "Selbstständig seit",
                    PflichtFeld = true
                };
            }
        }

        /// <summary>
        /// Anzahl der Mitarbeiter (AnzahlMitarbeiter)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> AnzahlMitarbeiterEfi
        {
            get
            {
                // The field is optional and defaults to 0, with no bounds, so negative numbers are
                // not rejected by this definition.
                return new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "AnzahlMitarbeiter",
                    Uid = "AnzahlMitarbeiter",
                    AnzeigeText = "Anzahl der Mitarbeiter",
                    PflichtFeld = false,
                    StandardWert = 0
                };
            }
        }

        /// <summary>
        /// Freiwillige Angaben zum Einkommen (AngabenEinkommen)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AngabenEinkommenEfi(BT_Person _person)
        {
            // This is a mandatory checkbox for voluntary income details with UpdateNoetig set. It
            // starts from false.
            return new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "AngabenEinkommen",
                Uid = "AngabenEinkommen",
                AnzeigeText = "Freiwillige Angaben für bedarfsgerechte Krankentagegeld-Berechnung",
                PflichtFeld = true,
                UpdateNoetig = true,
                StandardWert = false
            };
        }

        /// <summary>
        /// Bundesland (EinkommenBundesland)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BundeslandauswahlEfi
        {
            get
            {
                // The list is BT_Auswahllisten.Bundeslaender, assigned without a copy. The key is
                // 'EinkommenBundesland' and the Uid is the shorter 'Bundesland'.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "EinkommenBundesland",
                    Uid = "Bundesland",
                    AnzeigeText = "Bundesland",
                    AuswahlListe = BT_Auswahllisten.Bundeslaender,
                    UpdateNoetig = true,
                    PflichtFeld = true
                };
            }
        }

        /// <summary>
        /// Zuzahlung im Bundesland (ZuzahlungImBundesland)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> ZahlungImBundeslandEfi(string _zuzahlungsHöhe)
        {
            // The amount string is pasted into the label unchanged. For '12,50' the text reads
            // 'Kunde übernimmt die Zahlung von 12,50 EUR'; a null amount concatenates as an empty
            // string and leaves two spaces before 'EUR'.
            return new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ZuzahlungImBundesland",
                Uid = "ZuzahlungImBundesland",
                AnzeigeText = "Kunde übernimmt die Zahlung von " + _zuzahlungsHöhe + " EUR",
                UpdateNoetig = true,
                PflichtFeld = true
            };
        }

        /// <summary>
        /// Verbeamtung (Verbeamtung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VerbeamtungEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Verbeamtung",
                    Uid = "Verbeamtung",
                    AnzeigeText = "Verbeamtung",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Partner soll mit versichert werden (PartnerVersichernJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> PartnerVersicherJNEfi(bool _partnerVersichernOffenlassen)
        {
            // Everything except the default is fixed. The flag below only decides whether the
            // bool? default is null (no answer yet) or false (pre-answered 'no').
            BT_ErfassungsfeldInfo<bool?> erfassungsfeld = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "PartnerVersichernJN",
                AnzeigeText = "Partner versichern",
                Uid = "PartnerVersichernJN",
                PflichtFeld = true,
                UpdateNoetig = true
            };
            if (_partnerVersichernOffenlassen)
            {
                // Bei Fulllogg und Admin-EFI wird hier die Standard-Wert-Voreinstellung = null gesetzt.
                erfassungsfeld.StandardWert = null;
            }
            else
            {
                // bei durchlaufendem EFI-Konzept im Kunden-EFI-Konzept:
                erfassungsfeld.StandardWert = false;
            }
            return erfassungsfeld;
        }

        /// <summary>
        /// Verheiratet (VerheiratetJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VerheiratetJNEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "VerheiratetJN",
                    Uid = "VerheiratetJN",
                    AnzeigeText = "verheiratet",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Anwärter soll mit versichert werden (AnwaerterVersichernJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AnwaerterVersichernJNEfi(bool _partnerVersichernOffenlassen)
        {
            // The logic matches PartnerVersicherJNEfi, including the parameter name. The key and
            // the Uid here are two different strings, so code looking up this field must use the
            // one matching the property it compares.
            var erfassungsfeld = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "minderjaehrigenAnwaerterVersichernJN",
                AnzeigeText = "minderjährigen Anwärter versichern",
                Uid = "minderjaerigenAnwaerterVersichernJN",
                PflichtFeld = true,
                UpdateNoetig = true,

            };
            if (_partnerVersichernOffenlassen)
            {
                // Bei Fulllogg und Admin-EFI wird hier die Standard-Wert-Voreinstellung = null gesetzt.
                erfassungsfeld.StandardWert = null;
            }
            else
            {
                // bei durchlaufendem EFI-Konzept im Kunden-EFI-Konzept:
                erfassungsfeld.StandardWert = false;
            }
            return erfassungsfeld;
        }

        /// <summary>
        /// Anzahl Kinder (AnzahlKinder)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> AnzahlKinderEfi
        {
            get
            {
                // Children are limited to 0 through 9 and default to 0, and the field is mandatory
                // with UpdateNoetig set.
                BT_ErfassungsfeldInfo<int?> erfassung = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "AnzahlKinder",
                    AnzeigeText = "Zu versichernde Kinder",
                    Uid = "AnzahlKinder",
                    Min = 0,
                    Max = 9,
                    StandardWert = 0,
                    UpdateNoetig = true,
                    //RLV-265 Die Anzahl der Kinder muss gepflegt werden
                    PflichtFeld = true
                };
                // Both error texts are formatted from erfassung.Min and erfassung.Max, so they
                // must run after the initializer that sets those limits. Entering 10 exceeds Max
                // 9, and MaxFehlerText then carries the 9 taken from the field itself.
                erfassung.MinFehlerText = string.Format(Resources.FehlerMinAnzahlKinder, erfassung.Min);
                erfassung.MaxFehlerText = string.Format(Resources.FehlerMaxAnzahlKinder, erfassung.Max);
                return erfassung;
            }
        }

        /// <summary>
        /// Anzahl berücksichtigungsfähiger Kinder (BeruecksichtigungsfaehigeKinder)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> BeruecksichtigungsfaehigeKinderEfi
        {
            get
            {
                // This uses the same 0 to 9 range and default as AnzahlKinderEfi, but no
                // MinFehlerText or MaxFehlerText is set, so no formatted error texts are attached
                // here.
                var erfassung = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "BeruecksichtigungsfaehigeKinder",
                    AnzeigeText = "Kinder (berücksichtigungsfähig)",
                    Uid = "BeruecksichtigungsfaehigeKinder",
                    Min = 0,
                    Max = 9,
                    StandardWert = 0,
                    UpdateNoetig = true,
                    //RLV-265 Die Anzahl der Kinder muss gepflegt werden
                    PflichtFeld = true
                };
                return erfassung;
            }
        }

        #endregion

        #region GruppeDerzeitigeKV

        /// <summary>
        /// This group getter has no doc comment and, unlike the other group getters, assigns no
        /// Uid. It returns the factory result for 'GruppeDerzeitigeKV' unchanged.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeDerzeitiverVersicherungsschutzEfi
        {
            get
            {
                return BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDerzeitigeKV", "Derzeitiger Versicherungsschutz");
            }
        }

        /// <summary>
        /// Gesetzliche Krankenversicherung (GesetzlicheKVJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> GesetzlicheKrankenversicherungEfi
        {
            get
            {
                // The statutory-insurance checkbox is neither mandatory nor has a default, and
                // UpdateNoetig is false.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "GesetzlicheKVJN",
                    AnzeigeText = "Gesetzliche Krankenversicherung",
                    Uid = "GesetzlicheKVJN",
                    UpdateNoetig = false
                };
            }
        }

        /// <summary>
        /// Krankenversicherung bei (KrankenversicherungBei)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KrankenversicherungBeiEfi
        {
            get
            {
                // The key is 'KrankenversicherungBei' and the Uid is 'Krankenkasse'. No choice
                // list is set, so the value is a free string.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "KrankenversicherungBei",
                    AnzeigeText = "Krankenkasse",
                    Uid = "Krankenkasse",
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Krankenkassenwechsel angesprochen (KrankenkassenWechselJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KrankenkassenwechselJNEfi
        {
            get
            {
                //12.06.2012: Krankenkassenwechsel Text entsprechend dem Fulllogg
                BT_ErfassungsfeldInfo<bool?> erfassung = BT_ErfassungsfeldFabrik.InfoBool("KrankenkassenWechselJN", "Krankenkassenwechsel angesprochen");
                // Key and Uid are both 'KrankenkassenWechselJN'. InfoBool is again called without
                // a preset.
                erfassung.Uid = "KrankenkassenWechselJN";
                return erfassung;
            }
        }

        #endregion

        #region GruppeZusaetzlich

        /// <summary>
        /// Gruppe Zusätzlich für Selbstständige (GruppeZusaetzlich)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeZusaetzlichFuerSelbstaendige
        {
            get
            {
                // The factory key is the generic 'UeberschriftAllgemein', so only the Uid
                // 'GruppeZusaetzlichFuerSelbstaendige' identifies this heading uniquely.
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("UeberschriftAllgemein", "Zusätzliche Angaben für Selbstständige/Freiberufler");
                _gruppe.Uid = "GruppeZusaetzlichFuerSelbstaendige";
                return _gruppe;
            }
        }

        #endregion

        #region GruppeBestehenderTagegeld

        /// <summary>
        /// Bezug von Krankengeld ab Woche (KrankengeldAbWoche)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> KrankengeldAbWocheEfi
        {
            get
            {
                // The factory key 'BestehenderTagegeldWoche' and the Uid 'KrankengeldAbWoche'
                // differ; InfoInt supplies any bounds.
                BT_ErfassungsfeldInfo<int?> erfassung = BT_ErfassungsfeldFabrik.InfoInt("BestehenderTagegeldWoche", "Krankengeld ab Woche");
                erfassung.Uid = "KrankengeldAbWoche";
                return erfassung;
            }
        }

        /// <summary>
        /// Bestehender Tagesgeldsatz (BestehenderTagesgeldsatz)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> BestehenderTagesgeldsatzEfi
        {
            get
            {
                // As with the week field, the factory key 'BestehenderTagegeldSatz' and the Uid
                // 'BestehenderTagesgeldsatz' are different strings.
                BT_ErfassungsfeldInfo<int?> erfassung = BT_ErfassungsfeldFabrik.InfoInt("BestehenderTagegeldSatz", "Tagessatz in EUR");
                erfassung.Uid = "BestehenderTagesgeldsatz";
                return erfassung;
            }
        }

        #endregion

        #region GruppeAngebot

        /// <summary>
        /// familienversichert
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> FamilienversicherungJNEfi
        {
            get
            {
                // The family-insurance checkbox uses 'FamilienversicherungJN' for both key and
                // Uid, without a preset.
                BT_ErfassungsfeldInfo<bool?> _familienversicherung = BT_ErfassungsfeldFabrik.InfoBool("FamilienversicherungJN", "Familienversichert");
                _familienversicherung.Uid = "FamilienversicherungJN";
                return _familienversicherung;
            }
        }

        /// <summary>
        /// Versicherungsbeginn (VersicherungsbeginnDatum)
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VersicherungsbeginnEfi
        {
            get
            {
                // InfoDatumPflicht creates a mandatory date field. The following lines force Typ
                // Datum, turn UpdateNoetig off, and set the default by calling
                // NaechsterMonatsErster() on every access, so the default moves with the date of
                // the call.
                BT_ErfassungsfeldInfo<DateTime?> erfassung = BT_ErfassungsfeldFabrik.InfoDatumPflicht("VersBeginn", "Versicherungsbeginn");
                erfassung.Uid = "Versicherungsbeginn";
                erfassung.Typ = BT_Typ.Datum;
                erfassung.UpdateNoetig = false;
                // Als Standard-Wert wird der 1. Tag des folgenden Monats eingetragen.
                erfassung.StandardWert = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                return erfassung;
            }
        }

        /// <summary>
        /// Rabattstufe (Vertragsstatus)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VertragsstatusEfi
        {
            get
            {
                // The default is the enum member name produced by
                // BT_ST_Berechnungsgrundlage.NotSet.ToString(), not a value taken from the list.
                // The list is copied with ToList().
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Vertragsstatus",
                    AnzeigeText = "Rabattstufe",
                    Uid = "Rabattstufe",
                    StandardWert = BT_ST_Berechnungsgrundlage.NotSet.ToString(),
                    AuswahlListe = BT_Auswahllisten.VertragsstatusListeKV.ToList(),
                    PflichtFeld = true,
                    UpdateNoetig = true,

                };
            }
        }

        /// <summary>
        /// Gruppenvertrag vorhanden bei (GruppenvertragBei)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> GruppenvertragBeiEfi
        {
            get
            {
                BT_ErfassungsfeldInfo<string> erfassung = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "GruppenvertragBei",
                    Uid = "GruppenvertragBei",
                    AnzeigeText = "Gruppenvertrag vorhanden bei",
                    PflichtFeld = true,
                    UpdateNoetig = false
                };
                // The entries are copied into a fresh list before use, so the field owns its list.
                List<BT_AuswahlEintrag<string>> datenpaare = new List<BT_AuswahlEintrag<string>>();
                datenpaare.AddRange(BT_GruppenvertragspartnerInfo.Liste().ToList());
                // The first entry's key becomes the default, so its position in
                // BT_GruppenvertragspartnerInfo.Liste() decides the preselection. If that list is
                // empty, the index access throws ArgumentOutOfRangeException.
                erfassung.StandardWert = datenpaare[0].Schluessel;
                erfassung.AuswahlListe = datenpaare;
                return erfassung;
            }
        }

        #endregion

        #region Gruppe Vergleichstabelle

        #region Zahlweise

        /// <summary>
        /// This is the variant of the payment-frequency field with the full list from
        /// AuswahlListe() and a monthly default. It shares key and Uid 'Zahlweise' with
        /// ZahlweiseEfi, so a concept should use one or the other.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZahlweiseEfiMitAuswahl
        {
            get
            {
                return new BT_ErfassungsfeldInfo<string>
                {
                    AnzeigeText = "Zahlweise",
                    Uid = "Zahlweise",
                    Schluessel = "Zahlweise",
                    PflichtFeld = true,
                    AuswahlListe = BT_ZahlweiseInfo.AuswahlListe().ToList(),
                    StandardWert = BT_ZahlweiseInfo.Monatlich.Schluessel,
                    UpdateNoetig = false
                };
            }
        }

        /// <summary>
        /// This variant offers only the list from AuswahlListeJaehrlich() and defaults to the
        /// annual key. Apart from that it is identical to ZahlweiseEfiMitAuswahl.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZahlweiseEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<string>
                {
                    AnzeigeText = "Zahlweise",
                    Uid = "Zahlweise",
                    Schluessel = "Zahlweise",
                    PflichtFeld = true,
                    AuswahlListe = BT_ZahlweiseInfo.AuswahlListeJaehrlich().ToList(),
                    StandardWert = BT_ZahlweiseInfo.Jaehrlich.Schluessel,
                    UpdateNoetig = false
                };
            }
        }
        #endregion Zahlweise

        /// <summary>
        /// Zusätzliche Absicherung bei ambulanter Pflege gewünscht (AmbulantePflegeGewuenscht)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AmbulantePflegeGewuenschtEfi
        {
            get
            {
                // 16.03.2012: Änderung der Bezeichnung und der uid laut RLV-216
                BT_ErfassungsfeldInfo<bool?> _ambulant = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "AmbulantePflegeGewuenscht",
                    AnzeigeText = "Zusätzliche Absicherung bei ambulanter Pflege gewünscht",
                    Uid = "AmbulantePflegeGewuenscht",
                    Kennzeichen = BT_Kennzeichen.MitLabels,
                    //21.04.2011 RLV-925
                    UpdateNoetig = true
                };

                // The field carries the MitLabels flag and UpdateNoetig but is not mandatory and
                // has no default.
                return _ambulant;
            }
        }

        /// <summary>
        /// Kompakttarif (Kompakttarif)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KompakttarifEfi
        {
            get
            {
                // Despite the property name, the field is keyed 'BeihilfeTarif' and labelled
                // 'Beihilfetarif'. GruppeOhneExpander is its only flag.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BeihilfeTarif",
                    AnzeigeText = "Beihilfetarif",
                    Uid = "Beihilfetarif",
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander
                };
            }
        }

        /// <summary>
        /// Stationäre Beihilfe (StationaerBeihilfe)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> StationaerBeihilfeEfi
        {
            get
            {
                // Its label 'Stationäre Ergänzung' is identical to that of
                // StationaereErgaenzungsEfi. Key 'BeihilfeStationaer' versus 'StationaerTarif' is
                // what separates the two.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BeihilfeStationaer",
                    AnzeigeText = "Stationäre Ergänzung",
                    Uid = "BeihilfeStationaer",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Beihilfeergänzung (ErgaenzungBeihilfe)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ErgaenzungBeihilfeEfi
        {
            get
            {
                // The Beihilfe supplement is a mandatory string field with UpdateNoetig. Its key
                // is 'BeihilfeErgaenzung' and its Uid 'Beihilfeergaenzungstarif'.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BeihilfeErgaenzung",
                    AnzeigeText = "Beihilfeergänzungstarif",
                    Uid = "Beihilfeergaenzungstarif",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Kind soll mit versichert werden (KindVersichern)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KindVersichernEfi
        {
            get
            {
                // The child-cover question is mandatory, refreshes on change, and has no default.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "KindVersichern",
                    Uid = "KindVersichern",
                    AnzeigeText = "Kind versichern",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Art der Versicherung
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VersicherungsArtEfi
        {
            get
            {
                // No AuswahlListe is set. The only data attached is the 'RechneMich' pair, and
                // StandardWert is null explicitly.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Versicherungsart",
                    AnzeigeText = "Art der Versicherung",
                    Uid = "Versicherungsart",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    // Sonst könnte STANDARDWERT in Basisfirma.xml nicht gefunden werden.
                    // Wegen dieser Vorbelegung wird das Feld "Versicherungsart" auch als vorbelegt anzeigt.
                    DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "RechneMich", Wert = "RechneMich" } },
                    StandardWert = null
                };
            }
        }

        /// <summary>
        /// Vollversicherungstarif (Vollversicherungstarif)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VollversicherungstarifEfi
        {
            get
            {
                // The full-cover tariff field is a mandatory string with UpdateNoetig and
                // GruppeOhneExpander set. The key is 'VollversicherungTarif' and the Uid
                // 'Vollversicherungstarif'.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "VollversicherungTarif",
                    AnzeigeText = "Vollversicherungstarif",
                    Uid = "Vollversicherungstarif",
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander
                };
            }
        }

        /// <summary>
        /// Andere Versicherung für Auslandsreise (AuslandsreiseversicherungJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AuslandsreiseEfiJN
        {
            get
            {
                // The travel-insurance checkbox is mandatory and defaults to false. UpdateNoetig
                // is not set here.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "AuslandsreiseversicherungJN",
                    AnzeigeText = "Auslandsreisekrankenversicherung (AKE)",
                    Uid = "AuslandsreiseversicherungJN",
                    PflichtFeld = true,
                    StandardWert = false
                };
            }
        }

        /// <summary>
        /// Vorgabe Pflege (PflegeVorgabe)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> PflegeVorgabeEFI
        {
            get
            {
                // This follows the GeschlechtEfi pattern: the factory builds a mandatory combo box
                // over a copy of BT_VorgabePflegeInfo.Liste(), then the default is cleared and Typ
                // is set to Auswahllistenitem. Unlike GeschlechtEfi, UpdateNoetig is switched on.
                BT_ErfassungsfeldInfo<string> erfassung =
                    BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("PflegeVorgabe", "Vorgabe", BT_VorgabePflegeInfo.Liste().ToList());
                erfassung.StandardWert = null;
                erfassung.Typ = BT_Typ.Auswahllistenitem;
                erfassung.UpdateNoetig = true;

                return erfassung;
            }
        }

        /// <summary>
        /// Pflegepflichtversicherung Voreinstellung ja/nein (PflegepflichtVoreinstellung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> PflegepflichtVEfiJN
        {
            get
            {
                // The Uid 'PflegepflichtversicherungPVN' is also used by
                // PflegepflichtversicherungEfi just below, which has a different key and holds a
                // string. This one is the yes/no preset and defaults to true.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "PflegepflichtversicherungVoreinstellungJN",
                    AnzeigeText = "Pflegepflichtversicherung (PVN)",
                    Uid = "PflegepflichtversicherungPVN",
                    PflichtFeld = true,
                    StandardWert = true
                };
            }
        }

        /// <summary>
        /// Pflegepflichtversicherung Auswahl (PflegePflichtVersicherungAuswahl)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> PflegepflichtversicherungEfi
        {
            get
            {
                // This field shares its Uid and display text with the bool? preset above. Only the
                // key 'PflegePflichtVersicherungAuswahl' and the value type separate it.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "PflegePflichtVersicherungAuswahl",
                    AnzeigeText = "Pflegepflichtversicherung (PVN)",
                    Uid = "PflegepflichtversicherungPVN",
                    PflichtFeld = true
                };
            }
        }

        /// <summary>
        /// Beitragsentlastung im Alter (BeitragsentlastungsJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeitragsentlastungsJNEfi
        {
            get
            {
                // The yes/no switch for contribution relief in old age has the key
                // 'BeitragsentlastungJN' and the Uid 'BeitragsentlastungImAlterBET'. The kind of
                // relief comes from BeitragsentlastungsArtEfi.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "BeitragsentlastungJN",
                    AnzeigeText = "Beitragsentlastung im Alter (BET)",
                    Uid = "BeitragsentlastungImAlterBET",
                    UpdateNoetig = true,
                    PflichtFeld = true
                };
            }
        }

        /// <summary>
        /// Beitragsentlastung im Alter - Art (BeitragsentlastungsArt)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BeitragsentlastungsArtEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BeitragsentlastungsArt",
                    AnzeigeText = "Art der Beitragsentlastung",
                    Uid = "BeitragsentlastungsArt",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// ambulante Ergänzung (AmbulanteErgaenzung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AmbulanteErgaenzungsEfi
        {
            get
            {
                // The outpatient, inpatient and dental supplements below are all mandatory string
                // fields with UpdateNoetig. Only outpatient and dental carry GruppeOhneExpander.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "AmbulantTarif",
                    AnzeigeText = "Ambulante Ergänzung und Vorsorge",
                    Uid = "AmbulantTarif",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander
                };
            }
        }

        /// <summary>
        /// stationäre Ergänzung (StationaereErgaenzung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> StationaereErgaenzungsEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "StationaerTarif",
                    AnzeigeText = "Stationäre Ergänzung",
                    Uid = "StationaerTarif",
                    UpdateNoetig = true,
                    PflichtFeld = true
                };
            }
        }

        /// <summary>
        /// Zahnersatz & Zahnergänzung (ZahnersatzErgaenzung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZahnersatzErgaenzungEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "ZahnTarif",
                    AnzeigeText = "Zahnersatz und -ergänzung",
                    Uid = "Zahntarif",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander
                };
            }
        }

        #region Krankentagegeld

        /// <summary>
        /// Krankentagegeld mit Tarif Arbeitnehmer (TagegeldTaAktiv)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KrankenTagegeldArbeitnehmerEfi
        {
            get
            {
                // The employee daily-allowance switch starts as true and carries
                // GruppeOhneExpander. Its key 'TagegeldTaAktiv' and Uid
                // 'KrankentagegeldArbeitnehmerTA' differ.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "TagegeldTaAktiv",
                    AnzeigeText = "Krankentagegeld für Arbeitnehmer (TA)",
                    // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                    Uid = "KrankentagegeldArbeitnehmerTA",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    StandardWert = true,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander
                    // Ende RLV-252  
                };
            }
        }

        /// <summary>
        /// Krankentagegeld mit Tarif Selbständige (TagegeldSelbststaendigeAktiv)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KrankenTagegeldSelbststaendigeEfi(BT_KrankenProdukt _produkt = null, BT_Berufkriterien _berufkriterien = null, bool _standardWert = true)
        {
            // The base field takes its default from _standardWert, which is true when omitted. The
            // later checks can overwrite it with false.
            var _erfassung = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "KrankenTagegeldSelbststaendigeJN",
                AnzeigeText = "Krankentagegeld für Selbstständige (TS)",
                // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                Uid = "KrankentagegeldSelbststaendigeTS",
                UpdateNoetig = true,
                PflichtFeld = true,
                StandardWert = _standardWert,
                Kennzeichen = BT_Kennzeichen.GruppeOhneExpander
                // Ende RLV-252  
            };
            // Without a product or without occupational criteria, the base field is returned as
            // is; both arguments are needed for the two restrictions below.
            if (_produkt == null) return _erfassung;
            if (_berufkriterien == null) return _erfassung;

            // Feld KrankenTagegeldTS ist PM4-only, da Tarif nicht für Selbständige erlaubt ist.
            if (!_berufkriterien.TSVersbar(_produkt.IstVollversicherung()))
            {
                // This branch runs when TSVersbar, given whether the product is a full-cover
                // product, reports the tariff as not insurable. The field becomes optional, gets
                // the Information flag, and both Wert and StandardWert are forced to false,
                // overriding _standardWert.
                _erfassung.PflichtFeld = false;
                _erfassung.AddKennzeichen(BT_Kennzeichen.Information);
                _erfassung.Wert = false;
                _erfassung.StandardWert = false;
                // The hint text is formatted with 'TS' and added as a message of kind Hinweis, not
                // Fehler, so it informs without blocking.
                _erfassung.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                           BT_ST_Meldung.NONE, string.Format(Resources.HinweisTarifNichtVersbarBeruf, "TS")));
                // RLV-1185: Feld KrankenTagegeldTSNachWochen ist PM4-only, da Tarif nicht für Selbständige erlaubt ist.
                // Das ist für Tarife TS1 und TS2 gleich.
                BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", _produkt, BT_TagegeldSelbststInfo.Alle(), 1);
                // Besides building the field, the method passes _produkt to FuelleBipro with
                // 'Kein' for positions 1 and 2, so this call works on the caller's product object
                // and not only on the returned field.
                BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", _produkt, BT_TagegeldSelbststInfo.Alle(), 2);
            }

            // Feld KrankenTagegeldTS ist PM4-only, da Berufsgruppe es nicht zulässt.
            bool? _begrenzung;
            // The block applies to a new business only, and only when the limit lookup fails or
            // yields false. For a new business whose lookup returns true, or returns null, the
            // condition is false and the field stays unchanged. Without a new business the limit
            // is not even read.
            if (_berufkriterien.IstNeugruendung && (!_berufkriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.KrankentagegeldSelbstständigerVerbotNeugruendung, out _begrenzung) || _begrenzung == false))
            {
                // The same field changes as in the first restriction are repeated: optional,
                // Information flag, Wert and StandardWert false.
                _erfassung.PflichtFeld = false;
                _erfassung.AddKennzeichen(BT_Kennzeichen.Information);
                _erfassung.Wert = false;
                _erfassung.StandardWert = false;

                BT_MeldungsFactory meldung = BT_MeldungsFactory.Instance;
                // The hint for new businesses uses a different resource text, again with 'TS' as
                // the argument and of kind Hinweis.
                _erfassung.AddMeldung(meldung.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                           BT_ST_Meldung.NONE, string.Format(Resources.HinweisTarifNichtVersicherbarBerufNeugruender, "TS")));

                // RLV-1185: Feld KrankenTagegeldTSNachWochen ist PM4-only, da Tarif nicht für Selbständige erlaubt ist.
                // Das ist für Tarife TS1 und TS2 gleich.
                BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", _produkt, BT_TagegeldSelbststInfo.Alle(), 1);
                // The same FuelleBipro calls as above are made for positions 1 and 2.
                BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro("Kein", _produkt, BT_TagegeldSelbststInfo.Alle(), 2);
            }
            // The two restrictions are independent if-blocks, so when both apply the field ends
            // with two hints and FuelleBipro runs four times, twice for each position.
            return _erfassung;
        }

        #endregion Krankentagegeld

        #region Krankenhaustagegeld

        /// <summary>
        /// Krankenhaustagegeld (KrankenhausTagegeld)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KrankenhausTagegeldEfi
        {
            get
            {
                // The hospital daily-allowance switch defaults to true, is mandatory and refreshes
                // on change. Key 'KrankenhaustagegeldJN' and Uid 'KrankenhaustagegeldKHT' differ.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "KrankenhaustagegeldJN",
                    AnzeigeText = "Krankenhaustagegeld (KHT)",
                    // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                    Uid = "KrankenhaustagegeldKHT",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    StandardWert = true,
                    // Ende RLV-252                        
                };
            }
        }

        /// <summary>
        /// This option has no doc comment; it asks about an option for full cover. Its key is
        /// 'ZusatzOptVoll', it is mandatory, defaults to false and has UpdateNoetig turned off.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> OptionVollversicherungJNEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<bool?>()
                {
                    Schluessel = "ZusatzOptVoll",
                    AnzeigeText = "Option auf eine Vollversicherung",
                    Uid = "OptionAufEineVollversicherung",
                    UpdateNoetig = false,
                    PflichtFeld = true,
                    StandardWert = false,
                };
            }
        }


        /// <summary>
        /// Krankenhaustagegeld für Kinder (KrankenhausTagegeldKinder)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KrankenhausTagegeldKinderEfi
        {
            get
            {
                // This is the children's counterpart of KrankenhausTagegeldEfi, also mandatory
                // with a default of true. Here key and Uid are both 'KrankenhaustagegeldKinderJN'.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "KrankenhaustagegeldKinderJN",
                    AnzeigeText = "Krankenhaustagegeld Kinder (KHT)",
                    // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                    Uid = "KrankenhaustagegeldKinderJN",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                    StandardWert = true,
                    // Ende RLV-252    
                };
            }
        }

        #endregion Krankenhaustagegeld

        #region Kranken-/Krankenhaustagegeld

        /// <summary>
        /// Krankenentagegeld - In Anzahl Wochen - Tarif Arbeitnehmer 
        /// TagegeldTaTarif enthaelt ab 21.02.2012 obligatorische einstellungen TA1, ..., TA9 , TAS
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KrankenTageWochenTAEfi
        {
            get
            {
                // The waiting-period selection for the employee tariff has UpdateNoetig false,
                // while the TS1 and TS2 selections below set it to true. None of the three sets a
                // choice list here.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "TagegeldTaTarif",
                    AnzeigeText = "Nach ... Wochen",
                    // Anfang RLV-207: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                    Uid = "KrankentagegeldTaNachWochen",
                    PflichtFeld = true,
                    UpdateNoetig = false
                    // Ende RLV-207      
                };
            }
        }

        /// <summary>
        /// Krankentagegeld - In Anzahl Wochen - Tarif Selbständige 1
        /// TagegeldTs1Tarif enthaelt ab 21.02.2012 obligatorische einstellungen TU1, ..., TU9 , TUS
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KrankenTageWochenTS1Efi
        {
            get
            {
                // The TS1 and TS2 waiting-period fields differ only in key and Uid and share the
                // label 'Nach ... Wochen' with the TA field.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "TagegeldTs1Tarif",
                    AnzeigeText = "Nach ... Wochen",
                    // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                    Uid = "KrankentagegeldTS1NachWochen",
                    PflichtFeld = true,
                    UpdateNoetig = true
                    // Ende RLV-252      
                };
            }
        }

        /// <summary>
        /// Krankentagegeld - In Anzahl Wochen - Tarif Selbständige 2
        /// TagegeldTs2Tarif enthaelt ab 21.02.2012 obligatorische einstellungen TS1, ..., TS4 , TST
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KrankenTageWochenTS2Efi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "TagegeldTs2Tarif",
                    AnzeigeText = "Nach ... Wochen",
                    // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                    Uid = "KrankentagegeldTS2NachWochen",
                    PflichtFeld = true,
                    UpdateNoetig = true
                    // Ende RLV-252      
                };
            }
        }

        /// <summary>
        /// Krankentagegeld - Tagessatz - Tarif Arbeitnehmer 
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> TagessatzTagegeldEfi
        {
            get
            {
                // The employee daily rate is a mandatory int field in EUR without Max. The TS1 and
                // TS2 rates are derived from it below.
                return new BT_ErfassungsfeldInfo<int?>
                {
                    AnzeigeText = "Tagessatz",
                    Einheit = "EUR",
                    Schluessel = "TagegeldTaSatz",
                    // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                    Uid = "TagessatzTA",
                    PflichtFeld = true
                    // Ende RLV-252      
                };
            }
        }

        /// <summary>
        /// Krankentagegeld - Tagessatz - Tarif Selbständige 1 (TagessatzTS1)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> TagessatzTagegeldTS1Efi
        {
            get
            {
                // Reading TagessatzTagegeldEfi builds a new object each time, so only key and Uid
                // are overwritten on this copy and the employee field itself stays untouched. Any
                // other change to the employee rate field, such as adding a Max, reaches both TS
                // rate fields as well.
                BT_ErfassungsfeldInfo<int?> erfassung = TagessatzTagegeldEfi;
                erfassung.Schluessel = "TagegeldTs1Satz";
                // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                erfassung.Uid = "TagessatzTS1";
                // Ende RLV-252                  
                return erfassung;
            }
        }

        /// <summary>
        /// Krankentagegeld - Tagessatz - Tarif Selbständige 2 (TagessatzTS2)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> TagessatzTagegeldTS2Efi
        {
            get
            {
                BT_ErfassungsfeldInfo<int?> erfassung = TagessatzTagegeldEfi;
                erfassung.Schluessel = "TagegeldTs2Satz";
                // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                erfassung.Uid = "TagessatzTS2";
                // Ende RLV-252    
                return erfassung;
            }
        }

        /// <summary>
        /// Krankenhaustagegeld - Tagessatz (TagessatzKHT)
        /// </summary>
        /// <param name="_eintrittsAlter">Ermittelt das maximale Eintrittsalter.</param>
        public static BT_ErfassungsfeldInfo<int?> KrankenhausTagessatzEfi(int? _eintrittsAlter)
        {
            // Without an entry age the field is returned with no upper limit at all.
            BT_ErfassungsfeldInfo<int?> erfassung = new BT_ErfassungsfeldInfo<int?>
            {
                AnzeigeText = "Tagessatz",
                // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                Uid = "Tagessatz",
                // Ende RLV-252    
                Einheit = "EUR",
                Schluessel = "KrankenhausTagesatz",
                PflichtFeld = true
            };
            if (_eintrittsAlter == null) return erfassung;
            // The limit splits at 21: an entry age of 21 or more uses MaxTagessatzKHT, 20 or less
            // uses MaxTagessatzKHTKinderJugendliche. So a person entering at 20 gets the children
            // and young people limit, one entering at 21 the adult limit.
            erfassung.Max = _eintrittsAlter >= 21 ? BT_KrankenBegrenzungen.MaxTagessatzKHT : BT_KrankenBegrenzungen.MaxTagessatzKHTKinderJugendliche;
            // The error text receives the tariff KV_TARIFE.KHT and the chosen Max, so it names
            // whichever of the two limits applies.
            erfassung.MaxFehlerText = string.Format(Resources.FehlerTagessatzZuGross, KV_TARIFE.KHT, erfassung.Max);
            return erfassung;
        }

        /// <summary>
        /// Krankenhaustagegeld Kinder - Tagessatz - (TagessatzKHTKinder)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> KrankenhausTagessatzKinderEfi
        {
            get
            {
                // The children's hospital rate has no Max, unlike KrankenhausTagessatzEfi with a
                // given age.
                return new BT_ErfassungsfeldInfo<int?>
                {
                    AnzeigeText = "Tagessatz",
                    // Anfang RLV-252: Änderung der uid zwecks Abgrenzung zu RLV EFIs
                    Uid = "TagessatzKinder",
                    // Ende RLV-252    
                    Einheit = "EUR",
                    Schluessel = "KrankenhausTagesatzKinder",
                    PflichtFeld = true
                };
            }
        }

        #endregion Kranken-/Krankenhaustagegeld

        #region Tarif Freiberufler TF

        /// <summary>
        /// wenn möglich Tarif TF verwenden
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VoreinstellungenFreiberuflerTarifeVerwendenEfi
        {
            get
            {
                // The preset for freelancer tariffs is shown as a Checkfeld. The non-preset
                // variant below leaves Typ unset.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "VoreinstellungFreiberuflerTarifeVerwenden",
                    Uid = "VoreinstellungFreiberuflerTarifeVerwenden",
                    AnzeigeText = "wenn möglich Tarife für Freiberufler (TF) verwenden",
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    Typ = BT_Typ.Checkfeld,
                };
            }
        }

        /// <summary>
        /// TF verwenden
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> FreiberuflerTarifeVerwendenEfi
        {
            get
            {
                // This is the per-concept switch for the freelancer tariffs, mandatory with
                // UpdateNoetig. It has no default and no Typ.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "FreiberuflerTarifeVerwenden",
                    AnzeigeText = "Tarife für Freiberufler (TF) verwenden",
                    Uid = "FreiberuflerTarifeVerwenden",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        #endregion

        #region Pflege

        /// <summary>
        /// Evridex Pflegetagegeld (Pflegeversicherung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> PflegeversicherungEfi
        {
            get
            {
                // This string field uses the key and Uid 'PflegeTagessatzFest', the same as the
                // bool? checkbox TagessaetzeFestEinstellenEfi.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "PflegeTagessatzFest",
                    AnzeigeText = "EVRIDEX Pflegetagegeld (PTF/PTS)",
                    Uid = "PflegeTagessatzFest",
                    PflichtFeld = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Absicherung für den Pflegefall (PflegeVersicherungAbschliessenJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> PflegeVersicherungAbschliessenJN
        {
            get
            {
                // The care-cover switch is mandatory, refreshes on change and carries
                // GruppeOhneExpander, with no default.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "PflegeVersicherungAbschliessenJN",
                    AnzeigeText = "Absicherung für den Pflegefall",
                    Uid = "PflegeVersicherungAbschliessenJN",
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander
                };
            }
        }

        /// <summary>
        /// Pflegebedürftigkeit (BT_ErfassungsfeldInfo)
        /// </summary>
        public static BT_ErfassungsfeldInfo PflegebeduerftigkeitEfi
        {
            // The factory key 'TextPTFUeberschrift' and the bold heading text are the same as in
            // UeberschriftPTFEfi further down. Only the Uids differ, so lookups by key cannot tell
            // the two headings apart.
            get { var _info = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("TextPTFUeberschrift", "Ambulante und stationäre Pflegebedürftigkeit"); _info.Uid = "AambulanteUndStationärePflegebedürftigkeit"; return _info; }
        }

        #region  NPV

        /// <summary>
        /// Überschrift NPV (UeberschriftNPV)
        /// </summary>
        public static BT_ErfassungsfeldInfo UeberschriftNPVEfi
        {
            // The NPV heading uses 'TextNPVUeberschrift' as factory key and Uid.
            get { var _info = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("TextNPVUeberschrift", "Förderpflege für ambulante und stationäre Pflegebedürftigkeit"); _info.Uid = "TextNPVUeberschrift"; return _info; }
        }

        /// <summary>
        /// Tarif NPV Tagessatz (NPVTagessatz)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> NPVTagessatzEfi()
        {
            // The NPV daily rate is mandatory and has no default.
            BT_ErfassungsfeldInfo<int?> pflegeTagegeldNPVWert = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "PflegeTagegeldNPVWert",
                AnzeigeText = "Tarif NPV, Tagessatz in EUR",
                Uid = "PflegeTagegeldNPVWert",
                PflichtFeld = true,
            };
            // Max is set after the initializer, and the error text on the next line reads it back,
            // so the two lines must stay in this order. A rate of 81 exceeds the limit, and the
            // message then shows 80.
            pflegeTagegeldNPVWert.Max = 80;
            pflegeTagegeldNPVWert.MaxFehlerText = string.Format(Resources.FehlerTagessatzZuGross, KV_TARIFE.NPV, pflegeTagegeldNPVWert.Max);
            return pflegeTagegeldNPVWert;

        }
        #endregion

        /// <summary>
        /// Pflegebedürftigkeit stationär (UeberschriftPTS)
        /// </summary>
        public static BT_ErfassungsfeldInfo PflegebeduerftigkeitStationaerEfi
        {
            // The inpatient heading uses 'TextPTSUeberschrift' as both factory key and Uid.
            get { var _info = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("TextPTSUeberschrift", "Stationäre Pflegebedürftigkeit"); _info.Uid = "TextPTSUeberschrift"; return _info; }
        }

        #region PTF
        /// <summary>
        /// Überschrift PTF (UeberschriftPTF)
        /// </summary>
        public static BT_ErfassungsfeldInfo UeberschriftPTFEfi
        {
            // This heading shares its factory key and text with PflegebeduerftigkeitEfi, but its
            // Uid is 'TextPTFUeberschrift'.
            get { var _info = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("TextPTFUeberschrift", "Ambulante und stationäre Pflegebedürftigkeit"); _info.Uid = "TextPTFUeberschrift"; return _info; }
        }

        /// <summary>
        /// Gesamtbeitrag (PflegeGesamtbeitrag)
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> PflegeGesamtbeitragPTFefi
        {
            // The total contribution field is a mandatory decimal? field with no Uid and no
            // limits.
            get { return new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = "PflegeGesamtbeitragPTF", AnzeigeText = "Gesamtbeitrag", PflichtFeld = true }; }
        }

        /// <summary>
        /// Gesamttagessatz PTF (PflegeGesamtTagessatz)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> PflegeGesamtTagessatzPTFefi
        {
            get
            {
                // Max 80 and the literal error text are written separately. String.Format without
                // arguments returns the text unchanged, so changing the limit requires editing the
                // message as well.
                var ergebnis = new BT_ErfassungsfeldInfo<int?> { Schluessel = "PflegeGesamtTagessatzPTF", AnzeigeText = "Gesamttagessatz", PflichtFeld = true, Max = 80, MaxFehlerText = string.Format("Der Höchsttagessatz für die Tarife PTF beträgt 80 EUR.") };
                return ergebnis;
            }
        }

        /// <summary>
        /// PTF 1 - Pflegestufe I (PflegestufeI)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> PflegestufeIEfi
        {
            get
            {
                // Each of the three PTF level fields caps its rate at MaxTagessatzPTFbzwPTS. The
                // error text names its own tariff, PTF1, PTF2 or PTF3, together with that shared
                // limit.
                return new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "PflegeTagegeldPTFWert1",
                    AnzeigeText = "Tarif PTF1, Tagessatz in EUR",
                    Uid = "PflegeTagegeldPTFWert1",
                    PflichtFeld = true,
                    Max = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS,
                    MaxFehlerText = string.Format(Resources.FehlerTagessatzZuGross, KV_TARIFE.PTF1, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
                };
            }
        }

        /// <summary>
        /// PTF 2 - Pflegestufe II (PflegestufeII)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> PflegestufeIIEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "PflegeTagegeldPTFWert2",
                    AnzeigeText = "Tarif PTF2, Tagessatz in EUR",
                    Uid = "PflegeTagegeldPTFWert2",
                    PflichtFeld = true,
                    Max = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS,
                    MaxFehlerText = string.Format(Resources.FehlerTagessatzZuGross, KV_TARIFE.PTF2, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
                };
            }
        }

        /// <summary>
        /// PTF 3 - Pflegestufe III (PflegestufeIII)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> PflegestufeIIIEfi
        {
            get
            {
                // The level III field again uses the shared PTF/PTS limit with PTF3 in the
                // message.
                return new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "PflegeTagegeldPTFWert3",
                    AnzeigeText = "Tarif PTF3, Tagessatz in EUR",
                    Uid = "PflegeTagegeldPTFWert3",
                    PflichtFeld = true,
                    Max=BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, 
                    MaxFehlerText = string.Format(Resources.FehlerTagessatzZuGross, KV_TARIFE.PTF3,  BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
                };
            }
        }
        #endregion

        /// <summary>
        /// PTS Stufe 1, 2, 3 (PflegestufeIII)
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> PflegestufePTSEfi(int? _eintrittsalter)
        {
            BT_ErfassungsfeldInfo<int?> _erfassung = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "PflegeTagegeldPTSWert",
                AnzeigeText = "Tarif PTS, Tagessatz in EUR",
                Uid = "PflegeTagegeldPTSWert",
                PflichtFeld = true,
            };

            // Without an entry age no upper limit is set, as in KrankenhausTagessatzEfi.
            if (_eintrittsalter == null) return _erfassung;

            // Below 21 the youth limit MaxTagessatzPTSJugendliche applies, and from 21 on the same
            // limit as the PTF fields. So an entry age of 20 gets the youth cap and 21 the general
            // one.
            var max =_eintrittsalter<21 ?  BT_KrankenBegrenzungen.MaxTagessatzPTSJugendliche :  BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
            _erfassung.Max = max;
            // The message is formatted with tariff PTS and the limit actually chosen, so it always
            // matches Max.
            _erfassung.MaxFehlerText = string.Format(Resources.FehlerTagessatzZuGross, KV_TARIFE.PTS, max);
            return _erfassung;
        }

        #endregion

        /// <summary>
        /// Versichert seit (VersSeit)
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VersichertSeitEfi
        {
            get
            {
                // Both bounds are computed from DateTime.Today on every access: no date in the
                // future, and nothing more than 100 years back from the day of the call.
                return new BT_ErfassungsfeldInfo<DateTime?>
                {
                    Schluessel = "VersichertSeit",
                    AnzeigeText = "Versichert seit",
                    Uid = "VersichertSeit",
                    Max = DateTime.Today,
                    Min = DateTime.Today.AddYears(-100)
                };
            }
        }

        #region Manuelle Risikozuschläge

        /// <summary>
        /// Manuelle Risikozuschläge: GruppeManuelleRisikozuschlaege
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeManuelleRisikozuschlaege
        {
            get
            {
                // The manual-surcharge group is built directly, without the factory and without
                // flags.
                var erfassung = new BT_ErfassungsfeldInfo
                {
                    Schluessel = "GruppeManuelleRisikozuschlaege",
                    AnzeigeText = "Manuelle Risikozuschläge",
                    Uid = "GruppeManuelleRisikozuschlaege"
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTabelleEfi
        /// </summary>
        public static BT_ErfassungsfeldInfo RisikozuschlaegeTabelleEfi
        {
            get
            {
                // The table container has Typ Tabelle. Its display text is just the property name,
                // so the type, not the text, marks it as a table.
                var erfassung = new BT_ErfassungsfeldInfo
                {
                    AnzeigeText = "RisikozuschlaegeTabelleEfi",
                    Uid = "RisikozuschlaegeTabelle",
                    Schluessel = "RisikozuschlaegeTabelle",
                    Typ = BT_Typ.Tabelle
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTabelleUeberschriftEfi
        /// </summary>
        public static BT_ErfassungsfeldInfo RisikozuschlaegeTabelleUeberschriftEfi
        {
            get
            {
                // The header row is marked with Typ TabelleUeberschrift; the three label getters
                // below provide its column captions.
                var erfassung = new BT_ErfassungsfeldInfo
                {
                    AnzeigeText = "RisikozuschlaegeTabelleUeberschriftEfi",
                    Uid = "RisikozuschlaegeTabelleUeberschrift",
                    Schluessel = "RisikozuschlaegeTabelleUeberschrift",
                    Typ = BT_Typ.TabelleUeberschrift
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTabelleLabel1Efi
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RisikozuschlaegeTabelleLabel1Efi
        {
            get
            {
                // The first column caption 'Tarif' is an information-only label.
                var erfassung = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "RisikozuschlaegeTabelleLabel1",
                    AnzeigeText = "Tarif",
                    Uid = "RisikozuschlaegeTabelleLabel1",
                    Typ = BT_Typ.Label,
                    Kennzeichen = BT_Kennzeichen.Information
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTabelleLabel2Efi
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RisikozuschlaegeTabelleLabel2Efi
        {
            get
            {
                var erfassung = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "RisikozuschlaegeTabelleLabel2",
                    Uid = "RisikozuschlaegeTabelleLabel2",
                    AnzeigeText = "",
                    Typ = BT_Typ.Label,
                    Kennzeichen = BT_Kennzeichen.Information
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTabelleLabel3Efi
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RisikozuschlaegeTabelleLabel3Efi
        {
            get
            {
                // The third column caption reads 'Zuschlag in EUR', also as an information-only
                // label.
                var erfassung = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "RisikozuschlaegeTabelleLabel3",
                    Uid = "RisikozuschlaegeTabelleLabel3",
                    AnzeigeText = "Zuschlag in EUR",
                    Typ = BT_Typ.Label,
                    Kennzeichen = BT_Kennzeichen.Information
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTabelleZeileTarifEfi
        /// </summary>
        public static BT_ErfassungsfeldInfo RisikozuschlaegeTabelleZeileTarifEfi(int index)
        {
            // Key and Uid take the row index with different prefixes: for index 3 the key is
            // 'RisikozuschlaegeTabelleZeileTarif3' and the Uid 'RisikozuschlaegeTabelleZeile3'.
            // Every row shares the same display text.
            var erfassung = new BT_ErfassungsfeldInfo
            {
                AnzeigeText = "RisikozuschlaegeTabelleZeileTarifEfi",
                Schluessel = "RisikozuschlaegeTabelleZeileTarif" + index,
                Uid = "RisikozuschlaegeTabelleZeile" + index,
                Typ = BT_Typ.TabelleZeile
            };

            return erfassung;
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTarifTextEfi
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RisikozuschlaegeTarifTextEfi
        {
            get
            {
                // The tariff name in each row is an information-only label keyed
                // 'RisikozuschlaegeTarifText'.
                var erfassung = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "RisikozuschlaegeTarifText",
                    AnzeigeText = "Text",
                    Uid = "RisikozuschlaegeTarifText",
                    Typ = BT_Typ.Label,
                    Kennzeichen = BT_Kennzeichen.Information
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTarifProzentEfi
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> RisikozuschlaegeTarifProzentEfi(string _tarifID)
        {
            // The tariff id travels in a DatenPaare entry keyed 'TarifID', since key and Uid are
            // the same for every row. The percentage is capped at MaxRisikozuschlagProzent, and
            // that limit is formatted into the error text.
            var erfassung = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "RisikozuschlaegeTarifProzent",
                AnzeigeText = "Zuschlag",
                Uid = "RisikozuschlaegeTarifProzent",
                Einheit = "%",
                DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "TarifID", Wert = _tarifID } },
                Max = BT_KrankenBegrenzungen.MaxRisikozuschlagProzent,
                MaxFehlerText = string.Format(Resources.FehlerMaxRisikozuschlagProzent, BT_KrankenBegrenzungen.MaxRisikozuschlagProzent),
                UpdateNoetig = true
            };

            return erfassung;
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeTarifEurEfi
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> RisikozuschlaegeTarifEurEfi(string _tarifID)
        {
            // The EUR surcharge carries the same 'TarifID' pair but sets no Max. It shares the
            // display text 'Zuschlag' with the percentage field; the unit text distinguishes the
            // two.
            var erfassung = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "RisikozuschlaegeTarifEur",
                AnzeigeText = "Zuschlag",
                Uid = "RisikozuschlaegeTarifEur",
                Einheit = "EUR",
                DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "TarifID", Wert = _tarifID } },
            };

            return erfassung;
        }

        /// <summary>
        /// Manuelle Risikozuschläge: RisikozuschlaegeGrundEfi
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RisikozuschlaegeGrundEfi
        {
            get
            {
                // The reason or diagnosis is a free string field, neither mandatory nor limited.
                var erfassung = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "RisikozuschlaegeGrund",
                    AnzeigeText = "Grund / Diagnose",
                    Uid = "RisikozuschlaegeGrund",
                };

                return erfassung;
            }
        }

        #endregion Manuelle Risikozuschläge

        /// <summary>
        /// Privat versichert (PrivatVersichertJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> PrivatVersichertJNEfi
        {
            get
            {
                // The private-insurance checkbox sets only key, text and Uid; PflichtFeld and
                // UpdateNoetig stay as the constructor leaves them.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "PrivatVersichertJN",
                    AnzeigeText = "Private Krankenversicherung",
                    Uid = "PrivatVersichertJN"
                };
            }
        }

        /// <summary>
        /// Vollversichert (VollversichertJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VollversicherungJNEfi
        {
            get
            {
                // Although the key ends in 'JN', this field holds a string. Its label matches that
                // of VersicherungsArtEfi, while key and Uid differ.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "VollversicherungJN",
                    AnzeigeText = "Art der Versicherung",
                    Uid = "VollversicherungPKVJN"
                };
            }
        }

        /// <summary>
        /// Private Pflegepflichtversicherung vorhanden (HatPrivatePflegepflichtversicherung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> PrivatePflichtversicherungVorhandenJNEfi
        {
            get
            {
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "HatPrivatePflegepflichtversicherung",
                    AnzeigeText = "Private Pflegepflichtversicherung",
                    Uid = "HatPrivatePflegepflichtversicherung"
                };
            }
        }

        /// <summary>
        /// Freie Heilfürsorge (HatFreieHeilfuersorge)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> FreieHeilfuersorgeEfi
        {
            get
            {
                // The field is mandatory with an explicit null default, so it starts without an
                // answer.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "HatFreieHeilfuersorge",
                    AnzeigeText = "Freie Heilfürsorge",
                    Uid = "HatFreieHeilfuersorge",
                    StandardWert = null,
                    PflichtFeld = true
                };
            }
        }

        /// <summary>
        /// Unternehmen (PKVUnternehmen)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> PKVUnternehmenEfi
        {
            get
            {
                // The insurer list is copied from BT_PkvInfo.Liste() with ToList(); the field is
                // not mandatory.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "PKVUnternehmen",
                    AnzeigeText = "Gesellschaft",
                    Uid = "PKVUnternehmen",
                    AuswahlListe = BT_PkvInfo.Liste().ToList()
                };
            }
        }

        #endregion

        #endregion

        #region GruppeHeilfuersorgeBeihilfe

        /// <summary>
        /// HeilfuersorgeUnternehmenEfi - /*RLV-120 25.08.2011*/
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> HeilfuersorgeUnternehmenEfi
        {
            get
            {
                // This is a bare string field labelled 'Bei' with no list or flags.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "HeilfuersorgeUnternehmen",
                    AnzeigeText = "Bei",
                    Uid = "HeilfuersorgeUnternehmen",
                };
            }
        }
        #endregion

        #region GruppeAngebot

        /// <summary>
        /// Versicherung gewünscht (VersicherungGewuenscht)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherungGewuenschtEfi
        {
            get
            {
                // The wish for insurance defaults to true and refreshes on change but is not
                // mandatory.
                return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "VersicherungGewuenscht",
                    AnzeigeText = "Versicherung gewünscht",
                    Uid = "VersicherungGewuenscht",
                    StandardWert = true,
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Auslandsreiseversicherung (Auslandsreiseversicherung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AuslandsreiseversicherungEfi(bool _istFamilienversicherung)
        {
            // The flag picks the default: true gives the key of
            // BT_AuslandsreiseversicherungInfo.Familienabsicherung, false that of
            // Einzelabsicherung.
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Auslandsreiseversicherung",
                AnzeigeText = "Auslandsreiseversicherung",
                Uid = "Auslandsreiseversicherung",
                PflichtFeld = true,
                UpdateNoetig = true,
                StandardWert = _istFamilienversicherung ? BT_AuslandsreiseversicherungInfo.Familienabsicherung.Schluessel : BT_AuslandsreiseversicherungInfo.Einzelabsicherung.Schluessel,
            };
        }

        #endregion

        #region GruppeAngebot - KVBeratung

        /// <summary>
        /// Gewählte Absicherung (EmpfohleneAbsicherung)
        /// </summary>
        /// <remarks>EmpfohleneAbsicherungVsAbweichendeAbsicherung</remarks>
        public static BT_ErfassungsfeldInfo<string> EmpfohleneAbsicherungEfi
        {
            get
            {
                // The flags are added one at a time with AddKennzeichen instead of being assigned
                // together. Here 'Pflichtfeld' is a Kennzeichen flag, separate from the
                // PflichtFeld property set elsewhere.
                BT_ErfassungsfeldInfo<string> erfassung = BT_ErfassungsfeldFabrik.InfoString("BeratungEmpfohleneAbsicherung", "Gewählte Absicherung");
                erfassung.AddKennzeichen(BT_Kennzeichen.Information);
                erfassung.AddKennzeichen(BT_Kennzeichen.MitLabels);
                erfassung.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                // RLV-1160 Typ auf "Label" für Storno-Fall
                erfassung.Typ = BT_Typ.Label;
                // The Uid repeats the factory key 'BeratungEmpfohleneAbsicherung'.
                erfassung.Uid = "BeratungEmpfohleneAbsicherung";
                return erfassung;
            }
        }

        /// <summary>
        /// Freie Eingabe (AbweichendeAbsicherungBegruendung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EntgegenEmpfehlungEfi
        {
            get
            {
                // The free-text justification has the key
                // 'BeratungAbweichendeAbsicherungBegruendung' and shows in bold.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "BeratungAbweichendeAbsicherungBegruendung",
                    //Anfang 14.09.2011  RLV-324 uid und Anzeigetext geändert
                    AnzeigeText = "Freie Eingabe",
                    Uid = "BeratungAbweichendeAbsicherungBegruendung",
                    //Ende 14.09.2011
                    Kennzeichen =
                    BT_Kennzeichen.AnzeigeFett,
                };
            }
        }

        /// <summary>
        /// Hinweistext-Storno (nachdem der Sachbearbeiter der Nichtberatung)
        /// </summary>
        public static BT_ErfassungsfeldInfo EntgegenEmpfehlungTextEfi
        {
            get
            {
                // The Uid here equals the Uid of EntgegenEmpfehlungEfi, while the key adds 'Text'.
                // The two items differ in key and type and share their Uid.
                return new BT_ErfassungsfeldInfo
                {
                    Schluessel = "BeratungAbweichendeAbsicherungBegruendungText",
                    //Anfang 11.10.2011  RLV-410 uid und Anzeigetext geändert
                    Uid = "BeratungAbweichendeAbsicherungBegruendung",
                    AnzeigeText = "Entgegen der ausdrücklichen Empfehlung des Vermittlers hat der Kunde folgende Art der Absicherung nicht gewählt",
                };
            }
        }

        #endregion

        #region Gruppe Verzicht

        /// <summary>
        /// Verzicht-Abschlusspruefung (GruppeVerzicht)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeVerzichtEfi
        {
            get
            {
                // The waiver group is built directly with the bold flag; key and Uid are
                // 'GruppeVerzicht'.
                return new BT_ErfassungsfeldInfo
                {
                    Schluessel = "GruppeVerzicht",
                    AnzeigeText = "Verzicht",
                    Uid = "GruppeVerzicht",
                    Kennzeichen = BT_Kennzeichen.AnzeigeFett
                };
            }
        }
        #endregion

        #region velsa

        /// <summary>
        /// Begründung der Absicherung (BegruendungDerAbsicherung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BegruendungDerAbsicherungEfi
        {
            // No Uid is assigned, so the field keeps whatever InfoString sets.
            get
            {
                // 14.09.2011 RLV-280 Neu-Anzeigetext angepasst
                return BT_ErfassungsfeldFabrik.InfoString("BeratungEmpfohleneAbsicherungBegruendung", "Begründung für empfohlene Absicherung");
            }
        }

        #endregion velsa

        #region Gruppe individuelle Seitenauswahl

        /// <summary>
        /// Angebot/Antrag
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeIndividuelleSeitenauswahl
        {
            get
            {
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotAntrag", "Angebot/Antrag");
                // Kennzeichen is assigned rather than added, so any flags InfoOberpunkt may have
                // set on the heading are replaced by GruppeOhneExpander alone.
                _gruppe.Kennzeichen = BT_Kennzeichen.GruppeOhneExpander;
                _gruppe.Uid = "GruppeAngebotAntrag";
                return _gruppe;
            }
        }

        /// <summary>
        /// Zusatzerklärungen (Tarifübergreifende Gruppe)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeZusatzerklaerungen
        {
            get
            {
                BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeZusatzerklaerungen", "Zusatzerklärungen");
                // The same replacement happens here with MitLabels, and Typ KeineLinie follows.
                _gruppe.Kennzeichen = BT_Kennzeichen.MitLabels;
                _gruppe.Uid = "GruppeZusatzerklaerungen";
                _gruppe.Typ = BT_Typ.KeineLinie;
                return _gruppe;
            }
        }

        /// <summary>
        /// This option has no doc comment; it is an offer with PC application. It defaults to false
        /// and combines GruppeOhneExpander with MitLabels, drawn with Typ KeineLinie.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AngebotMitPCAntrag
        {
            get
            {
                var erfassung = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "AngebotMitAntrag",
                    AnzeigeText = "Angebot mit PC-Antrag",
                    Uid = "AngebotMitAntrag",
                    StandardWert = false,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander | BT_Kennzeichen.MitLabels,
                    Typ = BT_Typ.KeineLinie
                };

                return erfassung;
            }
        }
        /// <summary>
        /// This uses the key and Uid 'KrankenVVG', the same as VerbraucherinfosGemaessVVG further
        /// down. This version sets StandardWert and the group flags, while the other sets Wert and
        /// only Typ KeineLinie.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AngebotVVG
        {
            get
            {
                var erfassung = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "KrankenVVG",
                    AnzeigeText = "Verbraucherinformationen gemäß VVG",
                    Uid = "KrankenVVG",
                    StandardWert = false,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander | BT_Kennzeichen.MitLabels,
                    Typ = BT_Typ.KeineLinie
                };

                return erfassung;
            }
        }


        /// <summary>
        /// Anlagen zur Gruppenversicherung (KV020)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AnlagenZurGruppenversicherung
        {
            get
            {
                // Like the two options above, this checkbox defaults to false, with
                // GruppeOhneExpander, MitLabels and Typ KeineLinie.
                var erfassung = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "AnlagenZurGruppenversicherung",
                    AnzeigeText = "Anlagen zur Gruppenversicherung",
                    Uid = "AnlagenZurGruppenversicherung",
                    StandardWert = false,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander | BT_Kennzeichen.MitLabels,
                    Typ = BT_Typ.KeineLinie
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Krankenkasse BKK Gildemeister Seidensticker (KV640)    
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> KrankenkasseBKKGildemeister
        {
            get
            {
                // The key is 'KV640', while the Uid is descriptive. Both are needed to find the
                // field, depending on which property a lookup compares.
                var erfassung = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "KV640",
                    AnzeigeText = "Krankenkasse BKK Gildemeister Seidensticker",
                    Uid = "KrankenkasseBKKGildemeister",
                    StandardWert = false,
                    Kennzeichen = BT_Kennzeichen.GruppeOhneExpander | BT_Kennzeichen.MitLabels,
                    Typ = BT_Typ.KeineLinie
                };

                return erfassung;
            }
        }

        /// <summary>
        /// Angebot gem. Kundenwunsch (individuellem Anschreiben) (Anschreiben)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Anschreiben
        {
            get 
            {
                // The dedicated factory helper supplies checkbox, label, preset false and no line;
                // afterwards GruppeOhneExpander is added with AddKennzeichen instead of being
                // assigned.
                BT_ErfassungsfeldInfo<bool?> _anschreiben = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("Anschreiben", "Individuelles Anschreiben", false);
                _anschreiben.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
                _anschreiben.Uid = "Anschreiben";
                return _anschreiben;
            }
        }

        /// <summary>
        /// Angebot gem. Kundenwunsch (individuellem Anschreiben) (AnschreibenIndividuell)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AnschreibenIndividuell
        {
            // The one-line getters from here on set Wert, not StandardWert, and use Typ Checkfeld.
            // Each access therefore hands out a field that already holds its value.
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "AnschreibenIndividuell", AnzeigeText = "individuelles Anschreiben", Uid = "AnschreibenIndividuell", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Angebot und wichtige Hinweise (Angebot)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Angebot
        {
            // The offer document is the one page in this block that starts as true; the other
            // checkbox getters here start as false.
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "Angebot", Uid = "Angebot", AnzeigeText = "Angebot und wichtige Hinweise", Wert = true, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Erläuterungen und Hinweise zu Ihrem Angebot (ErlaeuterungenHinweiseZumAngebot)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> ErlaeuterungenHinweiseZumAngebot
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "ErlaeuterungenHinweise", Uid = "ErlaeuterungenHinweiseZumAngebot", AnzeigeText = "Erläuterungen und Hinweise zu Ihrem Angebot", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Antrag (Antrag)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Antrag
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "Antrag", AnzeigeText = "Antrag", Uid = "Antrag", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Beratungsbogen (Beratungsbogen)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Beratungsbogen
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "Beratungsbogen", AnzeigeText = "Beratungsbogen", Uid = "Beratungsbogen", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Verzichtserklärung (Verzichtserklaerung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Verzichtserklaerung
        {
            // The key 'VerzichtetAufErklaerung' differs from the Uid 'Verzichtserklaerung'.
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VerzichtetAufErklaerung", AnzeigeText = "Verzichtserklärung", Uid = "Verzichtserklaerung", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Einwilligung zur Telefon- und E-Mail-Werbung (EinwilligungTelefonEmail)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EinwilligungTelefonEmail
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "EinwilligungTelefonEmail", AnzeigeText = "Einwilligung zur Telefon- und E-Mail-Werbung", Uid = "EinwilligungTelefonEmail", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Angabe des individuellen Anschreibens (AnschreibenIndividuellText)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AnschreibenIndividuellText
        {
            get
            {
                //v.17022013: Änderung Feld 'AnschreibenIndividuellFreitext' statt 'AnzeigePeriode' lt. RLV_1094
                BT_ErfassungsfeldInfo<string> _erfassung = BT_ErfassungsfeldFabrik.InfoString("AnschreibenIndividuellFreitext", "AnschreibenIndividuellText");
                // The display text passed to InfoString is the literal
                // 'AnschreibenIndividuellText', while the key is 'AnschreibenIndividuellFreitext'.
                // The Uid matches the display text, and the field is made mandatory afterwards.
                _erfassung.Uid = "AnschreibenIndividuellText";
                _erfassung.PflichtFeld = true;

                return _erfassung;
            }
        }

        /// <summary>
        /// Verbraucherinformationen gemäß VVG (KrankenVVG)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VerbraucherinfosGemaessVVG
        {
            // This sets Wert false and Typ KeineLinie, sharing key and Uid with AngebotVVG.
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "KrankenVVG", AnzeigeText = "Verbraucherinformationen gemäß VVG", Uid = "KrankenVVG", Wert = false, Typ = BT_Typ.KeineLinie }; return ret; }
        }

        /// <summary>
        /// Inhaltsverzeichnis der Verbraucherinformationen (InhaltsverzeichnisVVG)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> InhaltsverzeichnisVVG
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VVGINhaltsverzeichnis", AnzeigeText = "Inhaltsverzeichnis der Verbraucherinformationen", Uid = "InhaltsverzeichnisVVG", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Produktinformationsblatt (Produktinformationsblatt)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Produktinformationsblatt
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "Produktinformationsblatt", AnzeigeText = "Produktinformationsblatt", Uid = "Produktinformationsblatt", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Allgemeine und zusätzliche Informationen (AllgemeineUndZusaetzlicheInfos)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AllgemeineUndZusaetzlicheInfos
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "AllgemeineUndZusaetzlicheInformationen", AnzeigeText = "Allgemeine und zusätzliche Informationen", Uid = "AllgemeineUndZusaetzlicheInfos", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Vertragsspezifische Informationen (VertragsspezifischeInfos)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VertragsspezifischeInfos
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VertragsspezifischeInformationen", AnzeigeText = "Vertragsspezifische Informationen", Uid = "VertragsspezifischeInformationen", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Inhaltsverzeichnis-Paragraf (Kundeninformationsseiten)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Kundeninformationsseiten
        {
            // This is the only getter in this block that sets no Uid. It is drawn with Typ
            // KeineLinie instead of Checkfeld.
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "Kundeninformationsseiten", AnzeigeText = "Kundeninformation", Wert = false, Typ = BT_Typ.KeineLinie }; return ret; }
        }

        /// <summary>
        /// Vertragsbedingungen (Vertragsbedingungen)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Vertragsbedingungen
        {
            get { var ret = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "Vertragsbedingungen", AnzeigeText = "Vertragsbedingungen", Uid = "Vertragsbedingungen", Wert = false, Typ = BT_Typ.Checkfeld }; return ret; }
        }

        /// <summary>
        /// Mitgliedserklärung (Mitgliedserklaerung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Mitgliedserklaerung
        {
            get
            {
                // From here on each document checkbox uses InfoBoolMitVorbelegung with preset
                // false and then only sets a Uid.
                BT_ErfassungsfeldInfo<bool?> _info = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                    "Mitgliedserklaerung", "Mitgliedserklärung", false);
                _info.Uid = "Mitgliedserklaerung";
                return _info;
            }
        }

        /// <summary>
        /// Mitgliedserklärung - Freiw Vers (MitgliedserklaerungFreiwVers)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> MitgliedserklaerungFreiwVers
        {
            get
            {
                BT_ErfassungsfeldInfo<bool?> _info = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                    "MitgliedserklaerungFreiwVers", "Mitgliedserklärung freiwillige Versicherung", false);
                // The Uid spells out 'MitgliedserklaerungFreiwVersicherung', while the key ends in
                // the short 'FreiwVers'.
                _info.Uid = "MitgliedserklaerungFreiwVersicherung";
                return _info;
            }
        }

        /// <summary>
        /// Angaben zur Feststellung der Familienversicherung (AngabenFeststellungFamilienvers)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AngabenFeststellungFamilienvers
        {
            get
            {
                BT_ErfassungsfeldInfo<bool?> _info = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                    "AngabenFeststellungFamilienvers", "Angaben zur Feststellung der Familienversicherung", false);
                _info.Uid = "AngabenFeststellungFamilienvers";
                return _info;
            }
        }

        /// <summary>
        /// Veränderungsmeldung zum Gruppenvertrag (VeraenderungsmeldungGruppenvertrag)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VeraenderungsmeldungGruppenvertrag
        {
            get
            {
                BT_ErfassungsfeldInfo<bool?> _info = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                    "VeraenderungsmeldungGruppenvertrag", "Veränderungsmeldung zum Gruppenvertrag", false);
                _info.Uid = "VeraenderungsmeldungGruppenvertrag";
                return _info;
            }
        }

        /// <summary>
        /// Aufnahmeantrag UFB/UMU (AufnahmeantragUfbUmu)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AufnahmeantragUfbUmu
        {
            get
            {
                BT_ErfassungsfeldInfo<bool?> _info = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                    "AufnahmeantragUfbUmu", "Aufnahmeantrag UFB/UMU", false);
                _info.Uid = "AufnahmeantragUfbUmu";
                return _info;
            }
        }

        /// <summary>
        /// Aufnahmeantrag BAF (AufnahmeantragBaf)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> AufnahmeantragBaf
        {
            get
            {
                BT_ErfassungsfeldInfo<bool?> _info = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                    "AufnahmeantragBaf", "Aufnahmeantrag BAF", false);
                _info.Uid = "AufnahmeantragBaf";
                return _info;
            }
        }

        /// <summary>
        /// Verbandsprofil (Verbandsprofil)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Verbandsprofil
        {
            get
            {
                BT_ErfassungsfeldInfo<bool?> _info = BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegung(
                    "Verbandsprofil", "Verbandsprofil", false);
                _info.Uid = "Verbandsprofil";
                return _info;
            }
        }

        #endregion

        #region Gruppe Analyse

        /// <summary>
        /// Gruppe: Analyse (uid: GruppeAnalyse)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeBeratung
        {
            // The key is 'GruppeAnalyse', while display text and Uid are both 'Beratung'.
            get
            {
                //RLV-369 Änderung des Anzeigetextes
                return new BT_ErfassungsfeldInfo
                {
                    Schluessel = "GruppeAnalyse",
                    AnzeigeText = "Beratung",
                    Uid = "Beratung"
                };
            }
        }

        #endregion

        #region Gruppe Bedarfsanalyse (GruppeBedarfsanalyse)

        /// <summary>
        /// Gruppe Bedarfsanalyse (uid: GruppeBedarfsanalyse)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeBedarfsanalyse()
        {
            //v.2.6.10.11019 - Gruppen können in diese Form ohne Anzeigetext nicht mehr auf 
            // der Dialogoberfläche dargestellt werden, daher Anzeigetext hinzugefügt.
            return new BT_ErfassungsfeldInfo
            {
                Schluessel = "GruppeBedarfsanalyse",
                AnzeigeText = "Bedarfsanalyse",
                Uid = "Bedarfsanalyse"
            };
        }

        /// <summary>
        /// Eine Bedarfsanalyse möchte ... (uid: BedarfsanalyseGewuenschtEfi)
        /// 10.09.2012: Auswahltext erweitert
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BedarfsanalyseGewuenschtEfi()
        {
            // The list comes from ListeFuerErfassung(false) and is copied with ToList(). The field
            // is neither mandatory nor given a default.
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "BedarfsanalyseGewuenscht",
                AnzeigeText = "Eine Bedarfsanalyse",
                Uid = "BedarfsanalyseGewuenscht",
                AuswahlListe = BT_BedarfsanalyseAuswahlInfo.ListeFuerErfassung(false).ToList(),
            };
        }

        /// <summary>
        /// Ergänzende Hinweise zur Bedarfsanalyse (BedarfsanalyseErgaenzendeHinweiseEfi)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BedarfsanalyseErgaenzendeHinweiseEfi
        {
            get
            {
                // The key passed to InfoString and the Uid are both
                // 'BedarfsanalyseErgaenzendeHinweise'.
                BT_ErfassungsfeldInfo<string> _info = BT_ErfassungsfeldFabrik.InfoString("BedarfsanalyseErgaenzendeHinweise", "Ergänzende Hinweise zur Bedarfsanalyse");
                _info.Uid = "BedarfsanalyseErgaenzendeHinweise";
                return _info;
            }
        }

        #endregion
       
        #region Gruppe Sachkunde (GruppeSachkunde)

        /// <summary>
        /// Gruppe Sachkunde (uid: GruppeSachkunde)
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeSachkunde()
        {
            // This is a plain method rather than a property, but like the getters it creates a new
            // group item on every call.
            return new BT_ErfassungsfeldInfo
            {
                Schluessel = "GruppeSachkunde",
                AnzeigeText = "Sachkunde (Vorkenntnisse) des Kunden",
                Uid = "GruppeSachkunde",
            };
        }

        /// <summary>
        /// Der Kunde benötigt eine umfassende, detaillierte Beratung zu den Möglichkeiten ... (uid: SachkundeBenoetigtBeratung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> SachkundeBenoetigtBeratungEfi(string _werbeName)
        {
            // The advertising name is inserted into the sentence unchanged: 'Krankenversicherung'
            // gives '...Erfordernissen einer Krankenversicherung.' A null name leaves a gap before
            // the full stop.
            return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "SachkundeBenoetigtBeratung", AnzeigeText = "Der Kunde benötigt eine umfassende, detaillierte Beratung zu den Möglichkeiten und Erfordernissen einer " + _werbeName + ".", Uid = "SachkundeBenoetigtBeratung" };
        }

        /// <summary>
        /// Der Kunde ist aufgrund seiner beruflichen Erfahrungen... (uid: SachkundeBeruflichVertraut)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> SachkundeBeruflichVertrautEfi(string _werbeName)
        {
            // This builds the same kind of sentence as the previous method, with the name placed
            // after 'zu einer'.
            return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "SachkundeBeruflichVertraut", AnzeigeText = "Der Kunde ist aufgrund seiner beruflichen Erfahrungen mit dem allgemeinen Versicherungsangebot zu einer " + _werbeName + " vertraut.", Uid = "SachkundeBeruflichVertraut" };
        }

        /// <summary>
        /// Der Kunde ist bereits über die verschiedenen Möglichkeiten ... (uid:SachkundeAufklaerungDurchSpezi)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> SachkundeAufklaerungDurchSpeziEfi()
        {
            // The sentence here is fixed and takes no parameter.
            return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "SachkundeAufklaerungDurchSpezi", AnzeigeText = "Der Kunde ist bereits über die verschiedenen Möglichkeiten durch einen Spezialisten aufgeklärt.", Uid = "SachkundeAufklaerungDurchSpezi" };
        }

        /// <summary>
        /// Aufgeklärt durch 
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> SachkundeAufgeklaertDurchEfi()
        {
            // The 'Aufgeklärt durch' string and the 'am' date below form one line of input about
            // who gave the explanation and when.
            return new BT_ErfassungsfeldInfo<string>() { Schluessel = "SachkundeAufgeklaertDurch", AnzeigeText = "Aufgeklärt durch", Uid = "SachkundeAufgeklaertDurch" };
        }

        /// <summary>
        /// Aufgeklärt am 
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> SachkundeAufgeklaertAmEfi()
        {
            return new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = "SachkundeAufgeklaertAm", AnzeigeText = "am", Uid = "SachkundeAufgeklaertAm" };
        }

        /// <summary>
        /// Die Beratung erfolgte unter Einbeziehung folgender Informationen (z.B. Prospekte, Grafiken, Statistiken usw.). 
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> SachkundeVerwendeteInfosEfi()
        {
            // This is a free string field with a long label and no flags.
            return new BT_ErfassungsfeldInfo<string>() { Schluessel = "SachkundeVerwendeteInfos", AnzeigeText = "Die Beratung erfolgte unter Einbeziehung folgender Informationen (z.B. Prospekte, Grafiken, Statistiken usw.).", Uid = "SachkundeVerwendeteInfos" };
        }

        #endregion

        #region Gruppe Beendigung bestehender Vers

        /// <summary>
        /// Gruppe Beendigung bestehender Vers
        /// geändert wegen RLV-543
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeBeendigungBestehenderVers(string _bezeichnungVP, int _personenZaehler)
        {
            // The counter goes into key and Uid, the description into the text. For ('Kunde', 1),
            // key and Uid become 'GruppeBeendigungBestehenderVers1' and the text 'Beendigung
            // bestehender Versicherungen Kunde'. Different persons need different counters to keep
            // the Uids distinct.
            return new BT_ErfassungsfeldInfo()
            {
                Schluessel = "GruppeBeendigungBestehenderVers" + _personenZaehler,
                AnzeigeText = "Beendigung bestehender Versicherungen " + _bezeichnungVP,
                Uid = "GruppeBeendigungBestehenderVers" + _personenZaehler,
            };
        }

        /// <summary>
        /// Sollen bestehende Versicherungen zur ... (uid: BeendigungBestehendeVersJN)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungJNEfi(string _werbeName)
        {
            // The question embeds the advertising name the same way as the Sachkunde sentences and
            // carries GruppeOhneExpander.
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungBestehendeVersJN", AnzeigeText = "Sollen bestehende Versicherungen zur " + _werbeName + " weiterbestehen?", Uid = "BeendigungBestehendeVersJN", Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Falls "Nein", sind folgende mögliche Nachteile zu beachten: (uid: BeendigungNachteileUeberschrift)
        /// </summary>
        public static BT_ErfassungsfeldInfo BeendigungNachteileUeberschriftEfi()
        {
            //Anfang RLV-246 und RLV-470 05.04.2012
            return new BT_ErfassungsfeldInfo() { Schluessel = "BeendigungNachteileUeberschrift", AnzeigeText = "Falls \"Nein\", sind folgende mögliche Nachteile zu beachten:", Uid = "BeendigungNachteileUeberschrift", Kennzeichen = BT_Kennzeichen.AnzeigeFett };
            //Ende RLV-246 03.04.2012
        }

        /// <summary>
        /// Abschlusskosten (uid: BeendigungAbschlusskosten)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungAbschlusskostenEfi()
        {
            // The disadvantage checkboxes from here on share one shape, Typ Checkfeld with
            // GruppeOhneExpander, and differ only in key, label and Uid.
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungAbschlusskosten", AnzeigeText = "Neue Abschlusskosten", Uid = "BeendigungAbschlusskosten", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Provisionskosten(uid: BeendigungProvision)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungProvisionEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungProvision", AnzeigeText = "Neue Provisionskosten", Uid = "BeendigungProvision", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Stornokosten (uid: BeendigungStorno)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungStornoEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungStorno", AnzeigeText = "Neue Stornokosten", Uid = "BeendigungStorno", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Verlust der angesparten Alterungsrückstellungen (vollständig oder teilweise) (uid: BeendigungVerlustAltersRueckstellung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungVerlustAltersRueckstellungEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungVerlustAltersRueckstellung", AnzeigeText = "Verlust der angesparten Alterungsrückstellungen (vollständig oder teilweise)", Uid = "BeendigungVerlustAltersRueckstellung", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Anspruch auf Auszahlung der Beitragsrückerstattung erlischt (uid: BeendigungBeitragsrueckerstattung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungBeitragsrueckerstattungEfi()
        {
            // The key 'VerlustAnspruchBeitragsrueckerstattung' differs from the Uid
            // 'BeendigungBeitragsrueckerstattung'.
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "VerlustAnspruchBeitragsrueckerstattung", AnzeigeText = "Anspruch auf Auszahlung der Beitragsrückerstattung erlischt", Uid = "BeendigungBeitragsrueckerstattung", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Wegfall versicherter Risiken und Änderungen wesentlicher Leistungsinhalte (uid: BeendigungWegfallRisiken)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungWegfallRisikenEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungWegfallRisiken", AnzeigeText = "Wegfall versicherter Risiken und Änderungen wesentlicher Leistungsinhalte", Uid = "BeendigungWegfallRisiken", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Neue Gesundheitsprüfung (uid: BeendigungGesundheitspruefung)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungGesundheitspruefungEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungGesundheitspruefung", AnzeigeText = "Neue Gesundheitsprüfung", Uid = "BeendigungGesundheitspruefung", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Höherer Beitrag (uid: BeendigungHoehererBeitrag)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungHoehererBeitragEfi()
        {
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungHoehererBeitrag", AnzeigeText = "Höherer Beitrag", Uid = "BeendigungHoehererBeitrag", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Steuerliche Auswirkung (uid: BeendigungSteuer)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeendigungSteuerEfi()
        {
            // The Uid set here is 'BeendigungSteuerEfi', while the key is 'BeendigungSteuer'.
            return new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "BeendigungSteuer", AnzeigeText = "Steuerliche Auswirkung", Uid = "BeendigungSteuerEfi", Typ = BT_Typ.Checkfeld, Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        /// <summary>
        /// Sonstige Gründe (uid: BeendigungFreieEingabe)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> BeendigungFreieEingabeEfi()
        {
            // This is the free-text entry for other reasons: a string field with
            // GruppeOhneExpander and no Typ set.
            return new BT_ErfassungsfeldInfo<string>() { Schluessel = "BeendigungFreieEingabe", AnzeigeText = "Sonstige Gründe", Uid = "BeendigungFreieEingabe", Kennzeichen = BT_Kennzeichen.GruppeOhneExpander };
        }

        #endregion
        #region KV-Leistungspotential

        /// <summary>
        /// Leistung des Tarifs KIZ / KIP
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> LeistungsEfiErfassungsfeldInfo(int index)
        {
            //v.2.6.11.25319 - Feld im Storno berücksichtigen
            return new BT_ErfassungsfeldInfo<string>("Leistung" + index, "Leistung" + index)
            {
                Kennzeichen = BT_Kennzeichen.Information | BT_Kennzeichen.Deaktiviert,
                Uid = "Leistung",
                Typ = BT_Typ.Label
            };
        }

        #endregion KV-Leistungspotential
    }
}

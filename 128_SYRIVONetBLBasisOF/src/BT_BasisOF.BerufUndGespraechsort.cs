/*
 * Builds the descriptions of input fields (BT_ErfassungsfeldInfo) for a form and writes a few
 * changed settings back. It covers a person's occupation, the place of consultation, additional
 * conversation participants and conversation times, program-setting blocks, and some buttons and
 * info entries. Most methods create a field or take one from BT_BasisEfiFactory, then adjust flags
 * such as required, disabled or display-only. They attach the field to a given group, often with
 * getter and setter delegates that bind it to a person or a business process. Some methods read a
 * field's value only after that binding, so the attach call must come before those checks. The
 * remaining methods reset encryption values on an application, decide whether the output is
 * individual, or append data pairs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        #region BerufFunktionen
        /// <summary>
        /// Hinzufuegen des Berufs für die gegebene Person
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_person"></param>
        /// <param name="_verkaufsprodukt"></param>
        /// <param name="_benutzer"></param>
        /// <param name="_standardWert"></param>
        /// <param name="_nurZurAnzeige"></param>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo<string> BerufEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Person _person, BT_Verkaufsprodukt _verkaufsprodukt, IBT_Benutzer _benutzer, string _standardWert = null, bool _nurZurAnzeige = false, bool _pruefen = false, bool _istVorabanfrage = false, string[] _berufeListe = null)
        {
            // The field is built before the null check below, so a default value is set on it even
            // when a missing sales product makes the method return null.
            BT_ErfassungsfeldInfo<string> erfassungsfeldInfo = HoleBerufEfi();

            if (!String.IsNullOrWhiteSpace(_standardWert))
            {
                erfassungsfeldInfo.StandardWert = _standardWert;
            }

            // Without a sales product nothing is added to the group, not even the occupation
            // directory entry, and the caller receives null.
            if (_verkaufsprodukt == null)
            {
                return null;
            }

            // Only the first life product is examined, and only its main insurance decides whether
            // the occupation choices get narrowed.
            var lebenProdukt = _verkaufsprodukt.GetLebenProdukte().FirstOrDefault();
            BT_Elementarprodukt hauptVersicherung = null;

            if (lebenProdukt != null)
            {
                hauptVersicherung = lebenProdukt.GetHauptVersicherung();
            }
            // Narrowing applies only when the given person is the insured person of that main
            // insurance; otherwise the field keeps the free upper and lower case text type from
            // HoleBerufEfi.
            if (hauptVersicherung != null && hauptVersicherung.IstVersichertePerson(_person))
            {
                // For this product combination the list starts with the pupil entry only; display
                // text and key are the same string, as in every entry this method builds.
                if (hauptVersicherung.IstBieneMaja() && hauptVersicherung.IstSchuelerSchutzBrief())
                {

                    erfassungsfeldInfo.AuswahlListe = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>(BT_PersonBeruf.BerufSchueler, BT_PersonBeruf.BerufSchueler) };
                    // Clearing Typ drops the TextfeldGrossKlein type set in HoleBerufEfi; each
                    // narrowing branch does the same after filling AuswahlListe.
                    erfassungsfeldInfo.Typ = null;


                    // Users holding the right FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt
                    // get BerufStudentSchuelerBu appended after the pupil entry.
                    if (IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, _benutzer))
                    {
                        erfassungsfeldInfo.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_PersonBeruf.BerufStudentSchuelerBu, BT_PersonBeruf.BerufStudentSchuelerBu));
                        erfassungsfeldInfo.Typ = null;
                    }
                }
                else if (_person.GetBerufsstand() == BT_BerufsstandInfo.SchuelerStudentSchulunfaehigkeit.Schluessel)
                {
                    // Berufsstand SchuelerStudentSchulunfaehigkeit gives the same two entries as
                    // the branch above with the right granted, but no right is checked here.
                    erfassungsfeldInfo.AuswahlListe = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string>(BT_PersonBeruf.BerufSchueler, BT_PersonBeruf.BerufSchueler), new BT_AuswahlEintrag<string>(BT_PersonBeruf.BerufStudentSchuelerBu, BT_PersonBeruf.BerufStudentSchuelerBu) };
                    erfassungsfeldInfo.Typ = null;
                }
                else if (_person.GetBerufsstand() == BT_BerufsstandInfo.Student.Schluessel)
                {
                    erfassungsfeldInfo.AuswahlListe = new List<BT_AuswahlEintrag<string>>();

                    // Choices come from the caller's list: every name containing "Student/in"
                    // except BerufStudentSchuelerBu, kept in list order. For example, two such
                    // names plus BerufStudentSchuelerBu yield two choices, and with no match the
                    // selection list stays empty.
                    foreach (var _beruf in _berufeListe.Where(_beruf => _beruf.Contains("Student/in") && _beruf != BT_PersonBeruf.BerufStudentSchuelerBu))
                    {
                        erfassungsfeldInfo.AuswahlListe.Add(new BT_AuswahlEintrag<string>(_beruf, _beruf));
                    }
                    erfassungsfeldInfo.Typ = null;
                }
                else if (_person.GetBerufsstand() == BT_BerufsstandInfo.Lehramtsstudent.Schluessel)
                {
                    erfassungsfeldInfo.AuswahlListe = new List<BT_AuswahlEintrag<string>>();
                    // Berufsstand Lehramtsstudent gets BerufStudentLehramt as its only choice.
                    erfassungsfeldInfo.AuswahlListe.Add(new BT_AuswahlEintrag<string>(BT_PersonBeruf.BerufStudentLehramt, BT_PersonBeruf.BerufStudentLehramt));
                    erfassungsfeldInfo.Typ = null;
                }
            }
            // If this form is not itself the advance inquiry and the person already has one, the
            // field is forced to display-only whatever the caller passed, and a notice says the
            // occupation came from that inquiry.
            if (!_istVorabanfrage && _person != null && _person.HatVorabanfrage())
            {
                _nurZurAnzeige = true;
                erfassungsfeldInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Der Beruf wurde aus der vorhandenen Vorabanfrage übernommen und kann daher nicht geändert werden."));
            }

            // This runs after the inquiry check, so either the caller's flag or an existing
            // inquiry makes the field read-only.
            if (_nurZurAnzeige)
            {
                erfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            // The person-only getter and setter bind the field, so its value is read from and
            // written to _person.
            erfassungsfeldInfo.AddTo(_gruppe, _person, GetWertNurPersonObj, SetWertNurPersonObj);

            // Every path that gets this far places the directory info entry in the group directly
            // after the occupation field.
            BerufeverzeichnisHinzufügen(_gruppe);

            return erfassungsfeldInfo;
        }

        /// <summary>
        /// Fügt der gegebenen Gruppe die Berufeverzeichnis-Efi hinzu
        /// </summary>
        /// <param name="gruppe"></param>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo BerufeverzeichnisHinzufügen(BT_ErfassungsfeldInfo gruppe)
        {
            // An info-only entry whose display text and key are equal, attached without any data
            // binding.
            var efi = new BT_ErfassungsfeldInfo
            {
                AnzeigeText = "Berufeverzeichnis",
                Schluessel = "Berufeverzeichnis"
            };

            efi.AddKennzeichen(BT_Kennzeichen.Information);
            efi.AddTo(gruppe);

            return efi;
        }

        /// <summary>
        /// Erstellt die Efi für das Beruf-Datenfeld
        /// </summary>
        /// <returns>Die Efi für das Beruf-Datenfeld</returns>
        private static BT_ErfassungsfeldInfo<string> HoleBerufEfi()
        {
            // The field is required, marked UpdateNoetig and typed as a text field; the selection
            // branches of BerufEfiHinzufuegen later clear that type.
            var efi = new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = "Ausgeübte Tätigkeit",
                Schluessel = "Beruf",
                PflichtFeld = true,
                UpdateNoetig = true,
                Typ = BT_Typ.TextfeldGrossKlein,
                Uid = "ausgeuebteTaetigkeit"
            };

            // The maximum length comes from the Beruf member of BT_Berufstaetigkeit.
            efi.SetMaxLaenge("Beruf", typeof (BT_Berufstaetigkeit));

            return efi;
        }
        #endregion
  
        #region GespraechsortUndweitereGespraechsteilnehmerFunktionen

        /// <summary>
        /// Erstellt und fügt die EFIs für den Ort der Beratung der angegebenen Gruppe hinzu
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_gevo"></param>
        /// <param name="_istantrag"></param>
        public static void AddBeratungOrtEfis(BT_ErfassungsfeldInfo _gruppe, BT_Geschaeftsvorgang _gevo, bool? _istantrag = false)
        {
            //Ort der Beratung Efi
            var efi = BT_BasisEfiFactory.AuswahlOrtDerBeratungEfi;
            // _istantrag is nullable, and only an explicit true makes the place required; null and
            // false keep the factory's setting.
            if (_istantrag == true)
            {
                efi.PflichtFeld = true;
            }
            // WertText is read below only after this binding to the business process.
            efi.AddTo(_gruppe, _gevo, GetWertGeschaeftsvorgangObj, SetWertGeschaeftsvorgangObj);


            //Freie Eingabe Efi
            var efiVorerfassung = BT_BasisEfiFactory.OrtDerBeratungFreieEingabeEfi;
            // The free-text field starts disabled and is enabled only when the chosen place is the
            // free-entry option.
            efiVorerfassung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);

            // A null result from Create is treated like any other choice that is not the free
            // entry and takes the else branch.
            var gespraechsOrt = BT_GespraechsortAuswahlInfo.Create(efi.WertText());
            //Wenn die Efi eingeblendet wird, nur dann das Feld entsperren
            if (gespraechsOrt != null && gespraechsOrt.Schluessel == BT_GespraechsortAuswahlInfo.FreieEingabe.Schluessel)
            {
                efiVorerfassung.RemoveKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
            //Ist der Ort der Beratung nicht die freie Eingabe, soll sichergestellt werden, dass eine freie Eingabe, die nachträglich entsperrt wird, leer ist
            else
            {
                // Only the first BT_Beratung among the additional process data is cleared; if
                // there is none, nothing is reset.
                var beratung = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                if (beratung != null)
                {
                    beratung.OrtDerBeratung = null;
                }
            }

            // The free-text field is attached after the reset, so it binds to the value that was
            // just cleared.
            efiVorerfassung.AddTo(_gruppe, _gevo, GetWertGeschaeftsvorgangObj, SetWertGeschaeftsvorgangObj);
        }

        /// <summary>
        /// Erstellt und fügt die EFIs für die weiteren Gesprächsteilnehmer und die Dauer des Gesprächs der angegebenen Gruppe hinzu
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_gevo"></param>
        /// <param name="_fuerAntragReiter"></param>
        /// <param name="_istantrag"></param>
        public static void AddWeitereTeilnehmerDauerGespraech(BT_ErfassungsfeldInfo _gruppe, BT_Geschaeftsvorgang _gevo, bool _fuerAntragReiter, bool? _istantrag = false)
        {
            //Weitere Gesprächsteilnehmer EFIs
            var efi1 = BT_BasisEfiFactory.WeitereGespraechsteilnehmer1Efi;
            // All four participant fields take their maximum length from BT_Partner.Name and are
            // bound to the business process together with their factory default value.
            efi1.Max = GetMaxFeldlaenge("Name", typeof(BT_Partner));
            efi1.AddTo(_gruppe, _gevo, GetWertGeschaeftsvorgangObj, efi1.StandardWert, SetWertGeschaeftsvorgangObj);


            var efi2 = BT_BasisEfiFactory.WeitereGespraechsteilnehmer2Efi;
            efi2.Max = GetMaxFeldlaenge("Name", typeof(BT_Partner));
            efi2.AddTo(_gruppe, _gevo, GetWertGeschaeftsvorgangObj, efi2.StandardWert, SetWertGeschaeftsvorgangObj);



            var efi3 = BT_BasisEfiFactory.WeitereGespraechsteilnehmer3Efi;
            efi3.Max = GetMaxFeldlaenge("Name", typeof(BT_Partner));
            efi3.AddTo(_gruppe, _gevo, GetWertGeschaeftsvorgangObj, efi3.StandardWert, SetWertGeschaeftsvorgangObj);



            var efi4 = BT_BasisEfiFactory.WeitereGespraechsteilnehmer4Efi;
            efi4.Max = GetMaxFeldlaenge("Name", typeof(BT_Partner));
            efi4.AddTo(_gruppe, _gevo, GetWertGeschaeftsvorgangObj, efi4.StandardWert, SetWertGeschaeftsvorgangObj);


            //Zusatzeigenschaften der Efis
            if (efi1.Wert == null || string.IsNullOrEmpty(efi1.Wert))
            {
                // Field 2 is disabled while field 1 is null or empty, and fields 3 and 4 follow
                // the same chain. For example, with 1 filled and 2 empty, field 2 stays enabled
                // while 3 and 4 are disabled.
                efi2.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
            // Besides the flag set at build time, a group condition links participant 1's key
            // (Ungleich, null) to the hard-coded target WeitereGespraechsteilnehmer2; the next two
            // conditions link 2 to 3 and 3 to 4 the same way.
            _gruppe.AddBedingung(BT_BedingungFabrik.DelUnsichtbar(efi1.Schluessel, BT_Vergleich.Ungleich, null, new[] { "WeitereGespraechsteilnehmer2" }));

            if (efi2.Wert == null || string.IsNullOrEmpty(efi2.Wert))
            {
                efi3.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
            _gruppe.AddBedingung(BT_BedingungFabrik.DelUnsichtbar(efi2.Schluessel, BT_Vergleich.Ungleich, null, new[] { "WeitereGespraechsteilnehmer3" }));

            if (efi3.Wert == null || string.IsNullOrEmpty(efi3.Wert))
            {
                efi4.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
            _gruppe.AddBedingung(BT_BedingungFabrik.DelUnsichtbar(efi3.Schluessel, BT_Vergleich.Ungleich, null, new[] { "WeitereGespraechsteilnehmer4" }));

            //Gesprächsdauer EFI
            var efi5 = BT_BasisEfiFactory.GruppeGespraechsdauerVonBisEfi;
            // The duration group is typed ListenObjekt and holds the begin and end fields as its
            // own children instead of _gruppe.
            efi5.Typ = BT_Typ.ListenObjekt;
            _gruppe.Add(efi5);

            //Beginn und Ende der Efi
            var efi51 = BT_BasisEfiFactory.GespraechsdauerBeginnEfi;
            // As with the place of consultation, only an explicit true for _istantrag makes begin
            // and end required.
            if (_istantrag == true)
            {
                efi51.PflichtFeld = true;
            }
            efi51.AddTo(efi5, _gevo, GetWertGeschaeftsvorgangObj, SetWertGeschaeftsvorgangObj);

            var efi52 = BT_BasisEfiFactory.GespraechsdauerEndeEfi;
            if (_istantrag == true)
            {
                efi52.PflichtFeld = true;
            }
            efi52.AddTo(efi5, _gevo, GetWertGeschaeftsvorgangObj, SetWertGeschaeftsvorgangObj);
            // For the application tab both times become required whatever _istantrag is, and the
            // label gains an asterisk. This happens after AddTo, on the fields already attached.
            if (_fuerAntragReiter)
            {
                efi5.AnzeigeText = "Gesprächszeit von - bis *";
                efi51.PflichtFeld = true;
                efi52.PflichtFeld = true;
            }

            // The order check compares only the time of day and ignores dates. Begin 14:30 and end
            // 09:00 warn even on different days, while 09:00 to 14:30 or equal times do not. A
            // missing time or a missing BT_Beratung skips the check.
            var beratung = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            if (beratung != null)
            {
                if (beratung.GespraechBeginn_DateTime.HasValue)
                {
                    if (beratung.GespraechEnde_DateTime.HasValue)
                    {
                        if (beratung.GespraechBeginn_DateTime.Value.TimeOfDay > beratung.GespraechEnde_DateTime.Value.TimeOfDay)
                        {
                            // The warning is attached to the duration group, not to the begin or
                            // end field.
                            efi5.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Allgemein, "Der Gesprächsbeginn muss vor dem Gesprächsende liegen."));
                        }
                    }
                }
            }
        }
        #endregion

        #region BeiPROFürDruckFunktionen
        /// <summary>
        /// Setzt die Verschlüsselungsangaben des Antrags zurück, wenn das Angebot verschlüsselt werden soll
        /// </summary>
        /// <param name="antrag"></param>
        public static void AngebotVerschluesselnFuerAntragUndAbschlussZuruecksetzen(BT_Antrag antrag)
        {
            // A null application is ignored. Only when AngebotVerschluesseln is exactly true are
            // the PDF key, the standard-text flag and the flag itself reset to null; null or false
            // leave everything unchanged.
            if (antrag != null)
            {
                if (antrag.AngebotVerschluesseln != null)
                {
                    if (antrag.AngebotVerschluesseln == true)
                    {
                        antrag.PdfSchluessel1 = null;
                        antrag.StandardtextVerwenden = null;
                        antrag.AngebotVerschluesseln = null;
                    }
                }
            }   
        }
        #endregion
        
        #region Programmeinstellungen

        /// <summary>
        /// Fügt die Programmeinstellungen für das Übermitteln unvollständiger Antragsdaten hinzu
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_programmeinstellung"></param>
        /// <param name="_taa"></param>
        public static void FuegeBlockUnvollstaendigeAntragsdatenfuerSchnellerePolicierungHinzu(BT_ErfassungsfeldInfo _gruppe, BT_Programmeinstellung _programmeinstellung, BT_TAA _taa)
        {
            // A null group returns early, before any setting is read.
            if (_gruppe == null)
            {
                return;
            }
            
            // The block is added only when the online-version flag is false; otherwise the group
            // stays unchanged.
            if (!BT_AllgemeineFunktionen.IstCalneDexOnlineVersion)
            {
                // The group receives the bold heading, then the transmit setting, then the hint
                // setting, which is skipped when the factory returns null.
                var uvid = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("ProgrammeinstellungUeberschriftUnvollstaendigeAntragsdaten", "Unvollständige Antragsdaten für schnellere Policierung");
                uvid.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
                _gruppe.Add(uvid);
                var antragUebermitteln = BT_BasisEfiFactory.ProgrammeinstellungCloudAntragUebermitteln(_programmeinstellung);
                _gruppe.Add(antragUebermitteln);
                var cloudHinweisAnzeigen = BT_BasisEfiFactory.ProgrammeinstellungCloudAntragHinweisAnzeigen(_programmeinstellung);
                if (cloudHinweisAnzeigen != null)
                {
                    _gruppe.Add(cloudHinweisAnzeigen);
                }
            }
           
        }

        /// <summary>
        /// Setzt die Programmeinstellungen nach der erfolgten Änderung
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_programmeinstellung"></param>
        /// <returns></returns>
        public static bool? SetWertProgrammeinstellungen(BT_ErfassungsfeldInfo _erfassungInfo, BT_Programmeinstellung _programmeinstellung)
        {
            if (_erfassungInfo == null)
            {
                return null;
            }

            // Keys other than these two are ignored, and the method returns null whichever key
            // matched.
            switch (_erfassungInfo.Schluessel)
            {
                case "ProgrammeinstellungCloudAntragUebermittelnJN":
                    _programmeinstellung.CloudAntragUebermittelnJN = _erfassungInfo.WertBool();
                    break;
                case "ProgrammeinstellungCloudAntragHinweisAnzeigenJN":
                    _programmeinstellung.HinweisCloudAntragAnzeigenJN = _erfassungInfo.WertBool();
                    break;
            }

            return null;
        }

        /// <summary>
        /// Fügt einen Hinweis hinzu, dass die Antragsdaten nach Stammdatenzuordnung nur im Online-Status eingereicht werden 
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_programmeinstellung"></param>
        public void FuegeEfisHinweisAntragsdatenSendenBeiOfflineVersionHinzu(BT_ErfassungsfeldInfo _gruppe, BT_Programmeinstellung _programmeinstellung)
        {
            // Unlike the other methods here, this is an instance method, though it uses only its
            // parameters and static members.
            if (_gruppe == null)
            {
                return;
            }
            
            // The hint appears only outside the online version, with settings present and
            // HinweisCloudAntragAnzeigenJN exactly true; null counts as off.
            if (!BT_AllgemeineFunktionen.IstCalneDexOnlineVersion && _programmeinstellung != null)
            {
                if (_programmeinstellung.HinweisCloudAntragAnzeigenJN == true)
                {
                    string textbausteinUeberschriftSchluessel = "HinweisBeiOfflineCloudAntrag";

                    // The text is a heading, a dashed underline and the body, joined with
                    // Environment.NewLine.
                    string textbaustein = $"Hinweis{Environment.NewLine}---------" +
                                          $"{Environment.NewLine}Sobald ein Antrag enthalten ist, werden die Daten zu diesem Antrag automatisch an eine sichere Cloud gesendet und damit eine schnellere Policierung eingeleitet. Auf die Daten in der Cloud kann die ALVENTA nur mithilfe des Barcodes auf Ihrem Antrag zugreifen, wenn Sie diesen Antrag einreichen. Sollten Sie diesen Antrag nicht einreichen, werden Ihre Daten nach 30 Tagen automatisch gelöscht. Das Versenden können Sie in den Optionen ausschalten.";
                    BT_ErfassungsfeldInfo efiHinweis = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe(textbausteinUeberschriftSchluessel, textbaustein);
                    _gruppe.Add(efiHinweis);

                }
            }
        }

        #endregion
        
        #region Gruppe Benutzersteuerung

        /// <summary>
        /// Getter für die Gruppe/die Gruppierungsoption für alles, was mit den Benutzersteuerungseinstellungen zu tun hat
        /// </summary>
        /// <returns></returns>
        public static BT_ErfassungsfeldInfo GetGruppeBenutzersteuerung()
        {
            // Each call creates a new top-level group and marks it as not required.
            var gruppeBenutzer = BT_ErfassungsfeldFabrik.InfoOberpunkt(BT_BasisEfiFactory.GruppeBenutzersteuerung, "Benutzer- und Programmeinstellungen");
            gruppeBenutzer.PflichtFeld = false;
            return gruppeBenutzer;
        }

        /// <summary>
        /// Überprüft, ob die aktuell eingestellte Ausgabe individuell ist
        /// </summary>
        /// <param name="_daten"></param>
        /// <returns></returns>
        public static bool IstIndividuelleAusgabe(BT_Geschaeftsvorgang _daten, bool _istabschluss)
        {
            // With _istabschluss false, the output-tab scope is checked, and with it true, the
            // scope from GetUmfangDerAusgabeReiterAbschluss. The result is true only when that one
            // scope equals Individuell.
            return (!_istabschluss &&
                    BT_UmfangDerAusgabeReiterAusgabe.GetUmfangDerAusgabeReiterAusgabe(_daten) ==
                    BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel) ||
                   (_istabschluss &&
                    BT_UmfangDerAusgabeReiterAusgabe.GetUmfangDerAusgabeReiterAbschluss(_daten) ==
                    BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel);
        }

        #endregion

        #region RechneMich
        /// <summary>
        /// Fügt ein Datenpaar mit dem Wert "RechneMich" hinzu
        /// </summary>
        /// <param name="_rechneMich">Ist rechneMich aktiv</param>
        /// <param name="_efi">Die Efi, in welchem der Key/Wert des Datenpaars stehen</param>
        public static void RechneMichDatenpaarHinzufuegen(bool _rechneMich, BT_ErfassungsfeldInfo _efi)
        {
            // A null field or an inactive flag adds nothing.
            if (_efi == null)
            {
                return;
            }

            if (_rechneMich)
            {
                var datenpaar = new BT_AuswahlEintrag<string>
                {
                    Schluessel = "RechneMich",
                    Wert = "RechneMich"
                };

                // Each active call appends another RechneMich pair, so repeated calls add repeated
                // pairs, and it also marks the field for update.
                _efi.DatenPaare.Add(datenpaar);
                _efi.UpdateNoetig = true;
            }
        }
        #endregion // RechneMich


        #region Button zum Auslösen einer BiPRO in Druck Efi

        /// <summary>
        /// Fügt einen Tooglebutton mit Run Efi hinzu, mit dem eine BiPRO gestartet werden kann an die digitale Policierung, um ein Preview des Antrages zu erhalten
        /// </summary>
        /// <param name="_gruppe"></param>
        public static void BiproFuerDruckButtonHinzu(BT_ErfassungsfeldInfo _gruppe)
        {
            // The field is built through the bool-required factory, then made optional and turned
            // into a run toggle that starts off. Its data pair BiproFuerDruck carries an empty
            // value.
            var erfassungsInfo = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonBiPROFuerDruck", "BiPRO für Druck");
            erfassungsInfo.PflichtFeld = false;
            erfassungsInfo.Typ = BT_Typ.RunToggle;
            erfassungsInfo.Wert = false;
            erfassungsInfo.AddDatenPaar("BiproFuerDruck", "");
            _gruppe.Add(erfassungsInfo);
        }
        #endregion
        
        /// <summary>
        /// Liefert einen bool-Wert, ob das Programm eventuell noch Debug läuft
        /// </summary>
        /// <returns>true, wenn kein Debuging</returns>
        public static bool NoDebugShit()
        {
            // Returns true when the machine name contains any one of five fixed fragments;
            // string.Contains matches ordinally and is case-sensitive.
            return Environment.MachineName.Contains("067141") || Environment.MachineName.Contains("058042") ||
                   Environment.MachineName.Contains("067547") || Environment.MachineName.Contains("026789") ||
                   Environment.MachineName.Contains("068295");
        }

        /// <summary>
        /// Fügt eine Efi für das Lebensalter hinzu
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_person"></param>
        [Conditional("DEBUG")]
        public static void DebugLebensAlterEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Person _person)
        {
            // On matching machines the age field is not added. Because of Conditional("DEBUG"),
            // calls to this method are left out entirely unless DEBUG is defined where they are
            // compiled.
            if (NoDebugShit())
            {
                return;
            }

            var efi = BT_BasisEfiFactory.AlterEFI;
            // The age is shown display-only and has no setter.
            efi.AddNurAnzeigeUndKeinSetter();
            // The age is computed for today's date. A null result leaves the field's existing
            // value, but the field is still added to the group.
            var alter = _person.GetAlterDerPersonZumDatum(DateTime.Today);

            if (alter != null)
            {
                // For example, 34 years and 5 months give "34 Jahre und 5 Monate", while zero or
                // missing months give just "34 Jahre".
                efi.Wert = alter.LaufzeitJahre + " Jahre";
                if (alter.LaufzeitMonate != null && alter.LaufzeitMonate > 0)
                {
                    efi.Wert += " und " + alter.LaufzeitMonate + " Monate";
                }
            }

            _gruppe.Add(efi);
        }
    }
}

using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.AntragOF
{
    /// <summary>
    /// Business-Objekt Antrag Fuer Benutzeroberflächen
    /// </summary>
    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {
        

        
        private BT_BasisOF allgemeinOF = null;

        internal BT_Bankverbindung bankverbindung = null;

        #region ***** Members fuer Kunden-Detail-Maske *****
        private bool istkrank = false;
        private bool istleben = false;
        private bool istbav = false;
        private bool istZulagenRente = false;
        private bool istBasisRente = false;
        private bool istVWL = false;
        #endregion
        #region ***** EFI *****
        /// <summary>
        /// Liefert die Felder fuer die EFI-Maske <i>Abschluss</i>, i.e. für Bankverbindung, VWL-Vertrag, Antraege, Zulagenantrag, Riesterrente
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetAbschlussErfassungsfeldInfo(BT_ST_Sparte _sparte, bool _pruefen)
        {

            //***Standardwert, bei Sparte Leben ist/bav ueberschrieben
            istleben = _sparte == BT_ST_Sparte.Leben_010;
            istkrank = _sparte == BT_ST_Sparte.Krankenversicherung_020;


            List<BT_ErfassungsfeldInfo> liste = new List<BT_ErfassungsfeldInfo>();

            // 'Ausfertigung für' Antrag anzeigen
            if (TAA.IstBrilleVersicherung())
            {
                // Eyewear insurance gets the choice of copy in this mask as well, at the top of
                // the list.
                liste.Add(GetAntragUmfangErfassungsfeldInfo());
            }
            


            BT_BasisOF _boFunktionen = new BT_BasisOF(Daten);


            BT_Partner _kunde = Kunde;
            BT_TAA _tAA = TAA;

            BT_Produkt lp_ = null;
            if (_tAA != null)
                lp_ = _tAA.GetErstesLebenProdultVonTAA();

            BT_Elementarprodukt elem_ = null;

            if (lp_ != null)
                elem_ = lp_.GetHauptVersicherung();

            // For company pension products the consumer information is addressed to the insured
            // person's employer rather than the customer; the first employer returned is used, and
            // if none is found the customer stays the addressee.
            if (lp_ != null && lp_.BAV != null && elem_ != null && elem_.VersichertePerson != null)
            {
                List<BT_Partner> arbggeber = Daten.GetArbeitgeber(elem_.VersichertePerson.PartnerID);
                if (arbggeber != null && arbggeber.Any())
                    _kunde = arbggeber.First();
            }

            // Angabe Gruppe 'Versicherungsbedingungen'
            if (Antrag.BedingungAusgehaendigt != true && TAA.IstBrilleVersicherung())
            {
                BT_ErfassungsfeldInfo gruppeVerbraucherinformationenVVGAushaendigen =    GetExpanderVerbraucherinformationenVVGAushaendigenBrille(_kunde, Antrag, _pruefen);
                liste.Add(gruppeVerbraucherinformationenVVGAushaendigen);
            }
            // Wenn Brille dann Test-Pflichtfeld ausschalten.
            if (TAA.IstBrilleVersicherung())
            {
                // Side effect on the shared data object: the test flag stays switched off for
                // eyewear insurance after this call, including for later masks.
                Daten.Test = false;
            }
            //Fuer BAV gilt Betragsrechnung. Bedingungen muessen zu Versicherung gesetzt werden. Keine Angabe erforderlich.
            //Deshalb wird entscheidung auf Produktschicht und nicht auf Sparte vorgenommen.
            //Achtung, dies hängt von der Sparte ab(BAV/Kranken), da eine Versicherung zwar eine BAV ist, aber dadurch nicht in jedem TAA muss eine BAV sein
            if (!istkrank && lp_ != null && lp_.IstBav() && (lp_.IstAuslagerungPensionszusage() || lp_.IstUnterstuetzungskasse() || lp_.IstWertkonto()))
            {
                //nichts machen
            }
            else
            {
                BT_KrankenProdukt kp = TAA != null ? TAA.GetKrankenProdukt() : null;

                // The signature fields are told whether the health product has the flag checked by
                // HatBV; without a health product this is false.
                liste.Add(GetAntragUnterschreibenErfassungsfeldInfo(_sparte, kp != null && kp.HatBV() == true ? true : false));
            }



            return liste;
        }
        #endregion
        #region ***** Gruppe Verbraucherinformationen VVG aushaendigen/ESMR *****

        /// <summary>
        /// Holt die Felder für die Verbraucherinformationen VVG aushaendigen oder versenden in der entsprechenden Form.
        /// </summary>
        /// <param name="_kunde"></param>
        /// <param name="_antrag"></param>
        /// <param name="_pruefen"></param>
        /// <returns>Gruppe mit BT_ErfassungsfeldInfo für 'Verbraucherinformationen VVG aushändigen/versenden'</returns>
        public BT_ErfassungsfeldInfo GetExpanderVerbraucherinformationenVVGAushaendigenBrille(BT_Partner _kunde, BT_Antrag _antrag,  bool _pruefen)
        {
            BT_ErfassungsfeldInfo _layout = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderVerbraucherinformationenVVGaushaendigen", "Verbraucherinformationen (VVG) aushändigen");
            _layout.AnzeigeText = string.Empty;
            _layout.AddKennzeichen(BT_Kennzeichen.Button);

            BT_ErfassungsfeldInfo<string> formAent = BT_BasisEfiFactory.FormDerAushaendigungEfi;
            formAent.AuswahlListe = BT_FormDerAushaendigung.ListeBrille().ToList();
            formAent.PflichtFeld = true;
            formAent.UpdateNoetig = true;
            // Text is the preset form of handover, so the e-mail fields start hidden until the
            // user switches to e-mail.
            string efi_wert = BT_ST_BedingungUebergabeform.Text.ToString();
            formAent.AddTo(_layout, _antrag, GetWertAntragObj, efi_wert, SetWertAntragObj);          

            // Gruppe für Button-Zeile'
            BT_ErfassungsfeldInfo gruppeButtons = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            gruppeButtons.Typ = BT_Typ.Leer;
            // Passwort
            BT_ErfassungsfeldInfo<string> efiPasswortVVGVerschluesseltVersenden = BT_ErfassungsfeldFabrik.InfoString("PasswortEmailVersandVollstaendigeUnterlagenVVG", "Kennwort zur Verschlüsselung");
            efiPasswortVVGVerschluesseltVersenden.PflichtFeld = true;
            // Limits are passed as strings; the password must be 6 to 30 characters long.
            efiPasswortVVGVerschluesseltVersenden.Min = "6";
            efiPasswortVVGVerschluesseltVersenden.Max = "30";
            efiPasswortVVGVerschluesseltVersenden.AddTo(_layout, _antrag, GetWertAntragObj, SetWertAntragObj);
            // This resets a flag on the application each time the group is built, not only when
            // e-mail is chosen.
            _antrag.StandardtextVerwenden = false;


            // E-Mail - Adressen
            BT_ErfassungsfeldInfo<string> efiEMAILEmpfaenger = BT_ErfassungsfeldFabrik.InfoString("EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG", "E-Mail-Adresse Empfänger");
            efiEMAILEmpfaenger.PflichtFeld = true;
            efiEMAILEmpfaenger.AddTo(_layout, _kunde, GetWertPersonObj, SetWertPersonObj);

            BT_ErfassungsfeldInfo<string> efiEMAILAbsender = BT_ErfassungsfeldFabrik.InfoString("EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG", "E-Mail-Adresse Absender");
            // The sender address is optional and is bound to the current advisor as a legal
            // person, not to the customer.
            efiEMAILAbsender.PflichtFeld = false;

            efiEMAILAbsender.AddTo(_layout, AktuellerVermittlerAlsJurPerson, GetWertPersonObj, SetWertPersonObj);



            BT_BasisOF.AddButtonZurButtonzeileVVGAushaendigen(gruppeButtons, "ButtonEmailVVGVerschluesseltSenden", BT_Typ.ButtonZeile, "Senden", false);
            BT_BasisOF.AddButtonZurButtonzeileVVGAushaendigen(gruppeButtons, "ButtonDrucken", BT_Typ.ButtonDruckenPdf, "PDF anzeigen", false);

            BT_FormDerAushaendigung _aushaendigung = BT_FormDerAushaendigung.Create(_antrag);
            // The buttons are looked up again by key so the result must be unique within the
            // button row; if the send button is not found it is simply left alone.
            BT_ErfassungsfeldInfo erfPasswort = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeButtons, "ButtonEmailVVGVerschluesseltSenden");
            BT_ErfassungsfeldInfo erfDrucken = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(gruppeButtons, "ButtonDrucken");
            // The password, the two e-mail fields and the send button are always created but
            // hidden without setters unless the chosen form of handover is e-mail; this also
            // applies when no form has been chosen yet.
            if (_aushaendigung == null || _aushaendigung.Schluessel != BT_FormDerAushaendigung.Email.Schluessel) {
                BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(efiPasswortVVGVerschluesseltVersenden);
                // Clears any password already entered, so that a password from an earlier e-mail
                // choice is not kept once another form of handover is selected.
                efiPasswortVVGVerschluesseltVersenden.Wert = null;
                BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(efiEMAILEmpfaenger);
                BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetter(efiEMAILAbsender);


                if (erfPasswort!=null) {
                    // The send button is also released from being a mandatory field, so that a
                    // hidden button does not block completion of the step.
                    BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(erfPasswort);
                }
            }
            _layout.Add(gruppeButtons);

            return _layout;
        }
        #endregion

        /// <summary>
        ///     Liefert EFI-Schluessel mit Pflichtfeldern der Gruppe VVG aushaendigen.
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <returns></returns>
        private List<string> GetEfiSchluessel(BT_ErfassungsfeldInfo _gruppe) {
            List<string> _pflichtfelder = new List<string>();
            foreach (BT_ErfassungsfeldInfo infos in _gruppe.KindInfos) {
                if (infos.PflichtFeld) {
                    _pflichtfelder.Add(infos.Schluessel);
                }
                if (infos.KindInfos != null && infos.KindInfos.Count > 0) {
                    _pflichtfelder.AddRange(GetEfiSchluessel(infos));
                }
            }
            return _pflichtfelder;
        }

        /// <summary>
        /// Fragt den Benutzer ab, gener welcher Beleg Anzuzeigen ist (Antrag/Vorschaubeleg)
        /// 
        /// </summary>
        /// <returns>Expander mit BT_ErfassungsfeldInfo für 'Antrag anzeigen'</returns>
        private BT_ErfassungsfeldInfo GetAntragUmfangErfassungsfeldInfo() {
            // Used inside the closing mask, so no hint text is shown and the group can be
            // expanded.
            BT_ErfassungsfeldInfo _hinweiseFuerAntragsteller = GetAntragUmfangErfassungsfeldInfo("Antrag anzeigen", false, BT_Typ.Oberpunkt);
            _hinweiseFuerAntragsteller.AddKennzeichen(BT_Kennzeichen.ExpanderStandard);
            return _hinweiseFuerAntragsteller;
        }

        /// <summary>
        /// Holt die Felder für die Auswahl der anzuzeigenden Ausfertigung des Antrags.
        /// </summary>
        /// <param name="_ueberschrift"></param>
        /// <param name="_label"></param>
        /// <param name="_typ"></param>
        public BT_ErfassungsfeldInfo GetAntragUmfangErfassungsfeldInfo(string _ueberschrift, bool _label, BT_Typ? _typ) {
            BT_ErfassungsfeldInfo _gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragAnzeigen", _ueberschrift);

            if (TAA.IstBrilleVersicherung()) {
                //Überschrift (Label nicht benötigt) der Gruppe 'Antrag anzeigen' soll in der BÜ nicht angezeigt werden. Als Hinweis genügt eine Überschrift oberhalb der EFi-Felder.
                _gruppe.AnzeigeText = string.Empty;
                _gruppe.AddKennzeichen(BT_Kennzeichen.Button);
            }

            // Hinweis für Ausgabe ohne Prüfung
            if (_label)
            {
                BT_ErfassungsfeldInfo hinweise = new BT_ErfassungsfeldInfo(null)
                {
                    Schluessel = "vorschauhinweis",
                    AnzeigeText = TAA.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse()) == true ? "Unterlagen für Anmeldung ohne Prüfung auf Vollständigkeit" : "Antrag ohne Prüfung auf Vollständigkeit",
                    Kennzeichen = BT_Kennzeichen.Information
                };
                hinweise.AddTo(_gruppe);
            }

            // Auswahl des Umfangs der Ausgabe
            BT_ErfassungsfeldInfo<string> efiumfang = new BT_ErfassungsfeldInfo<string>() {
                Schluessel = "AntragUmfang",
                AnzeigeText = "Ausfertigung für",
                PflichtFeld = true,
                AuswahlListe = BT_UmfangDerAusgabeReiterAbschluss.ListeFuerAntragUndAbschlussReiter().ToList()
            };
            string defaultSchluessel;
            // Eyewear insurance offers a reduced list of copies and preselects the contract
            // partner copy; all other products preselect the EVRADOR copy.
            if (TAA.IstBrilleVersicherung())
            {
                efiumfang.AuswahlListe = BT_UmfangDerAusgabeReiterAbschluss.ListeFuerAntragUndAbschlussReiterBrille().ToList();
                defaultSchluessel = BT_UmfangDerAusgabeReiterAbschluss.Vertragspartner.Schluessel;
            }
            else
            {
                defaultSchluessel = BT_UmfangDerAusgabeReiterAbschluss.NUERNBERGER.Schluessel;
            }
            efiumfang.AddTo(_gruppe, TAA, GetWertAbschlussObj, defaultSchluessel, SetWertAbschlussObj);

            // "Verbraucherinformationen bereits pref. ausgehaendigt" und Kennzeichnung wird nun auch für Antragsberechtigten ausgegeben
            BT_ErfassungsfeldInfo<System.Nullable<bool>> efiberatungprefausgehaendigt =
                BT_ErfassungsfeldFabrik.InfoBoolMitVorbelegungUpdate("VerbraucherinformationBereitsAusgehaendigt", "Verbraucherinformationen bereits ausgehändigt", false);
            // For eyewear insurance a change of this checkbox is also applied in the shortcut
            // view.
            if (TAA.IstBrilleVersicherung()) {
                efiberatungprefausgehaendigt.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            }
            efiberatungprefausgehaendigt.AddTo(_gruppe, TAA, GetWertAbschlussObj, SetWertAbschlussObj);

            // Vorschau mit Überschrift
            BT_ErfassungsfeldInfo _gruppeVorschauOhnePruefung = GetVorschauOhnePruefungZeile("ButtonDrucken", "PDF anzeigen");
            //Vorschau nicht für Brille in EFI/Antragsgruppe im EFI
            if (!TAA.IstBrilleVersicherung()) {
                _gruppe.Add(_gruppeVorschauOhnePruefung);
            }
            

            return _gruppe;
        }
    }
}

/*
 * Builds the input-field descriptions (BT_ErfassungsfeldInfo trees) for the health-insurance
 * application's closing page and its bank-data section. The closing-page method hands the current
 * Daten to allgAntragOF, lets it build the fields for the health line, and copies Daten back. The
 * SEPA method takes the premium payer's direct-debit account, or a new empty one, and hangs the
 * payment method, mandate, IBAN, optional account-number and bank-code fields and the account
 * holder under one group node. It binds each field to getter and setter delegates of allgAntragOF.
 * When pruefen is set, the IBAN is checked for format and for agreement with the stored account
 * number and bank code. The interface members at the end only forward to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AntragKrankenOF
{
    /// <summary>
    /// Backend-von BT_BLAntragKranken
    /// </summary>
    public partial class BT_BLAntragKrankenOF : BT_BLAntragKranken, IBT_Oberflaechensteuerung
    {
        #region Views

        #region Kundendatenerfassung

        /// <summary>
        /// Das TAA kommt auf die Seite "Kundendaten" oder auf andere Seiten, je nachdem ob ein Makler-Kunde aufgerufen wird.
        /// Hier kommen die besonderen Felder für das TAA.
        /// </summary>
        /// <param name="pruefen">Wenn man die Prüfung aufrufen will</param>
        /// <returns></returns>
        public new List<BT_ErfassungsfeldInfo> GetAbschlussKundendatenErfassungsfeldInfo(bool pruefen)
        {
            // Daten is copied into allgAntragOF before the call and back afterwards, because the
            // shared helper works on its own Daten; leaving out the copy-back would drop any
            // changes it makes.
            allgAntragOF.Daten = Daten;
            var _erfassungsfeldInfos = allgAntragOF.GetAbschlussErfassungsfeldInfo(BT_ST_Sparte.Krankenversicherung_020, pruefen);
            Daten = allgAntragOF.Daten;
            return _erfassungsfeldInfos;
        }

        /// <summary>
        /// Felder für die Bankdaten erstellen
        /// </summary>
        /// <param name="_nurIBAN">Nur Eingabe der IBAN vorsehen.</param>
        /// <param name="pruefen"></param>
        /// <returns></returns>
        public new List<BT_ErfassungsfeldInfo> GetKundenRechnerSepaErfassungsfeldInfo(bool pruefen, bool _nurIBAN = false)
        {
            // Upper bound for the bank-code field further down, the largest eight-digit number.
            var _blz = 99999999; //maximale BLZ
            var _ergebnis = new List<BT_ErfassungsfeldInfo>();

            // Every field is added under this group, so the returned list holds just this one
            // top-level entry.
            var _grpECom = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBankdaten", "Bezahlung");
            _grpECom.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
            _ergebnis.Add(_grpECom);

            BT_Bankverbindung _bankverbindung = null;

            // Without a payer, Antrag.Beitragszahler is cleared and the page starts from an empty
            // bank connection.
            BT_Partner _p = TAA.GetBeitragszahler();
            if (_p != null)
            {
                _bankverbindung = _p.GetBankverbindung(BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01); //Zahlung vom eigenen Konto
            }
            else
            {
                Antrag.Beitragszahler = null;
            }

            // The fallback object is not attached to any partner in this method; the fields below
            // read from it and write to it like a stored one.
            if (_bankverbindung == null)
            {
                _bankverbindung = new BT_Bankverbindung()
                {
                    Bankverbindung = BT_ST_TypDerBankverbindung.Praemienzahlungskonto_01
                };
            }

            // With _nurIBAN the payment method, mandate texts and mandate checkbox are skipped;
            // the IBAN, the account-number and bank-code part and the account holder are still
            // built.
            if (!_nurIBAN)
            {
                var asZahlweg = BT_Auswahllisten.Zahlweg;
                var byZahlweg = BT_ST_Zahlungsart.Lastschrift_1.ToString();

                BT_ErfassungsfeldInfo<string> _zahlwegEF = new BT_ErfassungsfeldInfo<string> { Schluessel = "Zahlweg", AuswahlListe = asZahlweg, PflichtFeld = true, AnzeigeText = "Zahlweg", UpdateNoetig = true };
                _zahlwegEF.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                // The field is bound to TAA with direct debit as its default and then taken out of
                // the group's children at once, so it is not shown as an input.
                _zahlwegEF.AddTo(_grpECom, TAA, allgAntragOF.GetWertTAAObj, byZahlweg, allgAntragOF.SetWertTAAObj, false);
                _grpECom.KindInfos.Remove(_zahlwegEF);

                var _Sepatext1KindgruppeTemplate = new BT_ErfassungsfeldInfo("Sepatext1")
                {
                    AnzeigeText = "Für einen Online-Abschluss benötigen wir ein SEPA-Lastschriftmandat von Ihnen:",
                };
                
                _Sepatext1KindgruppeTemplate.AddTo(_grpECom);

                BT_ErfassungsfeldInfo<bool?> _SEPAistGewuenschtInfo = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "SEPAistGewuenscht",
                    AnzeigeText = "SEPA-Bankdaten",
                    PflichtFeld = true,
                    UpdateNoetig = true,
                };
                // The value is read through the getter from the bank connection, so the WertBool
                // checks below reflect the stored mandate state.
                _SEPAistGewuenschtInfo.AddTo(_grpECom, _bankverbindung, allgAntragOF.GetWertBankverbindungObj, allgAntragOF.SetWertBankverbindungObj, false);

                // true marks the field as updated, false adds a request for the mandate further
                // down, and null does neither.
                if (_SEPAistGewuenschtInfo.WertBool() == true)
                    _SEPAistGewuenschtInfo.AddKennzeichen(BT_Kennzeichen.Aktualisiert);

                // Type, button marker and the long mandate wording are set after AddTo and replace
                // the short label given in the initializer.
                _SEPAistGewuenschtInfo.Typ = BT_Typ.Lastschrift;
                _SEPAistGewuenschtInfo.AddKennzeichen(BT_Kennzeichen.Button);
                _SEPAistGewuenschtInfo.AddDatenPaar("TextFarbeInfoExpander","");
                _SEPAistGewuenschtInfo.AnzeigeText = "Hiermit ermächtige ich die EVRIDEX Krankenversicherung AG mit der Gläubiger ID DE00ZZZ00000000000, Zahlungen von meinem Konto mittels Lastschrift einzuziehen. "+
                                                     "Zugleich weise ich mein Kreditinstitut an, die von der vertragsführenden Konzerngesellschaft auf mein Konto gezogenen Lastschriften einzulösen. ";

                BT_ErfassungsfeldFabrik.InfoUeberschriftFett("Sepatext2", "Ich bin damit einverstanden, dass mir der SEPA-Lastschrifteinzug spätestens 5 Kalendertage vorab angekündigt wird. "
                                                                         + "Hinweis: Ich kann innerhalb von 8 Wochen, beginnend mit dem Belastungsdatum, die Erstattung des belasteten Betrags verlangen. "
                                                                         + "Es gelten dabei die mit meinem Kreditinstitut vereinbarten Bedingungen. ").AddTo(_grpECom);
                

                if (_SEPAistGewuenschtInfo.WertBool() == false)
                    _SEPAistGewuenschtInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Allgemein, "Bitte erteilen Sie uns das SEPA-Mandat."));
            }

            BT_ErfassungsfeldInfo<string> _ibanInfo = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "IBAN",
                AnzeigeText = "IBAN",
                Max = BT_Basis.GetMaxFeldlaenge("IBAN", typeof(BT_Bankverbindung)),
                Min = BT_Basis.GetMinFeldlaenge("IBAN", typeof(BT_Bankverbindung)),
                Typ = BT_Typ.Iban,
                PflichtFeld = true,
                UpdateNoetig = true
            };
            // This hint is added whether or not pruefen is set; only a result of 0 from the check
            // triggers it.
            if (BT_Bankverbindungsmethoden.CheckKontonummerGueltigkeit(_bankverbindung.Kontonummer, _bankverbindung.Bankleitzahl) == 0)
                _ibanInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Allgemein, "Die in der IBAN enthaltene Kontonummer ist möglicherweise nicht korrekt."));

            if (pruefen)
            {
                // pruefeIBAN_DE returning 0 means an invalid IBAN and 2 means no bank was found;
                // each case adds its own error and sets the expand marker on the group.
                if (!String.IsNullOrEmpty(_bankverbindung.IBAN) && BT_Bankverbindungsmethoden.pruefeIBAN_DE(_bankverbindung.IBAN) == 0)
                {
                    // ungültig
                    _ibanInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.Allgemein,
                        "Die eingegebene IBAN ist nicht korrekt!"));
                    BT_BasisOF.setAufklappenKennzeichenFuerElternInfo(_grpECom);
                }

                if (!String.IsNullOrEmpty(_bankverbindung.IBAN) && BT_Bankverbindungsmethoden.pruefeIBAN_DE(_bankverbindung.IBAN) == 2)
                {
                    // keine BLZ gefunden
                    _ibanInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.Allgemein,
                        "Die eingegebene IBAN ist nicht korrekt, Geldinstitut kann nicht gefunden werden!"));
                    BT_BasisOF.setAufklappenKennzeichenFuerElternInfo(_grpECom);
                }

                if (!String.IsNullOrEmpty(_bankverbindung.IBAN))
                {
                    // BLZ/Kontonummer überprüfen
                    string _blzAusIBAN = _bankverbindung.IBAN.Substring(4, 8); //BLZ ist in der IBAN zeichen 5 bis 12
                    string _konNrAusIBAN = _bankverbindung.IBAN.Substring(12, _bankverbindung.IBAN.Count() - 12 > 12 ? 12 : _bankverbindung.IBAN.Count() - 12); // Kontonummer ist Zeichen 13-22; diverse IBANs sind aber kürzer!!!

                    // The comparison runs only when both bank code and account number are stored,
                    // e.g. entered through the optional fields below.
                    if (!String.IsNullOrEmpty(_bankverbindung.Bankleitzahl) && !String.IsNullOrEmpty(_bankverbindung.Kontonummer))
                    {
                        // 0-er-Kontonummer auffüllen
                        var _neuKontonummer = _bankverbindung.Kontonummer;
                        // Example: "123456789" becomes "0123456789" so that it can match the
                        // 10-digit account part of a 22-character IBAN; account numbers of 10 or
                        // more digits are compared as they are.
                        if (_bankverbindung.Kontonummer.Count() < 10)
                        {  // bei Kontonummer mit generell 10 Stellen auffüllen, da es in der IBAN 22 Stellen bleibt!?
                            for (int i = _neuKontonummer.Count(); i < 10; i++)
                                _neuKontonummer = "0" + _neuKontonummer;
                        }

                        if (_blzAusIBAN != _bankverbindung.Bankleitzahl || _konNrAusIBAN != _neuKontonummer)
                        {
                            //stimmt nicht überein
                            _ibanInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler,
                                BT_ST_Meldung.Allgemein,
                                "Die Kontonummer/BLZ passt nicht zur eingegebenen IBAN. Bitte die IBAN prüfen/erzeugen!"));
                        }
                        // The group's expand marker is set whenever both values exist, even if
                        // they match the IBAN.
                        BT_BasisOF.setAufklappenKennzeichenFuerElternInfo(_grpECom);
                    }
                }
            }
            // The IBAN field is added only after all messages are attached, bound to the bank
            // connection for reading and writing.
            _ibanInfo.AddTo(_grpECom, _bankverbindung, allgAntragOF.GetWertBankverbindungObj, allgAntragOF.SetWertBankverbindungObj, false);

            // The mere presence of this key switches between the account-number and bank-code
            // inputs and a link-style button that asks for them.
            if (TechnischeDaten.GetWertZuSchluessel("ZeigeKontonummerBLZ") != null)
            {
                // ermöglicht die manuelle Eingabe von Kontonr und BLZ, die automatisch in eine IBAN bzw. BIC umgesetzt werden
                var _maxKtoNr = Math.Pow(10, int.Parse(BT_Basis.GetMaxFeldlaenge("Kontonummer", typeof(BT_Bankverbindung))));
                BT_ErfassungsfeldInfo<decimal?> _elementKontonummer = new BT_ErfassungsfeldInfo<decimal?>()
                {
                    Schluessel = "Kontonummer",
                    AnzeigeText = "Kontonummer",
                    AnzeigeFormat = "000 000 000 000",
                    Max = Convert.ToDecimal(_maxKtoNr-1),
                    MaxFehlerText = "Das Feld Kontonummer darf nicht mehr als 12 Stellen sein.",
                    PflichtFeld = false
                };
                if (BT_Bankverbindungsmethoden.CheckKontonummerGueltigkeit(_bankverbindung.Kontonummer, _bankverbindung.Bankleitzahl) == 0)
                    _elementKontonummer.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Allgemein, "Die eingegebene Kontonummer ist möglicherweise falsch!"));

                BT_ErfassungsfeldInfo<decimal?> _elementBankleitzahl = new BT_ErfassungsfeldInfo<decimal?>()
                {
                    Schluessel = "BLZ",
                    AnzeigeText = "Bankleitzahl",
                    AnzeigeFormat = "000 000 00",
                    Max = _blz,
                    Min = 0,
                    PflichtFeld = false,
                    UpdateNoetig = _bankverbindung.Kontonummer != null && _bankverbindung.Bankleitzahl != null
                };

                // ErzeugeIbanBic runs before the bank name is read from _bankverbindung.IBAN, so
                // the name is taken from the IBAN as it stands after that call.
                if (!String.IsNullOrEmpty(_bankverbindung.Kontonummer) && !String.IsNullOrEmpty(_bankverbindung.Bankleitzahl))
                {
                    ErzeugeIbanBic();
                    _bankverbindung.Institut = BT_Bankverbindungsmethoden.getGeldinstitutvonIBAN(_bankverbindung.IBAN);
                }

                // Unlike the IBAN, these two fields get only a getter, with no setter delegate.
                _elementKontonummer.AddTo(_grpECom, _bankverbindung, allgAntragOF.GetWertBankverbindungObj);
                _elementBankleitzahl.AddTo(_grpECom, _bankverbindung, allgAntragOF.GetWertBankverbindungObj);
                // The generate-IBAN button is appended after the account-number and bank-code
                // fields.
                _grpECom.Add(BT_BasisOF.GetButtonZeile("ButtonErzeugenIbanBic", "IBAN erzeugen", null, BT_Kennzeichen.Button));
            }
            else
            {
                // Button zum Einblenden von Kontonr und BLZ
                var _buttonKontoBlz = BT_BasisOF.GetButtonZeile("ButtonZeigeKontonummerBLZ", "IBAN mit Kontonummer und Bankleitzahl ermitteln", null, BT_Kennzeichen.Button);
                // Only the first child of the button row gets the link marker.
                _buttonKontoBlz.KindInfos[0].AddDatenPaar("ButtonAlsLink", "true");
                _grpECom.Add(_buttonKontoBlz);
            }

            // If the extension exists but the mandate is not true, the already-added IBAN field
            // becomes optional; a present value then gets a request to check it.
            var _erf = _bankverbindung.Erweiterung as BT_BankverbindungErweiterung;
            if (_erf != null && _erf.SEPAMandat != true)
            {
                _ibanInfo.PflichtFeld = false;
                if (_ibanInfo.Wert != null)
                    _ibanInfo.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Allgemein, "Bitte prüfen Sie die erzeugte IBAN und korrigieren sie gegebenenfalls."));
            }

            // The account holder starts from the payer's name when there is a payer; otherwise it
            // has no default.
            BT_ErfassungsfeldInfo<string> _elementKontoinhaber = new BT_ErfassungsfeldInfo<string> { Schluessel = "NameKontoinhaber", AnzeigeText = "Kontoinhaber" };
            if (_p != null)
            {
                _elementKontoinhaber.StandardWert = _p.NamensString(true);
                _elementKontoinhaber.Wert = _p.NamensString(true);
            }
            _elementKontoinhaber.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            // The holder field is bound to TAA with the payer's name as its default value.
            _elementKontoinhaber.AddTo(_grpECom, TAA, allgAntragOF.GetWertTAAObj, _elementKontoinhaber.StandardWert, allgAntragOF.SetWertTAAObj, false);

            // This hint is attached to every holder field, whatever the mandate state.
            _elementKontoinhaber.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Allgemein, "Das SEPA-Lastschriftmandat kann nur für mein eigenes Konto erteilt werden. Eine Abbuchung des Beitrags von einem anderen Konto ist nicht möglich."));

            return _ergebnis;
        }

        #endregion

        #endregion

        #region IBT_Oberflaechensteuerung

        /// <summary>
        /// The interface members are implemented explicitly and pass their arguments unchanged to
        /// the base-class methods of the same name.
        /// </summary>
        void IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            base.SetzeAnwendungsart(_herkunft);
        }

        void IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
        {
            base.SetzeDirektlink(_direktlink);
        }

        void IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            base.SetzeCloudErgaenzung(_cloudergaenzung);
        }

        string IBT_Oberflaechensteuerung.DownloadFolder()
        {
            return base.DownloadFolder();
        }

        void IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD) 
        {
            base.ClearDownloadFolder(maxD);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id) 
        {
            return base.GetMailReplyAdresse(_typ,_id);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id) 
        {
            return base.GetMailCCAdresse(_typ,_id);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id) 
        {
            return base.GetMailBCCAdresse(_typ,_id);
        }

        #endregion

    }
}

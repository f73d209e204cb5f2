using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.Global;
using System.Collections;

using SYRIVO.Net.DM.Zendelio;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;

using iTextSharp.text;
using iTextSharp.text.pdf;

using SYRIVO.Net.DM.Bipro.Partner;
using System.Globalization;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.Sicherheit;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.BL.Basis
{
    public partial class BT_Basis : IBT_BiproTaaService, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Für SYRIVO-Intern Entwickler die normale Sicht in VM-Ansicht wechseln
        /// Wird hier modifiziert um auch die exportierten Daten in BiPRO die beim Test geliefert werden abfangen
        /// </summary>
        private void TrySetzteEntwicklerRecht(IBT_Benutzer benutzer)
        {
            try
            {
                if (benutzer != null)
                {
                    if (Daten != null && Daten.Vermittler != null)
                    {
                        BT_Vermittler vermittler = Daten.Vermittler.FirstOrDefault();
                        if (vermittler != null && !string.IsNullOrEmpty(vermittler.VermittlernummerVM) && vermittler.VermittlernummerVM.Equals(BT_SichererString.ToInsecureString(BT_SichererString.DecryptString(PasswortFuerOverAllBiProButtons))))
                        {
                            IBT_Recht entwicklerSichtRecht = HoleRecht(BT_SichererString.ToInsecureString(BT_SichererString.DecryptString(RechtFuerOverAllBiProButtons)));
                            if (entwicklerSichtRecht != null && benutzer.Rechte != null)
                            {
                                if (!benutzer.Rechte.Contains(entwicklerSichtRecht))
                                {
                                    benutzer.Rechte.Add(entwicklerSichtRecht);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception _e)
            {
                Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.BiPRO_TAA, _e);
            }
        }

        private static IBT_Recht HoleRecht(string _nameDesRechts)
        {
            try
            { // Remote-Benutzerverwaltung
                if (string.IsNullOrEmpty(_nameDesRechts)) { return null; }
                var aktuelleRechte = new BT_Benutzerverwaltung().HoleAlleRechte();
                return aktuelleRechte == null ? null : aktuelleRechte.Where(recht => recht.Name.Equals("EntwicklerSicht")).FirstOrDefault();
            }
            catch (Exception e)
            {
                Global.Logging.Log4BT.Fehler(Global.Logging.BT_LogBereich.BiPRO_TAA, e.Message);
            }

            return null;
        }

        public IBT_Benutzer AktuellerBenutzer { get { return m_benutzer; } set { m_benutzer = value; } }

        public bool IstRechtVorhanden(string _zuErfragendesRecht)
        {
            return IstRechtVorhanden(_zuErfragendesRecht, AktuellerBenutzer);
        }

        public static bool IstRechtVorhanden(string _zuErfragendesRecht, IBT_Benutzer _benutzer)
        {
            if (_benutzer == null)
            {
                return false;
            }
            return _benutzer.IstRechtVorhanden(_zuErfragendesRecht);
        }

        public bool IstTarifVorhanden(string _zuErfragenderTarif)
        {
            if (AktuellerBenutzer == null) return false;
            return AktuellerBenutzer.IstTarifVorhanden(_zuErfragenderTarif);
        }

        public static bool IstTarifVorhanden(string _zuErfragenderTarif, IBT_Benutzer _benutzer)
        {
            if (_benutzer == null)
            {
                return false;
            }
            return _benutzer.IstTarifVorhanden(_zuErfragenderTarif);
        }

        public static string GetRollenname(IBT_Benutzer _aktuellerBenutzer)
        {
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.Rollen != null && _aktuellerBenutzer.Rollen.LastOrDefault() != null)
            {
                return _aktuellerBenutzer.Rollen.LastOrDefault().Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Schreibt die aktuelle Rechtezusammenstellung des Benutzers in das BiPRO-Objekt.
        /// Dort landet konkret in Feld WeitereInfos der NiederlassungsDaten des Vermittlers.
        /// </summary>
        public void SchreibeAktuelleBenutzerRechteInBiPRO()
        {
            const char trennzeichen = '#';
            string aktuelleRechte = AktuellerBenutzer.SerialisiereRechte(trennzeichen);

            string hashRechte = GetHashFuerRechte(aktuelleRechte, TAA);

            string sEncryptedRechte = BT_SichererString.FastEncryptString(aktuelleRechte);

            BT_Vermittler vermittler = Daten.Vermittler.FirstOrDefault();
            if (vermittler == null)
            {
                vermittler = new BT_Vermittler() { Niederlassungsdaten = new BT_Niederlassungsdaten() };
                Daten.Vermittler.Add(vermittler);
            }

            if (vermittler != null)
            {
                if (vermittler.Niederlassungsdaten == null)
                    vermittler.Niederlassungsdaten = new BT_Niederlassungsdaten();

                vermittler.Niederlassungsdaten.WeitereInfos = String.Format("{0} {1}", sEncryptedRechte, hashRechte);
            }
        }

        public void SchreibeBtplusIdsInBipro()
        {
            if (AktuellerBenutzer == null || AktuellerBenutzer.BTplusIds == null || AktuellerBenutzer.BTplusIds.Count == 0) return;

            string ids = String.Join(";", AktuellerBenutzer.BTplusIds);
            var hash = BT_AllgemeineFunktionen.GetMD5Hash(ids);
            string encryptedIds = BT_SichererString.FastEncryptString(ids);
            TechnischeDaten.SetzeWertZuSchluessel(KeyTechnischeDatenBtplusIds, encryptedIds + " " + hash);
        }

        public void LoescheBtplusIdsAusBipro()
        {
            TechnischeDaten.LoescheEintrag(KeyTechnischeDatenBtplusIds);
        }

        /// <summary>
        /// Liest die in die BiPRO-Datei geschriebene Rechtezusammenstellung des Benutzers aus dem BiPRO-Objekt,
        /// sofern dort ein gültiger Wert gefunden wird und setzt sie für den aktuellen Benutzer.
        /// </summary>
        /// <param name="_taa">das BiPRO-TAA, das ausgelesen werden soll</param>
        public static void SetAktuelleBenutzerRechteAusBiPRO(BT_TAA _taa, IBT_Benutzer _benutzer = null)
        {
            if (_taa == null)
            {
                return;
            }
            const char _trennzeichen = '#';
            BT_Vermittler vermittler = _taa.Vermittler.FirstOrDefault();
            if (vermittler == null || vermittler.Niederlassungsdaten == null || string.IsNullOrWhiteSpace(vermittler.Niederlassungsdaten.WeitereInfos))
            {
                return;
            }
            int spaceIndex = vermittler.Niederlassungsdaten.WeitereInfos.LastIndexOf(' '); // Beide encryptedten Strings sollten kein Space enthalten (dazu haben sie keine Grundlage).
            if (spaceIndex == -1)
            {
                return;
            }
            // Encrypteter String kann ' ' als letztes Zeichen haben, das nach dem Entschluesseln mit EndsWith("\0") Abfrage Abgeriegelt wird.
            // Daher machen wir hier Substring von links bis inkl. Leerzeichen (+1)
            string encryptedRechte = vermittler.Niederlassungsdaten.WeitereInfos.Substring(0, spaceIndex + 1);
            if (string.IsNullOrEmpty(encryptedRechte))
            {
                return;
            }
            string inputHash = vermittler.Niederlassungsdaten.WeitereInfos.Substring(spaceIndex + 1);
            string rechte = BT_SichererString.FastDecryptString(encryptedRechte);
            // Aus unbegründeten Grund bekommt man nach dem Entschluesseln eine Trareilung von "\0"-Strings, daher einfach am letzten Space rausschneiden.
            while (string.IsNullOrEmpty(rechte) || rechte == "\0")
            {
                return;
            }
            while (rechte.EndsWith("\0"))
            {
                rechte = rechte.Substring(0, rechte.Length - 1);
            }
            string aktuellerHash = GetHashFuerRechte(rechte, _taa);

            if (inputHash == aktuellerHash && _benutzer != null)
            {
                _benutzer.DeserialisiereRechte(rechte, _trennzeichen);
            }
        }

        public static void SetBtplusIdsAusBipro(BT_Geschaeftsvorgang _daten, IBT_Benutzer _benutzer)
        {
            if (_daten == null || _benutzer == null) return;
            string encryptedDaten = _daten.GetTechnischeDaten().GetWertZuSchluessel(KeyTechnischeDatenBtplusIds);
            if (string.IsNullOrEmpty(encryptedDaten)) return;
            int index = encryptedDaten.LastIndexOf(' '); // Beide encryptedten Strings sollten kein Space enthalten (dazu haben sie keine Grundlage).
            if (index < 0) return;
            string ids = encryptedDaten.Substring(0, index);
            string hash = encryptedDaten.Substring(index + 1);
            string inputString = BT_SichererString.FastDecryptString(ids);
            inputString = inputString.TrimEnd('\0');

            string checkHash = BT_AllgemeineFunktionen.GetMD5Hash(inputString);
            if (checkHash == hash) // Integritätsprüfung, muss übereinstimmen
            {
                var numbersAsString = inputString.Split(new char[] { ';' });
                int number;
                foreach (var x in numbersAsString)
                {
                    if (int.TryParse(x, out number))
                    {
                        _benutzer.BTplusIds.Add(number);
                    }
                }
            }
        }

        public static IBT_Benutzer HoleBenutzerAusBipro(BT_TAA _taa)
        {
            var benutzer = BT_Benutzerverwaltung.HoleDefaultBenutzer();
            BT_Basis.SetAktuelleBenutzerRechteAusBiPRO(_taa, benutzer);
            return benutzer;
        }

        private static string GetHashFuerRechte(string _rechte, BT_TAA _taa)
        {
            StringBuilder contentToHash = new StringBuilder(_rechte);

            // damit man die Rechte nicht einfach von einem BiPRO-Objekt ins andere kopieren kann, muss der Inhalt noch berücksichtigt werden
            if (_taa != null)
            {
                foreach (var partner in _taa.Partner)
                {
                    if (!String.IsNullOrWhiteSpace(partner.Name))
                    {
                        contentToHash.Append(BT_AllgemeineFunktionen.GetMD5Hash(partner.Name));
                    }
                    var person = partner as BT_Person;
                    if (person != null && !String.IsNullOrWhiteSpace(person.Geburtsdatum))
                    {
                        contentToHash.Append(person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture));
                    }
                }
                foreach (var vp in _taa.Verkaufsprodukt)
                {
                    foreach (BT_Produkt p in vp.Produkt)
                    {
                        if (!string.IsNullOrWhiteSpace(p.ID))
                        {
                            contentToHash.Append(BT_AllgemeineFunktionen.GetMD5Hash(p.ID));
                        }
                    }
                }
            }

            return BT_AllgemeineFunktionen.GetMD5Hash(contentToHash.ToString());
        }

        public bool ErweiterteTechnischeGrenzenNRxx41E()
        {
            if (AktuellerBenutzer == null || AktuellerBenutzer.Rechte == null) return false;
            return AktuellerBenutzer.Rechte.Any(r => r.Name == BT_Rechtezugriff.L_NRxx41E_OhneGrenzen);
        }

        /// <summary>
        /// Prüft die bAV- oder LV-Recht zu erweiterte technische Grenzen.
        /// </summary>
        /// <param name="_aktuellerBenutzer">
        /// Bml-TAFAS-903
        /// Bei Übergabe des Benutzers muss ein anonymer Proxy TAA vorhanden sein
        /// </param>
        public static bool ErweiterteTechnischeGrenzen(bool _bav, IBT_Benutzer _aktuellerBenutzer)
        {
            if (_aktuellerBenutzer == null || _aktuellerBenutzer.Rechte == null) return false;
            if (_bav) return _aktuellerBenutzer.Rechte.Any(_r => _r.Name == BT_Rechtezugriff.L_BAVErweiterteGrenzen);
            return _aktuellerBenutzer.Rechte.Any(_r => _r.Name == BT_Rechtezugriff.L_BAFinGrenzen);
        }

        public bool BTplusIDsVorhanden
        {
            get
            {
                return AktuellerBenutzer != null && AktuellerBenutzer.BTplusIds != null && AktuellerBenutzer.BTplusIds.Count > 0;
            }
        }

        public bool Kundenversion { get; set; }

        public virtual IEnumerable<BT_ErfassungsfeldInfo> GetAlleErfassungsfelder(string _pruefungBisTabEnum)
        {
            return null;
        }

        /// <summary>
        /// Ermittelt die im BiPRO angegebene Maximallänge eines Textfeldes
        /// </summary>
        /// <param name="_attribut">Name des Attributs, für das die maximale Länge ermittelt werden soll.</param>
        /// <param name="_objekt">Das Objekt, indem sich das Attribut befindet.</param>
        public static int? GetMaxFeldLaenge(string _attribut, Type _objekt)
        {
            Dictionary<BT_ValidAttributEnum, string> validInfos = BT_ValidAttributReader.HoleValidAttributInfos(_attribut, _objekt);
            int maxLaenge;
            if (validInfos != null && validInfos.ContainsKey(BT_ValidAttributEnum.MaxLaenge) && Int32.TryParse(validInfos[BT_ValidAttributEnum.MaxLaenge], out maxLaenge))
            {
                return maxLaenge;
            }

            return null;
        }

        /// <summary>
        /// Ermittelt den im BiPRO angegebenen maximalen Wert eines Textfeldes
        /// </summary>
        /// <param name="_attribut">Name des Attributs, für das der max. Wert ermittelt werden soll.</param>
        /// <param name="_objekt">Das Objekt, indem sich das Attribut befindet.</param>
        public static decimal? GetMaxFeldWert(string _attribut, Type _objekt)
        {
            Dictionary<BT_ValidAttributEnum, string> validInfos = BT_ValidAttributReader.HoleValidAttributInfos(_attribut, _objekt);
            decimal maxWert;
            if (validInfos != null && validInfos.ContainsKey(BT_ValidAttributEnum.MaxWert) && Decimal.TryParse(validInfos[BT_ValidAttributEnum.MaxWert], NumberStyles.Number, CultureInfo.InvariantCulture, out maxWert))
            {
                return maxWert;
            }

            return null;
        }

        protected static string GetVertragsNrNuernberger(BT_Partner _partner)
        {
            if (_partner.Vertragsnummer.Count > 0)
            {
                return _partner.Vertragsnummer[0];
            }

            return null;
        }

        public void LoescheErgebnis()
        {
            // TAA
            if (TAA != null)
            {
                LoescheTAAErgebnis(TAA);
            }

            // Analyse Hauptteil
            if (AnalyseDaten != null)
            {
                AnalyseDaten.NettoVerlauf = null;
            }

            // Und alle anderen Teile
            foreach (var item in Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TAA>())
            {
                LoescheTAAErgebnis(item);
                foreach (var analyseDaten in item.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_AnalyseDaten>())
                {
                    analyseDaten.NettoVerlauf = null;
                }
            }
        }

        protected void LoescheDateienUndDokAnforderungen(BT_TAA _taa)
        {
            BT_UmfangDerAusgabeReiterAusgabe.LöscheDokumentanforderungenUndDateien(_taa);
            foreach (BT_TAA childTaa in _taa.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TAA>())
            {
                BT_UmfangDerAusgabeReiterAusgabe.LöscheDokumentanforderungenUndDateien(childTaa);
            }
        }

        /// <summary>
        /// Löscht alle Tarifierungsergebnisse im BiPRO-Objekt, die NVG-Versionen sind (d.h. alle Sparten außer 007)
        /// Aufrufer muss selber kontrollieren, dass die Verbindung="Ergebnis" und es kein BiPRO-Antrag ist. WIr entfernen hier selber keine Ergebnisse im BiPRO-Antrag oder Ergebnis
        /// </summary>
        /// <param name="_taa">das BiPRO-Objekt, aus dem die Ergebnisse gelöscht werden sollen.</param>
        protected static void LoescheTAAErgebnis(BT_TAA _taa)
        {
            if (_taa == null)
            {
                throw new ArgumentNullException("_taa", "Die TAA-Ergebnisse können nur bei gültigem TAA gelöscht werden");
            }

            // Wenn ein Antrag (was immer dann der Fall sein dürfte, wenn in einem Paket ein Antrag enthalten ist)
            // dann darf das Feld technischeDaten nicht gelöscht werden
            // - in Antrag schreiben wir die Bearbeitung der Sonderregeln (Entscheidungsbuch) in das Feld
            // Dieses wird benötigt
            var antrag = _taa as BT_Antrag;
            if (antrag != null &&
                antrag.ZusaetzlicheAntragsdaten != null &&
                antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>().Count() > 0)
            {
                var antragspruefung = antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>().FirstOrDefault();
                if (antragspruefung != null)
                {
                    antragspruefung.technischeDaten = null;
                }    
            }

            // "Leben" Ergebnisse werden obsolet, ab Version_2.0-s."Antragorientierte Abbildung von Leben"; am 11.07.14 rausgeschmissen. Korrekt sind noch Löschungen von (ggf.) alten None-"Leben" Testergebnissen (seit 07.15 übergeben wir Tarifierungsdaten )
            foreach (BT_Verkaufsprodukt verkaufsprod in _taa.Verkaufsprodukt)
            {
                foreach (BT_Produkt produkt in verkaufsprod.Produkt)
                {
                    var lebenProdukt = produkt as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
                    if (lebenProdukt != null && lebenProdukt.Sparte != SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Sparte.Item007)
                    {
                        if (lebenProdukt.VorgabeBerechnung.Any(_vorgabe => string.IsNullOrWhiteSpace(_vorgabe.ReferenzAufObjektID)))
                        {
                            LoescheProduktErgebnisOhneId(lebenProdukt);
                        }
                        else
                        {
                            LoescheProduktErgebnisMitId(lebenProdukt);
                        }
                    }
                }
            }
        }

        public static void LoescheProduktErgebnisMitId(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                throw new ArgumentNullException("_lebenProdukt", "LöscheProduktErgebnisOhneID benötigt gültiges BiPRO-LebenProdukt");
            }
            _lebenProdukt.Verlauf.Clear();
            _lebenProdukt.VerlaufZuzahlung.Clear();

            List<string> ids = _lebenProdukt.VorgabeBerechnung.Select(_vorgabe => _vorgabe.ReferenzAufObjektID).ToList();
            LoescheProduktBausteinErgebnis(_lebenProdukt, ids);

            foreach (BT_Elementarprodukt _elemProd in _lebenProdukt.Elementarprodukt)
            {
                var lebenElemProd = _elemProd as SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
                if (lebenElemProd != null)
                {
                    lebenElemProd.Verlauf.Clear();
                }
                LoescheProduktBausteinErgebnis(_elemProd, ids);
            }
        }
    } // class
} // Namespace

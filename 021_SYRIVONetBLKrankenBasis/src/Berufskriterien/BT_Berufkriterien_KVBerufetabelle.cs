using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenBasis.Berufskriterien
{
    /// <summary>
    /// Berufsausübung als Tätigkeit in einem bestimmten Beruf,
    /// z. B. als Arbeiter, qualifizierter Facharbeiter oder Angestellter mit Hochschulabschluss.
    /// 
    /// Definiert alle benötigten Informationen, um einem Beruf einem Tarif zuzuordnen.
    /// Kann zu einer Versicherbarkeit oder sogar einer Annahme des Antrags führen.
    /// 
    /// Nutzt die folgenden Daten aus dem Antrag: Mitarbeiteranzahl, gueltigVon, KVBeruf.
    /// </summary>
    public partial class BT_Berufkriterien : BT_KrankenBasis
    {
        #region Konstruktoren

        /// <summary>
        /// This constructor leaves EnumListe null, so GetBegrenzung returns false until something
        /// calls InitEnumListe.
        /// </summary>
        public BT_Berufkriterien()
        {
        }

        public BT_Berufkriterien(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
            InitEnumListe();
        }

        public BT_Berufkriterien(BT_Geschaeftsvorgang _daten, BT_Person _person)
            : base(_daten)
        {
            if (_person == null)
            {
                return;
            }
            InitEnumListe();
            var berufsbezeichnung = _person.GetKVBeruf();
            var currentGruppenvertragsname = BT_GruppenvertragspartnerInfo.Create(_person, true);
            if (berufsbezeichnung == null)
            {
                BerufsbezeichnungKranken = null;
                return;
            }
            BerufsbezeichnungKranken = berufsbezeichnung;
            if (_person.Berufstaetigkeit != null)
            {
                HatMitarbeiter = (_person.Berufstaetigkeit.Mitarbeiteranzahl > 0);
                // The default date is the first day of next month. For a TAA contract, the start
                // of the first sale product is used instead, or else the start of its health
                // product, to decide whether the business is a start-up.
                DateTime? einraeumung = BT_AllgemeineFunktionen.NaechsterMonatsErster();
                var taVertrag = _daten as BT_TAA;
                if (taVertrag != null)
                {
                    var taExistenz = taVertrag.Verkaufsprodukt.FirstOrDefault();
                    if (taExistenz != null)
                    {
                        if (taExistenz.Beginn_DateTime != null)
                        {
                            einraeumung = taExistenz.Beginn_DateTime;
                        }
                        else
                        {
                            var produktExistenz = taExistenz.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                            if (produktExistenz != null)
                            {
                                if (produktExistenz.Beginn_DateTime != null)
                                {
                                    einraeumung = produktExistenz.Beginn_DateTime;
                                }
                            }
                        }
                    }
                }
                IstNeugruendung = _person.Berufstaetigkeit.IstNeugruendung(einraeumung);
            }
            var currentDatenZeile = string.Empty;
            var werteListe = new List<string>();
            bool successNormRisk;
            // When the service is not used, fails or throws, the occupation table is used instead.
            if (HoleBerufskriterienAusNormRisk(_person))
            {
                try
                {
                    var gruppenvertragspartnerName = currentGruppenvertragsname ?? string.Empty;
                    if (string.IsNullOrEmpty(gruppenvertragspartnerName))
                    {
                        // With no partner name, the other partner name is used only when it is
                        // exactly "GOP".
                        if (_person.Gruppenvertragspartner != null && !string.IsNullOrEmpty(_person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner) && _person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner == "GOP")
                        {
                            gruppenvertragspartnerName = _person.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner;
                        }
                    }

                    successNormRisk = FuelleBerufskriterienAusNormRisk(_person, gruppenvertragspartnerName, ref werteListe);

                    if (successNormRisk)
                    {
                        Quelle = @"NormRisk " + DateTime.Now;
                        SchreibeQuellInfo(_person, Quelle);
                        WerteListe = werteListe;
                        BT_BerufkriterienCacheKV.Add(_person, currentGruppenvertragsname, this);
                        BerufGefunden = true;
                    }
                    else
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        TechnischeDaten.SetzeWertZuSchluessel(BT_Berufkriterien.FehlerTextNormRisk, System.DateTime.Now.ToString());
                    }
                }
                catch (Exception _ex)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                    TechnischeDaten.SetzeWertZuSchluessel(FehlerTextNormRisk, System.DateTime.Now.ToString());
                    successNormRisk = false;
                    SYRIVO.Net.Global.Logging.Log4BT.Fehler(SYRIVO.Net.Global.Logging.BT_LogBereich.KrankenBasis, _ex, BT_Berufkriterien.FehlerTextNormRisk);
                }
            }
            else
            {
                successNormRisk = false;
            }
            if (!successNormRisk)
            {
                // Rows shorter than 80 characters are skipped as headers or blanks. The first row
                // whose first field equals the occupation wins.
                foreach (var bKriteriumDatenZeile in Berufetabelle.Split('\n').Where(_sub => _sub.Length >= 80))
                {
                    var currentBerufsbezeichnung = GetBerufAusDatenzeile(bKriteriumDatenZeile);
                    // GetBerufAusDatenzeile returns null for a row without a separator, and the
                    // Length access would then throw.
                    if (currentBerufsbezeichnung.Length <= 0 || !currentBerufsbezeichnung.Equals(berufsbezeichnung))
                    {
                        continue;
                    }
                    currentDatenZeile = bKriteriumDatenZeile;
                    break;
                }
                if (!string.IsNullOrEmpty(currentDatenZeile))
                {
                    SetzeBerufkriterienAusDatenZeile(currentDatenZeile);
                    Quelle = @"Berufetabelle " + DateTime.Now;
                    BerufGefunden = true;
                }
                else
                {
                    Quelle = "Fehler " + DateTime.Now;
                    BerufGefunden = false;
                }
                SchreibeQuellInfo(_person, Quelle);
                // A row that is not found is also cached. The "Fehler" source with BerufGefunden
                // false stops the lookup from being repeated.
                BT_BerufkriterienCacheKV.Add(_person, currentGruppenvertragsname, this);
            }
        }


        public BT_Berufkriterien(string _datenZeile)
        {
            SetzeBerufkriterienAusDatenZeile(_datenZeile);
        }

        #endregion

        /// <summary>
        /// ist der angegebene kontaktrelevante Beruf laut Tabelle überhaupt versicherbar (allgemein)
        /// </summary>
        /// <param name="_beruf"></param>
        /// <returns></returns>
        public static bool BerufAllgemeinVersicherbar(string _beruf)
        {
            foreach (var datenzeile in Berufetabelle.Split('\n').Where(_sub => _sub.Length >= 80))
            {
                var currentKVBeruf = GetBerufAusDatenzeile(datenzeile);
                if (currentKVBeruf.Length <= 0 || !currentKVBeruf.Equals(_beruf))
                {
                    continue;
                }
                var felder = datenzeile.Split(Separator);
                if (felder.Count() > 2)
                {
                    // The third field is the general insurability flag, at index 2 after the name
                    // and key. This follows the order of ZugriffEnum.
                    return (felder[2] == "1");
                }
                break;
            }
            return false;
        }

        /// <summary>
        /// Methode initialisiert die grundlegende EnumListe mit allen Enumwerten
        /// </summary>
        private void InitEnumListe()
        {
            if (EnumListe == null || EnumListe.Count == 0)
            {
                EnumListe = Enum.GetValues(typeof(ZugriffEnum)).Cast<ZugriffEnum>().ToList();
            }
        }

        /// <summary>
        /// Methode zum Erstellen der Berufskriterien aus einer Datenzeile (nur aus der Berufstabelle bzw. der Datei nutzen!)
        /// </summary>
        /// <param name="_daten">Datenzeile aus der KVBerufstabelle</param>
        public void SetzeBerufkriterienAusDatenZeile(string _daten)
        {
            // Sicherstellen, dass die EnumListe initialisiert wurde
            InitEnumListe();

            // Werteliste mit den aus der Datei vorgegebenen Werten füllen
            if (string.IsNullOrEmpty(_daten))
            {
                return;
            }
            // Rows under 100 characters are ignored, and the previous WerteListe is kept. The
            // table search only requires 80 characters, so a row of 80 to 99 characters is found
            // but sets nothing.
            if (_daten.Length < 100)
            {
                return;
            }
            WerteListe = _daten.Split(Separator).ToList();
            // Short rows are padded with empty strings up to the enum count. Later fields then
            // read as unreadable rather than being out of range.
            for (var i = WerteListe.Count; i < EnumListe.Count; i++)
            {
                WerteListe.Add(string.Empty);
            }
        }

        /// <summary>
        /// Methode gibt die Datenzeile des Berufs abgespeichert in der Werteliste zurück
        /// 
        /// Differenz zur Inputzeile: Die Zahlen werden um 59 addiert.
        /// </summary>
        /// <returns></returns>
        public string ErzeugeDatenZeile()
        {
            if (WerteListe == null || WerteListe.Count == 0)
            {
                return string.Empty;
            }
            var currentDatenZeile = string.Empty;
            var currentCounter = 0;
            foreach (var berufKV in WerteListe)
            {
                // Berufsbezeichnung und Berufsschlüssel werden ohne Änderung übernommen
                if (EnumListe.ElementAt(currentCounter) == ZugriffEnum.Berufsbezeichnung ||
                    EnumListe.ElementAt(currentCounter) == ZugriffEnum.Berufsschlüssel)
                {
                    currentDatenZeile += berufKV + ";";
                }
                else
                {
                    //Wert aus Werteliste auslesen
                    var aktBerufKV = berufKV.Replace("\n", string.Empty); //Zeilenumbruch entfernen
                    if (string.IsNullOrEmpty(aktBerufKV))
                    {
                        aktBerufKV = "0";
                    }
                    if (int.TryParse(aktBerufKV, out int myBerufKV))
                    {
                        // Each number is written as its value plus 59, with no separator after it.
                        // Only the name and key are followed by ";". For example, values "1" and
                        // "000" become "60" and "59".
                        currentDatenZeile += myBerufKV + 59;
                    }
                    else
                    {
                        // A value that is not a whole number throws and stops the whole row.
                        throw new Exception("Fehler in ErzeugeDatenZeile: Eintrag aus WerteListe " + aktBerufKV + " konnte nicht in int geparsed werden.");
                    }
                }
                currentCounter++;
            }
            return currentDatenZeile.TrimEnd(Separator);
        }

        /// <summary>
        /// Methode zum Zuweisen der Begrenzungen auf eine bool-Variable (ja/nein)
        /// </summary>
        /// <param name="_zugriffEnum">Enum des Zugriffs</param>
        /// <param name="_wert">Wert f. d. Begrenzung</param>
        /// <returns>wahr, wenn erfolgreich; falsch, falls irgendwas nicht geklappt hat</returns>
        public bool GetBegrenzung(ZugriffEnum _zugriffEnum, out bool? _wert)
        {
            _wert = null;
            //Wenn die Werteliste oder die EnumListe nicht gesetzt sind, dann konnte nichts ausgelesen werden
            if (WerteListe == null || EnumListe == null)
            {
                return false;
            }

            //Den Index des Enums herausbekommen
            var index = EnumListe.IndexOf(_zugriffEnum);
            //Prüfen, ob der Index zulässig ist
            if (index < 0 || index > WerteListe.Count - 1)
            {
                return false;
            }
            _wert = ConvertToBool(WerteListe[index]);
            if (_wert == null)
            {
                return false;
            }

            //falls man Wert auslesen kann, der Rückgabewert true
            return true;
        }

        /// <summary>
        /// Methode zum Zuweisen der Begrenzungen auf eine int-Variable (Zahl)
        /// </summary>
        /// <param name="_zugriffEnum">Enum des Zugriffs</param>
        /// <param name="_wert">Wert f. d. Begrenzung</param>
        /// <returns>wahr, wenn erfolgreich; falsch, falls irgendwas nicht geklappt hat</returns>
        public bool GetBegrenzung(ZugriffEnum _zugriffEnum, out int? _wert)
        {
            _wert = null;
            //Wenn die Werteliste oder die EnumListe nicht gesetzt sind, dann konnte nichts ausgelesen werden
            if (WerteListe == null || EnumListe == null)
            {
                return false;
            }

            //Den Index des Enums herausbekommen
            var index = EnumListe.IndexOf(_zugriffEnum);
            //Prüfen, ob der Index zulässig ist
            if (index < 0 || index > WerteListe.Count - 1)
            {
                return false;
            }
            if (!int.TryParse(WerteListe[index], out int wert))
            {
                return false;
            }
            _wert = wert;

            //falls man Wert auslesen kann, der Rückgabewert true
            return true;
        }

        /// <summary>
        /// Methode zum Konvertieren der "001231"-Schreibweise in bool
        /// </summary>
        /// <param name="_text"></param>
        /// <returns></returns>
        private static bool? ConvertToBool(string _text)
        {
            // The "1" check comes first, so any value that contains a 1 counts as true. For
            // example, "010" is true, "000" is false, and "" is null.
            if (_text.Contains("1")) return true;
            if (_text.Contains("0")) return false;
            return null;
        }

        /// <summary>
        /// Liest den BerufsID zuhand der Berufsbezeichnung aus der Berufstabelle aus (nur aus der Berufstabelle bzw. der Datei nutzen!)
        /// </summary>
        /// <param name="_beruf"></param>
        /// <returns></returns>
        public static string GetBerufsschluessel(string _beruf)
        {
            foreach (var bKriteriumDatenZeile in Berufetabelle.Split('\n').Where(_sub => _sub.Length >= 80))
            {
                if (!(bKriteriumDatenZeile.IndexOf(Separator) >= 0))
                {
                    continue;
                }
                var currentBerufsbezeichnung = GetBerufAusDatenzeile(bKriteriumDatenZeile);
                if (currentBerufsbezeichnung.Length <= 0 ||
                    !currentBerufsbezeichnung.Equals(_beruf))
                {
                    continue;
                }
                var berufsSchluessel = GetBerufsSchluesselAusDatenzeile(bKriteriumDatenZeile);
                return berufsSchluessel;
            }
            return null;
        }

        /// <summary>
        /// Gibt die Berufsbezeichnung aus einer Datenzeile zurück
        /// </summary>
        /// <param name="_zeile"></param>
        /// <returns></returns>
        private static string GetBerufAusDatenzeile(string _zeile)
        {
            if (string.IsNullOrEmpty(_zeile))
            {
                return null;
            }
            var firstDelimiter = _zeile.IndexOf(Separator);
            if (firstDelimiter < 0)
            {
                return null;
            }
            var currentSubstring = _zeile.Substring(0, firstDelimiter);
            return currentSubstring;
        }

        /// <summary>
        /// Extrahiert den Berufsschlüssel aus einer Datenzeile (muss ein gültiger sein)
        /// </summary>
        /// <param name="_zeile"></param>
        /// <returns></returns>
        private static string GetBerufsSchluesselAusDatenzeile(string _zeile)
        {
            if (string.IsNullOrEmpty(_zeile))
            {
                return null;
            }
            var firstDelimiter = _zeile.IndexOf(Separator);
            if (firstDelimiter < 0)
            {
                return null;
            }
            var secondDelimiter = _zeile.IndexOf(Separator, firstDelimiter + 1);
            if (secondDelimiter < 0)
            {
                return null;
            }
            var berufsSchluessel = _zeile.Substring(firstDelimiter + 1, secondDelimiter - firstDelimiter - 1);
            return berufsSchluessel;
        }

        /// <summary>
        /// Gibt den zugehörigen Beruf zu einem Berufsschlüssel zurück
        /// </summary>
        /// <param name="_berufsschluessel"></param>
        /// <returns></returns>
        public static string GetBerufZuSchluessel(string _berufsschluessel)
        {
            // A key that is not exactly 7 characters long returns null without searching.
            if (string.IsNullOrEmpty(_berufsschluessel) || _berufsschluessel.Length != 7)
            {
                return null;
            }
            foreach (var bKriteriumDatenZeile in Berufetabelle.Split('\n').Where(_sub => _sub.Length >= 80))
            {

                // GetBerufsSchluesselAusDatenzeile returns null for a row with fewer than two
                // separators, and calling Equals on that null throws.
                if (!GetBerufsSchluesselAusDatenzeile(bKriteriumDatenZeile).Equals(_berufsschluessel))
                {
                    continue;
                }
                var berufsbezeichnung = GetBerufAusDatenzeile(bKriteriumDatenZeile);
                return berufsbezeichnung;
            }
            return null;
        }
    }
}

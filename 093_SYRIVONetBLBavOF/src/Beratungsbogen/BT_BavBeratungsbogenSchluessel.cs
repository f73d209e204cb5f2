/*
 * Declares the string keys of a consultation form as public constants: a root key, two presence
 * switches, an employer block and an employee block. There is no logic and no state; code matches
 * entries by these string values. Several values differ from their field names. Three
 * employee-side constants repeat employer-side values, so they name the same strings. As const
 * values they are copied into using assemblies at compile time, so changing one needs those
 * assemblies rebuilt.
 */
namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public static class BT_BavBeratungsbogenSchluessel
    {
        /// <summary>
        /// This root key begins with a lower case letter, unlike the other keys in this class.
        /// </summary>
        public const string bAVBB = "bAVBB";

        /// <summary>
        /// Each side of the form has its own presence switch under its own key.
        /// </summary>
        public const string BbAgVorhanden = "BbAgVorhanden";
        public const string BbAnVorhanden = "BbAnVorhanden";

        // -----Arbeitgeber Beratungsbogen------------------
        public const string HinweisBeratungsbogen = "HinweisBeratungsbogen";

        /// <summary>
        /// This key is stored as "GruppeAgBeratungsbogen", a shorter form than the field name.
        /// </summary>
        public const string GruppeArbeitgeberBeratungsbogen = "GruppeAgBeratungsbogen";
        public const string GruppeUnternehmenWuenscheBeduerfnisse = "GruppeUnternehmenWuenscheBeduerfnisse";

        /// <summary>
        /// The company and contact entries are plain keys, each equal to its field name.
        /// </summary>
        public const string Vorname = "Vorname";
        public const string Funktion = "Funktion";
        public const string Branche = "Branche";
        public const string Gruendungsdatum = "Gruendungsdatum";
        public const string Ansprechpartner = "Ansprechpartner";
        public const string FunktionAnsprechpartner = "FunktionAnsprechpartner";
        public const string Betriebsrat = "Betriebsrat";
        public const string TarifvertragName = "TarifvertragName";
        public const string ArbeitsvertraglicheBindung = "ArbeitsvertraglicheBindung";
        public const string Mindestlohn = "Mindestlohn";

        /// <summary>
        /// These four keys about the course of the consultation are separate entries, not one
        /// choice.
        /// </summary>
        public const string UmfassendeBeratung = "UmfassendeBeratung";
        public const string VertrautAufgrundBeruf = "VertrautAufgrundBeruf";
        public const string DurchSpezialistenAufgeklaert = "DurchSpezialistenAufgeklaert";
        public const string BesonderheitBeratung = "BesonderheitBeratung";

        public const string VerwendeteInformation = "VerwendeteInformation";

        /// <summary>
        /// Each group of staff has its own count key, and this class declares no total key.
        /// </summary>
        public const string AnzahlHaupterwerb = "AnzahlHaupterwerb";

        public const string AnzahlUeberBbgGrv = "AnzahlUeberBbgGrv";

        public const string AnzahlFamilienangehoerige = "AnzahlFamilienangehoerige";

        public const string AnzahlGeschaeftsfuehrer = "AnzahlGeschaeftsfuehrer";

        public const string AnzahlSonstigerAn = "AnzahlSonstigerAn";

        /// <summary>
        /// This key is stored as "VwlAgBeitrag".
        /// </summary>
        public const string VwlArbeitgeberBeitrag = "VwlAgBeitrag";

        public const string VwlAzubis = "VwlAzubis";

        public const string Fluktuationsrate = "Fluktuationsrate";

        /// <summary>
        /// The heading key is stored as plain "Sonderzahlungen", while the three payment kinds
        /// below it keep the Sonderzahlung prefix.
        /// </summary>
        public const string OberpunktSonderzahlungen = "Sonderzahlungen";
        public const string SonderzahlungUrlaubsgeld = "SonderzahlungUrlaubsgeld";
        public const string SonderzahlungWeihnachtsgeld = "SonderzahlungWeihnachtsgeld";
        public const string SonderzahlungTantiemen = "SonderzahlungTantiemen";

        public const string OberpunktBavVorhanden = "OberpunktBavVorhanden";

        public const string BavVorhanden = "BavVorhanden";

        public const string GruppenVertragVorhanden = "GruppenVertragVorhanden";
        public const string GruppenVertragBei = "GruppenVertragBei";

        /// <summary>
        /// The heading is followed by one key per kind of arrangement, and
        /// ArbeitgeberbeitragTarifvertrag is stored as "AgBeitragTarifvertrag".
        /// </summary>
        public const string OberpunktBisherigeRegelung = "OberpunktBisherigeRegelung";

        public const string Einzelzusage = "Einzelzusage";
        public const string VersorgungsordnungBisherigeBav = "VersorgungsordnungBisherigeBav";
        public const string Betriebsvereinbarung = "Betriebsvereinbarung";
        public const string BisherigeBavTarifvertrag = "BisherigeBavTarifvertrag";
        public const string ArbeitgeberbeitragTarifvertrag = "AgBeitragTarifvertrag";

        public const string AnzahlEntgeltumwandler = "AnzahlEntgeltumwandler";

        /// <summary>
        /// This key is stored as "OberpunktInformationAg", and the channels below it are separate
        /// keys.
        /// </summary>
        public const string OberpunktInformationArbeitgeber = "OberpunktInformationAg";

        public const string Mitarbeitergespraech = "Mitarbeitergespraech";
        public const string Betriebsversammlung = "Betriebsversammlung";
        public const string Aushang = "Aushang";
        public const string WeitereInformationsform = "WeitereInformationsform";

        public const string AufklaerungDokumentiert = "AufklaerungDokumentiert";
        public const string LetzteInformierung = "LetzteInformierung";

        public const string UmwandlungVwl = "UmwandlungVwl";
        public const string UmwandlungSonderzahlungen = "UmwandlungSonderzahlungen";

        public const string Durchfuehrungsweg = "Durchfuehrungsweg";
        /// <summary>
        /// This key is stored as "BavVertragWeitereAngaben". Finanzierungsform after it has the
        /// same value as BT_BavEfiSchluessel.Finanzierungsform.
        /// </summary>
        public const string WeitereAngaben = "BavVertragWeitereAngaben";
        public const string Finanzierungsform = "Finanzierungsform";
        public const string StellungImBeruf = "StellungImBeruf";
        public const string Anbieter = "Anbieter";
        public const string HinweisNachteile = "HinweisNachteile";

        public const string Neuordnung = "Neuordnung"; // Neuordnung
        public const string Ueberpruefung = "Ueberpruefung";
        public const string HinweisBestehendeBav = "HinweisBestehendeBav";

        public const string OberpunktWeitereWuensche = "OberpunktWeitereWuensche";
        public const string BeratungsgespreachMitAnUndDoku = "BeratungsgespreachMitAnUndDoku";
        public const string HoehereBeitraege = "HoehereBeitraege";
        public const string TarifvertraglicheAltersversorgung = "TarifvertraglicheAltersversorgung";
        public const string AuswahlKonservativRenditeorientiert = "AuswahlKonservativRenditeorientiert";
        /// <summary>
        /// The value adds a "Textfeld" prefix to the field name.
        /// </summary>
        public const string WeitereWuenscheBeduerfnisse = "TextfeldWeitereWuenscheBeduerfnisse";

        /// <summary>
        /// The value is "OberpunktBeKuAb". Below it, WeitereGruendeEmpfehlung is stored with a
        /// trailing 1, and the managing-director key is stored without "Sind".
        /// </summary>
        public const string GruppeBegruendungKundenentscheidungAbschluss = "OberpunktBeKuAb";
        public const string FehlendesDienstverhaeltnis = "FehlendesDienstverhaeltnis";
        public const string WeitereGruendeEmpfehlung = "WeitereGruendeEmpfehlung1";
        public const string GeschaeftsfuehrerSindKeinePersonengesellschafter = "GeschaeftsfuehrerKeinePersonengesellschafter";
        public const string BeherrschendeGgfKeineInsolvenzsicherung = "BeherrschendeGgfKeineInsolvenzsicherung";
        /// <summary>
        /// This key is stored as "Besonderheiten", and the next one as
        /// "BesonderheitenEntgeltMischfin".
        /// </summary>
        public const string BesonderheitenAllgemein = "Besonderheiten";
        public const string BesonderheitenEntgeltumwandlungMischfin = "BesonderheitenEntgeltMischfin";
        public const string BesonderheitenDurchfuehrungsweg = "BesonderheitenDurchfuehrungsweg";

        public const string OberpunktKundenentscheidung = "OberpunktKundenentscheidung";
        public const string Einverstaendnis = "Einverstaendnis";

        public const string OberpunktGegenEmpfehlungDesBeraters = "OberpunktGegenEmpfehlungDesBeraters";
        public const string BeitragsbefreiungBu = "BeitragsbefreiungBu";
        public const string RenteBu = "RenteBu";
        public const string EinschlussDynamik = "EinschlussDynamik";
        /// <summary>
        /// This key is stored without the Text suffix, and OberpunktAbschluss after it is stored as
        /// "UeberschriftAbschluss".
        /// </summary>
        public const string GegenEmpfehlungDesBeratersText = "GegenEmpfehlungDesBeraters";
        public const string OberpunktAbschluss = "UeberschriftAbschluss";
        public const string EinzufuehrendeBav = "EinzufuehrendeBav";

        public const string OberpunktBeschaeftigteInformieren = "OberpunktBeschaeftigteInformieren";
        public const string SchriftlicheInformation = "SchriftlicheInformation";
        public const string Praesentation = "Praesentation";
        public const string PersGespraech = "PersGespraech";
        public const string WeitereVereinbarungen = "WeitereVereinbarungen";

        public const string ZusaetzlicheHinweise = "ZusaetzlicheHinweise";

        /// <summary>
        /// The employee block declares these three keys again with an An suffix but with the same
        /// values.
        /// </summary>
        public const string GruppeGespraechVonBis = "GruppeGespraechVonBis";
        public const string GespraechBeginn = "GespraechBeginn";
        public const string GespraechEnde = "GespraechEnde";

        public const string Gespraechsdatum = "Gespraechsdatum";

        // -----Arbeitnehmer Beratungsbogen----------
        public const string GruppeArbeitnehmerBeratungsbogen = "GruppeAnBeratungsbogen";
        /// <summary>
        /// The employee group key declared just above is stored as "GruppeAnBeratungsbogen".
        /// </summary>
        public const string GruppeKundenangaben = "GruppeKundenangaben";
        public const string Familienstand = "Familienstand";
        public const string AnzahlKinder = "AnzahlKinder";
        public const string AlterKinder = "AlterKinder";

        public const string Bedarfsanalyse = "Bedarfsanalyse";
        public const string BedarfsanalyseBegruendung = "BedarfsanalyseBegruendung";
        public const string MonatlichesEinkommen = "MonatlichesEinkommen";
        public const string Versorgungswunsch = "Versorgungswunsch";

        public const string AngabeIstRente = "AngabeIstRente";

        /// <summary>
        /// Each pension claim has an amount key and a source key, and the source value puts
        /// "Quelle" first, as in "QuelleGesetzlicherRentenanspruch".
        /// </summary>
        public const string GesetzlicherRentenanspruch = "GesetzlicherRentenanspruch";
        public const string GesetzlicherRentenanspruchQuelle = "QuelleGesetzlicherRentenanspruch";

        public const string BetrieblicherRentenanspruch = "BetrieblicherRentenanspruch";
        public const string BetrieblicherRentenanspruchQuelle = "QuelleBetrieblicherRentenanspruch";

        public const string PrivaterRentenanspruch = "PrivaterRentenanspruch";
        public const string PrivaterRentenanspruchQuelle = "QuellePrivaterRentenanspruch";

        public const string HinweisKapitalInRenteUmrechnen = "HinweisKapitalInRenteUmrechnen";

        /// <summary>
        /// Sum and gap are keys only; this class computes neither.
        /// </summary>
        public const string SummeVersorgung = "SummeVersorgung";
        public const string Versorgungsluecke = "Versorgungsluecke";

        public const string OberpunktRentenbeginnVorGesetzlichen = "OberpunktRentenbeginnVorGesetzlichen";
        public const string HoehereBeitragsaufwand = "HoehereBeitragsaufwand";

        public const string WeiterePersonenHaushaltseinkommen = "WeiterePersonenHaushaltseinkommen";
        public const string WegfallZukuenftigerVerpflichtungen = "WegfallZukuenftigerVerpflichtungen";
        public const string MaxEndalter = "MaxEndalter";
        /// <summary>
        /// This key is stored as "WeitereGrundContra", with "Weitere" where the field name has
        /// "Weiterer".
        /// </summary>
        public const string WeitererGrundContra = "WeitereGrundContra";

        public const string OberpunktBeratungKunde = "OberpunktBeratungKunde";
        public const string GehaltOberhalbBbg = "GehaltOberhalbBbg";
        public const string KvPflichtgrenzeUnterschritten = "KvPflichtgrenzeUnterschritten";

        public const string ZusaetzlicheHinweiseAn = "ZusaetzlicheHinweiseAn";

        /// <summary>
        /// These three constants have the same values as GruppeGespraechVonBis, GespraechBeginn and
        /// GespraechEnde. The An suffix exists only in the field names, so employer and employee
        /// constants name the same strings.
        /// </summary>
        public const string GruppeGespraechVonBisAn = "GruppeGespraechVonBis";
        public const string GespraechBeginnAn = "GespraechBeginn";
        public const string GespraechEndeAn = "GespraechEnde";

        public const string GruppeBeratungVorschau = "GruppeBeratungVorschau";
    }
}

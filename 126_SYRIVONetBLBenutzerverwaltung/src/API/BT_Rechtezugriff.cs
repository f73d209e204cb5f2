namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    /// <summary>
    /// Klasse, welche die Rechte in einer Konstanten vorhält.
    /// </summary>
    public class BT_Rechtezugriff
    {
        /// <summary>
        /// Every right key below is a public static string field, not a const, so any code can
        /// reassign it at run time. The string value, not the field name, is the key that is looked
        /// up, so renaming a field does not change the key.
        /// </summary>
        public BT_Rechtezugriff() { }

        // Das ist ZENTRALSTELLE intern 
        public static string SeltenoBannerAusblenden = "SeltenoBannerAusblenden";

        /// <summary>
        /// The field name and the string value are identical here and in most keys below. Where
        /// they differ, the value is what must match the stored right name.
        /// </summary>
        public static string L_KeineVerzinslicheAnsammlungBeiNES = "L_KeineVerzinslicheAnsammlungBeiNES";

        //#Mantis 0314498
        public static string DatenschutzHinweisBankenvertrieb = "DatenschutzHinweisBankenvertrieb";
        
        public static string L_KeinMaxBeitragsdepot = "L_KeinMaxBeitragsdepot";

        /// <summary>
        /// BT_RechtezugriffCalcScreenFonds
        /// </summary>
        /// <remarks>Durch den SYRIVO-Fondsrechner wird der zusätzliche Text bei Beratungsprotokollvorgabe erzeugt (Mach SYRIVO 1751).</remarks>
        public static string L_BeratungsprotokollTelviViaZusteuern = "L_BeratungsprotokollTelviViaZusteuern";

        /// <summary>
        /// BT_RechtezugriffCalcScreenFonds
        /// </summary>
        /// <remarks>Durch den SYRIVO-Fondsrechner wird eine neutrale Produktseite geholt,
        ///   falls der gewählte Tarif ein Sammeltarif ist.
        ///   Nach Erprobung ist diese Einstellung dauerhaft zu setzen, wenn nicht,
        ///   ist sie ersatzlos zu streichen (Mach SYRIVO 1827).</remarks>
        public static string NeutraleIntroseiteVerwenden = "NeutraleIntroseiteVerwenden";

        public static string Button_WeitereEingabenAusblenden = "Button_WeitereEingabenAusblenden";
        public static string BA_NurKopfUndStaatFoerd = "BA_NurKopfUndStaatFoerd";
        public static string VorschauNurAundL = "VorschauNurAundL";
        
        /// <summary>
        /// Ungenutzt!
        /// </summary>
        public static string L_KeinBieneMajaKompaktRechner = "L_KeinBieneMajaKompaktRechner";
        public static string L_TA6nichtVorbelegen = "L_TA6nichtVorbelegen";
        public static string L_SHnichtVorbelegen = "L_SHnichtVorbelegen";
        /// <summary>
        /// Durch das Recht wird verhindert, dass man, den Rechtner im Offline-Modus aufrufen.
        /// </summary>
        public static string RechtRolleOfflineNichtErlaubt = "RechtRolleOfflineNichtErlaubt";

        /// <summary>
        /// Klausel
        /// A1111111B0 S: 1 R:1 CalneDex:367
        /// </summary>
        //ID: il_keine_obliegenheitsaenderung_erlaubt
        public static string L_SonderseiteNLVDUKlausel = "L_SonderseiteNLVDUKlausel";
        public static string L_BesondereTarifauswahl = "L_BesondereTarifauswahl";
        public static string L_BAFinGrenzen = "L_BAFinGrenzen";
        public static string L_Wertsicherung100Erlaubt = "L_Wertsicherung100Erlaubt";
        public static string L_AlleEinmalbeitraegeErlaubt = "L_AlleEinmalbeitraegeErlaubt";
        /// <summary>
        /// The value contains a slash that the field name lacks:
        /// "L_NR2501/61FuerDirektversicherung".
        /// </summary>
        public static string L_NR250161FuerDirektversicherung = "L_NR2501/61FuerDirektversicherung";
        public static string L_NFR2510EinmalBtrgFuerDirektversicherung = "L_NFR2510EinmalBtrgFuerDirektversicherung";
        public static string L_NBFRS2510PlusFuerDirekversicherung = "L_NBFRS2510PlusFuerDirekversicherung";
        public static string L_BAZ_BG1BG2Erlaubt = "L_BAZ_BG1BG2Erlaubt";
        public static string L_RueckdatierungErlaubt = "L_RueckdatierungErlaubt";

        //#Das ist ZENTRALSTELLE intern 
        //Rechte des SYRIVO.NET Webservice
        public static string ZentatorSperren = "ZentatorSperren";

        //#Das ist ZENTRALSTELLE intern 
        //Eine grundsätzliche Sperre im Recht gewinnt immer bei der Rollenbildung egal aus
        //welcher Quelle.
        public static string BenutzerverwaltungGesperrt = "BenutzerverwaltungGesperrt";

        //#A1111111BK S: 1 R:1 CalneDex:390
        //SYRIVO Web Service
        public static string L_LebenswertGesperrt = "L_LebenswertGesperrt";
        public static string L_MaximaleBuRente = "L_MaximaleBuRente";
        public static string L_WelsazaTarifbezeichnung = "L_WelsazaTarifbezeichnung";
        public static string L_UTarifeErlaubt = "L_UTarifeErlaubt";

        public static string NiederlassungsdatenImAutohaus = "NiederlassungsdatenImAutohaus";

        public static string L_BuStaffel = "L_BuStaffel";

        /// Deprecated
        public static string L_MitarbeitertarifeErlaubt = "L_MitarbeitertarifeErlaubt";
        public static string L_MitarbeiterKapitalisierungstarifErlaubt = "L_MitarbeiterKapitalisierungstarifErlaubt";

        public static string L_MaxBUEinschlussNettobasis = "L_MaxBUEinschlussNettobasis";
        public static string L_OhneStueckkosten = "L_OhneStueckkosten";
        public static string L_TS_Erlaubt = "L_TS_Erlaubt";

        public static string L_TrixiIndividualvereinbarung = "L_TrixiIndividualvereinbarung";
        public static string WelsazaAntraegeInDOK = "WelsazaAntraegeInDOK";

        /// <summary>
        /// A1111111C5 S: 1 R:1 CalneDex:623
        /// Der Beratungsbogen wurde für einen Mandaten gesperrt.
        /// </summary>
        public static string BeratungsbogenGesperrt = "BeratungsbogenGesperrt";

        /// <summary>
        /// A1111111G9 S: 1 R:1 CalneDex:617
        /// Die Steuerliche Betrachtung (Vergleichsrechnung) wurde für einen Mandaten gesperrt.
        /// </summary>
        public static string SteuerlicheBetrachtungGesperrt = "SteuerlicheBetrachtungGesperrt";

        public static string L_IBUmitTA6_30erlaubt = "L_IBUmitTA6_30erlaubt";
        public static string L_SHbis60000 = "L_SHbis60000";
        public static string L_100ProzentAPSummeFLV = "L_100ProzentAPSummeFLV";
        public static string L_NWKmitKleinemMinBeitrag = "L_NWKmitKleinemMinBeitrag";
        public static string L_30ProzRiskAnlagenErlaubt = "L_30ProzRiskAnlagenErlaubt";
        public static string L_100ProzRiskAnlagenErlaubt = "L_100ProzRiskAnlagenErlaubt";
        public static string L_BUrenteUeber5000 = "L_BUrenteUeber5000";
        public static string L_RgzNull = "L_RgzNull";
        public static string L_RgzNullPensionszusage = "L_RgzNullPensionszusage";
        public static string L_RgzMax = "L_RgzMax";
        public static string L_NRxx01_MinSum300 = "L_NRxx01_MinSum300";
        public static string L_FondstarifeMinSumPDB = "L_FondstarifeMinSumPDB";
        public static string L_NRxx61_MinDauer5 = "L_NRxx61_MinDauer5";
        public static string L_NRxx41E_OhneGrenzen = "L_NRxx41E_OhneGrenzen";
        public static string L_RueckdatierungOhneGrenzen = "L_RueckdatierungOhneGrenzen";
        public static string L_VerrechnungsmodellVorbelegen = "L_VerrechnungsmodellVorbelegen";
        public static string L_PflegeAnfangsbeitragVariabel = "L_PflegeAnfangsbeitragVariabel";

        /// <summary>
        /// A1111111GK S: 1 R:1 CalneDex:620
        /// </summary>
        [System.Obsolete("Kann entfernt werden -> siehe Mantis 0261577")]
        public static string L_Teilauszahlungstarif48Jahre = "L_Teilauszahlungstarif48Jahre";

        public static string L_DUKlausel = "L_DUKlausel";
        public static string L_NFRStandardErlaubt = "L_NFRStandardErlaubt";
        /// <summary>
        /// The value starts with "L_UZ_Kleiner14" and the key is compared as a string, so its exact
        /// spelling matters.
        /// </summary>
        public static string L_UZ_Kleiner14 = "L_UZ_Kleiner14"; // Mantis 0316313
        public static string HilfetexteErfassbar = "HilfetexteErfassbar";
        public static string L_WirbelsaeulenklauselErweitert = "L_WirbelsaeulenklauselErweitert";
        public static string L_NurIndividuelleDepots = "L_NurIndividuelleDepots";
        public static string EntwicklerSicht = "EntwicklerSicht";
        public static string L_Kura_Agenturnummern = "L_Kura_Agenturnummern";
        public static string L_GruppentarifeGesperrt = "L_GruppentarifeGesperrt";
        /// <summary>
        /// A1111111G0 S: 1 R:1 CalneDex:618
        /// Es darf kein Treuhänder verwendet werden.
        /// </summary>
        public static string L_OhneTreuhaender = "L_OhneTreuhaender";

        /// <summary>
        /// A1111111G1 S: 1 R:1 CalneDex:619
        /// Kurze Laufzeiten dürfen im kombinierten NTV nicht verwendet werden.
        /// </summary>
        public static string L_NRxx01E_KurzeDauern = "L_NRxx01E_KurzeDauern";

        /// <summary>
        /// A1111111GP S: 1 R:1 CalneDex:621
        /// Kurze Laufzeiten dürfen im kombinierten NTV nicht verwendet werden.
        /// </summary>
        public static string L_NRxx41E_KurzeDauern = "L_NRxx41E_KurzeDauern";

        /// <summary>
        /// A1111111G3 S: 1 R:1 CalneDex:622
        /// Bei Zuzahlungen darf maximal 20 T€ im kombinierten NTV eingegeben werden.
        /// </summary>
        public static string L_ZuzahlungenGroesser20000 = "L_ZuzahlungenGroesser20000";

        public static string L_AntragsbegleitscheinTelviVia = "L_AntragsbegleitscheinTelviVia";

        public static string L_AntragsbegleitscheinFGFinanz = "L_AntragsbegleitscheinFGFinanz";
        public static string L_Rollstuhlklausel = "L_Rollstuhlklausel";

        /// <summary>
        /// SYRIVO-Rechnermandanten, die einem festen Fondsdepot zugeordnet werden sollen.
        /// Wenn Wert vorhanden, dann ist BT_StartPool.FondsdepotID MIT TRUSTTYP geschützt.
        /// A1111111GY S: 1 R:1 CalneDex:625
        /// </summary>
        public static string L_ProfiDepotTeldaDex = "L_ProfiDepotTeldaDex";
        /// <summary>
        /// This and the next ProfiDepot keys share the summary above L_ProfiDepotTeldaDex.
        /// </summary>
        public static string L_ProfiDepotTorveRo = "L_ProfiDepotTorveRo";
        public static string L_ProfiDepotSeldeTia = "L_ProfiDepotSeldeTia";
        public static string L_ProfiDepotQuatania = "L_ProfiDepotQuatania";
        public static string L_ProfiDepotTelviVia = "L_ProfiDepotTelviVia";
        public static string L_ProfiDepotQUATALIX = "L_ProfiDepotQUATALIX";
        public static string L_ProfiDepotWelsaza = "L_ProfiDepotWelsaza";
        public static string L_ProfiDepotFGFinanz = "L_ProfiDepotFGFinanz";

        /// <summary>
        /// SYRIVO-Rechnermandanten, die das Depot Garantiefonds vorbelegt bekommen.
        /// Wenn Wert vorhanden, dann ist BT_StartPool.FondsdepotID MIT TRUSTTYP geschützt.
        /// A1111111GZ S: 1 R:1 CalneDex:626
        /// </summary>
        public static string L_GarantiefondsDWSVorbelegen = "L_GarantiefondsDWSVorbelegen";
        /// <summary>
        /// This and the next two keys share the summary above L_GarantiefondsDWSVorbelegen.
        /// </summary>
        public static string L_GarantDynamikITVorbelegen = "L_GarantDynamikITVorbelegen";
        public static string L_DWSAkkumulaLCVorbelegen = "L_DWSAkkumulaLCVorbelegen";
        public static string L_HendersonGartmoreContinentalEuropeanVorbelegen = "L_HendersonGartmoreContinentalEuropeanVorbelegen";

        /// <summary>
        /// SYRIVO-Rechnermandanten, die das Depot Garantiefonds vorbelegt bekommen.
        /// A1111111cs S: 1 R:1 CalneDex:656
        /// </summary>
        public static string L_GarantiefondsAuswahlSperren = "L_GarantiefondsAuswahlSperren";

        /// <summary>
        /// A1111111D1 S:   1 R:1 CalneDex:833
        /// </summary>
        public static string L_RisikoTarifMitBUundSchnellHilfeRenteVorbelegen = "L_RisikoTarifMitBUundSchnellHilfeRenteVorbelegen";

        public static string L_WerbenameBUGesundXXX = "L_WerbenameBUGesundXXX";
        public static string L_TG6vorbelegenJA = "L_TG6vorbelegenJA";
        public static string L_WerbenamePlanR = "L_WerbenamePlanR";
        public static string L_DruckstueckBUZextra = "L_DruckstueckBUZextra";
        public static string L_Soldatenklausel = "L_Soldatenklausel";
        public static string L_PflegeRenteGruppentarifeGesperrt = "L_PflegeRenteGruppentarifeGesperrt";

        /// <summary>
        /// Die Statistikdatenbanken müssen befüllt werden.
        /// </summary>
        /// <remarks>A1111111C7 S: 1 R:1 CalneDex:624</remarks>
        public static string AnalyseDB = "AnalyseDB";

        /// <summary>
        /// Die Statistikdatenbanken müssen stets vollständig befüllt werden.
        /// </summary>
        /// <remarks>A111111LJ S:   1 R:1 CalneDex:898</remarks>
        public static string AnalyseDBalles = "AnalyseDBalles";

        /// <summary>
        /// nicht erlaubt = da muss das Häkchen zwingend gesetzt sein
        /// </summary>
        public static string EinwilligungserklaerungTelefonEmailWerbungGesperrt = "EinwilligungserklaerungTelefonEmailWerbungGesperrt";

        public static string VoreinstellungenRechnerGesperrt = "VoreinstellungenRechnerGesperrt";


        /// <summary>
        /// A1111111N0 S: 1 R:1 CalneDex:844
        /// </summary>
        public static string WorkflowschrittAusgabeAusblenden = "WorkflowschrittAusgabeAusblenden";

        /// <summary>
        /// A1111111N1 S: 1 R:1 CalneDex:845
        /// </summary>
        public static string WorkflowschrittEinstellungenAusblenden = "WorkflowschrittEinstellungenAusblenden";

        /// <summary>
        /// A1111111N2 S:   1 R:1 CalneDex:846
        /// </summary>
        public static string WorkflowschrittGesundheitAusblenden = "WorkflowschrittGesundheitAusblenden";

        /// <summary>
        /// A1111111N3 S:   1 R:1 CalneDex:847
        /// </summary>
        public static string WorkflowschrittAntragAusblenden = "WorkflowschrittAntragAusblenden";

        /// <summary>
        /// A1111111N4 S:   1 R:1 CalneDex:848
        /// </summary>
        public static string WorkflowschrittAbschlussAusblenden = "WorkflowschrittAbschlussAusblenden";
        
        /// <summary>
        /// A111111IH S:   1 R:1 CalneDex:800
        /// Kunden- und Antragsdatenbank zum Befüllen und  Recht => darf nicht gleichzeitig mit anderen Datenbanken gesetzt werden;  wenn mehr als eine DB: es wird die Statistik-DB befüllt
        /// </summary>
        /// <remarks>Zentralstelle: Anzuwenden sobald es darum geht - visionärer Ansatz</remarks>
        public static string KundenDB_erlaubt = "KundenDB_erlaubt";

        /// <summary>
        /// Es ist kein Laufzeitendatum (=Life Cycle-Date) zulässig.
        /// Mantis 0258831
        /// A111111J3 S: 1 R:1 CalneDex:850
        /// </summary>
        public static string L_KeinLifeCycleErlaubt = "L_KeinLifeCycleErlaubt";

        /// <summary>
        /// Honorarrechner für RiSK im Einsatz (erlaubt auch das Senden außer bei L_NurIndividuelleDepots)
        /// A1111111PS S:   1 R:1 CalneDex:565
        /// </summary>
        public static string L_HonorartarifeErlaubt = "L_HonorartarifeErlaubt";

        /// <summary>
        /// A1111111R0 S:   1 R:1 CalneDex:580
        /// </summary>
        public static string L_AAAManagementVorbelegen = "L_AAAManagementVorbelegen";

        /// <summary>
        /// Fest auf Risikozuschlag JA setzen
        /// A1111111R9 S:   1 R:1 CalneDex:585
        /// </summary>
        public static string L_RisikozuschlagJaVorbelegen = "L_RisikozuschlagJaVorbelegen";

        /// <summary>
        /// Mantis: 0264850
        /// A1111111S1 S:   1 R:1 CalneDex:590
        /// </summary>
        public static string L_AngebotNurKurzausgabeUndVollstaendigGemaessVVG = "L_AngebotNurKurzausgabeUndVollstaendigGemaessVVG";

        /// <summary>
        /// Mantis: 0285342
        /// A1111111S6 S:   1 R:1 CalneDex:755
        /// </summary>
        public static string L_VVGNurPerPapierUndEMail = "L_VVGNurPerPapierUndEMail";
        #region Biene Membran

        /// <summary>
        /// Mandant: Biene Membran, Bienenversicherung
        /// Durch dieses Recht wird der Haken am Antrag gesetzt, das die Scannkopie des Antrages eingereicht wird.
        /// A1111112AF S:  1 R:SYRIVO.NET-ID 895
        /// </summary>
        public static string L_GescannteAntraegeEinreichenNeinVorbelegen = "L_GescannteAntraegeEinreichenNeinVorbelegen";

        /// <summary>
        /// Es muss ein Versorger mitversichert werden.
        /// A11111157 S:	1 R:SYRIVO.NET-ID 919
        /// </summary>
        public static string L_BieneMajaVersorgerMitversichernErforderlich = "L_BieneMajaVersorgerMitversichernErforderlich";

        /// <summary>
        /// Es darf kein Vermögensaufbau gewählt werden.
        /// A1111115C S:	1 R:SYRIVO.NET-ID 922
        /// </summary>
        public static string L_KeinVermoegensaufbauBieneMaja = "L_KeinVermoegensaufbauBieneMaja";

        /// <summary>
        /// A1111115F S:	1 R:SYRIVO.NET-ID 923
        /// </summary>
        public static string L_KeinSchulunfaehigkeitBieneMaja = "L_KeinSchulunfaehigkeitBieneMaja";
        /// <summary>
        /// A1111115G S:	1 R:SYRIVO.NET-ID 900
        /// </summary>
        public static string L_KeineFlexibleAbrufphase = "L_KeineFlexibleAbrufphase";

        /// <summary>
        /// Nur die Todesfallstufe 10% ist zulässig.
        /// </summary>
        /// <remarks>A11111155 S: 1 R:SYRIVO.NET-ID 917</remarks>
        public static string L_NurTodesfallstufe10Prozent = "L_NurTodesfallstufe10Prozent";

        /// <summary>
        /// Beitragserhaltung es erforderlich.
        /// </summary>
        /// <remarks>A1111115A S:1 R:SYRIVO.NET-ID 920</remarks>
        public static string L_BieneMajaBeitragserhaltungErforderlich = "L_BieneMajaBeitragserhaltungErforderlich";

        /// <summary>
        /// A1111120S S: 1 R:SYRIVO.NET-ID 907
        /// </summary>
        public static string L_WertsicherungKeineVorbelegen = "L_WertsicherungKeineVorbelegen";
        /// <summary>
        /// These three keys have no own doc comment but sit inside the Biene Membran region.
        /// </summary>
        public static string L_WertsicherungSperren = "L_WertsicherungSperren";
        public static string L_KeinKompaktRechnerErlaubt = "L_KeinKompaktRechnerErlaubt";
        public static string L_VorgabeBURenteVorbelegen = "L_VorgabeBURenteVorbelegen";
        #endregion Biene Membran
        /// <summary>
        /// Im Mandanten-Design darf nur der relevante Angebots-/Antragsausdruck eingesetzt werden.
        /// A1111112BE S:	1 R:SYRIVO.NET-ID 877
        /// </summary>
        public static string Weltalor_eigene_Seiten_drucken = "Weltalor_eigene_Seiten_drucken";
        public static string Druck_OhneBenutzerdaten = "Druck_OhneBenutzerdaten";

        #region Recht für RT+Zertifizierung
        /// <summary>
        /// A1111112BW S:   1 R:SYRIVO.NET-ID 879
        /// </summary>
        public static string L_BUWechseloption = "L_BUWechseloption";

        /// <summary>
        /// A1111112D4 S:SYRIVO.NET-ID 881
        /// </summary>
        public static string L_NRxx41_MinSum300 = "L_NRxx41_MinSum300";

        /// <summary>
        /// A1111112D6 S:SYRIVO.NET-ID 882
        /// </summary>
        public static string L_NRxx41_MinBzd2 = "L_NRxx41_MinBzd2";

        /// <summary>
        /// Ist eine LV-Risikoprüfung erlaubet?
        /// A11111176 S:SYRIVO.NET-ID 914
        /// </summary>
        public static string LV_RisikopruefungErlaubt = "LV_RisikopruefungErlaubt";
        #endregion Recht für RT+Zertifizierung

        /// <summary>
        /// A1111112E0 S: 1 R:SYRIVO.NET-ID 884
        /// </summary>
        public static string L_DarlehensrechnerEingeschraenkt = "L_DarlehensrechnerEingeschraenkt";

        /// <summary>
        /// A1111112F8 S: 1 R:SYRIVO.NET-ID 897
        /// </summary>
        public static string L_VordatierungOhneGrenzen = "L_VordatierungOhneGrenzen";

        /// <summary>
        /// A1111112I3 S: 1 R:SYRIVO.NET-ID 898
        /// </summary>
        public static string L_Nxx23K2_obwohl_L_GuppentarifeGesperrt = "L_Nxx23K2_obwohl_L_GuppentarifeGesperrt";
        public static string L_AngebotMitBerufseingabeSperren = "L_AngebotMitBerufseingabeSperren";

        //--- Mantis: 0254530 Neue Walzen für Basis-Rente ---
        #region Walzen Basis-Rente
        /// <summary>
        /// Ist Angebotsausgabe Plus der Basis-Rente vorbelegt?
        /// A1111112L6 S: 1 R:SYRIVO.NET-ID 905
        /// true: Angebotsausgabe Plus ist vorbelegt.
        /// false: nur Plus-Kurzausgabe für Tablett-PC ist vorbelegt.
        /// </summary>
        public static string L_BasisRenteAngebotPlusVorbelegt = "L_BasisRenteAngebotPlusVorbelegt";

        /// <summary>
        /// Gibt es im Bildschirm-Ausgabefenster der Basisrente die Kopfdaten?
        /// A1111112L7 S: 1 R:SYRIVO.NET-ID 906
        /// true (Recht existiert nicht): Man bekommt die Kopfdaten im Bildschirm-Ausgabefenster.
        /// false (Recht existiert): Die Kopfdaten der Angabe erscheinen nicht im
        /// Bildschirm-Ausgabefenster
        /// </summary>
        public static string L_BasisRenteBildschirmausgabeKopfdatenAusblenden = "L_BasisRenteBildschirmausgabeKopfdatenAusblenden";
        #endregion Walzen Basis-Rente

        //--- Mantis: 0254503 Neue Walzen für Privatrente ---
        #region Walzen Privatrente
        /// <summary>
        /// Muss bei Privatrente sowohl Risiko-Check als auch Fonds-Finder durchlaufen werden?
        /// A1111112MJ S: 1 R:SYRIVO.NET-ID 904
        /// Hinweisezeilen (siehe Büroanweisung änderbare Texte: Beschreibung Typ 5)
        /// </summary>
        public static string L_PrivatRenteVerpflichtendMitRisikoUndFondsfinder = "L_PrivatRenteVerpflichtendMitRisikoUndFondsfinder";

        /// <summary>
        /// A11111176 S: 1 R:SYRIVO.NET-ID 914
        /// LV Mail-Recht
        /// Recht vergessen
        /// </summary>
        public static string Zulagenrente_erlaubt = "Zulagenrente_erlaubt";

        public static string L_PrivatRenteKonzeptRenteVorbelegen = "L_PrivatRenteKonzeptRenteVorbelegen";
        public static string L_BasisRenteKonzeptRenteVorbelegen = "L_BasisRenteKonzeptRenteVorbelegen";

        /// <summary>
        /// A111111KO S: 1 R:SYRIVO.NET-ID 903
        /// Erlaubt zu verbergen, dass in der Signatur der Produktlinie in der Mitte am Seitenende "Druck mit +S" steht
        /// (bei Privatrente)
        /// True: Text „Druck mit +S“ anzeigen. (analog zu Recht IntroTextStapeldruckZusätzlich in BU-Speedy)
        /// False:kein Text „Druck mit +S“ (ab Sprint 33)
        /// </summary>
        public static string L_KeinPDFButtonBeiProduktlinie = "L_KeinPDFButtonBeiProduktlinie";

        /// <summary>
        /// A1111112NV S: 1 R:SYRIVO.NET-ID 907
        /// Erlaubt die Ausgabe mit der Abschlussstelle
        /// Recht für Privatrente
        /// </summary>
        public static string AngebotsausgabeMitAbschlussstelle = "AngebotsausgabeMitAbschlussstelle";
        #endregion Walzen Privatrente

        /// <summary>
        /// Ist es überhaupt möglich bei Gruppenverträgen Einzeltarife zu rechnen?
        /// A1111112NW S: 1 R:SYRIVO.NET-ID 908
        /// </summary>
        public static string L_EinzeltarifeGesperrt = "L_EinzeltarifeGesperrt";

        /// <summary>
        /// A1111112PK S:	1 R:SYRIVO.NET-ID 927
        /// Mit dieser Einstellung erscheint auf der Vorschau der Speedy-Rechner-Overlays eine Linie auf dem
        /// Mustertext.   Diese Linie soll dann signalisieren, dass es sich um ein Muster handelt.
        /// </summary>
        public static string MusterPIB = "MusterPIB";


        /// <summary>
        /// BavRisk: Die Vermittlernummer ist verpflichtend.
        /// A1111125C S:	1 R:SYRIVO.NET-ID 944
        /// </summary>
        public static string L_MitarbeiterNummmerPflicht = "L_MitarbeiterNummmerPflicht";

        //--- Mantis: 0258883 Neue Walze für Basis-Rente in Verbindung mit Invest+Garant und Pflegeoption ---
        /// <summary>
        /// A1111133X S: 1 R:SYRIVO.NET-ID 951
        /// </summary>
        public static string L_BasisRenteInvestGarantMitPflegeoptionVorbelegen = "L_BasisRenteInvestGarantMitPflegeoptionVorbelegen";
        //--- Ende Mantis: 0258883 Neue Walze für Basis-Rente in Verbindung mit Invest+Garant und Pflegeoption ---

        /// <summary>
        /// A1111133Y S:	1 R:SYRIVO.NET-ID 952
        /// Recht: die Fußzeile der Standardausgabe soll unterdrückt welerden.
        /// </summary>
        public static string L_KeineFußzeileDrucken = "L_KeineFußzeileDrucken";

        /// <summary>
        /// Diese Rubrik kann im Eingabefenster ausgespart werden.
        /// A11111E9E S: 1 R:SYRIVO.NET-ID 981
        /// </summary>
        public static string DirekterfassungBerufsgruppe = "DirekterfassungBerufsgruppe";

        /// <summary>
        /// gehört neu zum Anforderungen "BerufsUNfaehikgeitsRente – Neue Seiten und Neudruck
        /// (Vertriebsweg Kvanbieter - der jeweils andere muß sich kümmern)
        /// A11111CB6 S: 1 R:SYRIVO.NET-ID 918
        /// </summary>
        public static string KV_TelefonverkaufErlaubt = "KV_TelefonverkaufErlaubt";

        public static string KV_ZentatorBKVErlaubt = "KV_ZentatorBKVErlaubt";
        public static string KV_RueckdatierungErlaubt = "KV_RueckdatierungErlaubt";
        public static string KV_ZuschlagZusatzErlaubt = "KV_ZuschlagZusatzErlaubt";
        public static string KV_MitarbeiterTarife = "KV_MitarbeiterTarife";
        public static string KV_NormriskErgebnisse = "KV_NormriskErgebnisse";
        /// <summary>
        /// The value's capitalisation differs from the field name: the value is "KV_Erlaubt" with a
        /// capital E.
        /// </summary>
        public static string KV_erlaubt = "KV_Erlaubt";
        public static string LV_AufrufCompassWS_erlaubt = "LV_AufrufCompassWS_erlaubt";
        public static string KV_BisAlter70Erlaubt = "KV_BisAlter70Erlaubt";
        public static string KV_VordatierungErlaubt = "KV_VordatierungErlaubt";
        public static string KV_StandardtarifeErlaubt = "KV_StandardtarifeErlaubt";
        public static string KV_Kundenversion = "KV_Kundenversion";
        public static string KV_BKKGS = "KV_BKKGS";
        public static string KV_ZusatzversicherungErlaubt = "KV_ZusatzversicherungErlaubt";
        public static string KV_NettotarifeErlaubt = "KV_NettotarifeErlaubt";

        /// <summary>
        /// A11111B2C S:SYRIVO.NET-ID 404. Auf der Seite "Kranken-Vollversicherung-allWunschtarife" alles bei BKV ausblenden? 
        /// Weil dieses Produkt eine allgemeine Information für Kunden ist.
        /// </summary>
        public static string KV_BKVausblenden = "KV_BKVausblenden";

        /// <summary>
        /// Kann die Polize in Stapeldruck-Modus und Einzeldruck-Modus gedruckt werden?
        /// </summary>
        public static string FA_StapeldruckPolice = "FA_StapeldruckPolice"; //A111111A0;

        /// <summary>
        /// Mantis: 0291973
        /// Kann der VVG-Hinweis auf der Abschlussseite im alternativ die Rubriken auf der Abschlussseite rchts positioniert dargestellt werden?
        /// </summary>
        public static string FA_VVGaufAbschlussSeite = "FA_VVGaufAbschlussSeite";

        /// <summary>
        /// Mantis: 0303984: Menue- und Einsprungspunkt "Beratungsprotokollerfassung" (Fondsverwaltung)
        /// </summary>
        public static string FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt = "FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt";

        /// <summary>
        /// Für die Zusatzversicherung nicht erlaubt sind:
        ///  *        Wertsicherung (+ Zusatzrubriken)
        ///  *        Dynamik (+ Zusatzrubriken) (Dynamik im Bread-Crump)
        ///  *        NRU (im Bread-Crump + auf Kopfseite in der Auswahlbox für Ausgabe- und Antragsoptionen im Plus-Rechner)
        ///  *        NR250161 (+ Zusatzrubriken)
        ///  *        NR5 (+ Zusatzrubriken)
        ///  *        DirektversicherungKF (+ Zusatzrubriken)
        ///  *        NRK × Immocent (+ Zusatzrubriken)   - Hinweis: Historie in Bezug auf Hinweis zugunsten des NTV prüfen
        ///  *        ZUZ
        ///  *        BUZ (Invalidität und Termingeber Verkürzung)
        /// </summary>
        public static string FA_ErlaubteZVS = "FA_ErlaubteZVS";

        public static string FA_SonderbehandlungenFamilienschutz = "FA_SonderbehandlungenFamilienschutz";
        /// <summary>Eigene Auswahlliste der Rentensteigerung für die Kreissparkasse Heilbronn.</summary>
        public static string SonderbehandlungenKreissparkasseHeilbronn = "SonderbehandlungenKreissparkasseHeilbronn";
        /// <summary>Tarifbezeichnung und Fondsvorbelegung für Tecis im Rentenkompass.</summary>
        public static string L_TecisTarifbezeichnung = "L_TecisTarifbezeichnung";
        public static string SonderbehandlungenMellaRo = "SonderbehandlungenMellaRo";
        public static string FA_PoliceAmBildschirm = "FA_PoliceAmBildschirm";
        /// <summary>
        /// The value contains a hyphen that the field name lacks: "FA_MitH-Schein".
        /// </summary>
        public static string FA_MitHSchein = "FA_MitH-Schein";
        public static string FA_BeratungsbogenZwingendVorausgesetzt = "FA_BeratungsbogenZwingendVorausgesetzt";

        /// <summary>
        /// kein Risiko- und Fondsfinder
        /// A111111SE S: 1 R:SYRIVO.NET-ID 950
        /// </summary>
        public static string L_KeinRisikoUndFondsfinderErlaubt = "L_KeinRisikoUndFondsfinderErlaubt";

        public static string bAV_Wertkonto_Einblenden = "bAV_Wertkonto_Einblenden";   // Gilt für Wertkonten im bAV

        public static string Bav_AuslagerungRaldatorLeistungszusage = "Bav_AuslagerungRaldatorLeistungszusage";
        public static string Bav_AuslagerungTaldazaVersicherungsfoermig = "Bav_AuslagerungTaldazaVersicherungsfoermig";
        public static string Bav_GanAuslagerung = "Bav_GanAuslagerung";

        public static string bAV_DV_SofortbeginnendUnter60_erlaubt = "bAV_DV_SofortbeginnendUnter60_erlaubt";
        public static string Bav_DvBzmlErlaubt = "Bav_DvBzmlErlaubt";
        public static string bAV_NettotarifeErlaubt = "bAV_NettotarifeErlaubt";
        public static string bAV_MitarbeitertarifeErlaubt = "bAV_MitarbeitertarifeErlaubt";
        public static string bAV_AuslagerungQuotierungsverfahren = "bAV_AuslagerungQuotierungsverfahren";
        public static string bAV_SGU_erlaubt = "bAV_SGU_erlaubt";
        public static string bAV_LiquidationsversicherungErlaubt = "bAV_LiquidationsversicherungErlaubt";
        /// <summary>
        /// The value starts with a space, " bAV_BeitragUeber363Erlaubt". A comparison against the
        /// name without the space will not match.
        /// </summary>
        public static string bAV_BeitragUeber363Erlaubt = " bAV_BeitragUeber363Erlaubt";
        public static string bAV_AuslagerungPastServiceAufRaldator = "bAV_AuslagerungPastServiceAufRaldator";
        public static string BAVErweiterteCSVAusgabe = "BAVErweiterteCSVAusgabe";
        public static string BarwertauszahlungPZ = "BarwertauszahlungPZ";
        public static string ETF_Fonds = "ETF_Fonds";
        public static string bav_RaldatorAuslagerungHinterbliebeneneinschlErfassbar = "bav_RaldatorAuslagerungHinterbliebeneneinschlErfassbar";
        public static string bAV_VerlaufswerteTaldazaErlaubt = "bAV_VerlaufswerteTaldazaErlaubt";
        public static string Bav_ZeroGrenzen = "Bav_ZeroGrenzen";
        public static string bAV_NpkMitarbeitertarifEinblenden = "bAV_NpkMitarbeitertarifEinblenden";
        public static string bAV_ErweiterteGrenzenRdvAnrechnung = "bAV_ErweiterteGrenzenRdvAnrechnung";
        public static string bAV_FaktorAbschlusskostenRdvVariabel = "bAV_FaktorAbschlusskostenRdvVariabel";

        /// <summary>
        /// A111111KL S: 1 R:SYRIVO.NET-ID 841
        /// </summary>
        public static string bAV_FaktorAbschlusskostenRdvVorbelegen05 = "bAV_FaktorAbschlusskostenRdvVorbelegen05";

        /// <summary>
        /// A111111KN S: 1 R:SYRIVO.NET-ID 843
        /// </summary>
        public static string bAV_FaktorAbschlusskostenRdvFest025 = "bAV_FaktorAbschlusskostenRdvFest025";
        public static string bAV_TaldazaBilanzfoermigErlaubt = "bAV_TaldazaBilanzfoermigErlaubt";
        public static string Bav_Ukasse_LeistungszusageErlaubt = "Bav_Ukasse_LeistungszusageErlaubt";
        public static string L_DynamikUkasseEntgeltumwandlungErlaubt = "L_DynamikUkasseEntgeltumwandlungErlaubt";
        public static string L_BAVLeistungszusageInUKasseErlaubt = "L_BAVLeistungszusageInUKasseErlaubt";
        public static string L_BAVErweiterteGrenzen = "L_BAVErweiterteGrenzen";
        public static string bAV_WertkontoMitEntnahmerate = "bAV_WertkontoMitEntnahmerate";
        public static string bAV_erlaubt = "bAV_erlaubt";
        public static string L_BeitragsabzugDirektversicherungErlaubt = "L_BeitragsabzugDirektversicherungErlaubt";
        public static string L_TeildynamischeBonusrenteUkasseErlaubt = "L_TeildynamischeBonusrenteUkasseErlaubt";
        public static string Bav_UKasse_K2_obwohl_L_GuppentarifeGesperrt = "Bav_UKasse_K2_obwohl_L_GuppentarifeGesperrt";
        /// <summary>
        /// Keys named "..._obwohl_..." release a feature even though the named blocking right is
        /// set.
        /// </summary>
        public static string Bav_UKasse_Konzeptrente_obwohl_L_KeineKonzeptrente = "Bav_UKasse_Konzeptrente_obwohl_L_KeineKonzeptrente";
        public static string Bav_DirektversicherungKeineVorteilsrente = "Bav_DirektversicherungKeineVorteilsrente";
        public static string Bav_UKasse_AnmeldungEineSeite = "Bav_UKasse_AnmeldungEineSeite";
        public static string L_BeitragsabzugUkasseErlaubt = "L_BeitragsabzugUkasseErlaubt";
        public static string Bav_KuerzungZusageAenderbar = "Bav_KuerzungZusageAenderbar";
        public static string Bav_SteigerungszusageErlaubt = "Bav_SteigerungszusageErlaubt";

        /// <summary>
        /// A111111KH S: 1 R:SYRIVO.NET-ID 839
        /// </summary>
        public static string L_VordatierungEinJahr = "L_VordatierungEinJahr";
        public static string Bav_DV_K1_obwohl_L_GruppentarifeGesperrt = "Bav_DV_K1_obwohl_L_GruppentarifeGesperrt";
        public static string Bav_DV_K2_obwohl_L_GruppentarifeGesperrt = "Bav_DV_K2_obwohl_L_GruppentarifeGesperrt";
        public static string bAV_TaldazaBilanzfoermigFuerLeistungsempfaenger = "bAV_TaldazaBilanzfoermigFuerLeistungsempfaenger";
        public static string bAV_TaldazaBilanzfoermigAnlagestrategieOffen = "bAV_TaldazaBilanzfoermigAnlagestrategieOffen";
        public static string bAV_AuslagerungInRaldatorBolz = "bAV_AuslagerungInRaldatorBolz";

        /// <summary>
        /// Anwenden: Mantis: 0317965
        /// A111111K9 S: 1 R:1 SYRIVO.NET-ID 826
        /// </summary>
        public static string bAV_Betreuungskosten00 = "bAV_Betreuungskosten00";

        /// <summary>
        /// Mantis: 0317964
        /// A111111KA S: 1 R:1 SYRIVO.NET-ID 827
        /// </summary>
        public static string bAV_Betreuungskosten05 = "bAV_Betreuungskosten05";

        /// <summary>
        /// Trixi-Standard 0,9%
        /// Mantis: 0320638
        /// A11111215 S: 1 R:1 SYRIVO.NET-ID 853
        /// </summary>
        public static string bAV_Betreuungskosten09 = "bAV_Betreuungskosten09";
        /// <summary>
        /// The Betreuungskosten keys encode their rate in the suffix. Per the comment on
        /// bAV_Betreuungskosten09, 09 means 0.9%.
        /// </summary>
        public static string bAV_Betreuungskosten10 = "bAV_Betreuungskosten10";

        /// <summary>
        /// A111111KB S: 1 R:1 SYRIVO.NET-ID 828
        /// </summary>
        public static string bAV_Betreuungskosten12 = "bAV_Betreuungskosten12";

        /// <summary>
        /// A111111KK S: 1 R:1 SYRIVO.NET-ID 840
        /// Vorbelegung NRK vorbelgen (Einmalzahlung)
        /// Mantis: 0313575
        /// </summary>
        public static string bAV_DV_NRxx05Einmalbeitrag = "bAV_DV_NRxx05Einmalbeitrag";

        /// <summary>
        /// A111111LR S: 1 R:1 SYRIVO.NET-ID 865
        /// TeildynamischeBonusrenteUkasseVorbelegen: BAV_TeildynamischeBonusreneVorbelegen
        /// </summary>
        public static string bAV_TeildynamischeBonusreneVorbelegen = "bAV_TeildynamischeBonusreneVorbelegen";

       
        #region Bestandsaktionen
        /// <summary>
        /// A11111G1P S: 1 R:1 SYRIVO.NET-ID 885
        /// </summary>
        public static string L_BestandsaktionFreigabe_Produktiv = "L_BestandsaktionFreigabe_Produktiv";


        /// <summary>
        /// Mantis: 0278859
        /// A111111G1V S: 1 R:1 SYRIVO.NET-ID 887
        ///  Aktionsauswahl, über die Testfreigabe hinaus.
        /// </summary>
        public static string L_BestandsaktionAktionAuswahlTestFreigabe_Erlaubt = "L_BestandsaktionAktionAuswahlTestFreigabe_Erlaubt ";

        /// <summary>
        /// A111111G22 S: 1 R:1 SYRIVO.NET-ID 888
        /// </summary>
        public static string L_LebenBestandsaktionenNurDezentrale = "L_LebenBestandsaktionenNurDezentrale";

        /// <summary>
        /// A111111G21 S: 1 R:1 SYRIVO.NET-ID 891
        /// dezentrale Änderungen = BESTAND_NR => auf die Depotnummer im Aktions-Recht 
        /// </summary>
        public static string L_LebenBestandsaktionenDezentraleNummerVorgegeben = "L_LebenBestandsaktionenDezentraleNummerVorgegeben";
        
        
        /// <summary>
        ///  Die Nummer/Aktion der Anzeige von den Bestandsaktionen wird durch das Recht in der Spalte 'Beschreibung' gegeben.
        ///  select dbo.BT_Recht.Beschreibung = das ist die Rechnummer (von Mantis 0278230, TakNet = 331)
        ///  und eben dieses Maintainance Recht "L_BestandsaktionenAnzeigeAktionenMitSonderberechtigungseinstieg"
        /// </summary>
        public static string L_BestandsaktionenAnzeigeAktionenMitSonderberechtigungszwangErlaubt = "L_BestandsaktionenAnzeigeAktionenMitSonderRecht";
        #endregion Bestandsaktionen
    }
}

// Erzeugt die Textbaustein-Dateien (.elmevex) dieses Ordners mit dem Schreiber der Report-Engine
// (088 RepDllNet: btRepElmevexNet, ELMEVEX_NEW, ObjAppend, Save). Beispielvorlagen in einfachster
// Form: je Baustein eine Gruppe mit dem Bausteinnamen als Titel und je Variable ein Wort, das der
// Druck über den Variablennamen füllt (Var_Text). Skript (.csx, nicht im Build) für Monos csharp; Aufruf aus dem Wurzelordner nach dem Build:
//   csharp -r:088_RepDllNet/bin/Debug/net48/RepDllNet.dll 134_SYRIVONetBLDruckausgabesteuerung/Druck/ElmevexErzeugen.csx
using System.IO;
using RepDllNet;

string ordner = Path.Combine("134_SYRIVONetBLDruckausgabesteuerung", "Druck", "Elmevex");

// Datei -> Bausteine des Angebots (Leben, BU und bAV: BT_Leben_A, Kranken: BT_Kranken_Angebot), der übrigen Individuell-Seiten
// des Lebens (Absicherungsvorschlag: Absicherung, Logo; Verlaufswerte: BT_Leben_B; Erläuterungen: BT_Leben_C; Hinweise: BT_Leben_D) und der
// VVG-Seiten des Lebens (BT_Leben_VVG: Produktinformationsblatt, Allgemeine Vertragsdaten) und der bAV-Analyse
// (BT_BavAnalyse: Gehaltsvergleich, Muster-Gehaltsabrechnung, Informationsseite für Arbeitgeber) und der Versicherungsanalyse
// (Analyse: Deckblatt, Vorwort, Inhaltsverzeichnis, Grunddaten, Versorgung auf einen Blick, Zusammenfassung, Kapitel 4-8); "Name:Variable,Variable,..." (Namen höchstens 9 Zeichen, wie der Index sie hält);
// "Name:Variable;Variable;..." legt die Variablen als Tabellenzeile nebeneinander unter den Titel.
var dateien = new System.Collections.Generic.Dictionary<string, string[]> {
    { "BT_Leben_A.elmevex", new[] {
        "BT000A006:BT000_Z68,Ergaenzung",
        "BT000A010:VPText,BT000A010_Z1,BT000A010_Z2,BT000A010_Z3",
        "BT000A007:Welcher",
        "B004A3.12:BT003_Z1,BT000A15_Z1,BT000_Z3,BT000A15_Z2,BT000A15_Z3,BT004_Z6,BT000_Z10,Todesfallsumme,BT000_Z2,BT000A15_Z6,BT000A15_Z7,BT000_Z8,BT000A15_Z8,Netto,Raucher,Raucher2,RisikoGrp,RisikoGrp2",
        "B000A16.1:BT000_Z4a,BT000_Z4b,BT000_Z26",
        "000A17.a1:",
        "B000A17.1:BT000_Z5,BT000_Z6",
        "0_A29:BT000_Z49,BT000_Z8",
        "0_A29b.1:BT000_Z48,Brutto,Netto",
        "0_A29e.1:Brutto,Netto",
        "BT004A101:BT000_Z7,BT000_Z21",
        "4_A4a.1:",
        "B000A14.3:",
        // Berufsunfähigkeit (BU): Angaben zum Beruf, Tarifzeile mit Rente und Beitrag, Beitrag brutto/netto.
        "A.BU.2.1:BT000_BU.Z8,BT000_BU.Z9,BT000_BU.Z15,BT000_BU.Z7,BT000_BU.Z16",
        "BT005A5.3:BT005_Z1,Eintrittsalter,VBeginn,VEnde,BT000_Z2,MonatlicheRente,VDauer,BT005_Z3,Beitrag3",
        "0_A29b.2:BT000_Z48,Brutto,Netto",
        // Krankentagegeld TG6 zur BU: eigener Baustein (Tagessatz, Beitrag) und in der Beitragsgruppe 0_A29 die Zeile
        // des TG6-Beitrags und die Summe, die die Gruppe mit einem Zusatz abschließt.
        "A.KV2.4:BT000_Z8,VP,BT000_ZVS.Z2,Beitrag,KTG,Beginn",
        "0_A29c.1:Brutto,BT000_Z48",
        "0_A29c.2:Brutto,BT000_Z48",
        "0_A29e.2:Brutto,Netto",
        "0_A29e.3:Brutto,Netto",
        "5_A3a.4:EndeVertrag",
        // Weitere Angebotsbausteine der Individuell-Seiten (KI, BU, RI, PR, XB), KI-Kranken-Zusatz (A.KV) und die Fehlerseite.
        "000A17.a2:", "04A4b.12a:A3_GesTod,A3_GarTod,BT004_Z9", "04A4b.12c:",
        "04A4b.12d:A3_Z0,A3_Z1,A3_Z2,A3_Z3,A3_GesKapital1,A3_GesKapital2,A3_GesKapital3,A3_Z14,A3_Z11,A3_Z12,A3_Z13",
        "0_A17b.1:", "0_A29a.1:", "4_A4a.2:", "5_Z15.1:",
        "7_A5.3:Tarifbezeichnung,Berufsgruppe,Eintrittsalter,VBeginn,VEnde,RBeginn,BT000_Z2,ErlebSum,ErlebText,Eintrittsalter2VP,EndeVersorgungsphase,VDauer,BT000A15_Z8,RGZ,BT000_Z13,BT000_Z14,BT000_Z10,Summe,BT007_Z4,BDauer,BT000_Z8,Beitrag,BeginnAbruf,EndeAbruf",
        "A.KV.2.1:VP,Dauer,Beginn,BT000_Z8,BeitragKranken65,BeitragKrankenLatD,Beitrag", "A.KV.3.1a:KTG", "A.KV.3.1b:",
        "A.KV.3.1c:", "A.KV.3.1d:", "A.KV.3.1e:", "B000A14.7:", "B000A17.3:BT000_Z5",
        "B005A3b.1:GarRente,WertAbsicherung,GesRente", "B005A3b.2:GarRente,WertAbsicherung,BonRente,GesRente",
        "B005A3b.4:GarRente,WertAbsicherung,GesRente", "B005A3b.5:GarRente,WertAbsicherung,BonRente,GesRente",
        "5_A3b.15:GarRente,WertAbsicherung,GarRentePflege,GesRente", "5_A3b.20:GarRente,WertAbsicherung,GarRentePflege,GesRente",
        "5_A3b.16:GarRente,WertAbsicherung,GesRente", "5_A3b.17:GarRente,WertAbsicherung,BonRente,GesRente",
        "005A3b.11:GarRente,WertAbsicherung,GarRente1,GarRente5,GarRente6,GarRente7,GarRente8,GarRente9,BT000_Z9,Brutto5,Brutto6,Brutto7,Brutto8,Brutto9,Brutto10,BT005_Z3,Netto5,Netto6,Netto7,Netto8,Netto9,Netto10,GesRente",
        "005A3b.12:GarRente,WertAbsicherung,GarRente1,GarRente5,GarRente6,GarRente7,GarRente8,GarRente9,BT000_Z9,Brutto5,Brutto6,Brutto7,Brutto8,Brutto9,Brutto10,BT005_Z3,Netto5,Netto6,Netto7,Netto8,Netto9,Netto10,BonRente,GesRente",
        "B005A3b.8:GarRente,WertAbsicherung,GesRente", "B005A3b.9:GarRente,WertAbsicherung,GesRente",
        "005A3b.10:GarRente,WertAbsicherung,BonRente,GesRente", "B005A3c.1:Proz", "B005A3c.2:Proz", "B005A3c.3:Proz",
        "BT000Fehl:DokAnfArtID,DokAnfDokID",
        "BT000Y2.3:STAND,Zins_VRB,Zins_NRB,Mod_Zins_NRB,BT000_Y4",
        "BT004A3.3:BT003_Z1,BT000A15_Z1,BT000_Z3,BT000A15_Z2,BT000A15_Z3,BT004_Z6,BT000_Z10,Todesfallsumme,BT000_Z2,BT000A15_Z6,BT004_Z7a,BT004_Z7b,BT000_Z8,BT000A15_Z8,Netto,MinTodSumme,Raucher,Raucher2,RisikoGrp,RisikoGrp2",
        "BT004A3.5:BT003_Z1,BT000A15_Z1,BT000_Z3,BT000A15_Z2,BT000A15_Z3,BT004_Z6,BT000_Z10,Todesfallsumme,BT000_Z2,BT000A15_Z6,BT004_Z7a,BT004_Z7b,BT000_Z8,BT000A15_Z8,Netto,Raucher,Raucher2,RisikoGrp,RisikoGrp2",
        "BT005A101:BT000_Z7", "BT005A4.3:" } },
    { "Absicherung.elmevex", new[] {
        // Absicherungsvorschlag (Leben, BU, KI).
        "0_Fuss:", "0_N1_03.1:Name,BT003_A1", "0_N1_05.1:Name,BT005_A1", "0_N1_07.1:Name", "3_N.Z3.3:DynProz",
        "3_N2.1:Welcher,Gebdat,VBeginn,RenBeg,Endalt", "3_N3.3a:GesZins,IProz", "3_N3.4a:GesZins,IProz",
        "3_N3.3b:WerteZum,GarRente,GarKapital,IProz,GesRente,GesKapital,GarRentenfaktor",
        "3_N3.4b:WerteZum,GarRente,GarKapital,IProz,GesRente,GesKapital,GarRentenfaktor", "3_N5.7:", "3_N5.5:",
        "5_N001.a:Welcher,VP,Gebdat,VBeginn,VEnde,Endalt", "5_N001.b:Beruf", "5_N1.2:",
        "5_N2.2:BT005_N.Z10 ,BUZ,BUZ2,Absicherung,Absicherung2,BUZ10", "5_N2.Ueb:", "5_N4.11:", "7_N001:", "7_N1.4:", "7_N2.7:",
        "7_N3.1:Welcher,GebdatKind,Beruf,VersBeg,RenBegAlter,Ablauf,RenBeg,VEnde",
        "7_N4.3:WerteZum,GesZins,IProz,GarRente,GarKapital,GesRente,GesKapital,RenFaktor" } },
    { "Logo.elmevex", new[] {
        // Logo des Absicherungsvorschlags.
        "Logos1:" } },
    { "BT_Leben_B.elmevex", new[] {
        // Verlaufswerte; die Jahreszeilen (Name:a;b;...) druckt der Druck je Jahr einmal.
        "0_B002b:", "0_B0a.3:", "0_B0d.1:BT003_Z31,BT003_Z44", "0_Y2b.1:STAND,Zins_NRB", "3_B1.2a:BT000_Z7", "3_B1.2b:GesZins",
        "3_B1.2c:TagMonat,GesWert,GesZinsNR_Z1,GesZinsNR_Z2,GesZinsNR_Z3",
        "3_B1.2d:JahrAlter;GarRente;Rente_Z1;Rente_Z2;Rente_Z3;Rente_Sum", "3_B1d.1:",
        "3_B5a.3:BT000_Z7,Wert,Proz,BT003_Z15,BT003_Z16,BT003_Z23,BT003_Z24,BT003_Z25,BT003_Z37",
        "3_B5b.3a:GesZins_Z1,GesZins_Z2,GesZins_Z3,BT003_Z17", "3_B5b.3b:", "3_B5e.1:", "3_B6.6:EndeRGZDatum,RGZ,BT003_Z33",
        "3_B7a.2:BT000_Z7,BT003_Z26", "3_B7b.4a:GesZins_Z1,GesZins_Z2,GesZins_Z3",
        "3_B7b.4b:Datum;RueckGar;RenteGar;WertGes_Z1;RenteGes_Z1;WertGes_Z2;RenteGes_Z2;WertGes_Z3;RenteGes_Z3", "3_B7b.4c:",
        "3_B8a.2:BT000_Z7", "3_B8b.00:", "3_B8b.4a:GesZins_Z1,GesZins_Z2,GesZins_Z3", "3_B8b.4b:Datum;GarRente;WertGes_Z1;WertGes_Z2;WertGes_Z3", "4_B2a.2:BT000_Z7,BT004_Z10",
        "4_B2b.1a:Proz_Z1,Proz_Z2,Proz_Z3,Proz_Z4", "4_B2b.1b:",
        "4_B2b.2a:GesZins_Z1,GesZins_Z2,GesZins_Z3,FondsZins_Z1,FondsZins_Z2,FondsZins_Z3", "4_B2b.2b:", "4_B2b.9a:",
        "4_B2b.9b:", "4_B2b.9c:Stand,Proz2,BT000_Z70", "4_B3a.1:BT000_Z7,Versorger", "4_B3a.6:BT000_Z7,Versorger",
        "4_B3b.2a:Proz_Z1,Proz_Z2,Proz_Z3,Proz_Z4", "4_B3b.2b:Datum;WertGes_Z1;WertGes_Z2;WertGes_Z3;WertGes_Z4",
        "4_B3b.3a:GesZins_Z1,GesZins_Z2,GesZins_Z3,FondsZins_Z1,FondsZins_Z2,FondsZins_Z3",
        "4_B3b.3b:Datum;RueckGar;WertGes_Z1;WertGes_Z2;WertGes_Z3", "4_B4a.1:BT000_Z7",
        "4_B4b.2a:Proz_Z1,Proz_Z2,Proz_Z3,Proz_Z4", "4_B4b.2b:Datum;WertGes_Z1;WertGes_Z2;WertGes_Z3;WertGes_Z4", "4_B4b.2c:A3_Z1,A3_Z2,A3_Z3,A3_Z4,A3_Z14",
        "4_B4b.3a:GesZins_Z1,GesZins_Z2,GesZins_Z3,Proz_Z1,Proz_Z2,Proz_Z3", "4_B4b.3b:Datum;GarKapital;WertGes_Z1;WertGes_Z2;WertGes_Z3", "4_B4b.3c:RechZins",
        "5_B5a.3:BT000_Z7", "7_B4.1a:BT000_Z7,Proz,Wert", "7_B4.1b:", "7_B4a.1:Datum", "B000B001a:von,Text",
        "BT000B001:BT000_Z48", "BT000B002:", "BT000Y2.1:STAND,Zins_VRB,Zins_NRB,Mod_Zins_NRB,BT000_Y4",
        "BT000Y2.3:STAND,Zins_VRB,Zins_NRB,Mod_Zins_NRB,BT000_Y4" } },
    { "BT_Leben_C.elmevex", new[] {
        // Erläuterungen.
        "000C1a.1a:", "000C1a.1b:", "000C1a.1c:", "000C1a.5a:", "000C1a.5b:", "000C1a.5c:",
        "000C2a.10:BT000C2a_Z1,Jahr2,Todesfallbonus", "000C2a.19:BT000C2a_Z1,Jahr2,Todesfallbonus",
        "000C2b.16:BT000C2b_Z1,BT000C2b_Z3,BT000C2b_Z5", "000C2b.17:BT000C2b_Z1,BT000C2b_Z5", "000C2c.16:BT000C2c_Z1,FondsArt",
        "000C2c.18:", "0_C8.1:", "B000C1e.1:", "B000C1e.2:", "B000C1f.2:", "B000C1f.3:", "B000C1f.4:",
        "B000C2a.1:BT000C2a_Z1,Jahr2,Todesfallbonus", "B000C2b.1:BT000C2b_Z1,BT000C2b_Z2",
        "B000C2c.5:BT000C2c_Z1,FondsArt,BT000_Y4", "B000C2e.2:BT000C2e.2_Z1,BT000C2e.2_Z2,BT000C2e.2_Z3,BT000C2e.2_Z4",
        "B000C2f.1:BT000C2f_Z1", "BT000C6.3:", "BT003C102:Versorger,BT000_Z70", "BT004C102:Versorger,BT000_Z70",
        "BT005C102:Versorger,BT000_Z70",
        // XB's Erläuterungen: the title page with its contents (BT000C004/5 the entries) and the notes it asks for.
        "BT000C001:BT000_Z48", "BT000C004:Text", "BT000C005:von,Text", "000C1a.2a:", "000C1a.2b:", "000C1a.2c:", "000C1a.2d:",
        "B000C1e.3:Stand,BT003_Z46", "B000C2a.3:BT000C2a_Z1,Jahr2,Todesfallbonus", "B000C2b.6:BT000C2b_Z1,BT000C2b_Z2",
        "B000C2c.3:", "B000C2d.1:BT000_Z22,BT000C2d_Z2,BT000C2d_Z3", "BT000C5.3:", "BT000C6.2:" } },
    { "BT_Leben_D.elmevex", new[] {
        // Hinweise.
        "0_D1.2:", "3_D1:Werbename", "3_D3:Versorger", "B007D3.1a:", "B007D3.1b:", "B007D3.1c:", "B007D3.1d:", "B007D3a.1:",
        "BT000D001:", "BT000D002:", "BT000D2.1:", "BT000D4.1:", "BT004D3.1:", "BT004D6.2:", "BT007D5.1:", "D.BUZ1.2a:BT005_Z5",
        "D.BUZ1.2b:" } },
    { "BT_Leben_F.elmevex", new[] {
        // Aufwands- und Leistungsrechnung der Basisrente (015 BT_LebenDruck.AufwandsUndLeistungsrechnungBasisRente.cs): Name, Steuerdaten (ledig, Ehegatte), Steuerersparnis
        // je Jahr und gesamt (1: nicht steuerfinanziert, 2: steuerfinanziert), Versorgung im Alter je Berufsstand (B002F2.1-10),
        // Steuersatz, Break-Even-Point (2_F4.1) und Hinweis (161 B001F1d.1).
        "BT000F001:VN", "2_F1.1:BT002_F.Z5,Einkommen,BT002_F.Z8,SteuerwirksameBtrg,BT001_Z14,BT002_Z1,BT002_F.Z6",
        "2_F1b.1:BT002_F.Z5,2VP,Einkommen,BT002_F.Z8,SteuerwirksameBtrg,BT001_Z14,BT002_F.Z6", "2_F1a.1a:", "2_F1a.2a:",
        "2_F1a.1b:Jahr;Steuerersparnis;EBNachSteuer;Eigenbeitrag", "2_F1a.1c:Jahr;Steuerersparnis;EBNachSteuer;Eigenbeitrag",
        "2_F1a.2b:Jahr;Steuerersparnis;EBNachSteuer;SparOhne;SparBasis;BtrgBasis",
        "2_F1a.2c:Jahr;Steuerersparnis;EBNachSteuer;SparOhne;SparBasis;BtrgBasis",
        "B002F3.1:BT002_Z5,Proz", "2_F4.1:Endalter,Jahren,Nettobeitraege", "B001F1d.1:BT001_Z21,BT001_Z20" }.Concat(
        System.Linq.Enumerable.Range(1, 10).Select(i => "B002F2." + i + ":TextN,RenteGRV,RenteGRV_o,RenteZulage,GarRente,UebRente,GesVorSteuer,"
            + "EStG,Sozial,Netto,GesVorSteuer_o,EStG_o,Sozial_o,Netto_o,Sonst,Sonst_o,Privat,Privat_o,Betrieb,Betrieb_o,BT001_Z13")).ToArray() },
    { "BT_Leben_VVG.elmevex", new[] {
        "P_Kopf:Angebot,Produkt",
        "AV_Kopf:Angebot",
        "AV_AllgDa:TarName,VNName,VP1Name,VersBeg,BtrgAbl",
        "AV_Btrgb:TarifbbeitragText,Brutto,zw" } },
    { "BT_Kranken_Angebot.elmevex", new[] {
        "BT002A000:",
        "BT004A000:name",
        "BT004A001:nr,name",
        "BT005A000:geburtsdatum,geschlecht",
        "BT006A000:beruf,stellung",
        "BT007A000:bundesland",
        "BT008A000:",
        "BT009A000:vertragspartner",
        "BT010A000:rabattstufe,beginn",
        // Tariftabelle je Person (Kopf und Zeile: A000 Zusatz, A001 Reise, A002 Voll/Beihilfe, A003 mit Übertragungswerten),
        // Zuschlagsgrund und NPV-Hinweis.
        "BT013A000:zahlweise",
        "BT013A001:zahlweise",
        "BT013A002:zahlweise",
        "BT013A003:zahlweise",
        "BT014A000:Nr,Name",
        "BT015A000:TarifBeschreibung;AWV;Tarif;MtlEntlastung;Tagessatz;UmstellRabatt;BeitragMtl;GesZuschlag;RisZuschlag;GesamtMtl",
        "BT015A001:TarifBeschreibung;AWV;Tarif;MtlEntlastung;Tagessatz;UmstellRabatt;BeitragMtl;GesZuschlag;RisZuschlag;GesamtMtl",
        "BT015A002:TarifBeschreibung;AWV;Tarif;MtlEntlastung;Tagessatz;UmstellRabatt;BeitragMtl;GesZuschlag;RisZuschlag;GesamtMtl",
        "BT015A003:TarifBeschreibung;AWV;Tarif;MtlEntlastung;Tagessatz;UmstellRabatt;BeitragMtl;GesZuschlag;RisZuschlag;GesamtMtl",
        "BT016A000:leistung_mtl",
        "BT017A000:ZuschlagGrund",
        "BT020A000:zahlweise,Gesamt",
        "BT600A001:" } },
    { "BT_BavAnalyse.elmevex", new[] {
        "BAV_A006:BS0006",
        "002VT001a:AN_VB0001,BruttoIst,BruttoNE",
        "002VT001c:SummeSteuerIst,SummeSteuerNE,SummeSozIst,SummeSozNE,NettoIst,NettoNE",
        "002VT001f:AuszahlungIst,AuszahlungNE",
        "BAV_A008:Datum,BS0006",
        "BAV_A009a:NameAN,Gebdat,Steuerklasse,Bruttogehalt",
        "BAV_A009d:Steuersumme,SummeSVAbzuege,SummeNetto,bav,Auszahlung",
        "BAV_A010:AN_VB0001,Betrag,SparGesAN,SparGesAG,SparAG" } },
    { "Analyse.elmevex", new[] {
        "Deckblatt:Anrede,VNName,VNStrasse,VNOrt,Datum,Zusatz,VNTelefon,NLDName,NLDAdr",
        "Vorwort:Anrede",
        "InhVerz1:",
        "InhVerz2:Nr,von,Seitenname",
        "InhVerz3:Nr,von,Seitenname",
        "InhVerz4:Nr,von,Seitenname",
        "Banner:Nummer,Text",
        "Grund1.1:Vorname1,Name1,Geschlecht1,Gebdat1,Anschrift1,Anschrift1b,Bundesland1,Vorname2,Name2,Geschlecht2,Gebdat2,Anschrift2,Anschrift2b,Bundesland2,Famstand1,Famstand2,Beruf1,Stellung1,Freizeit2,Beruf2,Stellung2,Arbeitgeber1,Arbeitgeber2,EMail1,EMail2,Fax1,Fax2,Mobilnummer1,Mobilnummer2,Telefon1,Telefon2",
        "Grund1.2:Vorname1,Name1,Geschlecht1,Gebdat1,Anschrift1,Anschrift1b,Bundesland1,Famstand1,Beruf1,Stellung1,EMail1,Fax1,Mobilnummer1,Telefon1,Freizeit1,Arbeitgeber1",
        "Grund2:",
        "Grund2b:Nr1,Name1,Vorname1,Geschlecht1,Gebdat1,Taetig1,Zuordnung1,Notiz1,Nr2,Name2,Vorname2,Geschlecht2,Gebdat2,Taetig2,Zuordnung2,Notiz2,Nr3,Name3,Vorname3,Geschlecht3,Gebdat3,Taetig3,Zuordnung3,Notiz3",
        "Grund2c:Nr1,Name1,Vorname1,Geschlecht1,Gebdat1,Taetig1,Zuordnung1,Notiz1,Nr2,Name2,Vorname2,Geschlecht2,Gebdat2,Taetig2,Zuordnung2,Notiz2",
        "Grund2d:Nr1,Name1,Vorname1,Geschlecht1,Gebdat1,Taetig1,Zuordnung1,Notiz1",
        "Grund3.1:Netto1,Einnahmen,Nummer,EinkommenTxtK,Netto2,EinkommenTxtP,KiGeld1,SonstEin1,SonstEin2,eins,zwei,drei",
        "Grund3.2:VBeitrag,Miete,LUnterhalt,SonstigeAusgaben,Hausgeld,Strom,Wasser,Heizung,Abfall,Grundsteuer,Telefon,GEZ,Freizeit,Mobilitaet,Urlaub,Darlehen,Baufinanzierung,KFZfinanzierung,KFZleasing,KKredit,KSonstKredit,Ausgaben,Verfuegbar,vier",
        "Grund3a:TextSoz,eins",
        "Grund3b:TextSoz,eins",
        "Grund3c:zwei",
        "Grund3d:drei,TextPKV",
        "Grund4:Nummer,Wohnung,Typ,Flaeche,Oeltank,Liter,NeubauGeplant,ImJahr,Bausumme",
        "Grund5:Nummer,Immobilie,Fahrzeug,Tier,Boot,Jagd,Kunde,HobbyKunde,Partner,HobbyPartner",
        "Situa_2.a:Nummer",
        "Situa_2.b:Versorgung",
        "Situa_2.c:Ziel,KZAlter,hoch,hoch1,hoch2,KZAlter2",
        "Situa_2.d:VersText,KVVAlter",
        "Situa_2.e:Luecke,KLAlter",
        "Situa_2.f:Luecke",
        "Dia_Ex_1:BT006A000_Z01,BT006A000_Z02,BT006A000_Z03,BT006A000_Z04,BT006A000_Z05,BT006A000_Z06,BT006A000_Z07",
        "Dia_Ex_2:BT006A000_Z01,BT006A000_Z02,BT006A000_Z03,BT006A000_Z04,BT006A000_Z05",
        "Dia_ExB1:BT006A000_Z01,BT006A000_Z04,BT006A000_Z05,BT006A000_Z06,BT006A000_Z07",
        "Dia_ExB2:BT006A000_Z01,BT006A000_Z04,BT006A000_Z05",
        "Dia_Alter:BT006A000_Z01,BT006A000_Z02,BT006A000_Z03",
        "Situatio4:Hoch2,TextWegenBerechnung",
        "HinwZeitS:",
        "AmpelnUeb:VersArt",
        "AmpelnZei:Versicherung,TextG,Text2,TextR,VertragVorhanden,Text3",
        "AmpelnZ2:Versicherung,VertragVorhanden,TextG,Text2,TextR,Text3",
        // Kapitel 4 RundumSchutz mobil (104 BT_AnalyseDruck.RundumSchutz.cs): Spartenkopf, Vertrag (Kfz, Rechtsschutz, Unfall) oder keiner,
        // Statusampel; Vertrag, KeinAbsic und AmpelText auch in den Kapiteln 5-7.
        "KFZ-Auto:Nummer,Nummer2", "KFZ-Oldie:Nummer,Nummer2", "KFZ-Moped:Nummer,Nummer2", "KFZ-MRad:Nummer,Nummer2", "Rechtssch:Nummer,Nummer2",
        "AbsichKFZ:arttext,KBeitrag,KZahlweise,KBeginn,KEnde,KGesellschaft,KVSNR,KKennzeichen,KVSArt,KNotiz,KGAP,KSelbstTK,KSelbstVK,KEZ,KZVN,KKMJahr,KSFRVK,KSFRKH,KHSN,KTSN,Nummer",
        "AbsichRis:arttext,KBeitrag,KZahlweise,KBeginn,KEnde,KGesellschaft,KVSNR,KText,KNotiz,KVSumme,KGefahren,KWohnfläche,KBaujahr,Vorgabeart,KGebäudewert,Was,Nummer",
        "KeinAbsic:Nummer",
        "AmpelText:Versicherung,Text2,TextR,TextG,Text3,Nummer",
        "Unfall:Nummer,Nummer1",
        "AbsichUnf:KBeitrag,KZahlweise,KEnde,KGesellschaft,KVSNR,KLeistung,KInvalid,KRente,UnfProz,KTod,KAss,KNotiz,KKosOp,KUnfallTG,KUnfallKHT,KBeginn,Nummer",
        // Kapitel 5 Existenzsicherheit (.18.cs): Haftpflicht-Sparten, Krankentagegeld, Pflege, BU und Hinterbliebene (Beamte _B/B1, öffentlicher Dienst Ö/Oed).
        "Haftpflic:Nummer,Nummer2", "HausGrund:Nummer,Nummer2", "Oeltank:Nummer,Nummer2", "Bauherren:Nummer,Nummer2", "DienstH:Nummer,Nummer2",
        "VermHaft:Nummer,Nummer2", "PferdHaft:Nummer,Nummer2", "TierHaft:Nummer,Nummer2", "JagdHaft:Nummer,Nummer2", "Wasserspo:Nummer,Nummer2",
        "KTG:Brutto,Netto,KTG,PKTG,Luecke,Nummer,Nummer2",
        "Pflege:PFBrutto,PFGesetzlich,PFPrivat,PFGesamt,Nummer,Nummer2",
        "AbsichKV:KGesellschaft,KVersArt,KVNummer,Tarifart,KTarifArt,KBeitrag,KZahlweise,KNotiz,KSelbstBet,KAblauf,KBeginn,KPflegeBahr,KTod,KPflegerente,KTagegeldWoche,Tagegeldart,KTagegeld,Nummer",
        "BU-EU:Nummer,Nummer1", "BU-EU_B:Nummer,Nummer1", "BU-EU_Ö:Nummer,Nummer1",
        "AbsichBU:GRenteNS,RVNS,BAVNS,EinkVS,EinkNS,wie,GRenteVS,GRenteVSOed,GRenteNSOed,RVVS,BAVVS,SummeVS,SummeNS,Bruttoluecke,Luecke,Nummer",
        "AbsBUB1:GRenteNS,RVNS,BAVNS,EinkVS,EinkNS,wie,GRenteVS,GRenteVSOed,GRenteNSOed,RVVS,BAVVS,SummeVS,SummeNS,Bruttoluecke,Luecke,Nummer",
        "AbsBUOed:GRenteNS,RVNS,BAVNS,EinkVS,EinkNS,wie,GRenteVS,GRenteVSOed,GRenteNSOed,RVVS,BAVVS,SummeVS,SummeNS,Bruttoluecke,Luecke,Nummer",
        "AbsichBU2:BUText,KBeitrag,KZahlweise,KBeginn,KEnde,KGesellschaft,KVSNR,KNotiz,KDD,KBuz,bisBuz",
        "Tod:Nummer,Nummer1", "TodBeam:Nummer,Nummer1",
        "AbsichTod:EinkVS,EinkVS2,Stern3,wie,wie2,bei,GRenteVS,GRenteVSOed,GRenteVS2,RVVS,BAVVS,SummeVS,Luecke,Nummer",
        "AbsTodB1:EinkVS,EinkVS2,Stern3,wie,wie2,bei,GRenteVS,GRenteVSOed,GRenteVS2,RVVS,BAVVS,SummeVS,Luecke,Nummer",
        "AbsTodOed:EinkVS,EinkVS2,Stern3,wie,wie2,bei,GRenteVS,GRenteVSOed,GRenteVS2,RVVS,BAVVS,SummeVS,Luecke,Nummer",
        "Abs_Tod2:TodText,KBeitrag,KZahlweise,KBeginn,KEnde,KGesellschaft,KVSNR,KNotiz,KTod,bisTod",
        // Kapitel 6 Schutz für Hab und Gut (.19.cs): Sparten, ohne Empfehlung KeineInfo.
        "Hausrat:Nummer,Nummer2", "Glas:Nummer,Nummer2", "Wohngeb:Nummer,Nummer2", "Schmuck:Nummer,Nummer2", "Gepaeck:Nummer,Nummer2", "Musik:Nummer,Nummer2",
        "GebGlas:Nummer,Nummer2", "FeuerRoh:Nummer,Nummer2", "Bauleist:Nummer,Nummer2", "WasserK:Nummer,Nummer2", "Pferde:Nummer,Nummer2",
        "KeineInfo:",
        // Kapitel 7 Zukunftssicherheit (.20.cs): Altersrente (Beamte B, öffentlicher Dienst Ö), gesetzliche Rente/Pension, Zusatzversorgung
        // öffentlicher Dienst, Vorsorgeformen mit Verträgen, Krankenversicherung, Vermögen.
        "AlterSic1:Nummer1,Nummer2,Nummer3,EinkVS,EinkNS,RenAlt,Wunsch,zwei,wie,GRenteVS,ZusatzOedVS,ZusatzOedNS,bAVVS,bAVNS,GRenteNS,RVVS,RVNS,RiesterVS,RiesterNS,BasisVS,BasisNS,SummeRenteVS,SummeRenteNS,dreia,drei",
        "AlterSicB:Nummer1,Nummer2,Nummer3,EinkVS,EinkNS,RenAlt,Wunsch,zwei,wie,GRenteVS,ZusatzOedVS,ZusatzOedNS,bAVVS,bAVNS,GRenteNS,RVVS,RVNS,RiesterVS,RiesterNS,BasisVS,BasisNS,SummeRenteVS,SummeRenteNS,dreia,drei",
        "AlterSicÖ:Nummer1,Nummer2,Nummer3,EinkVS,EinkNS,RenAlt,Wunsch,zwei,wie,GRenteVS,ZusatzOedVS,ZusatzOedNS,bAVVS,bAVNS,GRenteNS,RVVS,RVNS,RiesterVS,RiesterNS,BasisVS,BasisNS,SummeRenteVS,SummeRenteNS,dreia,drei",
        "AlterSic2:LueckeBrutto,LueckeNetto,Lueckentext", "AlterSic3:Lueckentext", "AlterSic4:Grundlage",
        "AlterSic5:Stand", "AltFussB:Stand", "AlterSic8:", "AlterSic7:drei,Rente", "AlterSic6:",
        "GesetzRen:Nummer,Nummer1", "Pension:Nummer,Nummer1",
        "AbsicGRV1:Nummer,zusaetzliche,Stern0,KAltRente,Datum,KAnwRente,KVErwRente,KHErwRente,Stern,Stern2",
        "AbsGRVB1:Nummer,zusaetzliche,Stern0,KAltRente,Datum,KAnwRente,KVErwRente,KHErwRente,Stern,Stern2",
        "AbsicGRV2:KGWiRente,Wtext,Stern2a", "AbsicGRV3:KKWiRente,Stern2a", "AbsicGRV4:KHWRente,Stern2a,Htext",
        "AbsGRVB2:", "AbsicGRV5:Stand", "AbsicGRV6:Stern2b", "EWaisenB:", "ErlWaisen:",
        "ZusatzÖd1:Nummer,Nummer1", "AbsicGRV7:",
        "bAV:Stand,BBG1,Nummer,Nummer1",
        "Basis:Max,MaxSingle,BasisJahr,BasisProz,MaxBasis1,MaxBasis2,BasisProzRente,Hoechst,Nummer,Nummer1",
        "Riester:LDauer,Zulagen,GRVPension,Nummer,Nummer1", "PrivateV:Nummer,Nummer1",
        "AbsichBAV:KGesellschaft,KVSNR,KWeg,KForm,KBeitrag,KZahlweise,KNotiz,KTod,bisTod,KBUZ,bisInv,KAlter,bisErl,KAGBtrg,Nummer",
        "AbsichAlt:KBeitrag,KZahlweise,KBeginn,KEnde,KGesellschaft,KVSNR,KNotiz,KTod,bisTod,KBuz,bisBuz,KAlter,bis,Nummer",
        "VollNBG:ZusatzBtrg,Nummer,Nummer2", "VollFremd:ZusatzBtrg,Nummer,Nummer2", "Zahnersat:ZusatzBtrg,Nummer,Nummer2",
        "Stationae:ZusatzBtrg,Nummer,Nummer2", "Vorsorge:ZusatzBtrg,Nummer,Nummer2", "KHTG:ZusatzBtrg,Nummer,Nummer2",
        "Ausland:ZusatzBtrg,Nummer,Nummer2", "WechselKV:ZusatzBtrg,Nummer,Nummer2", "ZusatzBtr:ZusatzBtrg,Nummer,Nummer2",
        "Sparbuch:Nummer,Nummer2", "Fondsspar:Nummer,Nummer2", "Bankspar:Nummer,Nummer2", "Bauspar:Nummer,Nummer2", "VWLspar:Nummer,Nummer2",
        "SoVermoe:Nummer,Nummer2,Text", "SonstVer2:Nummer,SonstVersText",
        "AbsichVer:KBeitrag,KZahlweise,KBeginn,KEnde,KGesellschaft,KVSumme,KNotiz,KVSNR,SumText,VertragsnummerTxt,Nummer",
        // Kapitel 8 Allgemeine Hinweise (.7.cs).
        "AllgHinw:Versionsnummer" } },
};

foreach (var datei in dateien)
{
    string pfad = Path.Combine(ordner, datei.Key);
    File.WriteAllBytes(pfad, new byte[0]);
    var elmevex = new btRepElmevexNet(pfad, (int)btRepElmevexNet.ELMEVEX_NEW);
    uint id = 0;
    foreach (string baustein in datei.Value)
    {
        string[] teile = baustein.Split(':');
        string[] variablen = teile[1].Length > 0 ? teile[1].Split(',', ';') : new string[0];
        bool zeile = teile[1].Contains(";");
        var gruppe = new btGruppeNet(new btRepStdNet.zPointNet(0, 0), new btRepStdNet.zDimensionNet(1700, 10 + 50 * (zeile ? 2 : variablen.Length + 1)));
        gruppe.VarAdd(++id, teile[0]);
        // Ein Wort genau im Ursprung verschiebt der Druck nicht mit der Gruppe (btWortNet.Move), daher 10 tiefer.
        var titel = new btWortNet(new btRepStdNet.zPointNet(0, 10), 1700, 50, teile[0], btWortNet.TW_STANDARD);
        titel.Schrift("Arial", 10, 0, 0, 0);
        gruppe.AppendObj(titel);
        for (int i = 0; i < variablen.Length; i++)
        {
            var wort = zeile ? new btWortNet(new btRepStdNet.zPointNet(170 * i, 60), 170, 50, variablen[i], btWortNet.TW_STANDARD)
                : new btWortNet(new btRepStdNet.zPointNet(0, 10 + 50 * (i + 1)), 1700, 50, variablen[i], btWortNet.TW_STANDARD);
            wort.Schrift("Arial", 10, 0, 0, 0);
            wort.VarAdd((uint)(i + 1), variablen[i]);
            gruppe.AppendObj(wort);
        }
        elmevex.ObjAppend(gruppe);
    }
    elmevex.Save();
    elmevex.Close();
    Console.WriteLine(pfad + ": " + datei.Value.Length + " Bausteine");
}

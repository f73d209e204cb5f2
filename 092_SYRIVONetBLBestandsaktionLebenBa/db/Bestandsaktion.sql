-- Database of the portfolio actions (SQL Server), read and written by BT_BestandsaktionMelleNortenbankDatenService (092)
-- and DatenBestandsAktionLebenHelper (115): prior-contract data, processing states, calculator mapping.
-- LebenBestandsaktionRechnerMapping holds sample rows only: the assignments the multi-offer program lists
-- (074 IstInAusschlussliste), NavigationsPunkt the navigation key of D's calculator (114 D.BlInfo.cs). spINSERT_VORVERTRAG is the INSERT it performs.
CREATE TABLE [LebenbestandsaktionenVorvertragsdaten] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [KundensatzId] varchar(50),
    [Vorvertragsnummer] varchar(50), [Betreuungsnummer] varchar(50), [Aktionsnummer] varchar(50), [Tarifstring] varchar(255),
    [Bruttobeitrag] varchar(50), [Nettobeitrag] varchar(50), [Zahlweise] varchar(50), [Teilbetrag_BUZ] varchar(50), [Vorvertragsstatus] varchar(50),
    [Beginn_Datum] varchar(50), [Ablauf_Datum] varchar(50), [Dynamik_Prozentwert] varchar(50), [Dynamik_ADG_Text] varchar(255),
    [Versicherungssumme] varchar(50), [BU_Jahresrente] varchar(50), [BU_Endalter] varchar(50), [HV_Endalter] varchar(50), [Endalter] varchar(50),
    [MedZuschlag] varchar(50), [Klausel] varchar(255), [Anzahl_Kinder] varchar(50), [Jahr_Zulagenbeantragung_1] varchar(50),
    [Jahr_Zulagenbeantragung_2] varchar(50), [Dauerzulageantrag_liegt_vor] varchar(50), [Grundzulage_gewaehrt_1] varchar(50),
    [Grundzulage_gewaehrt_2] varchar(50), [Kinderzulage_gewaehrt_1] varchar(50), [Kinderzulage_gewaehrt_2] varchar(50), [Zulage_Anteilig] varchar(50),
    [Avwl] varchar(50), [Ueberschuss_Schluessel] varchar(50), [Deckstock_Schluessel] varchar(50), [Fondsgar_Schluessel] varchar(50),
    [Anzahl_Riestervertraege] varchar(50), [Ursprung_Schluessel] varchar(50), [Versart_Schluessel] varchar(50), [Dauer_Antrag_Ab] varchar(50),
    [LetzteAenderung] datetime DEFAULT (getdate()), [GesamtJahresBruttoBeitrag] varchar(50))
GO
CREATE TABLE [LebenbestandsaktionenVerarbeitungsdaten] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Berechungsdurchlauf] varchar(100),
    [Typ] varchar(100), [Daten] nvarchar(max), [LetzteAenderung] datetime DEFAULT (getdate()))
GO
CREATE TABLE [LebenBestandsaktionRechnerMapping] ([Name] varchar(100) NOT NULL PRIMARY KEY, [Anzeigename] varchar(255), [Mapping] nvarchar(max),
    [Beschreibung] nvarchar(max), [NavigationsPunkt] varchar(255), [Aktiv] bit)
GO
INSERT INTO [LebenBestandsaktionRechnerMapping] ([Name], [Anzeigename], [Mapping], [Beschreibung], [NavigationsPunkt], [Aktiv]) VALUES
    ('Berufsunfaehigkeit', 'Berufsunfähigkeit', 'Berufsunfaehigkeit', 'Bestandsaktion Berufsunfähigkeit', 'SL_BU', 1),
    ('PrivatRente', 'Private Rente', 'PrivatRente', 'Bestandsaktion Private Rente', 'SL_PrivateRente', 1),
    ('Alt', 'Altes Mapping', 'Alt', 'nicht mehr aktiv', 'SL_BU', 0)
GO
CREATE PROCEDURE [spINSERT_VORVERTRAG]
    @KundensatzId varchar(255), @Vorvertragsnummer varchar(255), @Betreuungsnummer varchar(255), @Aktionsnummer varchar(255), @Tarifstring varchar(255), @Bruttobeitrag varchar(255),
    @Nettobeitrag varchar(255), @Zahlweise varchar(255), @Teilbetrag_BUZ varchar(255), @Vorvertragsstatus varchar(255), @Beginn_Datum varchar(255), @Ablauf_Datum varchar(255),
    @Dynamik_Prozentwert varchar(255), @Dynamik_ADG_Text varchar(255), @Versicherungssumme varchar(255), @BU_Jahresrente varchar(255), @BU_Endalter varchar(255), @HV_Endalter varchar(255),
    @MedZuschlag varchar(255), @Klausel varchar(255), @Anzahl_Kinder varchar(255), @Jahr_Zulagenbeantragung_1 varchar(255), @Jahr_Zulagenbeantragung_2 varchar(255), @Dauerzulageantrag_liegt_vor varchar(255),
    @Grundzulage_gewaehrt_1 varchar(255), @Grundzulage_gewaehrt_2 varchar(255), @Kinderzulage_gewaehrt_1 varchar(255), @Kinderzulage_gewaehrt_2 varchar(255), @Zulage_Anteilig varchar(255), @Avwl varchar(255),
    @Ueberschuss_Schluessel varchar(255), @Deckstock_Schluessel varchar(255), @Fondsgar_Schluessel varchar(255), @Anzahl_Riestervertraege varchar(255), @Ursprung_Schluessel varchar(255), @Versart_Schluessel varchar(255),
    @Dauer_Antrag_Ab varchar(255), @GesamtJahresBruttoBeitrag varchar(255)
AS
INSERT INTO [LebenbestandsaktionenVorvertragsdaten] ([KundensatzId], [Vorvertragsnummer], [Betreuungsnummer], [Aktionsnummer], [Tarifstring],
    [Bruttobeitrag], [Nettobeitrag], [Zahlweise], [Teilbetrag_BUZ], [Vorvertragsstatus], [Beginn_Datum], [Ablauf_Datum], [Dynamik_Prozentwert],
    [Dynamik_ADG_Text], [Versicherungssumme], [BU_Jahresrente], [BU_Endalter], [HV_Endalter], [MedZuschlag], [Klausel], [Anzahl_Kinder],
    [Jahr_Zulagenbeantragung_1], [Jahr_Zulagenbeantragung_2], [Dauerzulageantrag_liegt_vor], [Grundzulage_gewaehrt_1], [Grundzulage_gewaehrt_2],
    [Kinderzulage_gewaehrt_1], [Kinderzulage_gewaehrt_2], [Zulage_Anteilig], [Avwl], [Ueberschuss_Schluessel], [Deckstock_Schluessel],
    [Fondsgar_Schluessel], [Anzahl_Riestervertraege], [Ursprung_Schluessel], [Versart_Schluessel], [Dauer_Antrag_Ab], [GesamtJahresBruttoBeitrag])
VALUES (@KundensatzId, @Vorvertragsnummer, @Betreuungsnummer, @Aktionsnummer, @Tarifstring,
    @Bruttobeitrag, @Nettobeitrag, @Zahlweise, @Teilbetrag_BUZ, @Vorvertragsstatus, @Beginn_Datum, @Ablauf_Datum, @Dynamik_Prozentwert,
    @Dynamik_ADG_Text, @Versicherungssumme, @BU_Jahresrente, @BU_Endalter, @HV_Endalter, @MedZuschlag, @Klausel, @Anzahl_Kinder,
    @Jahr_Zulagenbeantragung_1, @Jahr_Zulagenbeantragung_2, @Dauerzulageantrag_liegt_vor, @Grundzulage_gewaehrt_1, @Grundzulage_gewaehrt_2,
    @Kinderzulage_gewaehrt_1, @Kinderzulage_gewaehrt_2, @Zulage_Anteilig, @Avwl, @Ueberschuss_Schluessel, @Deckstock_Schluessel,
    @Fondsgar_Schluessel, @Anzahl_Riestervertraege, @Ursprung_Schluessel, @Versart_Schluessel, @Dauer_Antrag_Ab, @GesamtJahresBruttoBeitrag)
GO

-- Database TarifrechnerOBRENIX (SQL Server), connection string "TarifrechnerOBRENIXEntitäten" (EF model of 059):
-- premium tables of the property/casualty tariff calculator (130), its keys (companies, premium sets, tariff years,
-- generations, variants), the motor control and base-premium tables and the calculator's exception log.
-- The tables the calculator only reads hold sample data.
CREATE TABLE [BEITRAG] (
  [KG] int NOT NULL,
  [BTRSET] int NOT NULL,
  [TARIFJAHR] int NOT NULL,
  [GUELTIGAB] datetime NOT NULL,
  [VARIANTE] int NOT NULL,
  [GRUPPE] int NOT NULL,
  [UNTERGRUPPE] int NOT NULL,
  [ELEMENTID] int NOT NULL,
  [BEITRAGSSATZ_IN_EURO] float NOT NULL,
  [BEITRAGSSATZ_IN_PROMILLE] float NOT NULL,
  [MINDESTBEITRAG_IN_EURO] float NOT NULL,
  [MAXIMALBEITRAG_IN_EURO] float NOT NULL,
  [ERLAEUTERUNG] nvarchar(max) NULL,
  [FAKTOR] float NOT NULL,
  PRIMARY KEY ([KG], [BTRSET], [TARIFJAHR], [GUELTIGAB], [VARIANTE], [GRUPPE], [UNTERGRUPPE], [ELEMENTID]))
GO
CREATE TABLE [BEITRAGSSET] (
  [ID] int NOT NULL,
  [BESCHREIBUNG] nvarchar(max) NULL,
  PRIMARY KEY ([ID]))
GO
CREATE TABLE [KONZERNGESELLSCHAFT] (
  [ID] int NOT NULL,
  [BESCHREIBUNG] nvarchar(max) NULL,
  PRIMARY KEY ([ID]))
GO
CREATE TABLE [TARIFGENERATION] (
  [DATUM] datetime NOT NULL,
  PRIMARY KEY ([DATUM]))
GO
CREATE TABLE [TARIFJAHR] (
  [JAHR] int NOT NULL,
  PRIMARY KEY ([JAHR]))
GO
CREATE TABLE [KFZ_GRUNDBEITRAG] (
  [BTRSET] int NOT NULL,
  [TARIFJAHR] int NOT NULL,
  [WKZ] int NOT NULL,
  [KG] int NOT NULL,
  [GUELTIGAB] datetime NOT NULL,
  [VARIANTE] int NOT NULL,
  [MERKMAL_VON] int NOT NULL,
  [MERKMAL_BIS] int NOT NULL,
  [KILOMETERKLASSE] int NOT NULL,
  [REGIONALKLASSE] int NOT NULL,
  [DECKUNGSART] int NOT NULL,
  [BEITRAGSSATZ_IN_EURO] float NOT NULL,
  PRIMARY KEY ([BTRSET], [TARIFJAHR], [WKZ], [KG], [GUELTIGAB], [VARIANTE], [MERKMAL_VON], [MERKMAL_BIS], [KILOMETERKLASSE], [REGIONALKLASSE], [DECKUNGSART]))
GO
CREATE TABLE [TARIFVARIANTE] (
  [ID] int NOT NULL,
  [BESCHREIBUNG] nvarchar(max) NULL,
  PRIMARY KEY ([ID]))
GO
CREATE TABLE [KFZ_STEUERUNGSTABELLE] (
  [TARIFJAHR] int NOT NULL,
  [GRUPPE] int NOT NULL,
  [BTRSET] int NOT NULL,
  [FAHRZEUGART] nvarchar(max) NOT NULL,
  [FAHRZEUGVERWENDUNG] nvarchar(max) NOT NULL,
  [WKZ] int NULL,
  [WKZ_GRUNDBEITRAG] int NULL,
  [UNTERGRUPPE_KIU] int NULL,
  [TYP_BERECHNUNG_GB] int NULL,
  PRIMARY KEY ([TARIFJAHR], [GRUPPE], [BTRSET], [FAHRZEUGART], [FAHRZEUGVERWENDUNG]))
GO
CREATE TABLE [EXCEPTION_LOG] (
  [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [ERSTELLUNGZEITPUNKT] datetime NOT NULL,
  [BENUTZER] nvarchar(max) NULL,
  [SERVER] nvarchar(max) NULL,
  [FEHLERMELDUNG] nvarchar(max) NULL,
  [STACKTRACE] nvarchar(max) NULL,
  [BIPRO_XML] nvarchar(max) NULL,
  [FEHLERTYP] nvarchar(max) NULL)
GO
INSERT INTO [KONZERNGESELLSCHAFT] ([ID], [BESCHREIBUNG]) VALUES (1, 'Torrania'), (2, 'Familienschutz (FA-Tablet)')
GO
INSERT INTO [BEITRAGSSET] ([ID], [BESCHREIBUNG]) VALUES (77, 'Verkehrsrechtsschutz Torrania'), (34, 'Unfall Torrania'), (130, 'Hausrat'), (65, 'Privathaftpflicht Familienschutz'), (66, 'Hundehaftpflicht Familienschutz'), (41, 'Unfall Familienschutz')
GO
INSERT INTO [TARIFJAHR] ([JAHR]) VALUES (201604), (201501)
GO
INSERT INTO [TARIFGENERATION] ([DATUM]) VALUES ('2016-04-15T00:00:00.000'), ('2015-01-01T00:00:00.000')
GO
INSERT INTO [TARIFVARIANTE] ([ID], [BESCHREIBUNG]) VALUES (0, 'Grundtarif')
GO
INSERT INTO [BEITRAG] ([KG], [BTRSET], [TARIFJAHR], [GUELTIGAB], [VARIANTE], [GRUPPE], [UNTERGRUPPE], [ELEMENTID], [BEITRAGSSATZ_IN_EURO], [BEITRAGSSATZ_IN_PROMILLE], [MINDESTBEITRAG_IN_EURO], [MAXIMALBEITRAG_IN_EURO], [ERLAEUTERUNG], [FAKTOR]) VALUES
  (1, 77, 201604, '2016-04-15T00:00:00.000', 0, 0, 0, 1011000, 59.5, 0, 0, 0, 'Grundbeitrag ein Motorrad', 1),
  (1, 77, 201604, '2016-04-15T00:00:00.000', 0, 0, 1, 1011000, 89.25, 0, 0, 0, 'Grundbeitrag zwei bis fünf Motorräder', 1)
GO
INSERT INTO [BEITRAG] ([KG], [BTRSET], [TARIFJAHR], [GUELTIGAB], [VARIANTE], [GRUPPE], [UNTERGRUPPE], [ELEMENTID], [BEITRAGSSATZ_IN_EURO], [BEITRAGSSATZ_IN_PROMILLE], [MINDESTBEITRAG_IN_EURO], [MAXIMALBEITRAG_IN_EURO], [ERLAEUTERUNG], [FAKTOR]) VALUES
  (1, 34, 201604, '2016-04-15T00:00:00.000', 0, 99, 1, 5040000, 6.5, 0, 0, 0, 'Unfall Torrania Basis, Monatsbeitrag Gefahrengruppe A (Büro)', 1),
  (1, 34, 201604, '2016-04-15T00:00:00.000', 0, 99, 2, 5040000, 9.75, 0, 0, 0, 'Unfall Torrania Basis, Monatsbeitrag Gefahrengruppe B (Handwerk)', 1)
GO
INSERT INTO [BEITRAG] ([KG], [BTRSET], [TARIFJAHR], [GUELTIGAB], [VARIANTE], [GRUPPE], [UNTERGRUPPE], [ELEMENTID], [BEITRAGSSATZ_IN_EURO], [BEITRAGSSATZ_IN_PROMILLE], [MINDESTBEITRAG_IN_EURO], [MAXIMALBEITRAG_IN_EURO], [ERLAEUTERUNG], [FAKTOR]) VALUES
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 0, 1001001, 0, 0.1, 0, 0, 'Hausrat FA Basisschutz Tarifzone 1, Promille je Monat', 1000),
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 0, 1001002, 0, 0.12, 0, 0, 'Hausrat FA Basisschutz Tarifzone 2, Promille je Monat', 1000),
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 0, 1001003, 0, 0.15, 0, 0, 'Hausrat FA Basisschutz Tarifzone 3, Promille je Monat', 1000),
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 0, 1001004, 0, 0.2, 0, 0, 'Hausrat FA Basisschutz Tarifzone 4, Promille je Monat', 1000),
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 2, 1001001, 0, 0.09, 0, 0, 'Hausrat FA Basisschutz Tarifzone 1, Laufzeit 3 Jahre, Promille je Monat', 1000),
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 2, 1001002, 0, 0.11, 0, 0, 'Hausrat FA Basisschutz Tarifzone 2, Laufzeit 3 Jahre, Promille je Monat', 1000),
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 2, 1001003, 0, 0.14, 0, 0, 'Hausrat FA Basisschutz Tarifzone 3, Laufzeit 3 Jahre, Promille je Monat', 1000),
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 2, 1001004, 0, 0.18, 0, 0, 'Hausrat FA Basisschutz Tarifzone 4, Laufzeit 3 Jahre, Promille je Monat', 1000),
  (2, 130, 201501, '2015-01-01T00:00:00.000', 0, 0, 0, 1000000, 0, 0, 0, 0, 'Hausrat FA Kostenfaktor', 1)
GO
INSERT INTO [BEITRAG] ([KG], [BTRSET], [TARIFJAHR], [GUELTIGAB], [VARIANTE], [GRUPPE], [UNTERGRUPPE], [ELEMENTID], [BEITRAGSSATZ_IN_EURO], [BEITRAGSSATZ_IN_PROMILLE], [MINDESTBEITRAG_IN_EURO], [MAXIMALBEITRAG_IN_EURO], [ERLAEUTERUNG], [FAKTOR]) VALUES
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 2, 0, 3001001, 4, 0, 0, 0, 'Privathaftpflicht FA Kompakt, Single ohne Kinder, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 3, 0, 3001001, 5.5, 0, 0, 0, 'Privathaftpflicht FA Komfort, Single ohne Kinder, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 2, 0, 3001002, 5, 0, 0, 0, 'Privathaftpflicht FA Kompakt, Partner ohne Kinder, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 3, 0, 3001002, 6.5, 0, 0, 0, 'Privathaftpflicht FA Komfort, Partner ohne Kinder, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 2, 0, 3001003, 5, 0, 0, 0, 'Privathaftpflicht FA Kompakt, Alleinerziehend, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 3, 0, 3001003, 6.5, 0, 0, 0, 'Privathaftpflicht FA Komfort, Alleinerziehend, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 2, 0, 3001004, 6, 0, 0, 0, 'Privathaftpflicht FA Kompakt, Familie, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 3, 0, 3001004, 7.5, 0, 0, 0, 'Privathaftpflicht FA Komfort, Familie, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 2, 2, 3001001, 3.6, 0, 0, 0, 'Privathaftpflicht FA Kompakt, Single ohne Kinder, Laufzeit 3 Jahre, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 3, 2, 3001001, 5, 0, 0, 0, 'Privathaftpflicht FA Komfort, Single ohne Kinder, Laufzeit 3 Jahre, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 2, 2, 3001002, 4.5, 0, 0, 0, 'Privathaftpflicht FA Kompakt, Partner ohne Kinder, Laufzeit 3 Jahre, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 3, 2, 3001002, 5.9, 0, 0, 0, 'Privathaftpflicht FA Komfort, Partner ohne Kinder, Laufzeit 3 Jahre, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 2, 2, 3001003, 4.5, 0, 0, 0, 'Privathaftpflicht FA Kompakt, Alleinerziehend, Laufzeit 3 Jahre, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 3, 2, 3001003, 5.9, 0, 0, 0, 'Privathaftpflicht FA Komfort, Alleinerziehend, Laufzeit 3 Jahre, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 2, 2, 3001004, 5.4, 0, 0, 0, 'Privathaftpflicht FA Kompakt, Familie, Laufzeit 3 Jahre, Monatsbeitrag', 1),
  (2, 65, 201501, '2015-01-01T00:00:00.000', 0, 3, 2, 3001004, 6.8, 0, 0, 0, 'Privathaftpflicht FA Komfort, Familie, Laufzeit 3 Jahre, Monatsbeitrag', 1)
GO
INSERT INTO [BEITRAG] ([KG], [BTRSET], [TARIFJAHR], [GUELTIGAB], [VARIANTE], [GRUPPE], [UNTERGRUPPE], [ELEMENTID], [BEITRAGSSATZ_IN_EURO], [BEITRAGSSATZ_IN_PROMILLE], [MINDESTBEITRAG_IN_EURO], [MAXIMALBEITRAG_IN_EURO], [ERLAEUTERUNG], [FAKTOR]) VALUES
  (2, 66, 201501, '2015-01-01T00:00:00.000', 0, 1, 0, 1001000, 3, 0, 0, 0, 'Hundehaftpflicht FA Kompakt, Monatsbeitrag je Hund', 1),
  (2, 66, 201501, '2015-01-01T00:00:00.000', 0, 2, 0, 1001000, 4, 0, 0, 0, 'Hundehaftpflicht FA Komfort, Monatsbeitrag je Hund', 1),
  (2, 66, 201501, '2015-01-01T00:00:00.000', 0, 1, 2, 1001000, 2.7, 0, 0, 0, 'Hundehaftpflicht FA Kompakt, Laufzeit 3 Jahre, Monatsbeitrag je Hund', 1),
  (2, 66, 201501, '2015-01-01T00:00:00.000', 0, 2, 2, 1001000, 3.6, 0, 0, 0, 'Hundehaftpflicht FA Komfort, Laufzeit 3 Jahre, Monatsbeitrag je Hund', 1)
GO
INSERT INTO [BEITRAG] ([KG], [BTRSET], [TARIFJAHR], [GUELTIGAB], [VARIANTE], [GRUPPE], [UNTERGRUPPE], [ELEMENTID], [BEITRAGSSATZ_IN_EURO], [BEITRAGSSATZ_IN_PROMILLE], [MINDESTBEITRAG_IN_EURO], [MAXIMALBEITRAG_IN_EURO], [ERLAEUTERUNG], [FAKTOR]) VALUES
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 25, 0, 5001000, 1, 0, 0, 0, 'Unfall FA Invaliditätsschutz Kinder 0 bis 15, Grundbeitrag je Monat', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 25, 0, 5101005, 0.05, 0, 0, 0, 'Unfall FA Invaliditätsschutz Kinder 0 bis 15, Monatsbeitrag je 1.000 EUR Invaliditätssumme', 1000),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 25, 0, 1000000, 0, 0, 0, 0, 'Unfall FA Kostenfaktor Kinder 0 bis 15', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 26, 0, 5001000, 1, 0, 0, 0, 'Unfall FA Invaliditätsschutz Erwachsene 16 bis 64, Grundbeitrag je Monat', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 26, 0, 5101005, 0.1, 0, 0, 0, 'Unfall FA Invaliditätsschutz Erwachsene 16 bis 64, Monatsbeitrag je 1.000 EUR Invaliditätssumme', 1000),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 26, 0, 1000000, 0, 0, 0, 0, 'Unfall FA Kostenfaktor Erwachsene 16 bis 64', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 8, 0, 5001000, 1.5, 0, 0, 0, 'Unfall FA Invaliditätsschutz Senioren 65 bis 79, Grundbeitrag je Monat', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 8, 0, 5101005, 0.2, 0, 0, 0, 'Unfall FA Invaliditätsschutz Senioren 65 bis 79, Monatsbeitrag je 1.000 EUR Invaliditätssumme', 1000),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 8, 0, 1000000, 0, 0, 0, 0, 'Unfall FA Kostenfaktor Senioren 65 bis 79', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 25, 2, 5001000, 1, 0, 0, 0, 'Unfall FA Invaliditätsschutz Kinder 0 bis 15, Laufzeit 3 Jahre, Grundbeitrag je Monat', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 25, 2, 5101005, 0.045, 0, 0, 0, 'Unfall FA Invaliditätsschutz Kinder 0 bis 15, Laufzeit 3 Jahre, Monatsbeitrag je 1.000 EUR Invaliditätssumme', 1000),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 25, 2, 1000000, 0, 0, 0, 0, 'Unfall FA Kostenfaktor Kinder 0 bis 15, Laufzeit 3 Jahre', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 26, 2, 5001000, 1, 0, 0, 0, 'Unfall FA Invaliditätsschutz Erwachsene 16 bis 64, Laufzeit 3 Jahre, Grundbeitrag je Monat', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 26, 2, 5101005, 0.09, 0, 0, 0, 'Unfall FA Invaliditätsschutz Erwachsene 16 bis 64, Laufzeit 3 Jahre, Monatsbeitrag je 1.000 EUR Invaliditätssumme', 1000),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 26, 2, 1000000, 0, 0, 0, 0, 'Unfall FA Kostenfaktor Erwachsene 16 bis 64, Laufzeit 3 Jahre', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 8, 2, 5001000, 1.5, 0, 0, 0, 'Unfall FA Invaliditätsschutz Senioren 65 bis 79, Laufzeit 3 Jahre, Grundbeitrag je Monat', 1),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 8, 2, 5101005, 0.18, 0, 0, 0, 'Unfall FA Invaliditätsschutz Senioren 65 bis 79, Laufzeit 3 Jahre, Monatsbeitrag je 1.000 EUR Invaliditätssumme', 1000),
  (2, 41, 201501, '2015-01-01T00:00:00.000', 0, 8, 2, 1000000, 0, 0, 0, 0, 'Unfall FA Kostenfaktor Senioren 65 bis 79, Laufzeit 3 Jahre', 1)
GO

-- Database TALNETIX_BL (SQL Server), connection string "TALNETIX_BLEntität" (EF model of 013): postal codes and
-- places, regional classes, vehicle types and type classes, makers, no-claims classes, districts, groups.
-- The code only reads these tables; the rows are sample data.
CREATE TABLE [HERSTELLER] (
  [Id] int NOT NULL,
  [Bezeichnung] nvarchar(max) NULL,
  [Reihenfolge] int NOT NULL,
  PRIMARY KEY ([Id]))
GO
CREATE TABLE [REGIONALKLASSE] (
  [Id] int NOT NULL,
  [Zbn] int NOT NULL,
  [Regionalklasse_kh] int NOT NULL,
  [Regionalklasse_tk] int NOT NULL,
  [Regionalklasse_vk] int NOT NULL,
  [Ab_tarifjahr] int NOT NULL,
  [Wkz] int NOT NULL,
  PRIMARY KEY ([Id]))
GO
CREATE TABLE [TYPKLASSE] (
  [Id] int NOT NULL,
  [Hsn] nvarchar(max) NULL,
  [Tsn] nvarchar(max) NULL,
  [Jahr] int NOT NULL,
  [Typklasse_kh] int NOT NULL,
  [Typklasse_tk] int NOT NULL,
  [Typklasse_vk] int NOT NULL,
  [Satzart] nvarchar(max) NULL,
  [Leistungsdaten_kW] int NOT NULL,
  [Leistungsdaten_PS] int NOT NULL,
  [Leistungsdaten_Hubraum] int NOT NULL,
  [Verkaufsbezeichnung] nvarchar(max) NULL,
  [Produktionsbeginn] int NOT NULL,
  [Produktionsende] int NOT NULL,
  [KonzernnummerId] nvarchar(max) NULL,
  PRIMARY KEY ([Id]))
GO
CREATE TABLE [FAHRZEUGTYP] (
  [Id] int NOT NULL,
  [Hsn] nvarchar(max) NULL,
  [Tsn] nvarchar(max) NULL,
  [Konzernschluessel] nvarchar(max) NULL,
  [Fahrzeugleistung_kw] int NOT NULL,
  [Fahrzeugleistung_ps] int NOT NULL,
  [Hubraum] int NOT NULL,
  [Verkaufsbezeichnung] nvarchar(max) NULL,
  [Jahr] int NOT NULL,
  PRIMARY KEY ([Id]))
GO
CREATE TABLE [POSTLEITZAHL] (
  [Id] int NOT NULL,
  [Plz] nvarchar(max) NULL,
  [Ortsname] nvarchar(max) NULL,
  [Kgs] nvarchar(max) NULL,
  [Kzi] nvarchar(max) NULL,
  [Info] nvarchar(max) NULL,
  [Zbn] int NOT NULL,
  PRIMARY KEY ([Id]))
GO
CREATE TABLE [SCHADENFREIHEITSKLASSE] (
  [Id] int NOT NULL,
  [Deckung] int NOT NULL,
  [Bezeichnung] nvarchar(max) NULL,
  [Reihenfolge] int NULL,
  [Klasse] nvarchar(max) NULL,
  [Beitragssatz] int NOT NULL,
  [Ab_tarifjahr] int NOT NULL,
  [Wkz] int NOT NULL,
  PRIMARY KEY ([Id]))
GO
CREATE TABLE [VERWALTUNGSBEZIRK] (
  [Id] int NOT NULL,
  [Verwaltungsbezirksschlüssel] nvarchar(max) NULL,
  PRIMARY KEY ([Id]))
GO
CREATE TABLE [KONZERN] (
  [Konzernnummer] nvarchar(max) NOT NULL,
  [Bezeichnung] nvarchar(max) NULL,
  PRIMARY KEY ([Konzernnummer]))
GO
INSERT INTO [POSTLEITZAHL] ([Id], [Plz], [Ortsname], [Kgs], [Kzi], [Info], [Zbn]) VALUES
  (1, '50667', 'Köln', '05315000', 'K', NULL, 1),
  (2, '10115', 'Berlin', '11000000', 'B', NULL, 2),
  (3, '60311', 'Frankfurt am Main', '06412000', 'F', NULL, 3),
  (4, '51149', 'Köln', '05315000', 'K', NULL, 1),
  (5, '51149', 'Köln-Porz', '05315000', 'K', NULL, 1)
GO
INSERT INTO [REGIONALKLASSE] ([Id], [Zbn], [Regionalklasse_kh], [Regionalklasse_tk], [Regionalklasse_vk], [Ab_tarifjahr], [Wkz]) VALUES
  (1, 1, 8, 9, 6, 2015, 112),
  (2, 2, 9, 10, 7, 2015, 112),
  (3, 3, 7, 8, 5, 2015, 112)
GO
INSERT INTO [HERSTELLER] ([Id], [Bezeichnung], [Reihenfolge]) VALUES (1, 'VOLKSWAGEN', 1), (2, 'OPEL', 2), (3, 'BMW', 3)
GO
INSERT INTO [KONZERN] ([Konzernnummer], [Bezeichnung]) VALUES ('01', 'Volkswagen'), ('02', 'Opel')
GO
INSERT INTO [TYPKLASSE] ([Id], [Hsn], [Tsn], [Jahr], [Typklasse_kh], [Typklasse_tk], [Typklasse_vk], [Satzart], [Leistungsdaten_kW], [Leistungsdaten_PS], [Leistungsdaten_Hubraum], [Verkaufsbezeichnung], [Produktionsbeginn], [Produktionsende], [KonzernnummerId]) VALUES
  (1, '0603', 'BGU', 2015, 15, 18, 17, 'P', 77, 105, 1197, 'VW GOLF 1.2 TSI', 2012, 2017, '01'),
  (2, '0005', 'AAA', 2015, 16, 20, 19, 'P', 85, 116, 1598, 'OPEL ASTRA 1.6', 2011, 2016, '02')
GO
INSERT INTO [FAHRZEUGTYP] ([Id], [Hsn], [Tsn], [Konzernschluessel], [Fahrzeugleistung_kw], [Fahrzeugleistung_ps], [Hubraum], [Verkaufsbezeichnung], [Jahr]) VALUES
  (1, '0603', 'BGU', '01', 77, 105, 1197, 'VW GOLF 1.2 TSI', 2015),
  (2, '0005', 'AAA', '02', 85, 116, 1598, 'OPEL ASTRA 1.6', 2015)
GO
INSERT INTO [VERWALTUNGSBEZIRK] ([Id], [Verwaltungsbezirksschlüssel]) VALUES (1, 'K'), (2, 'B'), (3, 'F')
GO
INSERT INTO [SCHADENFREIHEITSKLASSE] ([Id], [Deckung], [Bezeichnung], [Reihenfolge], [Klasse], [Beitragssatz], [Ab_tarifjahr], [Wkz]) VALUES
  (1, 1, 'SF 0', 1, '0', 230, 201501, 51),
  (2, 1, 'SF 1/2', 2, '1/2', 140, 201501, 51),
  (3, 1, 'SF 1', 3, '1', 100, 201501, 51),
  (4, 2, 'SF 0', 1, '0', 120, 201501, 51),
  (5, 2, 'SF 1/2', 2, '1/2', 100, 201501, 51),
  (6, 2, 'SF 1', 3, '1', 85, 201501, 51)
GO

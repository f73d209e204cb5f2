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

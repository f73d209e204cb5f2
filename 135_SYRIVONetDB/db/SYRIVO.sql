-- Database SYRIVO (SQL Server), the connection of section DB_Konfiguration: the user management's tables
-- (EF model "Entities" of 086, read and written by 126/039) and the bank list sBlz (EF model "Banken" of 064).
-- Many-to-many links of the model are the tables named after their relationship. The rows below are sample
-- data: a few rights, tariffs, roles, one login, one depot and three banks.
CREATE TABLE [Admin] (
  [PK_Admin] int NOT NULL,
  [Admin_Bnummer] nvarchar(max) NOT NULL,
  PRIMARY KEY ([PK_Admin]))
GO
CREATE TABLE [Agenturnummern] (
  [PK_Agenturnummer] int NOT NULL,
  [Agenturnummer] nvarchar(max) NOT NULL,
  [Bezeichnung] nvarchar(max) NOT NULL,
  [Beschreibung] nvarchar(max) NULL,
  [Email] nvarchar(max) NULL,
  PRIMARY KEY ([PK_Agenturnummer]))
GO
CREATE TABLE [AgenturnummernZuKennungen] (
  [FK_Agenturnummer] int NOT NULL,
  [FK_Kennung] int NOT NULL,
  PRIMARY KEY ([FK_Agenturnummer], [FK_Kennung]))
GO
CREATE TABLE [AgenturnummernZuRechte] (
  [FK_Agenturnummer] int NOT NULL,
  [FK_Recht] int NOT NULL,
  [RechtVorhanden] bit NOT NULL,
  PRIMARY KEY ([FK_Agenturnummer], [FK_Recht]))
GO
CREATE TABLE [Benutzer] (
  [PK_Benutzer] int NOT NULL,
  [Vorname] nvarchar(max) NOT NULL,
  [Nachname] nvarchar(max) NOT NULL,
  [FK_Agenturnummer] int NOT NULL,
  [Fremdnummer] nvarchar(max) NULL,
  PRIMARY KEY ([PK_Benutzer]))
GO
CREATE TABLE [BenutzerZuKennungen] (
  [FK_Benutzer] int NOT NULL,
  [FK_Kennung] int NOT NULL,
  PRIMARY KEY ([FK_Benutzer]))
GO
CREATE TABLE [Berechtigungsstufen] (
  [PK_Berechtigungsstufe] int NOT NULL,
  [Berechtigungsstufe] nvarchar(max) NOT NULL,
  [Beschreibung] nvarchar(max) NOT NULL,
  PRIMARY KEY ([PK_Berechtigungsstufe]))
GO
CREATE TABLE [Depots] (
  [PK_Depot] int NOT NULL,
  [Depotnummer] bigint NOT NULL,
  [Beschreibung] nvarchar(max) NULL,
  [Depottext] nvarchar(max) NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([PK_Depot]))
GO
CREATE TABLE [Kennungen] (
  [PK_Kennung] int NOT NULL,
  [Kennung] nvarchar(max) NOT NULL,
  [Beschreibung] nvarchar(max) NOT NULL,
  [Status] nvarchar(max) NULL,
  PRIMARY KEY ([PK_Kennung], [Kennung], [Beschreibung]))
GO
CREATE TABLE [KennungenZuFreigaben] (
  [FK_Kennung] int NOT NULL,
  [FK_WergibtFrei] int NOT NULL,
  [Antwort] nvarchar(max) NULL,
  PRIMARY KEY ([FK_Kennung], [FK_WergibtFrei]))
GO
CREATE TABLE [KennungenZuRechte] (
  [FK_Kennung] int NOT NULL,
  [FK_Recht] int NOT NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([FK_Kennung], [FK_Recht]))
GO
CREATE TABLE [KennungenZuRollen] (
  [FK_Kennung] int NOT NULL,
  [FK_Rolle] int NOT NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([FK_Kennung], [FK_Rolle]))
GO
CREATE TABLE [Rechte] (
  [PK_Recht] int NOT NULL,
  [Name] nvarchar(max) NOT NULL,
  [Beschreibung] nvarchar(max) NOT NULL,
  [StandardRecht] bit NOT NULL,
  [BTplusId] int NULL,
  [BTplusName] nvarchar(max) NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([PK_Recht]))
GO
CREATE TABLE [Rechtegruppen] (
  [PK_Rechtegruppe] int NOT NULL,
  [Name] nvarchar(max) NOT NULL,
  [Beschreibung] nvarchar(max) NOT NULL,
  PRIMARY KEY ([PK_Rechtegruppe]))
GO
CREATE TABLE [RechtegruppenZuRechte] (
  [FK_Rechtegruppe] int NOT NULL,
  [FK_Recht] int NOT NULL,
  [RechtVorhanden] bit NOT NULL,
  PRIMARY KEY ([FK_Rechtegruppe], [FK_Recht]))
GO
CREATE TABLE [RechteZuDepots] (
  [FK_Recht] int NOT NULL,
  [FK_Depot] int NOT NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([FK_Recht], [FK_Depot]))
GO
CREATE TABLE [RechteZuTarife] (
  [FK_Recht] int NOT NULL,
  [FK_Tarif] int NOT NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([FK_Recht], [FK_Tarif]))
GO
CREATE TABLE [Rollen] (
  [PK_Rolle] int NOT NULL,
  [Name] nvarchar(max) NOT NULL,
  [Bezeichnung] nvarchar(max) NULL,
  [Beschreibung] nvarchar(max) NULL,
  [Zielgruppe] nvarchar(max) NULL,
  [GueltigAb] datetime NULL,
  [GueltigBis] datetime NULL,
  [FK_Berechtigungsstufe] int NULL,
  [Ersteller] nvarchar(max) NULL,
  [Versionsnummer] datetime NULL,
  [Status] nvarchar(max) NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([PK_Rolle]))
GO
CREATE TABLE [RollenZuDepots] (
  [FK_Rolle] int NOT NULL,
  [FK_Depot] int NOT NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([FK_Rolle], [FK_Depot]))
GO
CREATE TABLE [RollenZuRechte] (
  [FK_Rolle] int NOT NULL,
  [FK_Recht] int NOT NULL,
  [RechtVorhanden] bit NOT NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([FK_Rolle], [FK_Recht]))
GO
CREATE TABLE [RollenZuTarife] (
  [FK_Rolle] int NOT NULL,
  [FK_Tarif] int NOT NULL,
  [dummy] nvarchar(max) NULL,
  PRIMARY KEY ([FK_Rolle], [FK_Tarif]))
GO
CREATE TABLE [StandardDepots] (
  [PK_StandardDepots] int NOT NULL,
  [Depotnummer] bigint NOT NULL,
  [Beschreibung] nvarchar(max) NULL,
  PRIMARY KEY ([PK_StandardDepots]))
GO
CREATE TABLE [Tarife] (
  [PK_Tarif] int NOT NULL,
  [Name] nvarchar(max) NOT NULL,
  [Beschreibung] nvarchar(max) NULL,
  [rowguid] uniqueidentifier NOT NULL,
  PRIMARY KEY ([PK_Tarif]))
GO
CREATE TABLE [WergibtFrei] (
  [PK_WergibtFrei] int NOT NULL,
  [Bnummer] nvarchar(max) NOT NULL,
  [Benutzername] nvarchar(max) NOT NULL,
  [Email] nvarchar(max) NOT NULL,
  PRIMARY KEY ([PK_WergibtFrei]))
GO
CREATE TABLE [ZebraRollen] (
  [PK_ZebraRolle] int NOT NULL,
  [Name] nvarchar(max) NOT NULL,
  [Beschreibung] nvarchar(max) NULL,
  PRIMARY KEY ([PK_ZebraRolle]))
GO
CREATE TABLE [ZebraRollenZuKennungen] (
  [FK_ZebraRolle] int NOT NULL,
  [FK_Kennung] int NOT NULL,
  PRIMARY KEY ([FK_ZebraRolle], [FK_Kennung]))
GO
CREATE TABLE [AdminZuBerechtigungsstufen] (
  [Berechtigungsstufen_PK_Berechtigungsstufe] int NOT NULL,
  [Admin_PK_Admin] int NOT NULL,
  PRIMARY KEY ([Berechtigungsstufen_PK_Berechtigungsstufe], [Admin_PK_Admin]))
GO
CREATE TABLE [AgenturnummernZuBerechtigungsstufen] (
  [Berechtigungsstufen_PK_Berechtigungsstufe] int NOT NULL,
  [Agenturnummern_PK_Agenturnummer] int NOT NULL,
  PRIMARY KEY ([Berechtigungsstufen_PK_Berechtigungsstufe], [Agenturnummern_PK_Agenturnummer]))
GO
CREATE TABLE [AgenturnummernZuDepots] (
  [Depots_PK_Depot] int NOT NULL,
  [Agenturnummern_PK_Agenturnummer] int NOT NULL,
  PRIMARY KEY ([Depots_PK_Depot], [Agenturnummern_PK_Agenturnummer]))
GO
CREATE TABLE [AgenturnummernZuRollen] (
  [Rollen_PK_Rolle] int NOT NULL,
  [Agenturnummern_PK_Agenturnummer] int NOT NULL,
  PRIMARY KEY ([Rollen_PK_Rolle], [Agenturnummern_PK_Agenturnummer]))
GO
CREATE TABLE [RechteZuBerechtigungsstufen] (
  [Rechte_PK_Recht] int NOT NULL,
  [Berechtigungsstufen_PK_Berechtigungsstufe] int NOT NULL,
  PRIMARY KEY ([Rechte_PK_Recht], [Berechtigungsstufen_PK_Berechtigungsstufe]))
GO
CREATE TABLE [RechteZuWergibtFrei] (
  [WergibtFrei_PK_WergibtFrei] int NOT NULL,
  [Rechte_PK_Recht] int NOT NULL,
  PRIMARY KEY ([WergibtFrei_PK_WergibtFrei], [Rechte_PK_Recht]))
GO
CREATE TABLE [RechtegruppenZuRechtegruppen] (
  [Rechtegruppen1_PK_Rechtegruppe] int NOT NULL,
  [Rechtegruppen_PK_Rechtegruppe] int NOT NULL,
  PRIMARY KEY ([Rechtegruppen1_PK_Rechtegruppe], [Rechtegruppen_PK_Rechtegruppe]))
GO
CREATE TABLE [RollenZuRechtegruppen] (
  [Rollen_PK_Rolle] int NOT NULL,
  [Rechtegruppen_PK_Rechtegruppe] int NOT NULL,
  PRIMARY KEY ([Rollen_PK_Rolle], [Rechtegruppen_PK_Rechtegruppe]))
GO
CREATE TABLE [sBlz] (
  [BLZ] nvarchar(8) NOT NULL,
  [Bezeichnung] nvarchar(255) NOT NULL,
  [Ort] nvarchar(100) NOT NULL,
  PRIMARY KEY ([BLZ], [Bezeichnung], [Ort]))
GO
INSERT INTO [Rechte] ([PK_Recht], [Name], [Beschreibung], [StandardRecht], [BTplusId], [BTplusName], [rowguid]) VALUES
  (1, 'Leben', 'Lebensversicherung rechnen', 1, NULL, NULL, '0b1f3a10-0000-4000-8000-000000000001'),
  (2, 'Kranken', 'Krankenversicherung rechnen', 0, NULL, NULL, '0b1f3a10-0000-4000-8000-000000000002'),
  (3, 'BesondereTarife', 'Besondere Tarife rechnen', 0, NULL, NULL, '0b1f3a10-0000-4000-8000-000000000003')
GO
INSERT INTO [Tarife] ([PK_Tarif], [Name], [Beschreibung], [rowguid]) VALUES
  (1, 'OBRENIX_KFZ', 'Kraftfahrt', '0b1f3a10-0000-4000-8000-000000000011'),
  (2, 'OBRENIX_Hausrat', 'Hausrat', '0b1f3a10-0000-4000-8000-000000000012'),
  (3, 'Leben_Riester', 'Riester-Rente', '0b1f3a10-0000-4000-8000-000000000013')
GO
INSERT INTO [Rollen] ([PK_Rolle], [Name], [Bezeichnung], [Beschreibung], [Zielgruppe], [GueltigAb], [GueltigBis], [FK_Berechtigungsstufe], [Ersteller], [Versionsnummer], [Status], [rowguid]) VALUES
  (1, 'Vertrieb', 'Vertrieb', 'Außendienst mit Sachtarifen', 'Vermittler', '2024-01-01T00:00:00.000', NULL, NULL, 'admin01', '2024-01-01T00:00:00.000', 'Freigabe', '0b1f3a10-0000-4000-8000-000000000021'),
  (2, 'Administration', 'Administration', 'Benutzerverwaltung', 'Innendienst', '2024-01-01T00:00:00.000', NULL, NULL, 'admin01', '2024-01-01T00:00:00.000', 'Freigabe', '0b1f3a10-0000-4000-8000-000000000022')
GO
INSERT INTO [RollenZuRechte] ([FK_Rolle], [FK_Recht], [RechtVorhanden], [rowguid]) VALUES
  (1, 1, 1, '0b1f3a10-0000-4000-8000-000000000031'),
  (1, 3, 1, '0b1f3a10-0000-4000-8000-000000000032'),
  (2, 1, 1, '0b1f3a10-0000-4000-8000-000000000033'),
  (2, 2, 1, '0b1f3a10-0000-4000-8000-000000000034')
GO
INSERT INTO [RollenZuTarife] ([FK_Rolle], [FK_Tarif], [dummy]) VALUES (1, 1, NULL), (1, 2, NULL)
GO
INSERT INTO [Kennungen] ([PK_Kennung], [Kennung], [Beschreibung], [Status]) VALUES (1, 'admin01', 'Administrator', 'Freigabe')
GO
INSERT INTO [KennungenZuRollen] ([FK_Kennung], [FK_Rolle], [rowguid]) VALUES (1, 2, '0b1f3a10-0000-4000-8000-000000000041')
GO
INSERT INTO [Depots] ([PK_Depot], [Depotnummer], [Beschreibung], [Depottext], [rowguid]) VALUES (1, 4711, 'Standarddepot', 'Depot 4711', '0b1f3a10-0000-4000-8000-000000000051')
GO
INSERT INTO [StandardDepots] ([PK_StandardDepots], [Depotnummer], [Beschreibung]) VALUES (1, 4711, 'Standarddepot')
GO
INSERT INTO [sBlz] ([BLZ], [Bezeichnung], [Ort]) VALUES
  ('10000000', 'Bundesbank Filiale Berlin', 'Berlin'),
  ('37050198', 'Sparkasse Musterstadt', 'Köln'),
  ('50010517', 'Beispielbank', 'Frankfurt am Main')
GO

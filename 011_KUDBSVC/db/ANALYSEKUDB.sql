-- Customer database ANALYSEKUDB (analysis access) (SQL Server) of KUDBSVC (011), as its LINQ to SQL mapping (KUDBData) expects it: bigint identity
-- keys, foreign keys with ON DELETE CASCADE where the mapping's DeleteRule says so.
CREATE TABLE [Benutzer] ([userID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY, [benutzer] nchar(20) NOT NULL)
GO
CREATE TABLE [Arbeitgeber] ([agID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY, [name] nvarchar(255), [strasse] nvarchar(50), [hausnr] nvarchar(20),
    [plz] nchar(10), [ort] nvarchar(50), [telefon] nvarchar(50), [email] nvarchar(100), [letzteAenderung] datetime,
    [userID] bigint NOT NULL REFERENCES [Benutzer] ([userID]))
GO
CREATE TABLE [Kunde] ([kuID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY, [letzteBeratung] datetime, [exttechKdnr] nvarchar(50), [gebdat] datetime,
    [anrede] nvarchar(50), [vorname] nvarchar(150), [name] nvarchar(150), [nation] nvarchar(50), [strasse] nvarchar(50), [hausnr] nvarchar(20),
    [plz] nchar(10), [ort] nvarchar(50), [beruf] nvarchar(100), [familienstand] nchar(20), [telefon] nvarchar(50), [email] nvarchar(100),
    [userID] bigint REFERENCES [Benutzer] ([userID]) ON DELETE CASCADE, [istMitarbeiter] bit NOT NULL, [rolle] nvarchar(100),
    [agID] bigint REFERENCES [Arbeitgeber] ([agID]))
GO
CREATE TABLE [Angebot] ([angID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY, [sparte] nvarchar(255), [produkt] nvarchar(255), [versbeginn] datetime,
    [beitrag] decimal(18,2), [zahlweise] nchar(10), [programm] nvarchar(50), [datspeich] datetime, [version] nchar(20), [agtnr] nchar(20),
    [mitarbnr] nvarchar(50), [status] nvarchar(50), [btantrnr] nvarchar(50), [partantrnr] nvarchar(50), [xmlang] ntext,
    [kuID] bigint REFERENCES [Kunde] ([kuID]) ON DELETE CASCADE, [archiv] bit, [maid] nvarchar(20), [analysjalveNex] bit, [analyseGesundheit] bit,
    [analyseRisiko] bit, [analyseVermoegen] bit, [vertragsdatum] datetime)
GO
CREATE TABLE [Dokument] ([dokID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY, [typ] nvarchar(100) NOT NULL, [datum] datetime NOT NULL,
    [angID] bigint NOT NULL REFERENCES [Angebot] ([angID]) ON DELETE CASCADE, [daten] image NOT NULL,
    [RowGuid] uniqueidentifier NOT NULL DEFAULT (newid()), [name] nvarchar(255), [kategorie] nvarchar(100))
GO

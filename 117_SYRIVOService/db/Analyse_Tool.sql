-- Database Analyse_Tool (SQL Server): the tables that SYRIVO.Logger (117) and SYRIVO.tech.DB (138) read and
-- write: session log, options, downloads, calculator sessions, messages, statistics. Column order as the
-- INSERTs without a column list assume. DE and T_Spezi hold sample rows only (lookup tables the code only reads).
CREATE TABLE [T_Session] ([clientId] uniqueidentifier NOT NULL PRIMARY KEY, [loginName] nvarchar(100), [sec_key] nvarchar(100),
    [ts] datetime, [locked] bit NOT NULL DEFAULT 0, [Props] nvarchar(max), [firstInsert] datetime)
GO
CREATE TABLE [T_OPTIONs] ([ts] datetime, [userName] nvarchar(100), [sec_key] nvarchar(100), [dataObject] xml)
GO
CREATE TABLE [T_NldDat] ([ts] datetime, [userName] nvarchar(100), [sec_key] nvarchar(100), [keyName] nvarchar(255), [content] nvarchar(max))
GO
CREATE TABLE [T_HELP_CONTENT] ([ts] datetime, [client_id] uniqueidentifier, [hlp_key] nvarchar(255), [hlp_txt] nvarchar(max))
GO
CREATE TABLE [T_Messages] ([ts] datetime, [type] int, [client_id] uniqueidentifier, [msg] nvarchar(max))
GO
CREATE TABLE [T_ROBO_SESSION] ([id] uniqueidentifier NOT NULL PRIMARY KEY, [ts] datetime, [username] nvarchar(100), [sessionName] nvarchar(255))
GO
CREATE TABLE [T_ROBO_ENTRY] ([ts] datetime, [session_id] uniqueidentifier, [orderIDX] int, [actionName] nvarchar(255),
    [controlFindData] nvarchar(max), [dataBindingPath] nvarchar(max), [valueToSet] nvarchar(max))
GO
CREATE TABLE [T_FO] ([id] uniqueidentifier NOT NULL PRIMARY KEY, [ts] datetime, [inval] datetime, [name] nvarchar(255),
    [content] varbinary(max), [content_length] int)
GO
CREATE TABLE [T_Download] ([id] uniqueidentifier NOT NULL, [ts] datetime, [fName] nvarchar(255), [content] varbinary(max), [content_length] int)
GO
CREATE TABLE [T_sessDat] ([id] uniqueidentifier NOT NULL PRIMARY KEY, [ts] datetime, [uid] nvarchar(100), [typ] nvarchar(100),
    [BL] nvarchar(max), [BL_Person] nvarchar(max), [Allg_Shit] nvarchar(max), [Meta_Data] nvarchar(max))
GO
CREATE TABLE [Tnet_udat] ([id] uniqueidentifier NOT NULL PRIMARY KEY, [ts] datetime, [uid] nvarchar(100), [typ] nvarchar(100), [data] varbinary(max))
GO
CREATE TABLE [Tnet_sdat] ([id] uniqueidentifier NOT NULL PRIMARY KEY, [ts] datetime, [sid] uniqueidentifier, [uid] nvarchar(100),
    [typ] nvarchar(100), [data] nvarchar(max), [ISopen] bit)
GO
CREATE TABLE [T_Sta_Events] ([ts] datetime, [typ] nvarchar(50), [modul] nvarchar(100))
GO
CREATE TABLE [T_IS2Fallback] ([clientID] uniqueidentifier, [cbID] uniqueidentifier, [cbID_FO] uniqueidentifier, [IS2sessionID] nvarchar(255),
    [Ausgabewerte] nvarchar(max), [PDFeingabe] varbinary(max), [polling_IS2_result] nvarchar(max), [downloadedPDF_Msg] nvarchar(max),
    [downloadedPDF_data] varbinary(max), [PDFinTAA_data] varbinary(max), [TestAntragJN] nvarchar(10), [ELA_sucecss_Data] nvarchar(max),
    [ELA_success_Msg] nvarchar(max), [ELA_EX_Msg] nvarchar(max), [ts_1] datetime, [ts_2] datetime, [ts_3] datetime, [ts_4] datetime,
    [ts_5] datetime, [ts_6] datetime, [ts_7] datetime, [ts_8] datetime, [ts_9] datetime, [ts_10] datetime)
GO
-- municipalities with their official key (AGS) and coordinates (sample rows)
CREATE TABLE [DE] ([ags] nvarchar(8) NOT NULL PRIMARY KEY, [name] nvarchar(100), [lat] float, [lon] float)
GO
INSERT INTO [DE] ([ags], [name], [lat], [lon]) VALUES
    ('01002000', 'Kiel', 54.3233, 10.1228),
    ('02000000', 'Hamburg', 53.5511, 9.9937),
    ('03241001', 'Hannover', 52.3759, 9.7320),
    ('05315000', 'Köln', 50.9375, 6.9603),
    ('06412000', 'Frankfurt am Main', 50.1109, 8.6821),
    ('08111000', 'Stuttgart', 48.7758, 9.1829),
    ('09162000', 'München', 48.1351, 11.5820),
    ('11000000', 'Berlin', 52.5200, 13.4050),
    ('14612000', 'Dresden', 51.0504, 13.7373)
GO
-- specialists per type (KV, BAV) and sales region (VD, as GeoWebService maps the federal states) (sample rows)
CREATE TABLE [T_Spezi] ([id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [speziTyp] nvarchar(20), [VD] nvarchar(20), [ort] nvarchar(100),
    [name] nvarchar(100), [tel] nvarchar(50), [mail] nvarchar(100))
GO
INSERT INTO [T_Spezi] ([speziTyp], [VD], [ort], [name], [tel], [mail]) VALUES
    ('KV', 'VD Hanse', 'Hamburg', 'Anna Beispiel', '040 1234560', 'anna.beispiel@example.org'),
    ('KV', 'VD Bayern', 'München', 'Bernd Muster', '089 1234560', 'bernd.muster@example.org'),
    ('BAV', 'VD Niedersachsen', 'Hannover', 'Clara Probe', '0511 1234560', 'clara.probe@example.org'),
    ('BAV', 'VD Baden-Württ.-Pfalz', 'Stuttgart', 'David Test', '0711 1234560', 'david.test@example.org')
GO

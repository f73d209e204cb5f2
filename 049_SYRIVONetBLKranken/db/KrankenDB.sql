-- Database of the health application's branch lookup (SQL Server), read by BT_DorberiaFilialen (049).
-- T_dorberiaFilialenNeu holds sample rows only.
CREATE TABLE [T_dorberiaFilialenNeu] ([schluessel] nvarchar(20) NOT NULL PRIMARY KEY, [art] nvarchar(50), [betreuung] nvarchar(50),
    [agenturnummer] nvarchar(20), [strasse] nvarchar(100), [plz] nvarchar(10), [ort] nvarchar(100), [telefon] nvarchar(50), [fax] nvarchar(50),
    [email] nvarchar(100), [ansprechpartner] nvarchar(100))
GO
INSERT INTO [T_dorberiaFilialenNeu] ([schluessel], [art], [betreuung], [agenturnummer], [strasse], [plz], [ort], [telefon], [fax], [email], [ansprechpartner]) VALUES
    ('4711', 'Filiale', 'Regionaldirektion Nord', '123456', 'Hauptstraße 1', '20095', 'Hamburg', '040 1111110', '040 1111119', 'filiale4711@example.org', 'Eva Beispiel'),
    ('0815', 'Geschäftsstelle', 'Regionaldirektion Süd', '654321', 'Marktplatz 5', '80331', 'München', '089 2222220', '089 2222229', 'filiale0815@example.org', 'Frank Muster')
GO

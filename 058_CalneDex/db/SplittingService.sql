-- Database of the split service (SQL Server), read and written by BT_NummernkreisZugriff and BT_BestueckeElectraZugriff (058):
-- the application number ranges and the order-check switches. T_bestueckeElectra holds sample rows only
-- (a missing key counts as true).
CREATE TABLE [T_antragsNummer] ([schluessel] nvarchar(20) NOT NULL PRIMARY KEY, [nummernkreis] nvarchar(10), [lfdnr] int NOT NULL DEFAULT 0)
GO
CREATE TABLE [T_bestueckeElectra] ([schluessel] nvarchar(100) NOT NULL PRIMARY KEY, [wert] nvarchar(50))
GO
INSERT INTO [T_bestueckeElectra] ([schluessel], [wert]) VALUES
    ('BESTUECKUNG_S_KRANKEN', 'True'),
    ('BESTUECKUNG_N_99', 'False')
GO

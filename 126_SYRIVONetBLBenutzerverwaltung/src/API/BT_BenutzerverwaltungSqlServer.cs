using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    /// <summary>
    /// Benutzerverwaltungsklasse für SQL-Server-Datenbanken.
    /// Die Tabellen der Benutzerverwaltung (Kennungen, Rollen, Rechte, Tarife, Depots, WergibtFrei ...)
    /// sind auf SQL Server und SqlCE gleich aufgebaut. Die Verbindung öffnet der DataProvider nach dem
    /// Datenbanktyp aus dem Konfigurationsabschnitt DB_Konfiguration (BT_DataProvider), deshalb gelten
    /// alle Abfragen und Prüfungen der SqlCE-Benutzerverwaltung unverändert auch hier.
    /// </summary>
    public class BT_BenutzerverwaltungSqlServer : BT_BenutzerverwaltungSqlCE, IBT_Benutzerverwaltung
    {
    }
}

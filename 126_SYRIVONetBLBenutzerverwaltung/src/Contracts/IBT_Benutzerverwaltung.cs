namespace SYRIVO.Net.BL.Benutzerverwaltung.Contracts
{
    using System;
    using System.Collections.Generic;

    using SYRIVO.Net.DB;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.SqlClient;
    using SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities;
    using SYRIVO.Net.BL.Benutzerverwaltung.API;
    using SYRIVO.Net.Global.Logging;

    /// <summary>
    /// Dieses Benutzerverwaltung-Interface
    /// </summary>
    public interface IBT_Benutzerverwaltung
    {
        /// <summary>
        /// Eine Kennung mit ihren Rechten, Rollen, und WergibtFreis usw. aus der Benutzerverwaltung holen and give it back
        /// </summary>
        /// <param name="_kennung">Kennungsname unter dem der User angelegt ist</param>
        /// <returns>gibt die Kennung zurück </returns>
        IBT_Kennung HoleKennung(string _kennung);

        /// <summary>
        /// Eine Liste von zu einen User zugeorneter Agenturnummer holen. Eine Person kann mehr als eine Agenturnummer haben.
        /// DIESE KÖNNEN SICH AUCH IN DEN FREMDNUMMERN AUF DEN BENUTZERN WIEDERFINDEN
        /// </summary>
        /// <param name="fremdnummer">Fremdnummer in der Benutzerverwaltung </param>
        /// <returns></returns>
        List<IBT_Agenturnummer> HoleAgenturnummerByFremdnummer(string fremdnummer);

        /// <summary>
        /// Alle Kennungen holen
        /// </summary>
        /// <returns></returns>
        List<IBT_Kennung> HoleKennungen();

        /// <summary>
        /// Alle Rollen mit den zugehörigen Rechten, Tarifen und WergibtFrei Personen zu einen Benutzert holen
        /// sind ungültige Rollen eingetragen, werden diese nicht mit geholt 
        /// </summary>
        /// <param name="fremdnummer"></param>
        /// <returns></returns>
        List<IBT_Rolle> HoleRollenByFremdnummer(string fremdnummer);

        /// <summary>
        /// Einen BT_Benutzer Anhand seiner Bnummer holen.
        /// Ist Bnummer egal dan wird eine neuer User angelegt
        /// Wenn den User schon vorhanden ist, werden Vorname und Nachname aktualisiert
        /// also am besten hier auch den eintrag PrsNr mit geben
        /// </summary>
        /// <param name="fremdnummer">anglemdete externe PersonenNr </param>
        /// <param name="vorname"> dessen Vorname </param>
        /// <param name="nachname"> der Nachname </param>
        /// <returns>den angelelegten User</returns>
        IBT_Benutzer HoleBenutzerByFremdnummer(string fremdnummer = "000000", string vorname = "Anonymous", string nachname = "Anonymous", string bezeichnung = "");

        /// <summary>
        /// Holt einen komplette Benutzerdatenstamm anhand seiner Kennung aus der Datenbank.
        /// </summary>
        /// <param name="kennung"></param>
        /// <returns>Der Benutzer </returns>
        /// <exception cref="BT_Exception">        
        /// Wenn über die übergebenen Argumente ein oder mehrere BTMeldung/en generiert wurden.
        /// </exception>
        IBT_Benutzer HoleBenutzerByKennung(IBT_Kennung kennung);

        /// <summary>
        /// Holt einen Benutzer  indem man nach den Depots sucht  
        /// </summary>
        /// <param name="depotnummer"></param>
        /// <returns></returns>
        /// <exception cref="BT_Exception">        
        /// Wenn über die übergebenen Argumente ein oder mehrere BTMeldung/en generiert wurden.
        /// </exception>
        List<IBT_Benutzer> HoleBenutzerByDepot(string depotnummer);

        /// <summary>
        /// Schreibt eine komplette Kennung mit allen Aktionen in die BenutzerverwaltungDb
        /// Achtung!! Erstellt auf Wunsch Scheinbenutzer sowie Scheinkennungen u,nd müllt die Datenbank so
        /// ziel ist es die Anwender darauf hinzuweisen das dies so nicht beabsichtigt ist.
        /// <exception cref="BT_Exception">        
        /// Wenn über die übergebenen Argumente ein oder mehrere BTMeldung/en generiert wurden.
        /// </exception>
        void SchreibeKennung(string fremdnummer, string vorname, string nachname, string bezeichnung, string kennung, string beschreibung, List<BT_Rolle> rolle, List<BT_Recht> recht);

        /// <summary>
        /// Ändert den Status einer Kennung eine aktive Kennung bekommt den Status "" eine inaktive den Status "inaktiv"
        /// </summary>
        /// <param name="kennung">zu ändernde Kennung</param>
        /// <param name="status">"" für aktiv "inaktiv" für nicht aktiv</param>
        /// <returns>Kennungsobjekt</returns>
        IBT_Kennung AenderKennungStatus(IBT_Kennung kennung, String status = "");

        /// <summary>
        /// Ändere einen Benutzer  
        /// </summary>
        /// <param name="benutzer"></param>
        /// <returns></returns>
        IBT_Benutzer Aendere_BT_Benutzer(IBT_Benutzer benutzer);

        /// <summary>
        /// Ändere die eine bestimmte Kennung im Sinne von Zuordnungen.
        /// Hierzu gehören das Zuordnen von Rollen oder die Freigabe durch bestimmte Personen
        /// </summary>
        /// <param name="kennung">die zu ändernde Kennung</param>
        /// <param name="recht">ein hinzuzufügedes Rolle, optional</param>
        /// <param name="rolle">ein hinzuzufügedes Rolle, optional</param>
        /// <param name="freigabe">eine hinzuzufügedes Freigabe, optional</param>
        /// <param name="freigabeantwort"> die Bestätigung bzw. die Antwort des freigebenden</param>
        /// <returns></returns>
        IBT_Kennung AenderKennung(IBT_Kennung kennung, BT_Rolle rolle = null, BT_Recht recht = null, IBT_WergibtFrei freigabe = null, string freigabeantwort = null);

        /// <summary>
        /// Ändert die Freigabe einer bestimmten kennung - fügt eine Freigabe hinzu
        /// </summary>
        /// <param name="kennung">die zu ändernde Kennung</param>
        /// <param name="freigabe">eine Freigabe, optional</param>
        /// <param name="freigabeantwort"> die Bestätigung bzw. die Antwort des freigebenden, optional</param>
        /// <returns></returns>
        IBT_Kennung AenderKennung(IBT_Kennung kennung, IBT_WergibtFrei freigabe = null, string freigabeantwort = null);

        /// <summary>
        /// Löschen einer Freigabe-KennungZuFreigabe
        /// </summary>
        /// <param name="kennung">die betroffene Kennung</param>
        /// <param name="freigabe">die zu löschende freigabe</param>
        /// <returns></returns>
        IBT_Kennung AenderKennung(IBT_Kennung kennung, IBT_KennungZuFreigabe freigabe);

        /// <summary>
        /// Änderung/Löschen  einer Kennung-Freigabe antwort 
        /// </summary>
        /// <param name="kennung">die betroffene Kennung</param>
        /// <param name="freigabe">die Freigabe</param>
        /// <param name="antwort">die akutelle Freigabeantwort</param>
        /// <param name="neueantwort">die änderung der Antwort</param>
        /// <returns></returns>
        IBT_Kennung AenderKennung(IBT_Kennung kennung, IBT_KennungZuFreigabe freigabe, string antwort, string neueantwort);
    }
}

/*
 * Defines the shared access contract for a product module. It covers the underlying module object,
 * a TAA access, and paired getters and setters for the policyholder's personal, address, contact
 * and premium account data. It also covers conditions, tariff generation, the start, end and
 * tariff dates, and the term in years. Each setter takes the same type that its matching getter
 * returns, so nullable fields such as dates, salutation and nationality also accept null as input.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;
using System.Collections.Generic;
using BiproVers = SYRIVO.Net.DM.Bipro.Kraftfahrt;
using NVGVers = SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung
{
  public interface IBiPROZugriffProduktbaustein
  {
    BT_Produktbaustein Produktbaustein { get; }
    IBiPROZugriffTAA TaaZugriff { get; }
    BT_ST_Anredeschluessel? GetAnredeDesVersicherungsNehmers();

    void SetAnredeDesVersicherungsNehmers(BT_ST_Anredeschluessel? anrede);

    string GetTitelDesVersicherungsNehmers();

    void SetTitelDesVersicherungsNehmers(string titel);

    string GetVornameDesVersicherungsNehmers();

    void SetVornameDesVersicherungsNehmers(string vorname);

    string GetNachnameDesVersicherungsNehmers();

    void SetNachnameDesVersicherungsNehmers(string nachname);

    string GetStrasseDesVersicherungsNehmers();

    void SetStrasseDesVersicherungsNehmers(string strasse);

    string GetHausnummerDesVersicherungsNehmers();

    void SetHausnummerDesVersicherungsNehmers(string hausnummer);

    string GetPlzDesVersicherungsNehmers();

    void SetPlzDesVersicherungsNehmers(string plz);

    string GetWohnortDesVersicherungsNehmers();

    void SetWohnortDesVersicherungsNehmers(string ort);

    DateTime? GetGeburtsdatumDesVersicherungsNehmers();

    void SetGeburtsdatumDesVersicherungsNehmers(DateTime? datum);

    BT_ST_Laenderkennzeichen? GetStaatsangehörigkeitDesVersicherungsNehmers();

    void SetStaatsangehörigkeitDesVersicherungsNehmers(BT_ST_Laenderkennzeichen? land);

    string GetBerufDesVersicherungsNehmers();

    void SetBerufDesVersicherungsNehmers(string beruf);

    string GetTelefonPrivatDesVersicherungsNehmers();

    void SetTelefonPrivatDesVersicherungsNehmers(string telefon);

    string GetEMailDesVersicherungsNehmers();
    
    void SetEMailDesVersicherungsNehmers(string email);

    /// <summary>
    /// Premium payment account data for the policyholder follows as four getter and setter pairs:
    /// IBAN, direct debit authorisation, credit institution and BIC.
    /// </summary>
    string GetIBANPrämienzahlungskontoDesVN();

    void SetIBANPrämienzahlungskontoDesVN(string iban);

    /// <summary>
    /// The authorisation is a nullable boolean, which keeps an unanswered question apart from an
    /// explicit no.
    /// </summary>
    bool? GetEinzugsermächtigungPrämienzahlungskontoDesVN();

    void SetEinzugsermächtigungPrämienzahlungskontoDesVN(bool? einzugsermächtigung);

    string GetKreditinstitutPrämienzahlungskontoDesVN();

    void SetKreditinstitutPrämienzahlungskontoDesVN(string kreditinstitut);

    string GetBicPrämienzahlungskontoDesVN();

    void SetBicPrämienzahlungskontoDesVN(string bic);

    /// <summary>
    /// Returns a standard List rather than the module's own list type, and no setter exists for the
    /// conditions.
    /// </summary>
    List<BT_Kondition> GetKonditionen();

    DateTime? GetTarifgeneration();

    void SetTarifgeneration(DateTime? datum);

    DateTime? GetVersicherungsBeginn();

    void SetVersicherungsBeginn(DateTime? datum);

    DateTime? GetVersicherungsAblauf();

    void SetVersicherungsAblauf(DateTime? versicherungsablauf);

    DateTime? GetTarifDatum();

    void SetTarifDatum(DateTime? tarifdatum);

    /// <summary>
    /// Read-only with no matching setter, and the term comes back as a duration object rather than
    /// a plain number.
    /// </summary>
    BT_Dauer GetLaufzeitJahre();
  }
}

/*
 * Declares a contract of read-write string properties describing a branch: names, postal address,
 * contact channels, responsibility fields and registration identifiers.
 */
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DB
{
    /// <summary>
    /// Interface für Niederlassungsdaten
    /// </summary>
    public interface INiederlassungsDatenEntitaet
    {
        /// <summary>
        /// Every member is a plain string with a getter and setter, so the interface imposes no
        /// typed format on postal codes, phone numbers or identifiers; implementers must validate
        /// them.
        /// </summary>
        string AgenturName { get; set; }
        string Strasse { get; set; }
        string FirmenName { get; set; }
        string Land { get; set; }
        string Plz { get; set; }
        string Wohnort { get; set; }
        string Email { get; set; }
        string ArtDerTaetigkeit { get; set; }
        string Auswerter { get; set; }
        string Erfasser { get; set; }
        string Verkaeufer { get; set; }
        string Betreuung { get; set; }
        string Inkasso { get; set; }
        string Abschluss { get; set; }
        string HandelsregisterNr { get; set; }
        string Telefon { get; set; }
        string Fax { get; set; }
        string EigeneAgentur { get; set; }
        string Benutzerkennung { get; set; }
        string RegistrierungsNr { get; set; }
        string MaId { get; set; }
    }
}

/*
 * Wraps a BT_KfzUnfallVersicherung and reads the sums insured for invalidity and death, plus
 * whether a SofortServiceUnfall add-on is present. These values come from the wrapped object's
 * VersicherungssummeOderLeistung and KfzZusatzVersicherung lists, looked up by ArtID. The
 * auto-properties Invaliditätsleistung, Todesfallleistung and SofortServiceUnfallWirdAbgeschlossen
 * are held on the wrapper. They are not linked to the Get methods that read the lists.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System.Linq;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    public class BiPROZugriffKfzUnfallVersicherung : BiPROZugriffElementarprodukt, IBiPROZugriffKfzUnfallVersicherung
    {
        public BT_KfzUnfallVersicherung KfzUnfallVersicherung { get; private set; }
        /// <summary>
        /// Not filled from the wrapped object; GetVersicherungssummeInsassenUnfallInvalidität reads
        /// the list instead.
        /// </summary>
        public decimal? Invaliditätsleistung { get; set; }
        public decimal? Todesfallleistung { get; set; }

        /// <summary>
        /// Starts as null, meaning not set. It is independent of
        /// GetSofortServiceUnfallWirdAbgeschlossen, which checks the add-on list.
        /// </summary>
        public bool? SofortServiceUnfallWirdAbgeschlossen { get; set; } = null;

        public BiPROZugriffKfzUnfallVersicherung(
          BT_KfzUnfallVersicherung kfzUnfallVersicherung,
          IBiPROZugriffTAA taaZugriff)
          : base(kfzUnfallVersicherung, taaZugriff)
        {
            this.KfzUnfallVersicherung = kfzUnfallVersicherung;
        }

        public decimal? GetVersicherungssummeInsassenUnfallInvalidität()
        {
            return this.HoleWertAusVersicherungsSummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet);
        }

        public decimal? GetVersicherungssummeInsassenUnfallTod()
        {
            return this.HoleWertAusVersicherungsSummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTod);
        }

        public bool GetSofortServiceUnfallWirdAbgeschlossen()
        {
            return this.KfzZusatVersicherungWirdAbgeschlossenTeilkasko(BT_EnumKfzZusatzVersicherungErweitert.SofortServiceUnfall);
        }

        private bool KfzZusatVersicherungWirdAbgeschlossenTeilkasko(BT_EnumKfzZusatzVersicherungErweitert artId)
        {
            // Despite the suffix in the name, this reads the accident cover's own add-on list and
            // is true once any entry has the ArtID.
            return this.KfzUnfallVersicherung.KfzZusatzVersicherung.Any(kfzVersicherung => kfzVersicherung.ArtID == artId);
        }

        private decimal? HoleWertAusVersicherungsSummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis artId)
        {
            // Takes the first entry with the requested ArtID and returns its Wert. When no entry
            // matches, FirstOrDefault yields null and ?. turns that into a null result.
            return this.KfzUnfallVersicherung.VersicherungssummeOderLeistung.Where(versicherungsSummeOderLeistung => versicherungsSummeOderLeistung.ArtID == artId)
                                                                     .Select(versicherungsSummeOderLeistung => versicherungsSummeOderLeistung)
                                                                     .FirstOrDefault()?.Wert;
        }
    }
}

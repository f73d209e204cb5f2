/*
 * Wraps a BT_KfzHaftpflichtVersicherung and exposes its no-claims class, classification reason,
 * coverage type, contribution rate and type and regional class, overriding several members of
 * BiPROZugriffElementarprodukt. Add-on coverages are checked in the KfzZusatzVersicherung list.
 * Their setters only remove entries when set to false and never add one. The SFKlasse
 * auto-property sits on the wrapper and is separate from GetSFKlasse and SetSFKlasse, which read
 * and write the wrapped object. IstSfKlasseMax1_2 and GetSFKlasseAsString both single out the same
 * four low classes.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System;
using System.Linq;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    public class BiPROZugriffKfzHaftpflichtVersicherung : BiPROZugriffElementarprodukt, IBiPROZugriffKfzHaftpflichtVersicherung
    {
        public BT_KfzHaftpflichtVersicherung KfzHaftpflichtVersicherung { get; }

        public BiPROZugriffKfzHaftpflichtVersicherung(BT_KfzHaftpflichtVersicherung kfzHaftpflichtVersicherung, IBiPROZugriffTAA taaZugriff)
            : base(kfzHaftpflichtVersicherung, taaZugriff)
        {
            this.KfzHaftpflichtVersicherung = kfzHaftpflichtVersicherung;
        }
        /// <summary>
        /// Stored on the wrapper only; GetSFKlasse returns the wrapped object's field, not this
        /// value.
        /// </summary>
        public BT_EnumSFKlasseKHBasis SFKlasse { get; set; }

        public bool RabattSchutzWirdAbgeschlossen
        {
            // Reads through the inherited helper, and the setter removes RabattSchutzKH entries
            // from the inherited Elementarprodukt list.
            get { return this.KfzZusatVersicherungWirdAbgeschlossen(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH); }
            set { this.SetRabattSchutz(value); }
        }

        private void SetRabattSchutz(bool value)
        {
            if (!value)
            {
                // Deletes every RabattSchutzKH entry. True changes nothing.
                Elementarprodukt.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH);
            }
        }

        private void SetFreieWerkstattwahl(bool value)
        {
            if (!value)
            {
                // Removes all FreieWerkstattwahl entries from this object's list when false, and
                // does nothing for true.
                KfzHaftpflichtVersicherung.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl);
            }
        }

        public BT_EnumSFEinstufungsgrundBasis GetSFEinstufungsgrund()
        {
            return this.KfzHaftpflichtVersicherung.SFEinstufungsgrund;
        }

        public void SetSFEinstufungsgrund(BT_EnumSFEinstufungsgrundBasis neuerEinstufungsgrund)
        {
            this.KfzHaftpflichtVersicherung.SFEinstufungsgrund = neuerEinstufungsgrund;
        }

        public BT_EnumDeckungsartKHBasis GetDeckungsart()
        {
            return this.KfzHaftpflichtVersicherung.Deckungsart;
        }

        public bool IstDeckungsartKompaktOderKomfort()
        {
            var deckungsart = this.GetDeckungsart();
            // The Basis coverage type is compared with two Erweitert constants via Equals. The
            // method is true only when one of the two matches.
            return deckungsart.Equals(BT_EnumDeckungsartKHErweitert.Euro100MioPauschal15MioJe_55) ||
                   deckungsart.Equals(BT_EnumDeckungsartKHErweitert.Euro100MioPauschal12MioJe_54);
        }

        public BT_EnumSFKlasseKHBasis GetSFKlasse()
        {
            return this.KfzHaftpflichtVersicherung.SFKlasse;
        }

        public BT_EnumSFKlasseKHBasis GetSFKlasseZurEinstufung()
        {
            // Reads SFKlasseFuerEinstufung, a field distinct from the SFKlasse returned by
            // GetSFKlasse.
            return this.KfzHaftpflichtVersicherung.SFKlasseFuerEinstufung;
        }

        public string GetSFKlasseAsString()
        {
            var sfKlasse = this.GetSFKlasse();

            // Four classes get fixed text (0, M, S, 1/2); class S exists here but not in the
            // full-cover variant.
            if (sfKlasse == BT_EnumSFKlasseKHBasis.Klasse0_0) return "0";
            if (sfKlasse == BT_EnumSFKlasseKHBasis.SchadenklasseM_M) return "M";
            if (sfKlasse == BT_EnumSFKlasseKHBasis.SchadenklasseS_S) return "S";
            if (sfKlasse == BT_EnumSFKlasseKHBasis.SF1_2) return "1/2";
            else
            {
                // For any other class the first two characters of the Wert string are cut off. A
                // Wert string shorter than two characters throws.
                return sfKlasse.Wert.ToString().Substring(2);
            }
        }

        public void SetSFKlasse(BT_EnumSFKlasseKHBasis neueKlasse)
        {
            this.KfzHaftpflichtVersicherung.SFKlasse = neueKlasse;
        }

        public bool IstSfKlasseMax1_2()
        {
            var sfKlasse = this.GetSFKlasse();

            // True for exactly the four classes 0, M, S and 1/2; every other class gives false.
            if (sfKlasse == BT_EnumSFKlasseKHBasis.Klasse0_0) return true;
            if (sfKlasse == BT_EnumSFKlasseKHBasis.SchadenklasseM_M) return true;
            if (sfKlasse == BT_EnumSFKlasseKHBasis.SchadenklasseS_S) return true;
            if (sfKlasse == BT_EnumSFKlasseKHBasis.SF1_2) return true;
            else
            {
                return false;
            }
        }

        public override int? GetTypklasse()
        {
            return this.KfzHaftpflichtVersicherung.Typklasse;
        }

        public override void SetRegionalklasse(string regionalklasse)
        {
            this.KfzHaftpflichtVersicherung.Regionalklasse = regionalklasse;
        }

        public override void SetTypklasse(int typklasse)
        {
            this.KfzHaftpflichtVersicherung.Typklasse = typklasse;
        }

        public override string GetRegionalklasse()
        {
            return this.KfzHaftpflichtVersicherung.Regionalklasse;
        }

        public override decimal? GetFaktorBeitragssatz()
        {
            return this.KfzHaftpflichtVersicherung.Beitragssatz;
        }

        public override void SetFaktorBeitragssatz(decimal beitragssatz)
        {
            this.KfzHaftpflichtVersicherung.Beitragssatz = beitragssatz;
        }

        private bool KfzZusatVersicherungWirdAbgeschlossenHaftpflicht(BT_EnumKfzZusatzVersicherungErweitert artId)
        {
            // Any returns true on the first entry with the ArtID, and false for an empty list.
            return this.KfzHaftpflichtVersicherung.KfzZusatzVersicherung.Any(kfzVersicherung => kfzVersicherung.ArtID == artId);
        }

        /// <summary>
        /// The getter checks this object's list for a FreieWerkstattwahl entry; the setter can only
        /// remove such entries.
        /// </summary>
        public override bool FreieWerkstattwahlWirdAbgeschlossen
        {
            get { return this.KfzZusatVersicherungWirdAbgeschlossenHaftpflicht(BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl); }
            set { this.SetFreieWerkstattwahl(value); }
        }
    }
}

/*
 * Wraps a BT_Fahrzeugvollversicherung and reads or writes its no-claims class, coverage type,
 * contribution rate, type and regional class and deductible, with several members overriding
 * BiPROZugriffElementarprodukt. Add-on coverages live in the wrapped object's
 * KfzZusatzVersicherung list. Their properties report whether an entry of a given kind exists, and
 * their setters can only remove entries. The auto-properties Deckungsart, FaktorBeitragssatz,
 * SFKlasse and ZuschlagWertgutachten are stored on the wrapper. They are separate from the Get/Set
 * methods of similar names, which act on the wrapped object, so the two can hold different values.
 */
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    public class BiPROZugriffFahrzeugvollversicherung : BiPROZugriffElementarprodukt, IBiPROZugriffFahrzeugvollversicherung
    {
        public BT_Fahrzeugvollversicherung Fahrzeugvollversicherung { get; }

        /// <summary>
        /// Independent of GetDeckungsart, which reads DeckungsartKV from the wrapped object instead
        /// of this value.
        /// </summary>
        public BT_ST_DeckungsartKV? Deckungsart { get; set; }

        /// <summary>
        /// Not connected to Get/SetFaktorBeitragssatz, which use the wrapped object's Beitragssatz
        /// field.
        /// </summary>
        public decimal? FaktorBeitragssatz { get; set; }

        public decimal? ManuellerZuschlagGAPDeckungInProzent
        {
            get
            {
                // The first GAPDeckung entry wins. Null covers both a missing entry and an entry
                // whose surcharge is null.
                for (var i = 0; i < Fahrzeugvollversicherung.KfzZusatzVersicherung.Count; i++)
                {
                    if (Fahrzeugvollversicherung.KfzZusatzVersicherung[i].ArtID == BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung)
                    {
                        return Fahrzeugvollversicherung.KfzZusatzVersicherung[i].ManuellerZuschlag;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Separate from GetSFKlasse/SetSFKlasse; assigning here does not change the wrapped
        /// object's SFKlasse.
        /// </summary>
        public BT_EnumSFKlasseKFVBasis SFKlasse { get; set; }
        public decimal? ZuschlagWertgutachten { get; set; }

        public BiPROZugriffFahrzeugvollversicherung(BT_Fahrzeugvollversicherung fahrzeugvollversicherung, IBiPROZugriffTAA taaZugriff)
            : base(fahrzeugvollversicherung, taaZugriff)
        {
            this.Fahrzeugvollversicherung = fahrzeugvollversicherung;
        }

        public BT_EnumSFEinstufungsgrundBasis GetSFEinstufungsgrund()
        {
            return this.Fahrzeugvollversicherung.SFEinstufungsgrund;
        }

        public BT_ST_DeckungsartKV? GetDeckungsart()
        {
            return this.Fahrzeugvollversicherung.DeckungsartKV;
        }

        public BT_EnumSFKlasseKFVBasis GetSFKlasse()
        {
            return this.Fahrzeugvollversicherung.SFKlasse;
        }

        public void SetSFKlasse(BT_EnumSFKlasseKFVBasis neueKlasse)
        {
            this.Fahrzeugvollversicherung.SFKlasse = neueKlasse;
        }

        public string GetSFKlasseAsString()
        {
            var sfKlasse = this.GetSFKlasse();

            // Three classes are mapped to fixed text: 0, M and 1/2.
            if (sfKlasse == BT_EnumSFKlasseKFVBasis.Klasse0_0) return "0";
            if (sfKlasse == BT_EnumSFKlasseKFVBasis.SchadenklasseM_M) return "M";
            if (sfKlasse == BT_EnumSFKlasseKFVBasis.SF1_2) return "1/2";
            else
            {
                // Every other class drops the first two characters of its Wert string. A Wert
                // string shorter than two characters would make Substring throw
                // ArgumentOutOfRangeException.
                return sfKlasse.Wert.ToString().Substring(2);
            }
        }

        public override int? GetTypklasse()
        {
            return this.Fahrzeugvollversicherung.Typklasse;
        }

        public override void SetTypklasse(int typklasse)
        {
            this.Fahrzeugvollversicherung.Typklasse = typklasse;
        }

        public override string GetRegionalklasse()
        {
            return this.Fahrzeugvollversicherung.Regionalklasse;
        }

        public override void SetRegionalklasse(string regionalklasse)
        {
            this.Fahrzeugvollversicherung.Regionalklasse = regionalklasse;
        }

        public override decimal? GetFaktorBeitragssatz()
        {
            return this.Fahrzeugvollversicherung.Beitragssatz;
        }

        public override void SetFaktorBeitragssatz(decimal beitragssatz)
        {
            this.Fahrzeugvollversicherung.Beitragssatz = beitragssatz;
        }

        private bool KfzZusatVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert artId)
        {
            // True as soon as one entry has the ArtID; duplicate entries count no differently than
            // a single one.
            return this.Fahrzeugvollversicherung.KfzZusatzVersicherung.Any(kfzVersicherung => kfzVersicherung.ArtID == artId);
        }

        public BT_EnumSelbstbeteiligungKfzBasis GetSelbstbeteiligungVK()
        {
            return this.Fahrzeugvollversicherung.SelbstbeteiligungKFV;
        }

        public void SetSelbstbeteiligungVK(BT_EnumSelbstbeteiligungKfzBasis selbstbeteiligung)
        {
            this.Fahrzeugvollversicherung.SelbstbeteiligungKFV = selbstbeteiligung;
        }

        /// <summary>
        /// The getter checks this object's list for a GAPDeckung entry. Setting true adds nothing,
        /// so the getter stays false unless an entry is already present.
        /// </summary>
        public bool GAPDeckungWirdAbgeschlossen
        {
            get { return KfzZusatVersicherungWirdAbgeschlossenVollkasko(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung); }
            set { this.SetGAPDeckung(value); }
        }

        public bool RabattSchutzWirdAbgeschlossen
        {
            // The lookup goes through the inherited KfzZusatVersicherungWirdAbgeschlossen, while
            // the setter removes entries from the inherited Elementarprodukt list.
            get { return this.KfzZusatVersicherungWirdAbgeschlossen(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKV); }
            set { this.SetRabattSchutz(value); }
        }

        private void SetRabattSchutz(bool value)
        {
            if (!value)
            {
                // RemoveAll deletes every RabattSchutzKV entry, not only the first. A value of
                // true leaves the list untouched.
                Elementarprodukt.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKV);
            }
        }

        private void SetGAPDeckung(bool value)
        {
            if (!value)
            {
                // Removes all GAPDeckung entries when false; true changes nothing.
                Fahrzeugvollversicherung.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
            }
        }

    }
}

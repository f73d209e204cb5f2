/*
 * Wraps a BT_Fahrzeugteilversicherung and exposes its type class, regional class, deductible and
 * coverage type as get/set methods, several of them overriding BiPROZugriffElementarprodukt, which
 * receives the same object in the constructor. Reads and writes go straight to the wrapped object,
 * apart from ZuschlagWertgutachten, which lives only on this wrapper.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    public class BiPROZugriffFahrzeugteilversicherung : BiPROZugriffElementarprodukt, IBiPROZugriffFahrzeugteilversicherung
    {
        public BT_Fahrzeugteilversicherung Fahrzeugteilversicherung { get; }

        public decimal? ManuellerZuschlagGAPDeckungInProzent
        {
            get
            {
                // Linear search of the add-on list: the first entry whose ArtID is GAPDeckung
                // supplies its ManuellerZuschlag. Null comes back both when no such entry exists
                // and when that entry's own surcharge is null.
                for (var i = 0; i < Fahrzeugteilversicherung.KfzZusatzVersicherung.Count; i++)
                {
                    if (Fahrzeugteilversicherung.KfzZusatzVersicherung[i].ArtID == BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung)
                    {
                        return Fahrzeugteilversicherung.KfzZusatzVersicherung[i].ManuellerZuschlag;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Plain auto-property; it is neither read from nor written to the wrapped object.
        /// </summary>
        public decimal? ZuschlagWertgutachten { get; set; }

        public BiPROZugriffFahrzeugteilversicherung(BT_Fahrzeugteilversicherung fahrzeugteilversicherung, IBiPROZugriffTAA taaZugriff)
            : base(fahrzeugteilversicherung, taaZugriff)
        {
            // The typed reference gives access to fields of the concrete type, while the base
            // class holds the same reference, so changes made through either side land in one
            // object.
            this.Fahrzeugteilversicherung = fahrzeugteilversicherung;
        }

        public BT_ST_DeckungsartKT? GetDeckungsart()
        {
            return this.Fahrzeugteilversicherung.DeckungsartKT;
        }

        public override int? GetTypklasse()
        {
            return this.Fahrzeugteilversicherung.Typklasse;
        }

        public override void SetTypklasse(int typklasse)
        {
            this.Fahrzeugteilversicherung.Typklasse = typklasse;
        }

        public override string GetRegionalklasse()
        {
            return this.Fahrzeugteilversicherung.Regionalklasse;
        }

        public override void SetRegionalklasse(string regionalklasse)
        {
            this.Fahrzeugteilversicherung.Regionalklasse = regionalklasse;
        }

        /// <summary>
        /// Reads and writes the SelbstbeteiligungKFT field of the wrapped object.
        /// </summary>
        public BT_EnumSelbstbeteiligungKfzBasis GetSelbstbeteiligungTK()
        {
            return this.Fahrzeugteilversicherung.SelbstbeteiligungKFT;
        }

        public void SetSelbstbeteiligungTK(BT_EnumSelbstbeteiligungKfzBasis selbstbeteiligung)
        {
            this.Fahrzeugteilversicherung.SelbstbeteiligungKFT = selbstbeteiligung;
        }
    }
}

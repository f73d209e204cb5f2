/*
 * Wraps a BT_KfzVersicherung and hands it, together with the TAA access and the sales product, to
 * BiPROZugriffProdukt. Its methods attach contributions, insured vehicles and the insurer to the
 * wrapped object. The vehicle and insurer arrive as access wrappers and are unwrapped, so only the
 * underlying data objects are stored.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    public class BiPROZugriffKfzVersicherung : BiPROZugriffProdukt, IBiPROZugriffKfzVersicherung
    {
        public BT_KfzVersicherung KfzVersicherung { get; }

        public BiPROZugriffKfzVersicherung(BT_KfzVersicherung kfzVersicherung, IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsProdukt)
            : base(kfzVersicherung, taaZugriff, verkaufsProdukt)
        {
            this.KfzVersicherung = kfzVersicherung;
        }

        public void AddBeitrag(BT_Beitrag beitrag)
        {
            // Appends without checking for duplicates, so adding the same contribution twice
            // stores it twice.
            this.KfzVersicherung.Beitrag.Add(beitrag);
        }

        public void AddVersichertesFahrzeug(IBiPROZugriffVersichertesFahrzeug zugriff)
        {
            // Stores the VersichertesFahrzeug held by the wrapper, not the wrapper itself.
            this.KfzVersicherung.VersichertesFahrzeug.Add(zugriff.VersichertesFahrzeug);
        }

        public void SetVersicherungsunternehmen(IBiPROZugriffVersicherungsunternehmen zugriff)
        {
            // Overwrites any insurer already set on the wrapped object.
            KfzVersicherung.Versicherungsunternehmen = zugriff.Versicherungsunternehmen;
        }
    }
}

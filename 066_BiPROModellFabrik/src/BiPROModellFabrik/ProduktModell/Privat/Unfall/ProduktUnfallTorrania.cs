/*
 * Builds the Unfall-Torrania product model. The constructor creates one insured person, optionally
 * tied to a partner id. ErstelleProdukt wraps a new SUH insurance around that person and fills it.
 * Filling it, through ProduktUnfall, enumerates ErstelleDeckungen, which yields the Comfort and
 * Basis Deckungen depending on the flags. Every Deckung references the same insured person as the
 * accessor.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using BiPROModellFabrik.Modell.Fabrik.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using BiPROModellFabrik.BiPROZugriffFabrik.Unfall;

namespace BiPROModellFabrik.ProduktModell.Privat.Unfall
{
    /// <summary>
    /// Modell zum Befuellen des Durchstichformular und des BiPROModelles Unfall für das Produkt Torrania
    /// </summary>
    public class ProduktUnfallTorrania : ProduktUnfall<IBiPROZugriffUnfallTorrania>
    {
        /// <summary>
        /// Created once per model instance. The accessor and both Deckungen use this one object, so
        /// they all point to the same insured person.
        /// </summary>
        private IBiPROZugriffVersichertePerson VersichertesPerson { get; }

        /// <summary>
        /// Basis
        /// </summary>
        public bool? Basis { get; set; }

        /// <summary>
        /// Comfort
        /// </summary>
        public bool? Comfort { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProduktUnfallTorrania()
        {
            // Without a partner id, the insured person is created without any link to a partner.
            VersichertesPerson = BiPROVersichertePersonFabrik.ErzeugeVersichertePerson();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProduktUnfallTorrania(string partnerId)
        {
            // BiPROZugriffUnfallFabrikTorrania passes the policyholder's partner id here.
            VersichertesPerson = BiPROVersichertePersonFabrik.ErzeugeVersichertePerson(partnerId);
        }

        /// <summary>
        /// Gibt das von der Schnittstelle erzeugte Produkt zurück
        /// </summary>
        /// <param name="taaZugriff">Taa Zugriff</param>
        /// <param name="verkaufsprodukt">BT_Verkaufsprodukt</param>
        /// <returns></returns>
        public override IBiPROZugriffUnfallTorrania ErstelleProdukt(IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt)
        {
            // Handing over VersichertesPerson ties the accessor to the same person that the
            // Deckungen will use.
            IBiPROZugriffUnfallTorrania produkt = BiPROZugriffSUHVersicherungFabrik.ErstelleUnfallVersicherungTorrania(taaZugriff, verkaufsprodukt, VersichertesPerson);
            // This call appends the output of ErstelleDeckungen to the insurance, so Basis and
            // Comfort must be set before ErstelleProdukt is called.
            FügeWerteZuBiPROModellHinzu(produkt.UnfallVersicherung);
            return produkt;
        }

        /// <summary>
        /// Methode erzeugt die Deckung des Unfall-Modells
        /// </summary>
        public override IEnumerable<BT_Deckung> ErstelleDeckungen()
        {
            // The iterator is lazy: nothing runs until the sequence is enumerated. If both flags
            // are included, the Comfort Deckung comes before the Basis Deckung in
            // Elementarprodukt.
            if (SollEingeschlossenWerden(Comfort))
            {
                yield return ErstelleDeckungComfort();
            }

            // The Basis check does not depend on Comfort, so a product can carry both Deckungen,
            // one of them or none.
            if (SollEingeschlossenWerden(Basis))
            {
                yield return ErstelleDeckungBasis();
            }
        }

        private BT_Deckung ErstelleDeckungBasis()
        {
            // The ArtID and Bezeichnung are fixed for Basis; only the insured person comes from
            // the instance.
            BT_Deckung deckung = new BT_Deckung
            {
                ArtID = BT_EnumDeckungErweitert.UnfallTorraniaBasis_0319,
                Bezeichnung = "UnfallSchutz Torrania Basis",
                VersichertePerson = VersichertesPerson.VersichertePerson
            };

            return deckung;
        }

        private BT_Deckung ErstelleDeckungComfort()
        {
            // This matches ErstelleDeckungBasis except for the Comfort ArtID and Bezeichnung.
            BT_Deckung deckung = new BT_Deckung
            {
                ArtID = BT_EnumDeckungErweitert.UnfallTorraniaComfort_0320,
                Bezeichnung = "UnfallSchutz Torrania Comfort",
                VersichertePerson = VersichertesPerson.VersichertePerson
            };

            return deckung;
        }
    }
}

/*
 * Extends the Rechtsschutz access with up to five vehicle accessors and the VN's prior-claims
 * record. The constructor maps the insured objects at positions 0 to 4 to FahrzeugZugriff1 to
 * FahrzeugZugriff5 through the TAA access. It then looks up the VN's first
 * BT_PartnerdatenRechtsschutz and keeps its first Vorschaden. The Vorschaden getters and setters
 * all work on that kept entry, and they skip or return defaults when none was found. AddVorschaden
 * instead attaches a new Rechtsschutz partner data block, with Vorschaden false, to the VN from
 * another product's TAA access.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using BT_VersichertesObjekt = SYRIVO.Net.DM.Zendelio.Rechtsschutz.BT_VersichertesObjekt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Rechtsschutz
{
    public class BiPROZugriffRechtsschutzTorrania : BiPROZugriffRechtsschutz, IBiPROZugriffRechtsschutzTorrania
    {
        public IBiPROZugriffFahrzeug FahrzeugZugriff1 { get; set; }
        public IBiPROZugriffFahrzeug FahrzeugZugriff2 { get; set; }
        public IBiPROZugriffFahrzeug FahrzeugZugriff3 { get; set; }
        public IBiPROZugriffFahrzeug FahrzeugZugriff4 { get; set; }
        public IBiPROZugriffFahrzeug FahrzeugZugriff5 { get; set; }

        /// <summary>
        /// Points into the VN's partner data, so the setters below change that object directly;
        /// null when the VN, its Rechtsschutz data or any Vorschaden entry is missing.
        /// </summary>
        private BT_Vorschaden VorschadenRechtsschutz { get; set; }


        public BiPROZugriffRechtsschutzTorrania(BT_Rechtsschutzversicherung produktDaten, IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt) : base(produktDaten, taaZugriff, verkaufsprodukt)
        {
            // The count is taken once; insured objects after the fifth get no accessor.
            var anzahlObjekte = produktDaten.VersichertesObjekt.Count();

            FahrzeugZugriff1 = ErzeugeFahrzeugZugriff(produktDaten, taaZugriff, anzahlObjekte, 0);
            FahrzeugZugriff2 = ErzeugeFahrzeugZugriff(produktDaten, taaZugriff, anzahlObjekte, 1);
            FahrzeugZugriff3 = ErzeugeFahrzeugZugriff(produktDaten, taaZugriff, anzahlObjekte, 2);
            FahrzeugZugriff4 = ErzeugeFahrzeugZugriff(produktDaten, taaZugriff, anzahlObjekte, 3);
            FahrzeugZugriff5 = ErzeugeFahrzeugZugriff(produktDaten, taaZugriff, anzahlObjekte, 4);

            BT_Partner vnPartner = taaZugriff.GetVersicherungsnehmerAlsPerson();
            // Without a VN the vehicle accessors are still set, but VorschadenRechtsschutz stays
            // null.
            if (vnPartner == null)
                return;

            var partnerdatenRS = (BT_PartnerdatenRechtsschutz)vnPartner.ZusaetzlichePartnerdaten.Where(item => item is BT_PartnerdatenRechtsschutz).FirstOrDefault();
            if (partnerdatenRS == null)
                return;

            // Only the first Vorschaden entry is used; an empty list leaves the property null.
            VorschadenRechtsschutz = partnerdatenRS.Vorschaden.FirstOrDefault();
        }

        private IBiPROZugriffFahrzeug ErzeugeFahrzeugZugriff(BT_Rechtsschutzversicherung produktDaten, IBiPROZugriffTAA taaZugriff, int anzahlObjekte, int index)
        {
            // An index past the list end passes null to GetGegenstand; with 2 objects, indices 2
            // to 4 ask for null, and the slot stays empty when GetGegenstand returns null for it.
            BT_VersichertesObjekt versichertesObjekt = anzahlObjekte > index ? produktDaten.VersichertesObjekt[index] : null;

            var fahrzeugRS = taaZugriff.GetGegenstand(versichertesObjekt);
            // A null result leaves this slot empty instead of creating an accessor.
            if (fahrzeugRS != null)
            {
                return BiPROZugriffFahrzeugFabrik.CreateBiPROZugriff(fahrzeugRS, taaZugriff);
            }

            return null;
        }

        /// <summary>
        /// Does not update VorschadenRechtsschutz, so the getters here still see the entry read in
        /// the constructor. Each call adds another block, and nothing is added when there is no VN.
        /// </summary>
        public void AddVorschaden(IBiPROZugriffVerkaufsprodukt vpZugriff)
        {
            BT_Vorschaden vs = new BT_Vorschaden() { Vorschaden = false };
            BT_PartnerdatenRechtsschutz zusatzPaketArbeitsunfall = new BT_PartnerdatenRechtsschutz();
            zusatzPaketArbeitsunfall.Vorschaden.Add(vs);

            BT_Partner pnehmer = vpZugriff.TaaZugriff.GetVersicherungsnehmerAlsPerson();
            if (pnehmer != null)
                pnehmer.ZusaetzlichePartnerdaten.Add(zusatzPaketArbeitsunfall);
        }

        public bool? GetVorschädenVorhanden()
        {
            return VorschadenRechtsschutz?.Vorschaden;
        }

        public void SetVorschädenVorhanden(bool? vorschädenVorhanden)
        {
            if (VorschadenRechtsschutz != null)
                VorschadenRechtsschutz.Vorschaden = vorschädenVorhanden;
        }

        /// <summary>
        /// Returns 0 rather than null when no Vorschaden entry was found, but a stored null count
        /// is passed through.
        /// </summary>
        public int? GetAnzahlVorschäden()
        {
            if (VorschadenRechtsschutz != null)
                return VorschadenRechtsschutz.AnzahlVorschaeden;
            return 0;
        }

        /// <summary>
        /// Ignored when no Vorschaden entry was found in the constructor.
        /// </summary>
        public void SetAnzahlVorschäden(int? anzahlVorschäden)
        {
            if (VorschadenRechtsschutz != null)
                VorschadenRechtsschutz.AnzahlVorschaeden = anzahlVorschäden;
        }
    }
}

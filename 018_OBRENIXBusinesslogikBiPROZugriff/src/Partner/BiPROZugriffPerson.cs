/*
 * Wraps a BT_Person and reads or extends its Anschrift and ZusaetzlichePartnerdaten lists; the Add
 * methods skip null arguments. IstLebenspartnerDesVN scans the additional data for a
 * BT_PartnerdatenKfz whose BezugZuVN is Ehepartner or Lebenspartner. FührerscheinDatum takes the
 * issue date from the first BT_Fuehrerschein entry.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using System;
using System.Linq;

namespace OBRENIX.Businesslogik.BiPROZugriff.Partner
{
    public class BiPROZugriffPerson : IBiPROZugriffPerson
    {
        public BT_Person Person { get; }

        public BiPROZugriffPerson(BT_Person person)
        {
            Person = person;
        }

        public void AddAnschrift(BT_Partneranschrift adresse)
        {
            if (adresse != null)
                Person.Anschrift.Add(adresse);
        }

        public void AddZusaetzlichePartnerdaten(BT_ZusaetzlichePartnerdaten parterDaten)
        {
            if (parterDaten != null)
                Person.ZusaetzlichePartnerdaten.Add(parterDaten);
        }

        public int? Alter
        {
            get { return Person.Alter; }
            set { Person.Alter = value; }
        }

        /// <summary>
        /// Entries of any other type never match, so a person with only non-Kfz partner data gives
        /// false.
        /// </summary>
        private bool IstLebensPartnerDesVN(BT_ZusaetzlichePartnerdaten partner)
        {
            if (partner is BT_PartnerdatenKfz)
            {
                BT_PartnerdatenKfz kfzPartner = (BT_PartnerdatenKfz)partner;
                return kfzPartner.BezugZuVN == BT_ST_BezugZuVN.Ehepartner || kfzPartner.BezugZuVN == BT_ST_BezugZuVN.Lebenspartner;
            }
            return false;
        }

        public Boolean IstLebenspartnerDesVN
        {
            // True if any entry matches; the order and number of entries do not matter.
            get { return this.Person.ZusaetzlichePartnerdaten.Where(zp => IstLebensPartnerDesVN(zp)).Any(); }
        }

        public DateTime? FührerscheinDatum
        {
            get
            {
                // Only the first licence entry in list order is used; with no licence entry the
                // result is null.
                var fsList = Person.ZusaetzlichePartnerdaten.Where(zp => zp is BT_Fuehrerschein).Cast<BT_Fuehrerschein>();
                if (!fsList.Any())
                    return null;
                return fsList.First().FuehrerscheinAusstellung_DateTime;
            }
        }

        public string GetPartnerId()
        {
            return this.Person.PartnerID;
        }
    }
}

/*
 * Wraps one BT_VorNebenVersicherung and reads or writes its data directly on that object, without
 * copying or validation. This covers the cancellation date, insurer name, branch office, contract
 * number, cancelling partner and reason for leaving.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Allgemein;
using System;
using System.Linq;
namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffVorNebenVersicherung : IBiPROZugriffVorNebenVersicherung
    {
        public BT_VorNebenVersicherung VorNebenVersicherung { get; }


        /// <summary>
        /// Konstruktor zum Ablegen der Daten in die Zugriffsklasse
        /// </summary>
        /// <param name="vorNebenVersicherung"></param>
        public BiPROZugriffVorNebenVersicherung(BT_VorNebenVersicherung vorNebenVersicherung)
        {
            this.VorNebenVersicherung = vorNebenVersicherung;
        }

        public DateTime? GetGekündigtZum()
        {
            return VorNebenVersicherung.GekuendigtZum_DateTime;
        }

        public void SetGekündigtZum(DateTime? datum)
        {
            VorNebenVersicherung.GekuendigtZum_DateTime = datum;
        }

        public BT_Versicherungsunternehmen GetVorNebenVersicherer()
        {
            return VorNebenVersicherung.Versicherungsunternehmen;
        }

        public string GetNameVorNebenVersicherer()
        {
            // Name get and set both resolve the insurer through GetVorNebenVersicherer, so they
            // act on the same object whose branch office SetGeschaeftsstelle changes.
            return GetVorNebenVersicherer().GetName();

        }

        public void SetNameVorNebenVersicherer(string name)
        {
            GetVorNebenVersicherer().SetName(name);
        }

        public string GetVsnrVorNebenVersicherung()
        {
            // Only the first contract number counts; an empty list gives null.
            BT_Vertragsnummer vertragsnummer = VorNebenVersicherung.Vertragsnummer.FirstOrDefault();
            if(null != vertragsnummer)
            {
                return vertragsnummer.Versicherungsscheinnummer;
            }
            return null;
        }

        public void SetVsnrVorNebenVersicherung(string vsnr)
        {
            // Clearing first leaves exactly one contract number afterwards, the one the getter
            // reads.
            VorNebenVersicherung.Vertragsnummer.Clear();
            VorNebenVersicherung.Vertragsnummer.Add(new BT_Vertragsnummer { Versicherungsscheinnummer = vsnr});
        }

        public string GetGekündigtVonPartner()
        {
            // Returns null when no cancelling party is recorded.
            BT_GekuendigtVon gekuendigtVon = VorNebenVersicherung.GekuendigtVon;
            if (gekuendigtVon != null)
            {
                return gekuendigtVon.PartnerID;
            }
            return null;
        }

        public void SetGekündigtVonPartner(string partnerId)
        {
            // A new BT_GekuendigtVon replaces any previous one, so other fields it held are not
            // carried over.
            VorNebenVersicherung.GekuendigtVon = new BT_GekuendigtVon { PartnerID = partnerId };
        }

        public void SetAbgangsgrund(BT_ST_Abgangsgrund abgangsgrund)
        {
            VorNebenVersicherung.Abgangsgrund = abgangsgrund;
        }

        public void SetGeschaeftsstelle(string geschaeftsstelle)
        {
            // Writes into the existing insurer object, which must not be null; no new one is
            // created.
            this.VorNebenVersicherung.Versicherungsunternehmen.Geschaeftsstelle= geschaeftsstelle;
        }
    }
}

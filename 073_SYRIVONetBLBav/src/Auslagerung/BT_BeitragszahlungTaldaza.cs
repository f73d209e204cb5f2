/*
 * Derives two dates from a product's past-service transfer and its benefit commitment, and from
 * them decides whether an abbreviated monthly payment mode is allowed and how many contribution
 * years fit. The constructor takes the insurance start from the past service's vested-rights date
 * and sets the last contribution date to 13 months before the retirement benefit start. Both
 * public methods read these dates, which stay null when the product or its data is missing. The
 * permission check also reads Produkt and Benutzer directly.
 */
using System;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BAV.Auslagerung
{
    public class BT_BeitragszahlungTaldaza
    {
        /// <summary>
        /// Bounds in years for the result of BerechneMaxBeitragszahldauer, which never returns less
        /// than MinZahldauer or more than MaxZahldauer.
        /// </summary>
        const int MinZahldauer = 2;
        const int MaxZahldauer = 10;

        public BT_BeitragszahlungTaldaza(BT_Produkt produkt, IBT_Benutzer benutzer)
        {
            Benutzer = benutzer;
            Produkt = produkt;

            if (produkt != null)
            {
                BT_Auslagerung auslagerung = produkt.GetAuslagerung();
                BT_Zusage zusage = produkt.GetZusage();

                if (auslagerung != null && auslagerung.PastService != null)
                {
                    VersicherungsBeginn = auslagerung.PastService.AnwartschaftPer_DateTime;
                }

                if (zusage != null && zusage.AltersleistungsBeginn != null)
                {
                    AltersleistungsBeginn = zusage.AltersleistungsBeginn.Termin_DateTime;
                }

                if (AltersleistungsBeginn.HasValue)
                {
                    DateTime date = AltersleistungsBeginn.Value;
                    // The time of day is dropped, so a benefit start in July gives a last
                    // contribution date in June of the previous year.
                    date = date.AddMonths(-13);
                    LetzterBeitragsTermin = date.Date;
                }
            }
        }

        IBT_Benutzer Benutzer { get; set; }
        BT_Produkt Produkt { get; set; }
        DateTime? VersicherungsBeginn { get; set; }
        DateTime? AltersleistungsBeginn { get; set; }
        DateTime? LetzterBeitragsTermin { get; set; }

        /// <summary>
        /// Needs monthly payment, the right, at least one year of term and the TALDAZARxx01V tariff;
        /// Produkt and Benutzer must not be null.
        /// </summary>
        public bool IstAbgekuerzteZahlweiseErlaubt()
        {
            bool istAbgekuerztePrLfdErlaubt = false;

            // The conditions are evaluated left to right and stop at the first false one, so the
            // tariff lookup runs only after the payment mode, right and term checks pass.
            if (Produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 &&
                HatRechtAbgekuerzteLfdZahlweise() &&
                HatMindestlaufzeitFuerLfdZahlweise() &&
                BT_TarifAuspraegungInfo.Create(Produkt).Schluessel == BT_TarifAuspraegungInfo.TALDAZARxx01V.Schluessel)
            {
                istAbgekuerztePrLfdErlaubt = true;
            }

            return istAbgekuerztePrLfdErlaubt;
        }

        /// <summary>
        /// Searches downward from 9 years to 2 for the largest offset i where the insurance start
        /// plus i years still falls on or before the last contribution date, and returns i + 1. If
        /// start plus 9 years qualifies, the result is 10; if not even start plus 2 years
        /// qualifies, or either date is missing, the result is 2.
        /// </summary>
        public int BerechneMaxBeitragszahldauer()
        {
            int maxZahldauer = MinZahldauer;

            if (VersicherungsBeginn.HasValue && LetzterBeitragsTermin.HasValue)
            {
                for (int i = MaxZahldauer - 1; i >= MinZahldauer; i--)
                {
                    DateTime starterDatum = VersicherungsBeginn.Value.AddYears(i).Date;

                    if (starterDatum <= LetzterBeitragsTermin)
                    {
                        maxZahldauer = i + 1;
                        break;
                    }
                }
            }

            return maxZahldauer;
        }

        bool HatRechtAbgekuerzteLfdZahlweise()
        {
            // Either of the two rights is enough.
            if (Benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen) ||
                Benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when both dates are known and the last contribution date is at least one year
        /// after the insurance start.
        /// </summary>
        bool HatMindestlaufzeitFuerLfdZahlweise()
        {
            bool hatMindestLaufzeit = false;

            if (VersicherungsBeginn.HasValue && LetzterBeitragsTermin.HasValue)
            {
                DateTime vertragsEnde = VersicherungsBeginn.Value.AddYears(1).Date;
                hatMindestLaufzeit = vertragsEnde <= LetzterBeitragsTermin;
            }

            return hatMindestLaufzeit;
        }
    }
}

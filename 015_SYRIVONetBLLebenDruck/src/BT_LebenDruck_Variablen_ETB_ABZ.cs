/*
 * Produces the sentences for the BT009 funeral-provision print. Every method reads the main
 * insurance from GetHauptVersicherung without a null check, so the product must have one. The EAE
 * texts describe the payment mode, the chosen provision model and the optional fee and grave-care
 * benefits, and the EAB texts give the matching reasons. The fee and grave-care amounts count as
 * chosen only when their Wert is above 0, and a missing Wert is treated as 0.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {
        /// <summary>
        /// Beschreibung der Bestattung
        /// </summary>
        public string LiefereTextVariableBT009_300_EAE_Z1(BT_Produkt _prod)
        {
            // Only single payment (Einmalig_6) gets the 6-month wording; every other payment mode,
            // including an unset one, falls to the regular-payment text with 18 months.
            if (_prod.GetHauptVersicherung().GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                return "mit einmaliger Beitragszahlung und Staffelregelung in den ersten 6 Monaten";
            else
                return "mit laufender, abgekürzter Beitragszahlungsdauer und Staffelregelung in den ersten 18 Monaten";
        }

        public string LiefereTextVariableBT009_300_EAE_Z2(BT_Produkt _prod)
        {
            // Looks up the BestattungVorsorge benefit; a missing entry or variant, or a variant
            // not listed in the switch, gives an empty string.
            BT_VersicherungssummeOderLeistung versum = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
            if (versum != null)
                if (versum.BestattungVorsorgeVariante != null)
                    switch (versum.BestattungVorsorgeVariante.Value)
                    {
                        // The four fixed models print fixed sums that are not read from the
                        // benefit's Wert.
                        case BT_ST_BestattungVorsorgeVariante.Standard:
                            return "Bestattungsvorsorge-Modell Standard mit einer Vorsorgesumme von 2.500 EUR";
                        case BT_ST_BestattungVorsorgeVariante.Classic:
                            return "Bestattungsvorsorge-Modell Classic mit einer Vorsorgesumme von 3.500 EUR";
                        case BT_ST_BestattungVorsorgeVariante.Tradition:
                            return "Bestattungsvorsorge-Modell Tradition mit einer Vorsorgesumme von 4.500 EUR";
                        case BT_ST_BestattungVorsorgeVariante.Plus:
                            return "Bestattungsvorsorge-Modell Plus mit einer Vorsorgesumme von 6.500 EUR";
                        case BT_ST_BestattungVorsorgeVariante.Individuell:
                            // Only Individuell uses Wert, formatted with N0 as a whole number with
                            // group separators for the current culture; for example, 7500 becomes
                            // 7.500 under German culture, and a null Wert prints 0.
                            return "Bestattungsvorsorge-Modell Individuell mit einer Vorsorgesumme von " + (versum.Wert ?? 0).ToString("N0") + " EUR";
                    }
            return "";
        }

        public string LiefereTextVariableBT009_300_EAE_Z3(BT_Produkt _prod)
        {
            BT_VersicherungssummeOderLeistung versum = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr);
            // A missing entry, or a Wert that is null or 0, hides the text.
            if (versum != null)
                if ((versum.Wert ?? 0) > 0)
                   return "Zusatzleistung für Gebühren mit einer Vorsorgesumme von " + (versum.Wert ?? 0).ToString("N0") + " EUR";
            return "";
        }

        public string LiefereTextVariableBT009_300_EAE_Z4(BT_Produkt _prod)
        {
            BT_VersicherungssummeOderLeistung versum = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege);
            // Same rule for grave care: the amount is printed only when it is above 0.
            if (versum != null)
                if ((versum.Wert ?? 0) > 0)
                    return "Zusatzleistung für Grabpflege mit einer Vorsorgesumme von " + (versum.Wert ?? 0).ToString("N0") + " EUR";
            return "";
        }

        //==========
        /// <summary>
        /// Grund für die Vorsorgesumme
        /// </summary>
        public string LiefereTextVariableBT009_300_EAB_Z1(BT_Produkt _prod)
        {
            BT_VersicherungssummeOderLeistung versum = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
            if (versum != null)
                if (versum.BestattungVorsorgeVariante != null)
                    switch (versum.BestattungVorsorgeVariante.Value)
                    {
                        // The four fixed models share one reason sentence; only Individuell gets
                        // its own.
                        case BT_ST_BestattungVorsorgeVariante.Standard:
                        case BT_ST_BestattungVorsorgeVariante.Classic:
                        case BT_ST_BestattungVorsorgeVariante.Tradition:
                        case BT_ST_BestattungVorsorgeVariante.Plus:
                            return "Mit dem gewählten Bestattungsvorsorge-Modell kann eine Bestattung nach den Vorstellungen des Kunden finanziert werden.";
                        case BT_ST_BestattungVorsorgeVariante.Individuell:
                            return "Der Kunde hat spezielle Wünsche bezüglich der Durchführung seiner Bestattung und benötigt deshalb eine individuell vereinbarte Vorsorgesumme.";
                    }
            return "";
        }

        public string LiefereTextVariableBT009_300_EAB_Z2(BT_Produkt _prod)
        {
            BT_VersicherungssummeOderLeistung versum = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr);
            // Unlike the EAE texts, this never returns an empty string: without a positive fee
            // sum, the alternative sentence states that other funds are available.
            if (versum != null)
                if ((versum.Wert ?? 0) > 0)
                    return "Die Hinterbliebenen sollten auch von im Zusammenhang mit der Bestattung entstehenden Gebühren entlastet werden.";
            return "Für im Zusammenhang mit der Bestattung entstehende Gebühren sind anderweitig finanzielle Mittel vorhanden.";
        }

        public string LiefereTextVariableBT009_300_EAB_Z3(BT_Produkt _prod)
        {
            BT_VersicherungssummeOderLeistung versum = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege);
            // Same pattern for grave care: a positive Wert picks the cost sentence, and anything
            // else picks the sentence saying relatives take it over.
            if (versum != null)
                if ((versum.Wert ?? 0) > 0)
                    return "Die Grabpflege kann voraussichtlich nicht von den Hinterbliebenen übernommen werden, so dass hierfür Kosten anfallen werden.";
            return "Die Grabpflege kann von Angehörigen übernommen werden, so dass diesbezüglich keine finanzielle Belastung entsteht.";
        }

    }
}

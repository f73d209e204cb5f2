/*
 * Produces the sentences for the BT006 care-pension print: the EAE methods describe the chosen
 * tariff and its benefits, and the EAB methods give the reasons for it. Most methods look at the
 * care coverage of the main insurance, either through GetPflegeAbsicherungHV or by casting
 * GetHauptVersicherung. They scan its benefit entries for a monthly guaranteed care pension at a
 * given care level and in a given unit. Reason texts come from LiefereGrundProPerID, trying
 * several IDs in turn until one is non-blank, and an empty string means the variable prints
 * nothing.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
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
        /// Beschreibung der Pflege-Rente
        /// </summary>
        public string LiefereTextVariableBT006_300_EAE_Z1(BT_Produkt _prod)
        {
            // The decision is based on the instance fields _elProdHv and _hvProd, not the
            // argument, so both must be set before the call. The tariff ending is checked against
            // three options in order; if none matches, the T-tariff check picks the death-benefit
            // wording, and otherwise the plain name is returned.
            if (TarifEndung(_elProdHv, (int)BT_ST_GruppenNummer.ZielgruppeTest) == (int)BT_ST_Leben_Option300.MitGH)
                return "MUSTERVERSICHERUNG PflegeRente mit vereinfachten Gesundheitsfragen und Wartezeit";
            else if (TarifEndung(_elProdHv, (int)BT_ST_GruppenNummer.ZielgruppeTest) == (int)BT_ST_Leben_Option300.Einmalbeitrag)
                return "MUSTERVERSICHERUNG PflegeRente mit zusätzlichem Einmalbeitrag";
            else if (TarifEndung(_elProdHv, (int)BT_ST_GruppenNummer.ZielgruppeTest) == (int)BT_ST_Leben_Option300.FlexiG)
                return "MUSTERVERSICHERUNG PflegeRente mit vermindertem Anfangsbeitrag";
            else if (_hvProd.IstTTarif())
                return "MUSTERVERSICHERUNG PflegeRente mit Todesfallleistung";
            else
                return "MUSTERVERSICHERUNG PflegeRente";
        }

        /// <summary>
        /// Always returns an empty string, whatever product is passed.
        /// </summary>
        public string LiefereTextVariableBT006_300_EAE_Z2(BT_Produkt _prod)
        {
            return "";
        }

        /// <summary>
        /// Like the method above, always returns an empty string.
        /// </summary>
        public string LiefereTextVariableBT006_300_EAE_Z3(BT_Produkt _prod)
        {
            return "";
        }
        /// <summary>
        /// Absicherung bei PflStufe II
        /// </summary>
        public string LiefereTextVariableBT006_300_EAE_Z4(BT_Produkt _prod)
        {
            // Uses the care coverage of the main insurance; without one, the loop is skipped and
            // the result is empty.
            BT_PflegeAbsicherung elem = _prod.GetPflegeAbsicherungHV();
            decimal prozRente = 0;
            if (elem != null)
            {
                // There is no break: if several entries match level II, monthly payment and unit
                // Prozent_10, the value of the last one wins.
                foreach (BT_VersicherungssummeOderLeistung versumm in elem.VersicherungssummeOderLeistung)
                {
                    if (versumm.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2)
                    {
                        if (versumm.Wert.HasValue)
                            if (versumm.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                                if (versumm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                                    prozRente = versumm.Wert.Value;
                    }
                }
            }
            // A share of 0 or below, or no matching entry, yields an empty string. For example,
            // Wert 50 gives "in Höhe von 50 % der vereinbaren Rente", with the decimal formatted
            // by the current culture.
            if (prozRente > 0)
                return "Es ist eine Absicherung bei Pflegestufe II in Höhe von " + prozRente + " % der vereinbaren Rente berechnet.";
            else
                return "";
        }
        /// <summary>
        /// Absicherung bei PflStufe I
        /// </summary>
        public string LiefereTextVariableBT006_300_EAE_Z5(BT_Produkt _prod)
        {
            // Same scan as the level II text above, but for GarantiertePflegerenteStufe1.
            BT_PflegeAbsicherung elem = _prod.GetPflegeAbsicherungHV();
            decimal prozRente = 0;
            if (elem != null)
            {
                foreach (BT_VersicherungssummeOderLeistung versumm in elem.VersicherungssummeOderLeistung)
                {
                    if (versumm.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1)
                    {
                        if (versumm.Wert.HasValue)
                            if (versumm.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                                if (versumm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                                    prozRente = versumm.Wert.Value;
                    }
                }
            }
            if (prozRente > 0)
                return "Es ist eine Absicherung bei Pflegestufe I in Höhe von " + prozRente + " % der vereinbaren Rente berechnet.";
            else
                return "";
        }
        /// <summary>
        /// aufgeschobene Rente gewählt?
        /// </summary>
        public string LiefereTextVariableBT006_300_EAE_Z6(BT_Produkt _prod)
        {
            BT_PflegeAbsicherung elem = _prod.GetPflegeAbsicherungHV();
            // Returns the suffix only when an Aufschubzeit exists and lasts more than 0 months.
            if (elem != null)
                if (elem.Aufschubzeit != null)
                    if (elem.Aufschubzeit.GetDauerInMonaten() > 0)
                        return "mit aufgeschobene PflegeRenten-Leistung";
            return "";
        }

        /// <summary>
        /// Karenzzeit gewählt?
        /// </summary>
        public string LiefereTextVariableBT006_300_EAE_Z7(BT_Produkt _prod)
        {
            // Reads the main insurance by cast, so a main insurance of any other type yields an
            // empty string.
            BT_PflegeAbsicherung elem = _prod.GetHauptVersicherung() as BT_PflegeAbsicherung;
            if (elem != null)
                if (elem.Karrenzzeit != null)
                    if (elem.Karrenzzeit.GetDauerInMonaten() != null)
                        if (elem.Karrenzzeit.GetDauerInMonaten() > 0)
                            return "mit einer Karenzzeit – Die Pflegerente wird erst nach Ablauf der Karenzzeit gezahlt.";
            return "";
        }

        //==========

        /// <summary>
        /// Grund für die Vorschlag der Pflegerente
        /// </summary>
        public string LiefereTextVariableBT006_300_EAB_Z1()
        {
            string text = "";
            // Tries three reason IDs in turn and returns the first non-blank text; if all three
            // are blank, the result of the last lookup is returned as it is.
            text = LiefereGrundProPerID((BT_ST_GrundPro)66); // Standard
            if (string.IsNullOrWhiteSpace(text))
                text = LiefereGrundProPerID((BT_ST_GrundPro)67); // IstBetriebspersonal
            if (string.IsNullOrWhiteSpace(text))
                text = LiefereGrundProPerID((BT_ST_GrundPro)68); // PersBetreut
            return text;
        }

        public string LiefereTextVariableBT006_300_EAB_Z2(BT_Produkt _prod)
        {
            // Both branches return text, so this variable is never empty; the T-tariff flag alone
            // chooses between recommending and waiving a premium refund on death.
            if (_prod.IstTTarif())
                return "Da der Kunde Angehörige hat, ist eine Todesfallleistung in Form einer Beitragsrückgewähr empfehlenswert.";
            else
                return "Es sind keine Angehörigen im Todesfall zu versorgen, so dass auf eine Beitragsrückgewähr im Todesfall verzichtet werden kann.";
        }

        /// <summary>
        /// Kunde wünscht die sofortige Zahlung
        /// </summary>
        public string LiefereTextVariableBT006_300_EAB_Z3()
        {
            return LiefereGrundProPerID((BT_ST_GrundPro)69); // KuenftigeEntwicklung
        }

        /// <summary>
        /// Karrenzzeit gewählt
        /// </summary>
        public string LiefereTextVariableBT006_300_EAB_Z4(BT_Produkt _prod)
        {
            // Same Karrenzzeit check as the EAE text above, but returns the reason sentence
            // instead of the description.
            BT_PflegeAbsicherung elem = _prod.GetHauptVersicherung() as BT_PflegeAbsicherung;
            if (elem != null)
                if (elem.Karrenzzeit != null)
                    if (elem.Karrenzzeit.GetDauerInMonaten() != null)
                        if (elem.Karrenzzeit.GetDauerInMonaten() > 0)
                            return "Der Kunde kann eine gewisse Zeit aus Ersparnissen überbrücken und kann so Beiträge sparen.";
            return "";
        }

        /// <summary>
        /// Wartezeit?
        /// </summary>
        public string LiefereTextVariableBT006_300_EAB_Z5(BT_Produkt _prod)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            // Only the MitGH tariff ending produces the sentence; every other ending, including
            // Einmalbeitrag and FlexiG, gives an empty string.
            if (TarifEndung(hv, (int)BT_ST_GruppenNummer.ZielgruppeTest) == (int)BT_ST_Leben_Option300.MitGH)
                return "Zur problemlosen Beantragung einer Absicherung des Pflegefallrisikos ist eine Beantragung ohne Gesundheitsfragen trotz einer vereinbarten Wartezeit sinnvoll.";
            return "";
        }

        public string LiefereTextVariableBT006_300_EAB_Z6(BT_Produkt _prod)
        {
            BT_PflegeAbsicherung elem = _prod.GetPflegeAbsicherungHV();
            decimal prozRente = 0;
            if (elem != null)
            {
                foreach (BT_VersicherungssummeOderLeistung versumm in elem.VersicherungssummeOderLeistung)
                {
                    if (versumm.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1)
                    {
                        if (versumm.Wert.HasValue)
                            if (versumm.Werteinheit == BT_ST_Werteinheit.ProzentLebensOrsvRente)
                                if (versumm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                                    prozRente = versumm.Wert.Value;
                    }
                }
            }
            // Missing care coverage also arrives here with prozRente 0, so the "not needed"
            // sentence is printed.
            if (prozRente > 0)
                return "";
            else
                return "Es ist keine Absicherung bei Pflegestufe I nötig, da der Kunde in diesem Fall über ausreichende finanzielle Mittel verfügt bzw. die Pflege evtl. von Angehörigen übernommen werden kann.";
        }

        public string LiefereTextVariableBT006_300_EAB_Z7(BT_Produkt _prod)
        {
            BT_PflegeAbsicherung elem = _prod.GetPflegeAbsicherungHV();
            decimal prozRente = 0;
            if (elem != null)
            {
                foreach (BT_VersicherungssummeOderLeistung versumm in elem.VersicherungssummeOderLeistung)
                {
                    if (versumm.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2)
                    {
                        if (versumm.Wert.HasValue)
                            if (versumm.Werteinheit == BT_ST_Werteinheit.ProzentLebensOrsvRente)
                                if (versumm.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                                    prozRente = versumm.Wert.Value;
                    }
                }
            }
            if (prozRente > 0)
                return "";
            else
                return "Es ist nur eine Absicherung bei schwerer bzw. schwerster Pflegebedürftigkeit der Pflegestufe III nötig, da der Kunde bei geringer Pflegebedürftigkeit über ausreichende finanzielle Mittel verfügt bzw. die Pflege evtl. von Angehörigen übernommen werden kann.";
        }

        /// <summary>
        /// Grund für die Überschreitung der 55%-Regel
        /// </summary>
        public string LiefereTextVariableBT006_300_EAB_Z8()
        {
            return LiefereGrundProPerID((BT_ST_GrundPro)65); // Enthalten
        }
    }
}

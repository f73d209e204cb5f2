/*
 * Sets the no-claims class (SF-Klasse) of a motor liability product, and of a comprehensive
 * product, from the classification reason stored on the product. StufeHaftpflichtEin reads the
 * reason and stops when there is none. Otherwise ErmittleEinstufungUndKorrigiereGrund sends the
 * product to one rule: the second-car rule, the extended second-car rule, the parent-child rule,
 * or the driving-licence rule for any other reason. It then writes the class back, and the rules
 * may also rewrite the reason on the product. When a rule cannot decide, it adds a message through
 * PlausiAllgemein and returns null, which leaves both class and reason untouched.
 * StufeVollkaskoEin derives the comprehensive class from whatever liability class is on the
 * product when it runs, so calling it after StufeHaftpflichtEin makes it use the freshly set
 * class.
 */
namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt
{
    using System;
    using SYRIVO.Net.Global.Meldung;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
    using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
    using OBRENIX.Businesslogik.Plausi.Allgemein;

    internal class SFKEinstufung
    {

        /// <summary>
        /// Internal result of the rules; StufeHaftpflichtEin maps each value one-to-one to a
        /// liability class.
        /// </summary>
        private enum EinstufungsErgebnis
        {
            KLASSE0_0,
            SFK1_2,
            SFK2,
            SFK3
        };

        public static void StufeHaftpflichtEin(IBiPROZugriffProduktKFZ KFZProduktZugriff, PlausiAllgemein plausiAllgemein)
        {
            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund = KFZProduktZugriff.ElementarproduktKfzKHZugriff.GetSFEinstufungsgrund();
            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis SFKlasse = KFZProduktZugriff.ElementarproduktKfzKHZugriff.GetSFKlasse();
            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis SFKlasseZurEinstufung = KFZProduktZugriff.ElementarproduktKfzKHZugriff.GetSFKlasseZurEinstufung();

            // Without a reason, the class supplied on the product is kept and no rule runs, so no
            // message can be raised.
            if (SFEinstufungsgrund == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis.KeinEinstufungsgrund_00)
                return;

            EinstufungsErgebnis? beitragsStufe = ErmittleEinstufungUndKorrigiereGrund(KFZProduktZugriff, plausiAllgemein);

            // Null means a rule has already added a message; the class on the product must not be
            // overwritten then.
            if (beitragsStufe == null)
                return;

            switch (beitragsStufe)
            {
                case EinstufungsErgebnis.KLASSE0_0:
                    KFZProduktZugriff.ElementarproduktKfzKHZugriff.SetSFKlasse(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.Klasse0_0);
                    return;
                case EinstufungsErgebnis.SFK1_2:
                    KFZProduktZugriff.ElementarproduktKfzKHZugriff.SetSFKlasse(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.SF1_2);
                    return;
                case EinstufungsErgebnis.SFK2:
                    KFZProduktZugriff.ElementarproduktKfzKHZugriff.SetSFKlasse(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.SF2);
                    return;
                case EinstufungsErgebnis.SFK3:
                    KFZProduktZugriff.ElementarproduktKfzKHZugriff.SetSFKlasse(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.SF3);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Whether to act depends only on the comprehensive reason, but the class itself comes from
        /// the liability product's current class, not from any comprehensive rule.
        /// </summary>
        public static void StufeVollkaskoEin(IBiPROZugriffProduktKFZ haftpflichtProduktZugriff, IBiPROZugriffProduktKFZ kaskoProduktZugriff, PlausiAllgemein plausiAllgemein)
        {
            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis KaskoSFEinstufungsgrund = kaskoProduktZugriff.ElementarproduktKfzKVZugriff.GetSFEinstufungsgrund();
            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis haftpflichtSFK = haftpflichtProduktZugriff.ElementarproduktKfzKHZugriff.GetSFKlasse();

            if (KaskoSFEinstufungsgrund != SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis.KeinEinstufungsgrund_00)
            {
                // For example, liability SF22 becomes comprehensive Klasse0_0, while liability
                // classes outside SF21 to SF23 keep the same name in the comprehensive
                // enumeration.
                SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKFVBasis kaskoSFK = MappeSFKHaftpflichtNachKasko(haftpflichtSFK);

                kaskoProduktZugriff.ElementarproduktKfzKVZugriff.SetSFKlasse(kaskoSFK);
            }
        }

        /// <summary>
        /// Ermittelt die Beitragsstufe für die Haftpflichtversicherung des übergebenen Kraftfahrtzeugs.
        /// </summary>
        /// <param name="haftpflichtProduktZugriff">Das Produkt dessen Beitragsstufe für die Haftpflichtversicherung ermittelt werden soll.</param>
        /// <returns>Die ermittelte Beitragsstufe.</returns>
        private static EinstufungsErgebnis? ErmittleEinstufungUndKorrigiereGrund(IBiPROZugriffProduktKFZ haftpflichtProduktZugriff, PlausiAllgemein plausiAllgemein)
        {
            // The reason is read again here because the caller does not pass it in.
            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund = haftpflichtProduktZugriff.ElementarproduktKfzKHZugriff.GetSFEinstufungsgrund();

            // Every branch below overwrites this starting value, so it never reaches the return as
            // it stands.
            EinstufungsErgebnis? einstufung = EinstufungsErgebnis.KLASSE0_0;

            if (SFEinstufungsgrund == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis.Zweitwagenregelung_01)
                einstufung = ZweitwagenRegelung(haftpflichtProduktZugriff, plausiAllgemein);
            else if (SFEinstufungsgrund == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis.VerbesserteZweitwagenregelung_04)
            {
                einstufung = ErweiterteZweitwagenRegelung(haftpflichtProduktZugriff, plausiAllgemein);
                // If the extended rule only reaches 1_2, the reason stored on the product is
                // lowered to the plain Zweitwagenregelung_01, whereas an SF3 result keeps
                // VerbesserteZweitwagenregelung_04.
                if (einstufung == EinstufungsErgebnis.SFK1_2)
                    haftpflichtProduktZugriff.ElementarproduktKfzKHZugriff.SetSFEinstufungsgrund(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis.Zweitwagenregelung_01);
            }
            else if (SFEinstufungsgrund == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis.ElternKindRegelung_16)
            {
                einstufung = ElternKindRegelung(haftpflichtProduktZugriff, plausiAllgemein);
                // A 1_2 result here can only come from the licence rule, so the stored reason is
                // rewritten to Fuehrerscheinregelung_03; an SF2 result keeps
                // ElternKindRegelung_16.
                if (einstufung == EinstufungsErgebnis.SFK1_2)
                    haftpflichtProduktZugriff.ElementarproduktKfzKHZugriff.SetSFEinstufungsgrund(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis.Fuehrerscheinregelung_03);
            }
            else
                einstufung = FührerscheinRegelung(haftpflichtProduktZugriff, plausiAllgemein);

            // Any rule ending in 0_0 resets the reason to KeinEinstufungsgrund_00, so for example
            // an unmet licence rule leaves no reason on the product; a null result does not match
            // here and leaves the reason unchanged.
            if (einstufung == EinstufungsErgebnis.KLASSE0_0)
                haftpflichtProduktZugriff.ElementarproduktKfzKHZugriff.SetSFEinstufungsgrund(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFEinstufungsgrundBasis.KeinEinstufungsgrund_00);

            return einstufung;
        }

        /// <summary>
        /// Builds on SFKMindestens1_2 and additionally rejects SF1_2, SF1 and SF2, so every other
        /// value counts as class 3 or better.
        /// </summary>
        private static bool SFKMindestens3(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis sfk)
        {
            if (!SFKMindestens1_2(sfk))
                return false;
            else if (sfk == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.SF1_2)
                return false;
            else if (sfk == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.SF1)
                return false;
            else if (sfk == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.SF2)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Gibt an, ob die übergebene Schadenfreiheitsklasse mindestens 1_2 ist.
        /// </summary>
        /// <param name="sfk">Die zu prüfende Schadenfreiheitsklasse.</param>
        /// <returns>True, falls SFK mindestens 1_2.</returns>
        private static bool SFKMindestens1_2(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis sfk)
        {
            // Only Klasse0_0, SchadenklasseM_M and SchadenklasseS_S are rejected; any other value,
            // including ones not named here, counts as at least 1_2.
            if (sfk == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.Klasse0_0)
                return false;
            else if (sfk == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.SchadenklasseM_M)
                return false;
            else if (sfk == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis.SchadenklasseS_S)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Maps SF21, SF22 and SF23 to comprehensive Klasse0_0 and looks up every other class in
        /// the extended comprehensive enumeration by the string form of its Wert, casting the item
        /// to the basic comprehensive type.
        /// </summary>
        private static SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKFVBasis MappeSFKHaftpflichtNachKasko(SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis sfkHaftpflicht)
        {
            // Wert is cast to the STE enumeration so that the class can be compared with constant
            // case labels.
            switch ((SYRIVO.Net.DM.Bipro.Datentypen.BT_STE_SFKlasseKHBasis)sfkHaftpflicht.Wert)
            {
                case SYRIVO.Net.DM.Bipro.Datentypen.BT_STE_SFKlasseKHBasis.SF21:
                case SYRIVO.Net.DM.Bipro.Datentypen.BT_STE_SFKlasseKHBasis.SF22:
                case SYRIVO.Net.DM.Bipro.Datentypen.BT_STE_SFKlasseKHBasis.SF23:
                    return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKFVBasis.Klasse0_0;
                default:
                    return (SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKFVBasis)SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSFKlasseKFVErweitert.GetEnumItem(sfkHaftpflicht.Wert.ToString());
            }
        }


        /// <summary>
        /// Ermittelt, ob bei einem Fahrzeug mit der Einstufungsregel Zweitwagenregelung die Beitragsstufen 0_0 oder SF1_2 zu verwenden sind.
        /// </summary>
        /// <param name="kfzProduktZugriff">Der Produktzugriff für das Fahrzeug bei dem die Stufe bestimmt werden soll.</param>
        /// <returns>Bei einer SFK von mindestens 1_2 wird 1_2 zurückgegeben, ansonsten 0_0.</returns>
        private static EinstufungsErgebnis? ZweitwagenRegelung(IBiPROZugriffProduktKFZ kfzProduktZugriff, PlausiAllgemein plausiAllgemein)
        {

            // The rule uses the class supplied for classification, not the current class of the
            // product.
            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis SFK = kfzProduktZugriff.ElementarproduktKfzKHZugriff.GetSFKlasseZurEinstufung();

            if (SFK == null)
            {
                // Without a class for classification, message 88887 is added and null is returned,
                // so the caller changes neither the class nor the reason.
                plausiAllgemein.FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)88887);
                return null;
            }

            if (SFKMindestens1_2(SFK))
                return EinstufungsErgebnis.SFK1_2;
            else return EinstufungsErgebnis.KLASSE0_0;
        }

        /// <summary>
        /// Ermittelt, ob bei einem Fahrzeug mit der Einstufungsregel Erweiterte Zweitwagenregelung die Beitragsstufen 0_0, SF1_2 oder SF3 zu verwenden sind.
        /// </summary>
        /// <param name="kfzProduktZugriff">Der Produktzugriff für das Fahrzeug bei dem die Stufe bestimmt werden soll.</param>
        /// <returns>Bei einer SFK von mindestens 3, einem jüngsten Nutzer ab 25 Jahren und erfüllter Halterklausel wird SF3 zurückgegeben, bei einer SFK von mindestens 1_2 wird 1_2 zurückgegeben, ansonsten 0_0 als default.</returns>
        private static EinstufungsErgebnis? ErweiterteZweitwagenRegelung(IBiPROZugriffProduktKFZ kfzProduktZugriff, PlausiAllgemein plausiAllgemein)
        {

            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis SFK = kfzProduktZugriff.ElementarproduktKfzKHZugriff.GetSFKlasseZurEinstufung();

            if (SFK == null)
            {
                plausiAllgemein.FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)88887);
                return null;
            }

            // The holder clause holds if the holder is the policyholder's life partner or does not
            // differ from the policyholder; an unknown difference (null) counts as differing, so
            // the clause then holds only through the life-partner flag.
            bool halterklauselErfüllt = kfzProduktZugriff.FahrzeugZugriff.Halter.IstLebenspartnerDesVN || !(kfzProduktZugriff.FahrzeugZugriff.GetHalterAbweichendVonVersicherungsnehmer() ?? true);

            // SF3 needs all three conditions. For example, SF2 for classification with a youngest
            // driver aged 30 fails the class check and falls through to SFK1_2.
            if (SFKMindestens3(SFK) && kfzProduktZugriff.FahrzeugZugriff.GetAlterJüngsterNutzer() >= 25 && halterklauselErfüllt)
                return EinstufungsErgebnis.SFK3;
            else if (SFKMindestens1_2(SFK))
                return EinstufungsErgebnis.SFK1_2;
            else return EinstufungsErgebnis.KLASSE0_0;
        }

        /// <summary>
        /// Ermittelt, ob bei einem Fahrzeug mit der Einstufungsregel Eltern-Kind-Regelung die Beitragsstufen 0_0, SF2 oder 'Führerscheinregelung' nach Führerscheinregelung zu verwenden sind.
        /// </summary>
        /// <param name="KFZProduktZugriff">Der Produktzugriff für das Fahrzeug bei dem die Stufe bestimmt werden soll.</param>
        /// <returns>Bei einer SFK von mindestens 3 wird SF2 zurückgegeben, ansonsten das Ergebnis der Führerscheinregelung.</returns>
        private static EinstufungsErgebnis? ElternKindRegelung(IBiPROZugriffProduktKFZ KFZProduktZugriff, PlausiAllgemein plausiAllgemein)
        {

            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumSFKlasseKHBasis SFK = KFZProduktZugriff.ElementarproduktKfzKHZugriff.GetSFKlasseZurEinstufung();

            if (SFK == null)
            {
                plausiAllgemein.FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)88887);
                return null;
            }

            // Class 3 or better yields SF2; otherwise the licence rule decides, and it can also
            // return null together with its own message.
            if (SFKMindestens3(SFK))
                return EinstufungsErgebnis.SFK2;
            return FührerscheinRegelung(KFZProduktZugriff, plausiAllgemein);
        }

        /// <summary>
        /// Ermittelt, ob bei einem Fahrzeug mit der Einstufungsregel Führerscheinregel die Beitragsstufen 0_0 oder SF 1_2 zu verwenden sind.
        /// </summary>
        /// <param name="KFZProduktZugriff">Der Produktzugriff für das Fahrzeug bei dem die Stufe bestimmt werden soll.</param>
        /// <returns>Falls Führerscheindatum zum Tarifierungsdatum mindestens 3 Jahre zurückliegt wird 1_2 zurückgegeben, ansonsten 0_0 als default.</returns>
        private static EinstufungsErgebnis? FührerscheinRegelung(IBiPROZugriffProduktKFZ KFZProduktZugriff, PlausiAllgemein plausiAllgemein)
        {
            // A missing tariff generation date is replaced by the current time.
            DateTime TarifierungsDatum = KFZProduktZugriff.GetTarifgeneration() ?? DateTime.Now;
            // A missing licence date is replaced by a date 111 years ahead and then checked by
            // IstDatumRealistisch like a supplied date.
            DateTime FührerscheinDatum = KFZProduktZugriff.GetVersicherungsNehmer().FührerscheinDatum ?? DateTime.Now.AddYears(111);

            if (PlausiAllgemein.IstDatumRealistisch(FührerscheinDatum))
            {
                // The limit is inclusive. For example, if the licence date plus three years equals
                // the tariff date, CompareTo returns 0 and the result is SFK1_2; if the tariff
                // date is one day earlier, the result is KLASSE0_0.
                if (TarifierungsDatum.CompareTo(FührerscheinDatum.AddYears(3)) >= 0)
                    return EinstufungsErgebnis.SFK1_2;
                return EinstufungsErgebnis.KLASSE0_0;
            }
            else
            {
                // A date rejected as unrealistic adds message 88886 and returns null, which leaves
                // the class and the reason unchanged.
                plausiAllgemein.FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)88886);
                return null;
            }
        }

    }
}

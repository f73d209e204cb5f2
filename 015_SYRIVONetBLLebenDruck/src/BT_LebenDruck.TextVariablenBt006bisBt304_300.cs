/*
 * Builds the German text fragments that fill numbered print variables for life insurance
 * documents, plus one combined tariff headline. Most methods test properties of the product passed
 * in and return either a fixed sentence or an empty string, which leaves the variable blank. The
 * "Grundfrage" and contra methods instead return an advice reason taken from
 * ErsteEmpfehlung.Grund, through LiefereGrundProPerID or LiefereGrundContraPerID. TarifStringBB
 * joins tariff labels for one or two products and may insert a break space. It then appends
 * add-ons read from TAA. The instance state PartnerListe, ErsteEmpfehlung and TAA must be set
 * before these methods are called.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region LiefereTextVariableBt006_300

        /// <summary>
        /// Karenzzeit bei Pflege PBV
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z8(BT_Produkt _prod)
        {
            // The cast gives null when the main insurance is not a BT_PflegeAbsicherung, so any
            // other product type falls through to the empty string.
            BT_PflegeAbsicherung pflege = _prod.GetHauptVersicherung() as BT_PflegeAbsicherung;
            // Text is returned only for a waiting period of one month or more: 3 months gives the
            // sentence, while 0 months or no period gives empty text.
            if (pflege != null && pflege.Karrenzzeit != null && pflege.Karrenzzeit.GetDauerInMonaten() != null
                                    && pflege.Karrenzzeit.GetDauerInMonaten() > 0)
            {
                return "Es ist eine Karenzzeit gewünscht. Die Pflegerente wird erst nach Ablauf der Karenzzeit gezahlt.";
            }
            return "";
        }

        /// <summary>
        ///  Grundfrage Strukturkomponente
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z9()
        {
            // Empty when the first recommendation has no agreed reason of this kind, or has more
            // than one.
            return LiefereGrundProPerID(BT_ST_GrundPro.Beratungsergebnisse_Absicherungsbedarf_absichern);
        }

        /// <summary>
        ///  Grundfrage WochengeldPlan
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z10()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.Beratungsergebnisse_ProduktWochengeldPlan_voll);
        }

        /// <summary>
        ///  Grundfrage Absicherungsbedarf PUK
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z14()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.Beratungsergebnisse_Absicherungsbedarf_PUK);
        }

        #endregion

        #region LiefereTextVariableBt007_300

        /// <summary>
        /// Welche Variante ist VS im Wochengeld Plan
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z1(BT_Produkt _prod, BT_Produkt _todprod)
        {
            // A second product takes priority: whenever one is passed, the two-provider text is
            // returned and the tariff ending is not checked.
            if (_todprod != null)
            {
                return "mit 2 versicherten Versorgern";
            }

            if (TarifEndung(_prod.GetHauptVersicherung(), 1) == 6) //Endung = 0 WG.8fach --> Endung 6
            {
                return "mit 1 versicherten Versorger";
            }

            return "ohne versicherten Versorger";
        }

        /// <summary>
        /// Welche Tranche ist VS im Wochengeld Plan
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z2(BT_Produkt _prod)
        {
            // The checks run in a fixed order: DAX, InvestGarant, conventional single premium,
            // Comfort fund, then plain fund as the default. A product that matches several checks
            // gets the first matching text.
            BT_Elementarprodukt vs = _prod.GetHauptVersicherung();
            if (vs.IstDaxRente())
            {
                return "EVRIDEX DAX®-Rente";
            }

            if (vs.IstInvestGarant())
            {
                return "EVRIDEX InvestGarant-Rente";
            }

            // Both conditions must hold. A single-premium contract whose ending, read with
            // argument 2, is not 1 goes on to the fund checks.
            if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 && TarifEndung(vs, 2) == 1)
            {
                return "EVRIDEX konventionelle Rentenversicherung gegen Einmalbeitrag";
            }

            if (_prod.IstNFCR())
            {
                return "EVRIDEX Comfort-Fondsgebundene Rentenversicherung";
            }

            return "EVRIDEX Fondsgebundene Rentenversicherung";
        }

        /// <summary>
        /// Garantierte Todesfallsumme als Leistungsfallbeschreibung im Todesfall des (mit)versicherten Kindes
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z3(BT_Produkt _prod)
        {
            // Which of the two death-benefit descriptions is printed depends only on IstNFCR.
            if (_prod.IstNFCR())
            {
                return "Garantierte Todesfallsumme bei Tod des versicherten Kindes vor Rentenbeginn";
            }
            return "Beitragsrückgewähr bei Tod des versicherten Kindes vor Rentenbeginn";
        }

        /// <summary>
        /// Versorgungsphase nur beim WG FRP anzeigen
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z4(BT_Produkt _prod)
        {
            // Text appears only when the ending is 6, BieneMajaDaten exists and it holds a
            // transition age. The age is joined in as it is, so 25 gives "...bis zum Alter 25 des
            // versicherten Kindes".
            if (TarifEndung(_prod.GetHauptVersicherung(), 1) == 6 && _prod.BieneMajaDaten != null)
            {
                if (_prod.BieneMajaDaten.UebergangsalterKind != null)
                {
                    return "Mit einer Versorgungsphase bis zum Alter " + _prod.BieneMajaDaten.UebergangsalterKind + " des versicherten Kindes";
                }
            }

            return "";
        }

        /// <summary>
        /// Schulunfähigkeitsabsicherung für Kind - hat Versorger, Kind oder beide AK-Schutz (beitragsfrei oder nicht) bei VS im WG-Plan
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z5(BT_Produkt _prod)
        {
            BT_Elementarprodukt vs = _prod.GetHauptVersicherung();
            // The insured person of the main insurance is treated as the child and the co-insured
            // person as the provider. The provider can be null.
            BT_Person versierkind = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person versorger = _prod.GetMitVersichertePersonHV(PartnerListe);

            // Because && binds tighter than ||, this reads: (ending 6 and a provider exists and
            // has Arbeitskraft cover) or (ending not 6 and the child has such cover). With ending
            // 6 the child's cover is never checked, and with any other ending the provider is
            // ignored.
            if ((TarifEndung(vs, 1)) == 6 && versorger != null && _prod.HatArbeitskraftAbsicherungen(versorger)
                || (TarifEndung(vs, 1) != 6 && _prod.HatArbeitskraftAbsicherungen(versierkind)))
            {
                return "Schulunfähigkeitsabsicherung für das versicherte Kind";
            }
            return "";
        }

        /// <summary>
        /// Beitragsbefreiung für den Versorger im WB-Plan
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z6(BT_Produkt _prod)
        {
            BT_Elementarprodukt vs = _prod.GetHauptVersicherung();
            BT_Person versorger = _prod.GetMitVersichertePersonHV(PartnerListe);
            // Here the co-insured person is treated as the provider; the text applies only to
            // tariff ending 6.
            if (TarifEndung(vs, 1) == 6 && versorger != null && _prod.HatArbeitskraftAbsicherungen(versorger))
            {
                return "Beitragsbefreiung bei Berufsunfähigkeit des versicherten Versorgers während der Versorgungsphase";
            }

            return "";
        }

        /// <summary>
        /// Biene Maja UnfallSchutz Kompakt
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z8(BT_SUHVersicherung _unfall)
        {
            // Only the presence of the accident product counts; nothing inside it is read.
            if (_unfall != null)
            {
                return "Biene Maja UnfallSchutz Kompakt";
            }
            return "";
        }

        /// <summary>
        /// Kinder-Kranken-Zusatzversicherung
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z9(BT_KrankenProdukt _kranken)
        {
            // As with Z8, a non-null health product is enough to print the fixed text.
            if (_kranken != null)
            {
                return "Kinder-Kranken-Zusatzversicherung";
            }
            return "";
        }

        /// <summary>
        /// Hauptprodukt - SU / SU-IBU
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z10(BT_Produkt _prod)
        {
            // Any product that does not report IstIbu gets the plain text.
            if (_prod.IstIbu())
            {
                return "Selbstständige Investment Schulunfähigkeitsversicherung";
            }
            return "Selbstständige Schulunfähigkeitsversicherung";
        }

        /// <summary>
        ///  Grundfrage Strukturkomponente
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z12()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NFBP_Absicherungsbedarf_Schulunfaehigkeit);
        }

        /// <summary>
        ///  Grundfrage poppen 17 und 31 bei Zusatzkomponente SU 
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z13()
        {
            // Falls back to the provider reason only when the child reason is null, empty or
            // whitespace. When both are set, only the child reason is returned.
            string grund = LiefereGrundProPerID(BT_ST_GrundPro.NFAK_Absicherungsbedarf_VersKindSchulunfaehigkeit);
            if (String.IsNullOrWhiteSpace(grund))
            {
                grund = LiefereGrundProPerID(BT_ST_GrundPro.NFAK_Absicherungsbedarf_VersVersorgerSchulunfaehigkeit);
            }
            return grund;
        }

        /// <summary>
        ///  Grundfrage Nachhaltigkeit SU
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z14()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NFBP_NachhaltigkeitSUVsopflichten);
        }

        /// <summary>
        ///  Grundfrage poppen 33 und 50 bei Zusatzkomponente BB
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z15()
        {
            string grund = "";
            // The empty start value is overwritten straight away. This uses the same
            // child-then-provider fallback as Z13, applied to the BB reasons.
            grund = LiefereGrundProPerID(BT_ST_GrundPro.NFAK_VersKindBB29Monate);
            if (String.IsNullOrWhiteSpace(grund))
            {
                grund = LiefereGrundProPerID(BT_ST_GrundPro.NFAK_VersVersMammutProtektBB29Monate);
            }
            return grund;
        }

        /// <summary>
        ///  Grundfrage Absicherungsbedarf Zusatzkomponenten
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z16()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NFBP_Absicherungsbedarf_Zusatzkomponenten);
        }

        #region PD NESK- Grundstrings
        /// <summary>
        ///  Grundfrage Kinder InvaliditätsDauer1 u. 2
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z17()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NESK_Kind_InvaliditaetsDauer1und2);
        }

        /// <summary>
        ///  Grundfrage Kinder InvaliditätsDauer 4 u. 5
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z18()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NESK_Kind_InvaliditaetsDauer4und5);
        }

        /// <summary>
        ///  Grundfrage Kinder InvaliditätsDauer 10 und 25
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z19()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NESK_Kind_InvaliditaetsDauer10und25);
        }

        /// <summary>
        ///  Grundfrage Tarif NCS mit Beitragsbefreiung
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z21()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NESK_TarifNCSBeitragsbefreiung);
        }

        /// <summary>
        ///  Grundfrage Tarif NCS ohne Beitragsbefreiung
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt007_300_Z22()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NESK_TarifNCSOhneBeitragsbefreiung);
        }

        #endregion
        #endregion

        #region LiefereTextVariableBt009_300

        /// <summary>
        ///  Bestattung vorsorge Variante
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt009_300_Z1(BT_Produkt _prod)
        {
            // Looks up the funeral provision entry of the main insurance. A missing entry or a
            // missing variant gives empty text.
            var VS = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
            if (VS != null)
            {
                if (VS.BestattungVorsorgeVariante != null)
                {
                    // A variant value not listed here leaves the switch without returning and also
                    // ends in empty text.
                    switch (VS.BestattungVorsorgeVariante.Value)
                    {
                        case BT_ST_BestattungVorsorgeVariante.Standard:
                            return "Bestattungsvorsorge-Modell Standard";
                        case BT_ST_BestattungVorsorgeVariante.Classic:
                            return "Bestattungsvorsorge-Modell Classic";
                        case BT_ST_BestattungVorsorgeVariante.Tradition:
                            return "Bestattungsvorsorge-Modell Tradition";
                        case BT_ST_BestattungVorsorgeVariante.Plus:
                            return "Bestattungsvorsorge-Modell Plus";
                        case BT_ST_BestattungVorsorgeVariante.Individuell:
                            return "Bestattungsvorsorge-Modell Individuell";
                    }
                }
            }
            return "";
        }

        /// <summary>
        ///  Zusatzleistung Gebühren
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt009_300_Z2(BT_Produkt _prod)
        {
            // Text appears only when a fee entry exists and its value is above 0. A value of 0
            // counts as not chosen.
            var VS = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr);
            if (VS != null)
            {
                if (VS.Wert.Value > 0)
                {
                    return "Zusatzleistung für Gebühren";
                }
            }
            return "";
        }

        /// <summary>
        ///  Zusatzleistung Grabpflege
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt009_300_Z3(BT_Produkt _prod)
        {
            // Same test as Z2, applied to the grave care entry.
            var VS = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege);
            if (VS != null)
            {
                if (VS.Wert.Value > 0)
                {
                    return "Zusatzleistung für Grabpflege";
                }
            }
            return "";
        }

        /// <summary>
        ///  kein Zusatzleistung Gebühren ohne Diagnosestellung
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt009_300_Z5(BT_Produkt _prod)
        {
            // Uses the same lookup and test as Z2 with the results swapped. The waiver sentence
            // prints when there is no positive fee benefit, including when the entry is missing.
            var VS = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr);
            if (VS != null)
            {
                if (VS.Wert.Value > 0)
                {
                    return "";
                }
            }
            return "Auf Zusatzleistungen für Gebühren wurde verzichtet.";
        }

        /// <summary>
        ///  kein Zusatzleistung Grab ohne Diagnosestellung
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt009_300_Z6(BT_Produkt _prod)
        {
            // Uses the same lookup and test as Z3 with the results swapped. A missing or zero
            // grave care entry prints the waiver.
            var VS = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege);
            if (VS != null)
            {
                if (VS.Wert.Value > 0)
                {
                    return "";
                }
            }
            return "Auf Zusatzleistungen für Grabpflege wurde verzichtet.";
        }
        #endregion

        #region LiefereTextVariableBt304_300

        /// <summary>
        ///  NES-D - NESK Hauptversicherung bzw. im Tod zweiter Todesfall
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z3(BT_Produkt _prod)
        {
            // Depends only on IstNESK of the main insurance; the variant is reported separately by
            // Z2.
            if (_prod.GetHauptVersicherung().IstNESK())
            {
                return "mit Absicherung weiterer Erkrankungen für (mit)versicherte Kinder";
            }
            return "";
        }

        /// <summary>
        ///  Hauptversicherung ist NESK und variante
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z2(BT_Produkt _prod)
        {
            //Wenn bei NESK die Variante Comfort gewählt wurde
            if (_prod.GetHauptVersicherung().IstNESComfort())
            {
                // Comfort is checked before Premium, so a main insurance that reports both gets
                // the Comfort text.
                return "als Comfort-Tarif";
            }

            //Wenn bei NESK die Variante Premium gewählt wurde
            if (_prod.GetHauptVersicherung().IstNESPremium())
            {
                return "als Premium-Schutz (mit 2. garantierter Kapitalleistung bei weiterer Erkrankung)";
            }

            return "";
        }

        /// <summary>
        /// Es erfolgt eine Separate präsentation
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z5(BT_Produkt _prod)
        {
            // The decision is taken on the whole product through hatBeitragsbefreiung, not on a
            // single person.
            if (_prod.hatBeitragsbefreiung())
            {
                return "mit Beitragsbefreiung bei Berufsunfähigkeit";
            }

            return "";
        }

        /// <summary>
        ///  Grundfrage Prod NESD Bedarf  zu NESK-Zusatz für die Kinder vorhanden !!!!
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z6(BT_Produkt _prod)
        {
            // The child reason comes first, and the provider reason is used only when the child
            // reason is blank.
            string grund = LiefereGrundProPerID(BT_ST_GrundPro.NESD_VersicherungBesitzNESK_Kind);

            if (String.IsNullOrWhiteSpace(grund))
            {
                grund = LiefereGrundProPerID(BT_ST_GrundPro.NESD_VersicherungBesitzNESK_Versorger);
            }

            return grund;
        }

        /// <summary>
        ///  Grundfrage Beinhaltet Statt-Lösung
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z7(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NESD_VernehmbarVersorgerWegfallKinderBeitragsbefreiung);
        }

        /// <summary>
        ///  Grundfrage Wichtig für Bedarfemittlung!
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z8(BT_Produkt _prod)
        {
            // The child reason is looked up twice: once for the test and once for the return. A
            // blank child reason returns the provider reason, which may itself be empty.
            if (String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro.NESD_VernehmbarFinanzielleAbsicherungKind)))
            {
                return LiefereGrundProPerID(BT_ST_GrundPro.NESD_VernehmbarFinanzielleAbsicherungVersorger);
            }
            return LiefereGrundProPerID(BT_ST_GrundPro.NESD_VernehmbarFinanzielleAbsicherungKind);
        }

        /// <summary>
        ///  Grundfrage Welchkes NESK Produkt empfohlten ?
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z10(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NESD_ErneuerungVereinbartWelchesAbsicherungsprodukt);
        }

        /// <summary>
        /// BT_ST_GrundContra.NESK_GrundvariantePremiumVerworfen
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z11(BT_Produkt _prod)
        {
            // The Z11 to Z14 methods read contra reasons (BT_GrundContra) rather than pro reasons.
            // The product parameter is not used.
            return LiefereGrundContraPerID(BT_ST_GrundContra.NESK_GrundvariantePremiumVerworfen);
        }

        /// <summary>
        /// BT_ST_GrundContra.NESK_GrundvarianteXtraPremiumVerworfen
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z12(BT_Produkt _prod)
        {
            return LiefereGrundContraPerID(BT_ST_GrundContra.NESK_GrundvarianteXtraPremiumVerworfen);
        }

        /// <summary>
        /// BT_ST_GrundContra.NESK_GrundvarianteXtraKomfortKompaktVerworfen
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z13(BT_Produkt _prod)
        {
            return LiefereGrundContraPerID(BT_ST_GrundContra.NESK_GrundvarianteXtraKomfortKompaktVerworfen);
        }

        /// <summary>
        /// BT_ST_GrundContra.NESK_Basisschutzkinder
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt304_300_Z14()
        {
            return LiefereGrundContraPerID(BT_ST_GrundContra.NESK_Basisschutzkinder);
        }

        /// <summary>
        /// Keeps only the BT_GrundContra entries of ErsteEmpfehlung.Grund that have the given ArtID
        /// and Zustimmung true. It returns their Beschreibung only when exactly one entry matches.
        /// No match and two matches both give empty text, so two agreed entries with the same ID
        /// print nothing.
        /// </summary>
        public string LiefereGrundContraPerID(BT_ST_GrundContra _id)
        {
            // OfType skips entries of other reason types, so pro and contra reasons can share one
            // list.
            var grundListe = ErsteEmpfehlung.Grund.OfType<BT_GrundContra>();

            if (grundListe != null && grundListe.Count() > 0)
            {
                // Zustimmung must be true; false and null are both excluded.
                var result = grundListe.Where(p => p.ArtID == _id && p.Zustimmung == true && p.Zustimmung != null);

                if (result.Count() == 1)
                {
                    return result.FirstOrDefault().Beschreibung;
                }
            }
            return "";
        }

        /// <summary>
        /// Follows the same exactly-one rule as LiefereGrundContraPerID, applied to BT_GrundPro
        /// entries. The Grundfrage variables in this class rely on it.
        /// </summary>
        public string LiefereGrundProPerID(BT_ST_GrundPro _id)
        {
            var grundListe = ErsteEmpfehlung.Grund.OfType<BT_GrundPro>();

            if (grundListe.Count() > 0)
            {
                var result = grundListe.Where(p => p.ArtID == _id && p.Zustimmung == true && p.Zustimmung != null);

                if (result.Count() == 1)
                {
                    return result.FirstOrDefault().Beschreibung;
                }
            }
            return "";
        }

        #endregion

        #region TarifStrings

        /// <summary>
        /// Liefert für UESK und NESK den HV-String
        /// </summary>
        /// <returns></returns>
        public string TarifStringBB(BT_Produkt _prod, BT_Produkt _prodTod = null)
        {
            // The header starts with the main tariff label of the first product. The rider texts
            // of the child and the provider follow, separated by "| ".
            StringBuilder SBtarifeKopf = new StringBuilder();
            SBtarifeKopf.Append(HVTarifBez(_prod));

            BT_Person vsKind = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person vsVers = _prod.GetMitVersichertePersonHV(PartnerListe);

            // When the child has no rider text, the provider part is still prefixed with "| ",
            // giving label + "| " + provider text.
            if (!String.IsNullOrEmpty(ZvsTarifStringLang(_prod, vsKind)))
            {
                SBtarifeKopf.Append(ZvsTarifStringLang(_prod, vsKind));

                if (vsVers != null)
                {
                    if (!String.IsNullOrEmpty(ZvsTarifStringLang(_prod, vsVers)))
                    {
                        SBtarifeKopf.Append("| ");
                        SBtarifeKopf.Append(ZvsTarifStringLang(_prod, vsVers));
                    }
                }
            }
            else if (vsVers != null)
            {
                if (!String.IsNullOrEmpty(ZvsTarifStringLang(_prod, vsVers)))
                {
                    SBtarifeKopf.Append("| ");
                    SBtarifeKopf.Append(ZvsTarifStringLang(_prod, vsVers));
                }
            }

            // A second product, when given, is appended after " und " with the same child/provider
            // layout and separators.
            if (_prodTod != null)
            {
                BT_Person vsKindTod = _prodTod.GetVersichertePersonHV(PartnerListe);
                BT_Person vsVersTod = _prodTod.GetMitVersichertePersonHV(PartnerListe);

                SBtarifeKopf.Append(" und ");
                SBtarifeKopf.Append(HVTarifBez(_prodTod));

                if (!String.IsNullOrEmpty(ZvsTarifStringLang(_prodTod, vsKindTod)))
                {
                    SBtarifeKopf.Append(ZvsTarifStringLang(_prodTod, vsKindTod));

                    if (vsVersTod != null)
                    {
                        if (!String.IsNullOrEmpty(ZvsTarifStringLang(_prodTod, vsVersTod)))
                        {
                            SBtarifeKopf.Append("| ");
                            SBtarifeKopf.Append(ZvsTarifStringLang(_prodTod, vsVersTod));
                        }
                    }
                }
                else if (vsVersTod != null)
                {
                    if (!String.IsNullOrEmpty(ZvsTarifStringLang(_prodTod, vsVersTod)))
                    {
                        SBtarifeKopf.Append("| ");
                        SBtarifeKopf.Append(ZvsTarifStringLang(_prodTod, vsVersTod));
                    }
                }
            }


            // While the working copy is longer than 45 characters, it is cut at its last "+" and
            // that position is remembered. Example: 60 characters with "+" at 20 and 50 are cut
            // first at 50 (still 50 long), then at 20, and the loop stops. A space is then
            // inserted before the "+" at index 20.
            if (SBtarifeKopf.Length > 45)
            {
                String temp = SBtarifeKopf.ToString();
                int offset = 0;

                while (temp.Length > 45)
                {
                    int temp2 = temp.LastIndexOf("+");
                    // A "+" at index 0, or no "+" at all, ends the loop. Offset then keeps the
                    // earlier cut, or stays 0 so that the text is left unchanged.
                    if (temp2 > 0)
                    {
                        temp = temp.Substring(0, temp2);
                    }
                    else
                    {
                        break;
                    }
                    offset = temp2;
                }

                if (offset > 0)
                {
                    String oben = SBtarifeKopf.ToString().Substring(0, offset);
                    // The second part starts at the "+" itself and runs to the end, so no
                    // characters are lost and only one space is added.
                    String unten = SBtarifeKopf.ToString().Substring(offset, (SBtarifeKopf.Length - oben.Length));

                    SBtarifeKopf = new StringBuilder(oben);
                    SBtarifeKopf.Append(" ");
                    SBtarifeKopf.Append(unten);
                }
            }

            // The health add-ons are appended after the break step, so they never count toward the
            // 45-character check.
            if (TAA.GetKrankenProdukt() != null)
            {
                //Zusatzbausteine - Für Beratungserfassungsbogen in der DMS KFZ auf 40 Zeichen beschränken!!
                if (TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TS6").FirstOrDefault() != null)
                {
                    // Each tariff ID is looked up on its own, in the fixed order TS6, TA6, TG6,
                    // PEG, SG1. Several entries with the same ID still add it only once.
                    SBtarifeKopf.Append(" + TS6");
                }

                if (TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TA6").FirstOrDefault() != null)
                {
                    SBtarifeKopf.Append(" + TA6");
                }

                if (TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault() != null)
                {
                    SBtarifeKopf.Append(" + TG6");
                }

                if (TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "PEG").FirstOrDefault() != null)
                {
                    SBtarifeKopf.Append(" + PEG");
                }

                if (TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "SG1").FirstOrDefault() != null)
                {
                    SBtarifeKopf.Append(" + SG1");
                }
            }

            //Zusatzbaustein Unfall
            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                // The accident add-on is checked independently of the health product and, when
                // present, is always the last part of the string.
                SBtarifeKopf.Append(" + Unfall");
            }

            return SBtarifeKopf.ToString();
        }

        #endregion // #region TarifStrings

    }
}

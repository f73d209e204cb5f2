/*
 * Builds the text variables for printed life-insurance documents. Each method looks at a product,
 * usually through its main insurance from GetHauptVersicherung, or at a separately passed
 * supplementary contract. It tests flags, the tariff ending from TarifEndung, the tariff level or
 * end age, and returns a fixed German phrase, or an empty string when the condition does not hold.
 * Many methods instead delegate to LiefereGrundProPerID, which returns the stored reason text for
 * a BT_ST_GrundPro ID. The methods are independent of one another and need no call order. They
 * read PartnerListe or PersonenListe, and BT003_300_EAE_Z1 writes the shared field _elProdHv.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Returns the waiver sentence for funeral fees unless the main insurance has a burial-fee
        /// entry whose value is above zero. A missing entry and a value of zero or less both
        /// produce the sentence. For example, Wert 0 gives the sentence, while Wert 5000 gives "".
        /// </summary>
        public string LiefereTextVariableBT009_300_EAV_Z1(BT_Produkt _prod)
        {
            BT_VersicherungssummeOderLeistung vsol = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr);
            if (vsol != null)
            {
                if (vsol.Wert.Value > 0)
                    return "";
            }
            return "Auf die finanzielle Absicherung von Gebühren im Zusammenhang mit der Bestattung wird verzichtet.";
        }

        /// <summary>
        /// Uses the same rule as the funeral-fee variant, but reads the grave-care entry of the
        /// main insurance. The waiver sentence appears when that entry is absent or not positive.
        /// </summary>
        public string LiefereTextVariableBT009_300_EAV_Z2(BT_Produkt _prod)
        {
            BT_VersicherungssummeOderLeistung vsol = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege);
            if (vsol != null)
            {
                if (vsol.Wert.Value > 0)
                    return "";
            }
            return "Auf die finanzielle Absicherung einer Grabpflege wird verzichtet.";
        }

        /// <summary>
        /// BT204: EVRIDEX Fondsgebundene Vermögenswirksame Lebensversicherung
        /// </summary>
        public string LiefereTextVariableBT204_300_EAE_Z1(BT_Produkt _prod)
        {
            // The fund-linked flag of the main insurance alone chooses between the two product
            // names.
            if (_prod.GetHauptVersicherung().IstFondsgebunden())
                return "EVRIDEX Fondsgebundene Vermögenswirksame Lebensversicherung";
            
            return "EVRIDEX Vermögenswirksame Lebensversicherung ";
        }

        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Textvariable "Satz"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAE_Z1(BT_Produkt _prod)
        {
            // The key-person clause appears only for a key-person cover. Every other product gets
            // an empty string, so the sentence fragment is simply left out.
            if (_prod.GetHauptVersicherung().IstKeymanAbsicherung())
                return "zur Absicherung einer Keyperson in Unternehmen";
            return "";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Textvariable "Comfort"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAE_Z2(BT_Produkt _prod)
        {
            // Comfort is tested before Premium, so a main insurance flagged as both gets the
            // Comfort wording. A main insurance flagged as neither gets "".
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            if (elProd.IstNESComfort())
                return "als Comfort-Tarif";
            if (elProd.IstNESPremium())
                return "als Premium-Tarif mit Versicherung einer zweiten schweren Erkrankung";
            return "";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Textvariable "NES-K"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAE_Z3(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().IstNESK())
                return "mit Absicherung weiterer Erkrankungen für mitversicherte Kinder";
            return "";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Textvariable "C"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAE_Z4(BT_Produkt _prod)
        {
            // Resolves the insured person of the main insurance from PartnerListe and asks the
            // product whether that person has the BuzC cover. Only then is the premium-waiver
            // clause printed.
            if (_prod.HatBuzC(_prod.GetVersichertePersonHV(this.PartnerListe)))
                return "mit Beitragsbefreiung bei Berufsunfähigkeit und Verzicht der EVRIDEX auf die abstrakte Verweisbarkeit";
            return "";
        }

        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Bedarfstext "Absicherung" Textvariable "Comfort"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAB_Z1(BT_Produkt _prod)
        {
            // Uses the same Comfort-before-Premium order as EAE_Z2, so the offered phrase and the
            // needs text always describe the same variant.
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            if (elProd.IstNESComfort())
                return "Comfort-Leistungen sind aufgrund der Lebenssituation des Kunden ausreichend und gewünscht.";
            if (elProd.IstNESPremium())
                return "Premium-Leistungen – z. B. Assistance-Leistungen, Second-Event, Soforthilfe – sind für eine umfassende Absicherung zu empfehlen und vom Kunden gewünscht.";
            return "";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Bedarfstext "Absicherung" Textvariable "NES-K"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAB_Z2(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().IstNESK())
                return "Da (auch) Kinder versichert sind, ist ein Einschluss von zusätzlich versicherten Erkrankungen sinnvoll.";
            return "";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Bedarfstext "Absicherung" Textvariable "Endalter 100"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAB_Z3(BT_Produkt _prod)
        {
            // Endalter is nullable, and a missing value counts as 0. Only exactly 100 gives the
            // wish sentence. For example, 85, 99, 101 or null all lead to the "not affordable"
            // sentence.
            if ((_prod.GetHauptVersicherung().Endalter ?? 0) == 100)
                return "Der Kunde wünscht eine Absicherung bis zum Alter 100.";
            return "Eine Absicherung bis zum Alter 100 ist nicht finanzierbar.";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Bedarfstext "Absicherung" Textvariable "NESKM"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAB_Z4(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().IstKeymanAbsicherung())
                return "Das Unternehmen will sich gegen die finanziellen Folgen eines Ausfalls der versicherten Person absichern.";
            return "";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Bedarfstext "Absicherung" Textvariable "C"
        /// </summary>
        public string LiefereTextVariableBT304_300_EAB_Z5(BT_Produkt _prod)
        {
            // Decided by the product-level hatBeitragsbefreiung check rather than by the
            // per-person HatBuzC check used in EAE_Z4.
            if (_prod.hatBeitragsbefreiung())
                return "Eine Beitragsbefreiung für den Fall einer Berufsunfähigkeit ist zu empfehlen, damit die Absicherung von schweren Erkrankungen finanziert ist.";
            return "";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Bedarfstext "Alternative"! Textvariable "Naechste"
        // Auf die Versicherung von Second-Event und weiteren Leistungsverbesserungen wurde verzichtet.
        /// </summary>
        public string LiefereTextVariableBT304_300_EAV_Z1(BT_Produkt _prod)
        {
            // Inverse of the Premium test in EAE_Z2: a Premium tariff waives nothing, so the text
            // is empty. Comfort and unflagged tariffs get the waiver sentence.
            if (_prod.GetHauptVersicherung().IstNESPremium())
                return "";
            return "Auf die Versicherung von Second-Event und weiteren Leistungsverbesserungen wurde verzichtet.";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Bedarfstext "Alternative"! Textvariable "Naechste"
        // Auf die Versicherung der weiteren Erkrankungen für Kinder wurde verzichtet.
        /// </summary>
        public string LiefereTextVariableBT304_300_EAV_Z2(BT_Produkt _prod)
        {
            // Inverse of EAE_Z3 with the same IstNESK check. The offer text and the waiver text
            // are therefore never both filled for one product.
            if (_prod.GetHauptVersicherung().IstNESK())
                return "";
            return "Auf den Einschluss von zusätzlich versicherten Erkrankungen für versicherte Kinder wurde verzichtet.";
        }
        /// <summary>
        /// BT304: EVRIDEX SchutzSchild - Bedarfstext "Alternative"! Textvariable "Naechste"
        // Auf die Versicherung von Beitragsbefreiung bei Berufsunfähigkeit wurde verzichtet.
        /// </summary>
        public string LiefereTextVariableBT304_300_EAV_Z3(BT_Produkt _prod)
        {
            // Repeats the HatBuzC lookup of EAE_Z4 with the result inverted. A person with the
            // cover gets no waiver sentence.
            if (_prod.HatBuzC(_prod.GetVersichertePersonHV(this.PartnerListe)))
                return "";
            return "Auf die Versicherung von Beitragsbefreiung bei Berufsunfähigkeit wurde verzichtet.";
        }

        /// <summary>
        /// BT104: Innovativer Verdienstausfallschutz Textvariable "fTDF1"
        /// </summary>
        public string LiefereTextVariableBT104_300_EAE_Z1(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // TarifEndung with a second argument of 2 is evaluated twice, and the result is
            // compared with 2 and with 12. Either value gives the falling-death-benefit phrase,
            // and any other ending gives "".
            if (this.TarifEndung(elProd, 2) == 2 || this.TarifEndung(elProd, 2) == 12)
                return "mit fallender Todesfallleistung";
            return "";
        }
        /// <summary>
        /// BT104: Innovativer Verdienstausfallschutz Textvariable "Beitragsbefreiung"
        /// </summary>
        public string LiefereTextVariableBT104_300_EAB_Z1(BT_Produkt _prod)
        {
            // The text is the stored reason for ID BPK. Whatever LiefereGrundProPerID returns,
            // including an empty value, is passed through unchanged.
            return this.LiefereGrundProPerID(BT_ST_GrundPro.BPK);
        }

        #region BT003 "Privat-Rente"
        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "Text"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAE_Z1(BT_Produkt _prod)
        {
            // Stores the main insurance in the instance field _elProdHv instead of a local
            // variable. Each call replaces whatever an earlier call left there, and the chain
            // below reads from that field.
            _elProdHv = _prod.GetHauptVersicherung();
            // The first match wins. Combined flag tests come before their single-flag forms, so a
            // DAX product that is also a Vorteils product gets the combined name, not the plain
            // DAX name.
            if (_elProdHv.IstDaxRente() && _elProdHv.IstVorteilsRente())
                return "EVRIDEX DAX®-VorteilsRente";
            if (_elProdHv.IstDaxRente())
                return "EVRIDEX DAX®-Rente";
            if (_elProdHv.IstSofortbeginnendeRente() && _elProdHv.IstFondsgebunden())
                return "EVRIDEX Sofortbeginnende PrivatRente Doppel-Invest";
            if (_elProdHv.IstSofortbeginnendeRente())
                return "EVRIDEX Sofortbeginnende PrivatRente";
            if (_elProdHv.IstKonzeptTarif())
                return "EVRIDEX Konzept PrivatRente ";
            // OptimumGarant is tested before every Vorteils and fund-linked case. An InvestGarant
            // product that is also fund-linked therefore never reaches the Doppel-Invest or
            // fund-linked names.
            if (_elProdHv.IstInvestGarant() && _elProdHv.IstVorteilsRente())
                return "EVRIDEX Vorteils-Rente OptimumGarant";
            if (_elProdHv.IstInvestGarant())
                return "EVRIDEX PrivatRente OptimumGarant";
            // The three-flag Vorteils case precedes the two-flag and one-flag cases. For example,
            // a fund-linked Vorteils product with a Sicherungskonzept stops here, one without it
            // stops at the next test, and a non-fund-linked one stops at the plain Vorteils name.
            if (_elProdHv.IstVorteilsRente() && _elProdHv.IstFondsgebunden() && _elProdHv.HatSicherungskonzept())
                return "EVRIDEX Vorteils-Rente Doppel-Invest";
            if (_elProdHv.IstVorteilsRente() && _elProdHv.IstFondsgebunden())
                return "EVRIDEX Fondsgebundene Vorteils-Rente";
            if (_elProdHv.IstVorteilsRente())
                return "EVRIDEX Vorteils-Rente";
            // Garantie-Invest is tested ahead of Doppel-Invest. A fund-linked product for which
            // IstGTarif holds and that also has a Sicherungskonzept therefore gets the
            // Garantie-Invest name.
            if (_elProdHv.IstFondsgebunden() && _elProdHv.IstGTarif() == true)
                return "EVRIDEX PrivatRente Garantie-Invest";
            if (_elProdHv.IstFondsgebunden() && _elProdHv.HatSicherungskonzept())
                return "EVRIDEX PrivatRente Doppel-Invest";
            if (_elProdHv.IstFondsgebunden())
                return "EVRIDEX Fondsgebundene PrivatRente";
            return "EVRIDEX PrivatRente";
        }
        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "TModP"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAE_Z2(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // Because && binds tighter than ||, the test reads as (KRE attribute, or Vorteils and
            // fund-linked) and not immediate-start. A fund-linked Vorteils product that starts
            // immediately fails here, but still reaches the next test through IstVorteilsRente.
            if ((elProd.Produktattribut.Contains(BT_ST_Produktattribut.KRE) || elProd.IstVorteilsRente() && elProd.IstFondsgebunden()) && !elProd.IstSofortbeginnendeRente())
                return "Beitragsrückgewähr im Todesfall vor Rentenbeginn";
            if (elProd.IstVorteilsRente() || elProd.IstDaxRente())
                return "Im Todesfall vor Rentenbeginn Auszahlung des Deckungskapitals, mindestens aber der zur Hauptversicherung gezahlten Beiträge";

            return "";
        }
        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "ohnendTodLeb"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAE_Z3(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // A two-digit ending of 2 is tested first, so such tariffs get "no death benefit" even
            // when they are also Comfort pensions.
            if (this.TarifEndung(elProd, 2) == 2)
                return "Keine Todesfallleistung";
            if (elProd.IstComfortRente())
            {
                // Inside the Comfort branch, only a one-digit ending of 8 leads to a changing sum.
                // Tarifstufe exactly 190 means sinking, and below 100 means rising. For example,
                // ending 8 with Tarifstufe 150, or any other ending, gives the plain
                // guaranteed-sum sentence.
                if (this.TarifEndung(elProd, 1) == 8 && elProd.Tarifstufe == 190)
                    return "Garantierte, sinkende Todesfallsumme bei Tod vor Rentenbeginn";
                if (this.TarifEndung(elProd, 1) == 8 && elProd.Tarifstufe < 100)
                    return "Garantierte, steigende Todesfallsumme bei Tod vor Rentenbeginn";
                return "Garantierte Todesfallsumme bei Tod vor Rentenbeginn";
            }
            return "";
        }
        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "Ver1"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAE_Z4(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // Three alternatives each give the option text: an immediate-start pension with
            // two-digit ending 4, any Vorteils pension, or a DAX pension with two-digit ending 21.
            // && is evaluated before ||.
            if (elProd.IstSofortbeginnendeRente() && this.TarifEndung(elProd, 2) == 4 ||
               elProd.IstVorteilsRente() ||
               elProd.IstDaxRente() && this.TarifEndung(elProd, 2) == 21)
                return "Verfügungsoption";
            return "";
        }

        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "B1"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAB_Z1(BT_Produkt _prod)
        {
            // Returns the stored reason for ID FAN unchanged. The product argument is not used.
            return this.LiefereGrundProPerID(BT_ST_GrundPro.FAN);
        }
        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "B2"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAB_Z2(BT_Produkt _prod)
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.EVO);
        }
        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "B3"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAB_Z3(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().IstComfortRente())
                return "Garantierte Mindest-Todesfallsumme zur Absicherung Hinterbliebener ist gewünscht.";
            return "";
        }
        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "B4"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAB_Z4(BT_Produkt _prod)
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.BPK);
        }

        /// <summary>
        /// BT003 Privat-Rente und andere, Textvariable "EVO"
        /// </summary>
        public string LiefereTextVariableBT003_300_EAV_Z1(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // The two-digit ending 2, with no survivor cover, wins first. Otherwise a permitted
            // guarantee period longer than zero years means nothing is waived. For example, a
            // permitted period of 0 years still gives the guarantee-period waiver.
            if (this.TarifEndung(elProd, 2) == 2)
                return "Auf eine Absicherung Hinterbliebener wurde verzichtet.";
            if (elProd.IstRentengarantiezeitErlaubt() && elProd.GetRentengarantiezeitInJahren() > 0)
                return "";
            return "Auf die Vereinbarung einer Rentengarantiezeit wurde verzichtet.";
        }

        #endregion

        #region BT004 Risikoleben
        /// <summary>
        /// BT004 Risiko-/Kapitallebensversicherung, Textvariable "DK"
        /// </summary>
        public string LiefereTextVariableBT004_300_EAE_Z1(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // Lifelong tariffs are split into fund-linked and plain death cover. All others fall
            // back to fund-linked or capital-forming. The fund-linked flag is thus read in both
            // branches.
            if (elProd.IstLebenslangerTarif())
            {
                if (elProd.IstFondsgebunden())
                    return "EVRIDEX Lebenslange Fondsgebundene Lebensversicherung";
                return "EVRIDEX Lebenslange Todesfallversicherung";
            }
            if (elProd.IstFondsgebunden())
                return "EVRIDEX Fondsgebundene Lebensversicherung";
            return "EVRIDEX Kapitalbildende Lebensversicherung";
        }

        /// <summary>
        /// BT004 Risiko-/Kapitallebensversicherung, Textvariable  "GTAB"
        /// </summary>
        public string LiefereTextVariableBT004_300_EAE_Z2(BT_Produkt _prod)
        {
            // Returns the stored reason for ID SNN unchanged. The product argument is not used.
            return this.LiefereGrundProPerID(BT_ST_GrundPro.SNN);
        }
        /// <summary>
        /// BT004 Risiko-/Kapitallebensversicherung, Textvariable  "fallNesGr"
        /// </summary>
        public string LiefereTextVariableBT004_300_EAE_Z3(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // Requires a one-digit ending of 8 on a conventional or concept tariff, and then
            // Tarifstufe exactly 190. Together with EAE_Z4, which needs Tarifstufe below 100,
            // levels from 100 to 189 and above 190 produce neither phrase.
            if (this.TarifEndung(elProd, 1) == 8 && (elProd.IstKonventionell() || elProd.IstKonzeptTarif()))
            {
                if (elProd.Tarifstufe == 190)
                    return "mit fallender Todesfallleistung";
            }
            return "";
        }
        /// <summary>
        /// BT004 Risiko-/Kapitallebensversicherung, Textvariable "steiNesGr"
        /// </summary>
        public string LiefereTextVariableBT004_300_EAE_Z4(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // Unlike EAE_Z3, concept tariffs count here only when they are not annuity tariffs.
            // Conventional tariffs qualify either way.
            if (this.TarifEndung(elProd, 1) == 8 &&
                (elProd.IstKonventionell() ||
                (elProd.IstKonzeptTarif() && !elProd.IstRententarif())))
            {
                if (elProd.Tarifstufe < 100)
                    return "mit steigender Todesfallleistung";
            }
            return "";
        }


        /// <summary>
        /// BT004 Risiko-/Kapitallebensversicherung, Textvariable "DARG1"
        /// </summary>
        public string LiefereTextVariableBT004_300_EAB_Z1(BT_Produkt _prod)
        {
            if (!(_prod.GetHauptVersicherung().IstLebenslangerTarif()))//für Nicht-Lebenslang 
                return "Mit der Ablaufleistung soll ein Darlehen zurückgezahlt werden.";
            return "";
        }
        /// <summary>
        /// BT004 Risiko-/Kapitallebensversicherung, Textvariable "Tod"
        /// </summary>
        public string LiefereTextVariableBT004_300_EAB_Z2(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();
            // All three conditions must hold: two-digit ending 7, a conventional tariff, and not
            // an annuity tariff.
            if (this.TarifEndung(elProd, 2) == 7 && elProd.IstKonventionell() && !elProd.IstRententarif())
                return "Im Rahmen einer Kinderversorgung sollte auch finanziell für den Heiratsfall vorgesorgt werden.";
            return "";
        }

        /// <summary>
        /// BT004 Risiko-/Kapitallebensversicherung, Textvariable "BPK"
        /// </summary>
        public string LiefereTextVariableBT004_300_EAB_Z3(BT_Produkt _prod)
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.BPK);
        }
        #endregion

        #region BT007 Juniorversicherung

        /// <summary>
        /// BT007: Biene Maja Textvariable "bmIndi"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z1(BT_Produkt _prod)
        {
            // The one-digit ending 6 decides whether a provider is co-insured. EAE_Z4 to EAE_Z6
            // reuse the same test to choose whose cover is checked.
            if (this.TarifEndung(_prod.GetHauptVersicherung(), 1) == 6)
                return "mit versicherten Versorger";
            return "ohne versicherten Versorger";
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "VSoFo"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z2(BT_Produkt _prod)
        {
            // The DAX test on the main insurance precedes the product-level IstNFCR test, so a
            // product that satisfies both gets the DAX name.
            if (_prod.GetHauptVersicherung().IstDaxRente())
                return "EVRIDEX DAX®-Rente";
            if (_prod.IstNFCR())
                return "EVRIDEX Comfort-Fondsgebundene Rentenversicherung";
            return "EVRIDEX Fondsgebundene Rentenversicherung";
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "IVkfSK"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z3(BT_Produkt _prod)
        {
            if (_prod.IstNFCR())
                return "Garantierte Todesfallsumme bei Tod des versicherten Kindes vor Rentenbeginn";
            return "Beitragsrückgewähr bei Tod des versicherten Kindes vor Rentenbeginn";
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "ueVsPh"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z4(BT_Produkt _prod)
        {
            // Needs ending 6 and a present data object, and then a non-null transition age. That
            // age is concatenated into the sentence, so an age of 25 yields "bis zum Alter 25 des
            // versicherten Kindes". Any missing piece gives "".
            if (this.TarifEndung(_prod.GetHauptVersicherung(), 1) == 6 && _prod.BieneMajaDaten != null)
                 {
                    if (_prod.BieneMajaDaten.UebergangsalterKind != null)
                 return "Mit einer Versorgungsphase bis zum Alter " + _prod.BieneMajaDaten.UebergangsalterKind +
                                  " des versicherten Kindes";
                 }
            return "";
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "BuPuV"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z5(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProdHV = _prod.GetHauptVersicherung();
            BT_Person pers = _prod.GetVersichertePersonHV(this.PartnerListe);
            BT_Person mitversicherter = _prod.GetMitVersichertePersonHV(this.PartnerListe);

            // With ending 6, the co-insured person is checked and must exist. With any other
            // ending, the insured person is checked. If the co-insured person is null while the
            // ending is 6, both alternatives fail and the result is "".
            if (this.TarifEndung(elProdHV, 1) == 6 && mitversicherter != null && _prod.HatArbeitskraftAbsicherungen(mitversicherter) ||
                this.TarifEndung(elProdHV, 1) != 6 && _prod.HatArbeitskraftAbsicherungen(pers))
                return "Schulunfähigkeitsabsicherung im Rahmen der Berufsunfähigkeits-Zusatzversicherung für das versicherte Kind";
            return "";
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "BuPs"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z6(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProdHV = _prod.GetHauptVersicherung();
            BT_Person pers = _prod.GetVersichertePersonHV(this.PartnerListe);
            // Only with ending 6 does the insured person count as the provider. The phrase then
            // requires that this person has a work-capacity cover.
            if (this.TarifEndung(elProdHV, 1) == 6 && _prod.HatArbeitskraftAbsicherungen(pers))
                return "Beitragsbefreiung bei Berufsunfähigkeit des versicherten Versorgers während der Versorgungsphase";
            return "";
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "UPMI"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z7(BT_SUHVersicherung _unfall)
        {
            // Whether the supplementary accident contract is present is the only condition. Null
            // gives "".
            if (_unfall != null)
                return "Biene Maja UnfallSchutz Kompakt";
            return "";
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "KKZV"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z8(BT_KrankenProdukt _kranken)
        {
            // Whether the supplementary health contract is present is the only condition. Null
            // gives "".
            if (_kranken != null)
                return "Kinder-Kranken-Zusatzversicherung";
            return "";
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "SSUV"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z9(BT_Produkt _prod)
        {
            // IstIbu on the product chooses between the investment and the plain wording. Neither
            // branch can return "".
            if (_prod.IstIbu())
                return "Selbstständige Investment Schulunfähigkeitsversicherung";
            return "Selbstständige Schulunfähigkeitsversicherung";
        }
        /// <summary>
        /// BT007: Textvariable "uopte"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAE_Z10(BT_Produkt _prod)
        {
            BT_Elementarprodukt elProdHV = _prod.GetHauptVersicherung();
            // The student occupational-disability check runs against PersonenListe, whereas the
            // other person lookups in this file use PartnerListe. The main insurance read on the
            // line above is not used in the decision.
            if (_prod.HatSchuelerBU(this.PersonenListe))
                return "Umstellungsoption auf eine Berufsunfähigkeitsversicherung mit Verzicht der EVRIDEX auf abstrakte Verweisung";
            return "";
        }


        /// <summary>
        /// BT007: Biene Maja Textvariable "Noch"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z1()
        {
            // The parameterless methods from here on take no product. Their text depends solely on
            // the stored reason for the given ID.
            return this.LiefereGrundProPerID(BT_ST_GrundPro.NOH);
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "wichVP"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z2()
        {
            // Falls back to the FKR_BasisRente reason when the WVR reason is null, empty or
            // whitespace only. The fallback value is returned even if it is blank as well.
            String grlbg = LiefereGrundProPerID(BT_ST_GrundPro.WVR);
            if (String.IsNullOrWhiteSpace(grlbg))
                grlbg = LiefereGrundProPerID(BT_ST_GrundPro.FKR_BasisRente);
            return grlbg;
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "begGt"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z3()
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.HBG);
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "vsAbsi"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z4()
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.VAB);
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "Arb"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z5()
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.ABW);
        }

        /// <summary>
        /// BT007: Biene Maja Textvariable "Wiedereinst"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z6()
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.WED);
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "dynaMA"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z7()
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.DOL);
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "gdPfl"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z8()
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.GPF);
        }
        /// <summary>
        /// BT007: Biene Maja Textvariable "opWas"
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z9()
        {
            return this.LiefereGrundProPerID(BT_ST_GrundPro.OVC);
        }
        /// <summary>
        /// BT007:
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z10()
        {
            // Returns the stored reason for ID ODA unchanged.
            return this.LiefereGrundProPerID(BT_ST_GrundPro.ODA);
        }
        /// <summary>
        /// BT007:
        /// </summary>
        public string LiefereTextVariableBT007_300_EAB_Z11()
        {
            // Uses the same fallback scheme as EAB_Z2: the ABSF reason replaces a null, empty or
            // whitespace-only ABSH reason.
            String grlbg = LiefereGrundProPerID(BT_ST_GrundPro.ABSH);
            if (String.IsNullOrWhiteSpace(grlbg))
                grlbg = LiefereGrundProPerID(BT_ST_GrundPro.ABSF);
            return grlbg;
        }
    }
        #endregion
}

/*
 * Builds the rows that a screen or report shows for a life product. Each row comes from
 * BT_BildschirmausgabeFabrik and is added to a list, so the order of the Add calls is the order on
 * screen. ErzeugeIBUSBUSGUBildschirmausgabe works from the main elementary product of the product
 * passed in and gathers the premium, contribution-free, maturity, death and dynamic sections.
 * ErzeugeKAusgabe instead reads the class's own LebenProdukt and takes the last entries of chosen
 * Verlauf series. Both methods also rely on class state such as PartnerListe, PersonenListe, TAA
 * and TextPflegerenteBeispiel.
 */
using System.Collections.Generic;
using System.Linq;

//Model
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;

//Business logic
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
//Parameter
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;


namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Klasse für Ausgabeobjekte Leben.
    /// 
    /// </summary>
    public partial class BT_LebenOF : BT_Leben , IBT_Oberflaechensteuerung, IBT_Druck
    {

        #region Ableitung Ausgabeobjekte
        
        
        /// <summary>
        /// Returns the display rows in order. A null product, or a product without a main
        /// insurance, gives an empty list and not null. Most rows depend on flags of the main
        /// elementary product, and several sections share the same conditions, so the blocks must
        /// stay in this order.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeIBUSBUSGUBildschirmausgabe(BT_Produkt _lebenProdukt)
        {
            // The list is created before the guards so that both early returns hand back an empty,
            // usable list.
            List<BT_AusgabeObjekt> ausgabeListe = new List<BT_AusgabeObjekt>();

            if (_lebenProdukt == null) return ausgabeListe;

            BT_Elementarprodukt hvElementarprodukt = _lebenProdukt.GetHauptVersicherung();
            if (hvElementarprodukt == null) return ausgabeListe;

            // The insured person is looked up once from PartnerListe. It is needed later to find
            // the SH/SHR and UR riders in the SGU maturity block and the IBU death block.
            BT_Person person = hvElementarprodukt.GetVersichertePerson(PartnerListe);

            // Beitragsdepoteinzahlung
            BausteinBeitragsdepoteinzahlung(ausgabeListe, _lebenProdukt);
            // Bruttobeitrag
            BausteinBruttobeitragMonat(ausgabeListe, hvElementarprodukt.GewuenschteZahlungsweise, _lebenProdukt);
            // Nettobeitrag
            BausteinBeitragNettoGemaessZahlweise(ausgabeListe, _lebenProdukt);
            // Bav-Beitrag
            BausteinBeitragBavMisch(ausgabeListe, hvElementarprodukt.GewuenschteZahlungsweise, _lebenProdukt);
            // Wert der Absicherung bei Beginn
            BausteinWertIhrerAbsicherungBeiBeginn(ausgabeListe, hvElementarprodukt);
            // Dynamik
            BausteinDynamik(ausgabeListe, hvElementarprodukt);

            // The sick-pay block reads the health product from TAA, not from _lebenProdukt, so its
            // rows rely on that separate source.
            BausteinKrankenTagegeldBeitrag(ausgabeListe, TAA.GetKrankenProdukt());

            // Symbol Berufsunfähigkeit
            BausteinBuUeberschrift(ausgabeListe);

            // Bei Beitragsfreiheit
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Beitragsfreiheit"));
            //*** BAUSTEIN ***  +++ Rente +++, evtl. mit Anfangsrente   
            string Renteueberschrift = "garantierte monatliche ";
            // This flag picks "Anfangsrente" or "Rente" here and again in the IBU block. It also
            // decides whether the guaranteed pension-increase rows are added after the pension
            // table.
            bool Wachsend = TarifeGarRentensteigerung(hvElementarprodukt);
            if (Wachsend)
            {
                Renteueberschrift = Renteueberschrift + "Anfangsrente";
            }
            else
            {
                Renteueberschrift = Renteueberschrift + "Rente";
            }
            // For Einsteiger BU the combined label becomes a heading of its own. The table row
            // below is then relabelled for the first five years, so the guaranteed amount reads as
            // the first-five-years value.
            if (hvElementarprodukt.IstEinsteigerBU())
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(Renteueberschrift));
                Renteueberschrift = "in den ersten fünf Versicherungsjahren";
            }
            // The monthly guaranteed pension is read once and reused for the SbuP row, the bonus
            // total and the dynamic sentence near the end.
            decimal rente = hvElementarprodukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(Renteueberschrift, rente));


            // Etwas weiter unten wird noch eine Leerzeile eingefügt
            if (hvElementarprodukt.IstSgu() && hvElementarprodukt.HatVerzinslicheAnsammlung()) { ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("+ Überschüsse")); }
            // Steigende Rente im Vgl.Fall Tabelle "Rente"/"Rentenanwartschaft"
            if (hvElementarprodukt.IstEinsteigerBU())
            {
                // Years 6, 7, 8 and 9 each get their own row, because the loop stops before 10.
                // Then one row covers year 10 onward, so five rows follow the first-five-years row
                // in all.
                for (int versJahr = 6; versJahr < 10; versJahr++)
                {
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("im " + versJahr.ToString() + ". Versicherungsjahr", MonatlicheBURentenanwartschaft(_lebenProdukt, versJahr)));
                }
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("ab dem 10. Versicherungsjahr", MonatlicheBURentenanwartschaft(_lebenProdukt, 10)));
            }

            // Evtl. weitere Zeile mit evtl. wachsender Rente (Anfangsrente)
            if (Wachsend)
            {
                BausteinGarantierteRentensteigerung(hvElementarprodukt, ausgabeListe);
            }

            // For SbuP the same guaranteed monthly amount is shown again, this time as the extra
            // lifelong pension for care need.
            if (_lebenProdukt.IstSbuP())
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Pflegebedürftigkeit"));

                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("zusätzlich garantierte lebenslange monatliche Rente",rente));
            }

                // The bonus block adds three things: the bonus amount, an optional surplus-rate
                // row and the first-year total. For example, rente 1000 with a bonus of 150 gives
                // a total row of 1150. These rows pass 2 as the third argument, while the maturity
                // rows below pass 0.
                if (hvElementarprodukt.HatBonusRente())
            {
                decimal bnr = Bonusrente(hvElementarprodukt);
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bonusrente",bnr, 2));
                // Bonusrente ggf. mit Zeile Überschusssatz angeben
                BausteinBonusrenteUeberschusssatz(ausgabeListe, hvElementarprodukt);
                // Summe garantierte Rente + Bonusrente
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("gesamte Rente im 1. Versicherungsjahr", rente+bnr, 2));
            }

            // This flag is true for IBU or for an invest bonus. It controls the "+ Fondsguthaben"
            // heading, part of the maturity heading condition and the fund-value row at maturity.
            bool ibuIbr = hvElementarprodukt.IstIbu() || hvElementarprodukt.HatInvestBonus();

            if (ibuIbr) {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("+ Fondsguthaben"));
            }
            
            // The maturity heading appears when either fund case or the
            // SGU-with-interest-bearing-accumulation case holds. This is the same SGU condition
            // that adds "+ Überschüsse" above and the SGU maturity rows below.
            if(ibuIbr || (hvElementarprodukt.IstSgu() && hvElementarprodukt.HatVerzinslicheAnsammlung()))
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Vertragsablauf"));
            }
            // Fondsguthaben bei Ablauf ggf. mit Info zur Wertsteigerung
            if (ibuIbr) { 
                // The label is built from three parts: the text, the growth value from
                // BT_WertsteigerungInfo, and " % " followed by the superscript 1 and a closing
                // bracket that points to a footnote.
                string FondsGuthabenText= "Fondsguthaben bei ";
                FondsGuthabenText +=BT_WertsteigerungInfo.Wertsteigerung(hvElementarprodukt);
                // Klammer zur Hochzahl 1 öffnen
                FondsGuthabenText += " % " + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(FondsGuthabenText, FondsguthabenBeiVertragsablauf(_lebenProdukt), 0));
            }
            // Möglich Ablaufleistung bei Überschussverwendungsart 'Guthaben im Fonds'
            if (hvElementarprodukt.IstSgu() && hvElementarprodukt.HatVerzinslicheAnsammlung())
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche Ablaufleistung aus der Überschussbeteiligung", MoeglicheAblaufleistungAusUeberschussbeteiligung(_lebenProdukt), 0));

                //Bei vorliegender Überschussverzinsung bei SHR bzw. UR wird diese in der Tabelle als Überschüsse berücksichtigt.
                BT_ArbeitskraftAbsicherung schellhilfeElement = _lebenProdukt.GetSchnellHilfeSHOderSHR(person);
                BT_ArbeitskraftAbsicherung urElement = _lebenProdukt.GetUnfallrenteUR(person);

                // Each rider is null-checked before its accumulation flag is read. The row appears
                // if either rider exists and has an interest-bearing accumulation.
                if (((schellhilfeElement != null) && (schellhilfeElement.HatVerzinslicheAnsammlung())) || ((urElement != null) && (urElement.HatVerzinslicheAnsammlung())))
                {
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Überschüsse aus Zusatzversicherungen", UeberschuesseAusZVS(_lebenProdukt), 0));
                }

                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bewertungsreserven", BewertungsreservenAusFondsguthaben(_lebenProdukt), 0));
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche Ablaufleistung", MoeglicheAblaufleistung(_lebenProdukt), 0));
            }

            bool ibuHV = hvElementarprodukt.IstIbu();

            #region #### RentenIBU #### 

            // The death example is built only when the main insurance itself is IBU. An invest
            // bonus alone does not trigger it.
            if (ibuHV) {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                string IBUueberschrift = "bei Tod ";
                // For BieneMaja the heading names the child, and this replaces the default text.
                if (hvElementarprodukt.IstBieneMaja()) { IBUueberschrift = "bei Tod des Kindes"; }
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(IBUueberschrift));
                
                //Das Fondsguthaben zum frühesten möglichen Zeitpunkt
                // "Fondsguthaben" als Block, dazu "+ Überschüsse aus ZV" - dann "und" - dann "+ Bewertungsreserve" - dann "Maximalbetrag"
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Fondsguthaben"));
                // This checks that the product has a quick-help or accident-pension rider. The
                // 'F' check leaves out rider surpluses when their use before benefit is coded 'F'.
                if (((_lebenProdukt.GetSchnellHilfeSHOderSHR(person) != null) || (_lebenProdukt.GetUnfallrenteUR(person) != null)) && (UeberschussVerwendungVorLeistungZvsKurz(_lebenProdukt) != 'F'))
                {
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("+ Überschüsse aus Zusatzversicherungen"));
                }

                //damit bei Schülerneu oder Studentneu kein Ablauf erscheint "mit Wertsteigerung xyz", wird per if-Abfrage ein "dummy" - if angelegt.
                //Ansonsten würden alle Leistungsprodukte in der IBU, welche keine Schüler oder Studenten neu sind abgefragt werden.
                if (!_lebenProdukt.HatSchuelerBU(PersonenListe) && !_lebenProdukt.HatStudentBU(PersonenListe)) // Fondsguthaben nur angeben, wenn kein Schüler- oder Studenten neu vorliegt.
                {
                    // The blank line and the growth-rate heading are added only in this
                    // non-Schüler, non-Student branch, together with all the example rows that
                    // follow.
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    string TalerText = " mit Wertsteigerung  ";
                    TalerText += BT_WertsteigerungInfo.Wertsteigerung(hvElementarprodukt);
                    TalerText += " % ";
                    // Klammer zur Hochzahl 1 öffnen
                    TalerText = TalerText + BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                    TalerText += " bei";
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal(TextPflegerenteBeispiel, TalerText));

                    string Text;
                    // Überschrift, z.B. "Berufsunfähigkeit nach 20 Jahren", wird am Ende ergänzt
                     if (_lebenProdukt.HatDienstU(PersonenListe))
                    {
                        Text = "Dienstunfähigkeit nach ";
                    }
                    else if (_lebenProdukt.HatSchuelerBU(PersonenListe) || _lebenProdukt.HatStudentBU(PersonenListe))
                    {
                        Text = "Schulunfähigkeit nach ";
                    }
                    else
                    {
                        Text = "Berufsunfähigkeit nach ";
                    }
                    // The example year is computed once. It feeds the heading and all four amount
                    // rows below, so every value refers to the same policy year.
                    int versjahrIBU = IBUBeispielJahr(hvElementarprodukt);
                    Text += versjahrIBU.ToString();
                    Text +=" Jahren";
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(Text));
                    // This call uses the BausteinDynamik overload that takes a prefix text and a
                    // flag. That way the dynamic rows of this example follow the heading year.
                    BausteinDynamik(ausgabeListe, hvElementarprodukt, "inkl. Erhöhungen nach ", false);
                    

                    string rentBezeich;
                    if(Wachsend){rentBezeich= "garantierte monatliche Anfangsrente";}else{rentBezeich= "garantierte monatliche Rente";}
                    // The label follows the same growing-pension flag as the contribution-free
                    // section. The amount here is the guaranteed monthly pension for the example
                    // year, not the value read at the top.
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(rentBezeich, GarantierteRenteMtl(_lebenProdukt, versjahrIBU)));
                    // Evtl. weitere Zeile mit evtl. wachsender Rente (Anfangsrente)
                    if (Wachsend)
                    {
                        BausteinGarantierteRentensteigerung(hvElementarprodukt, ausgabeListe);
                    }
                    // Guthaben IBU-RiF
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("zuzüglich"));
                    // The three fund figures all use scenario S1 and the same example year. The "o
                    // d e r" headings show them as alternatives, not as a sum.
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Rente aus Fondsguthaben sofort", ZusatzrenteIBU(_lebenProdukt, BT_ST_Szenario.S1, versjahrIBU)));
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("o d e r"));
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Fondsguthaben sofort", GesamtesFondsvermoegen(_lebenProdukt, BT_ST_Szenario.S1, versjahrIBU)));
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("o d e r"));
                    ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Fondsguthaben bei Ablauf", FondsguthabenBeiAblauf(_lebenProdukt, BT_ST_Szenario.S1, versjahrIBU)));
                }
            }

            // This block runs for every main insurance, not only for IBU. Its rows are appended
            // after whichever of the sections above were added.
            BausteinUmstellungAufTarifVerzichtMitAbstrakterVerweisung(ausgabeListe, hvElementarprodukt, person);


            #endregion

            #region #### Dynamik nach PMA 2011-5293 ####
            
            // This applies only to Einsteiger BU with dynamic. The blank line and the sentence
            // about the pension are added even when the premium sentence below is skipped.
            if (hvElementarprodukt.IstEinsteigerBU() && hvElementarprodukt.HatDynamik())
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // Both premium amounts are requested for year 9, and both come back as strings
                // that are pasted straight into the sentence.
                string beitragBrutto = BeitragBruttoGemaessZahlweise(_lebenProdukt, 9);
                string beitragNetto = BeitragNettoGemaessZahlweise(_lebenProdukt, BT_ST_Szenario.S1, 9);//Satzbeitrag ohne BAV-Anteil und ohne Sofortrente!
                // The decimal rente is joined to the text by string concatenation, so its format
                // follows decimal.ToString under the current culture, with no fixed number of
                // decimals.
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die garantierte monatliche Rente in Höhe von " + rente + " EUR bleibt erhalten, wenn alle fünf Dynamikerhöhungen zwischen dem 6. und 10. Jahr angenommen werden."));
                // The payment-mode text plus "e" forms the adjective in front of "Beitrag".
                string OptiDynamikText = "Durch die Dynamik steigt der " + BT_EnumToString.Zahlweise(hvElementarprodukt.GewuenschteZahlungsweise) + "e Beitrag zwischen dem 6. und 10. Versicherungsjahr sukzessive jährlich auf " + beitragBrutto + " EUR und der zu zahlende Beitrag auf " + beitragNetto + " EUR.";
                // The premium-growth sentence is always built, but it is added only when the
                // dynamic calculation flag for the product is true.
                if (BT_DynamikHV.GetDynamikBerechnungJN(_lebenProdukt)==true)
                  {
                  ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(OptiDynamikText));
                  }
            }
            #endregion

            return ausgabeListe;
        }

        
        /// <summary>
        /// Erzeugt die Ausgabelisten für den Kundenbericht anhand der Daten des BT_Lebenproduktes.
        /// </summary>
        /// <returns>Ausgabelisten für den Kundenbericht</returns>
        /// <remarks>
        /// Belegung der Ausgabelisten: 
        /// Listenindex 0 = abstrakte Terme, alle Zeilen aneinandergereiht
        /// Listenindex 1 = abstrakte Terme, Zweispaltentabelle (Linke Spalte Titel, rechte Spalte Daten) jede Zeile einzeln angegeben
        /// Listenindex 2 = Fussnoten
        /// </remarks>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeKAusgabe()
        {
            //Rückgabewert erstellen
            List<BT_AusgabeObjekt> ausgabeListeK = new List<BT_AusgabeObjekt>();

            // This heading string is reused for the surplus row at maturity.
            string überschriftÜberschuss = "+ " + "Überschuss";

            BT_Elementarprodukt hvElementarprodukt = this.LebenElementarProduktHV;
            // The contract-duration heading always comes first and is based on the class's main
            // elementary product, not on a parameter.
            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.Ueberschrift(getVertragsDauerAusgabe(hvElementarprodukt)));


            // Only the first guaranteed-capital series is used. Unlike the later lookups, this one
            // is not filtered by scenario.
            BT_Verlauf result = this.LebenProdukt.Verlauf.Where(
                         v => v.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5).FirstOrDefault();

            // The last entry of the series is taken as the value at the end of the contract. A
            // missing series gives null here.
            BT_VerlaufsEintrag sumAssVerlaufeinträge = result != null ? result.Verlaufseintrag.LastOrDefault() : null;
            //Kapitalendwert

            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.Tabelle1("Kapitalendwert", (sumAssVerlaufeinträge != null && sumAssVerlaufeinträge.Betrag.HasValue) ? BT_AllgemeineFunktionen.KonvertToString(sumAssVerlaufeinträge.Betrag, 2) : null));

            //Brutto-Beitrag
            BausteinBruttobeitragMonat(ausgabeListeK, hvElementarprodukt.GewuenschteZahlungsweise, this.LebenProdukt);


            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            // This is the same end value again. When it is missing, the "garantiert" row shows
            // "0", while the Kapitalendwert row above gets null.
            string ablaufGarantiert = sumAssVerlaufeinträge != null && sumAssVerlaufeinträge.Betrag.HasValue ? BT_AllgemeineFunktionen.KonvertToString(sumAssVerlaufeinträge.Betrag, 2) : "0";

            #region Ablaufleistung
            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Ablauf"));

            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.Tabelle1("garantiert", ablaufGarantiert));


            // GetSzenario() is called for each series the filter checks. This keeps the surplus
            // value tied to the current scenario, and the two lookups below work the same way.
            BT_Verlauf result2 = this.LebenProdukt.Verlauf.Where(v => (
                                                                (
                                                                    v.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_136 &&
                                                                    v.UeberschussSatzTyp== GetSzenario() 
                                                                ))).FirstOrDefault();
            // As with the guaranteed value, only the last entry counts. A missing series or a null
            // Betrag leaves the row's value null instead of 0.
            BT_VerlaufsEintrag überschuss = result2 != null ? result2.Verlaufseintrag.LastOrDefault() : null;
            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(überschriftÜberschuss, (überschuss != null && überschuss.Betrag.HasValue) ? BT_AllgemeineFunktionen.KonvertToString(überschuss.Betrag, 2) : null));

            #region Bewertungsreserve (inkl. Marktwertanpassung)
            BT_Verlauf result4 = this.LebenProdukt.Verlauf.Where(v => (
                                                                (
                                                                    v.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120 &&
                                                                    v.UeberschussSatzTyp == GetSzenario()
                                                                ))).FirstOrDefault();
            // The valuation-reserve figure follows the same rule: last entry of the first matching
            // series, or null.
            BT_VerlaufsEintrag bewertungsreserven = result4 != null ? result4.Verlaufseintrag.LastOrDefault() : null;
            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bewertungsreserven", (bewertungsreserven != null && bewertungsreserven.Betrag.HasValue) ? BT_AllgemeineFunktionen.KonvertToString(bewertungsreserven.Betrag, 2) : null));
            #endregion

            //Erlebensfall-Gesamtleistung
            BT_Verlauf result3 = this.LebenProdukt.Verlauf.Where(v => (
                                                                (
                                                                    
                                                                        v.ArtID ==
                                                                    BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137 &&
                                                                    v.UeberschussSatzTyp == GetSzenario()
                                                                ))).FirstOrDefault();
            // The possible total maturity amount is read from the total-capital series for the
            // current scenario. It is shown as reported and not added up from the rows above.
            BT_VerlaufsEintrag maxgesamtLeist = result3 != null ? result3.Verlaufseintrag.LastOrDefault() : null;
            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("mögliche Ablaufleistung", (maxgesamtLeist != null && maxgesamtLeist.Betrag.HasValue) ? BT_AllgemeineFunktionen.KonvertToString(maxgesamtLeist.Betrag, 2) : null));
            //Leerzeile
            ausgabeListeK.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            #endregion


            // The result is one flat list: heading, capital and premium rows, then the maturity
            // section ending with a blank line.
            return ausgabeListeK;
        }
        #endregion
    }
}

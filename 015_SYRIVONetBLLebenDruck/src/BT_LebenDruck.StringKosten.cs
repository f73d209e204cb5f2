/*
 * Builds the German cost disclosure paragraph for a life insurance product's printout and returns
 * it as one string. First it derives premium-mode and duration flags from the main insurance and
 * its riders. Next it reads the calculated cost amounts by cost kind from the product's cost list.
 * It then chooses between two families of wording, depending on whether the four-digit tariff
 * value of the main insurance reaches 2800. Within the chosen family it assigns a base text and
 * appends further sentences. Besides the product argument it reads the class members _hvProd and
 * PartnerListe, and it returns an empty string for a null product.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
   using System;
   using System.Linq;
   using SYRIVO.Net.DM.Basis;
   using SYRIVO.Net.DM.Bipro.Datentypen;
   using SYRIVO.Net.DM.Bipro.Leben;
   using SYRIVO.Net.DM.Zendelio.Tarifierung;
   using SYRIVO.Net.BL.LebenBasis;
   
   /// <summary>
   /// Druck-Variante für Leben
   /// </summary>
   public partial class BT_LebenDruck : BT_LebenBasis
   {
      #region äußere Methoden

      /// <summary>
      /// erzeugt den Text für die Rubrik
      /// </summary>
      /// <param name="_prod">Produkt aus dem kalkuliert wurde</param>
      /// <returns>Kosten-Text</returns>
      public string liefereStringKosten(BT_Produkt _prod)
      {
         // A null product yields an empty text immediately, before any member of the product is
         // touched.
         if (_prod == null)
         {
            return "";
         }
         
         // Every branch below either replaces the whole text with `=` or appends to it with `+=`.
         // When no assigning branch matches, the text stays empty, and the appended sentences,
         // which mostly begin with a space, then form the whole result.
         string result = "";
         // The rider loop below sets all three flags. mussZahlungen and lastExistiert only add the
         // rider sentences near the end of the older wording. mussFoerderZahlungen also decides
         // which short-payment text applies and whether the pro-rata sentence is appended.
         bool mussZahlungen = false, lastExistiert = false, mussFoerderZahlungen = false;
         // hVers is used without a null check here and throughout. The product must therefore have
         // a main insurance, or the Zahlweise check on the next lines throws.
         BT_Elementarprodukt hVers = _prod.GetHauptVersicherung();
         // endung is nullable. In the comparisons below a missing value never equals a number, so
         // `endung == 94` is false and `endung != 11` is true when TarifEndung returns no value.
         int? endung = TarifEndung(hVers, 2);
         // A single premium is recognised only by the main insurance's payment mode Einmalig_6.
         // Every other payment mode counts as regular payment in all later branches.
         bool istEinmalbeitrag = false;
         if (hVers.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
         {
            istEinmalbeitrag = true;
         }

         // The nullable comparison is false when TarifEndung returns null, so such tariffs take
         // the older wording. For example, 2810 selects the newer texts and 2799 the older ones.
         bool istTg2800 = TarifEndung(hVers, 4) >= 2800;

         // This reads the class field _hvProd rather than hVers, so it follows the payment mode of
         // whatever product that field holds.
         bool hvOhneEinmalbeitrag = !(_hvProd.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6);
         // Because `&&` short-circuits, the first top-up is only fetched when HatZuzahlungen is
         // true. The flag is true when that first top-up starts on the same date as the contract.
         // It adds the one-time administration cost phrase in the newer wording.
         bool hvMitZuzahlungenMitBeginnerZusatz = hvOhneEinmalbeitrag && _hvProd.HatZuzahlungen() && _hvProd.GetZuzahlungen().FirstOrDefault().Beginn_DateTime == _hvProd.Beginn_DateTime;
         
         // With no riders the loop body never runs, and all three flags stay false.
         foreach (BT_Elementarprodukt nv in _prod.GetZusatzVersicherungen())  // Versicherungen durchsuchen, die bei laufender Beitragszahlung abweichende Kosten verlangen
         {
            // Single-premium and regular-premium contracts measure a rider against different end
            // points, so each sets a different flag.
            if (istEinmalbeitrag)
            {
               // The rider is compared with the main term minus the flexible call-off years. For
               // example, a 30-year main term with 5 call-off years gives 25, so a 20-year rider
               // sets lastExistiert. A rider without a duration compares as false and falls
               // through to the lifelong check.
               if (nv.DauerInJahren() < hVers.DauerInJahren().GetValueOrDefault() - hVers.GetAbrufphaseJahre().GetValueOrDefault())
               {
                  lastExistiert = true;
               }
               else if (hVers.IstLebenslangerTarif())
               {
                  lastExistiert = true;
               }
            }
            else
            {
               // The rider is compared with the main insurance's payment duration. For example,
               // payment over 25 years and a 15-year rider set mussZahlungen. A missing value on
               // either side makes the comparison false.
               if (nv.DauerInJahren() < hVers.GetBeitragszahlungsdauerInJahren())
               {
                  mussZahlungen = true;
               }
            }

            // This check runs for both premium modes. A 4-year rider sets the flag, while a 5-year
            // rider does not.
            if (nv.DauerInJahren() < 5)
            {
               mussFoerderZahlungen = true;
            }
         }

         // Every cost lookup below scans this list, so it must not be null.
         BT_List<BT_Kosten> kList = _prod.Kosten;

         // Each of the following blocks takes the first cost entry of the given kind. If no entry
         // exists or its Wert is empty, the amount stays 0, and later entries of the same kind are
         // ignored. ABK also controls eligibility: the short-payment texts test `ABK > 0` and `ABK
         // == 0`, and the pro-rata sentence needs a positive value.
         decimal ABK = 0;
         BT_Kosten k = kList.Where(p => p.ArtID == BT_ST_Kostenart.EinmaligeAbschlusskosten).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               ABK = k.Wert.Value;
         }

         // weK is printed as the amount per premium due date in many of the older texts.
         decimal weK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.WeitereKosten).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               weK = k.Wert.Value;
         }

         // rkwK is printed as a yearly rate per 1.000 EUR of contract value in the older fund, Dax
         // and Zulagen texts.
         decimal rkwK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.KostenRueckkaufswert).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               rkwK = k.Wert.Value;
         }

         // folgeK appears only in the older care-annuity texts for endings 11 and 12.
         decimal folgeK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.WeitereKostenNachAnfangsbeitrag).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               folgeK = k.Wert.Value;
         }

         // jK is the yearly amount used for single-premium texts and for the period after premium
         // payment ends.
         decimal jK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.JaehrlicheKosten).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               jK = k.Wert.Value;
         }

         // erhK appears only in the single-premium, non-fund Zulagen text, together with erhojahr.
         decimal erhK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.ErhoehungWeitereKosten).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               erhK = k.Wert.Value;
         }

         BT_ZulagenDaten zg = null;
         // The `as` cast yields null when the main insurance is not a BT_ZulagenRente. In that
         // case zg stays null and erhojahr keeps 0.
         BT_ZulagenRente zj = hVers as BT_ZulagenRente;
         if(zj != null)
         {
            zg = zj.ZulagenDaten;
         }
         // erhojahr takes the increase year only when ZulagenDaten exists and has a value.
         // Otherwise the text prints 0.
         decimal erhojahr = 0;
         if(zg != null)
         {
            if (zg.Erhoehungsjahr.HasValue)
               erhojahr = zg.Erhoehungsjahr.Value;
         }

         // fondsK appears only in the NFR single-premium text with ending 1.
         decimal fondsK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.KostenFondsvermoegen).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               fondsK = k.Wert.Value;
         }

         decimal bfK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.KostenBeitragsfrei).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               bfK = k.Wert.Value;
         }

         // dkK is always printed together with dkBasis. This happens in three places: the NFR
         // ending 1 text, the capitalisation tariff sentence, and the FLV ending 11 sentence after
         // age 85.
         decimal dkK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.KostenDeckungskapital).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               dkK = k.Wert.Value;
         }

         decimal dkBasis = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.BezugsgroesseDeckungskapital).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               dkBasis = k.Wert.Value;
         }

         // This value is printed followed by " %" rather than EUR.
         decimal ausgabeaufschlag = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.Ausgabeaufschlag).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               ausgabeaufschlag = k.Wert.Value;
         }

         // strK appears as the amount per premium due date in the care-annuity text with
         // work-capacity cover, and in the call-off period sentence.
         decimal strK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.StueckKosten).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               strK = k.Wert.Value;
         }

         // bfK and bfBasis are used only for N tariffs with ending 23, during the premium-free
         // period.
         decimal bfBasis = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.BezugsgroesseBeitragsfrei).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               bfBasis = k.Wert.Value;
         }

         // abrK and abrBasis feed the flexible call-off phase sentences. The basis is printed with
         // N0 formatting, i.e. without decimals.
         decimal abrK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.KostenAbrufphase).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               abrK = k.Wert.Value;
         }

         decimal abrBasis = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.BezugsgroesseAbrufphase).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               abrBasis = k.Wert.Value;
         }

         // rentK and rentBasis are printed only for annuity tariffs, describing costs after the
         // annuity starts.
         decimal rentK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.KostenRentenbezug).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               rentK = k.Wert.Value;
         }

         decimal rentBasis = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.BezugsgroesseRentenbezug).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               rentBasis = k.Wert.Value;
         }

         // szK is printed as a percentage of a special payment, only for Zulagen contracts.
         decimal szK = 0;
         k = kList.Where(p => p.ArtID == BT_ST_Kostenart.KostenSonderzahlung).FirstOrDefault();
         if (k != null)
         {
            if (k.Wert.HasValue)
               szK = k.Wert.Value;
         }

         decimal avK = 0;
         decimal vwK = 0;
         decimal vwFolgeK = 0;
         decimal vwFoerderK = 0;
         decimal vwEinmalK = 0;
         decimal RK = 0;
         decimal RAK = 0;
         decimal vw85K = 0;
         decimal vwJahrK = 0;
         decimal vwVarK = 0;
         decimal wf70K = 0;

         // The newer wording speaks of "Abschluss- und Vertriebskosten". The amounts read from
         // kList above are printed only by the older wording in the else branch.
         if (istTg2800)
         {
            // This is a product-level test, and it is checked first. A capitalisation product
            // therefore never reaches the Zulagen or Basis texts. Its administration costs are
            // worded monthly.
            if (_prod.IstKapitalisierungsTarif())
            {
               result = "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. " +
                  "Die Abschluss- und Vertriebskosten betragen " + avK.ToString("N2") + " EUR.";
               // With regular payment, a monthly amount is stated, preceded by a one-time amount
               // when the first top-up starts with the contract. A single premium states only the
               // one-time amount.
               if (!istEinmalbeitrag)
               {
                  result += " Hinzu kommen die übrigen Kosten(Verwaltungskosten) in Höhe von";
                  if (hvMitZuzahlungenMitBeginnerZusatz)
                  {
                     result += " einmalig " + vwEinmalK.ToString("N2") + " EUR sowie";
                  }
                  result += " monatlich " + vwK.ToString("N2") + " EUR.";
               }
               else
               {
                  result += " Hinzu kommen die übrigen Kosten(Verwaltungskosten) in Höhe von einmalig " + vwEinmalK.ToString("N2") + " EUR.";
               }
               // This sentence is appended in both payment modes. It adds a monthly rate per 1.000
               // EUR of the contract value reached.
               result += "Zusätzlich fallen monatlich weitere Verwaltungskosten in Höhe von " + RK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts an.";
            }
            else if (_prod.IstZulagenRente() || _prod.IstBasisRente())
            {
               if (hVers.IstSofortbeginnendeRente())
               {
                  result = "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. Die Abschluss- und Vertriebskosten betragen " + avK.ToString("N2") + " EUR. " +
                  "Hinzu kommen die übrigen Kosten (Verwaltungskosten) in Höhe von einmalig " + vwEinmalK.ToString("N2") + " EUR.";
               }
               else if (istEinmalbeitrag)
               {
                  // The first rate is the sum RK + RAK, and the next sentence names RK as the
                  // administration part contained in it. For example, RK 2 and RAK 1,5 print
                  // "3,50" and "2,00" under a German culture.
                  result = "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. Die Abschluss- und Vertriebskosten betragen " + avK.ToString("N2") + " EUR. " +
                  "Hinzu kommen als übrige Kosten die Verwaltungskosten in Höhe von einmalig " + vwEinmalK.ToString("N2") + " EUR. " +
                  "Zusätzlich fallen bis zum Rentenbeginn jährlich weitere übrige Kosten in Höhe von " + (RK + RAK).ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                  // Whenever the product has any rider, " der Hauptversicherung" is inserted. This
                  // makes the per-1.000 rates refer to the main insurance's value.
                  if (_prod.GetZusatzVersicherungen().Count > 0)
                     result += " der Hauptversicherung";
                  result += " an. Darin sind Verwaltungskosten von jährlich " + RK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                  if (_prod.GetZusatzVersicherungen().Count > 0)
                     result += " der Hauptversicherung";
                  result += " enthalten.";
                  // The rider sentence with its fixed rate per 100 EUR is added only in this
                  // single-premium case, not in the regular-premium text below.
                  if(_prod.GetZusatzVersicherungen().Count > 0)
                     result += " Für die eingeschlossene Zusatzversicherung betragen die Verwaltungskosten bis zum Beginn der Leistungspflicht jährlich 1,00 EUR pro 100 EUR des jeweiligen Deckungskapitals der Zusatzversicherung.";
               }
               else
               {
                  // The regular-premium text states a yearly administration amount, preceded by
                  // the one-time amount when the first top-up starts with the contract. The RK +
                  // RAK sentences follow as in the single-premium case.
                  result = "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. Die Abschluss- und Vertriebskosten betragen " + avK.ToString("N2") + " EUR. " +
                  "Hinzu kommen als übrige Kosten die Verwaltungskosten in Höhe von";
                  if (hvMitZuzahlungenMitBeginnerZusatz)
                  {
                     result += " einamlig " + vwEinmalK.ToString("N2") + " EUR sowie";
                  }
                  result += " jährlich " + vwK.ToString("N2") + " EUR. Zusätzlich fallen bis zum Rentenbeginn jährlich weitere übrige Kosten in Höhe von " + (RK + RAK).ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                  if (_prod.GetZusatzVersicherungen().Count > 0)
                     result += " der Hauptversicherung";
                  result += " an. Darin sind Verwaltungskosten von jährlich " + RK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                  if (_prod.GetZusatzVersicherungen().Count > 0)
                     result += " der Hauptversicherung";
                  result += " enthalten.";
               }
            }
            else
            {
               // All remaining newer-generation tariffs are handled here, split by payment mode.
               // The call-off sentences at the end of this branch apply to both modes.
               if (istEinmalbeitrag)
               {
                  result = "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. Die Abschluss- und Vertriebskosten betragen " + avK.ToString("N2") + " EUR.";
                  // The one-time administration sentence is left out when the amount is zero or
                  // negative.
                  if (vwEinmalK > decimal.Zero)
                  {
                     result += " Hinzu kommen die übrigen Kosten (Verwaltungskosten) in Höhe von einmalig " + vwEinmalK.ToString("N2") + " EUR.";
                  }
                  // Only deferred contracts get the yearly cost sentence up to annuity start.
                  // Immediate annuities skip it.
                  if (!hVers.IstSofortbeginnendeRente())
                  {
                     result += " Zusätzlich fallen bis zum Rentenbeginn jährlich weitere Verwaltungskosten in Höhe von " + vwJahrK.ToString("N2") + "  EUR an.";
                  }
                  // Work-capacity covers and care annuities additionally state yearly costs up to
                  // the start of benefits. Because this is a separate `if`, the sentence can
                  // follow the annuity-start sentence above.
                  if (hVers is BT_ArbeitskraftAbsicherung || hVers.IstPflegeRente())
                  {
                     result += " Zusätzlich fallen bis zum Beginn der Leistungspflicht jährlich weitere Verwaltungskosten in Höhe von " + vwJahrK.ToString("N2") + " EUR an.";
                  }
                  // Tariffs with ending 23 state the yearly amount up to actuarial age 100 and a
                  // per-1.000 rate afterwards. Risk and death-benefit tariffs get a plain yearly
                  // sentence instead.
                  if (endung == 23 || endung == 23)
                  {
                     result += " Zusätzlich fallen jährlich bis zum versicherungstechnischen Alter von 100 Jahren weitere Verwaltungskosten in Höhe von " + vwJahrK.ToString("N2") + " EUR an. Ab dem versicherungstechnischen Alter von 100 Jahren betragen die jährlichen Verwaltungskosten " + RK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts.";
                  }
                  else if (hVers.IstRisikoOderTodesfallversicherung())
                  {
                     result += " Zusätzlich fallen jährlich weitere Verwaltungskosten in Höhe von " + vwJahrK.ToString("N2") + " EUR an.";
                  }
               }
               // ab hier nicht mehr Einmalbeitrag hVers
               else
               {
                  // For regular payment the base text is chosen in order: care-annuity product
                  // with ending 12, then with ending 11, then ending 94, then the general text.
                  // These two care tests use the product-level IstPflegeRente, not the main
                  // insurance.
                  if (_prod.IstPflegeRente() && endung == 12)
                  {
                     result = "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. Die Abschluss- und Vertriebskosten betragen " + avK.ToString("N2") + " EUR. " +
                        "Hinzu kommen die übrigen Kosten (Verwaltungskosten) in Höhe von jährlich " + vwK.ToString("N2") + " EUR sowie einmalig " + vwFolgeK.ToString("N2") + " EUR für den zusätzlichen Einmalbeitrag.";
                     // The extra first-five-years cost sentence is added only when its amount is
                     // positive.
                     if (vwFoerderK > decimal.Zero)
                     {
                        result += " In den ersten fünf Jahren der Beitragszahlungsdauer werden zusätzlich übrige Kosten in Höhe von jährlich " + vwFoerderK.ToString("N2") + " EUR erhoben.";
                     }
                  }
                  else if (_prod.IstPflegeRente() && endung == 11)
                  {
                     result = "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. Die Abschluss- und Vertriebskosten betragen " + avK.ToString("N2") + " EUR. " +
                        "Hinzu kommen die übrigen Kosten (Verwaltungskosten) in Höhe von jährlich " + vwK.ToString("N2") + " EUR für die Dauer des verminderten Anfangsbeitrags. Danach betragen sie " + vwFolgeK.ToString("N2") + " EUR pro Jahr.";
                     if (vwFoerderK > decimal.Zero)
                     {
                        result += " In den ersten fünf Jahren der Beitragszahlungsdauer werden zusätzlich übrige Kosten in Höhe von jährlich " + vwFoerderK.ToString("N2") + " EUR erhoben.";
                     }
                  }
                  else if (endung == 94)
                  {
                     // Ending 94 gets a text that replaces any earlier content and includes
                     // paragraph breaks. None of the general-text sentences follow it, but the
                     // duration-difference block below still applies.
                     result = "Die Beiträge stehen in ihrer absoluten Höhe nicht von vornherein fest. In Bezug auf die Folgebeiträge vergleiche § 2 der Tarifbedingungen.\n\n" +
                        "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. " +
                        "Die Abschluss- und Vertriebskosten betragen für die bei Vertragsabschluss versicherte Leistung im Jahr der Beitragszahlung " + avK.ToString("N2") + " EUR.\n" +
                        "Hinzu kommen die übrigen Kosten (Verwaltungskosten) in Höhe von jährlich " + vwK.ToString("N2") + " EUR. Für Folgebeiträge nach Ablauf des ersten Versicherungsjahres fallen ebenfalls entsprechende Kosten an.";
                  }
                  else
                  {
                     result = "Für diesen Vertrag sind Abschluss- und Vertriebskosten sowie weitere Kosten zu entrichten. Sie werden nicht gesondert erhoben. Die Abschluss- und Vertriebskosten betragen " + avK.ToString("N2") + " EUR.";
                     // Zero vwVarK gives the pure administration sentence, and a positive value
                     // gives a total with the administration part named. A negative value matches
                     // neither case, leaving only the acquisition cost sentence.
                     if (vwVarK == decimal.Zero)
                     {
                        result += " Hinzu kommen die übrigen Kosten (Verwaltungskosten) in Höhe von";
                        if (hvMitZuzahlungenMitBeginnerZusatz)
                        {
                           result += " einamlig " + vwEinmalK.ToString("N2") + " EUR sowie";
                        }
                        result += " jährlich " + vwK.ToString("N2") + " EUR.";
                     }
                     else if (vwVarK > decimal.Zero)
                     {
                        // The stated total is vwK + vwVarK. For example, 30 and 12 print "42,00"
                        // as total and "30,00" as administration part.
                        result +=  " Hinzu kommen die übrigen Kosten in Höhe von jährlich " + (vwK + vwVarK).ToString("N2") + " EUR. " +
                           "In den übrigen Kosten sind Verwaltungskosten von jährlich " + vwK.ToString("N2") + " EUR enthalten.";
                        if (hvMitZuzahlungenMitBeginnerZusatz)
                        {
                           result += " Zudem fallen einmalige Verwaltungskosten in Höhe von " + vwEinmalK.ToString("N2") + " EUR an.";
                        }
                     }
                     if (vwFoerderK > decimal.Zero)
                     {
                        result += " In den ersten fünf Jahren der Beitragszahlungsdauer werden zusätzlich übrige Kosten in Höhe von jährlich " + vwFoerderK.ToString("N2") + " EUR erhoben.";
                     }
                     // `&&` binds tighter than `||`. The test is therefore: capital life product,
                     // or lifelong capital tariff, or non-fund annuity tariff, or fund tariff
                     // without call-off period and without call-off phase.
                     if (_prod.IstKapitalLebensversicherung() || hVers.IstLebenslangerKapitallebensTarif() || (hVers.IstRententarif() && !hVers.IstFondsgebunden() ||
                             hVers.IstFondsgebunden() && !_prod.IstTarifMitAbrufzeitraum() && !hVers.HatAbrufphase()))
                     {
                        // The sentence is added only when term and payment duration are equal. A
                        // missing payment duration makes the equality false, so no sentence
                        // appears. Annuity tariffs additionally get "bis zum Rentenbeginn".
                        if (hVers.DauerInJahren().GetValueOrDefault() == hVers.GetBeitragszahlungsdauerInJahren())
                        {
                           result += " Zusätzlich fallen ";
                           if (hVers.IstRententarif()) result += " bis zum Rentenbeginn";
                           result += " jährlich weitere Verwaltungskosten in Höhe von " + RK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                           if (_prod.GetZusatzVersicherungen().Count > 0) result += " der Hauptversicherung";
                           result += " an.";
                        }
                     }
                     // This reads as: (fund or ending 51) with term and payment duration
                     // differing, or any fund tariff with ending 11. A missing payment duration
                     // counts as differing here.
                     if ((hVers.IstFondsgebunden() || endung == 51) && hVers.DauerInJahren().GetValueOrDefault() != hVers.GetBeitragszahlungsdauerInJahren() ||
                         endung == 11 && hVers.IstFondsgebunden())
                     {
                        result += " Zusätzlich fallen bis zum Ablauf der Beitragszahlung jährlich weitere Verwaltungskosten in Höhe von " + RK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                        if (_prod.GetZusatzVersicherungen().Count > 0) result += " der Hauptversicherung";
                        result += " an.";
                     }
                     // This complements the previous case for fund tariffs with equal durations,
                     // excluding ending 11. The end point is the call-off period, else the
                     // flexible call-off phase. If there is neither, "bis zum Beginn" runs
                     // straight into " jährlich".
                     if (hVers.IstFondsgebunden() && endung != 11 && hVers.DauerInJahren().GetValueOrDefault() == hVers.GetBeitragszahlungsdauerInJahren())
                     {
                        result += " Zusätzlich fallen bis zum Beginn";
                        if (_prod.IstTarifMitAbrufzeitraum()) result += " des Abrufzeitraums";
                        else if (hVers.HatAbrufphase()) result += " der flexiblen Abrufphase";
                        result += " jährlich weitere Verwaltungskosten in Höhe von " + RK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                        if (_prod.GetZusatzVersicherungen().Count > 0)
                           result += " der Hauptversicherung";
                        result += " an.";
                     }
                  }

                  // This runs after every regular-premium base text, including endings 11, 12 and
                  // 94. It applies only when term and payment duration differ, and not for fund
                  // tariffs with ending 11. Several of the following sentences can stack.
                  if (hVers.DauerInJahren().GetValueOrDefault() != hVers.GetBeitragszahlungsdauerInJahren() && !(endung == 11 && hVers.IstFondsgebunden()))
                  {
                     if (hVers is BT_ArbeitskraftAbsicherung || hVers.IstPflegeTarif())
                     {
                        result += " Nach Ablauf der Beitragszahlungsdauer betragen die Verwaltungskosten jährlich " + vwJahrK.ToString("N2") + " EUR vor Beginn der Leistungspflicht.";
                     }
                     // Risk tariffs except ending 23 state one total for all administration costs
                     // due after premium payment ends.
                     if (hVers.IstRisikoversicherung() && endung != 23)
                     {
                        result += " Die nach Ablauf der Beitragszahlungsdauer fälligen Verwaltungskosten betragen insgesamt " + vwJahrK.ToString("N2") + " EUR.";
                     }
                     // Contracts with a call-off period or phase, except ending 11, get wf70K as a
                     // yearly rate until that period begins.
                     if ((_prod.IstTarifMitAbrufzeitraum() || hVers.HatAbrufphase()) && endung != 11)
                     {
                        result += " Weiterhin fallen bis zum Beginn";
                        if (_prod.IstTarifMitAbrufzeitraum()) result += " des Abrufzeitraums";
                        else if (hVers.HatAbrufphase()) result += " der flexiblen Abrufphase";
                        result += " jährlich weitere Verwaltungskosten in Höhe von " + wf70K.ToString("N2") + "  EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                        if (_prod.GetZusatzVersicherungen().Count > 0)
                           result += " der Hauptversicherung";
                        result += " an.";
                     }
                     // Conventional tariffs except ending 23 state the wf70K rate after payment
                     // ends, limited to annuity start for annuity tariffs.
                     if (hVers.IstKonventionell() && endung != 23)
                     {
                        result += " Nach Ablauf der Beitragszahlungsdauer betragen die Verwaltungskosten";
                        if (hVers.IstRententarif()) result += " bis zum Rentenbeginn";
                        result += " jährlich " + wf70K.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                        if (_prod.GetZusatzVersicherungen().Count > 0) result += " der Hauptversicherung";
                        result += ".";
                     }
                  }
               }
               // This block applies to both payment modes in this branch. Fund tariffs with a
               // call-off period use RK. Other fund tariffs with a call-off phase, except ending
               // 11, use vw85K. Non-fund tariffs get nothing here.
               if (_prod.IstTarifMitAbrufzeitraum() || hVers.HatAbrufphase())
               {
                  if (_prod.IstTarifMitAbrufzeitraum() && hVers.IstFondsgebunden())
                  {
                     result += "Während des Abrufzeitraums betragen die Verwaltungskosten";
                     if (_prod.GetZusatzVersicherungen().Count > 0)
                     {
                        result += " der Hauptversicherung";
                     }
                     result += " jährlich " + RK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                     if (_prod.GetZusatzVersicherungen().Count > 0)
                     {
                        result += " der Hauptversicherung";
                     }
                     result += ".";
                  } else if (hVers.IstFondsgebunden() && endung != 11)
                  {
                     result += "Während der flexiblen Abrufphase betragen die Verwaltungskosten";
                     if (_prod.GetZusatzVersicherungen().Count > 0)
                     {
                        result += " der Hauptversicherung";
                     }
                     result += " jährlich " + vw85K.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswerts";
                     if (_prod.GetZusatzVersicherungen().Count > 0)
                     {
                        result += " der Hauptversicherung";
                     }
                     result += ".";
                  }
               }
            }                
         } 
         else
         {
            // The older wording starts here. The chain of else-if branches down to the
            // capitalisation case assigns the base text, and only the first matching condition
            // applies, so reordering changes which text a tariff gets. The work-capacity covers
            // are looked up for the main insured person from PartnerListe. The first one's
            // generation string is converted with Convert.ToInt64, which throws on a non-numeric
            // string.
            if (_prod.HatArbeitskraftAbsicherungen(_prod.GetVersichertePersonHV(this.PartnerListe)) && Convert.ToInt64(_prod.GetArbeitskraftAbsicherungen(_prod.GetVersichertePersonHV(this.PartnerListe)).FirstOrDefault().TarifgenerationJahrAlsString()) >= 2800 &&
                !hVers.IstZulagenRente() && _prod.IstPflegeRente() && endung != 11 && endung != 12)
            {
               // Three cases are possible. With 10 payment years, no short rider and ABK 500, the
               // first text is used. With 3 payment years and a 4-year rider, the second. With ABK
               // 0, the third. With 10 payment years, a short rider and ABK above 0, none matches
               // and the base text stays empty.
               if (hVers.GetBeitragszahlungsdauerInJahren().GetValueOrDefault() >= 5 && !mussFoerderZahlungen && ABK > 0)
               {
                  result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                  "Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR, die bei Kündigung oder Beitragsfreistellung während der ersten 5 Jahre nur anteilig in Rechnung gestellt werden sowie zusätzlich " +
                  "[EK_Zusatz] EUR, die gleichmäßig auf die ersten 5 Jahre verteilt werden. Außerdem sind weitere Beträge von " + strK.ToString("N2") + " EUR pro Beitragsfälligkeit zu entrichten.";
               }
               else if (hVers.GetBeitragszahlungsdauerInJahren().GetValueOrDefault() < 5 & mussFoerderZahlungen && ABK > 0)
               {
                  result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                     "Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR sowie zusätzlich [EK_Zusatz] EUR, die gleichmäßig auf die Beitragszahlungsdauer des Vertrages verteilt werden. " +
                     "Außerdem sind weitere Beträge von " + weK.ToString("N2") + " EUR pro Beitragsfälligkeit entrichten.";
               }
               else if (ABK == 0)
               {
                  result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                     "Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") + " EUR und weiteren Beträgen " +
                     "von " + strK.ToString("N2") + " EUR pro Beitragsfälligkeit.";
               }
            }
            else if (hVers.IstZulagenRente() && hVers.IstKonventionell() && TarifEndung(hVers, 4) > 2600 && !istEinmalbeitrag)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten. Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR, die gleichmäßig auf die ersten 5 Jahre, höchstens auf die Aufschubdauer des Vertrages, verteilt werden. " +
               "Ein Teil der weiteren Kosten in Höhe von " + weK.ToString("N2") + " EUR pro Beitragsfälligkeit wird den laufenden Beiträgen entnommen. Der übrige Teil der weiteren Kosten beträgt jährlich " +
               rkwK.ToString("N2") + " EUR pro 1.000 EUR des garantierten Vertragswertes. Dieser Teil der Kosten wird Ihrem Vertrag jährlich zum Ende eines Versicherungsjahres in Rechnung gestellt und mit den neu hinzukommenden Überschüssen verrechnet, soweit dies möglich ist.";
            }
            else if (hVers.IstDaxRente() && !istEinmalbeitrag)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten. Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR, die gleichmäßig auf " +
                  "die ersten 5 Jahre, höchstens auf die Aufschubdauer des Vertrages, verteilt werden. Ein Teil der weiteren Kosten in Höhe von " + 
                  weK.ToString("N2") + " EUR pro Beitragsfälligkeit wird den laufenden Beiträgen entnommen. Der übrige Teil der weiteren Kosten beträgt " +
                  "jährlich " + rkwK.ToString("N2") + " EUR pro 1.000 EUR des Vertragswertes. Dieser Teil der Kosten wird bei der Deklaration berücksichtigt.";
            }
            else if (!istEinmalbeitrag &&
                     (hVers.IstFLV() || hVers.IstNFR() || hVers.IstNFCR() || hVers.IstNFRP()) &&
                     hVers.HatSicherungskonzept() && !hVers.IstNFV() && endung != 70 && endung != 78 && TarifEndung(hVers, 4) > 2600)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten. Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR, die gleichmäßig auf " +
                  "die ersten 5 Jahre, höchstens auf die Aufschubdauer des Vertrages, verteilt werden. Ein Teil der weiteren Kosten in Höhe von " + 
                  weK.ToString("N2") + " EUR pro Beitragsfälligkeit wird den laufenden Beiträgen entnommen. Der übrige Teil der weiteren Kosten beträgt " +
                  "jährlich " + rkwK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswertes. Dieser Teil der Kosten wird Ihrem Vertrag monatlich zum Beginn eines Monats in Rechnung gestellt und mit dem Vertragswert verrechnet, sofern dies unter Aufrechterhaltung der zugesagten Erlebensfallgarantie möglich ist.";
            }
            else if (hVers.IstFondsgebunden() && endung == 90 && hVers.HatSicherungskonzept())
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten. Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR, die gleichmäßig auf " +
                        "die Aufschubdauer des Vertrages verteilt werden.  Ein Teil der weiteren Kosten in Höhe von " + weK.ToString("N2") + " EUR pro Beitragsfälligkeit wird den laufenden Beiträgen entnommen. " +
                        "Der übrige Teil der weiteren Kosten beträgt jährlich " + rkwK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswertes. " +
                        "Dieser Teil der Kosten wird Ihrem Vertrag monatlich zum Beginn eines Monats in Rechnung gestellt und mit dem Vertragswert verrechnet, sofern dies unter Aufrechterhaltung der zugesagten Erlebensfallgarantie möglich ist.";
            }
            else if (!istEinmalbeitrag &&
                     (hVers.IstFLV() || hVers.IstNFR() || hVers.IstNFCR()) &&
                     (hVers.IstGTarif() || hVers.IstZulagenRente()) && TarifEndung(hVers, 4) > 2600)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten. Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR, die gleichmäßig auf " +
                        "die ersten 5 Jahre, höchstens auf die Aufschubdauer des Vertrages, verteilt werden. Ein Teil der weiteren Kosten in Höhe von " + 
                        weK.ToString("N2") + " EUR pro Beitragsfälligkeit wird den laufenden Beiträgen entnommen. Der übrige Teil der weiteren Kosten beträgt " +
                        "jährlich " + rkwK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswertes. Dieser Teil der Kosten wird Ihrem Vertrag mit jeder Beitragsfälligkeit in Rechnung gestellt und mit dem Vertragswert verrechnet, sofern dies unter Aufrechterhaltung der zugesagten Erlebensfallgarantie möglich ist.";
            }
            else if (hVers.IstFondsgebunden() && endung == 90)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten. Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR, die gleichmäßig auf " +
                        "die Aufschubdauer des Vertrages verteilt werden.  Ein Teil der weiteren Kosten in Höhe von " + weK.ToString("N2") + " EUR pro Beitragsfälligkeit wird den laufenden Beiträgen entnommen. " +
                        "Der übrige Teil der weiteren Kosten beträgt jährlich " + rkwK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswertes. " +
                        "Dieser Teil der Kosten wird Ihrem Vertrag mit jeder Beitragsfälligkeit in Rechnung gestellt und mit dem Vertragswert verrechnet, sofern dies unter Aufrechterhaltung der zugesagten Erlebensfallgarantie möglich ist.";
            }
            else if ((endung == 70 && (hVers.IstNFR() || hVers.IstNFRP()) || endung == 78) &&
                     TarifEndung(hVers, 4) > 2600 && !istEinmalbeitrag)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten. Die einmaligen Kosten betragen " + ABK.ToString("N2") + " EUR. " +
                        "Die einmaligen Kosten werden bei Kündigung oder Beitragsfreistellung während der ersten 5 Jahre nur anteilig in Rechnung gestellt. " +
                        "Ein Teil der weiteren Kosten in Höhe von " + 
                        weK.ToString("N2") + " EUR pro Beitragsfälligkeit wird den laufenden Beiträgen entnommen. Der übrige Teil der weiteren Kosten beträgt " +
                        "jährlich " + rkwK.ToString("N2") + " EUR pro 1.000 EUR des jeweils erreichten Vertragswertes. Dieser Teil der Kosten wird Ihrem Vertrag monatlich zum Beginn eines Monats in Rechnung gestellt und mit dem Vertragswert verrechnet, sofern dies unter Aufrechterhaltung der zugesagten Erlebensfallgarantie möglich ist.";
            }
            else if (hVers.IstPflegeRente() && endung == 11)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                        "Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") + " EUR und weiteren Beträgen pro Beitragsfälligkeit. " +
                        "Diese betragen " + weK.ToString("N2") + " EUR für die Dauer des verminderten Anfangsbeitrags, danach betragen sie " + folgeK.ToString("N2") + " EUR.";
            }
            else if (hVers.IstPflegeRente() && endung == 12)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                        "Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") + " EUR. Diese einmaligen Kosten werden bei Kündigung oder Beitragsfreistellung während der ersten 5 Jahre nur anteilig in Rechnung gestellt. " +
                        "Außerdem sind weitere Beträge von " + weK.ToString("N2") + " EUR pro Beitragsfälligkeit sowie einmalig " + folgeK.ToString("N2") + " EUR für den zusätzlichen Einmalbeitrag zu entrichten.";
            }
            else if (endung == 94  && hVers.IstKonventionell())
            {
               result = "Die Beiträge stehen in ihrer absoluten Höhe nicht von vornherein fest. In Bezug auf die Folgebeiträge vergleiche § 2 der Tarifbedingungen.\n" +
                        "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                        "Diese Kosten bestehen für die bei Vertragsabschluss versicherte Leistung im Jahr der Beitragszahlung aus einem Betrag von " + ABK.ToString("N2") +
                        " EUR und 9,00 EUR Stückkosten sowie jährlich 1,50 EUR pro 1.000 EUR Versicherungssumme. Für Folgebeiträge nach Ablauf des ersten Versicherungsjahres fallen ebenfalls entsprechende Kosten an.";
            }
            else if (!istEinmalbeitrag && hVers.IstZulagenRente() && 
                     !hVers.IstGTarif() && !hVers.HatSicherungskonzept() && !hVers.IstDaxRente() &&
                     (!_prod.HatArbeitskraftAbsicherungen(_prod.GetVersichertePersonHV(this.PartnerListe)) ||
                      Convert.ToInt64(_prod.GetArbeitskraftAbsicherungen(_prod.GetVersichertePersonHV(this.PartnerListe)).FirstOrDefault().TarifgenerationJahrAlsString()) >= 2800))
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                        "Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") + " EUR und weiteren Beträgen von " + weK.ToString("N2") + " EUR pro Beitragsfälligkeit.";
            }
            else if (istEinmalbeitrag && !hVers.IstRententarif() && !hVers.IstKapitalisierungstarif() && !hVers.IstPflegeRente() && !hVers.IstZulagenRente())
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                        "Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") + " EUR und weiteren Beiträgen von jährlich " + jK.ToString("N2") + " EUR.";
            }
            else if (istEinmalbeitrag && hVers.IstZulagenRente() && !hVers.IstFondsgebunden())
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                        "Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") + " EUR und weiteren Beträgen von jährlich " + jK.ToString("N2") + " EUR. " +
                        "Die weiteren Kosten erhöhen sich ab dem " + erhojahr.ToString("N2") + " Versicherungsjahr jährlich um " + erhK.ToString("N2") + 
                        " EUR.";
            }
            else if (istEinmalbeitrag && hVers.IstZulagenRente() && hVers.IstFondsgebunden())
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                        "Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") + " EUR und weiteren Beträgen von jährlich 0,15 % des Vertragswerts.";
            }
            else if (hVers.IstDaxRente() && istEinmalbeitrag)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                        "Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") + " EUR und weiteren Beträgen von jährlich " + rkwK.ToString("N2") + " EUR pro 1.000 EUR des Vertragswertes. " +
                        "Der jährliche Kostenanteil wird bei der Deklaration berücksichtigt.";
            }
            else if (hVers.IstRententarif() && !(hVers.IstNFR() && endung == 1) && !hVers.IstSofortbeginnendeRente() &&
                     !hVers.IstZulagenRente() && istEinmalbeitrag)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") +
                        " EUR und weiteren Beträgen von jährlich " + jK.ToString("N2") + " EUR bis zum Rentenbeginn.";
            }
            else if (hVers.IstRententarif() && hVers.IstKonventionell())
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") +
                        " EUR und weiteren Beträgen von jährlich [JK_var] EUR pro 1.000 EUR des Rückkaufswertes bis zum Rentenbeginn.";
            }
            else if (hVers.IstPflegeRente() && istEinmalbeitrag)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") +
                     " EUR und weiteren Beträgen von jährlich " + jK.ToString("N2") + " EUR für jedes Jahr vor Beginn der Leistungspflicht.";
            }
            else if (hVers.IstNFR() && endung == 1 && istEinmalbeitrag)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") +
                     " EUR und weiteren Beträgen bis zum Rentenbeginn von jährlich " + fondsK.ToString("N2") + " EUR zuzüglich " + dkK.ToString("N2") + " EUR pro " + dkBasis.ToString("N2") + 
                     " EUR Fondsvermögen. Die einmaligen Kosten entsprechen bei einem Investmentfonds einem Ausgabeaufschlag von " + ausgabeaufschlag.ToString("N2") + 
                     " %.";
            }
            else if (hVers.IstNFV())
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. Diese Kosten bestehen aus einem einmaligen Betrag von " + ABK.ToString("N2") +
                     " EUR und weiteren Beträgen von " + weK.ToString("N2") + " EUR pro Beitragsfälligkeit.";
            }
            else if (hVers.IstSofortbeginnendeRente() ||
                     hVers.IstKapitalisierungstarif() && TarifEndung(hVers, 1) != 5 && istEinmalbeitrag)
            {
               result = "Für diesen Vertrag sind Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag bereits enthalten sind. Diese Kosten betragen einmalig " +
                     ABK.ToString("N2") + " EUR.";
            }
            else if (hVers.IstKapitalisierungstarif() && TarifEndung(hVers, 1) == 5)
            {
               result = "Für diesen Vertrag sind keine Abschlusskosten zu entrichten. Während der Laufzeit des Vertrags fallen Kosten an, die im kalkulierten Tarifbeitrag bereits enthalten sind. " +
                     "Diese Kosten betragen monatlich 3,00 EUR.";
            }

            // The pro-rata termination sentence is appended only when all of these hold. There
            // must be at least 5 payment years, no rider under 5 years, and a positive ABK.
            // Zulagen, Dax, capitalisation and care ending 12 are excluded, as are conventional
            // ending 94, fund G tariffs, safety-concept and VWL funds. A first work-capacity
            // cover, if any, must be of generation 2800 or higher.
            if (hVers.GetBeitragszahlungsdauerInJahren().GetValueOrDefault() >= 5 && !mussFoerderZahlungen && !hVers.IstZulagenRente() &&
                (!hVers.IstFondsgebunden() || !hVers.IstGTarif() && !hVers.HatSicherungskonzept()) && !hVers.IstDaxRente() &&
                (!_prod.HatArbeitskraftAbsicherungen(_prod.GetVersichertePersonHV(this.PartnerListe)) ||
                 Convert.ToInt64(_prod.GetArbeitskraftAbsicherungen(_prod.GetVersichertePersonHV(this.PartnerListe)).FirstOrDefault().TarifgenerationJahrAlsString()) >= 2800) &&
                (!hVers.IstFondsgebunden() || !hVers.IstVWL()) && !(hVers.IstKonventionell() && endung == 94) &&
                !hVers.IstKapitalisierungstarif() && !(hVers.IstPflegeRente() && endung == 12) && ABK > decimal.Zero)
            {
               // NFV tariffs get the spreading sentence instead of the pro-rata sentence.
               if (hVers.IstNFV())
               {
                  result += " Die angegebenen einmaligen Kosten verteilen sich auf die ersten 5 Jahre.";
               }
               else if (!hVers.HatSicherungskonzept() && (!hVers.IstGTarif() || hVers.IstNFCR()))
               {
                  result += " Die einmaligen Kosten werden bei Kündigung oder Beitragsfreistellung während der ersten 5 Jahre nur anteilig in Rechnung gestellt.";
               }
            }

            // Capitalisation tariffs whose one-digit value is not 5 add monthly costs per
            // Deckungskapital. For example, dkBasis 1000 prints "1.000" via N0 under a German
            // culture. Regular payment also states how the one-time costs are spread.
            if (hVers.IstKapitalisierungstarif() && TarifEndung(hVers, 1) != 5)
            {
               result += " Zusätzlich fallen " + dkK.ToString("N2") + " EUR pro " + dkBasis.ToString("N0") + " EUR Deckungskapital pro Monat an.";
               if (!istEinmalbeitrag)
               {
                  result += " Die angegebenen einmaligen Kosten verteilen sich auf die ersten 5 Jahre, höchstens auf die Beitragszahlungsdauer des Vertrages.";
               }
            }

            // Besides hVers being paid regularly, the product in _hvProd must not be a
            // single-premium product. The sentence starts without a space, so it joins directly to
            // the preceding text.
            if (hVers.IstZulagenRente() && !istEinmalbeitrag && hvOhneEinmalbeitrag)
            {
               result += "Die angegebenen einmaligen Kosten verteilen sich auf die ersten 5 Jahre, höchstens auf die Aufschubdauer des Vertrages. " +
                         "Die angegebenen weiteren Kosten gelten nur im ersten Versicherungsjahr, in den Folgejahren erhöhen sie sich jährlich um [BK_erh] EUR pro Beitragsfälligkeit.";
            }

            // For call-off-period products with regular payment, strK is stated only when term
            // equals payment duration and call-off years are above 0.
            if (_prod.IstTarifMitAbrufzeitraum() && !istEinmalbeitrag)
            {
               if (hVers.DauerInJahren().GetValueOrDefault() == hVers.GetBeitragszahlungsdauerInJahren().GetValueOrDefault())
               {
                  if (hVers.GetAbrufphaseJahre().GetValueOrDefault() > 0)
                  {
                     result += " Der Teil der weiteren Kosten, der den laufenden Beiträgen entnommen wird, beträgt im Abrufzeitraum " + strK.ToString("N2") + " EUR pro Beitragsfälligkeit.";
                  }
               }
            }

            // The two rider sentences need opposite payment modes, so at most one of them is
            // appended.
            if (_prod.GetZusatzVersicherungen().Count() > 0)  // Sonderformulierungen, wenn auch eine Zusatzversicherung da ist
            {
               if (mussZahlungen && !istEinmalbeitrag)
               {
                  result += " Läuft eine Zusatzversicherung vor der Beitragszahlungsdauer der Hauptversicherung ab, vermindern sich ab dem Ablauf der Zusatzversicherung der Beitrag und die sonstigen Kosten.";
               }
               if (lastExistiert && istEinmalbeitrag)
               {
                  result += " Läuft eine Zusatzversicherung vor der Hauptversicherung ab, vermindern sich ab dem Ablauf der Zusatzversicherung die jährlichen Kosten.";
               }
            }

            // This applies when premium payment ends before the term minus call-off years,
            // excluding single premium and capitalisation. For example, a 30-year term with 5
            // call-off years and 20 payment years qualifies, since 20 < 25.
            if (hVers.GetBeitragszahlungsdauerInJahren().GetValueOrDefault() < hVers.DauerInJahren().GetValueOrDefault() - hVers.GetAbrufphaseJahre().GetValueOrDefault() &&
                !istEinmalbeitrag && !hVers.IstKapitalisierungstarif())
            {
               // This is true only for tariffs that are neither annuity, IBU, SBU, SBUP nor care
               // annuity, and that have no call-off years.
               bool ohneLeistungsphase = !hVers.IstRententarif() && !hVers.IstIbu() && !hVers.IstSbu() && !hVers.IstSbuP() &&
                                         !hVers.IstPflegeRente() && hVers.GetAbrufphaseJahre().GetValueOrDefault() == 0;

               // This reads as: ending 94, or (no benefit phase and not conventional ending 23 and
               // not FLV ending 11). The else-if order lets at most one post-payment sentence be
               // added here.
               if (endung == 94 ||
                   ohneLeistungsphase && !(hVers.IstKonventionell() && endung == 23) && !(hVers.IstFLV() && endung == 11))
               {
                  result += " Nach Ablauf der Beitragszahlungsdauer betragen die Kosten jährlich " + jK.ToString("N2") + " EUR.";
               }
               else if (hVers.IstFLV() && endung == 11 &&
                        BT_EintrittsalterHV.Eintrittsalter(_prod, _prod.GetVersichertePersonHV(this.PartnerListe)) + hVers.GetBeitragszahlungsdauerInJahren().GetValueOrDefault() < 85)
               {
                  result += "Nach Ablauf der Beitragszahlungsdauer betragen die Kosten jährlich " + jK.ToString("N2") + " EUR bis zum Erreichen des versicherungstechnischen Alters von 85 Jahren.";
               }
               else if (hVers.IstIbu() || hVers.IstSbu() || hVers.IstSbuP() || hVers.IstPflegeRente())
               {
                  result += " Nach Ablauf der Beitragszahlungsdauer betragen die Kosten jährlich " + jK.ToString("N2") + " EUR vor Beginn der Leistungspflicht.";
               }
               else if (hVers.IstRententarif() && hVers.GetAbrufphaseJahre().GetValueOrDefault() == 0 && !_prod.IstTarifMitAbrufzeitraum())
               {
                  result += " Nach Ablauf der Beitragszahlungsdauer betragen die Kosten jährlich " + jK.ToString("N2") + " EUR bis zum Rentenbeginn.";
               }
               else if (hVers.GetAbrufphaseJahre().GetValueOrDefault() > 0 && !(hVers.IstN() && endung == 23) &&
                        !(hVers.IstFLV() && endung == 11) && !_prod.IstTarifMitAbrufzeitraum())
               {
                  result += " Nach Ablauf der Beitragszahlungsdauer betragen die Kosten jährlich " + jK.ToString("N2") + " EUR bis zum Beginn der flexiblen Abrufphase.";
               }

               // This is a separate `if`, so N tariffs with ending 23 get the premium-free
               // sentence in addition to any sentence chosen above.
               if (hVers.IstN() && endung == 23)
               {
                  result += " Während der beitragsfreien Zeit betragen die Kosten jährlich " + bfK.ToString("N2") + " EUR pro " + bfBasis.ToString("N0") + " EUR beitragsfreier Versicherungssumme.";
               }

               // FLV ending 11 always adds the per-Deckungskapital rate after age 85 here, even
               // when the previous sentence was skipped because the age limit is reached.
               if (hVers.IstFLV() && endung == 11)
               {
                  result += " Nach Erreichen des versicherungstechnischen " +
                      "Alters von 85 Jahren betragen die Kosten jährlich " + dkK.ToString("N2") + " EUR pro " + dkBasis.ToString("N0") + " EUR Deckungskapital im versicherungstechnischen Alter 85.";
               }
            }

            // For Zulagen contracts with regular payment, the costs of a dormant contract are
            // described: a percentage of contract value for funds, or a falling percentage of the
            // premium-free annuity otherwise.
            if (hVers.IstZulagenRente())
            {
               if (!istEinmalbeitrag)
               {
                  if (hVers.IstFondsgebunden())
                  {
                     result += " Bei Ruhenlassen des Vertrags betragen die weiteren Kosten - abweichend von den oben genannten Werten - jährlich 0,25 % des Vertragswerts.";
                  }
                  else
                  {
                     result += " Bei Ruhenlassen des Vertrags betragen die weiteren Kosten - abweichend von den oben genannten Werten - im Jahr vor Rentenbeginn 3,5 % der beitragsfreien Jahresrente, im vorletzten Jahr 3,45 % der beitragsfreien Jahresrente, im drittletzten Jahr 3,4 % der beitragsfreien Jahresrente usw., jedoch mindestens 1,5 % der beitragsfreien Jahresrente.";
                  }
               }
               // The Invest-Bonus sentence is added for any Zulagen contract with that surplus
               // option, regardless of payment mode.
               if (hVers.HatInvestBonus())
                  result += " Bei der Überschussverwendungsart Invest-Bonus werden bei der Umrechnung in Fondsanteile Kosten in Höhe von 1 % des zugeteilten Überschussanteils erhoben.";
            }

            // Call-off phase rates are added only with call-off years above 0, for non-NFV tariffs
            // without a call-off period. The N, conventional annuity and fund conditions are
            // separate `if`s, so more than one sentence can apply.
            if (hVers.GetAbrufphaseJahre().GetValueOrDefault() > 0 && !hVers.IstNFV() && !_prod.IstTarifMitAbrufzeitraum())
            {
               if (hVers.IstN() && endung != 23)
               {
                  result += " Während der flexiblen Abrufphase betragen die Kosten der Hauptversicherung jährlich " + abrK.ToString("N2") + 
                     " EUR pro " + abrBasis.ToString("N0") + " EUR Leistung bei Erleben eines jeden Jahres der " +
                     "flexiblen Abrufphase.";
               }
               if (hVers.IstRententarif() && hVers.IstKonventionell())
               {
                  result += " Während der flexiblen Abrufphase betragen die Kosten der Hauptversicherung jährlich " + abrK.ToString("N2") + " EUR pro " +
                     abrBasis.ToString("N0") + " EUR Kapitalabfindung eines jeden Jahres der flexiblen Abrufphase.";
               }
               // Work-capacity covers are excluded. Among funds, G tariffs or those with a safety
               // concept refer to the guaranteed maturity sum, and others to the Deckungskapital
               // at the start of the phase.
               if (hVers.IstFondsgebunden() && !(hVers is BT_ArbeitskraftAbsicherung))
               {
                  if (hVers.IstGTarif() || hVers.HatSicherungskonzept())
                  {
                     result += " Während der flexiblen Abrufphase betragen die Kosten der Hauptversicherung jährlich " + abrK.ToString("N2") +
                        " EUR" + " pro " + abrBasis.ToString("N0") + " EUR garantierter Erlebensfallsumme zum Ende der flexiblen Abrufphase.";
                  }
                  else
                  {
                     result += " Während der flexiblen Abrufphase betragen die Kosten der Hauptversicherung jährlich " + abrK.ToString("N2") +
                        " EUR" + " pro " + abrBasis.ToString("N0") + " EUR Deckungskapital zu Beginn der flexiblen Abrufphase.";
                  }
               }
            }

            // Every annuity tariff in the older wording ends its regular text with the post-start
            // rate per rentBasis of yearly annuity.
            if (hVers.IstRententarif())
            {
               result += " Nach Rentenbeginn betragen die eingerechneten Kosten der Hauptversicherung jährlich " + rentK.ToString("N2") + " EUR" + " pro " + rentBasis.ToString("N0") + " EUR Jahresrente.";
            }

            // bei Zulagenrente für SZA
            if (hVers.IstZulagenRente())
            {
               // Special payments are described as a percentage szK. The yearly cost rule depends
               // on single premium and fund type. Regular payment refers back to the
               // dormant-contract costs above.
               if (istEinmalbeitrag)
               {
                  if (hVers.IstFondsgebunden())
                  {
                     result += " Für einmalige Sonderzahlungen zu Ihrem Vertrag sind ebenfalls Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag der Sonderzahlung enthalten sind. Diese Kosten bestehen aus einem einmaligen Betrag von " + szK.ToString("N2") + " % der " + "Sonderzahlung. Außerdem werden jährliche Kosten in Höhe von 0,15 % des Vertragswerts aus der Sonderzahlung erhoben.";
                  }
                  else
                  {                
                     result += " Für einmalige Sonderzahlungen zu Ihrem Vertrag sind ebenfalls Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag der Sonderzahlung enthalten sind. Diese Kosten bestehen aus einem einmaligen Betrag von " + szK.ToString("N2") + " % der " + "Sonderzahlung. Außerdem werden jährliche Kosten erhoben. Diese betragen im Jahr vor Rentenbeginn 2,5 % der Jahresrente aus der Sonderzahlung, im vorletzten Jahr 2,45 % der Jahresrente aus der Sonderzahlung, im drittletzten Jahr 2,4 % der Jahresrente aus der Sonderzahlung usw., jedoch mindestens 0,5 % der Jahresrente aus der Sonderzahlung.";
                  }
               }
               else
               {
                  result += " Für einmalige Sonderzahlungen zu Ihrem Vertrag sind ebenfalls Abschlusskosten und weitere Kosten zu entrichten, die im kalkulierten Tarifbeitrag der Sonderzahlung enthalten sind. Diese Kosten bestehen aus einem einmaligen Betrag von " + szK.ToString("N2") + " % der " + "Sonderzahlung. Außerdem werden jährliche Kosten wie bei ruhenden Verträgen erhoben.";
               }

               // With dynamic increases, a note says that euro amounts reflect the initial
               // premium. The Umwandlungstarif_U variant uses the same note without the word
               // "entsprechenden".
               if (hVers.HatDynamik())
               {
                  if (_prod.Variante == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVarianteErweitert.Umwandlungstarif_U)
                  {
                     result += " Die in Euro dargestellten Kosten berücksichtigen den bei Vertragsabschluss vereinbarten Beitrag. Für Ihren Vertrag ist die dynamische Erhöhung von Beitrag und Versicherungsleistungen vereinbart. Eine Erhöhung des Beitrags führt zu einer Erhöhung der dargestellten Kosten.";
                  }
                  else
                  {
                     result += " Die in Euro dargestellten Kosten berücksichtigen den bei Vertragsabschluss vereinbarten Beitrag. Für Ihren Vertrag ist die dynamische Erhöhung von Beitrag und Versicherungsleistungen vereinbart. Eine Erhöhung des Beitrags führt zu einer entsprechenden Erhöhung der dargestellten Kosten.";
                  }
               }
            }
         }
         // The result can be empty when no base text matched and no appended sentence applied.
         return result;
      }
      #endregion
   }
}

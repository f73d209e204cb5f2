/*
 * Appends a premium deposit section to the print output of a product and does nothing if the
 * product has no deposit. Otherwise it builds three print blocks in order: a header with deposit
 * sum, interest rate, payment mode, premium and duration; an empty heading block; and a table with
 * one row per year. All three go into m_variantenListe. The table uses the heading block as its
 * TabellenKopf.
 */
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.LebenDruck
{
   public partial class BT_LebenDruck : BT_LebenBasis
   {
      public void AnhaengenBausteinB7(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis )
      {
         // Null deposit values fall back to this zero, so they print as "0 EUR" or "0.00 %"
         // instead of failing.
         decimal leer = 0.00m; // Hilfsvariable für die Print-Formatierung von Decimals
         // Beitragsdepot optional
         // --------------------------------------------
         _prod.GetHauptVersicherung();
         // Without a deposit, neither list receives any entry.
         if (!_prod.HatBeitragsdepot())
         {
            return;
         }

         BT_Beitragsdepot bd = _prod.Beitragsdepot;

         // Tabellenkopf
         // ----------------------------------------
         BT_DruckInfo mKopf = new BT_DruckInfo("0_B7.2a")
         {
            VariantenNrInReport = 40,
            BausteinAufNeuerSeite = true,
            Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Beitragsdepotverlauf", EintragAnzeigen = true }
         };

         // N0 rounds to whole units using the current culture's separators, e.g. 12345.6 prints as
         // "12,346 EUR".
         mKopf.VariablenListe.Add(new BT_DruckVarWert("Depotsumme", (bd.Wert ?? leer).ToString("N0") + " EUR"));
         mKopf.VariablenListe.Add(new BT_DruckVarWert("Depotzins", (bd.Zinssatz ?? leer).ToString("N2") + " %"));
         mKopf.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));

         // Takes the first total premium whose payment mode matches the product's; if none exists
         // or its amount is null, an empty string is printed.
         var mBeitr = _prod.Beitrag.FirstOrDefault(beitr => beitr.Zahlungsweise == _prod.GetZahlweise() &&
                                                            beitr.ArtID ==
                                                            BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
         if (mBeitr != null  && mBeitr.Betrag.HasValue)
         {
            mKopf.VariablenListe.Add(new BT_DruckVarWert("Depotbeitrag", mBeitr.Betrag.Value.ToString("N2") + " EUR"));
         }
         else
         {
            mKopf.VariablenListe.Add(new BT_DruckVarWert("Depotbeitrag", ""));
         }


         // Sets how many table rows are built; a missing duration or null years leaves 0, so the
         // table is still appended but has no rows.
         int laufzeit = 0;
         if (bd.Entnahmedauer != null)
         {
            mKopf.VariablenListe.Add(new BT_DruckVarWert("Depotdauer", (bd.Entnahmedauer.LaufzeitJahre ?? 0) + " Jahre"));
            laufzeit = bd.Entnahmedauer.LaufzeitJahre ?? 0;
         }
         else
         {
            mKopf.VariablenListe.Add(new BT_DruckVarWert("Depotdauer", ""));
         }

         // The header's entry goes into the caller's list, while the heading and table entries go
         // into m_inhaltsverzeichnis.
         _mInhaltsverzeichnis.Add(mKopf.Inhaltsverzeichnis);
         m_variantenListe.Add(mKopf);

         // Tabellenüberschrift
         // ----------------------------------------
         BT_DruckInfo mTabLeer = new BT_DruckInfo("0_B7.2b")
         {
            VariantenNrInReport = 41
         };
         mTabLeer.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
         m_inhaltsverzeichnis.Add(mTabLeer.Inhaltsverzeichnis);
         m_variantenListe.Add(mTabLeer);


         // Tabelle
         // ----------------------------------------

         BT_DruckInfo mTab = new BT_DruckInfo("0_B7.2c")
         {
            VariantenNrInReport = 42,
            Abstand = BT_BausteinAbstand.Standard,
            ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle,
            VariablenListe = new List<BT_DruckVarWert>()
         };

         // Rows are numbered from 1, e.g. a duration of 3 yields Zeile1 to Zeile3, each with the
         // start balance, end balance and interest for that year.
         for (int i = 1; i <= laufzeit; i++)
         {
            List<BT_DruckVarWert> ml_zeile = new List<BT_DruckVarWert>
                                             {
                                                new BT_DruckVarWert("Jahr", i.ToString()),
                                                new BT_DruckVarWert("DepotBeginn", BeitragsdepotZuBeginn(_prod, i)),
                                                new BT_DruckVarWert("DepotEnde", BeitragsdepotAmEnde(_prod, i)),
                                                new BT_DruckVarWert("ZinsErtrag", BeitragsdepotZinsertraege(_prod, i))
                                             };

            mTab.VariablenListe.Add(new BT_DruckVarWert("Zeile" + i, ml_zeile));
         }

         mTab.TabellenKopf = mTabLeer;

         mTab.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
         m_inhaltsverzeichnis.Add(mTab.Inhaltsverzeichnis);
         m_variantenListe.Add(mTab);

      }
   }
}

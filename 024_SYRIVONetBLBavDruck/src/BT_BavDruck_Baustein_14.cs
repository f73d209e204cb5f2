/*
 * Builds the print entries for block group 14. Each LiefereBausteinBT014_ method first checks
 * _prod.BAV.Zusage.Auslagerung and returns without output if any link is null. It then picks one
 * named variant from AuslagerungTaldaza, and in some methods from the person in _vp, and appends a
 * BT_DruckInfo to the shared m_variantenListe. Entries stay in call order, so the order in which
 * these methods are called sets the block order. Two methods carry a running counter through ref
 * _nummer2, and the LiefereVariable methods return text fragments, or an empty string when data is
 * missing.
 */
#region using

using SYRIVO.Net.BL.BavBasis;

// Enums
using SYRIVO.Net.DM.Zendelio.Leben;
using DM_Leben=SYRIVO.Net.DM.Bipro.Leben;

using SYRIVO.Net.DM.Druck;

#endregion


namespace SYRIVO.Net.BL.BavDruck;


public partial class BT_BavDruck : BT_BavBasis {

    /// <summary>
    /// Picks among three variants in a fixed priority. AuslagerungTaldaza 0 wins first (14_B7.1,
    /// 2560). Next comes a person for whom _vp.HatStatusRentner() is true (14_B7.3, 2562),
    /// otherwise 14_B7.2 (2561) is used. So a person with that status and value 0 still gets B7.1.
    /// </summary>
    public void LiefereBausteinBT014_B7 (DM_Leben.BT_Produkt _prod, int _nummer) {

      // Each null link ends the call with nothing appended, so the document gets no entry for this
      // block. The same three guards open every method below.
      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      BT_DruckInfo VariantenDaten = null;

      if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) {
        VariantenDaten = new BT_DruckInfo ("14_B7.1") {
          VariantenNrInReport = 2560,
          Abstand = BT_BausteinAbstand.Separat
        };
      }

      else if (_vp.HatStatusRentner ()) {
        VariantenDaten = new BT_DruckInfo ("14_B7.3") {
          VariantenNrInReport = 2562,
          Abstand = BT_BausteinAbstand.Separat
        };
      }

      else {
        VariantenDaten = new BT_DruckInfo ("14_B7.2") {
          VariantenNrInReport = 2561,
          Abstand = BT_BausteinAbstand.Separat
        };
      }

      // The caller's number is stored as text, for example 5 becomes "5". It is added after the
      // branch, so every chosen variant carries it.
      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer", _nummer.ToString ()));

      m_variantenListe.Add (VariantenDaten);
    }


    /// <summary>
    /// Has a single variant, and the Auslagerung value is never read. Any non-null Auslagerung adds
    /// 14_B8.1 (2570).
    /// </summary>
    public void LiefereBausteinBT014_B8 (DM_Leben.BT_Produkt _prod, int _nummer) {

      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      BT_DruckInfo VariantenDaten = null;

      VariantenDaten = new BT_DruckInfo ("14_B8.1") {
        VariantenNrInReport = 2570,
        Abstand = BT_BausteinAbstand.Separat
      };

      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer", _nummer.ToString ()));

      m_variantenListe.Add (VariantenDaten);
    }

    public void LiefereBausteinBT014_B9 (DM_Leben.BT_Produkt _prod, int _nummer, ref int _nummer2) {

      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      BT_DruckInfo VariantenDaten = null;

      // Unlike B7, the person status is tested before the value and drops the block entirely. In
      // that case nothing is appended and _nummer2 stays unchanged.
      if (_vp.HatStatusRentner ()) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) {
        // Only the funding value (BT_ST_FinanzierungTaldaza)0 selects the B9.2 variant. Every other
        // funding value, including unknown ones, falls through to B9.3.
        VariantenDaten = new BT_DruckInfo ("14_B9.2") {
          VariantenNrInReport = 2580,
          Abstand = BT_BausteinAbstand.Separat
        };
      }

      else {
        VariantenDaten = new BT_DruckInfo ("14_B9.3") {
          VariantenNrInReport = 2581,
          Abstand = BT_BausteinAbstand.Separat
        };
      }

      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer", _nummer.ToString ()));
      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer2", _nummer2.ToString ()));

      m_variantenListe.Add (VariantenDaten);
      
      // Advancing the ref counter after the append lets the next numbered block continue the
      // sequence. Called with 3, this entry prints Nummer2 "3" and the caller's variable becomes
      // 4. No early return changes it.
      _nummer2 = _nummer2 + 1;
    }

    /// <summary>
    /// Adds no variables. Value 0 selects 14_B10.1 (2590) and any other value 14_B10.2 (2591), both
    /// with Einfach spacing.
    /// </summary>
    public void LiefereBausteinBT014_B10 (DM_Leben.BT_Produkt _prod) {

      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      BT_DruckInfo VariantenDaten = null;

      if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) {
        VariantenDaten = new BT_DruckInfo ("14_B10.1") {
          VariantenNrInReport = 2590,
          Abstand = BT_BausteinAbstand.Einfach
        };
      }

      else {
        VariantenDaten = new BT_DruckInfo ("14_B10.2") {
          VariantenNrInReport = 2591,
          Abstand = BT_BausteinAbstand.Einfach
        };
      }
     
      m_variantenListe.Add (VariantenDaten);
    }



    /// <summary>
    /// Same two-way choice as B10, but with Zehn spacing: 2600 for value 0 and 2601 otherwise.
    /// </summary>
    public void LiefereBausteinBT014_B11 (DM_Leben.BT_Produkt _prod) {

      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      BT_DruckInfo VariantenDaten = null;

      if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) {
        VariantenDaten = new BT_DruckInfo ("14_B11.1") {
          VariantenNrInReport = 2600,
          Abstand = BT_BausteinAbstand.Zehn
        };
      }

      else {
        VariantenDaten = new BT_DruckInfo ("14_B11.2") {
          VariantenNrInReport = 2601,
          Abstand = BT_BausteinAbstand.Zehn
        };
      }

      m_variantenListe.Add (VariantenDaten);
    }

    /// <summary>
    /// Has one variant, 14_B12.2 (2610), with no test on the Auslagerung value. It follows the same
    /// counter rule as B9, so after B9 is called with _nummer2 = 3, this entry prints 4 and leaves
    /// 5.
    /// </summary>
    public void LiefereBausteinBT014_B12 (DM_Leben.BT_Produkt _prod, int _nummer, ref int _nummer2) {

      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      if (_vp.HatStatusRentner ()) {
        return;
      }

      BT_DruckInfo VariantenDaten = new BT_DruckInfo ("14_B12.2") {
        VariantenNrInReport = 2610,
        Abstand = BT_BausteinAbstand.Separat
      };

      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer", _nummer.ToString ()));
      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer2", _nummer2.ToString ()));
      
      m_variantenListe.Add (VariantenDaten);
      
      _nummer2 = _nummer2 + 1;
    }




    /// <summary>
    /// Value 0 takes priority and gives 14_B13.1 (2620). Otherwise either person condition gives
    /// 14_B13.3 (2622), and if neither holds the result is 14_B13.2 (2621).
    /// </summary>
    public void LiefereBausteinBT014_B13 (DM_Leben.BT_Produkt _prod, int _nummer) {

      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      BT_DruckInfo VariantenDaten = null;

      if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) {
        VariantenDaten = new BT_DruckInfo ("14_B13.1") {
          VariantenNrInReport = 2620,
          Abstand = BT_BausteinAbstand.Separat
        };
      }
      
      else if (_vp.IstBeherrschenderGgf () || _vp.Berufstaetigkeit?.PsvPflichtig == true) {
        VariantenDaten = new BT_DruckInfo ("14_B13.3") {
          VariantenNrInReport = 2622,
          Abstand = BT_BausteinAbstand.Separat
        };
      }
      
      else {
        // Reached when neither person condition holds. This includes a null Berufstaetigkeit,
        // because the null-conditional yields null and null == true is false.
        VariantenDaten = new BT_DruckInfo ("14_B13.2") {
          VariantenNrInReport = 2621,
          Abstand = BT_BausteinAbstand.Separat
        };
      }
      
      // A missing UeberschussRente() value prints as zero. "N2" formats with the current culture
      // and two decimals, so 1234.5 gives "1.234,50" under a German culture or "1,234.50" under
      // en-US.
      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Ueberschuss", (UeberschussRente() ?? 0m).ToString ("N2")));

      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer", _nummer.ToString ()));

      m_variantenListe.Add (VariantenDaten);
    }

    /// <summary>
    /// Plain two-way choice on value 0: 14_B14.1 (2630) or 14_B14.2 (2631). Only Nummer is added.
    /// </summary>
    public void LiefereBausteinBT014_B14 (DM_Leben.BT_Produkt _prod, int _nummer) {

      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      BT_DruckInfo VariantenDaten = null;

      if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) {
        VariantenDaten = new BT_DruckInfo ("14_B14.1") {
          VariantenNrInReport = 2630,
          Abstand = BT_BausteinAbstand.Separat
        };
      }

      else {
        VariantenDaten = new BT_DruckInfo ("14_B14.2") {
          VariantenNrInReport = 2631,
          Abstand = BT_BausteinAbstand.Separat
        };
      }

      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer", _nummer.ToString ()));
      m_variantenListe.Add (VariantenDaten);
    }

    public void LiefereBausteinBT014_B15 (DM_Leben.BT_Produkt _prod, int _nummer) {

      if (_prod.BAV == null) {
        return;
      }
      
      if (_prod.BAV.Zusage == null) {
        return;
      }

      if (_prod.BAV.Zusage.Auslagerung == null) {
        return;
      }

      BT_DruckInfo VariantenDaten = null;

      // Value 0 is the only case that appends anything. Every other value returns before a variant
      // is built.
      if (_prod.BAV.Zusage.Auslagerung.AuslagerungTaldaza != 0) {
        return;
      }

      VariantenDaten = new BT_DruckInfo ("14_B15.1") {
        VariantenNrInReport = 2640,
        Abstand = BT_BausteinAbstand.Separat
      };

      VariantenDaten.VariablenListe.Add (new BT_DruckVarWert ("Nummer", _nummer.ToString ()));

      m_variantenListe.Add (VariantenDaten);
    }
    
    /// <summary>
    /// Returns a phrase naming the investment strategy with the rate from
    /// LiefereKalkulationszins(_bav, false). The strategies are tested in sequence and the first
    /// match returns. Missing data gives an empty string.
    /// </summary>
    public string LiefereVariableBT014_Z11 (DM_Leben.BT_Produkt _bav) {
      if (_bav.BAV == null) {
        return "";
      }

      if (_bav.BAV.Zusage == null) {
        return "";
      }

      if (_bav.BAV.Zusage.Auslagerung == null) {
        return "";
      }
 
      // FinanzierungTaldaza is read without a null check. Only Auslagerung itself has been checked
      // above.
      if (_bav.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Wachstum) {
        return "\"Wachstum\" mit Kalkulationszins " +  LiefereKalkulationszins(_bav, false) + " p. a.";
      }

      // Sicherheit and Rendite switch to an adjective wording when AuslagerungTaldaza is not 0.
      // Wachstum, Balance and RenditePlus use the same wording whatever that value is.
      if (_bav.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Sicherheit) { 
        if (_bav.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) {
          return "\"Sicherheit\" mit Kalkulationszins " + LiefereKalkulationszins(_bav, false) + " p. a.";
        }
        return "\"sicherheitsorientiert\" mit Kalkulationszins " + LiefereKalkulationszins(_bav, false) + " p. a.";
      }

      if (_bav.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Rendite) {
        if (_bav.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) { 
          return "\"Rendite\" mit Kalkulationszins " + LiefereKalkulationszins(_bav, false) + " p. a.";
        }
        return "\"renditeorientiert\" mit Kalkulationszins " + LiefereKalkulationszins(_bav, false) + " p. a.";
      }

      if (_bav.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Balance) {
         return "\"Balance\" mit Kalkulationszins " + LiefereKalkulationszins(_bav, false) + " p. a.";
      }

      // The two investment strategies use the "gleichbleibender Wertentwicklung" phrasing instead
      // of Kalkulationszins. They still take the figure from the same call.
      if (_bav.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.RenditeOM_IM) {
         return "\"renditeorientiert mit Investmentanlage\" mit gleichbleibender Wertentwicklung von " + LiefereKalkulationszins(_bav, false) + " p. a.";
      }
     
      if (_bav.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.InvestmentOM_IM) {
         return "\"investmentorientiert\" mit gleichbleibender Wertentwicklung von " + LiefereKalkulationszins(_bav, false) + " p. a.";
      }

      if (_bav.BAV.Zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.RenditePlus) {
        return "\"Rendite Plus\" mit Kalkulationszins " + LiefereKalkulationszins(_bav, false) + " p. a.";
      }

      // Any strategy not matched above yields an empty string, the same result as missing data.
      return "";
    }

    /// <summary>
    /// Returns one of two quoted document titles, chosen by AuslagerungTaldaza. Value 0 gives the
    /// first title and any other value the second. Missing data gives an empty string.
    /// </summary>
    public string LiefereVariableBT014_Z12 (DM_Leben.BT_Produkt _bav) {
 
      if (_bav.BAV == null) {
        return "";
      }

      if (_bav.BAV.Zusage == null) {
        return "";
      }

      if (_bav.BAV.Zusage.Auslagerung == null) {
        return "";
      }
 
      if (_bav.BAV.Zusage.Auslagerung.AuslagerungTaldaza == 0) {
        return "\"PF846380 - Merkblatt zu den Kapitalanlagestrategien der EVRIDEX Pensionsfonds AG (Pensionsplan L2)\"";
      }

      return "\"BA728 - Merkblatt zu den Kapitalanlagestrategien der EVRIDEX Pensionsfonds AG (Pensionsplan L)\"";
    }


}

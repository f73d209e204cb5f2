/*
 * Fills the first GrundDaten entry of an AnfrageDaten request from a life-insurance sales-product
 * XML document, taking every path from XPathMap.Map. Bestuecke stores the navigator and the
 * request in fields. It reads partner 1, which also fixes the start date used for entry ages, and
 * then partner 2 if present. It then walks the elementary products under partner 1's product,
 * sending those flagged as main to bestueckeHVWerte and the rest to bestueckeZVWerte for the
 * partner they name. Finally it derives the surplus, occupational-pension and expiry-before-BZD
 * values from what those steps left in GrundDatenArray[0] and the DatenVP entries.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
  using SYRIVO.MELTENEX;
  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.DM.Bipro.Datentypen;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.XPath;

  /// <summary>
  /// Bestücker der ASB-Werte aus der Leben
  /// </summary>
  /// <remarks>Bestückt bis auf die Vermittlerdaten</remarks>
  public class BT_AVBLVBestuecker : IAVBBestuecker
  {
    #region Fields (3)

    /// <summary>
    /// Root navigator of the source document, assigned at the start of Bestuecke. The private
    /// helpers read it, so they are only meaningful during a Bestuecke call.
    /// </summary>
    XPathNavigator m_hauptNavigator;

    /// <summary>
    /// Request being filled during the current Bestuecke call. getVP1, getVP2 and setProtfolioInfos
    /// write into its GrundDatenArray[0] through this field rather than through a parameter.
    /// </summary>
    AnfrageDaten m_anfrageDaten;

    /// <summary>
    /// Start date of partner 1's product, set by getVP1. bestueckePartnerDaten computes EINALTER
    /// from it, so getVP1 must run before any partner data is filled.
    /// </summary>
    DateTime m_beginn;

    #endregion Fields (3)

    #region Methods (13)

    #region Public Methods (1)

    /// <summary>
    /// Fills the request from the sales-product XML. The order of steps matters. Partner 1 is read
    /// before partner 2 because it sets m_beginn, which both entry ages use. Main covers must run
    /// before the occupational-pension and expiry steps, which read the values they leave behind.
    /// Any exception is rethrown wrapped in BT_MELTENEXBestueckerException.
    /// </summary>
    public void Bestuecke(XPathNavigator _xpnQuelle, AnfrageDaten _daten)
    {
      try
      {
        // The fields must be set before getVP1/getVP2 run, because those helpers read
        // m_hauptNavigator and write m_anfrageDaten.
        m_hauptNavigator = _xpnQuelle;
        m_anfrageDaten = _daten;

        string xpVK = XPathMap.Map["Verkaufsprodukt"].Eintrag.XPathes["Verkaufsprodukt"];

        if (null == XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_LV"])
        {
          throw new BT_MELTENEXBestueckerException(Strings.Exception_FehlerBeimBestueckenKeinProdukt);
        }

        // Later steps dereference GrundDatenArray[0] unconditionally, so an empty slot is filled
        // with a fresh GrundDaten here.
        if (null == m_anfrageDaten.GrundDatenArray[0])
        {
          m_anfrageDaten.GrundDatenArray[0] = new GrundDaten();
        }

        // getVP1 also sets m_beginn, which getVP2 needs for partner 2's entry age, so these two
        // calls must stay in this order.
        string partnerID_VP1 = getVP1();
        string partnerID_VP2 = getVP2();

        // Produkt_zumPartnerLV is a format string whose {0} receives the partner ID, giving the
        // path of partner 1's product. Covers belonging to partner 2 are found under this same
        // path and routed by their PartnerID below.
        string xpPF = string.Format(XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_zumPartnerLV"], partnerID_VP1);

        XPathNodeIterator xpArBedingtesProdukt = _xpnQuelle.GetNodes(xpPF + XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"].Eintrag.XPathes["Elementarprodukt"]);
        XPathTreeMap werteMap = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["Werte"];

        // Bestimme die Version, gültig wird der letzte übergebene Wert
        foreach (string version in new List<string>(m_hauptNavigator.GetWerte(xpVK + XPathMap.Map["Verkaufsprodukt"].Eintrag["Kombi_KV"])))
        {
          if (!string.IsNullOrEmpty(version))
          {
            _daten.GrundDatenArray[0].KOMBI_KV = version;
          }
        }

        while (xpArBedingtesProdukt.MoveNext())
        {
          XPathNavigator xpBedProdukt = xpArBedingtesProdukt.Current;
          // The flag is compared to the exact string "true", so "True" or "1" send the product to
          // the additional-cover branch.
          if (xpBedProdukt.GetWert(werteMap.Eintrag.XPathes["IstHauptVersicherungLV"]) == "true")
          {
            bestueckeHVWerte(xpBedProdukt, _daten, _daten.GrundDatenArray[0].DATEN1VP[0]);
          }
          else
          {
            // An additional cover whose PartnerID equals partner 2's ID fills DATEN2VP. Every
            // other cover fills DATEN1VP. When no partner 2 exists, getVP2 returns a new GUID,
            // which no PartnerID in the document is expected to match.
            DatenVP thisVP = (xpBedProdukt.GetWert(werteMap.Eintrag.XPathes["PartnerID"]) == partnerID_VP2) ? _daten.GrundDatenArray[0].DATEN2VP[0] : _daten.GrundDatenArray[0].DATEN1VP[0];
            bestueckeZVWerte(xpBedProdukt, _daten, thisVP);
          }
        }

        // Bestimme die Überschussart wenn es sich um eine Risiko-versicherung + Kapitalplan handelt
        if (((_daten.GrundDatenArray[0].BT_Leben_Spez != null) && (_daten.GrundDatenArray[0].BT_Leben_Spez.UebArt_HV == "12")) && (_daten.GrundDatenArray[0].BT_Leben_Spez.UebArt_ZV == null))
        {
          _daten.GrundDatenArray[0].UESCHL = "9";  // erfolgsabhängig Risiko

          // When the fund-linked check path exists, the code set just above is cleared again.
          // UESCHL stays empty rather than keeping the null that bestueckeHVWerte assigned.
          if (_xpnQuelle.Exists(XPathMap.Map["Checker"].Eintrag.XPathes["IsFondsgebunden"]))
          {
            _daten.GrundDatenArray[0].UESCHL = string.Empty;
          }
        }

        // ergaenzeBavWerte overwrites ADG, which bestueckeHVWerte nulled. It also overwrites
        // Produktattribut_ALLG when a pension path is given, so it must run after the product
        // loop.
        ergaenzeBavWerte(_daten);
        // Runs last because it compares DAUERB, written by bestueckeZVWerte, with BZD, written by
        // bestueckeHVWerte.
        setAblaufBVorBZD(_daten.GrundDatenArray[0]);

        string checkString = XPathMap.Map["Checker"].Eintrag.XPathes["KombiLvKv"];
      }
      catch (Exception ex)
      {
        // Wraps every failure in the steps above, including null dereferences and duplicate-key
        // errors from the helpers, into one exception type carrying the original as inner
        // exception.
        throw new BT_MELTENEXBestueckerException(Strings.Exception_FehlerBeimLesenDerLVDaten, ex);
      }
    }

    #endregion Public Methods (1)

    #region Private Methods (12)

    /// <summary>
    /// Derives occupational-pension values from the product's implementation path
    /// (Durchführungsweg), financing form and beneficiary flag. It dereferences BT_Leben_Spez
    /// without a null check, so it requires a LebenSpez attached by the product loop. If none is
    /// attached, the resulting exception surfaces through Bestuecke's catch.
    /// </summary>
    private void ergaenzeBavWerte(AnfrageDaten _daten)
    {
      string xpVK = XPathMap.Map["Verkaufsprodukt"].Eintrag.XPathes["Verkaufsprodukt"];

      string durchfuehrungsweg = m_hauptNavigator.GetWert(xpVK + XPathMap.Map["Verkaufsprodukt"]["Produkt"]["ProduktWerte"].Eintrag.XPathes["Durchführungsweg"]);
      string finanzierungsform = m_hauptNavigator.GetWert(xpVK + XPathMap.Map["Verkaufsprodukt"]["Produkt"]["ProduktWerte"].Eintrag.XPathes["Finanzierungsform"]);
      bool bezugsrecht = m_hauptNavigator.GetWertAlsBool(xpVK + XPathMap.Map["Verkaufsprodukt"]["Werte"].Eintrag.XPathes["Bezugsrecht"]);

      // The financing forms are compared against the enum member names, not their numeric values.
      // The XML text must therefore spell the member name, case-insensitively.
      string finAG = System.Enum.GetName(typeof(BT_ST_Finanzierungsform), BT_ST_Finanzierungsform.Arbeitgeberfinanziert);
      string finAN = System.Enum.GetName(typeof(BT_ST_Finanzierungsform), BT_ST_Finanzierungsform.Entgeldumwandlung);
      string finMis = System.Enum.GetName(typeof(BT_ST_Finanzierungsform), BT_ST_Finanzierungsform.Mischfinanziert);

      // ADG always becomes a one-element array with an empty value. An implementation path or
      // financing form that matches none of the branches below leaves that empty value in place.
      _daten.GrundDatenArray[0].ADG = new ADG[1];
      _daten.GrundDatenArray[0].ADG[0] = new ADG();
      _daten.GrundDatenArray[0].ADG[0].Value = "";

      // Each combination of implementation path and financing form maps to one fixed ADG code. For
      // example, "Direktversicherung" with the Arbeitgeberfinanziert name gives "26", and the same
      // path with the Entgeldumwandlung name gives "30".
      if (durchfuehrungsweg.Equals("Direktversicherung", StringComparison.CurrentCultureIgnoreCase))
      {
        if (finanzierungsform.Equals(finAG, StringComparison.CurrentCultureIgnoreCase))
        {
          _daten.GrundDatenArray[0].ADG[0].Value = "26";
        }
        else if (finanzierungsform.Equals(finMis, StringComparison.CurrentCultureIgnoreCase))
        {
          _daten.GrundDatenArray[0].ADG[0].Value = "27";
        }
        else if (finanzierungsform.Equals(finAN, StringComparison.CurrentCultureIgnoreCase))
        {
          _daten.GrundDatenArray[0].ADG[0].Value = "30";
        }

        // ERLBEG is only set for Direktversicherung with a true Bezugsrecht. In every other case
        // it keeps whatever value it already had.
        if (bezugsrecht)
        {
          _daten.GrundDatenArray[0].ERLBEG = "69";
        }
      }
      else if (durchfuehrungsweg.Equals("Unterstuetzungskasse", StringComparison.CurrentCultureIgnoreCase))
      {
        if (finanzierungsform.Equals(finAG, StringComparison.CurrentCultureIgnoreCase))
        {
          _daten.GrundDatenArray[0].ADG[0].Value = "64";
        }
        else if (finanzierungsform.Equals(finAN, StringComparison.CurrentCultureIgnoreCase))
        {
          _daten.GrundDatenArray[0].ADG[0].Value = "65";
        }
      }
      else if (durchfuehrungsweg.Equals("Pensionskasse", StringComparison.CurrentCultureIgnoreCase))
      {
        if (finanzierungsform.Equals(finAN, StringComparison.CurrentCultureIgnoreCase))
        {
          _daten.GrundDatenArray[0].ADG[0].Value = "67";
        }
        else if (finanzierungsform.Equals(finAG, StringComparison.CurrentCultureIgnoreCase))
        {
          _daten.GrundDatenArray[0].ADG[0].Value = "68";
        }
        else if (finanzierungsform.Equals(finMis, StringComparison.CurrentCultureIgnoreCase))
        {
          _daten.GrundDatenArray[0].ADG[0].Value = "69";
        }
      }
      else if (durchfuehrungsweg.Equals("Pensionszusage", StringComparison.CurrentCultureIgnoreCase))
      {
        _daten.GrundDatenArray[0].ADG[0].Value = "25";
      }

      _daten.GrundDatenArray[0].BT_Leben_Spez.DirektversicherungJN = durchfuehrungsweg.Equals("Direktversicherung", StringComparison.CurrentCultureIgnoreCase);
      // Maps the financing form to "AG", "AN" or "Mix" using the same enum names as above.
      // Anything else becomes an empty string.
      _daten.GrundDatenArray[0].BT_Leben_Spez.FinanzierungsArt = finanzierungsform.Equals(finAG, StringComparison.CurrentCultureIgnoreCase) ? "AG" : (finanzierungsform.Equals(finAN, StringComparison.CurrentCultureIgnoreCase) ? "AN" : (finanzierungsform.Equals(finMis, StringComparison.CurrentCultureIgnoreCase) ? "Mix" : string.Empty));

      if (!string.IsNullOrWhiteSpace(durchfuehrungsweg))
      {
        // This overwrites the "Bestattungsversorgung" value that bestueckeHVWerte may have set,
        // whenever an implementation path is present.
        _daten.GrundDatenArray[0].BT_Leben_Spez.Produktattribut_ALLG = durchfuehrungsweg;
      }

      if (_daten.GrundDatenArray[0].BT_Leben_Spez.DirektversicherungJN)
      {
        string xpBAR = XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_LV"];
        List<string> produktattribute = new List<string>(this.m_hauptNavigator.GetWerte(xpBAR + XPathMap.Map["Verkaufsprodukt"]["Produkt"]["ProduktWerte"].Eintrag.XPathes["FirmenProduktAttribut"]));
        // The attribute list is read from the main product path. Without "Paragraph_40b" the
        // policy is treated as "363" and a matching text is appended to Produktattribute, so that
        // list must already be non-null.
        if (produktattribute.Contains("Paragraph_40b"))
        {
          _daten.GrundDatenArray[0].BT_Leben_Spez.DirektversicherungsArt = "40b";
        }
        else
        {
          _daten.GrundDatenArray[0].BT_Leben_Spez.Produktattribute.Add("Direktversicherung 363");
          _daten.GrundDatenArray[0].BT_Leben_Spez.DirektversicherungsArt = "363";
        }
      }

      string aBUS = string.Empty;
      {
        aBUS = m_hauptNavigator.GetWert(XPathMap.Map["Verkaufsprodukt"]["Produkt"]["ProduktWerte"].Eintrag.XPathes["BUStaffel"]);
        // An empty value leaves buStaffel as bestueckeHVWerte reset it (false). "2" gives true.
        // "1" and any other non-empty text give false.
        if (!string.IsNullOrEmpty(aBUS))
        {
          bool bUStaffel = false;

          if (aBUS.Equals("1"))
          {
            bUStaffel = false;
          }

          if (aBUS.Equals("2"))
          {
            bUStaffel = true;
          }

          _daten.GrundDatenArray[0].BT_Leben_Spez.buStaffel = bUStaffel;
        }
      }
    }

    /// <summary>
    /// Copies the ABSAGT and MAID values from the given intermediary node into GrundDatenArray[0].
    /// </summary>
    private void bestueckeVermittlerWerte(XPathNavigator xpnVermittler, AnfrageDaten _daten)
    {
      XPathTreeMap vermMap = XPathMap.Map["Vermittler"]["Werte"];

      _daten.GrundDatenArray[0].ABSAGT = xpnVermittler.GetWert(vermMap.Eintrag["AbschlussStelle"]);
      _daten.GrundDatenArray[0].MAID = xpnVermittler.GetWert(vermMap.Eintrag["VermittlerNr"]);
    }

    /// <summary>
    /// Bestückt die <c>GrundDaten</c>-Struktur mit den HV-spezifischen Werten aus der <paramref name="hvProduktNavigator"/>.
    /// </summary>
    private void bestueckeHVWerte(XPathNavigator hvProduktNavigator, AnfrageDaten _daten, DatenVP _vpDaten)
    {
      XPathTreeMap lvMapWerte = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["Werte"];
      string xpBAP = XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_LV"];

      // A new LebenSpez replaces any one that an additional cover earlier in the loop attached.
      // Values such as UebArt_ZV set before the main cover was reached are therefore dropped.
      LebenSpez bt_Leben_Spez = new LebenSpez();
      _daten.GrundDatenArray[0].BT_Leben_Spez = bt_Leben_Spez;

      // These fields are reset so that values from an earlier main cover or a reused request
      // object do not carry over. ergaenzeBavWerte fills several of them again afterwards.
      _daten.GrundDatenArray[0].ABRUFPHASE = null;
      bt_Leben_Spez.buStaffel = false;
      _daten.GrundDatenArray[0].FIRMENNR = null;
      bt_Leben_Spez.FinanzierungsArt = null;
      bt_Leben_Spez.Bezugsrecht_ERL_UNW = false;
      bt_Leben_Spez.Bezugsrecht_TOD_UNW = false;
      bt_Leben_Spez.DirektversicherungJN = false;
      bt_Leben_Spez.DirektversicherungsArt = null;
      bt_Leben_Spez.Produktattribut_ALLG = null;
      bt_Leben_Spez.BezugsBerechtigter_ERL = null;
      bt_Leben_Spez.BezugsBerechtigter_TOD = null;
      List<String> wknListe = new List<string>();
      // wknListe is filled as a side effect in portfolio-node order. The returned depot array is
      // ordered by its numeric key instead.
      bt_Leben_Spez.Depot = bestueckeDepotNummernUndWerte(hvProduktNavigator, lvMapWerte, ref wknListe);
      bt_Leben_Spez.AnteilWKN = wknListe;
      _daten.GrundDatenArray[0].MARKOWITZ = bestueckeMarkowitz(hvProduktNavigator, lvMapWerte);
      _daten.GrundDatenArray[0].ANTRAGSDATUM = string.Empty;
      _daten.GrundDatenArray[0].ANTRAGSDATUM = hvProduktNavigator.GetWert(XPathMap.Map["Verkaufsprodukt"].Eintrag.XPathes["Erstelldatum"]);
      if (!string.IsNullOrEmpty(_daten.GrundDatenArray[0].ANTRAGSDATUM))
      {
        // Keeps only the date part before "T" and removes the dashes, e.g. "YYYY-MM-DDThh:mm:ss"
        // becomes "YYYYMMDD". A non-empty value without "T" makes IndexOf return -1, Substring
        // then throws, and the error reaches Bestuecke's catch.
        _daten.GrundDatenArray[0].ANTRAGSDATUM = _daten.GrundDatenArray[0].ANTRAGSDATUM.Substring(0, _daten.GrundDatenArray[0].ANTRAGSDATUM.IndexOf("T")).Replace("-", "");
      }

      string xpGbd = XPathMap.Map["Verkaufsprodukt"].Eintrag.XPathes["Verkaufsprodukt"] + XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt"] + XPathMap.Map["Verkaufsprodukt"]["Produkt"]["ProduktWerte"].Eintrag.XPathes["ProduktBeitragsdepot"];
      // The mere presence of a contribution-depot node under the product sets the fixed ZWEG code.
      // Its content is not read.
      if (m_hauptNavigator.GetNodes(xpGbd).Count > 0)
      {
        _daten.GrundDatenArray[0].ZWEG = "0418";
      }

      _daten.GrundDatenArray[0].ADG = null;
      _daten.GrundDatenArray[0].LEIABW = null;
      _daten.GrundDatenArray[0].BZD = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["BeitragszahlungsDauer"]);
      _daten.GrundDatenArray[0].FunkGruppe = "leben:CT_Tarif";

      // Produktmerkmale
      BT_ST_Produktattribut enumProduktAttribut = BT_ST_Produktattribut.GarantierteRente;
      try
      {
        // Each raw attribute is translated to its enum member name via the EnumMember attribute.
        // ToList runs inside the try, so a failing translation leaves Produktattribute as the new
        // LebenSpez initialised it.
        bt_Leben_Spez.Produktattribute = (from wert in hvProduktNavigator.GetWerte(lvMapWerte.Eintrag["ProduktAttribute"])
                                          select EnumExtensions.GetNameByEnumMemberAttribute(enumProduktAttribut, wert))
                                         .ToList();
      }
      catch { }

      List<String> tmpProduktattribute = new List<string>(bt_Leben_Spez.Produktattribute.Count);

      ProduktAttributConverter converter = new ProduktAttributConverter();
      // The converter's result replaces an attribute only when it is non-blank; otherwise the
      // original text is kept. Order and count of the list stay the same.
      foreach (string produktAttribut in bt_Leben_Spez.Produktattribute)
      {
        string neuesProduktAttribut = converter.Convert(produktAttribut);
        if (string.IsNullOrWhiteSpace(neuesProduktAttribut))
        {
          tmpProduktattribute.Add(produktAttribut);
        }
        else
        {
          tmpProduktattribute.Add(neuesProduktAttribut);
        }
      }
      bt_Leben_Spez.Produktattribute = tmpProduktattribute;

      bt_Leben_Spez.WertsteigerungsSatz = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["Hochrechnungszins"]);

      // VSUMME falls back in order: guaranteed pension, then sum insured, then contribution sum.
      // The first non-blank value wins.
      _daten.GrundDatenArray[0].VSUMME = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["GarantierteRente"]);
      _daten.GrundDatenArray[0].VSUMME = string.IsNullOrWhiteSpace(_daten.GrundDatenArray[0].VSUMME) ? hvProduktNavigator.GetWert(lvMapWerte.Eintrag["Versicherungssumme"]) : _daten.GrundDatenArray[0].VSUMME;
      _daten.GrundDatenArray[0].VSUMME = string.IsNullOrWhiteSpace(_daten.GrundDatenArray[0].VSUMME) ? hvProduktNavigator.GetWert(lvMapWerte.Eintrag["Beitragssumme"]) : _daten.GrundDatenArray[0].VSUMME;

      bt_Leben_Spez.UebArt_HV = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["UeberschussVorLeistung"]);

      _daten.GrundDatenArray[0].AUSNAHMESCHL = null;
      _daten.GrundDatenArray[0].UESCHL = null;

      _daten.GrundDatenArray[0].BESON = null;

      _daten.GrundDatenArray[0].TKZGV = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["TKZ"]);

      int dynamikart = 2;
      // If parsing fails, TryParse sets dynamikart to 0, replacing the initial 2, and that 0 is
      // what ConvertBack receives.
      Int32.TryParse(hvProduktNavigator.GetWert(lvMapWerte.Eintrag["DynamikArt"]), out dynamikart);
      DynamicConverter dynConvert = new DynamicConverter();
      bt_Leben_Spez.DynamikArt = dynConvert.ConvertBack(dynamikart);

      _daten.GrundDatenArray[0].VDA = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["Dauer"]);
      bt_Leben_Spez.Fondsmanagement = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["Fondsmanagement"]);
      // Sets WERTSICHER and Rebalance on GrundDatenArray[0] through m_anfrageDaten rather than
      // through _daten.
      setProtfolioInfos(hvProduktNavigator, lvMapWerte);

      bt_Leben_Spez.KombiKTBU = hvProduktNavigator.GetWertAlsBool(lvMapWerte.Eintrag["KombiKTBU"]);
      bt_Leben_Spez.Rollstuhl = hvProduktNavigator.GetWertAlsBool(lvMapWerte.Eintrag["Rollstuhlklausel"]);
      bt_Leben_Spez.SoldatenKlausel = hvProduktNavigator.GetWertAlsBool(lvMapWerte.Eintrag["Soldatenklausel"]);
      string produktgruppe = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["Produktgruppe"]);

      if (BT_ST_Produktgruppe.Dienstunfaehigkeit.ToString() == produktgruppe)
      {
        string tmpValue = hvProduktNavigator.GetWert(lvMapWerte.Eintrag["Dienstunfaehigkeit"]).ToUpper();
        // ToUpper makes the check case-insensitive. A blank value gives "N", "FALSE" gives "0",
        // and any other text gives "J".
        _vpDaten.Dienstunf = (String.IsNullOrWhiteSpace(tmpValue)) ? "N" : (tmpValue == "FALSE" ? "0" : "J");
      }

      // This checks the converted attribute names, so it relies on the conversion loop above
      // having run first.
      if (bt_Leben_Spez.Produktattribute.IndexOf("Bestattungsversorgung") > -1)
      {
        bt_Leben_Spez.Produktattribut_ALLG = "Bestattungsversorgung";
      }
    }

    /// <summary>
    /// Sets AblBVorBzd for each partner to "1" when that partner's DAUERB is below BZD, otherwise
    /// "0". Nothing is set when BZD is not an integer or a partner has no DAUERB.
    /// </summary>
    private static void setAblaufBVorBZD(GrundDaten daten)
    {
      if (null == daten)
      {
        throw new ArgumentNullException("daten");
      }

      // Prüfen ob der Ablauf vor der BZD liegt
      int bzd = 999;
      if (int.TryParse(daten.BZD, out bzd))
      {
        if (null != daten.DATEN1VP && daten.DATEN1VP.Length > 0 && null != daten.DATEN1VP[0] && null != daten.DATEN1VP[0].DAUERB)
        {
          int dauerB = 999;
          // A DAUERB that is not an integer leaves dauerB at 0, which counts as before BZD. For
          // example, BZD "20" with DAUERB "10" gives "1", with "25" gives "0", and with "x" gives
          // "1".
          int.TryParse(daten.DATEN1VP[0].DAUERB, out dauerB);

          int ablVorBzd = dauerB < bzd ? 1 : 0;

          daten.DATEN1VP[0].AblBVorBzd = ablVorBzd.ToString();
        }

        if (null != daten.DATEN2VP && daten.DATEN2VP.Length > 0 && null != daten.DATEN2VP[0] && null != daten.DATEN2VP[0].DAUERB)
        {
          int dauerB = 999;
          int.TryParse(daten.DATEN2VP[0].DAUERB, out dauerB);

          int ablVorBzd = dauerB < bzd ? 1 : 0;

          daten.DATEN2VP[0].AblBVorBzd = ablVorBzd.ToString();
        }
      }
    }

    /// <summary>
    /// Writes WERTSICHER from the high-water-mark check and Rebalance from the portfolio flag.
    /// Rebalance is "1" only for "TRUE" in any case. Any exception while reading it leaves
    /// Rebalance unchanged.
    /// </summary>
    private void setProtfolioInfos(XPathNavigator hvProduktNavigator, XPathTreeMap werteMap)
    {
      XPathTreeMapEintrag eintraege = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"].Eintrag;
      XPathTreeMapEintrag portFolioEintraege = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"]["FondsPortfolioWerte"].Eintrag;

      this.m_anfrageDaten.GrundDatenArray[0].WERTSICHER = hasHoechststand(hvProduktNavigator, eintraege, portFolioEintraege) ? "1" : "0";

      try
      {
        string xPA = String.Format("{0}/{1}", eintraege["FondsPortfolio"], portFolioEintraege["Rebalancing"]);
        string rebalancingStr = hvProduktNavigator.GetWert(xPA);
        this.m_anfrageDaten.GrundDatenArray[0].Rebalance = rebalancingStr.Equals("TRUE", StringComparison.CurrentCultureIgnoreCase) ? "1" : "0";
      }
      catch { }
    }

    private static bool hasHoechststand(XPathNavigator hvProduktNavigator, XPathTreeMapEintrag eintraege, XPathTreeMapEintrag portFolioEintraege)
    {
      bool hasHoechststand = false;
      try
      {
        // count() lets the XPath engine return the number of matching nodes directly instead of
        // iterating them. Any failure to evaluate or parse the result yields false.
        string xPA = string.Format("count({0}/{1})", eintraege["FondsPortfolio"], portFolioEintraege["Hoechststandsicherung"]);
        object value = hvProduktNavigator.Evaluate(xPA, XPathExtensions.Nspm);
        if (value != null)
        {
          hasHoechststand = Int32.Parse(value.ToString()) > 0;
        }
      }
      catch
      {
        hasHoechststand = false;
      }
      return hasHoechststand;
    }

    /// <summary>
    /// Builds depot entries keyed by numeric depot number and returns them in ascending key order.
    /// A depot number that is not an integer skips the whole portfolio node, including its WKN
    /// values.
    /// </summary>
    private static DepotCl[] bestueckeDepotNummernUndWerte(XPathNavigator hvProduktNavigator, XPathTreeMap werteMap, ref List<String> wknListe)
    {
      XPathTreeMapEintrag eintraege = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"].Eintrag;
      XPathTreeMapEintrag portFolioEintraege = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"]["FondsPortfolioWerte"].Eintrag;

      SortedList<int, DepotCl> depotsPositionList = new SortedList<int, DepotCl>();

      XPathNodeIterator portFolioIterator = hvProduktNavigator.Select(eintraege["FondsPortfolio"], XPathExtensions.Nspm);
      while (portFolioIterator.MoveNext())
      {
        XPathNavigator depotKnoten = portFolioIterator.Current;

        string depotNummerTmp = depotKnoten.GetWert(portFolioEintraege["Depotnummer"]);

        int depotNummerSortTmp = 0;
        if (!string.IsNullOrWhiteSpace(depotNummerTmp))
        {
          if (!int.TryParse(depotNummerTmp, out depotNummerSortTmp))
          {
            continue;
          }

          // SortedList.Add throws on a duplicate key. The same depot number appearing twice
          // therefore fails the whole Bestuecke call.
          depotsPositionList.Add(depotNummerSortTmp, new DepotCl { Depotnummer = depotNummerTmp });
        }

        string xPF = portFolioEintraege["Fondsnummer"];
        string xPW = portFolioEintraege["WKN"];

        IEnumerable<string> fonds = depotKnoten.GetWerte(xPF);
        foreach (string fondsNummer in fonds)
        {
          string tmpFondsNummer = fondsNummer;
          // Portfolios with depot number 999999, 0 or none list each integer fund number as its
          // own entry, prefixed with "E" and keyed by that number. For example, fund "123" becomes
          // key 123 with Depotnummer "E123". Collisions with existing keys are silently skipped.
          if (depotNummerSortTmp == 999999 || depotNummerSortTmp == 0)
          {
            tmpFondsNummer = string.Format("{0}{1}", "E", tmpFondsNummer);
            int fondsNummerSortTmp = 0;

            if (int.TryParse(fondsNummer, out fondsNummerSortTmp))
            {
              try
              {
                depotsPositionList.Add(fondsNummerSortTmp, new DepotCl { Depotnummer = tmpFondsNummer });
              }
              catch { }
            }
          }
        }

        IEnumerable<string> wknS = depotKnoten.GetWerte(xPW);
        foreach (string wkn in wknS)
        {
          // WKN values are collected for every portfolio node that was not skipped, whether or not
          // it produced a depot entry.
          wknListe.Add(wkn);
        }
      }

      return depotsPositionList.Values.ToArray();
    }

    /// <summary>
    /// Returns "N" unless a fund label contains one of the keywords. The later portfolio node wins,
    /// and within one label "dynamisch" beats "defensiv", which beats "offensiv". The match is
    /// case-sensitive.
    /// </summary>
    private string bestueckeMarkowitz(XPathNavigator hvProduktNavigator, XPathTreeMap werteMap)
    {
      XPathTreeMapEintrag depotEintraege = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"]["FondsPortfolioWerte"].Eintrag;
      XPathTreeMapEintrag eintraege = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"].Eintrag;

      SortedList<int, DepotCl> depotsPositionList = new SortedList<int, DepotCl>();

      XPathNodeIterator portFolioIterator = hvProduktNavigator.Select(eintraege["FondsPortfolio"], XPathExtensions.Nspm);

      string tmp = "N";
      while (portFolioIterator.MoveNext())
      {
        XPathNavigator depotKnoten = portFolioIterator.Current;

        string fondsBezeichnung = depotKnoten.GetWert(depotEintraege["FondsBezeichnung"]);
        if (!string.IsNullOrWhiteSpace(fondsBezeichnung))
        {
          if (fondsBezeichnung.Contains("offensiv"))
            tmp = "O";

          if (fondsBezeichnung.Contains("defensiv"))
            tmp = "V";

          if (fondsBezeichnung.Contains("dynamisch"))
            tmp = "D";
        }
      }
      return tmp;
    }

    /// <summary>
    /// Fills one additional cover into the given partner's DatenVP according to its product group,
    /// plus a few shared LebenSpez flags. A group that matches no branch only contributes
    /// UebArt_ZV.
    /// </summary>
    private void bestueckeZVWerte(XPathNavigator zvProduktNavigator, AnfrageDaten _daten, DatenVP _vpDaten)
    {
      XPathTreeMap werteMap = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["Werte"];
      // Reuses the LebenSpez already attached, or creates one and attaches it at the end. Later
      // covers thus accumulate into the same object.
      LebenSpez bt_Leben_Spez = (_daten.GrundDatenArray[0].BT_Leben_Spez == null) ? new LebenSpez() : _daten.GrundDatenArray[0].BT_Leben_Spez;

      bt_Leben_Spez.UebArt_ZV = zvProduktNavigator.GetWert(werteMap.Eintrag["UeberschussVorLeistung"]);

      string produktgruppe = zvProduktNavigator.GetWert(werteMap.Eintrag["Produktgruppe"]);
      if (BT_ST_Produktgruppe.Dienstunfaehigkeit.ToString() == produktgruppe)
      {
        string tmpValue = zvProduktNavigator.GetWert(werteMap.Eintrag["Dienstunfaehigkeit"]).ToUpper();
        _vpDaten.Dienstunf = (string.IsNullOrWhiteSpace(tmpValue)) ? "N" : (tmpValue == "FALSE" ? "0" : "J");
        bt_Leben_Spez.FairFirstPolice = zvProduktNavigator.GetWertAlsBool(werteMap.Eintrag["FairFirstPolice"]);
        bt_Leben_Spez.TRIXI_JN = zvProduktNavigator.GetWertAlsBool(werteMap.Eintrag["TrixiJN"]);
        // Once any cover set KombiKTBU to true, it stays true; a later false value cannot reset
        // it.
        bt_Leben_Spez.KombiKTBU = bt_Leben_Spez.KombiKTBU ? bt_Leben_Spez.KombiKTBU : zvProduktNavigator.GetWertAlsBool(werteMap.Eintrag["KombiKTBU"]);
        bt_Leben_Spez.Rollstuhl = zvProduktNavigator.GetWertAlsBool(werteMap.Eintrag["Rollstuhlklausel"]);
        bt_Leben_Spez.SoldatenKlausel = zvProduktNavigator.GetWertAlsBool(werteMap.Eintrag["Soldatenklausel"]);

        // An Erwerbsunfaehigkeit cover fills DAUERR/TKZR. Every other kind fills DAUERB/TKZB, and
        // setAblaufBVorBZD later compares DAUERB with BZD.
        if(BT_STE_UnfaehigkeitsZusatzArtBasis.Erwerbsunfaehigkeit.ToString() == zvProduktNavigator.GetWert(werteMap.Eintrag["BuArt"]))
        {
          _vpDaten.DAUERR = zvProduktNavigator.GetWert(werteMap.Eintrag["Dauer"]);
          _vpDaten.TKZR = zvProduktNavigator.GetWert(werteMap.Eintrag["TKZ"]);
        }
        else
        {
          _vpDaten.DAUERB = zvProduktNavigator.GetWert(werteMap.Eintrag["Dauer"]);
          _vpDaten.TKZB = zvProduktNavigator.GetWert(werteMap.Eintrag["TKZ"]);          
        }
      }
      else if ("Dread disease" == produktgruppe)
      {
        _vpDaten.TKZSH = zvProduktNavigator.GetWert(werteMap.Eintrag["TKZ"]);
        _vpDaten.DAUERSH = zvProduktNavigator.GetWert(werteMap.Eintrag["Dauer"]);
      }
      else if (BT_ST_Produktgruppe.Unfallzusatz.ToString() == produktgruppe)
      {
        _vpDaten.TKZUZ = zvProduktNavigator.GetWert(werteMap.Eintrag["TKZ"]);
        _vpDaten.DAUERUZ = zvProduktNavigator.GetWert(werteMap.Eintrag["Dauer"]);
      }
      else if (BT_ST_Produktgruppe.AlleinstehendeSpezial.ToString() == produktgruppe &&
        zvProduktNavigator.GetWert(werteMap.Eintrag["Bezeichnung"]) == "TZ")
      {
        _vpDaten.TKZ_TZ = zvProduktNavigator.GetWert(werteMap.Eintrag["TKZ"]);
        _vpDaten.DAUER_TZ = zvProduktNavigator.GetWert(werteMap.Eintrag["Dauer"]);
      }
      else if (BT_ST_Produktgruppe.AlleinstehendeSpezial.ToString() == produktgruppe &&
               zvProduktNavigator.GetWert(werteMap.Eintrag["Bezeichnung"]) == "RZ")
      {
        _vpDaten.TKZRZ = zvProduktNavigator.GetWert(werteMap.Eintrag["TKZ"]);
        _vpDaten.DAUERRZ = zvProduktNavigator.GetWert(werteMap.Eintrag["Dauer"]);
      }

      if (_daten.GrundDatenArray[0].BT_Leben_Spez == null)
      {
        _daten.GrundDatenArray[0].BT_Leben_Spez = bt_Leben_Spez;
      }
    }

    /// <summary>
    /// Reads the first partner node and creates a fresh DATEN1VP entry. It also takes m_beginn from
    /// the start date of that partner's product before filling partner data, because the entry age
    /// depends on it. Returns the partner ID for locating the product.
    /// </summary>
    private string getVP1()
    {
      string xpVP1 = XPathMap.Map["Partner"].Eintrag.XPathes["VP_1"];
      XPathNodeIterator xpArVP1 = m_hauptNavigator.GetNodes(xpVP1);
      xpArVP1.MoveNext();

      if (null == m_anfrageDaten.GrundDatenArray[0])
      {
        m_anfrageDaten.GrundDatenArray[0] = new GrundDaten();
      }

      m_anfrageDaten.GrundDatenArray[0].DATEN1VP = new DatenVP[] { new DatenVP() };

      string partnerID = xpArVP1.Current.GetWert(XPathMap.Map["Partner"]["PartnerWerte"].Eintrag.XPathes["PartnerID"]);

      string xpVP = string.Format(XPathMap.Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes["Produkt_zumPartnerLV"], partnerID);
      string xpBB = XPathMap.Map["Verkaufsprodukt"]["Produkt"]["ProduktWerte"].Eintrag["Beginn"];

      DateTime pb = DateTime.Now;
      // If the date cannot be parsed, TryParse sets pb to DateTime.MinValue, not to the
      // DateTime.Now assigned above.
      DateTime.TryParse(m_hauptNavigator.GetWert(xpVP + xpBB), out pb);
      m_beginn = pb;

      bestueckePartnerDaten(xpArVP1.Current, m_anfrageDaten.GrundDatenArray[0].DATEN1VP[0]);

      return partnerID;
    }

    /// <summary>
    /// Always creates a DATEN2VP entry, so later steps can index it even without a second partner.
    /// When no partner 2 node exists, the returned ID is a new GUID rather than an empty string.
    /// </summary>
    private string getVP2()
    {
      string xpVP2 = XPathMap.Map["Partner"].Eintrag.XPathes["VP_2"];
      m_anfrageDaten.GrundDatenArray[0].DATEN2VP = new DatenVP[] { new DatenVP() };
      string partnerID = Guid.NewGuid().ToString();
      XPathNodeIterator xpArVP2 = m_hauptNavigator.GetNodes(xpVP2);

      if (xpArVP2.Count > 0)
      {
        xpArVP2.MoveNext();
        partnerID = xpArVP2.Current.GetWert(XPathMap.Map["Partner"]["PartnerWerte"].Eintrag.XPathes["PartnerID"]);
        m_anfrageDaten.GrundDatenArray[0].DATEN2VP = new DatenVP[] { new DatenVP() };
        bestueckePartnerDaten(xpArVP2.Current, m_anfrageDaten.GrundDatenArray[0].DATEN2VP[0]);
      }

      return partnerID;
    }

    /// <summary>
    /// Fills nationality, occupation keys and entry age of one partner. EINALTER is computed by
    /// BT_AllgemeineFunktionen.Lebensalter from the birth date and m_beginn, so m_beginn must
    /// already be set.
    /// </summary>
    private void bestueckePartnerDaten(XPathNavigator navigator, DatenVP _daten)
    {
      XPathTreeMapEintrag partnerEintraege = XPathMap.Map["Partner"]["PartnerWerte"].Eintrag;

      _daten.STAATSANG = navigator.GetWert(partnerEintraege["StaatsAngehoerigkeit"]);
      DateTime gebDat = DateTime.Now;
      // An unparsable birth date leaves gebDat at DateTime.MinValue, and that value is then used
      // for the entry age.
      DateTime.TryParse(navigator.GetWert(partnerEintraege["Geburtsdatum"]), out gebDat);

      _daten.EINALTER = (BT_AllgemeineFunktionen.Lebensalter(gebDat, m_beginn)).ToString();
      _daten.BERUF = navigator.GetWert(partnerEintraege["Berufschluessel"]);
      _daten.BERUFEKLAUSEL = navigator.GetWert(partnerEintraege["BerufeKlauselSchluessel"]);
    }

    #endregion Private Methods (12)

    #endregion Methods (13)
  }
}

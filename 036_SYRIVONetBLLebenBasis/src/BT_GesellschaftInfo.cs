using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
  /// <summary>
  /// Information zu einer Gesellschaft sammeln (Name, Konzern-Enum)
  /// </summary>
  public class BT_GesellschaftInfo : BT_InfoBasis
  {
    /// <summary>
    /// Instances are built only through the static properties, so every info carries one of the
    /// known Konzern values.
    /// </summary>
    private BT_GesellschaftInfo(string _text, BT_ST_Konzerngesellschaft _konzern)
      : base(_text)
    {
      Konzern = _konzern;
    }

    /// <summary>
    /// Konzern-Enum
    /// </summary>
    public BT_ST_Konzerngesellschaft Konzern { get; set; }

		/// <summary>
		/// Konzern als string
		/// </summary>
		public string Schluessel => Konzern.ToString();

		/// <summary>
		/// PRITANIX
		/// </summary>
		public static BT_GesellschaftInfo PRITANIX => new BT_GesellschaftInfo("PRITANIX", BT_ST_Konzerngesellschaft.PRITANIX);

    /// <summary>
    /// LORDATRA
    /// </summary>
    public static BT_GesellschaftInfo LORDATRA => new BT_GesellschaftInfo("LORDATRA", BT_ST_Konzerngesellschaft.LORDATRA);

    /// <summary>
    /// NBL
    /// </summary>
    public static BT_GesellschaftInfo NBL => new BT_GesellschaftInfo("NBL", BT_ST_Konzerngesellschaft.NBL);

    /// <summary>
    /// NLV
    /// </summary>
    public static BT_GesellschaftInfo NLV => new BT_GesellschaftInfo("NLV", BT_ST_Konzerngesellschaft.NLV);

    /// <summary>
    /// Alle Informationen
    /// </summary>
    /// <returns></returns>
    public static IEnumerable<BT_GesellschaftInfo> Alle()
    {
      // Each access to PRITANIX or LORDATRA builds a new instance, so callers compare by Konzern or
      // Schluessel, never by reference.
      yield return PRITANIX;
      yield return LORDATRA;
    }

    /// <summary>
    /// Erzeugt Unterklasse aus Konzern-String
    /// </summary>
    /// <param name="_gesellschaft"></param>
    /// <returns></returns>
    public static BT_GesellschaftInfo Create(string _gesellschaft)
    {
      // Compares against the enum name, so the lookup is case-sensitive; an unknown or null string
      // yields null.
      return Alle().FirstOrDefault(_info => _info.Schluessel == _gesellschaft);
    }

		/// <summary>
		/// Erzeuge Info zu Versicherungsunternehmen aus Produkt
		/// </summary>
		/// <param name="_produkt"></param>
		/// <returns></returns>
		public static BT_GesellschaftInfo Create(BT_Produkt _produkt)
    {
      // Returns null when the product, its Versicherungsunternehmen or the Konzerngesellschaft is
      // missing, and also when the stored value is not in Alle().
      if (_produkt?.Versicherungsunternehmen?.Konzerngesellschaft == null)
        return null;


      return Alle().FirstOrDefault(_info => _info.Konzern == _produkt.Versicherungsunternehmen.Konzerngesellschaft);
    }


		/// <summary>
		/// Liste an Auswahleinträgen
		/// </summary>
		/// <returns></returns>
		public static IEnumerable<BT_AuswahlEintrag<string>> AuswahlEintraege()
    {
      return Alle().Select(info => info.AuswahlEintrag());
    }

    /// <summary>
    /// Liste für DropDowns
    /// </summary>
    /// <returns></returns>
    public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
    {
      // Yields the same entries as AuswahlEintraege, listed explicitly.
      yield return PRITANIX.AuswahlEintrag();
      yield return LORDATRA.AuswahlEintrag();
    }

		/// <summary>
		/// Produkt Produktkonform mit Daten füllen
		/// </summary>
		/// <param name="_gesellschaftTxt"></param>
		/// <param name="_produkt"></param>
		public static void FuelleBipro(string _gesellschaftTxt, BT_Produkt _produkt)
    {
      // An unknown string maps to null, which clears the company on the product instead of leaving
      // the old value.
      FuelleBipro(Create(_gesellschaftTxt), _produkt);
    }

		/// <summary>
		/// Produkt Produktkonform mit Daten füllen
		/// </summary>		
		/// <param name="_gesellschaftInfo"></param>
		/// <param name="_produkt"></param>
		public static void FuelleBipro(BT_GesellschaftInfo _gesellschaftInfo, BT_Produkt _produkt)
    {
      if (_produkt == null)
        return;
      // A null info clears both enum and text but does not create a Versicherungsunternehmen just
      // to empty it.
      if (_gesellschaftInfo == null)
      {
        if (_produkt.Versicherungsunternehmen != null)
        {
          _produkt.Versicherungsunternehmen.Konzerngesellschaft = null;
          _produkt.Versicherungsunternehmen.KonzerngesellschaftText = null;
        }
      }
      else
      {
        if (_produkt.Versicherungsunternehmen == null)
          _produkt.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
        _produkt.Versicherungsunternehmen.Konzerngesellschaft = _gesellschaftInfo.Konzern;
        _produkt.Versicherungsunternehmen.KonzerngesellschaftText = _gesellschaftInfo.Text;
      }


      // The main insurance is synchronised even when the company was cleared, so the IVLeben164
      // attribute follows the current company.
      var hauptVersicherung = _produkt.GetHauptVersicherung();
      if (hauptVersicherung == null)
        return;
      if (hauptVersicherung.Versicherungsunternehmen == null)
        hauptVersicherung.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
      // Takes the value through GetKonzernGesellschaft rather than _gesellschaftInfo, so it
      // reflects what was just written to the product.
      hauptVersicherung.Versicherungsunternehmen.Konzerngesellschaft = _produkt.GetKonzernGesellschaft();

      // Only LORDATRA adds IVLeben164; any other company or none removes it.
      if (_produkt?.Versicherungsunternehmen?.Konzerngesellschaft != null && _produkt?.Versicherungsunternehmen?.Konzerngesellschaft == BT_ST_Konzerngesellschaft.LORDATRA)
        hauptVersicherung.ProduktAttributHinzufuegen(BT_ST_Produktattribut.IVLeben164);
      else
      {
        // Loops until no copy is left, because List.Remove drops only the first occurrence.
        while (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.IVLeben164))
          hauptVersicherung.Produktattribut.Remove(BT_ST_Produktattribut.IVLeben164);
      }
    }

    /// <summary>
    /// Abfüllen eines enum
    /// </summary>
    /// <param name="_gesellschaftEnum"></param>
    /// <param name="_produkt"></param>
    public static void FuelleBipro(BT_ST_Konzerngesellschaft _gesellschaftEnum, BT_Produkt _produkt)
    {
      // An enum value outside Alle() is treated like null and clears the company.
      FuelleBipro(Alle().FirstOrDefault(_info => _info.Konzern == _gesellschaftEnum), _produkt);
    }

    /// <summary>
    /// Check, ob Gesellschaft LORDATRA als erlaubt geprüft werden kann
    /// </summary>
    /// <param name="_lebenProdukt"></param>
    /// <param name="_partnerListe"></param>
    /// <param name="_aktuellerBenutzer"></param>
    /// <returns></returns>
    public static bool IstLordatraErlaubt(BT_Produkt _lebenProdukt, IList<BT_Partner> _partnerListe, IBT_Benutzer _aktuellerBenutzer)
    {
      // The product must have a main insurance; the calls that follow dereference it without a
      // null check.
      var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
      var versicherterPerson = hauptVersicherung.GetVersichertePerson(_partnerListe);
      var mitversicherteVersonzuzRentenempfang = hauptVersicherung.GetMitVersichertePerson(_partnerListe);
      // A user holding the L_KeineLordatra tariff is refused before any product rule is looked at.
      if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineLordatra))
        return false;

      // For bAV, LORDATRA is possible only without survivor pension and only through one of the
      // three Direktzusage routes; a null Durchfuehrungsweg is refused.
      if (_lebenProdukt.IstBav())
      {
        BT_ST_Durchfuehrungsweg? bavDurchfuehrungswegenum = _lebenProdukt.BAV.Durchfuehrungsweg;

        if (hauptVersicherung.HatHinterbliebenenrente())
          return false;

        if (bavDurchfuehrungswegenum != BT_ST_Durchfuehrungsweg.Pensionszusage &&
            bavDurchfuehrungswegenum != BT_ST_Durchfuehrungsweg.DirektzusageGehaltsumwandlung &&
            bavDurchfuehrungswegenum != BT_ST_Durchfuehrungsweg.DirektzusageSonstige)
          return false;
      }

      // Products already marked for PRITANIX or as Oevb are refused.
      if (hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PRITANIX) ||
          hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Oevb))
        return false;

      if (hauptVersicherung.IstKonzeptTarif())
        return false;
      if (hauptVersicherung.IstInvestGarant())
        return false;
      if (hauptVersicherung.IstVWL())
        return false;

      if (hauptVersicherung.IstSchuelerOderStudentBU(versicherterPerson))
        return false;
      if (_lebenProdukt.IstIbu())
        return false;
      if (hauptVersicherung.IstBieneMaja() && !hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
        return false;
      if (hauptVersicherung.IstPflegeRente() && hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.MitDynamik))
        return false;
      // Risk or death cover is refused as soon as a co-insured pension recipient exists.
      if (hauptVersicherung.IstRisikoOderTodesfallversicherung() && mitversicherteVersonzuzRentenempfang != null)
        return false;

      // A capital life tariff must be fund-linked and neither Riester type A nor B.
      if (hauptVersicherung.IstKapitallebensTarif())
        if (!hauptVersicherung.IstFondsgebunden() ||
            hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.RiesterTypA) ||
            hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.RiesterTypB))
          return false;

      // Basis pensions pass only as conventional-free: fund-linked ones must be DoppelInvest,
      // non-fund-linked ones must not carry Umgekehrt.
      if (hauptVersicherung.IstBasisRente())
      {
        if (hauptVersicherung.IstKonventionell())
          return false;
        if (hauptVersicherung.IstFondsgebunden() && !hauptVersicherung.IstDoppelInvestRente())
          return false;
        if (!hauptVersicherung.IstFondsgebunden() && hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Umgekehrt))
          return false;
      }
      else
      {
        if (hauptVersicherung.IstFondsgebunden() && hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.NichtGrundfaehig))
          return false;
        // Conventional pension tariffs pass only if the name contains "04", "01" or "07"; a null
        // name is not checked and passes.
        if (hauptVersicherung.IstKonventionell() && hauptVersicherung.IstRententarif() && hauptVersicherung.Bezeichnung != null &&
            !hauptVersicherung.Bezeichnung.Contains("04") &&
            !hauptVersicherung.Bezeichnung.Contains("01") &&
            !hauptVersicherung.Bezeichnung.Contains("07"))
          return false;
      }

      // True only when no rule above refused the product.
      return true;
    }

    /// <summary>
    /// Prüft, ob für das Produkt die NBL als Gesellschaft erlaubt ist (Regeln der Gesellschaft,
    /// für bAV-Produkte allein maßgeblich).
    /// </summary>
    /// <param name="_lebenProdukt"></param>
    /// <param name="_partnerListe"></param>
    /// <param name="_aktuellerBenutzer"></param>
    /// <returns></returns>
    public static bool IstNblErlaubt(BT_Produkt _lebenProdukt, IList<BT_Partner> _partnerListe, IBT_Benutzer _aktuellerBenutzer)
    {
      var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
      if (hauptVersicherung == null)
        return false;
      // A user holding the L_KeineNbl tariff is refused before any product rule is looked at.
      if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineNbl))
        return false;

      // Products already marked for PRITANIX or as Oevb belong to another company.
      if (hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PRITANIX) ||
          hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Oevb))
        return false;

      // Pupil or student disability cover is not offered through NBL.
      if (hauptVersicherung.IstSchuelerOderStudentBU(hauptVersicherung.GetVersichertePerson(_partnerListe)))
        return false;

      // NBL carries only fund-linked policies or a Comfort-Rente (as in the rate level rules).
      return hauptVersicherung.IstFondsgebunden() || hauptVersicherung.IstComfortRente();
    }

  }
}

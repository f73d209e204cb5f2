/*
 * Builds and reads a flat, semicolon-separated table of figures for up to three product variants,
 * kept as a single technical-data entry of the business process. The constructor fixes the field
 * order from the values of BT_KompassTabelleZugriffEnum and fills WerteListe with "0" for each
 * field. Schreibe computes ambulatory and stationary care rates, premiums and subsidy per variant,
 * writes them as strings into WerteListe at the position of their enum value, then joins the list
 * and stores it under "KompassTabelleFuerDruck". Lese loads the offered-variant flags and splits
 * the stored string back into WerteListe and a dictionary keyed by the same enum values, so both
 * methods depend on one shared field order.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;
using System.Collections.Generic;
using System.Linq;
using static SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenBasis
{
  public class BT_KompassTabelleFuerDruck : BT_KrankenBasis
  {
    /// <summary>
    /// Separates fields in the stored string; no field value may contain it, otherwise the split in
    /// Lese shifts every later field onto the wrong enum value.
    /// </summary>
    const char m_seperatorFuerTechnischeDaten = ';';
    #region Properties

    /// <summary>
    /// Field order shared by Schreibe and Lese: the position of an enum value in this list is its
    /// index in WerteListe and in the stored string.
    /// </summary>
    public List<BT_KompassTabelleZugriffEnum> EnumListe { get; set; }
    /// <summary>
    /// Parallel to EnumListe, one string per field.
    /// </summary>
    public List<string> WerteListe { get; set; }
    /// <summary>
    /// Set only by Lese, from technical-data keys this class reads but does not write; a missing or
    /// non-numeric value gives 0.
    /// </summary>
    public int VarianteGewaehlt { get; set; }
    /// <summary>
    /// Set by Lese; false when the stored text is missing or is not a boolean.
    /// </summary>
    public bool Variante1Anbieten { get; set; }
    public bool Variante2Anbieten { get; set; }
    public bool Variante3Anbieten { get; set; }

    #endregion

    #region Konstruktoren

    public BT_KompassTabelleFuerDruck(BT_Geschaeftsvorgang _gevo)
    {
      Daten = _gevo;
      // Enum.GetValues returns the values sorted by their underlying numbers, so adding or
      // renumbering a member of the enum moves later positions, and strings stored before the
      // change are then read against the new order.
      EnumListe = Enum.GetValues(typeof(BT_KompassTabelleZugriffEnum)).Cast<BT_KompassTabelleZugriffEnum>().ToList();
      WerteListe = new List<string>();
      foreach(BT_KompassTabelleZugriffEnum liste in EnumListe)
      {
        // Every field starts as "0", so a field that Schreibe does not set is still serialized as
        // "0".
        WerteListe.Add("0");
      }
    }

    #endregion

    #region Method
    /// <summary>
    /// Each parameter is one variant and may be null. For a null variant the ambulatory rates,
    /// premiums and subsidy become zero. All fields are recomputed on every call, and the whole
    /// stored entry is replaced.
    /// </summary>
    public void Schreibe(BT_KrankenProdukt _produktVersion1, BT_KrankenProdukt _produktVersion2, BT_KrankenProdukt _produktVersion3)
    {
      // A missing variant gets four zero rates so the index accesses 0 to 3 below stay in range;
      // an array from HolePflegesaetzeAmbulant must also hold at least four entries.
      int[] pflegesaetzeAmbulantVariante1 = _produktVersion1 != null ? HolePflegesaetzeAmbulant(_produktVersion1, true) : new int[4];
      int[] pflegesaetzeAmbulantVariante2 = _produktVersion2 != null ? HolePflegesaetzeAmbulant(_produktVersion2, true) : new int[4];
      int[] pflegesaetzeAmbulantVariante3 = _produktVersion3 != null ? HolePflegesaetzeAmbulant(_produktVersion3, true) : new int[4];



      // The second argument to KonvertToString is 0 for the care rates here and 2 for the premium
      // amounts further down.
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar1Stufe0)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante1[0], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar1Stufe1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante1[1], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar1Stufe2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante1[2], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar1Stufe3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante1[3], 0);

      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar2Stufe0)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante2[0], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar2Stufe1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante2[1], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar2Stufe2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante2[2], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar2Stufe3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante2[3], 0);

      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar3Stufe0)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante3[0], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar3Stufe1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante3[1], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar3Stufe2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante3[2], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.AmbVar3Stufe3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeAmbulantVariante3[3], 0);


      // Each result must hold at least four entries for the indices 0 to 3 used below.
      int[] pflegesaetzeStationaerVariante1 = HolePflegesaetzeStationaer(_produktVersion1, true);
      int[] pflegesaetzeStationaerVariante2 = HolePflegesaetzeStationaer(_produktVersion2, true);
      int[] pflegesaetzeStationaerVariante3 = HolePflegesaetzeStationaer(_produktVersion3, true);

      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar1Stufe0)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante1[0], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar1Stufe1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante1[1], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar1Stufe2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante1[2], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar1Stufe3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante1[3], 0);

      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar2Stufe0)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante2[0], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar2Stufe1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante2[1], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar2Stufe2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante2[2], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar2Stufe3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante2[3], 0);

      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar3Stufe0)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante3[0], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar3Stufe1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante3[1], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar3Stufe2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante3[2], 0);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.StatVar3Stufe3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(pflegesaetzeStationaerVariante3[3], 0);



      // First tariff of type INP_Attraktiv in the variant, or null when the variant is null,
      // HoleTarife returns null or no such tariff exists.
      BT_Tarif pvs1 = _produktVersion1?.HoleTarife(KV_TARIFE.INP_Attraktiv)?.FirstOrDefault();
      BT_Tarif pvs2 = _produktVersion2?.HoleTarife(KV_TARIFE.INP_Attraktiv)?.FirstOrDefault();
      BT_Tarif pvs3 = _produktVersion3?.HoleTarife(KV_TARIFE.INP_Attraktiv)?.FirstOrDefault();

      // Tarifbeitrag yields a nullable amount; the subsidy FoerderungNPV is only counted when that
      // tariff is present, otherwise it is 0.
      decimal? beitragPVS1 = pvs1 != null ? pvs1.Tarifbeitrag() : 0;
      decimal foerderungPVS1 = pvs1 != null ? BT_KrankenBegrenzungen.FoerderungNPV : 0;
      decimal bruttoBeitragProduktVariante1 = _produktVersion1?.GetBruttoNettoBeitragWert() ?? 0;
      // Computed only when the variant has PTF or PTS, otherwise 0: gross premium plus subsidy
      // minus the NPV tariff premium. With assumed figures, gross 120.00, subsidy 5.00 and NPV
      // premium 30.00 give 95.00. If Tarifbeitrag returns null, the whole sum is null and is
      // written as 0 below.
      decimal? beitragIndividuell1 = _produktVersion1 != null && (_produktVersion1.HatPTF() || _produktVersion1.HatPTS()) ? bruttoBeitragProduktVariante1 + foerderungPVS1 - beitragPVS1 : 0;

      decimal? beitragPVS2 = pvs2 != null ? pvs2.Tarifbeitrag() : 0;
      decimal foerderungPVS2 = pvs2 != null ? BT_KrankenBegrenzungen.FoerderungNPV : 0;
      decimal bruttoBeitragProduktVariante2 = _produktVersion2?.GetBruttoNettoBeitragWert() ?? 0;
      decimal? beitragIndividuell2 = _produktVersion2 != null && (_produktVersion2.HatPTF() || _produktVersion2.HatPTS()) ? bruttoBeitragProduktVariante2 + foerderungPVS2 - beitragPVS2 : 0;

      decimal? beitragPVS3 = pvs3 != null ? pvs3.Tarifbeitrag() : 0;
      decimal foerderungPVS3 = pvs3 != null ? BT_KrankenBegrenzungen.FoerderungNPV : 0;
      decimal bruttoBeitragProduktVariante3 = _produktVersion3?.GetBruttoNettoBeitragWert() ?? 0;
      decimal? beitragIndividuell3 = _produktVersion3 != null && (_produktVersion3.HatPTF() || _produktVersion3.HatPTS()) ? bruttoBeitragProduktVariante3 + foerderungPVS3 - beitragPVS3 : 0;

      // The ?? 0 turns a null individual premium into 0 before formatting.
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragIndivVar1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(beitragIndividuell1 ?? 0, 2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragIndivVar2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(beitragIndividuell2 ?? 0, 2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragIndivVar3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(beitragIndividuell3 ?? 0, 2);

      // The gross premium is written unchanged as the total for each variant.
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragGesamtVar1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(bruttoBeitragProduktVariante1, 2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragGesamtVar2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(bruttoBeitragProduktVariante2, 2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragGesamtVar3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(bruttoBeitragProduktVariante3, 2);

      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.FoerderungVar1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(foerderungPVS1, 2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.FoerderungVar2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(foerderungPVS2, 2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.FoerderungVar3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(foerderungPVS3, 2);
      
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragNPVVar1)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(beitragPVS1 ?? 0, 2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragNPVVar2)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(beitragPVS2 ?? 0, 2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.BeitragNPVVar3)] = SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.KonvertToString(beitragPVS3 ?? 0, 2);

      // Headings go into the same separated string, so they must not contain the separator either.
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.ProduktUeberschriftVar1)] = GetKompassVariantenUeberschrift(_produktVersion1);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.ProduktUeberschriftVar2)] = GetKompassVariantenUeberschrift(_produktVersion2);
      WerteListe[EnumListe.IndexOf(BT_KompassTabelleZugriffEnum.ProduktUeberschriftVar3)] = GetKompassVariantenUeberschrift(_produktVersion3);

      string technischeDaten = string.Empty;

      // Appends each value followed by the separator in EnumListe order, so the string always ends
      // with a separator.
      foreach(BT_KompassTabelleZugriffEnum enumWert in EnumListe)
      {
        technischeDaten += WerteListe[EnumListe.IndexOf(enumWert)] + m_seperatorFuerTechnischeDaten;
      }
      // TrimEnd without arguments removes only whitespace, so the trailing separator remains and
      // the split in Lese yields one extra empty entry after the last field.
      technischeDaten = technischeDaten.TrimEnd();


      // Replaces the value stored under this key; Lese reads back the same key.
      TechnischeDaten.SetzeWertZuSchluessel("KompassTabelleFuerDruck", technischeDaten);

    }
    /// <summary>
    /// Needs EnumListe from the constructor to map positions back to enum values. It returns an
    /// empty dictionary when nothing is stored, otherwise one entry per enum value.
    /// </summary>
    public Dictionary<BT_KompassTabelleZugriffEnum, string> Lese()
    {
      int kompassVariante;
      // TryParse leaves 0 on a missing or non-numeric value, so VarianteGewaehlt then becomes 0.
      int.TryParse(TechnischeDaten.GetWertZuSchluessel(BT_KompassEnum.KompassVariante.ToString()), out kompassVariante);
      VarianteGewaehlt = kompassVariante;

      string kompassVariante1Anbieten = TechnischeDaten.GetWertZuSchluessel(BT_KompassEnum.KompassVariante1Anbieten.ToString());
      string kompassVariante2Anbieten = TechnischeDaten.GetWertZuSchluessel(BT_KompassEnum.KompassVariante2Anbieten.ToString());
      string kompassVariante3Anbieten = TechnischeDaten.GetWertZuSchluessel(BT_KompassEnum.KompassVariante3Anbieten.ToString());

      bool variante;
      if (bool.TryParse(kompassVariante1Anbieten, out variante))
        Variante1Anbieten = variante;
      else
        Variante1Anbieten = false;

      if (bool.TryParse(kompassVariante2Anbieten, out variante))
        Variante2Anbieten = variante;
      else
        Variante2Anbieten = false;

      if (bool.TryParse(kompassVariante3Anbieten, out variante))
        Variante3Anbieten = variante;
      else
        Variante3Anbieten = false;

      // WerteListe is replaced rather than cleared, so a list taken from the property earlier
      // keeps its old values.
      WerteListe = new List<string>();
      Dictionary<BT_KompassTabelleZugriffEnum, string> werteDictonary = new Dictionary<BT_KompassTabelleZugriffEnum, string>();

      string technischeDaten = TechnischeDaten.GetWertZuSchluessel("KompassTabelleFuerDruck");
      // With no stored table, WerteListe is reset to "0" for every field and an empty dictionary
      // is returned.
      if (string.IsNullOrEmpty(technischeDaten))
      {
        foreach (BT_KompassTabelleZugriffEnum enumWert in EnumListe)
        {
          WerteListe.Add("0");
        }
        return werteDictonary;
      }
      

      // The stored string must hold at least as many entries as EnumListe; with fewer, the
      // indexing below throws ArgumentOutOfRangeException. Extra entries, such as the empty one
      // after the trailing separator, stay in WerteListe but do not reach the dictionary.
      foreach (string wert in technischeDaten.Split(m_seperatorFuerTechnischeDaten).ToList())
      {
        WerteListe.Add(wert);
      }

      foreach (BT_KompassTabelleZugriffEnum enumWert in EnumListe)
      {
        // Each enum value is paired with the entry at its position in EnumListe, the same position
        // Schreibe wrote it to.
        werteDictonary.Add(enumWert, WerteListe[EnumListe.IndexOf(enumWert)]);
      }
      return werteDictonary;
    }

    #endregion
  }
}

/*
 * Builds the entry fields of a health insurance product form and writes the user's choices back
 * into the product. One method builds the fields for the BET tariff: a yes/no field, then, only
 * when the product holds BET, a field for the kind and a field for the amount. Another method sets
 * up the field for using TF tariffs from the person's job criteria, and a third builds the
 * contract status and group contract partner fields. They share the instance's PartnerListe,
 * AktuellerBenutzer, FreiberuflerTarife, TechnischeDaten and the per-person markers of which
 * tariffs are set. The yes/no field must be added before the BET check, since its setter can add
 * or remove the tariff.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenOF
{
  public partial class BT_KrankenOF : BT_Kranken
  {
    #region METHODEN

    #region PRODUKT (alt =BIPRO)

    #region AUSWAHLLISTEN (NEU)

    #region BETRAG (NEU)

    /// <summary>
    /// Füge die Erfassungsfelder für die Beitragsentlastung hinzu
    /// </summary>
    /// <param name="gruppe">Erfassungsfeldliste</param>
    /// <param name="produkt">Produkt</param>
    /// <param name="voreinstellungProdukt">Produkt mit der Voreinstellung</param>
    /// <param name="istBeihilfe"><see langword="true"/>: Bietet-Maske für Beihilfeversicherung
    /// <see langword="false"/>: Bietet-Maske für Krankenversicherung</param>
    /// <exception cref="BT_Exception">Versicherte Person oder deren Geburtsdatum ist nicht belegt.</exception>
    protected void AddBETErfassungsfelder(BT_ErfassungsfeldInfo gruppe,
                                          BT_KrankenProdukt produkt,
                                          BT_KrankenProdukt voreinstellungProdukt,
                                          bool istBeihilfe)
    {
      // With no product there is nothing to attach fields to, so the group is left unchanged.
      if (produkt == null)
      {
        return;
      }

      // The insured person is looked up in PartnerListe; both this person and their birth date are
      // required, and either one missing stops the method with a BT_Exception before any field is
      // added.
      BT_Person versichertePerson = produkt.GetVersichertePerson(PartnerListe);

      if (versichertePerson == null)
      {
        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Paketfehler,
                                                                                   BT_ST_Meldung.HinweisImmer,
              "Fehler in AddBETErfassungsfelder: Versicherte Person ist nicht belegt."));
      }

      if (versichertePerson.Geburtsdatum_DateTime == null)
      {
        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Paketfehler,
                                                                                   BT_ST_Meldung.HinweisImmer,
              "Fehler in AddBETErfassungsfelder: Geburtsdatum der Person ist nicht belegt."));
      }

      BT_AllgemeineFunktionen.Lebensalter(versichertePerson.Geburtsdatum_DateTime.Value,
                                          produkt.Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster());

      BT_ErfassungsfeldInfo<bool?> efiBeitragsentlastungJN = BT_KrankenEfiFactory.BeitragsentlastungsJNEfi;

      if (istBeihilfe)
      {
        // For the Beihilfe form the same field gets a different key, so its value is kept apart
        // from the one on the normal health insurance form.
        efiBeitragsentlastungJN.Schluessel = "BeitragsentlastungBeihilfe";
      }

      // A null Kurzbeschreibung or the KeineAnwartschaft_0 text both count as having no
      // Anwartschaft; any other text takes the branch below that blocks BET.
      if (produkt.Kurzbeschreibung == null || produkt.Kurzbeschreibung == BT_ST_Anwartschaft.KeineAnwartschaft_0.ToString())
      {
        if (!produkt.HatBAK())
        {
          // The defaults are applied in order and each later rule overrides the one before.
          // Beihilfe always starts true. Otherwise the default is true when there is no preset
          // product or the preset has BET; an Angestellter then gets true, and a Freiberufler or
          // Selbststaendiger gets false. For example, a self-employed person whose preset has BET
          // ends with false.
          if (istBeihilfe)
            efiBeitragsentlastungJN.StandardWert = true;
          else
            efiBeitragsentlastungJN.StandardWert = voreinstellungProdukt == null || voreinstellungProdukt.HatBET();

          if (!istBeihilfe && versichertePerson.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString())
            efiBeitragsentlastungJN.StandardWert = true;

          if (!istBeihilfe)
          {
            if (versichertePerson.GetBerufsstand() == BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString() ||
                versichertePerson.GetBerufsstand() == BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString())
            {
              efiBeitragsentlastungJN.StandardWert = false;
            }
          }

          // PruefeEintrittsalter is passed the field, the product, BET and the age hint. On false
          // the BET data is filled into the product, and the person is marked as having BET only
          // when neither ZEP80 nor PEG is present. On true, a "not combinable" message is added
          // for ZEP80, or failing that for PEG.
          if (!PruefeEintrittsalter(efiBeitragsentlastungJN,
                                    produkt,
                                    BT_Tarif.KV_TARIFE.BET,
                                    Resources.HinweisTarifNichtVersbarAlter))
          {
            BT_InfoTarifBasis<BT_BeitragsentlastungInfo>.FuelleBipro(produkt: produkt,
                                                                     treffer: BT_BeitragsentlastungInfo.Alle());
            if ((!produkt.HatZEP80() && !produkt.HatPEG()))
            {
              SetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.BET, versichertePerson);
            }
          }
          else
          {
            if (produkt.HatZEP80())
            {
              efiBeitragsentlastungJN.AddMeldung(
                      BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefmeldung,
                                                                              BT_ST_Meldung.ErrorImMomentOderFalsch,
                                String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                              BT_Tarif.KV_TARIFE.BET,
                                              "ZEP80")));
            }
            else if (produkt.HatPEG())
            {
              efiBeitragsentlastungJN.AddMeldung(
                  BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefmeldung,
                                                                          BT_ST_Meldung.ErrorImMomentOderFalsch,
                            String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                          BT_Tarif.KV_TARIFE.BET,
                                          "PEG")));
            }
          }
        }
        else
        {
          // With BAK on the product, BET cannot be combined. The field gets an error message,
          // defaults to false and becomes read-only, and BET is removed from the product, so the
          // check further down skips the kind and amount fields.
          efiBeitragsentlastungJN.AddMeldung(
              BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefmeldung,
                                                                      BT_ST_Meldung.ErrorImMomentOderFalsch,
                                String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                              BT_Tarif.KV_TARIFE.BET,
                                              "BAK")));

          efiBeitragsentlastungJN.StandardWert = false;
          efiBeitragsentlastungJN.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
          produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.BET.ToString(), false);
        }
      }
      else
      {
        // A product with an Anwartschaft is handled the same way as the BAK case, but with the
        // Anwartschaft message.
        efiBeitragsentlastungJN.AddMeldung(
            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefmeldung,
                                                                    BT_ST_Meldung.ErrorImMomentOderFalsch,
                              String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTarifMitAnwartschaft,
                                            BT_Tarif.KV_TARIFE.BET)));

        efiBeitragsentlastungJN.StandardWert = false;
        efiBeitragsentlastungJN.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.BET.ToString(), false);
      }

      // This runs after all the branches above and overrides them. If MUT or SLB is already set
      // for the person, BET is forced off in both the default and the value, the field becomes
      // read-only, and BET is removed from both TechnischeDaten and the product.
      if (GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.MUT, versichertePerson) ||
          GetTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.SLB, versichertePerson))
      {
        efiBeitragsentlastungJN.StandardWert = false;
        efiBeitragsentlastungJN.SetWert(false, false);
        efiBeitragsentlastungJN.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
        TechnischeDaten.LoescheEintrag(GetSchluesselTarifGesetztFuerPerson(BT_Tarif.KV_TARIFE.BET.ToString(),
                                                                           versichertePerson.PartnerID));
        produkt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.BET.ToString(), false);
        efiBeitragsentlastungJN.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      }

      // The computed default is passed in explicitly, and the getter and setter link the field to
      // the product.
      efiBeitragsentlastungJN.AddTo(gruppe,
                                    produkt,
                                    GetWertProduktObj,
                                    efiBeitragsentlastungJN.StandardWert,
                                    SetWertProduktObj);

      // The kind and amount fields exist only while the product actually holds the BET tariff
      // after the steps above.
      if (produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BET)))
      {
        BT_ErfassungsfeldInfo<string> efiBeitragsentlastungArt = BT_KrankenEfiFactory.BeitragsentlastungsArtEfi;

        efiBeitragsentlastungArt.AuswahlListe = BT_BeitragsentlastungArtInfo.Liste().ToList();

        if (istBeihilfe)
        {
          efiBeitragsentlastungArt.StandardWert = BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.Text;
        }
        else
        {
          // Outside Beihilfe, the preset kind comes from the first BET tariff of the preset
          // product. When there is no preset, or Create gives null, BeitragsentlastungImAlter is
          // used.
          BT_BeitragsentlastungArtInfo beitragsentlastungArtVoreinstellung =
                voreinstellungProdukt != null ?
                BT_BeitragsentlastungArtInfo.Create(
                    voreinstellungProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tarif => _tarif.IstBET())) :
                BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter;

          efiBeitragsentlastungArt.StandardWert =
                beitragsentlastungArtVoreinstellung != null ?
                beitragsentlastungArtVoreinstellung.Text :
                BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.Text;
        }

        efiBeitragsentlastungArt.AddTo(gruppe,
                                       produkt,
                                       GetWertProduktObj,
                                       SetWertProduktObj);

        // The kind is read from the BET tariff now on the product, not from the field default. Its
        // text becomes the label of the amount field, and stays empty when Create gives null.
        BT_Tarif tarif = produkt.HoleTarif(BT_Tarif.KV_TARIFE.BET);

        BT_BeitragsentlastungArtInfo efiBeitragsentlastungArtEnum =
          BT_BeitragsentlastungArtInfo.Create(tarif);

        string beitragsentlastungArtInfoText = string.Empty;

        if (efiBeitragsentlastungArtEnum != null)
        {
          beitragsentlastungArtInfoText = efiBeitragsentlastungArtEnum.Text;
        }

        BT_ErfassungsfeldInfo<int?> efiBeitragsentlastungBetrag =
          BT_ErfassungsfeldFabrik.InfoInt("BeitragsentlastungsBetrag",
                                          beitragsentlastungArtInfoText);

        efiBeitragsentlastungBetrag.Einheit = "EUR";
        efiBeitragsentlastungBetrag.PflichtFeld = true;
        // The amount field is a required field in EUR with a default of 25. Only a non-Beihilfe
        // Angestellter with BeitragsentlastungImAlter gets 250 instead.
        efiBeitragsentlastungBetrag.StandardWert = 25;

        if (efiBeitragsentlastungArtEnum != null)
        {
          if (efiBeitragsentlastungArtEnum.SchluesselWert ==
              BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.SchluesselWert)
          {
            // For BeitragsentlastungImAlter the lower bound is the fixed MinBeitragsentlastungBET,
            // and its error text names that value.
            efiBeitragsentlastungBetrag.Min = BT_KrankenBegrenzungen.MinBeitragsentlastungBET;
            efiBeitragsentlastungBetrag.MinFehlerText =
              String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerMinBeitragsentlastungBET,
                            BT_KrankenBegrenzungen.MinBeitragsentlastungBET);

            if (!istBeihilfe && versichertePerson.GetBerufsstand() == BT_EnumStellungImBerufBasis.Angestellter_01.Wert.ToString())
              efiBeitragsentlastungBetrag.StandardWert = 250;
          }
          else if (efiBeitragsentlastungArtEnum.SchluesselWert ==
                   BT_BeitragsentlastungArtInfo.GewuenschterBeitrag.SchluesselWert)
          {
            // For GewuenschterBeitrag the lower bound is computed: the last argument false asks
            // for the minimum and true for the maximum. A result of 0 or less sets no bound, so a
            // computed minimum of 0 leaves the field without a minimum.
            int minBetrag = BerechneMinMaxMoeglicheBeitragsentlastung(produkt, versichertePerson, tarif, false);

            if (minBetrag > 0)
            {
              efiBeitragsentlastungBetrag.Min = minBetrag;
              efiBeitragsentlastungBetrag.MinFehlerText =
                String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerMinBeitragsentlastungBET +
                              " Der Wert darf nicht kleiner sein als {1}.", BT_KrankenBegrenzungen.MinBeitragsentlastungBET, minBetrag);
            }
          }
        }

        // The upper bound is set before the field is added. As with the minimum, only a positive
        // result is used.
        int maxBetrag = BerechneMinMaxMoeglicheBeitragsentlastung(produkt, versichertePerson, tarif, true);

        if (maxBetrag > 0)
        {
          efiBeitragsentlastungBetrag.Max = maxBetrag;
          efiBeitragsentlastungBetrag.MaxFehlerText =
            String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerMaxBeitragsentlastungBET, maxBetrag);
        }

        // UpdateNoetig is set on the amount field, unlike the contract status field further down.
        efiBeitragsentlastungBetrag.UpdateNoetig = true;
        efiBeitragsentlastungBetrag.AddTo(gruppe,
                                          produkt,
                                          GetWertProduktObj,
                                          efiBeitragsentlastungBetrag.StandardWert,
                                          SetWertProduktObj);

        // After the field is added the product is calculated again, and then the maximum is taken
        // once more. When that second result is positive it replaces the bound and error text set
        // above. If it is 0 or less, the earlier bound stays.
        Berechne(false, false);

        maxBetrag = BerechneMinMaxMoeglicheBeitragsentlastung(produkt, versichertePerson, tarif, true);

        if (maxBetrag > 0)
        {
          efiBeitragsentlastungBetrag.Max = maxBetrag;
          efiBeitragsentlastungBetrag.MaxFehlerText =
            String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerMaxBeitragsentlastungBET, maxBetrag);
        }
      }
    }

    /// <summary>
    /// Hole das Erfassungsfeld für die Verwendung der Freiberuflertarife
    /// </summary>
    /// <param name="produkt">Produkt</param>
    /// <param name="berufkriterien">Berufkriterien der versicherten Person. Wenn <see langword="null"/>, wird das
    /// Erfassungsfeld unverändert zurückgegeben.</param>
    /// <returns>Das Erfassungsfeld für Tariftyp "TF"</returns>
    private BT_ErfassungsfeldInfo<bool?> GetFreiberuflerTarifeVerwendenEfi(BT_KrankenProdukt produkt,
                                                                           BT_Berufkriterien berufkriterien)
    {
      // The field comes straight from the factory. Without a product or job criteria it is
      // returned as the factory gives it.
      BT_ErfassungsfeldInfo<bool?> efiFreiberuflerTarifeVerwenden = BT_KrankenEfiFactory.FreiberuflerTarifeVerwendenEfi;

      if (produkt == null || berufkriterien == null)
      {
        return efiFreiberuflerTarifeVerwenden;
      }

      // Every check below is asked either for full cover or for supplementary cover, depending on
      // the product.
      bool istVollversicherung = produkt.IstVollversicherung();

      // When TF cannot be insured for this job, the field becomes optional and read-only with
      // default false, a hint is added, and FreiberuflerTarife is cleared.
      if (!berufkriterien.TFVersbar(istVollversicherung))
      {
        efiFreiberuflerTarifeVerwenden.PflichtFeld = false;
        efiFreiberuflerTarifeVerwenden.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
        efiFreiberuflerTarifeVerwenden.StandardWert = false;
        efiFreiberuflerTarifeVerwenden.AddMeldung(
          BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefmeldung,
                                                                  BT_ST_Meldung.HinweisImmer,
                                                                  String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTarifNichtVersbarBeruf, "TF")));

        FreiberuflerTarife = false;
      }

      // For a new business, a missing TF_NeugruendungAllg limit counts the same as an explicit
      // false. Both set the value, not just the default, to false and clear FreiberuflerTarife,
      // while null keeps the field as it is.
      if (berufkriterien.IstNeugruendung)
      {
        bool? istFreiberuflerNeugruendung;
        if (!berufkriterien.GetBegrenzung(BT_Berufkriterien.ZugriffEnum.TF_NeugruendungAllg, out istFreiberuflerNeugruendung) ||
            istFreiberuflerNeugruendung == false)
        {
          efiFreiberuflerTarifeVerwenden.PflichtFeld = false;
          efiFreiberuflerTarifeVerwenden.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
          efiFreiberuflerTarifeVerwenden.Wert = false;
          efiFreiberuflerTarifeVerwenden.AddMeldung(
            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefmeldung,
                                                                    BT_ST_Meldung.HinweisImmer,
                                                                    String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTarifNichtVersicherbarBerufNeugruender, "TF")));

          FreiberuflerTarife = false;
        }
      }

      // Null maxima count as 0. When TS is insurable and the two maxima add up to more than zero,
      // the field stays as set above. Otherwise it is forced true and FreiberuflerTarife is set.
      // Because this runs last, it overrides the false set above: with neither TF nor TS insurable
      // the result is true, with both hints attached.
      if (berufkriterien.TSVersbar(istVollversicherung) &&
         ((berufkriterien.TSKombi1Bis4Hoechst(istVollversicherung) ?? 0) + (berufkriterien.TSKombi1Bis6Hoechst(istVollversicherung) ?? 0)) != 0)
      {
      }
      else
      {
        efiFreiberuflerTarifeVerwenden.PflichtFeld = false;
        efiFreiberuflerTarifeVerwenden.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
        efiFreiberuflerTarifeVerwenden.Wert = true;
        efiFreiberuflerTarifeVerwenden.AddMeldung(
          BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefmeldung,
                                                                  BT_ST_Meldung.HinweisImmer,
                                                                  String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerTarifNichtVersicherbarBeruf, "TS")));

        FreiberuflerTarife = true;
      }    

      return efiFreiberuflerTarifeVerwenden;
    }

    #endregion

    #region STEUERUNG

    /// <summary>
    /// Füge Erfassungsfelder für Rabatstufe hinzu
    /// </summary>
    /// <param name="gruppe">Erfassungsfeldliste</param>
    /// <param name="produkt">Produkt</param>
    /// <param name="voreinstellungen">die Vortarifierung (Vollzusatz mit erstem Produkt oder Tariftabelle)</param>
    /// <param name="istBeihilfe"><see langword="true"/>: Beihilfeversicherung
    /// <see langword="false"/>: Krankenversicherung</param>
    /// <param name="istVollZusatzKompakt"><see langword="true"/>: Kompakteingabe (gewählt und eingegeben)
    /// <see langword="false"/>: selektive Eingabe in den Masken</param>
    protected internal virtual void AddRabattstufeEfis(BT_ErfassungsfeldInfo gruppe,
                                              BT_KrankenProdukt produkt,
                                              List<BT_ErfassungsfeldInfo> voreinstellungen = null,
                                              bool istBeihilfe = false,
                                              bool istVollZusatzKompakt = false)
    {
      // This holds the preset value. It stays empty when the user has the GARMERA right, so that
      // right's default cannot be overwritten by a preset.
      String wert = string.Empty;

      // Vertragsstatus
      BT_ErfassungsfeldInfo<string> efiVertragsstatus = BT_KrankenEfiFactory.VertragsstatusEfi;

      // The Mitarbeiterversicherung choice is only offered to a signed-in user with the
      // KV_MitarbeiterTarife right.
      if (AktuellerBenutzer != null &&
          AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_MitarbeiterTarife))
      {
        efiVertragsstatus.AuswahlListe.Add(
          new BT_AuswahlEintrag<string>(BT_ST_Berechnungsgrundlage.Mitarbeiterversicherung.ToString(),
                                        "Mitarbeiterversicherung"));
      }

      efiVertragsstatus.UpdateNoetig = false;

      // The KV_BKKGS right fixes the group contract default and skips the preset. Without it, the
      // preset's Vertragsstatus text is used, but only when IstVoreinstellungBl is false and
      // presets were given.
      if (AktuellerBenutzer != null &&
          AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS))
      {
        efiVertragsstatus.StandardWert = BT_ST_Berechnungsgrundlage.MitarbeiterversicherungGemaessGruppenvertrag.ToString();
      }
      else if (!IstVoreinstellungBl && voreinstellungen != null)
      {
        BT_ErfassungsfeldInfo efiVertragsstatusVorein = voreinstellungen.Find(_efi => _efi.Schluessel == "Vertragsstatus");
        wert = efiVertragsstatusVorein?.WertText();
      }

      if (istBeihilfe)
      {
        // For Beihilfe, every choice except KeineBerechnungsgrundlage is removed and the field
        // becomes read-only.
        efiVertragsstatus.AuswahlListe.RemoveAll(_eintrag => _eintrag.Schluessel != BT_ST_Berechnungsgrundlage.KeineBerechnungsgrundlage.ToString());
        efiVertragsstatus.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      }

      // A non-blank preset replaces the default. A null or blank one leaves the default from
      // above.
      if (!String.IsNullOrWhiteSpace(wert))
      {
        efiVertragsstatus.StandardWert = wert;
      }

      // Outside AngebotPlus the contract status is shown but cannot be changed.
      if (!TAA.IstAngebotPlus())
      {
        efiVertragsstatus.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
      }

      efiVertragsstatus.AddTo(gruppe,
                              produkt,
                              GetWertProduktObj,
                              SetWertProduktObj);

      // Gruppenvertragspartner
      BT_ErfassungsfeldInfo<string> efiGruppenvertragBei = BT_KrankenEfiFactory.GruppenvertragBeiEfi;

      if (AktuellerBenutzer != null &&
          AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS))
      {
        efiGruppenvertragBei.AuswahlListe =
          BT_GruppenvertragspartnerInfo.ListeGildemeister().ToList();
      }

      // Unlike the status, the partner preset is read whenever presets exist, with or without
      // IstVoreinstellungBl, and null is passed as the default when there is none.
      BT_ErfassungsfeldInfo efiGruppenvertragBeiVorher = voreinstellungen?.Find(_efi => _efi.Schluessel == "GruppenvertragBei");
      wert = efiGruppenvertragBeiVorher?.WertText();

      efiGruppenvertragBei.AddTo(gruppe,
                                 produkt,
                                 GetWertProduktObj,
                                 wert,
                                 SetWertProduktObj);

      // Create returns an object that is compared as a BT_ST_Berechnungsgrundlage. Any known
      // status other than the group contract hides the partner field, which then also has no
      // setter and is not required, and clears the partner on both the person and the field. A
      // null status leaves them as they are.
      object berechnungsgrundlage = BT_VertragsstatusInfo.Create(produkt);
      if (berechnungsgrundlage != null && (BT_ST_Berechnungsgrundlage)berechnungsgrundlage !=
          BT_ST_Berechnungsgrundlage.MitarbeiterversicherungGemaessGruppenvertrag)
      {
        BT_DMSchnittstelleErweiterungen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(efiGruppenvertragBei);

        produkt.GetVersichertePerson(PartnerListe).Gruppenvertragspartner = null;
        efiGruppenvertragBei.Wert = null;
      }

      List<String> abhaengigkeiten = new List<string>() {"GruppenvertragBei"};

      // A rule on the group ties the GruppenvertragBei field to Vertragsstatus equal to
      // MitarbeiterversicherungGemaessGruppenvertrag, so the partner field follows later changes
      // of the status and not just the state at build time.
      gruppe.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("Vertragsstatus",
                                                                                                        BT_Vergleich.Gleich,
                                                                                                        BT_ST_Berechnungsgrundlage.MitarbeiterversicherungGemaessGruppenvertrag.ToString(),
                                                                                                        abhaengigkeiten));
    }

    #endregion

    #endregion

    #endregion

    #endregion
  }
}

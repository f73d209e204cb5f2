namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.DienstHaftpflicht.TarifVersion201701
{
  using System;

  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Zendelio.Haftpflicht;
  using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
  using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Haftpflicht;
  using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
  using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Haftpflicht.Übergreifend.TarifVersion201701;

  /// <summary>
  ///  Die Klasse ist der Elementid-Fabrik für die Ausrüstung des Arbeitgebers.
  /// </summary>
  internal class AusrüstungDesArbeitgebersElementIdFabrik : IElementIdFabrik
  {
    #region Felder

    /// <summary>
    /// Die Versicherungssumme der Deckung, für die eine Elementid bestimmt werden soll.
    /// </summary>
    private int versicherungssumme;

    #endregion

    #region Konstruktoren

    /// <summary>
    /// Initialisiert eine neue Instanz der Fabrik.
    /// </summary>
    /// <param name="produktZugriff">Die Datenschnittstelle der BiPRO-Produktdaten.</param>
    public AusrüstungDesArbeitgebersElementIdFabrik(BiPROZugriffProduktHaftpflicht produktZugriff)
    {
      // The factory cannot look up the sum insured without the data access, so a null argument is
      // rejected at once.
      if (produktZugriff == null)
      {
        throw new ArgumentNullException("produktZugriff");
      }

      // The sum insured must exist before it is read. Otherwise the later Value access would fail
      // without the tariff message.
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
        produktZugriff.GetVersicherungsummeMitArtId(BT_EnumDeckungErweitert.GelieheneUndGemieteteSachen_0414), HaftpflichtSpezifischeMeldungsTexte.Versicherungssumme);

      this.versicherungssumme = (int)produktZugriff.GetVersicherungsummeMitArtId(BT_EnumDeckungErweitert.GelieheneUndGemieteteSachen_0414).Value;
    }

    #endregion

    #region Öffentliche Methoden

    /// <summary>
    /// Bestimmt die Elementid anhand des Wertes "Versicherungssumme".
    /// Die Elementid rechtfertigt sich durch die Vermeidung der dynamischen Programmierung und einer zusätzliche Funktion im Code für den Tarif
    /// </summary>
    /// <returns>Die Elementid.</returns>
    public int BestimmeElementId()
    {
      // Only the sums 200 and 600 have a tariff element. Any other sum stops the calculation
      // instead of being priced.
      switch (versicherungssumme)
      {
        case 200:
          return 5004001;
        case 600:
          return 5004002;
        default:
          throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
            HaftpflichtSpezifischeMeldungsTexte.KeineElementIdFürAusrüstungDesArbeitgebers, versicherungssumme);
      }
    }

    #endregion
  }

  /// <summary>
  /// Die Klasse ist der für den Grundbeitrag die Untergruppen-Fabrik.
  /// </summary>
  internal class GrundbeitragUntergruppeFabrik : IUntergruppeFabrik
  {
    #region Felder

    /// <summary>
    /// Ist die Deckung Dienst-Haftpflicht-Partner beitragsfrei?
    /// </summary>
    private bool beitragsfrei;

    /// <summary>
    /// Die Risikoklasse der betrachteten Dienst-Haftpflicht-Partnerversicherung.
    /// </summary>
    private BT_ST_Gefahrengruppe risikoklasse;

    #endregion

    #region Konstruktoren

    /// <summary>
    /// Initialisiert eine neue Instanz der Fabrik.
    /// </summary>
    /// <param name="produktDatenHaftpflicht">Die Datenschnittstelle der BiPRO-Haftpflicht-Daten.</param>
    /// <param name="risikoKlasse">Die Risikoklasse.</param>
    public GrundbeitragUntergruppeFabrik(
      BiPROZugriffProduktHaftpflicht produktDatenHaftpflicht, BT_ST_Gefahrengruppe? risikoKlasse)
    {
      if (produktDatenHaftpflicht == null)
      {
        throw new ArgumentNullException("produktDatenHaftpflicht");
      }

      // The existence checks must run before the values are read. This is so that a missing value
      // fails with the tariff message, not when Value is accessed on an empty nullable.
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
        risikoKlasse, HaftpflichtSpezifischeMeldungsTexte.RisikoklasseDienstHaftpflicht);
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
        produktDatenHaftpflicht.IstDeckungserweiterungDienstHaftpflichtPartnerBeitragsfrei(), HaftpflichtSpezifischeMeldungsTexte.DeckungBeitragsfrei);

      this.risikoklasse = risikoKlasse.Value;
      this.beitragsfrei = produktDatenHaftpflicht.IstDeckungserweiterungDienstHaftpflichtPartnerBeitragsfrei();
    }
    #endregion

    #region Öffentliche Methoden

    /// <summary>
    /// Bestimmt die Untergruppe der Datenbank-Beitragstabelle.
    /// </summary>
    /// <returns>Die Untergruppe.</returns>
    public int BestimmeUntergruppe()
    {
      int untergruppe;

      // A premium-free partner cover takes precedence over the risk class, so subgroup 3 is used
      // whatever the risk class is.
      if (this.beitragsfrei)
      {
        untergruppe = 3;
      }
      else
      {
        // Only the two civil-service liability industry classes are known. Any other risk class
        // stops the calculation with an error.
        switch (this.risikoklasse)
        {
          case BT_ST_Gefahrengruppe.GefahrengruppeA_A:
            untergruppe = 1;
            break;
          case BT_ST_Gefahrengruppe.GefahrengruppeB_B:
            untergruppe = 2;
            break;
          default:
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaftpflichtSpezifischeMeldungsTexte.KeineGruppeFürVersicherungssumme, this.risikoklasse);          
          }
      }

      return untergruppe;
    }

    #endregion
  }

  /// <summary>
  /// Die Klasse stellt Funktionen für die Berechnung eines Produkts der Sparte Haftpflicht-/Rechtsschutzversicherung bereit.
  /// </summary>
  /// <seealso cref="HaftpflichtProduktrechner" />
  internal class Produktrechner : HaftpflichtProduktrechner
  {
    #region Konstruktoren

    /// <summary>
    /// Initialisiert eine neue Instanz der Klasse Produktrechner.
    /// </summary>
    /// <param name="produktZugriff">Die Datenschnittstelle der BiPRO-Produktdaten.</param>
    public Produktrechner(BiPROZugriffProdukt produktZugriff)
      : base(produktZugriff)
    {
    }
    #endregion

    #region Geschützte Methoden

    /// <summary>
    /// Berechnet den Grundbeitrag.
    /// </summary>
    protected override void BerechneGrundbeitrag()
    {
      // The base premium is deliberately left unrounded. Rounding happens once, after the
      // extensions have been added.
      this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneGrundbeitragDienstHaftpflicht(this.datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
      this.haftpflichtZugriff.SetzeGrundBeitrag(this.letztesZwischenErgebnis.Ergebnis);
      // Every intermediate result is recorded so that the calculation path can be followed step by
      // step.
      this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
    }

    /// <summary>
    /// Berechnet den Tarif-Grundbeitrag.
    /// </summary>
    protected override void BerechneTarifGrundbeitrag()
    {
      this.BerechneGrundbeitrag();
      this.BerechneDeckungserweiterungen();
      // The named subtotal is recorded before rounding, so it shows the chained value of the base
      // premium plus the extensions.
      this.SetzeBenannteZwischensumme(HaftpflichtSpezifischeMeldungsTexte.ZwischenergebnisGrundbeitragNachDeckungserweiterung);

      // The rounding to two places happens only here, after all coverage extensions have been
      // chained, because the base premium is calculated unrounded and each extension builds on the
      // previous intermediate result.
      this.grundbeitragNachDeckungserweiterung = StandardRechenmodul.RundeGemäßRundungsart(
        this.letztesZwischenErgebnis.Ergebnis, ERundungsart.KaufmännischAufZweiStellenRunden);
    }

    /// <summary>
    /// Bestimmt die Gruppe der Basisversicherung der Haftpflichtversicherung.
    /// </summary>
    /// <returns>Die Gruppe.</returns>
    protected override int BestimmeGruppe()
    {
      // The group depends only on the liability data and is determined by the shared group
      // factory.
      IGruppeFabrik gruppenFabrik = new GruppeFabrik(this.haftpflichtZugriff);

      return gruppenFabrik.BestimmeGruppe();
    }

    /// <summary>
    /// Bestimmt die Untergruppe der Basisversicherung der Haftpflichtsversicherung.
    /// </summary>
    /// <returns>Die Untergruppe.</returns>
    protected override int BestimmeUntergruppe()
    {
      // The base premium subgroup is also derived from the partner risk class, using the same
      // factory as the partner extension.
      IUntergruppeFabrik untergruppenFabrik = new GrundbeitragUntergruppeFabrik(this.haftpflichtZugriff, this.haftpflichtZugriff.GetRisikoklassePartner());

      return untergruppenFabrik.BestimmeUntergruppe();
    }
    #endregion

    #region Private Methoden

    /// <summary>
    /// Bestimmt die Deckungserweiterung Ausrüstung des Arbeitgebers.
    /// </summary>
    private void BerechneDeckungserweiterungAusrüstungDesArbeitgebers()
    {
      // The loop runs once per coverage of this kind. Every pass builds a new factory that reads
      // the same single sum insured, so each pass uses the same element id and adds onto the
      // previous result. With no such coverage, nothing is added.
      for (int i = 0; i < this.haftpflichtZugriff.GetAlleDeckungenMitArtId(BT_EnumDeckungErweitert.GelieheneUndGemieteteSachen_0414).Count; i++)
      {
        IElementIdFabrik elementIdFabrik = new AusrüstungDesArbeitgebersElementIdFabrik(this.haftpflichtZugriff);
        this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungAusrüstungDesArbeitgebers(
          this.letztesZwischenErgebnis.Ergebnis, elementIdFabrik, this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
        // The stored coverage premium is only the change in euros from this step, rounded to two
        // places. It is not the running total.
        this.haftpflichtZugriff.SetzeBeitragFürDeckung(BT_EnumDeckungErweitert.GelieheneUndGemieteteSachen_0414, StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenErgebnis.ÄnderungInEuro, ERundungsart.KaufmännischAufZweiStellenRunden));
        this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
      }
    }

    /// <summary>
    /// Bestimmt die Deckungserweiterung Dienst-Haftpflicht-Partner.
    /// </summary>
    private void BerechneDeckungserweiterungDienstHaftpflichtPartner()
    {
      // This overwrites Untergruppe on the shared table access data. Any step after this one sees
      // the partner subgroup, not the one set earlier.
      IUntergruppeFabrik untergruppenFabrik = new GrundbeitragUntergruppeFabrik(this.haftpflichtZugriff, this.haftpflichtZugriff.GetRisikoklassePartner());
      this.datenFürBeitragstabellenZugriff.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();
      this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungDienstHaftpflichtPartner(this.letztesZwischenErgebnis.Ergebnis, this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
      this.haftpflichtZugriff.SetzeBeitragFürDeckung(BT_EnumDeckungBasis.Diensthaftpflicht_0403, StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenErgebnis.ÄnderungInEuro, ERundungsart.KaufmännischAufZweiStellenRunden));
      this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
    }

    /// <summary>
    /// Bestimmt die Deckungserweiterungen.
    /// </summary>
    private void BerechneDeckungserweiterungen()
    {
      // The order of the extensions matters. Each one starts from the result of the previous step
      // (letztesZwischenErgebnis), so key loss is applied first, then employer's equipment, then
      // partner cover. Reordering changes the chain and the recorded calculation path.
      if (this.haftpflichtZugriff.IstDeckungserweiterungSchlüsselverlustBerufEnthalten())
      {
        this.BerechneDeckungserweiterungSchlüsselverlust();
      }

      if (this.haftpflichtZugriff.IstDeckungserweiterungAusrüstungDesArbeitgebersEnthalten())
      {
        this.BerechneDeckungserweiterungAusrüstungDesArbeitgebers();
      }

      if (this.haftpflichtZugriff.IstDeckungserweiterungDienstHaftpflichtPartner())
      {
        this.BerechneDeckungserweiterungDienstHaftpflichtPartner();
      }
    }

    /// <summary>
    /// Bestimmt die Deckungserweiterung Schlüsselverlust.
    /// </summary>
    private void BerechneDeckungserweiterungSchlüsselverlust()
    {
      // The loop runs once per key-loss coverage, and each pass chains onto the previous
      // intermediate result. With no such coverage, nothing is added.
      for (int i = 0; i < this.haftpflichtZugriff.GetAlleDeckungenMitArtId(BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415).Count; i++)
      {
        IUntergruppeFabrik untergruppenFabrik = new SchlüsselverlustUntergruppeFabrik(this.haftpflichtZugriff);
        // The subgroup must be set before the calculation call, because the premium table lookup
        // reads it from the shared access data.
        this.datenFürBeitragstabellenZugriff.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();

        this.letztesZwischenErgebnis = this.rechenFunktionen.BerechneDeckungserweiterungSchlüsselverlustDienst(
          this.letztesZwischenErgebnis.Ergebnis, this.datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
        this.haftpflichtZugriff.SetzeBeitragFürDeckung(BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415, StandardRechenmodul.RundeGemäßRundungsart(this.letztesZwischenErgebnis.ÄnderungInEuro, ERundungsart.KaufmännischAufZweiStellenRunden));
        this.rechenWeg.FügeRechenschrittHinzu(this.letztesZwischenErgebnis);
      }
    }
    #endregion
  }

  /// <summary>
  /// Die Klasse ist die Fabrik für die Untergruppe des Schlüsselverlusts.
  /// </summary>
  internal class SchlüsselverlustUntergruppeFabrik : IUntergruppeFabrik
  {
    #region Felder

    /// <summary>
    /// Die Versicherungssumme für Schlüsselverluste
    /// </summary>
    private int versicherungssummeSchlüsselverlust;

    #endregion

    #region Konstruktoren

    /// <summary>
    /// Initialisiert eine neue Instanz der Fabrik.
    /// </summary>
    /// <param name="produktDatenHaftpflicht">Die Datenschnittstelle der BiPRO-Haftpflicht-Daten.</param>
    public SchlüsselverlustUntergruppeFabrik(BiPROZugriffProduktHaftpflicht produktDatenHaftpflicht)
    {
      if (produktDatenHaftpflicht == null)
      {
        throw new ArgumentNullException("produktDatenHaftpflicht");
      }

      // The existence check comes first so that a missing sum insured produces the tariff message
      // rather than failing at the Value access below.
      AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
        produktDatenHaftpflicht.GetVersicherungsummeMitArtId(BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415), HaftpflichtSpezifischeMeldungsTexte.Versicherungssumme);

      this.versicherungssummeSchlüsselverlust = (int)produktDatenHaftpflicht.GetVersicherungsummeMitArtId(BT_EnumDeckungErweitert.SchluesselverlustBeruf_0415).Value;
    }
    #endregion

    #region Öffentliche Methoden

    /// <summary>
    /// Bestimmt die Untergruppe für den Schlüsselverlust.
    /// </summary>
    /// <returns>Die Untergruppe.</returns>
    public int BestimmeUntergruppe()
    {
      // Only the sums 15000, 25000 and 50000 map to subgroups 1 to 3. Any other sum is rejected
      // with an error.
      switch (this.versicherungssummeSchlüsselverlust)
      {
        case 15000:
          return 1;
        case 25000:
          return 2;
        case 50000:
          return 3;
        default:
          throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(HaftpflichtSpezifischeMeldungsTexte.KeineGruppeFürVersicherungssumme, this.versicherungssummeSchlüsselverlust);
        }
    }
    #endregion
  }
}

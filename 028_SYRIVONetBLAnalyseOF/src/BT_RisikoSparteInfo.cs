/*
 * Maps insurance risk lines (BT_ST_RisikoSparte values) to display texts and contract classes for
 * an analysis. A fixed catalogue of predefined entries, enumerated through Alle, feeds both the
 * lookups (Create by key string, by enum value or by contract) and the selection lists offered per
 * contract kind; vehicle lists are further narrowed by the contract's kasko type. FuelleBipro
 * takes a key chosen in such a list and writes it into the person's analysis partner data. It
 * either updates the ArtID of the current contract, swaps that contract for an instance of the
 * class GetKompositVertrag picks, or, for Hausrat and Wohngebaeude, replaces the contract together
 * with its linked property object. The Ist... predicates decide vehicle kind and contract class
 * from RisikoSparte alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using System.Diagnostics;

namespace SYRIVO.Net.BL.AnalyseOF
{
  /// <summary>
  /// Instances come only from the private constructor, so every one is a predefined entry below.
  /// Each static property builds a new object on every access, so two reads of the same entry are
  /// distinct references. Comparisons therefore use Schluessel or RisikoSparte, never reference
  /// equality.
  /// </summary>
  public class BT_RisikoSparteInfo : BT_InfoMitSchluessel
  {
    #region vordefinierte Risikoparten
    // Dies sind alle Risikosparten, die MIT KFZ-Typ existieren.
    private static BT_RisikoSparteInfo KfzHaftpflicht { get { return new BT_RisikoSparteInfo("KFZ Haftpflicht", BT_ST_RisikoSparte.KFZHaftpflicht); } }
    private static BT_RisikoSparteInfo KfzHaftpflichtTeilkasko { get { return new BT_RisikoSparteInfo("KFZ Haftpflicht / Teilkasko", BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko); } }
    private static BT_RisikoSparteInfo KfzHaftpflichtVollkasko { get { return new BT_RisikoSparteInfo("KFZ Haftpflicht / Vollkasko", BT_ST_RisikoSparte.KFZHaftpflichtVollkasko); } }
    private static BT_RisikoSparteInfo MopedHaftpflicht { get { return new BT_RisikoSparteInfo("Moped Haftpflicht", BT_ST_RisikoSparte.MopedHaftpflicht); } }
    private static BT_RisikoSparteInfo MopedHaftpflichtTeilkasko { get { return new BT_RisikoSparteInfo("Moped Haftpflicht / Teilkasko", BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko); } }
    private static BT_RisikoSparteInfo MopedHaftpflichtVollkasko { get { return new BT_RisikoSparteInfo("Moped Haftfplicht / Vollkasko", BT_ST_RisikoSparte.MopedHaftpflichtVollkasko); } }
    private static BT_RisikoSparteInfo MotorradHaftpflicht { get { return new BT_RisikoSparteInfo("Motorrad Haftpflicht", BT_ST_RisikoSparte.MotorradHaftpflicht); } }
    private static BT_RisikoSparteInfo MotorradHaftpflichtTeilkasko { get { return new BT_RisikoSparteInfo("Motorrad Haftpflicht / Teilkasko", BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko); } }
    private static BT_RisikoSparteInfo MotorradHaftpflichtVollkasko { get { return new BT_RisikoSparteInfo("Motorrad Haftpflicht / Vollkasko", BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko); } }
    private static BT_RisikoSparteInfo OldtimerHaftpflicht { get { return new BT_RisikoSparteInfo("Oldtimer Haftpflicht", BT_ST_RisikoSparte.OldtimerHaftpflicht); } }
    private static BT_RisikoSparteInfo OldtimerHaftpflichtTeilkasko { get { return new BT_RisikoSparteInfo("Oldtimer Haftpflicht / Teilkasko", BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko); } }
    private static BT_RisikoSparteInfo OldtimerHaftpflichtVollkasko { get { return new BT_RisikoSparteInfo("Oldtimer Haftpflicht / Vollkasko", BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko); } }

    // Alle übrigen Risikosparten.
    // Zu jeder Risikosparte gibt es eine Property, um im Code einfach darauf zuzugreifen.

    public static BT_RisikoSparteInfo HaftpflichtPrivat { get { return new BT_RisikoSparteInfo("Privat-Haftpflicht", BT_ST_RisikoSparte.ErweiterteFamilien_undSingleHaftpflicht); } }
    private static BT_RisikoSparteInfo HaftpflichtGewaesser { get { return new BT_RisikoSparteInfo("Gewässerschaden-Haftpflicht", BT_ST_RisikoSparte.GewaesserschadenHaftpflicht); } }
    private static BT_RisikoSparteInfo HaftpflichtDienst { get { return new BT_RisikoSparteInfo("Dienst-Haftpflicht (ÖD)", BT_ST_RisikoSparte.BesondereBetriebs_undBerufshaftpflicht_oD); } }
    private static BT_RisikoSparteInfo HaftpflichtVermoegen { get { return new BT_RisikoSparteInfo("Vermögensschaden-Haftpflicht (ÖD)", BT_ST_RisikoSparte.BesondereBetriebs_undBerufshaftpflicht_vermoegen); } }
    private static BT_RisikoSparteInfo HaftpflichtHausUndGrund { get { return new BT_RisikoSparteInfo("Haus- und Grundbesitzer-Haftpflicht", BT_ST_RisikoSparte.GrundstueckseigentumHaftpflicht); } }
    private static BT_RisikoSparteInfo HaftpflichtHundehalter { get { return new BT_RisikoSparteInfo("Hundehalter-Haftpflicht", BT_ST_RisikoSparte.HundehalterHaftpflicht); } }
    private static BT_RisikoSparteInfo HaftpflichtJagd { get { return new BT_RisikoSparteInfo("Jagd-Haftpflicht", BT_ST_RisikoSparte.JagdHaftpflicht); } }
    private static BT_RisikoSparteInfo HaftpflichtBau { get { return new BT_RisikoSparteInfo("Bauherren-Haftpflicht", BT_ST_RisikoSparte.BauherrenHaftpflicht); } }
    private static BT_RisikoSparteInfo HaftpflichtPferdehalter { get { return new BT_RisikoSparteInfo("Pferdehalter-Haftpflicht", BT_ST_RisikoSparte.Pferdehalter); } }
    private static BT_RisikoSparteInfo HaftpflichtWassersport { get { return new BT_RisikoSparteInfo("Wassersport-Haftpflicht", BT_ST_RisikoSparte.HaftpflichtversicherungFuerSegelRuderSportboote); } }
    private static BT_RisikoSparteInfo WassersportKasko { get { return new BT_RisikoSparteInfo("Wassersport-Kasko", BT_ST_RisikoSparte.Kaskoversicherung_Segelruderboote); } }
    private static BT_RisikoSparteInfo Hausrat { get { return new BT_RisikoSparteInfo("Hausrat", BT_ST_RisikoSparte.Hausrat); } }
    private static BT_RisikoSparteInfo HaushaltGlas { get { return new BT_RisikoSparteInfo("Haushalt-Glas", BT_ST_RisikoSparte.HaushaltGlas); } }
    private static BT_RisikoSparteInfo Wohngebaeude { get { return new BT_RisikoSparteInfo("Wohngebäude", BT_ST_RisikoSparte.Wohngebaeude); } }
    private static BT_RisikoSparteInfo Rechtschutz { get { return new BT_RisikoSparteInfo("Rechtsschutz", BT_ST_RisikoSparte.Rechtschutz); } }
    private static BT_RisikoSparteInfo GebaeudeGlas { get { return new BT_RisikoSparteInfo("Gebäude-Glas", BT_ST_RisikoSparte.GebaeudeGlas); } }
    private static BT_RisikoSparteInfo RohbauFeuerschutz { get { return new BT_RisikoSparteInfo("Feuerschutzversicherung für Rohbauten", BT_ST_RisikoSparte.RohbauFeuerschutz); } }
    private static BT_RisikoSparteInfo Bauleistung { get { return new BT_RisikoSparteInfo("Bauleistung ", BT_ST_RisikoSparte.Bauleistung); } }
    private static BT_RisikoSparteInfo Reisegepaeck { get { return new BT_RisikoSparteInfo("Reisegepäck ", BT_ST_RisikoSparte.Reisegepaeck); } }
    private static BT_RisikoSparteInfo SchmuckPelz { get { return new BT_RisikoSparteInfo("Schmuck und Pelz", BT_ST_RisikoSparte.SchmuckPelz); } }
    private static BT_RisikoSparteInfo Musikinstrumente { get { return new BT_RisikoSparteInfo("Musikinstrumente ", BT_ST_RisikoSparte.Musikinstrumente); } }
    private static BT_RisikoSparteInfo PferdeTransport { get { return new BT_RisikoSparteInfo("Pferde-Transport", BT_ST_RisikoSparte.PferdeTransport); } }
    private static BT_RisikoSparteInfo Sportbootkasko { get { return new BT_RisikoSparteInfo("Sportbootkasko", BT_ST_RisikoSparte.Sportbootkasko); } }
    #endregion

    #region Konstruktor und Properties
    /// <summary>
    /// The enum member name becomes the key handed to the base class, e.g.
    /// BT_ST_RisikoSparte.Hausrat gives "Hausrat". That string, not the display text, is what
    /// Create(string) and FuelleBipro compare against Schluessel.
    /// </summary>
    private BT_RisikoSparteInfo(string text, BT_ST_RisikoSparte risikoSparte): base(text, risikoSparte.ToString()) { RisikoSparte = risikoSparte; }
    /// <summary>
    /// Has a public setter, but the key given to the base is fixed at construction. Changing this
    /// value later leaves Schluessel on the old name, while the Ist... checks and
    /// GetKompositVertrag follow the new one.
    /// </summary>
    public BT_ST_RisikoSparte RisikoSparte { get; set; }
    /// <summary>
    /// Lazy iterator: each enumeration runs the getters again and builds fresh objects, and nothing
    /// is cached between calls. Lookups scan it front to back, so the first entry with a matching
    /// key or enum value wins.
    /// </summary>
    private static IEnumerable<BT_RisikoSparteInfo> Alle
    {
      get
      {
        yield return KfzHaftpflicht;
        yield return KfzHaftpflichtTeilkasko;
        yield return KfzHaftpflichtVollkasko;
        yield return MopedHaftpflicht;
        yield return MopedHaftpflichtTeilkasko;
        yield return MopedHaftpflichtVollkasko;
        yield return MotorradHaftpflicht;
        yield return MotorradHaftpflichtTeilkasko;
        yield return MotorradHaftpflichtVollkasko;
        yield return OldtimerHaftpflicht;
        yield return OldtimerHaftpflichtTeilkasko;
        yield return OldtimerHaftpflichtVollkasko;

        yield return HaftpflichtPrivat;
        yield return HaftpflichtGewaesser;
        yield return HaftpflichtDienst;
        yield return HaftpflichtVermoegen;
        yield return HaftpflichtHausUndGrund;
        yield return HaftpflichtHundehalter;
        yield return HaftpflichtJagd;
        yield return HaftpflichtBau;
        yield return HaftpflichtWassersport;
        yield return HaftpflichtPferdehalter;
        yield return WassersportKasko;
        yield return Hausrat;
        yield return HaushaltGlas;
        yield return Wohngebaeude;
        // Second yield of the same entry as above; a lookup by key or enum stops at the earlier
        // position, so this one is never what Create returns.
        yield return HaftpflichtPferdehalter;
        yield return Rechtschutz;

        yield return GebaeudeGlas;
        yield return RohbauFeuerschutz;
        yield return Bauleistung;
        yield return Reisegepaeck;
        yield return SchmuckPelz;
        yield return Musikinstrumente;
        yield return PferdeTransport;
        yield return Sportbootkasko;
      }
    }
    #endregion

    #region Fuelle Vertrag und Partner mit Idnormalisierungen

    // Setzt die Risikosparte des Vertrags in den Analyse-Partnerdaten der Person bzw. legt einen passenden Vertrag an
    // oder ersetzt ihn durch einen Vertrag der zur Risikosparte gehörenden Klasse.
    public static void FuelleBipro(string risikoSparte, BT_Analyseparameter parameterliste)
    {
      BT_Person person = parameterliste.Person;
      BT_AnalysePartnerDaten partnerDaten = null;

      // A person is required, because the contract list lives in that person's partner data;
      // without one the method throws before touching the analysis.
      if (person != null)
      {
        partnerDaten = person.GetAnalysePartnerDaten();
      }
      else
      {
        throw new ArgumentNullException("person", "interner Fehler, RisikoSparteInfo.FülleBipro(..) benötigte gültige Bipro-Person");
      }

      // Looks the chosen string up by key; a string that matches no entry gives null, which steers
      // the branches below.
      BT_RisikoSparteInfo info = Create(risikoSparte);
      // The as-cast turns both a missing contract and a contract of another type into null, so
      // both take the paths for "no existing contract".
      BT_KompositVertrag alterVertrag = parameterliste.Vertrag as BT_KompositVertrag;
      // Hausrat and Wohngebaeude are tied to a property object in the analysis, so the contract is
      // rebuilt rather than retyped: the old contract and its property are removed, a new contract
      // of the matching class is added and a new property is created for it. Data held on the old
      // contract is not carried over.
      if (info != null && (info.IstWohngebaeude() || info.IstHausrat()))
      {
        partnerDaten.BestehenderVertrag.Remove(alterVertrag);
        // The property linked to the old contract is found through that contract object and
        // deleted by its GegenstandID; if none is found, nothing is deleted.
        var immobilie = parameterliste.Analyse.GetImmobilie(alterVertrag);
        if (immobilie != null) parameterliste.Analyse.LoescheGegenstand(immobilie.GegenstandID);

        // Compared by Schluessel because Hausrat returns a new object on each access, so reference
        // equality with info would be false.
        if (info.Schluessel == Hausrat.Schluessel)
        {
          alterVertrag = new BT_HausratVertrag { ArtID = BT_ST_RisikoSparte.Hausrat };
        }
        else if (info.Schluessel == Wohngebaeude.Schluessel)
        {
          alterVertrag = new BT_WohngebaeudeVertrag { ArtID = BT_ST_RisikoSparte.Wohngebaeude };
        }
        else if (Debugger.IsAttached) Debugger.Break();

        // Appended at the end of the list, so the former position of the contract is not kept
        // here, unlike the retyping branch below.
        partnerDaten.BestehenderVertrag.Add(alterVertrag);

        if (alterVertrag.ArtID == BT_ST_RisikoSparte.Hausrat ||
            alterVertrag.ArtID == BT_ST_RisikoSparte.Wohngebaeude)
        {
          // Creates the property object for the new contract, replacing the one deleted above.
          parameterliste.Analyse.LegeImmobilieAn(alterVertrag);
        }

      }
      else if (alterVertrag == null && info != null)
      {
        // No contract yet: GetKompositVertrag picks the class, e.g. key
        // "ErweiterteFamilien_undSingleHaftpflicht" gives a BT_PrivatHaftpflichtVertrag with that
        // ArtID, which is appended to the list.
        alterVertrag = info.GetKompositVertrag();
        partnerDaten.BestehenderVertrag.Add(alterVertrag);
      }
      else if (alterVertrag != null && info == null)
      {
        // An existing contract whose chosen key matches no entry keeps its class and data but
        // loses its risk line. When both contract and info are null, no branch runs and nothing
        // changes.
        alterVertrag.ArtID = null;
      }
      else if (alterVertrag != null)
      {
        // Both present: GetKompositVertrag builds a throwaway contract whose type names the wanted
        // class. Example: a plain BT_KompositVertrag set to Reisegepaeck, switched to key
        // "Rechtschutz", yields a BT_RechtschutzVertrag, so the types differ and the contract is
        // retyped.
        var vertrag = info.GetKompositVertrag();

        // oldvertrag und newVertrag sind verschiedene Klassen, aber die letzte ist von der ersten abgeleitet.
        if (vertrag.GetType() != alterVertrag.GetType())
        {
          // Ersetzen durch neue Klasse
          vertrag = (BT_KompositVertrag)alterVertrag.CloneBasisObjektInZielTyp(vertrag.GetType());
          // ArtID is set explicitly on the clone, so it carries the new line regardless of what
          // the copy took over from the old contract.
          vertrag.ArtID = info.RisikoSparte;
          // The old contract must already be in BestehenderVertrag for this index to be valid.
          // Replacing at the same index keeps the list order, e.g. a contract at index 2 is
          // swapped for its clone at index 2.
          int position = partnerDaten.BestehenderVertrag.IndexOf(alterVertrag);
          partnerDaten.BestehenderVertrag.RemoveAt(position);
          partnerDaten.BestehenderVertrag.Insert(position, vertrag);
        }
        else
        {
          // Same class: the existing object, and every reference to it, stays in place; only ArtID
          // changes, and the throwaway contract is dropped.
          alterVertrag.ArtID = info.RisikoSparte;
        }
      }
      
    }
    #endregion

    #region externe Listen
    /// <summary>
    /// A null contract gives null. Otherwise the contract's ArtID is matched against the catalogue,
    /// and a null or unlisted ArtID gives null as well.
    /// </summary>
    public static BT_RisikoSparteInfo Create(BT_KompositVertrag risikoVertrag)
    {
      if (risikoVertrag == null) return null;

      return Create(risikoVertrag.ArtID);
    }

    /// <summary>
    /// Matches the enum member name used as key, such as "Hausrat", not the display text "Hausrat"
    /// or "Wohngebäude".
    /// </summary>
    private static BT_RisikoSparteInfo Create(string text)
    {
      return Alle.FirstOrDefault(x => x.Schluessel == text);
    }

    private static BT_RisikoSparteInfo Create(BT_ST_RisikoSparte? risikoSparte)
    {
      if (!risikoSparte.HasValue) return null;

      return Alle.FirstOrDefault(x => x.RisikoSparte == risikoSparte.Value);
    }

    /// <summary>
    /// Offers the four vehicle kinds for the contract's kasko type. Teilkasko gives the four
    /// Teilkasko entries and Vollkasko the four Vollkasko ones; anything else, including a missing
    /// kasko type, gives the four liability-only entries. Each Wert is then replaced by the vehicle
    /// kind, so the values are "KFZ", "Moped", "Motorrad" and "Oldtimer" whatever the kasko type.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> ListeKfz(BT_KfzVertrag kfzVertrag)
    {
      var kaskoArtInfo = BT_KaskoArtInfo.GetKaskoArtInfo(kfzVertrag);

      if (kaskoArtInfo != null && kaskoArtInfo.Schluessel == BT_KaskoArtInfo.Teilkasko.Schluessel)
      {
        return new List<BT_AuswahlEintrag<string>>() { KfzHaftpflichtTeilkasko.AuswahlEintragOhneKasko(), MopedHaftpflichtTeilkasko.AuswahlEintragOhneKasko(), MotorradHaftpflichtTeilkasko.AuswahlEintragOhneKasko(), OldtimerHaftpflichtTeilkasko.AuswahlEintragOhneKasko() };
      }
      else if (kaskoArtInfo != null && kaskoArtInfo.Schluessel == BT_KaskoArtInfo.Vollkasko.Schluessel)
      {
        return new List<BT_AuswahlEintrag<string>>() { KfzHaftpflichtVollkasko.AuswahlEintragOhneKasko(), MopedHaftpflichtVollkasko.AuswahlEintragOhneKasko(), MotorradHaftpflichtVollkasko.AuswahlEintragOhneKasko(), OldtimerHaftpflichtVollkasko.AuswahlEintragOhneKasko() };
      }
      else
      {
        return new List<BT_AuswahlEintrag<string>>() { KfzHaftpflicht.AuswahlEintragOhneKasko(), MopedHaftpflicht.AuswahlEintragOhneKasko(), MotorradHaftpflicht.AuswahlEintragOhneKasko(), OldtimerHaftpflicht.AuswahlEintragOhneKasko() };
      }
    }

    /// <summary>
    /// Ten liability entries; this order, not the order in Alle, is the order the selection shows.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> ListeHaftpflicht()
    {
      return new List<BT_AuswahlEintrag<string>>() { HaftpflichtPrivat.AuswahlEintrag(),  HaftpflichtHausUndGrund.AuswahlEintrag(), HaftpflichtGewaesser.AuswahlEintrag(), HaftpflichtBau.AuswahlEintrag(), HaftpflichtDienst.AuswahlEintrag(),
                                                     HaftpflichtVermoegen.AuswahlEintrag(), HaftpflichtHundehalter.AuswahlEintrag(), HaftpflichtPferdehalter.AuswahlEintrag(), HaftpflichtJagd.AuswahlEintrag(), HaftpflichtWassersport.AuswahlEintrag()};
    }

    /// <summary>
    /// The Hausrat group gives the two glass entries and Sonstiges the seven other property
    /// entries. A null or any other group returns an empty list, not null. Hausrat and Wohngebaeude
    /// themselves are in neither list.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> ListeHabUndGut(BT_GruppeRisikoSparte? gruppe)
    {
      List<BT_AuswahlEintrag<string>> listSparten = new List<BT_AuswahlEintrag<string>>();

      if (gruppe == BT_GruppeRisikoSparte.Hausrat)
      {
        listSparten.Add(HaushaltGlas.AuswahlEintrag());
        listSparten.Add(GebaeudeGlas.AuswahlEintrag());
      }
      else if (gruppe == BT_GruppeRisikoSparte.Sonstiges)
      {
        listSparten.Add(RohbauFeuerschutz.AuswahlEintrag());
        listSparten.Add(Bauleistung.AuswahlEintrag());
        listSparten.Add(Reisegepaeck.AuswahlEintrag());
        listSparten.Add(SchmuckPelz.AuswahlEintrag());
        listSparten.Add(Musikinstrumente.AuswahlEintrag());
        listSparten.Add(PferdeTransport.AuswahlEintrag());
        listSparten.Add(WassersportKasko.AuswahlEintrag());
      }

      return listSparten;
    }

    /// <summary>
    /// True gives the single Rechtsschutz entry, false the 26 vehicle, liability and home entries;
    /// the two sets do not overlap.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> Liste(bool istRechtschutz)
    {
      List<BT_AuswahlEintrag<string>> liste = new List<BT_AuswahlEintrag<string>>();

      if (istRechtschutz)
      {
        liste = ListeRechtschutz();
      }
      else
      {
        liste = ListeSachHaftpflichtVertrag();
      }

      return liste;
    }

    /// <summary>
    /// Vehicle entries are not passed through AuswahlEintragOhneKasko here, so each of the twelve
    /// keeps a separate entry per kasko variant.
    /// </summary>
    private static List<BT_AuswahlEintrag<string>> ListeSachHaftpflichtVertrag()
    {
      return new List<BT_AuswahlEintrag<string>>() { KfzHaftpflicht.AuswahlEintrag(), KfzHaftpflichtTeilkasko.AuswahlEintrag(), KfzHaftpflichtVollkasko.AuswahlEintrag(), 
                                                     MopedHaftpflicht.AuswahlEintrag(), MopedHaftpflichtTeilkasko.AuswahlEintrag(), MopedHaftpflichtVollkasko.AuswahlEintrag(),
                                                     MotorradHaftpflicht.AuswahlEintrag(), MotorradHaftpflichtTeilkasko.AuswahlEintrag(), MotorradHaftpflichtVollkasko.AuswahlEintrag(),
                                                     OldtimerHaftpflicht.AuswahlEintrag(), OldtimerHaftpflichtTeilkasko.AuswahlEintrag(), OldtimerHaftpflichtVollkasko.AuswahlEintrag(),
                                                     
                                                     HaftpflichtPrivat.AuswahlEintrag(), HaftpflichtGewaesser.AuswahlEintrag(), HaftpflichtDienst.AuswahlEintrag(),
                                                     HaftpflichtVermoegen.AuswahlEintrag(), HaftpflichtHausUndGrund.AuswahlEintrag(), HaftpflichtHundehalter.AuswahlEintrag(),
                                                     HaftpflichtJagd.AuswahlEintrag(), HaftpflichtBau.AuswahlEintrag(), HaftpflichtWassersport.AuswahlEintrag(), WassersportKasko.AuswahlEintrag(), 
                                                     Hausrat.AuswahlEintrag(), HaushaltGlas.AuswahlEintrag(), Wohngebaeude.AuswahlEintrag(), HaftpflichtPferdehalter.AuswahlEintrag()};
    }

    private static List<BT_AuswahlEintrag<string>> ListeRechtschutz()
    {
      return new List<BT_AuswahlEintrag<string>>() { Rechtschutz.AuswahlEintrag() };
    }

    /// <summary>
    /// Sets Wert to the vehicle kind, so the kasko variants of one vehicle carry the same value;
    /// e.g. KfzHaftpflichtTeilkasko and KfzHaftpflichtVollkasko both give "KFZ". For non-vehicle
    /// lines Wert stays as AuswahlEintrag set it.
    /// </summary>
    private BT_AuswahlEintrag<string> AuswahlEintragOhneKasko()
    {
      BT_AuswahlEintrag<string> eintrag = this.AuswahlEintrag();

      if (IstPkw())
      {
        eintrag.Wert = "KFZ";
      }
      else if (IstMoped())
      {
        eintrag.Wert = "Moped";
      }
      else if (IstMotorrad())
      {
        eintrag.Wert = "Motorrad";
      }
      else if (IstOldtimer())
      {
        eintrag.Wert = "Oldtimer";
      }

      return eintrag;
    }

    /// <summary>
    /// Chooses the contract class from RisikoSparte, checked in this order: vehicle, Wohngebaeude,
    /// Hausrat, legal protection, private liability, and otherwise a plain BT_KompositVertrag.
    /// Every path returns a new object with ArtID set; e.g. Reisegepaeck falls through to
    /// BT_KompositVertrag. FuelleBipro compares the result's type with the current contract's type
    /// to decide whether to retype it.
    /// </summary>
    public BT_KompositVertrag GetKompositVertrag()
    {
      if (IstKfz())
      {
        return new BT_KfzVertrag() { ArtID = RisikoSparte };
      }
      else if (IstWohngebaeude())
      {
        BT_WohngebaeudeVertrag vertrag = new BT_WohngebaeudeVertrag();
        vertrag.ArtID = RisikoSparte;
        return vertrag;
      }
      else if (IstHausrat())
      {
        return new BT_HausratVertrag() { ArtID = RisikoSparte };
      }
      else if (IstRechtschutz())
      {
        return new BT_RechtschutzVertrag() { ArtID = RisikoSparte };
      }
      else if (IstPrivatHaftpflicht())
      {
        return new BT_PrivatHaftpflichtVertrag() { ArtID = RisikoSparte };
      }
      else
      {
        return new BT_KompositVertrag() { ArtID = RisikoSparte };
      }
    }
    
    /// <summary>
    /// True for any of the twelve vehicle values, three per vehicle kind: liability only, Teilkasko
    /// and Vollkasko.
    /// </summary>
    private bool IstKfz()
    {
      if (IstPkw() || IstMoped() || IstMotorrad() || IstOldtimer())
      {
        return true;
      }
      
      return false;
    }

    private bool IstPkw()
    {
      if (RisikoSparte == BT_ST_RisikoSparte.KFZHaftpflicht ||
          RisikoSparte == BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko ||
          RisikoSparte == BT_ST_RisikoSparte.KFZHaftpflichtVollkasko)
      {
        return true;
      }

      return false;
    }

    private bool IstMoped()
    {
      if (RisikoSparte == BT_ST_RisikoSparte.MopedHaftpflicht ||
          RisikoSparte == BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko ||
          RisikoSparte == BT_ST_RisikoSparte.MopedHaftpflichtVollkasko)
      {
        return true;
      }

      return false;
    }

    private bool IstMotorrad()
    {
      if (RisikoSparte == BT_ST_RisikoSparte.MotorradHaftpflicht ||
          RisikoSparte == BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko ||
          RisikoSparte == BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko)
      {
        return true;
      }

      return false;
    }

    private bool IstOldtimer()
    {
      if (RisikoSparte == BT_ST_RisikoSparte.OldtimerHaftpflicht ||
          RisikoSparte == BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko ||
          RisikoSparte == BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko)
      {
        return true;
      }

      return false;
    }

    private bool IstWohngebaeude()
    {
      return RisikoSparte == BT_ST_RisikoSparte.Wohngebaeude;
    }

    private bool IstHausrat()
    {
      return RisikoSparte == BT_ST_RisikoSparte.Hausrat;
    }

    /// <summary>
    /// Also accepts three vehicle-related legal protection values that none of the predefined
    /// entries carries; they apply only when RisikoSparte is set through its public setter.
    /// </summary>
    private bool IstRechtschutz()
    {
      if (RisikoSparte == BT_ST_RisikoSparte.Rechtschutz ||
          RisikoSparte == BT_ST_RisikoSparte.MotorradRechtsschutz || 
          RisikoSparte == BT_ST_RisikoSparte.KFZ_Rechtsschutz ||
          RisikoSparte == BT_ST_RisikoSparte.premium_KFZ_Rechtsschutz)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Only the family and single liability value counts, which is the line behind
    /// HaftpflichtPrivat; the other liability lines fall through to BT_KompositVertrag in
    /// GetKompositVertrag.
    /// </summary>
    private bool IstPrivatHaftpflicht()
    {
      return RisikoSparte == BT_ST_RisikoSparte.ErweiterteFamilien_undSingleHaftpflicht;
    }
    #endregion
        
  }
}

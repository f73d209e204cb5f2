/*
 * Defines a fixed catalogue of death-benefit options for a BT_Rente main insurance. Each entry
 * pairs a display text with the product attributes and tariff level (Stufe) it stands for. Lookups
 * run both ways: from a selection key to an entry (Create with a key, CreateStufe, FuelleBipro),
 * and from a product's stored attributes and Tarifstufe back to an entry (the Create overloads
 * that take a product, which test each candidate with Equals). FuelleBipro writes an entry's
 * attributes and Tarifstufe into the product, and those are the values Equals reads back. The
 * Liste methods decide from product line, insurance kind and tariff level which entries are
 * offered for selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
   /// <summary>
   /// Struktur-Element zur Höhe der Todesfallleistung
   /// </summary>
   public class BT_HoeheTodesfallLeistungInfo : BT_ProduktAttributInfo
   {
      /// <summary>
      /// ProduktAttribute is what Equals and the attribute filling check against.
      /// ElementarProduktTyp must be the product's exact runtime type, and every entry below uses
      /// typeof(BT_Rente).
      /// </summary>
      private BT_HoeheTodesfallLeistungInfo(string _text, IEnumerable<BT_ST_Produktattribut> _produktAttribute, Type _elementarProduktTyp, int? _stufe)
         : base(_text, _produktAttribute, null)
      {
         ProduktAttribute = _produktAttribute;
         ElementarProduktTyp = _elementarProduktTyp;
         Stufe = _stufe;
      }

      /// <summary>
      /// Compared with GetType() in Equals, so a product whose type derives from this one does not
      /// match.
      /// </summary>
      public Type ElementarProduktTyp { get; set; }

      /// <summary>
      /// Written to and compared with BT_Elementarprodukt.Tarifstufe. Values repeat across groups
      /// (10, 60 and 100 each occur more than once), so Stufe alone does not identify an entry.
      /// </summary>
      public int? Stufe { get; set; }

      #region Todesfallleistung und Todesfallschutz

      /// <summary>
      /// Each property builds a new instance with a new attribute array on every read, so two reads
      /// are never the same reference. Entries are compared by Schluessel or through Equals.
      /// </summary>
      public static BT_HoeheTodesfallLeistungInfo TodesfallLeistungSteigend10
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("10 (steigende Todesfallleistung 10 bis 100 %)", 
               new [] {BT_ST_Produktattribut.SchutzungBetrieb}, typeof(BT_Rente), 10);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallLeistungSteigend60
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("60 (steigende Todesfallleistung 60 bis 100 %)", 
               new[] { BT_ST_Produktattribut.SchutzungBetrieb }, typeof(BT_Rente), 60);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallLeistungGleichbleibend100
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("100 (gleichbleibende Todesfallleistung 100 %)", 
               new[] { BT_ST_Produktattribut.SchutzungBetrieb }, typeof(BT_Rente), 100);
         }
      }
      
      /// <summary>
      /// Unlike the three entries above, which carry SchutzungBetrieb, this one carries
      /// SchutzungFallend.
      /// </summary>
      public static BT_HoeheTodesfallLeistungInfo TodesfallLeistungFallend190
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("190 (fallende Todesfallleistung 190 bis 100 %)", 
               new[] { BT_ST_Produktattribut.SchutzungFallend }, typeof(BT_Rente), 190);
         }
      }
      
      /// <summary>
      /// The four TodesfallSchutz entries carry only TodesfallSchutzungKapital, and their Stufe
      /// equals the percentage in the text, e.g. 10 for 10 %.
      /// </summary>
      public static BT_HoeheTodesfallLeistungInfo TodesfallSchutz10
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("10 % der Beitragssumme", 
               new[] { BT_ST_Produktattribut.TodesfallSchutzungKapital }, typeof(BT_Rente), 10);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSchutz60
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("60 % der Beitragssumme", 
               new[] { BT_ST_Produktattribut.TodesfallSchutzungKapital }, typeof(BT_Rente), 60);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSchutz100
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("100 % der Beitragssumme", 
               new[] { BT_ST_Produktattribut.TodesfallSchutzungKapital }, typeof(BT_Rente), 100);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSchutz150
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("150 % der Beitragssumme", 
               new[] { BT_ST_Produktattribut.TodesfallSchutzungKapital }, typeof(BT_Rente), 150);
         }
      }
      #endregion

      #region Todesfallsumme
      /// <summary>
      /// Each Todesfallsumme entry adds FinanzielleAbsicherung to TodesfallSchutzungKapital. The
      /// percentage in the text is 10000 divided by Stufe: Stufe 20 gives 500,00 %, Stufe 40 gives
      /// 250,00 % and Stufe 160 gives 62,50 %.
      /// </summary>
      public static BT_HoeheTodesfallLeistungInfo TodesfallSumme20
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("20 (Todesfallsumme 500,00 % der Kapitalabfindung)", new[]
            {
               BT_ST_Produktattribut.FinanzielleAbsicherung,
               BT_ST_Produktattribut.TodesfallSchutzungKapital
            }, typeof(BT_Rente), 20);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSumme40
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("40 (Todesfallsumme 250,00 % der Kapitalabfindung)", new[]
            {
               BT_ST_Produktattribut.FinanzielleAbsicherung,
               BT_ST_Produktattribut.TodesfallSchutzungKapital
            }, typeof(BT_Rente), 40);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSumme60
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("60 (Todesfallsumme 166,67 % der Kapitalabfindung)", new[]
            {
               BT_ST_Produktattribut.FinanzielleAbsicherung,
               BT_ST_Produktattribut.TodesfallSchutzungKapital
            }, typeof(BT_Rente), 60);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSumme80
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("80 (Todesfallsumme 125,00 % der Kapitalabfindung)", new[]
            {
               BT_ST_Produktattribut.FinanzielleAbsicherung,
               BT_ST_Produktattribut.TodesfallSchutzungKapital
            }, typeof(BT_Rente), 80);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSumme100
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("100 (Todesfallsumme 100,00 % der Kapitalabfindung)", new[]
            {
               BT_ST_Produktattribut.FinanzielleAbsicherung,
               BT_ST_Produktattribut.TodesfallSchutzungKapital
            }, typeof(BT_Rente), 100);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSumme120
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("120 (Todesfallsumme 83,33 % der Kapitalabfindung)", new[]
            {
               BT_ST_Produktattribut.FinanzielleAbsicherung,
               BT_ST_Produktattribut.TodesfallSchutzungKapital
            }, typeof(BT_Rente), 120);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSumme140
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("140 (Todesfallsumme 71,43 % der Kapitalabfindung)", new[]
            {
               BT_ST_Produktattribut.FinanzielleAbsicherung,
               BT_ST_Produktattribut.TodesfallSchutzungKapital
            }, typeof(BT_Rente), 140);
         }
      }

      public static BT_HoeheTodesfallLeistungInfo TodesfallSumme160
      {
         get
         {
            return new BT_HoeheTodesfallLeistungInfo("160 (Todesfallsumme 62,50 % der Kapitalabfindung)", new[]
            {
               BT_ST_Produktattribut.FinanzielleAbsicherung,
               BT_ST_Produktattribut.TodesfallSchutzungKapital
            }, typeof(BT_Rente), 160);
         }
      }

      #endregion



      #region Suche

      /// <summary>
      /// This is the candidate set for key lookups, Equals and attribute filling. A null product
      /// yields nothing. A BieneMaja product yields only the four TodesfallSchutz entries, so
      /// Todesfallleistung and Todesfallsumme keys cannot be found for it. Any other product gets
      /// all sixteen entries in group order, and callers using FirstOrDefault take the first match
      /// in that order. Each enumeration creates fresh instances.
      /// </summary>
      public static IEnumerable<BT_HoeheTodesfallLeistungInfo> Alle(BT_Elementarprodukt _elementarProdukt)
      {
         if (_elementarProdukt == null)
         {
            yield break;
         }

         if (_elementarProdukt.IstBieneMaja())
         {
            yield return TodesfallSchutz10;
            yield return TodesfallSchutz60;
            yield return TodesfallSchutz100;
            yield return TodesfallSchutz150;
            yield break;
         }

         yield return TodesfallLeistungSteigend10;
         yield return TodesfallLeistungSteigend60;
         yield return TodesfallLeistungGleichbleibend100;
         yield return TodesfallLeistungFallend190;

         yield return TodesfallSchutz10;
         yield return TodesfallSchutz60;
         yield return TodesfallSchutz100;
         yield return TodesfallSchutz150;

         yield return TodesfallSumme20;
         yield return TodesfallSumme40;
         yield return TodesfallSumme60;
         yield return TodesfallSumme80;
         yield return TodesfallSumme100;
         yield return TodesfallSumme120;
         yield return TodesfallSumme140;
         yield return TodesfallSumme160;
      }

      /// <summary>
      /// Yields the eight Todesfallsumme entries in ascending Stufe. No product is involved in
      /// choosing them.
      /// </summary>
      public static IEnumerable<BT_HoeheTodesfallLeistungInfo> AlleStufeTodesfallsumme()
      {
         yield return TodesfallSumme20;
         yield return TodesfallSumme40;
         yield return TodesfallSumme60;
         yield return TodesfallSumme80;
         yield return TodesfallSumme100;
         yield return TodesfallSumme120;
         yield return TodesfallSumme140;
         yield return TodesfallSumme160;

      }

      /// <summary>
      /// Yields the four Todesfallleistung entries followed by the four TodesfallSchutz entries,
      /// the same eight for every product. Alle, by contrast, narrows a BieneMaja product to the
      /// TodesfallSchutz group.
      /// </summary>
      public static IEnumerable<BT_HoeheTodesfallLeistungInfo> AlleHoeheTodesfallleistung(BT_Elementarprodukt _elementarProdukt)
      {
         yield return TodesfallLeistungSteigend10;
         yield return TodesfallLeistungSteigend60;
         yield return TodesfallLeistungGleichbleibend100;
         yield return TodesfallLeistungFallend190;

         yield return TodesfallSchutz10;
         yield return TodesfallSchutz60;
         yield return TodesfallSchutz100;
         yield return TodesfallSchutz150;
      }

      /// <summary>
      /// Builds the union of attributes over Alle, skipping entries whose list is null and dropping
      /// duplicates. For a non-BieneMaja product this gives SchutzungBetrieb, SchutzungFallend,
      /// TodesfallSchutzungKapital and FinanzielleAbsicherung. A BieneMaja product gives only
      /// TodesfallSchutzungKapital, and a null product gives nothing.
      /// </summary>
      public static IEnumerable<BT_ST_Produktattribut> AlleProduktAttribute(BT_Elementarprodukt _elementarProdukt)
      {
         return Alle(_elementarProdukt).Where(_info=> _info.ProduktAttribute != null)
            .SelectMany(_info=> _info.ProduktAttribute)
            .Distinct();
      }

      #endregion

      /// <summary>
      /// Matches this entry against a product's stored state. Three conditions must all hold: the
      /// product has every attribute of this entry, it has none of the attributes
      /// NichtGewaehlteProduktAttribute derives from the product's full candidate set, and
      /// Tarifstufe equals Stufe (two nulls compare equal under nullable lifting). Example: a
      /// product carrying only TodesfallSchutzungKapital at Tarifstufe 60 fails TodesfallSumme60 at
      /// the first check, because FinanzielleAbsicherung is missing.
      /// </summary>
      public bool Equals(BT_Elementarprodukt _elementarProdukt)
      {
         if (_elementarProdukt == null)
         {
            return false;
         }

         // GetType gives the exact runtime type, so a product whose type derives from BT_Rente is
         // rejected here.
         if (_elementarProdukt.GetType() != ElementarProduktTyp)
         {
            return false;
         }

         if ( _elementarProdukt.HatAlleProduktAttribute(ProduktAttribute)
            && _elementarProdukt.HatKeinProduktAttribut(NichtGewaehlteProduktAttribute(Alle(_elementarProdukt)))
            && _elementarProdukt.Tarifstufe == Stufe)
         {
            return true;
         }
         return false;
      }

      /// <summary>
      /// Throws for a null product. A null, empty or whitespace-only key returns null without
      /// searching.
      /// </summary>
      public static BT_HoeheTodesfallLeistungInfo Create(BT_Elementarprodukt _elementarProdukt, string _tarifSchluessel)
      {
         if (_elementarProdukt == null)
         {
            throw new NullReferenceException("Create benötigt eine gültige HV");
         }

         if (String.IsNullOrWhiteSpace(_tarifSchluessel))
         {
            return null;
         }
         // String == is an ordinal, case-sensitive comparison. The first entry of Alle with an
         // equal Schluessel wins.
         return Alle(_elementarProdukt).FirstOrDefault(_info => _info.Schluessel == _tarifSchluessel);
      }

      /// <summary>
      /// Reverse lookup: finds which entry the main insurance's current attributes and Tarifstufe
      /// describe, or returns null when none fits. It throws NullReferenceException when the
      /// product or its main insurance is null.
      /// </summary>
      public static BT_HoeheTodesfallLeistungInfo Create(BT_Produkt _lebenProdukt)
      {
         if (_lebenProdukt == null)
         {
            throw new NullReferenceException("CreateStufeTodesfallsumme benötigt eine gültiges LebenProdukt");
         }

         BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
         if (hv == null)
         {
            throw new NullReferenceException("CreateStufeTodesfallsumme benötigt eine gültige HV");
         }

         // Order matters here: the first entry of Alle that Equals accepts is returned.
         return Alle(hv).FirstOrDefault(_info => _info.Equals(hv));
      }

      /// <summary>
      /// Runs the same reverse lookup over the Todesfallsumme group only. A product set to a
      /// Todesfallleistung or TodesfallSchutz entry therefore gives null here.
      /// </summary>
      public static BT_HoeheTodesfallLeistungInfo CreateStufeTodesfallsumme(BT_Produkt _lebenProdukt)
      {
         if (_lebenProdukt == null)
         {
            throw new NullReferenceException("CreateStufeTodesfallsumme benötigt eine gültiges LebenProdukt");
         }

         BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
         if (hv == null)
         {
            throw new NullReferenceException("CreateStufeTodesfallsumme benötigt eine gültige HV");
         }

         return AlleStufeTodesfallsumme().FirstOrDefault(_info => _info.Equals(hv));
      }

      /// <summary>
      /// Runs the same reverse lookup over the Todesfallleistung and TodesfallSchutz entries. A
      /// product set to a Todesfallsumme entry gives null.
      /// </summary>
      public static BT_HoeheTodesfallLeistungInfo CreateTodesfallleistung(BT_Produkt _lebenProdukt)
      {
         if (_lebenProdukt == null)
         {
            throw new NullReferenceException("CreateTodesfallleistung benötigt eine gültiges LebenProdukt");
         }

         BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
         if (hv == null)
         {
            throw new NullReferenceException("CreateTodesfallleistung benötigt eine gültige HV");
         }

         return AlleHoeheTodesfallleistung(hv).FirstOrDefault(_info => _info.Equals(hv));
      }

      /// <summary>
      /// Maps a selection entry to its Stufe through its key, giving null when no entry of Alle has
      /// that key. _auswahlEintrag must be non-null whenever Alle yields anything, because its
      /// Schluessel is read inside the predicate.
      /// </summary>
      public static int? CreateStufe(BT_Elementarprodukt _elementarProdukt, BT_AuswahlEintrag<string> _auswahlEintrag)
      {
         if (_elementarProdukt == null)
         {
            throw new NullReferenceException("CreateStufe benötigt ein gültiges Elementarprodukt");
         }

         BT_HoeheTodesfallLeistungInfo toList;
         toList = Alle(_elementarProdukt).FirstOrDefault(_alle => _alle.Schluessel == _auswahlEintrag.Schluessel);
         return toList == null ? null : toList.Stufe;
      }
      #region Bipro

      /// <summary>
      /// Resets the death-benefit choice: Tarifstufe becomes null and FinanzielleAbsicherung is
      /// removed if present. No other attribute is touched here.
      /// </summary>
      private static void LoescheHoeheTodesfallLeistung(BT_Elementarprodukt _elementarProdukt)
      {
         if (_elementarProdukt == null)
         {
            throw new NullReferenceException("LoescheHoeheTodesfallLeistung benötigt ein gültiges Elementarprodukt");
         }
         _elementarProdukt.Tarifstufe = null;
         if (_elementarProdukt.Produktattribut.Contains(BT_ST_Produktattribut.FinanzielleAbsicherung))
         {
            _elementarProdukt.Produktattribut.Remove(BT_ST_Produktattribut.FinanzielleAbsicherung);
         }
      }

      /// <summary>
      /// A null or empty key clears the choice right away.
      /// </summary>
      public static void FuelleBipro(string _auswahlSchlüssel, BT_Elementarprodukt _elementarProdukt)
      {
         if (_elementarProdukt == null)
         {
            throw new NullReferenceException("FuelleBipro benötigt ein gültiges Elementarprodukt");
         }

         if (string.IsNullOrEmpty(_auswahlSchlüssel))
         {
            LoescheHoeheTodesfallLeistung(_elementarProdukt);
            return;
         }

         // Create rejects a whitespace-only key and unknown keys by returning null, so those cases
         // also end in clearing.
         BT_HoeheTodesfallLeistungInfo hoeheTotalesfallLeistungInfo = Create(_elementarProdukt, _auswahlSchlüssel);

         if (hoeheTotalesfallLeistungInfo == null)
         {
            LoescheHoeheTodesfallLeistung(_elementarProdukt);
            return;
         }

         // The base fills the product's attributes for this entry, given Alle as the candidate
         // set. Tarifstufe is then set to the entry's Stufe. These are the two things Equals
         // checks later. Example: the key of TodesfallSumme40 on a non-BieneMaja product ends with
         // Tarifstufe 40.
         hoeheTotalesfallLeistungInfo
            .FuelleBiproProduktAttribut(Alle(_elementarProdukt), _elementarProdukt);

         _elementarProdukt.Tarifstufe = hoeheTotalesfallLeistungInfo.Stufe;
      }
      #endregion

      #region Liste

      /// <summary>
      /// Liefert eine Liste der auszuwählenden Todesfallschutze.
      /// </summary>
      public static IEnumerable<BT_AuswahlEintrag<string>> ListeFuerBieneMaja(BT_Elementarprodukt _hv, IBT_Benutzer _aktuellerBenutzer)
      {
      #region JuniorSchutz

         // IstJuniorSchutzBriefOhneVersorger with a single premium (IstEinmalbeitrag): nothing is
         // offered.
         if (_hv.IstJuniorSchutzBriefOhneVersorger())
         {
            if (_hv.IstEinmalbeitrag())
            {
               yield break;
            }
         }

         // For both junior variants the list grows step by step. 10 % is always offered, and a
         // non-null user stops the list right after it. The IstJuniorSchutzBriefEinVersorger
         // variant stops after 60 %. Only the other variant reaches 100 %, and 150 % only without
         // a Sicherungskonzept. Example: no provider, regular premium, no user and no
         // Sicherungskonzept give 10, 60, 100 and 150. Any other product yields nothing.
         if (_hv.IstJuniorSchutzBriefOhneVersorger() || _hv.IstJuniorSchutzBriefEinVersorger())
         {
            yield return TodesfallSchutz10.AuswahlEintrag();
            if (_aktuellerBenutzer != null)
            {
               yield break;
            }
            yield return TodesfallSchutz60.AuswahlEintrag();
            if (!_hv.IstJuniorSchutzBriefOhneVersorger())
            {
               yield break;
            }
            yield return TodesfallSchutz100.AuswahlEintrag();
            if (!_hv.HatSicherungskonzept())
            {
               yield return TodesfallSchutz150.AuswahlEintrag();
            }
            yield break;
         }
      #endregion
      }

      /// <summary>
      /// Liefert eine Liste der auszuwählenden TodesfallLeistungen.
      /// </summary>
      public static IEnumerable<BT_AuswahlEintrag<string>> ListeHoeheTodesfallLeistung(BT_Produkt _lebenProdukt, IBT_Benutzer _aktuellerBenutzer)
      {
         // As an iterator method, these null checks throw only when enumeration starts, not when
         // the method is called.
         if (_lebenProdukt == null)
         {
            throw new NullReferenceException("ListeHoeheTodesfallLeistung benötigt eine gültiges LebenProdukt");
         }
         BT_Elementarprodukt _hv = _lebenProdukt.GetHauptVersicherung();
         if (_hv == null)
         {
            throw new NullReferenceException("ListeHoeheTodesfallLeistung benötigt eine gültige HV");
         }

         // Each Create may return null. A null Todesfallschutz leaves the flag false, and then
         // nothing is offered at all. A null product line or Todesfallleistung matters only
         // outside BieneMaja.
         BT_ProduktlinieInfo produktlinie = BT_ProduktlinieInfo.Create(_lebenProdukt);
         BT_TodesfallschutzInfo todesfallschutz = BT_TodesfallschutzInfo.Create(_hv);
         BT_TodesfallLeistungInfo todesfallLeistung = BT_TodesfallLeistungInfo.Create(_hv);

         bool hatPflichtTodesfallleistungUndRentengarantiezeit = false;
         if (todesfallschutz != null)
         {
            hatPflichtTodesfallleistungUndRentengarantiezeit =
               todesfallschutz.Schluessel == BT_TodesfallschutzInfo.TodesfallleistungUndRentengarantiezeit.Schluessel;
         }

         // BieneMaja is offered something only when the Todesfallschutz choice is
         // TodesfallleistungUndRentengarantiezeit. It then gets 10 and 60 %, plus 100 and 150 %
         // unless IstJuniorSchutzBriefEinVersorger.
         if (_hv.IstBieneMaja())
         {
            if (!hatPflichtTodesfallleistungUndRentengarantiezeit)
            {
               yield break;
            }
            yield return TodesfallSchutz10.AuswahlEintrag();
            yield return TodesfallSchutz60.AuswahlEintrag(); 
            if (_hv.IstJuniorSchutzBriefEinVersorger())
            {
               yield break;
            }
            yield return TodesfallSchutz100.AuswahlEintrag();
            yield return TodesfallSchutz150.AuswahlEintrag();
            yield break;
         }
         if (produktlinie != null && todesfallLeistung != null)
         {
            // Rising or falling Todesfallleistung: KonventionellPrivatRente offers all four
            // Todesfallleistung entries, KonzeptRentePrivatRente offers all but Steigend60, and
            // any other product line offers nothing. In every product line this case ends here.
            if (hatPflichtTodesfallleistungUndRentengarantiezeit)
            {
               if (todesfallLeistung.Schluessel == BT_TodesfallLeistungInfo.Steigend.Schluessel ||
                   todesfallLeistung.Schluessel == BT_TodesfallLeistungInfo.Fallend.Schluessel)
               {
                  if (produktlinie.Schluessel == BT_ProduktlinieInfo.KonventionellPrivatRente.Schluessel)
                  {
                     yield return TodesfallLeistungSteigend10.AuswahlEintrag();
                     yield return TodesfallLeistungSteigend60.AuswahlEintrag();
                     yield return TodesfallLeistungGleichbleibend100.AuswahlEintrag();
                     yield return TodesfallLeistungFallend190.AuswahlEintrag();
                     yield break;
                  }
                  if (produktlinie.Schluessel == BT_ProduktlinieInfo.KonzeptRentePrivatRente.Schluessel)
                  {
                     yield return TodesfallLeistungSteigend10.AuswahlEintrag();
                     yield return TodesfallLeistungGleichbleibend100.AuswahlEintrag();
                     yield return TodesfallLeistungFallend190.AuswahlEintrag();
                  }
                  yield break;
               }
            }
            // A constant Todesfallleistung in FondsgebundenPrivatRente offers the four
            // TodesfallSchutz percentages. Any combination not handled above yields an empty list.
            if (hatPflichtTodesfallleistungUndRentengarantiezeit &&
                todesfallLeistung.Schluessel == BT_TodesfallLeistungInfo.Gleichbleibend.Schluessel &&
                produktlinie.Schluessel == BT_ProduktlinieInfo.FondsgebundenPrivatRente.Schluessel)
            {
               yield return TodesfallSchutz10.AuswahlEintrag();
               yield return TodesfallSchutz60.AuswahlEintrag();
               yield return TodesfallSchutz100.AuswahlEintrag();
               yield return TodesfallSchutz150.AuswahlEintrag();
            }
         }
      }

      /// <summary>
      /// The rules below run in order and the first one that matches ends the list. A product
      /// meeting both the K3 rule and the NLV rule therefore gets the full K3 list. The null checks
      /// throw only when enumeration starts.
      /// </summary>
      public static IEnumerable<BT_AuswahlEintrag<string>> ListeStufeTodesfallSumme(BT_Produkt _produkt)
      {
         if (_produkt == null)
         {
            throw new NullReferenceException("ListeStufeTodesfallSumme benötigt eine gültiges LebenProdukt");
         }

         BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
         if (hv == null)
         {
            throw new NullReferenceException("ListeStufeTodesfallSumme benötigt eine gültige HV");
         }

         // The tariff-level info may be null, in which case istK3 is false.
         BT_TarifstufeInfo tarifstserveInfo = BT_TarifstufeInfo.Create(_produkt);

      #region NBL
         // NBL, not fund-linked, ComfortRente: only 100 is offered.
         if (_produkt.IstNbl() && !hv.IstFondsgebunden() && hv.IstComfortRente())
         {
            yield return TodesfallSumme100.AuswahlEintrag();
            yield break;
         }

         bool istK3 = tarifstserveInfo != null && tarifstserveInfo.Schluessel == BT_TarifstufeInfo.K3.Schluessel;

         // K3 with a conventional, constant-benefit ComfortRente that is not
         // IstSofortbeginnendeRente: all eight levels from 20 to 160.
         if (istK3 && hv.IstKonventionell() && hv.IstComfortRente() && hv.HatTodesfallleistungKonstant() && !hv.IstSofortbeginnendeRente())
         {
            yield return TodesfallSumme20.AuswahlEintrag();
            yield return TodesfallSumme40.AuswahlEintrag();
            yield return TodesfallSumme60.AuswahlEintrag();
            yield return TodesfallSumme80.AuswahlEintrag();
            yield return TodesfallSumme100.AuswahlEintrag();
            yield return TodesfallSumme120.AuswahlEintrag();
            yield return TodesfallSumme140.AuswahlEintrag();
            yield return TodesfallSumme160.AuswahlEintrag();
            yield break;
         }

         // NLV, conventional, constant Todesfallleistung: only 100 is offered.
         if (_produkt.IstNlv() && hv.IstKonventionell() && hv.HatTodesfallleistungKonstant())
         {
            yield return TodesfallSumme100.AuswahlEintrag();
            yield break;
         }
      #endregion
      #region Allgemein
         // General case: 20, 60, 100, 120 and 160 always, and 40, 80 and 140 only outside K3. So
         // K3 gets five levels here and any other tariff level gets all eight.
         yield return TodesfallSumme20.AuswahlEintrag();
         if (!istK3)
         {
            yield return TodesfallSumme40.AuswahlEintrag();
         }
         yield return TodesfallSumme60.AuswahlEintrag();
         if (!istK3)
         {
            yield return TodesfallSumme80.AuswahlEintrag();
         }
         yield return TodesfallSumme100.AuswahlEintrag();
         yield return TodesfallSumme120.AuswahlEintrag();
         if (!istK3)
         {
            yield return TodesfallSumme140.AuswahlEintrag();
         }
         yield return TodesfallSumme160.AuswahlEintrag();
      #endregion
      }
   
      #endregion
   }
}

/*
 * Splits an application into one new application per life product and per composite (SUH) product,
 * and adds each to the split response under its category. It also holds helpers that link life
 * products to a health bundle number, write an application as XML, rerun the ZentaTor risk check
 * for pure health applications, and map occupations to health-insurance occupations. Each split
 * clones the whole application and then removes every other sales product and product from the
 * clone. SetVerbundNr changes the source before the loop starts, so every clone carries the bundle
 * number.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Linq;


using System.Collections.Generic;
using System.Linq.Expressions;

using System.Transactions;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.ServiceModel.Activation;
using System.ServiceModel;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Komposit;

using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.BL.AntragKranken;
using BT_Antragspruefung = SYRIVO.Net.DM.Zendelio.Kranken.BT_Antragspruefung;
using BT_Pruefergebnis = SYRIVO.Net.DM.Zendelio.Kranken.BT_Pruefergebnis;

namespace SYRIVO.Service.RD.CalneDexSplitService
   {
   public partial class Service_SplitService : IService_SplitService
      {
      /// <summary>
      /// Produces one Life response item per life product, creating the response and its item list
      /// when they are missing. A null application adds nothing.
      /// </summary>
      private void SplitteLebenProdukteNeu(BT_Antrag _antrag, ref SplitResponse _splitResponse, List<KeyValuePair<string, string>> _verbundNrListeKranken)
         {
         if (_antrag == null)
            {
            return;
            }

         if (_splitResponse == null)
            {
            _splitResponse = new SplitResponse();
            }

         if (_splitResponse.InsuraceApplicationItems == null)
            {
            _splitResponse.InsuraceApplicationItems = new List<InsuranceApplicationItem>();
            }

         // SetVerbundNr also needs a health part, so a life-only application gets no bundle link
         // even when numbers are supplied.
         if (_antrag.HatLeben())
            {
            if (_verbundNrListeKranken != null &&
                _verbundNrListeKranken.Count > 0)
               {
               SetVerbundNr(_antrag, _verbundNrListeKranken);
               }
            }

         foreach (BT_Verkaufsprodukt vkp in _antrag.Verkaufsprodukt.Where(_vkp => _vkp.HatLebenProdukt()))
            {
            bool hatKranken = vkp.HatKrankenProdukt();
            if (vkp.HatLebenProdukt())
               {
               List<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt> lebenProdukte = vkp.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().ToList();
               // When a preferred product is set, only the life product whose ID, as a string,
               // equals it is split. If none matches, this sales product adds no item.
               if (!string.IsNullOrEmpty(_antrag.GewuenschtesKompassProdukt))
                  {
                  lebenProdukte.RemoveAll(_produkt => !string.Equals(Convert.ToString(_produkt.ID), _antrag.GewuenschtesKompassProdukt));
                  }
               foreach (SYRIVO.Net.DM.Bipro.Leben.BT_Produkt lebenProdukt in lebenProdukte)
                  {
                  // The clone is cut down step by step: to this sales product, then to its life
                  // products, then to those with the current ID. Life products that share one ID
                  // all remain.
                  BT_Antrag antragNeu = GetAntragClone(_antrag);
                  antragNeu.Verkaufsprodukt.RemoveAll(_vkp => _vkp != vkp);
                  BT_Verkaufsprodukt antragVkp = antragNeu.Verkaufsprodukt.FirstOrDefault();
                  antragVkp.Produkt.RemoveAll(_produkt => !(_produkt is SYRIVO.Net.DM.Bipro.Leben.BT_Produkt));

                  if (!string.IsNullOrEmpty(antragNeu.GewuenschtesKompassProdukt))
                     {
                     antragNeu.Verkaufsprodukt.FirstOrDefault().Produkt.RemoveAll(_produkt => _produkt.ID != lebenProdukt.ID);
                     }

                  antragVkp.Produkt.RemoveAll(_produkt => _produkt.ID != lebenProdukt.ID);

                  // The label comes from the source's first product name, which is cut before "
                  // mit" or else before "+". For example, "Vorsorge mit Pflege" becomes "Vorsorge
                  // (Kombi Leben/Kranken)", and a name with neither marker keeps its full text
                  // before the suffix.
                  if (hatKranken ||
                      (_verbundNrListeKranken != null && _verbundNrListeKranken.Count > 0))
                     {
                     if ((vkp.Produkt[0].Bezeichnung.IndexOf(" mit") > - 1))
                        {
                        antragNeu.Verkaufsprodukt[0].Bezeichnung = vkp.Produkt[0].Bezeichnung.Substring(0, vkp.Produkt[0].Bezeichnung.IndexOf(" mit")) + " (Kombi Leben/Kranken)";
                        }
                     else if ((vkp.Produkt[0].Bezeichnung.IndexOf("+") > -1))
                        {
                        antragNeu.Verkaufsprodukt[0].Bezeichnung = vkp.Produkt[0].Bezeichnung.Substring(0, vkp.Produkt[0].Bezeichnung.IndexOf("+")) + " (Kombi Leben/Kranken)";
                        }
                     else
                        {
                        antragNeu.Verkaufsprodukt[0].Bezeichnung = vkp.Produkt[0].Bezeichnung + " (Kombi Leben/Kranken)";
                        }

                     }
                  SchreibeNeuenAntragInResponse(antragNeu, ref _splitResponse, Category.Life, null);
                  }
               }
            }
         }

      /// <summary>
      /// Produces one Composite response item per SUH product of each sales product that has one.
      /// Null and empty input are handled as in the life split.
      /// </summary>
      private void SplitteKompositProdukteNeu(BT_Antrag _antrag, ref SplitResponse _splitResponse, List<KeyValuePair<string, string>> _verbundNrListeKranken)
         {
         if (_antrag == null)
            {
            return;
            }

         if (_splitResponse == null)
            {
            _splitResponse = new SplitResponse();
            }

         if (_splitResponse.InsuraceApplicationItems == null)
            {
            _splitResponse.InsuraceApplicationItems = new List<InsuranceApplicationItem>();
            }

         foreach (BT_Verkaufsprodukt vkp in _antrag.Verkaufsprodukt.Where(_vkp => _vkp.HatSUHProdukt()))
            {
            foreach (BT_SUHVersicherung suhProdukt in vkp.Produkt.OfType<BT_SUHVersicherung>())
               {
               BT_Antrag antragNeu = GetAntragClone(_antrag);
               antragNeu.Verkaufsprodukt.RemoveAll(_vkp => _vkp != vkp);
               // The filter is by ID only, so products of other types with the same ID stay in the
               // clone.
               antragNeu.Verkaufsprodukt.FirstOrDefault().Produkt.RemoveAll(_produkt => _produkt.ID != suhProdukt.ID);

               SchreibeNeuenAntragInResponse(antragNeu, ref _splitResponse, Category.Composite, null);
               }
            }
         }

      /// <summary>
      /// Does nothing unless the application has both life and health parts and at least one pair
      /// is given.
      /// </summary>
      private static void SetVerbundNr(BT_Antrag _antrag, List<KeyValuePair<string, string>> _verbundNrListeKranken)
         {
         if (_antrag == null ||
            !_antrag.HatKranken() || !_antrag.HatLeben() ||
            _verbundNrListeKranken == null ||
            _verbundNrListeKranken.Count == 0)
            {
            return;
            }

         foreach (SYRIVO.Net.DM.Bipro.Leben.BT_Produkt lebenProdukt in _antrag.GetLebenProdukte())
            {
            // Every life product gets the same bundle number, the Value of the first pair; later
            // pairs and all keys are not used.
            lebenProdukt.Verbundprodukt = new BT_Verbundprodukt { Sparte = BT_ST_Sparte.Krankenversicherung_020, Verbundnummer = _verbundNrListeKranken.FirstOrDefault().Value };
            }
         }

      /// <summary>
      /// Health applications are written through the health wrapper and all others through the life
      /// wrapper. The XML goes into memory and is parsed back as an XElement.
      /// </summary>
      private static XElement AntragToXElement(BT_Antrag _antrag)
         {
         MemoryStream ms = new MemoryStream();
         SYRIVO.Net.BL.Basis.BT_Basis antragClone;
         if (_antrag.HatKranken())
            {
            antragClone = new SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis(_antrag);
            }
         else
            {
            antragClone = new SYRIVO.Net.BL.LebenBasis.BT_LebenBasis(_antrag);
            }

         antragClone.XmlSchreiben(ms);
         // Rewinds the stream after writing; otherwise the reader would start at the end and find
         // no XML.
         ms.Position = 0;
         return XElement.Load(new StreamReader(ms, Encoding.UTF8));
         }

      /// <summary>
      /// Keeps the earlier check result when the rerun produces a different one, so both stay on
      /// the application.
      /// </summary>
      private void Risikopruefung(BT_Antrag _antrag)
         {
         bool hatElementeBekanntInZentaTor = _antrag.Verkaufsprodukt.Any(
                 _vkp =>
                 _vkp.Produkt.OfType<BT_KrankenProdukt>().Any(
                     _produkt => _produkt.HatAKE() || _produkt.HatAKF()));

         BT_TechnischeDaten userDataPortalType = GetTechnischeDaten(_antrag);
         bool isBKVPartner = userDataPortalType != null && (userDataPortalType.HatEintragMitSchluessel("ZentatorBkv") || userDataPortalType.HatEintragMitSchluessel("ZentatorBkvMustermann"));

         // The rerun happens only for pure health applications. It is skipped when a health
         // product has AKE or AKF, the portal data marks an ZentatorBkv partner, or any life or
         // composite part is present.
         if (!hatElementeBekanntInZentaTor && !isBKVPartner && !_antrag.HatLeben() && !_antrag.HatKomposit())
            {
            BT_Pruefergebnis pruefergebnisAlt = null;

            string strPruefergebnisVersionAlt = "";
            string strPruefergebnisTextAlt = "";

            // The old result is captured before RisikoPruefungZentaTor runs, so it can be compared
            // with the new one.
            IEnumerable<BT_Antragspruefung> antragspruefungAlt = (_antrag.Clone() as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>();
            if (antragspruefungAlt.Count() > 0 && antragspruefungAlt.FirstOrDefault().Pruefergebnis != null && antragspruefungAlt.FirstOrDefault().Pruefergebnis.Count > 0)
               {
               // Prefers the check of kind Risikopruefung and falls back to the first check. Only
               // the first result of that check is used.
               var rp = antragspruefungAlt.FirstOrDefault(_a => _a.ArtID == BT_ST_ArtAntragspruefung.Risikopruefung);
               if (rp == null)
                  {
                  rp = antragspruefungAlt.FirstOrDefault();
                  }

               var pe = rp.Pruefergebnis[0];

               pruefergebnisAlt = pe;

               strPruefergebnisVersionAlt = pe.Datenbankversion;
               if (!string.IsNullOrEmpty(pe.Ergebnistext))
                  {
                  // The result text is stored as Base64 of UTF-8 bytes. Input that is not valid
                  // Base64 makes Convert.FromBase64String throw a FormatException.
                  byte[] textBytes1 = Convert.FromBase64String(pe.Ergebnistext);
                  strPruefergebnisTextAlt = Encoding.UTF8.GetString(textBytes1);
                  }
               }

            BT_BLAntragKranken blk = new BT_BLAntragKranken(_antrag);
            blk.RisikoPruefungZentaTor();

            // This only changes the local parameter, so the caller's reference is not replaced.
            // The reads below use the rerun's data.
            _antrag = blk.Daten as BT_Antrag;

            string strPruefergebnisVersionNeu = "";
            string strPruefergebnisTextNeu = "";
            IEnumerable<BT_Antragspruefung> antragspruefungNeu = _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>();
            if (antragspruefungNeu.Count() > 0 && antragspruefungNeu.FirstOrDefault().Pruefergebnis != null && antragspruefungNeu.FirstOrDefault().Pruefergebnis.Count > 0)
               {
               var rp = antragspruefungNeu.FirstOrDefault(_a => _a.ArtID == BT_ST_ArtAntragspruefung.Risikopruefung);
               if (rp == null)
                  {
                  rp = antragspruefungNeu.FirstOrDefault();
                  }

               var pe = rp.Pruefergebnis[0];

               strPruefergebnisVersionNeu = pe.Datenbankversion;
               if (!string.IsNullOrEmpty(pe.Ergebnistext))
                  {
                  byte[] textBytes1 = Convert.FromBase64String(pe.Ergebnistext);
                  strPruefergebnisTextNeu = Encoding.UTF8.GetString(textBytes1);
                  }
               }

            // Both the version and the decoded text must differ. A new database version with the
            // same text appends nothing. The old result goes to the first check, which may not be
            // the one selected above.
            if (pruefergebnisAlt != null &&
                 strPruefergebnisVersionAlt != strPruefergebnisVersionNeu &&
                 strPruefergebnisTextAlt != strPruefergebnisTextNeu)
               {
               antragspruefungNeu.FirstOrDefault().Pruefergebnis.Add(pruefergebnisAlt);
               }
            }
         }

      /// <summary>
      /// Runs only for applications with both life and health parts. It sets KVBeruf for each
      /// person whose occupation text is not empty.
      /// </summary>
      private static void BelegeKVBeruf(BT_Antrag _antrag)
         {

         if (!_antrag.HatLeben() || !_antrag.HatKranken())
            {
            return;
            }

         foreach (BT_Person person in _antrag.Partnerliste().OfType<BT_Person>().Where(_p => _p.Berufstaetigkeit != null && !string.IsNullOrEmpty(_p.Berufstaetigkeit.Beruf)))
            {
            BT_Berufstaetigkeit beruf = person.Berufstaetigkeit;
            string strBeruf = beruf.Beruf;

            // "ohne Beruf" is mapped to fixed values without a search.
            if (strBeruf == "ohne Beruf")
               {
               beruf.KVBeruf = "Unbekannt";
               beruf.KVBerufsschluessel = "9991001";
               }
            else
               {
               List<string> berufsliste = SYRIVO.Net.BL.KrankenBasis.BT_BerufeSucheKV.EinfacheBerufesuche(strBeruf);

               // A single hit from the search is taken as is. Several hits or none lead to the
               // gendered fallback below.
               if (berufsliste != null && berufsliste.Count == 1)
                  {
                  //Suche nach eindeutigem Wert vor Betrachtung des Geschlechts
                  beruf.KVBeruf = berufsliste.FirstOrDefault();
                  }
               else if (strBeruf.Contains("frau") && strBeruf.Contains("mann"))
                  {
                  // Swaps the two words through a placeholder, because a direct replace would turn
                  // both into the same word. For example, "Bürokaufmann/Bürokauffrau" becomes
                  // "Bürokauffrau/Bürokaufmann".
                  strBeruf = strBeruf.Replace("frau", "1111");
                  strBeruf = strBeruf.Replace("mann", "frau");
                  strBeruf = strBeruf.Replace("1111", "mann");

                  if (strBeruf.Contains("/-kaufmann"))
                     {
                     strBeruf = strBeruf.Replace("/-kaufmann", "/-mann");
                     }

                  // Cuts off the text from the character before "(mindestens". For example,
                  // "Helfer (mindestens 2 Jahre)" becomes "Helfer". A match at index 0 is left
                  // alone, because Remove(-1) would throw.
                  int iPos = strBeruf.IndexOf("(mindestens");
                  if (iPos > 0)
                     {
                     strBeruf = strBeruf.Remove(iPos - 1);
                     }
                  // Rewrites this one swapped form into the spelling the search is then given.
                  if (strBeruf == "Bürokauffrau/Bürokaufmann")
                     {
                     strBeruf = "Bürokauffrau-/mann";
                     }
                  berufsliste = SYRIVO.Net.BL.KrankenBasis.BT_BerufeSucheKV.EinfacheBerufesuche(strBeruf);
                  // The first hit is taken. With no hits, KVBeruf keeps its earlier value.
                  if (berufsliste != null && berufsliste.Count > 0)
                     {
                     beruf.KVBeruf = berufsliste.FirstOrDefault();
                     }
                  }
               }
            }
         }

      }
   }

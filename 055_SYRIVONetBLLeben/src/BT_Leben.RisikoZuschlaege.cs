/*
 * Carries surcharges from an application check into an offer's products, and writes the current
 * business transaction to a BiPRO XML file whose name is returned. The surcharge transfer first
 * removes every non-manual risk or occupation surcharge from the products and elementary products
 * of TAA. It then reapplies the surcharges found in the first application check of Antrag.
 * Hobby-based risk surcharges take the larger of the old and new values, and all other surcharges
 * are added together. The export methods either serialize the state as it stands, or first run the
 * calculation and then store the result, using a fresh GUID in each file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.Leben
{
    public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
    {
        /// <summary>
        /// Übernahme der Risikozuschläge aus einer Antragsprüfung in die Produktbausteine des Angebotes.
        /// </summary>
        /// <add_info>
        /// Diese Methode ist für alle Vorgangsarten aus Leben, Rente, FondsgebundeneRenten sowie allen
        /// Kranken- und Unfall-Vorgangsarten gültig.
        /// </add_info>
        /// <add_info>
        /// ACHTUNG: Diese Methode verändert das aktuelle Angebot in dem sie u.a. alle manuell erfassten
        /// Risikozuschläge löscht.
        /// Sofern das angeforderte Angebot Produktbausteine mit Risikoabschlägen / Berufszuschlägen enthält,
        /// wird deren Wert entsprechend auf den in der Antragsprüfung ermittelten Wert zurückgesetzt.
        /// </add_info>
        private void UebernehmeRisikoZuschlaegeAusRisikopruefung()
        {
            // FALL 1: Es wurde ein Antrag aus dem Schulungsmanager erzeugt.
            //         Diese Anträge sind stets Lebensversicherungsanträge.
            // ------------------------------------------------------------------
            if ((this.TAA as BT_Antrag) != null
                // Sofern der Antrag Abu ist, hat dieser keine zusätzlichen Antragsdaten.
                && (this.TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null
                && (this.TAA as BT_Antrag).ZusaetzlicheAntragsdaten.Count > 0)
            {
                // Zunächst müssen alle manuell erfassten Risikoauf- und -abschläge entfernt werden
                // siehe CB:TICKET:8687
                // -------------------------------------------------------------------------------
                foreach (BT_Verkaufsprodukt vp in this.TAA.Verkaufsprodukt)
                {
                    // Conditions sit both on each product and on each of its elementary products,
                    // so the same filter and removal are applied at both levels.
                    foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt pr in vp.Produkt)
                    {
                        // Selects surcharge-category conditions of the risk or occupation type
                        // whose ManuelleErfassung is false or null, so only conditions flagged
                        // true are kept; a condition with no flag set counts as not manual and is
                        // removed.
                        IEnumerable<BT_Kondition> zuEntfernen = from _k in pr.Kondition
                                                               where _k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                                                  && (_k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                                                  || _k.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)
                                                                  && (_k.ManuelleErfassung != null && _k.ManuelleErfassung == false || _k.ManuelleErfassung == null)
                                                               select _k;
                        // Jetzt löschen
                        // -------------
                        if (zuEntfernen.Any())
                        {
                            // ToList materializes the deferred query first, because removing from
                            // pr.Kondition while the query still enumerates that same collection
                            // would change it mid-enumeration.
                            foreach (BT_Kondition item in zuEntfernen.ToList())
                            {
                                pr.Kondition.Remove(item);
                            }
                        }
                        // Nun die Elementarprodukte
                        // -------------------------
                        foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elp in pr.Elementarprodukt)
                        {
                            // The query variable is reused with the elementary product's own
                            // condition list as its source, with the same filter as on the product
                            // level.
                            zuEntfernen = from _k in elp.Kondition
                                          where _k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                             && (_k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                                || _k.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)
                                             && (_k.ManuelleErfassung != null && _k.ManuelleErfassung == false || _k.ManuelleErfassung == null)
                                          select _k;
                            // Jetzt löschen
                            // -------------
                            if (zuEntfernen.Any())
                            {
                                foreach (BT_Kondition item in zuEntfernen.ToList())
                                {
                                    elp.Kondition.Remove(item);
                                }
                            }
                        }
                    }
                }

                // Nun die Ergebnisse der ersten Antragsprüfung übertragen
                // -------------------------------------------------------
                BT_Antragspruefung risAnP = this.Antrag.GetErsteAntragspruefung();
                // Without a first check or without its result, nothing is transferred, but the
                // removal above has already happened, so the offer keeps only the conditions
                // flagged as manual.
                if (risAnP != null && risAnP.Pruefergebnis != null)
                {
                    // The result's details are applied in two passes with different merge rules:
                    // first the risk surcharges whose reason is Hobby, then every remaining risk
                    // or occupation surcharge.
                    BT_Pruefergebnis erg = risAnP.Pruefergebnis;
                    // Behandeln der Risikoauf- und -abschläge
                    // ---------------------------------------
                    IEnumerable<BT_DetailPruefergebnis> zuslaegeRisiko = from _d in erg.DetailPruefergebnis
                                                                         where _d.Kondition != null
                                                                            && _d.Kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                                                            && _d.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                                                            && _d.Kondition.ArtIDGrund == BT_EnumFragenkomplexArtBasis.Hobby // CB-TICKET-12696
                                                                         select _d;
                    // Hat dieser Antrag Risikoauf- oder -abschläge?
                    // ---------------------------------------------
                    if (zuslaegeRisiko.Any())
                    {
                        // Each hobby detail is matched to a life elementary product by its
                        // Bezeichnung equal to the detail's ProduktID and by the affected person
                        // being either the insured or the co-insured person.
                        foreach (BT_DetailPruefergebnis detail in zuslaegeRisiko)
                        {
                            // FirstOrDefault means only the first matching elementary product
                            // receives the surcharge, even if several match.
                            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt prB = base.TAA.GetLebenElementarProdukte()
                                 .Where(_e => _e.Bezeichnung == detail.ProduktID &&
                                                  (_e.VersichertePerson.PartnerID == detail.BetroffenePerson.PartnerID ||
                                                  (_e.MitversichertePerson != null && _e.MitversichertePerson.PartnerID == detail.BetroffenePerson.PartnerID)))
                                 .FirstOrDefault();
                            // A hobby detail that matches no life elementary product is skipped;
                            // this pass has no fallback to health products.
                            if (prB != null)
                            {
                                // Sofern das betroffene Element ein Produktbaustein ist, ergänze/korrigiere die Zuschläge
                                // bzw. die manuellen Zuschläge
                                // ------------------------------------
                                IEnumerable<BT_Kondition> konds = prB.Kondition.Where(_k => _k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                && _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                && _k.EntsprechendePerson.PartnerID == detail.Kondition.EntsprechendePerson.PartnerID);
                                // The existing risk surcharges considered are those for the same
                                // person as the detail's condition, whether they were entered
                                // manually or not.
                                if (konds.Any())
                                {
                                    BT_Kondition cond = konds.Where(_k => _k.EntsprechendePerson.PartnerID == detail.Kondition.EntsprechendePerson.PartnerID).FirstOrDefault();
                                    if (cond != null)
                                    {
                                        // The larger value wins, with null read as 0: an existing
                                        // 25 and a detail of 50 give 50, and a null existing value
                                        // with a detail of 30 gives 30.
                                        cond.Wert = Math.Max((cond.Wert ?? 0), (detail.Kondition.Wert ?? 0));
                                    }
                                    else
                                    {
                                        // The product gets the result of Clone() rather than the
                                        // check's own condition object.
                                        prB.Kondition.Add(detail.Kondition.Clone() as BT_Kondition);
                                    }
                                }
                                else
                                {
                                    // No risk surcharge exists yet for this person on the product,
                                    // so the check's condition is added as a clone.
                                    prB.Kondition.Add(detail.Kondition.Clone() as BT_Kondition);
                                }
                            }
                        }
                    }

                    // The second pass takes all remaining risk and occupation surcharges,
                    // excluding the Hobby reason, so no detail is applied twice across the two
                    // passes.
                    zuslaegeRisiko = from _d in erg.DetailPruefergebnis
                                     where _d.Kondition != null
                                        && _d.Kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                        && (_d.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                        || _d.Kondition.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag)
                                        && _d.Kondition.ArtIDGrund != BT_EnumFragenkomplexArtBasis.Hobby // CB-TICKET-12696
                                     select _d;
                    // Wir müssen bei Aufschlägen aggregieren!
                    foreach (BT_DetailPruefergebnis detail in zuslaegeRisiko)
                    {
                        // Risk surcharges and occupation surcharges take separate branches,
                        // because only risk surcharges have a fallback onto a health product.
                        if ((detail.Kondition != null && detail.Kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag)
                          && detail.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                        {
                            // Haben wir im Angebot bereits einen manuellen oder nicht manuellen Aufschlag in diesem Bereich?
                            // -----------------------------------------------------------------------------------------------
                            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt prB = base.TAA.GetLebenElementarProdukte()
                                 .Where(_e => _e.Bezeichnung == detail.ProduktID &&
                                                  (_e.VersichertePerson.PartnerID == detail.BetroffenePerson.PartnerID ||
                                                  (_e.MitversichertePerson != null && _e.MitversichertePerson.PartnerID == detail.BetroffenePerson.PartnerID)))
                                 .FirstOrDefault();
                            // If a life elementary product matches, the detail is merged there;
                            // otherwise the fallback below is tried.
                            if (prB != null)
                            {
                                // The existing surcharge found here may be a manual one, or one
                                // just added by the hobby pass for the same product and person, so
                                // both sources get summed with the new detail.
                                BT_Kondition prBKond = prB.Kondition.Where(_k => _k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                                                        && (_k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                                                           && _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                                                        && _k.EntsprechendePerson.PartnerID == detail.Kondition.EntsprechendePerson.PartnerID))
                                                                    .FirstOrDefault();
                                // When a risk surcharge for the person already exists, the
                                // detail's value is added to it; otherwise a clone of the detail's
                                // condition is attached.
                                if (prBKond != null)
                                {
                                    // Values add up: a hobby surcharge of 50 and a health
                                    // surcharge of 25 give 75; both values are nullable, so if
                                    // either is null the sum is null.
                                    prBKond.Wert = prBKond.Wert + detail.Kondition.Wert;
                                }
                                else
                                {
                                    // The product has no risk surcharge for this person yet, so a
                                    // clone of the detail's condition is attached.
                                    prB.Kondition.Add(detail.Kondition.Clone() as BT_Kondition);
                                }
                            }
                            else
                            {
                                // Wir prüfen, ob es einen Renter gibt, der BU-Schutz integriert hat...
                                // ---------------------------------------------------------------------
                                BT_KrankenProdukt kh = base.TAA.GetKrankenProdukte().FirstOrDefault();
                                // Fallback: only the first health product of TAA is used, and if
                                // there is none the detail is dropped.
                                if (kh != null)
                                {
                                    // Only the first elementary product of that health product
                                    // receives the surcharge.
                                    SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt prBU = kh.Elementarprodukt.FirstOrDefault();
                                    if (prBU != null)
                                    {
                                        // Same lookup as on the life side: an existing risk
                                        // surcharge for the detail's person, manual or not.
                                        BT_Kondition prBUKond = prBU.Kondition.Where(_k => _k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                                                                && _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                                                                && (_k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                                                                                && _k.EntsprechendePerson.PartnerID == detail.Kondition.EntsprechendePerson.PartnerID))
                                                                            .FirstOrDefault();
                                        if (prBUKond != null)
                                        {
                                            // Summed the same way as on the life side, with a null
                                            // on either side giving a null result.
                                            prBUKond.Wert = prBUKond.Wert + detail.Kondition.Wert;
                                        }
                                        else
                                        {
                                            // No matching surcharge exists on the health
                                            // elementary product, so a clone of the detail's
                                            // condition is attached.
                                            prBU.Kondition.Add(detail.Kondition.Clone() as BT_Kondition);
                                        }
                                    }
                                }
                            }
                        }
                        else if (detail.Kondition != null && detail.Kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                 && (detail.Kondition.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag))
                        {
                            // Haben wir im Angebot bereits einen manuellen oder nicht manuellen Aufschlag in diesem Bereich?
                            // -----------------------------------------------------------------------------------------------
                            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt prB = base.TAA.GetLebenElementarProdukte()
                                 .Where(_e => _e.Bezeichnung == detail.ProduktID &&
                                                  (_e.VersichertePerson.PartnerID == detail.BetroffenePerson.PartnerID ||
                                                  (_e.MitversichertePerson != null && _e.MitversichertePerson.PartnerID == detail.BetroffenePerson.PartnerID)))
                                 .FirstOrDefault();
                            // An occupation surcharge whose product and person match no life
                            // elementary product is not applied anywhere, since this branch has no
                            // health-product fallback.
                            if (prB != null)
                            {
                                // Looks for an existing occupation surcharge for the same person,
                                // manual or not, which is then aggregated rather than replaced.
                                BT_Kondition prBKond = prB.Kondition.Where(_k => _k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                                                        && _k.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag
                                                                        && _k.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag
                                                                        && _k.EntsprechendePerson.PartnerID == detail.Kondition.EntsprechendePerson.PartnerID)
                                                                    .FirstOrDefault();
                                if (prBKond != null)
                                {
                                    // Occupation surcharges also add up: an existing 10 and a
                                    // detail of 15 give 15 plus 10, that is 25.
                                    prBKond.Wert = prBKond.Wert + detail.Kondition.Wert;
                                }
                                else
                                {
                                    // No occupation surcharge exists yet for this person, so a
                                    // clone of the detail's condition is attached.
                                    prB.Kondition.Add(detail.Kondition.Clone() as BT_Kondition);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nimmt einen BiPRO Geschäftsvorgang im Lebenbereich entgegen und
        /// hängt ein entsprechendes Ergebnis an.
        /// Wird dann über den Prefixknoten WandlerOUT
        /// in der Tarifierungsmanagerschicht zurück gegeben.
        /// </summary>
        /// <returns>Ein Produkt in der Form BT_TarifierungBiproSatzergebnisWandlerIN,
        /// wie es auch für DRF und KH verwendet wird,
        /// aber wieder vorn mit WandlerOUT angehüngt.</returns>
        public string HoleBiproLvWandlerInMitZulagen()
        {
            // Prepares the data and runs the calculation before any allowance step, because the
            // allowance computation works on the calculated product.
            AktionenVorRechnung();
            AufrufRechnung(false);

            // Allowances are computed only when the main life elementary product is a
            // BT_ZulagenRente and the calculation produced no error messages; otherwise the file
            // holds the plain calculation result.
            if ((this.LebenElementarProduktHV as BT_ZulagenRente) != null && this.FehlerMeldungen.Count() < 1)
            {
                // Berechnungsvorgang mittels SteuerrechnerBT_LebenZulagenRechner.cs
                // -----------------------------------------------------------------
                BT_ZulagenRechner rechner = new BT_ZulagenRechner(this.TAA);
                // Da wir noch keinen Partner über Multikomm haben, können die Zulagenberechtigungen nicht
                // in den Antrag fliessen
                // -----------------------------------------------------------------
                rechner.BerechneZulagenOhnePartner(this.LebenProdukt);
            }

            // The name has no directory part, unlike the names built in HoleBipro, so the file's
            // location is decided inside XmlSchreiben.
            string ascheSatzName = String.Format("BiPRO_ZulagenRente_Mit_Ergebnissen_{0}.xml", Guid.NewGuid());
            try
            {
                base.XmlSchreiben(ascheSatzName);
            }
            catch (Exception x)
            {
                // Any serialization failure is rethrown as a BT_Exception carrying an error
                // message of the serialization kind, built from the resource text plus the
                // original message; the original exception object itself is not passed on.
                throw new BT_Exception(
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.Fehler_Serialisierung,
                    String.Format("{0} {1}", BL.Basis.Properties.Resource.FehlerSerialisierung, x.Message)));
            }
            // The caller gets the bare file name, not a full path.
            return ascheSatzName;
        }

        /// <summary>
        /// Nimmt einen BiPRO Geschäftsvorgang entgegen und hängt ein entsprechendes Ergebnis an.
        /// Wird dann über den Prefixknoten WandlerOUT
        /// in der Tarifierungsmanagerschicht zurück gegeben.
        /// </summary>
        /// <returns>Ein Produkt in der Form BT_TarifierungBiproSatzergebnisWandlerIN,
        /// wie es auch für DRF und KH verwendet wird,
        /// aber wieder vorn mit WandlerOUT angehüngt.</returns>
        public string HoleBiproEingangsXml()
        {
            // Exports the transaction as it stands, without running any calculation.
            return HoleBipro(false);
        }

        /// <summary>
        /// Nimmt einen BiPRO Geschäftsvorgang entgegen und hängt ein entsprechendes Ergebnis an,
        /// wenn mitErgebnissen == true ist.
        /// Wird dann über den Prefixknoten WandlerOUT
        /// in der Tarifierungsmanagerschicht zurück gegeben.
        /// </summary>
        /// <returns>Ein Produkt in der Form BT_TarifierungBiproSatzergebnisWandlerIN,
        /// wie es auch für DRF und KH verwendet wird,
        /// aber wieder vorn mit WandlerOUT angehüngt.</returns>
        public string HoleBipro(bool _mitErgebnissen)
        {
            string dateiname;

            // The flag selects between two different outputs: the unchanged input written with
            // XmlSchreiben, or a calculated result written with Daten.Speichern.
            if (!_mitErgebnissen)
            {
                // The WandlerIN prefix marks a file without results; it is placed in the temp
                // directory and made distinct by a new GUID.
                dateiname = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, String.Format("BiproSatzOhneErgWandlerIN{0}.xml", System.Guid.NewGuid()));
                try
                {
                    // Only the transaction's current state is written here; nothing is calculated
                    // first.
                    base.XmlSchreiben(dateiname);
                }
                catch (Exception x)
                {
                    // Serialization errors are wrapped the same way as in
                    // HoleBiproLvWandlerInMitZulagen.
                    throw new BT_Exception(
                            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.Fehler_Serialisierung,
                        String.Format("{0} {1}", BL.Basis.Properties.Resource.FehlerSerialisierung, x.Message)));
                }
                // Returns the full path, since the name was combined with the temp directory.
                return dateiname;
            }
            else
            {
                // The calculation runs before the file name is built, so if it throws, this method
                // writes no file.
                RechneAngebotMitZulagen();
                // The WandlerOUT prefix marks a file that contains results.
                dateiname = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, String.Format("BiproSatzMitErgWandlerOUT{0}.xml", System.Guid.NewGuid()));
                // Ablage im TEMP_Verzeichnis...
                // ---------------------
                Daten.Speichern(dateiname);
                // The file is written by Daten.Speichern without a surrounding catch, so any
                // exception from it reaches the caller unwrapped; the full path is returned.
                return dateiname;
            }
        }
    }
}

/*
 * Extends the health-insurance business object with helpers for its products, its partner list and
 * its printed output. A product's single elementary tariff can be looked up, and a product label
 * can be chosen from the insured person's age. A tariff's daily rate is validated and clamped
 * against care limits before the tariff is added or removed and the rate is stored. Two static
 * checks decide from a person's transfer data whether certain care options are allowed. A partner
 * and a minor candidate are each created only when absent and are removed from the shared
 * PartnerListe. A PDF print can also be produced and, when the application requests it, saved
 * again with a password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;
using SYRIVO.Net.BL.Druckausgabesteuerung;

namespace SYRIVO.Net.BL.Kranken
{
    public partial class BT_Kranken : BT_KrankenBasis
    {
        #region Neuer Code

        #endregion Neuer Code


        /// <summary>
        /// Bestimmt aus einem Produkt den zum Kranken-Produkt zugehörigen Kranken-Tarif
        /// </summary>
        /// <param name="produkt">Produkt, für das der Krankentarif bestimmt werden soll.</param>
        /// <returns>Kranken-Tarif, der dem Kranken-Produkt zugeordnet ist, falls es sich bei produkt um ein Kranken-Produkt handelt.
        /// Null, falls es sich bei produkt um kein Kranken-Produkt handelt.</returns>
        protected virtual BT_Tarif GetTarifZuKrankenProdukt(BT_Produkt produkt)
        {
            // The cast gives null for any product that is not a health product, and the condition
            // below turns that into a null result.
            BT_KrankenProdukt tmpKrankenProdukt = produkt as BT_KrankenProdukt;

            // A tariff comes back only when the product has exactly one elementary product; zero
            // entries, several entries or a null first entry give null. The final 'as' also gives
            // null if that single entry is not a tariff.
            if( tmpKrankenProdukt != null
                && tmpKrankenProdukt.Elementarprodukt.ElementAtOrDefault(0) != null
                && tmpKrankenProdukt.Elementarprodukt.Count == 1 )
            {
                return tmpKrankenProdukt.Elementarprodukt.ElementAtOrDefault(0) as BT_Tarif;
            }

            return null;
        }

        /// <summary>
        /// Die Bezeichnung des Produkts müssen wir in Abhängigkeit von der Person vorausfüllen
        /// </summary>
        /// <param name="krankenProdukt">Produkt, dem die Bezeichnung gesetzt wird.</param>
        /// <param name="person">PartnerId, die bei der Bestimmung der Bezeichnung zugrunde gelegt wird.</param>
        /// <remarks>En:
        /// fill in description of the product dependent on the person
        /// <br/>PartnerId of the person
        /// </remarks>
        protected void SetzeBezeichnung(BT_KrankenProdukt krankenProdukt, string person)
        {
            // The partner is looked up by id. If the result is not a natural person, including a
            // null result because 'is' is false for null, the label is left unchanged.
            BT_Partner partner = this.HolePartner(person);
            if(!(partner is BT_Person))
            {
                return;
            }

            DateTime? geburtsdatum = (partner as BT_Person).Geburtsdatum_DateTime;
            if (geburtsdatum!=null)
            {
                // Only an age strictly above 18 selects the adult label, so a person aged exactly
                // 18 gets the youth label; a missing birth date falls back to the child label
                // below.
                krankenProdukt.Bezeichnung = BT_AllgemeineFunktionen.Lebensalter(geburtsdatum.Value) > 18 ? "ErwachseneMitNulleintrag" : "JugendlicheMitNulleintrag";
            }
            else
            {
                krankenProdukt.Bezeichnung = "KinderMitNulleintrag";
            }
        }

        /// <summary>
        /// Setzt oder entfernt Tarif und Tagegeld im Produkt
        /// </summary>
        /// <param name="prod">Produkt mit den Produktbausteinen.</param>
        /// <param name="tar">Tarif des Produktbausteins.</param>
        /// <param name="wert">Tagegeld des Produktbausteins.</param>
        /// <param name="schrittweite">Schrittweite für die Tagegeltarife.</param>
        /// <param name="mitMeldung">Meldung übertragen?</param>
        public void SetzeOderLoescheTarifUndTagegeld(BT_KrankenProdukt prod, BT_Tarif.KV_TARIFE tar, int? wert = null, int schrittweite = 1, bool mitMeldung = true)
        {
            int? allteiltassatz;
            int? altkonzeptionsgebuehr;
            int? altwachengebuehr;
            //Überprüfung des Tagegelds um eine Fehlermeldung ggf. auszugeben
            if (wert !=null && schrittweite != 1)
            {
                // The rate must be a whole multiple of the step: for example, wert 12 with step 5
                // leaves remainder 2, so an error message is added and the product stays
                // untouched. A step of 1, or a null rate, skips this check.
                if(((wert % schrittweite) != 0) || (wert==null))
                {
                    this.MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.unbekannt, string.Format(BL.KrankenBasis.Properties.Resources.FehlerTagessatzDurchFuenfTeilbar, tar, schrittweite)));
                    return;
                }
            }

            //Wir müssen die Komplettsätze aus den drei Einzelsätzen bestimmen
            allteiltassatz = prod.HoleTagegeld(BT_Tarif.KV_TARIFE.ALLGEMEINE_TEILTAGSATZ)??0;
            // The three other care rates default to 0 when unset, so the combined-limit check
            // below can add them even when the product lacks those tariffs.
            altkonzeptionsgebuehr = prod.HoleTagegeld(BT_Tarif.KV_TARIFE.KONZEPTIONSGEBÜHR) ?? 0;
            altwachengebuehr = prod.HoleTagegeld(BT_Tarif.KV_TARIFE.WACHENSATZ) ?? 0;
            // Limits are applied only to the PTF tariff; a rate for any other tariff passes
            // through unchanged.
            if(tar==BT_Tarif.KV_TARIFE.PTF)
            {
                //hier muss geprüft werden, ob der neue Tarif innerhalb der Grenzen ist. 
                //nicht pauschal beim Übernehmen, sondern nur wenn die F-Sätze nicht mehr innerhalb der Grenze liegen
                if(wert > BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS)
                {
                    // First the rate alone is capped at the per-tariff maximum. The hint is
                    // suppressed when mitMeldung is false or when the short description is one of
                    // the two listed care-setting values.
                    wert = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                    if(mitMeldung && prod.Kurzbeschreibung!= "PflegeImHeim" &&  prod.Kurzbeschreibung!= "PflegeImHaus")
                    {
                        this.MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.unbekannt, String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessaetzeAnpassen));
                    }
                }
                if((allteiltassatz!=null)&&(altkonzeptionsgebuehr!=null)&&(wert!=null)&& ((allteiltassatz + altkonzeptionsgebuehr + altwachengebuehr + wert) > BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS))
                {
                    // Next the sum with the three other rates is capped, and the rate becomes
                    // whatever remains below the combined maximum. Example with a combined maximum
                    // of 100 and other rates 30, 20 and 10: a requested 50 gives a sum of 110, so
                    // wert becomes 100 − 60 = 40.
                    wert = BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS - allteiltassatz - altkonzeptionsgebuehr - altwachengebuehr;
                    if(mitMeldung && prod.Kurzbeschreibung != "PflegeImHeim" && prod.Kurzbeschreibung != "PflegeImHaus")
                        this.MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.unbekannt, String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuHoch, BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS, BT_KrankenBegrenzungen.MaxTagessatzPTFplusPTS) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessaetzeAnpassen));
                }
                if((wert != null) && (wert < BT_KrankenBegrenzungen.MinTagessatzPTS))
                {
                    // A positive rate below the minimum is raised to it. A rate of 0 is left alone
                    // so that it can still remove the tariff further down.
                    if(wert != 0)
                    {
                        wert = BT_KrankenBegrenzungen.MinTagessatzPTS;
                        if(mitMeldung && prod.Kurzbeschreibung!= "PflegeImHeim" && prod.Kurzbeschreibung != "PflegeImHaus")
                        {
                            this.MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.unbekannt, String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPflegeTagessatzZuNiedrigPTS, BT_KrankenBegrenzungen.MinTagessatzPTS) + "\n" + SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzAnpassen));
                        }
                    }
                }
            }

            // A missing tariff is added only for a positive rate; a null rate or 0 never adds it,
            // because the lifted comparison with null is false.
            if(!prod.HatTarif(tar))
            {
                if(wert > 0)
                {
                    prod.SetzeOderLoescheTarif(tar.ToString(), true);
                }
            }

            // This is checked again after the add, so a tariff that was just added with a positive
            // rate is not removed here. An existing tariff is removed only for an explicit 0,
            // never for null.
            if(prod.HatTarif(tar))
            {
                if(wert == 0)
                {
                    prod.SetzeOderLoescheTarif(tar.ToString(), false);
                }
            }
            // The rate, including null or 0, is stored on every path that gets past the
            // divisibility check, after the tariff has been added or removed.
            prod.SetzeOderLoescheTagegeld(tar, wert);

            BT_Person person = prod.GetVersichertePerson(this.PartnerListe);
            if(person!=null)
            {
                // The insured person found in PartnerListe is passed to SetTarifGesetztFuerPerson
                // with false; when no insured person is found, this step is skipped.
                SetTarifGesetztFuerPerson(tar, person, false);
            }
        }

        /// <summary>
        /// Returns true only when the first partner-data entry of this type has care transfer
        /// values whose start date lies before a fixed cutoff. A missing entry, missing transfer
        /// values, a missing care part or a missing start date each give false.
        /// </summary>
        public static bool PVNErlaubt(BT_Person person)
        {
            if(!( person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any()  ))
            {
                return false;
            }
            
            BT_Partnerdaten tmpParnterDaten = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();

            if(tmpParnterDaten == null)
            {
                return false;
            }

            BT_Uebertragungswerte uebertragungswerte = tmpParnterDaten.Uebertragungswerte;
            if(uebertragungswerte != null && uebertragungswerte.Pflege != null)
            {
                DateTime? vorhandenesBeginnDatum = uebertragungswerte.Pflege.Beginn_DateTime;
                DateTime PflegeMin = new DateTime(2012, 1, 1);
                return vorhandenesBeginnDatum != null && vorhandenesBeginnDatum < PflegeMin;
            }

            return false;
        }

        /// <summary>
        /// Uses the same lookup as PVNErlaubt but without the date test, so any person for whom
        /// PVNErlaubt is true is also allowed here.
        /// </summary>
        public static bool PVBErlaubt(BT_Person person)
        {
            if(!person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any())
            {
                return false;
            }
            BT_Partnerdaten tmpParnterDaten = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault();

            if(tmpParnterDaten == null)
            {
                return false;
            }

            BT_Uebertragungswerte uebertragungswerte = tmpParnterDaten.Uebertragungswerte;
            // True as soon as care transfer values exist, whatever their start date.
            return uebertragungswerte != null && uebertragungswerte.Pflege != null;
        }

        /// <summary>
        /// Erzeugt (falls noch nicht vorhanden) den Partner des Kunden und ergänzt notwendige Felder
        /// </summary>
        public void ErzeugePartner()
        {
            // haben wir schon
            if(this.getPartner() != null)
            {
                return;
            }
            // muss erzeugt werden
            BT_Person person = new BT_Person();
            // A new GUID string becomes the partner id that lookups by id refer to.
            person.PartnerID = Guid.NewGuid().ToString();
            //ZUSATZDATEN erzeugen
            person.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());
            // The entry just added is the last one of its type, so Last() reaches it; its
            // care-need data starts with a preset duration.
            person.ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>().Last().PflegeBedarfDaten = new BT_PflegeBedarfDaten { DauerPflegebeduerftigkeit = 8 };
            //PartnerBeziehung für dern Partner
            person.Partnerbeziehung = new BT_List<BT_Partnerbeziehung> { new BT_Partnerbeziehung() };
            // The single relationship points back to the customer's partner id. When the customer
            // is married, it is marked as spouse and the new person is marked as married;
            // otherwise it is marked as life partner and the family status is left unset.
            if(person.Partnerbeziehung.Count > 0)
            {
                BT_Partnerbeziehung partnerbeziehung = person.Partnerbeziehung.FirstOrDefault();
                // in Abhängigkeit vom Familienstand des Antragstellers (aber nur falls Ehepartner oder Lebenspartner)
                if(this.getKunde().IstVerheiratet())
                {
                    if(partnerbeziehung != null)
                    {
                        partnerbeziehung.Art = DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.Ehepartner_01;
                    }
                    person.Familienstand = SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Familienstand.Verheiratet_2;
                }
                else
                {
                    if(partnerbeziehung != null)
                    {
                        partnerbeziehung.Art = DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.Lebenspartner_02;
                    }
                }
                if(partnerbeziehung != null)
                {
                    partnerbeziehung.PartnerID = this.getKunde().PartnerID;
                }
            }

            // Only the new person is appended to PartnerListe; the customer record itself is not
            // changed.
            PartnerListe.Add(person);
        }

        /// <summary>
        /// falls vorhanden Partner von der PartnerListe entfernen
        /// </summary>
        public void LoeschePartner()
        {
            // falls vorhanden Partner von der PartnerListe entfernen
            BT_Person partner = this.getPartner();
            if(partner == null)
            {
                return;
            }
            // Only the person returned by getPartner is removed; when none is found, the call does
            // nothing.
            PartnerListe.Remove(partner);
        }



        /// <summary>
        /// Erzeugt einen minderjährigen Anwärter, falls noch nicht vorhanden, und ergänzt notwendige Felder
        /// </summary>
        public void ErzeugeMinderjAnwaerter()
        {
            // haben wir schon
            if(this.getMinderjAnwaerter() != null)
            {
                return;
            }
            // muss erzeugt werden
            BT_Person person = new BT_Person();
            person.PartnerID = Guid.NewGuid().ToString();
            //ZUSATZDATEN erzeugen
            person.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());
            // Set up like the partner's data, with the same preset care-need duration.
            person.ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>().Last().PflegeBedarfDaten = new BT_PflegeBedarfDaten { DauerPflegebeduerftigkeit = 8 };
            //PartnerBeziehung für den Anwärter
            person.Partnerbeziehung = new BT_List<BT_Partnerbeziehung> { new BT_Partnerbeziehung() };
            if(person.Partnerbeziehung.Count > 0)
            {
                BT_Partnerbeziehung partnerbeziehung = person.Partnerbeziehung.FirstOrDefault();
                // sonstiger Verwandter
                if(partnerbeziehung != null)
                {
                    // Unlike the partner, the relationship kind is always other relative, whatever
                    // the customer's marital status, and no family status is set.
                    partnerbeziehung.Art = DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.SonstigerVerwandter_12;
                    partnerbeziehung.PartnerID = this.getKunde().PartnerID;
                }
            }
            this.PartnerListe.Add(person);           
        }

        /// <summary>
        /// falls vorhanden minderjährigen Anwärter von der PartnerListe entfernen
        /// </summary>
        public void LoescheMinderjAnwaerter()
        {
            // falls vorhanden minderjährigen Anwärter von der PartnerListe entfernen
            BT_Person anwaerter = this.getMinderjAnwaerter();
            if(anwaerter == null)
            {
                return;
            }
            // Only the candidate returned by getMinderjAnwaerter is removed; when none exists,
            // nothing happens.
            PartnerListe.Remove(anwaerter);
        }

        /// <summary>
        /// Produces the print as a PDF at zielPdfPfad. It returns either the password-check
        /// messages, in which case nothing is printed, or the object's collected messages.
        /// </summary>
        public IEnumerable<IBT_Meldung> ErzeugeDruckAusgabeAlsPdf(string zielPdfPfad, bool? mitInhaltsverzeichnis = true, bool zentaTor = false)
        {
            // An existing PDF for TAA is deleted first, even when the password check below stops
            // the run.
            BT_Basis.LoeschePdf(TAA);

            var pdfPasswort = Daten.PdfSchluessel1;
            if(Antrag != null && Antrag.AngebotVerschluesseln.HasValue && Antrag.AngebotVerschluesseln.Value == true)
            {
                // When encryption is requested, the password and e-mail are checked before
                // printing; any messages returned end the method before a PDF is written.
                var tmp = this.PruefeKennwortEmail(Antrag, BT_FormDerAushaendigung.Email, pdfPasswort, this.VersicherungsNehmer, this.Meldungen);

                if(tmp != null)
                {
                    // Turns the sequence into an array once, so it is not enumerated a second time
                    // for the length test and the return.
                    var tmpMeldungen = tmp as IBT_Meldung[] ?? tmp.ToArray();
                    if(tmp != null && tmpMeldungen.Length > 0)
                    {
                        return tmpMeldungen;
                    }
                }
            }

            NurDruckAusgabeAlsPdf(zielPdfPfad, mitInhaltsverzeichnis, true, zentaTor);

            // Encryption runs only if the print actually produced the target file and encryption
            // was requested.
            if(File.Exists(zielPdfPfad) && Antrag != null && Antrag.AngebotVerschluesseln.HasValue && Antrag.AngebotVerschluesseln.Value == true)
            {
                var tmpZielPdfPath = BT_Druckausgabesteuerung.GetZufaelligenPDFDateinamen(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, "_tmp_quellPdf_");
                // The unprotected output is copied to a random temp name, so PdfHelfer reads the
                // copy while writing the protected file back to zielPdfPfad. The finally block
                // deletes the copy even if setting the password throws.
                File.Copy(zielPdfPfad, tmpZielPdfPath);
                try
                {
                    PdfHelfer.SetzePasswort(tmpZielPdfPath, zielPdfPfad, pdfPasswort);
                }
                finally
                {
                    File.Delete(tmpZielPdfPath);
                }
            }

            // Messages from printing and from earlier steps are returned from the base class
            // collection.
            return base.Meldungen;
        }
    }
}

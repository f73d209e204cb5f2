/*
 * Validates a health-insurance tariff selection: each method checks one aspect, such as start
 * dates, discount level, daily rates, relief amounts, calculation basis, risk surcharges or
 * whether a tariff was chosen. A method returns false at the first rule it finds broken and
 * reports it by passing a message from the singleton message factory to MeldungHinzufuegen, so
 * callers read the boolean together with the collected messages. Limits come from
 * BT_KrankenBegrenzungen and texts from the resources. Most checks return true at once when the
 * tariff or product is not of the kind they cover. PruefeNPV, in the company-plan module, also
 * reads the premium table and can add a discount condition to the tariff it checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using static SYRIVO.Net.Global.Meldung.BT_MeldungsFactory;
using Kranken = SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Benutzerverwaltung;
using Properties = SYRIVO.Net.BL.KrankenBasis.Properties;

namespace SYRIVO.Net.BL.Kranken
{
    /// <summary>
    /// Geschäftslogik für SYRIVO-Kranken (BiPRO 525)
    /// </summary>
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// Prüft die Versicherungsbeginne der Verkaufsprodukte, ihrer Produkte und Elementarprodukte.
        /// </summary>
        /// <param name="taa">Tarifierung</param>
        /// <returns>false im Fehlerfall; bei Fehlerfall wird eine Fehlermeldung in die interne Meldungsliste geschrieben. </returns>
        private bool PruefeVersicherungsbeginn(BT_TAA taa)
        {
            // The factory is fetched once and reused for every warning this method may raise.
            BT_MeldungsFactory bt_meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // With no sales products there is nothing to check, so the method falls through to
            // true.
            if (taa.Verkaufsprodukt != null)
            {
                // Stops at the first failing sales product, so later products are not examined and
                // only one message is added.
                foreach (BT_Verkaufsprodukt vp in TAA.Verkaufsprodukt)
                {
                    // A missing start is reported before the back-dating check, because the
                    // comparison below reads .Value.
                    if (!vp.Beginn_DateTime.HasValue)
                    {
                        MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                string.Format(Properties.Resources.FehlerVersicherungsBeginnFehlt, "Verkaufsprodukt")));
                        return false;
                    }
                    // Rejects starts earlier than MaxRueckdatierung, the earliest date a start may
                    // be moved back to; the message shows that date.
                    if (vp.Beginn_DateTime.Value < BT_KrankenBegrenzungen.MaxRueckdatierung)
                    {
                        MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                string.Format(Properties.Resources.FehlerRueckdatierungBis, BT_KrankenBegrenzungen.MaxRueckdatierung.ToShortDateString())));
                        return false;
                    }

                    // OfType keeps only BT_KrankenProdukt entries, so other product types in the
                    // list are skipped.
                    foreach (BT_KrankenProdukt krankenProdukt in vp.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        if (!krankenProdukt.Beginn_DateTime.HasValue)
                        {
                            MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                string.Format(Properties.Resources.FehlerVersicherungsBeginnFehlt, GetTextFehlerLokalisierung(krankenProdukt))));
                            return false;
                        }

                        // The product's start is the reference that every tariff under it must
                        // match exactly; DateTime equality also compares the time of day.
                        DateTime gemeinsamerVersicherungsbeginnDesVerkaufsprodukts = krankenProdukt.Beginn_DateTime.Value;

                        // Only elementary products that are BT_Tarif are checked; others are
                        // ignored.
                        foreach (BT_Tarif elementarprodukt in krankenProdukt.Elementarprodukt.OfType<BT_Tarif>())
                        {
                            if (!elementarprodukt.Beginn_DateTime.HasValue)
                            {
                                MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                    string.Format(Properties.Resources.FehlerVersicherungsBeginnFehlt,
                                    GetTextFehlerLokalisierung(elementarprodukt))));
                                return false;
                            }

                            // Example: product starting on 1 January with a tariff starting on 1
                            // February gives a mismatch warning naming both, then false.
                            if (elementarprodukt.Beginn_DateTime.Value != gemeinsamerVersicherungsbeginnDesVerkaufsprodukts)
                            {
                                MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                    string.Format(Properties.Resources.FehlerVersicherungsBeginnStimmtNichtUeberein,
                                    (GetTextFehlerLokalisierung(krankenProdukt) + ", " + GetTextFehlerLokalisierung(elementarprodukt) + ": "))));
                                return false;
                            }
                        }
                    }
                    // The minimum and maximum start window is skipped for the IstZentatorBkv,
                    // IstTelefonverkauf and IstZentatorBkvSyvizo flags from the base class.
                    if (!base.IstZentatorBkv && !base.IstTelefonverkauf && !base.IstZentatorBkvSyvizo)
                    {
                        // Second pass over the same products; any product reaching it already has
                        // a start date, because the first pass returns false otherwise.
                        foreach (BT_KrankenProdukt krankenProdukt2 in vp.Produkt.OfType<BT_KrankenProdukt>())
                        {
                            if (krankenProdukt2.Beginn_DateTime.HasValue)
                            {
                                DateTime versicherungsbeginn = krankenProdukt2.Beginn_DateTime.Value;
                                // The limits are computed per product, so products under one sales
                                // product can have different windows.
                                DateTime minVersicherungsBeginn = BT_KrankenBegrenzungen.MinVersicherungsBeginn(krankenProdukt2);
                                if (versicherungsbeginn < minVersicherungsBeginn)
                                {
                                    MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                        String.Format(Properties.Resources.FehlerVersicherungsbeginnNichtVor, minVersicherungsBeginn.ToShortDateString())));
                                    return false;
                                }
                                DateTime maxVersicherungsBeginn = BT_KrankenBegrenzungen.MaxVersicherungsBeginn(krankenProdukt2);
                                if (versicherungsbeginn > maxVersicherungsBeginn)
                                {
                                    // Unlike the minimum message, this one is prefixed with the
                                    // product's location text and a line break.
                                    var message = GetTextFehlerLokalisierung(krankenProdukt2) + "\n" + string.Format(Properties.Resources.FehlerVordatierungBis, maxVersicherungsBeginn.ToShortDateString());
                                    MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                        message));
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // Reached only when every sales product, product and tariff has passed.
            return true;
        }
        
        /// <summary>
        /// Prüft die Rabattstufen, wenn nicht Gesetzlicher Zuschlag ausgewählt wurde und im alten Produkt nicht schon GesetzlicherZuschlag
        /// ausgewählt war.
        /// </summary>
        private bool PruefeRabattstufe(BT_KrankenProdukt produkt)
        {
            // Travel-abroad products need no discount level.
            if (produkt.IstAuslandsreise())
            {
                return true;
            }
            // A product without Versicherungsart is accepted unchanged when the technical data
            // carries the key "WarSchonAufProdukt"; PruefeTarifBelegt uses the same guard.
            if (!produkt.Versicherungsart.HasValue && TechnischeDaten.HatEintragMitSchluessel("WarSchonAufProdukt"))
            {
                return true;
            }
            BT_MeldungsFactory bt_meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            // The discount comes back as object, and List.Contains compares with Equals, so a
            // boxed value only matches an entry of the same type and value.
            object rabattstufe = produkt.GetRabatt();
            List<object> rabattstufenKorrekt = liefereListeRabatt();
            // An empty discount gets its own message, separate from an invalid one.
            if (rabattstufe == null)
            {
                MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung, 
                    Properties.Resources.FehlerRabattstufeLeer));
                return false;
            }
            if (!rabattstufenKorrekt.Contains(rabattstufe))
            {
                MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung, 
                    Properties.Resources.FehlerRabattstufeUngueltig));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft den vom Benutzer im Tarif NPV festgelegten Tagessatz.
        /// </summary>
        /// <returns>false im Fehlerfall</returns>
        protected bool PruefeNPV(BT_Tarif tarifNPV)
        {
            // Null or any tariff other than NPV passes, so callers can hand in any tariff.
            if (tarifNPV == null || tarifNPV.TarifID != BT_Tarif.KV_TARIFE.NPV.ToString())
            {
                return true;
            }
            // The user's daily rate is nullable; later checks read it through GetValueOrDefault
            // (0) or lifted comparisons.
            int? tagegeldVomBenutzer = tarifNPV.HoleTagegeld();
            // Only the company-plan module derives a minimum from the premium table; every other
            // module uses the fixed floor of 20 below.
            if (Antrag.Modulname == Modul.KV_Betriebliche.ToString())
            {
                // Runs before GetBeitraege so that the premium table is read after the tariff's
                // premiums are filled in.
                BestueckeTarifBeitraege(tarifNPV, KundeAlsPerson, false, false);
                BT_BTRG beitragsTabelle = GetBeitraege();

                BT_BTRG.Rabatt gewaehlterNPVRabatt = ErmittleRabatt(tarifNPV);

                // Age is taken from the customer's birth date against the tariff's start.
                int alter = BerechneAlter(KundeAlsPerson.Geburtsdatum_DateTime, tarifNPV.Beginn_DateTime, tarifNPV.TarifID);

                // Column selector for the premium table: 0 for male, 1 for any other value.
                int index = KundeAlsPerson.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 0 : 1;

                // A monthly euro premium of the kind tariff premium without statutory surcharge;
                // only its amount is used below.
                BT_Beitrag beitrag = new BT_Beitrag()
                {
                    ArtID = BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro,
                    Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8 
                };

                // Both branches compute the same table premium; PVNErlaubt only decides whether
                // the conversion discount may be added.
                if (PVNErlaubt(KundeAlsPerson))
                {
                    beitrag.Betrag = Convert.ToDecimal(beitragsTabelle.Beitrag(tarifNPV.TarifID, index, alter, gewaehlterNPVRabatt, false, tarifNPV.Beginn_DateTime));

                    decimal beitragsvorteilPflegePflicht = BerechneUmstellungsRabattPflegePflicht(beitragsTabelle, KundeAlsPerson, gewaehlterNPVRabatt, index, tarifNPV, alter);
                    // A positive advantage is added to the tariff's conditions as an Abschlag, so
                    // calling this check changes tarifNPV.
                    if (beitragsvorteilPflegePflicht > 0)
                    {
                        //PflegepflichtUmstellungsRabatt
                        tarifNPV.Kondition.Add(new BT_Kondition
                        {
                            ArtID = BT_EnumKonditionBasis.Beitragsvorteil,
                            KategorieID = BT_EnumKategorieIDBasis.Abschlag,
                            Wert = beitragsvorteilPflegePflicht,
                        });
                    }
                }
                else
                {
                    beitrag.Betrag = Convert.ToDecimal(beitragsTabelle.Beitrag(tarifNPV.TarifID, index, alter, gewaehlterNPVRabatt, false, tarifNPV.Beginn_DateTime));
                }

                // Minimum daily rate is MinBeitragNPV times 10 over the table premium, rounded up:
                // with a minimum of 5 and a premium of 2.40, 50 / 2.40 = 20.83 gives 21.
                int mindestTagegeldnachBeitragsTabelle = (int)Math.Ceiling(BT_KrankenBegrenzungen.MinBeitragNPV * 10 / beitrag.Betrag.GetValueOrDefault());

                // This hint only fires when the user entered a positive rate below the minimum and
                // the module is not BT_Flv; it is a hint and does not return false.
                if (mindestTagegeldnachBeitragsTabelle > tagegeldVomBenutzer.GetValueOrDefault() && tagegeldVomBenutzer.GetValueOrDefault() > 0)
                {
                    if (Antrag.Modulname != Modul.BT_Flv.ToString())
                        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, 
                            "Der Mindestbeitrag für den Tarif NPV wurde  automatisch angepasst."));
                }

                // The larger of minimum and user rate, e.g. 21 against a user rate of 15 gives 21;
                // it is used only in the message and is not written back to the tariff.
                int tagegeldNPVLetztlich = (int)Math.Max(mindestTagegeldnachBeitragsTabelle, (decimal)tagegeldVomBenutzer.GetValueOrDefault());

                // Also fires when no rate was entered, since GetValueOrDefault turns null into 0.
                if (tagegeldVomBenutzer.GetValueOrDefault() < mindestTagegeldnachBeitragsTabelle)
                {
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis,
                        String.Format(Properties.Resources.FehlerNPVTagessatzZuNiedrig, tagegeldNPVLetztlich)));
                }
            }
            else
            {
              // A lifted comparison: null < 20 is false, so a missing rate passes this check.
              if (tagegeldVomBenutzer < 20)
              {
                  MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                      String.Format(Properties.Resources.FehlerNPVTagessatzZuNiedrig, 20)));
                return false;
              }
            }

            // Applies in every module: NPV is only accepted with monthly payment.
            if (tarifNPV.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                String.Format(Properties.Resources.HinweisTarifXnurBeiZahlweiseY, BT_Tarif.KV_TARIFE.NPV, "monatlicher")));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft, ob beim <see cref="BT_Tarif"/> ein Tagessatz belegt ist, wenn dieser vom Typ Tagegeld ist.
        /// </summary>
        /// <returns>False im Fehlerfall.</returns>
        protected bool PruefeTagegeldBelegt(BT_Tarif tarif)
        {
            // Only daily-allowance tariffs need a daily rate.
            if (!tarif.IstTagegeld())
            {
                return true;
            }

            object tagesatz = tarif.HoleTagegeld();
            // Both a missing rate and a rate of 0 count as not filled in.
            if (tagesatz == null || (int) tagesatz == 0)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                String.Format(Properties.Resources.FehlerTagessatzNichtBelegt, tarif.TarifID)));

                return false;
            }

            return true;
        }

        /// <summary>
        /// Prüft die Plausibilität des KHT-Tarifs. Prüft Mindest- und Höchsttagessatz und ob der Tagessatz eine durch 5 teilbare Zahl ist.
        /// </summary>
        /// <param name="tarifKHT">KHT-Tarif, der für diese Prüfung relevant ist.</param>
        /// <param name="eintrittsAlter">Eintrittsalter des Kunden: unter 21 Jahren gilt ein eigener Höchsttagessatz.</param>
        /// <returns>False im Fehlerfall</returns>
        protected bool PruefeKHT(BT_Tarif tarifKHT, int? eintrittsAlter)
        {
            // Null or non-KHT tariffs pass.
            if (tarifKHT == null || !tarifKHT.IstKHT())
            {
                return true;
            }
            int? tagegeldVomBenutzer = tarifKHT.HoleTagegeld();

            // Lifted comparison: a null rate is not smaller than the minimum and passes here.
            if (tagegeldVomBenutzer < BT_KrankenBegrenzungen.MinTagessatzKHT)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                    String.Format(Properties.Resources.FehlerTagessatzZuKlein, tarifKHT.TarifID, BT_KrankenBegrenzungen.MinTagessatzKHT)));

                return false;
            }

            // Without an entry age the maximum check is skipped entirely.
            if (eintrittsAlter != null)
            {
                // From age 21 the adult maximum applies; below it the children and youth maximum,
                // e.g. age 20 gets the lower cap.
                int maxKHTTagessatz = (eintrittsAlter >= 21) ? BT_KrankenBegrenzungen.MaxTagessatzKHT : BT_KrankenBegrenzungen.MaxTagessatzKHTKinderJugendliche;

                if (tagegeldVomBenutzer > maxKHTTagessatz)
                {
                    MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                          String.Format(Properties.Resources.FehlerTagessatzZuGross, tarifKHT.TarifID, maxKHTTagessatz)));
                    return false;
                }
            }
            // The rate must be a multiple of 5: 35 passes, 37 fails because 37 % 5 is 2.
            if (tagegeldVomBenutzer != null && tagegeldVomBenutzer.Value % 5 != 0)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                String.Format(Properties.Resources.FehlerTagessatzDurchFuenfTeilbar, tarifKHT.TarifID, 5)));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prüft, ob alle Werte bei der BET für das gewählte Beitragsentlastungsschema korrekt ausgefüllt wurden. Führt ggf. die entsprechenden
        /// Mindestprüfungen durch.
        /// </summary>
        /// <returns>False bei Fehlern.</returns>
        protected bool PruefeBET(BT_Tarif tarifBET)
        {
            // Only BET tariffs are checked here.
            if (!tarifBET.IstBET())
            {
                return true;
            }
            BT_BeitragsentlastungArtInfo info = BT_BeitragsentlastungArtInfo.Create(tarifBET);
            // A tariff whose relief kind cannot be determined passes.
            if (info == null)
            {
                return true;
            }
            // Only the relief-in-old-age scheme has a minimum; other schemes pass.
            if (info.SchluesselWert != BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.SchluesselWert)
            {
                return true;
            }
            // The minimum applies to the monthly relief entry; without one the tariff passes.
            BT_VersicherungssummeOderLeistung vs = tarifBET.VersicherungssummeOderLeistung.FirstOrDefault(v => v.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung);
            if (vs == null)
            {
                return true;
            }
            // The value is converted with Convert.ToInt32 before it is compared with the minimum.
            if (Convert.ToInt32(vs.Wert) < BT_KrankenBegrenzungen.MinBeitragsentlastungBET)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                    string.Format(Properties.Resources.FehlerMinBeitragsentlastungBET, BT_KrankenBegrenzungen.MinBeitragsentlastungBET)));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft den Tagegeldtarif TF.
        /// </summary>
        /// <returns>False bei Fehlern.</returns>
        protected bool PruefeTF(BT_Tarif tarifTF)
        {
            if (!tarifTF.IstTF())
            {
                return true;
            }
            // Fails only when both bases differ: either BruttoSVFrei or GruppeI alone is enough to
            // pass.
            if (tarifTF.Berechnungsgrundlage != BT_ST_Berechnungsgrundlage.BruttoSVFrei && tarifTF.WeitereBerechnungsgrundlage != BT_ST_WeitereBerechnungsgrundlage.GruppeI)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                    string.Format(Properties.Resources.FehlerTarifNurGruppeOderNetto, tarifTF.TarifID)));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft Risikozuschlag für manuellen Risikozuschlag.
        /// </summary>
        /// <param name="tarif">Der Tarif, der das benötigte Gesetzesschlüssel-Feld aufweist.</param>
        /// <returns>False bei Fehler.</returns>
        protected bool PruefeRisikozuschlaege(BT_Tarif tarif)
        {
            decimal? risikozuschlagProzent = tarif.GetRisikozuschlagProzent();

            // No percentage means no manual surcharge, so there is nothing to check.
            if (risikozuschlagProzent == null)
            {
                return true;
            }

            // Excluded tariffs are matched by comparing each list entry's ToString with TarifID;
            // any surcharge on them is rejected.
            if (BT_KrankenBegrenzungen.AusschlussListeManuelleRisikozuschlaege.Any(eintrag => eintrag.ToString() == tarif.TarifID))
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung, 
                    string.Format(Properties.Resources.FehlerKeinRisikozuschlagFuerTarif, tarif.TarifID)));
                return false;
            }

            // The percentage must lie between the minimum and maximum, both limits included;
            // messages are prefixed with the tariff ID.
            if (risikozuschlagProzent < BT_KrankenBegrenzungen.MinRisikozuschlagProzent)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                    string.Format("Tarif " + tarif.TarifID + ": " + Properties.Resources.FehlerMinRisikozuschlagProzent, BT_KrankenBegrenzungen.MinRisikozuschlagProzent)));
                return false;
            }
            else if (risikozuschlagProzent > BT_KrankenBegrenzungen.MaxRisikozuschlagProzent)
            {
                MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                    String.Format("Tarif " + tarif.TarifID + ": " + Properties.Resources.FehlerMaxRisikozuschlagProzent, BT_KrankenBegrenzungen.MaxRisikozuschlagProzent)));
                return false;
            }

            return true;
        }

        
        /// <summary>
        /// Prüft TarifBelegt, ob der Kunde am Produkt einen Tarif ausgesucht hat.
        /// </summary>
        /// <param name="produkt"> das zu prüfende Produkt </param>
        /// <returns> true wenn kein Fehler; false wenn tarif leer ist </returns>
        protected bool PruefeTarifBelegt(BT_KrankenProdukt produkt)
        {
            BT_MeldungsFactory bt_meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // Same "WarSchonAufProdukt" guard as in PruefeRabattstufe.
            if (!produkt.Versicherungsart.HasValue && TechnischeDaten.HatEintragMitSchluessel("WarSchonAufProdukt"))
            {
                return true;
            }
            // Fails when there are no elementary products, none is a BT_Tarif, or there is exactly
            // one tariff and its TarifID is empty; two tariffs where one has an empty ID still
            // pass.
            if (produkt.Elementarprodukt == null || produkt.Elementarprodukt.Count == 0 || !produkt.Elementarprodukt.OfType<BT_Tarif>().Any() ||
                (produkt.Elementarprodukt.OfType<BT_Tarif>().Count() == 1 && produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(t => String.IsNullOrEmpty(t.TarifID)) != null))
            {
                MeldungHinzufuegen(bt_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Warnung,
                                Properties.Resources.FehlerKeinTarifGewaehlt));
                return false;
            }

            return true;
        }

    }
}

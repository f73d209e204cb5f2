/*
 * Builds the "Anwartschaft" input fields of a Beihilfe offer for one insured person and writes the
 * chosen values into that person's health product. AddEfisAnwartschaft first picks a default for
 * the "AuswahlAnwartschaft" choice field from the person's Bundesland, role (IstPolizist,
 * IstSoldatBgsBundespolizist, IstAzubi, IstBeamter) and free-Heilfürsorge status. Along the way it
 * writes an Anwartschaft text into the product's BiPRO data with FuelleBipro and may remove the
 * BET, Zahnzusatz or PEG tariffs. It then binds the choice field to the product. It re-reads the
 * product's Anwartschaft, and only when that is not KeineAnwartschaft_0 does it add yes/no fields
 * for the Beihilfe, stationary, supplement, dental and Krankenhaustagegeld tariffs the product
 * holds.
 */
#region using
using System;
using System.Linq;
using System.Collections.Generic;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBestandsaktion;
#endregion






namespace SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe
{
    public partial class BT_BeihilfeOF : BT_KrankenOF
    {
        /// <summary>
        /// Appends one sub-group to gruppe for the given person; the product is modified in place
        /// by FuelleBipro and SetzeOderLoescheTarif calls, so the order of steps below decides
        /// which Anwartschaft ends up stored.
        /// </summary>
        private void AddEfisAnwartschaft(BT_ErfassungsfeldInfo gruppe, BT_Person person)
        {
            #region Locals
            // Starts as null and is passed by ref to every AnwartschaftErlaubt call further down,
            // so all three calls share one list.
            List<IBT_Meldung> listMeldungen = null;
            // Compared by PartnerID with person to tell whether the insured person is the policy
            // holder or a co-insured person.
            BT_Person versicherungsnehmer = getKunde();
            // With no product for the person the method returns before adding anything to gruppe.
            BT_KrankenProdukt krankenprodukt = HoleKrankenProdukt(person);
            if (krankenprodukt == null)
                return;
            #endregion

            #region Anwartschaft
            BT_ErfassungsfeldInfo gruppieren = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnwartschaft", "Anwartschaft auf eine Beihilfeversicherung");
            // The group is flagged Information up front unless TAA.IstAngebotPlus() holds; several
            // branches below add the same flag again in their own cases.
            if (!TAA.IstAngebotPlus())
                gruppieren.AddKennzeichen(BT_Kennzeichen.Information);
            gruppe.Add(gruppieren);

            BT_ErfassungsfeldInfo<string> auswahlAnwartschaft = BT_ErfassungsfeldFabrik.InfoStringPflicht("AuswahlAnwartschaft", "Art der Anwartschaft");

            // Initial choice list built from the current product; it is rebuilt from the product
            // at several later points before the default is switched.
            auswahlAnwartschaft.AuswahlListe = BT_AnwartschaftInfo.Liste(person, krankenprodukt).ToList();

            // Read once here and reused by the state checks in this method; a null Bundesland
            // makes every == comparison against a state false.
            BT_ST_Bundesland? nBundesland = person.GetBundesland();
            // The branches are tested in order and only the first match applies: a police trainee
            // in Berlin takes this branch and gets KleineAnwartschaft written to BiPRO, although
            // the fourth branch would also match and only set the default.
            if (person.IstPolizist() && nBundesland != null && (nBundesland == BT_ST_Bundesland.BerlinOst_BLO || nBundesland == BT_ST_Bundesland.BerlinWest_BLW) && person.IstAzubi())
            {
                auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KleineAnwartschaft.Schluessel;
                BT_AnwartschaftInfo.FuelleBipro(krankenprodukt, BT_AnwartschaftInfo.KleineAnwartschaft.Text);
            }
            else if (person.IstPolizist() && nBundesland != null && nBundesland == BT_ST_Bundesland.Niedersachsen_NDS && !person.HatFreieHeilfuersorge() && !person.IstAzubi())
            {
                auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KeineAnwartschaft.Schluessel;
                BT_AnwartschaftInfo.FuelleBipro(krankenprodukt, BT_AnwartschaftInfo.KeineAnwartschaft.Text);

                gruppieren.AddKennzeichen(BT_Kennzeichen.Information);
            }
            else if (person.IstPolizist() && nBundesland != null && nBundesland == BT_ST_Bundesland.Hessen_HES && !person.HatFreieHeilfuersorge())
            {
                auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KeineAnwartschaft.Schluessel;
                BT_AnwartschaftInfo.FuelleBipro(krankenprodukt, BT_AnwartschaftInfo.KeineAnwartschaft.Text);

                gruppieren.AddKennzeichen(BT_Kennzeichen.Information);
            }
            else if (((((versicherungsnehmer.PartnerID != person.PartnerID) && (person.IstBeamter()))) ||
               ((versicherungsnehmer.PartnerID == person.PartnerID))) &&
               (person.IstSoldatBgsBundespolizist() ||
               (person.IstPolizist() && (person.IstAzubi() || BT_BeihilfeTarife.FreiHeilfuersorgeNachAusbildung(person))))
               )
            {
                auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KleineAnwartschaft.Schluessel;
            }
            else if (person.IstPolizist() && nBundesland != null && nBundesland == BT_ST_Bundesland.MecklenburgVorpommern_MV && person.HatFreieHeilfuersorge())
            {
                auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KleineAnwartschaft.Schluessel;
            }
            else
            {
                // Keeps any default that is already set and falls back to KeineAnwartschaft only
                // when there is none.
                if (auswahlAnwartschaft.StandardWert == null)
                    auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KeineAnwartschaft.Schluessel;
            }
            auswahlAnwartschaft.UpdateNoetig = true;

            nBundesland = person.GetBundesland();
            // Runs after the branch chain, so in Mecklenburg-Vorpommern without free Heilfürsorge
            // KeineAnwartschaft is written to BiPRO even when a branch above left the default at
            // KleineAnwartschaft; the default itself is not changed here.
            if (nBundesland != null && nBundesland == BT_ST_Bundesland.MecklenburgVorpommern_MV)
            {
                if (!person.HatFreieHeilfuersorge())
                {
                    gruppieren.AddKennzeichen(BT_Kennzeichen.Information);
                    BT_AnwartschaftInfo.FuelleBipro(KrankenProdukt(person), BT_AnwartschaftInfo.KeineAnwartschaft.Text);

                    if ((person.IstPolizist()) && !person.IstAzubi())
                    {
                        // For non-trainee police in this case the Zahnzusatz and PEG tariffs are
                        // removed from the product when either is present.
                        if (krankenprodukt.HatZEP80() || krankenprodukt.HatPEG())
                        {
                            krankenprodukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.Zahnzusatz, false);
                            krankenprodukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PEG, false);
                        }
                    }
                }
            }

            // im Tarif BET ist keine Anwartschaft erlaubt.
            if (krankenprodukt.HatBET())
            {
                // BET overrides everything set so far: the default is forced to KeineAnwartschaft,
                // the field is marked NachfrageErforderlich, and Zahnzusatz and PEG are removed.
                BT_DMSchnittstelleErweiterungen.AddMeldung(auswahlAnwartschaft, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.ListeBeihilfeErgaenzung, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerAnwartschaftMitTarif, BT_Tarif.KV_TARIFE.BET)));
                auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KeineAnwartschaft.Schluessel;
                // Anwartschaft nicht möglich
                auswahlAnwartschaft.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                BT_AnwartschaftInfo.FuelleBipro(krankenprodukt, BT_AnwartschaftInfo.KeineAnwartschaft.Text);
                if (krankenprodukt.HatZEP80() || krankenprodukt.HatPEG())
                {
                    krankenprodukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.Zahnzusatz, false);
                    krankenprodukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.PEG, false);
                }
            }
            else
            {
                // This reads the reservation state of the product before the soldier changes
                // below, for use in the KeineAnwartschaft_0 checks.
                BT_AnwartschaftInfo ohneAnwartschaftInfo = BT_AnwartschaftInfo.Create(krankenprodukt);
                // Soldat, Polizist Zahn80 Anwartschaft 
                if (person.IstSoldatBgsBundespolizist() && krankenprodukt.HatZEP80())
                {
                    // ZEP80 is tested before PEG, so a soldier with both tariffs gets only the
                    // Zahnzusatz hint and the ZEP80 handling.
                    BT_DMSchnittstelleErweiterungen.AddMeldung(auswahlAnwartschaft, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.ListeBeihilfeErgaenzung, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisAnwartschaftBeiAbschlussDesTarifs, BT_Tarif.KV_TARIFE.Zahnzusatz)));
                    // Only a KeineAnwartschaft default is raised to KleineAnwartschaft; a default
                    // already set to another key stays as it is.
                    if (auswahlAnwartschaft.StandardWert == BT_AnwartschaftInfo.KeineAnwartschaft.Schluessel)
                    {
                        auswahlAnwartschaft.AuswahlListe = BT_AnwartschaftInfo.Liste(person, krankenprodukt).ToList();
                        auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KleineAnwartschaft.Schluessel;
                    }
                    // Writes KleineAnwartschaft to BiPRO only when the product held
                    // KeineAnwartschaft_0 before this block; an existing other Anwartschaft in the
                    // product is left untouched.
                    if ((ohneAnwartschaftInfo != null) && ohneAnwartschaftInfo.Anwartschaft == BT_ST_Anwartschaft.KeineAnwartschaft_0)
                    {
                        BT_AnwartschaftInfo.FuelleBipro(krankenprodukt, BT_AnwartschaftInfo.KleineAnwartschaft.Text);
                    }
                }
                else if (person.IstSoldatBgsBundespolizist() && krankenprodukt.HatPEG())
                {
                    BT_DMSchnittstelleErweiterungen.AddMeldung(auswahlAnwartschaft, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.ListeBeihilfeErgaenzung, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisAnwartschaftBeiAbschlussDesTarifs, BT_Tarif.KV_TARIFE.PEG)));
                    // Unlike the ZEP80 case, switching the default here also writes
                    // KleineAnwartschaft to BiPRO at once.
                    if (auswahlAnwartschaft.StandardWert == BT_AnwartschaftInfo.KeineAnwartschaft.Schluessel)
                    {
                        auswahlAnwartschaft.AuswahlListe = BT_AnwartschaftInfo.Liste(person, krankenprodukt).ToList();
                        auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KleineAnwartschaft.Schluessel;
                        BT_AnwartschaftInfo.FuelleBipro(krankenprodukt, BT_AnwartschaftInfo.KleineAnwartschaft.Text);
                    }
                    if ((ohneAnwartschaftInfo != null) && ohneAnwartschaftInfo.Anwartschaft == BT_ST_Anwartschaft.KeineAnwartschaft_0)
                    {
                        BT_AnwartschaftInfo.FuelleBipro(krankenprodukt, BT_AnwartschaftInfo.KleineAnwartschaft.Text);
                    }
                }
            }
            // Binds the choice field to the product through GetWertProduktObj/SetWertProduktObj
            // with the default reached above; the Zahnzusatz block further down changes
            // AuswahlListe and StandardWert again after this call.
            auswahlAnwartschaft.AddTo(gruppieren, krankenprodukt, GetWertProduktObj, auswahlAnwartschaft.StandardWert, SetWertProduktObj, false);
            #endregion



            #region Beilhilfetarif
            // Read after all BiPRO writes above, so the tariff fields below appear only when the
            // product now carries an Anwartschaft other than KeineAnwartschaft_0; a null result
            // skips them all.
            BT_AnwartschaftInfo info = BT_AnwartschaftInfo.Create(krankenprodukt);
            if ((info != null) && (info.Anwartschaft != BT_ST_Anwartschaft.KeineAnwartschaft_0))
            {
                // Takes the first tariff found in the order BeihilfeKlinik, Beihilfe,
                // BeihilfeBest, Ausbildung; it is null when the product has none of them.
                BT_Tarif beihilfe = krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.BeihilfeKlinik) ?? krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Beihilfe) ?? krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.BeihilfeBest) ?? krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Ausbildung);

                string anwartschaftTxt = BT_InfoTarifBasis<BT_BeihilfeInfo>.GetWert(krankenprodukt, BT_BeihilfeInfo.AlleFuerAnwartschaft());
                if (!String.IsNullOrEmpty(anwartschaftTxt))
                {
                    // The rewrite only affects the label, e.g. the label for "BK30BK21" becomes
                    // "Beihilfetarif (BK30/BK21)".
                    if (anwartschaftTxt == "BK30BK21")
                        anwartschaftTxt = "BK30/BK21";
                    BT_ErfassungsfeldInfo<bool?> beihilfeTarifAnwartschaft = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("BeihilfeTarifAnwartschaft", "Beihilfetarif (" + anwartschaftTxt + ")");
                    beihilfeTarifAnwartschaft.StandardWert = true;
                    beihilfeTarifAnwartschaft.UpdateNoetig = true;

                    beihilfeTarifAnwartschaft.AddTo(gruppieren, krankenprodukt, GetWertProduktObj, SetWertProduktObj, false);

                    if(person.IstPolizist() || person.IstSoldatBgsBundespolizist())
                    {
                        // Looks up the entry whose Text equals the product's current Anwartschaft
                        // text and stores its enum name on the Beihilfe tariff itself.
                        BT_AnwartschaftInfo lTarif = BT_AnwartschaftInfo.Alle().FirstOrDefault(_anw => _anw.Text == info.Text);
                        if (lTarif != null)
                        {
                            BT_ST_Anwartschaft lAnwartschaft = lTarif.Anwartschaft;

                            BT_AnwartschaftInfo.FuelleBipro(
                                beihilfe,
                                lAnwartschaft.ToString(),
                                true);
                        }

                        // The police and soldier case always marks this field
                        // NachfrageErforderlich, even when no matching entry was found.
                        beihilfeTarifAnwartschaft.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                    }
                }
                
                #region BeihilfeStationaer

                // Shared by the stationary and supplement fields below: it sets the stationary
                // default and, together with the Beihilfe tariff's own AnwartschaftID, decides
                // whether they are marked NachfrageErforderlich.
                bool ohneAnwartschaft = BT_BeihilfeTarife.AwvStationaerErgaenzungWieBasisTarif(versicherungsnehmer, person);

                string beihilfeStationaer = BT_InfoTarifBasis<BT_BeihilfeStationaerInfo>.GetWert(krankenprodukt, BT_BeihilfeStationaerInfo.AlleFuerAnwartschaft());
                if (!String.IsNullOrEmpty(beihilfeStationaer))
                {
                    // After this rewrite the combined value no longer equals "BS230", so the
                    // Rheinland-Pfalz rule below applies only to "BS230" alone.
                    if (beihilfeStationaer == "BS230BS221")
                        beihilfeStationaer = "BS230/BS221";
                    
                    BT_ErfassungsfeldInfo<bool?> beihilfeStationaerAnwartschaft = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("BeihilfeStationaerAnwartschaft", "Stationärer Tarif (" + beihilfeStationaer + ")");
                    // True when ohneAnwartschaft holds or the person lives in one of the six
                    // listed states, otherwise false; e.g. "BS230" in Rheinland-Pfalz with
                    // ohneAnwartschaft false starts as false here and is set to true by the next
                    // check.
                    beihilfeStationaerAnwartschaft.StandardWert = ohneAnwartschaft || nBundesland == BT_ST_Bundesland.Sachsen_SC || nBundesland == BT_ST_Bundesland.Niedersachsen_NDS || nBundesland == BT_ST_Bundesland.Hessen_HES || nBundesland == BT_ST_Bundesland.Bremen_BR || nBundesland == BT_ST_Bundesland.Hamburg_HBG || nBundesland == BT_ST_Bundesland.MecklenburgVorpommern_MV;

                    if (beihilfeStationaer == "BS230" && nBundesland != null && nBundesland == BT_ST_Bundesland.RheinlandPfalz_RP)
                    {
                        // RLP kann für alle (jetzt auch Azubis)
                        beihilfeStationaerAnwartschaft.StandardWert = true;
                    }
                    else if (beihilfeStationaer == "S2" &&
                        ((nBundesland != null && (nBundesland == BT_ST_Bundesland.BerlinOst_BLO || nBundesland == BT_ST_Bundesland.BerlinWest_BLW)) ||
                        (nBundesland != null && nBundesland == BT_ST_Bundesland.Brandenburg_BB)))
                    {
                        // "S2" in Berlin (east or west) or Brandenburg is always defaulted to
                        // true.
                        beihilfeStationaerAnwartschaft.StandardWert = true;
                    }
                    else if (beihilfe != null && beihilfe.AnwartschaftID != BT_ST_Anwartschaft.KeineAnwartschaft_0 && ohneAnwartschaft)
                        beihilfeStationaerAnwartschaft.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);

                    beihilfeStationaerAnwartschaft.AddTo(gruppieren, krankenprodukt, GetWertProduktObj, SetWertProduktObj, false);
                }
                #endregion

                #region BeihilfeErgänzung
                // The tariff type is derived from the text before the emptiness check, so
                // KV_TarifID is also called with a null or empty value.
                string beihilfeErgaenz = BT_InfoTarifBasis<BT_BeihilfeErgaenzungsInfo>.GetWert(krankenprodukt, BT_BeihilfeErgaenzungsInfo.AlleFuerAnwartschaft());
                BT_Tarif.KV_TARIFE tarifTypErgaenzung = BT_KrankenBasis.KV_TarifID(beihilfeErgaenz);

                if (!String.IsNullOrEmpty(beihilfeErgaenz) && BT_BeihilfeTarife.AnwartschaftErlaubt(tarifTypErgaenzung, ref listMeldungen))
                {
                    BT_ErfassungsfeldInfo<bool?> beihilfeErgaenzungAnwartschaft = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("BeihilfeErgaenzungAnwartschaft", "Ergänzungstarif (" + beihilfeErgaenz + ")");
                    beihilfeErgaenzungAnwartschaft.StandardWert = true;
                    // Same rule as for the stationary field: the Beihilfe tariff carries an
                    // Anwartschaft and ohneAnwartschaft holds.
                    if (beihilfe != null && beihilfe.AnwartschaftID != BT_ST_Anwartschaft.KeineAnwartschaft_0 && ohneAnwartschaft)
                        beihilfeErgaenzungAnwartschaft.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);

                    beihilfeErgaenzungAnwartschaft.AddTo(gruppieren, krankenprodukt, GetWertProduktObj, SetWertProduktObj, false);
                }
                #endregion

                #region Zahnzusatz
                string zahnZusatz = BT_InfoTarifBasis<BT_ZahnInfo>.GetWert(krankenprodukt, BT_ZahnInfo.ListeBeihilfe());
                // Only null is excluded here, whereas the fields above use String.IsNullOrEmpty;
                // the field starts unticked.
                if (zahnZusatz != null && BT_BeihilfeTarife.AnwartschaftErlaubt(BT_Tarif.KV_TARIFE.Zahnzusatz, ref listMeldungen))
                {
                    BT_ErfassungsfeldInfo<bool?> zahntarifAnwartschaft = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ZahnTarifAnwartschaftBeihilfe", "Zahnzusatztarif (" + zahnZusatz + ")");
                    zahntarifAnwartschaft.StandardWert = false;
                    zahntarifAnwartschaft.AddTo(gruppieren, krankenprodukt, GetWertProduktObj, SetWertProduktObj, false);
                }

                // With ZEP80 or PEG present BET is removed, and a default still at
                // KeineAnwartschaft is raised to KleineAnwartschaft with a rebuilt list; this runs
                // after the choice field was bound at the AddTo call above.
                if (krankenprodukt.HatZEP80() || krankenprodukt.HatPEG())
                {
                    krankenprodukt.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.BET, false);
                    if (auswahlAnwartschaft.StandardWert == BT_AnwartschaftInfo.KeineAnwartschaft.Schluessel)
                    {
                        auswahlAnwartschaft.AuswahlListe = BT_AnwartschaftInfo.Liste(person, krankenprodukt).ToList();
                        auswahlAnwartschaft.StandardWert = BT_AnwartschaftInfo.KleineAnwartschaft.Schluessel;
                    }
                }
                #endregion

                #region Krankenhaustagegeld
                // The label uses the tariff's own TarifID; the field starts unticked and is added
                // only when AnwartschaftErlaubt allows Krankenhaustagegeld.
                BT_Tarif krankenhaus = krankenprodukt.HoleTarif(BT_Tarif.KV_TARIFE.Krankenhaustagegeld);
                if (krankenhaus != null && BT_BeihilfeTarife.AnwartschaftErlaubt(BT_Tarif.KV_TARIFE.Krankenhaustagegeld, ref listMeldungen))
                {
                    BT_ErfassungsfeldInfo<bool?> krankenhausTagegeldAnwartschaft = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("KrankenhaustagegeldAnwartschaft", "Krankenhaustagegeld (" + krankenhaus.TarifID + ")");
                    krankenhausTagegeldAnwartschaft.StandardWert = false;
                    krankenhausTagegeldAnwartschaft.AddTo(gruppieren, krankenprodukt, GetWertProduktObj, SetWertProduktObj, false);
                }
                #endregion
            }
            #endregion

        }
    }
}

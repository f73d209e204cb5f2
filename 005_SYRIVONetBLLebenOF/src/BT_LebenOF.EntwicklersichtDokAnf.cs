/*
 * Builds a developer-only debug group for the output tab. The group holds a hidden flag saying
 * whether a cloud application is included, and one label for each document request of the given
 * application, showing the product it belongs to. It returns null when the parameter is null, or
 * when the access-right or BT_BasisOF.NoDebugShit check fails. Product names are worked out once
 * from the main, second-insured, health and accident-supplement products. Each request is then
 * matched to a name by product ID, falling back to showing the raw ID.
 */
using System.Linq;
using System.Security.Cryptography;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Unfall;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.CytaVio;
using System.Collections.Generic;
using System.Linq.Expressions;
using SYRIVO.Service.Config;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        public BT_ErfassungsfeldInfo GetEntwicklersichtDokAnfFuerAusgabeReiter(BT_TAA _taa) {
            if (_taa == null) {
                return null;
            }
            // Both conditions must hold: the EntwicklerSicht right is present and NoDebugShit
            // returns false. Otherwise control falls through to the final return null.
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) && !BT_BasisOF.NoDebugShit()) {

                var info = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDebugDokAnf", "Entwicklersicht => Cloud-Antrag und Dokumentanforderungsliste");

                // The flag is marked invisible and updated, so it carries a value without being
                // shown. Its value reports whether the application's document requests include the
                // application itself.
                var cloudAnzeigen = BT_ErfassungsfeldFabrik.InfoBool("EntwicklersichtCloudAntrag");
                cloudAnzeigen.AnzeigeText = "Cloud-Antrag drucken?";
                cloudAnzeigen.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                cloudAnzeigen.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                cloudAnzeigen.Wert = BT_AllgemeineFunktionen.IstDokumentanforderungAntragEnthalten(_taa);
                info.Add(cloudAnzeigen);


                // With no requests, the group ends with the cloud flag and a single "Keine
                // Dokumentanforderung" label, and all product lookups are skipped.
                if (_taa.Dokumentanforderung == null || _taa.Dokumentanforderung.Any() == false) {
                    var labelkeine = BT_ErfassungsfeldFabrik.InfoString("leer", "Keine Dokumentanforderung");
                    labelkeine.Typ = BT_Typ.Label;
                    info.Add(labelkeine);
                    return info;
                }

                // In the BU-kompass case only the Kompass product is matched, and no
                // second-insured product is considered.
                var produkt = (IstBUkompass) ? KompassProdukt : LebenProdukt;
                var produktZweiteVersicherung = (IstBUkompass) ? null : LebenProduktMitZweiterHV;

                var krankenProdukt = TAA.GetKrankenProdukt();
                var unfall = TAA.GetUnfallZusatzProdukt();

                string produktBezeichnung = (produkt != null) ? produkt.GetHauptVersicherung().Bezeichnung : null;
                string produktZweiteVersicherungBezeichnung = (produktZweiteVersicherung != null)
                    ? produktZweiteVersicherung.GetHauptVersicherung().Bezeichnung
                    : null;
                string produktBezeichnungKranken = null;
                // The accident text defaults to a fixed label when there is no supplement product.
                // A null product never matches a request below, so that default is never shown.
                string produktBezeichnungUnfall = (unfall == null) ? "Unfall-Zusatzversicherung" : unfall.Bezeichnung;
                if (krankenProdukt != null)
                {
                    // When the name is empty it is built from the tariff IDs. Example: tariffs "A"
                    // and "B" give "A + B", because the first tariff starts the string and each
                    // later one is appended with " + ".
                    if (string.IsNullOrEmpty(krankenProdukt.Bezeichnung))
                    {
                        //Wenn Bezeichnung leer ist aus TarifIDs zusammensetzen
                        foreach (var tarif in krankenProdukt.Elementarprodukt.OfType<BT_Tarif>())
                        {
                            if (tarif == null) continue;
                            if (string.IsNullOrEmpty(produktBezeichnungKranken))
                            {
                                produktBezeichnungKranken = tarif.TarifID;
                                continue;
                            }
                            produktBezeichnungKranken = produktBezeichnungKranken + " + " + tarif.TarifID;
                        }
                    }
                    else
                    {
                        produktBezeichnungKranken = krankenProdukt.Bezeichnung;
                    }
                }

                // x numbers the labels so that each key is unique, e.g. GruppeDebugDokAnf0,
                // GruppeDebugDokAnf1.
                var x = 0;
                foreach (var dokumentanforderung in (List<BT_Dokumentanforderung>) _taa.Dokumentanforderung) {

                    string produktBezeichnungPasst = null;
                    // The checks run in a fixed order: main, second, health, accident. The first
                    // product whose ID equals the request's ProduktID supplies the name.
                    if (produkt != null && produkt.ID == dokumentanforderung.ProduktID) {
                        produktBezeichnungPasst = produktBezeichnung;
                    } else if (produktZweiteVersicherung != null && produktZweiteVersicherung.ID == dokumentanforderung.ProduktID)
                    {
                        produktBezeichnungPasst = produktZweiteVersicherungBezeichnung;
                    }
                    else if (krankenProdukt != null && krankenProdukt.ID == dokumentanforderung.ProduktID)
                    {
                        produktBezeichnungPasst = produktBezeichnungKranken;
                    }
                    else if (unfall != null && unfall.ID == dokumentanforderung.ProduktID)
                    {
                        produktBezeichnungPasst = produktBezeichnungUnfall;
                    }

                    // Only the first document ID is shown. If there is none, the null joins as
                    // empty text, giving " aus <source>".
                    var docID = dokumentanforderung.DokumentID.FirstOrDefault();
                    var dockInfo = dokumentanforderung.Dokumentquelle.ToString();
                    var daAuswahl = BT_ErfassungsfeldFabrik.InfoString("GruppeDebugDokAnf" + x, docID + " aus " + dockInfo);

                    // Requests that match no product show their ID instead, e.g. "Produkt-ID: 42".
                    daAuswahl.Wert = (produktBezeichnungPasst != null) ? produktBezeichnungPasst : "Produkt-ID: " + dokumentanforderung.ProduktID;
                    daAuswahl.Typ = BT_Typ.Label;
                    x++;
                    info.Add(daAuswahl);
                }

                return info;
            }

            return null;
        }
    }
}

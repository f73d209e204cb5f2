/*
 * Builds and returns one group of input fields for the supplementary modules of a health product.
 * The outpatient, inpatient and dental choice fields are added for every product; daily-allowance
 * fields follow only when the product's designation contains "Erwachsene", or contains
 * "Jugendliche" and a second product is passed. Each field comes from BT_KrankenEfiFactory, gets a
 * display text, choice list and default, and is then registered with the group through AddTo,
 * together with getter and setter delegates bound to the product. The compact-calculator flag only
 * changes defaults, while the tariffs the product already holds (HatTarif) decide which tier and
 * daily-rate fields appear.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    public partial class BT_VollZusatzOF : BT_KrankenOF

    {
        /// <summary>
        /// Returns the group with the fields added in call order. _weiteresProdukt is used only in
        /// the "Jugendliche" branch, and a null there skips that whole branch. _fuerKompaktRechner
        /// changes only the three module defaults.
        /// </summary>
        protected BT_ErfassungsfeldInfo GetGruppeZusatzversicherungen(BT_KrankenProdukt _produkt,
            BT_KrankenProdukt _weiteresProdukt = null,
            bool _fuerKompaktRechner = false)
        {
            // True when the designation does not contain "Erwachsene". The branch at the adult
            // daily-allowance block tests Contains directly instead, so the two checks have
            // opposite sense.
            var produktErwachsene = !_produkt.Bezeichnung.Contains("Erwachsene");
            // Every field below is added to this one object, which is the method's return value.
            var gruppeZusatzversicherung = BT_KrankenEfiFactory.GruppenZusatzversicherungEfi;

            // Ambulante Zusatzbausteine
            var pAmbulanteErgaenzungEfi = BT_KrankenEfiFactory.AmbulanteErgaenzungsEfi;
            pAmbulanteErgaenzungEfi.AnzeigeText = "Ambulante Zusatzbausteine";
            // The outpatient choices are filtered against the product from the set returned by
            // AlleNeuen.
            pAmbulanteErgaenzungEfi.AuswahlListe =
                BT_InfoTarifBasis<BT_AmbulantInfo>.AuswahlListe(_produkt, BT_AmbulantInfo.AlleNeuen()).ToList();
            // The marker pair is added when the technical data already holds this key or when the
            // product's InstanzID equals it. Either condition is enough.
            if (TechnischeDaten.HatEintragMitSchluessel("VoreintsellungAmbulantGeaendert") ||
                _produkt.InstanzID == "VoreintsellungAmbulantGeaendert")
                pAmbulanteErgaenzungEfi.AddDatenPaar("VoreintsellungAmbulantGeaendert", string.Empty);
            // Worked case for the compact calculator: a designation without "Erwachsene" makes
            // produktErwachsene true, so the default is the single KVABUHE100 ID. With
            // "Erwachsene", the default is the KVABUKIE100 ID and the KVABUKIZ1 ID joined into one
            // string. Outside the compact calculator, the joined string is always used.
            if (_fuerKompaktRechner)
                pAmbulanteErgaenzungEfi.StandardWert = produktErwachsene
                    ? BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KVABUHE100)
                    : BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KVABUKIE100) +
                      BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KVABUKIZ1);
            else
                pAmbulanteErgaenzungEfi.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KVABUKIE100) +
                                                       BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KVABUKIZ1);

            // The module fields read their value through GetWertVoreinstellungProduktObj. The
            // daily-allowance fields further down use GetWertProduktObj.
            pAmbulanteErgaenzungEfi.AddTo(gruppeZusatzversicherung, _produkt,
                GetWertVoreinstellungProduktObj,
                pAmbulanteErgaenzungEfi.StandardWert, SetWertProduktObj,
                false);

            // Stationäre Zusatzbausteine
            var pStationaereErgaenzungEfi = BT_KrankenEfiFactory.StationaereErgaenzungsEfi;
            pStationaereErgaenzungEfi.AnzeigeText = "Stationäre Zusatzbausteine";
            pStationaereErgaenzungEfi.Kennzeichen = BT_Kennzeichen.OhneWeitereEingaben;
            // Products with Inform get only the "no selection" list and the Kein key as default.
            // Other products get the full inpatient list.
            if (_produkt.HatInform())
            {
                pStationaereErgaenzungEfi.StandardWert = BT_StationaerInfo.Kein.Schluessel;
                pStationaereErgaenzungEfi.AuswahlListe =
                    BT_InfoTarifBasis<BT_StationaerInfo>.AuswahlListe(_produkt, BT_StationaerInfo.KeineAuswahl())
                        .ToList();
            }
            else
            {
                // Only a compact calculation on a product whose designation lacks "Erwachsene"
                // gets KVSBUKE100E2. Every other case uses KVSBUKIE100.
                pStationaereErgaenzungEfi.StandardWert = _fuerKompaktRechner && produktErwachsene
                    ? BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KVSBUKE100E2)
                    : BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KVSBUKIE100);
                pStationaereErgaenzungEfi.AuswahlListe =
                    BT_InfoTarifBasis<BT_StationaerInfo>.AuswahlListe(_produkt, BT_StationaerInfo.Alle()).ToList();
            }
            pStationaereErgaenzungEfi.AddTo(gruppeZusatzversicherung, _produkt,
                GetWertVoreinstellungProduktObj,
                pStationaereErgaenzungEfi.StandardWert, SetWertProduktObj,
                false);
            // For Inform products the value "Kein" is written only after AddTo has registered the
            // field, so it is set on the registered field and not only kept as a default.
            if (_produkt.HatInform())
                pStationaereErgaenzungEfi.SetWert("Kein");

            // Zahn-Zusatzbausteine
            var pZahnErgaenzungEManuellEfi = BT_KrankenEfiFactory.ZahnersatzErgaenzungEfi;
            pZahnErgaenzungEManuellEfi.AnzeigeText = "Zahn-Zusatzbausteine";
            pZahnErgaenzungEManuellEfi.Kennzeichen = BT_Kennzeichen.OhneWeitereEingaben;
            // For adult products the dental list is built with the extra argument 18, and
            // KomfortPlus becomes the preset. Other products keep no preset at this point.
            if (_produkt.Bezeichnung.Contains("Erwachsene"))
            {
                pZahnErgaenzungEManuellEfi.AuswahlListe =
                    BT_InfoTarifBasis<BT_ZahnInfo>.AuswahlListe(_produkt,
                        BT_ZahnInfo.Liste(_produkt, 18)).ToList();
                pZahnErgaenzungEManuellEfi.StandardWert = BT_ZahnInfo.KomfortPlus.Identifizierer;
            }
            else
            {
                pZahnErgaenzungEManuellEfi.AuswahlListe =
                    BT_InfoTarifBasis<BT_ZahnInfo>.AuswahlListe(_produkt, BT_ZahnInfo.Liste(_produkt)).ToList();
            }
            // Without a preset, the first list entry's key is taken. On an empty list StandardWert
            // stays null.
            if (pZahnErgaenzungEManuellEfi.StandardWert == null)
            {
                var wert = pZahnErgaenzungEManuellEfi.AuswahlListe.FirstOrDefault();
                if (wert != null)
                {
                    pZahnErgaenzungEManuellEfi.StandardWert = wert.Schluessel;
                }
            }
            // A dental list shorter than five entries attaches one hint message to the field. The
            // list is built only to pass its first element.
            if (pZahnErgaenzungEManuellEfi.AuswahlListe.Count < 5)
            {
                var meldungen = new List<IBT_Meldung>();
                var meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                meldungen.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.HinweisSchwarz,
                    Resources.HinweisTarifEingeschraenktAmbulanteErgaenzung));
                pZahnErgaenzungEManuellEfi.AddMeldung(meldungen.FirstOrDefault());
            }
            // In compact mode this overrides the preset and the first-entry fallback chosen above.
            // A product without "Erwachsene" gets KVZUKE, and one with it gets KomfortPlus.
            if (_fuerKompaktRechner)
                pZahnErgaenzungEManuellEfi.StandardWert = produktErwachsene
                    ? BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KVZUKE)
                    : BT_ZahnInfo.KomfortPlus.Identifizierer;
            pZahnErgaenzungEManuellEfi.AddTo(gruppeZusatzversicherung, _produkt,
                GetWertVoreinstellungProduktObj,
                pZahnErgaenzungEManuellEfi.StandardWert, SetWertProduktObj,
                false);


            if (_produkt.Bezeichnung.Contains("Erwachsene"))
            {
                // The adult branch first adds the TA fields, then a yes/no field for self-employed
                // daily allowance.
                AddTAErfassungsfelder(gruppeZusatzversicherung, _produkt, null, null);
                var voreinstellungKrankenhaustagegeldZusatz =
                    BT_KrankenEfiFactory.KrankenTagegeldSelbststaendigeEfi(null, null, true);
                // The key is replaced so that the value is stored under this preset name and not
                // the factory key. UpdateNoetig is set on this field only.
                voreinstellungKrankenhaustagegeldZusatz.Schluessel =
                    "VoreinstellungenKrankenTagegeldSelbststaendigeJN";
                voreinstellungKrankenhaustagegeldZusatz.UpdateNoetig = true;
                voreinstellungKrankenhaustagegeldZusatz.AddTo(gruppeZusatzversicherung, _produkt,
                    GetWertProduktObj,
                    voreinstellungKrankenhaustagegeldZusatz.StandardWert,
                    SetWertProduktObj, false);

                // The two self-employed tier lists, their daily rates and the freelancer-preset
                // switch appear only if the product holds at least one of these six tariffs.
                if (_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KTT38)) ||
                    _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KTT39)) ||
                    _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KTT33)) ||
                    _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KTT40)) ||
                    _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KTT41)) ||
                    _produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KTT34)))
                {
                    // meldung is passed by ref to both list builds below, so the second call sees
                    // whatever the first left in it.
                    IBT_Meldung meldung = null;
                    var pKHTTA_TPTF_TS1_Liste = BT_KrankenEfiFactory.KrankenTageWochenTS1Efi;
                    pKHTTA_TPTF_TS1_Liste.AuswahlListe =
                        BT_TagegeldSelbststInfo.Liste(_produkt, PartnerListe, VoreinstellungFreiberuflerTarife,
                            null, ref meldung).ToList();
                    pKHTTA_TPTF_TS1_Liste.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KTT39);

                    pKHTTA_TPTF_TS1_Liste.AddTo(gruppeZusatzversicherung, _produkt,
                        GetWertProduktObj,
                        pKHTTA_TPTF_TS1_Liste.StandardWert, SetWertProduktObj,
                        false);

                    // The TS1 daily-rate field is added unless the smaller tier value is exactly
                    // "Kein". A null result does not equal "Kein", so the field is still added.
                    if (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(_produkt) != "Kein")
                    {
                        var pKHTTAPTFTagessatzTS1Efi = BT_KrankenEfiFactory.TagessatzTagegeldTS1Efi;
                        pKHTTAPTFTagessatzTS1Efi.Max = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                        // The default is 30, capped by MaxTagessatzPTFbzwPTS. This AddTo overload
                        // takes no separate default argument.
                        pKHTTAPTFTagessatzTS1Efi.StandardWert = 30;
                        pKHTTAPTFTagessatzTS1Efi.AddTo(gruppeZusatzversicherung,
                            _produkt,
                            GetWertProduktObj,
                            SetWertProduktObj, false);
                    }

                    var pKHTTA_TPTF_TS2_Liste = BT_KrankenEfiFactory.KrankenTageWochenTS2Efi;
                    pKHTTA_TPTF_TS2_Liste.AuswahlListe =
                        BT_TagegeldSelbststInfo.Liste(_produkt, PartnerListe, VoreinstellungFreiberuflerTarife,
                            null, ref meldung).ToList();
                    // Only the second tier gets a leading "Kein" entry, so it can be left empty
                    // while TS1 must hold a tariff.
                    pKHTTA_TPTF_TS2_Liste.AuswahlListe.Insert(0, new BT_AuswahlEintrag<string>("Kein", "<Kein>"));
                    pKHTTA_TPTF_TS2_Liste.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KTT41);
                    pKHTTA_TPTF_TS2_Liste.AddTo(gruppeZusatzversicherung,
                        _produkt, GetWertProduktObj,
                        pKHTTA_TPTF_TS2_Liste.StandardWert, SetWertProduktObj,
                        false);

                    // Here a null larger value is mapped to "Kein", so the TS2 rate field (default
                    // 50, same cap as TS1) is skipped in that case.
                    if ((BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(_produkt) ?? "Kein") != "Kein")
                    {
                        var pKHTTAPTFTagessatzTS2Efi = BT_KrankenEfiFactory.TagessatzTagegeldTS2Efi;
                        pKHTTAPTFTagessatzTS2Efi.Max = BT_KrankenBegrenzungen.MaxTagessatzPTFbzwPTS;
                        pKHTTAPTFTagessatzTS2Efi.StandardWert = 50;
                        pKHTTAPTFTagessatzTS2Efi.AddTo(gruppeZusatzversicherung, _produkt,
                            GetWertProduktObj,
                            SetWertProduktObj, false);
                    }

                    //KHTTA_TPTF_Freibauf
                    var voreinstellungKrankenhaustagegeldFreiberufler =
                        BT_KrankenEfiFactory.VoreinstellungenFreiberuflerTarifeVerwendenEfi;
                    // The freelancer-preset switch defaults to true. It is added only inside the
                    // six-tariff block.
                    voreinstellungKrankenhaustagegeldFreiberufler.StandardWert = true;
                    voreinstellungKrankenhaustagegeldFreiberufler.AddTo(gruppeZusatzversicherung, _produkt,
                        GetWertProduktObj,
                        voreinstellungKrankenhaustagegeldFreiberufler.StandardWert, SetWertProduktObj,
                        false);
                }

                //KHT_TA
                var voreinstellungKrankenhaustagegeldZusatzKHT =
                    BT_KrankenEfiFactory.KrankenhausTagegeldEfi;
                // The hospital daily-allowance switch is also stored under a preset key. The rate
                // field below depends on the product holding KHT.
                voreinstellungKrankenhaustagegeldZusatzKHT.Schluessel =
                    "VoreinstellungenKrankenhaustagegeldJN";
                voreinstellungKrankenhaustagegeldZusatzKHT.AddTo(gruppeZusatzversicherung, _produkt,
                    GetWertProduktObj,
                    voreinstellungKrankenhaustagegeldZusatzKHT.StandardWert,
                    SetWertProduktObj, false);

                if (_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KHT)))
                {
                    var pKHT_TA_TS = BT_KrankenEfiFactory.KrankenhausTagessatzEfi(null);
                    // The adult KHT rate uses MaxTagessatzKHT, while the child and youth fields
                    // below use MaxTagessatzKHTKinderJugendliche.
                    pKHT_TA_TS.Max = BT_KrankenBegrenzungen.MaxTagessatzKHT;
                    // The default is GetEvradorStandard's for KHT, 0 (50 is its age argument). The
                    // cap is MaxTagessatzKHT.
                    pKHT_TA_TS.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.KHT, 50);
                    pKHT_TA_TS.AddTo(gruppeZusatzversicherung, _produkt,
                        GetWertProduktObj,
                        pKHT_TA_TS.StandardWert, SetWertProduktObj, false);
                }
            }
            else if (_produkt.Bezeichnung.Contains("Jugendliche") && _weiteresProdukt != null)
            {
                // The child switch and the child rate field are registered against
                // _weiteresProdukt, and the KHT check reads that product's tariffs, not
                // _produkt's.
                var voreinstellungKrankenhaustagegeldVater =
                    BT_KrankenEfiFactory.KrankenhausTagegeldKinderEfi;
                voreinstellungKrankenhaustagegeldVater.AddTo(gruppeZusatzversicherung, _weiteresProdukt,
                    GetWertProduktObj,
                    voreinstellungKrankenhaustagegeldVater.StandardWert, SetWertProduktObj,
                    false);

                if (_weiteresProdukt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KHT)))
                {
                    var pKHT_TA_TS_Kinder = BT_KrankenEfiFactory.KrankenhausTagessatzKinderEfi;
                    pKHT_TA_TS_Kinder.Max = BT_KrankenBegrenzungen.MaxTagessatzKHTKinderJugendliche;
                    // Child and youth daily rates use the lower cap; the default is 0 (5 is an age).
                    pKHT_TA_TS_Kinder.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.KHT, 5);
                    pKHT_TA_TS_Kinder.AddTo(gruppeZusatzversicherung, _weiteresProdukt,
                        GetWertProduktObj,
                        pKHT_TA_TS_Kinder.StandardWert, SetWertProduktObj, false);
                }

                // After the child fields, the youth product gets its own TA fields, switch and KHT
                // rate. The switch has its display text overridden, and the rate uses the
                // child/youth cap and the same GetEvradorStandard call as the child rate.
                AddTAErfassungsfelder(gruppeZusatzversicherung, _produkt, null, null);
                //KHT_TA
                var voreinstellungKrankenhaustagegeldZusatz =
                    BT_KrankenEfiFactory.KrankenhausTagegeldEfi;
                voreinstellungKrankenhaustagegeldZusatz.Schluessel =
                    "VoreinstellungenKrankenhaustagegeldJN";
                voreinstellungKrankenhaustagegeldZusatz.AnzeigeText =
                    "Krankenhaustagegeld für Jugendliche (KHT)";
                voreinstellungKrankenhaustagegeldZusatz.AddTo(gruppeZusatzversicherung, _produkt,
                    GetWertProduktObj,
                    voreinstellungKrankenhaustagegeldZusatz.StandardWert,
                    SetWertProduktObj, false);

                if (_produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.KHT)))
                {
                    var pKHT_TA_TS_Zusatz = BT_KrankenEfiFactory.KrankenhausTagessatzEfi(null);
                    pKHT_TA_TS_Zusatz.Max = BT_KrankenBegrenzungen.MaxTagessatzKHTKinderJugendliche;
                    pKHT_TA_TS_Zusatz.StandardWert = GetEvradorStandard(BT_Tarif.KV_TARIFE.KHT, 5);
                    pKHT_TA_TS_Zusatz.AddTo(gruppeZusatzversicherung, _produkt,
                        GetWertProduktObj,
                        pKHT_TA_TS_Zusatz.StandardWert, SetWertProduktObj, false);
                }
            }

            // Products matching neither branch return with only the three module fields.
            return gruppeZusatzversicherung;
        }
    }
}

/*
 * Builds the input fields of a company pension (BAV) product screen and keeps the product data in
 * step with them. It covers the VWL usage fields, the employer contribution fields for mixed
 * financing, the contribution dynamics fields and the surplus group, and it can filter a tariff
 * selection list. Each field-building method creates field infos, marks them hidden (Unsichtbar)
 * or read-only (NurAnzeige) depending on the flags IstAnalyseRechner, IstProduktBl and
 * kompaktRechner, and attaches them to the given expander with GetWertVersicherungsschutz and
 * SetWertVersicherungsschutz as value accessors. Preset values are written into the product only
 * once per product entry, guarded by BLLebenOF.WarSchonAufProdukt and
 * produkt.DynamikAusVoreinstellungen. Values that a field does not apply to are reset to null in
 * the product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BavBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_DMErweiterungen = SYRIVO.Net.BL.BavBasis.BT_DMErweiterungen;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : SYRIVO.Net.BL.BAV.BT_BAV, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
    {
        /// <summary>
        /// Adds the VWL usage, VWL share and AVWL contribution fields, but only for salary
        /// conversion or contribution-oriented promises. For every other financing form it clears
        /// the VWL data instead. In the compact calculator the usage is never added as a field; it
        /// serves only to decide which of the two amount fields gets greyed.
        /// </summary>
        private void  AddVwlEntgeltumwandlung(BT_ErfassungsfeldInfo expander, BT_Produkt produkt, bool kompaktRechner)
        {
            
            // Without a product or its BAV part, nothing is added and nothing is reset.
            if (produkt == null || produkt.BAV == null)
            {
                return;
            }

            if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung || produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.beitragsorientierteZusage)
            {
                object wertVoreinstellung;

                BT_ErfassungsfeldInfo<string> vwlVerwendung = null;

                if (kompaktRechner)
                {
                    // The preset usage key is compared with the key the product currently yields.
                    // If they differ, or the product yields none, the presets overwrite the
                    // product. So in compact mode the product always ends up on the preset usage.
                    var nameVoreinstellung = GetWertVoreinstellung<string>("GruppeVersicherungsSchutz", "AnalyesNeuVwl");
                    
                    var vwlUmwandlungVoreinstellung = BT_VwlUmwandlungInfo.Create(produkt);

                    if (vwlUmwandlungVoreinstellung == null || vwlUmwandlungVoreinstellung.Schluessel != nameVoreinstellung)
                    {
                        // This info is not attached to the expander; its Wert is read only by the
                        // greying checks below.
                        vwlVerwendung = new BT_ErfassungsfeldInfo<string> { 
                            Schluessel = "AnalyesNeuVwl",  Wert = nameVoreinstellung
                        };
                        BT_VwlUmwandlungInfo.FuelleBipro(nameVoreinstellung, KundeAlsPerson, produkt);

                        // The VWL share from the presets goes into both the product and the income
                        // through SetVwlInProduktUndEinkommen.
                        wertVoreinstellung = GetWertVoreinstellung<decimal?>("GruppeVersicherungsSchutz", "VwlAnteil");
                        SetVwlInProduktUndEinkommen(produkt, (decimal?)wertVoreinstellung);

                        wertVoreinstellung = GetWertVoreinstellung<decimal?>("GruppeVersicherungsSchutz", "AvwlAnteil");
                        produkt.SetAvwlBeitrag((decimal?)wertVoreinstellung, false);
                    }
                    else
                    {
                        // The product already matches the preset, so its own key is kept and no
                        // values are rewritten.
                        vwlVerwendung = new BT_ErfassungsfeldInfo<string> { Schluessel = "AnalyesNeuVwl", Wert = vwlUmwandlungVoreinstellung.Schluessel };
                    }
                }
                else
                {
                    List<BT_AuswahlEintrag<string>> auswahlListeVwlUmwandlung;
                    if (IstProduktBl && !BLLebenOF.WarSchonAufProdukt && !IstAnalyseRechner)
                    {
                        //wenn es vom Produkt aufgerufen wird und der Produkt-Einstieg kommt und das Produkt
                        //aufgerufenwird, dann werden die Werte aus den Voreinstellungen verwendet. Allerdings
                        //auch nur, wenn es noch nicht auf diese Weise für das Produkt erfolgt ist (WarSchonAufProdukt).
                        BT_VwlUmwandlungInfo.FuelleBipro(GetWertVoreinstellung<string>("GruppeVersicherungsSchutz", "AnalyesNeuVwl"),
                            KundeAlsPerson,
                            produkt);

                        // These are the same preset writes as in the compact branch; they run only
                        // on the first product entry, as the comment above describes.
                        wertVoreinstellung = GetWertVoreinstellung<decimal?>("GruppeVersicherungsSchutz", "VwlAnteil");
                        SetVwlInProduktUndEinkommen(produkt, (decimal?)wertVoreinstellung);

                        wertVoreinstellung = GetWertVoreinstellung<decimal?>("GruppeVersicherungsSchutz", "AvwlAnteil");
                        produkt.SetAvwlBeitrag((decimal?)wertVoreinstellung, false);
                    }



                    // The usage choices depend only on the list BT_VwlUmwandlungInfo.ListeProdukt
                    // returns, not on this product.
                    auswahlListeVwlUmwandlung = BT_VwlUmwandlungInfo.ListeProdukt();
                    vwlVerwendung = new BT_ErfassungsfeldInfo<string>
                        {
                                Schluessel = "AnalyesNeuVwl",
                                AnzeigeText = "Verwendung der VWL",
                                AuswahlListe = auswahlListeVwlUmwandlung,
                                PflichtFeld = true
                            };

                    // With zero or one choice there is nothing to pick, so the field is hidden. It
                    // is still added and still marked required.
                    if (auswahlListeVwlUmwandlung.Count < 2 || IstAnalyseRechner)
                    {
                        //Die Auswahl bei einer Analyse nicht änderbar
                        vwlVerwendung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                    // The greying checks below read vwlVerwendung.Wert as it stands after this
                    // call.
                    vwlVerwendung.AddTo(expander, GetWertVersicherungsschutz, SetWertVersicherungsschutz, true);
                }



                var vwlAnteilInfo = BT_BavEFIs.VwlAnteil();
                if (IstAnalyseRechner)
                {
                    //Die Auswahl bei einer Analyse nicht änderbar
                    vwlAnteilInfo.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                vwlAnteilInfo.AddTo(expander, GetWertVersicherungsschutz, SetWertVersicherungsschutz);

                // Unless the usage is gross including VWL conversion, the VWL share is read-only
                // and the product's employer VWL is reset. Example: for usage BruttoInklAvwl this
                // field is greyed and SetBavVwlAg gets null, while the AVWL field below stays
                // editable.
                if (vwlVerwendung.Wert != BT_VwlUmwandlungInfo.BruttoInklVwlUmwandlung.Schluessel)
                {
                    //Eingabefeld ausgrauen
                    vwlAnteilInfo.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                    //Setze Wert auf Standard
                    BT_DMErweiterungen.SetBavVwlAg(produkt, null);
                }

                // Outside the analysis calculator, a condition on AnalyesNeuVwl is registered, so
                // the visibility of the VWL share field follows later changes of the usage on the
                // client side. The server-side greying above only reflects the current value.
                if (!IstAnalyseRechner)
                {
                    BT_DMSchnittstelleErweiterungen.AddBedingung(
                        expander,
                        BT_BedingungFabrik.DelUnsichtbar("AnalyesNeuVwl",
                                                 BT_Vergleich.Ungleich,
                            BT_VwlUmwandlungInfo.BruttoInklVwlUmwandlung.Schluessel,
                                                 vwlAnteilInfo.Schluessel));
                }

                // Unlike the other fields, AVWL is attached with a getter only, so no setter is
                // handed over for it here.
                var avwlBeitrag = BT_BavEFIs.AvwlBeitrag();
                if (IstAnalyseRechner)
                {
                    //Die Auswahl bei einer Analyse nicht änderbar
                    avwlBeitrag.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }
                avwlBeitrag.AddTo(expander, GetWertVersicherungsschutz);
                // AVWL is editable only for usage BruttoInklAvwl. For any other usage the
                // product's AVWL contribution is reset to null.
                if (vwlVerwendung.Wert != BT_VwlUmwandlungInfo.BruttoInklAvwl.Schluessel)
                {
                    //Eingabefeld ausgrauen
                    avwlBeitrag.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

                    //Setze Wert auf Standard
                    produkt.SetAvwlBeitrag(null, false);
                }
                if (!IstAnalyseRechner)
                {
                    BT_DMSchnittstelleErweiterungen.AddBedingung(expander,
                       BT_BedingungFabrik.DelUnsichtbar("AnalyesNeuVwl",
                                                BT_Vergleich.Ungleich,
                                                BT_VwlUmwandlungInfo.BruttoInklAvwl.Schluessel,
                                                avwlBeitrag.Schluessel));
                }

            }
            else
            {
                // For non-conversion financing, the VWL usage is filled with a null key and the
                // AVWL contribution is cleared, so no leftover VWL values remain in the product.
                BT_VwlUmwandlungInfo.FuelleBipro(null, KundeAlsPerson, (int?)null);
                produkt.SetAvwlBeitrag(null, false);
            }
        }

        /// <summary>
        /// Adds the employer contribution fields for mixed financing. The contribution-type choice
        /// appears only outside the compact calculator and only when the product has a
        /// gross-contribution calculation preset. The EUR amount field is always added, and the
        /// percentage field is added only outside the compact calculator.
        /// </summary>
        private void AddVorgabeMischfinanziert(BT_ErfassungsfeldInfo expander, BT_Produkt produkt, bool kompaktRechner)
        {

            if (!kompaktRechner)
            {
                // The contribution-type choice makes sense only if at least one calculation preset
                // of the product is of type Bruttobeitrag.
                if (produkt.VorgabeBerechnung.Any(vorgabe => vorgabe.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag))
                {
                    var vorgabeAgBeitragArtID = new BT_ErfassungsfeldInfo<string>
                        {
                            AnzeigeText = "Vorgabe Arbeitgeber-Beitrag",
                            Schluessel = "AnalyseNeuAGVorgabeArt",
                            AuswahlListe = BT_AgBeitragInfo.ListeProdukt(produkt, IstSerienangebotBAV)
                        };

                    //war bisher in allen BAV-Szenarien so eingestellt
                    if (IstAnalyseRechner)
                    {
                        vorgabeAgBeitragArtID.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

                    }

                    // The field is attached with its preset value and marked required.
                    AddEfiMitVorbelegung(vorgabeAgBeitragArtID,
                        expander,
                        GetWertVersicherungsschutz,
                        SetWertVersicherungsschutz,
                        pflichtfeldSetzen: true);

                    // For a monthly EUR amount, the minimum of the already present child field
                    // "VorgabeWert" is lowered to 0. The field must have been added to the
                    // expander earlier; if it is absent, or has no minimum, nothing changes.
                    if (produkt.BAV != null && produkt.BAV.VorgabeAgBeitrag == BT_ST_AgBeitrag.EURProMonat)
                    {
                        //hier Mindestbeitrag 0 zulassen
                        var wertFeld = expander.KindInfos.FirstOrDefault(kindInfo => kindInfo.Schluessel == "VorgabeWert") as BT_ErfassungsfeldInfo<decimal?>;
                        if (wertFeld != null && wertFeld.Min != null)
                        {
                            wertFeld.Min = 0;
                        }
                    }


                }

            }

            // The EUR field is created fresh on each call, so clearing Max below affects only this
            // instance.
            BT_ErfassungsfeldInfo<decimal?> agBeitragEur = BT_BavEFIs.AgBeitragEur();

            if (produkt.IstVervielfaeltigung())
            {
                //bei Vervielfältigung ist es nicht sinnvoll einen Max-Beitrag beim Arbeitgeber einzustellen
                agBeitragEur.Max = null;
            }

            if (IstAnalyseRechner)
            {
                //Die Auswahl bei einer Analyse nicht änderbar
                agBeitragEur.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

            }

            // The field's own StandardWert is passed as the default value when it is attached.
            agBeitragEur.AddTo(expander,
                              GetWertVersicherungsschutz,
                              agBeitragEur.StandardWert,
                              SetWertVersicherungsschutz, true);

            if (!kompaktRechner)
            {
                var agBeitragProzent = BT_BavEFIs.AgBeitragProzent();

                if (IstAnalyseRechner)
                {
                    //Die Auswahl bei einer Analyse nicht änderbar
                    agBeitragProzent.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                agBeitragProzent.AddTo(expander,
                    GetWertVersicherungsschutz,
                    agBeitragProzent.StandardWert,
                    SetWertVersicherungsschutz, true);
            }

        }

        /// <summary>
        /// Removes from auswahlliste every tariff entry whose tariff does not offer a single
        /// premium. It builds a scratch product holding the given BAV and one elementary product,
        /// created from the type of the first entry. Each entry is then filled into that same
        /// elementary product in turn. If the elementary product cannot be created, no entry is
        /// removed.
        /// </summary>
        private void LoescheTarifeOhneEinmalbeitrag(List<BT_AuswahlEintrag<string>> auswahlliste, SYRIVO.Net.DM.Bipro.Leben.BT_BAV bav, BT_Person vp)
        {
            //Tarif soll nur angeboten werden, wenn es eine Einmalbeitrag gibt.
            List<BT_AuswahlEintrag<string>> zuLoeschendeEintraege = new List<BT_AuswahlEintrag<string>>();

            BT_Produkt produktKopie = new BT_Produkt { BAV = bav };
            BT_Elementarprodukt elProd = null;

            // zuerst den Elementarproduktattribute des ersten Eintrates erstellen, um den Tarif zu bestimmen
            BT_TarifAuspraegungInfo info = BT_TarifAuspraegungInfo.Create(ErsterEintrag(auswahlliste));
            // The elementary product type is taken from the first entry only. Every later entry is
            // filled into this one instance, overwriting the previous entry's attributes.
            if (TryErstelleElementarprodukt(info, out elProd))
            {
                // das kann immer nur der erste sein
                elProd.IstHauptversicherung = true;

                // alle bekommen die gleiche Tarifgeneration
                elProd.Tarifgeneration = AktuelleTarifgeneration;

                produktKopie.Elementarprodukt.Add(elProd);

                // den Rest matchen
                foreach (var eintrag in auswahlliste)
                {
                    BT_TarifAuspraegungInfo.FuelleBipro(eintrag.Schluessel, produktKopie, vp);
                    // A comfort pension that is not a concept tariff is checked with tariff level
                    // 100. Every other tariff is checked with no tariff level, so a value left
                    // over from the previous entry does not carry over.
                    if (elProd.IstComfortRente() && !elProd.IstKonzeptTarif())
                    {
                        elProd.Tarifstufe = 100;
                    }
                    else
                    {
                        elProd.Tarifstufe = null;
                    }

                    // The entry is marked for removal if none of the payment modes allowed for the
                    // scratch product and the current user is single payment (Einmalig).
                    if (!TarifBegrenzungen.SucheZahlweisen(produktKopie, AktuellerBenutzer).Any(x => x.Schluessel == BT_ZahlweiseInfo.Einmalig.Schluessel))
                    {
                        zuLoeschendeEintraege.Add(eintrag);
                    }
                }
            }

            // Removal happens after the loop because changing a List while it is being enumerated
            // with foreach throws an InvalidOperationException.
            foreach (BT_AuswahlEintrag<string> eintrag in zuLoeschendeEintraege)
            {
                auswahlliste.Remove(eintrag);
            }
        }

        /// <summary>
        /// Creates an instance of the elementary product type named in info through its public
        /// parameterless constructor, using reflection. A missing type, a missing constructor or an
        /// exception thrown by the constructor is logged as a warning, prefixed with this method's
        /// name. The result is true only when an instance was created. A null info returns false
        /// without any log entry.
        /// </summary>
        private bool TryErstelleElementarprodukt(BT_TarifAuspraegungInfo info, out BT_Elementarprodukt elProd)
        {
            elProd = null;
            string meldung = string.Empty;
            if (info != null)
            {
                if (info.ElementarProduktTyp != null)
                {
                    var constructorInfo = info.ElementarProduktTyp.GetConstructor(Type.EmptyTypes);
                    if (constructorInfo != null)
                    {
                        try
                        {
                            // If the constructed object is not a BT_Elementarprodukt, the as cast
                            // yields null; no message is set, so the method returns false without
                            // logging.
                            elProd = constructorInfo.Invoke(null) as BT_Elementarprodukt;
                        }
                        catch (Exception e)
                        {
                            // Exceptions from the constructor are caught and logged here rather
                            // than passed on, so the caller only sees false.
                            meldung = e.Message;
                        }
                    }
                    else
                    {
                        meldung = "Kein Standardkonstruktor für den Elementarprodukt-Typ " + info.ElementarProduktTyp + " gefunden.";
                    }

                }
                else
                {
                    meldung = $"In der TarifausprägungInfo {info.Text} ist kein Elementarprodukt-Typ definiert.";
                }
            }
            if (!string.IsNullOrWhiteSpace(meldung))
            {
                Log4BT.Warnung(BT_LogBereich.Eingabe, $"{MethodBase.GetCurrentMethod().Name}: {meldung}");
            }
            return elProd != null;
        }

        /// <summary>
        /// Picks the child field infos that feed the surplus/investment group and passes them to
        /// BLLebenOF. In the product BL, the preset surplus group is used, except in the analysis
        /// calculator, in a series offer, or for a pension fund employee product. Otherwise the
        /// passed ueberschuesse is used. When no source applies, an empty list is passed.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetEfisUeberschuss(BT_ErfassungsfeldInfo ueberschuesse, bool pruefen)
        {
            var kindInfosUeberschuesse = new List<BT_ErfassungsfeldInfo>();
            var produkt = BavProdukt();

            if (IstProduktBl)
            {
                BT_ErfassungsfeldInfo gruppeUeberschuss = null;
                if (!IstAnalyseRechner && !IstSerienangebotBAV && !produkt.IstPensionskasseMitarbeiter())
                {
                    gruppeUeberschuss = VoreinstellungsInfos.GruppeUeberschuss;
                }

                if (gruppeUeberschuss != null)
                {
                    kindInfosUeberschuesse = gruppeUeberschuss.KindInfos;
                }
            }
            else if (ueberschuesse != null)
            {
                kindInfosUeberschuesse = ueberschuesse.KindInfos;
            }

            // The product is passed by ref, so the call may replace the local produkt. The last
            // argument is true only outside the product BL.
            return BLLebenOF.GetGruppeUeberschussInvestmentanlage(ref produkt, kindInfosUeberschuesse, pruefen, IstSerienangebotBAV, !IstProduktBl);
        }



        /// <summary>
        /// Adds the dynamics yes/no field and, when dynamics is allowed and chosen, the percentage
        /// and end-age fields. When dynamics is not allowed, the yes/no field is forced to false
        /// and shown read-only with an explanatory message.
        /// </summary>
        protected void AddDynamikEfis(BT_ErfassungsfeldInfo expander)
        {
            var produkt = BavProdukt();
            //wenn es vom Produkt aufgerufen wird und der Produkt-Einstieg kommt und das Produkt aufgerufenwird, dann werden die Werte aus den Voreinstellungen verwendet. Allerdings auch nur, wenn es noch nicht auf diese Weise für das Produkt erfolgt ist (WarSchonAufProdukt).
            if (IstProduktBl && !BLLebenOF.WarSchonAufProdukt)
            {
                // The flag is consumed and reset further down, so the presets are applied only
                // once per product entry.
                produkt.DynamikAusVoreinstellungen = true;
            }

            var dynamikJaNein = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "Dynamik",
                    AnzeigeText = "Beitragsdynamik",
                    PflichtFeld = true,
                    UpdateNoetig = true,
                };
            if (produkt.DynamikAusVoreinstellungen == true)
            {
                // Because && binds tighter than ||, this reads: analysis calculator, or (no series
                // offer and not a support fund). Only in those cases do the user presets apply;
                // otherwise the insurance-cover presets are used.
                if (IstAnalyseRechner || IstSerienangebotBAV == false && Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
                {
                    //Werte kommen direkt aus der Benutzervoreinstellungen
                    //wird im Grid nicht angezeigt
                    dynamikJaNein.Wert = GetWertVoreinstellung<bool?>(expander.Schluessel, dynamikJaNein.Schluessel);
                }
                else
                {
                    //Werte kommen direkt aus den Voreinstellungen für Versicherungsschutz
                    //wird im Grid angezeigt
                    dynamikJaNein.Wert = VoreinstellungsInfos.GetWertAusVersicherungsschutz<bool?>(dynamikJaNein.Schluessel);

                }

                // The preset value is written into the product before the field is attached, so
                // the getter already returns it.
                this.SetWertVersicherungsschutz(dynamikJaNein);

                produkt.DynamikAusVoreinstellungen = false;

            }

            dynamikJaNein.AddTo(expander, GetWertVersicherungsschutz, SetWertVersicherungsschutz, true);

            List<IBT_Meldung> meldungen = new List<IBT_Meldung>();

            // DynamikErlaubt fills meldungen with its reasons; the else branch reuses them.
            if (new BT_DynamikHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA)).DynamikErlaubt(meldungen))
            {
                if (dynamikJaNein.Wert == true)
                {
                    var dynamikProzent = new BT_ErfassungsfeldInfo<int?>
                        {
                            Schluessel = "DynamikProzent",
                            AnzeigeText = "Dynamik",
                            Uid = "dynamikProzent",
                            Einheit = "% p.a.",
                            PflichtFeld = true
                        };
                    var dynamikHV = new BT_DynamikProzentwertHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                    dynamikProzent.Min = dynamikHV.MinWert;
                    dynamikProzent.Max = dynamikHV.MaxWert;
                    dynamikProzent.StandardWert = GetWertVoreinstellung<int?>(expander.Schluessel, dynamikProzent.Schluessel);
                    if (dynamikProzent.StandardWert == null)
                    {
                        // If there is no preset, the default dynamics rate is 5 % p.a.
                        dynamikProzent.StandardWert = 5;
                    }
                    dynamikProzent.AddTo(expander, GetWertVersicherungsschutz, SetWertVersicherungsschutz, true);

                    var dynamikEndalter = new BT_ErfassungsfeldInfo<int?>("DynamikEndAlter", "Dynamik bis zum Alter");
                    dynamikEndalter.Uid = "dynamikBisAlter";
                    var dynamikEndalterObj = new BT_DynamikEndalterHV(produkt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));
                    dynamikEndalter.Min = dynamikEndalterObj.MinWertKombiniert;
                    dynamikEndalter.Max = dynamikEndalterObj.MaxWertKombiniert;

                    // A minimum end age above the maximum leaves no valid end age. Dynamics is
                    // then switched off on the already attached yes/no field, the rate is greyed,
                    // the end age is hidden so it is not submitted, and the product is set to no
                    // dynamics.
                    if (dynamikEndalter.Min > dynamikEndalter.Max)
                    {
                        dynamikJaNein.Wert = false;
                        dynamikJaNein.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null,
                            "Wegen der geringen Beitragszahldauer ist keine Dynamik möglich"));
                        //Eingabefeld ausgrauen
                        dynamikProzent.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        //unsichtbar - damit Dynamik nicht abgeschickt wird
                        dynamikEndalter.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        BT_DynamikAuswahl.FuelleBipro(BT_DynamikAuswahl.KeineDynamik.Schluessel, produkt);
                    }

                    // In the product BL, the preset end age is used, capped at Max. Example: a
                    // preset of 67 with a maximum of 65 gives 65. Elsewhere the default is always
                    // Max.
                    if (IstProduktBl)
                    {
                        dynamikEndalter.StandardWert = GetWertVoreinstellung<int?>(expander.Schluessel, dynamikEndalter.Schluessel);
                        if (dynamikEndalter.StandardWert != null && dynamikEndalter.Max != null && dynamikEndalter.StandardWert > dynamikEndalter.Max)
                        {
                            dynamikEndalter.StandardWert = dynamikEndalter.Max;
                        }
                    }
                    else
                    {
                        dynamikEndalter.StandardWert = dynamikEndalter.Max;
                    }
                    // If the preset is missing, the default falls back to Max, which can itself be
                    // null.
                    if (dynamikEndalter.StandardWert == null)
                    {
                        dynamikEndalter.StandardWert = dynamikEndalter.Max;
                    }

                    dynamikEndalter.AddTo(expander, GetWertVersicherungsschutz, SetWertVersicherungsschutz);
                }
                //alle ableitenden Felder bleiben im Rechner
            }
            else
            {
                // If the elementary product has dynamics, a message beginning with "Die BU-Rente"
                // is forwarded through post under the key BuzVorgabeBuRente.
                if (LebenElementarProduktHV.HatDynamik())
                {
                    var buRenteErhoeht = meldungen.FirstOrDefault(x => x.Text.StartsWith("Die BU-Rente"));
                    if (buRenteErhoeht != null)
                    {
                        post.Add(new Tuple<string, object>("BuzVorgabeBuRente", buRenteErhoeht.Text));
                    }
                }
                // Dynamics is forced off and written into the product, so a stale true value is
                // not kept.
                dynamikJaNein.Wert = false;
                this.SetWertVersicherungsschutz(dynamikJaNein);
                //Eingabefeld ausgrauen
                dynamikJaNein.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                // The first reason from DynamikErlaubt is shown if there is one; otherwise the
                // generic hint that contribution dynamics is not allowed is shown.
                if (meldungen.FirstOrDefault() != null)
                    dynamikJaNein.AddMeldung(meldungen.First());
                else
                    dynamikJaNein.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.StartMeldungBAV, SYRIVO.Net.BL.BAV.Resource.FehlerKeineBeitragsdynamikErlaubt));

            }
        }



   }
}

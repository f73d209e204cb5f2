/*
 * Builds the last data-entry group of an application, "Antrag abschließen": the
 * consumer-information fields, the signing hints, the choice of signing procedure and the final
 * buttons. It first asks the life or health base logic whether signing is allowed and keeps the
 * returned text. That flag then decides which hints, fields and buttons are added. While building
 * the fields it may write `Antrag.Unterschriftsverfahren`, and in the BV case a print number into
 * the technical data, so the application object is changed as well as read. The finished group is
 * flagged as Information and returned.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
    {

        /// <summary>
        /// Diese Funktion liefert das letzte Feld, für den Abschluss bzw. Klassische Verarbeitung
        /// </summary>
        /// <param name="_sparte">Sparte des Antrags</param>
        /// <param name="_istBrillenversicherung">Bool ob brilleversicherung oder nicht</param>
        /// <returns>Liefert ein Infofeld für die Unterschriften und Scandiagloge</returns>
        private BT_ErfassungsfeldInfo GetAntragUnterschreibenErfassungsfeldInfo(BT_ST_Sparte _sparte, bool _istBrillenversicherung)
        {


            bool lIstUnterschreibenErlaubt = false;
            string lAntwortUnterschreiben = "";

            // Life takes precedence over health: if the application has both, only the life rule
            // is asked. If it has neither, signing stays not allowed and the answer text stays
            // empty. That empty text is then shown as the error hint further down.
            if (TAA.HatLeben())
            {
                lIstUnterschreibenErlaubt = new BT_LebenBasis(TAA).UnterschriftErlaubt(ref lAntwortUnterschreiben);
            }
            else if (TAA.HatKranken())
            {
                lIstUnterschreibenErlaubt = new BT_KrankenBasis(TAA).UnterschriftErlaubt(ref lAntwortUnterschreiben);
            }



            BT_ErfassungsfeldInfo lInfoKategorieLetzterPunkt = null;

            // Both variants use the same key "GruppeAbschlussUnterschreiben". Glasses insurance
            // gets a bold group heading, every other application a top-level item.
            if (this.Antrag.IstBrilleVersicherung())
            {
                lInfoKategorieLetzterPunkt = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("GruppeAbschlussUnterschreiben", "Antrag abschließen");
            }
            else
            {
                lInfoKategorieLetzterPunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAbschlussUnterschreiben", "Antrag abschließen");
            }

            // Each lookup takes the first entry of its type, or null if there is none. The two
            // `BT_Antragspruefung` variants (life and health) are checked for null wherever they
            // are used below. The presets are dereferenced without such a check.
            BT_Voreinstellung lVoreinstellungen = TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().FirstOrDefault();
            BT_Antragspruefung lAntragspruefung = this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
            DM.Zendelio.Kranken.BT_Antragspruefung lAntragspruefungKranken = this.Antrag.ZusaetzlicheAntragsdaten.OfType<DM.Zendelio.Kranken.BT_Antragspruefung>().FirstOrDefault();



            // The whole consumer-information block (checkbox, form of hand-over, "other" text and
            // their conditions) appears only for users who have the right FA_VVGaufAbschlussSeite.
            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite))
            {

                // The block is also skipped for glasses insurance and whenever any life product
                // reports `IstAuslagerungPensionszusage`.
                if (!TAA.GetLebenProdukte().Any(lp => { return lp.IstAuslagerungPensionszusage(); }) && !this.Antrag.IstBrilleVersicherung())
                {


                    //-------------------------------------------
                    BT_ErfassungsfeldInfo<bool?> lErfassungsfeldInfoVerbraucherInfoAusgehaendigt = new BT_ErfassungsfeldInfo<bool?>()
                    {
                        Schluessel = "Verbraucherinformation",
                        AnzeigeText = "Ich habe dem Antragsteller bzw. dem gesetzlichen Vertreter(n) die Verbraucherinformationen vollständig zur Verfügung gestellt.",
                        PflichtFeld = true
                    };

                    // The hint is attached only when the terms are handed over as Download_04. It
                    // becomes a child info of the checkbox, which the loop below then inspects.
                    if (this.TAA is BT_Antrag && (this.TAA as BT_Antrag).BedingungUebergabeform == BT_ST_BedingungUebergabeform.Download_04)
                    {
                        // Hinweis zu den VBI hinzufügen
                        BT_DMSchnittstelleErweiterungen.AddMeldung(lErfassungsfeldInfoVerbraucherInfoAusgehaendigt, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, "Bitte händigen Sie dem Kunden noch die Verbraucherinformationen aus."));
                    }

                    // Walks the child infos of the checkbox, including any message added just
                    // above, and flags every child keyed "Warnung".
                    foreach (BT_ErfassungsfeldInfo lKindErfassungsfeldInfo in lErfassungsfeldInfoVerbraucherInfoAusgehaendigt.KindInfos)
                    {
                        if (lKindErfassungsfeldInfo.Schluessel == "Warnung")
                        {
                            // Warnung nicht rot markieren
                            lKindErfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.Information);
                        }
                    }




                    // The checkbox gets both a getter and a setter on the application, so the
                    // user's answer is written back. The selection field below is added with a
                    // getter only.
                    lErfassungsfeldInfoVerbraucherInfoAusgehaendigt.AddTo(lInfoKategorieLetzterPunkt, TAA as BT_Antrag, GetWertAntragObj, SetWertAntragObj);



                    BT_ErfassungsfeldInfo<string> lErfassungsfeldInfoVerbraucherinfoAuswahl = BT_BasisEfiFactory.FormDerAushaendigungEfi;

                    // Glasses insurance and touch applications replace the default selection list
                    // with their own list. Only the glasses variant also forces an update and sets
                    // the Information flag at this point.
                    if (this.Antrag.IstBrilleVersicherung())
                    {
                        lErfassungsfeldInfoVerbraucherinfoAuswahl.AuswahlListe = BT_FormDerAushaendigung.ListeBrille().ToList();
                        lErfassungsfeldInfoVerbraucherinfoAuswahl.UpdateNoetig = true;
                        lErfassungsfeldInfoVerbraucherinfoAuswahl.AddKennzeichen(BT_Kennzeichen.Information);
                    }
                    else if (this.Antrag.IstTouch())
                    {
                        lErfassungsfeldInfoVerbraucherinfoAuswahl.AuswahlListe = BT_FormDerAushaendigung.ListeTouch().ToList();
                    }


                    BT_Antrag lBATAA = TAA as BT_Antrag;
                    if (lBATAA != null)
                    {
                        if (lBATAA.BedingungUebergabeform == BT_ST_BedingungUebergabeform.Download_04)
                        {


                            // With Download_04, the selection field is flagged as Information for
                            // every non-glasses application. A glasses application gets the flag
                            // only if its technical data has an entry
                            // "VerbraucherinformationJaNeinAufTrue".
                            if (!this.Antrag.IstBrilleVersicherung() || lBATAA.GetTechnischeDaten().HatEintragMitSchluessel("VerbraucherinformationJaNeinAufTrue"))
                            {
                                lErfassungsfeldInfoVerbraucherinfoAuswahl.AddKennzeichen(BT_Kennzeichen.Information);
                            }
                        }
                    }
                    // Set again for all cases after the glasses branch above, so the field always
                    // asks for an update when its value changes.
                    lErfassungsfeldInfoVerbraucherinfoAuswahl.UpdateNoetig = true;
                    lErfassungsfeldInfoVerbraucherinfoAuswahl.AddTo(lInfoKategorieLetzterPunkt, lBATAA, GetWertAntragObj);


                    // The condition compares "Verbraucherinformation" with true. If the comparison
                    // fails, the checkbox is hidden and the selection field gets Deaktiviert. If
                    // it holds, the checkbox is shown and Deaktiviert is removed. The condition is
                    // attached only when `istbav` is false.
                    if (this.istbav == false)
                    {
                        BT_BedingungGenerator lVerbraucherBG = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Verbraucherinformation", BT_Vergleich.Gleich, true, lErfassungsfeldInfoVerbraucherinfoAuswahl.Schluessel);
                        lVerbraucherBG.AnweisungenFalse.Add(new BT_Anweisung("Verbraucherinformation", BT_Zugriff.Unsichtbarmachen, BT_Methode.Zuweisen, true));
                        lVerbraucherBG.AnweisungenTrue.Add(new BT_Anweisung("Verbraucherinformation", BT_Zugriff.Unsichtbarmachen, BT_Methode.Zuweisen, false));

                        lVerbraucherBG.AnweisungenFalse.Add(new BT_Anweisung(lErfassungsfeldInfoVerbraucherinfoAuswahl.Schluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Deaktiviert));
                        lVerbraucherBG.AnweisungenTrue.Add(new BT_Anweisung(lErfassungsfeldInfoVerbraucherinfoAuswahl.Schluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Deaktiviert));

                        lInfoKategorieLetzterPunkt.AddBedingung(lVerbraucherBG);
                    }



                    //Sonstige Infos

                    //-------------------------------------------
                    BT_ErfassungsfeldInfo<string> lErfassungsfeldInfoSonstiges = new BT_ErfassungsfeldInfo<string>()
                    {
                        Schluessel = "VerbraucherinformationSonstige",
                        AnzeigeText = "Sonstige Form der Übergabe",
                        PflichtFeld = true
                    };

                    // When the hand-over form is proforma, the free-text "other form" field gets
                    // the Information flag.
                    if (lBATAA.BedingungUebergabeform == BT_ST_BedingungUebergabeform.proforma)
                    {
                        lErfassungsfeldInfoSonstiges.AddKennzeichen(BT_Kennzeichen.Information);
                    }

                    lErfassungsfeldInfoSonstiges.AddTo(lInfoKategorieLetzterPunkt, TAA as BT_Antrag, GetWertAntragObj);



                    // Ties the "other form" text field to the selection: it is handled as an
                    // invisible or mandatory field depending on whether the selection equals
                    // proforma.
                    lInfoKategorieLetzterPunkt.AddBedingung(BT_BedingungFabrik.DelUnsichtbarPflichtfeld(lErfassungsfeldInfoVerbraucherinfoAuswahl.Schluessel, BT_Vergleich.Gleich, BT_ST_BedingungUebergabeform.proforma.ToString(), "VerbraucherinformationSonstige"));
                }
            }
           

//  ------------Ende Wenn kein PFA  ---------------   



            #region ScanInfo




            if (lIstUnterschreibenErlaubt)
            {

                // Outside glasses insurance and the Play application type, the scan hint "#FA002"
                // is shown. In those two cases no hint is added. Instead, signing is revoked
                // unless the additional information is marked as handed out; `!= true` treats null
                // like false.
                if (!this.Antrag.IstBrilleVersicherung() && BT_Version.GetBTAnwendungsTyp() != AnwendungsTyp.Play)
                {
                    new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "ScanAntragHinweis",
                        AnzeigeText = "#FA002"
                    }.AddTo(lInfoKategorieLetzterPunkt);
                }
                else
                {
                    if (Antrag.ZusaetzlicheInformationenAusgehaendigt != true)
                    {
                        lIstUnterschreibenErlaubt = false;
                    }
                }


            }

            //Ist unten nicht bei einer Brillenversicherung, alle anderen müssen es hier einsehen können, dass sie nicht abschließen dürfen ohne die zusätzlichen Infos.
            if (!Antrag.IstBrilleVersicherung())
            {
                BT_ErfassungsfeldInfo lInformationLC102 = new BT_ErfassungsfeldInfo();

                // The ternary binds before the `+`. A blocked signature gets the fixed key
                // "UnterschriftFehlermeldung". An allowed one gets "Unterschreibenhinweis"
                // followed by a new GUID with its dashes removed (32 hex characters), so the key
                // differs on every build.
                lInformationLC102.Schluessel = lIstUnterschreibenErlaubt == false ? "UnterschriftFehlermeldung" : "Unterschreibenhinweis" + Guid.NewGuid().ToString().Replace("-", string.Empty);

                // When signing is allowed the hint "#FA003" is shown. Otherwise the text returned
                // by `UnterschriftErlaubt` explains why it is blocked.
                lInformationLC102.AnzeigeText = lIstUnterschreibenErlaubt == true ? "#FA003" : lAntwortUnterschreiben;



                // Only the Online application type shows an allowed-signing hint as a blue service
                // hint. Other types keep the default type.
                if (lIstUnterschreibenErlaubt && BT_Version.GetBTAnwendungsTyp() == AnwendungsTyp.Online)
                {
                    lInformationLC102.Typ = BT_Typ.BlauerHinweis; //Servicehinweis
                }

                // An answer containing "nicht versicherbar" always replaces the display text, even
                // when signing was reported as allowed.
                if (lAntwortUnterschreiben.Contains("nicht versicherbar"))
                {
                    lInformationLC102.AnzeigeText = lAntwortUnterschreiben;

                }

                lInfoKategorieLetzterPunkt.Add(lInformationLC102);
            }
            else
            {

                // For glasses insurance, the hint "#FA004" is shown only while the additional
                // information is not marked as handed out. In that same case signing was already
                // revoked above.
                if (Antrag.ZusaetzlicheInformationenAusgehaendigt != true)
                {
                    BT_ErfassungsfeldInfo lInformationBrille = new BT_ErfassungsfeldInfo()
                    {

                        Schluessel = "HinweisBrille",
                        AnzeigeText = "#FA004"
                    };
                    lInfoKategorieLetzterPunkt.Add(lInformationBrille);
                }


            }

            #endregion

            #region Leben

            // The form hand-over field appears only for life applications where signing is allowed
            // and at least one required attachment exists. The attachment list is taken for the
            // first life product of the application, with all three options set to true.
            if (lIstUnterschreibenErlaubt && istleben && new BT_LebenBasis(Antrag).GetAlleBenoetigtenAnlagenZumAntrag(Antrag.GetErstesLebenProdultVonTAA(), TAA, true, true, true).Any())
            {
                BT_ErfassungsfeldInfo<string> lUebergabeform = BT_ErfassungsfeldFabrik.InfoStringPflicht("UebergabeformDokumente", "Erforderliche Formulare werden");
                lUebergabeform.AuswahlListe = BT_Auswahllisten.ListeUebergabeformDokumente();
                lUebergabeform.AddTo(lInfoKategorieLetzterPunkt, TAA, GetWertAbschlussObj);
                // Clearing `Kennzeichen` after `AddTo` drops whatever flags the field carried when
                // it was added to the group.
                lUebergabeform.Kennzeichen = null;

            }

            #endregion

            // Everything below, up to the buttons, is built only when signing is allowed. If it is
            // not, the group holds only the consumer-information fields and the hints.
            if (lIstUnterschreibenErlaubt)
            {


                #region Unterschriftsverfahren

                //------------------Unterschriftsverfahren-------------------
                BT_ErfassungsfeldInfo<string> lErfassungsfeldInfoLabelUnterschrift = new BT_ErfassungsfeldInfo<string>()
                {
                    Schluessel = "LabelHandschriftlichesUnterschriftsverfahren",
                    AnzeigeText = "Den unterschriebenen und gescannten Antrag (PDF, 200 dpi, S/W) können Sie nun den Antragsdaten hinzufügen und dann als elektronischen Antrag einreichen. Bitte klicken Sie dazu auf <Ausführen>.",
                    Typ = BT_Typ.Label
                };
                lInfoKategorieLetzterPunkt.Add(lErfassungsfeldInfoLabelUnterschrift);
                var lUnterschrift = BT_ErfassungsfeldFabrik.InfoStringPflicht("Unterschriftverfahren", "Antrag abschließen durch");
                // The choice list depends on the parameter `_istBrillenversicherung`, not on
                // `Antrag.IstBrilleVersicherung()`.
                lUnterschrift.AuswahlListe = BT_Auswahllisten.ListeUnterschriftVerfahren(_istBrillenversicherung);
                lUnterschrift.UpdateNoetig = true;

                BT_LebenBasis lLebenBasis = new BT_LebenBasis(Daten);
                BT_KrankenBasis lKrankenBasis = new BT_KrankenBasis(Daten);

                // `&&` binds before `||`. The branch runs if any of these holds: a life check with
                // a ScanAntrag value of either kind; a health check with any FragenAmPOS value;
                // the application's ScanAntrag is true; or the preset's ScanAntrag is true.
                if (lAntragspruefung != null && lAntragspruefung.ScanAntrag != null ||
                    lAntragspruefungKranken != null && lAntragspruefungKranken.FragenAmPOS != null ||
                    Antrag.ScanAntrag == true ||
                    lVoreinstellungen.ScanAntrag == true)
                {
                    // This path needs the application's ScanAntrag to be explicitly false, not
                    // null, and an existing life check whose ScanAntrag is not true.
                    if (Antrag.ScanAntrag == false &&
                        (lAntragspruefung != null && lAntragspruefung.ScanAntrag != true))
                    {
                        // A scan preset with no health questions for either life or health selects
                        // the procedure. Non-glasses applications always get
                        // ElektronischeUnterzeichnung_01. Glasses applications get FormArt_BV only
                        // if no procedure is set yet.
                        if (lVoreinstellungen.ScanAntrag == true && !lLebenBasis.GesundheitsfragenNoetig() && !lKrankenBasis.GesundheitsfragenNoetig())
                        {
                            if (Antrag.IstBrilleVersicherung() == false)
                            {
                                //Beide Systeme sind okay (alle aktuellen Sparten)
                                this.Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.ElektronischeUnterzeichnung_01;
                            }
                            else if (this.Antrag.Unterschriftsverfahren == null) //kann Signatur oder BV sein
                            {
                                this.Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.FormArt_BV;
                            }
                        }
                        else if (lAntragspruefung == null)
                        {
                            if (lVoreinstellungen.ScanAntrag == true && !lLebenBasis.GesundheitsfragenNoetig() && !lKrankenBasis.GesundheitsfragenNoetig())
                            {
                                if (this.Antrag.Unterschriftsverfahren == null)
                                {
                                    this.Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.FormArt_BV;
                                }
                            }
                        }

                        // The nullable bools are compared with `== true`, so only an explicit true
                        // counts. When questions are answered at the point of sale and a procedure
                        // is already set, it is overwritten with electronic signing.
                        if (this.Antrag.Unterschriftsverfahren != null && (lAntragspruefung != null && lAntragspruefung.fragenAmPOS == true ||
                            lAntragspruefungKranken != null && lAntragspruefungKranken.FragenAmPOS == true)) //wichtig: bool ist nullable
                        {
                            this.Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.ElektronischeUnterzeichnung_01;
                        }

                    }
                    else if (lVoreinstellungen.ScanAntrag == true && !lLebenBasis.GesundheitsfragenNoetig() && !lKrankenBasis.GesundheitsfragenNoetig())
                    {
                        if (this.Antrag.Unterschriftsverfahren == null)
                        {
                            this.Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.FormArt_BV;
                        }
                    }
                    else if (this.Antrag.Unterschriftsverfahren != null && (lAntragspruefung != null && lAntragspruefung.fragenAmPOS == true ||
                       lAntragspruefungKranken != null && lAntragspruefungKranken.FragenAmPOS == true))
                    {
                        this.Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.ElektronischeUnterzeichnung_01;
                    }


                    // When health questions are needed outside glasses insurance and check data
                    // with a ScanAntrag or FragenAmPOS value exists, the choice becomes
                    // display-only. The procedure chosen above can then no longer be changed.
                    if (!Antrag.IstBrilleVersicherung() && (lLebenBasis.GesundheitsfragenNoetig() || lKrankenBasis.GesundheitsfragenNoetig()))
                    {
                        // Keine Antragsprüfung oder automatische Freigabe 
                        if (lAntragspruefung != null && (lAntragspruefung.ScanAntrag != null || lAntragspruefung.fragenAmPOS != null) ||
                            lAntragspruefungKranken != null && lAntragspruefungKranken.FragenAmPOS != null)
                        {
                            lUnterschrift.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                        }
                    }
                }
                else if (lVoreinstellungen.ScanAntrag != true && !Antrag.IstBrilleVersicherung())
                {
                    this.Antrag.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.FormArt_BV;
                    lUnterschrift.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
                else
                {
                    lUnterschrift.StandardWert = BT_ST_Unterschriftsverfahren.FormArt_BV.ToString();
                }

                // For FormArt_BV, an application date in the future or in the past each adds its
                // own hint to the choice field. Only today's date passes without a hint. A date
                // that is not a DateTime skips both checks.
                if (this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.FormArt_BV)
                {
                    if (this.Antrag.Antragsdatum_DateTime is DateTime)
                    {
                        if ((DateTime)this.Antrag.Antragsdatum_DateTime > DateTime.Today)
                        {
                            BT_DMSchnittstelleErweiterungen.AddMeldung(lUnterschrift, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, Properties.Resource.FehlerAntragsdatumNichtInZukunft));

                        }


                    }
                    if (this.Antrag.Antragsdatum_DateTime is DateTime)
                    {
                        if ((DateTime)this.Antrag.Antragsdatum_DateTime < DateTime.Today)
                        {
                            BT_DMSchnittstelleErweiterungen.AddMeldung(lUnterschrift, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, Properties.Resource.FehlerAntragsdatumNichtInVergangenheit));

                        }

                    }
                }

                // Handwritten signing accepts past dates and only warns about a date in the
                // future.
                if (this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.HandschriftlicheUnterzeichnung_03)
                {
                    if (this.Antrag.Antragsdatum_DateTime is DateTime)
                    {
                        if ((DateTime)this.Antrag.Antragsdatum_DateTime > DateTime.Today)
                        {
                            BT_DMSchnittstelleErweiterungen.AddMeldung(lUnterschrift, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Hinweis, Properties.Resource.FehlerAntragsdatumNichtInZukunft));

                        }


                    }

                }


                // Added last, so that the hints attached above already belong to the field when it
                // joins the group. Getter and setter write the choice back to the application.
                lUnterschrift.AddTo(lInfoKategorieLetzterPunkt, TAA, GetWertAbschlussObj, SetWertAbschlussObj); //Im BV Fall muss AddKennzeichen ggf. aufgerufen werden.

                // The label about the signed and scanned PDF applies only to handwritten signing.
                // For any other procedure, including none, it stays in the group but is made
                // invisible.
                if (this.Antrag.Unterschriftsverfahren != BT_ST_Unterschriftsverfahren.HandschriftlicheUnterzeichnung_03)
                {
                    lErfassungsfeldInfoLabelUnterschrift.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }


                // Only applications with at least one company-pension (`IstBav`) life product get
                // the signer field, and only when the procedure is not handwritten.
                if (TAA.GetLebenProdukte().Any(lp => { return lp.IstBav(); }))
                {
                    if (this.Antrag.Unterschriftsverfahren != BT_ST_Unterschriftsverfahren.HandschriftlicheUnterzeichnung_03)
                    {
                        BT_ErfassungsfeldInfo<string> lUnterzeichnende = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("UnterzeichnendeBav", "Unterzeichnende(r)", BT_Auswahllisten.ListeUnterzeichnende());
                        // If the list has exactly one entry, that entry's value is passed as the
                        // default and a setter is included, so the only option is preselected and
                        // stored. With several entries the field is added with a getter only.
                        if (lUnterzeichnende.AuswahlListe.Count == 1)
                        {
                            lUnterzeichnende.AddTo(lInfoKategorieLetzterPunkt, TAA, GetWertAbschlussObj, lUnterzeichnende.AuswahlListe.FirstOrDefault().Wert, SetWertAbschlussObj);
                        }
                        else
                        {
                            lUnterzeichnende.AddTo(lInfoKategorieLetzterPunkt, TAA, GetWertAbschlussObj);
                        }
                    }

                }




                #endregion


                //----Checkbox Hier----------------------
                if (!Antrag.IstBrilleVersicherung())
                {
                    // The test-send checkbox starts as false and is written back through the
                    // setter. Glasses insurance does not get it.
                    BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("TestantragJaNein", "Sendevorgang testen (senden wird simuliert)").AddTo(lInfoKategorieLetzterPunkt, TAA, GetWertAbschlussObj, false, SetWertAbschlussObj);

                }

                #region Final

                // The status label appears only after an earlier run ("SchonAusgefuehrt") or a
                // scan error ("FehlerScanAntrag"). It also needs a user without
                // FA_VVGaufAbschlussSeite and a procedure that is neither electronic nor
                // FormArt_BV.
                if (TechnischeDaten.GetWertZuSchluessel("SchonAusgefuehrt") == "true" || TechnischeDaten.GetWertZuSchluessel("FehlerScanAntrag") == "true")
                {
                    if (!this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite))
                    {
                        if (!(this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.ElektronischeUnterzeichnung_01 || this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.FormArt_BV))
                        {
                            BT_ErfassungsfeldInfo lInfoVersendenHinweis = new BT_ErfassungsfeldInfo()
                            {
                                Schluessel = "VersendenHinweis",
                                AnzeigeText = getHinweisTextFuerUnterschreiben(),
                                Typ = BT_Typ.Label
                            };

                            // A completed run is coloured green. Otherwise the label is present
                            // only because of the scan error and is coloured red.
                            if (TechnischeDaten.GetWertZuSchluessel("SchonAusgefuehrt") == "true")
                            {
                                lInfoVersendenHinweis.AddDatenPaar("Hintergrundfarbe", "Grün");
                            }
                            else
                            {
                                lInfoVersendenHinweis.AddDatenPaar("Hintergrundfarbe", "Rot");
                            }

                            lInfoVersendenHinweis.AddTo(lInfoKategorieLetzterPunkt);
                        }
                    }
                }




                #endregion

            }

            // Runs whether or not signing is allowed, after the fields and before the buttons are
            // added.
            BestueckeBTVersionsinformationen();

            if (lIstUnterschreibenErlaubt)
            {
                // The group is never assigned in this method, so both button helpers below receive
                // null.
                BT_Kennzeichen? lButtonUnterschreibenGruppe = null;


                if (this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.HandschriftlicheUnterzeichnung_03)
                {

                    if (_sparte == BT_ST_Sparte.Krankenversicherung_020)
                    {
                        // A handwritten health application without any `BT_Pruefergebnis` runs the
                        // risk check once here, with every output flag false. Any exception it
                        // throws is caught and ignored, so the buttons are still added.
                        if (this.Antrag.ZusaetzlicheAntragsdaten != null && Antrag.ZusaetzlicheAntragsdaten.Count(x => x is DM.Zendelio.Kranken.BT_Pruefergebnis) == 0)
                        {
                            BT_BLAntragKranken blKranken = new BT_BLAntragKranken(Daten);
                            try
                            {
                                Boolean lSpeicherOutput = false;
                                Boolean lIstGutachterBeteiligt = false;
                                Boolean lIstAntragsRuecklauf = false;
                                Boolean lIstHaendlerbindung = false;
                                Boolean lIstGutachterBeteiligungErlaubt = false;
                                Boolean lIstHaendlerbindungErlaubt = false;

                                blKranken.RisikoPruefung(lSpeicherOutput, AktuellerBenutzer, lIstGutachterBeteiligt, lIstAntragsRuecklauf, lIstHaendlerbindung, lIstGutachterBeteiligungErlaubt, lIstHaendlerbindungErlaubt);
                            }
                            catch (Exception)
                            {
                            }
                        }

                    }


                    // Handwritten glasses applications get the scan button. Other handwritten
                    // applications get the "Ausführen" button row.
                    if (Antrag.IstBrilleVersicherung())
                    {
                        if (Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.HandschriftlicheUnterzeichnung_03)
                        {
                            HinzufuegenScanButton(lInfoKategorieLetzterPunkt, lButtonUnterschreibenGruppe);
                        }
                        else
                        {
                            lInfoKategorieLetzterPunkt.Add(GetButtonZeile2("ButtonUnterschreiben", "Ausführen", BT_Typ.Button, lButtonUnterschreibenGruppe));
                        }
                    }
                    else
                    {
                        lInfoKategorieLetzterPunkt.Add(GetButtonZeile2("ButtonUnterschreiben", "Ausführen", BT_Typ.Button, lButtonUnterschreibenGruppe));


                        if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite) && this.Antrag.BedingungUebergabeform != null && this.Antrag.BedingungUebergabeform != BT_ST_BedingungUebergabeform.proforma)
                        {
                            // `Last()` is the button row added just above, and its first child
                            // gets the Information flag. This applies only for users with
                            // FA_VVGaufAbschlussSeite and a hand-over form that is set and is not
                            // proforma.
                            lInfoKategorieLetzterPunkt.KindInfos.Last().KindInfos.First().AddKennzeichen(BT_Kennzeichen.Information);
                        }
                    }



                }
                else if (this.Antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.FormArt_BV)
                {
                    Modul lModul = BT_Basis.GetModul(Daten);

                    BT_Leben lAntragLeben = new BT_Leben(Antrag);

                    if (this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten == null)
                    {
                        this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten = new BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten>();
                    }

                    // When the list holds no BT_TechnischeDaten entry, one is added so that
                    // First() below finds it.
                    var lTechnischeDatenListe = this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>();
                    //Er erstellt die TechnischeDaten bei BV => diese werden für den BV-Druck benötigt, am Drucksack kommt leider nichts an, da es erst jetzt erstellt wird
                    if (!lTechnischeDatenListe.Any())
                    {
                        this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_TechnischeDaten());
                        lTechnischeDatenListe = this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>();
                    }
                    // The value is written under "DruckstuecknummerScanAntrag" in the first
                    // technical-data entry. The second argument is passed as false.
                    lTechnischeDatenListe.First().SetzeWertZuSchluessel("DruckstuecknummerScanAntrag", lAntragLeben.GetDruckstueckNummerAntragFuerDruck(lModul, false));

                    HinzufuegenScanButton(lInfoKategorieLetzterPunkt, lButtonUnterschreibenGruppe);
                }


            }


            // The Information flag is set on the whole group in every case, whether signing is
            // allowed or not.
            lInfoKategorieLetzterPunkt.AddKennzeichen(BT_Kennzeichen.Information);


            return (lInfoKategorieLetzterPunkt);
        }
    }
}

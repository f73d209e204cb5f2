/*
 * Builds the ordered list of input-field descriptors for the health part of an application screen,
 * and changes the application's data along the way. The combo "PosFrageListe" decides how health
 * questions are handled. When the stored check data allow it, each insured person's health
 * questions are turned into fields, and a check button is added. Forms attached to the application
 * ("Anlagen zum Antrag") are collected from the policyholder and each insured person. The flag
 * gesundheitspruefungHost switches to a flat layout where questions go straight into the health
 * group instead of per-person groups. Along the way the method may reset the point-of-sale flag,
 * rebuild dynamic questions, or remove stored application checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Antragspruefung = SYRIVO.Net.DM.Zendelio.Kranken.BT_Antragspruefung;
using BT_Risikopruefung = SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung;
using BT_EnumFragenkomplexArtErweitert = SYRIVO.Net.DM.Zendelio.Kranken.BT_EnumFragenkomplexArtErweitert;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragKrankenOF
{
    public partial class BT_BLAntragKrankenOF : BT_BLAntragKranken, IBT_Oberflaechensteuerung
    {
        #region IBT_Oberflaechensteuerung Members


        /// <summary>
        /// Returns top-level groups in display order: person data (KV_ZusatzKompakt only), the
        /// health group (where and whether it is added depends on module and mode), then the
        /// attachments group when forms exist. _pruefen is only passed on to
        /// GetErfassungsfelderPersonenDaten.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetGesundheitErfassungsfelder(Boolean gesundheitspruefungHost = false, Boolean _pruefen = false)
        {
            List<BT_ErfassungsfeldInfo> retVal = new List<BT_ErfassungsfeldInfo>();
            BT_ErfassungsfeldInfo vpGroup = null;

            // Only KV_ZusatzKompakt gets the person-data group, with a blank-line field as
            // separator; in every other module vpGroup stays null, which later branches test
            // before using it.
            if (Antrag.Modulname == "KV_ZusatzKompakt")
            {
                vpGroup = GetErfassungsfelderPersonenDaten(_pruefen);
                BT_ErfassungsfeldInfo leerzeile = new BT_ErfassungsfeldInfo(null) { Schluessel = "leerzeile" };
                vpGroup.Add(leerzeile);
                retVal.Add(vpGroup);
            }

            // The health group is always created, but it only reaches retVal in some branches
            // further down: host mode, the non-host default, the KV_Voranfrage or compact tail, or
            // the no-questions branch.
            BT_ErfassungsfeldInfo gesundheitGroup = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragGesundheit", "Gesundheit");
            gesundheitGroup.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);

            // In host mode the group is placed first, except for KV_Voranfrage, where it is only
            // appended after filling and only if it has children.
            if (gesundheitspruefungHost && Antrag.Modulname != "KV_Voranfrage")
            {
                retVal.Add(gesundheitGroup);
            }

            // Empty presets are used unless the business-process extra data hold a
            // BT_Voreinstellung, in which case the first one found is taken.
            BT_Voreinstellung voreinstellungen = new BT_Voreinstellung();
            if (TAA.ZusaetzlicheGeschaeftsvorgangDaten != null &&
                TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().Count() > 0)
            {
                voreinstellungen = TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().FirstOrDefault();
            }

            // These insured persons drive both per-person loops, the birth date in the host label,
            // and the check of the first person against the policyholder for attachments.
            List<BT_Person> personen = GetVersichertePersonen();

            // When no health questions are needed at all, the else branch near the end adds only a
            // notice and clears stored application checks.
            if (basis.GesundheitsfragenNoetig())
            {
                bool frageamPOSAuf2 = false;
                // The combo whose value later conditions compare with "ohneRisikopruefen"; its
                // choices come from the presets, and it is required and recalculated on each
                // "Weiter".
                BT_ErfassungsfeldInfo<string> unterschrieben =
                    BT_ErfassungsfeldFabrik.InfoComboBoxPflichtUpdate("PosFrageListe", "Antragsart",
                        BT_Auswahllisten.ListeUnterschreibenVerfahren(voreinstellungen, false));
                unterschrieben.AddKennzeichen(BT_Kennzeichen.ImmerRechnenBeiWeiter);
                unterschrieben.PflichtFeld = true;

                // Only when the Kranken module version contains "07.2015": the first product and
                // its first insured person are inspected, and if a matching question text is found
                // the combo gets a warning and the point-of-sale flag is reset.
                if (BT_Version.GetModulVersion(Modul.Kranken).Contains("07.2015"))
                {
                    BT_KrankenProdukt tarif = TAA.GetKrankenProdukte()[0];
                    Boolean istVollText = (tarif.IstVollversicherung() || tarif.IstBeihilfe());
                    Boolean istZusText = tarif.IstZusatzversicherung();
                    Boolean istPGText = (tarif.IstPflegeversicherung());
                    BT_Person person = GetPartner(tarif.VersichertePerson[0].PartnerID) as BT_Person;
                    // Any exception inside, for example from a missing partner or an empty
                    // question list, is discarded, so the fields are still built, just without
                    // this warning.
                    try
                    {
                        if (person.GetKrankenRisikopruefung().Count > 0)
                        {
                            BT_Risikopruefung risiko = person.GetKrankenRisikopruefung()[0];

                            // Only the first question complex is searched. Full or Beihilfe
                            // products match on frage_01 containing "Abschrift des
                            // Versorgungsbescheides", supplementary products on frage_02
                            // containing "10 Jahre", and care products on frage_02 not containing
                            // "3 Jahre". Any one match is enough.
                            if ((istVollText && risiko.Fragenkomplex[0].Element.Any(e => e is BT_EinfacheFrage && (e as BT_EinfacheFrage).TechnischeID == "frage_01" && (e as BT_EinfacheFrage).Text.Contains("Abschrift des Versorgungsbescheides"))) ||
                                (istZusText && risiko.Fragenkomplex[0].Element.Any(e => e is BT_EinfacheFrage && (e as BT_EinfacheFrage).TechnischeID == "frage_02" && (e as BT_EinfacheFrage).Text.Contains("10 Jahre"))) ||
                                (istPGText && risiko.Fragenkomplex[0].Element.Any(e => e is BT_EinfacheFrage && (e as BT_EinfacheFrage).TechnischeID == "frage_02" && !(e as BT_EinfacheFrage).Text.Contains("3 Jahre"))))
                            {
                                List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
                                var _mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                                meldungen.Add(_mf.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.GeaenderteAntragssfragen, Resources.AntragsfragenGeaendert));
                                unterschrieben.AddMeldung(meldungen.FirstOrDefault());
                                SetztFrageAmPosAufFalse(TAA as BT_Antrag);
                                unterschrieben.AddKennzeichen(BT_Kennzeichen.Information);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }

                }

                // For users allowed to run the risk check, the combo is relabelled, and the
                // elementary products are scanned for a manually entered surcharge or discount
                // condition. For example, ManuelleErfassung true with Wert 5 stops the loop and
                // triggers the warning; Wert 0 or null does not.
                if (basis.GesundheitspruefungErlaubt(AktuellerBenutzer))
                {
                    unterschrieben.AnzeigeText = "Gesundheitsfragen mit Risikoprüfung";
                    Boolean anzeigen = false;
                    foreach (BT_Tarif tus in TAA.GetKrankenElementarProdukte())
                    {
                        BT_Kondition kondition = tus.Kondition.FirstOrDefault(x => x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
                        if (kondition != null)
                        {
                            if (kondition.ManuelleErfassung == true)
                            {
                                if (kondition.Wert != null && kondition.Wert > 0)
                                {
                                    anzeigen = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (anzeigen == true)
                    {
                        List<IBT_Meldung> meldungen = new List<IBT_Meldung>();
                        var _mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                        meldungen.Add(_mf.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.GeaenderteAntragssfragen, Resources.ManuellerRisikozuschlagGesundheitsfragenNichtMoeglich));
                        unterschrieben.AddMeldung(meldungen.FirstOrDefault());
                        SetztFrageAmPosAufFalse(TAA as BT_Antrag);
                        unterschrieben.AddKennzeichen(BT_Kennzeichen.Information);
                    }
                }

                // Chooses the combo's home. Host mode binds it to the application property
                // "mitRisikopruefen" with getter and setter, and assigns Kennzeichen outright,
                // replacing flags added above. Compact mode puts it in the person-data group.
                // Otherwise the health group is added to the result here.
                if (gesundheitspruefungHost)
                {
                    unterschrieben.AddTo(gesundheitGroup, TAA as BT_Antrag, GetWertAntragObj, "mitRisikopruefen", SetWertAntragObj, false);
                    unterschrieben.Kennzeichen = BT_Kennzeichen.PruefenBeiWeiter;
                    if (personen.Count > 0)
                    {
                        // The appended text begins mid-word, so it extends the existing group
                        // label; only the first insured person's birth date is shown.
                        gesundheitGroup.AnzeigeText += "sprüfung für die VP mit dem Geburtsdatum " + personen[0].Geburtsdatum_Datum;
                    }
                }
                else if (Antrag.Modulname == "KV_ZusatzKompakt" && vpGroup != null)
                {
                    unterschrieben.AddTo(vpGroup, TAA as BT_Antrag, GetWertAntragObj);
                }
                else
                {
                    retVal.Add(gesundheitGroup);
                    unterschrieben.AddTo(gesundheitGroup, TAA as BT_Antrag, GetWertAntragObj);
                }


                // This notice appears only outside host mode for users not allowed to run the
                // check; its wording switches to the Beihilfe text if any product is a Beihilfe
                // tariff.
                if (!basis.GesundheitspruefungErlaubt(AktuellerBenutzer) && !gesundheitspruefungHost)
                {
                    BT_ErfassungsfeldInfo keineRisikopruefung = new BT_ErfassungsfeldInfo() { Schluessel = "KeineRisikopruefung", AnzeigeText = "Die Anzeige von Prüfergebnissen ist nicht möglich, da eine Vollversicherung oder Tarif OPT im Antrag vorhanden ist." };
                    if (TAA.GetKrankenProdukte().Any(kp => kp.IstBeihilfe()))
                        keineRisikopruefung.AnzeigeText = "Die Anzeige von Prüfergebnissen ist für Beihilfetarife nicht möglich.";
                    keineRisikopruefung.AddTo(gesundheitGroup);

                }
                // The hint is always created. In compact mode it sits in the person-data group;
                // otherwise it goes into the health group, with a condition linking its visibility
                // to the combo value "ohneRisikopruefen".
                BT_ErfassungsfeldInfo hinweisFragen = new BT_ErfassungsfeldInfo() { Schluessel = "GesundheitsfragenNichtBeantworten", AnzeigeText = "Bitte beantworten Sie die Gesundheitsfragen auf dem ausgedruckten Antrag." };
                if (Antrag.Modulname == "KV_ZusatzKompakt" && vpGroup != null)
                {
                    hinweisFragen.AddTo(vpGroup);
                }
                else
                {
                    hinweisFragen.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                    hinweisFragen.AddTo(gesundheitGroup);
                    gesundheitGroup.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("PosFrageListe", BT_Vergleich.Gleich, "ohneRisikopruefen", "GesundheitsfragenNichtBeantworten"));
                }

                // Decides frageamPOSAuf2, which gates all per-person question fields. It is set
                // only when a stored Normrisikopruefung exists whose FragenAmPOS is true, or when
                // the application is a scan. When no such check exists, or FragenAmPOS is null, an
                // update-needed condition on the combo is added instead.
                if ((TAA as BT_Antrag).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.Count > 0)
                {
                    BT_Antragspruefung pruefung = BT_BLAntragKranken.SucheAntragspruefung(TAA as BT_Antrag, BT_ST_ArtAntragspruefung.Normrisikopruefung);

                    if (pruefung != null)
                    {
                        if (pruefung.FragenAmPOS == true || TAA.ScanAntrag == true)
                        {
                            frageamPOSAuf2 = true;
                            hinweisFragen.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                        }

                        if (pruefung.FragenAmPOS == null)
                            gesundheitGroup.AddBedingung(BT_BedingungFabrik.DelUpdateNoetig("PosFrageListe", BT_Vergleich.Gleich, "ohneRisikopruefen", "PosFrageListe"));
                    }
                    else
                    {
                        gesundheitGroup.AddBedingung(BT_BedingungFabrik.DelUpdateNoetig("PosFrageListe", BT_Vergleich.Gleich, "ohneRisikopruefen", "PosFrageListe"));
                    }

                }
                else
                {
                    hinweisFragen.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
                    gesundheitGroup.AddBedingung(BT_BedingungFabrik.DelUpdateNoetig("PosFrageListe", BT_Vergleich.Gleich, "ohneRisikopruefen", "PosFrageListe"));
                }

                // The dynamic questions are determined before the loop below reads the persons'
                // risk assessments. If FormularGeaendert is set afterwards, the combo gets a
                // warning; a failure is shown as a warning with its message instead of stopping
                // the build.
                if (frageamPOSAuf2)
                {
                    try
                    {
                        ErmittleAntragsfragenDynNachfragen(gesundheitspruefungHost);
                        if (FormularGeaendert)
                        {
                            var _mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                            unterschrieben.AddMeldung(_mf.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.UnverbindlicheAntwortenDerVergleichsrechnung, "Aufgrund der geänderten Tarifkonstellation können vorhandene Gesundheitsangaben nicht übernommen werden."));
                        }
                    }
                    catch (Exception e)
                    {
                        var _mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                        unterschrieben.AddMeldung(_mf.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.UnverbindlicheAntwortenDerVergleichsrechnung, e.Message));
                    }
                    #region Dynamik / Ist-Struktur vor Antrag - Optimieren

                    // Becomes true once any person has a non-empty health question complex on a
                    // non-scanned application; it controls whether the check button is offered.
                    bool empfehle = false;
                    for (int i = 1; i <= personen.Count; i++)
                    {
                        BT_Person person = personen[i - 1];

                        BT_ErfassungsfeldInfo personGroup = null;
                        // Outside host mode each person gets a group. The policyholder is labelled
                        // "Kunde"; others use their 1-based index, and for i above 1 the index is
                        // appended to the key. For example, the third person gets
                        // "GruppeAnschriftVP3" and "3. versicherte Person".
                        if (!gesundheitspruefungHost)
                        {


                            if (person.PartnerID == TAA.Versicherungsnehmer.PartnerID)
                            {
                                personGroup = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Kunde");
                                personGroup.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
                            }
                            else
                            {
                                String bezeichnung = i.ToString() + ". versicherte Person";
                                personGroup = (i == 1) ? BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP", bezeichnung) :
                                    BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP" + i, bezeichnung);
                            }
                        }

                        // Persons whose risk-assessment list is empty are skipped entirely;
                        // otherwise their group is attached to the health group even if no
                        // questions end up in it.
                        if (person.GetKrankenRisikopruefung() == null || person.GetKrankenRisikopruefung().Count > 0)
                        {
                            if (!gesundheitspruefungHost)
                            {
                                gesundheitGroup.KindInfos.Add(personGroup);
                            }


                            if (basis.GesundheitsfragenNoetig(person))
                            {
                                BT_Risikopruefung risiko = person.GetKrankenRisikopruefung()[0];
                                // "VP" plus the person's index is passed on as the per-person tag
                                // for the generated question fields.
                                String technischeInfo = "VP" + i;


                                BT_Fragenkomplex fragekomplex = SucheFragenkomplex(risiko.Fragenkomplex,
                                    BT_EnumFragenkomplexArtBasis.Gesundheit);
                                if (fragekomplex != null)
                                {
                                    if (TAA.ScanAntrag != true && fragekomplex.Element.Count > 0)
                                    {
                                        empfehle = true;
                                    }


                                    // Outside host mode all returned fields go into the person's
                                    // group, and for the first person its first field is expanded.
                                    // In host mode only the children of the first returned field
                                    // are added, flattening one level directly into the health
                                    // group.
                                    List<BT_ErfassungsfeldInfo> fraegen =
                                        allgAntragOF.GetEfiAusFragekomplex(fragekomplex,
                                            technischeInfo, TAA.ScanAntrag == true ,
                                            gesundheitspruefungHost, gesundheitspruefungHost, true);
                                    if (!gesundheitspruefungHost)
                                    {


                                        personGroup.KindInfos.AddRange(fraegen);
                                        if (i == 1 && personGroup.KindInfos.Count > 0)
                                        {
                                            personGroup.KindInfos[0].AddKennzeichen(BT_Kennzeichen.
                                                ExpanderAufklappen);
                                        }
                                    }
                                    else
                                    {
                                        gesundheitGroup.KindInfos.AddRange(fraegen[0].KindInfos);
                                    }
                                }

                            }
                            else
                            {
                                // The key carries the person index, for example
                                // "KeineGesundheitsfragenNoetigVP2", so that notices for several
                                // persons stay distinct.
                                BT_ErfassungsfeldInfo keineGesundheitsfragenNoetig = new BT_ErfassungsfeldInfo() { Schluessel = "KeineGesundheitsfragenNoetigVP" + i.ToString(), AnzeigeText = "Für diese Person sind keine Gesundheitsfragen zu beantworten." };
                                keineGesundheitsfragenNoetig.AddTo(personGroup);
                            }
                        }
                    }
                    #endregion

                    // Host mode passes the outer test on its own, but the inner test still
                    // requires empfehle, so nothing is added here without at least one non-empty
                    // question complex.
                    if ((basis.GesundheitspruefungErlaubt(AktuellerBenutzer) && empfehle) || gesundheitspruefungHost)
                    {
                        if (empfehle)
                        {
                            // In the offline application the client version is read as month and
                            // year and pushed three months ahead to give an expiry date. For
                            // example, "11.2015" gives month 11 plus 3 = 14, which is over 12, so
                            // the date becomes 1 February 2016. After that date a warning field is
                            // added.
                            if (BT_Version.GetBTAnwendungsTyp() == AnwendungsTyp.Offline)
                            {
                                string aktuelleClientVersion = BT_Version.GetVersion(Sparten.MAIN,
                                    Modul.Kranken, true);
                                int monat = Convert.ToInt32(aktuelleClientVersion.Substring(0,
                                    aktuelleClientVersion.IndexOf(".")));
                                int jahr = Convert.ToInt32(aktuelleClientVersion.Substring(3, 4));
                                monat = monat + 3;
                                if (monat > 12)
                                {
                                    jahr = jahr + 1;
                                    monat = monat - 12;
                                }
                                DateTime verfall = new DateTime(jahr, monat, 1);
                                if (DateTime.Today > verfall)
                                {
                                    BT_ErfassungsfeldInfo aktCl = new BT_ErfassungsfeldInfo()
                                    { Schluessel = "aktuelleCalneDexVersion" };
                                    var _mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                                    aktCl.AddMeldungNurAlsWarnung(_mf.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.GeaenderteAntragssfragen, "Eine verbindliche Risikoprüfung erfolgt nur in der aktuellsten CalneDex-Version!"));
                                    gesundheitGroup.KindInfos.Add(aktCl);
                                }
                            }

                            // The check button is a Bool required field typed as Button with
                            // initial value false, wrapped in its own button-row group inside the
                            // health group.
                            BT_ErfassungsfeldInfo buttonBereich =
                                BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
                            buttonBereich.Typ = BT_Typ.ButtonZeile;
                            BT_ErfassungsfeldInfo<Boolean?> gesundheitsfragenPruefen2 =
                                BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonPruefen", "Risikoprüfung");
                            gesundheitsfragenPruefen2.Typ = BT_Typ.Button;
                            gesundheitsfragenPruefen2.Wert = false;
                            buttonBereich.Add(gesundheitsfragenPruefen2);
                            gesundheitGroup.KindInfos.Add(buttonBereich);
                        }
                    }

                }

            //Nun noch die Anlagen zum Antrag
            if (Antrag.Modulname == "KV_ZusatzKompakt" && vpGroup != null ||
                Antrag.Modulname == "KV_Voranfrage")
            {
                // For compact mode with a person-data group, or for KV_Voranfrage, the health
                // group is appended only here, after filling, and only if it ended up with
                // children.
                if (gesundheitGroup.KindInfos.Count > 0)
                {
                    retVal.Add(gesundheitGroup);
                }
            }

            // Collects the "FormularNichtAusfuellbar" entries from the policyholder and the
            // persons; they feed the closing notice about forms that cannot be filled in.
            List<BT_WertMitID> personenDieNichtAusfuellbar = new List<BT_WertMitID>();

            // Built every time but added to the result only if some person or the policyholder has
            // an attachments complex.
            BT_ErfassungsfeldInfo anlagenZumAntrag =
                BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragAnlagen", "Anlagen zum Antrag");

            bool anlagenVorhanden = false;

            #region Anlagen zum Antrag

            anlagenZumAntrag.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);

            // A policyholder who is not the first insured person, and is a natural person, is
            // checked for attachments too. A "Sonstige" complex counts only when its Bezeichnung
            // is null or exactly "Anlagen zum Antrag".
            if (personen[0].PartnerID != TAA.Versicherungsnehmer.PartnerID &&
                TAA.GetVersicherungsnehmer() is BT_Person)
            {
                BT_Person vn = TAA.GetVersicherungsnehmer() as BT_Person;

                if (vn.GetRisikopruefung() == null || vn.GetRisikopruefung().Count > 0)
                {
                    BT_Risikopruefung risiko = vn.GetKrankenRisikopruefung()[0];

                    BT_Fragenkomplex fragekomplex2 = SucheFragenkomplex(risiko.Fragenkomplex,
                            BT_EnumFragenkomplexArtErweitert.Sonstige);

                    if (fragekomplex2 != null && fragekomplex2.Bezeichnung != null && fragekomplex2.Bezeichnung != "Anlagen zum Antrag")
                    {
                        fragekomplex2 = null;
                    }

                    if (fragekomplex2 != null)
                    {
                        anlagenVorhanden = true;

                        // Fields are generated only once the user has chosen to fill in the forms.
                        // z counts every element, not just structure points, so the path keeps the
                        // element's 1-based position; for example, a third element gives
                        // "Formulare[3]". The "rechneMich" flag is read from the first element
                        // only.
                        if (Antrag.ZusatzFormulareAusfuellenJN == true)
                        {

                            BT_ErfassungsfeldInfo groupKunde =
                               BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Kunde");
                            int z = 0;
                            foreach (BT_Element element in fragekomplex2.Element)
                            {
                                z++;
                                if (element is BT_Gliederungspunkt)
                                {
                                    String fordip = "Formulare[" + z + "]";

                                    bool neueDP = fragekomplex2.Element[0].TechnischeInfo.Any(_t => _t.ID == "rechneMich");
                                    var eFIs = allgAntragOF.GetEfiAusGliederungspunkt(element as BT_Gliederungspunkt, fordip, "", neueDP, true, false, true, true);

                                    groupKunde.KindInfos.AddRange(eFIs);
                                }
                            }

                            anlagenZumAntrag.KindInfos.Add(groupKunde);


                        }







                        // For the policyholder the unfillable entries are collected whether or not
                        // forms are being filled in; in the per-person loop below this happens
                        // only when filling is on.
                        if (fragekomplex2.Element[0].LiefereAlleTechnischeInfos("FormularNichtAusfuellbar") != null)
                        {
                            personenDieNichtAusfuellbar.AddRange(fragekomplex2.Element[0].
                                LiefereAlleTechnischeInfos("FormularNichtAusfuellbar"));
                        }

                    }
                }


            }



            // The second pass over the insured persons, for attachments. Non-policyholders are
            // renamed "mitversicherte Person" if any life product has a survivor's pension and is
            // a basic pension, and the birth date is appended when one is present.
            for (int i = 1; i <= personen.Count; i++)
            {
                BT_Person person = personen[i - 1];
                BT_ErfassungsfeldInfo personGroup;

                if (person.PartnerID == TAA.Versicherungsnehmer.PartnerID)
                {
                    personGroup = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschrift", "Kunde");
                }
                else
                {
                    var bezeichnung = string.Format("{0}. versicherte Person", i);
                    foreach (BT_Elementarprodukt x in TAA.GetLebenElementarProdukte())
                    {
                        if (x.HatHinterbliebenenrente() && x.IstBasisRente())
                        {


                            bezeichnung = "mitversicherte Person";
                            break;
                        }
                    }

                    if (!String.IsNullOrEmpty(person.Geburtsdatum))
                        bezeichnung = bezeichnung + " (" + person.Geburtsdatum_Datum + ")";

                    // Unlike the health loop, every person after the first gets the fixed key
                    // "GruppeAnschriftVP2"; for example, persons 2 and 3 both use it.
                    personGroup = (i == 1) ? BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP", bezeichnung) :
                        BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAnschriftVP2", bezeichnung);
                }


                if (person.GetKrankenRisikopruefung() == null || person.GetKrankenRisikopruefung().Count > 0)
                {
                    BT_Risikopruefung risiko = person.GetKrankenRisikopruefung()[0];

                    BT_Fragenkomplex fragekomplex2 = SucheFragenkomplex(risiko.Fragenkomplex,
                            BT_EnumFragenkomplexArtErweitert.Sonstige);

                    if (fragekomplex2 != null && fragekomplex2.Bezeichnung != null && fragekomplex2.Bezeichnung != "Anlagen zum Antrag")
                    {
                        fragekomplex2 = null; //Wir ignorieren jeden Fragenkomplex bei dem wir nach der Bezeichnung wissen, dass er nichts mit den Anlagen zu tun hat
                    }

                    // Here the complex must also have elements. anlagenVorhanden is set even when
                    // forms are not being filled in, so the yes/no toggle below still appears; the
                    // person group is added only while filling.
                    if (fragekomplex2 != null && fragekomplex2.Element != null && fragekomplex2.Element.Count > 0)
                    {
                        anlagenVorhanden = true;

                        if (Antrag.ZusatzFormulareAusfuellenJN == true)
                        {
                            int z = 0;
                            foreach (BT_Element element in fragekomplex2.Element)
                            {
                                z++;
                                if (element is BT_Gliederungspunkt)
                                {
                                    String fordip = "Formulare[" + z + "]";
                                    String technischeInfo = "VP" + i;

                                    bool neueDP = fragekomplex2.Element[0].TechnischeInfo.Any(t => t.ID == "rechneMich");
                                    var eFIs = allgAntragOF.GetEfiAusGliederungspunkt(element as BT_Gliederungspunkt, fordip, technischeInfo, neueDP, true, false, true, true);

                                    personGroup.KindInfos.AddRange(eFIs);
                                }
                            }
                            anlagenZumAntrag.KindInfos.Add(personGroup);

                            if (fragekomplex2.Element[0].LiefereAlleTechnischeInfos("FormularNichtAusfuellbar") != null)
                            {
                                personenDieNichtAusfuellbar.AddRange(fragekomplex2.Element[0].
                                    LiefereAlleTechnischeInfos("FormularNichtAusfuellbar"));
                            }
                        }

                    }
                }
            }

            // The toggle is inserted at index 0 so that it precedes the person groups. While it is
            // unanswered, a condition marks an update as needed when its value equals true; once
            // it is answered, UpdateNoetig is set on the field directly.
            if (anlagenVorhanden)
            {
                BT_ErfassungsfeldInfo<Boolean?> anlagenErfassenJN =
                    new BT_ErfassungsfeldInfo<bool?>()
                    {
                        Schluessel = "AnlagenErfassenJN",
                        AnzeigeText = "Erforderliche Formulare ausfüllen?",
                        PflichtFeld = true,
                        Wert = Antrag.ZusatzFormulareAusfuellenJN
                    };
                if (Antrag.ZusatzFormulareAusfuellenJN == null)
                {
                    BT_BedingungGenerator b = BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und,
                    new List<BT_EfiBedingung>()
                    { 
                        new BT_EfiBedingung("AnlagenErfassenJN", BT_Zugriff.Wert,
                            BT_Vergleich.Gleich, true) }, "AnlagenErfassenJN"
                        );

                    anlagenZumAntrag.AddBedingung(b);
                }

                else
                {
                    anlagenErfassenJN.UpdateNoetig = true;
                }
                anlagenZumAntrag.KindInfos.Insert(0, anlagenErfassenJN);

                retVal.Add(anlagenZumAntrag);
            }

            // Builds one sentence. Singular or plural follows the number of entries, duplicates
            // included, and names already present in the text are skipped. A comma is added only
            // once the text contains "KV". For example, "KV1" and "KV2" give "Die Selbstauskünfte
            // KV1, KV2 sind leider noch nicht ausfüllbar..."
            if (Antrag.ZusatzFormulareAusfuellenJN == true && personenDieNichtAusfuellbar.Count > 0)
            {
                String ausfuellbar = personenDieNichtAusfuellbar.Count == 1 ? "Die Selbstauskunft " : "Die Selbstauskünfte ";
                foreach (BT_WertMitID wert in personenDieNichtAusfuellbar)
                {
                    if (!ausfuellbar.Contains(wert.Wert))
                    {
                        if (ausfuellbar.Contains("KV"))
                        {
                            ausfuellbar += ", ";
                        }
                        ausfuellbar += wert.Wert;
                    }
                }

                ausfuellbar += (personenDieNichtAusfuellbar.Count == 1) ? " ist " : " sind ";
                ausfuellbar += "leider noch nicht ausfüllbar. Bitte drucken Sie diese aus und reichen";
                ausfuellbar += (personenDieNichtAusfuellbar.Count == 1) ? " das Formular " : " die Formulare ";
                ausfuellbar += "vom Kunden beantwortet und unterschrieben nach.";
                BT_ErfassungsfeldInfo zusatzformInfo = BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("NichtAusfuellbareFormulare", ausfuellbar);
                zusatzformInfo.AddKennzeichen(BT_Kennzeichen.Information);
                anlagenZumAntrag.KindInfos.Add(zusatzformInfo);
            }

            #endregion
            }
            else
            {
                // No questions are needed. Compact mode puts the notice into the person-data
                // group; otherwise the health group is added, and it receives the notice unless
                // the module is KV_Voranfrage without a first elementary product that has a
                // TarifID.
                BT_ErfassungsfeldInfo keineGesundheitsfragenNoetig = new BT_ErfassungsfeldInfo() { Schluessel = "KeineGesundheitsfragenNoetig", AnzeigeText = "Für diesen Antrag sind keine Gesundheitsfragen zu beantworten." };

                if (Antrag.Modulname == "KV_ZusatzKompakt")
                {
                    keineGesundheitsfragenNoetig.AddTo(vpGroup);
                }
                else
                {
                    retVal.Add(gesundheitGroup);
                    if (!Antrag.Modulname.Contains("KV_Voranfrage") ||
                    (TAA.GetKrankenElementarProdukte().Count > 0 && TAA.GetKrankenElementarProdukte()[0].TarifID != null))
                    {
                        keineGesundheitsfragenNoetig.AddTo(gesundheitGroup);
                    }
                }

                // Every stored application check is removed from the application data, so later
                // calls find no Normrisikopruefung.
                Antrag.ZusaetzlicheAntragsdaten.RemoveAll(z => z is BT_Antragspruefung);
                if (gesundheitspruefungHost)
                {
                    // This is the same three-month expiry computation as above, but in host mode
                    // it runs without the offline test, and the check button is always added
                    // afterwards.
                    string aktuelleClientVersion = BT_Version.GetVersion(Sparten.MAIN,
                                   Modul.Kranken, true);
                    int monat = Convert.ToInt32(aktuelleClientVersion.Substring(0,
                        aktuelleClientVersion.IndexOf(".")));
                    int jahr = Convert.ToInt32(aktuelleClientVersion.Substring(3, 4));
                    monat = monat + 3;
                    if (monat > 12)
                    {
                        jahr = jahr + 1;
                        monat = monat - 12;
                    }
                    DateTime verfall = new DateTime(jahr, monat, 1);
                    if (DateTime.Today > verfall)
                    {
                        BT_ErfassungsfeldInfo aktCl = new BT_ErfassungsfeldInfo()
                        { Schluessel = "aktuelleCalneDexVersion" };
                        var _mf = BT_Singleton<BT_MeldungsFactory>.Instance;
                        aktCl.AddMeldungNurAlsWarnung(_mf.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.GeaenderteAntragssfragen, "Eine verbindliche Risikoprüfung erfolgt nur in der aktuellsten CalneDex-Version!"));
                        gesundheitGroup.KindInfos.Add(aktCl);
                    }

                    BT_ErfassungsfeldInfo buttonBereich =
                        BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "Button Zeile");
                    buttonBereich.Typ = BT_Typ.ButtonZeile;
                    BT_ErfassungsfeldInfo<Boolean?> gesundheitsfragenPruefen2 =
                        BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonPruefen", "Risikoprüfung");
                    gesundheitsfragenPruefen2.Typ = BT_Typ.Button;
                    gesundheitsfragenPruefen2.Wert = false;
                    buttonBereich.Add(gesundheitsfragenPruefen2);
                    gesundheitGroup.KindInfos.Add(buttonBereich);
                }


            }



            // Groups are returned in the order they were added; the attachments group, when
            // present, always comes last.
            return retVal;
        }

        #endregion

    }
}

/*
 * Lets the online health-insurance front end run and skip the application's risk check, pick a
 * calculator subclass by name, and prepare confirmation-mail text, attachments and sender. It also
 * takes over the customer from a business process and sends an uploaded scanned application.
 * RisikoPruefung and WeiterOhnePruefung read and write the BT_Antragspruefung entries in the
 * application's ZusaetzlicheAntragsdaten. The risk check itself is run by a fresh
 * BT_BLAntragKrankenOF built on the same Daten and AktuellerBenutzer. Screen output is always the
 * header from ErzeugeBildschirmausgabeKopf followed by further blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Allgemein;
using System.IO;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner;
using SYRIVO.Net.BL.KrankenOF.Rechner.Bestandsaktion;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege;
using SYRIVO.Net.BL.KrankenOF.Rechner.Pflege.Kompass;
using SYRIVO.Net.BL.KrankenOF.Rechner.Auslandsreise;
using SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.AntragKranken;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Öffentliche Methoden
        [Obsolete("Bitte nicht mehr verwenden, sondern vernünftige Lösung finden!")]
        public BT_Person HolePersonZuExpander(BT_ErfassungsfeldInfo _efi)
        {
            // The parent key is tested for "Kunde", then "Partner", then "Kind", so a key
            // containing more than one of these resolves by that order; a missing parent or key
            // yields null.
            BT_Person person = null;

            if (_efi.ElternInfo != null && _efi.ElternInfo.Schluessel != null)
            {
                if (_efi.ElternInfo.Schluessel.Contains("Kunde"))
                {
                    person = this.getKunde();
                }
                else if (_efi.ElternInfo.Schluessel.Contains("Partner"))
                {
                    person = this.getPartner();
                }
                else if (_efi.ElternInfo.Schluessel.Contains("Kind"))
                {
                    // Children are looked up under the customer's PartnerID, so child keys always
                    // refer to the customer's children.
                    List<BT_Person> kinder = Daten.GetKinderZuPerson(this.getKunde().PartnerID).ToList();

                    if (kinder.Any())
                    {
                        // Only the key's last character is read as the 1-based child number:
                        // "Kind2" gives 2 and selects kinder[1], while "Kind10" reads '0' and
                        // yields null.
                        Char ziffer = _efi.ElternInfo.Schluessel[_efi.ElternInfo.Schluessel.Length - 1];
                        int kindindex;
                        // TryParse leaves kindindex at 0 for a non-digit, which the check below
                        // turns into a null result.
                        int.TryParse(ziffer.ToString(), out kindindex);

                        if (kindindex > 0)
                        {
                            // ElementAtOrDefault returns null when the number exceeds the child
                            // count, e.g. "Kind3" with two children.
                            person = kinder.ElementAtOrDefault(kindindex - 1);
                        }
                    }
                }
            }
            return person;
        }

        public List<BT_AusgabeObjekt> RisikoPruefung()
        {
            // Runs the check without requesting the switch to the conclusion page.
            return RisikoPruefung(false);
        }

        public List<BT_AusgabeObjekt> RisikoPruefung(bool _wechselAufAbschluss)
        {
            // Starts empty so the catch block has a list to append to even when the failure
            // happens before the header exists.
            List<BT_AusgabeObjekt> ausgabe = new List<BT_AusgabeObjekt>();

            try
            {

                bool iFrame = false;

                BT_Antrag antrag = this.TAA as BT_Antrag;

                // This throw sits inside the try block, so the catch below handles it like any
                // other failure.
                if (antrag == null)
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ERROR_TECHNISCH, "Fehler in RisikoPruefung(): TAA is nicht vom Typ BT_Antrag."));
                }

                if (antrag.ZusaetzlicheAntragsdaten != null && antrag.ZusaetzlicheAntragsdaten.Count > 0)
                {
                    // The first entry whose ArtID is IFRAME or unset decides whether the questions
                    // were answered at the point of sale.
                    BT_Antragspruefung antragsPruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.IFRAME || _z.ArtID == null);

                    if (antragsPruefung != null)
                    {
                        // A null or false FragenAmPOS leaves iFrame false and takes the plain
                        // screen-output path.
                        if (antragsPruefung.FragenAmPOS.HasValue)
                        {
                            if (antragsPruefung.FragenAmPOS.Value)
                            {
                                iFrame = true;
                            }
                        }
                    }
                }

                // The header replaces the empty list; every later block is appended after it.
                ausgabe = ErzeugeBildschirmausgabeKopf();

                if (iFrame)
                {
                    BT_BLAntragKrankenOF ba = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
                    // The last argument is true only when the caller asked for the switch and the
                    // user may see original NormRisk results; a false return ends the method with
                    // just the header.
                    if (ba.RisikoPruefung(true, this.AktuellerBenutzer, false, false, true, _wechselAufAbschluss && this.AnzeigeOriginalNormRiskErgebnisseErlaubt(this.AktuellerBenutzer)))
                    {
                        // Both permission flags are recomputed from AktuellerBenutzer and passed
                        // through so the risk-check output can include or hide details.
                        ausgabe.AddRange(ba.ErzeugeAusgabeRisikopruefung(this.GesundheitspruefungErlaubt(this.AktuellerBenutzer), this.AnzeigeOriginalNormRiskErgebnisseErlaubt(this.AktuellerBenutzer)));

                        // Only the output objects (Item1) are used; the field-info list in Item2
                        // is dropped.
                        Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ausgabeUndInfoListe = ErzeugeBildschirmausgabe("");

                        if (ausgabeUndInfoListe.Item1 != null)
                        {
                            ausgabe.AddRange(ausgabeUndInfoListe.Item1);
                        }

                        // When the switch was requested but original results may not be shown, the
                        // first call ran with false; this second call, made after the output is
                        // built, repeats it with true.
                        if (this.AnzeigeOriginalNormRiskErgebnisseErlaubt(this.AktuellerBenutzer) == false && _wechselAufAbschluss)
                        {
                            ba.RisikoPruefung(true, this.AktuellerBenutzer, false, false, true, true);
                        }
                    }
                    else
                    {
                        return ausgabe;
                    }
                }
                else
                {
                    // Without point-of-sale questions no risk check runs; only the regular screen
                    // output follows the header.
                    Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ausgabeUndInfoListe = ErzeugeBildschirmausgabe("");

                    if (ausgabeUndInfoListe.Item1 != null)
                    {
                        ausgabe.AddRange(ausgabeUndInfoListe.Item1);
                    }
                }

                return ausgabe;
            }
            catch (Exception ex)
            {
                // If health questions are needed and allowed, the failure is rethrown with the
                // resource text and the original message in parentheses.
                if (GesundheitsfragenNoetig() && GesundheitspruefungErlaubt(this.AktuellerBenutzer))
                {
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerPruefungGesundheitsfragen + "(" + ex.Message + ")"));
                }
                else
                {
                    // Otherwise the screen output is appended to whatever the list already holds,
                    // which can be the header and any blocks added before the exception.
                    Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ausgabeUndInfoListe = ErzeugeBildschirmausgabe("");

                    if (ausgabeUndInfoListe.Item1 != null)
                    {
                        ausgabe.AddRange(ausgabeUndInfoListe.Item1);
                    }

                    return ausgabe;
                }
            }
        }

        public void WeiterOhnePruefung()
        {
            // The branch depends on the user's permission: allowed users get a real risk check,
            // others get an empty result stored directly.
            if (GesundheitspruefungErlaubt(AktuellerBenutzer))
            {
                try
                {
                    BT_BLAntragKrankenOF ba = new BT_BLAntragKrankenOF(Daten, AktuellerBenutzer);
                    // Runs the check with the last argument false; any exception is discarded
                    // below, so the caller gets no sign of failure.
                    ba.RisikoPruefung(true, this.AktuellerBenutzer, false, false, true, false);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // A list holding one default-constructed BT_Pruefergebnis stands as the result
                // when the check is skipped.
                BT_List<BT_Pruefergebnis> pruefergebnis = new BT_List<BT_Pruefergebnis>();
                pruefergebnis.Add(new BT_Pruefergebnis());

                BT_Antrag antrag = this.TAA as BT_Antrag;

                if (antrag == null)
                {
                    // Unlike in RisikoPruefung, this throw is not caught and reaches the caller.
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ERROR_TECHNISCH, "Fehler in WeiterOhnePruefung(): TAA is nicht vom Typ BT_Antrag."));
                }

                // With null or empty additional data nothing is stored, because a new entry is
                // only added to a non-empty list.
                if (antrag.ZusaetzlicheAntragsdaten != null && antrag.ZusaetzlicheAntragsdaten.Count > 0)
                {
                    // Only an IFRAME entry is matched here, whereas RisikoPruefung also accepts an
                    // entry with unset ArtID.
                    BT_Antragspruefung antragspruefung = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.IFRAME);

                    if (antragspruefung == null)
                    {
                        antragspruefung = new BT_Antragspruefung();
                        antrag.ZusaetzlicheAntragsdaten.Add(antragspruefung);
                    }

                    // Any earlier Pruefergebnis on the found or new entry is replaced.
                    antragspruefung.Pruefergebnis = pruefergebnis;
                }
            }
        }

        /// <summary>
        /// Matches the name with case-sensitive string equality against a literal key, the enum
        /// member name or the Modul-cast name; the first matching branch wins, e.g. "SL_KVVoll"
        /// returns a new BT_VollOF.
        /// </summary>
        public static BT_KrankenOF GetRechner(string _rechnerName)
        {
            //VollZusatz
            if (_rechnerName == "SL_VollZusatz" || _rechnerName == BT_ST_ModulUndAblaufsteuerung.Modul_KV_Vollzusatz.ToString() || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_Vollzusatz).ToString())
            {
                return new BT_VollZusatzOF();
            }
            else if (_rechnerName == "SL_KVVoll" || _rechnerName == BT_ST_ModulUndAblaufsteuerung.Modul_KV_Vollversicherung.ToString() || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_Vollversicherung).ToString())
            {
                return new BT_VollOF();
            }
            else if (_rechnerName == "SL_KVZusatz" || _rechnerName == BT_ST_ModulUndAblaufsteuerung.Modul_KV_Zusatzversicherung.ToString() || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_Zusatzversicherung).ToString())
            {
                return new BT_ZusatzOF();
            }

            //Kompakt
            if (_rechnerName == "SL_ZusatzKompakt" || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_Kompakt).ToString())
            {
                // The compact calculator is matched only by its literal key or its Modul-cast
                // name, not by the enum member name.
                return new BT_ZusatzKompaktOF();
            }

            //Auslandsreise
            if (_rechnerName == "SL_Auslandsreise" || _rechnerName == BT_ST_ModulUndAblaufsteuerung.Modul_KV_Auslandsreise.ToString() || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_Auslandsreise).ToString())
            {
                return new BT_AuslandsreiseOF();
            }

            //Pflege
            if (_rechnerName == "SL_PflegeKompass" || _rechnerName == BT_ST_ModulUndAblaufsteuerung.Modul_KV_PflegeKompass.ToString() || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_PflegeKompass).ToString())
            {
                return new BT_PflegeKompassOF();
            }
            else if (_rechnerName == "SL_Pflegerechner" || _rechnerName == BT_ST_ModulUndAblaufsteuerung.Modul_KV_Pflegerechner.ToString() || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_Pflegerechner).ToString())
            {
                return new BT_PflegeRechnerOF();
            }

            //Bestandsaktion
            if (_rechnerName == "SL_Bestandsaktion" || _rechnerName == BT_ST_ModulUndAblaufsteuerung.Modul_KV_Aktionen.ToString() || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_Aktionen).ToString())
            {
                return new BT_BestandsaktionOF();
            }

            //Beihilfe
            if (_rechnerName == "SL_Beihilfe" || _rechnerName == BT_ST_ModulUndAblaufsteuerung.Modul_KV_Beihilfe.ToString() || _rechnerName == ((Modul)BT_ST_ModulUndAblaufsteuerung.Modul_KV_Beihilfe).ToString())
            {
                return new BT_BeihilfeOF();
            }


            // Any unmatched name, null included, ends in a technical error message naming the
            // given text.
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ERROR_TECHNISCH, "Fehler in GetRechner: Rechnername " + _rechnerName + " nicht bekannt."));
        }

        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZusatzformulareFuerAntrag(string _zielPdfPfad)
        {
            // Uses the VvgEmailPartner of this instance as the second argument.
            return ErzeugeZusatzformulareFuerAntrag(_zielPdfPfad, this.VvgEmailPartner);
        }

        public override string HoleFilialnameZusatz()
        {
            // Takes the first legal person in PartnerListe order; natural persons are ignored.
            BT_JuristischePerson juristischePerson = this.PartnerListe.OfType<BT_JuristischePerson>().FirstOrDefault();

            if (juristischePerson == null)
            {
                return null;
            }

            //Hole die Namenszusätze aus der juristischen Person
            return (juristischePerson.Namenszusatz1 ?? String.Empty) + (juristischePerson.Namenszusatz3 ?? String.Empty);
        }

        public virtual bool IstPflegeKompass()
        {
            // Returns false here; subclasses can override it to report true.
            return false;
        }

        public override Tuple<string, string> ErzeugeAusgabeInfoButton(BT_ErfassungsfeldInfo efi)
        {
            string ueberschrift;
            string hinweis;

            // Only two keys have a heading and hint; every other key returns null, which callers
            // must handle.
            switch (efi.Schluessel)
            {
                case "Geburtsdatum":
                    ueberschrift = "Überschrift Geburtsdatum";
                    hinweis = "Hier steht der Info-Text ... " + "Geburtsdatum";
                    break;
                case "LeistungErhoehenFuer":
                    ueberschrift = "Überschrift LeistungErhoehenFuer";
                    hinweis = "Hier steht der Info-Text ... " + "LeistungErhoehenFuer";
                    break;
                default:
                    return null;
            }

            return new Tuple<string, string>(ueberschrift, hinweis);
        }

        /// <summary>
        /// Liefert den Text zur Anzeige der erfolgten Mail zurück
        /// </summary>
        /// <returns></returns>
        public override string GetMailVersendetText(string _id)
        {
            // The address list is requested with a null type; only its first entry appears in the
            // text, and a null or empty list gives the generic sentence.
            List<string> mailadressen = GetMailAdresse(null, _id);
            if (mailadressen != null && mailadressen.Count > 0)
            {
                return "Ihre E-Mail an " + mailadressen[0] + " wurde erfolgreich versandt.";
            }

            return "Ihre E-Mail wurde erfolgreich versandt.";
        }
        /// <summary>
        /// Liefert die Attachments für die Mail
        /// </summary>
        /// <param name="_typ"></param>
        /// <param name="_id"></param>
        /// <param name="_tabSchluessel"></param>
        /// <returns></returns>
        public override List<System.Net.Mail.Attachment> GetMailAttachments(BT_Typ? _typ, string _id, string _tabSchluessel)
        {
            List<System.Net.Mail.Attachment> attachs = new List<System.Net.Mail.Attachment>();
            String downloadPfad = DownloadFolder();
            string pdfName = this.ZielPdfDateiname;

            // The generators signal failure by returning non-null, so a non-null result returns an
            // empty attachment list; the || short-circuits, so only one generator runs, and a null
            // _typ counts as not INFO_UND_ANGEBOT.
            if ((_typ == BT_Typ.INFO_UND_ANGEBOT && ErzeugeVvgDruckausgabe(downloadPfad + pdfName, _tabSchluessel, "SEND") != null)
                || (_typ != BT_Typ.INFO_UND_ANGEBOT && ErzeugeDruckausgabe(downloadPfad + pdfName, _tabSchluessel) != null))
            {
                return attachs;
            }

            // The file written to the download folder is attached by path;
            // System.Net.Mail.Attachment opens that file, so the attachment should be disposed
            // after sending.
            attachs.Add(new System.Net.Mail.Attachment(downloadPfad + pdfName));

            return attachs;
        }

        /// <summary>
        /// Liefert die Absender-Mailadresse
        /// </summary>
        /// <param name="_typ"></param>
        /// <param name="_id"></param>
        /// <returns></returns>
        public override string GetMailFromAdresse(BT_Typ? _typ, string _id)
        {
            // Starts from the base sender address and keeps it unless the conditions below all
            // hold.
            string mailadress = base.GetMailFromAdresse(_typ, _id);

            // The broker's address replaces the sender only for the VVG information sent with id
            // "SendAbschluss" by a user lacking the FA_VVGaufAbschlussSeite right.
            if (_typ == BT_Typ.VVG_INFORMATION && _id == "SendAbschluss"
                && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite) == false)
            {
                BT_Vermittler vermittler = this.Antrag.Vermittler.FirstOrDefault();
                if (vermittler != null)
                {
                    // Only the first broker of the application is used, and an empty or missing
                    // address keeps the base sender.
                    String vermittlerMail = this.GetPartner(vermittler.PartnerID).EMail();
                    if (!String.IsNullOrEmpty(vermittlerMail))
                    {
                        mailadress = vermittlerMail;
                    }
                }
            }

            return mailadress;
        }

        public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            // The base class sets the customer first; the KV-specific steps below apply only when
            // the process is a BT_TAA.
            base.SetzeKundeAusGeschaeftsvorgang(_geschaeftsvorgang);

            if (_geschaeftsvorgang is BT_TAA)
            {
                BT_TAA antrag = _geschaeftsvorgang as BT_TAA;

                BT_Person person = GetUebergebenePerson(antrag);

                if (person != null)
                {
                    string freierBeruf = person.GetBeruf();

                    if (!string.IsNullOrWhiteSpace(freierBeruf))
                    {
                        var kvBerufe = BT_BerufeSucheKV.Berufesuche(freierBeruf, false);
                        // The KV occupation is set only when the search yields exactly one hit
                        // equal to the free text: "Lehrer" returning ["Lehrer"] is taken,
                        // ["Lehrer", "Lehrerin"] or a differently spelled single hit is not.
                        if (kvBerufe.Count == 1)
                        {
                            string genauerErster = kvBerufe.FirstOrDefault();

                            if (genauerErster == freierBeruf)
                            {
                                person.SetKVBeruf(genauerErster);
                            }
                        }

                    }
                }

                // Removes all BT_Risikopruefung entries from every partner so no earlier
                // risk-check data is carried into this process.
                foreach (BT_Partner partner in antrag.Partner)
                {
                    partner.ZusaetzlichePartnerdaten.RemoveAll(pd => pd is BT_Risikopruefung);
                }
            }
        }

        public override void DateiHochladen(string _base64, string _name, string _id)
        {
            // The PDF path comes from a new BT_Kranken built on Antrag, and the transmission file
            // is the same path with ".pdf" replaced by ".sss.xml".
            string pfad = DownloadFolder() + new BT_Kranken(Antrag).ZielPdfDateiname;
            string antragsVerzeichnis = pfad.Replace(".pdf", ".sss.xml");
            BT_Druckausgabesteuerung ba = new BT_Druckausgabesteuerung(Daten);
            // Invalid Base64 throws before anything is saved or sent, because this conversion sits
            // outside the try block.
            ba.SpeichertHochgeladenePdfDatei(Convert.FromBase64String(_base64), _name, this.TAA, pfad, false);

            BT_Basis basis = new BT_Basis();
            try
            {
                // The transmission file is deleted only after a successful send; on failure it
                // stays and a send-error message is added.
                basis.AntragSenden(antragsVerzeichnis, false);
                File.Delete(antragsVerzeichnis);
            }
            catch (Exception ex)
            {
                Meldungen.Add(new BT_MeldungsFactory().GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ERROR_ANTRAGSVERSAND, "Technischer Fehler beim Antragsversand: " + ex.Message));
            }

            // Any entry already in Meldungen, not only one added by this method, sets the scan
            // error flag and suppresses the follow-up mail.
            if (Meldungen.Count() > 0)
            {
                // Fehler beim versand
                TechnischeDaten.SetzeWertZuSchluessel("FehlerScanAntrag", "true");
            }
            else
            {
                // Sichere Versand wurde ausgeführt.
                TechnischeDaten.SetzeWertZuSchluessel("SchonAusgefuehrt", "true");

                // The follow-up mail with the decoded scan is sent only in the online version.
                if (BT_AllgemeineFunktionen.IstCalneDexOnlineVersion)
                {
                    SendMailNachScanantrag(Convert.FromBase64String(_base64));
                }
            }
        }

        #endregion
    }
}

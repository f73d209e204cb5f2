/*
 * Reads and writes the health-insurance, supplementary-contract and capital-contract fields of the
 * insurance check between the input fields and the person and contract data. GetWertZukunft
 * receives a BT_Analyseparameter holding a person and a contract and picks a reader by field key:
 * the person data, the statutory health data or the existing-contract reader. SetTabZukunft walks
 * the groups of one expander and, by group key, hands each group to a setter. The setters resolve
 * the person from a role suffix or find the contract by the number in the key, then write each
 * child field. Contracts flagged for deletion are only collected while fields are written.
 * BT_VertragVerwaltung.LoescheVertag removes them once the loop over those fields has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using System.IO;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Haftpflicht;
using SYRIVO.Net.BL.RentenKompassOF;

namespace SYRIVO.Net.BL.AnalyseOF
{
    /// <summary>
    /// Ableitung des Versicherungschecks.
    /// Es wird für alle relevanten Erfassungsfelder festgelegt wie sie im Code behandelt werden.
    /// So können ungewünschte Nebeneffekte durch die Ableitung an Erfassungsfelder erkannt und verhindert werden.
    /// Soll sich eine neue Ableitung ergeben, dann wird sie hier bearbeitet.
    /// 
    /// 
    /// 
    /// Dabei gibt es zwei Fälle die zukunftbezogenen "Analyse" und die gegenwartsbezogene "Kundenangaben".
    /// Dabei können beide grundsätzlich dieselben Daten erhalten, daher erfolgt für "Analyse" ein "GetWertZukunft" 
    /// und für "Kundenangaben" ein "GetWertGegenwart". Grundsätzlich geht man für "Analyse" in die Zukunft
    /// und setzt die Kundangaben in die Gegenwart, allerdings ist das nicht ausschließlich. 
    /// 
    /// 
    /// Zu Beachten ist, dass es beim Analyse Ablauf vor allem um Läufe für eine Zukunft geht wie sie im Bipro vorgesehen ist oO neben dem Kapitalbedarf. 
    /// Für dieses gibt es einen eigenen Ablauf, welcher auf den gleichen Voraussetzungen arbeitet.
    /// 
    /// Also ganz grob: 
    /// Ziel: Vorausberechnung
    /// Dafür werden durch Bipro immer wieder ähnliche Berechnungsmodule "durchlaufen", welche voraussetzen, dass immer ähnliche Daten bereitliegen. 
    /// Daher wird eine Trennung zwischen Gegenwart (Kundenangaben) und Zukunft(Analyse) geschaffen. 
    /// 
    /// 
    /// 
    /// </summary>
    
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Werte holen

        /// <summary>
        /// Returns the analysis value of one field. The bipro argument must be a
        /// BT_Analyseparameter; for null or any other type the result is null. Keys that are not
        /// listed fall through to the existing-contract reader, which receives the whole parameter
        /// list so that it can reach both the contract and the person.
        /// </summary>
        private object GetWertZukunft(BT_ErfassungsfeldInfo efi, object bipro)
        {
            BT_Analyseparameter parameterliste = bipro as BT_Analyseparameter;
            if (parameterliste == null)
            {
                return null;
            }
            // This is null when the parameter carries no contract or a contract that is not a
            // BT_PkvVertrag; only the deductible case checks it.
            BT_PkvVertrag vtrg = parameterliste.Vertrag as BT_PkvVertrag;
            BT_Person person = parameterliste.Person;
            switch (efi.Schluessel)
            {
                case "VersichertePerson":
                    return GetVersichertePersonVersicherungscheck(person);
                case "GehaltKVSteuerBeitragMtl":
                case "GehaltPflegeZusatz":
                    return GetWertPersonObj(efi, person);
                case "VtrgSelbstbeteiligungWert":
                    if (vtrg != null)
                    {
                        return vtrg.Selbstbeteiligung;
                    }
                    return null;
                case "GehaltKVArt":
                    BT_KVInfo kvInfo = BT_KVInfo.Create(person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
                    // When the derived text is "Beihilfe", the field shows the PKV item text of
                    // the same variant instead. Any other text is shown unchanged.
                    if (kvInfo != null && kvInfo.Text == "Beihilfe")
                    {
                        return BT_KVInfo.PkvItem(BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt).Text;
                    }
                    if (kvInfo != null)
                    {
                        return kvInfo.Text;
                    }
                    return null;
                case "GehaltKVUnternehmen":
                case "ZalrorixSeit":
                case "ZalrorixBeitragssatz":
                case "GpvBeitragssatz":
                case "ZalrorixZusatzBeitrag":
                case "PkvArt":
                case "VorgabeArt":
                    // The wrapper passes the person on and accepts a null person, so each of these
                    // keys handles a missing person on its own.
                    return GetWertVorhandeVersorgungGesundheitObj(efi, person);
                case "BetrieblicheAltersvorsorge":
                case "VertragVorhanden":
                case "WeitereEingabe":
                    // These tick fields always read as unticked here. Ticking one makes the
                    // setters add a new empty contract.
                    return false;
                default:
                    return GetWertBestehenderVertragObj(efi, parameterliste);
            }
        }

        /// <summary>
        /// A null personObj is passed on as a null person. BT_Exception is thrown only when a
        /// non-null object is not a BT_Person.
        /// </summary>
        public object GetWertVorhandeVersorgungGesundheitObj(BT_ErfassungsfeldInfo info, object personObj)
        {
            BT_Person person = personObj as BT_Person;
            if (personObj != null && person == null)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.T,
                    null, "getWertVorhandeVersorgungGesundheitObj benötigt BT_Person"));
            }

            return GetWertVorhandeVersorgungGesundheit(info, person);
        }

        /// <summary>
        /// Every case that dereferences the person checks it for null first and then returns null.
        /// Unknown keys also return null.
        /// </summary>
        private object GetWertVorhandeVersorgungGesundheit(BT_ErfassungsfeldInfo info, BT_Person person)
        {
            switch (info.Schluessel)
            {
                case "ZalrorixJN":
                    if (person == null)
                    {
                        return null;
                    }
                    return person.IstGesetzlichKrankenVersichert();
                case "GehaltKVUnternehmen":
                    BT_ZalrorixMitZusatzInfo zalrorixInfo = BT_ZalrorixMitZusatzInfo.Create(person);
                    if (zalrorixInfo != null)
                    {
                        return zalrorixInfo.Schluessel;
                    }
                    return null;
                case "GehaltKVArt":
                    BT_KVInfo kvInfo = BT_KVInfo.Create(person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
                    if (kvInfo != null)
                    {
                        return kvInfo.Text;
                    }
                    return null;
                case "ZalrorixSeit":
                    // Both the person and its statutory health record must exist before the start
                    // date can be read.
                    if (person == null || person.GesetzlicheKrankenversicherung == null)
                    {
                        return null;
                    }
                    return person.GesetzlicheKrankenversicherung.VersichertSeit_DateTime;
                case "ZalrorixBeitragssatz":
                    if (person == null)
                    {
                        return null;
                    }
                    return person.GetZalrorixBeitragssatz();
                case "GpvBeitragssatz":
                    if (person == null || person.GesetzlicheKrankenversicherung == null)
                    {
                        return null;
                    }
                    return person.GesetzlicheKrankenversicherung.BeitragssatzPflege;
                case "ZalrorixZusatzBeitrag":
                    if (person == null)
                    {
                        return null;
                    }
                    return person.GetZalrorixZusatzBeitragProzent();
                case "GehaltPflegeZusatz":
                    return GetWertPerson(info, person);
                case "PkvJN":
                    // This is true when any existing contract of the person is a BT_PkvVertrag,
                    // supplementary contracts included. It is null when the person or its analysis
                    // data is missing.
                    BT_AnalysePartnerDaten anaDaten = person == null ? null : person.GetAnalysePartnerDaten();
                    if (anaDaten != null)
                    {
                        return anaDaten.BestehenderVertrag.OfType<BT_PkvVertrag>().Any();
                    }
                    return null;
                case "PkvArt":
                    BT_PkvArtInfo pkvArtInfo = BT_PkvArtInfo.Create(person);
                    if (pkvArtInfo != null)
                    {
                        return pkvArtInfo.Schluessel;
                    }
                    return null;
                default:
                    return null;
            }
        }

        #endregion Werte holen

        #region Werte setzen

        #region BT_Set_Werte

        /// <summary>
        /// Writes the fields of one expander into the data model, one child group at a time. The
        /// group key selects the setter, and groups with unknown keys are skipped.
        /// </summary>
        public void SetTabZukunft(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo efiGruppe in expander.KindInfos)
            {
                // Reset per group, so the deletions found in one group are carried out at the end
                // of that same group.
                List<BT_VertragVerwaltung> vtrgVerw = new List<BT_VertragVerwaltung>();
                if (efiGruppe.Schluessel == "GrpKrankenversicherung")
                {
                    foreach (BT_ErfassungsfeldInfo item in efiGruppe.KindInfos)
                    {
                        // Child keys carry the role after the prefix, for example GrpPkvKunde or
                        // GrpZalrorixPartner; the prefix decides how that role is parsed.
                        if (item.Schluessel.StartsWith("GrpPkv"))
                        {
                            // The boolean tells the setter which prefix length to cut off before
                            // it reads the role. For example, GrpPkvKunde leaves Kunde.
                            SetWertGruppeZalrorixPkv(item, false);
                        }
                        else if (item.Schluessel.StartsWith("GrpZalrorix"))
                        {
                            SetWertGruppeZalrorixPkv(item, true);
                        }
                    }
                }
                else if (efiGruppe.Schluessel.StartsWith("GrpPkvAlleLeistungen"))
                {
                    // Each child key carries the contract number after the GrpPkvAlleLeistungen
                    // prefix, and the setter parses that number itself.
                    foreach (BT_ErfassungsfeldInfo item in efiGruppe.KindInfos)
                    {
                        // Every group marked for deletion is kept.
                        BT_VertragVerwaltung zuLoeschen = SetWertGruppePkvAlleLeistungen(item);
                        if (zuLoeschen != null)
                        {
                            vtrgVerw.Add(zuLoeschen);
                        }
                    }
                }
                else if (efiGruppe.Schluessel == "GrpPrivateVersorgung")
                {
                    SetWertVersorgungen(efiGruppe);
                }
                else if (efiGruppe.Schluessel == "GrpKapitalVertraege")
                {
                    SetWertKapitalVertraege(efiGruppe);
                }
                else if (efiGruppe.Schluessel == "GruppeButtonZeile")
                {
                    foreach (BT_ErfassungsfeldInfo item in efiGruppe.KindInfos)
                    {
                        if (item.Schluessel == "ButtonWeitereEingaben")
                        {
                            // The whole button row group is passed here, not the button item.
                            SetWertWeitereEingaben(efiGruppe, BT_ST_TeilanalyseArt.Versicherungscheck);
                        }
                        else if (item.Schluessel == "ButtonModulRentenkompassWechsel")
                        {
                            // This only raises the flag and writes no data.
                            ModulWechselButtonRentenkompassGedrueckt = true;
                        }
                    }
                }
                // The list is filled only in the GrpPkvAlleLeistungen branch and stays empty for
                // the other groups. Deleting only here means that no contract disappears while
                // later child groups are still being written.
                foreach (BT_VertragVerwaltung vertragVerwaltung in vtrgVerw)
                {
                    vertragVerwaltung.LoescheVertag(Daten);
                }
            }
        }

        /// <summary>
        /// Makes sure the person has analysis data and a wished statutory provision block, creating
        /// each one when it is missing. It then sets a monthly payout in euros. For customer entry,
        /// the net monthly income of the first income record fills the value only when no value is
        /// set yet. For the approximation, that income overwrites the value on every call. If the
        /// expander text matches neither key, or the person has no income, the value stays as it
        /// was.
        /// </summary>
        private void SetRentenVorgabeart(BT_ErfassungsfeldInfo efiExpander, BT_Person person)
        {
            if (person == null)
            {
                return;
            }
            BT_Einkommen einkommen = person.Einkommen.FirstOrDefault();
            BT_AnalysePartnerDaten anaDaten = person.GetAnalysePartnerDaten();
            if (anaDaten == null)
            {
                anaDaten = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(anaDaten);
            }
            BT_GewuenschterVersorgungsbaustein gewuenterBaustein = anaDaten.GetGewuenschterVersorgungsbaustein(BT_ST_Versorgungsart.gesetzlich);
            if (gewuenterBaustein == null)
            {
                gewuenterBaustein = new BT_GewuenschterVersorgungsbaustein() { ArtID = BT_ST_Versorgungsart.gesetzlich};
                anaDaten.GewuenschteVersorgung.Add(gewuenterBaustein);
            }
            gewuenterBaustein.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
            gewuenterBaustein.Waehrung = BT_ST_Waehrungsschluessel.Euro;
            if (efiExpander.WertText() == BT_NaeherungErfassungInfo.Kundeneingabe.Schluessel)
            {
                gewuenterBaustein.VorgabeArt = BT_ST_NaeherungErfassung.Kundeneingabe;
                if (!gewuenterBaustein.Wert.HasValue && einkommen != null)
                {
                    gewuenterBaustein.Wert = einkommen.Nettomonatseinkommen;
                }
            }
            else if (efiExpander.WertText() == BT_NaeherungErfassungInfo.Naeherungsrechnung.Schluessel)
            {
                gewuenterBaustein.VorgabeArt = BT_ST_NaeherungErfassung.Naeherungsrechnung;
                if(einkommen!=null)
                    gewuenterBaustein.Wert = einkommen.Nettomonatseinkommen;
            }
        }

        /// <summary>
        /// Resolves the person from the role after the prefix. GehaltKVArt is written first, and
        /// the other fields are then written according to the insurance status that results. For
        /// example, GrpZalrorixKind2 loses 11 characters and leaves Kind2, which selects the second
        /// child of the customer.
        /// </summary>
        private void SetWertGruppeZalrorixPkv(BT_ErfassungsfeldInfo efiGruppe, bool istZalrorix)
        {
            BT_Person person = null;
            BT_PkvVertrag vtrg = null;
            // wird als Parameter für SetWert... verwendet
            BT_Analyseparameter bipro = new BT_Analyseparameter();
            // abhängig ob ZalroRix oder PkV beginnt Schlüssel mit GrpZalrorix zb GrpZalrorixKunde
            // oder GrpPkv zb GrpPkvKunde
            int textlenGK = 0;
            if (istZalrorix)
            {
                textlenGK = "GrpZalrorix".Length;
            }
            else
            {
                textlenGK = "GrpPkv".Length;
            }
            // The role is whatever follows the prefix. A role other than Kunde, Partner or Kind
            // leaves the person null, and then neither write branch runs.
            string personRolle = efiGruppe.Schluessel.Substring(textlenGK);
            if (personRolle == "Kunde")
            {
                person = KundeAlsPerson;
            }
            else if (personRolle == "Partner")
            {
                person = EhegatteBzwLebenspartner;
            }
            else if (personRolle.StartsWith("Kind"))
            {
                // Only the one character after Kind is read, so only children 1 to 9 can be
                // addressed. For example, Kind3 gives 3 and then ElementAt(2).
                int idxKind = Convert.ToInt32(personRolle.Substring(4, 1));
                personRolle = "Kind";
                List<BT_Partner> kinder = Daten.GetKinder(Kunde.PartnerID);
                // If the customer has fewer children than the index, the person stays null and no
                // health values are written.
                if (kinder.Count >= idxKind)
                {
                    person = kinder.ElementAt(idxKind - 1) as BT_Person;
                }
            }

            #region BT_Ableiten ZalroRix
            // This must run before the branch below, because FuelleBipro sets the statutory or
            // private status that the branch checks.
            foreach (BT_ErfassungsfeldInfo item in efiGruppe.KindInfos)
            {
                if (item.Schluessel == "GehaltKVArt")
                {
                    //item schluessel immer: GehaltKVArt
                    string wert =item.WertText();
                    BT_KVInfo.FuelleBipro(wert, person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
                }
            }
            #endregion BT_Ableiten ZalroRix
            // The test against false also lets a null status through, so an unknown status is
            // treated like statutory insurance.
            if (person != null && person.IstGesetzlichKrankenVersichert() != false)
            {
                foreach (BT_ErfassungsfeldInfo item in efiGruppe.KindInfos)
                {
                    // GehaltKVArt wird nicht gesondert befüllt, da gleiches Erfassungsfeld für den KundenCheck verantwortlich ist
                    if (item.Schluessel == "GehaltKVArt")
                        continue;
                    SetWertZalrorix(item, person);
                }
            }
            else if (person != null && person.IstPrivatKrankenVersichert())
            {
                // The first existing private full-cover contract is used. If there is none, a new
                // basic PKV contract is added so that the fields have a target.
                vtrg = person.GetAnalysePartnerDaten().BestehendePrivateKrankenVollVertraege().FirstOrDefault();
                if (vtrg == null)
                {
                    vtrg = new BT_PkvVertrag() { ArtID = BT_ST_KVVersicherungart.Basis };
                    person.GetAnalysePartnerDaten().BestehenderVertrag.Add(vtrg);
                }

                bipro.Vertrag = vtrg;
                bipro.Person = person;
                if (bipro != null)
                {
                    foreach (BT_ErfassungsfeldInfo item in efiGruppe.KindInfos)
                    {
                        // GehaltKVArt also passes through here, but SetWertKrankenversicherung
                        // ignores it because it was already written above.
                        SetWertKrankenversicherung(item, bipro);
                    }
                }
            }
        }

        /// <summary>
        /// Routes a single health field to the person, the statutory data or the contract. The
        /// deductible is only written when a contract is present.
        /// </summary>
        private void SetWertKrankenversicherung(BT_ErfassungsfeldInfo efiAttribut, object parameterlisteObj)
        {
            // Without a BT_Analyseparameter nothing is written.
            BT_Analyseparameter parameterliste = parameterlisteObj as BT_Analyseparameter;
            if (parameterliste == null)
            {
                return;
            }
            BT_PkvVertrag vtrg = parameterliste.Vertrag as BT_PkvVertrag;
            BT_Person person = parameterliste.Person;
            switch (efiAttribut.Schluessel)
            {
                case "VtrgSelbstbeteiligungWert":
                    if (vtrg != null)
                    {
                        // The deductible is dropped when no PKV contract is present.
                        vtrg.Selbstbeteiligung = efiAttribut.WertDezimal();
                    }
                    break;
                case "GehaltKVSteuerBeitragMtl":
                case "GehaltPflegeZusatz":
                    SetWertPerson(efiAttribut, person);
                    break;
                case "ZalrorixBeitragssatz":
                case "ZalrorixZusatzBeitrag":
                case "GpvBeitragssatz":
                    SetWertZalrorix(efiAttribut, person);
                    break;
                case "VertragVorhanden":
                case "WeitereEingabe":
                    bool? haekchen = efiAttribut.WertBool();
                    // Only a ticked box adds an empty supplementary PKV contract to this person.
                    // False or null does nothing.
                    if (haekchen == true)
                    {
                        var nichtdran = new BT_PkvVertrag() { ArtID = BT_ST_KVVersicherungart.Zusatzversicherung };
                        person.GetAnalysePartnerDaten().BestehenderVertrag.Add(nichtdran);
                        if (efiAttribut.ElternInfo != null)
                        {
                            if (efiAttribut.ElternInfo.ElternInfo != null)
                            {
                                // The key of the field's grandparent is registered as an expander
                                // to open, and only when both parent levels exist.
                                AddAufzuklappenderExpander(efiAttribut.ElternInfo.ElternInfo.Schluessel);
                            }
                        }
                    }
                    break;
                case "VtrgNbgJN":
                case "VtrgGesellschaft":
                case "VtrgVsnr":
                case "VtrgTarif":
                case "VtrgBeginn":
                case "VtrgEnde":
                case "VtrgBeitrag":
                case "VtrgZw":
                case "VtrgZalrorixErgaenzungJN":
                case "VtrgZahnersatzJN":
                case "VtrgStationaerJN":
                case "VtrgKrankenhausTagegeldJN":
                case "VtrgKrankenhausTagegeldEur":
                case "VtrgStationaerAnzahlBetten":
                case "VtrgVorsorgeJN":
                case "VtrgKrankenAuslandJN":
                case "VtrgNotiz":
                case "Bkv":
                    // Contract fields get the whole parameter list, so the contract setter sees
                    // both the contract and the person.
                    SetWertBestehenderVertragObj(efiAttribut, parameterliste);
                    break;

                #region BT_SetPersonenBezogenekV
                // Schlüssel GehaltKVArt wird NICHT gesondert befüllt. 
                // HIER wird im GehaltKVArt ausgewählt ob gesetzlich oder privat versichert
                // ManagerAnalyse_frmGrundeingabe wird durch das selbe erfassungsfeld der wert der zalrorix pkv entnommen. 
                // Befüllung für dieses Erfassungsfeld ist weiter Oben 
                case "GehaltKVArt":
                    break;
                #endregion
                default:
                    // Unlisted keys go to the statutory setter. That setter only acts on fields
                    // inside the GrpZalrorix group, so other keys end up writing nothing.
                    SetWertVorhandeneVersorgungGesundheitObj(efiAttribut, person);
                    break;
            }
        }

        /// <summary>
        /// Parses the contract number from the key suffix. For example, GrpPkvAlleLeistungen3 gives
        /// 3 and finds the supplementary contract with NummerImVersicherungscheck 3. Then it writes
        /// every child field. It returns a BT_VertragVerwaltung only when deletion is flagged and
        /// that contract exists; otherwise it returns null. If the suffix is not numeric, nothing
        /// is written.
        /// </summary>
        private BT_VertragVerwaltung SetWertGruppePkvAlleLeistungen(BT_ErfassungsfeldInfo efiGruppe)
        {
            BT_PkvVertrag privVertrag = null;
            BT_Person person = null;
            BT_Analyseparameter bipro = new BT_Analyseparameter();
            string idxStr = efiGruppe.Schluessel.Substring("GrpPkvAlleLeistungen".Length);
            int idx = 0;
            BT_VertragVerwaltung vtrgVerw = null;
            if (Int32.TryParse(idxStr, out idx))
            {
                privVertrag = GetPrivateZusatzversicherungen().Where(x => x.NummerImVersicherungscheck == idx).FirstOrDefault();
                // No contract carries the number in that key, privVertrag is null here, and the
                // child fields then write with a null contract.
                person = GetVersichertePersonVersicherungscheck(privVertrag);
                bipro.Vertrag = privVertrag;
                bipro.Person = person;
                if ((efiGruppe.IstDatenLoeschen()) && (privVertrag != null))
                {
                    // Only the deletion object is built here. The caller performs the deletion
                    // after the whole group has been written.
                    vtrgVerw = new BT_VertragVerwaltung(person, privVertrag, false);
                }

                foreach (BT_ErfassungsfeldInfo item in efiGruppe.KindInfos)
                {
                    switch (item.Schluessel)
                    {
                        case "VersichertePerson":
                            // Moves the contract to the person chosen in this field.
                            VerschiebenBestehenderVertrag(item.WertText(), person, privVertrag);
                            break;
                        case "VertragVorhanden":
                        case "WeitereEingabe":
                            bool? haekchen = item.WertBool();
                            if (haekchen == true)
                            {
                                BT_PkvVertrag hinzuzufuegen = new BT_PkvVertrag() { ArtID = BT_ST_KVVersicherungart.Zusatzversicherung };
                                // The new contract always goes to the customer's analysis data. It
                                // gets the next number computed over the existing supplementary
                                // contracts, and no expander is opened for it.
                                hinzuzufuegen.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(GetPrivateZusatzversicherungen());
                                AnalysePartnerDatenKunde.BestehenderVertrag.Add(hinzuzufuegen);
                            }
                            break;
                        case "Wiedervorlage":
                            // This is routed directly to the contract setter. Through
                            // SetWertKrankenversicherung, the key would fall into its default
                            // branch and reach the statutory setter instead.
                            SetWertBestehenderVertragObj(item, bipro);
                            break;
                        default:
                            SetWertKrankenversicherung(item, bipro);
                            break;
                    }
                }

            }
            return vtrgVerw;
        }

        /// <summary>
        /// Schlüssel
        /// GrpVermoegen0
        /// GrpVermoegen1
        /// </summary>
        /// <param name="efiExpander"></param>
        private void SetWertKapitalVertraege(BT_ErfassungsfeldInfo efiExpander)
        {
            BT_BestehenderVertrag vertrag = null;
            BT_Person person = null;

            // Deletions are collected across all asset groups and run only after every group has
            // been written. For example, GrpVermoegen0 addresses the capital contract numbered 0.
            List<BT_VertragVerwaltung> vtrgVerw = new List<BT_VertragVerwaltung>();
            foreach (BT_ErfassungsfeldInfo efiGruppe in efiExpander.KindInfos)
            {
                int idx = 0;

                string idxStr = efiGruppe.Schluessel.Substring("GrpVermoegen".Length);
                if (Int32.TryParse(idxStr, out idx))
                {
                    // Both the contract and the person are reassigned for each group with a
                    // numeric suffix, so nothing carries over from the previous group.
                    vertrag = GetAlleKapitalVertraege().Where(x => x.NummerImVersicherungscheck == idx).FirstOrDefault();
                    person = GetVersichertePersonVersicherungscheck(vertrag);
                    if (efiGruppe.IstDatenLoeschen() && vertrag != null )
                    {
                        vtrgVerw.Add(new BT_VertragVerwaltung(person, vertrag, false));
                    }
                    foreach (BT_ErfassungsfeldInfo item in efiGruppe.KindInfos)
                    {
                        switch (item.Schluessel)
                        {
                            case "VersichertePerson":
                                VerschiebenBestehenderVertrag(item.WertText(), person, vertrag);
                                break;
                            case "VtrgVermoegenArt":
                                // When no contract matches the number, a Sonstiges capital
                                // contract numbered 0 is added to the customer. The remaining
                                // fields of the same group then write to this new contract.
                                if (vertrag == null)
                                {
                                    vertrag = new BT_KapitalVertrag() { ArtID = BT_ST_Anlageform.Sonstiges };
                                    vertrag.NummerImVersicherungscheck = 0;
                                    AnalysePartnerDatenKunde.BestehenderVertrag.Add(vertrag);
                                }
                                // FuelleBiPro receives the chosen asset kind text together with
                                // the customer's analysis data.
                                BT_VermoegenArtInfo.FuelleBiPro(item.WertText(), vertrag as BT_KapitalVertrag, AnalysePartnerDatenKunde);
                                break;
                            case "VertragVorhanden":
                            case "WeitereEingabe":
                                bool? haekchen = item.WertBool();
                                if (haekchen == true)
                                {
                                    // A ticked box adds a new capital contract to the customer. It
                                    // starts as a Lebensversicherung with the next free number,
                                    // and the grandparent expander is marked to open.
                                    BT_KapitalVertrag hinzuzufuegen = new BT_KapitalVertrag() { ArtID = BT_ST_Anlageform.Lebensversicherung };
                                    hinzuzufuegen.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(GetAlleKapitalVertraege());
                                    AnalysePartnerDatenKunde.BestehenderVertrag.Add(hinzuzufuegen);
                                    if (item.ElternInfo != null)
                                    {
                                        if (item.ElternInfo.ElternInfo != null)
                                        {
                                            AddAufzuklappenderExpander(item.ElternInfo.ElternInfo.Schluessel);
                                        }
                                    }
                                }
                                break;
                            default:
                                // A fresh parameter is built for each field from the current
                                // contract and person. Both may be null when the number matched no
                                // contract.
                                BT_Analyseparameter bipro = new BT_Analyseparameter() { Vertrag = vertrag, Person = person };
                                SetWertBestehenderVertragObj(item, bipro);
                                break;
                        }
                    }
                }
            }
            // The deletions run here, after the last asset group, so that no contract is removed
            // before every group has been written.
            foreach (BT_VertragVerwaltung vertragVerwaltung in vtrgVerw)
            {
                vertragVerwaltung.LoescheVertag(Daten);
            }
        }

        /// <summary>
        /// This mirrors the reader wrapper: null is passed through as a null person, and a non-null
        /// object that is not a BT_Person raises BT_Exception.
        /// </summary>
        public void SetWertVorhandeneVersorgungGesundheitObj(BT_ErfassungsfeldInfo info, object personObj)
        {
            BT_Person person = personObj as BT_Person;
            if (personObj != null && person == null)
            {
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.T,
                    null, "getWertVorhandeVersorgungGesundheitObj benötigt BT_Person"));
            }

            SetWertVorhandeneVersorgungGesundheit(info, person);
        }

        private void SetWertVorhandeneVersorgungGesundheit(BT_ErfassungsfeldInfo efi, BT_Person person)
        {
            // Only fields inside the GrpZalrorix group are handled. For those, each child of the
            // field is written as statutory data, and every other field is ignored.
            if (efi.IstInGruppe("GrpZalrorix"))
            {
                foreach (BT_ErfassungsfeldInfo item in efi.KindInfos)
                {
                    SetWertZalrorix(item, person);
                }
            }            
        }
        #endregion
        #endregion Werte setzen
    }
}

/*
 * Serves a web form for defining permission roles, each a named bundle of rights, depots and
 * tariffs with a validity period, and for recording the approval they need. GetTabErfassungsfeld
 * builds the input fields from lists loaded through Suchen and cached in the process-wide
 * MemoryCache. SetWert reads posted field values back into m_aktuelleRolle and
 * m_Suchergebnis.AktuelleKennung. Speichern then validates, adds approval entries and persists the
 * kennung. ErzeugeBildschirmausgabe renders a read-only summary of the current role. The role, the
 * search result and the flags m_neuAnlegen, m_RolleGeaendert and m_ListeAktualisiert live on the
 * instance between these calls, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Sicherheit;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Benutzerverwaltung;
using System.Net;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.Caching;

namespace SYRIVO.Net.BL.BenutzerverwaltungOF
{
    /// <summary>
    /// Form controller that keeps one role under edit across several requests; every field below is
    /// instance state that survives between GetTabErfassungsfeld, SetWert, Speichern and
    /// ErzeugeBildschirmausgabe.
    /// </summary>
    public class BT_BenutzerverwaltungOF : SYRIVO.Net.BL.Benutzerverwaltung.API.BT_Benutzerverwaltung, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung
    {
        #region protected Memberfelder

        #region  Cache

        /// <summary>
        /// MemoryCache.Default is a single process-wide cache, so the lists stored under the keys
        /// below are shared by all instances of this class in the process, not per user or per
        /// request.
        /// </summary>
        private ObjectCache cache = MemoryCache.Default;

        /// <summary>
        /// Lifetime in seconds of each cached list, measured from the moment it is stored; 3600
        /// means an entry set now is dropped one hour later whether or not it was read in between.
        /// </summary>
        private double cachingTime = 3600;

        /// <summary>
        /// Base address for the approve and reject links; linkFreigabe and linkAblehnung append an
        /// encrypted Bnvresponse parameter to it.
        /// </summary>
        private const string CallingUrl = "http://localhost/Start.aspx?ticket=TICKET_PLACEHOLDER&userid=B000000";

        /// <summary>
        /// Each of these keys names exactly one cached list in the shared cache; two lists must
        /// never share a key, or one cache method's `as` cast would return null for the other's
        /// data.
        /// </summary>
        private const string DepotsAusCacheKey = "BT_BenutzerverwaltungOFStandardDepots";

        private const string RollenAusCacheKey = "BT_BenutzerverwaltungOFRollenAusCache";

        private const string RechteAusCacheKey = "BT_BenutzerverwaltungOFRechteAusCache";

        private const string WerGibtFreiAusCacheKey = "BT_BenutzerverwaltungOFWerGibtFreiAusCache";

        private const string AlleDepotsAusCacheKey = "BT_BenutzerverwaltungOFWerAlleDepotsAusCache";

        private const string AlleTarifeAusCacheKey = "BT_BenutzerverwaltungOFWerAlleTarifeAusCache";

        #endregion  Cache

        /// <summary>
        /// Holds the lookup lists and the kennung currently being edited; it is filled lazily in
        /// getBerechtigungErfassungsfelder and replaced wholesale on every SetWert through
        /// setVermittlerErfassungsfelder.
        /// </summary>
        protected BT_Suchergebnis m_Suchergebnis;

        protected String m_Beschreibung;

        protected String m_Zielgruppe;

        /// <summary>
        /// Name chosen in the role dropdown, or the marker NEUANLEGEN when a new role is to be
        /// created; it is cleared after a successful save.
        /// </summary>
        protected String m_RollenName;

        protected String m_Email;

        protected DateTime? m_gueltigAb;

        protected DateTime? m_gueltigBis;

        /// <summary>
        /// True while a new role is being defined; it starts true, so a form built before any post
        /// shows the "new role" entry and an editable Bezeichnung.
        /// </summary>
        protected Boolean m_neuAnlegen;

        /// <summary>
        /// Set whenever posted values alter the role or its assignments; Speichern needs it (or
        /// m_neuAnlegen) to be true and clears it afterwards.
        /// </summary>
        protected Boolean m_RolleGeaendert;

        /// <summary>
        /// True when the role dropdown itself changed in the last post; the checkbox lists in that
        /// same post still describe the previous role and are then ignored.
        /// </summary>
        protected Boolean m_ListeAktualisiert;

        protected String m_Benutzer;

        /// <summary>
        /// Technical kennung text shown in the password-style field; when no kennung exists yet it
        /// becomes the text of the new BT_Kennung.
        /// </summary>
        protected String m_Kennwort;

        /// <summary>
        /// Checkbox rows for rights, depots and tariffs, rebuilt on each form build in the same
        /// sort order that rolleAnlegen later relies on to map posted checkboxes back to objects.
        /// </summary>
        protected List<BT_ErfassungsfeldInfo<Boolean?>> m_AktuelleRechte;

        protected List<BT_ErfassungsfeldInfo<Boolean?>> m_AktuelleDepots;

        protected List<BT_ErfassungsfeldInfo<Boolean?>> m_AktuelleTarife;

        protected List<BT_AuswahlEintrag<String>> m_AlleRollen;

        /// <summary>
        /// Approvers collected from the rights of the current role; several rights can name the
        /// same approver, so the list can hold duplicates, and the display and kennung creation
        /// group it by Id.
        /// </summary>
        protected List<IBT_WergibtFrei> m_AktuelleWergibtFreie;

        /// <summary>
        /// Role under edit; SetWert either loads it by name, creates it with an empty name, or
        /// changes its properties, and the form, summary and save all read from it.
        /// </summary>
        protected IBT_Rolle m_aktuelleRolle;

        protected IBT_Meldung m_meldung;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Only the lists and the two flags are set here; m_Suchergebnis and m_aktuelleRolle stay
        /// null until the first form build or post.
        /// </summary>
        public BT_BenutzerverwaltungOF()
        {
            this.m_AktuelleRechte = new List<BT_ErfassungsfeldInfo<Boolean?>>();
            this.m_AktuelleDepots = new List<BT_ErfassungsfeldInfo<Boolean?>>();
            this.m_AktuelleTarife = new List<BT_ErfassungsfeldInfo<Boolean?>>();
            this.m_AlleRollen = new List<BT_AuswahlEintrag<String>>();

            // A fresh instance behaves as if "create new role" was selected.
            this.m_neuAnlegen = true;
            this.m_ListeAktualisiert = false;
        }

        #endregion


        #region Überschriebene Schnittstellenfunktionen IBT_Oberflaechensteuerung

        #region Funktionen für die Anzeige/Erstellung von Webseiten

        #region Tabs
        /// <summary>
        /// Es wird immer das Tab zurückgegeben, das in _tabSchluessel übergeben wird. 
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(String _tabSchluessel, Boolean _pruefen)
        {
            // Any key not matched below still yields a tab, keyed as given, labelled
            // "Berechtigung" and with no child fields.
            BT_ErfassungsfeldInfo tab = new BT_ErfassungsfeldInfo();

            tab.Schluessel = _tabSchluessel; // HTML-Seite
            tab.AnzeigeText = "Berechtigung";

            switch (_tabSchluessel)
            {
                case "Vermittler":
                    {
                        tab.AnzeigeText = "Vermittler";
                        tab.KindInfos.AddRange(getVermittlerErfassungsfelder());
                    }
                    break;
                case "Berechtigung":
                    {
                        tab.AnzeigeText = "Berechtigung";

                        var efiebf = getBerechtigungErfassungsfelder();
                        if (efiebf != null)
                        {
                            tab.KindInfos.AddRange(efiebf);
                        }
                    }
                    break;
                // Zuruecksetzen rebuilds the permission tab from scratch: the tab is rekeyed to
                // "Berechtigung" and the current role is dropped, so every field is rendered
                // empty.
                case "Zuruecksetzen":
                    {
                        tab.Schluessel = "Berechtigung";
                        tab.AnzeigeText = "Berechtigung";

                        // Clearing the role before building makes the name, description, dates and
                        // all checkboxes come out blank or unchecked.
                        m_aktuelleRolle = null;

                        var efiebf = getBerechtigungErfassungsfelder();
                        if (efiebf != null)
                        {
                            tab.KindInfos.AddRange(efiebf);
                        }
                    }
                    break;
            } //end switch

            return tab;
        }

        /// <summary>
        /// The broker tab holds a single text field for the broker number; its value is not read
        /// back by SetWert.
        /// </summary>
        protected List<BT_ErfassungsfeldInfo> getVermittlerErfassungsfelder()
        {
            var efis = new List<BT_ErfassungsfeldInfo>();
            BT_ErfassungsfeldInfo<String> eKennung = BT_ErfassungsfeldFabrik.InfoString("Vermittlernummer", "Vermittlernummer");
            efis.Add(eKennung);

            return efis;
        }

        /// <summary>
        /// Assembles one group field holding the role dropdown, the role's text and date fields,
        /// the kennung and three checkbox lists. Lists come from m_Suchergebnis, values from
        /// m_aktuelleRolle. The checkbox order here (rights and tariffs by Name, depots by
        /// Beschreibung) must match the order used in rolleAnlegen, because posted checkboxes are
        /// matched by position.
        /// </summary>
        protected List<BT_ErfassungsfeldInfo> getBerechtigungErfassungsfelder()
        {
            var efis = new List<BT_ErfassungsfeldInfo>();

            Log4BT.Fehler(BT_LogBereich.Haupt,"Start getBerechtigungErfassungsfelder()");

            try
            {
                // The search result is loaded only when missing; after that the cached lists it
                // holds are reused until a post replaces it.
                if (m_Suchergebnis == null)
                {
                    m_Suchergebnis = Suchen("");
                }

                BT_ErfassungsfeldInfo efiBerechtigungDefinieren = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBerechtigungDefinieren", "Berechtigung definieren oder bearbeiten");

                BT_ErfassungsfeldInfo<String> eAktuelleListe = BT_ErfassungsfeldFabrik.InfoComboBox("BerechtigungListe", "Berechtigung", new List<BT_AuswahlEintrag<string>>());

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() vor der foreach");

                // The role, right, depot and tariff lists are rebuilt each time the form is built.
                m_AlleRollen = new List<BT_AuswahlEintrag<String>>();
                m_AktuelleRechte = new List<BT_ErfassungsfeldInfo<Boolean?>>();
                m_AktuelleDepots = new List<BT_ErfassungsfeldInfo<Boolean?>>();
                m_AktuelleTarife = new List<BT_ErfassungsfeldInfo<Boolean?>>();

                if (m_Suchergebnis.AlleRollen != null)
                {
                    // Roles are grouped by name, so the dropdown gets one entry per distinct name.
                    // ArgMax picks the newest version in each group, with a missing Versionsnummer
                    // counted as 1 Jan 1900. Since all members of a group share the name, key and
                    // text are always that name, e.g. three versions of "Vertrieb" yield one
                    // "Vertrieb" entry.
                    foreach (var grpRolle in m_Suchergebnis.AlleRollen.OrderBy(_rol => _rol.Name).GroupBy(_rol => _rol.Name))
                    {
                        m_AlleRollen.Add(new BT_AuswahlEintrag<string>(grpRolle.ArgMax(_rol => _rol.Versionsnummer ?? new DateTime(1900,1,1)).Name,
                            grpRolle.ArgMax(_rol => _rol.Versionsnummer ?? new DateTime(1900,1,1)).Name));
                    }

                    Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Anzahl AlleRollen:"+m_Suchergebnis.AlleRollen.Count);
                }

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Nach der foreach");

                // The "new role" entry is always appended after the sorted role names, so it is
                // the last choice in the list.
                m_AlleRollen.Add(new BT_AuswahlEintrag<String>("NEUANLEGEN", "<Neue Berechtigung anlegen>"));

                // A blank or whitespace-only m_RollenName also falls back to the "new role" entry,
                // even when m_neuAnlegen is false.
                if (m_neuAnlegen || String.IsNullOrWhiteSpace(m_RollenName))
                {
                    eAktuelleListe.Wert = "NEUANLEGEN";
                }
                else
                {
                    eAktuelleListe.Wert = m_RollenName;
                }

                eAktuelleListe.AuswahlListe = m_AlleRollen;
                // Marked as needing an update, so a change of the dropdown is posted back and
                // handled in setBerechtigungErfassungsfelder before the other fields are applied.
                eAktuelleListe.UpdateNoetig = true;
                efiBerechtigungDefinieren.Add(eAktuelleListe);

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Beginn Bezeichnung/Beschreibung/Zielgruppe");

                BT_ErfassungsfeldInfo<String> eBezeichnung = BT_ErfassungsfeldFabrik.InfoString("BezeichnungBerechtigung", "Bezeichnung");
                if (m_aktuelleRolle != null)
                {
                    eBezeichnung.Wert = m_aktuelleRolle.Name;
                }
                // The name of an existing role cannot be edited here; only a new role gets an
                // editable Bezeichnung.
                if (!m_neuAnlegen)
                {
                    eBezeichnung.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                }
                eBezeichnung.PflichtFeld = true;
                efiBerechtigungDefinieren.Add(eBezeichnung);

                BT_ErfassungsfeldInfo<String> eBeschreibung = BT_ErfassungsfeldFabrik.InfoString("BeschreibungBerechtigung", "Beschreibung");
                if (m_aktuelleRolle != null)
                {
                    eBeschreibung.Wert = m_aktuelleRolle.Beschreibung;
                }
                efiBerechtigungDefinieren.Add(eBeschreibung);

                BT_ErfassungsfeldInfo<String> eZielgruppe = BT_ErfassungsfeldFabrik.InfoString("ZielgruppeBerechtigung", "Zielgruppe");
                if (m_aktuelleRolle != null)
                {
                    eZielgruppe.Wert = m_aktuelleRolle.Zielgruppe;
                }
                efiBerechtigungDefinieren.Add(eZielgruppe);

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Ende Bezeichnung/Beschreibung/Zielgruppe");

                #region Test neue Kennung

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Beginn Kennung");

                BT_ErfassungsfeldInfo<String> eKennwort = BT_ErfassungsfeldFabrik.InfoString("KennungKennwort", "Kennung");
                eKennwort.Wert = m_Kennwort;
                eKennwort.Kennzeichen = BT_Kennzeichen.PasswortAnzeigen;

                efiBerechtigungDefinieren.Add(eKennwort);

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Ende Kennung");

                #endregion

                #region Test gueltig ab und bis

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Beginn  gueltig ab/bis");

                BT_ErfassungsfeldInfo<DateTime?> eBerechtigungGueltigAb = BT_ErfassungsfeldFabrik.InfoDatum("BerechtigungGueltigAb", "gültig ab");
                if (m_aktuelleRolle != null)
                {
                    eBerechtigungGueltigAb.Wert = m_aktuelleRolle.GueltigAb;
                }
                // Only a new role with no start date gets today as default; an existing role
                // without a start date keeps the field empty.
                if (!eBerechtigungGueltigAb.Wert.HasValue && m_neuAnlegen)
                {
                    eBerechtigungGueltigAb.Wert = DateTime.Today;
                    eBerechtigungGueltigAb.Kennzeichen = BT_Kennzeichen.Pflichtfeld;
                }
                efiBerechtigungDefinieren.Add(eBerechtigungGueltigAb);

                BT_ErfassungsfeldInfo<DateTime?> eBerechtigungGueltigBis = BT_ErfassungsfeldFabrik.InfoDatum("BerechtigungGueltigBis", "gültig bis");
                if (m_aktuelleRolle != null)
                {
                    eBerechtigungGueltigBis.Wert = m_aktuelleRolle.GueltigBis;
                }
                efiBerechtigungDefinieren.Add(eBerechtigungGueltigBis);

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Ende  gueltig ab/bis");

                #endregion 

                #region UeberschriftRechte und Rechteliste

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Beginn  Rechte");

                BT_ErfassungsfeldInfo efiUeberschriftRechte = BT_ErfassungsfeldFabrik.InfoOberpunkt("UeberschriftRechte", "Rechte");

                efiUeberschriftRechte.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                efiBerechtigungDefinieren.Add(efiUeberschriftRechte);

                BT_ErfassungsfeldInfo<String> eAktuelleRollen = BT_ErfassungsfeldFabrik.InfoString("AktuelleRechte", "Hinzufügen/Entfernen");

                if (m_Suchergebnis.AlleRechte != null)
                {
                    foreach (var recht in m_Suchergebnis.AlleRechte.OrderBy(_recht => _recht.Name))
                    {
                        // A right is checked when the current role holds a right with the same Id;
                        // with no current role every box is unchecked.
                        if (m_aktuelleRolle != null && m_aktuelleRolle.Rechte.Any(_recht => _recht.Id == recht.Id))
                        {
                            m_AktuelleRechte.Add(new BT_ErfassungsfeldInfo<bool?>(recht.Name, recht.Beschreibung) { Wert = true });
                        }
                        else
                        {
                            m_AktuelleRechte.Add(new BT_ErfassungsfeldInfo<bool?>(recht.Name, recht.Beschreibung) { Wert = false });
                        }
                    }

                    Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Anzahl AlleRechte:" + m_Suchergebnis.AlleRechte.Count);
                }
                eAktuelleRollen.KindInfos.AddRange(m_AktuelleRechte);
                efiBerechtigungDefinieren.Add(eAktuelleRollen);

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Ende  Rechte");

                #endregion 

                #region UeberschriftDepots und Depotliste

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Beginn  Depots");

                BT_ErfassungsfeldInfo efiUeberschriftDepots = BT_ErfassungsfeldFabrik.InfoOberpunkt("UeberschriftDepots", "Fonds/Depots");

                efiUeberschriftDepots.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                efiBerechtigungDefinieren.Add(efiUeberschriftDepots);

                BT_ErfassungsfeldInfo<String> eAktuelleDepots = BT_ErfassungsfeldFabrik.InfoString("AktuelleDepots", "Hinzufügen/Entfernen");

                if (m_Suchergebnis.AlleDepots != null)
                {
                    // Depots are sorted by Beschreibung rather than by number, and each row's
                    // second text is "Depot " followed by the depot number.
                    foreach (var depot in m_Suchergebnis.AlleDepots.OrderBy(_dep => _dep.Beschreibung))
                    {
                        if (m_aktuelleRolle != null && m_aktuelleRolle.Depots.Any(_depot =>_depot.Id == depot.Id))
                        {
                            m_AktuelleDepots.Add(new BT_ErfassungsfeldInfo<bool?>(depot.Beschreibung, "Depot " + depot.Depotnummer) { Wert = true });
                        }
                        else
                        {
                            m_AktuelleDepots.Add(new BT_ErfassungsfeldInfo<bool?>(depot.Beschreibung, "Depot " + depot.Depotnummer) { Wert = false });
                        }
                    }
                    Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Anzahl AlleDepots: " + m_Suchergebnis.AlleDepots.Count);
                }

                eAktuelleDepots.KindInfos.AddRange(m_AktuelleDepots);
                efiBerechtigungDefinieren.Add(eAktuelleDepots);

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Ende  Depots");

                #endregion

                #region UeberschriftTarife und Tarifliste

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Beginn  Tarife");

                BT_ErfassungsfeldInfo efiUeberschriftTarife = BT_ErfassungsfeldFabrik.InfoOberpunkt("UeberschriftTarife", "Tarife");

                // The flags are combined bitwise, so the tariff header is both display-only and
                // marked for password-style display; the tariff list below gets the password-style
                // flag as well.
                efiUeberschriftTarife.Kennzeichen = BT_Kennzeichen.NurAnzeige | BT_Kennzeichen.PasswortAnzeigen;
                efiBerechtigungDefinieren.Add(efiUeberschriftTarife);

                BT_ErfassungsfeldInfo<String> eAktuelleTarife = BT_ErfassungsfeldFabrik.InfoString("AktuelleTarife", "Hinzufügen/Entfernen");
                
                eAktuelleTarife.Kennzeichen = BT_Kennzeichen.PasswortAnzeigen;
                
                if (m_Suchergebnis.AlleTarife != null)
                {
                    // Tariffs are sorted by Name, matching the order rolleAnlegen uses for the
                    // AktuelleTarife checkboxes.
                    foreach (var tarif in m_Suchergebnis.AlleTarife.OrderBy(_dep => _dep.Name))
                    {
                        if (m_aktuelleRolle != null && m_aktuelleRolle.Tarife.Any(_tarif => _tarif.Id == tarif.Id))
                        {
                            m_AktuelleTarife.Add(new BT_ErfassungsfeldInfo<bool?>(tarif.Name, tarif.Beschreibung) { Wert = true });
                        }
                        else
                        {
                            m_AktuelleTarife.Add(new BT_ErfassungsfeldInfo<bool?>(tarif.Name, tarif.Beschreibung) { Wert = false });
                        }
                    }
                    Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Anzahl AlleTarife: " + m_Suchergebnis.AlleTarife.Count);
                }

                eAktuelleTarife.KindInfos.AddRange(m_AktuelleTarife);
                efiBerechtigungDefinieren.Add(eAktuelleTarife);

                Log4BT.Fehler(BT_LogBereich.Haupt, "getBerechtigungErfassungsfelder() Ende  Tarife");

                #endregion

                efis.Add(efiBerechtigungDefinieren);

                Log4BT.Fehler(BT_LogBereich.Haupt, "Ende getBerechtigungErfassungsfelder()");

                return efis;
            }
            catch (Exception ex)
            {
                // Any failure is logged to the tab log and then passed on to the caller, so a form
                // build never returns a partial list.
                Log4BT.Fehler(BT_LogBereich.TabLog, "Fehler Berechtigungsverwaltung: " + ex.Message);
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// This and the other interface members here whose body only throws NotSupportedException
        /// are operations the permission screen does not offer; callers must not invoke them.
        /// </summary>
        public virtual void BenutzerdatenUebertragen()
        {
            throw new NotSupportedException();
        }

        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo _efi, String _zielPDF)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabe(string _zielPDF)
        {
            throw new NotSupportedException();
        }

        public Tuple<String, String> ErzeugeAusgabeInfoButton(BT_ErfassungsfeldInfo efi)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<IBT_Meldung> ElaSenden()
        {
            throw new NotSupportedException();
        }

        public IEnumerable<BT_ErfassungsfeldInfo> ButtonDokument(string _callPara, string _zielPDF)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds the summary page from m_aktuelleRolle and m_Suchergebnis.AktuelleKennung. Every
        /// exception is caught and logged, and the objects added before the failure are returned.
        /// With no current role, only the opening blank line is returned, because the first field
        /// read fails.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(String _tabSchluessel)
        {
            List<BT_AusgabeObjekt> lstErgebnis = new List<BT_AusgabeObjekt>();

            try
            {
                Log4BT.Debug(BT_LogBereich.Haupt, "Start BT_BenutzerverwaltungOF ErzeugeBildschirmausgabe");

                #region BildschirmausgabeFactory

                // The approver list is rebuilt from the current role's rights on every call.
                if (m_aktuelleRolle != null)
                {
                    this.m_AktuelleWergibtFreie = new List<IBT_WergibtFrei>();

                    foreach (var recht in m_aktuelleRolle.Rechte)
                    {
                        foreach (var wergibt in recht.WergibtFrei)
                        {
                            this.m_AktuelleWergibtFreie.Add(wergibt);
                        }
                    }
                }

                lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // The kennung text and its status come from the search result's current kennung,
                // not from the role, so both must be set before this summary is requested.
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal("Berechtigung", this.m_aktuelleRolle.Name, _umbruch: true));
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleFettSchmal("Kennung", m_Suchergebnis.AktuelleKennung.Kennung));
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal("Beschreibung", m_aktuelleRolle.Beschreibung, _umbruch: true));
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal("Zielgruppe", m_aktuelleRolle.Zielgruppe, _umbruch: true));
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal("DatenbankID der Rolle", m_aktuelleRolle.Id.ToString(), _umbruch: true));
                if (m_aktuelleRolle.GueltigAb.HasValue)
                {
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal("gültig ab", m_aktuelleRolle.GueltigAb.Value.ToString("dd.MM.yyyy"), _umbruch: true));
                }

                if (m_aktuelleRolle.GueltigBis.HasValue)
                {
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal("gültig bis", m_aktuelleRolle.GueltigBis.Value.ToString("dd.MM.yyyy"), _umbruch: true));
                }
                
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Rechte"));
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                var rolle = m_aktuelleRolle;

                // A blank line of size 6 separates entries; after the "Rechte" heading it also
                // opens the list so each right is framed the same way.
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile(6));
                foreach (var recht in rolle.Rechte)
                {
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextAufzaehlungFett("  ", recht.Name));
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextAufzaehlung("  ", recht.Beschreibung));
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile(6));
                }

                lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Fonds/Depots"));
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                foreach (var depot in rolle.Depots)
                {
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextAufzaehlungFett("  ", depot.Depotnummer.ToString()));
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextAufzaehlung("  ", depot.Beschreibung));
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile(6));
                }

                // The tariff section appears only when the role has tariffs; the rights and depot
                // sections are always shown, even when empty.
                if (rolle.Tarife.Any())
                {
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Tarife"));
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                    foreach (var tarif in rolle.Tarife)
                    {
                        lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextAufzaehlungFett("  ", tarif.Name.ToString()));
                    }
                }
                
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Freigabe durch"));

                // Approvers are deduplicated by Id, keeping the first of each group, so one
                // approver named by several rights is listed once.
                foreach (var freigeber in this.m_AktuelleWergibtFreie.GroupBy(_w => _w.Id).Select(_g=> _g.First()))
                {
                    lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal("  ", freigeber.Benutzername, _umbruch: true));
                }

                lstErgebnis.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                lstErgebnis.Add(BT_BildschirmausgabeFabrik.TextTabelleFettSchmal("Status", this.m_Suchergebnis.AktuelleKennung.Status));

                #endregion BildschirmausgabeFactory

                Log4BT.Debug(BT_LogBereich.Haupt, "Ende BT_BenutzerverwaltungOF ErzeugeBildschirmausgabe");
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Haupt, ex);
            }
            
            // The second list in the tuple is always empty; the summary offers no input fields.
            return new Tuple<IEnumerable<BT_AusgabeObjekt>,IEnumerable<BT_ErfassungsfeldInfo>>(lstErgebnis, new List<BT_ErfassungsfeldInfo>());
        }

        public string ZielDateiname(string _callPara)
        {
            throw new NotSupportedException();
        }

        public bool GetDateiStream(out IEnumerable<Stream> _stream, out IEnumerable<string> _name)
        {
            throw new NotSupportedException();
        }

        public void NeuesAngebot()
        {
            throw new NotSupportedException();
        }

        public virtual void DateiHochladen(string _base64, string _name, string _id)
        {
            throw new NotSupportedException();
        }

        #region Mails for Freigabe
        /// <summary>
        /// Builds and sends an HTML approval mail for every role of the given kennung. The body
        /// starts from a resource template, gets one table block per role, then approve and reject
        /// links, the footer and a random Guid. The client and message are disposed even when
        /// sending fails; the send exception still reaches the caller.
        /// </summary>
        protected void sendeFreigabeMail(BT_Kennung _ken)
        {
            List<IBT_WergibtFrei> werGibtFrei = new List<IBT_WergibtFrei>();

            if (this.m_aktuelleRolle != null)
            {
                foreach (var recht in m_aktuelleRolle.Rechte)
                {
                    foreach (var wergibt in recht.WergibtFrei)
                    {
                        werGibtFrei.Add(wergibt);
                    }
                }
            }

            MailMessage Mail = new System.Net.Mail.MailMessage();
            Mail.IsBodyHtml = true;
            Mail.From = new System.Net.Mail.MailAddress("bt-hotline@mailhost.example", "CalneDex-Berechtigungsverwaltung");
            // With no current role the subject ends after the colon.
            Mail.Subject = String.Format("Freigabe Berechtigung: {0}", this.m_aktuelleRolle != null ? this.m_aktuelleRolle.Name : String.Empty);

            // The template's single placeholder receives "neue" for a new role and "aktualisierte"
            // for a changed one.
            Mail.Body = String.Format(global::BenutzerverwaltungOF.Properties.Resources.EmailIntroductionHtml, (this.m_neuAnlegen?"neue":"aktualisierte"));

            // Recipients depend on the host name: hosts matching either of two fixed markers get a
            // fixed list of recipients, and all others get one recipient plus a Bcc to the shared
            // mailbox.
            if (Environment.MachineName.Contains("L000000") || Environment.MachineName.Contains("TINT"))
            {
                Mail.To.Add("anna.beispiel@mailhost.example");
                Mail.To.Add("max.muster@mailhost.example");
                Mail.To.Add("paul.probe@mailhost.example");
            }
            else
            {
                Mail.To.Add("erika.muster@mailhost.example");

                Mail.Bcc.Add("CalneDex-Berechtigungsverwaltung.MB@mailhost.example");
            }

            // The SMTP server name comes from SmtpServerAusConfig in the base class.
            SmtpClient SmtpMail = new System.Net.Mail.SmtpClient(SmtpServerAusConfig);

            // Every text taken from the role, kennung, right or depot is HTML-encoded before it
            // goes into a cell; the dates are written unencoded because the dd.MM.yyyy format
            // yields only digits and dots.
            foreach (var rol in _ken.Rollen)
            {
                Mail.Body += this.tabellenZeileHtml("Rolle", WebUtility.HtmlEncode(rol.Name));
                Mail.Body += this.tabellenZeileHtmlFett("Kennung", WebUtility.HtmlEncode(_ken.Kennung));
                Mail.Body += this.tabellenZeileHtml("Beschreibung", WebUtility.HtmlEncode(rol.Beschreibung));
                Mail.Body += this.tabellenZeileHtml("Zielgruppe", WebUtility.HtmlEncode(rol.Zielgruppe));
                if (rol.GueltigAb.HasValue)
                {
                    Mail.Body += this.tabellenZeileHtml("gültig ab", rol.GueltigAb.Value.ToString("dd.MM.yyyy"));
                }
                if (rol.GueltigBis.HasValue)
                {
                    Mail.Body += this.tabellenZeileHtml("gültig bis", rol.GueltigBis.Value.ToString("dd.MM.yyyy"));
                }
                Mail.Body += this.tabellenZeileHtmlLeer();

                foreach (var recht in rol.Rechte)
                {
                    Mail.Body += this.tabellenZeileHtml("Recht", WebUtility.HtmlEncode(recht.Name));
                    Mail.Body += this.tabellenZeileHtml("", WebUtility.HtmlEncode(recht.Beschreibung));
                }
                Mail.Body += this.tabellenZeileHtmlLeer();

                foreach (var depot in rol.Depots)
                {
                    Mail.Body += this.tabellenZeileHtml("Depot", WebUtility.HtmlEncode(depot.Beschreibung));
                    Mail.Body += this.tabellenZeileHtml("", WebUtility.HtmlEncode(depot.Depottext));
                }
                Mail.Body += this.tabellenZeileHtmlLeer();

                Mail.Body += this.tabellenZeileHtmlFett("Status", WebUtility.HtmlEncode(_ken.Status));
                Mail.Body += this.tabellenZeileHtmlLeer();
            }

            // Both links are built from the first role of the kennung and the first collected
            // approver, so a kennung with several roles still gets only one pair of links.
            Mail.Body += this.tabellenZeileHtml("",this.linkFreigabeMail(_ken.Rollen.FirstOrDefault(), this.m_AktuelleWergibtFreie.FirstOrDefault()) +
                "&nbsp;&nbsp;" + this.linkAblehnungMail(_ken.Rollen.FirstOrDefault(), this.m_AktuelleWergibtFreie.FirstOrDefault())) ;

            Mail.Body += global::BenutzerverwaltungOF.Properties.Resources.EmailFooterHtml  + "<br/>";

            // A new Guid at the end makes the text of every mail different, even when the same
            // role is sent twice.
            Mail.Body += "<br/>Diese Nachricht wurde automatisch erstellt. Bitte antworten Sie nicht direkt darauf sondern benutzen Sie die Schaltflächen oder wenden Sie sich an Herrn Muster oder Herrn Probe.<br />" + Guid.NewGuid();

            try
            {
                SmtpMail.Send(Mail);
            }
            finally
            {
                SmtpMail.Dispose();
                Mail.Dispose();
            }
        }

        /// <summary>
        /// Returns one two-column table row with two non-breaking spaces after the label; values
        /// are inserted as given, so callers must encode them first.
        /// </summary>
        protected String tabellenZeileHtml(String _links, String _rechts)
        {
            return "<tr><td>" + _links + "&nbsp;&nbsp;</td><td>" + _rechts + "</td></tr>";
        }

        protected String tabellenZeileHtmlFett(String _links, String _rechts)
        {
            return "<tr><td>" + _links + "&nbsp;&nbsp;</td><td><b>" + _rechts + "</b></td></tr>";
        }

        protected String tabellenZeileHtmlLeer()
        {
            return "<tr><td>&nbsp;</td><td>&nbsp;</td></tr>";
        }

        /// <summary>
        /// Wraps the web approval link in an anchor whose fragment points the page at the
        /// permission section.
        /// </summary>
        protected String linkFreigabeHtml(String _kennung, IBT_WergibtFrei _wergibtFrei)
        {
            return "<a href=\"" + linkFreigabe(_kennung, _wergibtFrei) + "#SL_Berechtigung\">Berechtigung freigeben</a>";
        }

        protected String linkAblehnungHtml(String _kennung, IBT_WergibtFrei _wergibtFrei)
        {
            return "<a href=\"" + linkAblehnung(_kennung, _wergibtFrei) + "#SL_Berechtigung\">Berechtigung ablehnen</a>";
        }

        /// <summary>
        /// The full link is CallingUrl plus "&amp;Bnvresponse=" and the encrypted token from
        /// freigabeResponseEncrypt.
        /// </summary>
        protected String linkFreigabe(String _kennung, IBT_WergibtFrei _wergibtFrei)
        {
            return CallingUrl + "&Bnvresponse=" + this.freigabeResponseEncrypt(_kennung, _wergibtFrei);
        }

        protected String linkAblehnung(String _kennung, IBT_WergibtFrei _wergibtFrei)
        {
            return CallingUrl + "&Bnvresponse=" + this.ablehnungResponseEncrypt(_kennung, _wergibtFrei);
        }

        /// <summary>
        /// The token is the kennung, the approver's Bnummer and the answer "ja" joined by '|', then
        /// encrypted; the rejection token differs only in ending with "nein". A '|' inside the
        /// kennung would shift the parts when bearbeiteMailAbstimmung splits them.
        /// </summary>
        protected String freigabeResponseEncrypt(String _kennung, IBT_WergibtFrei _wergibtFrei)
        {
            return BT_SichererString.FastEncryptString(_kennung+"|"+_wergibtFrei.Bnummer+"|ja");
        }

        protected String ablehnungResponseEncrypt(String _kennung, IBT_WergibtFrei _wergibtFrei)
        {
            return BT_SichererString.FastEncryptString(_kennung + "|" + _wergibtFrei.Bnummer + "|nein");
        }

        /// <summary>
        /// Builds a mailto link to the shared mailbox with the role name as subject, first
        /// URI-escaped and then HTML-encoded for the href attribute; the fragment tells approval
        /// from rejection, and the approver argument is not used.
        /// </summary>
        protected String linkFreigabeMail(IBT_Rolle _rolle, IBT_WergibtFrei _wergibtFrei)
        {
            return "<a href=\"mailto:CalneDex-Berechtigungsverwaltung.MB@mailhost.example?subject=" + WebUtility.HtmlEncode(Uri.EscapeDataString(_rolle.Name ?? String.Empty)) + "#Freigabe\">Berechtigung freigeben</a>";
        }

        protected String linkAblehnungMail(IBT_Rolle _rolle, IBT_WergibtFrei _wergibtFrei)
        {
            return "<a href=\"mailto:CalneDex-Berechtigungsverwaltung.MB@mailhost.example?subject=" + WebUtility.HtmlEncode(Uri.EscapeDataString(_rolle.Name ?? String.Empty)) + "#Ablehnung\">Berechtigung ablehnen</a>";
        }
        #endregion Mails for Freigabe

        /// <summary>
        /// Methode , um den Link von der Antwortmail zu bearbeiten
        /// </summary>
        /// <param name="_link"></param>
        protected void bearbeiteMailAbstimmung(String _link)
        {
            // Decrypts a token made by freigabeResponseEncrypt or ablehnungResponseEncrypt and
            // splits it on '|' into kennung, Bnummer and answer; a token with fewer than three
            // parts throws IndexOutOfRangeException at these reads.
            string[] arrLinkentschluesselt = BT_SichererString.FastDecryptString(_link).Split('|');
            string kennung = arrLinkentschluesselt[0];
            string bnummer = arrLinkentschluesselt[1];
            string freigabe = arrLinkentschluesselt[2];

            // Searches the stored kennungen for one whose text equals the decrypted kennung and
            // stops at the first match.
            foreach (var ken in this.HoleAlleKennungen())
            {
                if (ken.Kennung == kennung)
                {
                    var kennungId = ken.Id;
                    return;
                }
            }
        }

        public string DownloadFolder()
        {
            throw new NotSupportedException();
        }

        public void ClearDownloadFolder(DateTime maxD)
        {
            throw new NotSupportedException();
        }

        public string GetMailSubject(BT_Typ? _typ, string _id)
        {
            throw new NotSupportedException();
        }

        public virtual string GetMailText(BT_Typ? _typ, string _id)
        {
            throw new NotSupportedException();
        }

        public List<string> GetMailAdresse(BT_Typ? _typ, string _id)
        {
            throw new NotSupportedException();
        }

        public string GetMailFromAdresse(BT_Typ? _typ, string _id)
        {
            throw new NotSupportedException();
        }

        public List<string> GetMailReplyAdresse(BT_Typ? _typ, string _id)
        {
            throw new NotSupportedException();
        }

        public List<string> GetMailCCAdresse(BT_Typ? _typ, string _id)
        {
            throw new NotSupportedException();
        }

        public List<string> GetMailBCCAdresse(BT_Typ? _typ, string _id)
        {
            throw new NotSupportedException();
        }

        public List<System.Net.Mail.Attachment> GetMailAttachments(BT_Typ? _typ, string _id, String _tabSchluessel)
        {
            throw new NotSupportedException();
        }

        public virtual string GetMailVersendetText(string _id)
        {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Zugriff auf die Datenbank über Suchfunktion
        /// </summary>
        /// <param name="suchmuster"></param>
        /// <returns>Objekt mit den Ergebnismengen </returns>
        public BT_Suchergebnis Suchen(String suchmuster)
        {
            // Gathers the six lookup lists through the cache methods into one BT_Suchergebnis. The
            // search pattern is used only in the error text. A BT_Exception yields a result whose
            // first argument is a BT_Kennung holding the message and whose lists are all null. Any
            // other exception is logged and rethrown as a BT_Exception, so the final return is
            // reached only on success.
            BT_Suchergebnis ergebnis = null;
            try
            {
                // neue Listen initialisieren

                List<IBT_Recht> lstRechte = new List<IBT_Recht>();
                List<IBT_Rolle> lstRollen = new List<IBT_Rolle>();
                List<IBT_WergibtFrei> lstWergibtFreies = new List<IBT_WergibtFrei>();
                List<BT_Depot> lstDepots = new List<BT_Depot>();
                List<BT_Tarif> lstTarife = new List<BT_Tarif>();

                Stopwatch watch = new Stopwatch();
                watch.Start();
        
                // Each list starts empty, so the hole methods exclude nothing and the cache is
                // filled with every entry the base class returns; once cached, a list is reused
                // until it expires or is removed.
                List<BT_StandardDepot> Standard = StandardDepotsAusCache(new List<BT_StandardDepot>());
                List<IBT_Rolle> Rollen = RollenAusCache(lstRollen);
                List<IBT_Recht> Rechte = RechteAusCache(lstRechte);
                List<IBT_WergibtFrei> Bnas = WerGibtFreiAusCache(lstWergibtFreies);
                List<BT_Depot> Depots = AlleDepotsAusCache(lstDepots);
                List<IBT_Tarif> Tarife = AlleTarifeAusCache(lstTarife);

                watch.Stop();

                // The first argument stays null on success, so a fresh search result carries no
                // kennung until one is assigned.
                ergebnis = new BT_Suchergebnis(
                    null,
                    Rechte,
                    Rollen,
                    Depots,
                    Tarife,
                    Bnas,
                    Standard);
            }
            catch (BT_Exception btEx)
            {
                Log4BT.Fehler(BT_LogBereich.Haupt, btEx.Message);
                return new BT_Suchergebnis(new BT_Kennung(null, null, btEx.Message, null, null, null), null, null, null, null, null, null);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Haupt, ex.Message);
                werfeBT_Exception(global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, "btException beim Suchen - Suchmuster: " + suchmuster + " -   Exception: " + ex);
            }

            return ergebnis;
        }
        #region Listen holen
        /// <summary>
        /// Copies each right from the base class into a new BT_Recht with the same Id, name,
        /// description, flags and approvers; the parameter is not consulted, so no right is
        /// filtered out.
        /// </summary>
        protected List<IBT_Recht> holeAlleRechte(IEnumerable<IBT_Recht> bvRechte)
        {
            var alleRechte = base.HoleAlleRechte();
            var zuladen = new List<IBT_Recht>();
            foreach (var bnvRecht in alleRechte)
            {
                zuladen.Add(new BT_Recht(bnvRecht.Id, bnvRecht.Name, bnvRecht.Beschreibung, bnvRecht.StandardRecht, bnvRecht.BTplusName, bnvRecht.BTplusId, bnvRecht.WergibtFrei));
            }
            return zuladen;
        }

        /// <summary>
        /// Returns the base roles whose Id does not occur in bvRoles; with an empty input, as
        /// Suchen passes, every role is returned.
        /// </summary>
        protected List<IBT_Rolle> holeAlleRollen(IEnumerable<IBT_Rolle> bvRollen)
        {
            var alleRollen = base.HoleAlleRollen();

            var zuladen = new List<IBT_Rolle>();
            foreach (var bnvRolle in alleRollen)
            {
                if (bvRollen.FirstOrDefault(item => item.Id.Equals(bnvRolle.Id)) == null)
                {
                    zuladen.Add(bnvRolle);
                }
            }
            return zuladen;
        }

        protected List<IBT_WergibtFrei> holeAlleWerGibtFrei(IEnumerable<IBT_WergibtFrei> _bvWergibtFreie)
        {
            var alle = base.HoleAlleWergibtFrei();

            var zuladen = new List<IBT_WergibtFrei>();
            foreach (var bnvWergibtFrei in alle)
            {
                if (_bvWergibtFreie.FirstOrDefault(item => item.Id.Equals(bnvWergibtFrei.Id)) == null)
                {
                    zuladen.Add(bnvWergibtFrei);
                }
            }
            return zuladen;
        }

        /// <summary>
        /// Same Id filter as for roles; the `as` cast stores null for any depot that is not a
        /// BT_Depot.
        /// </summary>
        protected List<BT_Depot> holeAlleDepots(IEnumerable<BT_Depot> bvDepots)
        {
            var alle = base.HoleAlleDepots();

            var zuladen = new List<BT_Depot>();
            foreach (var bnvDepot in alle)
            {
                if (bvDepots.FirstOrDefault(item => item.Id.Equals(bnvDepot.Id)) == null)
                {
                    zuladen.Add(bnvDepot as BT_Depot);
                }
            }
            return zuladen;
        }

        protected List<IBT_Tarif> holeAlleTarife(IEnumerable<BT_Tarif> bvTarife)
        {
            var alle = base.HoleAlleTarife();

            var zuladen = new List<IBT_Tarif>();
            foreach (var bnvTarif in alle)
            {
                if (bvTarife.FirstOrDefault(item => item.Id.Equals(bnvTarif.Id)) == null)
                {
                    zuladen.Add(bnvTarif);
                }
            }
            return zuladen;
        }

        /// <summary>
        /// Rebuilds each standard depot not yet present by Id as a BT_StandardDepot with Id and
        /// depot number and an empty third value.
        /// </summary>
        public List<BT_StandardDepot> holeAlleStandardDepots(IEnumerable<BT_StandardDepot> bvStandardDepots)
        {

            var alle = base.HoleAlleStandardDepots();

            var zuladen = new List<BT_StandardDepot>();
            foreach (var bnvStandardDepot in alle)
            {
                var neu = bvStandardDepots.FirstOrDefault(item => item.Id.Equals(bnvStandardDepot.Id));

                if (neu == null)
                {
                    zuladen.Add(new BT_StandardDepot(bnvStandardDepot.Id, bnvStandardDepot.Depotnummer, ""));
                }
            }
            return zuladen;
        }

        /// <summary>
        /// Hilfsfunktion, um alle Caches zurücksetzen
        /// </summary>
        /// <param name="cacheKey"></param>
        public void RemoveMyCachedItem(string cacheKey)
        {
            // Removes only the given key from the local cache, then asks
            // BT_BenutzerverwaltungCache to reset its own caches, so both layers reload on next
            // use.
            if (this.cache.Contains(cacheKey))
            {
                this.cache.Remove(cacheKey);
            }

            BT_BenutzerverwaltungCache.StelleCachesZurueck();
        }

        /// <summary>
        /// Each cache method loads its list once, stores it with an absolute expiry of cachingTime
        /// seconds and returns the cached object; callers share that one list, so changing it
        /// changes what later callers read until it expires.
        /// </summary>
        public List<BT_StandardDepot> StandardDepotsAusCache(IEnumerable<BT_StandardDepot> bvStandardDepots)
        {
            if (!this.cache.Contains(DepotsAusCacheKey))
            {
                var neuDepots = this.holeAlleStandardDepots(bvStandardDepots);

                var cip = new CacheItemPolicy();
                // Absolute expiry counts from now: with 3600 seconds an entry stored at 10:00
                // expires at 11:00 however often it is read.
                cip.AbsoluteExpiration = DateTime.Now.AddSeconds(this.cachingTime);

                this.cache.Set(DepotsAusCacheKey, neuDepots, cip);
            }


            return this.cache[DepotsAusCacheKey] as List<BT_StandardDepot>;
        }

        public List<IBT_Rolle> RollenAusCache(IEnumerable<IBT_Rolle> bvRollen)
        {
            if (!this.cache.Contains(RollenAusCacheKey))
            {
                var neuRolle = this.holeAlleRollen(bvRollen);

                var cip = new CacheItemPolicy();
                cip.AbsoluteExpiration = DateTime.Now.AddSeconds(this.cachingTime);

                this.cache.Set(RollenAusCacheKey, neuRolle, cip);
            }


            return this.cache[RollenAusCacheKey] as List<IBT_Rolle>;
        }

        public List<IBT_Recht> RechteAusCache(IEnumerable<IBT_Recht> bvRechte)
        {
            if (!this.cache.Contains(RechteAusCacheKey))
            {
                var neuRecht = this.holeAlleRechte(bvRechte);

                var cip = new CacheItemPolicy();
                cip.AbsoluteExpiration = DateTime.Now.AddSeconds(this.cachingTime);

                this.cache.Set(RechteAusCacheKey, neuRecht, cip);
            }


            return this.cache[RechteAusCacheKey] as List<IBT_Recht>;
        }

        public List<IBT_WergibtFrei> WerGibtFreiAusCache(IEnumerable<IBT_WergibtFrei> _bvWergibtFreie)
        {
            if (!this.cache.Contains(WerGibtFreiAusCacheKey))
            {
                var neuWergibtFrei = this.holeAlleWerGibtFrei(_bvWergibtFreie);

                var cip = new CacheItemPolicy();
                cip.AbsoluteExpiration = DateTime.Now.AddSeconds(this.cachingTime);

                this.cache.Set(WerGibtFreiAusCacheKey, neuWergibtFrei, cip);
            }


            return this.cache[WerGibtFreiAusCacheKey] as List<IBT_WergibtFrei>;
        }

        public List<BT_Depot> AlleDepotsAusCache(IEnumerable<BT_Depot> bvDepots)
        {
            if (!this.cache.Contains(AlleDepotsAusCacheKey))
            {
                var neuDepots = this.holeAlleDepots(bvDepots);

                var cip = new CacheItemPolicy();
                cip.AbsoluteExpiration = DateTime.Now.AddSeconds(this.cachingTime);

                this.cache.Set(AlleDepotsAusCacheKey, neuDepots, cip);
            }


            return this.cache[AlleDepotsAusCacheKey] as List<BT_Depot>;
        }

        public List<IBT_Tarif> AlleTarifeAusCache(IEnumerable<BT_Tarif> bvTarife)
        {
            if (!this.cache.Contains(AlleTarifeAusCacheKey))
            {
                var neuTarife = this.holeAlleTarife(bvTarife);

                var cip = new CacheItemPolicy();
                cip.AbsoluteExpiration = DateTime.Now.AddSeconds(this.cachingTime);

                this.cache.Set(AlleTarifeAusCacheKey, neuTarife, cip);
            }


            return this.cache[AlleTarifeAusCacheKey] as List<IBT_Tarif>;
        }
        #endregion Listen holen

        /// <summary>
        /// Always throws; the message is built by the shared BT_MeldungsFactory instance with the
        /// given kind and text and no second argument.
        /// </summary>
        private void werfeBT_Exception(BT_ST_Meldungsart BTSTMeldungsart, String formartierterText)
        {
            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BTSTMeldungsart, null, formartierterText));
        }
        
        public void SetzeDirektlink(bool? _direktlink)
        {
            throw new NotSupportedException();
        }

        public void SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            throw new NotSupportedException();
        }

        public void SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Applies one post: the broker part first reloads m_Suchergebnis, then the permission part
        /// reads the form. Errors from either step are only logged, so a failed post leaves the
        /// state partly updated and the caller sees no exception.
        /// </summary>
        public void SetWert(List<BT_ErfassungsfeldInfo> _data)
        {
            try
            {
                setVermittlerErfassungsfelder(_data);
                setBerechtigungErfassungsfelder(_data);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Haupt, "Fehler Berechtigungsverwaltung" + ex.Message);
            }
        }

        public void SetExterneDaten(string externeInformationenBase64codiert)
        {
            
        }
        /// <summary>
        /// Returns a frame whose workflow comes from GetWorkFlow (null here) and whose instructions
        /// hold an empty step list; subclasses can override both.
        /// </summary>
        public virtual RahmenKundenrechner GetRahmenKundenrechner()
        {
            var serviceHelp = new RahmenKundenrechner();
            serviceHelp.Workflow = GetWorkFlow();
            serviceHelp.Anleitung = new Anleitung();
            serviceHelp.Anleitung.Arbeitsschritte = new List<string>();
            return serviceHelp;
        }

        public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            return null;
        }

        /// <summary>
        /// Saves the current kennung with the edited role. Order matters: a changed role first has
        /// a past start date moved to today, then pruefe runs, so only a new, unchanged role with a
        /// past start date is rejected. Without a new or changed role an exception is thrown.
        /// Afterwards the name, description, e-mail and change flag are reset and the role cache is
        /// cleared.
        /// </summary>
        public void Speichern(List<BT_ErfassungsfeldInfo> _data)
        {
            // Runs before pruefe so that a changed role starting yesterday becomes a role starting
            // today and passes the check instead of failing.
            VorgeschalteteKorrekturGueltigkeitsDatum();

            String warnung;

            if (!pruefe(out warnung))
            {
                throw new Exception(warnung);
            }

            // With an existing role and no change there is nothing to persist, so the save is
            // refused.
            if (!m_neuAnlegen && !m_RolleGeaendert)
            {
                throw new Exception("Keine Änderungen zum Speichern vorhanden!");
            }
            if (!m_neuAnlegen && m_RolleGeaendert)
            {
                // A changed existing role is stored as a new role with the next free Id (highest
                // Id plus one) and stamped with DateTime.Now, copying the name, description,
                // target group, rights, depots, tariffs, dates and status of the edited role.
                var neue = new BT_Rolle(
                    HoleMaximaleRollenId() + 1,
                    m_aktuelleRolle.Name,
                    m_aktuelleRolle.Bezeichnung,
                    m_aktuelleRolle.Ersteller,
                    m_aktuelleRolle.Rechte,
                    m_aktuelleRolle.Depots,
                    m_aktuelleRolle.Tarife,
                    m_aktuelleRolle.GueltigAb,
                    m_aktuelleRolle.GueltigBis,
                    m_aktuelleRolle.Status,
                    DateTime.Now)
                {
                    Name = m_aktuelleRolle.Name,
                    Beschreibung = m_aktuelleRolle.Beschreibung,
                    Zielgruppe = m_aktuelleRolle.Zielgruppe,
                };
                // The new version is appended to the kennung's roles; roles already on the kennung
                // stay.
                m_Suchergebnis.AktuelleKennung.Rollen.Add(neue);
            }

            // Freigabe 

            if (this.m_AktuelleWergibtFreie == null && m_aktuelleRolle != null)
            {
                // Approvers are collected here only when the list does not exist yet; unlike the
                // kennung creation in setBerechtigungErfassungsfelder, this collection is not
                // grouped by Id.
                this.m_AktuelleWergibtFreie = new List<IBT_WergibtFrei>();

                foreach (var recht in m_aktuelleRolle.Rechte)
                {
                    foreach (var wergibt in recht.WergibtFrei)
                    {
                        this.m_AktuelleWergibtFreie.Add(wergibt);
                    }
                }
            }

            // Each collected approver gets an open approval entry on the current kennung, so an
            // approver listed twice gets two entries.
            foreach (var wergibt in m_AktuelleWergibtFreie)
            {

                BT_KennungZuFreigabe freigabe = new BT_KennungZuFreigabe(m_Suchergebnis.AktuelleKennung.Id, wergibt.Id, "Offen");

                m_Suchergebnis.AktuelleKennung.Freigaben.Add(freigabe);
            }
            //Antwortmails immer leeren -> werden nur über diese Session ausgetauscht
            foreach (IBT_KennungZuFreigabe freigabe in m_Suchergebnis.AktuelleKennung.Freigaben)
            {

                if (freigabe is BT_KennungZuFreigabe)
                {
                    (freigabe as BT_KennungZuFreigabe).Antwort = null;
                }
            }

            // Persists the kennung with its roles and approval entries through the base class.
            base.SpeicherKennung(m_Suchergebnis.AktuelleKennung);

            m_Beschreibung = null;
            m_RollenName = null;

            // The flag is reset after saving, so a second save without changes fails the "no
            // changes" check.
            m_RolleGeaendert = false;
            m_Email = null;

            // The roles cache is removed because a new role version may have been stored; the next
            // Suchen reloads the roles.
            this.RemoveMyCachedItem(RollenAusCacheKey);

        }

        /// <summary>
        /// Handles an answer link: the encrypted answer goes to bearbeiteMailAbstimmung, and the
        /// returned tab holds only a display-only thank-you line.
        /// </summary>
        public BT_ErfassungsfeldInfo SetFreigeberAntwort(String _tabSchluessel, string _antwort)
        {
            BT_ErfassungsfeldInfo tab = new BT_ErfassungsfeldInfo();

            tab.Schluessel = _tabSchluessel; // HTML-Seite
            tab.AnzeigeText = "Berechtigung";

            this.bearbeiteMailAbstimmung(_antwort);

            var efd = BT_ErfassungsfeldFabrik.InfoOberpunkt("dummy", "Vielen Dank für Ihre Antwort. Bitte schließen Sie dieses Browserfenster.");
            efd.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            tab.Add(efd);

            return tab;
        }

        /// <summary>
        /// Replaces m_Suchergebnis with a fresh search result, so no kennung or other state from
        /// the previous result carries over into the permission part of the post.
        /// </summary>
        protected void setVermittlerErfassungsfelder(List<BT_ErfassungsfeldInfo> _data)
        {
            this.m_Suchergebnis = Suchen("default");
        }

        /// <summary>
        /// Reads the posted "Berechtigung" tab into the edit state. Inside the definition group,
        /// fields are applied in the order posted, so the dropdown must come before the other
        /// fields, since it decides which role they change. Then the assignment group is read,
        /// tariffs are cleared when no right allows them, and a kennung is created when none is
        /// loaded yet.
        /// </summary>
        protected void setBerechtigungErfassungsfelder(List<BT_ErfassungsfeldInfo> _data)
        {
            // Without a "Berechtigung" tab the post is ignored and the state stays as the previous
            // request left it.
            var berechtigung = _data.FirstOrDefault(_efi => _efi.Schluessel == "Berechtigung");

            if (berechtigung == null)
            {
                return;
            }

            // The e-mail field is taken only when present; a missing field leaves the stored
            // address as it was.
            var email = berechtigung.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "Email");

            if (email != null)
            {
                m_Email = email.WertText();
            }

            var infoGruppe = berechtigung.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeBerechtigungDefinieren");
            if (infoGruppe != null)
            {
                foreach (var _efi in infoGruppe.KindInfos)
                {
                    switch (_efi.Schluessel)
                    {
                        // The dropdown decides the mode: the NEUANLEGEN entry starts a new role,
                        // and any other value loads the latest role of that name.
                        case "BerechtigungListe":
                            this.m_RollenName = _efi.WertText();

                            if (m_RollenName == "NEUANLEGEN")
                            {
                                this.m_neuAnlegen = true;
                            }
                            else
                            {
                                this.m_neuAnlegen = false;
                            }

                            if (!m_neuAnlegen)
                            {
                                // For an existing role with kennungen, the kennung of its first
                                // entry becomes the current kennung, and its roles are replaced by
                                // the loaded role alone, so only that role is saved and mailed.
                                this.m_aktuelleRolle = this.HoleLetzteRolle(m_RollenName);

                                if (m_aktuelleRolle != null && m_aktuelleRolle.Kennungen != null
                                    && m_aktuelleRolle.Kennungen.Any())
                                {
                                    this.m_Suchergebnis.AktuelleKennung =
                                        this.HoleKennung(m_aktuelleRolle.Kennungen.FirstOrDefault().Kennung) as BT_Kennung;
                                    this.m_Suchergebnis.AktuelleKennung.Rollen.Clear();
                                    this.m_Suchergebnis.AktuelleKennung.Rollen.Add(m_aktuelleRolle);
                                }
                            }
                            else if (this.m_aktuelleRolle == null || _efi.IstAktualisiert())
                            {
                                // A new empty role is created only when no role is being edited or
                                // the dropdown just switched to NEUANLEGEN; its Id is the highest
                                // existing role Id plus one, e.g. 41 when the highest is 40. An
                                // empty role list makes Max throw.
                                this.m_aktuelleRolle = new BT_Rolle(this.HoleAlleRollen().Max(_rol => _rol.Id) + 1, string.Empty, "", null,
                                    new List<BT_Recht>(), new List<BT_Depot>(), new List<BT_Tarif>(), null, null, null, null);
                            }


                            // Remembered for the checkbox cases below, which are skipped while the
                            // dropdown change is being applied.
                            this.m_ListeAktualisiert = _efi.IstAktualisiert();
                            break;
                        case "BezeichnungBerechtigung":
                            // The text and date fields are applied only when changed. They cast
                            // m_aktuelleRolle to BT_Rolle, so a role of another type yields null
                            // and the assignment throws.
                            if (_efi.IstAktualisiert())
                            {
                                (this.m_aktuelleRolle as BT_Rolle).Name = _efi.WertText();
                            }
                            break;
                        case "BeschreibungBerechtigung":
                            if (_efi.IstAktualisiert())
                            {
                                (this.m_aktuelleRolle as BT_Rolle).Beschreibung = _efi.WertText();
                            }
                            break;
                        case "ZielgruppeBerechtigung":
                            if (_efi.IstAktualisiert())
                            {
                                (this.m_aktuelleRolle as BT_Rolle).Zielgruppe = _efi.WertText();
                            }
                            break;
                        case "BerechtigungGueltigAb":
                            if (_efi.IstAktualisiert())
                            {
                                (this.m_aktuelleRolle as BT_Rolle).GueltigAb = _efi.WertDatum();
                            }
                            break;
                        case "BerechtigungGueltigBis":
                            if (_efi.IstAktualisiert())
                            {
                                (this.m_aktuelleRolle as BT_Rolle).GueltigBis = _efi.WertDatum();
                            }
                            break;
                        // The kennung field is taken as posted, changed or not.
                        case "KennungKennwort":
                            this.m_Kennwort = _efi.WertText();
                            break;
                        case "AktuelleRechte":
                        case "AktuelleDepots":
                        case "AktuelleTarife":
                            // Checkbox lists are applied only when at least one box changed and
                            // the dropdown did not change in the same post.
                            if (!this.m_ListeAktualisiert)
                            {
                                if (_efi.KindInfos.Any(_kinf => _kinf.IstAktualisiert()))
                                {
                                    this.rolleAnlegen(_efi.KindInfos, _efi.Schluessel);
                                }
                            }
                            break;
                    }
                }
            }

            // The assignment group carries a role name and a dropdown; a changed value marks the
            // role as changed, so Speichern accepts the save.
            var infoGruppeVorhandeneZuord = berechtigung.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "GruppeBerechtigungZuweisen");

            if (infoGruppeVorhandeneZuord != null)
            {
                foreach (var _efi in infoGruppeVorhandeneZuord.KindInfos)
                {
                    switch (_efi.Schluessel)
                    {
                        case "BezeichnungBerechtigung":
                            this.m_RollenName = _efi.WertText();

                            if (_efi.IstAktualisiert())
                            {
                                this.m_RolleGeaendert = true;
                            }
                            break;

                        case "BerechtigungListe":
                            this.berechtigungZuweisen(_efi);
                            break;

                    }
                }
            }

            if (this.m_aktuelleRolle != null)
            {
                // A role keeps tariffs only if one of its rights has "BesondereTarif" in its name;
                // otherwise its tariff list is emptied, whatever was checked.
                if (!this.m_aktuelleRolle.Rechte.Any(_rec => _rec.Name.Contains("BesondereTarif")))
                {
                    this.m_aktuelleRolle.Tarife.Clear();
                }
            }

            // When no kennung was loaded, a new one is built. Its text is the last kennung of the
            // role, or the typed value, or else 8 random characters. Its Id is the highest
            // existing kennung Id plus one, and its status is "Prüfung".
            if (this.m_Suchergebnis.AktuelleKennung == null)
            {
                if (this.m_aktuelleRolle != null && this.m_aktuelleRolle.Kennungen != null && this.m_aktuelleRolle.Kennungen.Any())
                {
                    m_Kennwort = this.m_aktuelleRolle.Kennungen.Last().Kennung;
                }

                if (m_Kennwort == null)
                {
                    m_Kennwort = erzeugeKennwort(8);
                }

                BT_Kennung KennungNeu = new BT_Kennung(this.HoleAlleKennungen().Max(_rol => _rol.Id) + 1, m_Kennwort,
                    "Technische Kennung fuer Berechtigung "+this.m_aktuelleRolle.Id, "Prüfung", this.m_aktuelleRolle,
                    new List<IBT_KennungZuFreigabe>());

                if (this.m_AktuelleWergibtFreie == null)
                {
                    this.m_AktuelleWergibtFreie = new List<IBT_WergibtFrei>();
                }

                // Freigabe 

                foreach (var recht in m_aktuelleRolle.Rechte)
                {
                    foreach (var wergibt in recht.WergibtFrei)
                    {
                        this.m_AktuelleWergibtFreie.Add(wergibt);
                    }
                }

                // One approval entry with an empty status is added per distinct approver Id, e.g.
                // two rights naming the same approver yield one entry.
                foreach (var wergibt in this.m_AktuelleWergibtFreie.GroupBy(_w => _w.Id).Select(_g => _g.First()))
                {

                    BT_KennungZuFreigabe freigabe = new BT_KennungZuFreigabe(KennungNeu.Id, wergibt.Id, "");

                    KennungNeu.Freigaben.Add(freigabe);
                }

                m_Suchergebnis.AktuelleKennung = KennungNeu;
            }
        }

        /// <summary>
        /// A changed dropdown in the assignment group marks the role as changed; NEUANLEGEN
        /// switches to new-role mode but keeps the previous m_RollenName.
        /// </summary>
        protected void berechtigungZuweisen(BT_ErfassungsfeldInfo _info)
        {
            if (_info.IstAktualisiert())
            {
                this.m_RolleGeaendert = true;
            }

            if (_info.WertText() == "NEUANLEGEN")
            {
                this.m_neuAnlegen = true;
            }
            else
            {
                this.m_RollenName = _info.WertText();
            }
        }

        /// <summary>
        /// Rechte verwalten - Rechte und Depots an eine Rolle zuweisen
        /// </summary>
        /// <param name="_rechteliste"></param>
        /// <param name="_schluessel"></param>
        protected void rolleAnlegen(List<BT_ErfassungsfeldInfo> _rechteliste, String _schluessel)
        {
            // Maps posted checkboxes to objects by position: the base list is sorted exactly as
            // the form listed it, and the checkbox at the same index decides whether the entry is
            // kept. Example: rights A, B, C sorted with boxes false, true, true keep B and C. The
            // posted list must have at least as many entries as the base list, or the index read
            // throws.
            var counter = 0;
            if (_schluessel == "AktuelleRechte")
            {
                var zuschreibendeRechte = new List<IBT_Recht>();

                // wichtig, ist die liste der erfassungsfelder der liste hole alle rechte entsprechen
                // Die Liste HoleAlleRechte wurde schon vorher korrekt sortiert und muss nun wieder so
                // sortiert werden, es darf nicht einfach über die Indizes gearbeitet werden da es im
                // _rechteliste auch Einträge gibt die nicht zu den Rechten gehören
                foreach (var recht in base.HoleAlleRechte().OrderBy(_rec => _rec.Name))
                {
                    // Only an explicit true keeps the entry; false or a missing value drops it.
                    if (_rechteliste[counter].WertBool() == true)
                    {
                        zuschreibendeRechte.Add(recht);
                    }
                    counter++;
                }

                this.m_aktuelleRolle.Rechte.Clear();
                this.m_aktuelleRolle.Rechte.AddRange(zuschreibendeRechte);
            }
            if (_schluessel == "AktuelleTarife")
            {
                var zuschreibendeTarife = new List<IBT_Tarif>();

                // Tariffs are sorted by Name, matching the tariff checkbox order built in
                // getBerechtigungErfassungsfelder.
                foreach (var tarif in base.HoleAlleTarife().OrderBy(_dep => _dep.Name))
                {
                    if (_rechteliste[counter].WertBool() == true)
                    {
                        zuschreibendeTarife.Add(tarif);
                    }
                    counter++;
                }

                this.m_aktuelleRolle.Tarife.Clear();
                this.m_aktuelleRolle.Tarife.AddRange(zuschreibendeTarife);
            }
            if (_schluessel == "AktuelleDepots")
            {
                var zuschreibendeDepots = new List<IBT_Depot>();

                // Depots are sorted by Beschreibung, matching the depot checkbox order built in
                // getBerechtigungErfassungsfelder.
                foreach (var depot in base.HoleAlleDepots().OrderBy(_dep => _dep.Beschreibung))
                {
                    if (_rechteliste[counter].WertBool() == true)
                    {
                        zuschreibendeDepots.Add(depot);
                    }
                    counter++;
                }
                this.m_aktuelleRolle.Depots.Clear();
                this.m_aktuelleRolle.Depots.AddRange(zuschreibendeDepots);
            }

            // Any call marks the role as changed, even when the selection ends up the same as
            // before.
            this.m_RolleGeaendert = true;
        }

        /// <summary>
        /// Setzt bei geänderten Berechtigungen einen in der Vergangenheit liegenden Gültigkeitsbeginn auf heute
        /// </summary>
        protected void VorgeschalteteKorrekturGueltigkeitsDatum()
        {
            if (this.m_RolleGeaendert)
            {
                // A null start date compares as false and stays null; only a real date before
                // today is moved forward.
                if (m_aktuelleRolle.GueltigAb < DateTime.Today)
                {
                    (this.m_aktuelleRolle as BT_Rolle).GueltigAb = DateTime.Today;
                }
            }
        }

        /// <summary>
        /// Only a new or changed role is checked, and only its start date: a past date fails with
        /// the message below, while a missing date compares as false and passes.
        /// </summary>
        protected Boolean pruefe(out String message)
        {
            //check valid dates
            if (this.m_neuAnlegen || this.m_RolleGeaendert)
            {
                if (m_aktuelleRolle.GueltigAb < DateTime.Today)
                {
                    message = "Der Gueltigkeitsbeginn darf bei neu angelegten oder abgeaenderten Berechtigungen nicht in der Vergangenheit liegen.";
                    return false;
                }
            }

            message = "OK";
            return true;
        }

        /// <summary>
        /// Builds a random string of the given length from the alphabet below, drawing four bytes
        /// from RNGCryptoServiceProvider for each character.
        /// </summary>
        protected String erzeugeKennwort(Int32 _laenge)
        {
            String chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz123456789";
            char[] stringChars = new char[_laenge];

            using (var random = new RNGCryptoServiceProvider())
            {
                byte[] zufall = new byte[4];
                for (int i = 0; i < stringChars.Length; i++)
                {
                    random.GetBytes(zufall);
                    // The four bytes form a uint reduced modulo 58; for example a value of 100
                    // gives index 42, the lowercase 't'.
                    stringChars[i] = chars[(int)(BitConverter.ToUInt32(zufall, 0) % (uint)chars.Length)];
                }
            }

            var finalString = new String(stringChars);

            return finalString;
        }
        #endregion Funktionen für die Anzeige/Erstellung von Webseiten

        /// <summary>
        /// Returning null here leaves the decision to the caller's default for this tab; the method
        /// is virtual so subclasses can override it.
        /// </summary>
        public virtual bool? ShowWeiterOhnePruefung(string _tab)
        {
            return null;
        }

        public virtual bool? ShowWeiterOhneBeratungsbogen(string _tab)
        {
            return null;
        }

        /// <summary>
        /// Gibt an, ob der KundenDatenUebernahme Dialog angezeigt werden soll; die Benutzerverwaltung hat keinen Kunden.
        /// </summary>
        /// <returns>false</returns>
        public virtual bool KundenDatenUebernahmeDialogAnzeigen()
        {
            return false;
        }

        #endregion
    }

}

/*
 * Reads user administration data (logins called Kennungen, roles, rights, tariffs, depots,
 * standard depots and release contacts) from a local SqlCE database through an Entity Framework
 * context, and maps each row into the BT_ interface objects the business layer works with. Every
 * query goes through the Entitaeten property, which lazily creates the data provider and caches
 * its context, so all methods of one instance share that context until Dispose releases the
 * provider. The role-based lookups first load a full list through a HoleAlle method, then walk the
 * role's link table and copy the matching items. HoleKennung combines the private
 * HoleRollenBeiKennung and HoleRechteBeiKennung, and HoleBenutzerZuKennung checks a login's status
 * and role validity before wrapping it in a BT_Benutzer. Saving and the agency-number lookups are
 * not supported: they throw or do nothing, and many readers log failures and return an empty or
 * partial list, null or a sentinel instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Benutzerverwaltung.Properties;
using SYRIVO.Net.BL.BenutzerverwaltungSqlCE;
using SYRIVO.Net.BL.BenutzerverwaltungSqlCEEntities.EntityFrameworkModell;

namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{

    /// <summary>
    /// Benutzerverwaltungsklasse für SqlCE-Datenbank
    /// </summary>
    public class BT_BenutzerverwaltungSqlCE : IBT_Benutzerverwaltung, IDisposable
    {
        /// <summary>
        /// Created on first access through DataProvider and released in Dispose; stays null until
        /// some query or the property itself is used.
        /// </summary>
        private BT_BenutzerverwaltungSqlCEDataProvider dataProvider;
        /// <summary>
        /// Context taken once from the provider and then reused by every query of this instance.
        /// </summary>
        private Entities entities;


        /// <summary>
        /// SQL-DataProvider
        /// </summary>
        public BT_BenutzerverwaltungSqlCEDataProvider DataProvider
        {
            get
            {
                // Lazy creation: the provider, and with it the database access, only comes into
                // being when a query first needs it.
                if (this.dataProvider == null)
                {
                    dataProvider = new BT_BenutzerverwaltungSqlCEDataProvider();
                }

                return dataProvider;
            }
        }


        /// <summary>
        /// Ruft das Entity-Object ab.
        /// </summary>
        /// <returns></returns>
        public Entities Entitaeten
        {
            get
            {
                // Cached after the first call, so later calls return the same context even if the
                // provider would hand out a new one.
                if (this.entities == null)
                    entities = DataProvider.Entitaeten;
                return entities;
            }
        }


        /// <summary>
        /// Dispose-Methode
        /// </summary>
        public void Dispose()
        {
            // Only a provider that was actually created is disposed; an instance that never ran a
            // query has nothing to release.
            if (this.dataProvider != null)
            {
                this.dataProvider.Dispose();
            }
        }



        /// <summary>
        /// Holt Benutzerobjekt zu Agenturnummer und Schluessel aus der Benutzerverwaltung ohne Fremfachdatenbenutzung
        /// </summary>
        /// <param name="agenturnummer"></param>
        /// <returns></returns>
        public IBT_Benutzer HoleBenutzer(string agenturnummer)
        {
            try
            {
                // The exception is thrown inside the try so that it passes through the same
                // logging as real failures before it reaches the caller.
                throw new NotSupportedException("Die Funktion " + MethodBase.GetCurrentMethod().Name + " wird nicht mehr unterstützt");

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Logged and then rethrown, so callers always receive the NotSupportedException.
                throw ex;

            }
        }


        /// <summary>
        /// Holt Benutzerobjekt zu Agenturnummer und Schluessel aus der Benutzerverwaltung mit Fremfachdatenbenutzung
        /// </summary>
        /// <param name="agenturnummer"></param>
        /// <param name="fremdnummer"></param>
        /// <returns></returns>
        public IBT_Benutzer HoleBenutzer(string agenturnummer, string fremdnummer)
        {
            try
            {
                // Same pattern as the single-argument overload: thrown, logged in the catch and
                // passed on to the caller.
                throw new NotSupportedException("Die Funktion " + MethodBase.GetCurrentMethod().Name + " wird nicht mehr unterstützt");

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;

            }
        }


        /// <summary>
        /// Holt ein Standard-Benutzerobjekt.
        /// </summary>
        /// <returns></returns>
        public static IBT_Benutzer HoleDefaultBenutzer()
        {
            // Static and independent of the database; each call returns a new BT_Benutzer built
            // with its parameterless constructor.
            return new BT_Benutzer();
        }


        /// <summary>
        /// Holt die maximale ID von Rollen
        /// </summary>
        /// <returns></returns>
        public int HoleMaximaleRollenId()
        {
            try
            {
                // Highest primary key in the Rollen table, computed by the query over all rows.
                return Entitaeten.Rollen.Max(item => item.PK_Rolle);

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Any exception in the query is logged and turned into -10000, so callers get a
                // sentinel value instead of an exception.
                return -10000;

            }
        }





        /// <summary>
        /// Rechte zu Rolle
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<IBT_Recht> HoleRechteByRolle(int? id)
        {
            // Created before the try so the catch can return it; after a failure the caller gets
            // whatever was collected up to that point.
            var result = new List<IBT_Recht>();
            try
            {

                // All rights are loaded once up front, so the loop below matches link rows against
                // this in-memory list instead of querying each right.
                List<IBT_Recht> rechte = this.HoleAlleRechte();
                // A null id makes id.Value throw; the catch logs it and the method returns the
                // empty list.
                var rolle = Entitaeten.Rollen.FirstOrDefault(item => item.PK_Rolle.Equals(id.Value));
                if (rolle != null)
                {
                    var rolleZuRechte = Entitaeten.RollenZuRechte.Where(item => item.FK_Rolle.Equals(rolle.PK_Rolle));
                    if (rolleZuRechte != null)
                    {
                        // Each link row for the role yields one entry, so two links to the same
                        // right give two entries in the result.
                        foreach (RollenZuRechte rolleZuRecht in rolleZuRechte.ToList())
                        {
                            var recht =
                                rechte.FirstOrDefault(rechteItem => rechteItem.Id.Equals(rolleZuRecht.FK_Recht));

                            // Link rows whose right is not in the loaded list are skipped
                            // silently; matches are copied into new BT_Recht objects.
                            if (recht != null)
                                result.Add(new BT_Recht(recht.Id, recht.Name, recht.Beschreibung, recht.StandardRecht, recht.BTplusName, recht.BTplusId));

                        }

                    }
                }

                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// Depots zu Rollen
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<IBT_Depot> HoleDepotsByRolle(int? id)
        {
            // Same scheme as HoleRechteByRolle, applied to the depot link table.
            var result = new List<IBT_Depot>();
            try
            {

                // All depots are loaded once and matched in memory by their Id against FK_Depot.
                List<IBT_Depot> rechte = this.HoleAlleDepots();
                // A null id throws on .Value and ends, through the catch, in an empty list.
                var rolle = Entitaeten.Rollen.FirstOrDefault(item => item.PK_Rolle.Equals(id.Value));
                if (rolle != null)
                {
                    var rolleZuDepots = Entitaeten.RollenZuDepots.Where(item => item.FK_Rolle.Equals(rolle.PK_Rolle));
                    if (rolleZuDepots != null)
                    {
                        // Unlike the other role lookups, the link query is enumerated directly
                        // here, without ToList.
                        foreach (RollenZuDepots rolleZuDepot in rolleZuDepots)
                        {
                            var recht =
                                rechte.FirstOrDefault(rechteItem => rechteItem.Id.Equals(rolleZuDepot.FK_Depot));

                            // Only depots found in the loaded list are copied; unknown FK_Depot
                            // values are ignored.
                            if (recht != null)
                                result.Add(new BT_Depot(recht.Id, recht.Depotnummer, recht.Beschreibung, recht.Depottext));

                        }

                    }
                }

                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// Tarife zu Rollen
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<IBT_Tarif> HoleTarifeByRolle(int? id)
        {
            // Same scheme again for tariffs; HoleLetzteRolle, HoleAlleRollen and
            // HoleRollenBeiKennung call this once per role they build.
            var result = new List<IBT_Tarif>();
            try
            {

                // Every call loads the complete tariff list, so building N roles means N full
                // tariff loads.
                List<IBT_Tarif> tarife = this.HoleAlleTarife();
                var rolle = Entitaeten.Rollen.FirstOrDefault(item => item.PK_Rolle.Equals(id.Value));
                if (rolle != null)
                {
                    var rolleZuTarife = Entitaeten.RollenZuTarife.Where(item => item.FK_Rolle.Equals(rolle.PK_Rolle));
                    if (rolleZuTarife != null)
                    {
                        foreach (RollenZuTarife rolleZuTarif in rolleZuTarife.ToList())
                        {
                            var tarif =
                                tarife.FirstOrDefault(tarifItem => tarifItem.Id.Equals(rolleZuTarif.FK_Tarif));

                            // The tariff is copied with Id, Name and Beschreibung only.
                            if (tarif != null)
                                result.Add(new BT_Tarif(tarif.Id, tarif.Name, tarif.Beschreibung));

                        }

                    }
                }

                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// Kennungen zu Rollen
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<IBT_Kennung> HoleKennungByRolle(int? id)
        {
            // Same scheme for the logins linked to a role, read through the KennungenZuRollen link
            // table.
            var result = new List<IBT_Kennung>();
            try
            {

                // All logins are loaded first; each link row's FK_Kennung is then looked up in
                // this list.
                List<IBT_Kennung> kennungen = this.HoleAlleKennungen();
                var rolle = Entitaeten.Rollen.FirstOrDefault(item => item.PK_Rolle.Equals(id.Value));
                if (rolle != null)
                {
                    var kennungzurolle = Entitaeten.KennungenZuRollen.Where(item => item.FK_Rolle.Equals(rolle.PK_Rolle));
                    if (kennungzurolle != null)
                    {
                        foreach (KennungenZuRollen kennungZuRolle in kennungzurolle.ToList())
                        {
                            var kennung =
                                kennungen.FirstOrDefault(kennungItem => kennungItem.Id.Equals(kennungZuRolle.FK_Kennung));

                            // Copies are built with the four-argument BT_Kennung constructor,
                            // without roles or rights.
                            if (kennung != null)
                                result.Add(new BT_Kennung(kennung.Id, kennung.Kennung, kennung.Beschreibung, kennung.Status));

                        }

                    }
                }

                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// Frei zu Recht
        /// </summary>
        /// <param name="rechtId"></param>
        /// <returns></returns>
        public List<IBT_WergibtFrei> WerGibtFrei(int? rechtId)
        {
            // Unlike the role lookups, failures here are rethrown after logging, so a null rechtId
            // reaches the caller as an exception.
            try
            {
                var result = new List<IBT_WergibtFrei>();

                // Looks up the right by primary key; if none exists the empty result is returned.
                Rechte rechte = Entitaeten.Rechte.FirstOrDefault(item => item.PK_Recht.Equals(rechtId.Value));
                if (rechte != null)
                {
                    // The contacts come from the right's WergibtFrei navigation property and are
                    // materialised before being copied.
                    var wergibtfreiList = rechte.WergibtFrei.ToList();
                    foreach (WergibtFrei wergibtFrei in wergibtfreiList)
                    {
                        result.Add(new BT_WergibtFrei(wergibtFrei.PK_WergibtFrei, wergibtFrei.Bnummer,
                         wergibtFrei.Benutzername, wergibtFrei.Email));
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;

            }
        }


        /// <summary>
        /// Freigaben zu Kennungen
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<IBT_KennungZuFreigabe> HoleFreigabenByKennung(int? id)
        {
            // Always returns a new empty list; no data is read.
            return new List<IBT_KennungZuFreigabe>();
        }


        /// <summary>
        /// Holt Benutzerobject zur übergebenen Kennung
        /// </summary>
        /// <param name="_kennung"></param>
        /// <returns></returns>
        public IBT_Benutzer HoleBenutzerZuKennung(string _kennung)
        {
            // Stays null unless a login row with the given name is found.
            IBT_Kennung tmpKennung = null;
            try
            {
                //Pruefen ob Umwandlung möglich / Prozedur kann sonst nicht ausgeführt werden
                if (!String.IsNullOrEmpty(_kennung))
                {
                    // Logged at debug level before the lookup so the requested name shows up even
                    // when the lookup fails.
                    Log4BT.Debug(BT_LogBereich.Allgemein, "Kennung: " + _kennung + " Source: " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    // Matches the login name case-insensitively, so for example "abc" finds a
                    // stored "ABC".
                    var tmpKennungen = Entitaeten.Kennungen.FirstOrDefault(aKennung => aKennung.Kennung.Equals(_kennung, StringComparison.InvariantCultureIgnoreCase));

                    // Built with the four-argument constructor; the checks below rely on its
                    // Status and Rollen.
                    if (tmpKennungen != null)
                        tmpKennung = new BT_Kennung(tmpKennungen.PK_Kennung, tmpKennungen.Kennung,
                            tmpKennungen.Beschreibung, tmpKennungen.Status);

                    //Ist ein Eintrag vorhanden?
                    if (tmpKennung == null)
                    {
                        // The message object is requested from the factory, but for an unknown
                        // login the method returns null instead of throwing.
                        BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung,
                             BT_ST_Meldung.BenutzerNichtAnwendbar, Resource.KennungNichtVorhanden);
                        // Unknown login: null, the same result as an empty name.
                        return null;
                    }

                    //Mind. einer Rolle Status Prüfung
                    if (String.IsNullOrWhiteSpace(tmpKennung.Status) || tmpKennung.Status == "Prüfung")
                    {
                        // An empty, whitespace-only or "Prüfung" status blocks the login with a
                        // BT_Exception carrying a warning message.
                        throw new BT_Exception(
                          BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                              BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BenutzerNichtAnwendbar, Resource.KennungStatusPruefung));
                    }

                    //Mind. einer Rolle Status Abgelehnt
                    if (tmpKennung.Status == "Abgelehnt")
                    {
                        // A rejected login is blocked with its own message; any other non-empty
                        // status passes on to the role checks.
                        throw new BT_Exception(
                          BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                              BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BenutzerNichtAnwendbar, Resource.KennungStatusAbgelehnt));

                    }

                    // The role checks below need at least one role, and this check makes the later
                    // Rollen[0] accesses possible.
                    if (tmpKennung.Rollen == null || tmpKennung.Rollen.Count == 0)
                    {
                        IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BenutzerNichtAnwendbar,
                            Resource.KennungKeineRolle);

                        // The login name is appended to the message text so the warning shows
                        // which login has no role.
                        meldung.Text += Environment.NewLine + "Kennung: " + _kennung;

                        throw new BT_Exception(meldung);
                    }

                    //Mind. Eine Rolle noch nicht Gültig?
                    if (tmpKennung.Rollen.All(_rol => _rol.GueltigAb > DateTime.Today))
                    {
                        // The message reports the start date and name of the first role, not
                        // necessarily the role with the earliest start.
                        IBT_Meldung anmeldungGueltig = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BenutzerNichtAnwendbar
                           , String.Format(Resource.KennungGueltigAb, tmpKennung.Rollen[0].GueltigAb));

                        anmeldungGueltig.Text += Environment.NewLine + "Rolle: " + tmpKennung.Rollen[0].Name;

                        throw new BT_Exception(anmeldungGueltig);
                    }

                    //Alle Rollen nicht mehr Gültig?
                    if (tmpKennung.Rollen.All(_rol => _rol.GueltigBis < DateTime.Today))
                    {
                        // As in the previous check, the date and name come from the first role in
                        // the list.
                        IBT_Meldung anmeldungGueltig = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.BenutzerNichtAnwendbar
                          , String.Format(Resource.KennungGueltigBis, tmpKennung.Rollen[0].GueltigBis));
                        anmeldungGueltig.Text += Environment.NewLine + "Rolle: " + tmpKennung.Rollen[0].Name;

                        throw new BT_Exception(anmeldungGueltig);
                    }


                    // Reached only after all checks passed. A mix of a future role and an expired
                    // role passes both All checks, since neither condition holds for every role.
                    return new BT_Benutzer(tmpKennung);
                }
                else
                {
                    // An empty or null name is not an error: it is logged at debug level and null
                    // is returned.
                    Log4BT.Debug(BT_LogBereich.Allgemein, "Kennung ist null or empty");

                    return null;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Every exception, including the BT_Exception thrown by the checks above, is
                // logged as an error and passed on to the caller.
                throw ex;
            }
        }


        /// <summary>
        /// Holt Rolle mit höchster Versionsnummer (auch ungültige Rollen)
        /// </summary>
        /// <param name="_rollenname"></param>
        /// <returns></returns>
        public IBT_Rolle HoleLetzteRolle(string _rollenname, string _status = null)
        {
            // Holds the best match so far; stays null if no role has the given name.
            IBT_Rolle rolle = null;
            //  _status nur übergeben, falls der Prozess überhaupt darauf Rücksicht nehmen soll.
            foreach (Rollen result in this.Entitaeten.Rollen)
            {
                // Exact, case-sensitive name comparison, done in memory while iterating over all
                // roles.
                if (result.Name == _rollenname)
                {
                    // Replaces the candidate if none exists yet, if it has no version number, or
                    // if the new version is higher. Example with versions 2, null, 5: 2 is taken,
                    // null does not beat 2 because a comparison with null is false, then 5
                    // replaces 2.
                    if (rolle == null || !rolle.Versionsnummer.HasValue || result.Versionsnummer > rolle.Versionsnummer)
                    {
                        // Each replacement builds a full BT_Rolle and loads its tariffs, so
                        // earlier candidates cost tariff queries too.
                        rolle = new BT_Rolle(result.PK_Rolle, result.Name, result.Bezeichnung, result.Ersteller, null
                            , null, HoleTarifeByRolle(result.PK_Rolle), result.GueltigAb, result.GueltigBis, result.Status, result.Versionsnummer);
                    }
                }
            }
            // There is no try/catch here, so database errors reach the caller unlogged.
            return rolle;
        }


        /// <summary>
        /// Holt Kennung aus der Benutzerverwaltung.( Online-Parameter hat hier keine Bedeutung)
        /// </summary>
        /// <param name="kennwort"></param>
        /// <param name="onlineVersion"></param>
        /// <returns></returns>
        public IBT_Kennung HoleKennung(string kennwort, bool onlineVersion = true)
        {
            // With a single argument, C# picks the overload without the optional parameter, so
            // this calls the lookup below rather than itself.
            return HoleKennung(kennwort);
        }


        /// <summary>
        /// Holt Kennung zu Kennwort aus lokaler Datenbank
        /// </summary>
        /// <param name="_kennwort"></param>
        /// <returns></returns>
        public IBT_Kennung HoleKennung(string _kennwort)
        {
            try
            {
                IBT_Kennung result = null;

                // Compares with Equals without a StringComparison argument, unlike the
                // case-insensitive lookup in HoleBenutzerZuKennung.
                var kennung = Entitaeten.Kennungen.FirstOrDefault(item => item.Kennung.Equals(_kennwort));
                if (kennung != null)
                {
                    // Roles and rights are loaded through the private helpers using the found
                    // primary key; the list of releases is always empty.
                    result = new BT_Kennung(kennung.PK_Kennung, kennung.Kennung, kennung.Beschreibung, kennung.Status, this.HoleRollenBeiKennung(kennung.PK_Kennung), this.HoleRechteBeiKennung(kennung.PK_Kennung), new List<IBT_KennungZuFreigabe>());
                }


                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Any failure, including one inside the helpers, which have no try/catch of their
                // own, is logged and gives null.
                return null;

            }

        }


        /// <summary>
        /// Alle Rechte
        /// </summary>
        /// <returns></returns>
        public List<IBT_Recht> HoleAlleRechte()
        {
            // Created before the try, so a failure partway returns the rights mapped so far.
            var result = new List<IBT_Recht>();

            try
            {
                // Each row of the Rechte table becomes one BT_Recht with all six fields copied.
                foreach (Rechte aRolechte in Entitaeten.Rechte)
                {
                    var rol = new BT_Recht(aRolechte.PK_Recht, aRolechte.Name, aRolechte.Beschreibung, aRolechte.StandardRecht, aRolechte.BTplusName, aRolechte.BTplusId);

                    result.Add(rol);
                }


                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// Alle Kennungen.
        /// </summary>
        /// <returns></returns>
        public List<IBT_Kennung> HoleAlleKennungen()
        {
            // On failure the logins mapped so far are returned.
            var result = new List<IBT_Kennung>();

            try
            {
                foreach (Kennungen aKennung in Entitaeten.Kennungen)
                {
                    // Mapped with the four-argument constructor, without roles or rights.
                    var kennung = new BT_Kennung(aKennung.PK_Kennung, aKennung.Kennung, aKennung.Beschreibung, aKennung.Status);

                    result.Add(kennung);
                }


                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// Alle Rollen.
        /// </summary>
        /// <returns></returns>
        public List<IBT_Rolle> HoleAlleRollen()
        {

            // On failure the roles mapped so far are returned.
            var result = new List<IBT_Rolle>();

            try
            {
                foreach (Rollen item in Entitaeten.Rollen)
                {
                    // Each role also gets its tariffs through HoleTarifeByRolle, which reloads all
                    // tariffs for every role.
                    var rol = new BT_Rolle(item.PK_Rolle, item.Name, item.Bezeichnung, item.Ersteller, null
                        , null, HoleTarifeByRolle(item.PK_Rolle), item.GueltigAb, item.GueltigBis, item.Status, item.Versionsnummer);

                    result.Add(rol);
                }


                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }



        /// <summary>
        /// Alle Recht->Wer gibt frei Einträge
        /// </summary>
        /// <returns></returns>
        public List<IBT_WergibtFrei> HoleAlleWergibtFrei()
        {
            // On failure the entries mapped so far are returned.
            var result = new List<IBT_WergibtFrei>();

            try
            {
                // Reads every release contact regardless of the right it belongs to; WerGibtFrei
                // filters by right.
                foreach (WergibtFrei rol in this.Entitaeten.WergibtFrei)
                {
                    var wfrei = new BT_WergibtFrei(rol.PK_WergibtFrei, rol.Bnummer, rol.Benutzername, rol.Email);

                    result.Add(wfrei);
                }


                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// Alle Tarife.
        /// </summary>
        /// <returns></returns>
        public List<IBT_Tarif> HoleAlleTarife()
        {

            // This full list also serves as the lookup table for HoleTarifeByRolle.
            var result = new List<IBT_Tarif>();

            try
            {
                foreach (Tarife item in Entitaeten.Tarife)
                {
                    var tar = new BT_Tarif(item.PK_Tarif, item.Name, item.Beschreibung);

                    result.Add(tar);
                }


                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }



        /// <summary>
        /// Alle Depots
        /// </summary>
        /// <returns></returns>
        public List<IBT_Depot> HoleAlleDepots()
        {

            // This full list also serves as the lookup table for HoleDepotsByRolle.
            var result = new List<IBT_Depot>();

            try
            {
                foreach (Depots item in Entitaeten.Depots)
                {
                    var dep = new BT_Depot(item.PK_Depot, item.Depotnummer, item.Beschreibung, item.Depottext);

                    result.Add(dep);
                }


                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// Alle Standarddepots
        /// </summary>
        /// <returns></returns>
        public List<IBT_StandardDepot> HoleAlleStandardDepots()
        {

            // On failure the standard depots mapped so far are returned.
            var result = new List<IBT_StandardDepot>();

            try
            {
                foreach (StandardDepots item in Entitaeten.StandardDepots)
                {
                    var dep = new BT_StandardDepot(item.PK_StandardDepots, item.Depotnummer, item.Beschreibung);

                    result.Add(dep);
                }


                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.Allgemein, ex, "Fehler" + " " + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;

            }
        }

        /// <summary>
        /// Speichert das Kennung-Objekt
        /// </summary>
        /// <param name="kennung"></param>
        public void SpeicherKennung(IBT_Kennung kennung)
        {
            // Always throws; nothing is logged and nothing is written.
            throw new NotSupportedException("Für die Kompaktversion wird ein speichern nicht unterstützt!");
        }

        /// <summary>
        /// Speichert das Agenturnummer-Objekt.
        /// Diese Methode macht hier gar nichts.
        /// </summary>
        /// <param name="agenturnummer"></param>
        public void SpeicherAgenturnummer(IBT_Agenturnummer agenturnummer)
        {
        }


        /// <summary>
        /// Holt alle Rollen von der gegebenen Kennung
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private List<IBT_Rolle> HoleRollenBeiKennung(int? id)
        {
            // No try/catch: a null id or a database error propagates to HoleKennung, which logs it
            // and returns null.
            var result = new List<IBT_Rolle>();
            // Only a reference to the set is kept; each FirstOrDefault below runs its own query
            // against it.
            var rollen = Entitaeten.Rollen;
            var kennung = Entitaeten.Kennungen.FirstOrDefault(item => item.PK_Kennung.Equals(id.Value));
            if (kennung != null)
            {
                var kennungenZuRolle = Entitaeten.KennungenZuRollen.Where(item => item.FK_Kennung.Equals(kennung.PK_Kennung));

                if (kennungenZuRolle != null)
                {
                    // The link rows are materialised first, then each role is looked up by
                    // FK_Rolle.
                    foreach (KennungenZuRollen kennungZuRolle in kennungenZuRolle.ToList())
                    {
                        var rolle = rollen.FirstOrDefault(rollenItem => rollenItem.PK_Rolle.Equals(kennungZuRolle.FK_Rolle));

                        // Found roles are built in full, including their tariffs; link rows
                        // pointing to a missing role are skipped.
                        if (rolle != null)
                            result.Add(new BT_Rolle(rolle.PK_Rolle, rolle.Name, rolle.Bezeichnung, rolle.Ersteller, null
                                , null, HoleTarifeByRolle(rolle.PK_Rolle), rolle.GueltigAb, rolle.GueltigBis, rolle.Status, rolle.Versionsnummer));

                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Holt alle Rechte von der gegebenen Kennung
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private List<IBT_Recht> HoleRechteBeiKennung(int? id)
        {
            // Same scheme as HoleRollenBeiKennung, using the KennungenZuRechte link table.
            var result = new List<IBT_Recht>();
            var rechte = Entitaeten.Rechte;
            // A null id throws on .Value; HoleKennung catches and logs it.
            var kennung = Entitaeten.Kennungen.FirstOrDefault(item => item.PK_Kennung.Equals(id.Value));
            if (kennung != null)
            {
                var kennungenZuRechte = Entitaeten.KennungenZuRechte.Where(item => item.FK_Kennung.Equals(kennung.PK_Kennung));

                if (kennungenZuRechte != null)
                {
                    foreach (var kennungZuRechte in kennungenZuRechte.ToList())
                    {

                        // One lookup per link row; rights that do not exist are skipped, duplicate
                        // links give duplicate entries.
                        var recht = rechte.FirstOrDefault(rechtItem => rechtItem.PK_Recht.Equals(kennungZuRechte.FK_Recht));

                        if (recht != null)
                            result.Add(new BT_Recht(recht.PK_Recht, recht.Name, recht.Beschreibung, recht.StandardRecht, recht.BTplusName, recht.BTplusId));

                    }
                }
            }

            return result;
        }



    }
}

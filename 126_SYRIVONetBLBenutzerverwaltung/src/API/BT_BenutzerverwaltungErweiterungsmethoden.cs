namespace SYRIVO.Net.BL.Benutzerverwaltung.API
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Linq;
    using System.Reflection;

    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.DB;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;

    public static class BT_BenutzerverwaltungErweiterungsmethoden
    {
        /// <summary>
        /// Every converter in this class logs any exception; the role, rights and depot converters
        /// then rethrow it, the others return an empty list instead.
        /// </summary>
        public static List<IBT_Rolle> DbRollenToBTRollen(this EntityCollection<Rollen> rollen)
        {
            try
            {
                List<IBT_Rolle> _rollen = new List<IBT_Rolle>();

                foreach (Rollen _rolle in rollen)
                {
                    // Rights, depots and tariffs are converted here as well, each through its own
                    // converter; a failure in the rights or depots is passed on, a failure in the
                    // tariffs empties only that sub-list and does not drop the role.
                    _rollen.Add(new BT_Rolle(_rolle.PK_Rolle, _rolle.Name, _rolle.Bezeichnung, _rolle.Ersteller, _rolle.RollenZuRechte.DbRollenZuRechteToBTRechte(), _rolle.RollenZuDepots.DbRollenZuDepotsToBTDepots(), _rolle.Tarife.DbTarifzuBTTarif(), _rolle.GueltigAb, _rolle.GueltigBis, _rolle.Status, _rolle.Versionsnummer));
                }

                return _rollen;
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenBankFehler, _ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        public static List<IBT_Tarif> DbTarifzuBTTarif(this EntityCollection<Tarife> tarife)
        {
            try
            {
                List<IBT_Tarif> _tarif = new List<IBT_Tarif>();

                foreach (Tarife _tarife in tarife)
                {
                    _tarif.Add(new BT_Tarif(_tarife.PK_Tarif, _tarife.Name, _tarife.Beschreibung));
                }

                return _tarif;
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenBankFehler, _ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return new List<IBT_Tarif>();
            }
        }
        /// <summary>
        /// Konvertiert eine Collection von Rechte in eine Liste von Recht
        /// </summary>
        /// <param name="rechte">die Collection</param>
        /// <returns>die Liste</returns>
        public static List<IBT_Recht> DbRechteToBTRechte(this EntityCollection<Rechte> rechte)
        {
            try
            {
                List<IBT_Recht> _rechte = new List<IBT_Recht>();

                foreach (Rechte _recht in rechte)
                {
                    // Rights read directly are given null approvers, unlike the rights reached
                    // through roles, which carry their approvers.
                    _rechte.Add(new BT_Recht(_recht.PK_Recht, _recht.Name, _recht.Beschreibung, _recht.StandardRecht, _recht.BTplusName, _recht.BTplusId, null));
                }

                return _rechte;
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenBankFehler, _ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        public static List<IBT_KennungZuFreigabe> DBKennungZuFreigabeZuBTKennungZuFreigabe(this EntityCollection<KennungenZuFreigaben> werte)
        {
            try
            {
                List<IBT_KennungZuFreigabe> _kennungZuFreigaben = new List<IBT_KennungZuFreigabe>();

                foreach (KennungenZuFreigaben _wanted in werte)
                {
                    _kennungZuFreigaben.Add(new BT_KennungZuFreigabe(_wanted.FK_Kennung, _wanted.FK_WergibtFrei, _wanted.Antwort));
                }

                return _kennungZuFreigaben;
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenBankFehler, _ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return new List<IBT_KennungZuFreigabe>();
            }
        }

        /// <summary>
        /// Extractiert aus den Collektion DbRollenZuRechte die Rechte
        /// </summary>
        /// <param name="rollenZuRechte">die extension basis</param>
        /// <returns>List mit extrentierten Rechten</returns>
        public static List<IBT_Recht> DbRollenZuRechteToBTRechte(this EntityCollection<RollenZuRechte> rollenZuRechte)
        {
            try
            {
                List<IBT_Recht> _extent = new List<IBT_Recht>();

                // Each row reads its linked right and its approvers; a row with no right throws,
                // and the error is passed to the caller.
                _extent.AddRange(rollenZuRechte.Select(rzu => new BT_Recht(rzu.Rechte.PK_Recht, rzu.Rechte.Name, rzu.Rechte.Beschreibung, rzu.Rechte.StandardRecht, rzu.Rechte.BTplusName, rzu.Rechte.BTplusId, rzu.Rechte.WergibtFrei.DbWergibtFreiToBTWergibtFrei())));

                return _extent;
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenBankFehler, _ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// konvertiert die DbRollenZuDepots in BT_Depots im Sinne von BenutzerverwaltungApi
        /// </summary>
        /// <param name="rollenZuDepots">die Extension Basie</param>
        /// <returns>List mit BT_Depots</returns>
        public static List<IBT_Depot> DbRollenZuDepotsToBTDepots(this EntityCollection<RollenZuDepots> rollenZuDepots)
        {
            try
            {
                List<IBT_Depot> _werte = new List<IBT_Depot>();

                // If any depot row fails, the error is passed to the caller.
                _werte.AddRange(rollenZuDepots.Select(rzd => new BT_Depot(rzd.Depots.PK_Depot, rzd.Depots.Depotnummer, rzd.Depots.Beschreibung, rzd.Depots.Depottext)));

                return _werte;
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenBankFehler, _ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// konvertiert die Werte von DbWergibtFrei in BT_WergibtFrei
        /// </summary>
        /// <param name="wergibtFrei">die Extension basie</param>
        /// <returns>List mit BT_WergibtFrei Personen</returns>
        public static List<IBT_WergibtFrei> DbWergibtFreiToBTWergibtFrei(this EntityCollection<WergibtFrei> wergibtFrei)
        {
            try
            {
                List<IBT_WergibtFrei> _werte = new List<IBT_WergibtFrei>();

                _werte.AddRange(wergibtFrei.Select(wgf => new BT_WergibtFrei(wgf.PK_WergibtFrei, wgf.Bnummer, wgf.Benutzername, wgf.Email)));

                return _werte;
            }
            catch (Exception _ex)
            {
                Log4BT.Fehler(BT_LogBereich.DatenBankFehler, _ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                return new List<IBT_WergibtFrei>();
            }
        }
    }
}

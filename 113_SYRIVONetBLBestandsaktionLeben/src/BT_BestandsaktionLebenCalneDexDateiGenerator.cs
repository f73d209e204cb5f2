/*
 * Builds a CalneDex file for an application from its campaign data. It resolves the campaign's
 * product assignment name to a navigation point, serializes the application and passes the bytes
 * and navigation point to CalneDexDateiGenerator. It then wraps the result, with a generated file
 * name, in a transfer object. Product assignments are looked up first in a shared cache and, on a
 * miss, in the injected DatenService, and found entries are added to the cache. Failures are
 * reported as false plus a message text instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    /// <summary>
    /// Implements the injection interface so DatenService can be set from outside; the message and
    /// file-name helpers are created on first access.
    /// </summary>
    public class BT_BestandsaktionLebenCalneDexDateiGenerator : BT_IBestandsaktionMelleNortenServiceDependencyInjektion
    {
        #region Fields

        private BT_IBestandsaktionMelleNortenService dataService;
        private BT_BestandsaktionLebenMeldungsGenerator meldungsGenerator;
        private BT_BestandsaktionLebenAktionsDateiNamenGenerierung dateiNamenGenerator;
        private const string CalnedexDateiId = "00000000-0000-0000-0000-000000000000";

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the dataservice.
        /// </summary>
        /// <value>
        /// The datenservice.
        /// </value>
        public BT_IBestandsaktionMelleNortenService DatenService
        {
            get { return dataService; }
            set { dataService = value; }
        }

        /// <summary>
        /// Created on first access and reused for every later message of this instance.
        /// </summary>
        public BT_BestandsaktionLebenMeldungsGenerator MeldungsGenerator
        {
            get
            {
                if (meldungsGenerator == null)
                {
                    meldungsGenerator = new BT_BestandsaktionLebenMeldungsGenerator();
                }
                return meldungsGenerator;
            }
        }

        public BT_BestandsaktionLebenAktionsDateiNamenGenerierung DateiNamenGenerator
        {
            get
            {
                if (dateiNamenGenerator == null)
                {
                    dateiNamenGenerator = new BT_BestandsaktionLebenAktionsDateiNamenGenerierung();
                }
                return dateiNamenGenerator;
            }
        }

        #endregion
        /// <summary>
        /// Returns true without creating a file when there is no campaign data or appending is not
        /// requested, so callers must check calnedexDatei for null as well as the result. Errors are
        /// logged and returned as a message, never thrown.
        /// </summary>
        public bool TryLiefereCalneDexDatei(BT_Antrag antragAusVorlage, bool istkorrigiert, out BT_BestandsaktionMelleNorteiTransferObjekt calnedexDatei, out string meldung, bool istAngebotsliste = false)
        {
            meldung = string.Empty;
            calnedexDatei = null;
            byte[] calnedexDateiDaten = null;
            string navigationsZuordnung = string.Empty;

            try
            {
                // When campaign data is missing or appending is not requested, nothing below runs
                // and the method returns true with calnedexDatei still null.
                BT_BestandsaktionDaten bestandsAktionsDaten = antragAusVorlage.BestandsaktionDaten();
                if (bestandsAktionsDaten != null && bestandsAktionsDaten.CalneDexDateiAnfuegen == true)
                {

                    // The navigation point is resolved before the campaign data may be removed
                    // below, because the lookup reads the product assignment from that data.
                    if (!(TryGetNavigationszuordnung(antragAusVorlage, out navigationsZuordnung, out meldung)))
                    {
                        return false;
                    }
                    //Wenn EvradorBestandsaktion false, dann die Bestandsaktionsdaten aus dem Vorgang entfernen
                    var bestandsaktionsDaten = antragAusVorlage.BestandsaktionDaten();
                    if (bestandsaktionsDaten != null)
                    {
                        if (bestandsaktionsDaten.EvradorBestandsaktion.HasValue)
                        {
                            if (!bestandsaktionsDaten.EvradorBestandsaktion.Value)
                            {
                                // An explicit false Evrador flag removes the campaign data from
                                // the caller's application before serialization, so the file does
                                // not contain it; this change stays even if generation fails. A
                                // null or true flag keeps the data.
                                antragAusVorlage.ZusaetzlicheGeschaeftsvorgangDaten.Remove(
                                    bestandsaktionsDaten);
                            }
                        }
                    }

                    // The application is serialized after that removal, so the removal decides
                    // what the file contains.
                    if (
                        new CalneDexDateiGenerator().TryGeneriereCalneDexDatei(
                            antragAusVorlage.ToByteArray(),
                            CalnedexDateiId,
                            navigationsZuordnung,
                            String.Empty,
                            out calnedexDateiDaten,
                            out meldung
                            ))
                    {
                        // The application-based name is always generated; for offer lists it is
                        // then replaced by the offer-list name.
                        string dateiName = this.DateiNamenGenerator.GeneriereDateiName(antragAusVorlage, istkorrigiert);
                        if (istAngebotsliste)
                        {
                            dateiName = this.DateiNamenGenerator.GeneriereDateiNameAngebotsListe();
                        }
                        calnedexDatei = new BT_BestandsaktionMelleNorteiTransferObjekt(
                            dateiName,
                            false,
                            calnedexDateiDaten,
                            "CalneDex"
                            );
                    }
                    else
                    {
                        // meldung holds whatever message the generator returned.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                // The message includes the exception text and stack trace.
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message + ex.StackTrace);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the first campaign data on the application, resolves its Produktzuordnung name
        /// through cache or data service, and returns its NavigationsPunkt; every failure path sets
        /// a message and returns false.
        /// </summary>
        private bool TryGetNavigationszuordnung(BT_Antrag antrag, out string navigationsZuordnung, out string meldung)
        {
            BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
            navigationsZuordnung = string.Empty;
            meldung = string.Empty;
            bool result = false;

            try
            {
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
                BT_BestandsaktionDaten bestandsAktionsDaten = null;

                // Only the first BT_BestandsaktionDaten entry is used; any further ones are
                // ignored.
                BT_ZusaetzlicheGeschaeftsvorgangDaten bestandsaktionsDaten = antrag.ZusaetzlicheGeschaeftsvorgangDaten.Where(item => item as BT_BestandsaktionDaten != null).FirstOrDefault();
                if (bestandsaktionsDaten != null)
                {
                    bestandsAktionsDaten = bestandsaktionsDaten as BT_BestandsaktionDaten;
                }
                else
                {
                    meldung = MeldungsGenerator.GeneriereMeldungsText("Keine BestandsaktionDaten verfügbar.");
                    return false;
                }

                if (!String.IsNullOrEmpty(bestandsAktionsDaten.Produktzuordnung))
                {
                    // On a cache miss the data service is searched by name ignoring case. Only
                    // found entries are cached, so an unknown name reaches the service on every
                    // call. If DatenService is not set, the resulting exception ends in the catch
                    // below.
                    BT_BestandsaktionLebenProduktZuordnung produktZuordnung = BT_BestandsaktionLebenProduktZuordnungCache.ProduktZuOrdnungAusCache(bestandsAktionsDaten.Produktzuordnung);
                    if (produktZuordnung == null)
                    {
                        produktZuordnung =
                            DatenService.Zuordnungen().Where(item => item.Name.Equals(bestandsAktionsDaten.Produktzuordnung, StringComparison.InvariantCultureIgnoreCase)).
                                FirstOrDefault();
                        if (produktZuordnung != null)
                        {
                            BT_BestandsaktionLebenProduktZuordnungCache.AddProduktZuOrdnung(produktZuordnung);
                        }
                    }

                    if (produktZuordnung != null)
                    {
                        navigationsZuordnung = produktZuordnung.NavigationsPunkt;
                        result = true;
                    }
                    else
                    {
                        meldung = MeldungsGenerator.GeneriereMeldungsText("Produktzuordnung konnte nicht aufgelöst werden.");
                    }
                }
                else
                {
                    meldung = MeldungsGenerator.GeneriereMeldungsText("Produktzuordnung ist leer.");
                }

                // result stays false on the two failure branches above, each of which has set
                // meldung.
                return result;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = MeldungsGenerator.GeneriereMeldungsText("Fehler" + ex.Message);
                return false;
            }
        }
    }
}

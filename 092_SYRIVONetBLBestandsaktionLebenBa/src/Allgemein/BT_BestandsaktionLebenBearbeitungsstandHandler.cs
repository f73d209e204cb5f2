/*
 * Reads and writes processing states for an id and a type through a data service that the caller
 * passes in on each call, with optional encryption of each entry. Both methods use one encryptor
 * that this instance creates on first use. The Verschluesselt flag, true by default, decides
 * whether entries are encrypted before writing and decrypted after loading. Loading fetches a list
 * of strings and decrypts each entry separately. Writing encrypts one string and hands it to
 * TryVerarbeitungsstandHinzufuegen. Neither method lets an exception escape: failures come back as
 * false or as the result list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis.Allgemein
{
    /// <summary>
    /// Klasse zur Loggung eines Bearbeitungsstandes
    /// </summary>
    public class BT_BestandsaktionLebenBearbeitungsstandHandler
    {
        #region Variablen

        /// <summary>
        /// Verschlüsselung
        /// </summary>
        private BT_BestandsaktionLebenVerschluesselung verschluessler;

        /// <summary>
        /// Verschlüsselung an oder aus
        /// </summary>
        private bool verschluesselt = true;

        #endregion Variablen

        #region Getter/Setter

        /// <summary>
        /// Verschlüsselung
        /// </summary>
        public BT_BestandsaktionLebenVerschluesselung Verschluessler
        {
            get
            {
                // The encryptor is created on first access and then reused by both methods of this
                // instance.
                if (this.verschluessler == null)
                {
                    this.verschluessler = new BT_BestandsaktionLebenVerschluesselung();
                }
                return this.verschluessler;
            }
        }

        /// <summary>
        /// Verschlüsselung an oder aus
        /// </summary>
        public bool Verschluesselt
        {
            // The flag must match the one used when the entries were written: entries written
            // encrypted and then loaded with the flag off are returned as the raw encrypted
            // strings.
            get { return this.verschluesselt; }
            set { this.verschluesselt = value; }
        }

        #endregion Getter/Setter

        #region Methoden

        /// <summary>
        /// Holt den Verarbeitungsstand
        /// </summary>
        /// <param name="idVerarbeitungsStand">Id des Verarbeitungsstandes</param>
        /// <param name="type">Type / Ort</param>
        /// <param name="DatenService">BT_BestandsaktionDatenservice</param>
        /// <returns>Verarbeitungsstände</returns>
        public List<string> LadeVerarbeitungsstaende(string idVerarbeitungsStand, string type, BT_IBestandsaktionMelleNortenService DatenService)
        {
            // The raw list is filled by the service. The second list is what every early exit and
            // every failure path returns, so those paths give an empty list rather than null.
            List<String> verarbeitungsstaendeDatenbasis = new List<string>();
            List<String> verarbeitungsstaende = new List<string>();
            try
            {
                // keine Id?
                if (String.IsNullOrEmpty(idVerarbeitungsStand))
                {
                    return verarbeitungsstaende;
                }
                // kein Type?
                if (String.IsNullOrEmpty(type))
                {
                    return verarbeitungsstaende;
                }
                // nicht initialisiert?
                if (DatenService == null)
                {
                    return verarbeitungsstaende;
                }
                // The error text from the service and from decryption is written here and then
                // discarded. Callers only see the list.
                String fehler;
                // Verarbeitungsstände lesen?
                if (DatenService.TryVerarbeitungsstandLaden(idVerarbeitungsStand, type, out verarbeitungsstaendeDatenbasis, out fehler))
                {
                    // verschlüsselt?
                    if (Verschluesselt)
                    {
                        // Each stored entry is decrypted on its own, and entries that fail
                        // decryption are dropped without notice. For example, with three stored
                        // entries where the middle one fails, two entries come back in their
                        // original order.
                        foreach (String verschluesselterSchritt in verarbeitungsstaendeDatenbasis)
                        {
                            String entschluesselterSchritt = String.Empty;
                            if (Verschluessler.TryEntschluesselString(verschluesselterSchritt, out entschluesselterSchritt, out fehler))
                            {
                                verarbeitungsstaende.Add(entschluesselterSchritt);
                            }
                        }
                        return verarbeitungsstaende;
                    }
                    // With encryption off, the list from the service is returned unchanged.
                    return verarbeitungsstaendeDatenbasis;
                }
                else
                {
                    return verarbeitungsstaende;
                }
            }
            catch (Exception)
            {
                // If an exception occurs part way through decryption, the entries added so far are
                // returned. Otherwise the list is empty.
                return verarbeitungsstaende;
            }
        }

        /// <summary>
        /// Schreibt den Verarbeitungsstand
        /// </summary>
        /// <param name="idVerarbeitungsStand">Id des Verarbeitungsstandes</param>
        /// <param name="verarbeitungsStand">Format BL (evtl. verschlüsselt) F</param>
        /// <param name="type">Type / Ort</param>
        /// <param name="DatenService">BT_BestandsaktionDatenservice</param>
        /// <returns>Schreibstatus</returns>
        public bool SchreibeVerarbeitungsstand(string idVerarbeitungsStand, string verarbeitungsStand, string type, BT_IBestandsaktionMelleNortenService DatenService)
        {
            // Unlike loading, writing does not check type for null or empty. It is passed to the
            // service as given.
            try
            {
                // keine Id?
                if (String.IsNullOrEmpty(idVerarbeitungsStand))
                {
                    return false;
                }
                // kein Verarbeitungsstand?
                if (String.IsNullOrEmpty(verarbeitungsStand))
                {
                    return false;
                }
                // nicht initialisiert?
                if (DatenService == null)
                {
                    return false;
                }
                String verschluesselterString;
                String fehler;
                // verschlüsseln?
                if (Verschluesselt)
                {
                    // If encryption fails, nothing is stored. On success the parameter is
                    // overwritten, so the service only ever receives the encrypted text.
                    if (Verschluessler.TryVerschluesseleString(verarbeitungsStand, out verschluesselterString, out fehler))
                    {
                        verarbeitungsStand = verschluesselterString;
                    }
                    else
                    {
                        return false;
                    }
                }
                // The result of the service call becomes the write status. Its error text is not
                // passed on.
                if (DatenService.TryVerarbeitungsstandHinzufuegen(idVerarbeitungsStand, type, verarbeitungsStand, out fehler))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception, whether from encryption or from the service, reports a failed
                // write.
                return false;
            }
        }

        #endregion Methoden
    }
}

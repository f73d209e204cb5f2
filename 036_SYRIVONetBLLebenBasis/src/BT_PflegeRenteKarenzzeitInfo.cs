/*
 * Supplies the waiting-period choices (none, 3, 6 and 12 months) for a selection list, and moves a
 * chosen value between that list and the care-insurance section of a life product. Create and
 * HatKarenzzeit read the waiting period from the product, and FuelleBiPro writes it back. Each of
 * these three methods logs any exception under the life-basis log area and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// SchnittstellenKlasse für Karenzzeiten in der Lebensplattform.
    /// </summary>
    public class BT_PflegeRenteKarenzzeitInfo
    {
        /// <summary>
        /// Each key equals its month count, so the key of a chosen entry can be passed straight to
        /// FuelleBiPro as the number of months.
        /// </summary>
        private const Int32 KeineKarenzzeitSchluessel = 0;
        private const Int32 Karenzzeit3MonateSchluessel = 3;
        private const Int32 Karenzzeit6MonateSchluessel = 6;
        private const Int32 Karenzzeit12MonateSchluessel = 12;

        /// <summary>
        /// Each property get builds a new entry, so callers never share or mutate one common
        /// instance.
        /// </summary>
        public static BT_AuswahlEintrag<Int32?> KeineKarenzzeit
        {
            get { return new BT_AuswahlEintrag<int?>(KeineKarenzzeitSchluessel , "0"); }
        }

        public static BT_AuswahlEintrag<Int32?> Karenzzeit3Monate
        {
            get { return new BT_AuswahlEintrag<Int32?>(Karenzzeit3MonateSchluessel, "3"); }
        }

        public static BT_AuswahlEintrag<Int32?> Karenzzeit6Monate
        {
            get { return new BT_AuswahlEintrag<Int32?>(Karenzzeit6MonateSchluessel, "6"); }
        }

        public static BT_AuswahlEintrag<Int32?> Karenzzeit12Monate
        {
            get { return new BT_AuswahlEintrag<Int32?>(Karenzzeit12MonateSchluessel, "12"); }
        }

        /// <summary>
        /// Auswahl Default-Wert.
        /// </summary>
        public static BT_AuswahlEintrag<Int32?> Default
        {
            // Default is also built fresh on each read, because it goes through KeineKarenzzeit.
            get { return KeineKarenzzeit; }
        }

        /// <summary>
        /// Liefert Komplettliste. Enumarable zur Performance-Optimierung.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<Int32?>> GetListeKomplett()
        {
            // The entries are yielded lazily in ascending order (0, 3, 6, 12), and every
            // enumeration creates new entry objects.
            yield return KeineKarenzzeit;
            yield return Karenzzeit3Monate;
            yield return Karenzzeit6Monate;
            yield return Karenzzeit12Monate;
        }

        /// <summary>
        /// Liefert Komplettliste als Liste.
        /// </summary>
        public static List<BT_AuswahlEintrag<Int32?>> Auswahlliste()
        {
            // ToList runs the enumeration once, so the returned list keeps the same four entries
            // for as long as the caller holds it.
            return GetListeKomplett().ToList();
        }

        /// <summary>
        /// ermittelt die Karenzzeit.
        /// </summary>
        /// <param name="_lebenProdukt">
        /// das LebensProdukt
        /// </param>
        /// <returns>
        /// die Karenzzeit in Monaten
        /// </returns>
        public static Int32? Create(BT_Produkt _lebenProdukt)
        {
            try
            {
                // GetPflegeAbsicherungHV is called again in each check, so a missing product,
                // section or waiting period returns null instead of throwing.
                if (_lebenProdukt != null
                 && _lebenProdukt.GetPflegeAbsicherungHV() != null
                 && _lebenProdukt.GetPflegeAbsicherungHV().Karrenzzeit != null)
                {
                    return _lebenProdukt.GetPflegeAbsicherungHV().Karrenzzeit.GetDauerInMonaten();
                }
                return null;
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BL_LebenBasis, e);
                // A bare throw rethrows the exception with its original stack trace after the
                // error has been logged.
                throw;
            }
        }

        public static bool HatKarenzzeit(BT_Produkt _lebenProdukt)
        {
            try
            {
                bool result = false;

                if (_lebenProdukt != null
                 && _lebenProdukt.GetPflegeAbsicherungHV() != null
                 && _lebenProdukt.GetPflegeAbsicherungHV().Karrenzzeit != null)
                {
                    // A period counts as present only when its year field is zero or more, so a
                    // period of 0 years still returns true.
                    if (_lebenProdukt.GetPflegeAbsicherungHV().Karrenzzeit.LaufzeitJahre >= 0)
                    {
                        result = true;
                    }
                }
                return result;

              }

            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BL_LebenBasis, e);
                throw;
            }
        }

        /// <summary>
        /// füllt die Dauer für die Karenzzeit.
        /// </summary>
        /// <param name="_wert">
        /// der Wert
        /// </param>
        /// <param name="_lebenProdukt">
        /// das BiPro-Modell
        /// </param>
        public static void FuelleBiPro(Int32? _wert,
                                      ref BT_Produkt _lebenProdukt)
        {
            try
            {
                // Without a product or a care section, the method changes nothing; the ref
                // parameter itself is never reassigned.
                if (_lebenProdukt != null
                 && _lebenProdukt.GetPflegeAbsicherungHV() != null)
                {
                    if (_wert.HasValue)
                    {
                        // A value of 6, for example, stores a new period whose LaufzeitMonate is
                        // 6, replacing any earlier period.
                        if (_wert.Value >= 0)
                        {
                            _lebenProdukt.GetPflegeAbsicherungHV().Karrenzzeit
                                = new BT_Dauer
                                      {
                                          LaufzeitMonate =
                                              _wert
                                      };
                        }
                        else
                        {
                            // A negative value removes the waiting period, just as a null value
                            // does in the branch below.
                            _lebenProdukt.GetPflegeAbsicherungHV().Karrenzzeit
                                = null;
                        }
                    }
                    else
                    {
                        _lebenProdukt.GetPflegeAbsicherungHV().Karrenzzeit
                            = null;
                    }
                }
            }
            catch (Exception e)
            {
                Log4BT.Fehler(BT_LogBereich.BL_LebenBasis, e);
                throw;
            }
        }
    }
}

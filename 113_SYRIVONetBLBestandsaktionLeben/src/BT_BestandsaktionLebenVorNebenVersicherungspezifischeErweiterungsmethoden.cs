namespace SYRIVO.Net.BL.BestandsaktionLeben {
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global.Logging;
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Each reader follows only the first sales product and its first product; any further entries
    /// are ignored.
    /// </summary>
    public static class BT_BestandsaktionLebenVorNebenVersicherungspezifischeErweiterungsmethoden {
        /// <summary>
        /// Die Methode gibt das Risikoprofil des ersten Produkts vom ersten Verkaufsprodukt zurück.
        /// </summary>
        /// <param name="vorNebenVersicherung">Die Vor- bzw. Nebenversicherung.</param>
        /// <returns>Die Methode gibt ein Objekt vom Typ BT_ST_Risikoprofil zurück oder im Fehlerfall NULL.</returns>
        public static BT_ST_Risikoprofil? Risikoprofil(this BT_VorNebenVersicherung vorNebenVersicherung) {
            BT_ST_Risikoprofil? risikoprofil = null;
            try {
                if (vorNebenVersicherung != null) {
                    // Verkaufsprodukt must not be null, or this line throws; the catch below then
                    // returns null.
                    BT_Verkaufsprodukt vpFirst = vorNebenVersicherung.Verkaufsprodukt.FirstOrDefault();
                    if (vpFirst != null && vpFirst.Produkt != null) {
                        BT_Produkt prodFirst = vpFirst.Produkt.FirstOrDefault();
                        if (prodFirst != null) {
                            // If the first product is not the life BT_Produkt, the "as" cast gives
                            // null and the member access throws; that is logged and null is
                            // returned.
                            risikoprofil = (prodFirst as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt).Risikoprofil;
                        }
                    }
                }

                return risikoprofil;
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                return risikoprofil;
            }
        }

        /// <summary>
        /// Die Methode gibt das Endalter der Hauptleistung des ersten Verkaufsprodukts von der BT_VorNebenVersicherung zurück.
        /// </summary>
        /// <param name="vorNebenVersicherung">Die Vor- bzw. Nebenversicherung.</param>
        /// <returns>Die Methode gibt ein int-Objekt zurück oder im Fehlerfall NULL.</returns>
        public static int? HauptversicherungEndalter(this BT_VorNebenVersicherung vorNebenVersicherung) {
            int? endalter = null;
            try {
                if (vorNebenVersicherung != null) {
                    // Only the first elementary product of the first product is read; here it is
                    // taken to be the main benefit.
                    BT_Verkaufsprodukt vpFirst = vorNebenVersicherung.Verkaufsprodukt.FirstOrDefault();
                    if (vpFirst != null && vpFirst.Produkt != null) {
                        BT_Produkt prodFirst = vpFirst.Produkt.FirstOrDefault();
                        if (prodFirst != null) {
                            BT_Elementarprodukt elementarprodukt = prodFirst.Elementarprodukt.FirstOrDefault();
                            if (elementarprodukt != null) {
                                // A safe cast, so a non-life elementary product gives null instead
                                // of an exception.
                                SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt elementarproduktHauptleistung = elementarprodukt as SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
                                if (elementarproduktHauptleistung != null) {
                                    endalter = elementarproduktHauptleistung.Endalter;
                                }
                            }
                        }
                    }
                }

                return endalter;
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                return endalter;
            }
        }

        /// <summary>
        /// Die Methode ermittelt kein Endalter der Berufsunfähigkeitsleistung und gibt stets NULL zurück.
        /// </summary>
        /// <param name="vorNebenVersicherung">Die Vor- bzw. Nebenversicherung.</param>
        /// <returns>Die Methode gibt NULL zurück.</returns>
        public static int? BUEndalter(this BT_VorNebenVersicherung vorNebenVersicherung) {
            // Always null; the try/catch cannot be reached by any exception.
            int? endalter = null;
            try {
                return endalter;
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                return endalter;
            }
        }

        /// <summary>
        /// Die Methode gibt Dynamikinformationen zurück.
        /// </summary>
        /// <param name="vorNebenVersicherung">Die Vor- bzw. Nebenversicherung.</param>
        /// <returns>Gibt eine Liste mit Dynamikinformationen zurück.</returns>
        public static SYRIVO.Net.DM.Basis.BT_List<BT_Dynamik> DynamikInformationen(this BT_VorNebenVersicherung vorNebenVersicherung) {
            // Starts as an empty list, so a missing sales product or product yields an empty list
            // rather than null.
            SYRIVO.Net.DM.Basis.BT_List<BT_Dynamik> dynamikItem = new SYRIVO.Net.DM.Basis.BT_List<BT_Dynamik>();
            try {
                if (vorNebenVersicherung != null) {
                    BT_Verkaufsprodukt vpFirst = vorNebenVersicherung.Verkaufsprodukt.FirstOrDefault();
                    if (vpFirst != null && vpFirst.Produkt != null) {
                        BT_Produkt prodFirst = vpFirst.Produkt.FirstOrDefault();
                        if (prodFirst != null) {
                            // Returns the product's own list instance, not a copy, so changes by
                            // the caller reach the product; it may be null if the product has
                            // none.
                            dynamikItem = prodFirst.Dynamik;
                        }
                    }
                }

                return dynamikItem;
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                return dynamikItem;
            }
        }

        /// <summary>
        /// Die Methode gibt ADG-Informationen zurück.
        /// </summary>
        /// <param name="vorNebenVersicherung">Die Vor- bzw. Nebenversicherung.</param>
        /// <returns>Gibt eine Liste mit ADG-Informationen zurück.</returns>
        public static SYRIVO.Net.DM.Basis.BT_List<BT_ADG> ADGInformationen(this BT_VorNebenVersicherung vorNebenVersicherung) {
            SYRIVO.Net.DM.Basis.BT_List<BT_ADG> lebenItem = new SYRIVO.Net.DM.Basis.BT_List<BT_ADG>();
            try {
                if (vorNebenVersicherung != null) {
                    BT_Verkaufsprodukt vpFirst = vorNebenVersicherung.Verkaufsprodukt.FirstOrDefault();
                    if (vpFirst != null && vpFirst.Produkt != null) {
                        // A safe cast, so a product that is not the life type leaves the empty
                        // default list in place.
                        SYRIVO.Net.DM.Bipro.Leben.BT_Produkt prodFirst = vpFirst.Produkt.FirstOrDefault() as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
                        if (prodFirst != null) {
                            lebenItem = prodFirst.ADG;
                        }
                    }
                }

                return lebenItem;
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                return lebenItem;
            }
        }
    }
}

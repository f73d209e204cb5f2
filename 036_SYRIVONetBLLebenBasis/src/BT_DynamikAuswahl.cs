/*
 * Maps a life product's dynamic-increase setting to four fixed choices and back again. Each choice
 * pairs a display text with a key and a BT_EnumDynamikBasis variant. KeineDynamik has the key
 * "keineDynamik" and a null variant, while the others take their key from the variant's Wert.
 * Liste builds the options offered for a product, and FuelleBipro writes a chosen key into the
 * product's first Dynamik entry. Create(BT_Produkt) reads that same first entry back, so reading
 * and writing must both target the main insurance when there is one, and the product itself
 * otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_DynamikAuswahl : BT_InfoMitSchluessel
    {
        private BT_EnumDynamikBasis m_dynamikArt;
        private decimal? m_dynamikWert;

        /// <summary>
        /// The key is derived from the variant's Wert, so these options' keys follow the enum
        /// value; the Wert field stays null on this path.
        /// </summary>
        private BT_DynamikAuswahl(string _text, BT_EnumDynamikBasis _dynamikArt)
            : base(_text, _dynamikArt.Wert.ToString())
        {
            this.m_dynamikArt = _dynamikArt;
        }

        private BT_DynamikAuswahl(string _text, string _schluessel, BT_EnumDynamikBasis _dynamikArt, decimal? _dynamikWert)
            : base(_text, _schluessel)
        {
            this.m_dynamikArt = _dynamikArt;
            this.m_dynamikWert = _dynamikWert;
        }

        public BT_EnumDynamikBasis Variante
        {
            get
            {
                return this.m_dynamikArt;
            }
        }

        public decimal? Wert
        {
            get
            {
                return this.m_dynamikWert;
            }
        }

        /// <summary>
        /// Every one of these properties builds a new instance on each call, so options are
        /// compared by Schluessel or Variante rather than by reference.
        /// </summary>
        public static BT_DynamikAuswahl KeineDynamik
        {
            get
            {
                return new BT_DynamikAuswahl("keine", "keineDynamik", null, null);
            }
        }

        public static BT_DynamikAuswahl Angestelltenversicherung
        {
            get
            {
                return new BT_DynamikAuswahl("Angestelltenversicherung", BT_EnumDynamikBasis.GemaessAnpassungDerBeitragsbemessungsgrenze_04);
            }
        }

        public static BT_DynamikAuswahl Prozent
        {
            get
            {
                return new BT_DynamikAuswahl("Prozent", BT_EnumDynamikBasis.ProgressiveDynamik_01);
            }
        }

        public static BT_DynamikAuswahl DynamikBbg
        {
            get
            {
                return new BT_DynamikAuswahl("Dynamik", BT_EnumDynamikErweitert.BBGDynamik_50);
            }
        }

        /// <summary>
        /// Lazily yields new instances, and both Create overloads search this sequence, so an
        /// option left out here can never be created or matched.
        /// </summary>
        public static IEnumerable<BT_DynamikAuswahl> Alle()
        {
            yield return BT_DynamikAuswahl.KeineDynamik;
            yield return BT_DynamikAuswahl.Angestelltenversicherung;
            yield return BT_DynamikAuswahl.Prozent;
            yield return BT_DynamikAuswahl.DynamikBbg;
        }

        public static BT_DynamikAuswahl Create(BT_Produkt _produkt)
        {
            BT_Elementarprodukt hauptVersicherung;

            // A product marked as taking its dynamic from presets has no explicit choice and gives
            // null. FuelleBipro sets this flag when it receives an unknown key.
            if (_produkt == null || _produkt.DynamikAusVoreinstellungen == true)
            {
                return null;
            }

            hauptVersicherung = _produkt.GetHauptVersicherung();

            // Only the first Dynamik entry counts. With no entry the ArtID is null and is compared
            // against KeineDynamik's null variant, so a product whose lists FuelleBipro cleared
            // reads back through that comparison.
            var dynamikFromLebenProdukt = hauptVersicherung == null 
                                              ? _produkt.Dynamik.FirstOrDefault() 
                                              : hauptVersicherung.Dynamik.FirstOrDefault();
            var dynamikArt  = dynamikFromLebenProdukt == null ? null : dynamikFromLebenProdukt.ArtID;

            return BT_DynamikAuswahl.Alle().FirstOrDefault(_info => _info.Variante == dynamikArt);
        }

        public static BT_DynamikAuswahl Create(string _schluessel)
        {
            // A key that matches none of the four options gives null, which FuelleBipro treats as
            // using the presets.
            return BT_DynamikAuswahl.Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        public static List<BT_AuswahlEintrag<string>> Liste(BT_Produkt _produkt, BT_Person _vp1, IBT_Benutzer _aktuellerBenutzer)
        {
            if (_produkt == null)
            {
                return null;
            }
            var temp = new List<BT_AuswahlEintrag<string>>();

            var hauptVersicherung = _produkt.GetHauptVersicherung();

            // Company-pension products get only KeineDynamik and possibly DynamikBbg, and with
            // single-premium payment they get an empty list.
            if (_produkt.BAV != null || _produkt.FirmenProdukt != null)
            {
                // bei Einmalbeitrag gibt es keine DynamikAuswahl
                if (_produkt.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
                {
                    temp.Add(BT_DynamikAuswahl.KeineDynamik.AuswahlEintrag());
                    // Only the product's BAV is read here; a product with FirmenProdukt set but
                    // BAV null is treated as not being a Rueckdeckung.
                    if (_produkt.BAV == null || _produkt.BAV.Durchfuehrungsweg != BT_ST_Durchfuehrungsweg.Rueckdeckung || !hauptVersicherung.IstFondsgebunden())
                    {
                        temp.Add(BT_DynamikAuswahl.DynamikBbg.AuswahlEintrag());
                    }
                }
            }
            else if (hauptVersicherung != null)
            {
                if (BT_DynamikHV.DynamikartAngestelltenErlaubt(_produkt))
                {
                    temp.Add(BT_DynamikAuswahl.Angestelltenversicherung.AuswahlEintrag());
                }
                temp.Add(BT_DynamikAuswahl.Prozent.AuswahlEintrag());
                temp.Add(BT_DynamikAuswahl.KeineDynamik.AuswahlEintrag());
            }
            return temp;
        }

        public static void FuelleBipro(string _dynamikArt, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                throw new System.ArgumentNullException("_lebenProdukt", "FuelleBipro der DynamikInfo benötigt Produkt-Instanz");
            }

            var keineDynamik = BT_DynamikAuswahl.Create(_dynamikArt);

            // An unknown key hands the choice to the presets and leaves any existing Dynamik
            // entries untouched.
            if (keineDynamik == null)
            {
                _lebenProdukt.DynamikAusVoreinstellungen = true;

                return;
            }

            _lebenProdukt.DynamikAusVoreinstellungen = null; // nicht von Voreinstellungen
            
            BT_EnumDynamikBasis dynamik = keineDynamik.Variante;
            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            // A non-null variant is a real dynamic: the first entry on the main insurance, or on
            // the product when there is no main insurance, is reused or created, so repeated calls
            // update one entry instead of adding more.
            if (dynamik != null)
            {
                var dynamikHV = (hauptVersicherung == null
                                     ? _lebenProdukt.Dynamik.FirstOrDefault()
                                     : hauptVersicherung.Dynamik.FirstOrDefault());
                if (dynamikHV == null)
                {
                    dynamikHV = new BT_Dynamik();
                    if (hauptVersicherung == null)
                    {
                        _lebenProdukt.Dynamik.Add(dynamikHV);
                    }
                    else
                    {
                        hauptVersicherung.Dynamik.Add(dynamikHV);
                    }
                }
                dynamikHV.ArtID = dynamik;
                // The start is copied from the product at call time, so a later change to the
                // product's start is not reflected until FuelleBipro runs again.
                dynamikHV.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;
            }
            else
            {
                // For KeineDynamik, both the product's list and the main insurance's list are
                // emptied, which Create(BT_Produkt) then reads as a missing entry.
                _lebenProdukt.Dynamik.Clear();

                if (hauptVersicherung != null)
                {
                    hauptVersicherung.Dynamik.Clear();
                }
            }
        }
    }
}

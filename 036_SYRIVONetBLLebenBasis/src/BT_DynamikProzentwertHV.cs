using System;
using System.Linq;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;


using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
	/// <summary>
	/// Prüfung des Dynamik-Prozentwertes der Hauptversicherung.
	/// </summary>
	public class BT_DynamikProzentwertHV : BT_LebenPruefung
	{
		private const string Feldtext = "Dynamik-Prozentwert";

		
		/// <summary>
		/// Minimaler Dynamik-Prozentwert
		/// </summary>
		public int? MinWert
		{
			get;
			set;
		}
		
		/// <summary>
		/// Maximaler Dynamik-Prozentwert
		/// </summary>
		public int? MaxWert
		{
			get;
			set;
		}
		
		/// <summary>
		/// Public and writable, so any code can change this default for all users of the class.
		/// </summary>
		public static int StandardWertDynamikProzent = 5;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_lebenProdukt">LebenProdukt, dass auf einen ggf. vorhanden Dynamik-Prozentsatz überprüft werden soll.</param>
        /// <param name="_tarifBegrenzungen">Gültige TarifBegrenzungen oder Null, falls ggf. im Kontroll-Objekt vorhanden</param>
        /// <param name="_aktuellerBenutzer">Aktueller Benutzer zur Ermittlung der Berechtigungen</param>
        /// <param name="_partnerListe">Die Partnerdaten müssen zur Beratertrennung und später Berufsgruppenkontrolle angegeben werden. Falls null, wird der Benutzer ermittelt.</param>
        /// <param name="_modul">Die Verarbeitung der TarifBegrenzung ist basierend auf dieser Version, Standard ist LatestVersion</param>
        public BT_DynamikProzentwertHV(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen,
                            SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, SYRIVO.Net.Global.Version.Modul _modul)
            : base (_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
		{
			// The bounds are read once, when the object is built. Later changes to the product or
			// tariff are only seen after calling Init again.
			Init();
		}

        /// <summary>
        /// Initialisiert min/max Dynamik-Prozentwert
        /// </summary>
        public void Init()
		{
            // Without tariff limits, MinWert and MaxWert stay null. IstErlaubt then refuses the
            // input, and no range correction can apply.
            if (this.TarifBegrenzungen == null)
                return;
			
            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt lebenprodukt = this.Lebenprodukt;
			if (lebenprodukt == null)
				return;

            if (LebenHv == null)
                return;
            
            int? min;
            int? max;

            // Either bound may come back null. Each one is checked on its own later, so a
            // one-sided range is possible.
            this.TarifBegrenzungen.SucheDynamikProzent(lebenprodukt, out min, out max);
			
			MinWert = min;
			MaxWert = max;
		}
		
		public IBT_Meldung Pruefe()
		{
			return null;
		}
        public bool IstErlaubt()
        {
            IBT_Meldung meldung;
            // Callers that only need the yes or no answer drop the message.
            return IstErlaubt(out meldung);
        }

        /// <summary>
        /// Prüft ob ein Dynamik-Prozentwert eingegeben werden darf.
        /// </summary>
        public bool IstErlaubt(out IBT_Meldung _meldung)
        {
            // Each refusal returns its own error message, so the caller can show why input is
            // blocked.
            BT_MeldungsFactory meldung = BT_Singleton<BT_MeldungsFactory>.Instance;
            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt lebenprodukt = this.Lebenprodukt;

            if (lebenprodukt == null)
            {
                _meldung = meldung.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FunktionNichtErlaubt,
                    "Dynamik nicht erlaubt, da kein Lebenprodukt vorhanden ist.");
                return false;
            }

            if (lebenprodukt.GetHauptVersicherung() == null)
            {
                _meldung = meldung.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FunktionNichtErlaubt,
                    "Dynamik nicht erlaubt, da kein Lebenelementarprodukt vorhanden ist.");
                return false;
            }
            
            // Ohne Tarif-Begrenzungen für den Dynamik-Prozentsatz ist die Eingabe nicht erlaubt.
            if (MinWert == null && MaxWert == null)
            {
                _meldung = meldung.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FunktionNichtErlaubt,
                    Properties.Resources.HinweisDynamikTarif);

                return false;
            }

            _meldung = null;
            return true;
        }

        /// <summary>
        /// Prüft den Dynamik-Prozentwert und setzt ggf. den aktuell Wert in einen gültigen!
        /// </summary>
        public bool KorrigiereDynamikProzentwert(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            BT_DynamikHV dynamik = new BT_DynamikHV(Lebenprodukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, Modul);
            // Whether dynamic is allowed at all is decided by BT_DynamikHV, not by IstErlaubt of
            // this class. So corrections can run even when no min and max were found.
            if (dynamik.IstErlaubt())
            {
                BT_DynamikAuswahl dynamikAuswahl = BT_DynamikAuswahl.Create(Lebenprodukt);
                // A missing selection or "no dynamic" means there is nothing to correct, so false
                // is returned without a message.
                if (dynamikAuswahl == null || dynamikAuswahl.Schluessel == BT_DynamikAuswahl.KeineDynamik.Schluessel)
                {
                    _meldung = meldung;
                    return false;   // Korrektur nicht erforderlich
                }

                // Korrektur nur bei risikoabhängiger Dynamik prüfen.
                if (dynamikAuswahl != null
                    && (dynamikAuswahl.Schluessel == BT_DynamikAuswahl.Angestelltenversicherung.Schluessel
                         || dynamikAuswahl.Schluessel == BT_DynamikAuswahl.Prozent.Schluessel
                         || dynamikAuswahl.Schluessel == BT_DynamikAuswahl.DynamikBbg.Schluessel))
                {
                    int? dynamikProzentWert = LebenHv.DynamikProzentWert();

                    // HV-Dynamik-Prozent-Wert erstmalig setzen beim Produktwechsel.
                    if (dynamikProzentWert == null && MinWert != null)
                    {
                        SetDynamikProzentsatz(MinWert, LebenHv);
                        string meldungText = string.Format(Properties.Resources.HinweisDynamikEndalter, Feldtext, MinWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungText);
                        return true;    // Korrektur vorgenommen
                    }

                    // Den Prozentsatz anpassen, falls dieser zu niedrig ist.
                    if (dynamikProzentWert < MinWert && dynamikProzentWert != null && MinWert != null)
                    {
                        SetDynamikProzentsatz(MinWert, LebenHv);
                        string meldungText = string.Format(Properties.Resources.HinweisDynamikEndalter, Feldtext, MinWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungText);
                        return true;    // Korrektur vorgenommen
                    }

                    // A null MaxWert makes the comparison false, so a missing upper bound never
                    // lowers the value. Example: MinWert 3, MaxWert 10, current 12 gives 10;
                    // current 2 gives 3.
                    if (dynamikProzentWert > MaxWert && dynamikProzentWert != null && MaxWert != null)
                    {
                        SetDynamikProzentsatz(MaxWert, LebenHv);
                        string meldungText = string.Format(Properties.Resources.HinweisDynamikEndalter, Feldtext, MaxWert);
                        _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(meldungText);
                        return true;    // Korrektur vorgenommen
                    }
                }
            }

            _meldung = meldung;
            return false;   // Korrektur nicht erforderlich
        }

        /// <summary>
        /// Setzt den Dynamik-Prozentwert am Elementarprodukt. Prozentwert wird auf einen beliebigen Dynamikkategorietyp gesetzt 
        /// </summary>
        /// <param name="_dynamikProzentsatz">Prozentsatz, der an dem ersten Dynamikelement der Liste gesetzt wird.</param>
        /// <param name="_lebenElementarProdukt">Ziel des Prozentsatzes.</param>
        public static void SetDynamikProzentsatz(int? _dynamikProzentsatz, SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _lebenElementarProdukt)
        {
            // Unlike the other setters, a missing cover is treated as a caller error here.
            if (_lebenElementarProdukt == null)
            {
                throw new ArgumentNullException("_lebenElementarProdukt", "Setzen des Dynamik-Prozentsatzes benötigt gültiges BiPRO-Leben-Elementarprodukt");
            }

            // Only the first dynamic entry is changed. Without one the call does nothing, because
            // no entry is created here.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik dynamik = _lebenElementarProdukt.Dynamik.FirstOrDefault();

            // Wenn der Dynamik-Prozentsatz null ist, wird nur das Feld geleert.
            if (_dynamikProzentsatz == null)
            {
                if (dynamik != null)
                {
                    dynamik.Wert = null; // Keine Dynamik
                }
            }
            else
            {
                // Nur eine vorhandene Dynamik wird gesetzt.
                if (dynamik != null)
                {
                    // A non-null value also forces the category to Index, whatever it was before.
                    dynamik.KategorieID = BT_ST_DynamikKategorieID.Index;
                    dynamik.Wert = _dynamikProzentsatz;
                }
            }
        }

        /// <summary>
        /// Setzt den Wert für den Dynamik-Prozentsatz am Elementarprodukt.
        /// </summary>
        /// <param name="_elProdukt">Biprofehler wenn null</param>
        /// <param name="_dynamikProzent">Bei einem Wert größer 0 wird zusätzlich die jährliche Frequenz gesetzt.</param>
        public static void SetDynamikProzent(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elProdukt, decimal? _dynamikProzent)
        {
            // A null or zero value fails the lifted comparison. It is still written to the first
            // entry, but the frequency is left as it was. Covers with no dynamic entry are left
            // unchanged, and nothing is created.
            if (_dynamikProzent > 0)
            {
                if (_elProdukt.Dynamik.Any())
                {
                    _elProdukt.Dynamik[0].Wert = _dynamikProzent;
                    _elProdukt.Dynamik[0].Frequenz = BT_EnumFrequenzBasis.jaehrlich;
                }       
            }
            else if(_elProdukt.Dynamik.Any())
            {
                _elProdukt.Dynamik[0].Wert = _dynamikProzent;
            }
        }
        public static void SetDynamikProzent(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt, decimal? _dynamikProzent)
        {
        	if (_produkt == null)
				return;
        	
        	//Elementarprodukte
			foreach (var leELeistungsart in _produkt.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt>())
			{
				SetDynamikProzent(leELeistungsart, _dynamikProzent);
			}
            
            // Produkt-Dynamik
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik dynamik = _produkt.Dynamik.FirstOrDefault();
			// The product-level entry gets the value too, even null. The frequency is only set to
			// yearly for values above zero.
			if (dynamik != null)
            {
				dynamik.Wert = _dynamikProzent;
                if (_dynamikProzent > 0)
                {
                	dynamik.Frequenz = BT_EnumFrequenzBasis.jaehrlich;
                }
            }
        }

        /// <summary>
        /// Gibt den Dynamik-Prozentsatz des Elementarproduktes zurück
        /// </summary>
        /// <param name="_elProdukt">Kann null sein</param>
        /// <returns>Wert kann null sein</returns>
        public static decimal? GetDynamikProzent(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elProdukt)
        {
            // In der Regel gibt es nur einen Dynamik-Wert (0..1).
            if (_elProdukt == null || _elProdukt.Dynamik == null)
                return null;

            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik bioDynamik = _elProdukt.Dynamik.FirstOrDefault();
			if (bioDynamik != null)
			{
				return bioDynamik.Wert;
			}
			
			return null; 
        }

        /// <summary>
        /// Gibt den Dynamik-Prozentsatz des Produktes zurück.
        /// </summary>
        /// <param name="_produkt">Kann null sein</param>
        /// <returns>Wert kann null sein</returns>
        public static decimal? GetDynamikProzent(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt)
        {
            decimal? dynamikProzent = null;
            
            if (_produkt != null)
            {
                // Elementarprodukte
                // Ist der Dynamik-Prozentsatz an allen Elementarprodukten gleich?
                foreach (var leELeistungsart in _produkt.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt>())
                {
                    decimal? dynamikProzentElement = GetDynamikProzent(leELeistungsart);
                    if (dynamikProzentElement != null)
                    {
                        if (dynamikProzent == null)
                        {
                            dynamikProzent = dynamikProzentElement;
                        }
                        else if (dynamikProzent != dynamikProzentElement)
                        {
                            return null;
                        }
                    }
                }
            }
            
            return dynamikProzent;
        }
    }
}

/*
 * Describes each premium payment mode as a selectable entry with a key and a text, and builds the
 * mode lists offered in different product and pension contexts. Seven shared instances are created
 * once, and Alle yields them in a fixed order that Create searches by key. The list methods pick
 * from these instances and sometimes relabel a returned entry. The FuelleBipro overloads go the
 * other way: they map a chosen mode string by its prefix back onto the enum and write it into
 * tariff, product or sales objects.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_ZahlweiseInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// The wrapped enum value; the text from BT_EnumToString and the enum name handed to the
        /// base constructor are derived from it.
        /// </summary>
        private readonly BT_ST_Zahlungsweise zahlweise;

        /// <summary>
        /// Private, so only the static instances below exist and callers compare or look them up
        /// rather than creating new ones.
        /// </summary>
        private BT_ZahlweiseInfo(BT_ST_Zahlungsweise _zahlweise)
            : base(BT_EnumToString.Zahlweise(_zahlweise), _zahlweise.ToString())
        {
            zahlweise = _zahlweise;
        }

        public BT_ST_Zahlungsweise Zahlweise
        {
            get
            {
                return zahlweise;
            }
        }

        public static readonly BT_ZahlweiseInfo Monatlich = new BT_ZahlweiseInfo(BT_ST_Zahlungsweise.Monatlich_8);
        public static readonly BT_ZahlweiseInfo Vierteljaehrlich = new BT_ZahlweiseInfo(BT_ST_Zahlungsweise.Vierteljaehrlich_4);
        public static readonly BT_ZahlweiseInfo Halbjaehrlich = new BT_ZahlweiseInfo(BT_ST_Zahlungsweise.Halbjaehrlich_2);
        public static readonly BT_ZahlweiseInfo Jaehrlich = new BT_ZahlweiseInfo(BT_ST_Zahlungsweise.Jaehrlich_1);
        public static readonly BT_ZahlweiseInfo Einmalig = new BT_ZahlweiseInfo(BT_ST_Zahlungsweise.Einmalig_6);
        public static readonly BT_ZahlweiseInfo Beitragsfrei = new BT_ZahlweiseInfo(BT_ST_Zahlungsweise.Beitragsfrei_9);
        public static readonly BT_ZahlweiseInfo Sonstiges = new BT_ZahlweiseInfo(BT_ST_Zahlungsweise.Sonstiges_5);

        /// <summary>
        /// Fixed order, with Monatlich first and Sonstiges last; Create returns the first instance
        /// whose key matches, so this order decides the result.
        /// </summary>
        public static IEnumerable<BT_ZahlweiseInfo> Alle()
        {
            yield return Monatlich;
            yield return Vierteljaehrlich;
            yield return Halbjaehrlich;
            yield return Jaehrlich;
            yield return Einmalig;
            yield return Beitragsfrei;
            yield return Sonstiges;
        }

        /// <summary>
        /// Offers the four periodic modes plus Einmalig; Beitragsfrei and Sonstiges are left out.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeStandard()
        {
            return new List<BT_AuswahlEintrag<string>>
			{
				Monatlich.AuswahlEintrag(),
				Vierteljaehrlich.AuswahlEintrag(),
				Halbjaehrlich.AuswahlEintrag(),
				Jaehrlich.AuswahlEintrag(),
                Einmalig.AuswahlEintrag()
			};
		}

        public static List<BT_AuswahlEintrag<string>> ListeLaufenderBeitrag()
        {
            return new List<BT_AuswahlEintrag<string>>
			{
				Monatlich.AuswahlEintrag(),
				Vierteljaehrlich.AuswahlEintrag(),
				Halbjaehrlich.AuswahlEintrag(),
				Jaehrlich.AuswahlEintrag()
			};
        }

        /// <summary>
        /// A retiree gets only Einmalig; anyone else gets the ListeStandard entries.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListePensionszusageTop(bool _istRentner)
        {
            if (_istRentner)
            {
                return new List<BT_AuswahlEintrag<string>>
				{
					Einmalig.AuswahlEintrag()
				};
            }

            return ListeStandard();
        }

        /// <summary>
        /// zusage may be null because of the null-conditional call, but vp is dereferenced
        /// directly. A retiree gets only Einmalig, whatever the outsourcing data says. Without
        /// outsourcing or Raldator financing, the result is an empty list.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeAuslagerungRaldator(BT_Zusage zusage, BT_Person vp)
        {
            var auslagerung = zusage?.GetAuslagerung(false);
            var result = new List<BT_AuswahlEintrag<string>>();
            if (vp.HatStatusRentner())
            {
                result.Add(Einmalig.AuswahlEintrag());
            }
            else if (auslagerung != null && auslagerung.FinanzierungRaldator != null)
            {
                // Any set value of LaufendeZuwendung enables all four periodic modes.
                if (auslagerung.FinanzierungRaldator.LaufendeZuwendung != null)
                {
                    result.Add(Monatlich.AuswahlEintrag());
                    result.Add(Vierteljaehrlich.AuswahlEintrag());
                    result.Add(Halbjaehrlich.AuswahlEintrag());
                    result.Add(Jaehrlich.AuswahlEintrag());
                }

                // In this case Einmalig can be added after the four periodic modes. It is added
                // only if the valuation date plus one year reaches the benefit start. For example,
                // a valuation eleven months before the start passes the check, while one two years
                // before fails it.
                if (auslagerung.FinanzierungRaldator.LaufendeZuwendung == BT_ST_UmfangLaufendeZuwendung.JaehrlicheZuwendungInAltersleistung)
                {
                    // zusage is not null here, because auslagerung could only be non-null if
                    // zusage was.
                    var tmpDatumAltersleistungsbeginn = zusage.GetDatumAltersleistungsbeginn();
                    var tmpAnwartschaftDatum = auslagerung.PastService?.AnwartschaftPer_DateTime;
                    // Both dates must be known. Comparing with .Date ignores the time of day, and
                    // equality counts as reaching the start.
                    if (tmpDatumAltersleistungsbeginn != null && tmpAnwartschaftDatum != null &&
                        tmpAnwartschaftDatum.Value.AddYears(1).Date >= tmpDatumAltersleistungsbeginn.Value.Date)
                        result.Add(Einmalig.AuswahlEintrag());
                }
            }

            return result;
        }

        public static List<BT_AuswahlEintrag<string>> ListeAuslagerungTaldaza(bool lfdZahlweiseErlaubt, bool abgekuerztJaehrlichErlaubt)
        {
            // Einmalig is always the first entry, even when both flags are false.
            var result = new List<BT_AuswahlEintrag<string>>
            {
                Einmalig.AuswahlEintrag(),
            };

            // The periodic modes take priority; the abbreviated yearly entry is used only when
            // they are not allowed.
            if (lfdZahlweiseErlaubt)
            {
                result.Add(Jaehrlich.AuswahlEintrag());
                result.Add(Monatlich.AuswahlEintrag());
                result.Add(Vierteljaehrlich.AuswahlEintrag());
                result.Add(Halbjaehrlich.AuswahlEintrag());
            }
            else if (abgekuerztJaehrlichErlaubt)
            {
                // The entry keeps its Jaehrlich identity, and only Wert is replaced by the fixed
                // text.
                var tmpAbgekuerztJaehrlich = Jaehrlich.AuswahlEintrag();
                tmpAbgekuerztJaehrlich.Wert = "jährlich, abgekürzt";
                result.Add(tmpAbgekuerztJaehrlich);
            }

            return result;
        }

        /// <summary>
        /// Each entry depends on its own condition, so the list can hold zero, one or both entries.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeTaldazaBilanz(BT_Person _vp, IBT_Benutzer _benutzer)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            // TALDAZA Bilanz: Einmalzahlung / Ratenzahlung
            if (!_benutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_TaldazaBilanzfoermigEinmalbeitragVerboten))
            {
                // A Jaehrlich-based entry further down is relabelled the same way, so
                // Einmalzahlung and Ratenzahlung map onto Einmalig and Jaehrlich.
                var tmpEinmalzahlung = Einmalig.AuswahlEintrag();
                tmpEinmalzahlung.Wert = "Einmalzahlung";
                result.Add(tmpEinmalzahlung);
            }

            if (!_vp.HatStatusRentner()) // Darf NUR zugreifen, wenn nicht Rentner ist
            {
                var tmpRatenzahlung = Jaehrlich.AuswahlEintrag();
                tmpRatenzahlung.Wert = "Ratenzahlung";
                result.Add(tmpRatenzahlung);
            }

            return result;
        }

        /// <summary>
        /// Entgeltumwandlung is checked first, so a product that passes both checks gets only
        /// Einmalig; a product that passes neither gets an empty list.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeNpkMitarbeiter(BT_Produkt _produkt)
        {
            var result = new List<BT_AuswahlEintrag<string>>();

            if (_produkt.IstEntgeltumwandlungBav())
                result.Add(Einmalig.AuswahlEintrag());
            else if (_produkt.IstMischfinanzierteBav())
                result.Add(Monatlich.AuswahlEintrag());

            return result;
        }

        /// <summary>
        /// Returns null when no instance has the given key, including for a null key.
        /// </summary>
        public static BT_ZahlweiseInfo Create(string _schluessel)
        {
            return Alle().FirstOrDefault(x => x.Schluessel == _schluessel);
        }

        /// <summary>
        /// Returns null when there is no building block or no desired mode is set.
        /// </summary>
        public static string GetGewuenschteZahlweise(BT_Produktbaustein _produktbaustein)
        {
            if (_produktbaustein != null && _produktbaustein.GewuenschteZahlungsweise != null)
            {
                return _produktbaustein.GewuenschteZahlungsweise.ToString();
            }
            return null;
        }

        /// <summary>
        /// The strings are matched by prefix, so a key like Halbjaehrlich_2 maps to
        /// Halbjaehrlich_2. Any string matching no prefix, such as Beitragsfrei_9 or Sonstiges_5,
        /// falls through to Jaehrlich_1.
        /// </summary>
        public static void FuelleBipro(string _zahlungsweise, BT_TarifOptimierung _top)
        {
            if (_zahlungsweise == null || _top == null)
                return;

            // A missing Beitrag is created so that the mode always has an object to land on.
            if (_top.Beitrag == null)
                _top.Beitrag = new BT_Beitrag();

            if (_zahlungsweise.StartsWith("Monatlich"))
            {
                _top.Beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
            }
            else if (_zahlungsweise.StartsWith("Vierteljaehrlich"))
            {
                _top.Beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4;
            }
            else if (_zahlungsweise.StartsWith("Halbjaehrlich"))
            {
                _top.Beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;
            }
            else if (_zahlungsweise.StartsWith("Einmalig"))
            {
                _top.Beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
            }
            else
            {
                _top.Beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
            }
        }

        /// <summary>
        /// Only the first Beitrag whose ArtID equals _beitragsart is updated. The list Beitrag is
        /// used without a null check.
        /// </summary>
        public static void FuelleBipro(string _zahlungsweise, BT_Produkt _tarifierungsProdukt, BT_EnumBeitragBasis _beitragsart)
        {
            if (_tarifierungsProdukt == null)
                return;

            var tmpBeitrag = _tarifierungsProdukt.Beitrag.FirstOrDefault(x => x.ArtID == _beitragsart);

            // A null mode leaves any existing entry untouched and adds no new one.
            if (_zahlungsweise != null)
            {
                if (tmpBeitrag == null)
                {
                    // A new entry with the requested ArtID is added so that later lookups by the
                    // same ArtID find it.
                    tmpBeitrag = new BT_Beitrag() { ArtID = _beitragsart };
                    _tarifierungsProdukt.Beitrag.Add(tmpBeitrag);
                }
                
                if (_zahlungsweise.StartsWith("Monatlich"))
                {
                    tmpBeitrag.Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                }
                else if (_zahlungsweise.StartsWith("Vierteljaehrlich"))
                {
                    tmpBeitrag.Zahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4;
                }
                else if (_zahlungsweise.StartsWith("Halbjaehrlich"))
                {
                    tmpBeitrag.Zahlungsweise = BT_ST_Zahlungsweise.Halbjaehrlich_2;
                }
                else if (_zahlungsweise.StartsWith("Einmalig"))
                {
                    tmpBeitrag.Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
                }
                else if (_zahlungsweise.StartsWith("Jaehrlich"))
                {
                    // Unlike the TarifOptimierung overload, Jaehrlich is matched explicitly here,
                    // and an unknown string clears the mode to null.
                    tmpBeitrag.Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
                }
                else
                {
                    tmpBeitrag.Zahlungsweise = null;
                }
            }
        }

        /// <param name="_lebenProdukt">In out</param>
        public static void FuelleBipro(string _zahlungsweise, ref BT_Produkt _lebenProdukt, BT_Verkaufsprodukt _verkaufsProdukt)
        {
            // The sales product is updated independently of the life product, so either may be
            // null on its own.
            if (_verkaufsProdukt != null)
                _verkaufsProdukt.SetGewuenschteZahlungsweise(_zahlungsweise);

            if (_lebenProdukt != null)
            {
                // Das Produkt selbst
                BT_Elementarprodukt tmpHaupt = _lebenProdukt.GetHauptVersicherung();
                // The main insurance may be missing, in which case only the product itself and its
                // Bipro mode are set.
                if (tmpHaupt != null)
                    tmpHaupt.SetGewuenschteZahlungsweise(_zahlungsweise);

                // Den LV-Baustein
                _lebenProdukt.SetGewuenschteZahlungsweise(_zahlungsweise);

                // Das Bipro-Produkt
                _lebenProdukt.SetZahlweise(_zahlungsweise);
            }
        }
    }
}

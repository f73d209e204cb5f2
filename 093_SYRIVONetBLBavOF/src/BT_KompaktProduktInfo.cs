/*
 * Defines three fixed compact tariffs, each made of a display text, a set of product attributes
 * and a set of further product attributes, and moves between a chosen tariff and the main
 * insurance of a life product in both directions. The GUI list is built from the tariff texts.
 * FuelleBipro looks up the tariff by that text, strips every attribute that any compact tariff
 * uses from the main insurance, and then adds the chosen tariff's attributes. KompaktProduktText
 * works backwards: it returns the text of the first tariff whose own attributes are all present
 * and whose other-tariff attributes are all absent. Each static property builds new instances on
 * every access, so calls share no state.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF
{
    /// <summary>
    /// Information für die Kompakt-Vorbelegung von Produktattribute etc.
    /// </summary>
    public class BT_KompaktProduktInfo : BT_InfoBasis
    {
        /// <summary>
        /// Die gesetzen Produktattribute
        /// </summary>
        public IEnumerable<BT_ST_Produktattribut> ProduktAttribute { get; private set; }

        /// <summary>
        /// Die gesetzen weiteren Produktattribute
        /// </summary>
        public IEnumerable<BT_ST_WeiteresProduktAttribut> WeitereProduktAttribute { get; private set; }

		/// <summary>
		/// The constructor is private, so the three static properties below are the only way to
		/// create instances; null lists are replaced with empty lists so callers can enumerate
		/// without checking.
		/// </summary>
		private BT_KompaktProduktInfo(string _text, IEnumerable<BT_ST_Produktattribut> _produktAttribute, IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereProduktAttribute)
            : base(_text)
        {
            ProduktAttribute = _produktAttribute ?? new List<BT_ST_Produktattribut>();
            WeitereProduktAttribute = _weitereProduktAttribute ?? new List<BT_ST_WeiteresProduktAttribut>();
        }

        private static BT_KompaktProduktInfo konzeptTarif
        {
            get
            {
                return new BT_KompaktProduktInfo(@"Konzept-Tarif", new[]
                {
                    BT_ST_Produktattribut.KostenfreieRentenzahlung,
                    BT_ST_Produktattribut.MitEinschlussBerufsunfaehigkeitsZusatzversicherung,
                    BT_ST_Produktattribut.MitEinschlussHinterbliebenenleistungIm,
                    BT_ST_Produktattribut.MitEinschlussHinterbliebenenleistungIn,
                    BT_ST_Produktattribut.RenteMitBeitragsruckerstattung
                }, new[]
                {
                    BT_ST_WeiteresProduktAttribut.MitGuenstigerpruefungAufBasisDesZusagesatzes
                });
            }
        }

		/// <summary>
		/// No further attributes are passed here, so the list is empty; choosing this tariff
		/// therefore removes every further attribute that a compact tariff uses.
		/// </summary>
		private static BT_KompaktProduktInfo doppelInvest
        {
            get
            {
                return new BT_KompaktProduktInfo(@"Doppel-Invest", new[]
                {
                    default(BT_ST_Produktattribut),
                    BT_ST_Produktattribut.MitEinschlussBerufsunfaehigkeitsZusatzproduktOrdererGroesserBuZp2,
                    BT_ST_Produktattribut.RenteMitBeitragsruckerstattung
                }, null);
            }
        }

		/// <summary>
		/// This tariff has the same product attributes as doppelInvest and differs only in its
		/// further attributes, so KompaktProduktText can tell the two apart only by those.
		/// </summary>
		private static BT_KompaktProduktInfo optimumGarant
        {
            get
            {
                return new BT_KompaktProduktInfo(@"OptimumGarant", new[]
                {
                    default(BT_ST_Produktattribut),
                    BT_ST_Produktattribut.MitEinschlussBerufsunfaehigkeitsZusatzproduktOrdererGroesserBuZp2,
                    BT_ST_Produktattribut.RenteMitBeitragsruckerstattung
                }, new[]
                {
                    BT_ST_WeiteresProduktAttribut.MitGuenstigerpruefungAufBasisDesZusagesatzes,
                    BT_ST_WeiteresProduktAttribut.OptimumgarantAuszueglichWartezeitverkuerzung
                });
            }
        }
        /// <summary>
        /// Infos für alle Kompakt-Tarife
        /// </summary>
        private static List<BT_KompaktProduktInfo> infos
        {
			get
			{
				// The order matters because both lookups take the first match with FirstOrDefault.
				return new List<BT_KompaktProduktInfo>() {konzeptTarif, doppelInvest, optimumGarant};
			}
		}

        /// <summary>
        /// Liefert alle Auswahl-Einträge für GUI
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> AuswahlEintraege
        {
            get
            {
                // The text serves as both label and value, so the value passed to FuelleBipro must
                // equal a tariff's Text exactly.
                return infos.Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag.Text, _eintrag.Text));
            }
        }

        private static IEnumerable<BT_ST_Produktattribut> alleProduktAttribute
        {
            get
            {
                // This is the union over all tariffs; Distinct keeps
                // RenteMitBeitragsruckerstattung only once, although all three tariffs contain it.
                return infos.Where(_info => _info.ProduktAttribute != null).SelectMany(_info => _info.ProduktAttribute).Distinct();
            }
        }

		private static IEnumerable<BT_ST_WeiteresProduktAttribut> alleWeiterenProduktAttribute
        {
            get
            {
                return infos.Where(_info => _info.WeitereProduktAttribute != null).SelectMany(_info => _info.WeitereProduktAttribute).Distinct();
            }
        }

        /// <summary>
        /// Überträgt die Kompakt.Informationen von ausgewählten Kompakt-Tarif nach Bipro
        /// </summary>
        public static void FuelleBipro(string _auswahlEintrag, BT_Produkt _lebenProdukt)
        {
            // String == is an exact, case-sensitive comparison; an unknown text yields null, and
            // the method then returns without changing anything.
            BT_KompaktProduktInfo kompaktProduktInfo = infos.Where(_info => _info.Text == _auswahlEintrag).FirstOrDefault();
            BT_Elementarprodukt hv = _lebenProdukt != null ? _lebenProdukt.GetHauptVersicherung() : null;
            if (kompaktProduktInfo == null || hv == null)
            {
                return;
            }
            // Every compact-tariff attribute is removed first, so switching tariffs leaves none of
            // the previous tariff's attributes behind, while attributes that no compact tariff
            // uses stay untouched.
            foreach (BT_ST_Produktattribut attribut in alleProduktAttribute)
            {
                hv.Produktattribut.Remove(attribut);
            }
            hv.Produktattribut.AddRange(kompaktProduktInfo.ProduktAttribute);
            foreach (BT_ST_WeiteresProduktAttribut attribut in alleWeiterenProduktAttribute)
            {
                hv.WeiteresProduktAttribut.Remove(attribut);
            }
            hv.WeiteresProduktAttribut.AddRange(kompaktProduktInfo.WeitereProduktAttribute);
        }

        /// <summary>
        /// These are the attributes that other tariffs use but this one does not; for doppelInvest
        /// they are KostenfreieRentenzahlung, MitEinschlussBerufsunfaehigkeitsZusatzversicherung,
        /// MitEinschlussHinterbliebenenleistungIm and MitEinschlussHinterbliebenenleistungIn.
        /// </summary>
        private IEnumerable<BT_ST_Produktattribut> nichtGewaehlteProduktAttribute
        {
            get
            {
                return alleProduktAttribute.Where(_attribut => !ProduktAttribute.Contains(_attribut));
            }
        }

        private IEnumerable<BT_ST_WeiteresProduktAttribut> nichtGewaehlteWeitereProduktAttribute
        {
            get
            {
                // For doppelInvest this gives MitGuenstigerpruefungAufBasisDesZusagesatzes and
                // OptimumgarantAuszueglichWartezeitverkuerzung; for optimumGarant it is empty,
                // because that tariff uses every further attribute.
                return alleWeiterenProduktAttribute.Where(_attribut => !WeitereProduktAttribute.Contains(_attribut));
            }
        }

        /// <summary>
        /// Liefert den Text zu dem ausgewähltem Kompakt-Tarif
        /// </summary>
        public static string KompaktProduktText(BT_Produkt _lebenProdukt)
        {
            // With no product or no main insurance, no tariff can be matched, so the method
            // returns null.
            BT_Elementarprodukt hvTarif = _lebenProdukt != null ? _lebenProdukt.GetHauptVersicherung() : null;
            if (hvTarif == null)
            {
                return null;
            }
            // Example: a main insurance with the doppelInvest product attributes but no further
            // attributes passes the doppelInvest filter, while optimumGarant fails the
            // all-further-attributes condition, so the result is "Doppel-Invest".
            var ergebnis = infos.Where(_info => hvTarif.HatAlleProduktAttribute(_info.ProduktAttribute) &&
                                                hvTarif.HatKeinProduktAttribut(_info.nichtGewaehlteProduktAttribute) &&
                                                hvTarif.HatAlleWeiterenProduktAttribute(_info.WeitereProduktAttribute) &&
                                                hvTarif.HatKeineWeiterenProduktAttribute(_info.nichtGewaehlteWeitereProduktAttribute)).FirstOrDefault();
            if (ergebnis != null)
            {
                return ergebnis.Text;
            }
            // Null means that no tariff matches, for example after attributes were changed
            // individually.
            return null;
        }
    }
}

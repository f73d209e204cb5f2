/*
 * Each static property builds a fresh BT_ZahnInfo that pairs a list of tariff codes with its
 * display text, and the list methods yield these entries in fixed orders for selection lists.
 * Liste filters the offers by the product's existing tariffs and the insured person's age. Every
 * list that yields anything ends with Kein, the entry for no dental cover.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
	/// <summary>
	/// Auswahlliste der Zahnzusatzabsicherungen.
	/// </summary>
	public class BT_ZahnInfo: BT_InfoTarifBasis<BT_ZahnInfo>
	{
		#region Konstruktion

		/// <summary>
		/// Konstruktor.
		/// </summary>
		public BT_ZahnInfo()
		{
			// Object initializers run after this constructor, so every instance built by the
			// static properties below also carries this BiProFeld value.
			BiProFeld = "ZahnzusatzAusVoreinstellungen";
		}

		#endregion
		#region öffentliche Methoden
		/// <summary>
		/// BT_ZahnInfo.ZahnZusatzVollversicherung
		/// </summary>
		public static BT_ZahnInfo ZahnZusatzVollversicherung
		{
			// Each get builds a new instance and a new Tarife list, so changing a returned entry
			// never affects the next access.
			get { return new BT_ZahnInfo {Tarife = new List<BT_Tarif.KV_TARIFE> {BT_Tarif.KV_TARIFE.ZZ20}, Text = "Zahnzusatztarif 20% (ZZ20)" }; }
		}

		/// <summary>
		/// BT_ZahnInfo.KomfortPlus
		/// </summary>
		public static BT_ZahnInfo KomfortPlus
		{
			get { return new BT_ZahnInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.ZEP80, BT_Tarif.KV_TARIFE.ZV }, Text = "Komfort plus (ZEP80, ZV)" }; }
		}

		/// <summary>
		/// BT_ZahnInfo.Komfort
		/// </summary>
		public static BT_ZahnInfo Komfort
		{
			get { return new BT_ZahnInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.ZEP80 }, Text = "Komfort (ZEP80)" }; }
		}

		/// <summary>
		/// BT_ZahnInfo.Premium
		/// </summary>
		public static BT_ZahnInfo Premium
		{
            // Premium holds PEG and is offered only by ListeBeihilfe, not by Alle or Liste.
            get			{ return new BT_ZahnInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.PEG },  Text = "Ambulante Ergänzung (PEG)" }; }
		}
		
		/// <summary>
		/// BT_ZahnInfo.StartPlus
		/// </summary>
		public static BT_ZahnInfo StartPlus
		{
			get { return new BT_ZahnInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.ZR, BT_Tarif.KV_TARIFE.ZV }, Text = "Start plus (ZR, ZV)" }; }
		}

		/// <summary>
		/// BT_ZahnInfo.Start
		/// </summary>
		public static BT_ZahnInfo Start
		{
			get { return new BT_ZahnInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.ZR }, Text = "Start (ZR)" }; }
		}

		/// <summary>
		/// BT_ZahnInfo.Vorsorge
		/// </summary>
		public static BT_ZahnInfo Vorsorge
		{
			get { return new BT_ZahnInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.ZV }, Text = "Vorsorge (ZV)" }; }
		}

		/// <summary>
		/// BT_ZahnInfo.Kein
		/// </summary>
		public static BT_ZahnInfo Kein
		{
            // Kein has an empty tariff list and IstNulleintrag set, which marks the choice of no
            // cover.
            get			{ return new BT_ZahnInfo {Tarife = new List<BT_Tarif.KV_TARIFE>(), Text = "<nicht absichern>", IstNulleintrag = true}; }
		}

		/// <summary>
		/// Alle
		/// </summary>
		public static IEnumerable<BT_InfoTarifBasis<BT_ZahnInfo>> Alle()
		{
			// Alle leaves out ZahnZusatzVollversicherung and Premium.
			yield return KomfortPlus;
			yield return Komfort;
			yield return StartPlus;
			yield return Start;
			yield return Vorsorge;
			yield return Kein;
		}

        public static IEnumerable<BT_InfoTarifBasis<BT_ZahnInfo>> AlleVoll()
        {
            yield return ZahnZusatzVollversicherung;
			yield return Kein;
        }

        /// <summary>
        /// The list for this case holds only Kein, so no full dental tariff can be chosen.
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_ZahnInfo>> AlleVollFuerHat6()
        {
            yield return Kein;
        }

        /// <summary>
        /// Sichtbare Privatangebote.
        /// </summary>
        /// <param name="_produkt">Das fragliche Produkt.</param>
        /// <param name="_alter">Alter des Versicherten.</param>
        public static IEnumerable<BT_InfoTarifBasis<BT_ZahnInfo>> Liste(BT_KrankenProdukt _produkt, int? _alter = null)
        {
            // A null product gives an empty list, without even the Kein entry.
            if (_produkt == null)
                yield break;
            // A product that already has PEG gets only Vorsorge and the "no cover" entry; the yield
            // break keeps the Komfort and Start options out of that list.
            if (_produkt.HatTarif(BT_Tarif.KV_TARIFE.PEG))
            {
                yield return Vorsorge;
                yield return Kein;
                yield break;
            }
			yield return KomfortPlus;
			yield return Komfort;
			yield return StartPlus;
			yield return Start;
            // _alter is nullable, so with no age the lifted comparison is false and Vorsorge is
            // left out. For example, age 18 with KlinikTarifAmbulant offers Vorsorge, but age 17
            // with the same tariff does not.
            if (_alter > 17 && (_produkt.HatTarif(BT_Tarif.KV_TARIFE.KlinikTarifAmbulant) || _produkt.HatTarif(BT_Tarif.KV_TARIFE.PrivatePflegeZusatz) || _produkt.HatTarif(BT_Tarif.KV_TARIFE.KlinikTarifKlinik))) 
				yield return Vorsorge;
			yield return Kein;
        }

    /// <summary>
    /// ListeBeihilfe.
    /// </summary>
    public static IEnumerable<BT_InfoTarifBasis<BT_ZahnInfo>> ListeBeihilfe()
		{
			// The Beihilfe list does not depend on the product or the age.
			yield return Komfort;
			yield return Premium;
			yield return Kein;
		}
		#endregion
	}
}

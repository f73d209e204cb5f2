/*
 * Holds the desired contract data of an analysis request, serialized both as a data contract and
 * as XML, with its sales products, contributions, level, level flag and desired benefit. The
 * helper methods read and write entries in the Beitrag list. Some of them fall back to the first
 * Leben product of the first sales product, found through AbfrageLebenProdukt, when the list is
 * empty or holds no usable value. The constructor that takes true calls Initialize, which seeds
 * one default contribution, one default sales product and a default benefit.
 */
namespace SYRIVO.Net.DM.Bipro.Analyse
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;

    /// <summary>
    /// Gewünschte Rahmendaten
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "GewuenschterVertrag", Namespace = "http://www.bipro.net/namespace/analyse")]
    public class BT_GewuenschterVertrag : BT_Objekt
    {
        #region private Felder

        /// <summary>
        /// Null means no preset is chosen. SetVorgabeArt fills it, and GetBruttoBeitragAg checks it
        /// against BeitragNachSteuerUndSV.
        /// </summary>
        [XmlIgnore]
        private BT_ST_VorgabeAnalyse? m_VorgabeArt = default(BT_ST_VorgabeAnalyse?);
        /// <summary>
        /// Created lazily by the Verkaufprodukt getter.
        /// </summary>
        [XmlIgnore]
        private BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt> m_Verkaufprodukt;
        [XmlIgnore]
        private BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag> m_Beitrag;
        /// <summary>
        /// Initialize sets this to 1; otherwise it stays null.
        /// </summary>
        [XmlIgnore]
        private int? m_Stufe = default(int?);
        /// <summary>
        /// Initialize sets this to false; otherwise it stays null.
        /// </summary>
        [XmlIgnore]
        private bool? m_StufeIstGewuenscht = default(bool?);
        /// <summary>
        /// Unlike the two lists, this is not created lazily and stays null until it is set or
        /// Initialize runs.
        /// </summary>
        [XmlIgnore]
        private BT_GewuenschterVertragLeistung m_Leistung;
        #endregion

        #region Konstruktoren

        ///<summary>
        /// Konstruktor 
        ///</summary>
        public BT_GewuenschterVertrag()
            : base()
        {
            // do nothing.
        }


        ///<summary>
        /// Konstruktor, der die Defaultwerte setzt..
        ///</summary>
        public BT_GewuenschterVertrag(bool _initFlag)
            : base(_initFlag)
        {
            // With false, only the base constructor runs, so every nullable field stays null and
            // both lists start empty on first access.
            if (_initFlag)
                Initialize();
        }
        #endregion

        #region Attribute
        /// <summary>
        /// Wählt, ob der Berater den peristischen Beitrag, den Netto oder den Brutto begehrt
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VorgabeArt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_ST_VorgabeAnalyse? VorgabeArt
        {
            get { return m_VorgabeArt; }
            set { m_VorgabeArt = value; }
        }

        /// <summary>
        /// Gewünschte Verkaufsprodukte
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Verkaufprodukt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt> Verkaufprodukt
        {
            get
            {
                // Lazy creation means the getter never returns null, even after null was assigned,
                // so the helper methods can run LINQ on it without checks.
                if (m_Verkaufprodukt == null)
                    m_Verkaufprodukt = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt>();
                return m_Verkaufprodukt;
            }
            set { m_Verkaufprodukt = value; }
        }

        /// <summary>
        /// Gewünschter Beitrag
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Beitrag", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag> Beitrag
        {
            get
            {
                // Same lazy rule as Verkaufprodukt: assigning null only resets the list to a new
                // empty one on the next read.
                if (m_Beitrag == null)
                    m_Beitrag = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag>();
                return m_Beitrag;
            }
            set { m_Beitrag = value; }
        }

        /// <summary>
        /// Gewünschte Struktur eines Vertrages
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Stufe", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public int? Stufe
        {
            get { return m_Stufe; }
            set { m_Stufe = value; }
        }

        /// <summary>
        /// Flag, ob die Stufenberechnung auch ohne Beitragsangabe durchgeführt werden soll
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "StufeIstGewuenscht", IsNullable = true, Namespace = "http://www.bipro.net/namespace/analyse")]
        public bool? StufeIstGewuenscht
        {
            get { return m_StufeIstGewuenscht; }
            set { m_StufeIstGewuenscht = value; }
        }

        /// <summary>
        /// Gewünschte Leistungen an einen Vertrag
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Leistung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/analyse")]
        public BT_GewuenschterVertragLeistung Leistung
        {
            get { return m_Leistung; }
            set { m_Leistung = value; }
        }

        #endregion

        #region Standard-Methoden

        ///<summary>
        /// Diese Methode initialisiert eine neue Instanz des BT_GewuenschterVertrag Objektes.
        ///</summary>
        public override void Initialize()
        {
            // Initialize replaces the lists rather than appending to them, so calling it on a
            // filled instance drops all earlier contributions and products.
            this.Stufe = 1;
            this.StufeIstGewuenscht = false;
            this.Beitrag = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag>();
            this.Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag(true));
            this.Verkaufprodukt = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt>();
            this.Verkaufprodukt.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt(true));
            this.Leistung = new BT_GewuenschterVertragLeistung(true);
        }
        #endregion

        #region Individuelle Methoden

        /// <summary>
        /// True if any Leben BT_Produkt inside any sales product has BAV set or carries the
        /// Wertkonto firm attribute. Products of other types are ignored.
        /// </summary>
        public bool IstBavOderWertkontoVertrag()
        {
            return this.Verkaufprodukt.Any(vkProd => vkProd.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().Any(_prod => _prod.BAV != null
                || (_prod.FirmenProdukt != null
                    && _prod.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Wertkonto))));
        }

        public BT_ST_Durchfuehrungsweg? GetDurchfuehrungsweg()
        {
            BT_ST_Durchfuehrungsweg? res = default(BT_ST_Durchfuehrungsweg?);

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt prod = null;
            // Stops at the first sales product that contains a Leben product. Later sales products
            // are never inspected, even if the product found has no BAV.
            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Verkaufsprodukt vProd in this.Verkaufprodukt)
            {
                prod = vProd.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>().FirstOrDefault();
                if (prod != null) break;
            }
            // Returns null when there is no Leben product or its BAV is null.
            if (prod != null && prod.BAV != null)
            {
                res = prod.BAV.Durchfuehrungsweg;
            }
            return res;
        }

        public void SetVorgabeArt(string vorgabeArt)
        {
            // An exact, case-sensitive enum name is tried first, so a null string falls through to
            // the empty check and clears the value. Free text is then matched by substring in this
            // order: Brutto, Netto, Gehaltserhöhung. For example, "Brutto/Netto" gives
            // BruttoBeitrag. Text matching none of these leaves the previous value unchanged.
            if (Enum.GetNames(typeof(BT_ST_VorgabeAnalyse)).Contains(vorgabeArt))
            {
                this.VorgabeArt = (BT_ST_VorgabeAnalyse)Enum.Parse(typeof(BT_ST_VorgabeAnalyse), vorgabeArt);
            }
            else if (string.IsNullOrEmpty(vorgabeArt))
            {
                this.VorgabeArt = default(BT_ST_VorgabeAnalyse?);
            }
            else
            {
                if (vorgabeArt.Contains("Brutto"))
                {
                    this.VorgabeArt = BT_ST_VorgabeAnalyse.BruttoBeitrag;
                }
                else if (vorgabeArt.Contains("Netto"))
                {
                    this.VorgabeArt = BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV;
                }
                else if (vorgabeArt.Contains("Gehaltserhöhung"))
                {
                    this.VorgabeArt = BT_ST_VorgabeAnalyse.BetragGehaltPlus;
                }
            }
        }

        public void SetBeitrag(decimal? wert, BT_EnumBeitragBasis beitragArt)
        {
            // Only the first contribution with this ArtID is touched. A new one is added only when
            // wert has a value, so null for a missing type changes nothing, while null for an
            // existing type clears its Betrag.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag btrg = this.Beitrag.FirstOrDefault(b => b.ArtID == beitragArt);
            if (wert.HasValue && btrg == null)
            {
                // The new entry takes its payment mode from the first contribution that has one,
                // so added entries follow the existing mode.
                btrg = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag() { ArtID = beitragArt, Zahlungsweise = GetZahlweise() };
                this.Beitrag.Add(btrg);
            }
            if (btrg == null) return;

            btrg.Betrag = wert;
            // Euro is filled in only when an amount is set and no currency exists; a currency
            // already present is kept.
            if (btrg.Betrag.HasValue && !btrg.Waehrung.HasValue)
            {
                btrg.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
            }
        }

        public void SetAGBeitragProzent(decimal? prozent)
        {
            // Same create-or-update pattern as SetBeitrag, but it writes Prozentsatz and sets no
            // currency.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag btrg = this.Beitrag.FirstOrDefault(b => b.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
            if (prozent.HasValue && btrg == null)
            {
                btrg = new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag, Zahlungsweise = GetZahlweise() };
                this.Beitrag.Add(btrg);
            }
            if (btrg == null) return;

            btrg.Prozentsatz = prozent;
        }

        public decimal? GetBeitrag(BT_EnumBeitragBasis beitragArt)
        {
            // Returns null both when no entry of this type exists and when the entry has no
            // Betrag.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag btrg = this.Beitrag.FirstOrDefault(b => b.ArtID == beitragArt);

            if (btrg != null)
                return btrg.Betrag;
            else
                return default(decimal?);
        }

        public decimal? GetBruttoBeitrag()
        {
            // Delegates to the first Leben product and returns null when there is none.
            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt btProd = AbfrageLebenProdukt().FirstOrDefault();
            if (btProd != null)
                return btProd.GetBruttoNettoBeitragWert();
            else
                return default(decimal?);
        }

        /// <summary>
        /// Liefert Arbeitgeberbeitrag in Prozent
        /// </summary>
        public decimal? GetAGBeitragProzent()

        {
            IList<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag> beitraege = this.Beitrag;
            // The product's contributions are used only when the own list is completely empty. If
            // the own list has entries but no employer percentage, the result is null and the
            // product is not consulted.
            if (!beitraege.Any())
            {
                // ggf. Beitragsangaben am Produkt prüfen
                SYRIVO.Net.DM.Bipro.Leben.BT_Produkt btProd = AbfrageLebenProdukt().FirstOrDefault();
                if (btProd != null)
                    beitraege = btProd.Beitrag;
            }

            // Only entries with a percentage count, so an employer entry holding just a euro
            // amount is skipped here.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag btrg = beitraege.FirstOrDefault(b => b.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && b.Prozentsatz.HasValue);
            if (btrg != null)
                return btrg.Prozentsatz;
            else
                return default(decimal?);
        }

        /// <summary>
        /// Liefert bei Mischfinazierung die Euro Angabe zum AG Beitrag, sonst null
        /// </summary>
        public decimal? GetAgBeitragEur()
        {
            // Reads only the own list, with no fallback to the product.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag btrg = this.Beitrag.FirstOrDefault(b => b.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag && b.Betrag.HasValue);
            if (btrg != null)
                return btrg.Betrag;
            else
                return default(decimal?);
        }

        /// <summary>
        /// Liefert den BruttoBeitrag AN inl. VWL
        /// </summary>
        public decimal GetBruttoBeitragAnMitVwl()
        {
            // Stays zero when there is no Leben product.
            decimal res = decimal.Zero;

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt btProd = AbfrageLebenProdukt().FirstOrDefault();
            if (btProd != null)
            {
                // Each type is summed, so missing types add zero. For example, AN 100 plus VwlAn
                // 20 plus VWL 6.65 gives 126.65.
                decimal an = btProd.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).Sum();
                decimal vwlAn = btProd.GetBeitrag(BT_EnumBeitragErweitert.VwlAn).Sum();
                decimal vwl = btProd.GetBeitrag(BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL).Sum();

                res = an + vwlAn + vwl;
            }
            return res;
        }

        /// <summary>
        /// Liefert den BruttoBeitrag AN inl. VWL
        /// </summary>
        public decimal GetBruttoBeitragAnMitVwlAn()
        {
            decimal res = decimal.Zero;

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt btProd = AbfrageLebenProdukt().FirstOrDefault();
            if (btProd != null)
            {
                decimal an = btProd.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).Sum();
                decimal vwlAn = btProd.GetBeitrag(BT_EnumBeitragErweitert.VwlAn).Sum();
                res = an + vwlAn;

                // The total contribution is used only when AN and VwlAn sum to zero, the product
                // is Entgeltumwandlung, and neither VWL nor AVWL is present. For example, all zero
                // with a total of 150 gives 150, but VWL of 10 keeps the result at 0.
                if (res == 0 && btProd.IstEntgeltumwandlungBav())
                {
                    decimal vwl = btProd.GetBeitrag(BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL).Sum();
                    decimal avwl = btProd.GetBeitrag(BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL).Sum();
                    if (vwl == 0 && avwl == 0)
                    {
                        res = btProd.GetBeitrag(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).Sum();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Liefert den BruttoBeitrag AN ohne VWL
        /// </summary>
        public decimal GetBruttoBeitragAnOhneVwl()
        {
            decimal res = decimal.Zero;

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt btProd = AbfrageLebenProdukt().FirstOrDefault();
            if (btProd != null)
            {
                decimal an = btProd.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).Sum();
                res = an;
                // The fallback applies only when AN is not positive and the financing form is
                // Entgeldumwandlung. It takes the product's brutto/netto value, counting null as
                // zero, and subtracts both Vwl shares: 200 − 26.59 − 13.30 = 160.11.
                if (an <= decimal.Zero
                    && btProd.BAV != null
                    && btProd.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
                {
                    decimal vwlAn = btProd.GetBavVwlAn();
                    decimal vwlAg = btProd.GetBavVwlAg();
                    res = (btProd.GetBruttoNettoBeitragWert() ?? decimal.Zero) - vwlAn - vwlAg;
                }
            }

            return res;
        }

        /// <summary>
        /// Liefert den BruttoBeitrag AG
        /// </summary>
        public decimal? GetBruttoBeitragAg()
        {
            // The own list is tried first, computing the percentage of the AN brutto including VWL
            // rounded to cents, plus a fixed euro amount. For example, 20 % of 126.65 gives 25.33,
            // plus 10 gives 35.33. Math.Round uses banker's rounding at the midpoint.
            if (this.Beitrag.Any())
            {
                SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag agBtrg = this.Beitrag.FirstOrDefault(b => b.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                decimal eur = agBtrg != null ? (agBtrg.Betrag ?? decimal.Zero) : decimal.Zero;

                decimal proz = this.GetAGBeitragProzent() ?? decimal.Zero;
                decimal brutto = this.GetBruttoBeitragAnMitVwl();
                decimal ag = Math.Round(proz * brutto * 0.01m, 2) + eur;
                // The result is returned only when positive and the preset is not
                // BeitragNachSteuerUndSV; a null preset passes the check. Otherwise the product
                // fallback below runs.
                if (ag > decimal.Zero && this.VorgabeArt != BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV)
                {
                    return ag;
                }
            }

            SYRIVO.Net.DM.Bipro.Leben.BT_Produkt btProd = AbfrageLebenProdukt().FirstOrDefault();
            // On the product, Arbeitgeberfinanziert returns the whole brutto/netto value and
            // Mischfinanziert returns the product's AG share. Other forms, or no BAV, reach the
            // zero below.
            if (btProd != null && btProd.BAV != null)
            {
                if (btProd.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    return btProd.GetBruttoNettoBeitragWert();
                }
                else if (btProd.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert)
                {
                    return btProd.GetAgBeitrag();
                }
            }
            // Zero rather than null, so callers cannot tell "no AG contribution" from "nothing
            // found".
            return 0;
        }

        public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag GetAvwlBeitragObjekt()
        {
            // Searches only the own list and returns null when no AVWL entry exists.
            return this.Beitrag.FirstOrDefault(btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);
        }

        /// <summary>
        /// Liefert den AVWL Beitrag
        /// </summary>
        public decimal GetAvwlBeitrag()
        {
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag _b = null;
            // The product is consulted only when the own list is empty, so a non-empty list
            // without an AVWL entry yields zero.
            if (this.Beitrag.Any())
            {
                _b = this.GetAvwlBeitragObjekt();
            }
            else
            {
                SYRIVO.Net.DM.Bipro.Leben.BT_Produkt btProd = AbfrageLebenProdukt().FirstOrDefault();
                if (btProd != null)
                {
                    _b = btProd.GetAvwlBeitragObjekt();
                }
            }

            if (_b == null)
                return decimal.Zero;
            else if (_b.Betrag.HasValue)
                return _b.Betrag.Value;
            else
                return decimal.Zero;
        }

        public void SetZahlweise(string zw)
        {
            BT_ST_Zahlungsweise? zwEnum = default(BT_ST_Zahlungsweise?);
            // An unknown or null string leaves zwEnum null, and that null is then written to every
            // existing contribution, clearing their modes.
            if (Enum.GetNames(typeof(BT_ST_Zahlungsweise)).Contains(zw))
            {
                zwEnum = (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), zw);
            }
            // A blank entry is added only for a valid mode on an empty list, so the mode can be
            // stored and later read back by GetZahlweise.
            if (!this.Beitrag.Any() && zwEnum.HasValue)
            {
                this.Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag() { });
            }
            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag btrg in this.Beitrag)
            {
                btrg.Zahlungsweise = zwEnum;
            }
        }

        /// <summary>
        /// Liefert die Sollzahlweise zum Antrag
        /// </summary>
        public BT_ST_Zahlungsweise? GetZahlweise()
        {
            // Takes the first contribution that has a mode. Entries may differ when set
            // individually, for example by SetBeitrag.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag btrg = this.Beitrag.FirstOrDefault(b => b.Zahlungsweise.HasValue);
            if (btrg != null)
                return btrg.Zahlungsweise;
            else
                return default(BT_ST_Zahlungsweise?);
        }

        public IEnumerable<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt> AbfrageLebenProdukt()
        {
            // Only the first sales product is considered. An empty list comes back when there are
            // none, so FirstOrDefault callers get null.
            return this.Verkaufprodukt.Any() ? this.Verkaufprodukt.First().Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>() : new List<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>();
        }

        public bool HatProduktID(IEnumerable<string> produktIDs)
        {
            // Sales product IDs are checked before the IDs of all nested products. Blank IDs are
            // skipped, so blank entries in produktIDs never match.
            if (this.Verkaufprodukt.Any(prod => !string.IsNullOrWhiteSpace(prod.ID) && produktIDs.Contains(prod.ID)))
            {
                return true;
            }
            if (this.Verkaufprodukt.SelectMany(vkProd => vkProd.Produkt).Any(prod => !string.IsNullOrWhiteSpace(prod.ID) && produktIDs.Contains(prod.ID)))
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}

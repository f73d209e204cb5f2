/*
 * Models an insurance product that carries a list of BT_UnfallVersicherungJe entries and adds two
 * helpers over inherited collections. HatKomplettSchutzPHV searches the inherited Elementarprodukt
 * list for a BT_Deckung of one specific kind. HoleZuAbschlag finds or creates a percent-valued
 * condition in the inherited Kondition list. The list property is created lazily, and Initialize
 * resets it to one initialized entry.
 */
#pragma warning disable 1591

namespace SYRIVO.Net.DM.Bipro.Komposit
{
    // 
    // Dieser Quellcode wurde automatisch generiert von xsd, Version=4.4.30319.1.
    // 

    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kontext;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Properties;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;
    using System;
    using System.Linq;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SUHVersicherung", Namespace="http://www.bipro.net/namespace/komposit")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated class.")]
    public class BT_SUHVersicherung : BT_Produkt
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private BT_List<SYRIVO.Net.DM.Zendelio.Komposit.BT_UnfallVersicherungJe> m_UnfallVersicherungJe;

        /// <remarks />
        public bool HatKomplettSchutzPHV()
        {
            // OfType skips every element that is not a BT_Deckung, and Any stops at the first
            // match; if there are no coverages the result is false.
            return this.Elementarprodukt.OfType<BT_Deckung>().Any(_ep => _ep.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumDeckungErweitert.HaftpflichtKomplettSchutz_0499);
        }

        /// <remarks />
        public BT_Kondition HoleZuAbschlag(BT_EnumKonditionBasis _kond)
        {
            // Get-or-create: an entry counts only if its ArtID equals _kond and its Werteinheit is
            // Prozent_10. For example, if the list holds one entry with _kond but another unit, a
            // second entry with _kond and Prozent_10 is appended. The new entry comes from the
            // parameterless constructor, so no Initialize runs for it.
            if (Kondition.Count(_entry => _entry.ArtID == _kond &&
                                          _entry.Werteinheit == BT_ST_Werteinheit.Prozent_10) == 0)
            {
                Kondition.Add(new BT_Kondition()
                                  {
                                      ArtID = _kond,
                                      Werteinheit = BT_ST_Werteinheit.Prozent_10
                                  });
            }

            // If several entries match, First returns the earliest. Repeated calls with the same
            // _kond return that same object instead of adding more.
            return Kondition.First(_entry => _entry.ArtID == _kond &&
                                             _entry.Werteinheit == BT_ST_Werteinheit.Prozent_10);
        }

        /// <remarks/>
        public BT_SUHVersicherung()
        {
        }

        /// <remarks/>
        public BT_SUHVersicherung(bool _initFlag) :
            base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="UnfallVersicherungJe", IsNullable=false, Namespace="http://www.bipro.net/namespace/komposit")]
        [System.Runtime.Serialization.DataMemberAttribute]
        public BT_List<SYRIVO.Net.DM.Zendelio.Komposit.BT_UnfallVersicherungJe> UnfallVersicherungJe
        {
            get
            {
                // Never returns null, because a missing list is replaced by an empty one on read.
                if ((this.m_UnfallVersicherungJe == null))
                {
                    this.m_UnfallVersicherungJe = new BT_List<SYRIVO.Net.DM.Zendelio.Komposit.BT_UnfallVersicherungJe>();
                }
                return this.m_UnfallVersicherungJe;
            }
            set
            {
                this.m_UnfallVersicherungJe = value;
            }
        }

        /// <remarks />
        public override void Initialize()
        {
            // Discards any existing entries and leaves exactly one BT_UnfallVersicherungJe, built
            // with true so that its own Initialize runs.
            this.UnfallVersicherungJe = new BT_List<SYRIVO.Net.DM.Zendelio.Komposit.BT_UnfallVersicherungJe>();
            this.UnfallVersicherungJe.Add(new SYRIVO.Net.DM.Zendelio.Komposit.BT_UnfallVersicherungJe(true));
        }
    }
}

#pragma warning restore 1591

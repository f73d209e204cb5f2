/*
 * Pairs a text with product attributes and further product attributes, and checks or writes them
 * on elementary products. The union methods collect the attributes of every info in a given set,
 * and the not-chosen methods subtract this instance's own attributes from that union. The
 * comparisons need a product to carry all of this instance's attributes and none of the rest of
 * the set's. FuelleBiproProduktAttribut strips every attribute the set knows from a product's
 * lists, then adds this instance's own. KopiereElementarprodukt clones a product into another type
 * and copies its extension separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;


namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Basisklasse für Lebenprodukte mit n Produktattributen (ST 3002 - BIPRO 620) und
    /// 0 bis n Weiteren Produktattributen (ST 838 - BIPRO 620)
    /// </summary>
    public class BT_ProduktAttributInfo : BT_InfoBasis
    {
        /// <summary>
        /// Info nur mit Produktattributen, ohne weitere Produktattribute.
        /// </summary>
        protected BT_ProduktAttributInfo(string _text, IEnumerable<BT_ST_Produktattribut> _attritute)
            : this(_text, _attritute, new BT_ST_WeiteresProduktAttribut[0])
        {
        }

        protected BT_ProduktAttributInfo(string _text, IEnumerable<BT_ST_Produktattribut> _attritute,
                                         IEnumerable<BT_ST_WeiteresProduktAttribut> _weitereAttritute)
            : base(_text)
        {
            // Both sequences are stored as passed in, and null is accepted; the methods below
            // treat a null property as holding no attributes.
            ProduktAttribute = _attritute;
            WeitereProduktAttribute = _weitereAttritute;
        }

        public IEnumerable<BT_ST_Produktattribut> ProduktAttribute { get; set; }

        public IEnumerable<BT_ST_WeiteresProduktAttribut> WeitereProduktAttribute { get; set; }

        /// <summary>
        /// Uses no state of this instance. Infos whose list is null are skipped, and Distinct
        /// merges duplicates by the attribute type's equality, so infos with {A,B} and {B,C} give
        /// {A,B,C}. The query is lazy, so it reads the infos' properties only when enumerated.
        /// </summary>
        public IEnumerable<BT_ST_Produktattribut> AlleProduktAttribute(IEnumerable<BT_ProduktAttributInfo> _alleInfos)
        {
            if (_alleInfos == null)
            {
                return null;
            }
            return _alleInfos.Where(_info => _info.ProduktAttribute != null).SelectMany(_info => _info.ProduktAttribute).Distinct();
        }

        public IEnumerable<BT_ST_WeiteresProduktAttribut> AlleWeiterenAttribute(IEnumerable<BT_ProduktAttributInfo> _alleInfos)
        {
            if (_alleInfos == null)
            {
                return null;
            }
            return _alleInfos.Where(_info => _info.WeitereProduktAttribute != null).SelectMany(_info => _info.WeitereProduktAttribute).Distinct();
        }

        /// <summary>
        /// Gives the attributes that other infos in the set use but this one does not; with a union
        /// of {A,B,C} and own attributes {A}, the result is {B,C}. When ProduktAttribute is null,
        /// the whole union counts as not chosen.
        /// </summary>
        protected IEnumerable<BT_ST_Produktattribut> NichtGewaehlteProduktAttribute(IEnumerable<BT_ProduktAttributInfo> _alleInfos)
        {
            var alleAttribute = AlleProduktAttribute(_alleInfos);
            if (ProduktAttribute == null)
            {
                return alleAttribute;
            }
            return alleAttribute.Where(_attribut => !ProduktAttribute.Contains(_attribut));
        }

        /// <summary>
        /// Works the same way as NichtGewaehlteProduktAttribute, but for the further product
        /// attributes.
        /// </summary>
        protected IEnumerable<BT_ST_WeiteresProduktAttribut> NichtGewaehlteWeitereAttribute(IEnumerable<BT_ProduktAttributInfo> _alleInfos)
        {
            var alleAttribute = AlleWeiterenAttribute(_alleInfos);
            if (WeitereProduktAttribute == null)
            {
                return alleAttribute;
            }
            return alleAttribute.Where(_attribut => !WeitereProduktAttribute.Contains(_attribut));
        }

        /// <summary>
        /// Gibt zurück, ob ein Elementarprodukt exakt die im Hauptprodukt definierten
        /// Produktattribute enthält.
        /// </summary>
        public bool GleicheProduktAttribute(IEnumerable<BT_ProduktAttributInfo> _alleInfos,
                                            BT_Elementarprodukt _elProdukt)
        {
            if (_elProdukt == null)
            {
                return false;
            }
            var produktAttribute = ProduktAttribute;
            var nichtGewaehlteProduktAttribute = NichtGewaehlteProduktAttribute(_alleInfos);
            // Both conditions must hold. With own {A} and not chosen {B,C}, a product carrying
            // {A,D} matches, but {A,B} does not, because B belongs to another choice.
            if (!_elProdukt.HatAlleProduktAttribute(produktAttribute) ||
               !(_elProdukt.HatKeinProduktAttribut(nichtGewaehlteProduktAttribute)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gibt zurück, ob ein Elementarprodukt exakt die im Hauptprodukt definierten
        /// Produkt- und weiteren Produktattribute enthält.
        /// </summary>
        protected virtual bool Equals(IEnumerable<BT_ProduktAttributInfo> _alleInfos,
                                    BT_Elementarprodukt _elProdukt)
        {
            // Overloads rather than overrides object.Equals. It first runs the same
            // product-attribute test as GleicheProduktAttribute.
            if (_elProdukt == null)
            {
                return false;
            }
            var produktAttribute = ProduktAttribute;
            var nichtGewaehlteProduktAttribute = NichtGewaehlteProduktAttribute(_alleInfos);
            if (!_elProdukt.HatAlleProduktAttribute(produktAttribute) ||
               !(_elProdukt.HatKeinProduktAttribut(nichtGewaehlteProduktAttribute)))
            {
                return false;
            }
            // It then adds the same two-sided test for the further product attributes, so both
            // kinds must match exactly.
            var weitereAttribute = WeitereProduktAttribute;
            var nichtGewaehlteWeitereAttribute = NichtGewaehlteWeitereAttribute(_alleInfos);
            if (!_elProdukt.HatAlleWeiterenProduktAttribute(weitereAttribute) ||
               !_elProdukt.HatKeineWeiterenProduktAttribute(nichtGewaehlteWeitereAttribute))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Der Methode wird ein Ziel-Elementarporodukt mitgegeben.
        /// Zunächst werden alle von uns relevanten Attribute (Produkt- und weitere Produktattribute gelöscht.)
        /// Danach werden alle von uns relevanten Attribute des Produktes wieder hinzugefügt.
        /// </summary>
        public void FuelleBiproProduktAttribut(IEnumerable<BT_ProduktAttributInfo> _alleInfos,
                                               BT_Elementarprodukt _lebenElementarProdukt)
        {
            if (_alleInfos == null || _lebenElementarProdukt == null)
            {
                return;
            }
            // The product's collection must be a List so it can be changed in place, and the cast
            // throws if it is not. Attributes that no info in the set knows are left alone.
            var produktAttributListe = (List<BT_ST_Produktattribut>)_lebenElementarProdukt.Produktattribut;
            foreach (var attribut in AlleProduktAttribute(_alleInfos))
            {
                // Removing every attribute known to the set first drops earlier choices from other
                // infos, so only this instance's attributes are left from the set. Matching uses
                // the == operator.
                produktAttributListe.RemoveAll(_a => _a == attribut);
            }
            // If ProduktAttribute is null, the product ends up with none of the set's attributes.
            if (ProduktAttribute != null)
            {
                produktAttributListe.AddRange(ProduktAttribute);
            }

            // The further product attributes are replaced the same way as the product attributes
            // above.
            var weitereAttributListe = (List<BT_ST_WeiteresProduktAttribut>)_lebenElementarProdukt.WeiteresProduktAttribut;
            foreach (var attribut in AlleWeiterenAttribute(_alleInfos))
            {
                weitereAttributListe.RemoveAll(_a => _a == attribut);
            }
            if (WeitereProduktAttribute != null)
            {
                weitereAttributListe.AddRange(WeitereProduktAttribute);
            }
        }

        /// <summary>
        /// Klont das Elementarprodukt. Es wird auf den gewünschen Lebentyp geklont.
        /// </summary>
        public static BT_Elementarprodukt KopiereElementarprodukt(BT_Elementarprodukt _altesElProdukt, Type _neuerElProduktTyp)
        {
            //Die Erweiterungen werden explizit nicht geklont.
            //Da wir nicht wissen ob und wie Erweiterungen übernommen werden sollen bzw. müssen.
            //Hierfür eine spezielle Implementierung.
            BT_Erweiterung originalErweiterung = _altesElProdukt.Erweiterung;
            // The as cast yields null when the clone is not an elementary product, and that null
            // is returned to the caller.
            BT_Elementarprodukt elProduktKopie =
                _altesElProdukt.CloneBasisObjektInZielTyp(_neuerElProduktTyp) as BT_Elementarprodukt;
            if (elProduktKopie == null)
            {
                return elProduktKopie;
            }

            // The extension that came with the clone is cleared, so the copy only gets an
            // extension through the separate clone below.
            elProduktKopie.Erweiterung = null;
            if (originalErweiterung != null)
            {
                // The original extension, read before the product clone, is cloned into
                // BT_ElementarproduktErweiterung whatever its own type was. If there was none, the
                // copy keeps a null extension.
                var elProduktErweiterung = originalErweiterung.CloneBasisObjektInZielTyp(typeof(BT_ElementarproduktErweiterung)) as BT_Erweiterung;
                elProduktKopie.Erweiterung = elProduktErweiterung;
            }
            return elProduktKopie;
        }
    }
}

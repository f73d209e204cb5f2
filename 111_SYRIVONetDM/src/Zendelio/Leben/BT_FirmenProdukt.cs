using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using System.Xml.Serialization;
using System.Linq;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    #region BT_FIRMENPRODUKT
    /// <summary>
    /// Klasse für Firmenprodukt (z.B. Altersversorgung)
    /// </summary>
    [DataContract]
    [Serializable]
    [XmlType(TypeName = "FirmenProdukt", Namespace = BT_Konstanten.NamespaceNvgLeben)]
    public class BT_FirmenProdukt : BT_Objekt
    {
        #region Variablen

        [XmlIgnore]
        private SYRIVO.Net.DM.Basis.BT_List<BT_ST_FirmenProduktAttribut> m_FirmenProduktAttribut;

        #endregion

        /// <summary>
        /// Prüft, ob alle angegebenen <c>FirmenProduktAttribut</c> vorhanden sind. Ist der Parameter <c>_firmenProduktAttribute</c> gleich <c>null</c> wird wahr zurückgeliefert.</summary>
        /// <param name="_firmenProduktAttribute">Zu prüfende <c>FirmenProduktAttribut</c>.</param>
        /// <returns>Flag, ob alle angegebenen <c>FirmenProduktAttribut</c> vorhanden sind.</returns>
        public bool HatAlleFirmenProduktAttribute(IEnumerable<BT_ST_FirmenProduktAttribut> _firmenProduktAttribute)
        {
            // An empty or null request is treated as fully satisfied, so the result is true even
            // if the product has no attributes.
            if ( _firmenProduktAttribute == null || !_firmenProduktAttribute.Any() )
			    return true;
			
            // Except yields the requested attributes the product lacks; duplicates in the request
            // do not matter. Example: request {A, B}, product {A} leaves {B}, so false.
            if (_firmenProduktAttribute.Except(FirmenProduktAttribut).Any())
                return false;

            return true;
        }

        /// <summary>
        /// Prüft, ob keine der angegebenen <c>FirmenProduktAttribut</c>-Elemente vorhanden ist. Ist der Parameter <c>_nichtGewuenschteFirmenProduktAttribute</c> gleich <c>null</c> wird wahr zurückgeliefert.</summary>
        /// <param name="_nichtGewuenschteFirmenProduktAttribute">Zu prüfende <c>FirmenProduktAttribut</c>.</param>
        /// <returns>Flag, ob keine der angegebenen <c>FirmenProduktAttribut</c> vorhanden sind.</returns>
        public bool HatKeinFirmenProduktAttribut(IEnumerable<BT_ST_FirmenProduktAttribut> _nichtGewuenschteFirmenProduktAttribute)
        {
            // Null or empty means nothing is excluded, so the product passes.
            if (_nichtGewuenschteFirmenProduktAttribute == null || !_nichtGewuenschteFirmenProduktAttribute.Any())
                return true;      

            // Any single shared attribute fails the check. Example: exclude {B, C}, product {A, B}
            // intersect to {B}, so false.
            if (_nichtGewuenschteFirmenProduktAttribute.Intersect(FirmenProduktAttribut).Any())
                return false;
            
            return true;
        }


        /// <summary>
        /// Fügt ein FirmenProduktAttribut hinzu.
        /// </summary>
        /// <param name="_firmenProduktAttribut"></param>
        public void AddFirmenProduktAttribut(BT_ST_FirmenProduktAttribut _firmenProduktAttribut)
        {
            // Keeps the list free of duplicates; the getter creates the list on first access, so
            // this never sees null.
            if (!FirmenProduktAttribut.Contains(_firmenProduktAttribut))
            {
                FirmenProduktAttribut.Add(_firmenProduktAttribut);
            }
        }

        #region Konstruktoren

        /// <summary>
        /// Standard - Konstruktor
        /// </summary>
        public BT_FirmenProdukt() { }

        /// <summary>
        /// Konstruktor zum Initialisieren.
        /// </summary>
        /// <param name="_initFlag">Soll Initialisiert werden</param>
        public BT_FirmenProdukt(Boolean _initFlag) : base(_initFlag)
        {
            if(_initFlag) Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// List of: 
        /// Produktmerkmale der Firmenleistung.
        /// </summary>
        [XmlElement(ElementName = "FirmenProduktAttribut", IsNullable = false, Namespace = BT_Konstanten.NamespaceNvgLeben)]
        [DataMember]
        public SYRIVO.Net.DM.Basis.BT_List<BT_ST_FirmenProduktAttribut> FirmenProduktAttribut
        {
            get {
                // Created lazily so callers and Linq queries never receive null, even after
                // deserialization left the field unset; setting null resets it to a fresh empty
                // list on next read.
                if (m_FirmenProduktAttribut == null) {
                    m_FirmenProduktAttribut = new SYRIVO.Net.DM.Basis.BT_List<BT_ST_FirmenProduktAttribut>();
                }
                return m_FirmenProduktAttribut; 
            }
            set { m_FirmenProduktAttribut = value; }
        }
        #endregion

        #region Initialisierung

        /// <summary>
        /// Initialisierung
        /// </summary>
        public override void Initialize()
        {
		}
        #endregion
    }
    #endregion
}

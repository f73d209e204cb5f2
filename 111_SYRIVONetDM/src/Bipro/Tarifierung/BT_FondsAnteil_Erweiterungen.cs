/*
 * Adds fund descriptors such as name, fund number, WKN, management company, rating, volatility,
 * performance figures and asset classifications to BT_FondsAnteil without storing them in the
 * class itself. Every one of these properties is excluded from XML serialisation and forwards its
 * get and set to a BT_FondsAnteilErweiterung held in the inherited Erweiterung member, always
 * going through the private FondsAnteilErweiterung property. That property creates the extension
 * on first use or converts one of another type, so even reading a descriptor can create state. The
 * BT_ValidAttribute limits are declared on these properties, but none of the setters here checks
 * them itself.
 */
using System;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    public partial class BT_FondsAnteil
    {
        /// <summary>
        /// Erweiterung für Nvg
        /// </summary>
        [XmlIgnore]
        private BT_FondsAnteilErweiterung FondsAnteilErweiterung
        {
            // Resolves the extension in three steps: create it if absent, use it directly if it
            // already has the right type, otherwise try a conversion; the result is worked out
            // again on each call rather than cached in a field.
            get
            {
                // A null Erweiterung is the state of a fresh object; the first access to any
                // descriptor, read or write, fills it.
                if (Erweiterung == null)
                {
                    Erweiterung = new BT_FondsAnteilErweiterung();
                }
                // The as-cast yields null instead of throwing when Erweiterung holds a different
                // extension type, which routes that case to the conversion below.
                var _fondsAnteilErweiterung = Erweiterung as BT_FondsAnteilErweiterung;
                if (_fondsAnteilErweiterung == null)
                {
                    // Only reached for a non-null Erweiterung of another type; this call returns
                    // the converted object, and this getter does not itself write it back into
                    // Erweiterung.
                    _fondsAnteilErweiterung = ErweiterungUmwandeln<BT_FondsAnteilErweiterung>();
                }
                // Null here means the conversion produced no BT_FondsAnteilErweiterung, so this
                // access fails with the exception below instead of returning default values.
                if (_fondsAnteilErweiterung == null)
                {
                    // The message factory comes from its singleton instance and builds an
                    // error-type BT_Meldung, which the BT_Exception wraps.
                    var _meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    // The FalscheErweiterung resource text gets the runtime type name of the
                    // stored extension as its format argument, so the message names the type that
                    // could not be used.
                    var _message = string.Format(DM.Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new SYRIVO.Net.Global.Meldung.BT_Exception(_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, _message));
                }

                // When Erweiterung already holds a BT_FondsAnteilErweiterung, this is that same
                // instance, so a wrapper setter changes it in place; for example, setting
                // Fondsnummer to 1234 stores 1234 there and a later read returns 1234 by the same
                // path.
                return _fondsAnteilErweiterung;
            }
        }

        /// <summary>
        /// Anlageschwerpunkt
        /// </summary>
        [XmlIgnore]
        public BT_ST_Anlageschwerpunkt? Anlageschwerpunkt { get { return FondsAnteilErweiterung.Anlageschwerpunkt; } set { this.FondsAnteilErweiterung.Anlageschwerpunkt = value; } }
        /// <summary>
        /// Bezeichnung
        /// 0 .. 255 Zeichen
        /// </summary>
        [XmlIgnore]
        [BT_ValidAttribute(MaxLaenge = "255", MinLaenge = "0")]
        public string Bezeichnung { get { return FondsAnteilErweiterung.Bezeichnung; } set { this.FondsAnteilErweiterung.Bezeichnung = value; } }
        /// <summary>
        /// Fondsnummer
        /// max 999999
        /// </summary>
        [XmlIgnore]
        [BT_ValidAttribute(MaxWert = "999999")]
        public int? Fondsnummer { get { return FondsAnteilErweiterung.Fondsnummer; } set { this.FondsAnteilErweiterung.Fondsnummer = value; } }
        /// <summary>
        /// Kategorie
        /// </summary>
        [XmlIgnore]
        public int? Kategorie { get { return FondsAnteilErweiterung.Kategorie; } set { this.FondsAnteilErweiterung.Kategorie = value; } }
        /// <summary>
        /// Volatilität
        /// min 0
        /// </summary>
        [XmlIgnore]
        [BT_ValidAttribute(MinWert = "0")]
        public decimal? Volatilitaet { get { return FondsAnteilErweiterung.Volatilitaet; } set { this.FondsAnteilErweiterung.Volatilitaet = value; } }
        /// <summary>
        /// Fondsrisikoklasse
        /// </summary>
        [XmlIgnore]
        public int? Fondsrisikoklasse { get { return FondsAnteilErweiterung.Fondsrisikoklasse; } set { this.FondsAnteilErweiterung.Fondsrisikoklasse = value; } }
        /// <summary>
        /// Stand als String
        /// Validierungsmuster: \d{4}\-[0-1][0-9]-[0-3][0-9]
        /// </summary>
        [XmlIgnore]
        [BT_ValidAttribute(Pattern = @"\d{4}\-[0-1][0-9]-[0-3][0-9]")]
        public string Stand { get { return FondsAnteilErweiterung.Stand; } set { this.FondsAnteilErweiterung.Stand = value; } }
        /// <summary>
        /// Stand als DateTime
        /// </summary>
        [XmlIgnore]
        public DateTime? Stand_DateTime { get { return FondsAnteilErweiterung.Stand_DateTime; } set { this.FondsAnteilErweiterung.Stand_DateTime = value; } }
        /// <summary>
        /// Stand als Datum
        /// </summary>
        [XmlIgnore]
        public string Stand_Datum { get { return FondsAnteilErweiterung.Stand_Datum; } set { this.FondsAnteilErweiterung.Stand_Datum = value; } }
        /// <summary>
        /// Fondsstrategie
        /// </summary>
        [XmlIgnore]
        public string Fondsstrategie { get { return FondsAnteilErweiterung.Fondsstrategie; } set { this.FondsAnteilErweiterung.Fondsstrategie = value; } }
        /// <summary>
        /// WKN
        /// max 6
        /// </summary>
        [XmlIgnore]
        [BT_ValidAttribute(MaxLaenge = "6", MinLaenge = "0")]
        public string WKN { get { return FondsAnteilErweiterung.WKN; } set { this.FondsAnteilErweiterung.WKN = value; } }
        /// <summary>
        /// KAG
        /// </summary>
        [XmlIgnore]
        public string KAG { get { return FondsAnteilErweiterung.KAG; } set { this.FondsAnteilErweiterung.KAG = value; } }
        /// <summary>
        /// Rating
        /// </summary>
        [XmlIgnore]
        public string Rating { get { return FondsAnteilErweiterung.Rating; } set { this.FondsAnteilErweiterung.Rating = value; } }
        /// <summary>
        /// Wertentwicklung
        /// </summary>
        [XmlIgnore]
        public decimal? Wertentwicklung { get { return FondsAnteilErweiterung.Wertentwicklung; } set { this.FondsAnteilErweiterung.Wertentwicklung = value; } }
        /// <summary>
        /// Wertentwicklung1
        /// </summary>
        [XmlIgnore]
        public decimal? Wertentwicklung1 { get { return FondsAnteilErweiterung.Wertentwicklung1; } set { this.FondsAnteilErweiterung.Wertentwicklung1 = value; } }
        /// <summary>
        /// Wertentwicklung3
        /// </summary>
        [XmlIgnore]
        public decimal? Wertentwicklung3 { get { return FondsAnteilErweiterung.Wertentwicklung3; } set { this.FondsAnteilErweiterung.Wertentwicklung3 = value; } }
        /// <summary>
        /// Wertentwicklung5
        /// </summary>
        [XmlIgnore]
        public decimal? Wertentwicklung5 { get { return FondsAnteilErweiterung.Wertentwicklung5; } set { this.FondsAnteilErweiterung.Wertentwicklung5 = value; } }
        /// <summary>
        /// Wertentwicklung10
        /// </summary>
        [XmlIgnore]
        public decimal? Wertentwicklung10 { get { return FondsAnteilErweiterung.Wertentwicklung10; } set { this.FondsAnteilErweiterung.Wertentwicklung10 = value; } }
        /// <summary>
        /// Wertentwicklung20
        /// </summary>
        [XmlIgnore]
        public decimal? Wertentwicklung20 { get { return FondsAnteilErweiterung.Wertentwicklung20; } set { this.FondsAnteilErweiterung.Wertentwicklung20 = value; } }
        /// <summary>
        /// VolatilitaetJahre
        /// </summary>
        [XmlIgnore]
        public int? VolatilitaetJahre { get { return FondsAnteilErweiterung.VolatilitaetJahre; } set { this.FondsAnteilErweiterung.VolatilitaetJahre = value; } }
        /// <summary>
        /// AnlageKategorie
        /// </summary>
        [XmlIgnore]
        public BT_ST_AnlageKategorie? AnlageKategorie { get { return FondsAnteilErweiterung.AnlageKategorie; } set { this.FondsAnteilErweiterung.AnlageKategorie = value; } }
        /// <summary>
        /// AnlageRegion
        /// </summary>
        [XmlIgnore]
        public BT_ST_AnlageRegion? AnlageRegion { get { return FondsAnteilErweiterung.AnlageRegion; } set { this.FondsAnteilErweiterung.AnlageRegion = value; } }
        /// <summary>
        /// AnlageBesonderheit
        /// </summary>
        [XmlIgnore]
        public BT_ST_AnlageBesonderheit? AnlageBesonderheit { get { return FondsAnteilErweiterung.AnlageBesonderheit; } set { this.FondsAnteilErweiterung.AnlageBesonderheit = value; } }
        /// <summary>
        /// Fondskostenklasse
        /// </summary>
        [XmlIgnore]
        public int? Fondskostenklasse { get { return FondsAnteilErweiterung.Fondskostenklasse; } set { this.FondsAnteilErweiterung.Fondskostenklasse = value; } }

    }
}

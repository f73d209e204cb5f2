/*
 * Exposes the policyholder's selected and determined risk classes and its fund-solution choice.
 * These values are stored in the object's Erweiterung as a BT_VersicherungsnehmerErweiterung
 * rather than on the object itself. Each property goes through the private
 * VersicherungsnehmerErweiterung accessor, which creates the extension when it is missing, tries
 * ErweiterungUmwandeln when it has another type, and otherwise throws a BT_Exception naming the
 * wrong type. The properties are XmlIgnore, so XmlSerializer does not write them as elements of
 * their own.
 */
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Properties;


namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
	/// <summary>
	/// Data-Member-File für die partielle Klasse BT_Versicherungsnehmer des Namespace SYRIVO.Net.DM.Bipro.Tarifierung
	/// </summary>
	public partial class BT_Versicherungsnehmer
	{

        public override void Initialize()
        {
        }

        /// <summary>
        /// Liefert die Erweiterung vom Typ BT_VersicherungsnehmerErweiterung fuer das aktuelle Objekt.
        /// </summary>
        [XmlIgnore]
        private BT_VersicherungsnehmerErweiterung VersicherungsnehmerErweiterung
        {
            get
            {
                // On first access a new extension is created and stored, so even a plain getter
                // call changes the object's Erweiterung.
                if (this.Erweiterung == null)
                {
                    this.Erweiterung = new BT_VersicherungsnehmerErweiterung();
                }

                BT_VersicherungsnehmerErweiterung erw = this.Erweiterung as BT_VersicherungsnehmerErweiterung;
                if (erw == null)
                {
                    // Reached when Erweiterung holds some other type; a null conversion result
                    // leads to the exception below.
                    erw = ErweiterungUmwandeln<BT_VersicherungsnehmerErweiterung>();
                }

                if (erw == null)
                {
                    BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    // The error text comes from the FalscheErweiterung resource, formatted with
                    // the name of the type actually found in Erweiterung.
                    string falscheErweiterung = string.Format(Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
                    throw new BT_Exception(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, falscheErweiterung));
                }

                return erw;
            }
        }

        /// <summary>
        /// Ausgewaehlte Risikoklasse ueber die BipRo-Erweiterung holen (gesetzt).
        /// </summary>
        [XmlIgnore]
        public BT_ST_Risikoklasse? RisikoklasseAusgewaehlt
        {
            // Reading this value can create or convert the extension as a side effect, and can
            // throw if conversion fails.
            get
            {
                return this.VersicherungsnehmerErweiterung.RisikoklasseAusgewaehlt;
            }
            set
            {
                this.VersicherungsnehmerErweiterung.RisikoklasseAusgewaehlt = value;
            }
        }

        /// <summary>
        /// Ermittelte Risikoklasse ueber die BipRo-Erweiterung holen (gesetzt).
        /// </summary>
        [XmlIgnore]
        public BT_ST_Risikoklasse? RisikoklasseErmittelt
        {
            get
            {
                return this.VersicherungsnehmerErweiterung.RisikoklasseErmittelt;
            }
            set
            {
                this.VersicherungsnehmerErweiterung.RisikoklasseErmittelt = value;
            }
        }

        /// <summary>
        /// Fondsloesungsauswahl für die Erstsimulation
        /// </summary>
        [XmlIgnore]
        public BT_ST_Fondsloesung? FondsloesungErsteinstufung
        {
            get
            {
                return this.VersicherungsnehmerErweiterung.FondsloesungErsteinstufung;
            }
            set
            {
                this.VersicherungsnehmerErweiterung.FondsloesungErsteinstufung = value;
            }
        }
		
	}

}

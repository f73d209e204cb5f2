using System;

using System.Xml.Serialization;
using System.Xml.Schema;

using System.Runtime.Serialization;

using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
  /// <summary>
  /// Für ein Ausschreibungsverfahren, ein Verfahren nach VOL (VOL/A) muss der Auftraggeber ("Vertragspartner") auf der Angebotsableitung Informationen zu einem/r "Gesprächspartner/in" in dieser Funktion mitteilen.
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlType(TypeName="GespraechsPartner",Namespace="http://services.evrador.de/bipro/zendelio-tarifierung")]
  public class BT_GespraechsPartner : SYRIVO.Net.DM.Bipro.Partner.BT_Partnerrolle
  {

		public BT_GespraechsPartner()
		{ }

    /// <summary>
		///  Konstruktor mit Parameter
    /// </summary>
    public BT_GespraechsPartner(bool _initFlag)
			:base(_initFlag)
    {
			if (_initFlag)
			{
				Initialize();
			}
    }



		public override void Initialize()
		{
		}

  }
}

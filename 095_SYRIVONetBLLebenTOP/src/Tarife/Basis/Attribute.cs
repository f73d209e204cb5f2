using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Basis
{
    internal class Attribute
    {
        /// <summary>
        /// The lists are stored as given, so later changes to them are visible through this object.
        /// </summary>
        public Attribute(List<BT_ST_Produktattribut> produktAttribute, List<BT_ST_WeiteresProduktAttribut> weitereAttribute, BT_ST_Produktgruppe produktgruppe)
        {
            ProduktAttribute = produktAttribute;
            WeitereAttribute = weitereAttribute;
            Produktgruppe = produktgruppe;
        }

        /// <summary>
        /// gibt entsprechend BIPRO-Stanard einen Schlüssel für ein Hauptprodukt mit all ihren Kombinationsmöglichkeiten an,
        /// und gibt optional einen Ausschluss mit anderem Hauptprodukt, oder Zuordnung zu exklusivem Hauptprodukt an.
        /// Wert entsprechend BIPRO - Klasse BT_ST_Produktattribut
        /// </summary>
        public List<BT_ST_Produktattribut> ProduktAttribute { get; private set; }

        /// <summary>
        /// Liste aller zusätzlichen SYRIVO weiteren Attribute,
        /// die besonderes Ausschlüsse mit bestimmte Standardisieten Auswahlmöglichkeiten bedeuten
        /// - kein Vertriebsweg VB --> Produktattribut "Management Beteiligung":
        ///     Besonderheit: BIPRO Standards schließt dies mit ein.
        /// - min 3 ZVs für nicht RU benötigt --> Produktattribut "Risikoversicherung":
        ///     Besonderheit: BIPRO Standards schließt dies mit ein, wobei dieses Attribut
        ///     nicht von VB benötigt wird, jedoch von anderen Vermittlern oder im Direktvertrieb.
        /// - Es fehlt Sonderattribut, um einen Tarif für BUZ-Zwecke einzuschränken wie z.B.:
        ///     - Denk man an VB, die Tarif zwar mit BUZ wollen, aber kein AWG - Unfall Baustein, 
        ///       so wird ein Sonderattribut benötigt, wobei immer an die entsprechenden
        ///       entsprechenden Produktattribute der möglichen ZV - Bausteine gedacht werden muss.
        /// </summary>
        public List<BT_ST_WeiteresProduktAttribut> WeitereAttribute { get; private set; }

        /// <summary>
        /// BIPRO-Standard - Kennzeichnung auf welches Hauptprodukt 
        /// diese Attribute sich beziehen
        /// </summary>
        public BT_ST_Produktgruppe Produktgruppe { get; private set; }
    }
}

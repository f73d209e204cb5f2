using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;
using System;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse, die den Basis-Funktionsumfang definiert und einfache Basisklassen
    /// zu einem Business-Funktionsumfang verbindet.
    /// Zusätzliche Basis- und Business-Funktionalitätsklassen
    /// können hinzugefügt werden (z.B. Logging)
    /// OPTIMIERT: SYRIVO-Datenkonvertierung besser in die entspr. BL und Datentypklasse auslagern
    /// OPTIMIERT: 16.06.2014
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Diese Funktion ersetzt die alte Funktion BT_BasisLeben.Kind_(i)
        /// </summary>
        /// <param name="_anStelle">Index des Kindes (zwischen 0 und AnzahlKinder)</param>
        /// <returns>Datetime</returns>
        public DateTime? GetKindGebDat(int _anStelle)
        {
            // Negative indices are not rejected and throw on the array access. The index refers to
            // the order GetKinderZuPerson returns, which is queried twice and must be the same
            // order both times.
            if (_anStelle < AnzahlKinder)
            {
                // Kinder auf Array mappen
                BT_Person[] _kinder = Daten.GetKinderZuPerson(Kunde.PartnerID).ToArray();

                // Looks the child up again by PartnerID, so the result comes from the second
                // query.
                foreach (BT_Person _person in Daten.GetKinderZuPerson(Kunde.PartnerID))
                {
                    if (_person.PartnerID == _kinder[_anStelle].PartnerID)
                    {
                        return _person.Geburtsdatum_DateTime;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Diese Funktion ersetzt die alte Funktion BT_BasisLeben.Kind_(i)
        /// </summary>
        /// <param name="_anStelle">Index des Kindes (zwischen 0 und AnzahlKinder)</param>
        /// <returns>Person</returns>
        public BT_Person GetKind(int _anStelle)
        {
            if (_anStelle < AnzahlKinder)
            {
                // Kinder auf Array mappen
                BT_Person[] _kinder = Daten.GetKinderZuPerson(Kunde.PartnerID).ToArray();

                foreach (BT_Person _person in Daten.GetKinderZuPerson(Kunde.PartnerID))
                {
                    if (_person.PartnerID == _kinder[_anStelle].PartnerID)
                    {
                        return _person;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// direkt aus dem Produkt:
        /// Prüft, ob eine Arbeitskraftabsicherung mit einem Datentarif vorhanden ist.
        /// </summary>
        /// <param name="_elProd">Produkt der die Arbeitskraftabsicherung enthält</param>
        /// <returns>True - Arbeitskraftabsicherung ist vorhanden; False sonst</returns>
        public bool DTarif(BT_Elementarprodukt _elProd)
        {
            // Despite the summary, this only checks the product attribute Dynamisch_04 and does
            // not look for a work-capacity rider.
            return _elProd.Produktattribut.Contains(BT_ST_Produktattribut.Dynamisch_04);
        }

        [Obsolete("Bitte nicht mehr verwenden. Stattdessen mit Produkt-Parameter!")]
        public bool BuzEingeschlossen(BT_Person _person)
        {
            return BuzEingeschlossen(_person, LebenProdukt);
        }
        /// <summary>
        /// Prüft von der gegebenen Person, ob diese von der mitgegebenen Arbeitskraftabsicherung versichert wird.
        /// </summary>
        /// <param name="_person">Die Person zu der die Arbeitskraftabsicherung abgefragt wird.</param>
        /// <param name="_produkt">Arbeitskraftabsicherung.</param>
        /// <returns>Bool</returns>
        public bool BuzEingeschlossen(BT_Person _person, BT_Produkt _produkt)
        {
             // Counts only BU riders that are not the main insurance; a null IstHauptversicherung
             // is treated as a rider. Match is by PartnerID.
             return _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .Any(_ep => 
                _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU &&
                !(_ep.IstHauptversicherung ?? false) &&               
                _ep.VersichertePerson != null &&
				_ep.VersichertePerson.PartnerID.Equals(_person.PartnerID));
        }
    }
}

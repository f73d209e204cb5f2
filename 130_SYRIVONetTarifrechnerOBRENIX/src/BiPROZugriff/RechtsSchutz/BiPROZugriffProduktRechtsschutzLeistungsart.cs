/*
 * Wraps one BiPRO BT_Leistungsart of a legal-protection product and answers the calculator's
 * questions about it: its type, whether it is premium-free, and the ID, plate type and payload
 * class of its insured object. The constructor stores the instance in the leistungsart property,
 * which every query reads. The calculated premium goes back the other way, rounded and then passed
 * to the inherited net-premium setter.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz
{
    internal class BiPROZugriffProduktRechtsschutzLeistungsart : BiPROZugriffProduktbaustein
    {
        #region Konstruktoren

        public BiPROZugriffProduktRechtsschutzLeistungsart(BT_Leistungsart leistungsArt)
            : base(leistungsArt)
        {
            leistungsart = leistungsArt;

            if (leistungsart == null)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    RechtsSchutzSpezifischeMeldungsTexte.ElementarProduktIstKeineLeistungsart,
                    leistungsArt.Bezeichnung);
            }
        }

        #endregion Konstruktoren

        #region Eigenschaften

        /// <summary>
        /// Set once by the constructor and read by every method below, so it must not be replaced
        /// with null afterwards.
        /// </summary>
        internal BT_Leistungsart leistungsart { set; get; }

        #endregion Eigenschaften

        #region Methoden

        /// <summary>
        /// A Leistungsart counts as premium-free only when its payment mode is Beitragsfrei_9; any
        /// other mode, including none, gives false.
        /// </summary>
        public bool GetBeitragsfrei()
        {
            return leistungsart.GetZahlweise() == BT_ST_Zahlungsweise.Beitragsfrei_9;
        }

        /// <summary>
        /// Only the first insured object is used; with an empty list the result is null rather than
        /// an exception.
        /// </summary>
        public string GetGegenstandsID()
        {
            var objektList = leistungsart.VersichertesObjekt;

            if (objektList.Count > 0)
            {
                return objektList[0].GegenstandID;
            }

            return null;
        }

        public BT_ST_KennzeichenartRechtsschutz? GetKennzeichenart()
        {
            // The loop returns on its first pass, so this reads the first insured object only and
            // yields null when there is none.
            foreach (BT_VersichertesObjekt objekt in leistungsart.VersichertesObjekt)
            {
                return objekt.Kennzeichenart;
            }

            return null;
        }

        public BT_ST_Leistungsart? GetLeistungsartArtID()
        {
            return leistungsart.ArtID;
        }

        public BT_ST_Nutzlastklasse? GetNutzlastklasse()
        {
            // Same first-object rule as GetKennzeichenart: the first object's payload class, or
            // null for an empty list.
            foreach (BT_VersichertesObjekt objekt in leistungsart.VersichertesObjekt)
            {
                return objekt.Nutzlastklasse;
            }

            return null;
        }

        public bool IstGarageUndAbstellplatz()
        {
            return leistungsart.ArtID == BT_ST_Leistungsart.GarageUndAbstellplatz;
        }

        public bool IstUnbebautesGrundstück()
        {
            return leistungsart.ArtID == BT_ST_Leistungsart.UnbebautesGrundstueck;
        }

        public bool IstVermieteteWohneinheit()
        {
            return leistungsart.ArtID == BT_ST_Leistungsart.VermieteteWohneinheit;
        }

        public bool IstWohnsitz()
        {
            return leistungsart.ArtID == BT_ST_Leistungsart.Wohnsitz;
        }

        /// <summary>
        /// Rounds the premium with the calculator's configured rounding before storing it, so the
        /// net premium never holds more precision than that rule allows.
        /// </summary>
        internal void SetLeistungsArtBeitrag(decimal beitrag)
        {
            beitrag = StandardRechenmodul.RundeGemäßRundungsart(beitrag);

            SetNettoBeitrag(beitrag);
        }

        #endregion Methoden
    }
}

/*
 * Builds the "incomplete insurance cover" follow-up group for a Beihilfe calculation and,
 * separately, decides whether the calculation runs in the Experte mode. AddEfisUnvollstaendig
 * fills the group it is given: it sets the group's key, label and Uid, and flags it as an unrated
 * error. It then attaches follow-up fields, each marked as requiring inquiry and bound to the
 * product through GetWertProduktObj and SetWertProduktObj. Which fields it attaches depends on
 * TAA.IstAngebotPlus(). AngebotPlusSetzen writes TAA.Berechnungsmodus from properties of the
 * current customer.
 */
using System.Xml.Serialization;

using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.BasisOF;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Beihilfe
{
    /// <summary>
    /// Berechnung für Beihilfeanträge
    /// </summary>
    public partial class BT_BeihilfeOF : BT_KrankenOF
    {
        #region Gruppe 11 Kundenangaben

        /// <summary>
        /// Changes the passed group in place and returns that same instance, so the caller's object
        /// already carries the new settings and fields. The standard branch adds six fields (schl1,
        /// schl2, schl3, schl4, schl6, schl7). The offer-plus branch adds eight (schl1 to schl7
        /// plus Schl11), so the two branches differ in both count and key layout.
        /// </summary>
        protected BT_ErfassungsfeldInfo AddEfisUnvollstaendig(BT_ErfassungsfeldInfo gruppeKundeEfi, BT_KrankenProdukt produkt, string hinweis)
        {
            // These overwrite any key, label and Uid the group had before, so whatever the caller
            // set for them is lost.
            gruppeKundeEfi.Schluessel = "unvollstaendig";
            gruppeKundeEfi.AnzeigeText = "Versicherungsschutz";
            gruppeKundeEfi.Uid = "Beihilfeversicherung";
            gruppeKundeEfi.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);



            // The two branches repeat the first three fields and the last two identically; a
            // change to one of those fields has to be made in both branches.
            if (!TAA.IstAngebotPlus())
            {
                BT_ErfassungsfeldInfo<string> schl1 = new BT_ErfassungsfeldInfo<string>() { Schluessel = "schl1", AnzeigeText = "Beihilfetarif", UpdateNoetig = false };

                // Only an exact empty string suppresses the hint; any other value, including null,
                // is passed to AddHinweis.
                if (hinweis != "")
                {
                    schl1.AddHinweis(hinweis);
                }


                schl1.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);


                // Fields are attached in code order, so the order of these AddTo calls is the
                // order in which they are added to the group.
                schl1.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<string> schl2 = new BT_ErfassungsfeldInfo<string>() { Schluessel = "schl2", AnzeigeText = "Stationäre Ergänzung *", UpdateNoetig = false };
                schl2.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl2.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<string> schl3 = new BT_ErfassungsfeldInfo<string>() { Schluessel = "schl3", AnzeigeText = "Beihilfeergänzungstarif", UpdateNoetig = false };
                schl3.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);

                schl3.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                // Only the two yes/no fields with StandardWert = false get a default here; schl7
                // and Schl11 start without one.
                BT_ErfassungsfeldInfo<bool?> schl4 = new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "schl4", AnzeigeText = "Krankenhaustagegeld (KHT) *", UpdateNoetig = false, StandardWert = false };
                schl4.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl4.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<string> schl6 = new BT_ErfassungsfeldInfo<string>() { Schluessel = "schl6", AnzeigeText = "Pflegepflichtversicherung PVB *", UpdateNoetig = false };
                schl6.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl6.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<bool?> schl7 = new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "schl7", AnzeigeText = "Beitragsentlastung im Alter (BET) *", UpdateNoetig = false };
                schl7.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl7.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);
            }
            else
            {
                BT_ErfassungsfeldInfo<string> schl1 = new BT_ErfassungsfeldInfo<string>() { Schluessel = "schl1", AnzeigeText = "Beihilfetarif", UpdateNoetig = false };

                if (hinweis != "")
                {
                    schl1.AddHinweis(hinweis);
                }

                schl1.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl1.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<string> schl2 = new BT_ErfassungsfeldInfo<string>() { Schluessel = "schl2", AnzeigeText = "Stationäre Ergänzung *", UpdateNoetig = false };
                schl2.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl2.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<string> schl3 = new BT_ErfassungsfeldInfo<string>() { Schluessel = "schl3", AnzeigeText = "Beihilfeergänzungstarif", UpdateNoetig = false };
                schl3.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl3.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                // In offer-plus mode the key schl4 means dental cover, and KHT moves to schl5.
                // Code that reads schl4 therefore gets a different field depending on the mode.
                BT_ErfassungsfeldInfo<bool?> schl4 = new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "schl4", AnzeigeText = "Zahnersatz und -ergänzung *", UpdateNoetig = false, StandardWert = false };
                schl4.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl4.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<bool?> schl5 = new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "schl5", AnzeigeText = "Krankenhaustagegeld (KHT) *", UpdateNoetig = false, StandardWert = false };
                schl5.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl5.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<string> schl6 = new BT_ErfassungsfeldInfo<string>() { Schluessel = "schl6", AnzeigeText = "Pflegepflichtversicherung PVB *", UpdateNoetig = false };
                schl6.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl6.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                BT_ErfassungsfeldInfo<bool?> schl7 = new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "schl7", AnzeigeText = "Beitragsentlastung im Alter (BET) *", UpdateNoetig = false };
                schl7.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                schl7.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);

                // The key is written with a capital S, unlike the other keys, and only this branch
                // adds it.
                BT_ErfassungsfeldInfo<bool?> Schl11 = new BT_ErfassungsfeldInfo<bool?>() { Schluessel = "Schl11", AnzeigeText = "Absicherung für den Pflegefall *", UpdateNoetig = false };
                Schl11.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);
                Schl11.AddTo(gruppeKundeEfi, produkt, GetWertProduktObj, SetWertProduktObj);
            }

            return gruppeKundeEfi;
        }

        #endregion

        /// <summary>
        /// Returns without changing anything when there is no customer. The mode is only ever
        /// switched to the offer-plus mode (Experte) here, never back, so a mode set earlier
        /// stays in place when neither rule applies.
        /// </summary>
        protected void AngebotPlusSetzen()
        {
            // getKunde() is called again for every check below rather than being stored once.
            if (getKunde() == null)
                return;


            // Police officers, soldiers and federal police are switched to the offer-plus mode
            // regardless of their federal state.
            if (getKunde().IstPolizist() || getKunde().IstSoldatBgsBundespolizist())
            {
                // Both rules only ever assign Experte, so their order does not matter. If both
                // apply, the result is the same as when one applies.
                TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
            }

            // The federal state is checked for null first, so a customer without one can reach
            // Experte only through the occupation rule above.
            if (getKunde().GetBundesland() != null)
            {
                if (getKunde().GetBundesland() == BT_ST_Bundesland.Insights_PlusAngebot || getKunde().GetBundesland() == BT_ST_Bundesland.BreiterPlusAngebot)
                {
                    TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.Experte;
                }
            }

        }

    }
}

/*
 * Creates vehicle plausibility checks for the Torrania variant. For both new and changed (Wechsel)
 * vehicles it returns a Krad/Trike/Quad check when the vehicle access implements
 * IBiPROZugriffKradTrikeQuad, passing on the product access and the message list. For any other
 * vehicle access it throws NotImplementedException.
 */
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;

namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt.Torrania {
    public class PlausiTorraniaFahrzeugFabrik : PlausiFahrzeugFabrik {

        public PlausiTorraniaFahrzeugFabrik() { }

        public IPlausiFahrzeug createPlausiNeuFahrzeug(IBiPROZugriffProduktKFZ produktZugriff, IBiPROZugriffFahrzeug fahrzeugZugriff, BT_List<IBT_Meldung> meldungsListe) {
            // The type test is also false for a null vehicle access, so a null argument ends in
            // the exception as well.
            if (fahrzeugZugriff is IBiPROZugriffKradTrikeQuad) {
                return new PlausiTorraniaNeuKradTrikeQuad(produktZugriff, (IBiPROZugriffKradTrikeQuad)fahrzeugZugriff, meldungsListe);
            }
            else
                throw new System.NotImplementedException("Fahrzeug Zugriff wird nicht unterstützt.");
        }

        public IPlausiFahrzeug createPlausiWechselFahrzeug(IBiPROZugriffProduktKFZ produktZugriff, IBiPROZugriffFahrzeug fahrzeugZugriff, BT_List<IBT_Meldung> meldungsListe) {
            if (fahrzeugZugriff is IBiPROZugriffKradTrikeQuad) {
                return new PlausiTorraniaWechselKradTrikeQuad(produktZugriff, (IBiPROZugriffKradTrikeQuad)fahrzeugZugriff, meldungsListe);
            }
            else
                throw new System.NotImplementedException("Fahrzeug Zugriff wird nicht unterstützt.");
        }

    }
}

/*
 * Checks a TAA data set product by product and collects the findings in one message list.
 * Validiere rebuilds that list and the five per-line checkers, then walks the product accesses of
 * every sales product. Products flagged as FA go to the ValidiereFA checks and all others to the
 * Validiere checks, each chosen by product interface. Every checker is given the same list object,
 * and that list is what Validiere returns. A product of an unhandled type throws
 * NotImplementedException, so that call returns no list at all.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using BusinesslogikDAO;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Haftpflicht;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using System.Linq;

namespace OBRENIX.Businesslogik.Plausi.Engine
{

    /// <summary>
    /// Hauptlogik für Plausis. 
    /// Ruft die zu prüfenden Produkten mit der Business Logik auf. 
    /// </summary>
    public class PlausiEngine : IPlausiEngine
    {
        /// <summary>
        /// Created once in the constructor and handed only to the motor checker.
        /// </summary>
        private IBusinesslogikDao businesslogikDao;
        private Haftpflicht.IHaftpflichtPlausi HaftpflichtPlausi;
        private Kraftfahrt.IKraftfahrtPlausi KraftfahrtPlausi;
        private Rechtsschutz.IRechtsschutzPlausi RechtsschutzPlausi;
        private Sach.ISachPlausi SachPlausi;
        private Unfall.IUnfallPlausi UnfallPlausi;
        /// <summary>
        /// Shared by reference with all checkers; replaced on each Validiere call.
        /// </summary>
        private BT_List<IBT_Meldung> meldungsListe;


        public PlausiEngine() : this(false)
        {
        }

        /// <summary>
        /// fürTest is passed straight to the DAO factory; the parameterless constructor passes
        /// false.
        /// </summary>
        public PlausiEngine(bool fürTest)
        {
            this.businesslogikDao = BusinesslogikDaoFabrik.ErzeugeZugriff(fürTest);
            PlausisMitNeuerMeldungsListeAnlegen();
        }

        /// <summary>
        /// Creates a fresh message list and hands it to new rule checkers.
        /// </summary>
        private void PlausisMitNeuerMeldungsListeAnlegen()
        {
            this.meldungsListe = new BT_List<IBT_Meldung>();
            HaftpflichtPlausi = new Haftpflicht.HaftpflichtPlausi { meldungsListe = meldungsListe };
            // The motor checker is the only one that receives the DAO.
            KraftfahrtPlausi = new Kraftfahrt.KraftfahrtPlausi { meldungsListe = meldungsListe, businesslogikDao = businesslogikDao };
            RechtsschutzPlausi = new Rechtsschutz.RechtsschutzPlausi { meldungsListe = meldungsListe };
            SachPlausi = new Sach.SachPlausi { meldungsListe = meldungsListe };
            UnfallPlausi = new Unfall.UnfallPlausi { meldungsListe = meldungsListe };
        }

        /// <summary>
        /// Each call starts with a fresh message list, so a second call on the same engine returns
        /// only the messages of its own data set.
        /// </summary>
        public BT_List<IBT_Meldung> Validiere(IBiPROZugriffTAA taaZugriff)
        {
            PlausisMitNeuerMeldungsListeAnlegen();
            // This empty list is never read; it is overwritten for each sales product.
            BT_List<IBiPROZugriffProdukt> produkte = new BT_List<IBiPROZugriffProdukt>();
            foreach (IBiPROZugriffVerkaufsprodukt verkaufsProdukt in taaZugriff.GetAlleVerkaufsprodukte())
            {
                produkte = verkaufsProdukt.GetAlleProduktZugriffe();
                foreach (IBiPROZugriffProdukt produkt in produkte)
                {
                    // The FA flag picks between two routings with different supported product
                    // types.
                    if (produkt.IstFAProdukt())
                    {
                        RufeFAPlausiAuf(produkt);
                    }
                    else
                    {
                        RufePlausiAuf(produkt);
                    }
                }
            }
            return meldungsListe;
        }

        /// <summary>
        /// Type tests run in order and the first match wins, so a product implementing several of
        /// these interfaces goes only to the first matching checker.
        /// </summary>
        private void RufeFAPlausiAuf(IBiPROZugriffProdukt produktZugriff)
        {
            if (produktZugriff is IBiPROZugriffHaftpflicht)
            {
                HaftpflichtPlausi.ValidiereFA((IBiPROZugriffHaftpflicht)produktZugriff);
                return;
            }

            if (produktZugriff is IBiPROZugriffRechtsschutz)
            {
                RechtsschutzPlausi.ValidiereFA((IBiPROZugriffRechtsschutz)produktZugriff);
                return;
            }

            if (produktZugriff is IBiPROZugriffSach)
            {
                SachPlausi.ValidiereFA((IBiPROZugriffSach)produktZugriff);
                return;
            }
            if (produktZugriff is IBiPROZugriffUnfall)
            {
                UnfallPlausi.ValidiereFA((IBiPROZugriffUnfall)produktZugriff);
                return;
            }
            // Motor products flagged as FA end up here.
            throw new System.NotImplementedException("Produkt wird im FA Tablet nicht unterstützt.");
        }

        /// <summary>
        /// Non-FA liability and property products match none of these tests and throw.
        /// </summary>
        private void RufePlausiAuf(IBiPROZugriffProdukt produktZugriff)
        {
            if (produktZugriff is IBiPROZugriffProduktKFZ)
            {
                KraftfahrtPlausi.Validiere((IBiPROZugriffProduktKFZ)produktZugriff);
                return;
            }
            if (produktZugriff is IBiPROZugriffRechtsschutz)
            {
                RechtsschutzPlausi.Validiere((IBiPROZugriffRechtsschutz)produktZugriff);
                return;
            }
            if (produktZugriff is IBiPROZugriffUnfall)
            {
                UnfallPlausi.Validiere((IBiPROZugriffUnfall)produktZugriff);
                return;
            }
            throw new System.NotImplementedException("Produkt wird nicht unterstützt.");
        }

        public bool HatMeldungsListeFehler(BT_List<IBT_Meldung> meldungsListe)
        {
            // A null list or an empty one yields false; a list with one notice and one error
            // yields true.
            return meldungsListe != null && meldungsListe.Any(meldung => meldung.ArtID == BT_ST_Meldungsart.Fehler);
        }
    }
}

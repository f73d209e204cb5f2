/*
 * Gives every Sach product checker one entry point, ValidiereSach, through which SachPlausi runs
 * it. Also provides a base class that hands the access and message list on to PlausiAllgemein and
 * keeps the access under its Sach interface.
 */
using System;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;

namespace OBRENIX.Businesslogik.Plausi.Sach
{
    internal interface ISachPlausiFabrik
    {
        void ValidiereSach();
    }

    internal class PlausiSachFabrik
    {
        internal ISachPlausiFabrik createPlausi(IBiPROZugriffSach produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            throw new NotImplementedException("Produkt wird nicht unterstützt.");
        }
    }

    internal abstract class PlausiAllgemeinSach : PlausiAllgemein
    {
        /// <summary>
        /// The same object the constructor passes to the base. The FA checkers read the tarif
        /// generation and the tarif year through it.
        /// </summary>
        protected IBiPROZugriffSach SachProduktZugriff { get; }

        public PlausiAllgemeinSach(IBiPROZugriffSach produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
            this.SachProduktZugriff = produktZugriff;
        }
    }
}

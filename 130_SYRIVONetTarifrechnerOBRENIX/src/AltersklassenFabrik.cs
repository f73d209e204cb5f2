using System;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using AllgemeinesPrüfungsModul =
    SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein.AllgemeinesPrüfungsModul;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.
    AbTarifVersion201303
{
    /// <summary>
    /// Diese Klasse implementiert Regelungen für alle Pakete in der BestimmeGruppe-Methode der GruppeFabrik, die von Risiken im Allgemeinen Tarif des Produkts Unfall vorkommen.
    /// </summary>
    /// <remarks>
    /// BestimmeGruppe():
    ///     Bestimmt die Altersklasse für das Unfall-Paket Komfort und die Versicherte Person.
    /// </remarks>
    /// <para>
    /// Paketübergreifende Tarif Version: 2013-03
    /// </para>
    internal class AltersklassenFabrik : IGruppeFabrik
    {
        #region Private Felder
        /// <summary>
        /// Both values are checked and unwrapped in the constructor, so BestimmeGruppe never sees
        /// null.
        /// </summary>
        private int alter;
        private BT_ST_Konzerngesellschaft konzerngesellschaft;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AltersklassenFabrik"/>-Klasse.
        /// </summary>
        /// <param name="alter">Alter der versicherten Person (öffentlich: Prüfungen, private: Berechnungen).</param>
        /// <param name="konzerngesellschaft">Unternehmen, welches den Vertrag verwaltet.</param>
        public AltersklassenFabrik(int? alter, BT_ST_Konzerngesellschaft? konzerngesellschaft)
        {
            // A missing age or group company fails here, at construction, rather than when the
            // group is requested.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(alter, UnfallspezifischeMeldungstexte.AlterVersichertePerson);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(konzerngesellschaft, AllgemeineMeldungstexte.Konzerngesellschaft);
            this.alter = alter.Value;
            this.konzerngesellschaft = konzerngesellschaft.Value;
        }

        /// <summary>
        /// Initialisiert die Fabrik für die versicherte Person einer Deckung: Alter dieser Person und
        /// Konzerngesellschaft des Produktes.
        /// </summary>
        public AltersklassenFabrik(BiPROZugriffProduktUnfall produktzugriff, BiPROZugriffDeckungUnfall deckungszugriff)
            : this(produktzugriff.GetAlterEinerVersichertenPerson(deckungszugriff.GetIdDerVersichertenPerson()), produktzugriff.GetKonzerngesellschaft())
        {
        }
        #endregion

        #region Public Methoden
        /// <summary>
        /// Bestimmt die Gruppennummer für ein an Gruppen gebundenes Risiko.
        /// </summary>
        /// <returns>Die bestimmte Gruppennummer.</returns>
        public int BestimmeGruppe()
        {
            // The age class table depends on the group company; two companies share one table, and
            // every other company is rejected.
            switch (konzerngesellschaft)
            {
                case BT_ST_Konzerngesellschaft.NLV:
                    return BestimmeAltersklasseNAV();
                case BT_ST_Konzerngesellschaft.NAV:
                case BT_ST_Konzerngesellschaft.EVRADORKrankenversicherung_NKV:
                    return BestimmeAltersklasseNBAoderGAV();
                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineAltersklasseFürKonzerngesellschaft, konzerngesellschaft);
            }
        }
        #endregion

        #region Private Methoden
        /// <summary>
        /// Class bounds are upper-exclusive: 0 to 5 gives 2, 6 to 10 gives 3, 11 to 15 gives 4, 16
        /// to 45 gives 5, 46 to 49 gives 6, 50 to 64 gives 7, 65 to 79 gives 8, 80 to 87 gives 9.
        /// Negative ages and ages of 88 or more have no class.
        /// </summary>
        private int BestimmeAltersklasseNAV()
        {
            if (alter < 0)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
            }

            if (alter < 6)
            {
                return 2;
            }
            else if (alter < 11)
            {
                return 3;
            }
            else if (alter < 16)
            {
                return 4;
            }
            else if (alter < 46)
            {
                return 5;
            }
            else if (alter < 50)
            {
                return 6;
            }
            else if (alter < 65)
            {
                return 7;
            }
            else if (alter < 80)
            {
                return 8;
            }
            else if (alter < 88)
            {
                return 9;
            }
            else
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
            }
        }

        /// <summary>
        /// Coarser table: 0 to 15 gives 10, 16 to 49 gives 11. From 50 it uses the same classes 7,
        /// 8 and 9 as the other table, so ages 50 and over get identical groups across companies.
        /// Negative ages and ages of 88 or more are rejected.
        /// </summary>
        private int BestimmeAltersklasseNBAoderGAV()
        {
            if (alter < 0)
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
            }

            if (alter < 16)
            {
                return 10;
            }
            else if (alter < 50)
            {
                return 11;
            }
            else if (alter < 65)
            {
                return 7;
            }
            else if (alter < 80)
            {
                return 8;
            }
            else if (alter < 88)
            {
                return 9;
            }
            else
            {
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.KeineGruppeFürAlter, alter);
            }
        }
        #endregion
    }
}

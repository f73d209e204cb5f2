using System;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Haftpflicht;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;

namespace OBRENIX.Businesslogik.Plausi.Haftpflicht.FATablet
{
    /// <summary>
    /// Wählt die Prüfklasse anhand der Art des Haftpflichtproduktes.
    /// </summary>
    internal class PlausiHaftpflichtFabrikFA
    {
        internal IHaftpflichtPlausiFabrik createPlausi(IBiPROZugriffHaftpflicht produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            // Privat- und Hundehaftpflicht unterliegen denselben Regeln.
            if (produktZugriff.IstPrivatHaftpflicht() || produktZugriff.IstHundeHaftpflicht())
            {
                return new PlausiHaftpflichtFA(produktZugriff, meldungsListe);
            }

            // Jedes andere Haftpflichtprodukt wird im FA-Tablet nicht angeboten.
            throw new NotSupportedException("Produkt wird nicht unterstützt.");
        }
    }

    /// <summary>
    /// Gemeinsame Regeln der Haftpflichtprodukte aus dem Außendienst: Beitrag und Steuer werden
    /// ergänzt, bevor die Prüfungen sie lesen; das Tarifjahr wird vor seiner Prüfung gesetzt.
    /// </summary>
    internal class PlausiHaftpflichtFA : PlausiAllgemeinHaftpflicht, IHaftpflichtPlausiFabrik
    {
        public PlausiHaftpflichtFA(IBiPROZugriffHaftpflicht produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
        }

        public void ValidiereHaftpflicht()
        {
            base.ErgänzeBeitragUndSteuerelement();
            this.ErgänzeTarifJahr();
            base.ValidiereLaufzeitJahre();
            this.ValidiereSparte();
            base.ValidiereSteuersatz();
            this.ValidiereTarifdatum();
            this.ValidiereTarifjahr();
            base.ValidiereSonderZuAbschlag();
        }

        /// <summary>
        /// Setzt das Tarifjahr 201501, wenn der Versicherungsbeginn am oder nach dem 01.01.2015 liegt.
        /// </summary>
        protected void ErgänzeTarifJahr()
        {
            DateTime? versicherungsBeginn = this.ProduktZugriff.GetVersicherungsBeginn();
            if (versicherungsBeginn != null && versicherungsBeginn >= new DateTime(2015, 1, 1))
            {
                this.ProduktZugriff.SetTarifJahr(201501);
            }
        }

        /// <summary>
        /// Nur die Sparte Haftpflicht ist zulässig; eine fehlende Sparte wird ebenfalls gemeldet.
        /// </summary>
        protected void ValidiereSparte()
        {
            BT_ST_Sparte? sparte = this.ProduktZugriff.GetSparte();
            if (sparte == null || sparte != BT_ST_Sparte.Haftpflicht_040)
            {
                this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSparteFehlt);
            }
        }

        /// <summary>
        /// Meldet eine fehlende Tarifgeneration oder eine vor dem 01.01.2015.
        /// </summary>
        protected void ValidiereTarifdatum()
        {
            DateTime? tarifgeneration = this.HaftpflichtProduktZugriff.GetTarifgeneration();
            if (tarifgeneration == null || tarifgeneration < new DateTime(2015, 1, 1))
            {
                this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifdatumUngültig);
            }
        }

        /// <summary>
        /// Ein fehlendes Tarifjahr wird wie ein falsches gemeldet; ab 2015 ist nur 201501 gültig.
        /// </summary>
        protected void ValidiereTarifjahr()
        {
            int? tarifjahr = this.HaftpflichtProduktZugriff.GetTarifJahr();
            if (tarifjahr == null || (DateTime.Now >= new DateTime(2015, 1, 1) && tarifjahr != 201501))
            {
                this.FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifjahrUngültig);
            }
        }
    }
}

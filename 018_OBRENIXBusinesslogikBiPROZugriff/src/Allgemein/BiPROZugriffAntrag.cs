using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    /// <summary>
    /// Zugriffsklasse auf einen Antrag. In der Zugriffsklasse gibt es Methoden, welche die
    /// steuerungs- und geschäftslogisch relevanten Daten, welche im Interface nicht verwendet
    /// werden sollten, explizit bereitstellt.
    /// Ein Überschreiben dieser Daten ist üblicherweise nicht möglich daher erfolgt im IBiPROZugriffAntrag
    /// lediglich eine Einschränkung auf die nicht steuerungsrelevanten Felder (wie Antragsnummer)
    /// </summary>
    public class BiPROZugriffAntrag : BiPROZugriffTAA, IBiPROZugriffAntrag
    {
        #region Properties

        /// <summary>
        /// Zugriff auf die BiPRODaten. Der Zugriff lässt sich nur bei der Erstellung in BiPROZugriffAntrag
        /// setzen.
        /// </summary>
        public BT_Antrag Antragsdaten { get; private set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The base constructor receives antragsdaten before the null check below runs, so the base
        /// class sees a null value first.
        /// </summary>
        public BiPROZugriffAntrag(BT_Antrag antragsdaten) 
            : base(antragsdaten)
        {
            if (antragsdaten == null) throw new ArgumentNullException(nameof(antragsdaten));
            Antragsdaten = antragsdaten;
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Overwrites the policyholder with the one held by the given access object; a null zugriff
        /// throws before anything is changed.
        /// </summary>
        public void SetVersicherungsnehmer(IBiPROZugriffVersicherungsnehmer zugriff)
        {
            Antragsdaten.Versicherungsnehmer = zugriff.Versicherungsnehmer;
        }

        /// <summary>
        /// Erstellt die Produktzugriffe, die auf den im Antrag enthaltenen Produkten basieren.
        /// </summary>
        public List<BiPROZugriffProdukt> ZugriffeAufDieEnthaltenenProdukte()
        {
            var produktZugriffe = new List<BiPROZugriffProdukt>();
            foreach (var vp in Antragsdaten.Verkaufsprodukt)
            {
                foreach (var p in vp.Produkt)
                {
                    BiPROZugriffProdukt zugriff;
                    if (p is BT_KfzVersicherung)
                    {
                        // The sales product is passed along so that the product access can later
                        // remove itself from it.
                        zugriff = new BiPROZugriffProduktKFZ((BT_KfzVersicherung)p, this, vp);
                        produktZugriffe.Add(zugriff);
                    }
                }
            }
            return produktZugriffe;
        }

        public IBiPROZugriffVerkaufsprodukt GetErstesVerkaufsprodukt()
        {
            // First() throws if the application has no sales product. Each call builds a new
            // access object over the same data.
            return new BiPROZugriffVerkaufsprodukt(Antragsdaten.Verkaufsprodukt.First(), this);
        }

        public IBiPROZugriffVerkaufsproduktTorrania GetErstesVerkaufsproduktKfz()
        {
            // Wraps the same first sales product as GetErstesVerkaufsprodukt, but with the
            // motor-specific access class, and throws the same way when there are none.
            return new BiPROZugriffVerkaufsproduktTorrania(Antragsdaten.Verkaufsprodukt.First(), this);
        }

        public BT_ST_Antragsart? GetGeschäftsvorfall()
        {
            return Antragsdaten.Antragsart;
        }

        public void SetGeschäftsvorfall(BT_ST_Antragsart? antragsart)
        {
            Antragsdaten.Antragsart = antragsart;
        }

        #endregion Methods
    }
}

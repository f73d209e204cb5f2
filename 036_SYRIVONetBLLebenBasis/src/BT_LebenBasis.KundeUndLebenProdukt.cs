using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;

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
        /// Getter für den Kunden des Leben (Hierfür alle Versuche abklappern, den Kunden zu holen )
        /// </summary>
        public BT_Partner Kunde
        {
            get
            {
                // Kunde geht erstmal davon aus der wahre Kunde ist
                var produktkunde = BL_Produkt.GetProduktkunde(LebenProdukt);
                // Both lookups always run; the legacy code is used only when the product customer
                // is null, and the result may still be null.
                var legacyCode = BL_Produkt.GetLegacyCode(LebenProdukt);

                return (produktkunde ?? legacyCode);
            }
        }

        /// <summary>Versicherte Person.</summary>
        public BT_Person VersichertePerson { get; set; }

        /// <summary>
        /// Leben.Produkt
        /// </summary>
        public BT_Produkt LebenProdukt
        {
            get
            {
                // Fails early with a track code instead of a null reference further down.
                if (_VsnPvAbstaendeLebenhelper == null)
                    throw new Exception("_VsnPvAbstaendeLebenhelper in BT_LebenBasis ist null - Track Code: 49001");

                Produkt _prod = (Produkt)((_VsnPvAbstaendeLebenhelper.ProdBasis));

                return _prod as BT_Produkt;
            }
        }

        /// <summary>
        /// Getter Fondsanlage
        /// </summary>
        public BT_Fondsanlage Fondsanlage
        {
            get
            {
                // The "PPL" configuration stores fund data directly on the product; all others
                // store it under Rechnungun.
                if (BT_Config.Instance.KonfigurationBox == "PPL")
                {
                    if (LebenProdukt.Fondsanlage != null)
                    {
                        return BT_XMLSerializer.Deserialize<BT_Fondsanlage>(LebenProdukt.Fondsanlage);
                    }
                }
                else
                {
                    if (LebenProdukt.Rechnungun != null)
                    {
                        return BT_XMLSerializer.Deserialize<BT_Fondsanlage>(LebenProdukt.Rechnungun.Fondsanlage);
                    }
                }
                return null;
            }
        }

    }
}

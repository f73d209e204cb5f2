/*
 * Wraps a legal-expenses insurance product and answers questions about it. The constructor scans
 * the element products once and records in three flags which areas (private, traffic, occupation)
 * occur, and the area getters just return those flags. The other queries read the stored product
 * on each call. Two methods change that product: one removes an insured object, the other sets a
 * count on every insured object.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;

namespace OBRENIX.Businesslogik.BiPROZugriff.Rechtsschutz
{
    public class BiPROZugriffRechtsschutz : BiPROZugriffProdukt, IBiPROZugriffRechtsschutz
    {
        public BT_Rechtsschutzversicherung Rechtsschutzversicherung { get; }

        /// <summary>
        /// Filled once by the constructor and never written again, so later changes to the element
        /// products are not reflected here.
        /// </summary>
        private bool istLeistungsartBereichBerufVorhanden = false;
        private bool istLeistungsartBereichPrivatVorhanden = false;
        private bool istLeistungsartBereichVerkehrVorhanden = false;

        public BiPROZugriffRechtsschutz(BT_Rechtsschutzversicherung produktDaten, Interfaces.IBiPROZugriffTAA antragsZugriff, BT_Verkaufsprodukt verkaufsprodukt) : base(produktDaten, antragsZugriff, verkaufsprodukt)
        {
            // The property and the flags are set only when the element-product list is non-null;
            // otherwise the property stays null and every flag keeps its false default.
            if (produktDaten.Elementarprodukt != null)
            {
                Rechtsschutzversicherung = produktDaten;

                foreach (BT_Elementarprodukt temp in produktDaten.Elementarprodukt)
                {
                    // Only entries of the area subtype count. Area values other than the three
                    // handled ones leave the flags unchanged, and a repeated area just sets the
                    // same flag again.
                    if (temp is BT_LeistungsartBereich bereich)
                    {
                        switch (bereich.LeistungsartBereich)
                        {
                            case BT_ST_LeistungsartBereich.Privat:
                                istLeistungsartBereichPrivatVorhanden = true;
                                break;

                            case BT_ST_LeistungsartBereich.Verkehr:
                                istLeistungsartBereichVerkehrVorhanden = true;
                                break;

                            case BT_ST_LeistungsartBereich.Beruf:
                                istLeistungsartBereichBerufVorhanden = true;
                                break;
                        }
                    }
                }
            }
        }

        public BT_List<BT_Selbstbeteiligung> GetSelbstbeteiligung()
        {
            return Rechtsschutzversicherung.Selbstbeteiligung;
        }

        public bool IstLeistungsartBereichVerkehrVorhanden()
        {
            return istLeistungsartBereichVerkehrVorhanden;
        }

        public bool IstLeistungsartBereichBerufVorhanden()
        {
            return istLeistungsartBereichBerufVorhanden;
        }

        public bool IstLeistungsartBereichPrivatVorhanden()
        {
            return istLeistungsartBereichPrivatVorhanden;
        }

        /// <summary>
        /// Checks every area of the requested kind, then its service types, and returns true at the
        /// first service type with the given ID. Unlike the flags, it reads the current
        /// element-product list on each call. Example: asking for Verkehr, when the service type
        /// appears only under Privat, yields false.
        /// </summary>
        public bool IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart leistungsartArtId, BT_ST_LeistungsartBereich leistungsartBereichArtId)
        {
            if (Rechtsschutzversicherung.Elementarprodukt.Count > 0)
            {
                foreach (BT_Elementarprodukt temp in Rechtsschutzversicherung.Elementarprodukt)
                {
                    if (temp is BT_LeistungsartBereich bereich && bereich.LeistungsartBereich == leistungsartBereichArtId)
                    {
                        foreach (BT_Leistungsart la in bereich.Leistungsart)
                        {
                            if (la.ArtID == leistungsartArtId)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads from the inherited product rather than from the legal-expenses data held in this
        /// class.
        /// </summary>
        public BT_ST_WeitereSparte? GetWeitereSparte()
        {
            return Produkt.WeitereSparte;
        }

        public BT_ST_Versichertenkreis? GetVersichertenkreis()
        {
            return Rechtsschutzversicherung.Versichertenkreis;
        }

        /// <summary>
        /// A null accessor is ignored; otherwise its wrapped object is removed from the product's
        /// list, which lowers the count returned by GetAnzahlDerVersichertenObjekte.
        /// </summary>
        public void LöscheVersichertesObjekt(Interfaces.IBiPROZugriffVersichertesObjektRechtsschutz zugriffVersichertesObjekt)
        {
            if (zugriffVersichertesObjekt != null)
            {
                Rechtsschutzversicherung.VersichertesObjekt.Remove(zugriffVersichertesObjekt.VersichertesObjektRechtsschutz);
            }
        }

        public int GetAnzahlDerVersichertenObjekte()
        {
            return Rechtsschutzversicherung.VersichertesObjekt.Count;
        }

        /// <summary>
        /// Writes the same count into every insured object now in the list; an empty list changes
        /// nothing.
        /// </summary>
        public void SetAnzahlGleichartigerObjekteInAllenObjekten(int anzahl)
        {
            foreach (SYRIVO.Net.DM.Zendelio.Rechtsschutz.BT_VersichertesObjekt objekt in Rechtsschutzversicherung.VersichertesObjekt)
            {
                objekt.AnzahlGleichartigerObjekte = anzahl;
            }
        }

        public DateTime? GetTarifVersion()
        {
            return Rechtsschutzversicherung.Tarifversion_DateTime;
        }
    }
}

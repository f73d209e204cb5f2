using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Leben
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "VorgabeBerechnung", Namespace = "http://www.bipro.net/namespace/leben")]
    public class BT_VorgabeBerechnung : BT_Objekt
    {
        #region Felder

        [XmlIgnore]
        private BT_EnumVorgabeBerechnungBasis m_ArtID;

        [XmlIgnore]
        private BT_EnumVorgabeBerechnungKontextBasis m_Kontext;

        #endregion Felder

        #region Konstruktoren

        public BT_VorgabeBerechnung()
        {
        }

        public BT_VorgabeBerechnung(bool _initFlag)
            : base(_initFlag)
        {
            if (_initFlag)
                Initialize();
        }

        #endregion Konstruktoren

        #region Eigenschaften

        [DataMember]
        [XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_EnumVorgabeBerechnungBasis ArtID
        {
            get { return m_ArtID; }
            set { m_ArtID = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "Kontext", IsNullable = true, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_EnumVorgabeBerechnungKontextBasis Kontext
        {
            get { return m_Kontext; }
            set { m_Kontext = value; }
        }

        /// <summary>
        /// Lazily creates or converts the Zendelio extension held in Erweiterung, so Optimierung
        /// and ReferenzAufObjektID always have a typed backing object; reading either property can
        /// therefore replace Erweiterung as a side effect.
        /// </summary>
        [XmlIgnore]
        private Zendelio.Leben.BT_VorgabeBerechnungErweiterung VorgabeBerechnungErweiterung
        {
            get
            {
                if (Erweiterung == null)
                    Erweiterung = new Zendelio.Leben.BT_VorgabeBerechnungErweiterung();

                Zendelio.Leben.BT_VorgabeBerechnungErweiterung erweiterung = Erweiterung as Zendelio.Leben.BT_VorgabeBerechnungErweiterung;
                if (erweiterung == null)
                {
                    // An extension of another type is cloned into the expected type and stored
                    // back, so later reads hit the cheap "as" path and all writes go to the same
                    // instance.
                    erweiterung = ErweiterungUmwandeln<Zendelio.Leben.BT_VorgabeBerechnungErweiterung>();
                }
                // The cast in ErweiterungUmwandeln throws rather than yielding null if Clone returns
                // an object of another type, so this branch is reached only when Clone itself
                // returns null; it then reports the actual extension type through the
                // FalscheErweiterung message.
                if (erweiterung == null)
                {
                    BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
                    string text = String.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
                    throw new BT_Exception(factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, text));
                }
                return erweiterung;
            }
        }

        [XmlIgnore]
        public Zendelio.Leben.BT_ST_Optimierungsart? Optimierung
        {
            get { return VorgabeBerechnungErweiterung.Optimierung; }
            set { VorgabeBerechnungErweiterung.Optimierung = value; }
        }

        [XmlIgnore]
        [BT_Valid(MinLaenge = "1")]
        public string ReferenzAufObjektID
        {
            get { return VorgabeBerechnungErweiterung.ReferenzAufObjektID; }
            set { VorgabeBerechnungErweiterung.ReferenzAufObjektID = value; }
        }

        #endregion Eigenschaften

        #region public

        public override void Initialize()
        {
        }

       /// <summary>
       /// Abfrage ob die VorgabeBerechnung auf das Leben-Produkt zutrifft.
       /// Getestet wird nur die Zuordnung zwischen VorgabeBerechnung.Kontext und Leben-Produkt.
       /// Kontext = 1 (Produkt) greift immer.
       /// </summary>
       /// <param name="_lebenProdukt">Leben-Produkt zu dem die HV VorgabeBerechnung getestet wird.</param>
       /// <returns>true wenn die VorgabeBerechnung auf das Leben-Produkt zutrifft.</returns>
       public bool IstHvVorgabe(BT_Produkt _lebenProdukt)
       {
           // Product context matches every product, so this test comes before the null check and a
           // null product is accepted for it.
           if (this.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Produkt)
               return true;

           if (_lebenProdukt == null)
               throw new ArgumentNullException("_lebenProdukt", "IstHvVorgabe benötigt gültiges Leben-Produkt");

           // Only the main insurance decides the match; riders are looked at solely for the
           // work-capacity reference check below.
           BT_Elementarprodukt versicherung = _lebenProdukt.GetHauptVersicherung();

           if (versicherung is BT_Rente && this.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Rente)
               return true;

           //Filtert aus der Liste der automatisch erstellten Zusatzvorgaben die Garantierte Ablaufleistung der ALV
           //die somit nur durch Sonderfall 1 eingesetzt werden kann.
           if (versicherung is BT_ArbeitskraftAbsicherung && this.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung)
           {
               // The guaranteed maturity benefit is never matched here, so this preset is excluded
               // from the automatically created work-capacity presets.
               if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung)
                   return false;

               //Überprüfung ob Zusatzversicherungen existieren. Bei Existenz wird die (CPV-)Referenz auf die ID der Zusatzversicherung untersucht.
               //Anhand dieser ID kann über die Betrachtung des ObjektID in den VersicherungssummeOderLeistung ermittelt werden, 
               //auf welche Leistung die Referenz verweist.
               if (!String.IsNullOrEmpty(this.ReferenzAufObjektID))
               {
                   foreach (BT_Elementarprodukt zusatzVersicherung in _lebenProdukt.GetZusatzVersicherungen())
                   {
                       if (zusatzVersicherung.VersicherungssummeOderLeistung.Any(vsol => this.ReferenzAufObjektID == vsol.ObjektID))
                           return false;
                   }
               }
               return true;
           }

           if (versicherung is BT_KapitalbildendeVersicherung && this.Kontext == BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung)
               return true;

           if (versicherung is BT_TodesfallAbsicherung && this.Kontext == BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung)
               return true;

           // Extended context value compared against the basic Kontext type; the severe-illness
           // main insurance only matches this extended value.
           if (versicherung is Zendelio.Leben.BT_SchwereErkrankungAbsicherung && this.Kontext == Zendelio.Leben.BT_EnumVorgabeBerechnungKontextErweitert.SchwereErkrankungAbsicherung)
               return true;

           //Filtert aus der Liste der automatisch erstellten Zusatzvorgaben die Garantierten Pflegerenten der Serviceversicherung,
           //die nur durch Sonderfall 2 eingesetzt werden können.
           if (versicherung is BT_PflegeAbsicherung && this.Kontext == BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung)
           {
               // Guaranteed care annuities of levels 1 to 3 are never matched for care products;
               // every other ArtID with care context matches.
               if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe1 ||
                   this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe2 ||
                   this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe3)
                   return false;
               return true;
           }
           // Any other combination, including a main insurance type without a matching branch,
           // does not match.
           return false;
       }

        /// <summary>
        /// Holt die ArtID's aus VorgabeBerechnung (enumeriert) für
        /// VersicherungssummeOderLeistung.
        /// </summary>
        /// <returns>Enumerierten ArtID's</returns>
        public BT_List<BT_EnumVersicherungssummeOderLeistungBasis> GetEnumListeVsoLArt()
        {
            BT_List<BT_EnumVersicherungssummeOderLeistungBasis> enumListVsol = new BT_List<BT_EnumVersicherungssummeOderLeistungBasis>();
            // The first branch compares against an extended value, so extended and basic ArtIDs
            // share one chain; the order matters only if two values coincide.
            if (this.ArtID == Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert.Beitragssumme)
                enumListVsol.Add(Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteRente)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GesamteRente)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GesamteAblaufleistung)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.Erlebensfallleistung)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.Erlebensfallleistung);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteTodesfallleistung)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GesamteTodesfallleistung)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.Versicherungssumme)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GesamtePflegerenteStufe1)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe1);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GesamtePflegerenteStufe2)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe2);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GesamtePflegerenteStufe3)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe3);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe1)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe2)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.GarantiertePflegerenteStufe3)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3);
            else if (this.ArtID == Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert.BURente)
                enumListVsol.Add(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);
            else if (this.ArtID == Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert.BestattungLeistung)//2013a: bestattung erweiterung
            {
                // A burial benefit preset fans out into five burial components, the only ArtID
                // that maps to more than one type.
                enumListVsol.Add(Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungFreiesKapital);
                enumListVsol.Add(Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr);
                enumListVsol.Add(Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege);
                enumListVsol.Add(Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabstaette);
                enumListVsol.Add(Zendelio.Allgemein.BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
            }
            return enumListVsol;
        }

        /// <summary>
        /// Holt die ArtID's aus VorgabeBerechnung (enumeriert) für Beitrag.
        /// </summary>
        /// <returns>Enumerierten ArtIDs.</returns>
        public BT_List<BT_EnumBeitragBasis> GetEnumListeBeitragArt()
        {
            BT_List<BT_EnumBeitragBasis> enumListBeitrag = new BT_List<BT_EnumBeitragBasis>();
            if (this.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                enumListBeitrag.Add(BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.Fondsbeitrag)
                enumListBeitrag.Add(BT_EnumBeitragBasis.BeiFondsgebundenenDerGem_05);
            else if (this.ArtID == BT_EnumVorgabeBerechnungBasis.Nettobeitrag)
                enumListBeitrag.Add(BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
            else if (this.ArtID == Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert.NettoGesamtBeitrag)
                enumListBeitrag.Add(BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
            return enumListBeitrag;
        }


        #endregion public

        #region private

        /// <summary>
        /// Prüft, ob die VorgabeBerechnung in eine VersicherungssummeOderLeistung geht (z.B. Garantierte Ablaufleistung)
        /// </summary>
        /// <returns>true falls die VorgabeBerechnung in die VersicherungssummeOderLeistung geht, false falls nicht</returns>
        public bool IstVorgabeArtInVsoL()
        {
            // True exactly when GetEnumListeVsoLArt has a mapping for ArtID.
            return GetEnumListeVsoLArt().Any();
        }

        /// <summary>
        /// Prüft, ob die VorgabeBerechnung in einen Beitrag geht (z.B. Bruttobeitrag)
        /// </summary>
        /// <returns>true falls die VorgabeBerechnung in den Beitrag geht, false falls nicht</returns>
        public bool IstVorgabeArtInBeitrag()
        {
            // True exactly when GetEnumListeBeitragArt has a mapping for ArtID.
            return GetEnumListeBeitragArt().Any();
        }

        /// <summary>
        /// Methode zum Prüfen, ob es sich um ein Beitragsdepot handelt.
        /// </summary>
        /// <returns>Gibt true zurück, wenn es sich um ein Beitragsdepot handelt, sonst false</returns>
        public bool IstVorgabeArtBeitragsdepot()
        {
            return this.ArtID == Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert.Beitragsdepot;
        }

        #endregion private
    }
}

/*
 * Extends the life-insurance BT_Produkt with extension-backed properties, calculation presets
 * (VorgabeBerechnung) and helpers that read or change BAV data, contributions and elementary
 * products. The non-serialized properties all read and write through one private getter that
 * creates or converts the object in Erweiterung before each access. The reset methods first look
 * up the sums and contributions that match the presets, then blank or remove them, and only after
 * that remove the presets themselves. The query methods filter Elementarprodukt by type, kind,
 * insured person and Auspraegung, and some return null instead of an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;


namespace SYRIVO.Net.DM.Bipro.Leben
{
    public partial class BT_Produkt : Tarifierung.BT_Produkt
    {
        /// <summary>
        /// Creates Erweiterung if it is null, otherwise calls ErweiterungUmwandeln when it has
        /// another type. If the result is still not a BT_ProduktErweiterung, the getter builds an
        /// error message naming the actual type and throws BT_Exception. Reading or writing any
        /// wrapper property below can therefore replace or create Erweiterung.
        /// </summary>
        [XmlIgnore]
        private BT_ProduktErweiterung ProduktErweiterung
        {
            get
            {
                if (Erweiterung == null)
                    Erweiterung = new BT_ProduktErweiterung();
                if (!(Erweiterung is BT_ProduktErweiterung))
                    ErweiterungUmwandeln<BT_ProduktErweiterung>();
                var lRetVal = Erweiterung as BT_ProduktErweiterung;
                if (lRetVal == null)
                {
                    var lMeldung = Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), string.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name));
                    throw new Global.Meldung.BT_Exception(lMeldung);
                }
                return lRetVal;
            }
        }
        /// <summary>
        /// These XmlIgnore wrappers keep their values in the extension object, not in fields of
        /// this class, so each access goes through ProduktErweiterung.
        /// </summary>
        [XmlIgnore]
        public BT_ST_Risikoprofil? Risikoprofil { get { return ProduktErweiterung.Risikoprofil; } set { ProduktErweiterung.Risikoprofil = value; } }
        [XmlIgnore]
        public BT_FirmenProdukt FirmenProdukt { get { return ProduktErweiterung.FirmenProdukt; } set { ProduktErweiterung.FirmenProdukt = value; } }
        [XmlIgnore]
        public BT_BieneMajaDaten BieneMajaDaten { get { return ProduktErweiterung.BieneMajaDaten; } set { ProduktErweiterung.BieneMajaDaten = value; } }
        [XmlIgnore]
        public BT_List<BT_ADG> ADG { get { return ProduktErweiterung.ADG; } set { ProduktErweiterung.ADG = value; } }
        [XmlIgnore]
        public BT_List<BT_Verlauf> VerlaufZuzahlung { get { return ProduktErweiterung.VerlaufZuzahlung; } set { ProduktErweiterung.VerlaufZuzahlung = value; } }
        [XmlIgnore]
        public BT_Ergebnis Ergebnis { get { return ProduktErweiterung.Ergebnis; } set { ProduktErweiterung.Ergebnis = value; } }
        [XmlIgnore]
        public BT_Beitragsdepot Beitragsdepot { get { return ProduktErweiterung.Beitragsdepot; } set { ProduktErweiterung.Beitragsdepot = value; } }

        /// <summary>
        /// The getter creates an empty list on demand, so callers never get null. Setting null is
        /// allowed, and the next read replaces it with a new empty list.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VorgabeBerechnung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/leben")]
        public BT_List<BT_VorgabeBerechnung> VorgabeBerechnung
        {
            get
            {
                if (m_VorgabeBerechnung == null)
                {
                    m_VorgabeBerechnung = new BT_List<BT_VorgabeBerechnung>();
                }
                return m_VorgabeBerechnung;

            }
            set { m_VorgabeBerechnung = value; }
        }        

        /// <summary>
        /// Discards any existing Verlauf, VorgabeBerechnung and BAV and replaces each with a new
        /// instance. Each list gets one initialized entry.
        /// </summary>
        public override void Initialize()
        {
            Verlauf = new BT_List<BT_Verlauf>();
            Verlauf.Add(new BT_Verlauf(true));

            VorgabeBerechnung = new BT_List<BT_VorgabeBerechnung>();
            VorgabeBerechnung.Add(new BT_VorgabeBerechnung(true));

            BAV = new BT_BAV(true);
        }

        /// <summary>
        /// A null duration is ignored. Otherwise its years and months go to the overload, which
        /// also updates the main insurance.
        /// </summary>
        public void SetDauer(BT_Dauer _dauer)
        {
            if (_dauer == null)
                return;

            SetDauer(_dauer.LaufzeitJahre, _dauer.LaufzeitMonate);
        }

        /// <summary>
        /// Sets the duration on the product itself through the base class, then on the main
        /// insurance elementary product if there is one. This keeps the two values the same.
        /// </summary>
        public override      void SetDauer(int? _dauerJahre, int? _dauerMonate = null)
        {
            base.SetDauer(_dauerJahre, _dauerMonate);
            var hvProd = GetHauptVersicherung();
            if (hvProd != null)
                hvProd.SetDauer(_dauerJahre, _dauerMonate);
        }

        /// <summary>
        /// If BAV exists, the value is assigned even when it is null, which clears the way. Without
        /// BAV, a new one is created only for a non-null value, so passing null never creates BAV.
        /// </summary>
        public void SetDurchfuehrungsweg(BT_ST_Durchfuehrungsweg? durchfuehrungsweg)
        {
            if (BAV != null)
            {
                BAV.Durchfuehrungsweg = durchfuehrungsweg;
            }
            else
            {
                if (durchfuehrungsweg != null)
                    BAV = new BT_BAV()
                              {
                                  Durchfuehrungsweg = durchfuehrungsweg
                              };
            }
        }

        /// <summary>
        /// Creates BieneMajaDaten on demand before storing the age. A null age is stored as well,
        /// and it still forces the object to exist.
        /// </summary>
        public void SetUebergangsalterKind(int? _uebergangsalterKind)
        {
            if (BieneMajaDaten == null)
                BieneMajaDaten = new BT_BieneMajaDaten();
            BieneMajaDaten.UebergangsalterKind = _uebergangsalterKind;
        }

        /// <summary>
        /// Removes only contributions whose ArtID is Zuzahlung; all other contributions stay.
        /// </summary>
        public void LoescheAlleZuzahlungen()
        {
            Beitrag.RemoveAll(_beitr => _beitr.ArtID == BT_EnumBeitragErweitert.Zuzahlung);
        }

        /// <summary>
        /// Riders are the elementary products whose IstHauptversicherung is not true, so a null
        /// flag counts as a rider here. For each rider, the matching product-level sum-or-benefit
        /// entry is removed.
        /// </summary>
        public void LoescheVorgabeberechnungenZvs()
        {

            foreach (BT_Elementarprodukt elProd in Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_elProd => _elProd.IstHauptversicherung != true))
            {
                var versicherungssummeOderLeistung = GetVersicherungssummeOderLeistungEntsprechendVorgabe(elProd);
                if (versicherungssummeOderLeistung != null)
                    VersicherungssummeOderLeistung.Remove(versicherungssummeOderLeistung);
            }

            // Removes the presets with context ArbeitskraftAbsicherung after their matching
            // entries were looked up and removed above.
            VorgabeBerechnung.RemoveAll(_vorgabe => _vorgabe.Kontext == BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung); 
            if (IstZulagenRente())
            {
                foreach (var art in Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
                {
                    // Here only an explicit false qualifies, so ArbeitskraftAbsicherung products
                    // with a null flag keep their sums. This differs from the != true filter
                    // above.
                    if (art.IstHauptversicherung == false)
                        art.VersicherungssummeOderLeistung.Clear();
                }
            }
        }

        public void LoescheVorgabeberechnungenHV()
        {

            // Only products explicitly flagged as main insurance are handled.
            foreach (BT_Elementarprodukt elp in Elementarprodukt.OfType<BT_Elementarprodukt>().Where(_elp => _elp.IstHauptversicherung == true))
            {
                var versicherungssummeOderLeistung = GetVersicherungssummeOderLeistungEntsprechendVorgabe(elp);
                if (versicherungssummeOderLeistung != null)
                {
                    // An entry that has guaranteed increases stays in place with its
                    // GarantierteErhoehung list, and only its Wert and ObjektID are cleared. Other
                    // entries are removed from both the product list and the elementary product
                    // list.
                    if (versicherungssummeOderLeistung.GarantierteErhoehung.Any())
                    {
                        versicherungssummeOderLeistung.Wert = null;
                        versicherungssummeOderLeistung.ObjektID = null;
                        
                    }
                    else
                    {
                        VersicherungssummeOderLeistung.Remove(versicherungssummeOderLeistung);
                        elp.VersicherungssummeOderLeistung.Remove(versicherungssummeOderLeistung);
                    }
                }
            }

            // Matching contributions stay in the list but lose their amount and ArtID. The HV
            // presets are removed last, after both lookups have run.
            var list = GetBeitraegeEntsprechendVorgabe();
            if (list != null && list.Count > 0)
            {
                foreach (BT_Beitrag beitrag in list)
                {
                    beitrag.Betrag = null;
                    beitrag.ArtID = null;
                }
            }
            VorgabeBerechnung.RemoveAll(_vorgabe => _vorgabe.IstHvVorgabe(this));
        }

        /// <summary>
        /// Returns null when there is no BAV or no way set. For Direktversicherung with
        /// _mitParagraph and a FirmenProdukt, the §3.63 attribute wins over §40b when both are
        /// present; without either attribute, the plain text is returned. Ways without a case fall
        /// back to the enum name.
        /// </summary>
        public string BavDurchfuehrungswegText(bool _mitParagraph)
        {
            if (BAV == null || (BAV.Durchfuehrungsweg == null))
                return null;

            switch (BAV.Durchfuehrungsweg)
            {
                case BT_ST_Durchfuehrungsweg.Direktversicherung:
                     if (_mitParagraph && FirmenProdukt != null)
                    {
                        if (FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_3_63))
                            return "Direktversicherung nach §3.63";
                        else if (FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_40b))
                            return "Direktversicherung nach §40b";
                    }
                    return "Direktversicherung";

                case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                    return "Unterstützungskasse";
            }
            return BAV.Durchfuehrungsweg.ToString();
        }


        /// <summary>
        /// Collects Beitragsbefreiung riders insured for the same PartnerID as _person whose
        /// Auspraegung appears in _alleAuspraegungen. A value listed twice adds the rider twice.
        /// When nothing matches, the method returns null instead of an empty list.
        /// </summary>
        public BT_List<BT_ArbeitskraftAbsicherung> BeitragsbefreiungElementarProdukt(IEnumerable<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, BT_Person _person)
        {
            var retList = new BT_List<BT_ArbeitskraftAbsicherung>();

            foreach (BT_ArbeitskraftAbsicherung art in Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
            {
                if (art.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung
                    && art.VersichertePerson != null && art.VersichertePerson.PartnerID.Equals(_person.PartnerID))
                {
                    foreach (var enumAus in _alleAuspraegungen)
                    {
                        if (art.Auspraegung == enumAus)
                        {
                            retList.Add(art);
                        }
                    }
                }
            }

            if (retList.Count > 0)
                return retList;
            return null;
        }


        /// <summary>
        /// Same filter as BeitragsbefreiungElementarProdukt, but for kind Rente, and it also
        /// returns null when nothing matches.
        /// </summary>
        public IEnumerable<BT_ArbeitskraftAbsicherung> RentenElementarProdukt(IEnumerable<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleAuspraegungen, BT_Person _person)
        {
            var retList = new BT_List<BT_ArbeitskraftAbsicherung>();

            foreach (BT_ArbeitskraftAbsicherung art in Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
            {
                if (art.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
                    && art.VersichertePerson != null && art.VersichertePerson.PartnerID.Equals(_person.PartnerID))
                {
                    foreach (var enumAus in _alleAuspraegungen)
                    {
                        if (art.Auspraegung == enumAus)
                        {
                            retList.Add(art);
                        }
                    }
                }
            }
            if (retList.Count > 0)
                return retList;
            return null;
        }

        /// <summary>
        /// Only a Pensionsfonds with TALDAZA outsourcing set to Bilanzfoermig or Keine is excluded from
        /// the calculation. Every other case, including missing BAV data, is calculated.
        /// </summary>
        public bool WirdGerechnet()
        {
            // The way comes from GetDurchfuehrungsweg, not directly from BAV. The null checks
            // short-circuit, so any missing BAV, Zusage or Auslagerung gives true.
            if ((GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.Pensionsfonds)
                 && (BAV != null)
                 && (BAV.Zusage != null)
                 && (BAV.Zusage.Auslagerung != null)
                 && ((BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Bilanzfoermig) || (BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Keine)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only if the product is BAV and NLV, is not a Mitarbeiter tariff, and has a
        /// main insurance that is DoppelInvest or InvestGarant. The way must also be
        /// Direktversicherung or Pensionszusage.
        /// </summary>
        public bool SpezielleETFFondsFuerBav()
        {
            if ((IstBav())
                 && (IstNlv()))
            {
                if (!IstMitarbeiterTarif())
                {
                    var hauptversicherung = GetHauptVersicherung();
                    if ((hauptversicherung != null) && hauptversicherung.IstDoppelInvestOderInvestGarant() && (IstDirektversicherung() || IstPensionszusage()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only for an Unterstuetzungskasse that has an Auslagerung and a non-null
        /// insured person with pensioner status.
        /// </summary>
        public bool MussRaldatorGebuehrenBeruecksichtigen(BT_Person vp)
        {
            var auslagerung = GetAuslagerung();
            if (IstUnterstuetzungskasse() && auslagerung != null && (vp != null) && vp.HatStatusRentner())
                return true;

            return false;
        }

        /// <summary>
        /// Subtracts the child's entry age, taken from the main insurance, from
        /// UebergangsalterKind. For example, a transition age of 25 and an entry age of 7 give 18.
        /// The result is null when there is no main insurance, no transition age or no known entry
        /// age.
        /// </summary>
        public int? DauerVersorgungsphase(IEnumerable<BT_Partner> _partnerListe)
        {
            var hvProd = GetHauptVersicherung();
            if (hvProd == null)
                return null;

            if (BieneMajaDaten!=null && BieneMajaDaten.UebergangsalterKind != null)
            {
                int tmp = (int)BieneMajaDaten.UebergangsalterKind;
                var kindEintrittsalter = hvProd.GetEintrittsalterKind(_partnerListe);
                if (kindEintrittsalter == null)
                    return null;
                else
                    return tmp - (int)kindEintrittsalter;
            }
            return null;

        }



    }
}

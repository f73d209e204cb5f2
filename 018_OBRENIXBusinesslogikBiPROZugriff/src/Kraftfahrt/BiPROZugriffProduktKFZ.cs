/*
 * Gives typed read and write access to one motor insurance product (BT_KfzVersicherung) inside a
 * sales product. The constructor resolves the vehicle object of the first insured vehicle through
 * the TAA access and builds one accessor per recognised elementary product type. Condition and sum
 * getters and setters delegate to helpers inherited from BiPROZugriffProdukt. The find methods
 * build fresh accessors for every motor product of the same sales product and match them by the
 * GegenstandID of this product's first insured vehicle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Partner;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriffFabrik;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Allgemein;
using IBiPROZugriffTAA = OBRENIX.Businesslogik.BiPROZugriff.Interfaces.IBiPROZugriffTAA;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using BT_EnumKonditionErweitert = SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumKonditionErweitert;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
    public class BiPROZugriffProduktKFZ : BiPROZugriffProdukt, IBiPROZugriffProduktKFZ
    {
        #region Properties

        /// <summary>
        /// Set by the constructor only when the TAA access returns a vehicle, and replaced by
        /// AddVersichertesFahrzeug(IBiPROZugriffFahrzeug); GetWagniskennzifferAlsInteger and
        /// GetHalter need it to be set.
        /// </summary>
        public IBiPROZugriffFahrzeug FahrzeugZugriff { get; set; }
        /// <summary>
        /// Each of these four accessors is null when the product has no elementary product of that
        /// type, and HatElementarprodukt and the Finde methods read null as absent; with two of the
        /// same type, the later one in the list wins.
        /// </summary>
        public IBiPROZugriffKfzHaftpflichtVersicherung ElementarproduktKfzKHZugriff { get; private set; }
        public IBiPROZugriffKfzUnfallVersicherung ElementarproduktKfzKUZugriff { get; private set; }
        public IBiPROZugriffFahrzeugteilversicherung ElementarproduktKfzKTZugriff { get; private set; }
        public IBiPROZugriffFahrzeugvollversicherung ElementarproduktKfzKVZugriff { get; private set; }

        /// <summary>
        /// Setters such as SetTarifstufe, SetBezeichnung and the AddVersichertesFahrzeug overloads
        /// change this object in place.
        /// </summary>
        public BT_KfzVersicherung KfzVersicherung { get; }

        #endregion Properties

        /// <summary>
        /// Takes the product and the TAA access from the given accessor and runs the full
        /// constructor below.
        /// </summary>
        public BiPROZugriffProduktKFZ(IBiPROZugriffKfzVersicherung kfzVersicherungZugriff, BT_Verkaufsprodukt verkaufsprodukt)
            : this(kfzVersicherungZugriff.KfzVersicherung, kfzVersicherungZugriff.TaaZugriff, verkaufsprodukt)
        {
            
        }

        public BiPROZugriffProduktKFZ(BT_KfzVersicherung kfzVersicherung, IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsProdukt)
          : base(kfzVersicherung, taaZugriff,  verkaufsProdukt)
        {
            KfzVersicherung = kfzVersicherung;
            // Only the first insured vehicle is used; an empty list passes null to GetGegenstand.
            // The list itself must not be null, since Any would throw.
            var bTVersichertesFahrzeug = kfzVersicherung.VersichertesFahrzeug.Any() ? kfzVersicherung.VersichertesFahrzeug[0] : null;
            var fahrzeug = taaZugriff.GetGegenstand(bTVersichertesFahrzeug);

            // With no elementary products all four elementary accessors stay null.
            if (kfzVersicherung.Elementarprodukt != null)
            {
                foreach (var elementarProdukt in kfzVersicherung.Elementarprodukt)
                {
                    // Elementary products of any other type are skipped.
                    if (elementarProdukt is BT_KfzHaftpflichtVersicherung)
                    {
                        ElementarproduktKfzKHZugriff = BiPROZugriffProduktdatenFabrik.CreateBiPROZugriff((BT_KfzHaftpflichtVersicherung)elementarProdukt, taaZugriff);
                    }
                    else if (elementarProdukt is BT_Fahrzeugteilversicherung)
                    {
                        ElementarproduktKfzKTZugriff = BiPROZugriffProduktdatenFabrik.CreateBiPROZugriff((BT_Fahrzeugteilversicherung)elementarProdukt, taaZugriff);
                    }
                    else if (elementarProdukt is BT_KfzUnfallVersicherung)
                    {
                        ElementarproduktKfzKUZugriff = BiPROZugriffProduktdatenFabrik.CreateBiPROZugriff((BT_KfzUnfallVersicherung)elementarProdukt, taaZugriff);
                    }
                    else if (elementarProdukt is BT_Fahrzeugvollversicherung)
                    {
                        ElementarproduktKfzKVZugriff = BiPROZugriffProduktdatenFabrik.CreateBiPROZugriff((BT_Fahrzeugvollversicherung)elementarProdukt, taaZugriff);
                    }
                }
            }
            // With no resolvable vehicle FahrzeugZugriff keeps its default of null.
            if (fahrzeug != null)
            {
                FahrzeugZugriff = BiPROZugriffFahrzeugFabrik.CreateBiPROZugriff(fahrzeug, taaZugriff);
            }
        }


        public bool GetFahrzeugIstZweitwagen()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Zweitwagen);
        }

        public decimal? GetMAIDAbschlagInProzent()
        {
            return GetWertEinerKondition(BT_EnumKonditionErweitert.MAIDAbschlag_MAID);
        }

        public decimal? GetWertGutachtenAbschlagInProzent()
        {
            return GetWertEinerKondition(BT_EnumKonditionErweitert.Wertgutachten);
        }

        public void SetWertGutachtenAbschlagInProzent(decimal prozent)
        {
            SetWertEinerKondition(BT_EnumKonditionErweitert.Wertgutachten, prozent);
        }

        public bool GetMaklertarif()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Maklertarif);
        }

        /// <summary>
        /// IstKonditionVorhanden returns bool, so this nullable result is never null.
        /// </summary>
        public bool? GetEndkundentarif()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Endkunde);
        }

        public bool GetWohneigentum()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Wohneigentum);
        }

        public void LöscheWohneigentum()
        {
            LöscheKondition(BT_EnumKonditionErweitert.Wohneigentum);
        }

        public BT_ST_MehrVertragsNachlassDeckelID? GetMehrVertragsNachlassDeckelId()
        {
            // Yields null when the condition is absent, since the null-conditional access then
            // short-circuits.
            var mehrvertragsnachlass = GetKondition(BT_EnumKonditionErweitert.Mehrvertragsnachlass_MVN);
            return mehrvertragsnachlass?.MehrVertragsNachlassDeckelID;
        }

        public decimal? GetProzentSatzMehrVertragsNachlass()
        {
            return GetWertEinerKondition(BT_EnumKonditionErweitert.Mehrvertragsnachlass_MVN);
        }

        public BT_ST_Tarifstufe? GetTarifstufe()
        {
            return KfzVersicherung.Tarifstufe;
        }

        public void SetTarifstufe(BT_ST_Tarifstufe tarifstufe)
        {
            KfzVersicherung.Tarifstufe = tarifstufe;
        }

        /// <summary>
        /// Adds an entry that holds only the vehicle's GegenstandID and makes the given accessor
        /// the current vehicle; unlike the BT_Fahrzeug overload it does not register the vehicle in
        /// the TAA data and does not check for duplicates.
        /// </summary>
        public void AddVersichertesFahrzeug(IBiPROZugriffFahrzeug fahrzeugZugriff)
        {
            var id = fahrzeugZugriff.GetGegenstandID();
            var versichertesFahrzeug = new BT_VersichertesFahrzeug
            {
                GegenstandID = id
            };
            KfzVersicherung.VersichertesFahrzeug.Add(versichertesFahrzeug);
            FahrzeugZugriff = fahrzeugZugriff;
        }

        public void SetBezeichnung(string bezeichnung)
        {
            KfzVersicherung.Bezeichnung = bezeichnung;
        }

      

        /// <summary>
        /// Adds the accessor's existing entry as it is; FahrzeugZugriff is left unchanged.
        /// </summary>
        public void AddVersichertesFahrzeug(IBiPROZugriffVersichertesFahrzeug versichertesFahrzeugZugriff)
        {
            KfzVersicherung.VersichertesFahrzeug.Add(versichertesFahrzeugZugriff.VersichertesFahrzeug);
        }

        /// <summary>
        /// The value comes from the inherited lookup keyed by the sum type; the Tod variant below
        /// differs only in that key.
        /// </summary>
        public decimal? GetVersicherungssummeInsassenUnfallInvalidität()
        {
            return HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet);
        }

        public decimal? GetVersicherungssummeInsassenUnfallTod()
        {
            return
                HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTod);
        }

        /// <summary>
        /// Reads the same Wohneigentum condition as GetWohneigentum.
        /// </summary>
        public bool GetVNHatWohneigentum()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.Wohneigentum);
        }

        /// <summary>
        /// For example, "17" yields 17, while null, "" or "A1" make TryParse fail and throw.
        /// </summary>
        public int GetWagniskennzifferAlsInteger()
        {
            int wagniskennzifferInt;
            string betrag = FahrzeugZugriff.GetWagniskennziffer();
            if (int.TryParse(betrag, out wagniskennzifferInt))
            {
                return wagniskennzifferInt;
            }
            else
            {
                throw new InvalidOperationException("Wagniskennziffer konnte nicht geladen werden");
            }

        }

        /// <summary>
        /// The cast requires a Kraftfahrt elementary product and throws InvalidCastException for
        /// any other type; a missing supplementary list counts as no match.
        /// </summary>
        private bool HatDieDeckungEineZusatzversicherungMitArtId(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarProdukt, BT_EnumKfzZusatzVersicherungErweitert artId)
        {
            var kfzEP = (SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt)elementarProdukt;
            if (kfzEP.KfzZusatzVersicherung == null) return false;
            return kfzEP.KfzZusatzVersicherung.Where(zusatzVers => zusatzVers.ArtID == artId).Any();
        }

        /// <summary>
        /// True as soon as one elementary product carries a FreieWerkstattwahl supplementary
        /// insurance; unlike the constructor, this needs Elementarprodukt to be non-null.
        /// </summary>
        public bool HatFreieWerkstattWahl()
        {
            return KfzVersicherung.Elementarprodukt
                .Where(eachEP =>
                    HatDieDeckungEineZusatzversicherungMitArtId(eachEP,
                        BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl)).Any();
        }

        public bool GetWillkommensBonusWirdGewährt()
        {
            return IstKonditionVorhanden(BT_EnumKonditionErweitert.WillkommensBonus);
        }

        /// <summary>
        /// Reads the same Wertgutachten condition as GetWertGutachtenAbschlagInProzent, so both
        /// return the same value.
        /// </summary>
        public decimal? GetZuschlagWertgutachtenInProzent()
        {
            return GetWertEinerKondition(BT_EnumKonditionErweitert.Wertgutachten);
        }

        public BiPROZugriffPerson GetHalter()
        {
            return FahrzeugZugriff.Halter;
        }

        /// <summary>
        /// Builds a new person wrapper on every call.
        /// </summary>
        public IBiPROZugriffPerson GetVersicherungsNehmer()
        {
            return
                new BiPROZugriffPerson(TaaZugriff.GetVersicherungsnehmerAlsPerson());
        }

        public IBiPROZugriffVorversicherung GetVorversicherung()
        {
            return TaaZugriff.FindeVorversicherung();
        }

        #region Find stuff

        /// <summary>
        /// Returns this when the own product holds liability cover; otherwise it returns the first
        /// sibling motor product insuring the same vehicle that does, or null.
        /// </summary>
        public IBiPROZugriffProduktKFZ FindeHaftpflichtProduktZumFahrzeug()
        {
            if (ElementarproduktKfzKHZugriff != null)
                return this;
            return FindeEinenProduktZugriffMitElementarprodukt(ElementarproduktSuche.KH);
        }

        public IBiPROZugriffProduktKFZ FindeTeilkaskoProduktZumFahrzeug()
        {
            if (ElementarproduktKfzKTZugriff != null)
                return this;
            return FindeEinenProduktZugriffMitElementarprodukt(ElementarproduktSuche.KT);
        }

        public IBiPROZugriffProduktKFZ FindeVollkaskoProduktZumFahrzeug()
        {
            if (ElementarproduktKfzKVZugriff != null)
                return this;

            return FindeEinenProduktZugriffMitElementarprodukt(ElementarproduktSuche.KV);
        }
        
        /// <summary>
        /// Reads through the inherited Produkt; null when no vehicle is insured or the first entry
        /// has no ID.
        /// </summary>
        private string GetEigeneGegenstandId()
        {
            var eigeneGegenstandId = ((BT_KfzVersicherung)Produkt).VersichertesFahrzeug.FirstOrDefault()?.GegenstandID;
            return eigeneGegenstandId;
        }


        /// <summary>
        /// Any other search value gives false.
        /// </summary>
        public bool HatElementarprodukt(ElementarproduktSuche suchkriterium)
        {
          switch (suchkriterium)
          {
              case ElementarproduktSuche.KH:
                  return ElementarproduktKfzKHZugriff != null;
              case ElementarproduktSuche.KT:
                  return ElementarproduktKfzKTZugriff != null;
              case ElementarproduktSuche.KV:
                  return ElementarproduktKfzKVZugriff != null;
          }
          return false;
        }

        /// <summary>
        /// Compares IDs by string equality against every insured vehicle, not just the first.
        /// </summary>
        private bool HatGegenstand(string gegenstandId)
        {
            return KfzVersicherung.VersichertesFahrzeug
                .Where(vf => vf.GegenstandID == gegenstandId).Any();
        }
        
        public void AddVersichertesFahrzeug(BT_Fahrzeug fahrzeug)
        {
            var versichertesFahrzeug = new BT_VersichertesFahrzeug
            {
                GegenstandID = fahrzeug.GegenstandID
            };
            KfzVersicherung.VersichertesFahrzeug.Add(versichertesFahrzeug);
            // Adds the vehicle to the TAA objects only when no object with its ID is found there
            // yet, so a second call with the same vehicle adds a second insured-vehicle entry but
            // no second object.
            if (TaaZugriff.GetGegenstand(versichertesFahrzeug) == null) TaaZugriff.TaaDaten.Gegenstand.Add(fahrzeug);
        }
        

        /// <summary>
        /// Finde einen Produktzugriff der dasselbe Fahrzeug versichert wie der Zugriff auf dem sich die Methode aufruft und diesen Produktzugriff gemäss Suchkriterium filtert.
        /// </summary>
        /// <param name="suchkriterium">Welches typ von Produktzugriff soll gefunden werden</param>
        /// <returns>Gefundene Produktzugriff</returns>
        private BiPROZugriffProduktKFZ FindeEinenProduktZugriffMitElementarprodukt(ElementarproduktSuche suchkriterium)
        {
            // Without an own vehicle ID no accessors are built and the search gives null.
            var eigeneGegenstandId = GetEigeneGegenstandId();
            if (eigeneGegenstandId == null)
            {
                return null;
            }
            // The list also holds a new accessor for this product itself; that one cannot match,
            // because callers search only for cover this product lacks.
            var zugriffeAufDieKFZProdukteDesVerkaufsProdukts = ZugriffeAufDieKFZProdukteDesVerkaufsProdukts();
            var zugriffMitSuchkriterium = zugriffeAufDieKFZProdukteDesVerkaufsProdukts.Where(zu => zu.HatElementarprodukt(suchkriterium) && zu.HatGegenstand(eigeneGegenstandId));
            // With several matches the first in the sales product's order is returned.
            return zugriffMitSuchkriterium.FirstOrDefault();
        }

        /// <summary>
        /// The result is never null; with no own vehicle it is an empty list.
        /// </summary>
        public IEnumerable<BiPROZugriffProduktKFZ> FindeAlleAnderenProdukteZumFahrzeug()
        {
            var eigeneGegenstandId = GetEigeneGegenstandId();
            if (eigeneGegenstandId == null)
            {
                return new List<BiPROZugriffProduktKFZ>();
            }

            var zugriffe = ZugriffeAufDieKFZProdukteDesVerkaufsProdukts();
            // Excludes this product by reference comparison of Produkt; Where is deferred, so
            // HatGegenstand runs only when the caller enumerates.
            var produkte = zugriffe.Where(zu => zu.Produkt != this.Produkt && zu.HatGegenstand(eigeneGegenstandId));
            return produkte;
        }

        /// <summary>
        /// Each call builds new accessors by running the full constructor, factory calls included,
        /// for every BT_KfzVersicherung in the sales product; nothing is cached between calls.
        /// </summary>
        public List<BiPROZugriffProduktKFZ> ZugriffeAufDieKFZProdukteDesVerkaufsProdukts()
        {
            var returnListe = new List<BiPROZugriffProduktKFZ>();
            var kfzVersicherungsProdukte = VerkaufsProdukt.Produkt.Where(p => p is BT_KfzVersicherung);
            foreach (var entry in kfzVersicherungsProdukte)
            {
                returnListe.Add(new BiPROZugriffProduktKFZ((BT_KfzVersicherung)entry, TaaZugriff, VerkaufsProdukt));
            }
            return returnListe;
        }     
        
        #endregion

    }
}

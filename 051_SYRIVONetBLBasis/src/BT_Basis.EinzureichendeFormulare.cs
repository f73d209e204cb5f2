/*
 * Collects the forms and documents still to be submitted for an application. It reads them from
 * the life or health application check held in Antrag.ZusaetzlicheAntragsdaten, and also gathers
 * the form titles listed under the "Anlagen zum Antrag" question group of each person's risk
 * check. The life and health variants can drop forms that this question group already lists,
 * looking up each affected partner through GetPartner, so the filtered result leaves out what the
 * group covers. The remaining members are small lookups: a lazily created technical-data entry on
 * Daten, a cast of the extension, field-length limits read through BT_ValidAttributReader, and
 * static footer helpers that pick a print number by page and return the partner name, agency
 * number and advice office of a business process.
 */
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Version;
using ICSharpCode.SharpZipLib.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Caching;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using V = SYRIVO.Net.Global.Version.BT_VersionManager;
using System.Xml.Schema;

namespace SYRIVO.Net.BL.Basis
{
    public partial class BT_Basis : IBT_BiproTaaService, IBT_BusinesslogikMethoden
    {

        #region Properties

        /// <summary>
        /// Diese Methode gibt alle einzureichenden Formulare aus der Lebenantragsprüfung zurück.
        /// Wenn der Parameter auf false gesetzt ist, wird aus einzureichenden Unterlagen die erfassbaren Formulare herausgenommen.
        /// Wenn mehr als ein Formular mit demselben Namen vorhanden sind wird nur eins zurückgegeben.
        /// </summary>
        /// <param name="mitErfassbarenFormularen">Der Parameter gibt an ob die von KV nicht erfassbaren Formulare zurückgegeben werden sollen, oder nur die erfassbaren</param>
        protected List<BT_Datei> GetEinzureichendeFormulareAusLebenAntragspruefung(bool mitErfassbarenFormularen = true)
        {
            // A non-null list is returned on every path, empty when there is no application or no
            // additional application data.
            List<BT_Datei> einzureichende = new List<BT_Datei>();

            if (Antrag == null || Antrag.ZusaetzlicheAntragsdaten == null || !Antrag.ZusaetzlicheAntragsdaten.Any())
                return einzureichende;

            // The life check is picked by type, so it is found wherever it sits in the list; only
            // the first match is used.
            SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung antragspruefung = Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>().FirstOrDefault();
            
            if (antragspruefung != null && antragspruefung.Pruefergebnis != null)
            {             
                SYRIVO.Net.DM.Zendelio.Leben.BT_Pruefergebnis pruefung = antragspruefung.Pruefergebnis;
 
                    // Only detail results that carry a form take part; the query is deferred and
                    // is evaluated again by Any and by the foreach.
                    IEnumerable<BT_DetailPruefergebnis> unterlagenMitFormularen = pruefung.DetailPruefergebnis.Where(d => d.Formular != null);

                    if (unterlagenMitFormularen.Any())
                    {
                        // A detail is kept only if no kept detail has the same partner ID and the
                        // same file name, and the first occurrence wins. Example: partner A with
                        // "F1.pdf", "F1.pdf", "F2.pdf" gives two entries, and the same "F1.pdf"
                        // for partner B is kept as a separate entry.
                        List<BT_DetailPruefergebnis> mehrfachIgnorieren = new List<BT_DetailPruefergebnis>();

                        foreach (var formular in unterlagenMitFormularen)
                        {
                            if (mehrfachIgnorieren.FirstOrDefault(d => d.Formular != null && d.BetroffenePerson.PartnerID == formular.BetroffenePerson.PartnerID && d.Formular.Dateiname == formular.Formular.Dateiname) == null)
                            {
                                mehrfachIgnorieren.Add(formular);
                            }

                        }

                        foreach (BT_DetailPruefergebnis detail in mehrfachIgnorieren)
                        {
                            // With true, every deduplicated form is returned. With false, a form
                            // is left out only when the partner is found, has a risk check, the
                            // check has the Sonstige "Anlagen zum Antrag" group, and one of the
                            // group's Gliederungspunkt texts contains the file name; every other
                            // path adds it.
                            if (mitErfassbarenFormularen)
                            {
                                einzureichende.Add(detail.Formular);
                            }
                            else
                            {
                                BT_Partner partner = GetPartner(detail.BetroffenePerson.PartnerID);

                                if (partner != null)
                                {
                                    BT_ZusaetzlichePartnerdaten zus = partner.ZusaetzlichePartnerdaten.Where(_zus => _zus is BT_Risikopruefung).FirstOrDefault();

                                    if (zus != null)
                                    {
                                        BT_Fragenkomplex fragenkomplex = (zus as BT_Risikopruefung).Fragenkomplex.Where(_f => _f.ArtID == DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();

                                        // The match is a substring test, so a text "F1.pdf (2
                                        // Seiten)" removes "F1.pdf". A null file name is always
                                        // kept, and because that check runs first, Contains is
                                        // never called with null.
                                        if (fragenkomplex == null || detail.Formular.Dateiname == null || (fragenkomplex != null && !(fragenkomplex.Element.Where(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text.Contains(detail.Formular.Dateiname)).Any())))
                                        {
                                            einzureichende.Add(detail.Formular);
                                        }
                                    }
                                    else
                                    {
                                        einzureichende.Add(detail.Formular);
                                    }
                                }
                                else
                                {
                                    einzureichende.Add(detail.Formular);
                                }
                            }


                            
                        }
                        
                    }

                    // Doctor reports are appended after the forms whatever the parameter is, and
                    // without the partner/file-name deduplication.
                    IEnumerable<BT_DetailPruefergebnis> arztberichte = pruefung.DetailPruefergebnis.Where(_d => _d.Arztbericht != null && _d.Arztbericht.Datei != null);

                    if (arztberichte.Any())
                    {
                        foreach (BT_DetailPruefergebnis pruef in arztberichte)
                        {
                            // A new BT_Datei is filled field by field, so the file name can be
                            // extended without changing the Datei object of the report itself.
                            BT_Datei datei = new BT_Datei();
                            datei.Dateiname = pruef.Arztbericht.Datei.Dateiname;
                            datei.DateiID = pruef.Arztbericht.Datei.DateiID;
                            datei.Dateityp = pruef.Arztbericht.Datei.Dateityp;
                            datei.DokumentartID = pruef.Arztbericht.Datei.DokumentartID;
                            datei.Daten = pruef.Arztbericht.Datei.Daten;
                            datei.Komprimierungstyp = pruef.Arztbericht.Datei.Komprimierungstyp;

                            if(pruef.Arztbericht.Untersuchungen.Count > 0)
                            {
                                foreach(string _untersuchung in pruef.Arztbericht.Untersuchungen)
                                {
                                    // Each examination is appended in order. Example:
                                    // "Bericht.pdf" with "EKG" and "Labor" becomes "Bericht.pdf -
                                    // EKG - Labor".
                                    datei.Dateiname += " - " + _untersuchung;
                                }
                            }

                            einzureichende.Add(datei);
                            
                        }
                    }                
            }

            return einzureichende;
        }

        /// <summary>
        /// Health counterpart of the life method that returns strings of the form
        /// "Druckstuecknummer Name". It looks only at the first entry of ZusaetzlicheAntragsdaten,
        /// and when that entry is not a health check the result is empty. The filter with false
        /// matches on the print number instead of the file name.
        /// </summary>
        protected List<string> GetEinzureichendeFormulareAusKrankenAntragspruefung(bool mitErfassbarenFormularen = true)
        {
            List<string> einzureichende = new List<string>();

            if (Antrag == null || Antrag.ZusaetzlicheAntragsdaten == null || !Antrag.ZusaetzlicheAntragsdaten.Any())
                return einzureichende;

            SYRIVO.Net.DM.Zendelio.Kranken.BT_Antragspruefung antragspruefung = Antrag.ZusaetzlicheAntragsdaten[0] as SYRIVO.Net.DM.Zendelio.Kranken.BT_Antragspruefung;
            
            if (antragspruefung != null && antragspruefung.Pruefergebnis != null && antragspruefung.Pruefergebnis.Count > 0)
            {
                // Only the first check result is read, and it is then walked once per insured
                // person.
                SYRIVO.Net.DM.Zendelio.Kranken.BT_Pruefergebnis pruefung = antragspruefung.Pruefergebnis[0];

                    for(int i=0; i< pruefung.PruefergebnisJeVP.Count; i++)
                    {
                        BT_PruefergebnisJeVP pruefungPO = pruefung.PruefergebnisJeVP[i];

                        if(pruefungPO.Unterlage != null && pruefungPO.Unterlage.Count > 0)
                        {
                            // If any document of a person has "Arzt" in its name (case-sensitive),
                            // none of that person's documents are added; otherwise all of them
                            // are.
                            if(!pruefungPO.Unterlage.Where(_u=>_u.Name.Contains("Arzt")).Any())
                            {
                                foreach(BT_Unterlage unterlage in pruefungPO.Unterlage)
                                {
                                    if (mitErfassbarenFormularen)
                                    {
                                        // Example: print number "1234" and name "Fragebogen" give
                                        // "1234 Fragebogen".
                                        einzureichende.Add(unterlage.Druckstuecknummer + " " + unterlage.Name);
                                    }
                                    else
                                    {
                                        BT_Partner partner = GetPartner(pruefungPO.BetroffenePerson.PartnerID);

                                        if (partner != null)
                                        {
                                            BT_ZusaetzlichePartnerdaten zus = partner.ZusaetzlichePartnerdaten.Where(_zus => _zus is SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung).FirstOrDefault();

                                            if (zus != null)
                                            {
                                                BT_Fragenkomplex fragenkomplex = (zus as SYRIVO.Net.DM.Bipro.Kranken.BT_Risikopruefung).Fragenkomplex.Where(_f => _f.ArtID == DM.Zendelio.Kranken.BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();

                                                // A document is dropped only when some
                                                // Gliederungspunkt of the group has a technical info
                                                // "Druckstuecknummer" whose Wert equals the
                                                // document's print number. The null check on the
                                                // info runs before its Wert is read.
                                                if (fragenkomplex == null || (fragenkomplex != null && !(fragenkomplex.Element.Where(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).LiefereTechnischeInfo("Druckstuecknummer") != null && (_e as BT_Gliederungspunkt).LiefereTechnischeInfo("Druckstuecknummer").Wert == unterlage.Druckstuecknummer).Any())))
                                                {
                                                    einzureichende.Add(unterlage.Druckstuecknummer + " " + unterlage.Name);
                                                }
                                            }
                                            else
                                            {
                                                einzureichende.Add(unterlage.Druckstuecknummer + " " + unterlage.Name);
                                            }
                                        }
                                        else
                                        {
                                            einzureichende.Add(unterlage.Druckstuecknummer + " " + unterlage.Name);
                                        }
                                    }

                                    
                                }
                            }
                        }                       
                    }
            }

            return einzureichende;
        }

        /// <summary>
        /// Diese Methode gibt alle für KV erfassbaren Formulare aus, welche unter Sonstige zu finden sind.
        /// </summary>
        public List<string> GetErfassbareFormulare(bool _vollstaendigerTitel = false, bool _ohneFinanzielle = false)
        {
            // The policyholder's forms come first, then those of the other insured persons; the
            // same title appearing for several persons is added once per person.
            List<string> erfassbare = new List<string>();

            BT_Person vn = this.VersicherungsNehmerAlsPerson;
            if (vn != null)
            {
                // Only the first risk check of the person is used, and inside it only the first
                // Sonstige group named "Anlagen zum Antrag".
                BT_ZusaetzlichePartnerdaten zus = vn.ZusaetzlichePartnerdaten.Where(_zus => _zus is BT_Risikopruefung).FirstOrDefault();

                if (zus != null)
                {
                    BT_Fragenkomplex fragenkomplex = (zus as BT_Risikopruefung).Fragenkomplex.Where(_f => _f.ArtID == DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();

                    if (fragenkomplex != null)
                    {
                        IEnumerable<BT_Element> formulare = fragenkomplex.Element.Where(_e => _e is BT_Gliederungspunkt);

                        if (formulare.Any())
                        {
                            foreach (BT_Element element in formulare)
                            {
                                string s = "";

                                if (_vollstaendigerTitel)
                                {
                                    // The full title keeps everything before the first '('
                                    // (including a trailing space), while the short form keeps
                                    // only the first word. Example: "LV100 Antrag (3 Seiten)"
                                    // gives "LV100 Antrag " or "LV100".
                                    s = (element as BT_Gliederungspunkt).Text.Split('(')[0];
                                }
                                else
                                {
                                    s = (element as BT_Gliederungspunkt).Text.Split(' ')[0];
                                }

                                // When _ohneFinanzielle is set, entries containing one of these
                                // four codes are left out by the empty branch. Contains also
                                // matches them inside a longer word.
                                if (_ohneFinanzielle && (s.Contains("LV100_820") || s.Contains("LV100_821") || s.Contains("LV100_822") || s.Contains("LV100_823")))
                                {

                                }
                                else
                                {
                                    erfassbare.Add(s);
                                }

                            }
                        }
                    }
                }
            }


            // Insured persons are handled like the policyholder, except that the full-title option
            // is not applied here.
            foreach (BT_Person person in this.GetVersichertePersonen())
            {
                // This is a reference comparison against VersicherungsNehmer, so a person is
                // skipped only when it is the very same object.
                if (person != this.VersicherungsNehmer)
                {
                    BT_ZusaetzlichePartnerdaten zus = person.ZusaetzlichePartnerdaten.Where(_zus => _zus is BT_Risikopruefung).FirstOrDefault();

                    if (zus != null)
                    {
                        BT_Fragenkomplex fragenkomplex = (zus as BT_Risikopruefung).Fragenkomplex.Where(_f => _f.ArtID == DM.Zendelio.Leben.BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();

                        if (fragenkomplex != null)
                        {
                            IEnumerable<BT_Element> formulare = fragenkomplex.Element.Where(_e => _e is BT_Gliederungspunkt);

                            if (formulare.Any())
                            {
                                foreach (BT_Element element in formulare)
                                {
                                    // Only the first space-separated word is used here, whatever
                                    // _vollstaendigerTitel says.
                                    string s = (element as BT_Gliederungspunkt).Text.Split(' ')[0];

                                    if (_ohneFinanzielle && (s.Contains("LV100_820") || s.Contains("LV100_821") || s.Contains("LV100_822") || s.Contains("LV100_823")))
                                    {

                                    }
                                    else
                                    {
                                        erfassbare.Add(s);
                                    }

                                }
                            }
                        }
                    }
                }
            }


            return erfassbare;
           
        }

        #endregion Properties


        /// <summary>
        /// Liefert die Technischen Daten zum Vorgang (beim Herunterladen gesetzt)
        /// </summary>
        public BT_TechnischeDaten TechnischeDaten
        {
            get
            {
                // The getter creates the list and the entry on demand, so reading it can change
                // Daten; it never returns null, and repeated reads return the same entry.
                if (this.Daten.ZusaetzlicheGeschaeftsvorgangDaten == null)
                    this.Daten.ZusaetzlicheGeschaeftsvorgangDaten = new BT_List<BT_ZusaetzlicheGeschaeftsvorgangDaten>();

                if (this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault() == null)
                    this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_TechnischeDaten());

                return this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
            }
        }

        protected BT_AntragErweiterung AntragErweiterung
        {
            get
            {
                // Null is returned both when there is no extension and when the extension is of
                // another type.
                if (Daten.Erweiterung == null)
                    return null;
                else
                    return Daten.Erweiterung as BT_AntragErweiterung;
            }
        }

        #region Static Methods

        /// <summary>
        /// liefert die maximale Feldlänge des Attributs
        /// </summary>
        /// <param name="_attribut"></param>
        /// <param name="_objekt"></param>
        /// <returns></returns>
        public static string GetMaxFeldlaenge(string _attribut, Type _objekt)
        {
            // The limit is returned as the stored string; null comes back when no info exists or
            // the attribute has no MaxLaenge entry.
            var info = BT_ValidAttributReader.HoleValidAttributInfos(_attribut, _objekt);

            if (info != null && info.ContainsKey(BT_ValidAttributEnum.MaxLaenge))
            {
                return info[BT_ValidAttributEnum.MaxLaenge];
            }

            return null;
        }

        /// <summary>
        /// liefert die minimale Feldlänge des Attributs
        /// </summary>
        /// <param name="_attribut"></param>
        /// <param name="_objekt"></param>
        /// <returns></returns>
        public static string GetMinFeldlaenge(string _attribut, Type _objekt)
        {

            // Works like GetMaxFeldlaenge, but for the MinLaenge entry.
            var info = BT_ValidAttributReader.HoleValidAttributInfos(_attribut, _objekt);
            if (info != null && info.ContainsKey(BT_ValidAttributEnum.MinLaenge))
            {
                return info[BT_ValidAttributEnum.MinLaenge];
            }

            return null;
        }



        /// <summary>
        /// liefert die vom Seitenvolumenabhängige Druckstücknummer für die Fusszeile
        /// </summary>
        /// <param name="_seitenZahl"></param>
        /// <returns></returns>
        public static string GetDruckstuecknummerGemaessSeitenzahl(int _seitenZahl, Sparten _sparte, BT_Geschaeftsvorgang _daten)
        {
            // Spartenstammdaten haben keine Berechnung nach Seitenvolumen
            if (_sparte == Sparten.Service)
                return string.Empty;

            // Any exception during the lookup, for example with a null _daten or a null
            // Dokumentanforderung list, ends in the fixed text in the catch block.
            try
            {
                // The first requirement whose page range includes the page wins. Example: ranges
                // 1–4 and 5–8 with page 5 select the second; the bounds are inclusive.
                BT_Dokumentanforderung anforderung = _daten.Dokumentanforderung.Find(d =>
                                                                        d.ErsteSeitenNummer <= _seitenZahl && d.LetzteSeitenNummer >= _seitenZahl);

                // A page outside every range gives an empty footer number, not an error.
                if (anforderung == null)
                    return string.Empty;

                return anforderung.DruckstueckNummerFuerFusszeile;
            }
            catch (Exception)
            {
                // The caller receives this marker text instead of an exception.
                return "Druckstueck NULL";
            }
        }

        public static string GetNamenDesPartners(BT_Geschaeftsvorgang _geschaeftsvorgang, string _partnerIDfuerFusszeile)
        {
            // When the process is an analysis, GetPartner is called through the BT_Analyse type;
            // otherwise it is called on the process itself, and a null process yields an empty
            // string.
            BT_Analyse _analyse = _geschaeftsvorgang as BT_Analyse;

            BT_Partner _partner = null;

            if (_analyse != null)
            {
                _partner = _analyse.GetPartner(_partnerIDfuerFusszeile);
            }
            else if (_geschaeftsvorgang != null)
            {
                _partner = _geschaeftsvorgang.GetPartner(_partnerIDfuerFusszeile);
            }

            // An empty string is returned when no partner matches the ID.
            if (_partner != null)
            {
                string _partnerName = _partner.NamensString(true);
                if (!string.IsNullOrWhiteSpace(_partnerName))
                {
                    // Only a non-blank name gets the trailing space; a blank or null name from
                    // NamensString is returned unchanged.
                    _partnerName += " ";
                }
                return _partnerName;
            }
            return string.Empty;
        }

        public static string GetAgenturNummer(BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            if (_geschaeftsvorgang != null && _geschaeftsvorgang.Vermittler != null && _geschaeftsvorgang.Vermittler.Count > 0)
            {
                // Only the first intermediary counts, and a missing number becomes an empty
                // string.
                return _geschaeftsvorgang.Vermittler[0].VermittlernummerVU ?? string.Empty;
            }
            return string.Empty;
        }

        public static string GetBeratungsstelle(BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            // Like GetAgenturNummer, this reads only the first intermediary, which must also have
            // branch data; a null Betreuung becomes an empty string.
            if (_geschaeftsvorgang != null && _geschaeftsvorgang.Vermittler != null && _geschaeftsvorgang.Vermittler.Count > 0 && _geschaeftsvorgang.Vermittler[0].Niederlassungsdaten != null)
            {
                return _geschaeftsvorgang.Vermittler[0].Niederlassungsdaten.Betreuung ?? string.Empty;
            }
            return string.Empty;
        }

        #endregion Static Methods


    }
}

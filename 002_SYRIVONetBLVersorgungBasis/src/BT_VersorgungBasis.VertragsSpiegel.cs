/*
 * Part of BT_VersorgungBasis that collects a household's existing contracts and several monthly
 * statutory benefit figures for the customer. The VertragsSpiegel methods share one pattern: they
 * read the person's BT_AnalysePartnerDaten, return an empty list when there is none, select one
 * category of BestehenderVertrag entries and turn each contract into one row of strings through
 * that contract's own VertragsSpiegel. The risk-contract and credit queries attach an empty
 * analysis data object to any person who lacks one, so calling them changes the person. The Mtl…
 * methods take the first of next month as the start date, partly overridden by the customer's
 * desired pension start, and hand the calculation to BT_SozVers with monthly payment.
 * MaxZulagenGesamteDauer uses GewuenschteLVDauer for its number of years.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.SteuerRechner;


namespace SYRIVO.Net.BL.VersorgungBasis
{
    public partial class BT_VersorgungBasis : BT_Basis
    {
        /// <summary>
        /// Anforderung 1676 Abfrage der vorhandenen (ungekündigten) Risikoverträge der Kundenperson (nur zum Vergleich neuer Tarif mit vorhandenem)
        /// </summary>
        /// <returns></returns>
        public List<BT_RisikoVertrag> GetRisikoVertaegeKunde()
        {
            // Contracts are gathered into a list of the base type, and only BT_RisikoVertrag
            // entries are kept at the end; each call returns a new list.
            List<BT_BestehenderVertrag> bvList = new List<BT_BestehenderVertrag>();

            // Attaches an empty analysis data object to the customer when none exists, so that the
            // read on the next step goes through AnalysePartnerDatenKunde again instead of
            // dereferencing null.
            if (this.AnalysePartnerDatenKunde == null)
                this.Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());

            bvList.AddRange(AnalysePartnerDatenKunde.BestehenderVertrag);

            return bvList.OfType<BT_RisikoVertrag>().ToList();

        }

        /// <summary>
        /// Anforderung 1676 Abfrage der vorhandenen (ungekündigten) Risikoverträge der Kundenperson (nur zum Vergleich neuer Tarif mit vorhandenem)
        /// sowie deren der Kinder und ggf Partner ehem Lebenspartner in Zwischenspeicheransicht !!!
        /// </summary>
        /// <returns></returns>
        protected List<BT_RisikoVertrag> GetAlleRisikovertraege()
        {
            // Gathers from customer, partner and children in that order without removing
            // duplicates, then keeps only risk contracts.
            List<BT_BestehenderVertrag> bvList = new List<BT_BestehenderVertrag>();

            // Risikoverträge der Kundenperson

            if (this.AnalysePartnerDatenKunde == null)
                this.Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());

            bvList.AddRange(AnalysePartnerDatenKunde.BestehenderVertrag);

            // Risikoverträge des Partners ehem Lebenspartners

            if (EhegatteBzwLebenspartner != null)
            {
                // The partner, like each child below, gets an empty analysis data object attached
                // as a side effect when none exists.
                if (this.AnalysePartnerDatenLebensEhepartner == null)
                    this.EhegatteBzwLebenspartner.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());

                bvList.AddRange(AnalysePartnerDatenLebensEhepartner.BestehenderVertrag);
            }

            // Risikoverträge aller Kindpersonen

            foreach (BT_Person kind in Daten.GetKinderZuPerson(this.Kunde.PartnerID))
            {
                if (kind.GetAnalysePartnerDaten() == null)
                    kind.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());

                bvList.AddRange(kind.GetAnalysePartnerDaten().BestehenderVertrag);
            }

            return bvList.OfType<BT_RisikoVertrag>().ToList();

        }


        /// <summary>
        /// liefert die Krankenkassenversicherung der Person zurück mittels Auswertungen von AnalyseDaten bzw ggf person.Analysedaten
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        public String SozVersText(BT_Person person)
        {

            // Builds a German text naming the statutory insurances. Health and care insurance are
            // counted when a person is statutorily health-insured; pension and unemployment
            // insurance are counted when a person is employed.
            StringBuilder sb = new StringBuilder();
            bool istKranken = false;
            bool istRente = false;
            // With no person given, the customer and the partner are combined: one of them meeting
            // a condition is enough to set the flag.
            if (person == null)
            {
                BT_Person kunde = KundeAlsPerson;
                BT_Person Partner = EhegatteBzwLebenspartner;

                if ((kunde != null && kunde.IstGesetzlichKrankenVersichert() == true)
                    || (Partner != null && Partner.IstGesetzlichKrankenVersichert() == true))

                    istKranken = true;


                if ((kunde != null && kunde.IstAngestellt()) ||
                    (Partner != null && Partner.IstAngestellt()))

                    istRente = true;

            }
            else
            {
                if (person.IstGesetzlichKrankenVersichert() == true)
                    istKranken = true;

                if (person.IstAngestellt())
                    istRente = true;
            }

            // When neither flag is set the result is null, not an empty string.
            if (!(istKranken || istRente))
                return null;

            // Traced results: both flags give "gesetzliche Kranken-, Pflege-, Renten- und
            // Arbeitslosenversicherung", health only gives "gesetzliche Kranken- und
            // Pflegeversicherung", employment only gives "gesetzliche Renten- und
            // Arbeitslosenversicherung".
            sb.Append("gesetzliche ");

            if (istKranken)
            {
                sb.Append("Kranken-").Append(istRente ? ", " : " und ").Append("Pflege");
                if (istRente)
                    sb.Append("-, ");
            }
            if (istRente)
                sb.Append("Renten- und Arbeitslosen");
            sb.Append("versicherung");

            return sb.ToString();

        }


        /// <summary>
        /// Erfassen bestehender Bav-Verträge getrennt für Kunde bzw. Partner/Kind
        /// </summary>
        public List<List<String>> VertragsSpiegelBav(BT_Partner partner)
        {
            // A null partner or a partner without analysis data yields an empty list, never null.
            BT_AnalysePartnerDaten apd = null;
            List<List<String>> zvList = new List<List<string>>();

            if (partner != null)
                apd = partner.GetAnalysePartnerDaten();

            if (apd == null)
                return zvList;

            List<BT_LebenVertrag> zeileList;
            // Selection of the contracts is left to BavVersorgungen; each result becomes one row.
            zeileList = BavVersorgungen(partner);
            // A partner that is not a BT_Person is passed as null to the row builder.
            zvList.AddRange(zeileList.Select(b => b.VertragsSpiegel(partner as BT_Person)));

            return zvList;
        }

        /// <summary>
        /// Erfassen sonstiger bestehender Verträge für eine private Altersversorgung getrennt für Kunde bzw. Partner/Kind
        /// </summary>
        public List<List<String>> VertragsSpiegelPrivateVersorgung(BT_Partner partner)
        {
            BT_AnalysePartnerDaten apd = null;
            List<List<String>> zvList = new List<List<string>>();

            if (partner != null)
                apd = partner.GetAnalysePartnerDaten();

            if (apd == null)
                return zvList;

            // Basisrente/Rieserversicherung

            IEnumerable<BT_LebenVertrag> zeileList = apd.BestehenderVertrag.OfType<BT_LebenVertrag>().Where(lv => !lv.IstBav() && !(lv is BT_BuVertrag) && !(lv is BT_RisikoVertrag));
            // If the person has no private pension contracts of their own, the basic and Riester
            // contracts of that same person are used.
            if (!zeileList.Any())
                zeileList = BasisRiesterVersicherungen(partner);

            // The fallback source may give null, in which case no life-contract rows are added and
            // only the other contracts follow.
            if (zeileList != null)
                zvList.AddRange(zeileList.Select(lv => lv.VertragsSpiegel(partner as BT_Person)));

            // Sonstige Verträge

            IEnumerable<BT_SonstigerVertrag> zsList = apd.BestehenderVertrag.OfType<BT_SonstigerVertrag>().Where(sv => sv.Verwendung != BT_ST_Verwendung.Vermögensbildung);
            if (zsList.Any())
                zvList.AddRange(zsList.Select(sv => sv.VertragsSpiegel(partner as BT_Person)));

            return zvList;
        }

        /// <summary>
        /// Erfassen bestehender UnfallVersicherungsSicherungsverträge getrennt für Kunde bzw. Partner/Kind
        /// </summary>
        public List<List<String>> VertragsSpiegelUnfallVorsorge(BT_Partner partner)
        {
            BT_AnalysePartnerDaten apd = null;
            List<List<String>> zvList = new List<List<string>>();

            if (partner != null)
                apd = partner.GetAnalysePartnerDaten();

            if (apd == null)
                return zvList;

            // Unfallvertraege

            IEnumerable<BT_UnfallVertrag> zeileList = apd.AbfrageBestehendeUnfallVertraege();
            zvList.AddRange(zeileList.Select(uv => uv.VertragsSpiegel(partner as BT_Person)));

            return zvList;
        }

        /// <summary>
        /// Erfassen bestehender Kindervorsorge-Verträge für Nachfolger getrennt für Kunde bzw. Partner/Kind
        /// </summary>
        public List<List<String>> VertragsSpiegelKinderVorsorge(BT_Partner partner)
        {
            BT_AnalysePartnerDaten apd = null;
            List<List<String>> zvList = new List<List<string>>();

            if (partner != null)
                apd = partner.GetAnalysePartnerDaten();

            if (apd == null)
                return zvList;

            // Sonstige Verträge

            IEnumerable<BT_SonstigerVertrag> zsList = apd.BestehenderVertrag.OfType<BT_SonstigerVertrag>().Where(sv => sv.Verwendung == BT_ST_Verwendung.Vermögensbildung);
            if (zsList.Any())
                zvList.AddRange(zsList.Select(kv => kv.VertragsSpiegel(null)));

            return zvList;

        }

        /// <summary>
        /// Erfassen bestehender Vermögensbildungs-Verträge getrennt für Kunde bzw. Partner/Kind
        /// </summary>
        public List<List<String>> VertragsSpiegelVermoegen(BT_Partner partner)
        {
            BT_AnalysePartnerDaten apd = null;
            List<List<String>> zvList = new List<List<string>>();

            if (partner != null)
                apd = partner.GetAnalysePartnerDaten();

            if (apd == null)
                return zvList;

            // Vermögen

            IEnumerable<BT_KapitalVertrag> zeileList = apd.AbfrageBestehendeKapitalVertraegeOhneSonstigeVersicherungen();
            if (zeileList.Any())
                zvList.AddRange(zeileList.Select(vv => vv.VertragsSpiegel()));

            return zvList;
        }


        /// <summary>
        /// Erfassen bestehender Sonstiger Verträge getrennt für Kunde
        /// </summary>
        public List<List<String>> VertragsSpiegelSonstigeVersicherung(BT_Partner partner)
        {
            BT_AnalysePartnerDaten apd = null;
            List<List<String>> zvList = new List<List<string>>();

            if (partner != null)
                apd = partner.GetAnalysePartnerDaten();

            if (apd == null)
                return zvList;

            // Sonstige Versicherungen

            IEnumerable<BT_KapitalVertrag> zeileList = apd.AbfrageBestehendeSonstigeVersicherungen();
            if (zeileList.Any())
                zvList.AddRange(zeileList.Select(sv => sv.VertragsSpiegel()));

            return zvList;
        }


        /// <summary>
        /// Erfassen bestehender Gesundheitsanalyse-Verträge getrennt für Kunde 
        /// </summary>
        public List<List<String>> VertragsSpiegelGesundheitsanalyse(BT_Partner partner)
        {
            BT_AnalysePartnerDaten apd = null;
            List<List<String>> zvList = new List<List<string>>();

            if (partner != null)
                apd = partner.GetAnalysePartnerDaten();

            if (apd == null)
                return zvList;

            // Every private health contract of the person becomes one row, built with a null
            // person.
            IEnumerable<BT_PkvVertrag> zeileList = apd.BestehenderVertrag.OfType<BT_PkvVertrag>();
            zvList.AddRange(zeileList.Select(kv => kv.VertragsSpiegel(null)));

            return zvList;
        }

        

        /// <summary>
        /// Returns the person's expenses of six loan and livelihood kinds as a new list. The person
        /// must not be null, since its analysis data is read without a check.
        /// </summary>
        protected List<BT_Ausgabe> GetKredite(BT_Person person)
        {
            BT_AnalysePartnerDaten apd = person.GetAnalysePartnerDaten();
            if (apd == null)
            {
                // A missing analysis data object is created and attached to the person, so a later
                // call finds it.
                apd = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(apd);
            }

            return apd.Ausgabe.FindAll(x => x.ArtID == BT_ST_Ausgabe.grundschuld_kredit ||
                                       x.ArtID == BT_ST_Ausgabe.forward_darlehn_grundschuld_kredit ||
                                       x.ArtID == BT_ST_Ausgabe.auto_konsumkredit || 
                                       x.ArtID == BT_ST_Ausgabe.existenzgrundlage_sonstige  || 
                                       x.ArtID == BT_ST_Ausgabe.existenzgrundlage_ausbildung || 
                                       x.ArtID == BT_ST_Ausgabe.existenzgrundlage_existenzgruendung);
        }

       /// <summary>
       /// Half disability pension per month. A disability entry typed in by the customer takes
       /// precedence over the calculation and is halved and rounded to two places; Math.Round on
       /// decimal rounds half to even, so a Wert of 1234.57 gives 617.285 and then 617.28. A
       /// missing Wert counts as 0.
       /// </summary>
       public decimal MtlGesetzlicheHalbeErwerbsminderungsRenteKunde()
        {
            BT_Person person = this.KundeAlsPerson;
            BT_AnalysePartnerDaten apdKunde = this.AnalysePartnerDatenKunde;
            DateTime erwerbsminderungsAb = BT_AllgemeineFunktionen.NaechsterMonatsErster();

            if (apdKunde != null)
            {
                BT_GesetzlicherVersorgungsbaustein gv = apdKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                if (gv != null && gv.VorgabeArt == BT_ST_NaeherungErfassung.Kundeneingabe)
                    return Math.Round((gv.Wert??0) / 2, 2);

                // Without a customer entry the calculation starts at the desired pension start
                // when set, otherwise at the first of next month.
                if (apdKunde.GewuenschterRentenbeginn_DateTime != null)
                    erwerbsminderungsAb = apdKunde.GewuenschterRentenbeginn_DateTime.Value;
            }


            return BT_SozVers.GesetzlicheHalbeErwerbsminderungsRente(person, erwerbsminderungsAb, BT_ST_Zahlungsweise.Monatlich_8);

        }

        /// <summary>
        /// Same flow as the half pension, but a customer-entered value is returned in full and
        /// unrounded.
        /// </summary>
        public decimal MtlGesetzlicheVolleErwerbsminderungsRenteKunde()
        {
            BT_Person person = this.KundeAlsPerson;
            BT_AnalysePartnerDaten apdKunde = this.AnalysePartnerDatenKunde;
            DateTime erwerbsminderungsAb = BT_AllgemeineFunktionen.NaechsterMonatsErster();

            if (apdKunde != null)
            {
                BT_GesetzlicherVersorgungsbaustein gv = apdKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                if (gv != null && gv.VorgabeArt == BT_ST_NaeherungErfassung.Kundeneingabe)
                    return gv.Wert??0;

                if (apdKunde.GewuenschterRentenbeginn_DateTime != null)
                    erwerbsminderungsAb = apdKunde.GewuenschterRentenbeginn_DateTime.Value;
            }


            return BT_SozVers.GesetzlicheVolleErwerbsminderungsRente(person, erwerbsminderungsAb, BT_ST_Zahlungsweise.Monatlich_8);

        }

        /// <summary>
        /// Uses the number of the customer's children and always starts at the first of next month;
        /// the desired pension start is not considered here. The customer must not be null, since
        /// its PartnerID is read directly.
        /// </summary>
        public decimal MtlGesetzlicheGrosseWitwenRenteKunde()
        {
            BT_Person kunde = this.KundeAlsPerson;
            BT_Person partner = this.EhegatteBzwLebenspartner;
            List<BT_Partner> kinder = this.Daten.GetKinder(kunde.PartnerID);
            DateTime rentenbeginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();
            return BT_SozVers.GesetzlicheGrosseWitwenRente(kunde, partner, kinder.Count, rentenbeginn, BT_ST_Zahlungsweise.Monatlich_8);
        }

        /// <summary>
        /// The start month and year are passed separately rather than as a date.
        /// </summary>
        public decimal MtlGesetzlicheHalbWaisenRente()
        {
            BT_Person kunde = this.KundeAlsPerson;
            List<BT_Partner> kinder = this.Daten.GetKinder(kunde.PartnerID);
            DateTime rentenbeginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();
            return BT_SozVers.GesetzlicheHalbwaisenRente(rentenbeginn.Month, rentenbeginn.Year, kunde, kinder.Count, BT_ST_Zahlungsweise.Monatlich_8);
        }

        /// <summary>
        /// Returns 0 when there is no spouse or partner; otherwise the desired pension start, if
        /// set, replaces the first of next month as start date.
        /// </summary>
        public decimal MtlGesetzlicheKleineWitwenRenteKunde()
        {
            BT_Person kunde = this.KundeAlsPerson;
            BT_Person partner = this.EhegatteBzwLebenspartner;
            BT_AnalysePartnerDaten apdKunde = this.AnalysePartnerDatenKunde;
            DateTime rentenbeginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();

            if (apdKunde != null)
            {               
                if (apdKunde.GewuenschterRentenbeginn_DateTime != null)
                    rentenbeginn = apdKunde.GewuenschterRentenbeginn_DateTime.Value;
            }

            if (partner != null)
                return BT_SozVers.GesetzlicheKleineWitwenRente(kunde, rentenbeginn, BT_ST_Zahlungsweise.Monatlich_8);
            else
                return 0;
        }

        /// <summary>
        /// Passes the customer's analysis data as stored, without creating one, together with the
        /// number of children.
        /// </summary>
        public decimal MtlZusatzOeDeGrosseWitwenRenteKunde()
        {
            BT_Person kunde = this.KundeAlsPerson;
            List<BT_Partner> kinder = this.Daten.GetKinder(kunde.PartnerID);
            return BT_SozVers.ZusatzversorgungOeDGrosseWitwenrente(kunde.GetAnalysePartnerDaten(), kinder.Count, BT_ST_Zahlungsweise.Monatlich_8);
        }

        public decimal MtlZusatzOeDeHalbWaisenRente()
        {
            BT_Person kunde = this.KundeAlsPerson;
            List<BT_Partner> kinder = this.Daten.GetKinder(kunde.PartnerID);
            return BT_SozVers.BerechneZusatzversorgungOedHalbwaisenrente(kunde.GetAnalysePartnerDaten(), kinder.Count, BT_ST_Zahlungsweise.Monatlich_8);

        }


        /// <summary>
        /// Sums the customer's maximum allowances over the desired contract duration. With a
        /// duration of 3 and next month falling in year Y, years Y, Y+1 and Y+2 are computed; a
        /// duration of 0 or less skips the loop and returns 0.
        /// </summary>
        public decimal MaxZulagenGesamteDauer()
        {
            decimal maxZulagenDauer = 0;
            int dauer = GewuenschteLVDauer();
            int ersterImMonatYear = BT_AllgemeineFunktionen.NaechsterMonatsErster().Year;

            BT_ZulagenRechner zRechner = new BT_ZulagenRechner(Daten);

            for (int jahr = ersterImMonatYear; jahr < ersterImMonatYear + dauer; jahr++)
            {

                // Each year uses the contribution that GesBeitragFuerMaxSteuer gives for that year
                // with yearly payment, while the contract start stays the first of next month for
                // every year.
                BT_ZulagenRechnerDaten rDatenEigen = new BT_ZulagenRechnerDaten()
                {
                    BeitragAnno = BT_ZulagenGroessen.GesBeitragFuerMaxSteuer(jahr, BT_ST_Zahlungsweise.Jaehrlich_1),
                    BeitragEnum = BT_BeitragEnum.in_ZR_eingeben,
                    Beginn = BT_AllgemeineFunktionen.NaechsterMonatsErster(),
                    Person = this.KundeAlsPerson
                };

                BT_Verlaufseintrag VErgebnisRS01 = zRechner.BerechneZulage(rDatenEigen, null, jahr);

                maxZulagenDauer += VErgebnisRS01.GesZulageKunde();
            }


            return maxZulagenDauer;
        }

        /// <summary>
        /// Years between the customer's age on the first of next month and the age at the desired
        /// pension start. Born so as to be 40 then and 67 at the start, the result is 27; an
        /// earlier desired start gives a negative value, and any missing date, customer or data
        /// gives 0.
        /// </summary>
        public int GewuenschteLVDauer()
        {
            
            BT_Person kunde = this.KundeAlsPerson;
            BT_AnalysePartnerDaten apdKunde = this.AnalysePartnerDatenKunde;

            if (kunde != null)
                if (kunde.Geburtsdatum_DateTime != null)
                    if (apdKunde != null)
                        if (apdKunde.GewuenschterRentenbeginn_DateTime != null)
                        {
                            int lebensalterHeute = BT_AllgemeineFunktionen.Lebensalter(kunde.Geburtsdatum_DateTime.Value, BT_AllgemeineFunktionen.NaechsterMonatsErster());
                            return BT_AllgemeineFunktionen.Lebensalter(kunde.Geburtsdatum_DateTime.Value, apdKunde.GewuenschterRentenbeginn_DateTime.Value) - lebensalterHeute;
                        }

            return 0;

        }


        /// <summary>
        /// Fixed desired percentage for the death case, based on marital status and the number of
        /// children from Analyse.GetKinder.
        /// </summary>
        public decimal GetTodWunschProzentsatz(BT_Person person)
        {
            if (person == null)
                throw new NullReferenceException("interner Fehler: GetTodWunschProzentsatz benötigt gültigen Kunden");

            List<BT_Partner> kinderListe = Analyse.GetKinder(person.PartnerID);
            decimal prozentsatz = 0;

            // Married or in a registered partnership: 60 plus 15 per child; otherwise with
            // children: 60 plus 15 for each child after the first; no partner and no children
            // leaves 0.
            if (person.IstVerheiratet() || person.IstInEingetragenerLebenspartnerschaft())
            {
                prozentsatz += 60;
                prozentsatz += 15 * kinderListe.Count;
            }
            else if (kinderListe.Count > 0)
                prozentsatz = (60 + 15 * (kinderListe.Count - 1));

            // Every positive value is raised to 100, so the result is only ever 0 or 100; married
            // with two children gives 90 and then 100.
            if (prozentsatz > 0)
                prozentsatz = 100;

            return prozentsatz;
        }


    }
}

/*
 * Extends the accident wrapper with handling for beneficiaries, dynamic increases, the coverage
 * type and a mental-illness question. The beneficiary accessors and the coverage type each act
 * only on the first matching entry of the product. The mental-illness answer lives in one
 * BT_Fragenkomplex held in a property. The constructor takes it from the policyholder's existing
 * accident application data, and AddPsychischeErkrankung creates one when none was found.
 * SetPsychischeErkrankung therefore needs one of these to have happened first.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Unfall;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Unfall;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Tarifierung;
using System.Collections.Generic;
using System.Linq;

namespace OBRENIX.Businesslogik.BiPROZugriff.Unfall
{
    /// <summary>
    /// Torrania variant that also handles beneficiary settings, dynamic increases, coverage scope
    /// and the mental-illness question.
    /// </summary>
    public class BiPROZugriffUnfallTorrania : BiPROZugriffUnfall, IBiPROZugriffUnfallTorrania

    {
        /// <summary>
        /// Set once in the constructor and returned by GetVersichertePerson without changes.
        /// </summary>
        private IBiPROZugriffVersichertePerson VersichertePersonZugriff;
        /// <summary>
        /// The single question block that GetPsychischeErkrankung and SetPsychischeErkrankung read
        /// and write; it stays null until the constructor or AddPsychischeErkrankung fills it.
        /// </summary>
        private BT_Fragenkomplex PsychischeErkrankungUnfall { get; set; }
        public BiPROZugriffUnfallTorrania(BT_SUHVersicherung produktDaten, IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt, IBiPROZugriffVersichertePerson versichertePersonZugriff) : base(produktDaten, taaZugriff, verkaufsprodukt)
        {
            VersichertePersonZugriff = versichertePersonZugriff;
            // The question block is read once here; if none is found, a later
            // AddPsychischeErkrankung supplies it to this instance.
            BT_Partner v = taaZugriff.GetVersicherungsnehmerAlsPerson();
            if (v != null)
            {
                // Only the first BT_AntragsdatenUnfall among the policyholder's additional partner
                // data is used, and from it only the first question block.
                var jer = (BT_AntragsdatenUnfall)v.ZusaetzlichePartnerdaten.Where(item => item is BT_AntragsdatenUnfall)
                    .FirstOrDefault();
                if (jer != null)
                {
                    PsychischeErkrankungUnfall = jer.Fragenkomplex.FirstOrDefault();
                }
            }                 
        }
        public IBiPROZugriffVersichertePerson GetVersichertePerson()
        {
            return VersichertePersonZugriff;
        }

        public void SetBeruflicherStatus(decimal koerperlichTaetig, decimal nichtKoerperlichTaetig)
        {
            var p = new BT_Person();
            p.Berufstaetigkeit = new BT_Berufstaetigkeit()
            {
                KoerperlichTaetig = koerperlichTaetig,
                NichtKoerperlichTaetig = nichtKoerperlichTaetig
            };
        }

        /// <summary>
        /// Requires at least one BT_Deckung among the elementary products. With none, deckung is
        /// null and reading ArtID throws NullReferenceException.
        /// </summary>
        public BT_EnumDeckungBasis GetVersicherungsumfang()
        {
            var deckung = this.UnfallVersicherung.Elementarprodukt.Where(p => p is BT_Deckung).Cast<BT_Deckung>()
                .FirstOrDefault();
            return deckung.ArtID;
        }

        /// <summary>
        /// Overwrites the type id of the first cover with an extended value. The same precondition
        /// as in the getter applies.
        /// </summary>
        public void SetVersicherungsumfang(BT_EnumDeckungErweitert umfang)
        {
            var deckung = this.UnfallVersicherung.Elementarprodukt.Where(p => p is BT_Deckung).Cast<BT_Deckung>()
                .FirstOrDefault();
            deckung.ArtID = umfang;
        }

        /// <summary>
        /// All beneficiary accessors below use only the first entry of Produkt.Bezugsrecht. When
        /// the list is empty, the getters return null and the setters change nothing.
        /// </summary>
        public BT_ST_Bezugsrecht? GetIndexBerechtigter()
        {
            var bezugsrecht = this.Produkt.Bezugsrecht.FirstOrDefault();
            if (bezugsrecht != null)
            {
                return bezugsrecht.IndexBerechtigter;
            }
            return null;
        }

        public void SetIndexBerechtigter(BT_ST_Bezugsrecht? bezugsberechtigter)
        {
            var bezugsrecht = this.Produkt.Bezugsrecht.FirstOrDefault();
            if (bezugsrecht != null)
            {
                bezugsrecht.IndexBerechtigter = bezugsberechtigter;
            }
        }

        public BT_ST_BezugsrechtBav? GetBezugsrechtBav()
        {
            var bezugsrecht = this.Produkt.Bezugsrecht.FirstOrDefault();
            if (bezugsrecht != null)
            {
                return bezugsrecht.BezugsrechtBav;
            }
            return null;
        }
        public void SetBezugsrechtBav(BT_ST_BezugsrechtBav? bezugsrechtBav)
        {
            var bezugsrecht = this.Produkt.Bezugsrecht.FirstOrDefault();
            if (bezugsrecht != null)
            {
                bezugsrecht.BezugsrechtBav = bezugsrechtBav;
            }
        }

        public string GetIndividualabgzug()
        {
            var bezugsrecht = this.Produkt.Bezugsrecht.FirstOrDefault();
            if (bezugsrecht != null)
            {
                return bezugsrecht.Individualabzug;
            }
            return null;
        }

        public void SetIndividualabgzug(string individualabzug)
        {
            var bezugsrecht = this.Produkt.Bezugsrecht.FirstOrDefault();
            if (bezugsrecht != null)
            {
                bezugsrecht.Individualabzug = individualabzug;
            }
        }
        /// <summary>
        /// Adds the BT_Dynamik held by the wrapper, not the wrapper itself, to the product's
        /// dynamics.
        /// </summary>
        public void AddDynamik(IBiPROZugriffDynamik dynamikZugriff)
        {
            this.Produkt.Dynamik.Add(dynamikZugriff.Dynamik);
        }

        /// <summary>
        /// Passes the wrapped BT_Dynamik to the collection's Remove, so it must be the entry that
        /// AddDynamik added or one the collection treats as equal to it.
        /// </summary>
        public void LöscheDynamik(IBiPROZugriffDynamik dynamikZugriff)
        {
            this.Produkt.Dynamik.Remove(dynamikZugriff.Dynamik);
        }

        /// <summary>
        /// Builds a health question block with one yes/no question, wraps it in new accident
        /// application data and attaches that data to the policyholder. The policyholder comes from
        /// vpZugriff's TAA access, not the one given to the constructor. If that policyholder is
        /// not a BT_Partner, nothing is attached and the property stays unchanged.
        /// </summary>
        public void AddPsychischeErkrankung(IBiPROZugriffVerkaufsprodukt vpZugriff)
        {
            var fragenkomplex = new BT_Fragenkomplex();
            fragenkomplex.ArtID = BT_EnumFragenkomplexArtBasis.Gesundheit;

            BT_Element fjn = new BT_FrageJaNein()
            {
                Text = "Liegt eine psychische Erkrankung vor?",

            };
            fragenkomplex.Element.Add(fjn);

            var antragsdatenUnfall = new BT_AntragsdatenUnfall();
            antragsdatenUnfall.Fragenkomplex.Add(fragenkomplex);

            var vn = vpZugriff.TaaZugriff.GetVersicherungsnehmerAlsPerson() as BT_Partner;
            if (vn != null)
            {
                vn.ZusaetzlichePartnerdaten.Add(antragsdatenUnfall);
                // Keeps an existing block. Each call attaches further application data, but the
                // property still points to the first block, so reads and writes go there.
                if (PsychischeErkrankungUnfall == null)
                    PsychischeErkrankungUnfall = fragenkomplex;
            }
        }

        /// <summary>
        /// Returns the decision of the first yes/no question. It returns null when there is no
        /// block, no yes/no question or no answer yet.
        /// </summary>
        public bool? GetPsychischeErkrankung()
        {           
            if (this.PsychischeErkrankungUnfall != null)
            {
                var erkrankung = this.PsychischeErkrankungUnfall.Element
                .Where(item => item is BT_FrageJaNein)
                .FirstOrDefault();

                var jn = erkrankung as BT_FrageJaNein;
                var antwort = jn?.AntwortJaNein;
                if (jn != null && antwort != null)
                {
                    return antwort.Entscheidung;
                }
            }

            return null;
        }

        /// <summary>
        /// Throws when no question block was found in the constructor or added since. Nothing is written when the
        /// block has no yes/no question.
        /// </summary>
        public void SetPsychischeErkrankung(bool? psychischErkrankt)
        {
            BT_Element jn = this.PsychischeErkrankungUnfall.Element
                .Where(item => item is BT_FrageJaNein)
                .FirstOrDefault();
            if (jn != null)
            {
                var fjn = jn as BT_FrageJaNein;
                // Replaces any earlier answer with a new answer object. A null argument stores a
                // null decision, which GetPsychischeErkrankung then returns as null.
                fjn.AntwortJaNein = new BT_AntwortJaNein()
                {
                    Entscheidung = psychischErkrankt
                };
            }
        }

    }

}

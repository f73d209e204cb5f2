/*
 * Wraps a Kraftfahrt BT_Elementarprodukt and exposes its add-on coverages as boolean switches.
 * Each ...WirdAbgeschlossen getter checks whether KfzZusatzVersicherung holds an entry with the
 * matching ArtID. Setting a switch to false removes every such entry, and for SchutzBrief setting
 * true adds one through ErstelleZusatzoption, which skips the add when an entry already exists.
 * UnfallHelferWirdAbgeschlossen is read from the Beitrag list instead, matching the net or gross
 * Unfallmeldestecker contribution. The same produkt reference is handed to the base constructor
 * and kept in Elementarprodukt. Typklasse, Regionalklasse and FaktorBeitragssatz accessors return
 * null and ignore writes here, and are virtual so derived classes can supply them.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using System;
using System.Linq;
using OBRENIX.Businesslogik.BiPROZugriff.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt;

namespace OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt
{
	public abstract class BiPROZugriffElementarprodukt : Tarifierung.BiPROZugriffElementarprodukt, Interfaces.Kraftfahrt.IBiPROZugriffElementarprodukt
	{
        /// <summary>
        /// Every option switch below reads and edits the KfzZusatzVersicherung and Beitrag lists of
        /// this object.
        /// </summary>
        public BT_Elementarprodukt Elementarprodukt { get; }

        private BT_KfzUnfallVersicherung kfzUnfallVersicherung;

        public BiPROZugriffElementarprodukt(BT_Elementarprodukt produkt, IBiPROZugriffTAA taaZugriff) : base(produkt, taaZugriff)
        {
            this.Elementarprodukt = produkt;
        }

        /// <summary>
        /// True as soon as one entry in KfzZusatzVersicherung has the given ArtID; several entries
        /// of the same type still give a single true.
        /// </summary>
        protected bool KfzZusatVersicherungWirdAbgeschlossen(BT_EnumKfzZusatzVersicherungErweitert artId)
        {
            return Elementarprodukt.KfzZusatzVersicherung.Where(kfzVersicherung => kfzVersicherung.ArtID == artId).Any();
        }

        public Boolean SchutzBriefWirdAbgeschlossen
        {
            get
            {
                return KfzZusatVersicherungWirdAbgeschlossen(BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief);
            }
            set
            {
                SetSchutzBrief(value);
            }
        }

        /// <summary>
        /// Virtual so a derived product can change how the Schutzbrief is added or removed. false
        /// removes every SchutzBrief entry, not just the first; true goes through
        /// ErstelleZusatzoption, so setting it twice still leaves one entry.
        /// </summary>
        public virtual void SetSchutzBrief(Boolean value)
        {
            if (!value)
            {
                this.Elementarprodukt.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief);
            }
            else
            {
                ErstelleZusatzoption(BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief);
            }
        }

        public Boolean UnfallHilfeWirdAbgeschlossen
        {
            get
            {
                return KfzZusatVersicherungWirdAbgeschlossen(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
            }
            set
            {
                SetUnfallHilfe(value);
            }
        }

        /// <summary>
        /// Removes all Unfallhilfe entries when value is false; with true the list is left as it
        /// is.
        /// </summary>
        private void SetUnfallHilfe(Boolean value)
        {
            if (!value)
            {
                this.Elementarprodukt.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
            }
        }

        public Boolean UnfallHelferWirdAbgeschlossen
        {
            get
            {
                // Counts as taken out when either the net or the gross Unfallmeldestecker
                // contribution is present; one of the two is enough.
                return Elementarprodukt.Beitrag.Where(beitrag => beitrag.ArtID == BT_EnumBeitragErweitert.NettoBeitragUnfallmeldestecker || beitrag.ArtID == BT_EnumBeitragErweitert.BruttoBeitragUnfallmeldestecker).Any();
            }

            set
            {
                SetUnfallHelfer(value);
            }
        }

        /// <summary>
        /// false removes both the net and the gross Unfallmeldestecker contributions, so the getter
        /// returns false afterwards; the ?. skips the removal when Beitrag is null.
        /// </summary>
        private void SetUnfallHelfer(Boolean value)
        {
            if (!value)
            {
                Elementarprodukt.Beitrag?.RemoveAll(beitrag => beitrag.ArtID == BT_EnumBeitragErweitert.NettoBeitragUnfallmeldestecker || beitrag.ArtID == BT_EnumBeitragErweitert.BruttoBeitragUnfallmeldestecker);
            }
        }

        /// <summary>
        /// Plain stored flag, not read from the product data like the other switches; virtual so a
        /// derived class can map it to the product.
        /// </summary>
        public virtual bool FreieWerkstattwahlWirdAbgeschlossen
        {
            get;
            set;
        }

        public Boolean FahrerSchutzWirdAbgeschlossen
        {
            get
            {
                return KfzZusatVersicherungWirdAbgeschlossen(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
            }
            set
            {
                SetFahrerSchutz(value);
            }
        }

        /// <summary>
        /// Removes all FahrerSchutz entries when value is false; with true the list is left as it
        /// is.
        /// </summary>
        private void SetFahrerSchutz(Boolean value)
        {
            if (!value)
            {
                this.Elementarprodukt.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
            }
        }

        public Boolean KaskoPlusWirdAbgeschlossen
        {
            get
            {
                return KfzZusatVersicherungWirdAbgeschlossen(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
            }
            set
            {
                SetKaskoPlus(value);
            }
        }

        /// <summary>
        /// Removes all KaskoPlus entries when value is false; with true the list is left as it is.
        /// </summary>
        private void SetKaskoPlus(Boolean value)
        {
            if (!value)
            {
                this.Elementarprodukt.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
            }
        }

        public Boolean GAPDeckungWirdAbgeschlossen
        {
            get
            {
                return KfzZusatVersicherungWirdAbgeschlossen(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
            }
            set
            {
                SetGAPDeckung(value);
            }
        }

        /// <summary>
        /// Removes all GAPDeckung entries when value is false; with true the list is left as it is.
        /// </summary>
        private void SetGAPDeckung(Boolean value)
        {
            if (!value)
            {
                this.Elementarprodukt.KfzZusatzVersicherung.RemoveAll(kfzVersicherung => kfzVersicherung.ArtID == BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
            }
        }

        /// <summary>
        /// Checks only that a product object was supplied; it does not look at its options or
        /// contributions.
        /// </summary>
        public bool IstDeckungVorhanden()
        {
            return this.Elementarprodukt != null;
        }

        /// <summary>
        /// Null here means no Typklasse is known; a derived class can override this getter to
        /// supply one.
        /// </summary>
        public virtual int? GetTypklasse()
        {
            return null;
        }

        /// <summary>
        /// Does nothing in this class; the written value is kept only if an override stores it.
        /// </summary>
        public virtual void SetTypklasse(Int32 typklasse)
        {
        }

        public virtual String GetRegionalklasse()
        {
            return null;
        }

        public virtual void SetRegionalklasse(String regionalklasse)
        {
        }

        public virtual decimal? GetFaktorBeitragssatz()
        {
            return null;
        }

        public virtual void SetFaktorBeitragssatz(decimal beitragssatz)
        {
        }

        /// <summary>
        /// Builds a new list with one item per stored option, in list order, so duplicated options
        /// appear twice. An ArtID that is not a BT_EnumKfzZusatzVersicherungErweitert becomes null
        /// through the as cast.
        /// </summary>
        public BT_List<BT_EnumKfzZusatzVersicherungErweitert> GetGesetzteOptionen()
        {
            BT_List<BT_EnumKfzZusatzVersicherungErweitert> enumKfzZusatzVersicherungen = new BT_List<BT_EnumKfzZusatzVersicherungErweitert>();
            foreach (BT_KfzZusatzVersicherung kfzZusatzVersicherung in this.Elementarprodukt.KfzZusatzVersicherung)
            {
                BT_EnumKfzZusatzVersicherungBasis zusatzoption = kfzZusatzVersicherung.ArtID;
                enumKfzZusatzVersicherungen.Add(zusatzoption as BT_EnumKfzZusatzVersicherungErweitert);
            }
            return enumKfzZusatzVersicherungen;
        }

        /// <summary>
        /// Removes every entry with that ArtID; when there is none, the list is left unchanged.
        /// </summary>
        public void LöscheZusatzoption(BT_EnumKfzZusatzVersicherungErweitert zusatzoption)
        {
            Elementarprodukt.KfzZusatzVersicherung.RemoveAll(x => x.ArtID == zusatzoption);
        }

        /// <summary>
        /// The entry is built first and added only if no entry of the same ArtID exists, so options
        /// added through here occur at most once per type.
        /// </summary>
        public void ErstelleZusatzoption(BT_EnumKfzZusatzVersicherungErweitert artId)
        {
            BT_KfzZusatzVersicherung kfzZusatzVersicherung = new BT_KfzZusatzVersicherung();
            kfzZusatzVersicherung.ArtID = artId;

            // SchutzBrief ist oft schon von der BIPRO-Schnittstelle gesetzt worden, daher nochmal prüfen:
            if (!this.Elementarprodukt.KfzZusatzVersicherung.Where(kfzVersicherung => kfzVersicherung.ArtID == artId).Any())
            {
                this.Elementarprodukt.KfzZusatzVersicherung.Add(kfzZusatzVersicherung);
            }
        }
    }
}

/*
 * Gathers one contract configuration into a single serializable record: mostly free-text choices,
 * nullable decimals for numeric settings and an optional start date, plus three child lists of
 * add-on tariffs, fund weightings and extra payments. The constructor supplies a new Guid and
 * empty lists so code-built instances can add children at once. On deserialization
 * DataContractSerializer skips the constructor, so each list is whatever the payload holds and may
 * be null when that member is absent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SYRIVO.Service.Leben
{
    [DataContract]
    public class Leben_Daten
    {
        public Leben_Daten()
        {
            this._id = System.Guid.NewGuid();
            // The generic argument Zusatztarife resolves to the class, not the same-named
            // property, because only a type can stand in a type argument.
            this.Zusatztarife = new List<Zusatztarife>();
            this.Zuzahlung = new List<Zuzahlungen>();
            this.Profi_Auswahl_Depot = new List<Profi_Auswahl_Depot>();
        }

        [DataMember()]
        public System.Guid _id { get; set; }
        [DataMember()]
        public string SteuerlicheBetrachtungJN { get; set; }
        [DataMember()]
        public string Kompaktberechnung { get; set; }
        [DataMember()]
        public string VertragFuerPartner { get; set; }
        [DataMember()]
        public string Foerderberechtigt { get; set; }
        /// <summary>
        /// Nullable, so a missing start date stays null instead of falling back to
        /// DateTime.MinValue.
        /// </summary>
        [DataMember()]
        public DateTime? Versicherungsbeginn { get; set; }
        [DataMember()]
        public string Gesellschaft { get; set; }
        [DataMember()]
        public string Tarif { get; set; }
        [DataMember()]
        public string Rente { get; set; }
        [DataMember()]
        public string Hinterbliebenenschutz { get; set; }
        [DataMember()]
        public string Produktlinie { get; set; }
        [DataMember()]
        public string Garantiefonds { get; set; }
        /// <summary>
        /// decimal? here and below keeps "not entered" (null) apart from a real 0, e.g. 0 for this
        /// percentage versus no value given at all.
        /// </summary>
        [DataMember()]
        public decimal? HinterbliebenenrenteInProzent { get; set; }
        [DataMember()]
        public string Rabattierung { get; set; }
        [DataMember()]
        public string Tarifauspraegung { get; set; }
        [DataMember()]
        public string Sicherungskonzept { get; set; }
        [DataMember()]
        public string Optimierung { get; set; }
        /// <summary>
        /// Vorgabe is text and Vorgabewert its separate number; the class does not check that one
        /// is set when the other is.
        /// </summary>
        [DataMember()]
        public string Vorgabe { get; set; }
        [DataMember()]
        public decimal? Vorgabewert { get; set; }
        [DataMember()]
        public decimal? Endalter { get; set; }
        [DataMember()]
        public decimal? Dauer { get; set; }
        [DataMember()]
        public decimal? Rentengarantiezeit { get; set; }
        [DataMember()]
        public decimal? Beitragszahlungsdauer { get; set; }
        [DataMember()]
        public string Beitragsrueckgewaehr { get; set; }
        [DataMember()]
        public string Zahlweise { get; set; }
        [DataMember()]
        public string AnlageIn { get; set; }
        [DataMember()]
        public string Ueberschuss { get; set; }
        [DataMember()]
        public decimal? Wertsteigerung { get; set; }
        [DataMember()]
        public string LifeCycleModell { get; set; }
        [DataMember()]
        public string Rentenbezug { get; set; }
        [DataMember()]
        public string Rentenbeginn { get; set; }
        [DataMember()]
        public string UeberschuesseNachRentenbeginn { get; set; }
        [DataMember()]
        public string UeberschuesseVorRentenbeginn { get; set; }
        [DataMember()] 
        public string Dynamik { get; set; }
        [DataMember()]
        public decimal? VorgabewertDynamik { get; set; }
        [DataMember()]
        public decimal? EndalterDynamik { get; set; }
        [DataMember()]
        public decimal? Stufe { get; set; }
        [DataMember()]
        public decimal? Abrufphase { get; set; }
        [DataMember()]
        public List<Zusatztarife> Zusatztarife { get; set; }
        [DataMember()]
        public List<Profi_Auswahl_Depot> Profi_Auswahl_Depot { get; set; }
        /// <summary>
        /// Singular name but a list: each Zuzahlungen entry is one amount with its date text, kept
        /// in the order the caller added them.
        /// </summary>
        [DataMember()]
        public List<Zuzahlungen> Zuzahlung { get; set; }
        [DataMember()]
        public string HinterbliebenenRenteArt { get; set; }
        /// <summary>
        /// Held apart from Beitragszahlungsdauer; both are serialized as given and nothing here
        /// reconciles them.
        /// </summary>
        [DataMember()]
        public decimal? BeitragDauer { get; set; }
        [DataMember()]
        public string RentenDynamik { get; set; }
        [DataMember()] 
        public string Tarifwerk { get; set; }
        [DataMember()]
        public string RabattKurz { get; set; }
        [DataMember()]
        public string Tarifart { get; set; }
        [DataMember()]
        public string GenerationMitTarif { get; set; }
        [DataMember()]
        public string TarifZusatz { get; set; }
        [DataMember()]
        public string Zulagen { get; set; }
    }
}

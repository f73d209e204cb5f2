/*
 * Applies final adjustments to the product of a BAV offer or application, in two independent
 * branches chosen by Durchfuehrungsweg. For an offer, it may force annual payment, and for
 * pensioners and farmers it drops occupation-based input and the non-main ArbeitskraftAbsicherung
 * elements. For an outsourced application, it clears an attribute and the group company, may
 * switch the commitment type and applies the same pensioner and farmer cleanup. If that
 * application pays non-annually and has a single rider, it also fills the premium-waiver and
 * pension riders and sets their surplus usage.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BavSerienangebotBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BAV;


namespace SYRIVO.Net.BL.BAVSerienangebot
{
    /// <summary>
    /// Klasse zum Ausfüllen und Validieren von BAV-Angeboten und Anträgen
    /// </summary>
    /// <XpTarget>1196345</XpTarget>
    public partial class BT_BAVSerienangebot : BT_BavSerienangebotBasis
    {

        /// <summary>
        /// Die Methode wird grundsätzlich zum Schluss der Fuellung aufgerufen, sodass Änderungen an den Bipro-Datenfelder ggf nachträglich wieder überschrieben werden könnten.
        /// </summary>
        private void AenderungenVorhab()
        {
            // Offer path only; an application is handled by the later block, and only when
            // istAuslagerung is set.
            if (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Angebot)
            {
                SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptVersicherung = this.Produkt.GetHauptVersicherung();
                BT_Person versPerson = this.VersichertePerson;

                // Desired and actual payment mode are both forced to annual unless the user holds
                // at least one of the two extended-limit rights. This path checks
                // this.IstRechtVorhanden, while the application path asks AktuellerBenutzer.
                if (!this.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen) && !this.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
                {
                    this.Produkt.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Jaehrlich_1);
                    this.Produkt.SetZahlweise(BT_ST_Zahlungsweise.Jaehrlich_1);
                }

                // Without a Berufstaetigkeit, none of the occupation-based cleanup below runs.
                if (versPerson.Berufstaetigkeit != null)
                {
					if (versPerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Rentner_5)
                    {
						this.LebenOF.SetAngebotMitBerufseingabe(false, this.VersichertePerson, this.Produkt.GetHauptVersicherung());
                    	// Removes every ArbeitskraftAbsicherung that is not the main insurance, so
                    	// the main insurance stays even if it is of that type.
                    	this.Produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false);
                    }

					else if (versPerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Landwirt)
                    {
						this.LebenOF.SetAngebotMitBerufseingabe(false, this.VersichertePerson, this.Produkt.GetHauptVersicherung());
                        this.Produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false);
                        // Farmers additionally lose the gender-neutral attribute on the main
                        // insurance; pensioners keep it.
                        this.Produkt.GetHauptVersicherung().Produktattribut.RemoveAll(x => x == BT_ST_Produktattribut.Geschlechtsneutral_42);
                    }



                }
            }


            /*2.2.7 - Von Pos. 57 zum guten Schluss. Falls Auslagerung*/

            if (this.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Antrag && this.istAuslagerung)
            {
                // The main insurance is fetched once here and reused below, so the attribute
                // removals and the occupation calls in this block all target the same object.
                SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptVersicherung = this.Produkt.GetHauptVersicherung();
                BT_Person versPerson = this.VersichertePerson;

                //vorher: Pos 54
                hauptVersicherung.Produktattribut.RemoveAll(x => x == BT_ST_Produktattribut.Echo_48);

                //Pos 55
                if(this.Produkt.Versicherungsunternehmen == null)    //jetzt hier, vorher: Pos 56
                {
					// Creates the insurer object on demand so that the following assignment never
					// dereferences null.
					this.Produkt.Versicherungsunternehmen = new BT_Versicherungsunternehmen();
                }
                
                this.Produkt.Versicherungsunternehmen.Konzerngesellschaft = BT_ST_Konzerngesellschaft.Unbekannt;  //vorher: Pos 55



                //Pos 58
                if (versPerson.Berufstaetigkeit != null)
				{
					//vorher: Pos 60
					if (versPerson.Berufstaetigkeit.StellungImBetrieb != BT_ST_StellungImBetrieb.Angestellter && !this.AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
					{
						// For anyone whose position is not Angestellter, the commitment type is
						// set to Leistungszusage, unless the current user has the extended-limits
						// right.
						BT_ZusageArtInfo.FuelleBipro(BT_ZusageArtInfo.Leistungszusage.Schluessel, this.Produkt);
					}


					//Pos 56
					if (versPerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Rentner_5)
                    {
						// This runs before the payment-mode check at the end. For pensioners and
						// farmers the non-main riders are therefore already gone, the count there
						// is zero and that block is skipped.
						this.LebenOF.SetAngebotMitBerufseingabe(false, this.VersichertePerson, hauptVersicherung);
						this.Produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false);
                    }

					else if (versPerson.Berufstaetigkeit.Berufsstatus == BT_ST_Berufsstatus.Landwirt)
                    {
						this.LebenOF.SetAngebotMitBerufseingabe(false, this.VersichertePerson, hauptVersicherung);
                        this.Produkt.Elementarprodukt.RemoveAll(x => x is BT_ArbeitskraftAbsicherung && ((BT_ArbeitskraftAbsicherung)x).IstHauptversicherung == false);
						hauptVersicherung.Produktattribut.RemoveAll(x => x == BT_ST_Produktattribut.Geschlechtsneutral_42);
                    }


                }

                //auch hier, vor Pos 59
                if (hauptVersicherung.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Jaehrlich_1 && this.Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(x => x.IstHauptversicherung == false).Count() == 1)   //vorher: POs 62
                {
                    // Reached only when the desired payment mode is not annual and exactly one
                    // non-main ArbeitskraftAbsicherung exists; with zero, or with two or more,
                    // nothing is filled. FuelleBipro also receives every BUZ variant known to
                    // LebenOF.
                    BT_BUVersicherungsSchutzInfo.FuelleBipro("RenteBeitragsbefreiung", this.Produkt, versPerson, this.LebenOF.AlleBuzAuspraegungen);

                    // Both lookups run after FuelleBipro, so they see the product as that call
                    // left it, with one result per rider kind.
                    BT_ArbeitskraftAbsicherung rentenAPhve = this.Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung==false  && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
                    BT_ArbeitskraftAbsicherung rentenAphv = this.Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung==false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

                    // The premium-waiver rider gets premium offsetting as its surplus usage, and
                    // the pension rider gets accumulation.
                    rentenAPhve.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                    rentenAphv.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
                }





            }





        }
    }
}

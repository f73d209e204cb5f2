/*
 * Collects one fixed set of interest and surplus rates for a contract setup and exposes them as
 * public properties for other calculation code to read. The parameterised constructor reads a
 * two-digit tariff number from the tariff string and runs two separate if/else chains on the works
 * code (werk). The first chain picks the valuation-reserve constants, and the second picks the
 * rate set; in each, the first matching branch wins. Inside most rate branches, presets are
 * written first, and the model letter M, V or R may then overwrite them with values derived by
 * subtracting RechnungsZins or RechnungsZins2 from a total rate. An unknown works code, like the
 * parameterless constructor, ends in BT_UeberschuesseDefault. LaufenderUeberschuss then returns
 * Zues, Zues_E or Zues_AE from whatever the constructor left.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_Ueberschuesse
    {          
        public string             Beginn { get; set; }              //Jahr in dem der UES 1. mal berechnet wird
        public string             Ende { get; set; }                //Jahr in dem der UES letztmalig berechnet wird
        public double             RechnungsZins { get; set; }       //Rechnungszins zur GBerechnung
        public double             RechnungsZins2 { get; set; }      //Rechnungszins zur UESberechnung
        /// <summary>
        /// Running surplus rate. In the model blocks it is mostly GESZINS minus RechnungsZins, e.g.
        /// 2.95 − 0.2 = 2.75 in the NIR branch. LaufenderUeberschuss returns it whenever its
        /// payment flag is true.
        /// </summary>
        public double             Zues { get; set; }
        /// <summary>
        /// Written only in the NIR branch, and BT_UeberschuesseDefault does not reset it, so on
        /// every other path it keeps the 0.0 a new double property starts with. No model block
        /// recomputes it, so M, V and R leave the preset in place.
        /// </summary>
        public double             ZuesAktjahr { get; set; }
        public double             Zues_f { get; set; }
        /// <summary>
        /// LaufenderUeberschuss returns this when the payment flag is false and _abJahr4 is false.
        /// </summary>
        public double             Zues_E { get; set; }
        /// <summary>
        /// Like ZuesAktjahr, it is written only in the NIR branch and is not reset by
        /// BT_UeberschuesseDefault.
        /// </summary>
        public double             ZuesAktjahr_E { get; set; }
        public double             Zues_A { get; set; }
        /// <summary>
        /// LaufenderUeberschuss returns this when the payment flag is false and _abJahr4 is true.
        /// In several tg model-M blocks it is GESZINS − 0.75 − RechnungsZins, e.g. 1.75 − 0.75 −
        /// 0.9 = 0.1.
        /// </summary>
        public double             Zues_AE { get; set; }
        /// <summary>
        /// Both constructors create this as a two-element array, and the code only ever writes
        /// indices 0 and 1. The setter is public, so assigning a shorter array would make
        /// BT_UeberschuesseDefault and the branches that write index 1 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public double[]           Rues_Btrg { get; set; }
        public double             Rues_f { get; set; }
        public double             Rues_Sum { get; set; }
        /// <summary>
        /// Same two-slot rule as Rues_Btrg. Outside BT_UeberschuesseDefault only the N/NCR/NV
        /// branch fills it, for tariffs 23 and 33 and its final else.
        /// </summary>
        public double[]           Rues_A_Btrg { get; set; }
        public double             Rues_A_Sum { get; set; }
        public double             Ris_UEB { get; set; }
        public double             KUES { get; set; }
        public double             SBUES { get; set; }
        public double             VBUES { get; set; }
        public double             BSUES { get; set; }
        public double             BSUES_E { get; set; }
        public double             VAUES { get; set; }
        public double             VAUES_R { get; set; }
        /// <summary>
        /// Either a preset or derived as VAUES_R − RechnungsZins2. For example, 2.85 − 0.9 = 1.95,
        /// which equals the preset that many branches write first.
        /// </summary>
        public double             UES_R { get; set; }
        public double             BRUES { get; set; }
        /// <summary>
        /// Derived as VAUES − VAUES_R and can be negative. With VAUES 2.75 and VAUES_R 2.85 it is
        /// −0.1. Branches without a matching model block leave it at 0.0.
        /// </summary>
        public double             Teil_BRUES { get; set; }
        public double             KUES_f { get; set; }
        public double             KUES_f_s { get; set; }
        public double             sr { get; set; }
        /// <summary>
        /// Written only in the NBF and NF branches: 100.0 for the listed tariffs, 0.0 for the NPKFR
        /// case. It is a separate value from m_er, which is the value behind ErlebensRisikobeitrag,
        /// and BT_UeberschuesseDefault does not reset it.
        /// </summary>
        public double             er { get; set; }
        private double            m_sr;                             //Rueckstellungsbeitrag
        private double            m_er;                             //Erlebensrisikobeitrag
        /// <summary>
        /// Set once by the first if/else chain of the parameterised constructor from the works code
        /// and tariff. It is read only through Bewertungsreserve.
        /// </summary>
        private double            bwr;                              //alter BevRechner
        /// <summary>
        /// Chosen in the same branch as bwr and q_Nenner, so the three values always change
        /// together. Read through XFaktor.
        /// </summary>
        private double            x_Faktor;
        /// <summary>
        /// Set together with bwr and x_Faktor. Read through QNenner.
        /// </summary>
        private double            q_Nenner;
        /// <summary>
        /// Total rate from which most model blocks derive the Zues fields. Model V sets it to
        /// RechnungsZins or RechnungsZins2 times 1.67 rounded to two places, and model R copies the
        /// passed _gesamtZins.
        /// </summary>
        public double             GESZINS { get; set; }
        /// <summary>
        /// Set in only some branches and not reset by BT_UeberschuesseDefault. Where no branch
        /// writes it, it stays 0.0 from property initialisation.
        /// </summary>
        public double             GESZINS_E { get; set; }
        /// <summary>
        /// Outside BT_UeberschuesseDefault it is written only in the NIR branch. It is preset to
        /// 2.75, and model M sets it to _gesamtZins − RechnungsZins.
        /// </summary>
        public double             Zues_Cap { get; set; }
        public double             ZUES_L { get; set; }
        /// <summary>
        /// Written only in the NBF and NF branches, and only as a fixed preset; no model block
        /// derives it.
        /// </summary>
        public double             ZUES_IR { get; set; }
        /// <summary>
        /// Like KUES_AG and KUES_R, it is set only to 3.0 where a branch sets it, otherwise it
        /// stays 0.0.
        /// </summary>
        public double             KUES_G { get; set; }
        public double             KUES_AG { get; set; }
        public double             KUES_R { get; set; }
        public string             BWR_Jahr { get; set; }            //Stelle zu der der BWR in die UES-Berechnung aufgenommen wird
        /// <summary>
        /// Set to a fixed date string together with BWR_Jahr before the rate chain runs. Both
        /// strings are emptied again when the works code falls through to BT_UeberschuesseDefault.
        /// </summary>
        public string             BWR_Datum { get; set; }

        /// <summary>
        /// Read-only view of m_sr. There is no setter, so its value can only come from inside this
        /// class.
        /// </summary>
        public double AusgabeRueck
        {
            get { return this.m_sr; }
        }
        /// <summary>
        /// Read-only view of m_er. This is not the public er property that the NBF and NF branches
        /// write.
        /// </summary>
        public double ErlebensRisikobeitrag
        {
            get { return this.m_er; }
        }

        /// <summary>
        /// Exposes bwr as chosen by the first branch chain of the parameterised constructor, or 0.0
        /// after BT_UeberschuesseDefault.
        /// </summary>
        public double Bewertungsreserve
        {
            get { return this.bwr; }
        }
        /// <summary>
        /// Exposes x_Faktor. It is 0.0 for works code NZR, for unknown works codes, and after the
        /// parameterless constructor.
        /// </summary>
        public double XFaktor
        {
            get { return this.x_Faktor; }
        }
        /// <summary>
        /// Exposes q_Nenner, chosen in the same branch as bwr and x_Faktor.
        /// </summary>
        public double QNenner
        {
            get { return this.q_Nenner; }
        }

        /// <summary>
        /// Gives an object with both two-slot arrays allocated, every rate that
        /// BT_UeberschuesseDefault covers at 0.0, and empty strings for Beginn, Ende, BWR_Jahr and
        /// BWR_Datum.
        /// </summary>
        public BT_Ueberschuesse()
        {
            this.BT_UeberschuesseDefault();
        }
        /// <summary>
        /// Allocates the two arrays only when they are null. From the parameterless constructor
        /// they are new; on the fallback path of the other constructor the arrays created at its
        /// start are reused and zeroed. It does not touch GESZINS_E, ZuesAktjahr, ZuesAktjahr_E, sr
        /// or er. On the fallback it also overwrites the bwr, x_Faktor and q_Nenner values and the
        /// BWR strings that the constructor had already set.
        /// </summary>
        private void BT_UeberschuesseDefault()
        {
            // Writing indices 0 and 1 below needs a two-slot array here. A caller-supplied array
            // of length 2 or more would be kept, not replaced.
            if (this.Rues_Btrg == null)    this.Rues_Btrg    = new double[2];
            if (this.Rues_A_Btrg == null)  this.Rues_A_Btrg  = new double[2];

            this.Beginn = "";
            this.Ende                   = "";                 
            this.RechnungsZins          = 0.0;       
            this.RechnungsZins2         = 0.0;       
            this.Zues                   = 0.0;               
            this.Zues_f                 = 0.0;               
            this.Zues_E                 = 0.0;               
            this.Zues_A                 = 0.0;               
            this.Zues_AE                = 0.0;
            this.ZUES_L                 = 0.0;
            this.ZUES_IR                = 0.0;
            this.Rues_Btrg[0]           = 0.0;          
            this.Rues_Btrg[1]           = 0.0;          
            this.Rues_Sum               = 0.0;              
            this.Rues_f                 = 0.0;               
            this.Rues_A_Btrg[0]         = 0.0;        
            this.Rues_A_Btrg[1]         = 0.0;        
            this.Rues_A_Sum             = 0.0;            
            this.Ris_UEB                = 0.0;               
            this.KUES                   = 0.0;                
            this.SBUES                  = 0.0;               
            this.VBUES                  = 0.0;               
            this.BSUES                  = 0.0;               
            this.BSUES_E                = 0.0;               
            this.VAUES                  = 0.0;               
            this.VAUES_R                = 0.0;             
            this.UES_R                  = 0.0;               
            this.BRUES                  = 0.0;               
            this.Teil_BRUES             = 0.0;            
            this.KUES_f                 = 0.0;               
            this.KUES_f_s               = 0.0;            
            this.m_sr                   = 0.0;               
            this.m_er                   = 0.0;               
            this.bwr                    = 0.0;                
            this.x_Faktor               = 0.0;            
            this.q_Nenner               = 0.0;            
            this.KUES_G                 = 0.0;              
            this.KUES_AG                = 0.0;             
            this.KUES_R                 = 0.0;              
            this.GESZINS                = 0.0;             
            this.Zues_Cap               = 0.0;            
            this.BWR_Jahr               = ""; 
            this.BWR_Datum              = ""; 
        }
       
        /// <summary>
        /// Picks the whole rate set from the parameters in two passes: first the valuation-reserve
        /// constants, then the rate branches. _werk and _tarif must not be null, because .Length
        /// and .Contains are called on them directly; _rabatt is read only for tariff 7 in the
        /// NR/NPFR branch. Beginn is set in most branches, but Ende stays null unless the works
        /// code falls through to BT_UeberschuesseDefault. A model letter other than M, V or R keeps
        /// every branch's presets.
        /// </summary>
        public BT_Ueberschuesse(
                                string      _werk,
                                string      _tarif,
                                string      _rabatt,
                                int         _zahlweise,
                                int         _intTar,
                                int         _generation,
                                char        _modell,          // M=marktübliches   V=variables   R=vorgegebener Gesamtzins
                                double      _gesamtZins,      // Produktgesamtzins (bilanz+bewReserve)
                                double      _rechZins,        // tatsächlch verwendeter Rechnungszins
                                int         _gruppe,
	                            bool        _gruppePlusJN
			                   )
        {
            // Allocated before any branch runs, because many branches write Rues_Btrg[0] and [1]
            // directly and would otherwise hit a null array.
            this.Rues_Btrg    = new double[2];
            this.Rues_A_Btrg  = new double[2];

            int sex = 0;
            if (_tarif.Length > 1)
            {
                int i = 0;
                int.TryParse(_intTar + (_tarif.Substring(0, 2)), out i);
                sex = i;
            }
            // Only the first two characters count, parsed with TryParse. "14AB" gives 14, "08X"
            // gives 8, and "V1" or a one-character string leaves tarif at 0, which then matches
            // none of the tariff tests below.
            int tarif = 0;
            if (_tarif.Length > 1)
            {
                int i = 0;
                int.TryParse((_tarif.Substring(0, 2)), out i);
                tarif = i;
            }
            bool tgJN = false;                  //TG Tarif für Tochtergesellschaft
            bool hJN  = false;                  //reduzierter Gesamtzins für HöherRentner
            bool vmJN = false;                  //reduzierter Gesamtzins für VorsorgeMotor

			// The "V" may be anywhere in the tariff string. vmJN is read in the NR/NPFR and NF
			// branches, while the NIR branch tests _tarif.Contains("V") itself.
			if (_tarif.Contains("V"))   vmJN        = true;             
              
            // Assigned before the rate chain, so every recognised works code keeps these two fixed
            // strings. Only the final fallback empties them.
            BWR_Jahr   = "31.12.2016";                   //Stelle zu der der BWR in die UES-Berechnung aufgenommen wird
            BWR_Datum  = "31.01.2017";                   //Stelle zu der der BWR in die UES-Berechnung aufgenommen wird

			// First chain, valuation-reserve constants only; the first match wins and the tariff
			// test comes after the werk tests. For example, "NBF" contains "NB" and "NPKFR"
			// contains "NPK", so both take a works-code group, and tariff 61 or 68 counts only for
			// codes that matched none of the werk tests. "K" matches nothing and takes the final
			// else.
			if (_werk=="NZR")
			{
				//alter BevRechner
				this.bwr	     = 0.0;	
				this.x_Faktor    = 0.0;
				this.q_Nenner    = 0.0;
			}
			else if (_werk=="KB" || _werk.Contains("NB") || _werk.Contains("BSBU"))
			{
                //alter BevRechner
				this.bwr	     = 719380.0;	
				this.x_Faktor    = 34.16;
				this.q_Nenner    = 514346450.53;
			}
            else if (_werk.Contains("NPK"))
            {
                //alter BevRechner
				this.bwr	     = 11849601.0;	
				this.x_Faktor    = 41.41;
				this.q_Nenner    = 2203397758.52;
            }
            else if (tarif== 61 || tarif== 68)
            {   
                //alter BevRechner
				this.bwr	     = 170818999.0;	
				this.x_Faktor    = 44.66;
				this.q_Nenner    = 7955590075.15;
            }
            else
            {
                //alter BevRechner 
				this.bwr	     = 524865446.0;	
				this.x_Faktor    = 28.64;
				this.q_Nenner    = 63292510082.89;
            }

			// Second chain, the rate set; again the first match wins. Because substring tests are
			// mixed with exact matches, order decides. "NRB" contains "NR" and lands in the
			// NR/NPFR branch. "NPFFR" contains neither "NPFR" nor "NR" and reaches the NF branch.
			// "NB" and "NBP" are caught by exact tests before "NBF" is checked.
			if (_werk.Contains("NIR"))
			{
                // Sondertarif für Tochtergesellschaft
				if (_zahlweise==0)	tgJN=true;			

			    // Two different rates are used in this branch. RechnungsZins 0.2 is subtracted
			    // from GESZINS to get the Zues fields, and RechnungsZins2 0.9 is subtracted from
			    // VAUES_R to get UES_R.
			    this.RechnungsZins   = 0.2;
			    this.RechnungsZins2  = 0.9;

                this.Beginn         = "2017";


                if (tgJN)
                {
                    // TG-Studenten (tarif 8) und Vorsorgemotor (tarif V) erhalten anderen Zins.
                    if (tarif == 8 || _tarif.Contains("V"))
                    {
                        GESZINS   = 2.25;
                        GESZINS_E = 2.25;        
					    
                        Zues       = 2.05;
                        ZuesAktjahr = 2.05;
                        Zues_f     = 2.05;                 // Zues beim Fondssparen,
                        Zues_E     = 2.05;
                        ZuesAktjahr_E = 2.05;
                        Zues_A     = 2.05;
                    }
                    else
                    {
                        // TG-Tarif ohne Studenten oder Vorsorgemotor
                        GESZINS   = 1.35;
                        GESZINS_E = 1.35;   
					    
                        Zues       = 1.15;
                        ZuesAktjahr   = 1.15;
                        Zues_f     = 1.15;                 // Zues beim Fondssparen,
                        Zues_E     = 1.15;
                        ZuesAktjahr_E = 1.15;
                        Zues_A     = 1.15;
                    }
                }
                else      
                {
                    // Non-tg presets. GESZINS_E is not written on this path.
                    GESZINS     = 2.95;
                    Zues        = 2.75;
                    ZuesAktjahr = 2.75;
                    Zues_f      = 2.75;                 // Zues beim Fondssparen,
                    Zues_E      = 2.75;
                    ZuesAktjahr_E = 2.75;
                    Zues_A      = 2.75;
                }

                // These presets hold for every NIR case; the model blocks below may replace VAUES,
                // Zues_Cap and UES_R.
                VAUES       = 2.75;                 

		        Zues_Cap    = 2.75;

		        SBUES     = 20.0;                 // Schlussüberschuss

                VAUES_R     = 2.85;
		        UES_R       = 1.95;                 // UES auf RZ2
		        BRUES       = 1.33;                 // BWR-Anteil auf RZ2

                // Model M writes back the same GESZINS the presets chose, so Zues comes out equal
                // to the preset. For example, 2.95 − 0.2 = 2.75, and for tg 1.35 − 0.2 = 1.15.
                // ZuesAktjahr and ZuesAktjahr_E are not recomputed.
                if (_modell == 'M')
                {
                    if(tgJN)  {  if(tarif == 8 || _tarif.Contains("V"))  
					   {GESZINS = 2.25;GESZINS_E = 2.25;}
                        else                          {GESZINS = 1.35;GESZINS_E = 1.35;}
				    }
				    else      {             GESZINS = 2.95;      }
                    VAUES       = 2.75;

                    this.Zues     =GESZINS - RechnungsZins;
                    this.Zues_f   =GESZINS - RechnungsZins;
                    this.ZUES_L   =GESZINS - RechnungsZins;

                    this.Zues_E   =GESZINS - RechnungsZins;
                    this.Zues_A   =GESZINS - RechnungsZins;

                    // This is the one place in the branch that uses the passed _gesamtZins instead
                    // of GESZINS. With _gesamtZins 3.0 it gives 3.0 − 0.2 = 2.8.
                    this.Zues_Cap =_gesamtZins - RechnungsZins;     // Evolvente

                    // With VAUES 2.75 and VAUES_R 2.85 this gives Teil_BRUES −0.1 and UES_R 2.85 −
                    // 0.9 = 1.95.
                    Teil_BRUES  = VAUES -  VAUES_R;
                    UES_R       = VAUES_R -RechnungsZins2;

                }
                else if (_modell == 'V')  				
                {

                    // With RechnungsZins2 0.9 the product 1.503 rounds to 1.5. Each Zues field
                    // then becomes about 1.5 − 0.2 = 1.3, and Zues_Cap the same.
                    GESZINS      = Math.Round (RechnungsZins2 * 1.67,2);                  // z.Bsp. 0.9*1.67 =1,51 ;  0.25*1.67 = 0.41 
                    VAUES        = Math.Round (RechnungsZins2 * 1.67,2);

                    this.Zues     =GESZINS - RechnungsZins;
                    this.Zues_f   =GESZINS - RechnungsZins;
                    this.Zues_E   =GESZINS - RechnungsZins;
                    this.Zues_A   =GESZINS - RechnungsZins;
                    this.Zues_Cap =GESZINS - RechnungsZins;       // Evolvente


                    Teil_BRUES  = VAUES -  VAUES_R;
                    UES_R       = VAUES_R -RechnungsZins2;
                }
                else if (_modell== 'R')
                {
                    // Model R takes the passed total rate as both GESZINS and VAUES. With
                    // _gesamtZins 2.5 every Zues field becomes 2.3.
                    GESZINS      = _gesamtZins;        //gleich
                    VAUES        = _gesamtZins;        //gleich

                    this.Zues     =GESZINS - RechnungsZins;
                    this.Zues_f   =GESZINS - RechnungsZins;
                    this.Zues_E   =GESZINS - RechnungsZins;
                    this.Zues_A   =GESZINS - RechnungsZins;

                    this.Zues_Cap =GESZINS - RechnungsZins;       // Evolvente

                    Teil_BRUES  = VAUES -  VAUES_R;     
                    UES_R       = VAUES_R -RechnungsZins2; 
                }
            }
			else if (_werk=="NP" || _werk=="NBP")
			{
                this.RechnungsZins   = 0.9;
                this.RechnungsZins2  = 0.9;

                this.Beginn         = "2017";

				GESZINS      = 2.75;
				GESZINS_E    = 2.75;


				Zues        = 1.85;
				Zues_f      = 1.85;
				Zues_E      = 1.85;
				
				Rues_f      = 1.85;
				VAUES       = 2.75;
				UES_R       = 1.95;		// UES auf RZ2
				// The yearly bonus amounts are 10.0 in both slots here, compared with 25.0 in most
				// other branches that fill the array.
				Rues_Btrg[0]= 10.0;		// Bonifikation als Schlussüberschuss jährliche Beträge
				Rues_Btrg[1]= 10.0;		// Bonifikation als Schlussüberschuss jährliche Beträge
				SBUES     = 20.0;		// Schlussüberschuss

				if (_modell == 'M')      
				{
 	                GESZINS        = 2.75;
					VAUES          = 2.75;
				}
			}
			else if (_werk=="K"  || _werk=="KB")
			{
                this.Beginn         = "2017";


                SBUES        = 20.0;

	            // This branch uses 0.25 as RechnungsZins, so model M gives KB 1.75 − 0.25 = 1.5
	            // and K 1.0 − 0.25 = 0.75, the same as the presets. Model M does raise KB's VAUES
	            // from 1.75 to 2.75.
	            RechnungsZins   = 0.25;
                RechnungsZins2  = 0.9;  
		        {
                    if(_werk=="KB")
                    {
                        GESZINS	     = 1.75;
                        GESZINS_E    = 1.75;
                        VAUES		 = 1.75;

                        Zues		 = 1.5;
                        Zues_f		 = 1.5;
                        Zues_E		 = 1.5;
                   }
			        else
			        {
                        GESZINS	     = 1.0;	
     	                VAUES		 = 2.75;

                        Zues		 = 0.75;
                        Zues_f		 = 0.75;
                        Zues_E		 = 0.75;
			        }

		        }
                if (_modell == 'M')      
                {
			        if(_werk=="KB")
					{
                        GESZINS          = 1.75;
                        VAUES            = 2.75;
                    }
                    else
					{
                        GESZINS          = 1.0;
                        VAUES            = 2.75;
					}

					Zues = GESZINS - RechnungsZins;
                }
                else if (_modell == 'V')  				
                {
                    // This branch's V model uses RechnungsZins, not RechnungsZins2. Only Zues is
                    // recomputed; Zues_f and Zues_E keep their presets.
                    GESZINS          = Math.Round (RechnungsZins * 1.67,2);                  // z.Bsp. 0.9*1.67 =1,51 ;  0.25*1.67 = 0.41 
                    VAUES        = Math.Round (RechnungsZins * 1.67,2);

					Zues = GESZINS - RechnungsZins;
                }
	        }
			else if (_werk.Contains("NES"))
			{
                this.RechnungsZins   = 0.9;
                this.RechnungsZins2  = 0.9;
                this.Beginn         = "2017";

				GESZINS      = 2.75;
				VAUES       = 2.75;
            			
				Zues_f      = 1.85;
				Zues        = 25.0; 
                if (_modell == 'M')      
				{
 	                GESZINS                     = 2.75;
					VAUES                       = 2.75;

					Zues_f = GESZINS - RechnungsZins;
				}
			}
			else if (_werk.Contains("IBU"))
			{
                this.RechnungsZins   = 0.9;
                this.RechnungsZins2  = 0.9;
                this.Beginn         = "2017";

				GESZINS         = 2.75;
				VAUES          = 2.75;
			    UES_R       	= 0.9;			//	UES auf RZ2
              	
			    // The yearly bonus amounts and Rues_f are 32.0 in this branch.
			    Rues_Btrg[0]	= 32.00;		//	Bonifikation als Schlussüberschuss jährliche Beträge
			    Rues_Btrg[1]	= 32.00;		//	Bonifikation als Schlussüberschuss jährliche Beträge
                
			    Rues_f			= 32.00;

				ZUES_L          = 1.95;

				Zues		    = 1.85;
				Zues_f		    = 1.85;


				if (_modell == 'M')      
				{
 	                GESZINS        = 2.75;
                    VAUES          = 2.75;
                    
					Zues      = VAUES - RechnungsZins2;
					Zues_f    = VAUES - RechnungsZins2;
				}
            }
			else if (_werk.Contains("SBU") ||_werk.Contains("SGU"))
			{
                this.RechnungsZins   = 0.9;
                this.RechnungsZins2  = 0.9;
                this.Beginn         = "2017";

				if(_werk.Contains("BSBU"))
				{
			        GESZINS             = 1.75;
                    VAUES              = 1.75;
			        Zues_f 			    = 0.85;
				    UES_R       	    = 0.85;
				    ZUES_L			    = 0.95;
				}
				else
				{
			        GESZINS             = 2.75;
                    VAUES              = 2.75;
			        Zues_f 			    = 1.85;
				    UES_R       	    = 1.85;
				    ZUES_L			    = 1.95;
				}


			    if		(_werk.Contains("SGU"))
			    {
                
				    // For SGU, Zues and VBUES are fixed values, and ZUES_L is lowered from the
				    // 1.95 written just above to 1.85.
				    Zues			    = 30.0;
                    VBUES             = 43.0;
				    ZUES_L			    = 1.85;

			    }
			    else if (_werk.Contains("BSBU"))
			    {
				    Zues			    = 32.0;
				    VBUES             = 47.0;
			    }
			    else
			    {
				    Zues			    = 32.0;
				    VBUES             = 47.0;
			    }

				if (_modell == 'M')      
				{
                    if(_werk.Contains("BSBU"))
                    {
                        GESZINS          = 1.75;
                        VAUES          = 1.75;
                    }
                    else
                    {
                            GESZINS          = 2.75;		// s.Tabellen Bav
                            VAUES          = 2.75;		// s.Tabellen Bav
                    }
					// Only Zues_f is derived in model M: 1.75 − 0.9 = 0.85 for BSBU and 2.75 − 0.9
					// = 1.85 otherwise, which matches the presets.
					Zues_f      = VAUES -  RechnungsZins2;
				}
			}
			else if (_werk=="NB")
			{

				// Only tariffs 1 and 2 are filled. Any other tariff with werk "NB" sets nothing in
				// this chain, so the rates stay 0.0 and Beginn and Ende stay null, since this path
				// does not run BT_UeberschuesseDefault.
				if(tarif == 1 || tarif== 2 )																	
				{			
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					GESZINS          = 1.75;
                    VAUES          = 1.75;
					Zues			    = 20.0;
					Zues_f 			= 0.85;
				    Zues_E 			= 0.85;
				    VBUES             = 25.0;

					if (_modell == 'M')      
					{
 	                    GESZINS          = 1.75;
                        VAUES          = 1.75;
						// 1.75 − 0.9 = 0.85, the same as the presets for Zues_f and Zues_E.
						Zues_f      = VAUES -  RechnungsZins;
						Zues_E      = VAUES -  RechnungsZins;
					}
				}			
			}
			else if (_werk=="N" || _werk=="NCR" || _werk=="NV")		
			{

				// The tg flag is limited to these tariffs paid with payment mode 0. Only the
				// tariff 23/33 block and the final else read it.
				if (
					tarif== 4  || tarif== 5  ||
					tarif== 10 || tarif== 23||  tarif== 33
				)  
				{   
					if(_zahlweise==0)	tgJN=true;	
				}
				// Tariffs 1, 2, 11 and 12 share one rate set. Zues is a fixed 20.0, and model M
				// derives only Zues_f and Zues_E, both 1.85.
				if (
					tarif== 1  || tarif== 2 ||
					tarif== 11 || tarif== 12
				)  
				{   
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					GESZINS =         2.75;
                    VAUES =         2.75;
					Zues			    = 20.0;
					Zues_f =         1.85;
					Zues_E =         1.85;
					VBUES             = 25.0;

					if (_modell == 'M')      
					{
 	                    GESZINS        = 2.75;
                        VAUES          = 2.75;
						Zues_f      = GESZINS -  RechnungsZins;
						Zues_E      = GESZINS -  RechnungsZins;
					}
				}		
				else if	(tarif == 14)
			    {

                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

				    GESZINS               = 2.75;
                    VAUES               = 2.75;
					Rues_Btrg[0]		    = 5.0;	    // Bonifikation als Schlussüberschuss jährliche Beträge
					Rues_Btrg[1]		    = 5.0;		// Bonifikation als Schlussüberschuss jährliche Beträge
					Rues_Sum			    = 0.4;
					Zues			    = 1.85;
				    Zues_f 			    = 1.85;
				    SBUES				= 22.0;
					BSUES			    = 1.85;
                
					// 2.75 − 0.9 = 1.85 for Zues, Zues_f and ZUES_L, and the same for BSUES from
					// VAUES. These match the presets.
					if (_modell == 'M')      
					{
 	                    GESZINS        = 2.75;
                        VAUES          = 2.75;
                        Zues     = GESZINS - RechnungsZins;
                        Zues_f   = GESZINS - RechnungsZins;
                        ZUES_L   = GESZINS - RechnungsZins;
						BSUES    = VAUES - RechnungsZins;
					}
                    else if (_modell == 'V')  				
                    {
                        // 0.9 × 1.67 = 1.503, rounded to 1.5, so every derived field becomes about
                        // 0.6.
                        GESZINS    = Math.Round (RechnungsZins * 1.67,2);                  // z.Bsp. 0.9*1.67 =1,51 ;  0.25*1.67 = 0.41 
                        VAUES      = Math.Round (RechnungsZins * 1.67,2);
                        Zues       = GESZINS - RechnungsZins;
                        Zues_f     = GESZINS - RechnungsZins;
                        ZUES_L     = GESZINS - RechnungsZins;
					    BSUES      = VAUES - RechnungsZins;
                    }
					else if (_modell== 'R')
					{
						GESZINS			= _gesamtZins;//gleich
						VAUES			= _gesamtZins;//gleich
						Zues			= GESZINS - RechnungsZins;			
						Zues_f			= GESZINS - RechnungsZins;
						ZUES_L			= GESZINS - RechnungsZins;	
						BSUES			= VAUES - RechnungsZins;
					}
				}		
				else if (
					tarif == 23 ||
					tarif == 33
				) 
				{   
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";
      
					VAUES          = 2.75;
					// tg cases of tariffs 23 and 33 get a lower GESZINS of 1.35 and lower
					// end-phase rates of 0.45, while the running rates stay at 1.85.
					if (tgJN)
					{
						GESZINS =     1.35;
						Zues_E		    =     0.45;
						Zues_AE		    =     0.45;
						Zues			    =     1.85;
						Zues_f 			=     1.85;
						Zues_A 			=     1.85;
					}
					else
						{
						GESZINS =       2.75;
						Zues			    = 1.85;
						Zues_f = 1.85;
						Zues_A = 1.85;		//	altakquirierte 

					}
					Rues_Btrg[0]		    =      25.0;		//	Bonifikation als Schlussüberschuss jährliche Beträge
					Rues_Btrg[1]		    =      25.0;			  
					Rues_Sum			    =      1.0;

					Rues_A_Btrg[0]		    =      25.0;		//	Bonifikation als Schlussüberschuss jährliche Beträge
					Rues_A_Btrg[1]		    =      25.0;			  
					Rues_A_Sum			    =      1.0;
					SBUES =         22.0;
					BSUES			    =       1.85;
					BSUES_E			    =       1.85;
                
				
					// With tg, GESZINS is 1.35, so Zues_E and Zues_AE become 0.45, and Zues,
					// Zues_f and Zues_A become 1.35 + 1.0 − 0.9 = 1.45. Without tg every Zues
					// field is 2.75 − 0.9 = 1.85.
					if (_modell == 'M')      
					{
 	                    VAUES        = 2.75;

						if (tgJN)
						{
							GESZINS        = 1.35;
						}
						else
						{
							GESZINS        = 2.75;
						}

						Zues_E			    = GESZINS - RechnungsZins;
						if(tgJN)
						{
							Zues_AE		    = GESZINS - RechnungsZins;
							Zues        = GESZINS + 1.0 - RechnungsZins;
							Zues_f      = GESZINS + 1.0 - RechnungsZins;
							Zues_A      = GESZINS + 1.0 - RechnungsZins;    // altakquirierte
						}
						else
						{
							Zues        = GESZINS - RechnungsZins;
							Zues_f      = GESZINS - RechnungsZins;
							Zues_A      = GESZINS - RechnungsZins;         // altakquirierte
						}

						BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
						BSUES_E = VAUES - RechnungsZins;   					//	der gesamte Gewinnanteil je Lebensphase
					}
                    else if (_modell == 'V')  				
                    {
                        // Model V does not recompute Zues_E or Zues_AE, so they keep the presets
                        // chosen by the tg test above.
                        GESZINS        = Math.Round (RechnungsZins * 1.67,2);					// z.Bsp. 0.9*1.67 =1,51 ;  0.25*1.67 = 0.41 
                        VAUES          = Math.Round (RechnungsZins * 1.67,2);
                        Zues = GESZINS - RechnungsZins;
                        Zues_f =GESZINS - RechnungsZins;
                        Zues_A =GESZINS - RechnungsZins;
					    BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
					    BSUES_E = VAUES - RechnungsZins;   					//	der gesamte Gewinnanteil je Lebensphase

                    }
					else if (_modell== 'R')
					{
						GESZINS    = _gesamtZins;        //gleich
						VAUES      = _gesamtZins;        //gleich
						Zues = GESZINS - RechnungsZins;
						Zues_f =GESZINS - RechnungsZins;
						Zues_A =GESZINS - RechnungsZins;
						BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
						BSUES_E = VAUES - RechnungsZins;   					//	der gesamte Gewinnanteil je Lebensphase
					}
				}		
				else 
				{   
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					VAUES          = 2.75;
					// tg presets for the remaining N tariffs: GESZINS 1.75, GESZINS_E 1.0, Zues_E
					// 0.1 and Zues_AE 0.85.
					if (tgJN)
						{					
							GESZINS      =      1.75;
							GESZINS_E    =      1.0;
							Zues_E 	     =      0.1;
							Zues_AE 	 =      0.85;
							Zues		    =      1.85;
							Zues_f      =      1.85;
							Zues_A      =      1.85;
						}
					else
						{
						GESZINS =        2.75;
						Zues			    =        1.85;
						Zues_f =        1.85;
						Zues_E =        1.85;
						Zues_A =        1.85;		//			altakquirierte 
						Zues_AE =        1.85;
						}
					Rues_Btrg[0]		    =        25.0;		//	Bonifikation als Schlussüberschuss jährliche Beträge
					Rues_Btrg[1]		    =        25.0;			//	Bonifikation als Schlussüberschuss jährliche Beträge
					Rues_Sum			    =        1.0;

					Rues_A_Btrg[0]		    =        25.0;		//	Bonifikation als Schlussüberschuss jährliche Beträge
					Rues_A_Btrg[1]		    =        25.0;			//	Bonifikation als Schlussüberschuss jährliche Beträge
					Rues_A_Sum			    =        1.0;

					SBUES =           22.0;
					// Only tariff 5 with werk exactly "N" skips VBUES, which then stays 0.0. The
					// same tariff under "NCR" or "NV" gets 10.0.
					if((tarif == 5 && _werk == "N"))
                    {}     // Terminversicherung
				    else 	
					{
						VBUES             =      10.0;		//	Verwaltung Ablauf
					}
					BSUES			    =        1.85;
					BSUES_E			    =        1.85;
					VAUES_R			    =        2.85;		//	UES auf RZ2
					UES_R			    =        1.95;		// 	UES auf RZ2
					BRUES				    =        1.33;		//	BWR-Anteil auf RZ2



					// With tg, GESZINS is 1.75. Zues_E becomes 1.75 − 0.9 = 0.85, Zues_AE becomes
					// 1.75 − 0.75 − 0.9 = 0.1, and Zues, Zues_f and Zues_A become 1.75 + 1.0 − 0.9
					// = 1.85.
					if (_modell == 'M')      
					{
 	                    VAUES      = 2.75;
						
						if (tgJN)
						{
							GESZINS        = 1.75;
							GESZINS_E      = 1.0;
						}
						else
						{
							GESZINS        = 2.75;
						}
						Zues_E			    = GESZINS -  RechnungsZins;
						if (tgJN)
						{
							Zues_AE		    = GESZINS - 0.75 - RechnungsZins;
							Zues        = GESZINS + 1.0  - RechnungsZins;
							Zues_f      = GESZINS + 1.0  - RechnungsZins;
							Zues_A      = GESZINS + 1.0  - RechnungsZins;
						}
						else
						{
							Zues_AE        = GESZINS - RechnungsZins;
							Zues        = GESZINS - RechnungsZins;
							Zues_f      = GESZINS - RechnungsZins;
							Zues_A      = GESZINS - RechnungsZins;	
						}
						BSUES          = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
						BSUES_E        = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase

						// −0.1 and 1.95 with the values set above.
						Teil_BRUES             = VAUES -  VAUES_R;
						UES_R           = VAUES_R -RechnungsZins2;
					}
                    else if (_modell == 'V')  				
                    {
                        GESZINS        = Math.Round (RechnungsZins * 1.67,2);					// z.Bsp. 0.9*1.67 =1,51 ;  0.25*1.67 = 0.41 
                        VAUES          = Math.Round (RechnungsZins * 1.67,2);
						Zues = GESZINS - RechnungsZins;
						Zues_f =GESZINS - RechnungsZins;
						Zues_E =GESZINS - RechnungsZins;
						Zues_A =GESZINS - RechnungsZins;
						Zues_AE =GESZINS - RechnungsZins;
						BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
						BSUES_E = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase

						Teil_BRUES             = VAUES -  VAUES_R;
						UES_R           = VAUES_R -RechnungsZins2;
                    }
					else if (_modell== 'R')
					{
						GESZINS = _gesamtZins;//gleich
						VAUES = _gesamtZins; //gleich
						Zues = GESZINS - RechnungsZins;
						Zues_f =GESZINS - RechnungsZins;
						Zues_E =GESZINS - RechnungsZins;
						Zues_A =GESZINS - RechnungsZins;
						Zues_AE =GESZINS - RechnungsZins;
						BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
						BSUES_E = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase

						Teil_BRUES             = VAUES -  VAUES_R;
						UES_R           = VAUES_R -RechnungsZins2;
					}
				}



			}
			else if (_werk.Contains("NPKR"))
			{
                this.RechnungsZins  = 0.9;
                this.RechnungsZins2 = 0.9;
                this.Beginn        = "2017";

				VAUES = 0.9;
				GESZINS = 0.9;

                Zues           = 0.0;
				Zues_f         = 0.0;
				Zues_E         = 0.0;
				Zues_A         = 0.0;		//	altakquirierte
				Zues_AE        = 0.0;
				BSUES          = 0.0;
				BSUES_E        = 0.0;
				SBUES          = 20.0;
				VAUES_R        = 0.9;		//	UES auf RZ2
				UES_R          = 0.0;		//	UES auf RZ2
				BRUES          = 0.0;		//	BWR-Anteil auf RZ2
				KUES_R         = 3.0;		// normaler Tarif

				if (_modell == 'M')      
				{
 	                GESZINS        = 0.9;
					VAUES          = 0.9;
					Zues = GESZINS - RechnungsZins;
					Zues_f =GESZINS - RechnungsZins;
                    ZUES_L=GESZINS - RechnungsZins;
					Zues_E =GESZINS - RechnungsZins;
					Zues_A =GESZINS - RechnungsZins;
					Zues_AE =GESZINS - RechnungsZins;
					BSUES = VAUES - RechnungsZins;
					BSUES_E = VAUES - RechnungsZins;

					Teil_BRUES             = VAUES -  VAUES_R;
					UES_R           = VAUES_R -RechnungsZins2;

				}
                else if (_modell == 'V')  				
                {
                    // This V block subtracts RechnungsZins2 for the Zues fields and RechnungsZins
                    // for BSUES. Both are 0.9 here, so all of them become about 1.5 − 0.9 = 0.6.
                    GESZINS        = Math.Round (RechnungsZins2 * 1.67,2);					// z.Bsp. 0.9*1.67 =1,51 ;  0.25*1.67 = 0.41 
                    VAUES          = Math.Round (RechnungsZins2 * 1.67,2);
					Zues = GESZINS - RechnungsZins2;
					Zues_f =GESZINS - RechnungsZins2;
					Zues_E =GESZINS - RechnungsZins2;
					Zues_A =GESZINS - RechnungsZins2;
					Zues_AE =GESZINS - RechnungsZins2;
					BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
					BSUES_E = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase

					Teil_BRUES             = VAUES -  VAUES_R;
					UES_R           = VAUES_R -RechnungsZins2;
                }
				else if (_modell== 'R')
				{
					GESZINS = _gesamtZins;//gleich
					VAUES = _gesamtZins; //gleich
					Zues = GESZINS - RechnungsZins;
					Zues_f =GESZINS - RechnungsZins;
					Zues_E =GESZINS - RechnungsZins;
					Zues_A =GESZINS - RechnungsZins;
					Zues_AE =GESZINS - RechnungsZins;
					BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
					BSUES_E = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase

					Teil_BRUES             = VAUES -  VAUES_R;
					UES_R           = VAUES_R -RechnungsZins2;
				}
			}
			else if (_werk.Contains("NR") || _werk.Contains("NPFR"))
			{
				// Local flags that pick the sub-case: ktJN for tariffs 61 and 68, tpMod for tariff
				// 7, studJN for tariff 8, resJN for works codes containing "NRB", and rabattJN set
				// only inside the tariff-7 block.
				bool ktJN		= false;
				bool tpMod		= false;
				bool studJN		= false;
				bool rabattJN	= false;
				bool resJN	    = false;

				// tg applies to these six tariffs only with payment mode 0.
				if(
					tarif==    1  ||
					tarif==    2  ||
					tarif==    5  ||
					tarif==    41 ||
					tarif==    8  ||
					tarif==    9  
				)  if (_zahlweise==0)	tgJN=true;

                // hJN is set for these six tariffs regardless of payment mode.
                if (
					tarif==    3  ||
					tarif==    4  ||
					tarif==    6  ||
					tarif==    10 ||
					tarif==    11 ||
					tarif==    50
				)  hJN=true;

				if(tarif==61 || tarif==68)
				{
					ktJN	= true;
				}

				if(tarif==7)
				{
					tpMod	= true;
				}

				if(tarif==8)
				{
					studJN	= true;
				}

				if (_werk.Contains("NRB"))
				{
					resJN	= true;
				}

				// The order is ktJN, then tpMod, then the rest, so a tariff-61 or tariff-68
				// contract never reaches the tg or hJN presets. This sub-case uses RechnungsZins
				// 0.25.
				if(ktJN)
				{
                    this.RechnungsZins   = 0.25;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					  GESZINS			    =         2.75;
					  GESZINS_E			    =         2.75;
					  VAUES			    =         2.75;
					Zues			    =         2.5;
					Zues_f 			    =         2.5;
				    BSUES 			    =         2.5;
				    BSUES_E 		    =         2.5;
                    SBUES			    =         4.8;
                    VAUES_R 		    =         2.85;		//	UES auf RZ2
					  UES_R			    =         1.95;		// 	UES auf RZ2
                    BRUES 			    =         1.33;		//	BWR-Anteil auf RZ2
				    KUES_R		        =         3.0;			

				}
				else if(tpMod)
				{
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
					// _rabatt is read only here, and it is dereferenced before the payment mode is
					// checked, so a null _rabatt throws for tariff 7.
					if (_rabatt.Contains("R") && _zahlweise==0)	rabattJN = true;
                    this.Beginn         = "2017";

					VAUES			= 3.0;
					// Three rate sets for tariff 7: rabatt with payment mode 0, payment mode 0
					// without rabatt, and every other payment mode.
					if (rabattJN)
					{
						GESZINS			= 2.25;
						VAUES			= 2.5;

						Zues			= 1.70;
						Zues_f 			= 1.70;
						Zues_E 			= 1.70;
						Zues_AE 		= 1.70;
					}
					else if (_zahlweise==0)
					{
						GESZINS			= 2.5;
						GESZINS_E		= 2.5;

						Zues			= 2.1;
						Zues_f 			= 2.1;
						Zues_E 			= 1.6;
						Zues_AE 		= 1.6;
					}
					else
					{
						GESZINS			= 2.75;

						Zues			= 1.85;
						Zues_f 			= 1.85;
						Zues_E 			= 1.85;
						Zues_AE 		= 1.85;
					}

					BSUES 			= 1.85;
					BSUES_E 		= 1.85;
					Ris_UEB			= 0.0;
					SBUES 			= 20.0;
					if (rabattJN)
					{
						VAUES_R 		= 2.35;			//	UES auf RZ2
						UES_R			= 1.45;			//	UES auf RZ2
						BRUES 			= 0.99;			//	BWR-Anteil auf RZ2
					}
					else
					{
						VAUES_R 		= 2.85;			//	UES auf RZ2
						UES_R			= 1.95;			//	UES auf RZ2
						BRUES 			= 1.33;			//	BWR-Anteil auf RZ2
					}
					KUES_R			= 3.0;			

				}
				else
				{
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

				    VAUES			    = 2.75;		
					if(tgJN)
					{
                        // The single | evaluates all three bools; the result is the same as with
                        // ||.
                        if (studJN | vmJN | resJN)
						{
							  GESZINS	    =	2.25;
							  GESZINS_E     =	2.25;
							  Zues_E 		=	1.35;
							  Zues_AE 		=	1.35;
							  Zues			=	1.85;
							  Zues_f 		=	1.85;
							  Zues_A 		=	1.85;
						}
						else
						{
							  GESZINS	    =	1.75;
							  GESZINS_E     =	1.0;
							  Zues_E 		=	0.1;
							  Zues_AE 		=	0.85;
							  Zues			=	1.85;
							  Zues_f 		=	1.85;
							  Zues_A 		=	1.85;
						}
					}
					else if(hJN){						
						   GESZINS		=	2.35;
						   GESZINS_E	=	2.35;
						   VAUES       =   2.25;
					}
	  				else
					{
						  GESZINS   =	2.75;
						  Zues			    =	1.85;
						  Zues_f =	1.85;
						  Zues_E =	1.85;
						  Zues_A =	1.85;		//			altakquirierte 
						  Zues_AE =	1.85;
					}
					// Written as the difference 2.75 − 0.9, which gives 1.85.
					BSUES				    =		2.75-0.9;
					BSUES_E				    =		2.75-0.9;

					SBUES			    =		20.0;
	 				if(hJN)
						{							
							VAUES_R				    =		2.35;
							UES_R				    =		1.45;
							BRUES				    =		0.99;
						}
					else
						{
							VAUES_R			    =		2.85;		//	UES auf RZ2
							UES_R				    =		1.95;		// 	UES auf RZ2
							BRUES				    =		1.33;		//	BWR-Anteil auf RZ2
						}
					KUES_R		    =		3.0;		
				}

				// The order here differs from the presets: hJN or rabattJN comes first, then tg,
				// then tariff 7 with payment mode 0. Tariff 7 with rabatt therefore gets GESZINS
				// 2.35 and VAUES 2.25, and without rabatt it gets 2.25. ktJN tariffs fall to the
				// final else and get 2.75.
				if (_modell == 'M')      
				{
                    VAUES          = 2.75;
 					if(hJN | rabattJN)
					{							
						GESZINS	    =	2.35;
						GESZINS_E	=	2.35;
						VAUES       =   2.25;
					}
					else if(tgJN)
					{
						if(studJN | vmJN | resJN)
						{
							GESZINS	    =	2.25;
							GESZINS_E	=	2.25;
						}
						else
						{
							GESZINS	    =	1.75;
							GESZINS_E	=	1.0;
						}
					}
					else if (tpMod && _zahlweise==0)
					{		
						GESZINS        = 2.25;
						GESZINS_E      = 2.25;
					}
					else
					{
						GESZINS        = 2.75;
					}
					// For ktJN contracts the preset Zues values of 2.5 are kept. Only Teil_BRUES
					// and UES_R below are recomputed.
					if(!ktJN)
					{
						ZUES_L			    = GESZINS -  RechnungsZins;
						Zues_E			    = GESZINS -  RechnungsZins;

						if(tgJN)
						{
							if(studJN | vmJN | resJN)
							{
								// With GESZINS 2.25, Zues_AE and Zues_A become 1.35, and Zues and
								// Zues_f become 2.25 + 0.5 − 0.9 = 1.85.
								Zues_AE		    = GESZINS  - RechnungsZins;
								Zues		    = GESZINS + 0.5  - RechnungsZins;
								Zues_f 		    = GESZINS + 0.5 - RechnungsZins;
								Zues_A 		    = GESZINS  - RechnungsZins;
							}
							else
							{
								// With GESZINS 1.75, Zues_AE becomes 0.1 and Zues, Zues_f and
								// Zues_A become 1.85. Zues_E above becomes 0.85.
								Zues_AE		    = GESZINS - 0.75 - RechnungsZins;
								Zues		    = GESZINS + 1.0  - RechnungsZins;
								Zues_f 		    = GESZINS + 1.0  - RechnungsZins;
								Zues_A 		    = GESZINS + 1.0  - RechnungsZins;
							}
						}
						else if (tpMod && _zahlweise==0)
						{
							Zues_AE				= GESZINS - RechnungsZins;
							Zues				= GESZINS + 0.5  - RechnungsZins;
							Zues_f				= GESZINS + 0.5  - RechnungsZins;
							Zues_A				= GESZINS - RechnungsZins;
						}
						else
						{
							Zues_AE        = GESZINS - RechnungsZins;
							Zues        = GESZINS - RechnungsZins;
							Zues_f      = GESZINS - RechnungsZins;
							Zues_A      = GESZINS - RechnungsZins;						
						}

						BSUES          = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
						BSUES_E        = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
					}

					Teil_BRUES             = VAUES -  VAUES_R;
					UES_R           = VAUES_R -RechnungsZins2;
				}
                else if (_modell == 'V')  				
                {
                    // The Zues fields subtract RechnungsZins2 while BSUES subtracts RechnungsZins.
                    // Both are 0.9 except for ktJN, where the guarded block is skipped.
                    GESZINS        = Math.Round (RechnungsZins2 * 1.67,2);					// z.Bsp. 0.9*1.67 =1,51 ;  0.25*1.67 = 0.41 
                    VAUES          = Math.Round (RechnungsZins2 * 1.67,2);
					if(!ktJN)
					{
						Zues = GESZINS - RechnungsZins2;
						Zues_f =GESZINS - RechnungsZins2;
						Zues_E =GESZINS - RechnungsZins2;
						Zues_A =GESZINS - RechnungsZins2;
						Zues_AE =GESZINS - RechnungsZins2;
						BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
						BSUES_E = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
					}
					Teil_BRUES             = VAUES -  VAUES_R;
					UES_R           = VAUES_R -RechnungsZins2;
                }
				else if (_modell== 'R')
				{
					GESZINS = _gesamtZins;//gleich
					VAUES = _gesamtZins; //gleich
					if(!ktJN)
					{
						Zues = GESZINS - RechnungsZins;
						Zues_f =GESZINS - RechnungsZins;
						Zues_E =GESZINS - RechnungsZins;
						Zues_A =GESZINS - RechnungsZins;
						Zues_AE =GESZINS - RechnungsZins;
						BSUES = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
						BSUES_E = VAUES - RechnungsZins;   						//	der gesamte Gewinnanteil je Lebensphase
					}
					Teil_BRUES             = VAUES -  VAUES_R;
					UES_R           = VAUES_R -RechnungsZins2;
				}

			}
			else if (_werk.Contains("NBF"))
			{

				// tg needs payment mode 0 and a tariff other than 7 or 8.
				if (_zahlweise==0 && tarif!= 7 && tarif!= 8)  tgJN=true; 
				// Tariff 2 has its own lower rate set. Like the other NBF sub-case, it has no V
				// block, so model V keeps the presets.
				if(tarif== 2)
				{
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";
					GESZINS             = 1.35;
					GESZINS_E		    = 1.35;
					VAUES             = 0.45;

					Zues			    =   0.45;					
					Zues_E			    =   0.45;		
					Zues_A			    =   0.45;
					KUES_G		        =  3.0;		//	normaler Tarif für FKBonus		
					Rues_Btrg[0]	    =  25.0;		//	FKBonifikation als normaler Schlussüberschuss jährliche Beträge
					Rues_Btrg[1]	    =  25.0;		//	FKBonifikation als normaler Schlussüberschuss jährliche Beträge

					Rues_Sum		    =  0.8;

					er				    = 100.0;	//	Anteil Mortalitätsverlust bei Beginn ist 100
					VAUES_R			    = 1.45;		//	UES auf RZ2
					UES_R			    = 0.45;		// 	UES auf RZ2
					BRUES 			    = 0.99;		//	BWR-Anteil auf RZ2
					ZUES_IR 		    = 0.45;		//	Zusatz-UB auf RZ2

					KUES_R		        = 3.0;		
					if (_modell == 'M')      
					{
 	                    GESZINS        = 1.35;
						VAUES          = 0.45;
						Zues        = 0.45;
						Zues_E      = 0.45;
						Zues_A      = 0.45;
						Zues_f      = GESZINS - RechnungsZins;
						// The model blocks update Teil_BRUES and UES_R only when the works code
						// also contains "R". Plain "NBF" keeps Teil_BRUES at 0.0 and UES_R at the
						// preset.
						if (_werk.Contains("R"))
						{
							Teil_BRUES             = VAUES -  VAUES_R;
							UES_R           = VAUES_R -RechnungsZins2;
						}
					}
					else if (_modell== 'R')
					{
						GESZINS = _gesamtZins;//gleich
						VAUES = _gesamtZins; //gleich
						Zues = GESZINS - RechnungsZins;
						Zues_A =GESZINS - RechnungsZins;
						Zues_f =GESZINS - RechnungsZins;
						if (_werk.Contains("R"))
						{
							Teil_BRUES             = VAUES -  VAUES_R;
							UES_R           = VAUES_R -RechnungsZins2;
						}
					}

				}
				else
				{
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					GESZINS             = 2.75;
					VAUES             = 2.75;

					if(tgJN)
					{
							GESZINS	        =	1.1;
							GESZINS_E	    =	1.1;
							Zues		    =	0.2;      
							Zues_E 	        =	0.2;     
					}
					else
					{					
							Zues			=	0.85;		
							Zues_E 	        =	0.85; 		
					}


					KUES_G		    =  3.0;  //	normaler Tarif für Verkauf und ArbeitgeberBonus

					Zues_A 		    =	0.85;
					KUES_AG		    =	3.0;    // 	normaler Tarif

					Zues_f 		    =	0.85;
					Rues_Btrg[0]		=  25.0;				//	FKBonifikation als normaler Schlussüberschuss jährliche Beträge
					Rues_Btrg[1]		=  25.0;				//	FKBonifikation als normaler Schlussüberschuss jährliche Beträge
					Rues_Sum		    =  0.8;

					// Only tariff 76 sets er here; other tariffs leave it at 0.0.
					if(tarif == 76)
					er		        = 100.0;		//	Anteil Mortalitätsverlust bei Beginn ist 100

					VAUES_R			    =	1.85;	//	UES auf RZ2
					UES_R			    =	0.95;	// 	UES auf RZ2
					BRUES 			    =	0.65;	//	BWR-Anteil auf RZ2
					ZUES_IR 		    =	0.95;	//	Zusatz-UB auf RZ2

					KUES_R		        =	3;		//	normaler Tarif


					// In model M, Zues_f becomes GESZINS − 0.9: 1.1 − 0.9 = 0.2 with tg, and 2.75
					// − 0.9 = 1.85 without tg, replacing the 0.85 preset.
					if (_modell == 'M')      
					{
 	                    GESZINS        = 2.75;
						VAUES          = 2.75;
						if(tgJN)
						{
							GESZINS 		=	1.1;
							Zues			=	0.2;      
							Zues_E 	        =	0.2;     
						}
						else
						{					
							Zues			=	0.85;		
							Zues_A 	        =	0.85; 		
						}
						Zues_f      = GESZINS - RechnungsZins;
						if (_werk.Contains("R"))
						{
							Teil_BRUES             = VAUES -  VAUES_R;
							UES_R           = VAUES_R -RechnungsZins2;
						}
					}
					else if (_modell== 'R')
					{
						GESZINS        = _gesamtZins;//gleich
						VAUES          = _gesamtZins; //gleich
						Zues = GESZINS - RechnungsZins;
						Zues_A =GESZINS - RechnungsZins;
						Zues_f =GESZINS - RechnungsZins;
						if (_werk.Contains("R"))
						{
							Teil_BRUES             = VAUES -  VAUES_R;
							UES_R           = VAUES_R -RechnungsZins2;
						}
					}
				}
			}
			else if (_werk.Contains("NF") || _werk.Contains("NPFFR") || _werk.Contains("NPKFR"))
			{
				// tg excludes tariffs 7, 8, 77 and 78 and needs payment mode 0. frnpJN marks
				// tariffs 8 and 78 for the model-M choice below.
				bool frnpJN=false;
				if (_zahlweise==0 && tarif!= 7 && tarif!= 8  && tarif!= 77 && tarif!= 78  )  tgJN=true;
				if(tarif==8 || tarif==78)  frnpJN=true;

				// Sub-cases are tested in order: tariffs 2 and 3, then 8 and 78, then the NPKFR
				// works code. An NPKFR contract with tariff 2 therefore gets the tariff-2 values.
				if(tarif == 2 ||  tarif==3)
				{
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					GESZINS             = 2.35;
					GESZINS_E		= 2.35;
					VAUES             = 2.35;
					Zues			    = 1.45;
					Zues_E			    = 1.45;
					Zues_A			    = 1.45;		//			alternativ altakquirierte
					Rues_Btrg[0]	    = 15.0;		//	Tarif für SGBonus jährliche Beträge
					Rues_Btrg[1]	    = 15.0;		//	Tarif für SGBonus jährliche Beträge

					Rues_Sum		    = 0.3;

					VAUES_R			    = 2.35;		//	UES auf RZ2

					UES_R			    = 1.45;		// 	UES auf RZ2
					BRUES 			    = 0.99;		//	BWR-Anteil auf RZ2

					KUES_R		        = 3.0;		//	normaler Tarif
				}
				else if(tarif==8 || tarif==78)
				{
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					GESZINS             = 2.75;
					VAUES             = 2.75;

					Rues_Btrg[0]		    = 25.0;
					Rues_Btrg[1]		    = 25.0;
					Rues_Sum		    = 0.8;

					Ris_UEB 		    = 0.0;
					// Payment mode 0 lowers GESZINS to 2.25 and every Zues field to 1.35. Other
					// modes keep 1.85.
					if (_zahlweise==0)
					{
						GESZINS = 2.25;
						Zues = 1.35;
						Zues_E = 1.35;
						Zues_A = 1.35;
						KUES_G = 3.0;

						KUES_AG = 3.0;
						Zues_f = 1.35;
 					}
					else
					{
						Zues = 1.85;
						Zues_E = 1.85;
						Zues_A = 1.85;
						KUES_G = 3.0;

						KUES_AG = 3.0;
						Zues_f = 1.85;
					}



					VAUES_R			    = 2.85;		//	UES auf RZ2
					UES_R			    = 1.95;		// 	UES auf RZ2
					BRUES 			    = 1.33;		//	BWR-Anteil auf RZ2
					er				    = 100.0;	//	Anteil Mortalitätsverlust bei Beginn ist 100
					ZUES_IR 		    = 1.95;		//	Zusatz-UB auf RZ2

					KUES_R		        = 3.0;		//normaler Tarif
				}
				else if (_werk.Contains("NPKFR"))			//Spezial für einen Fall
				{
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					GESZINS             = 0.9;
					VAUES             = 0.9;
					Rues_Btrg[0]		    = 25.0;
					Rues_Btrg[1]		    = 25.0;
					Rues_Sum		    = 0.8;

					Zues			    = 0.0;
					Zues_E			    = 0.0;
					KUES_G		    =  3.0;		//	normaler Tarif für Verkauf und ArbeitgeberBonus

					Zues_A 		    =	0.0;
					Zues_f 		    =	0.0;
					KUES_AG		    =	3.0;    // 	normaler Tarif


					er				    = 0.0;		//	Anteil Mortalitätsverlust bei Beginn

					VAUES_R			    =	0.9;		//	UES auf RZ2
					UES_R			    = 0.0;		// 	UES auf RZ2
					BRUES 			    = 0.0;		//	BWR-Anteil auf RZ2
					ZUES_IR 		    = 0.0;		//	Zusatz-UB auf RZ2

					KUES_R		        = 3.0;		//normaler Tarif
				}
				else
				{
                    this.RechnungsZins   = 0.9;
                    this.RechnungsZins2  = 0.9;
                    this.Beginn         = "2017";

					GESZINS             = 2.75;
					VAUES             = 2.75;
					Rues_Btrg[0]		    = 25.0;
					Rues_Btrg[1]		    = 25.0;
					Rues_Sum		    = 0.8;
					// Works codes containing "S" take the first path even if they also contain
					// "R". "NPFFR" has no S, so it takes the R path.
					if(_werk.Contains("S"))
					{
						if (tgJN)
						{
							if (vmJN)
							{
								GESZINS       = 2.25;
								GESZINS_E     = 2.25;

								Zues			    = 1.35;		
								Zues_E 		    = 1.35;		
							}
							else
							{
								GESZINS       = 1.35;
								GESZINS_E     = 1.35;

								Zues			    = 0.45;		
								Zues_E 		    = 0.45;		
							}
						}
						else
						{
							Zues			    = 1.85;
							Zues_E 			= 1.85;		
                        }
						KUES_G 		    = 3.0;               //	normaler Tarif für Verkauf und ArbeitgeberBonus
					}
					else if(_werk.Contains("R"))
					{
						Zues			    = 1.85;
						Zues_E 			= 1.85;		
					}


					Zues_A 		    = 1.85;
					KUES_AG		    = 3.0;    // 	normaler Tarif

					Zues_f 		    = 1.85;
					// er is 100.0 only for tariffs 16 and 76.
					if(tarif == 16 || tarif== 76)
					er		        =100.0;		//	Anteil Mortalitätsverlust bei Beginn ist 100

					VAUES_R			    =  2.85;		//	UES auf RZ2
					UES_R			    =  1.95;		// 	UES auf RZ2
					BRUES 			    =  1.33;		//	BWR-Anteil auf RZ2
					ZUES_IR 		    =  1.95;		//	Zusatz-UB auf RZ2

					KUES_R		        = 3.0;		//	normaler Tarif


				}

				// Model M first picks GESZINS and VAUES in this order: the NPKFR code, tariffs 2
				// and 3, payment mode 0 with tariff 8 or 78, then the rest. After that it picks
				// the Zues values in a separate chain.
				if (_modell == 'M')      
				{
					if(_werk.Contains("NPKFR"))
					{
						GESZINS        = 0.9;
						VAUES          = 0.9;
					}
					else if(tarif == 2 ||  tarif==3)
					{
						GESZINS        = 2.35;	
						GESZINS_E	= 2.35;
						VAUES          = 2.75;
					}
					else if(_zahlweise==0 & frnpJN)
					{
						GESZINS        = 2.25;	
						GESZINS_E	= 2.25;
						VAUES          = 2.75;
					}
					else
					{
						GESZINS        = 2.75;
						if(_werk.Contains("S"))
						{
							if(tgJN)
							{
								if(vmJN)
								{
										GESZINS	=	2.25;
										GESZINS_E	=	2.25;
								}
								else
								{
										GESZINS	=	1.35;
										GESZINS_E	=	1.35;
								}
							}
						}
						VAUES          = 2.75;
					}
					
					// For works codes containing "NFV", Zues is first set to GESZINS − 0.9. The
					// chain below may overwrite it for tariffs 2 and 3, for frnp with payment mode
					// 0, or for codes containing "S".
					if(_werk.Contains("NFV"))
					{
						Zues = GESZINS - RechnungsZins;
					}

					if(tarif == 2 ||  tarif==3)
					{
						Zues			    = 1.45;
						Zues_A 		    = 1.45;
					}
					else if(_zahlweise==0 & frnpJN)
					{
						Zues			    = 1.35;
						Zues_A 		    = 1.35;
						Zues_E 		    = 1.35;
					}
					else if(_werk.Contains("S"))
					{
						if(_werk.Contains("NPKFR"))
						{
							Zues		    = 0.0;
							Zues_A 	        = 0.0;
						}
						else
						{
							if(tgJN)
							{
								if(vmJN)
								{
									Zues			    =  1.35;
									Zues_E 	        =  1.35;
								}
								else
								{
									Zues			    =  0.45;
									Zues_E 	        =  0.45;
								}
							}
							else
							{
									Zues			    =  1.85;
									Zues_A 	        =  1.85;
							}
						}
					}
					else if(_werk.Contains("R"))
					{
						Zues = GESZINS - RechnungsZins;
					}


					// Derived after all sub-cases, e.g. 2.75 − 0.9 = 1.85 or 2.25 − 0.9 = 1.35.
					Zues_f= GESZINS - RechnungsZins;

					Teil_BRUES             = VAUES -  VAUES_R;
					// This branch subtracts RechnungsZins; it equals RechnungsZins2 here because
					// every NF sub-case sets both to 0.9, so 2.85 − 0.9 = 1.95.
					UES_R           = VAUES_R -RechnungsZins;
				}
				else if (_modell== 'R')
				{
					GESZINS = _gesamtZins;//gleich
					VAUES = _gesamtZins; //gleich
					Zues = GESZINS - RechnungsZins;
					Zues_A =GESZINS - RechnungsZins;
					Zues_f =GESZINS - RechnungsZins;
					if (_werk.Contains("R"))
					{
						Teil_BRUES             = VAUES -  VAUES_R;
						UES_R           = VAUES_R -RechnungsZins2;
					}
				}
			}
			else
				this.BT_UeberschuesseDefault();
        }

        /// <summary>
        /// Picks one stored running rate from two flags: true for _zahlweise returns Zues, and
        /// false returns Zues_E or, with _abJahr4, Zues_AE. For example, in the N branch with a tg
        /// contract and no model, (false, false) gives 0.1, (false, true) gives 0.85 and (true,
        /// any) gives 1.85. It only reads fields, so its result depends on which constructor path
        /// ran.
        /// </summary>
        public double  LaufenderUeberschuss(bool _zahlweise, bool _abJahr4)
        {
            if(_zahlweise == false)
            {
                if(_abJahr4 == false)
                {
                    return this.Zues_E;
                }
                else
                {
                    return this.Zues_AE;
                }

            }
            else
            {
                return this.Zues;
            }
        }

    }
}

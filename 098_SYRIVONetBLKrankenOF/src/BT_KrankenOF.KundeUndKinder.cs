/*
 * Reads care-related values from a person's analysis partner data and exposes values for the
 * customer's children by zero-based position. Each child getter first checks the position with
 * IstKindPosition. It then takes a snapshot array of the customer's children from Daten and finds
 * that child again in a fresh enumeration by PartnerID. AnzahlKinder adds the customer's and the
 * partner's child counts. The person setter accepts only BT_Person or null, and logs and throws
 * for anything else.
 */
using System;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenOF
{
	public partial class BT_KrankenOF : SYRIVO.Net.BL.Kranken.BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
	{
		#region KUNDE
		
		[Obsolete("Bitte nicht mehr verwenden. Statt dessen _person.GetWertBedarfBundesland() benutzen.")]
		protected string GetWertBedarfBundesland( BT_Person _person )
		{
            if (_person == null || _person.GetAnalysePartnerDaten() == null)
			{
				return null;
			}
			// PflegeBedarfDaten is only checked for presence, and the returned state comes from
			// Berufstaetigkeit.Bundesland through the enum's ToString.
			if (_person.GetAnalysePartnerDaten().PflegeBedarfDaten == null || _person.Berufstaetigkeit == null || _person.Berufstaetigkeit.Bundesland.HasValue == false)
				return null;
            return _person.Berufstaetigkeit.Bundesland.Value.ToString();
		}
		
		protected decimal? GetWertPflegekosten( BT_Person _person, BT_ErfassungsfeldInfo _info, int? _stufe )
		{
			if( _person == null)
            {
                return null;
            }
            var analysepd = _person.GetAnalysePartnerDaten();
            if (analysepd == null||analysepd.GewuenschteVersorgung==null)
			{
				return null;
			}
            // Only BT_GewuenschterVersorgungsbaustein entries with ArtID Wert_3 and a Pflegestufe
            // equal to _stufe qualify. SingleOrDefault throws if two entries qualify, and yields
            // null if none do.
            var werte = analysepd.GewuenschteVersorgung.SingleOrDefault(v =>
            
                                                                                           {
                                                                                               if(v is BT_GewuenschterVersorgungsbaustein&&v.ArtID==BT_ST_Versorgungsart.Wert_3)
                                                                                               {
                                                                                                   return v.Pflegestufe==_stufe;
                                                                                               }
                                                                                               return false; 
                                                                                           });
           
			if(werte==null)
			{
				return null;
			}
			return werte.Wert;
		}
		
		protected int? GetWertPflegeBedarfDauer( BT_Person _person )
		{
            // Each level of the chain is checked, so a missing person, analysis data or
            // PflegeBedarfDaten gives null instead of an exception.
            if (_person == null||_person.GetAnalysePartnerDaten()==null || _person.GetAnalysePartnerDaten().PflegeBedarfDaten == null)
				return null;
            return _person.GetAnalysePartnerDaten().PflegeBedarfDaten.DauerPflegebeduerftigkeit;
		}
		#endregion
		
		#region KINDER
		
		/// <summary>
		/// Whether _anStelle is a zero-based position below AnzahlKinder and below the count of the
		/// customer's own children, the list the child getters and setters index.
		/// </summary>
		private bool IstKindPosition(int _anStelle, BT_Person kunde)
		{
			// Both limits apply. For example, with 2 customer children and 1 partner child,
			// AnzahlKinder is 3, but position 2 is still rejected because the customer has only 2
			// children.
			return _anStelle >= 0 && _anStelle < this.AnzahlKinder && _anStelle < this.Daten.GetKinderZuPerson(kunde.PartnerID).Count();
		}
		
		public DateTime? GetKindGebDat( int _anStelle )
		{
			BT_Person kunde = this.getKunde();
			
			if (!IstKindPosition(_anStelle, kunde))
				return null;
			
			// The array fixes which child sits at _anStelle. The loop below then matches that
			// child's PartnerID in a new enumeration and returns the first hit.
			var array = this.Daten.GetKinderZuPerson(kunde.PartnerID).ToArray();
			
			foreach( var person in this.Daten.GetKinderZuPerson( kunde.PartnerID ) )
				if( person.PartnerID == array[_anStelle].PartnerID )
					return person.Geburtsdatum_DateTime;
				// Reached only when no child in the second enumeration has the chosen PartnerID.
				return null;
		}
		
		public BT_ST_Geschlecht? GetKindGeschlecht( int _anStelle )
		{
			BT_Person kunde = this.getKunde();
			
			if( !IstKindPosition( _anStelle, kunde ) )
				return null;
            
			var array = this.Daten.GetKinderZuPerson(kunde.PartnerID).ToArray();
			
			foreach( var person in this.Daten.GetKinderZuPerson( kunde.PartnerID ) )
				if( person.PartnerID == array[_anStelle].PartnerID )
					return person.Geschlecht;
				return null;
		}
		
		public string GetKindBundesland( int _anStelle )
		{
			var kunde = this.getKunde();
			
			if( !IstKindPosition( _anStelle, kunde ) )
				return null;
			
			var kinderZumKunden = this.Daten.GetKinderZuPerson( kunde.PartnerID ).ToArray();
			
			// GetWertBedarfBundesland here is the BT_Person method, not the obsolete one above.
			// FirstOrDefault gives null when no child matches.
			return (from person in this.Daten.GetKinderZuPerson( kunde.PartnerID )
			        where person.PartnerID == kinderZumKunden[_anStelle].PartnerID
			        select person.GetWertBedarfBundesland()).FirstOrDefault();
		}
		
		public bool? GetKindBeruf( int _anStelle )
		{
			BT_Person kunde = this.getKunde();
			
			if( !IstKindPosition( _anStelle, kunde ) )
				return null;
			
			var array = this.Daten.GetKinderZuPerson(kunde.PartnerID).ToArray();
			
			foreach( var person in this.Daten.GetKinderZuPerson( kunde.PartnerID ) )
				if( person.PartnerID == array[_anStelle].PartnerID && person.Berufstaetigkeit != null )
					return person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01;
			return null;
		}
		
		public override int AnzahlKinder
		{
			get
			{
				BT_Person kunde = this.getKunde();
				BT_Person partner = this.getPartner();
				int count = 0;
				// count2 starts at zero, so a missing partner or PartnerID adds nothing.
				int count2 = count;
				
				if( kunde != null && kunde.PartnerID != null )
				{
					count = this.Daten.GetKinderZuPerson(kunde.PartnerID).Count();
				}
				
				if( partner != null && partner.PartnerID != null )
				{
					count2 = this.Daten.GetKinderZuPerson(partner.PartnerID).Count();
				}
				
				// For example, 2 customer children and 1 partner child give 3. A child listed
				// under both persons is counted once for each.
				return count + count2;
			}
		}
		#endregion
		
		#region SETWERTE
		
		/// <summary>
		/// The new keyword hides the base member. A null _person passes through to SetWertPerson,
		/// while a non-BT_Person object is logged as a BL_Algo error and the same exception is
		/// thrown.
		/// </summary>
		protected internal new void SetWertPersonObj( BT_ErfassungsfeldInfo _info, Object _person )
		{
			BT_Person personWert = _person as BT_Person;
			
			if( _person != null && personWert == null )
			{
				var ex = new BT_Exception( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung( BT_ST_Meldungsart.Liste, null ,"setWertPerson benötigt BT_Person" ), null );
				Log4BT.Fehler( BT_LogBereich.BL_Algo, ex, "setWertPerson benötigt BT_Person" );
				throw ex;
			}
			
			SetWertPerson( _info, personWert );
		}
		#endregion
	}
}

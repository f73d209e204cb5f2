/*
 * Holds one selectable diagnosis or examination as five string properties, each read and written
 * straight through its own field with no checks, so null or empty values are kept.
 */
using System.Xml.Serialization;

namespace SYRIVO.Net.BL.AntragKranken.NormRisk
{
	public class AuswahlDiagnoseUntersuchung
	{
		private string bezeichnung;
		
		private string index;
		
		private string art;
		
		private string icd10;
		
		private string icd9;

		public string Bezeichnung
		{
			get { return bezeichnung;	}
			set	{ bezeichnung = value;	}
		}

		public string Index
		{
			get	{ return index;	}
			set { index = value;}
		}

		public string Art
		{
			get { return art; }
			set { art = value; }
		}

		/// <summary>
		/// ICD10 and ICD9 are stored separately, and setting one never changes the other.
		/// </summary>
		public string ICD10
		{
			get { return icd10; }
			set { icd10 = value; }
		}

		public string ICD9
		{
			get { return icd9; }
			set { icd9 = value; }
		}
	}
}

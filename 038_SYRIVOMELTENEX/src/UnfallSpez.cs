/*
 * Holds fourteen independent flags for XmlSerializer, ten with explicit backing fields and four as
 * auto-properties. No code links one flag to another, so any combination can be stored and
 * written.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class UnfallSpez
	{
		
		private bool m_nusi;
		
		/// <summary>
		/// KinderRente40 and KinderRente50 are separate flags. Setting one does not clear the
		/// other, so both can be true at once.
		/// </summary>
		private bool m_KinderRente40;
		
		private bool m_KinderRente50;
		
		private bool m_RehaPlus;
		
		private bool m_SofortServiceUnfall;

		private bool m_KinderRehaPlus;

		private bool m_FamSchutzBrief;

		private bool m_BerufsReiter;

		/// <summary>
		/// SofortService50 is likewise independent of SofortServiceUnfall.
		/// </summary>
		private bool m_SofortService50;

		private bool m_mprog;
        
        [System.Xml.Serialization.XmlElementAttribute("Nusi")]
        public bool Nusi
        {
            get
            {
                return this.m_nusi;
            }
            set
            {
                this.m_nusi = value;
            }
        }
		
		[System.Xml.Serialization.XmlElementAttribute("KinderRente40")]
		public bool KinderRente40
		{
			get
			{
				return this.m_KinderRente40;
			}
			set
			{
				this.m_KinderRente40 = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("KinderRente50")]
		public bool KinderRente50
		{
			get
			{
				return this.m_KinderRente50;
			}
			set
			{
				this.m_KinderRente50 = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("RehaPlus")]
		public bool RehaPlus
		{
			get
			{
				return this.m_RehaPlus;
			}
			set
			{
				this.m_RehaPlus = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("SofortServiceUnfall")]
		public bool SofortServiceUnfall
		{
			get
			{
				return this.m_SofortServiceUnfall;
			}
			set
			{
				this.m_SofortServiceUnfall = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("SofortService50")]
		public bool SofortService50
		{
			get
			{
				return this.m_SofortService50;
			}
			set
			{
				this.m_SofortService50 = value;
			}
		}
		
		/// <summary>
		/// The property and element are FamilienSchutzBrief, while the field is m_FamSchutzBrief.
		/// The XML must use the attribute spelling.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("FamilienSchutzBrief")]
		public bool FamilienSchutzBrief
		{
			get
			{
				return this.m_FamSchutzBrief;
			}
			set
			{
				this.m_FamSchutzBrief = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("KinderRehaPlus")]
		public bool KinderRehaPlus
		{
			get
			{
				return this.m_KinderRehaPlus;
			}
			set
			{
				this.m_KinderRehaPlus = value;
			}
		}
		
		/// <summary>
		/// The element Berufsreiter has a lower-case r. Input using BerufsReiter is not matched,
		/// because XML names are case-sensitive.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Berufsreiter")]
		public bool Berufsreiter
		{
			get
			{
				return this.m_BerufsReiter;
			}
			set
			{
				this.m_BerufsReiter = value;
			}
        }

        [System.Xml.Serialization.XmlElementAttribute("MProg")]
        public bool MProg
        {
            get
            {
                return this.m_mprog;
            }
            set
            {
                this.m_mprog = value;
            }
        }

		/// <summary>
		/// Auto-properties; each is false when its element is absent.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Standard")]
		public bool Standard { get; set; }

		/// <summary>
		/// BerufmitWeg and BerufohneWeg are two separate flags, and the code does not keep them
		/// mutually exclusive.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("BerufmitWeg")]
		public bool BerufmitWeg { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("BerufohneWeg")]
		public bool BerufohneWeg { get; set; }

		[System.Xml.Serialization.XmlElementAttribute("Direktanspruch")]
		public bool Direktanspruch { get; set; }
	}
}

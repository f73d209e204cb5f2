/*
 * Carries a set of option values that XmlSerializer reads from and writes to XML elements, one
 * element per property, named by its XmlElementAttribute. The accessors hold no logic and pass
 * each value straight through. Anything absent from the XML keeps its default: null for Wagnis, 0
 * for the numbers and false for the flags.
 */
namespace SYRIVO.MELTENEX
{
	using System.Xml.Serialization;

	/// <summary>
	/// AnonymousType means the schema gives this shape no named complex type. The namespace string
	/// must match the incoming XML exactly, or the elements are not read into these properties.
	/// DebuggerStepThrough makes the debugger step over these accessors.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.evrador.de/host/leben-meltenex")]
	public class BHVSpez
	{
		
		private string m_wagnis;
		
		/// <summary>
		/// SB and SB_BNG are unsigned, so negative values cannot be stored, and XML text outside 0
		/// to 4294967295 fails to deserialize.
		/// </summary>
		private uint m_sb;
		
		private uint m_sb_bng;
		
		private bool m_usvbasis;
		
		private bool m_Taetig;
		
		private bool m_carwash;
		
		private bool m_UHaftBasis;

		/// <summary>
		/// Declared as ushort, so USVBasisKfz holds only 0 to 65535.
		/// </summary>
		private ushort m_USVBasisKfz;
		
		[System.Xml.Serialization.XmlElementAttribute("Wagnis")]
		public string Wagnis
		{
			get
			{
				return this.m_wagnis;
			}
			set
			{
				this.m_wagnis = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("SB")]
		public uint SB
		{
			get
			{
				return this.m_sb;
			}
			set
			{
				this.m_sb = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("SB_BNG")]
		public uint SB_BNG
		{
			get
			{
				return this.m_sb_bng;
			}
			set
			{
				this.m_sb_bng = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("USV_Basis")]
		public bool USV_Basis
		{
			get
			{
				return this.m_usvbasis;
			}
			set
			{
				this.m_usvbasis = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("Taetig")]
		public bool Taetig
		{
			get
			{
				return this.m_Taetig;
			}
			set
			{
				this.m_Taetig = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("CarWash")]
		public bool CarWash
		{
			get
			{
				return this.m_carwash;
			}
			set
			{
				this.m_carwash = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("UHaftBasis")]
		public bool UHaftBasis
		{
			get
			{
				return this.m_UHaftBasis;
			}
			set
			{
				this.m_UHaftBasis = value;
			}
		}
        
		[System.Xml.Serialization.XmlElementAttribute("USVBasisKfz")]
		public ushort USVBasisKfz {
			get {
				return this.m_USVBasisKfz;
			}
			set {
				this.m_USVBasisKfz = value;
			}
		}

		/// <summary>
		/// An auto-property with no named backing field. It serializes the same way as the others
		/// and is false when its element is missing.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Mietsachschaeden")]
		public bool Mietsachschaeden { get; set; }
	}
}

using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using SYRIVO.Net.Global.Logging;
using System.Xml.Linq;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
	/// <summary>
	/// Item der beim SplitCheck in der DB gesichert wird, um einen gesplitteten Auftrag später wieder zusammenführen zu können
	/// </summary>
	[DataContract]
	public class InsuranceApplicationItem : IInsuranceApplicationItem
	{
		/// <summary>
		/// Transaktionsnummer
		/// </summary>
		[DataMember]
		public string TransactionNumber { get; set; }
		/// <summary>
		/// Antragsnummer, vergeben von der EDV-Nummer
		/// </summary>
		[DataMember]
		public string ApplicationNumber { get; set; }
		/// <summary>
		/// Art des Auftrages 
		/// </summary>
		[DataMember]
		public OrderClassification Classification { get; set; }
		/// <summary>
		/// Unfall-kSh-Tarif-Kombination oder andersrum (Unfallsparte)
		/// </summary>
		[DataMember]
		public HybridClassification HybridClassification { get; set; }
		/// <summary>
		/// Partner-Id, die an den Host geschickt wurde <br/>
		/// DB-Name = XML_PARTNERID_STRING
		/// </summary>
		[DataMember]
		public List<string> RelatedPartnerId { get; set; }
        /// <summary>
        /// Produkt-Is, die an den Host geschickt wurde <br/>
        /// DB-Name = XML_PRODUKTID_STRING
        /// </summary>
        [DataMember]        
        public List<string> RelatedProductIds { get; set; }
        /// <summary>
        /// Elementarprodukt-Is, die an den Host geschickt wurde <br/>
        /// DB-Name = RX_ELEMENTARPRODUKTID_STRING
        /// </summary>
        [DataMember]
        public List<string> RelatedElementaryProductIds { get; set; }
		/// <summary>
		/// Die Teile des gesplitteten Bipro-Requests, die späteren in der SplitCheckHostRequestServiceAPI bzw. SplitServiceAPI benötigt werden
		/// </summary>
		[DataMember]
		public XElement SplitBipro { get; set; }
		/// <summary>
		/// Die Teile des gesplitteten Bipro-Requests, die an Zentator gehen
		/// </summary>
		[DataMember]
		public XElement SplitZentatorBipro { get; set; }
		/// <summary>
		/// Gesellschafts-Id
		/// </summary>
		[DataMember]
		public int CompanyId { get; set; }
		/// <summary>
		/// Inventar-Id
		/// </summary>
		[DataMember]
		public int InventoryId { get; set; }
		/// <summary>
		/// Kategorie des SPLINT-Aufrufs
		/// </summary>
		[DataMember]
		public Category Category { get; set; }
		/// <summary>
		/// Informationen betritt die Recherche(n)
		/// </summary>
		[DataMember]
		public ResearchInformation ResearchInfo { get; set; }

		/// <summary>
		/// leerer Cunstructor
		/// </summary>
		public InsuranceApplicationItem() {}
	}

	/// <summary>
	/// Item der beim SplitCheck in der DB gesichert wird, 
	/// um später wesentliche Teile des gesplitteten ELE-Request 
	/// in der Weiterverarbeitung wie einem AkKo-Lauf nutzen zu können 
	/// </summary>
	[DataContract]
	public class InsuranceApplicationItemHost : IInsuranceApplicationItemHost
	{
		/// <summary>
		/// Externe Antragsnummer (CE!Auftrag.AuftragNr)
		/// </summary>
		[DataMember]
		public string ApplicationNumber { get; set; }
		/// <summary>
		/// Interne Antragsnummer 
		/// (Konstante WS_RQ_SendeEleRequest.WS_RQ_vuNummerAuftrag)		
		/// </summary>
		[DataMember]
		public string ExternalApplicationNumber { get; set; }
		/// <summary>
		/// Interne VU-Vermittlernummer (VU-des VAuftrag) 
		/// (Konstante WS_RQ_SendeEleRequest.WS_RQ_vermittlerNummerVM)
		/// </summary>
		[DataMember]
		public string ExternalAgencyNumber { get; set; }
		/// <summary>
		/// Externe VU-Vermittlernummer (VU-Nr-des-Maklers im VAuftrag)
		/// (Konstante WS_RQ_SendeEleRequest.WS_RQ_vermittlerNummerVU)
		/// </summary>
		[DataMember]
		public string InsuranceBrokerAgencyNumber { get; set; }
		/// <summary>
		/// Die Teile des gesplitteten Bipro-Requests, 
		/// die in der Weiterverarbeitung wie einem AkKo-Lauf benötigt werden 
		/// </summary>
		[DataMember]
		public XElement SplitBipro { get; set; }
		/// <summary>
		/// Informationen betritt die Recherche(n)
		/// </summary>
		[DataMember]
		public ResearchInformation ResearchInfo { get; set; }

		/// <summary>
		/// leerer Cunstructor
		/// </summary>
		public InsuranceApplicationItemHost() {}
	}
	
	/// <summary>
	/// Enthält Informationen betreffend *der* gerufenen Recherche
	/// </summary>
	[DataContract]
	public class ResearchInformation : IResearchInformation
	{
		/// <summary>
		/// Eigenschaft der durchgeführten Recherche(n)
		/// </summary>
		[DataMember]
		public ApprovedAndResearchState? ResearchState { get; set; }

		/// <summary>
		/// leerer Cunstructor
		/// </summary>
		public ResearchInformation() { }
	}
}

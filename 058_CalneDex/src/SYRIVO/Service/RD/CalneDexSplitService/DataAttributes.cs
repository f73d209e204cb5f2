/*
 * Data-contract enums for split items: order classification, hybrid classification and product
 * category. Each is serialized by member name.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  [DataContract()]
  public enum OrderClassification
  {
    [EnumMember]
    Default,
    [EnumMember]
    PVN,
    [EnumMember]
    AR
  };

	[DataContract()]
	public enum HybridClassification
	{
		[EnumMember]
		None,
		[EnumMember]
		Health,
		[EnumMember]
		Composite
	};

  [DataContract()]
  public enum Category
  {
    [EnumMember]
    Health,
    [EnumMember]
    Life,
    [EnumMember]
    Composite
  };
}

/*
 * Validation result contract: a validity flag that starts false and a message that starts null,
 * both serialized.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  [DataContract()]
  [KnownType(typeof(IValidateResponse))]
  public class ValidateResponse : IValidateResponse
  {
    private bool m_isvalid = false;
    private string m_message;

    [DataMember()]
    public bool IsValid
    {
      get { return m_isvalid; }
      set { m_isvalid = value; }
    }

    [DataMember()]
    public string Message
    {
      get { return m_message; }
      set { m_message = value; }
    }
  }
}

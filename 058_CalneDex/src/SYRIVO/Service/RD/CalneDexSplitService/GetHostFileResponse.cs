/*
 * Response contract that carries the host file as a byte array, marked as a required data member.
 */
using System.Runtime.Serialization;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
  public interface IGetHostFileResponse
  {
    byte[] DatFile { get; set; }
  }

  [DataContract()]
  public class GetHostFileResponse : IGetHostFileResponse
  {
    [DataMember(IsRequired = true)]
    public byte[] DatFile { get; set; }

    public GetHostFileResponse()
    {
    }
  }
}

/*
 * Declares CompressionEncoder, whose values cast to byte form the message marker.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Dialyse.helper
{
    public enum CompressionEncoder
    {
        None,
        GZip
    }

    public enum CompressionMode
    {
        Decompress,
        Compress
    }
}

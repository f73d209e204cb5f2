/*
 * Wraps a WCF message encoder so that messages travel as a one-byte compression marker followed by
 * a GZip body. CustomMessageEncodingElement reads enableCompression, compressionEncoder and
 * innerMessageEncoding from configuration. Its CreateBindingElement builds a
 * CustomMessageEncodingBindingElement around an inner text or binary encoding element. That
 * element passes the inner encoder factory to CustomEncoderFactory, which wraps the inner encoder
 * in a single CustomEncoder. On reads, CustomEncoder takes the marker byte, decompresses with
 * SharpZipLib's GZipInputStream and hands the plain bytes to the inner encoder; on writes it
 * serializes through the inner encoder first and compresses afterwards. Buffered writes also look
 * for a "LoadData" header and log the response length under its Guid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Text;
using System.Xml;
using SYRIVO.Service;
using ICSharpCode.SharpZipLib.GZip;

namespace Dialyse.helper
{
    /// <summary>
    /// Maps configuration attributes onto a CustomMessageEncodingBindingElement; WCF calls
    /// CreateBindingElement to build the element from these values.
    /// </summary>
    public class CustomMessageEncodingElement : BindingElementExtensionElement
    {
        /// <summary>
        /// Only the buffered write path reads this flag: when it is false, CompressBuffer returns
        /// the inner encoder's bytes unchanged and without a marker byte.
        /// </summary>
        [ConfigurationProperty("enableCompression", DefaultValue = "true")]
        public bool EnableCompression
        {
            get { return (bool)base["enableCompression"]; }
            set { base["enableCompression"] = value; }
        }

        /// <summary>
        /// The value is stored as configuration text and turned back into the enum by name with
        /// Enum.Parse, so it must read exactly "None" or "GZip", or the getter throws.
        /// </summary>
        [ConfigurationProperty("compressionEncoder", DefaultValue = "GZip")]
        public CompressionEncoder CompressionEncoder
        {
            get
            { return (CompressionEncoder)Enum.Parse(typeof(CompressionEncoder), base["compressionEncoder"].ToString()); }
            set { base["compressionEncoder"] = value; }
        }

        /// <summary>
        /// The setter writes through to the MaxArrayLength of the readerQuotas configuration
        /// element.
        /// </summary>
        [ConfigurationProperty("MaxArrayLength")]
        public int MaxArrayLength
        {
            get { return Int32.MaxValue; }
            set { ((XmlDictionaryReaderQuotasElement)base["readerQuotas"]).MaxArrayLength = value; }
        }

        /// <summary>
        /// Builds a new quotas element with every limit at Int32.MaxValue; ApplyConfiguration
        /// copies MaxArrayLength and MaxStringContentLength from it onto the inner text encoder.
        /// </summary>
        [ConfigurationProperty("readerQuotas")]
        public XmlDictionaryReaderQuotasElement ReaderQuotas
        {
            get
            {
                XmlDictionaryReaderQuotasElement ReaderQuotas =
                     (XmlDictionaryReaderQuotasElement)base["readerQuotas"];

                return new XmlDictionaryReaderQuotasElement
                {
                    MaxArrayLength = Int32.MaxValue,
                    MaxBytesPerRead = Int32.MaxValue,
                    MaxDepth = Int32.MaxValue,
                    MaxNameTableCharCount = Int32.MaxValue,
                    MaxStringContentLength = Int32.MaxValue
                };
            }
        }

        public CustomMessageEncodingElement()
        {


        }

        /// <summary>
        /// Tells WCF which binding element type this configuration section produces.
        /// </summary>
        public override Type BindingElementType
        {
            get { return typeof(CustomMessageEncodingBindingElement); }
        }

        /// <summary>
        /// The two names ApplyConfiguration recognises are "textMessageEncoding" and
        /// "binaryMessageEncoding".
        /// </summary>
        [ConfigurationProperty("innerMessageEncoding", DefaultValue = "textMessageEncoding")]
        public string InnerMessageEncoding
        {
            get { return (string)base["innerMessageEncoding"]; }
            set { base["innerMessageEncoding"] = value; }
        }

        /// <summary>
        /// Casts the target to CustomMessageEncodingBindingElement, so it only accepts elements of
        /// that type.
        /// </summary>
        public override void ApplyConfiguration(BindingElement bindingElement)
        {
            base.ApplyConfiguration(bindingElement);
            var binding = (CustomMessageEncodingBindingElement)bindingElement;
            // The cast assumes the current inner element is a TextMessageEncodingBindingElement;
            // the constructor used by CreateBindingElement always creates one.
            if (this.InnerMessageEncoding == "textMessageEncoding")
            {
                ((TextMessageEncodingBindingElement)binding.InnerMessageEncodingBindingElement).ReaderQuotas.MaxStringContentLength = this.ReaderQuotas.MaxStringContentLength;
            }

            // The inner element is replaced only when innerMessageEncoding was written explicitly
            // in config. For example, innerMessageEncoding="binaryMessageEncoding" swaps in a
            // binary element, while an omitted attribute keeps the text element the constructor
            // created.
            if ((this.ElementInformation.Properties["innerMessageEncoding"].ValueOrigin != PropertyValueOrigin.Default))
            {
                switch (this.InnerMessageEncoding)
                {
                    case "textMessageEncoding":
                        // A fresh text element starts with its own quotas, so both limits have to
                        // be copied onto it again.
                        binding.InnerMessageEncodingBindingElement = new TextMessageEncodingBindingElement();
                        ((TextMessageEncodingBindingElement)binding.InnerMessageEncodingBindingElement).ReaderQuotas.MaxArrayLength = this.ReaderQuotas.MaxArrayLength;
                        ((TextMessageEncodingBindingElement)binding.InnerMessageEncodingBindingElement).ReaderQuotas.MaxStringContentLength = this.ReaderQuotas.MaxStringContentLength;
                        break;
                    // The binary element is used with its default reader quotas, because none are
                    // copied onto it here.
                    case "binaryMessageEncoding":
                        binding.InnerMessageEncodingBindingElement = new BinaryMessageEncodingBindingElement();
                        break;
                }
            }
        }

        /// <summary>
        /// The order matters: configuration may swap the inner element, and MessageVersion is
        /// forwarded to whichever inner element is in place, so it has to be set last.
        /// </summary>
        protected override BindingElement CreateBindingElement()
        {
            CustomMessageEncodingBindingElement bindingElement = new CustomMessageEncodingBindingElement(this.EnableCompression, this.CompressionEncoder);
            this.ApplyConfiguration(bindingElement);
            bindingElement.MessageVersion = MessageVersion.Soap11WSAddressingAugust2004;
            return bindingElement;
        }
    }

    /// <summary>
    /// Holds an inner encoding element together with the compression settings; MessageVersion and
    /// reader-quota queries are delegated to the inner element.
    /// </summary>
    public sealed class CustomMessageEncodingBindingElement :
      MessageEncodingBindingElement
    {
        private MessageEncodingBindingElement innerBindingElement;

        private bool enableCompression;

        private CompressionEncoder compressionEncoder;

        /// <summary>
        /// Defaults to a text inner encoder with compression off and mode None.
        /// </summary>
        public CustomMessageEncodingBindingElement()
            : this(new TextMessageEncodingBindingElement(), false, Dialyse.helper.CompressionEncoder.None)
        {
        }

        public CustomMessageEncodingBindingElement(bool enableCompression, CompressionEncoder compressionEncoder)
            : this(new TextMessageEncodingBindingElement(), enableCompression, compressionEncoder)
        {

        }

        public CustomMessageEncodingBindingElement(MessageEncodingBindingElement
                   messageEncodingBindingElement, bool enableCompression, CompressionEncoder compressionEncoder)
        {
            // The inner encoder always uses the soap11 message version.
            messageEncodingBindingElement.MessageVersion = MessageVersion.Soap11;

            // If WCF finds the message reader quota's max array length as very small value, 
            // it terminates. To avoid this, we assign a maximum value
            // for these properties. 
            TextMessageEncodingBindingElement tmebe = messageEncodingBindingElement as
              TextMessageEncodingBindingElement;
            if (tmebe != null)
            {
                tmebe.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                tmebe.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            }

            this.innerBindingElement = messageEncodingBindingElement;
            this.enableCompression = enableCompression;
            this.compressionEncoder = compressionEncoder;
        }

        /// <summary>
        /// The setter stores the element as given and does not reapply the Soap11 version or the
        /// quotas the constructor set; ApplyConfiguration sets the quotas itself after swapping.
        /// </summary>
        public MessageEncodingBindingElement InnerMessageEncodingBindingElement
        {
            get { return this.innerBindingElement; }
            set { this.innerBindingElement = value; }
        }

        /// <summary>
        /// Each call builds a new inner factory and wraps it together with this element's mode and
        /// flag.
        /// </summary>
        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return new CustomEncoderFactory(
              this.innerBindingElement.CreateMessageEncoderFactory(), this.compressionEncoder, this.enableCompression);
        }

        public override MessageVersion MessageVersion
        {
            get { return this.innerBindingElement.MessageVersion; }
            set { this.innerBindingElement.MessageVersion = value; }
        }

        /// <summary>
        /// Clones the inner element so the copy does not share it. The constructor forces Soap11
        /// onto that clone, so the current MessageVersion is restored afterwards.
        /// </summary>
        public override BindingElement Clone()
        {
            CustomMessageEncodingBindingElement clone = new CustomMessageEncodingBindingElement(
                (MessageEncodingBindingElement)this.innerBindingElement.Clone(), this.enableCompression, this.compressionEncoder);
            clone.MessageVersion = this.MessageVersion;
            return clone;

        }

        /// <summary>
        /// Reader-quota queries go to the inner element, so WCF sees the inner encoder's limits
        /// rather than defaults.
        /// </summary>
        public override T GetProperty<T>(BindingContext context)
        {
            if (typeof(T) == typeof(XmlDictionaryReaderQuotas))
            {
                return this.innerBindingElement.GetProperty<T>(context);
            }
            return base.GetProperty<T>(context);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(
          BindingContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context",
                        "A context needs to be passed.");
            }
            // WCF transports look up the MessageEncodingBindingElement in BindingParameters to
            // obtain their encoder, so the element adds itself before the lower layers are built.
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> 
            BuildChannelListener<TChannel>(BindingContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context", 
                        "A context needs to be passed.");
            }
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        /// <summary>
        /// Registers itself the same way as the build methods, so the capability check sees the
        /// same parameters the real build would.
        /// </summary>
        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context", 
                        "A context needs to be passed.");
            }
            context.BindingParameters.Add(this);
            return context.CanBuildInnerChannelListener<TChannel>();
        }
    }
    /// <summary>
    /// Creates one CustomEncoder in the constructor and returns that same instance from every
    /// Encoder call.
    /// </summary>
    public class CustomEncoderFactory : MessageEncoderFactory
    {
        protected readonly CustomEncoder _encoder;
        MessageEncoderFactory innerFactory;

        public CustomEncoderFactory(MessageEncoderFactory encoderFactory, CompressionEncoder encodeMode, bool enableCompression)
        {
            if (encoderFactory == null)
            {
                throw new ArgumentNullException("encoderFactory", "A Message Encoder needs to be passed.");
            }
            this.innerFactory = encoderFactory;
            // Only the inner factory's Encoder is wrapped; the factory is kept but not used again
            // in this class.
            _encoder = new CustomEncoder(this.innerFactory.Encoder, encodeMode, enableCompression);
        }

        public override MessageEncoder Encoder
        {
            get { return _encoder; }
        }

        public override MessageVersion MessageVersion
        {
            get { return _encoder.MessageVersion; }
        }

        /// <summary>
        /// The base implementation returns Encoder, so sessionful channels share the same
        /// CustomEncoder.
        /// </summary>
        public override MessageEncoder CreateSessionEncoder()
        {
            return base.CreateSessionEncoder(); // if we just need the default
        }
    }

    /// <summary>
    /// Puts a compression marker byte and GZip compression around the InnerEncoder, which does the
    /// actual SOAP serialization.
    /// </summary>
    public class CustomEncoder : MessageEncoder
    {
        public readonly System.ServiceModel.Channels.MessageEncoder InnerEncoder;
        public readonly CompressionEncoder Compression_Encoder;
        bool EnableCompression;
        public const int GZIP_MAGIC = 0x1F8B;
        public const string GZipContentType = "application/x-gzip";

        /// <summary>
        /// In GZip mode the reported type is application/x-gzip; in any other mode the inner
        /// encoder's content type is passed through.
        /// </summary>
        public override string ContentType
        {
            get
            {
                switch (this.Compression_Encoder)
                {
                    case CompressionEncoder.GZip: return GZipContentType;
                    default: return this.InnerEncoder.ContentType;
                }
            }
        }

        public override string MediaType
        {
            get { return this.ContentType; }
        }

        public override MessageVersion MessageVersion
        {
            get { return this.InnerEncoder.MessageVersion; }
        }

        public CustomEncoder(MessageEncoder encoder, CompressionEncoder encodeMode, bool enableCompression)
        {
            if (encoder == null)
            {
                throw new ArgumentNullException("encoder", "the encoder object in CustomEncoder is null. ");
            }

            this.InnerEncoder = encoder;
            this.Compression_Encoder = encodeMode;
            EnableCompression = enableCompression;
        }

        private bool IsDataCompressed(int val1, int val2)
        {
            return true;
        }

        /// <summary>
        /// Reads the marker byte first. In ReadByte's end-of-stream case, -1 becomes an undefined
        /// enum value, which DecompressionStream maps to null. In both branches the inner encoder
        /// gets its own content type, because the incoming type may be application/x-gzip.
        /// </summary>
        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders,
                string contentType)
        {

            Message returnMessage = null;

            // The first byte names the compression used for the message
            CompressionEncoder stackCount = (CompressionEncoder)stream.ReadByte();

            // For example, marker 1 (GZip) yields a GZipInputStream over the rest of the stream,
            // while marker 0 yields null and the remaining bytes are read as they are.
            Stream decompressedStream = DecompressionStream(stream, stackCount);
            if (decompressedStream != null)
            {
                returnMessage = this.InnerEncoder.ReadMessage(decompressedStream,
                    maxSizeOfHeaders, this.InnerEncoder.ContentType);
            }
            else
            {
                //normal request
                returnMessage = this.InnerEncoder.ReadMessage(stream,
                    maxSizeOfHeaders, this.InnerEncoder.ContentType);
            }

            // Records this wrapper, rather than the inner encoder, as the message's encoder.
            returnMessage.Properties.Encoder = this;
            return returnMessage;
        }

        /// <summary>
        /// Returns a decompressing wrapper over the caller's stream, or null when the bytes should
        /// be read uncompressed.
        /// </summary>
        private static Stream DecompressionStream(Stream stream, CompressionEncoder mode)
        {

            switch (mode)
            {
                case CompressionEncoder.None:
                    return null;
                case CompressionEncoder.GZip:
                    return new GZipInputStream(stream);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the marker from the segment's first byte and passes the rest through
        /// DecompressBuffer when the marker is not None. The raw and decoded bodies are then
        /// attached as message headers.
        /// </summary>
        public override Message ReadMessage(ArraySegment<byte> buffer,
                      BufferManager bufferManager, string contentType)
        {

            // The first byte names the compression used for the message
            CompressionEncoder stackCount = (CompressionEncoder)buffer.Array[buffer.Offset];
            Message msg = null;

            if (!IsDataCompressed(Convert.ToInt32(buffer.Array.GetValue(0)), Convert.ToInt32(buffer.Array.GetValue(1))))
            {
                msg = this.InnerEncoder.ReadMessage(buffer, bufferManager);
            }
            else
            {
                // Get the message bytes by stripping of the first byte (compression marker)
                buffer = new ArraySegment<byte>(buffer.Array, buffer.Offset + 1,
                                  buffer.Count - 1);

                // Copy of the raw request for the trace header
                byte[] data = new byte[buffer.Count + 1];

                // Parameter value to know the message is compressed or not
                data[0] = (byte)CompressionEncoder.GZip;

                // Copies the bytes that follow the received marker. For example, a segment
                // [1,a,b,c,d] becomes buffer (Offset+1, Count 4) and data [1,a,b,c,d].
                for (int i = 0; i < buffer.Count; i++)
                    data[i + 1] = buffer.Array[i + buffer.Offset];

                // Try to decompress the request
                if (stackCount != CompressionEncoder.None)
                {
                    // DecompressBuffer hands back a new pooled buffer and returns the received
                    // array to the pool, so buffer must not be read through its old array
                    // afterwards.
                    buffer = DecompressBuffer(buffer, bufferManager, stackCount);
                }

                // Reads the message from the decompressed content
                msg = this.InnerEncoder.ReadMessage(buffer, bufferManager, this.InnerEncoder.ContentType);
                // The raw and the decompressed data are placed in headers to be displayed in the trace.
                msg.Headers.Add(MessageHeader.CreateHeader("compressedData", "", data, false));
                // Decodes the decompressed bytes as UTF-8 text for the uncompressedData header.
                string data1 = System.Text.Encoding.UTF8.GetString(buffer.Array, buffer.Offset, buffer.Count);
                msg.Headers.Add(MessageHeader.CreateHeader("uncompressedData", "", data1, false));
            }

            msg.Properties.Encoder = this;
            return msg;
        }

        /// <summary>
        /// Streams the GZip body in 8192-byte chunks into a MemoryStream, then copies the result
        /// into a buffer taken from the pool. The returned segment starts at 0 and its Count is the
        /// decompressed length, because the pooled array may be larger.
        /// </summary>
        private ArraySegment<byte> DecompressBuffer(ArraySegment<byte> buffer,
                  BufferManager bufferManager, CompressionEncoder mode)
        {

            if (!IsDataCompressed(Convert.ToInt32(buffer.Array.GetValue(0)), Convert.ToInt32(buffer.Array.GetValue(1))))
            {
                return buffer;
            }
            else
            {


                ArraySegment<byte> completeBuffer = new ArraySegment<byte>();
                using (var srcms = new MemoryStream(buffer.Array, buffer.Offset, buffer.Count))
                {
                    Stream stream = DecompressionStream(srcms, mode);
                    // None or an unknown mode returns the input unchanged, and the input's array
                    // is not returned to the pool.
                    if (stream == null)
                    {
                        return buffer;
                    }
                    using (var memory = new MemoryStream())
                    {
                        // The chunk buffer is borrowed from the pool and given back once the
                        // stream has been drained.
                        byte[] tempBuffer = bufferManager.TakeBuffer(8192);

                        using (stream)
                        {
                            // Copies the raw data in stream to the returning object (memory memory buffer)
                            while (true)
                            {
                                int read = stream.Read(tempBuffer, 0, 8192);
                                // Read returns 0 only at the end of the decompressed data, which
                                // ends the copy loop.
                                if (read == 0)
                                    break;
                                memory.Write(tempBuffer, 0, read);
                            }
                        }
                        bufferManager.ReturnBuffer(tempBuffer);

                        byte[] decompressArray = memory.ToArray();
                        try
                        {
                            string decompressedData = Encoding.UTF8.GetString(decompressArray, 0, decompressArray.Length);
                        }
                        catch (Exception cEx)
                        {
                            System.Diagnostics.Debugger.Log(0, "", cEx.ToString());
                        }
                        // TakeBuffer may return a longer array than requested, so the segment
                        // below is limited to decompressArray.Length.
                        byte[] newBufferArray = bufferManager.TakeBuffer(decompressArray.Length);
                        Array.Copy(decompressArray, 0, newBufferArray, 0, decompressArray.Length);

                        completeBuffer = new ArraySegment<byte>(newBufferArray, 0, decompressArray.Length);

                    }
                }
                // The original pooled array is released only after its bytes have been
                // decompressed and copied.
                bufferManager.ReturnBuffer(buffer.Array);
                return completeBuffer;
            }
        }


        /// <summary>
        /// Writes the GZip marker byte straight to the target, then lets the inner encoder
        /// serialize through the compression stream. Disposing that stream finishes the compressed
        /// output.
        /// </summary>
        public override void WriteMessage(Message message, Stream stream)
        {

            stream.WriteByte((byte)CompressionEncoder.GZip);

            Stream compressionStream = CompressionStream(stream);
            if (compressionStream != null)
            {
                using (compressionStream)
                {
                    this.InnerEncoder.WriteMessage(message, compressionStream);
                    stream.Flush();
                }
                return;
            }

            this.InnerEncoder.WriteMessage(message, stream);
            stream.Flush();
        }

        /// <summary>
        /// Wraps the target in a GZipOutputStream for both defined modes; any other value returns
        /// null, and callers then write uncompressed.
        /// </summary>
        private Stream CompressionStream(Stream stream)
        {

            switch (this.Compression_Encoder)
            {
                case CompressionEncoder.None:
                case CompressionEncoder.GZip:
                    return new GZipOutputStream(stream);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The inner encoder serializes first, leaving messageOffset bytes free at the front. The
        /// LoadData bookkeeping then runs on that uncompressed result, and compression happens
        /// last.
        /// </summary>
        public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize,
                      BufferManager bufferManager, int messageOffset)
        {
            ArraySegment<byte> arraySegment = this.InnerEncoder.WriteMessage(message,
                          maxMessageSize,bufferManager, messageOffset);
            // SingleOrDefault throws if the message carries more than one header named LoadData.
            MessageHeaderInfo loadDataObj = message.Headers.SingleOrDefault(x => x.Name == "LoadData");

            if (loadDataObj != null)
            {
                string keyText = loadDataObj.ToString();
                // Drops the first 10 and the last 11 characters of the header's string form. For
                // example, a 57-character string leaves Substring(10, 36), a 36-character Guid
                // text. A string shorter than 21 characters throws here, outside the try.
                keyText = keyText.Substring(10, keyText.Length - 10- 11);
                try
                {
                    // Any exception in this block, such as unparsable Guid text, is caught, so the
                    // reply is still compressed and returned.
                    Guid key = new Guid(keyText);
                    LoadData ld = LoadData.stack[key];
                    LoadData.stack.Remove(key);
                    // Records the uncompressed size, because compression only happens in
                    // CompressBuffer afterwards.
                    ld.respMessageLength = arraySegment.Count;
                    Log.LogLoadData(ld);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            return this.CompressBuffer(arraySegment, bufferManager, messageOffset);
        }

        private ArraySegment<byte> CompressBuffer(ArraySegment<byte> buffer,
                  BufferManager bufferManager, int messageOffset)
        {

            // With compression disabled, the inner encoder's segment is returned as is, with no
            // marker byte.
            if (!EnableCompression)
            {
                return buffer;
            }
            ArraySegment<byte> byteArray = new ArraySegment<byte>();
            using (var memoryStream = new MemoryStream())
            {
                // The marker byte is written first, so it stays uncompressed ahead of the GZip
                // body that the read side expects.
                memoryStream.WriteByte((byte)CompressionEncoder.GZip);
                Stream stream = CompressionStream(memoryStream);
                // Disposing the GZip stream finishes the compressed output before ToArray copies
                // it; MemoryStream.ToArray still works even if the dispose closed the memory
                // stream.
                using (stream)
                {
                    stream.Write(buffer.Array, buffer.Offset, buffer.Count);
                }
                byte[] array = memoryStream.ToArray();
                try
                {
                    string compressedData = Encoding.UTF8.GetString(buffer.Array, buffer.Offset, buffer.Count);
                }
                catch (Exception cEx)
                {
                    System.Diagnostics.Debugger.Log(0, "", cEx.ToString());
                }
                // Reserves messageOffset bytes in front of the payload. For example, 300
                // compressed bytes with offset 64 take a buffer of at least 364 bytes, copy the
                // payload to index 64 and return the segment (64, 300).
                byte[] newArray = bufferManager.TakeBuffer(array.Length + messageOffset);
                Array.Copy(array, 0, newArray, messageOffset, array.Length);

                // The inner encoder's pooled array is released once its bytes have been compressed
                // into the new buffer.
                bufferManager.ReturnBuffer(buffer.Array);

                byteArray = new ArraySegment<byte>(newArray, messageOffset, array.Length);
            }
            return byteArray;
        }
    }
}

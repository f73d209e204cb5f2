/*
 * Wraps the native normrisk.dll engine. A constructor starts it from an argument file or an
 * argument array, and Dispose or the finalizer stops it. Request serializes an XmlDocument into a
 * zero-terminated byte buffer, hands it to the native request function, copies the zero-terminated
 * reply into a new XmlDocument, and throws NRException when the reply root carries an ErrCode
 * attribute. One named mutex serializes starting and every native request across instances.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Runtime.InteropServices;

namespace Normrisk
{
	public class NormriskIF : IDisposable
	{
		public NormriskIF() { }
		public NormriskIF(string filename)
		{
			_mutex.WaitOne();
			try
			{
				IntPtr startErrorMsg;
				// The native start call reports success as 1000. Any other code is thrown together
				// with the native error text, read as an ANSI string.
				int ret = NormriskIF.nr_start_argfile(filename, out startErrorMsg);
				if(ret != 1000)
				{
					throw new NRException(ret, Marshal.PtrToStringAnsi(startErrorMsg));
				}
			}
			finally
			{
				_mutex.ReleaseMutex();
			}
		}
		public NormriskIF(string[] args)
		{
			_mutex.WaitOne();
			try
			{
				// A null array skips starting the engine entirely.
				if(args != null)
				{
					IntPtr startErrorMsg;
					int ret = NormriskIF.nr_start_args(args.Length, args, out startErrorMsg);
					if(ret != 1000)
					{
						throw new NRException(ret, Marshal.PtrToStringAnsi(startErrorMsg));
					}
				}
			}
			finally
			{
				_mutex.ReleaseMutex();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing) 
		{
			// The flag makes the engine stop only once, however often Dispose runs.
			if(!(this.disposed))
			{
				NormriskIF.nr_stop();
			}
			this.disposed = true;         
		}

		~NormriskIF() 
		{
			Dispose(false);
		}

		public XmlDocument Request(XmlDocument req)
		{
			MemoryStream requestXml = new MemoryStream();
			req.Save(requestXml);
			MemoryStream resultXml = RawRequest(requestXml);
			XmlDocument doc = new XmlDocument();
			doc.Load(resultXml);

			// check error code
			XmlNode root = doc.DocumentElement;
			XmlAttributeCollection attributes = root.Attributes;
			XmlAttribute errAttribute = attributes["ErrCode"];
			if(errAttribute != null)
			{
				XmlAttribute errTextAttribute = attributes["ErrText"];
				// ErrCode is parsed as base 10. For example, ErrCode="42" yields Code 42, with
				// ErrText as the message.
				throw new NRException(Convert.ToInt32(errAttribute.Value, 10),
					                  errTextAttribute.Value);
			}
			return doc;
		}

		private MemoryStream RawRequest(MemoryStream request)
		{
			MemoryStream result = null;
			_mutex.WaitOne();
			try
			{
				IntPtr reqPtr;
				request.Seek(0, SeekOrigin.End);
				// The zero byte marks where the XML ends for the native side, since GetBuffer
				// passes the whole internal buffer, including unused capacity.
				request.WriteByte(0);
				try
				{
					reqPtr = nrxml_request(request.GetBuffer());
				}
				catch(Exception e)
				{
					throw new NRException(0, "...NORMRISK throws exception \"" + e.Message + "\"...");
				}

				if(reqPtr == IntPtr.Zero)
				{
					throw new NRException(0, "...NORMRISK returns Null...");
				}

				result = new MemoryStream(1000);
				// Copies byte by byte up to the native zero terminator, then rewinds so that Load
				// reads from the start.
				for(int i = 0; ; i++)
				{
					byte b = Marshal.ReadByte(reqPtr, i);
					if(b == 0)
					{
						break;
					}
					result.WriteByte(b);
				}
				result.Seek(0, SeekOrigin.Begin);
				// The native result is released only after its bytes have been copied out.
				nrxml_request_free_result(reqPtr);	// otherwise memory leak
			}
			finally
			{
				_mutex.ReleaseMutex();
			}
			return result;
		}

		[DllImport("normrisk.dll", EntryPoint="nr_start_argfile", CharSet=CharSet.Ansi)]
		private static extern int nr_start_argfile(string filename,out IntPtr startErrorMsg);
		[DllImport("normrisk.dll", EntryPoint="nr_start_args", CharSet=CharSet.Ansi)]
		private static extern int nr_start_args(int argc, string[] argv, out IntPtr startErrorMsg);
		[DllImport("normrisk.dll", EntryPoint="nrxml_request")]
		private static extern IntPtr nrxml_request(byte[] xml_in);
		[DllImport("normrisk.dll", EntryPoint="nrxml_request_free_result")]
		private static extern void nrxml_request_free_result(IntPtr xml_in);
		[DllImport("normrisk.dll", EntryPoint="nr_stop")]
		private static extern int nr_stop();

		public class NRException : Exception
		{
			public NRException(int code, string message) : base(message)
			{
				this.code = code;
			}
			public int Code {
				get { return code; }
			}
			private int code;
		}

		private bool disposed = false;
		/// <summary>
		/// Named and created unowned, so every instance waits on the same mutex.
		/// </summary>
		private static Mutex _mutex = new Mutex(false, "NormriskIF");
	}
}

/*
 * Holds the support types for a signing-session web service: helpers that turn failed HTTP calls
 * into text, JSON request and response shapes, configuration settings and a URI port helper. A
 * caller fills BT_SeltenoJsonRequestData with its documents and sends it as JSON. The reply is
 * read into BT_SeltenoResponseData, whose Sessions list carries per-session signature counts. If
 * the call throws, the helper methods pull the server's error body or build a German user message.
 * The connection settings, test storage share and offline switch come from
 * BT_SeltenoKonfiguration.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace SYRIVO.Net.Selteno
{
	public static class BT_SeltenoHelper
	{
		/// <summary>
		/// Returns the body of the server's error response, or an empty string when there is none
		/// to read.
		/// </summary>
		public static string GetWebExceptionAsString(Exception ex)
		{
			var webException = ex as WebException;
			// Only ProtocolError means the server answered with an HTTP error status and sent a
			// response body; timeouts, DNS failures and non-web exceptions fall through to the
			// empty result.
			if (webException == null || webException.Status != WebExceptionStatus.ProtocolError)
				return string.Empty;

			var response = webException.Response;
		   
			if (response != null)
			{
				// Disposing the reader also closes the response stream, so the body can be read
				// only once per exception.
				using (var stream = new StreamReader(response.GetResponseStream()))
				{
					return stream.ReadToEnd();
				}
			}

			return string.Empty;    
		}
		/// <summary>
		/// Builds a German end-user message: a fixed opening, the WebExceptionStatus name when the
		/// exception is a WebException, the truncated exception text in brackets, then a closing
		/// request to contact the hotline.
		/// </summary>
		public static string GetErrorMessageFromException(Exception ex)
		{
			string sErrorCode = string.Empty;
			if (ex != null && ex is WebException)
			{
				sErrorCode = (ex as WebException).Status.ToString();
			}
			
			StringBuilder errorMessage = new StringBuilder("Leider gibt es ein Problem auf dem Server. ", 1024);
			if (!string.IsNullOrWhiteSpace(sErrorCode))
				errorMessage.Append("Fehlercode: " + sErrorCode + ". ");
			string innerMessage = ex.ToString();
			// ex.ToString() includes the type, message and stack trace; only the first 500
			// characters are kept, so a 2,000-character trace yields 500 characters and a
			// 120-character one stays whole.
			innerMessage = innerMessage.Substring(0, System.Math.Min(innerMessage.Length, 500));
			errorMessage.Append("(" + innerMessage + "). ");
			errorMessage.Append("Bitte wenden Sie sich an unsere Hotline, Tel. 0123-456 7890. Wir bitten die Unannehmlichkeiten zu entschuldigen.");
			return errorMessage.ToString();
		}

		/// <summary>
		/// Converts to a non-negative int, using -1 for every failure: "42" gives 42, "-5" gives
		/// -1, "abc" (FormatException) and "99999999999" (OverflowException) give -1, and null
		/// gives 0 because Convert.ToInt32 maps null to zero.
		/// </summary>
		public static int ConvertObjToInt(object _value)
		{
			int iVar = -1;
			try
			{
				iVar = Convert.ToInt32(_value);
				if (iVar < 0)
					return -1;
			}
			catch (Exception)
			{

				// iVar is still -1 here, because the assignment never completed when
				// Convert.ToInt32 threw.
				return iVar;
			}
			return iVar;
		}

	}

	/// <summary>
	/// Lower-case property names become the JSON keys unchanged when serialized with
	/// Newtonsoft.Json, so renaming a property changes the wire format.
	/// </summary>
	public class BT_SeltenoJsonRequestData
	{
		public string displayname { get; set; }
		public string foruser { get; set; }
		public System.Collections.Generic.List<BT_SeltenoJsonRequestDocumentsData> documents { get; set; }
		public string callbackURL { get; set; }
		/// <summary>
		/// Individuelle CallbackDocumentAbschliessen-URL
		/// </summary>
		public string callbackURLForAbschliessen { get; set; }
		/// <summary>
		/// individuelle uploadEnabled
		/// </summary>
		public string uploadEnabled { get; set; }
	}
	/// <summary>
	/// One document in a request; the three flags tell the service whether the document has to be
	/// read or signed and whether its form fields may be edited.
	/// </summary>
	public class BT_SeltenoJsonRequestDocumentsData
	{
		public string id { get; set; }
		public string displayname { get; set; }
		public bool mustberead { get; set; }
		public bool mustbesigned { get; set; }
		public bool allowFormEditing { get; set; }
	}

	/// <summary>
	/// Each property reads and writes a named attribute through the ConfigurationElement indexer,
	/// so the attribute name string must match the ConfigurationProperty name exactly.
	/// </summary>
	public class BT_SeltenoKonfiguration : SYRIVO.Net.Global.Konfiguration.BT_BasisKonfiguration
	{
		[ConfigurationProperty("SeltenoAuthBenutzer")]
		public string SeltenoAuthBenutzer
		{
			get
			{
				return (string)this["SeltenoAuthBenutzer"];
			}
			set
			{
				this["SeltenoAuthBenutzer"] = value;
			}
		}
		/// <summary>
		/// The configuration system converts this value through SecuredStringConverter when reading
		/// or writing the attribute, rather than taking the raw string.
		/// </summary>
		[ConfigurationProperty("SeltenoAuthPasswort")]
		[TypeConverter(typeof(SYRIVO.Security.Configuration.SecuredStringConverter))]
		public string SeltenoAuthPasswort
		{
			get
			{
				return (string)this["SeltenoAuthPasswort"];
			}
			set
			{
				this["SeltenoAuthPasswort"] = value;
			}
		}
		[ConfigurationProperty("SeltenoBaseAdresse")]
		public Uri SeltenoBaseAdresse
		{
			get
			{
				return (Uri)this["SeltenoBaseAdresse"];
			}
			set
			{
				this["SeltenoBaseAdresse"] = value;
			}
		}
		[ConfigurationProperty("SeltenoRelativeAdresse")]
		public string SeltenoRelativeAdresse
		{
			get
			{
				return (string)this["SeltenoRelativeAdresse"];
			}
			set
			{
				this["SeltenoRelativeAdresse"] = value;
			}
		}
		[ConfigurationProperty("SeltenoZentatorClearingPostfach")]
		public string SeltenoZentatorClearingPostfach
		{
			get
			{
				return (string)this["SeltenoZentatorClearingPostfach"];
			}
			set
			{
				this["SeltenoZentatorClearingPostfach"] = value;
			}
		}
		
		[ConfigurationProperty("TestAblageBenutzer")]
		public string TestAblageBenutzer
		{
			get
			{
				return (string)this["TestAblageBenutzer"];
			}
			set
			{
				this["TestAblageBenutzer"] = value;
			}
		}
		/// <summary>
		/// Share to which the ZentaTor test file is copied (in the original a fixed server share).
		/// </summary>
		[ConfigurationProperty("TestAblageOrt")]
		public string TestAblageOrt
		{
			get
			{
				return (string)this["TestAblageOrt"];
			}
			set
			{
				this["TestAblageOrt"] = value;
			}
		}
		[ConfigurationProperty("TestAblagePasswort")]
		[TypeConverter(typeof(SYRIVO.Security.Configuration.SecuredStringConverter))]
		public string TestAblagePasswort
		{
			get
			{
				return (string)this["TestAblagePasswort"];
			}
			set
			{
				this["TestAblagePasswort"] = value;
			}
		}
		[ConfigurationProperty("TestAblageDomain")]
		public string TestAblageDomain
		{
			get
			{
				return (string)this["TestAblageDomain"];
			}
			set
			{
				this["TestAblageDomain"] = value;
			}
		}

		/// <summary>
		/// The string default is converted to bool, so an absent attribute reads as false.
		/// </summary>
		[ConfigurationProperty("TestAblageErlaubt", DefaultValue = "false")]
		public bool TestAblageErlaubt
		{
			get
			{
				return (bool)this["TestAblageErlaubt"];
			}
			set
			{
				this["TestAblageErlaubt"] = value;
			}
		}

		[ConfigurationProperty("SeltenoOffline", DefaultValue = "false")]
		public bool SeltenoOffline
		{
			get
			{
				return (bool)this["SeltenoOffline"];
			}
			set
			{
				this["SeltenoOffline"] = value;
			}
		}

		[ConfigurationProperty("SeltenoOfflinePath", DefaultValue = @"C:\RENVAREX_DFUE\eso")]
		public string SeltenoOfflinePath
		{
			get
			{
				return (string)this["SeltenoOfflinePath"];
			}
			set
			{
				this["SeltenoOfflinePath"] = value;
			}
		}
	}
	/// <summary>
	/// DataMember names map the service's JSON keys to the properties; both
	/// DataContractJsonSerializer and Newtonsoft.Json honour these attributes.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class BT_SeltenoResponseData
	{
		[System.Runtime.Serialization.DataMember(Name = "sessionid")]
		public string SessionId { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "error")]
		public int  Error { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "message")]
		public string Message { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "trace")]
		public string Trace { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "success")]
		public string Success { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "sessions")]
		public System.Collections.Generic.List<BT_SeltenoStatusJsonSessionInfoResult> Sessions { get; set; }	

		[System.Runtime.Serialization.DataMember(Name = "numberOfSignatures")]
		public int  NumberOfSignatures { get; set; }

		/// <summary>
		/// The key is spelled "sucessfullyCompleted" to match the JSON key, so correcting the
		/// spelling would leave this property false.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "sucessfullyCompleted")]
		public bool SucessfullyCompleted { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "numberOfMandatorySignatures")]
		public int NumberOfMandatorySignatures { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "numberOfMandatorySignatureFields")]
		public int  NumberOfMandatorySignatureFields { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "processStep")]
		public string ProcessStep { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "completed")]
		public bool  Completed { get; set; }

	}

	/// <summary>
	/// Signature progress for one session inside BT_SeltenoResponseData.Sessions, separating
	/// required signatures, signatures including optional ones, and how many required ones are
	/// done.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class BT_SeltenoStatusJsonSessionInfoResult
	{
		[System.Runtime.Serialization.DataMember(Name = "sessionid")]
		public string SessionId { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "numberOfSignatures")]
		public int NumberOfSignatures { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "numberOfSignaturesNeededWithOptional")]
		public int NumberOfSignaturesNeededWithOptional { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "numberOfSignaturesNeeded")]
		public int NumberOfSignaturesNeeded { get; set; }

		[System.Runtime.Serialization.DataMember(Name = "numberOfSignaturesNeededDone")]
		public int NumberOfSignaturesNeededDone { get; set; }
	}

	public static class UriExtensions
	{
		public static Uri SetPort(this Uri _uri, int _newPort)
		{
			return new UriBuilder(_uri) { Port = _newPort }.Uri;
		}
	}
}

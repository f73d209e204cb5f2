using System;

namespace SYRIVO.MELTENEX.Kommunikation
{
  /// <summary>
  /// All Dope errors go through this type, so callers can catch it separately from other
  /// exceptions.
  /// </summary>
  public class DopeException : System.ApplicationException
  {
    /// <summary>
    /// CTOR
    /// </summary>
    /// <param name="_message">Message</param>
    public DopeException(String _message)
      : base(_message)
    { }

      /// <summary>
      /// Konstruktor, um Exceptions erneut zu werfen
      /// </summary>
      /// <param name="_exception"></param>
      public DopeException(DopeException _exception)
      : base(_exception.Message, _exception)
      {}

    /// <summary>
    /// CTOR
    /// </summary>
    /// <param name="_message">Message</param>
    /// <param name="_e">weitergereichte Exception</param> 
    public DopeException(String _message, Exception _e)
      : base(_message, _e)
    { }

  }
}

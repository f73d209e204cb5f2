/*
 * Plugs JsonQueryStringConverter into WCF's web HTTP behavior, so query-string parameters of each
 * operation are read as JSON. A behavior extension element makes this behavior available to
 * configuration files.
 */
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace SYRIVO.Net.Global.Wcf
{
    ///<summary>
	/// Behavior zum Unterstützen der json-QueryString
	///</summary>
	public class JsonQueryStringHttpBehavior : WebHttpBehavior
    {
        ///<summary>
		/// Wechselt den QueryString-Converter
		///</summary>
        protected override QueryStringConverter GetQueryStringConverter(OperationDescription operationDescription)
        {
            // A new converter is created for each operation description that requests one.
            return new JsonQueryStringConverter();
        }

    }

    ///<summary>
	/// BehaviorExtension fuer den JsonQueryStringHttpBehavior
	///</summary>
    public class JsonQueryStringHttpBehaviorExtension : BehaviorExtensionElement
    {
    	public override System.Type BehaviorType
        {
            get
            {
                return typeof(JsonQueryStringHttpBehavior);
            }
        }

    	/// <summary>
    	/// Configuration reads BehaviorType for the type and calls CreateBehavior to get a new
    	/// instance.
    	/// </summary>
    	protected override object CreateBehavior()
        {
            return new JsonQueryStringHttpBehavior();
        }
    }
}

/*
 * Configuration element that lets a binding section in a config file build
 * HttpTransportBindingElementWithWSDL instead of the stock HTTP transport. BindingElementType and
 * both factory methods return that type.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace SYRIVO.Security.Identity
{
    public class HttpTransportElementWithWSDL : HttpTransportElement
    {
        public override Type BindingElementType
        {
            get
            {
                return typeof(HttpTransportBindingElementWithWSDL);
            }
        }

        protected override TransportBindingElement CreateDefaultBindingElement()
        {
            return new HttpTransportBindingElementWithWSDL();
        }

        protected override BindingElement CreateBindingElement()
        {
            HttpTransportBindingElementWithWSDL bindingElement = new HttpTransportBindingElementWithWSDL();
            // Copies the attributes read from configuration onto the new element; without this
            // call the element keeps only its defaults.
            base.ApplyConfiguration(bindingElement);
            return bindingElement;
        }

        public override void ApplyConfiguration(BindingElement bindingElement)
        {
            base.ApplyConfiguration(bindingElement);
        }
    }
}

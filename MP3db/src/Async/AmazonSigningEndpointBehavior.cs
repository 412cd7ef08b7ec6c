/*
 * Attaches a message inspector to a WCF client endpoint. The inspector is built from the access
 * key id and the secret key passed to the constructor.
 */
namespace Async {
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;
	using System.ServiceModel.Dispatcher;
	
	
    public class AmazonSigningEndpointBehavior : IEndpointBehavior {

        private string accessKeyId = "";
        private string secretKey = "";

        public AmazonSigningEndpointBehavior(string accessKeyId, string secretKey) {
            this.accessKeyId = accessKeyId;
            this.secretKey = secretKey;
        }

        #region IEndpointBehavior Members
        
        /// <summary>
        /// WCF calls this while it builds the client runtime; the added inspector then sees each
        /// outgoing request and incoming reply.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint serviceEndpoint, ClientRuntime clientRuntime) {
                clientRuntime.MessageInspectors.Add(new AmazonSigningMessageInspector(
                    accessKeyId, secretKey));
        }
        
        /// <summary>
        /// The remaining interface members are empty: nothing happens on the service side, no
        /// binding parameters are added and no validation is done.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceEndpoint serviceEndpoint, EndpointDispatcher endpointDispatcher) {
            
        }

        public void Validate(ServiceEndpoint serviceEndpoint) {
            
        }

        public void AddBindingParameters(ServiceEndpoint serviceEndpoint, BindingParameterCollection bindingParameters) {
        }
        
        #endregion

    }
}

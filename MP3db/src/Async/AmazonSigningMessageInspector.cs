namespace Async {
	using System;
	using System.Security.Cryptography;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Dispatcher;
	using System.Text;


    /// <summary>
    /// Signs each outgoing request: adds the access key, a UTC timestamp and the HMAC-SHA256 of
    /// operation name + timestamp (keyed with the secret key, base64) as SOAP headers.
    /// </summary>
    public class AmazonSigningMessageInspector : IClientMessageInspector {

        private string accessKeyId = "";
        private string secretKey = "";

        public AmazonSigningMessageInspector(string accessKeyId, string secretKey) {
            this.accessKeyId = accessKeyId;
            this.secretKey = secretKey;
        }

        #region IClientMessageInspector Members

        public object BeforeSendRequest(ref Message request, IClientChannel channel) {
            // the operation is the last part of the SOAP action
            string operation = request.Headers.Action.Substring(request.Headers.Action.LastIndexOf('/') + 1);
            string timestamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            string signature;
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secretKey))) {
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(operation + timestamp)));
            }

            request.Headers.Add(new AmazonHeader("AWSAccessKeyId", accessKeyId));
            request.Headers.Add(new AmazonHeader("Timestamp", timestamp));
            request.Headers.Add(new AmazonHeader("Signature", signature));
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState) {
        }

        #endregion

    }
}

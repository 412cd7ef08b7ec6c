/*
 * Builds a custom WCF SOAP message header. The name and the text value are fixed at construction,
 * and the namespace is a constant shared by every instance.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Async
{
    public class AmazonHeader : MessageHeader
    {
        private string name;
        private string value;

        public AmazonHeader(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public override string Name
        {
            get { return name; }
        }

        public override string Namespace
        {
            get { return @"http://security.amazonaws.com/doc/2007-01-01/"; }
        }

        protected override void OnWriteHeaderContents(System.Xml.XmlDictionaryWriter xmlDictionaryWriter, MessageVersion messageVersion)
        {
            // Only the value string is written, as the header element's text content. The writer
            // escapes it, so no child elements are produced.
            xmlDictionaryWriter.WriteString(value);
        }
    }
}

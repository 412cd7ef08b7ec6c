/*
 * Callers fill an ItemSearch or SimilarityLookup object, and the client wraps it in an unwrapped
 * message contract. It sends the message over the channel with the operation's Action header and
 * hands back the inner response object from the reply. Every data type carries the same namespace
 * constant, which is how XmlSerializer matches the service's elements to these fields. The
 * response types hold only the elements that are read. XmlSerializer skips elements it has no
 * field for, so extra reply content is ignored rather than rejected.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace MP3db.AmazonWebService
{
    /// <summary>
    /// Client for the product advertising SOAP service (document/literal SOAP 1.1, XmlSerializer):
    /// the two operations the album look-ups call and the parts of their replies that are read.
    /// </summary>
    [ServiceContract(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    [XmlSerializerFormat]
    public interface AWSECommerceServicePortType
    {
        /// <summary>
        /// The Action value is sent as the SOAP action of each request, and ReplyAction "*" lets
        /// the reply through whatever action it carries.
        /// </summary>
        [OperationContract(Action = "http://soap.amazon.com/ItemSearch", ReplyAction = "*")]
        [XmlSerializerFormat]
        ItemSearchResponseMessage ItemSearch(ItemSearchMessage request);

        [OperationContract(Action = "http://soap.amazon.com/SimilarityLookup", ReplyAction = "*")]
        [XmlSerializerFormat]
        SimilarityLookupResponseMessage SimilarityLookup(SimilarityLookupMessage request);
    }

    public class AWSECommerceServicePortTypeClient : ClientBase<AWSECommerceServicePortType>
    {
        /// <summary>
        /// All XmlType and message body attributes point here. If this differed from the namespace
        /// of the reply elements, they would not bind and the response fields would stay null.
        /// </summary>
        public const string Namespace = "http://webservices.amazon.com/AWSECommerceService/2011-08-01";

        /// <summary>
        /// Binding and address come from the caller, so no endpoint is read from configuration.
        /// </summary>
        public AWSECommerceServicePortTypeClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Wraps the request, calls the channel synchronously and unwraps the reply. A reply body
        /// without an ItemSearchResponse element yields null, and transport or SOAP faults surface
        /// as exceptions from the channel.
        /// </summary>
        public ItemSearchResponse ItemSearch(ItemSearch ItemSearch)
        {
            return Channel.ItemSearch(new ItemSearchMessage { ItemSearch = ItemSearch }).ItemSearchResponse;
        }

        public SimilarityLookupResponse SimilarityLookup(SimilarityLookup SimilarityLookup)
        {
            return Channel.SimilarityLookup(new SimilarityLookupMessage { SimilarityLookup = SimilarityLookup }).SimilarityLookupResponse;
        }
    }

    #region Messages

    /// <summary>
    /// IsWrapped = false puts the single body member straight into the SOAP body, so the ItemSearch
    /// element is the body's only child.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class ItemSearchMessage
    {
        [MessageBodyMember(Namespace = AWSECommerceServicePortTypeClient.Namespace, Order = 0)]
        [XmlElement(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
        public ItemSearch ItemSearch;
    }

    /// <summary>
    /// The reply uses the same unwrapped layout: the ItemSearchResponse element is read straight
    /// from the body.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class ItemSearchResponseMessage
    {
        [MessageBodyMember(Namespace = AWSECommerceServicePortTypeClient.Namespace, Order = 0)]
        [XmlElement(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
        public ItemSearchResponse ItemSearchResponse;
    }

    [MessageContract(IsWrapped = false)]
    public class SimilarityLookupMessage
    {
        [MessageBodyMember(Namespace = AWSECommerceServicePortTypeClient.Namespace, Order = 0)]
        [XmlElement(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
        public SimilarityLookup SimilarityLookup;
    }

    [MessageContract(IsWrapped = false)]
    public class SimilarityLookupResponseMessage
    {
        [MessageBodyMember(Namespace = AWSECommerceServicePortTypeClient.Namespace, Order = 0)]
        [XmlElement(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
        public SimilarityLookupResponse SimilarityLookupResponse;
    }

    #endregion

    #region Requests

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class ItemSearch
    {
        /// <summary>
        /// XmlSerializer writes public fields as child elements in declaration order, so this order
        /// is the order on the wire.
        /// </summary>
        public string AWSAccessKeyId;
        public string AssociateTag;
        /// <summary>
        /// XmlElement on an array writes each entry as its own repeated Request element, with no
        /// enclosing list element; a null array writes nothing.
        /// </summary>
        [XmlElement("Request")]
        public ItemSearchRequest[] Request;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class ItemSearchRequest
    {
        public string Artist;
        [XmlElement("ResponseGroup")]
        public string[] ResponseGroup;
        public string SearchIndex;
        public string Title;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class SimilarityLookup
    {
        public string AWSAccessKeyId;
        public string AssociateTag;
        [XmlElement("Request")]
        public SimilarityLookupRequest[] Request;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class SimilarityLookupRequest
    {
        /// <summary>
        /// Several item ids become repeated ItemId elements in one request.
        /// </summary>
        [XmlElement("ItemId")]
        public string[] ItemId;
        [XmlElement("ResponseGroup")]
        public string[] ResponseGroup;
    }

    #endregion

    #region Responses

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class ItemSearchResponse
    {
        /// <summary>
        /// Items elements repeat directly under the response. A reply with none leaves the array
        /// null, so readers must check it before indexing.
        /// </summary>
        [XmlElement("Items")]
        public Items[] Items;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class SimilarityLookupResponse
    {
        [XmlElement("Items")]
        public Items[] Items;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class Items
    {
        public Request Request;
        [XmlElement("Item")]
        public Item[] Item;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class Request
    {
        /// <summary>
        /// Without XmlElement, Errors maps to a wrapping Errors element whose Error children fill
        /// the array.
        /// </summary>
        [XmlArrayItem("Error")]
        public ErrorsError[] Errors;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class ErrorsError
    {
        public string Code;
        public string Message;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class Item
    {
        public string ASIN;
        public string DetailPageURL;
        /// <summary>
        /// Each image is a child element with its own URL; an image missing from the reply leaves
        /// its field null.
        /// </summary>
        public ItemImage SmallImage;
        public ItemImage MediumImage;
        public ItemImage LargeImage;
        public ItemAttributes ItemAttributes;
        public OfferSummary OfferSummary;
        public CustomerReviews CustomerReviews;
        /// <summary>
        /// EditorialReviews, SimilarProducts and Tracks are wrapper elements, and XmlArrayItem
        /// names the child elements collected into each array; Tracks holds Disc children, each
        /// with its own Track list.
        /// </summary>
        [XmlArrayItem("EditorialReview")]
        public EditorialReview[] EditorialReviews;
        [XmlArrayItem("SimilarProduct")]
        public SimilarProductsSimilarProduct[] SimilarProducts;
        [XmlArrayItem("Disc")]
        public TracksDisc[] Tracks;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class ItemImage
    {
        public string URL;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class ItemAttributes
    {
        [XmlElement("Artist")]
        public string[] Artist;
        public Price ListPrice;
        public string Title;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class Price
    {
        /// <summary>
        /// The price is kept as the service's formatted text, not as a number, so no currency
        /// parsing happens here.
        /// </summary>
        public string FormattedPrice;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class OfferSummary
    {
        public Price LowestNewPrice;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class CustomerReviews
    {
        /// <summary>
        /// A decimal field: a missing element leaves 0, and a value that is not a valid decimal
        /// makes deserialization throw; Rating below follows the same rule.
        /// </summary>
        public decimal AverageRating;
        [XmlElement("Review")]
        public Review[] Review;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class Review
    {
        public decimal Rating;
        public string Summary;
        public string Content;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class EditorialReview
    {
        public string Source;
        public string Content;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class SimilarProductsSimilarProduct
    {
        public string ASIN;
        public string Title;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class TracksDisc
    {
        [XmlElement("Track")]
        public TracksDiscTrack[] Track;
        /// <summary>
        /// The disc number is read from the Disc element's Number attribute and kept as text.
        /// </summary>
        [XmlAttribute]
        public string Number;
    }

    [XmlType(Namespace = AWSECommerceServicePortTypeClient.Namespace)]
    public class TracksDiscTrack
    {
        /// <summary>
        /// The track number comes from the attribute, while XmlText takes the element's text
        /// content as the track title.
        /// </summary>
        [XmlAttribute]
        public string Number;
        [XmlText]
        public string Value;
    }

    #endregion
}

/*
 * Holds one invoice line for XmlSerializer, under a root element "InvoiceItem" with no namespace.
 * It points to its invoice through InvoiceID and carries cost, quantity, participant name,
 * enrollment status and four allocation amounts. Unlike Invoice, the money values here are
 * decimals, so the XML must hold culture-invariant numbers or deserialization fails.
 */
using System.Web;
using System.Xml.Serialization;

namespace WebConsumer.Extention_Code
{
    [XmlRoot(Namespace = "", ElementName = "InvoiceItem")]
    public class InvoiceItem
    {
        int _ID;
        /// <summary>
        /// Holds the parent invoice's ID, which Invoice serializes under its own "ID" element.
        /// </summary>
        int _InvoiceID;
        string _ItemName;
        decimal _ItemCost;
        int _Quantity;
        decimal _TotalItemCost;
        string _EnrollmentStatus;
        string _ParticipantFirstName;
        string _ParticipantLastName;
        decimal _PaymentAllocation;
        decimal _DiscountAllocation;
        decimal _CreditAllocation;
        decimal _RefundAllocation;

        /// <summary>
        /// Here "ID" is the item's own key, not the invoice's.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [XmlElement(ElementName = "InvoiceID")]
        public int InvoiceID
        {
            get { return _InvoiceID; }
            set { _InvoiceID = value; }
        }
        [XmlElement(ElementName = "ItemName")]
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }
        [XmlElement(ElementName = "ItemCost")]
        public decimal ItemCost
        {
            get { return _ItemCost; }
            set { _ItemCost = value; }
        }
        [XmlElement(ElementName = "Quantity")]
        public int Quantity
        {
            get { return _Quantity; }
            set { _Quantity = value; }
        }

        /// <summary>
        /// Stored as given, not derived: with ItemCost 25.00 and Quantity 2, the class does not
        /// check that this value is 50.00.
        /// </summary>
        [XmlElement(ElementName = "TotalItemCost")]
        public decimal TotalItemCost
        {
            get { return _TotalItemCost; }
            set { _TotalItemCost = value; }
        }
        [XmlElement(ElementName = "EnrollmentStatus")]
        public string EnrollmentStatus
        {
            get { return _EnrollmentStatus; }
            set { _EnrollmentStatus = value; }
        }
        /// <summary>
        /// First and last names arrive as separate elements and are never combined here.
        /// </summary>
        [XmlElement(ElementName = "ParticipantFirstName")]
        public string ParticipantFirstName
        {
            get { return _ParticipantFirstName; }
            set { _ParticipantFirstName = value; }
        }
        [XmlElement(ElementName = "ParticipantLastName")]
        public string ParticipantLastName
        {
            get { return _ParticipantLastName; }
            set { _ParticipantLastName = value; }
        }
        /// <summary>
        /// The four allocation amounts are independent values; nothing here checks that they add up
        /// to TotalItemCost.
        /// </summary>
        [XmlElement(ElementName = "PaymentAllocation")]
        public decimal PaymentAllocation
        {
            get { return _PaymentAllocation; }
            set { _PaymentAllocation = value; }
        }
        [XmlElement(ElementName = "DiscountAllocation")]
        public decimal DiscountAllocation
        {
            get { return _DiscountAllocation; }
            set { _DiscountAllocation = value; }
        }
        [XmlElement(ElementName = "CreditAllocation")]
        public decimal CreditAllocation
        {
            get { return _CreditAllocation; }
            set { _CreditAllocation = value; }
        }
        [XmlElement(ElementName = "RefundAllocation")]
        public decimal RefundAllocation
        {
            get { return _RefundAllocation; }
            set { _RefundAllocation = value; }
        }
    }
}

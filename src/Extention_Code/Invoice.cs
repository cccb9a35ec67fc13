/*
 * Holds one invoice for XmlSerializer, under a root element named "Invoice" with no namespace;
 * each property maps to one child element.
 */
using System.Web;
using System.Xml.Serialization;

namespace WebConsumer.Extention_Code
{
    [XmlRoot(Namespace = "", ElementName = "Invoice")]
    public class Invoice
    {
        /// <summary>
        /// Any element missing from the XML leaves its backing field at the default, 0 or null.
        /// </summary>
        int _InvoiceID;
        int _AccountID;
        string _InvoiceDate;
        string _InvoiceStatus;
        string _Total;
        int _InvoiceItemCount;
        int _TransactionCount;
        int _CustomerID;
        int _SiteID;

        /// <summary>
        /// The element is "ID", not "InvoiceID", so the XML name and the property name differ here,
        /// as they also do for Status and ItemCount below.
        /// </summary>
        [XmlElement(ElementName="ID")]
        public int InvoiceID
        {
            get { return _InvoiceID; }
            set { _InvoiceID = value; }
        }

        [XmlElement(ElementName = "AccountID")]
        public int AccountID
        {
            get { return _AccountID; }
            set { _AccountID = value; }
        }

        /// <summary>
        /// Kept as a string, so the date text is passed through without parsing or validation.
        /// </summary>
        [XmlElement(ElementName = "InvoiceDate")]
        public string InvoiceDate
        {
            get { return _InvoiceDate; }
            set { _InvoiceDate = value; }
        }

        [XmlElement(ElementName = "Status")]
        public string InvoiceStatus
        {
            get { return _InvoiceStatus; }
            set { _InvoiceStatus = value; }
        }

         /// <summary>
         /// Total is also a string, so no numeric format is imposed or checked.
         /// </summary>
         [XmlElement(ElementName = "Total")]
        public string Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        [XmlElement(ElementName = "ItemCount")]
        public int InvoiceItemCount
        {
            get { return _InvoiceItemCount; }
            set { _InvoiceItemCount = value; }
        }

        [XmlElement(ElementName = "TransactionCount")]
        public int TransactionCount
        {
            get { return _TransactionCount; }
            set { _TransactionCount = value; }
        }

        [XmlElement(ElementName = "CustomerID")]
        public int CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }

        [XmlElement(ElementName = "SiteID")]
        public int SiteID
        {
            get { return _SiteID; }
            set { _SiteID = value; }
        }
    }
}

/*
 * Holds one payment transaction on an invoice for XmlSerializer, under a root element
 * "InvoiceTransaction" with no namespace. It points to its invoice through InvoiceID and records
 * the amount, payment type, gateway details, check number and cash handling. Unlike
 * Invoice.InvoiceDate, the transaction date is a DateTime, so the XML value must be xs:dateTime
 * text or deserialization fails.
 */
using System;
using System.Web;
using System.Xml.Serialization;

namespace WebConsumer.Extention_Code
{
    [XmlRoot(Namespace = "", ElementName = "InvoiceTransaction")]
    public class InvoiceTransaction
    {
        int _InvoiceTransactionID;
        int _InvoiceID;
        DateTime _TransactionDate;
        string _TransactionStatus;
        string _GatewayTransactionID;
        string _GatewayResponseCode;
        decimal _TransactionAmount;
        string _PaymentType;
        string _ProcessedByAppCd;
        string _Notes;
        string _CheckNumber;
        decimal _CashPaid;
        decimal _CashChange;

        /// <summary>
        /// Serialized as "ID"; only the property name carries the "Transaction" prefix.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int InvoiceTransactionID
        {
            get { return _InvoiceTransactionID; }
            set { _InvoiceTransactionID = value; }
        }

        [XmlElement(ElementName = "InvoiceID")]
        public int InvoiceID
        {
            get { return _InvoiceID; }
            set { _InvoiceID = value; }
        }

        /// <summary>
        /// A missing TransactionDate element leaves DateTime.MinValue rather than null, because
        /// DateTime is a value type.
        /// </summary>
        [XmlElement(ElementName = "TransactionDate")]
        public DateTime TransactionDate
        {
            get { return _TransactionDate; }
            set { _TransactionDate = value; }
        }

        [XmlElement(ElementName = "TransactionStatus")]
        public string TransactionStatus
        {
            get { return _TransactionStatus; }
            set { _TransactionStatus = value; }
        }

        /// <summary>
        /// The gateway ID and response code are strings, so leading zeros and letters are kept
        /// exactly as sent.
        /// </summary>
        [XmlElement(ElementName = "GatewayTransactionID")]
        public string GatewayTransactionID
        {
            get { return _GatewayTransactionID; }
            set { _GatewayTransactionID = value; }
        }

        [XmlElement(ElementName = "GatewayResponseCode")]
        public string GatewayResponseCode
        {
            get { return _GatewayResponseCode; }
            set { _GatewayResponseCode = value; }
        }

        [XmlElement(ElementName = "TransactionAmount")]
        public decimal TransactionAmount
        {
            get { return _TransactionAmount; }
            set { _TransactionAmount = value; }
        }

        [XmlElement(ElementName = "PaymentType")]
        public string PaymentType
        {
            get { return _PaymentType; }
            set { _PaymentType = value; }
        }

        [XmlElement(ElementName = "ProcessedByAppCd")]
        public string ProcessedByAppCd
        {
            get { return _ProcessedByAppCd; }
            set { _ProcessedByAppCd = value; }
        }

        [XmlElement(ElementName = "Notes")]
        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

        [XmlElement(ElementName = "CheckNumber")]
        public string CheckNumber
        {
            get { return _CheckNumber; }
            set { _CheckNumber = value; }
        }

        /// <summary>
        /// CashPaid and CashChange are separate values, and the class does not work out change from
        /// them. For example, paying 20.00 on a 15.00 amount shows 5.00 change only if the sender
        /// supplies it.
        /// </summary>
        [XmlElement(ElementName = "CashPaid")]
        public decimal CashPaid
        {
            get { return _CashPaid; }
            set { _CashPaid = value; }
        }

        [XmlElement(ElementName = "CashChange")]
        public decimal CashChange
        {
            get { return _CashChange; }
            set { _CashChange = value; }
        }
    }
}

/*
 * Defines three plain data classes for the training-class API: a scheduled class event, a fee
 * attached to a class and a participant's enrollment. Each property wraps a private field without
 * checks. The XmlRoot and XmlElement attributes set names only for XmlSerializer, which writes
 * EventID as an ID element, for example. The pages here exchange ClassEvent through Json.NET,
 * which ignores those attributes and uses the property names. Dates and times are held as strings,
 * so any format checking is left to the code that fills them.
 */
using System.Web;
using System.Dynamic;
using System.Xml.Serialization;

#region Asset

namespace WebConsumer.Extention_Code
{
    [XmlRoot(Namespace = "", ElementName = "ClassEvent")]
    public class ClassEvent
    {
        int eventID;

        /// <summary>
        /// Under XmlSerializer this is the ID element; in JSON it travels as EventID, and
        /// AddEditClass keeps it in ViewState to choose between PUT and POST.
        /// </summary>
        [XmlElement(ElementName = "ID")]
        public int EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        string eventCode;

        [XmlElement(ElementName = "EventCode")]
        public string EventCd
        {
            get { return eventCode; }
            set { eventCode = value; }
        }

        /// <summary>
        /// AddEditClass fills StartDate and the other date and time strings with culture-formatted
        /// short date or time text, or leaves them null when parsing fails.
        /// </summary>
        string startDate;

        [XmlElement(ElementName = "StartDate")]
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }
        string endDate;

        [XmlElement(ElementName = "EndDate")]
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        string startTime;

        [XmlElement(ElementName = "StartTime")]
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        string endTime;

        [XmlElement(ElementName = "EndTime")]
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
        string daysOfWeek;

        [XmlElement(ElementName = "DaysOfWeek")]
        public string DaysOfWeek
        {
            get { return daysOfWeek; }
            set { daysOfWeek = value; }
        }
        /// <summary>
        /// The edit form never sets Location, Room or Instructor, so a ClassEvent saved from it
        /// carries them as null.
        /// </summary>
        string location;

        [XmlElement(ElementName = "Location")]
        public string Location
        {
            get { return location; }
            set { location = value; }
        }
        string room;

        [XmlElement(ElementName = "Room")]
        public string Room
        {
            get { return room; }
            set { room = value; }
        }
        string instructor;

        [XmlElement(ElementName = "Instructor")]
        public string Instructor
        {
            get { return instructor; }
            set { instructor = value; }
        }
        string status;

        [XmlElement(ElementName = "Status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        int capacity;

        [XmlElement(ElementName = "Capacity")]
        public int Capacity
        {
            get { return capacity; }
            set { capacity = value; }
        }
        /// <summary>
        /// The edit form never sets EnrollmentCount either, so it is sent as 0 on save.
        /// </summary>
        int enrollmentCount;

        [XmlElement(ElementName = "EnrollmentCount")]
        public int EnrollmentCount
        {
            get { return enrollmentCount; }
            set { enrollmentCount = value; }
        }
    }

    [XmlRoot(Namespace = "", ElementName = "ClassFee")]
    public class ClassFee
    {
        int eventFeeID;
        [XmlElement(ElementName = "ID")]
        public int EventFeeID
        {
            get { return eventFeeID; }
            set { eventFeeID = value; }
        }

        /// <summary>
        /// EventID is a string here, while ClassEnrollment.EventID is an int, although both use the
        /// element name EventID.
        /// </summary>
        string eventID;
        [XmlElement(ElementName = "EventID")]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }
        string feeType;
        [XmlElement(ElementName = "FeeType")]
        public string FeeType
        {
            get { return feeType; }
            set { feeType = value; }
        }
        string userType;
        [XmlElement(ElementName = "UserType")]
        public string UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        /// <summary>
        /// FeeAmount is also text, and no numeric parsing happens in this class.
        /// </summary>
        string feeAmount;
        [XmlElement(ElementName = "FeeAmount")]
        public string FeeAmount
        {
            get { return feeAmount; }
            set { feeAmount = value; }
        }
        string feeDescription;
        [XmlElement(ElementName = "FeeDescription")]
        public string FeeDescription
        {
            get { return feeDescription; }
            set { feeDescription = value; }
        }
    }

    [XmlRoot(Namespace = "", ElementName = "ClassEnrollment")]
    public class ClassEnrollment
    {
        int eventsEnrollmentID;
        [XmlElement(ElementName = "ID")]
        public int EventEnrollmentID
        {
            get { return eventsEnrollmentID; }
            set { eventsEnrollmentID = value; }
        }

        int eventID;
        [XmlElement(ElementName = "EventID")]
        public int EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }
        int participantID;
        [XmlElement(ElementName = "ParticipantID")]
        public int ParticipantID
        {
            get { return participantID; }
            set { participantID = value; }
        }
        string firstName;
        [XmlElement(ElementName = "FirstName")]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        string lastName;
        [XmlElement(ElementName = "LastName")]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        string enrollmentStatus;
        /// <summary>
        /// The property is named EnrollmentStatus, but its XML element is Status, the same element
        /// name that ClassEvent.Status uses.
        /// </summary>
        [XmlElement(ElementName = "Status")]
        public string EnrollmentStatus
        {
            get { return enrollmentStatus; }
            set { enrollmentStatus = value; }
        }
        string enrollmentDate;
        [XmlElement(ElementName = "EnrollmentDate")]
        public string EnrollmentDate
        {
            get { return enrollmentDate; }
            set { enrollmentDate = value; }
        }
        string dropDate;
        [XmlElement(ElementName = "DropDate")]
        public string DropDate
        {
            get { return dropDate; }
            set { dropDate = value; }
        }
        string completionDate;
        [XmlElement(ElementName = "CompletionDate")]
        public string CompletionDate
        {
            get { return completionDate; }
            set { completionDate = value; }
        }

    }
}
#endregion

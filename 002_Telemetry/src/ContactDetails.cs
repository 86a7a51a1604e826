/*
 * Holds five contact strings that all start empty rather than null. CopyFrom overwrites an
 * existing instance in place, while CreateCopy builds a new one. Both copy the string references
 * field by field.
 */
namespace Telemetry
{
    public class ContactDetails
    {
        public string Title;
        public string FirstName;
        public string LastName;
        public string Email;
        public string Phone;

        public ContactDetails()
        {
            // The constructor delegates to Reset, so a new instance and a reset one start from the
            // same empty values.
            Reset();
        }

        public void Reset()
        {
            Title = "";
            FirstName = "";
            LastName = "";
            Email = "";
            Phone = "";
        }

        public void CopyFrom(ContactDetails source)
        {
            Title = source.Title;
            FirstName = source.FirstName;
            LastName = source.LastName;
            Email = source.Email;
            Phone = source.Phone;
        }

        public ContactDetails CreateCopy()
        {
            ContactDetails copy = new ContactDetails();
            copy.Title = Title;
            copy.FirstName = FirstName;
            copy.LastName = LastName;
            copy.Email = Email;
            copy.Phone = Phone;
            return copy;
        }
    }
}

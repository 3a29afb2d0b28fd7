/*
 * Defines an attribute that attaches a display name string to whatever it decorates. The name is
 * read back through DisplayName.
 */
namespace CYRODOR.OHMS.Domain.Enum
{
    public class EnumDisplayNameAttribute : System.Attribute
    {
        private string _displayName;

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }
    }
}

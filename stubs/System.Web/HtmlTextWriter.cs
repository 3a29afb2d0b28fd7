// Stand-in for System.Web's HtmlTextWriter, which .NET does not ship: a text writer over another.
using System.Text;

namespace System.Web.UI
{
    public class HtmlTextWriter : TextWriter
    {
        private readonly TextWriter writer;

        public HtmlTextWriter(TextWriter writer)
        {
            this.writer = writer;
        }

        public override Encoding Encoding => writer.Encoding;
    }
}

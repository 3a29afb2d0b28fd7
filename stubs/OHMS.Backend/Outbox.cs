// Part of the back-end stand-in: the e-mails that the API is asked to send are written to a folder
// instead of being sent.
namespace OHMS.Backend;

public class Outbox
{
    private readonly string folder;

    public Outbox(string folder)
    {
        this.folder = folder;
    }

    public string Record(string to, string subject, string body)
    {
        Directory.CreateDirectory(folder);
        var path = Path.Combine(folder, $"{DateTime.Now:yyyyMMdd-HHmmss}-{Guid.NewGuid():N}.txt");
        File.WriteAllText(path, $"To: {to}\nSubject: {subject}\n\n{body}\n");
        return path;
    }
}

// Part of the back-end stand-in: the in-memory store, loaded at start from the seed files in Data/.
using System.Text.Json;
using CYRODOR.OHMS.Domain.Entities;

namespace OHMS.Backend;

public class Store
{
    private static readonly JsonSerializerOptions SeedOptions = new() { PropertyNameCaseInsensitive = true };
    private readonly string folder;

    public Store(string folder)
    {
        this.folder = folder;
        Employees = Load<List<EmployeeDetail>>("employees.json");
    }

    /// <summary>
    /// Everyone who can sign in; MDotEIN is the EIN.
    /// </summary>
    public List<EmployeeDetail> Employees { get; }

    /// <summary>
    /// Serialises the calls that change the store.
    /// </summary>
    public object Gate { get; } = new();

    public EmployeeDetail Employee(string ein) => Employees.FirstOrDefault(e => e.MDotEIN == ein);

    public T Load<T>(string fileName)
    {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(folder, fileName)), SeedOptions);
    }
}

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
        Balances = Load<List<EmpLeaveBalanceDashboard>>("balances.json");
        ApplicationGroups = Load<List<ApplicationGroup>>("applicationgroups.json");
    }

    /// <summary>
    /// Everyone who can sign in; MDotEIN is the EIN.
    /// </summary>
    public List<EmployeeDetail> Employees { get; }

    /// <summary>
    /// Each employee's leave balances in hours, by EmplID (the EIN).
    /// </summary>
    public List<EmpLeaveBalanceDashboard> Balances { get; }

    /// <summary>
    /// The applications (leave kinds) with their office's e-mail address; IsDisplayUI false marks
    /// one that is removed from the screens.
    /// </summary>
    public List<ApplicationGroup> ApplicationGroups { get; }

    /// <summary>
    /// Serialises the calls that change the store.
    /// </summary>
    public object Gate { get; } = new();

    public EmployeeDetail Employee(string ein) => Employees.FirstOrDefault(e => e.MDotEIN == ein);

    public EmpLeaveBalanceDashboard Balance(string ein) => Balances.FirstOrDefault(b => b.EmplID == ein);

    public ApplicationGroup ApplicationGroup(int? id) => ApplicationGroups.FirstOrDefault(g => g.ApplicationGroupId == id);

    public T Load<T>(string fileName)
    {
        return JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(folder, fileName)), SeedOptions);
    }
}

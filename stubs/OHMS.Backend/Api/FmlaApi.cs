// Part of the back-end stand-in: the API endpoints of the portal's FMLA jobs (cases, their history
// and attachments, providers, reasons, relations, FML/FMC time logs, hours worked, the case e-mail).
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;

namespace OHMS.Backend;

public static class FmlaApi
{
    /// <summary>
    /// Data/fmla.json. A case keeps its status name in ApplicationStatus and a provider that isn't
    /// registered yet in ProviderDetails.
    /// </summary>
    public class FmlaSeed
    {
        public List<LeaveReason> Reasons { get; set; } = new();
        public List<Relation> Relations { get; set; } = new();
        public List<Provider> Providers { get; set; } = new();
        public List<LeaveRequest> Cases { get; set; } = new();
        public List<CaseHistory> History { get; set; } = new();
        public List<CaseAttachment> Attachments { get; set; } = new();
        public List<FMLTS_atlog> Atlog { get; set; } = new();
        public List<FMLTS_hist_grs> Hours { get; set; } = new();
    }

    private static readonly string[] Closed = { "Closed", "Closed EndDate", "Cancelled", "Closed HCP", "Duplicate", "Denied" };
    private const decimal FmlLimit = 480m, FmcLimit = 1040m;
    private const int MaxAttachmentBytes = 2 * 1024 * 1024;

    public static void Map(WebApplication app, Store store, Outbox outbox)
    {
        var data = store.Load<FmlaSeed>("fmla.json");
        var employee = Api.Area(app, "WebAPIEmployeeController");
        var application = Api.Area(app, "WebAPIApplicationController");
        var admin = Api.Area(app, "WebAPIAdminController");
        var absence = Api.Area(app, "WebAPISLController");
        var mail = Api.Area(app, "WebAPIEmailAbsenceController");

        // Time logs and hours count the rows of the last year.
        Employee_atlog Log(string ein, string code, decimal limit)
        {
            var rows = data.Atlog.Where(a => a.attemp == ein && a.attcod == code && a.attdat > DateTime.Today.AddYears(-1))
                .OrderByDescending(a => a.attdat).ToList();
            return new Employee_atlog
            {
                employeeatlog = rows,
                Sum = rows.Sum(a => a.atttim),
                Balance = limit - rows.Sum(a => a.atttim)
            };
        }
        Employee_atlog Hours(string ein)
        {
            var rows = data.Hours.Where(h => h.idnum == ein && h.per_end_date > DateTime.Today.AddYears(-1))
                .OrderByDescending(h => h.per_end_date).ToList();
            return new Employee_atlog
            {
                employeehistgrs = rows,
                Sum = rows.Sum(h => h.str_hrs + h.ovt_hrs + h.spr_hrs)
            };
        }
        string Reason(int id) => data.Reasons.FirstOrDefault(r => r.ReasonId == id)?.ReasonName;
        string RelationName(int? id) => data.Relations.FirstOrDefault(r => r.RelationId == id)?.RelationName;
        LRDashboardDetails Row(LeaveRequest c)
        {
            var e = store.Employee(c.EIN);
            var dependent = $"{c.Dependent_FirstName} {c.Dependent_LastName}".Trim();
            return new LRDashboardDetails
            {
                LeaveId = c.LeaveId,
                ReasonId = c.ReasonId,
                EIN = c.EIN,
                ReasonName = Reason(c.ReasonId),
                SubmissionDate = c.CreatedDate ?? DateTime.MinValue,
                CreatedDate = c.CreatedDate,
                Eligibility_StartDate = c.Eligibility_StartDate,
                Eligibility_EndDate = c.Eligibility_EndDate,
                CaseStatus = c.ApplicationStatus,
                ProviderId = c.ProviderId ?? 0,
                DeptNo = c.OHMS_DeptId,
                EmployeeName = $"{e?.FirstName} {e?.LastName}",
                FNLN = $"{e?.FirstName} {e?.LastName}",
                LNFN = $"{e?.LastName}, {e?.FirstName}",
                PatientName = dependent == "" ? $"{e?.FirstName} {e?.LastName}" : dependent,
                Relationship = RelationName(c.RelationId),
                PayrollNo = e?.PayrollNo
            };
        }
        ProviderDetailsDTO Details(Provider p) => new()
        {
            ProviderId = p.ProviderId,
            FirstName = p.FirstName,
            LastName = p.LastName,
            PracticeName = p.PracticeName,
            Specialty = p.Specialty,
            Address = p.Address1,
            Address1 = p.Address1,
            City = p.City,
            State = p.State,
            Zip = p.Zip,
            PhoneNo = p.PhoneNo,
            Fax = p.Fax,
            Email = p.EMail,
            Website = p.Website,
            LicenseNo = p.LicenseNo
        };

        application.MapGet("leavereasons", () => data.Reasons.Where(r => r.IsActive).ToList());
        application.MapGet("relations", () => data.Relations);

        employee.MapGet("EmployeeFMLDetails/{ein}", (string ein) =>
        {
            var e = store.Employee(ein);
            if (e == null)
            {
                return Results.NotFound();
            }
            decimal fml = Log(ein, "FML", FmlLimit).Balance, fmc = Log(ein, "FMC", FmcLimit).Balance;
            return Results.Ok(new EmployeeFMLBalances
            {
                mdotein = ein,
                stservdate = e.ServDate?.ToString("MM/dd/yyyy") ?? "",
                FMC_Status = store.Balance(ein)?.FMCStatus == 1,
                Hrs_Wrkd = Hours(ein).Sum.ToString("0.##"),
                FML_Bal = fml.ToString("0.##"),
                FML_Bal_Days = (fml / 8).ToString("0.##"),
                FMC_Bal = fmc.ToString("0.##"),
                FMC_Bal_Days = (fmc / 8).ToString("0.##")
            });
        });
        employee.MapGet("employeeatlog/{ein}", (string ein) => Log(ein, "FML", FmlLimit));
        employee.MapGet("{ein}/leaves/fmc", (string ein) => Log(ein, "FMC", FmcLimit));
        employee.MapGet("employeestr_hrs/{ein}", (string ein) => Hours(ein));

        employee.MapGet("EmployeeLeaveRequest", (HttpResponse response, string ein, string sort, int? page, int? pageSize) =>
        {
            lock (store.Gate)
            {
                var rows = data.Cases.Where(c => c.EIN == ein).Select(Row).ToList();
                return Api.Page(response, Api.Sort(rows, sort), page ?? 1, pageSize ?? 5);
            }
        });
        // The absences' FMLA cases: the employee's cases that aren't closed.
        absence.MapGet("FMLAActiveLeaveRequest", (string ein, string sort) =>
        {
            lock (store.Gate)
            {
                var rows = data.Cases.Where(c => c.EIN == ein && !Closed.Contains(c.ApplicationStatus)).Select(Row);
                return Api.Sort(rows, sort).ToList();
            }
        });

        employee.MapGet("leaverequest/{id:int}", (int id) =>
        {
            lock (store.Gate)
            {
                var c = data.Cases.FirstOrDefault(x => x.LeaveId == id);
                if (c == null)
                {
                    return Results.NotFound();
                }
                c.ReasonName = Reason(c.ReasonId);
                c.RelationName = RelationName(c.RelationId);
                c.BirthDate = store.Employee(c.EIN)?.BirthDate;
                if (data.Providers.FirstOrDefault(p => p.ProviderId == c.ProviderId) is { } provider)
                {
                    c.ProviderDetails = Details(provider);
                }
                return Results.Ok(c);
            }
        });
        employee.MapGet("leavecasehistory/{id:int}", (int id) =>
        {
            lock (store.Gate)
            {
                return data.History.Where(h => h.LeaveId == id).OrderBy(h => h.CreatedDate).ToList();
            }
        });

        // A case with the same reason, relation, dependent and dates as an open case of the employee is a duplicate.
        employee.MapPost("createleaverequest", (LeaveRequest fml) =>
        {
            lock (store.Gate)
            {
                if (store.Employee(fml.EIN) == null || Reason(fml.ReasonId) == null)
                {
                    return Results.BadRequest();
                }
                if (data.Cases.Any(c => c.EIN == fml.EIN && !Closed.Contains(c.ApplicationStatus) && c.ReasonId == fml.ReasonId
                    && c.RelationId == fml.RelationId && c.Dependent_FirstName == fml.Dependent_FirstName && c.Dependent_LastName == fml.Dependent_LastName
                    && c.Eligibility_StartDate == fml.Eligibility_StartDate && c.Eligibility_EndDate == fml.Eligibility_EndDate))
                {
                    return Results.Conflict();
                }
                fml.LeaveId = data.Cases.Max(c => c.LeaveId) + 1;
                fml.ApplicationStatus = "Pending";
                fml.CreatedDate = fml.ModifiedDate = DateTime.Now;
                data.Cases.Add(fml);
                data.History.Add(new CaseHistory
                {
                    CaseHistoryId = data.History.Max(h => h.CaseHistoryId) + 1,
                    LeaveId = fml.LeaveId,
                    Status = "Pending",
                    Comments = "Case submitted",
                    CreatedBy = fml.CreatedBy,
                    CreatedDate = fml.CreatedDate
                });
                return Results.Ok(fml.LeaveId);
            }
        });

        employee.MapGet("provider/{id:int}", (int id) => data.Providers.Where(p => p.ProviderId == id).ToList());
        // sort names the field to search ("First Name", "Last Name", "Facility Name", "State"); search is the text it contains.
        employee.MapGet("providers", (HttpResponse response, string sort, string search, int? page, int? pageSize) =>
        {
            Func<Provider, string> field = (sort ?? "").ToLowerInvariant() switch
            {
                "first name" => p => p.FirstName,
                "last name" => p => p.LastName,
                "facility name" => p => p.PracticeName,
                "state" => p => p.State,
                _ => null
            };
            var rows = data.Providers.Where(p => field == null || string.IsNullOrEmpty(search) || (field(p) ?? "").Contains(search, StringComparison.OrdinalIgnoreCase))
                .OrderBy(p => p.LastName).ThenBy(p => p.FirstName);
            return Api.Page(response, rows, page ?? 1, pageSize ?? 10);
        });

        admin.MapGet("caseattachments", (int leaveId) =>
        {
            lock (store.Gate)
            {
                return data.Attachments.Where(a => a.LeaveID == leaveId).OrderBy(a => a.CaseAttachmentId).ToList();
            }
        });
        admin.MapGet("getattachment", (int caseAttachmentId) =>
        {
            lock (store.Gate)
            {
                return data.Attachments.FirstOrDefault(a => a.CaseAttachmentId == caseAttachmentId) is { } a ? Results.Ok(a) : Results.NotFound();
            }
        });
        admin.MapPost("createattachment", (CaseAttachment attachment) =>
        {
            lock (store.Gate)
            {
                if (!data.Cases.Any(c => c.LeaveId == attachment.LeaveID) || attachment.FileData == null || attachment.FileData.Length == 0)
                {
                    return Results.BadRequest();
                }
                if (attachment.FileData.Length > MaxAttachmentBytes)
                {
                    return Results.StatusCode(StatusCodes.Status413PayloadTooLarge);
                }
                attachment.CaseAttachmentId = data.Attachments.Select(a => a.CaseAttachmentId).DefaultIfEmpty().Max() + 1;
                attachment.CreatedDate = DateTime.Now;
                data.Attachments.Add(attachment);
                return Results.Ok(attachment.CaseAttachmentId);
            }
        });

        // The employee's confirmation of a new case; false when there is no address to send it to.
        mail.MapGet("SendFMLAEmail", (string createdBy, string email, string fullname, string callbackUrl) =>
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            outbox.Record(email, "Your FMLA request has been submitted",
                $"Dear {fullname},\n\nYour FMLA leave request, submitted by {createdBy}, has been received by the FMLA office.\nYou can follow it at {callbackUrl}");
            return true;
        });
    }
}

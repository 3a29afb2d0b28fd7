// Part of the back-end stand-in: the API endpoints of the portal's Absence and H&A jobs (absence
// list, details, history, status changes, availability check, save, workflow attachments) and the
// absence e-mails, over the absences of Data/absences.json kept in memory.
using System.Globalization;
using System.Text.Json;
using CYRODOR.OHMS.Domain.Common;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities.SickLeave;

namespace OHMS.Backend;

public static class AbsenceApi
{
    // Application groups and the availability codes the portal reads (its Constants and HAController).
    const int Sick = 1, HA = 4, DaysOff = 5, Cancelled = 9;
    const int CodeShortHA = 100, CodeDaysOff = 107, CodeSickLeft = 110, CodeSickLeftShortHA = 140,
        CodeSuccess = 200, CodeNeedDocumentation = 201, CodeTaken = 300, CodeBalance = 301;

    public record Seed(List<AbsenceCaseStatus> Statuses, List<AbsenceRequest> Absences);

    record Day(DateTime Date, int Group, decimal Hours, TimeSpan? Start, TimeSpan? End);

    public static void Map(WebApplication app, Store store, Outbox outbox)
    {
        var seed = store.Load<Seed>("absences.json");
        var absences = seed.Absences;
        foreach (var a in absences)
        {
            a.AbsenceDetails = Details(a.AbsenceRequestId, Days(a.StartDate, a.EndDate, a.ApplicationGroupId, null, null), a.CreatedBy, a.CreatedDate);
            foreach (var h in a.AbsenceCaseHistories)
            {
                h.AbsenceRequestId = a.AbsenceRequestId;
            }
        }
        var histories = absences.SelectMany(a => a.AbsenceCaseHistories).ToList();
        for (var i = 0; i < histories.Count; i++)
        {
            histories[i].AbsenceCaseHistoryId = i + 1;
        }

        string GroupName(int id) => store.ApplicationGroup(id)?.ApplicationGroupName ?? "";
        AbsenceCaseStatus Status(int id) => seed.Statuses.FirstOrDefault(s => s.AbsenceCaseStatusId == id) ?? new AbsenceCaseStatus { AbsenceCaseStatusId = id };
        IEnumerable<AbsWorkFlowAttachment> Attachments() => absences.Where(a => a.AbsWorkFlow != null).SelectMany(a => a.AbsWorkFlow.AbsWorkFlowAttachments);
        void History(AbsenceRequest a, string by)
        {
            a.AbsenceCaseHistories.Add(new AbsenceCaseHistory
            {
                AbsenceCaseHistoryId = absences.SelectMany(x => x.AbsenceCaseHistories).Max(h => h.AbsenceCaseHistoryId) + 1,
                AbsenceRequestId = a.AbsenceRequestId,
                AbsenceCaseStatusId = a.AbsenceCaseStatusId,
                CreatedBy = by,
                CreatedDate = DateTime.Now
            });
        }
        decimal Balance(string ein, int group)
        {
            var b = store.Balance(ein);
            return (group switch
            {
                1 => b?.SickLeave, 2 => b?.FamilyMedicalLeave, 3 => b?.PersonalLeave, 4 => b?.HealthWelfare, 6 => b?.FMLAMilitaryCaregiver, _ => 0
            }) ?? 0;
        }

        var absence = Api.Area(app, "WebAPISLController");

        // Leave type 0 lists every kind.
        absence.MapGet("AbsenceRequestsForEmpDashBoard", (HttpRequest request, HttpResponse response) =>
        {
            string ein = Text(request, "EIN"), sort = Text(request, "sort");
            var type = Number(request, "leaveTypeId");
            lock (store.Gate)
            {
                var employee = store.Employee(ein);
                var rows = absences.Where(a => a.Ein == ein && (type == 0 || a.ApplicationGroupId == type)).Select(a => new AbsenceEmployeeDashboardDTO
                {
                    AbsenceCaseId = a.AbsenceRequestId,
                    Ein = a.Ein,
                    EmployeeName = $"{employee?.FirstName} {employee?.LastName}",
                    CreatedBy = a.CreatedBy,
                    LeaveCategory = GroupName(a.ApplicationGroupId),
                    StartDate = a.StartDate,
                    EndDate = a.EndDate,
                    Status = Status(a.AbsenceCaseStatusId).StatusDesc,
                    AbsenceCaseStatusDesc = Status(a.AbsenceCaseStatusId).StatusDesc,
                    ReturnWorkDate = a.ReturnToWorkDate,
                    CreatedDate = a.CreatedDate,
                    TotalLeaveDays = a.AbsenceDetails.Count(d => d.ApplicationGroupId != DaysOff),
                    FMLAId = a.LeaveRequestId,
                    IsWorkFlow = a.IsWorkFlow,
                    IsEditable = a.AbsenceCaseStatusId != Cancelled,
                    AbsenceWorkFlowId = a.AbsWorkFlow?.AbsWorkFlowId,
                    AbsenceCaseStatusId = a.AbsenceCaseStatusId,
                    ElapsedDays = Math.Max(0, (DateTime.Today - a.StartDate.Date).Days)
                });
                return Api.Page(response, Api.Sort(rows, sort == "" ? "AbsenceCaseId_desc" : sort), Number(request, "page"), Number(request, "pageSize"));
            }
        });

        // The absence with its days, status, kind and workflow; attachments come without their data.
        absence.MapGet("AbsenceRequestDetail", (int absenceId) =>
        {
            lock (store.Gate)
            {
                var stored = absences.FirstOrDefault(a => a.AbsenceRequestId == absenceId);
                if (stored == null)
                {
                    return Results.NotFound();
                }
                var copy = JsonSerializer.Deserialize<AbsenceRequest>(JsonSerializer.Serialize(stored));
                copy.AbsenceCaseStatuses = Status(copy.AbsenceCaseStatusId);
                copy.AbsenceCaseStatusDesc = copy.AbsenceCaseStatuses.StatusDesc;
                copy.LeaveType = store.ApplicationGroup(copy.ApplicationGroupId);
                copy.AbsenceCaseHistories = null;
                foreach (var file in copy.AbsWorkFlow?.AbsWorkFlowAttachments ?? new List<AbsWorkFlowAttachment>())
                {
                    file.FileData = null;
                }
                copy.AbsWorkflowAttachment = copy.AbsWorkFlow?.AbsWorkFlowAttachments;
                return Results.Ok(copy);
            }
        });

        absence.MapGet("UpdateAbsenceStatus", (int id, string userName, int status) =>
        {
            lock (store.Gate)
            {
                var stored = absences.FirstOrDefault(a => a.AbsenceRequestId == id);
                if (stored == null || seed.Statuses.All(s => s.AbsenceCaseStatusId != status))
                {
                    return Results.NotFound();
                }
                stored.AbsenceCaseStatusId = status;
                stored.AbsenceCaseStatusUpdateDate = stored.ModifiedDate = DateTime.Now;
                stored.ModifiedBy = userName;
                History(stored, userName);
                return Results.Ok(true);
            }
        });

        absence.MapGet("AbsenceCaseHistory", (int absenceId) =>
        {
            lock (store.Gate)
            {
                return absences.Where(a => a.AbsenceRequestId == absenceId).SelectMany(a => a.AbsenceCaseHistories).OrderBy(h => h.CreatedDate)
                    .Select(h => new AbsenceCaseHistory
                    {
                        AbsenceCaseHistoryId = h.AbsenceCaseHistoryId,
                        AbsenceRequestId = h.AbsenceRequestId,
                        AbsenceCaseStatusId = h.AbsenceCaseStatusId,
                        CreatedBy = h.CreatedBy,
                        CreatedDate = h.CreatedDate,
                        StatusDesc = Status(h.AbsenceCaseStatusId).StatusDesc
                    }).ToList();
            }
        });

        absence.MapGet("GetSickLeaveAttachment", (int sickLeaveAttachmentId) =>
        {
            lock (store.Gate)
            {
                // The file comes with its workflow's owner, as the portal checks it against the
                // signed-in employee.
                var file = Attachments().FirstOrDefault(f => f.AbsWorkFlowAttachmentId == sickLeaveAttachmentId);
                var owner = absences.FirstOrDefault(a => a.AbsWorkFlow?.AbsWorkFlowAttachments.Contains(file) == true);
                return file == null ? Results.NotFound() : Results.Ok(new AbsWorkFlowAttachment
                {
                    AbsWorkFlowAttachmentId = file.AbsWorkFlowAttachmentId,
                    AbsWorkFlowId = file.AbsWorkFlowId,
                    FileName = file.FileName,
                    FileData = file.FileData,
                    CreatedBy = file.CreatedBy,
                    CreatedDate = file.CreatedDate,
                    AbsWorkFlows = new AbsWorkFlow
                    {
                        AbsWorkFlowId = owner.AbsWorkFlow.AbsWorkFlowId,
                        Ein = owner.AbsWorkFlow.Ein,
                        AbsenceRequestId = owner.AbsenceRequestId
                    }
                });
            }
        });

        // One row per requested day; weekends are days off. Refused: a day that another live absence
        // of the employee holds, hours beyond the balance of the kind. H&A: fewer than three working
        // days and sick leave still left have their own codes. Sick leave longer than three working
        // days needs documentation.
        absence.MapGet("ValidateAbsenceAvailability", (HttpRequest request) =>
        {
            string ein = Text(request, "EIN");
            int group = Number(request, "ApplicationGroupId"), id = Number(request, "AbsenceRequestId");
            DateTime? start = Date(Text(request, "StartDate")), end = Date(Text(request, "EndDate"));
            if (start == null || end == null || end < start)
            {
                return Results.BadRequest("A start date and an end date on or after it are required.");
            }
            TimeSpan? from = TimeSpan.TryParse(Text(request, "StartTime"), out var f) ? f : null, to = TimeSpan.TryParse(Text(request, "EndTime"), out var t) ? t : null;
            var days = Days(start.Value, end.Value, group, from, to);
            var workDays = days.Count(d => d.Group != DaysOff);
            var hours = days.Where(d => d.Group != DaysOff).Sum(d => d.Hours);
            DateTime? due = group == HA || (group == Sick && workDays > 3) ? end.Value.Date.AddDays(7) : null;
            // The days that the absence being edited already holds are old, the others new.
            List<DateTime?> held;
            lock (store.Gate)
            {
                held = absences.Where(a => a.AbsenceRequestId == id).SelectMany(a => a.AbsenceDetails).Select(x => x.LeaveStartDate?.Date).ToList();
            }
            var rows = days.Select(d => new ValidateLeaveResponse
            {
                LeaveStartDate = d.Date,
                ApplicationGroupId = d.Group,
                LeaveDescription = GroupName(d.Group),
                NewOldRequest = held.Contains(d.Date) ? "Old" : "New",
                AbsenceHours = d.Hours,
                LeaveStartTime = d.Start,
                LeaveEndTime = d.End,
                Absencerequestid = id,
                DocumentationDueDate = d.Group == DaysOff ? null : due,
                StatusCode = d.Group == DaysOff ? CodeDaysOff : CodeSuccess,
                StatusDescription = d.Group == DaysOff ? "Days off" : due != null ? "SuccessDocumentation" : "Success"
            }).ToList();
            ValidationResponse Answer(int code, string description) => new()
            {
                StatusCode = code,
                StatusDescription = description,
                ValidateLeaveResponseTable = rows
            };

            lock (store.Gate)
            {
                var taken = days.Select(d => (d.Date, By: absences.FirstOrDefault(a => a.Ein == ein && a.AbsenceRequestId != id && a.AbsenceCaseStatusId != Cancelled
                    && a.AbsenceDetails.Any(x => x.LeaveStartDate?.Date == d.Date)))).FirstOrDefault(x => x.By != null);
                if (taken.By != null)
                {
                    var by = taken.By;
                    return Results.Ok(Answer(CodeTaken, $"{taken.Date:MM/dd/yyyy} is already taken by absence {by.AbsenceRequestId} "
                        + $"({GroupName(by.ApplicationGroupId)}, {by.StartDate:MM/dd/yyyy} - {by.EndDate:MM/dd/yyyy})."));
                }
                if (hours > Balance(ein, group))
                {
                    return Results.Ok(Answer(CodeBalance, $"The {hours:0.##} hours requested are more than the {Balance(ein, group):0.##} hours of {GroupName(group)} left."));
                }
            }
            var sickLeft = Balance(ein, Sick) > 0;
            if (workDays == 0)
            {
                return Results.Ok(Answer(CodeDaysOff, "All the requested days are days off."));
            }
            if (group == HA && workDays < 3)
            {
                var code = CodeShortHA;
                if (sickLeft)
                {
                    code = CodeSickLeftShortHA;
                }
                return Results.Ok(Answer(code, "Fewer than three consecutive days of missed work."));
            }
            if (group == HA && sickLeft)
            {
                return Results.Ok(Answer(CodeSickLeft, "Sick leave is still left in your balance."));
            }
            if (group == HA)
            {
                return Results.Ok(Answer(CodeSuccess, $"Please describe the absence, certify it and attach the documentation by {due:MM/dd/yyyy}."));
            }
            if (due != null)
            {
                return Results.Ok(Answer(CodeNeedDocumentation, $"This absence is longer than three working days: a sick leave case is opened and documentation is due by {due:MM/dd/yyyy}."));
            }
            return Results.Ok(Answer(CodeSuccess, "Success"));
        });

        // Creates the absence, or updates the one of AbsenceRequestId: its days, workflow, new
        // attachments and a history row; answers the saved id.
        absence.MapPost("saveabsence", (AbsenceRequestDTO dto) =>
        {
            lock (store.Gate)
            {
                var stored = absences.FirstOrDefault(a => a.AbsenceRequestId == dto.AbsenceRequestId);
                if (dto.AbsenceRequestId > 0 && stored == null)
                {
                    return Results.NotFound();
                }
                if (stored == null)
                {
                    stored = new AbsenceRequest
                    {
                        AbsenceRequestId = absences.Max(a => a.AbsenceRequestId) + 1,
                        Ein = dto.Ein,
                        LeaveSourceId = dto.LeaveSourceId,
                        AbsenceCaseStatusId = dto.AbsenceCaseStatusId,
                        CreatedBy = dto.CreatedBy,
                        CreatedDate = dto.CreatedDate,
                        IsEditable = true,
                        AbsenceCaseHistories = new List<AbsenceCaseHistory>()
                    };
                    absences.Add(stored);
                }
                var first = stored.AbsenceDetails?.FirstOrDefault();
                TimeSpan? from = dto.StartTime ?? first?.LeaveStartTime, to = dto.EndTime ?? first?.LeaveEndTime;
                stored.ApplicationGroupId = dto.ApplicationGroupId > 0 ? dto.ApplicationGroupId : stored.ApplicationGroupId;
                stored.LeaveRequestId = dto.OriginalFMLRequestId > 0 ? dto.OriginalFMLRequestId : stored.LeaveRequestId;
                stored.StartDate = dto.StartDate;
                stored.EndDate = dto.EndDate;
                stored.IsDaysoff = dto.IsDaysoff ?? stored.IsDaysoff;
                stored.EmployeeNotes = dto.EmployeeNotes ?? stored.EmployeeNotes;
                stored.IsWorkFlow = dto.IsWorkFlow ?? stored.IsWorkFlow;
                stored.IsReturntoWorkDate = dto.IsReturnToWorkDate ?? stored.IsReturntoWorkDate;
                stored.ReturnToWorkDate = dto.ReturnToWorkDate ?? stored.ReturnToWorkDate;
                stored.ModifiedBy = dto.ModifiedBy;
                stored.ModifiedDate = dto.ModifiedDate;
                var days = Days(dto.StartDate, dto.EndDate, stored.ApplicationGroupId, stored.IsDaysoff == false ? from : null, stored.IsDaysoff == false ? to : null);
                stored.AbsenceDetails = Details(stored.AbsenceRequestId, days, dto.ModifiedBy, DateTime.Now);
                if (stored.ApplicationGroupId == HA || (stored.ApplicationGroupId == Sick && days.Count(d => d.Group != DaysOff) > 3))
                {
                    stored.DocumentationDueDate = dto.EndDate.Date.AddDays(7);
                }
                var files = dto.AbsWorkflowAttachment ?? new List<AbsWorkFlowAttachment>();
                if (stored.AbsWorkFlow == null && (stored.IsWorkFlow == true || files.Count > 0))
                {
                    stored.AbsWorkFlow = new AbsWorkFlow
                    {
                        AbsWorkFlowId = absences.Max(a => a.AbsWorkFlow?.AbsWorkFlowId ?? 0) + 1,
                        Ein = stored.Ein,
                        AbsenceRequestId = stored.AbsenceRequestId,
                        CreatedBy = dto.ModifiedBy,
                        CreatedDate = DateTime.Now
                    };
                }
                foreach (var file in files)
                {
                    file.AbsWorkFlowAttachmentId = Attachments().Select(a => a.AbsWorkFlowAttachmentId).DefaultIfEmpty().Max() + 1;
                    file.AbsWorkFlowId = stored.AbsWorkFlow.AbsWorkFlowId;
                    stored.AbsWorkFlow.AbsWorkFlowAttachments.Add(file);
                }
                History(stored, dto.ModifiedBy);
                return Results.Ok(new { stored.AbsenceRequestId });
            }
        });

        // The portal's query reads "module=Employee&status=N&type=..."; the module is the portal
        // that sends, status the e-mail kind (1 created, 2 changed, 3 cancelled) and type the
        // application group.
        Api.Area(app, "WebAPIEmailAbsenceController").MapGet("SendEmail", (HttpRequest request) =>
        {
            var kind = Number(request, "status") switch { 1 => "submitted", 2 => "changed", 3 => "cancelled", _ => "updated" };
            var employee = store.Employee(Text(request, "ein"));
            var group = store.ApplicationGroup(Number(request, "type"));
            if (string.IsNullOrEmpty(employee?.Email) || group == null)
            {
                return false;
            }
            var body = $"{employee.FirstName} {employee.LastName} ({employee.MDotEIN}) {kind} {group.ApplicationGroupName} absence {Text(request, "absenceId")}.\n"
                + $"Start: {Text(request, "start")}\nEnd: {Text(request, "end")}\nPrevious end: {Text(request, "previousend")}\nPartial day: {Text(request, "partialDay")}\nSent from: {Text(request, "module")}";
            outbox.Record($"{employee.Email}, {group.ApplicationGroupEmail}", $"{group.ApplicationGroupName} absence {Text(request, "absenceId")} {kind}", body);
            return true;
        });
    }

    static string Text(HttpRequest request, string key) => request.Query[key].ToString().Trim();

    static int Number(HttpRequest request, string key) => int.TryParse(Text(request, key), out var n) ? n : 0;

    static DateTime? Date(string text) =>
        DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) || DateTime.TryParse(text, out d) ? d : null;

    // The days from start to end: weekend days are days off (no hours), the others of the group,
    // eight hours or the partial-day span when a one-day absence has times.
    static List<Day> Days(DateTime start, DateTime end, int group, TimeSpan? from, TimeSpan? to)
    {
        var partial = from.HasValue && to.HasValue && start.Date == end.Date;
        return Enumerable.Range(0, Math.Max(0, (end.Date - start.Date).Days + 1)).Select(i => start.Date.AddDays(i))
            .Select(d => d.DayOfWeek is DayOfWeek.Saturday or DayOfWeek.Sunday
                ? new Day(d, DaysOff, 0, null, null)
                : new Day(d, group, partial ? (decimal)(to.Value - from.Value).TotalHours : 8, partial ? from : null, partial ? to : null)).ToList();
    }

    static List<AbsenceDetail> Details(int id, List<Day> days, string by, DateTime when) => days.Select((d, i) => new AbsenceDetail
    {
        AbsenceDetailId = id * 1000 + i + 1,
        AbsenceRequestId = id,
        LeaveStartDate = d.Date,
        ApplicationGroupId = d.Group,
        AbsenceHours = d.Hours,
        LeaveStartTime = d.Start,
        LeaveEndTime = d.End,
        CreatedBy = by,
        CreatedDate = when
    }).ToList();
}

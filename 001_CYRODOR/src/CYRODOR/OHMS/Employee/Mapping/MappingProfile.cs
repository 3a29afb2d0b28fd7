/*
 * Registers the AutoMapper type maps for the employee site: tasks, company master requests, case
 * notes, leave requests and the absence request screens. Leave request maps run both ways. The
 * reverse direction turns placeholder values back into nulls, so the DTO side sees empty fields.
 */
using AutoMapper;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Domain.Entities.SickLeave;
using CYRODOR.OHMS.Employee.Models;

namespace CYRODOR.OHMS.Employee.Mapping
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<Task, Task>().ReverseMap();
            CreateMap<TaskDTO, Task>().ReverseMap();            
            CreateMap<CompanyMasterRequestDTO, CompanyMaster>();
            CreateMap<CaseNote, TaskCaseNoteDTO>();
            CreateMap<CaseNote, EmployeeLeaveCaseNoteDTO>();

            // Going forward, the DTO's AssignedBy feeds the entity's AssignBy. Going back,
            // MinValue dates and "0" assignee strings become null. For example, an entity with
            // AssignedTo "0" and AssignDate DateTime.MinValue maps to a DTO with both fields null.
            CreateMap<LeaveRequestDTO, LeaveRequest>()                
                .ForMember(d => d.Reason_ImpactDate, p => p.MapFrom(s => s.Reason_ImpactDate))
            .ForMember(d => d.AssignBy, p => p.MapFrom(s => s.AssignedBy))
            .ForMember(d => d.AssignedTo, p => p.MapFrom(s => s.AssignedTo))
            .ForMember(d => d.AssignDate, p => p.MapFrom(s => s.AssignDate))
                .ReverseMap()
                .ForMember(d => d.Reason_ImpactDate, p => p.MapFrom(s => ((s.Reason_ImpactDate == DateTime.MinValue )? (DateTime?)null: s.Reason_ImpactDate)))
                .ForMember(d => d.AssignedBy, p => p.MapFrom(s => ((s.AssignBy=="0")? null: s.AssignBy)))
                .ForMember(d => d.AssignedTo, p => p.MapFrom(s => ((s.AssignedTo == "0") ? null : s.AssignedTo)))
                .ForMember(d => d.AssignDate, p => p.MapFrom(s => ((s.AssignDate == DateTime.MinValue) ? (DateTime?)null : s.AssignDate)))
                ;

            CreateMap<EmployeeLeaveCaseNote, ViewEmployeeLeaveCaseNote>();

            // Absences: the saved request fills the edit screens, the screens fill the save payload.
            CreateMap<AbsenceRequest, PLRequestViewModel>();
            CreateMap<AbsenceRequest, FMLRequestViewModel>();
            CreateMap<AbsenceRequest, SLRequestViewModel>();
            CreateMap<AbsenceRequest, HALRequestViewModel>();
            // The screen view models map only forward to the save DTO. No map leads from them back
            // to AbsenceRequest.
            CreateMap<PLRequestViewModel, AbsenceRequestDTO>();
            CreateMap<FMLRequestViewModel, AbsenceRequestDTO>();
            CreateMap<SLRequestViewModel, AbsenceRequestDTO>();
            CreateMap<HALRequestViewModel, AbsenceRequestDTO>();

        }
    }
}

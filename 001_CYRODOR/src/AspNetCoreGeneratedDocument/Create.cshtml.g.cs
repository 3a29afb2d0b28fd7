#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Linq.Expressions;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using CYRODOR.OHMS.Domain;
    using CYRODOR.OHMS.Domain.Entities;
    using X.PagedList;
    using CYRODOR.OHMS.Domain;
    using CYRODOR.OHMS.Domain.DTO;
    using CYRODOR.OHMS.Domain.Entities;
    using CYRODOR.OHMS.Domain;
    using CYRODOR.OHMS.Domain.DTO;
    using CYRODOR.OHMS.Domain.Entities;
    using X.PagedList;
    using CYRODOR.OHMS.Employee.Models;
    using CYRODOR.OHMS.Employee;
    using CYRODOR.OHMS.Employee.Models;
#line 2 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\_ViewImports.cshtml"
    using CYRODOR.OHMS.Domain;

#line default
#line hidden
#nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"afbcb0f004dd2ed3184f959a8dc7289e2b076ab0ff24bd3696f75e914f108e3f", @"/Views/FMLA/Create.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"1065d5f67f1c0d7db3522ec07d99113ffbad29ff8774cc3d6525e563dd74929f", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FMLA/Create.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FMLA_Create : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<CYRODOR.OHMS.Employee.Models.LeaveRequestViewModel>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 7 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
  
    ViewBag.Title = "Create FML";
    Layout = "~/Views/Shared/_LayoutEmployee.cshtml";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n<div class=\"row my-3\">\r\n    <div class=\"clearfix\">\r\n        ");
#nullable restore
#line 13 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
   Write(Html.ActionLink("Back to Dashboard", "Index", "FMLA", null, new { @class = "btn btn-default  btn-lg float-end", style = "max-width: 20rem;" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
    </div>
</div>

<div class=""row"">
     <center><h2 class=""message-alert-danger"" title=""Create FML"">Create FMLA</h2></center>
 </div>


");
#nullable restore
#line 21 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
 using (Html.BeginForm("create", "FMLA", FormMethod.Post, new { id = "createform", autocomplete = "off" }))
{

#line default
#line hidden
#nullable disable
#nullable restore
#line 23 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
Write(Html.AntiForgeryToken());

#line default
#line hidden
#nullable disable
            WriteLiteral("    <div class=\"row\">\r\n        <div class=\"col-md-12\">\r\n");
#nullable restore
#line 26 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
             if (ViewData.ModelState.Any(x => x.Value.Errors.Any()))
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <div class=\"alert alert-danger\" id=\"pageMessage\">\r\n                    <div class=\"glyphicon glyphicon-ban-circle\" id=\"pageMessageType\">\r\n                        <span class=\"MessageTitleAlign\" id=\"pageMessageText\">Alert:</span>\r\n                    </div>\r\n                    <div>\r\n                        ");
#nullable restore
#line 32 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.ValidationSummary(false, "", new { @class = "text-danger" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n");
#nullable restore
#line 35 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("        </div>\r\n    </div>\r\n");
            WriteLiteral(@"    <div id=""divReasonforLeave"" class=""card my-2"" aria-labelledby=""lblReasonforLeave"">
        <div class=""card-header"">
            Reason for Leave
        </div>
        <div class=""card-body"" aria-label=""body"">
            ");
#nullable restore
#line 50 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
       Write(Html.DropDownListFor(model => model.Lr.ReasonId, Model.LReasonItems, new { id = "reasonid", @class = "form-select" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </div>\r\n    </div>\r\n");
            WriteLiteral("    <div id=\"form\" style=\"display:none\">\r\n        <div ");
            WriteLiteral(@" class=""card my-2"" aria-labelledby=""lblEmployeeData"">
            <div class=""card-header"">
                Part I: Employee Data
            </div>
            <div class=""card-body"" aria-label=""body"">
");
            WriteLiteral("                    <div class=\"row mb-2\">\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-6 col-lg-3\">\r\n                            <label for=\"EmpName\">First Name</label>\r\n                            ");
#nullable restore
#line 88 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(model => model.Ed.FirstName, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-6 col-lg-3\">\r\n                            <label for=\"EmpName\">Last Name</label>\r\n                            ");
#nullable restore
#line 91 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(m => m.Ed.LastName, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-6 col-lg-3\">\r\n                            <label for=\"JobDesc\">Job Description</label>\r\n                            ");
#nullable restore
#line 94 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(x => x.Ed.JobDescription, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-6 col-lg-3\">\r\n                            <label for=\"JobDesc\">Department</label>\r\n                            ");
#nullable restore
#line 97 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(x => x.Ed.DepartmentName, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"row mb-2\">\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-6 col-lg-3\">\r\n                            <label for=\"Dateofbirth\">Date Of Birth</label>\r\n                            ");
#nullable restore
#line 103 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(x => x.Ed.BirthDate, "{0:MM/dd/yyyy}", new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-6 col-lg-3\">\r\n                            <label for=\"Streetaddress\">Street address</label>\r\n                            ");
#nullable restore
#line 106 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(x => x.Ed.Address, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-6 col-lg-3\">\r\n                            <label for=\"City\">City</label>\r\n                            ");
#nullable restore
#line 109 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(x => x.Ed.City, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-2 col-lg-1\">\r\n                            <label for=\"City\">State</label>\r\n                            ");
#nullable restore
#line 112 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(x => x.Ed.State, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-3 col-lg-2\">\r\n                            <label for=\"Zipcode\">Zip Code</label>\r\n                            ");
#nullable restore
#line 115 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(x => x.Ed.Zip, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n\r\n                    </div>\r\n\r\n                    <div class=\"row mb-2\">\r\n                        <div class=\"form-group mb-3 col-sm-12 col-md-6 col-lg-3\">\r\n                            <label for=\"Phonenum\">Phone Number</label>\r\n                            ");
#nullable restore
#line 122 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(x => x.Ed.PhoneNumber, new { @class = "form-control", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n\r\n                        <div class=\"form-group mb-3 mt-2 col-sm-12 col-md-6 col-lg-3 \">\r\n                            <label for=\"Safety\">Safety Sensitive ?</label>\r\n");
#nullable restore
#line 126 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                             if (Model.Ed.safetys == "T")
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <div class=\"form-check form-check-inline\">\r\n\r\n                                    <input class=\"form-check-input\" type=\"checkbox\" id=\"safetyTT\" checked=\"checked\"");
            BeginWriteAttribute("value", " value=\"", 5946, "\"", 5954, 0);
            EndWriteAttribute();
            WriteLiteral(" disabled>\r\n                                    <label class=\"form-check-label\">Yes</label>\r\n                                </div>\r\n                                <div class=\"form-check form-check-inline\">\r\n\r\n                                    <input class=\"form-check-input\" type=\"checkbox\" id=\"safetyOtherT\"");
            BeginWriteAttribute("value", " value=\"", 6267, "\"", 6275, 0);
            EndWriteAttribute();
            WriteLiteral(" disabled>\r\n                                    <label class=\"form-check-label\">No</label>\r\n                                </div>\r\n");
#nullable restore
#line 134 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                            }
                            else
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <div class=\"form-check form-check-inline\">\r\n\r\n                                    <input class=\"form-check-input\" type=\"checkbox\" id=\"safetyTT\"");
            BeginWriteAttribute("value", " value=\"", 6679, "\"", 6687, 0);
            EndWriteAttribute();
            WriteLiteral(" disabled>\r\n                                    <label class=\"form-check-label\">Yes</label>\r\n                                </div>\r\n                                <div class=\"form-check form-check-inline\">\r\n\r\n                                    <input class=\"form-check-input\" type=\"checkbox\" id=\"safetyOtherT\"");
            BeginWriteAttribute("value", " value=\"", 7000, "\"", 7008, 0);
            EndWriteAttribute();
            WriteLiteral(" checked=\"checked\" disabled>\r\n                                    <label class=\"form-check-label\">No</label>\r\n                                </div>\r\n");
#nullable restore
#line 142 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                            }

#line default
#line hidden
#nullable disable
            WriteLiteral("                        </div>\r\n                        <div class=\"form-group mb-3 mt-2 col-sm-12 col-md-12 col-lg-6\">\r\n                            <label for=\"JobDesc\">Commercial\u00A0Drivers\u00A0License (CDL) Required ?</label>\r\n");
#nullable restore
#line 145 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                             if (Convert.ToBoolean(Model.Ed.CDLStatus))
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <div class=\"form-check form-check-inline\">\r\n\r\n                                    <input class=\"form-check-input\" type=\"checkbox\" id=\"cdlT\" checked=\"checked\"");
            BeginWriteAttribute("value", " value=\"", 7714, "\"", 7722, 0);
            EndWriteAttribute();
            WriteLiteral(" disabled>\r\n                                    <label class=\"form-check-label\">Yes</label>\r\n                                </div>\r\n                                <div class=\"form-check form-check-inline\">\r\n\r\n                                    <input class=\"form-check-input\" type=\"checkbox\" id=\"cdlN\"");
            BeginWriteAttribute("value", " value=\"", 8027, "\"", 8035, 0);
            EndWriteAttribute();
            WriteLiteral(" disabled>\r\n                                    <label class=\"form-check-label\">No</label>\r\n                                </div>\r\n");
#nullable restore
#line 153 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                            }
                            else
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <div class=\"form-check form-check-inline\">\r\n\r\n                                    <input class=\"form-check-input\" type=\"checkbox\" id=\"cdlF\"");
            BeginWriteAttribute("value", " value=\"", 8437, "\"", 8445, 0);
            EndWriteAttribute();
            WriteLiteral(" disabled>\r\n                                    <label class=\"form-check-label\">Yes</label>\r\n                                </div>\r\n                                <div class=\"form-check form-check-inline\">\r\n\r\n                                    <input class=\"form-check-input\" type=\"checkbox\" id=\"cdlFN\" checked=\"checked\"");
            BeginWriteAttribute("value", " value=\"", 8769, "\"", 8777, 0);
            EndWriteAttribute();
            WriteLiteral(" disabled>\r\n                                    <label class=\"form-check-label\">No</label>\r\n                                </div>\r\n");
#nullable restore
#line 161 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                            }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>

                    </div>
                    <div class=""row"">
                        <div class=""col-md-4"">
                            <label for=""JobFunctions"">Essential Job Functions</label>
                            <div class=""col-lg-12"">
                                ");
#nullable restore
#line 168 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                           Write(Html.TextAreaFor(x => x.Ed.JobFunctions, new { @class = "form-control col-md-12", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                    ");
#nullable restore
#line 172 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
               Write(Html.HiddenFor(m => m.Ed.DeptNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n\r\n");
            WriteLiteral(@"            </div>
        </div>

        <div id=""divChildReq"" style=""display:none"" class=""card my-2"" aria-labelledby=""lblReasonforReq"">
            <div class=""card-header"">
                Part II: Reason for Request
            </div>
            <div class=""card-body"" aria-label=""body"">
                <div class=""row"">
                    <div class=""form-group col-md-6"">
                        <label>Birth of Child</label>
                    </div>
                    <div class=""form-group col-md-3 required"">
                        <label for=""Dateofbirth"">Expected Due Date</label>
                        ");
#nullable restore
#line 194 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.ChildBirthDt, "{0:MM/dd/yyyy}", new { @class = "date-picker form-control", id = "txtdate", placeholder = "MM/dd/yyyy" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                    </div>
                </div>
            </div>

        </div>

        <div id=""divAdoptionReq"" style=""display:none"" class=""card my-2"" aria-labelledby=""lblAdoptionReq"">
            <div class=""card-header"">
                Part II: Reason for Request
            </div>

            <div class=""card-body"" aria-label=""body"">
                <div class=""row"">
                    <div class=""form-group col-md-6"">
                        <label>Placement for Adoption /Foster Care</label>
                    </div>
                    <div class=""form-group col-md-6 required"">
                        <label for=""Dateofbirth"">Date to Begin Care Of Child</label>
                        ");
#nullable restore
#line 213 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.ChildCareDt, "{0:MM/dd/yyyy}", new { @class = "date-picker form-control", id = "txtcaredate", placeholder = "MM/dd/yyyy" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"

                    </div>
                </div>
            </div>

        </div>

        <div id=""divHealthReq"" style=""display:none"" class=""card my-2"" aria-labelledby=""lblHealthReq"">
            <div class=""card-header"">
                Part II: Reason for Request

            </div>
            <div class=""card-body"" aria-label=""body"">
                <div class=""row"">
                    <div class=""form-group col-md-6"">
                        <label>
                            Serious Health Condition of Employee
                        </label>
                    </div>
                </div>
            </div>

        </div>

        <div id=""divillFamilyMem"" style=""display:none"" class=""card my-2"" aria-labelledby=""lblillFamilyMem"">
            <div class=""card-header"">
                Part II: Reason for Request
            </div>
            <div class=""card-body"" aria-label=""body"">
                <div class=""row"">
                    <div class=""form-group col");
            WriteLiteral("-md-6\">\r\n                        <label>Care of Seriously ill Family Member</label>\r\n                    </div>\r\n                </div>\r\n\r\n                <div class=\"row\">\r\n\r\n                    <div class=\"form-group col-lg-3 col-md-6 required\">\r\n                        <label for=\"Name\">First Name</label>\r\n                        ");
#nullable restore
#line 273 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.DependentFirst_Name, new { @class = "form-control", autocomplete = "off" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                    </div>\r\n                    <div class=\"form-group col-lg-3 col-md-6 required\">\r\n                        <label for=\"Name\">Last Name</label>\r\n                        ");
#nullable restore
#line 278 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.DependentLast_Name, new { @class = "form-control", autocomplete = "off" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                    </div>\r\n                    <div class=\"form-group col-lg-3 col-md-6 required\">\r\n                        <label for=\"Relationship\">Relationship</label>\r\n                        ");
#nullable restore
#line 283 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.DropDownListFor(model => model.Relationship, Model.RelationItems, new { @class = "form-select" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                    </div>\r\n\r\n                    <div class=\"form-group col-lg-2 col-md-6 required\" id=\"Reason_ImpactDate\">\r\n                        <label for=\"Dateofbirth\">Date Of Birth</label>\r\n                        ");
#nullable restore
#line 288 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.Reason_ImpactDate, "{0:MM/dd/yyyy}", new { @class = "date-picker form-control", id = "txtillfammemdate", placeholder = "MM/dd/yyyy", autocomplete = "off" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                    </div>
                </div>
            </div>

        </div>

        <div id=""divMilitaryFamily"" style=""display:none"" class=""card my-2"" aria-labelledby=""lblMilitaryFamily"">
            <div class=""card-header"">
                Part II: Reason for Request
            </div>
            <div class=""card-body"" aria-label=""body"">
                <div class=""row"">
                    <div class=""form-group col-md-3"">
                        <label>Military Family(Exigency) Leave</label>
                    </div>
                    <div class=""form-group col-md-3 required"">
                        <label for=""Name"">First Name</label>
                        ");
#nullable restore
#line 305 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.MFamilyDependentFirst_Name, new { @class = "form-control" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"form-group col-md-3 required\">\r\n                        <label for=\"Name\">Last Name</label>\r\n                        ");
#nullable restore
#line 308 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.MFamilyDependentLast_Name, new { @class = "form-control" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"form-group col-md-3 required\">\r\n                        <label for=\"Relationship\">Relationship</label>\r\n                        ");
#nullable restore
#line 311 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.DropDownListFor(model => model.Relationship, Model.RelationItems, new { @class = "form-select" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </div>\r\n\r\n                </div>\r\n            </div>\r\n\r\n        </div>\r\n\r\n        <div id=\"divMCareGiver\" style=\"display:none\" class=\"card my-2\" aria-labelledby=\"lblMCareGiver\">\r\n            <div class=\"card-header\">\r\n                Part II: Reason for Request\r\n            </div>\r\n            <div class=\"card-body\" aria-label=\"body\">\r\n                <div class=\"row\">\r\n                    <div class=\"form-group col-md-3\">\r\n                        <label>Military Care Giver Leave</label>\r\n                    </div>\r\n                    <div class=\"form-group col-md-3 required\">\r\n                        <label for=\"Name\">First Name</label>\r\n                        ");
#nullable restore
#line 334 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.MCareDependentFirst_Name, new { @class = "form-control" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"form-group col-md-3 required\">\r\n                        <label for=\"Name\">Last Name</label>\r\n                        ");
#nullable restore
#line 337 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.MCareDependentLast_Name, new { @class = "form-control" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"form-group col-md-3 required\">\r\n                        <label for=\"Relationship\">Relationship</label>\r\n                        ");
#nullable restore
#line 340 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.DropDownListFor(model => model.Relationship, Model.RelationItems, new { @class = "form-select" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                    </div>\r\n\r\n                    <div class=\"col-md-3\"></div>\r\n                </div>\r\n            </div>\r\n\r\n        </div>\r\n\r\n        <div id=\"divLeaveReq\" class=\"card my-2\" aria-labelledby=\"lblLeaveReq\">\r\n            <div class=\"card-header\">\r\n                Part III: Leave Request (Request dates are subject to review based upon eligibility criteria and submission date)\r\n            </div>\r\n            <div class=\"card-body\" aria-label=\"body\">\r\n                <div class=\"row\">\r\n\r\n                    <div class=\"form-group form-check col-lg-3 col-md-6\">\r\n                        <label class=\"form-check-label\">\r\n                            ");
#nullable restore
#line 356 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.RadioButton("LeaveRequestTypeId", "1", new { id = "blockoftime", @class = "control-label form-check-input" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            Block of Time (Continuous Leave)
                        </label>
                    </div>
                    <div class=""form-group form-check col-lg-3 col-md-6"">
                        <label class=""form-check-label"">
                            ");
#nullable restore
#line 361 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.RadioButton("LeaveRequestTypeId", "2", new { id = "Episodic", @class = "control-label form-check-input" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            Episodic FlareUps (Intermittent Leave)
                        </label>
                    </div>
                    <div class=""form-group form-check col-lg-3  col-md-6"">
                        <label class=""form-check-label"">
                            ");
#nullable restore
#line 366 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.RadioButton("LeaveRequestTypeId", "3", new { id = "treatments", @class = "control-label form-check-input" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            Treatments /Appointments (Intermittent Leave)
                        </label>
                    </div>
                    <div class=""form-group form-check col-lg-3 col-md-6"">
                        <label class=""form-check-label"">
                            ");
#nullable restore
#line 371 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.RadioButton("LeaveRequestTypeId", "4", new { id = "reduced", @class = "control-label form-check-input" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            Reduced Work Schedule
                        </label>
                    </div>

                </div>
                <div id=""divdates"" class=""row m-3"" style=""display:none"">
                    <div class=""form-group col-md-6 required"">
                        <label for=""Dateofbirth"">Requested Start Date:</label>
                        ");
#nullable restore
#line 379 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.Eligibility_StartDate, "{0:MM/dd/yyyy}", new { @class = "date-picker form-control", id = "txtstrtdate", placeholder = "MM/dd/yyyy" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </div>\r\n                    <div class=\"form-group col-md-6 required\">\r\n                        <label for=\"Dateofbirth\">End Date:</label>\r\n                        ");
#nullable restore
#line 382 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(x => x.Eligibility_EndDate, "{0:MM/dd/yyyy}", new { @class = "date-picker form-control", id = "txtenddate", placeholder = "MM/dd/yyyy" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n                <div id=\"divfamilyfields\" style=\"display:none\">\r\n                    <div class=\"row mt-3\">\r\n                        <div class=\"form-group col-md-12\">\r\n                            <label for=\"ConditionCommencedDate\">\r\n                                Briefly describe the care you will provide to your family member: <i>(Check all that apply)</i>\r\n                            </label> <br />\r\n\r\n                            <div class=\"form-check form-check-inline\">\r\n                                <label class=\"form-check-label\">\r\n                                    <div class=\"form-check-input\">\r\n                                        ");
#nullable restore
#line 396 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                                   Write(Html.EditorFor(m => m.Lr.IsCareBasicMedical, false));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </div>\r\n                                    Assistance with basic medical, hygienic, nutritional, or safety needs\r\n                                </label>\r\n                            </div>\r\n\r\n                            <div class=\"form-check form-check-inline\">\r\n                                <label class=\"form-check-label\">\r\n                                    <div class=\"form-check-input\">\r\n                                        ");
#nullable restore
#line 405 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                                   Write(Html.EditorFor(m => m.Lr.IsCareTransportation, false));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </div>\r\n                                    Transportation\r\n                                </label>\r\n                            </div>\r\n\r\n                            <div class=\"form-check form-check-inline\">\r\n                                <label class=\"form-check-label\">\r\n                                    <div class=\"form-check-input\">\r\n                                        ");
#nullable restore
#line 414 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                                   Write(Html.EditorFor(m => m.Lr.IsCarePhysical, false));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </div>\r\n                                    Physical Care\r\n                                </label>\r\n                            </div>\r\n\r\n                            <div class=\"form-check form-check-inline\">\r\n                                <label class=\"form-check-label \">\r\n                                    <div class=\"form-check-input\">\r\n                                        ");
#nullable restore
#line 423 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                                   Write(Html.EditorFor(m => m.Lr.IsCarePsychological, false));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </div>\r\n                                    Psychological Comfort\r\n                                </label>\r\n                            </div>\r\n\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"row\">\r\n                        <div class=\"form-group col-md-2\">\r\n                            <div class=\"form-check form-check-inline\">\r\n                                <label class=\"form-check-label\">\r\n                                    <div class=\"form-check-input\">\r\n                                        ");
#nullable restore
#line 436 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                                   Write(Html.EditorFor(m => m.Lr.IsCareOther, false));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                    </div>\r\n                                    Other:\r\n                                </label>\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"form-group col-md-4\">\r\n                            ");
#nullable restore
#line 442 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextAreaFor(x => x.Lr.CareOtherDescription, new { @class = "form-control" }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </div>
                    </div>
                    <div class=""row  mt-3"">
                        <div class=""form-group col-md-6"">
                            <label for=""ConditionCommencedDate"">Give your best estimate of the amount of leave needed to provide the care described:  </label>
                        </div>
                        <div class=""form-group col-md-5"">
                            ");
#nullable restore
#line 449 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextAreaFor(x => x.Lr.LeaveEstimateForCare, new { @class = "form-control" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"row  mt-3\">\r\n                        <div class=\"form-group col-md-10\">\r\n                            <label for=\"ConditionCommencedDate\"> If a reduced work schedule is necessary to provide the care described, give your best estimate of the reduced schedule you are able to work.</label>\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"row my-2\">\r\n                        <div class=\"form-group col-md-2\">\r\n                            <label>From</label>\r\n                        </div>\r\n                        <div class=\"form-group col-md-2\">\r\n                        ");
#nullable restore
#line 461 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(Html.TextBoxFor(m => m.Lr.ReducedWorkEstimateFromDate, "{0:MM/dd/yyyy}", new { @class = "date-picker form-control", id = "redestfromdt", placeholder = "MM/dd/yyyy" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                        </div>\r\n                        <div class=\"form-group col-md-1\">\r\n                            <label>to</label>\r\n                        </div>\r\n                        <div class=\"form-group col-md-2\">\r\n                            ");
#nullable restore
#line 467 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(m => m.Lr.ReducedWorkEstimateToDate, "{0:MM/dd/yyyy}", new { @class = "date-picker form-control", id = "redesttodt", placeholder = "MM/dd/yyyy" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n \r\n                    <div class=\"row my-2\">  \r\n                        <div class=\"form-group col-md-2\">\r\n                            <label>I am able to work</label>\r\n                        </div>\r\n                        <div class=\"form-group col-md-1\">\r\n                            ");
#nullable restore
#line 477 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(X => X.Lr.ReducedWorkEstimateHours, new { @class = "form-control" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group col-md-2\">\r\n                            <label>hours per day</label>\r\n                        </div>\r\n                        <div class=\"form-group col-md-1\">\r\n                            ");
#nullable restore
#line 482 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(X => X.Lr.ReducedWorkEstimateWeek, new { @class = "form-control" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group col-md-2\">\r\n                            <label>days per week</label>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n\r\n\r\n");
            WriteLiteral(@"        <div id=""divProviderInfo"" class=""card my-2"" aria-labelledby=""lblProviderInfo"">
            <div class=""card-header"">
                Part IV: Treating Provider Information
            </div>
            <div class=""card-body"" aria-label=""body"">
                <div class=""row"">
                    <div id=""replacetarget"">
");
            WriteLiteral("                        ");
#nullable restore
#line 527 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                   Write(await Component.InvokeAsync("ProviderDetails", new { PopUpLst = Model.ProviderLst, providerDetails = Model.ProviderDetails, providers = Model.ProviderDetailsLst }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n        <div id=\"divProviderInfoAlternate\" class=\"card my-2\" aria-labelledby=\"lblProviderInfoAlternate\">\r\n            <div class=\"card-header\">\r\n                Part IV: Treating Provider Information \r\n            </div>\r\n            <div class=\"card-body\" aria-label=\"body\">\r\n                This section is not needed for the selected leave type\r\n            </div>\r\n        </div>\r\n\r\n\r\n        <div id=\"divAuthorization\" class=\"card my-2\" aria-labelledby=\"lblAuthorization\">\r\n            <div class=\"card-header\">\r\n                Part V: Employee Authorization\r\n            </div>\r\n            <div class=\"card-body\" aria-label=\"body\">\r\n                <div class=\"row m-2\">\r\n                    <div class=\"form-group col-lg-12\">\r\n                        <div class=\"form-check form-check-inline\">\r\n                            <label class=\"form-check-label\">\r\n                                <div class=\"form-check-input\">\r\n");
            WriteLiteral("                                    ");
#nullable restore
#line 553 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                               Write(Html.CheckBoxFor(m => m.Authorization, false));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                </div>\r\n                                I hereby authorize the release of medical information contained in my patient record\r\n                                from the treating medical provider indicated in Part IV: Treating Provider Information to the\r\n                                Northfield Commuter Authority for the specific purpose of this FMLA leave request due to\r\n                                serious medical condition. I authorize my treating provider to electronically complete\r\n                                Certification of Health Care Provider for Employee's Serious Health Condition to the extent\r\n                                the medical information relates to this FMLA leave request under the provisions of the\r\n                                FMLA Regulations, 29 C.F.R. §§825.306‐825.308.\r\n                            </label>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n                <div id=\"divsignature\" style=\"");
            WriteLiteral(@"display:none"">
                    <div class=""row m-2"">
                        <div class=""form-group col-md-6 required"">
                            <label for=""Signature"">Signature</label>
                            ");
#nullable restore
#line 571 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(m => m.Signature, new { @class = "form-control inp", @readonly = "readonly" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n\r\n                        <div class=\"form-group col-md-3 required\">\r\n                            <label for=\"Date\">Date Signed</label>\r\n                            ");
#nullable restore
#line 576 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
                       Write(Html.TextBoxFor(m => m.DateSigned, new { @class = "date-picker form-control", id = "txtDateSigned", placeholder = "MM/dd/yyyy" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n\r\n            </div>\r\n\r\n        </div>\r\n\r\n\r\n\r\n    </div>\r\n");
            WriteLiteral(@"    <div class=""row my-3"">
        <div class=""clearfix"">
            <button type=""submit"" id=""btnSubmit"" 
                    class=""btn btn-default btn-lg float-end"" title=""Save FML Info"">
                Submit
            </button>
        </div>
    </div>
");
#nullable restore
#line 607 "E:\ProgramSource\OHMS\CYRODOR.OHMS.Employee\Views\FMLA\Create.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral(@"


<div id='myModal' class='modal' data-backdrop=""false"">
    <div class=""modal-dialog"">
        <div class=""modal-content"">
            <div id='myModalContent'></div>
        </div>
    </div>
</div>
<div id='myModal2' class='modal' data-backdrop=""false"">
    <div class=""modal-dialog"">
        <div class=""modal-content"">
            <div id='myModalContent2'></div>
        </div>
    </div>
</div>



<script>
    $(document).ready(function () {
        $('#reasonid').change(function () {
            //console.log(document.forms[0]);
            SelectedReason(this);
        });
    });

    SelectedReason(document.forms.createform.reasonid);

    function SelectedReason(obj) {

        var value = $(obj).find(""option:selected"").text();
        if (obj.value === ""1"") {
            $(""#form"").show();
            $(""#divChildReq"").show();
            $(""#divAdoptionReq"").hide();
            $(""#divHealthReq"").hide();
            $(""#divillFamilyMem"").hide();
            $(""#divMi");
            WriteLiteral(@"litaryFamily"").hide();
            $(""#divMCareGiver"").hide();
            $(""#divfamilyfields"").hide();
            $(""#divProviderInfo"").show();
            $(""#divProviderInfoAlternate"").hide();      
        }
        else if (obj.value === ""2"") {
            $(""#form"").show();
            $(""#divChildReq"").hide();
            $(""#divAdoptionReq"").show();
            $(""#divHealthReq"").hide();
            $(""#divillFamilyMem"").hide();
            $(""#divMilitaryFamily"").hide();
            $(""#divMCareGiver"").hide();
            $(""#divfamilyfields"").hide();
            $(""#divProviderInfo"").hide();
            $(""#divProviderInfoAlternate"").show();
        }
        else if (obj.value === ""3"") {
            $(""#form"").show();
            $(""#divChildReq"").hide();
            $(""#divAdoptionReq"").hide();
            $(""#divHealthReq"").show();
            $(""#divillFamilyMem"").hide();
            $(""#divMilitaryFamily"").hide();
            $(""#divMCareGiver"").hide();
            $");
            WriteLiteral(@"(""#divfamilyfields"").hide();
            $(""#divProviderInfo"").show();
            $(""#divProviderInfoAlternate"").hide();
        }
        else if (obj.value === ""4"") {
            $(""#form"").show();
            $(""#divChildReq"").hide();
            $(""#divAdoptionReq"").hide();
            $(""#divHealthReq"").hide();
            $(""#divillFamilyMem"").show();
            $(""#divMilitaryFamily"").hide();
            $(""#divMCareGiver"").hide();
            $(""#divfamilyfields"").show();
            $(""#divProviderInfo"").show();
            $(""#divProviderInfoAlternate"").hide();
        }
        else if (obj.value === ""5"") {
            $(""#form"").show();
            $(""#divChildReq"").hide();
            $(""#divAdoptionReq"").hide();
            $(""#divHealthReq"").hide();
            $(""#divillFamilyMem"").hide();
            $(""#divMilitaryFamily"").show();
            $(""#divMCareGiver"").hide();
            $(""#divfamilyfields"").show();
            $(""#divProviderInfo"").hide();
           ");
            WriteLiteral(@" $(""#divProviderInfoAlternate"").show();
        }
        else if (obj.value === ""6"") {
            $(""#form"").show();
            $(""#divChildReq"").hide();
            $(""#divAdoptionReq"").hide();
            $(""#divHealthReq"").hide();
            $(""#divillFamilyMem"").hide();
            $(""#divMilitaryFamily"").hide();
            $(""#divMCareGiver"").show();
            $(""#divfamilyfields"").show();
            $(""#divProviderInfo"").show();
             $(""#divProviderInfoAlternate"").hide();
        }

    }
</script>
<script>
    $(document).ready(function () {
        var value = $('[name=""LeaveRequestTypeId""]:radio:checked').val();
        if (value == 'Checked') {
            $(""div#divdates"").show();
        }

    });
    $(':radio[name=LeaveRequestTypeId]').change(function () {
        var value = $('[name=""LeaveRequestTypeId""]:radio:checked').val();
        if ((value == '1') || (value == '2') || (value == '3') || (value == '4')) {
            $(""div#divdates"").show();
 ");
            WriteLiteral(@"       }

    });
    CheckedLRTypeId(document.forms.createform.LeaveRequestTypeId);
    function CheckedLRTypeId(typeidobj) {
        if ($(typeidobj).is(':checked')) {
            $('#divdates').show();
        } else {
            $('#divdates').hide();
        }
    }
    $(""#safetyT"").prop(""disabled"", true);
    $(""#safetyOther"").prop(""disabled"", true);
    $(""#safetyTT"").prop(""disabled"", true);
    $(""#safetyOtherT"").prop(""disabled"", true);
    $(""#cdlT"").prop(""disabled"", true);
    $(""#cdlN"").prop(""disabled"", true);
    $(""#cdlF"").prop(""disabled"", true);
    $(""#cdlFN"").prop(""disabled"", true);
</script>
<script>
    $(""#btnSubmit"").click(function () {
         $(this).prop('disabled', true);
        $('#divaddprovider:hidden').remove();
        $('#divChildReq:hidden').remove();
        $('#divAdoptionReq:hidden').remove();
        $('#divHealthReq:hidden').remove();
        $('#divillFamilyMem:hidden').remove();
        $('#divMilitaryFamily:hidden').remove();
        $('#divMCare");
            WriteLiteral(@"Giver:hidden').remove();
        $(""#createform"").submit();
    });

</script>
<script>


    $(document).ready(function () {


        $(""#txtdate"").datepicker({
            numberOfMonths: 1,
            format: 'mm/dd/yyyy',
            todayHighlight: true,
            changeYear: true,
            changeMonth: true,
            buttonImageOnly: true,
            yearRange: ""c-1:c+1"",
            onSelect: function (selected) {
                var dt = new Date(selected);
                dt.setDate(dt.getDate() + 1);
            }
        });

        $(""#txtDateSigned"").datepicker({
            numberOfMonths: 1,
            todayHighlight: true,
            changeYear: true,
            changeMonth: true,
            buttonImageOnly: true,
            maxDate: 'today',
            minDate: '0',
            yearRange: ""c:c+1"",
            onSelect: function (selected) {
                var dt = new Date(selected);
                dt.setDate(dt.getDate() + 1);
        ");
            WriteLiteral(@"    }
        });

        $(""#txtstrtdate"").datepicker({
            numberOfMonths: 1,
            changeYear: true,
            changeMonth: true,
            buttonImageOnly: true,
            minDate : new Date(),
            maxDate : new Date(new Date().setMonth(new Date().getMonth() + 2)),
            yearRange: ""c-1:c+1"",
            onSelect: function (selected) {
                var dt = new Date(selected);
                dt.setDate(dt.getDate() + 1);
                $(""#txtenddate"").datepicker(""option"", ""minDate"", selected);
                var stDate = $(""#txtstrtdate"").datepicker(""getDate"");
                stDate.setTime(stDate.getTime() + (1000*60*60*24*365));
                 $(""#txtenddate"").datepicker(""option"", ""maxDate"", stDate)
               
            }
        });

        $(""#txtenddate"").datepicker({
            numberOfMonths: 1,
            changeYear: true,
            changeMonth: true,
            buttonImageOnly: true,
            yearRange: ""c-1:c");
            WriteLiteral(@"+1"",
            onSelect: function (selected) {
                var dt = new Date(selected);
                dt.setDate(dt.getDate() + 1);
                //$(""#txtstrtdate"").datepicker(""option"", ""maxDate"", selected)
            }
        });

        $(""#txtcaredate"").datepicker({
            numberOfMonths: 1,
            format: 'mm/dd/yyyy',
            todayHighlight: true,
            changeYear: true,
            changeMonth: true,
            buttonImageOnly: true,
            yearRange: ""c-1:c+1"",
            onSelect: function (selected) {
                var dt = new Date(selected);
                dt.setDate(dt.getDate() + 1);
            }
        });

        $(""#redestfromdt"").datepicker({
            numberOfMonths: 1,
            changeYear: true,
            changeMonth: true,
            buttonImageOnly: true,
            yearRange: ""c-1:c+1"",
            onSelect: function (selected) {
                var dt = new Date(selected);
                dt.setDate(dt");
            WriteLiteral(@".getDate() + 1);
                $(""#redesttodt"").datepicker(""option"", ""minDate"", selected)
            }
        });

        $(""#redesttodt"").datepicker({
            numberOfMonths: 1,
            changeYear: true,
            changeMonth: true,
            buttonImageOnly: true,
            yearRange: ""c-1:c+1"",
            onSelect: function (selected) {
                var dt = new Date(selected);
                dt.setDate(dt.getDate() + 1);
                $(""#redestfromdt"").datepicker(""option"", ""maxDate"", selected)
            }
        });
        $(""#txtillfammemdate"").datepicker({
            numberOfMonths: 1,
            changeYear: true,
            changeMonth: true,
            buttonImageOnly: true,
            yearRange: ""c-100:c+100"",
            onSelect: function (selected) {
                var dt = new Date(selected);
                dt.setDate(dt.getDate() + 1);
            }
        });
    })

</script>
<script>
    $(document).ready(function () {
  ");
            WriteLiteral(@"      $('#addprovider').change(function () {
            //alert(document.forms[1].myid.value);
            CheckedProvider(this);
        });
    });
    //  CheckedProvider(document.forms[1].addprovider);
    function CheckedProvider(provobj) {
        if ($(provobj).is(':checked')) {
            $('#divaddprovider').show();
        } else {
            $('#divaddprovider').hide();
        }
    }
</script>
<script>
    $(function () {
        $(""#Authorization"").click(function () {
            if ($(this).is(':checked')) {
                $(""#divsignature"").show();

            }
            else {
                $(""#divsignature"").hide();
            }
        });
    });
    CheckedAuthorization(document.forms.createform.Authorization);
    function CheckedAuthorization(authobj) {
        if ($(authobj).is(':checked')) {
            $('#divsignature').show();
        } else {
            $('#divsignature').hide();
        }
    }


</script>
<script>
    $(function () {
  ");
            WriteLiteral("      $(\"#navItemPortfolio\").addClass(\"btn-light\");\r\n    });\r\n</script>\r\n\r\n\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<CYRODOR.OHMS.Employee.Models.LeaveRequestViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

/*
 * Renders the body of an "Add Provider" modal, bound to AddProviderViewModel, in one of two modes
 * chosen by the string Model.addprovider. When it is "true", the page shows a form for entering a
 * new provider and an Add Provider submit button. For any other value, including null, it shows a
 * filter bar, a provider list drawn by the ProviderList view component, and a Select button. The
 * inline scripts switch between the two modes in the browser and format phone and fax input. They
 * reload the list with an AJAX GET to FMLA/ProviderList and copy the checked radio values into
 * hdnStrings before the form posts to FMLA/AddProvider.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    
    #line default
    #line hidden
    #nullable restore
    #line (1,2)-(39,1) 1 "Views/FMLA/_AddProvider.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
    
#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "Views/_ViewImports.cshtml"
using OHMSEmployee;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "Views/_ViewImports.cshtml"
using OHMSEmployee.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The identifier metadata ties this page class to the view path it is looked up by.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"324038d49e0b57fc98721764f5a5b5fab61efa4684465ffca68e597dc712341a", @"/Views/FMLA/_AddProvider.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"1065d5f67f1c0d7db3522ec07d99113ffbad29ff8774cc3d6525e563dd74929f", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FMLA/_AddProvider.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FMLA__AddProvider : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<OHMSEmployee.Models.AddProviderViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the markup top to bottom in a single pass. It is async only because the provider
        /// list comes from an awaited view component call further down.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
WriteLiteral(@"
<div class=""modal-header"">

    <h4 class=""modal-title"" id=""myModalLabel"">Add Provider</h4>
    <button type=""button"" class=""close"" data-bs-dismiss=""modal"" style=""align-content:flex-start"" aria-hidden=""true"">&times;</button>
</div>

<div class=""modal-body"">

");
#nullable restore
#line (23,3)-(25,3) 82 "Views/FMLA/_AddProvider.cshtml"
        // This warning is written only when providers holds exactly the string "false". The same
        // string is also passed as the ModelState key that the message is looked up under.
        if (Model.providers == "false")
        {
        Write(Html.ValidationMessage(Model.providers, "Please select provider from List or Add new Provider", new {@class= "text-danger" }));

#line default
#line hidden
#nullable disable
#nullable restore
#line (25,53)-(30,5) 1 "Views/FMLA/_AddProvider.cshtml"
         
        }

#line default
#line hidden
#nullable disable
// The filter bar is hidden only when addprovider is "true". Null and "false" both show it, which
// is the reverse of the rule for divaddprovider further down.
WriteLiteral("\r\n    <div id=\"filterprovider\"");
BeginWriteAttribute("style", " style=\"", 730, "\"", 797, 1);
#nullable restore
#line 31 "Views/FMLA/_AddProvider.cshtml"
WriteAttributeValue("", 738, Model.addprovider=="true"?"display:none":"display:block", 738, 59, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(@">
        <div class=""row"">

            <div class=""form-group col-md-2"">
                <label>Filter By: </label>
            </div>

            <div class=""form-group col-md-4 "">
                ");
#nullable restore
#line (37,17)-(42,16) 6 "Views/FMLA/_AddProvider.cshtml"
// The name is ProviderFilter but the id is "sort", and the filter script finds the selected option
// through that id. Each option's value equals its text, so the script can restore the selection
// with val(text) after a reload.
Write(Html.DropDownList("ProviderFilter", new List<SelectListItem>{
                new SelectListItem { Text = " -- Select -- ", Value = " -- Select -- "},
                new SelectListItem { Text = "First Name", Value = "First Name"},
                new SelectListItem { Text = "Last Name", Value = "Last Name"},
                new SelectListItem { Text = "Facility Name", Value = "Facility Name"},
                new SelectListItem { Text = "State", Value = "State"} }, new {@class= "form-control form-select", @id= "sort"}));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n            </div>\r\n\r\n            <div class=\"form-group col-md-4 \">\r\n                ");
#nullable restore
#line (45,17)-(45,94) 1 "Views/FMLA/_AddProvider.cshtml"
// ViewBag.CurrentSearch is cast with "as string", so a missing or non-string value leaves the box
// empty. The filter script reads this box by its id "search".
Write(Html.TextBox("search", ViewBag.CurrentSearch as string, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n            </div>\r\n\r\n            <div class=\"form-group col-md-2 \">\r\n                ");
#nullable restore
#line (48,17)-(48,123) 1 "Views/FMLA/_AddProvider.cshtml"
// A plain link to FMLA/ProviderList. The FilterProvider click handler in the script cancels the
// navigation and sends an AJAX GET instead, so this href is only followed if that script has not
// attached.
Write(Html.ActionLink("Filter", "ProviderList", "FMLA", null, new { @class = "btn btn-default", @id = "FilterProvider" }));

#line default
#line hidden
#nullable disable
WriteLiteral(@"
            </div>

        </div>
    </div>
    <div class=""row my-2"">
        <div class=""form-group col-md-11"">
            <h6");
// With a value count of zero and no value written, the h6 gets an empty class attribute.
BeginWriteAttribute("class", " class=\"", 2108, "\"", 2116, 0);
EndWriteAttribute();
WriteLiteral(@">Use the Add a new Provider button below if you want to add a new provider.</h6>
        </div>
    </div>
    <div class=""row my-2"">
        <div");
BeginWriteAttribute("class", " class=\"", 2267, "\"", 2275, 0);
EndWriteAttribute();
WriteLiteral(@">
            <button id=""toggle"" name=""submitType"" value=""AddNew""
                    class=""btn btn-default pull-left"" title=""Add New Provider"">
                <span>Add a new Provider</span>
            </button>
        </div>
");
WriteLiteral("\r\n    </div>\r\n\r\n    <div id=\"selectprovider\">\r\n        <div class=\"card mt-3\">\r\n            ");
#nullable restore
#line (71,13)-(71,98) 1 "Views/FMLA/_AddProvider.cshtml"
// Carries the current sort from ViewBag as a hidden field. As with the search box, a non-string
// ViewBag value gives an empty field.
Write(Html.Hidden("sort", ViewBag.CurrentSort as string));

#line default
#line hidden
#nullable disable
WriteLiteral("\r\n            <div id=\"providerlistv\">\r\n");
#nullable restore
#line (73,17)-(87,17) 57 "Views/FMLA/_AddProvider.cshtml"
                // The list is rendered only outside add mode, so a page opened with addprovider
                // "true" starts with an empty #providerlistv. ProviderSearch must be set here.
                // PagingInfo may be null, in which case the component gets a null page.
                if (Model.addprovider == null || Model.addprovider == "false")
                {
                    var result = await Component.InvokeAsync("ProviderList", new {  sort = Model.ProviderSearch.FilterBy, search = Model.ProviderSearch.FilterValue, page = Model.ProviderSearch.PagingInfo?.CurrentPage });
                    Write(result);
                }

#line default
#line hidden
#nullable disable
            WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n");
            // The using block makes the helper write the closing form tag when it is disposed.
            // Every input and both submit buttons inside this block are therefore posted to
            // FMLA/AddProvider.
            using (Html.BeginForm("AddProvider", "FMLA", FormMethod.Post, new { @name = "frmSearch", @id = "frmSearch", @autocomplete = "off" }))
            {
                // Adds the antiforgery token field that the POST action can validate.
                Write(Html.AntiForgeryToken());
                WriteLiteral("    <div class=\"container\">\r\n\r\n        <div class=\"row\">\r\n            <div class=\"col-md-12\">\r\n");
#nullable restore
#line (96,17)-(108,17) 6 "Views/FMLA/_AddProvider.cshtml"
                // The error alert is shown only in add mode and only when at least one ModelState
                // entry has an error. In list mode a failed post shows no summary here.
                if (Model.addprovider == "true")
                {
                    if (ViewData.ModelState.Any(x => x.Value.Errors.Any()))
                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                        <div class=\"alert-new alert-danger\" id=\"pageMessage\">\r\n                            <div class=\"glyphicon glyphicon-ban-circle\" id=\"pageMessageType\">\r\n                                <span class=\"MessageTitleAlign\" id=\"pageMessageText\">Alert:</span>\r\n                            </div>\r\n                            <div>\r\n                                ");
#nullable restore
#line (104,33)-(104,102) 1 "Views/FMLA/_AddProvider.cshtml"
                           // Passing false for excludePropertyErrors lists field-level errors as
                           // well as model-level ones.
                           Write(Html.ValidationSummary(false, "", new {@class= "text-danger" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
#nullable restore
#line (106,27)-(108,19) 3 "Views/FMLA/_AddProvider.cshtml"
}
                }

#line default
#line hidden
#nullable disable
                WriteLiteral("            </div>\r\n        </div>\r\n        <div class=\"row\"></div>\r\n\r\n        <div id=\"divaddprovider\"");
                BeginWriteAttribute("style", " style=\"", 4705, "\"", 4772, 1);
#nullable restore
#line (112,46)-(112,119) 1 "Views/FMLA/_AddProvider.cshtml"
// Visible only for addprovider "true". The toggle handler reads this element's style.display to
// decide which way to switch, so this server-set value fixes the starting mode on the client.
WriteAttributeValue("", 4713, Model.addprovider=="true"?"display:block":"display:none", 4713, 59, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(">\r\n\r\n            <div class=\"form-group col-lg-6 required\">\r\n                <label for=\"EmpName\">First Name</label>\r\n                ");
#nullable restore
#line (115,17)-(115,89) 1 "Views/FMLA/_AddProvider.cshtml"
// TextBoxFor names each input after its expression path, such as ProviderDetails.FirstName, so
// model binding fills ProviderDetails on the post. The phone formatter selects its two fields by
// these generated names.
Write(Html.TextBoxFor(model => model.ProviderDetails.FirstName, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n            </div>\r\n            <div class=\"form-group col-lg-6 required\">\r\n                <label for=\"JobDesc\">Last Name</label>\r\n                ");
#nullable restore
#line (118,17)-(118,88) 1 "Views/FMLA/_AddProvider.cshtml"
Write(Html.TextBoxFor(model => model.ProviderDetails.LastName, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n            </div>\r\n            <div class=\"form-group col-lg-6\">\r\n                <label for=\"JobDesc\">Practice Name</label>\r\n                ");
#nullable restore
#line (121,17)-(121,93) 1 "Views/FMLA/_AddProvider.cshtml"
Write(Html.TextBoxFor(model => model.ProviderDetails.PracticeName, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n            </div>\r\n\r\n            <div class=\"form-group col-lg-6 required\">\r\n                <label for=\"JobDesc\">Phone No:</label>\r\n                ");
#nullable restore
#line (125,17)-(125,90) 1 "Views/FMLA/_AddProvider.cshtml"
// The input name ProviderDetails.PhoneNo is what the formatting script attaches to. Renaming the
// property would detach that formatting.
Write(Html.TextBoxFor(model => model.ProviderDetails.PhoneNo, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n            </div>\r\n            <div class=\"form-group col-lg-6\">\r\n                <label for=\"JobDesc\">Email</label>\r\n                ");
#nullable restore
#line (128,17)-(128,86) 1 "Views/FMLA/_AddProvider.cshtml"
Write(Html.TextBoxFor(model => model.ProviderDetails.Email, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n            </div>\r\n            <div class=\"form-group col-lg-6\">\r\n                <label for=\"JobDesc\">Fax</label>\r\n                ");
#nullable restore
#line (131,17)-(131,85) 1 "Views/FMLA/_AddProvider.cshtml"
// The Fax input is also formatted by the phone script through its generated name
// ProviderDetails.Fax.
Write(Html.TextBoxFor(model => model.ProviderDetails.Fax, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n            </div>\r\n\r\n            <div class=\"form-group col-lg-6 required\">\r\n                <label for=\"JobDesc\">Address</label>\r\n                ");
#nullable restore
#line (134,17)-(134,90) 1 "Views/FMLA/_AddProvider.cshtml"
Write(Html.TextBoxFor(model => model.ProviderDetails.Address, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
            </div>
            <div class=""form-group col-lg-6 required"">
                <label for=""JobDesc"">City</label>
                ");
#nullable restore
#line (137,17)-(137,85) 1 "Views/FMLA/_AddProvider.cshtml"
Write(Html.TextBoxFor(model => model.ProviderDetails.City, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n            </div>\r\n            <div class=\"form-group col-lg-6 required\">\r\n                <label for=\"JobDesc\">State</label>\r\n                ");
#nullable restore
#line (140,17)-(140,86) 1 "Views/FMLA/_AddProvider.cshtml"
Write(Html.TextBoxFor(model => model.ProviderDetails.State, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n            </div>\r\n\r\n            <div class=\"form-group col-lg-6 required\">\r\n                <label for=\"JobDesc\">Zip Code</label>\r\n                ");
#nullable restore
#line (143,17)-(143,87) 1 "Views/FMLA/_AddProvider.cshtml"
Write(Html.TextBoxFor(model => model.ProviderDetails.Zip, new {@class= "form-control" }));

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
            </div>

        </div>

    </div>
    <div class=""modal-footer"">
        <button type=""submit"" id=""btnAddNewProvider"" name=""submitType"" value=""AddNew""");
                // The AddNew submit button is shown only in add mode. Its submitType value lets
                // the POST action tell a new-provider submission apart from a selection.
                BeginWriteAttribute("style", " style=\"", 7292, "\"", 7359, 1);
#nullable restore
#line (151,57)-(151,130) 1 "Views/FMLA/_AddProvider.cshtml"
WriteAttributeValue("", 7300, Model.addprovider=="true"?"display:block":"display:none", 7300, 59, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                // The hidden field hdnStrings is filled by the Select click handler with the
                // checked radio values just before submission.
                WriteLiteral(@"
                class=""btn btn-default pull-right"" title=""Add New Provider"">
            <span>Add Provider</span>
        </button>
        <input type=""hidden"" name=""hdnStrings"" id=""hdnStrings"" />
        <button type=""submit"" id=""btnSelectProvider"" name=""submitType"" value=""Add""");
                BeginWriteAttribute("style", " style=\"", 7647, "\"", 7714, 1);
#nullable restore
#line (154,56)-(154,129) 1 "Views/FMLA/_AddProvider.cshtml"
// The Select button uses the opposite visibility rule to Add Provider, so exactly one of the two
// submit buttons starts out visible.
WriteAttributeValue("", 7655, Model.addprovider=="true"?"display:none":"display:block", 7655, 59, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(@"
                class=""btn btn-default pull-right"" title=""Select Provider Info"">
            <span>Select</span>
        </button>
        <button class=""btn btn-default pull-right"" type=""button"" data-bs-dismiss=""modal"">Cancel</button>
    </div>
");
            }
            // The phone formatter strips non-digits on change, keyup and paste, then rebuilds the
            // value from at most ten digits. For example, "5551234567" splits into area "555", pre
            // "123" and tel "4567", giving "(555) 123-4567". "5551" gives "(555) 1", and "55"
            // gives "(55". Backspace (keyCode 8) skips reformatting so the user can delete freely;
            // if only "(" remains, the field is cleared.
            WriteLiteral(@"




<script>

    $(document).ready(function () {
        $(""input[name='ProviderDetails.PhoneNo'], input[name='ProviderDetails.Fax']"").each(function () {
            $(this).on(""change keyup paste"", function (e) {

                var output,
                    $this = $(this),
                    input = $this.val();

                if (e.keyCode != 8) {
                    input = input.replace(/[^0-9]/g, '');
                    var area = input.substr(0, 3);
                    var pre = input.substr(3, 3);
                    var tel = input.substr(6, 4);
                    if (area.length == 0) {
                        output = area;
                    } else if (area.length > 0 && area.length < 3) {
                        output = ""("" + area;
                    } else if (area.length == 3 && pre.length < 3) {
                        output = ""("" + area + "")"" + "" "" + pre;
                    } else if (area.length == 3 && pre.length == 3) {
                        out");
            // Clicking a .SortButton link posts to that link's href and puts the returned HTML
            // into #myModalContentAdd. The Select handler cancels the normal submit and collects
            // every checked radio in #tblProvider. Assigning that array to the hidden input with
            // val() stores it as a comma-joined string.
            WriteLiteral(@"put = ""("" + area + "")"" + "" "" + pre + ""-"" + tel;
                    }
                    $this.val(output);
                } else {
                    if (input == ""("") {
                        output = """";
                        $this.val(output);
                    }
                }
            });
        });

    });

    $("".SortButton"").click(function (e) {

        e.preventDefault();
        $('#myModalContent').mask(""waiting ..."");
        $.ajax({
            url: this.href,
            type: 'POST',
            cache: false,
            success: function (result) {
                $('#myModalContentAdd').unmask(""waiting ..."");
                $('#myModalContentAdd').html(result);
            }
        })
    });

    $(""#btnSelectProvider"").click(function (e) {
        e.preventDefault();
        var searchIDs = $(""#tblProvider input:radio:checked"").map(function () {
            return $(this).val();
        }).get(); // <---- var form=this;
        var tes");
            // After filling hdnStrings, the handler submits the form itself. The toggle handler
            // flips all five regions together, so the list view and the add view are never shown
            // at the same time.
            WriteLiteral(@"t = $('input[name =""hdnStrings"" ]:hidden');
        test.val(searchIDs);
        $(frmSearch).submit();
    });

    var targetDiv = document.getElementById(""divaddprovider"");
    var btn = document.getElementById(""toggle"");

    btn.onclick = function () {

        if (targetDiv.style.display !== ""none"") {
            $('#divaddprovider').hide();
            $('#btnAddNewProvider').hide();
            $('#btnSelectProvider').show();
            $('#selectprovider').show();
            $('#filterprovider').show();

        } else {
            $('#divaddprovider').show();
            $('#btnAddNewProvider').show();
            $('#btnSelectProvider').hide();
            $('#selectprovider').hide();
            $('#filterprovider').hide();

        }
    };

</script>
<script type=""text/javascript"">
    $(function () {

        $.ajaxSetup({ cache: false });

        $(""#FilterProvider"").on(""click"", function (e) {
            e.preventDefault();
            var search = $(""#s");
            // The filter click refuses to run while the placeholder option is selected. An empty
            // search only raises an alert and the request is still sent with an empty search.
            // Every filter request asks for page 1, so a new filter always starts from the first
            // page.
            WriteLiteral("earch\").val();\r\n\r\n            var sort = $(\"#sort option:selected\").text();\r\n\r\n            if (sort == \" -- Select -- \") {\r\n                alert(\"Please select option\");\r\n                return false;\r\n            }\r\n            if (search == \"\") {\r\n                alert(\"Please enter search field\");\r\n            }\r\n            var selval = $(\"#sort option:selected\").text();\r\n            $.ajax({\r\n                type: \"get\",\r\n                url: \'");
#nullable restore
#line (331,22)-(331,58) 1 "Views/FMLA/_AddProvider.cshtml"
      // Writes the route URL for FMLA/ProviderList into the script string. This keeps the AJAX
      // target in step with routing instead of a fixed path.
      Write(Url.Action("ProviderList", "FMLA"));

#line default
#line hidden
#nullable disable
            // On success, the returned list HTML replaces #providerlistv, and the dropdown is set
            // back to the chosen text. Any request failure ends in a single generic alert.
            WriteLiteral(@"',
                data: { ""sort"": sort, ""search"": search, ""page"": 1 },
                success: function (result) {
                    $('#providerlistv').html(result);
                    $('#sort').val(selval);

                },
                error: function (data) {
                    alert(""An error has occured!!!"");
                }

            });
        });
    })
</script>

<style>
    #ck-button {
        margin: 4px;
        background-color: #EFEFEF;
        border-radius: 4px;
        border: 1px solid #D0D0D0;
        overflow: auto;
        float: left;
    }
</style>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// These injected helpers are set by the view activator before ExecuteAsync runs. Url
        /// builds the AJAX address, Component renders the provider list, and Html writes the form
        /// fields.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<OHMSEmployee.Models.AddProviderViewModel> Html { get; private set; }
    }
}
#pragma warning restore 1591

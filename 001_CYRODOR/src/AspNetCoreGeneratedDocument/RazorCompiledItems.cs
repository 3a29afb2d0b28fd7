using Microsoft.AspNetCore.Razor.Hosting;

// The compiled views in this folder, each registered under the path that MVC looks it up by.
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_FMLA_Create), "mvc.1.0.view", "/Views/FMLA/Create.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_FMLA__AddProvider), "mvc.1.0.view", "/Views/FMLA/_AddProvider.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_FMLA__EmpDashboard), "mvc.1.0.view", "/Views/FMLA/_EmpDashboard.cshtml")]

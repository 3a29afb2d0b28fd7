/*
 * Renders the provider-details partial for the FMLA pages by filling a LeaveRequestViewModel from
 * up to three sources. These are providers fetched from the employee API by id, a single provider
 * DTO, and a list supplied by the caller. The sources are applied in a fixed order, so a later one
 * can overwrite what an earlier one set.
 */
using Microsoft.AspNetCore.Mvc;
using CYRODOR.OHMS.Domain.DTO;
using CYRODOR.OHMS.Domain.Entities;
using CYRODOR.OHMS.Employee.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using OHMS.Employee.Interface;

namespace OHMS.Employee.ViewComponents
{
    public class ProviderDetailsViewComponent : ViewComponent
    {
        public ProviderDetailsViewComponent(IHttpClient client)
        {
            // Requests below use relative paths, so this client must carry the API base address.
            Client = client.GetEmployeeControllerClient();
        }

        public HttpClient Client { get; }

        public async Task<IViewComponentResult> InvokeAsync(int? PopUpLst, ProviderDetailsDTO providerdetails, List<Provider> providers)
        {

            var providerlist = new List<Provider>();
            var model = new LeaveRequestViewModel();
            IEnumerable<Provider> allProviders = Enumerable.Empty<Provider>();
            

            if (PopUpLst.HasValue)

            {
                // Fetches by id, e.g. PopUpLst 5 requests provider/5. On a failed status
                // allProviders stays empty, so the list ends up empty.
                var res = await Client.GetAsync("provider/" + PopUpLst);

                if (res.IsSuccessStatusCode)
                {
                    var result = await res.Content.ReadAsStringAsync();
                    allProviders = JsonConvert.DeserializeObject<List<Provider>>(result);

                }


                foreach (var item in allProviders)
                {
                    // Copies only the listed fields into fresh Provider objects; any other
                    // Provider properties keep their defaults.
                    Provider provider = new Provider
                    {
                        ProviderId = item.ProviderId,
                        FirstName = item.FirstName,
                        LastName = item.LastName,
                        PracticeName = item.PracticeName,
                        City = item.City,
                        State = item.State,
                        Zip = item.Zip,
                        Specialty = item.Specialty,
                        Address1 = item.Address1,
                        EMail = item.EMail,
                        LicenseNo = item.LicenseNo,
                        PhoneNo = item.PhoneNo
                    };
                    providerlist.Add(provider);
                }

                model.ProviderLst = PopUpLst;
                model.ProviderDetailsLst = providerlist;
            }

            if (providerdetails != null)
            {
                model.ProviderDetails = providerdetails;
            }

            // A non-empty caller list replaces the fetched one, and an empty list leaves it in
            // place. A null list clears ProviderLst, so with PopUpLst 5 and providers null the
            // fetched list stays but ProviderLst ends null.
            if (providers != null)
            {
                if (providers.Count != 0)
                {
                    model.ProviderDetailsLst = providers;
                }
            }
            else
            {
                model.ProviderLst = null;
            }

            return View("~/Views/FMLA/_ProviderDetails.cshtml", model);







        }
    }
}

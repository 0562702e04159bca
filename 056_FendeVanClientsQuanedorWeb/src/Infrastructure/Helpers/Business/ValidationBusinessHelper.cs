/*
 * Renders a case summary message to an HTML string through the "_MessagePartial" partial view,
 * passing the policy id in ViewData under "PolicyId" alongside the message model.
 */
using FendeVan.Clients.Quanedor.Web.Models;
using System.Web;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers.Business
{
    public static class ValidationBusinessHelper
    {
        public static string GetValidationMessageViewFromValidationMessage(CaseSummaryMessageViewModel validationMessage, int policyId)
        {
            ViewDataDictionary copyObj = new ViewDataDictionary();
            copyObj.Add("PolicyId", policyId);

            return ViewHelper.RenderPartialView("PartialView", "_MessagePartial", validationMessage, copyObj);
        }
    }
}

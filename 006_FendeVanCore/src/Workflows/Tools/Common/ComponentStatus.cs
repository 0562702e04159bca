/*
 * Health result of one component: its name, whether it is checked, whether it responded, and any
 * error messages.
 */
namespace FendeVan.Core.Workflows.Tools.Common
{
    public class ComponentStatus
    {
        public string ComponentName { get; set; }
        public bool IsUsed { get; set; }
        public bool IsRunning { get; set; }
        public string ErrorMsg { get; set; }
        public string InnerErrorMsg { get; set; }
    }
}

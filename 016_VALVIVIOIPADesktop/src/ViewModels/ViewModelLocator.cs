/*
 * Holds only an empty constructor and an empty static Cleanup method.
 */
namespace VALVIVIO.IPA.Desktop.ViewModels
{
    public class ViewModelLocator
    {
        public ViewModelLocator()
        {
        }
        
        public static void Cleanup()
        {
        }
    }
}

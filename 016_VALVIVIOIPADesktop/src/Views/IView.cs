namespace VALVIVIO.IPA.Desktop.Views
{
    /// <summary>
    /// Interface for the base view.
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Shows the window.
        /// </summary>
        void ShowWindow();
        /// <summary>
        /// Hide the window.
        /// </summary>
        void HideWindow();
        /// <summary>
        /// Close the window.
        /// </summary>
        void CloseWindow();

        /// <summary>
        /// Dispose resources.
        /// </summary>
        void Dispose();
    }
}

/*
 * Base Execute only runs each child's Execute in list order, recursing down the update action
 * tree.
 */
namespace FendeVan.Desktop.Updater.Engines.UpdateService.UpdateActions
{
    public abstract class BaseUpdateAction<T> : UpdateManifestItem<T> where T : BaseUpdateAction<T>
    {
        public virtual void Execute()
        {
            foreach (T updateAction in Children)
            {
                updateAction.Execute();
            }
        }
    }
}

/*
 * Loads the available updates once, when the view model is built, and exposes them with change
 * notifications for binding. The constructor gets the Ninject kernel from the dependency resolver
 * and resolves an update helper and a resource tool from it. It then calls LoadList, so the helper
 * has to be registered before this class is created. CanUpdate is derived from UpdatesList, and
 * Dispose clears the list.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Desktop.CoreNew.Helpers;
using FendeVan.Core.Tools.Interfaces;
using ShortBus;
using Ninject;

namespace VALVIVIO.IPA.Desktop.ViewModels
{
    public class UpdateServiceViewModel: ViewModelBase, IUpdateServiceViewModel
    {
        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        private List<Update> _updatesList;
        public List<Update> UpdatesList
        {
            get { return _updatesList; }
            set
            {
                _updatesList = value;
                OnPropertyChanged("UpdatesList");
                // CanUpdate has no setter or field of its own, so the list setter raises it;
                // without this a binding to CanUpdate would keep its old value.
                OnPropertyChanged("CanUpdate");
            }
        }

        public bool CanUpdate
        {
            get
            {
                return UpdatesList != null && UpdatesList.Count > 0;
            }            
        }

        private readonly IUpdateHelper _updateHelper;
        private readonly IResourceTool _resourceTool;
        public UpdateServiceViewModel()
        {
            IKernel kernel = DependencyResolver.Current.GetInstances<IKernel>().FirstOrDefault();
            _updateHelper = kernel.TryGet<IUpdateHelper>();
            _resourceTool = kernel.TryGet<IResourceTool>();

            LoadList();
        }

        private void LoadList()
        {
            var updates = _updateHelper.GetAvailableUpdates();
            // Copies the helper's sequence into a List, so it is enumerated once, here.
            UpdatesList = updates.ToList();
        }

        public override void Dispose()
        {
            UpdatesList = null;
        }
    }
}

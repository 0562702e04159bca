using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Common.Logging;
using CommonServiceLocator;
using VALVIVIO.IPA.Desktop.Exceptions;
using VALVIVIO.IPA.Desktop.Helpers;
using VALVIVIO.IPA.Desktop.Infrastructure.Documents;
using VALVIVIO.IPA.Desktop.Interfaces;
using VALVIVIO.IPA.Desktop.ViewModels;
using VALVIVIO.IPA.Desktop.ViewModels.Base;
using VALVIVIO.IPA.Desktop.ViewModels.Helper;
using VALVIVIO.IPA.Desktop.ViewModels.Sections.Base;
using VALVIVIO.IPA.Desktop.ViewModels.StateDrive;
using VALVIVIO.IPA.Desktop.Views.Controls;
using VALVIVIO.IPA.Desktop.Views.Email;
using VALVIVIO.IPA.Service.Core.Interface.Models.Synthesis;
using VALVIVIO.IPA.Service.Core.Models.Models.Synthesis;
using Ninject;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Desktop.CoreNew.Enums;
using FendeVan.Desktop.CoreNew.Providers.Emails.EmailsProvider.Request;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using VALVIVIO.IPA.Core;
using VALVIVIO.IPA.Desktop.ViewModels.Helper.TutorialHelper;
using VALVIVIO.IPA.UpdateConcept.SyncService.Interfaces.Providers;
using VALVIVIO.IPA.Desktop.Windows;
using FendeVan.Desktop.CoreNew.Providers.Global;
using FendeVan.Desktop.CoreNew.Providers.Global.Request;
using FendeVan.Engine.Library.Calcul.CaravaneTree;
using FendeVan.Engine.Library.Exceptions;
using FendeVan.Engine.Library.Files;
using FendeVan.Engine.Library.Repository;
using WPFLocalizeExtension.Engine;
using VALVIVIO.IPA.Service.CoreTEMP.Modules.Data;
using VALVIVIO.IPA.Service.Calcul.Interface.Models.Synthesis;
using System.Windows.Threading;
using VALVIVIO.IPA.Desktop.Providers.CaseFileImport;
using VALVIVIO.IPA.Service.Models.Case;
using VALVIVIO.IPA.Desktop.Views.CaseMigration;
using VALVIVIO.IPA.Desktop.Views.DataTransfer;
using VALVIVIO.IPA.Desktop.ViewModels.Sections.Cover;
using FendeVan.Core.Tools;
using FendeVan.Core.Infrastructure.Types;
using VALVIVIO.IPA.Desktop.Views.Tutorial;
using VALVIVIO.IPA.Service.Core.Models.Models;

namespace VALVIVIO.IPA.Desktop.Views
{
    /// <summary>
    /// Page affiché au lancement du soft. C'est cette page qui est affichée comme arrièrère plan lors de l'affichage
    /// des menus, paramètres, etc.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.UserControl" />
    public partial class MainPage: UserControl, IDisposable
    {

    }
}

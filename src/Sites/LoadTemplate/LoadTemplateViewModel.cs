/*
 * View model for the template-loading page. It fills a reader list with fresh copies of the
 * standard readers and exposes commands for loading files and templates. On validation it copies
 * the ticked readers into the shared AppState, both as Reader objects and as their AceType values,
 * and passes only if at least one reader is ticked.
 */
using Ixdalin.ReaderConfigTool.Common;
using Ixdalin.ReaderConfigTool.Models;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.Properties;
using Ixdalin.ReaderConfigTool.Services;
using Ixdalin.ReaderConfigTool.Shared;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;

namespace Ixdalin.ReaderConfigTool.Sites.LoadTemplate
{
    public partial class LoadTemplateViewModel : BindableBase, ILoadTemplateViewModel, INavigationValidator
    {
        #region Members
        /// <summary>
        /// Shared application state, supplied through the constructor.
        /// SyncSelectedReaderListToAppState writes the selection into it.
        /// </summary>
        private AppState _appConfig;
        private ObservableCollection<Reader> _readerList;
        private readonly IIOService _ioService;
        private readonly IDialogService _dialogService;
        #endregion

        #region Properties
        public RelayCommand<string> LoadSavedFile { get; set; }
        public RelayCommand<string> LoadCustomTemplate { get; set; }
        public RelayCommand<string> LoadCustomBinaryString { get; set; }
        public RelayCommand<bool> UseOnlyBasicSteps { get; set; }
        public MaterialDesignThemes.Wpf.SnackbarMessageQueue DialogQueue { get; set; }
        public string ValidationMessage => Resources.ValidationMessageLoadTemplate;
        public ObservableCollection<Reader> ReaderList { get => _readerList; set=> SetProperty(ref _readerList, value); }
        public List<Reader> SelectedReaderList 
        {
            get
            {
                // Builds a new list on every read, in ReaderList order. For example, with five
                // readers where the second and fourth are ticked, it returns those two in that
                // order.
                return ReaderList.Where(x => x.IsSelected).ToList();
            }
            set
            {
                UpdateSelectedReaderList(value);
            }
        }
        public AppState AppState { get => _appConfig; set => SetProperty(ref _appConfig, value); }
        /// <summary>
        /// The file check runs on every read and resolves the name against the current working
        /// directory.
        /// </summary>
        public static Visibility ShowLoadReader => File.Exists("ActivateCustomReaderLoadAction.alpha") ? Visibility.Visible: Visibility.Collapsed;
        public static Visibility ShowLoadHexString => Visibility.Collapsed;
        #endregion

        public LoadTemplateViewModel(IIOService ioService, AppState appConfig, IDialogService dialogService)
        {
            _ioService = ioService ?? throw new ArgumentNullException(nameof(ioService));
            LoadSavedFile = new RelayCommand<string>( LoadSavedFileCommandAsync );
            LoadCustomTemplate = new RelayCommand<string>(LoadCustomReaderCommand);
            LoadCustomBinaryString = new RelayCommand<string>(LoadCustomParameterString);
            // The arguments are checked in order, so the first null one throws an
            // ArgumentNullException.
            AppState = appConfig ?? throw new ArgumentNullException(nameof(appConfig));
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            // The readers are new objects, so ticking one here does not change the entries in
            // StandardReaders.All.
            ReaderList = new ObservableCollection<Reader>(GetStandardReaders());
        }

        /// <summary>
        /// Method to validate input parameters of current page
        /// </summary>
        /// <returns>True if validation passes</returns>
        public bool Validate()
        {
            // Save the selected reader config global
            SyncSelectedReaderListToAppState();
            // The sync runs before the count check, so a failed validation still overwrites
            // AppState, with empty lists.
            return (SelectedReaderList.Count > 0);
        }

        private static IEnumerable<Reader> GetStandardReaders()
        {
            return StandardReaders.All.Select(x => new Reader
            {
                UserFriendlyName = x.UserFriendlyName,
                AceType = x.AceType,
                PictureAsBase64String = x.PictureAsBase64String
            });
        }

        private void SyncSelectedReaderListToAppState() 
        {
            _appConfig.SelectedReaders = SelectedReaderList;
            // ConvertAll keeps the order, so SelectedReaders and Extern.SelectedReaders line up
            // index by index.
            _appConfig.Extern.SelectedReaders = SelectedReaderList.ConvertAll(x => x.AceType);
        }


    }
}

/*
 * Builds the main window's wizard from three injected page view models, choosing between a
 * two-step sequence (configuration, save) and a three-step one that adds the Desfire page in the
 * middle. The load-template page receives a command that sets the step-mode flag and the shared
 * snackbar queue, so it can shorten the wizard and post messages itself. The validation command
 * takes a step, asks its content to validate, records the outcome on that step and queues the
 * message on failure. A static property formats the executing assembly's version for display.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Input;
using Ixdalin.ReaderConfigTool.Common;
using Ixdalin.ReaderConfigTool.Desfire;
using Ixdalin.ReaderConfigTool.Models;
using Ixdalin.ReaderConfigTool.Models.State;
using Ixdalin.ReaderConfigTool.SaveScreen;
using Ixdalin.ReaderConfigTool.Properties;
using Ixdalin.ReaderConfigTool.Sites.LoadTemplate;
using MaterialDesignExtensions.Model;
using MaterialDesignThemes.Wpf;
using CommunityToolkit.Mvvm.Input;

namespace Ixdalin.ReaderConfigTool.MainWindow
{
    internal class MainWindowViewModel : BindableBase, IMainWindowViewModel
    {
        /// <summary>
        /// Starts as false, so Steps yields the three-step sequence until UseOnlyBasicSteps is
        /// invoked.
        /// </summary>
        private bool _useOnlyBasicSteps;

        public ISaveScreenViewModel SaveScreenViewModel { get; }


        public IDesfireViewModel DesfireViewModel { get; }

        public ILoadTemplateViewModel LoadTemplateViewModel { get; }


        public ICommand ValidationCommand { get; }


        public MainWindowViewModel(ISaveScreenViewModel saveScreenViewModel,
            IDesfireViewModel desfireViewModel,
            ILoadTemplateViewModel loadTemplateViewModel)
        {
            if (saveScreenViewModel == null)
            {
                throw new ArgumentNullException(nameof(saveScreenViewModel));
            }

            if (desfireViewModel == null)
            {
                throw new ArgumentNullException(nameof(desfireViewModel));
            }

            if (loadTemplateViewModel == null)
            {
                throw new ArgumentNullException(nameof(loadTemplateViewModel));
            }

            LoadTemplateViewModel = loadTemplateViewModel;
            DesfireViewModel = desfireViewModel;
            SaveScreenViewModel = saveScreenViewModel;

            // The command parameter is expected to be the current IStep; ValidateCurrentViewModel
            // casts it without checking.
            ValidationCommand = new RelayCommand<object>(ValidateCurrentViewModel);

            // The queue must exist before it is handed to LoadTemplateViewModel.DialogQueue below,
            // otherwise that page would receive null.
            GlobalSnackbarMessageQueue = new SnackbarMessageQueue();
            // Invoking this with false returns the wizard to three steps; with true it drops the
            // Desfire page.
            LoadTemplateViewModel.UseOnlyBasicSteps = new RelayCommand<bool>(UseOnlyBasicSteps);

            LoadTemplateViewModel.DialogQueue = GlobalSnackbarMessageQueue;
        }

        /// <summary>
        /// Every read builds a new list with new Step objects, so state set on a step, such as
        /// HasValidationErrors, exists only on the instances the view obtained from its last read.
        /// </summary>
        public List<IStep> Steps
        {
            get
            {
                if (_useOnlyBasicSteps)
                {
                    return new List<IStep>
                    {
                        new Step
                        {
                            Header = new StepTitleHeader
                            {
                                FirstLevelTitle = Resources.NavTitleConfShort,
                                SecondLevelTitle = Resources.NavTitleConfLong
                            },
                            Content = LoadTemplateViewModel
                        },
                        new Step
                        {
                            Header = new StepTitleHeader
                            {
                                FirstLevelTitle = Resources.NavTitleSaveShort,
                                SecondLevelTitle = Resources.NavTitleSaveLong
                            },
                            Content = SaveScreenViewModel
                        }
                    };
                }
                else
                {
                    return new List<IStep>
                    {
                        new Step
                        {
                            Header = new StepTitleHeader
                            {
                                FirstLevelTitle = Resources.NavTitleConfShort,
                                SecondLevelTitle = Resources.NavTitleConfLong
                            },
                            Content = LoadTemplateViewModel
                        },
                        new Step
                        {
                            Header = new StepTitleHeader
                            {
                                FirstLevelTitle = Resources.NavTitleDesfireShort,
                                SecondLevelTitle = Resources.NavTitleDesfireLong
                            },
                            Content = DesfireViewModel
                        },
                        new Step
                        {
                            Header = new StepTitleHeader
                            {
                                FirstLevelTitle = Resources.NavTitleSaveShort,
                                SecondLevelTitle = Resources.NavTitleSaveLong
                            },
                            Content = SaveScreenViewModel
                        }
                    };
                }
            }
        }

        public void UseOnlyBasicSteps(bool useOnlyBasicSteps = true)
        {
            _useOnlyBasicSteps = useOnlyBasicSteps;
            // Raising the change for Steps makes bindings call the getter again, which rebuilds
            // the list according to the new flag.
            OnPropertyChanged(nameof(Steps));
        }

        public SnackbarMessageQueue GlobalSnackbarMessageQueue { get; set; }

        private void ValidateCurrentViewModel(object obj)
        {
            // Both casts throw InvalidCastException if the parameter is not an IStep or its
            // Content does not implement INavigationValidator, so every page placed in Steps needs
            // that interface.
            IStep currentStep = (IStep)obj;
            INavigationValidator vm = (INavigationValidator)currentStep.Content;
            // On failure the message is queued before the step is flagged; on success the flag is
            // cleared so an earlier error mark disappears.
            if (!vm.Validate())
            {
                GlobalSnackbarMessageQueue.Enqueue(vm.ValidationMessage);
                currentStep.HasValidationErrors = true;
            }
            else
            {
                currentStep.HasValidationErrors = false;
            }
        }


        public static string VersionNumber
        {
            get
            {
                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                return "v. " + v.ToString();
            }
        }
    }
}

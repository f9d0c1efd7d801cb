/*
 * Maps each view model to the Forms page that displays it, so MvvmCross can build the matching
 * page when that view model is shown. InitializeViewLookup builds a fixed table of seven
 * view-model and page pairs. It then registers the whole table with the views container resolved
 * from the IoC provider.
 */
using MvvmCross;
using MvvmCross.Views;
using System;
using System.Collections.Generic;
using VisualStimulation.Core.ViewModels;
using VisualStimulation.UI.Pages;
using VisualStimulation.UI.Services.Interfaces;

namespace VisualStimulation.UI.Services
{
    public class FormsViewLookupInitializer : IViewLookupInitialiser
    {
        public void InitializeViewLookup()
        {
            // Keys are view-model types and values are page types; the collection initializer
            // throws on a duplicate key, so each view model maps to exactly one page.
            IDictionary<Type, Type> viewModelsViews = new Dictionary<Type, Type>()
                                                          {
                                                             { typeof(RootViewModel), typeof(RootPage)},
                                                             { typeof(MasterViewModel), typeof(MasterPage)},
                                                             { typeof(StimulationViewModel), typeof(StimulationPage)},
                                                             { typeof(AboutViewModel), typeof(AboutPage)},
                                                             { typeof(SettingsViewModel), typeof(SettingsPage)},
                                                             { typeof(InAppPurchasesViewModel), typeof(InAppPurchasesPage)},
                                                             { typeof(InAppProductPreviewViewModel), typeof(InAppProductPreviewPage)},
                                                          };
            // Resolve throws if no IMvxViewsContainer is registered, so this must run after the
            // MvvmCross IoC container is set up.
            var viewsContainer = Mvx.IoCProvider.Resolve<IMvxViewsContainer>();
            viewsContainer.AddAll(viewModelsViews);
        }
    }
}

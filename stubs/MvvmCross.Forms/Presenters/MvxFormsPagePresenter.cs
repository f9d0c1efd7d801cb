// Stands in for MvvmCross.Forms's page presenter: creates the page for a view model and places it
// as its presentation attribute says (root, master, detail, or pushed on the detail).
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenters
{
    public class MvxFormsPagePresenter : IMvxViewPresenter
    {
        public async Task<bool> Show(IMvxViewModel viewModel, Type viewType)
        {
            var page = CreatePage(viewType);
            page.BindingContext = viewModel;

            var attribute = viewType.GetCustomAttribute<MvxBasePresentationAttribute>(true);
            if (attribute is MvxMasterDetailPagePresentationAttribute masterDetail)
            {
                ShowMasterDetail(page, masterDetail);
                return true;
            }

            // Every page without a master-detail attribute is pushed on the detail's navigation
            // stack here, whatever its attribute says; MvvmCross.Forms also reads the other
            // presentation attributes, such as a content page's Modal setting, which this stub
            // ignores.
            await DetailNavigation(viewType).PushAsync(page);
            return true;
        }

        public async Task<bool> Close(IMvxViewModel viewModel)
        {
            var navigation = (Root()?.Detail as NavigationPage)?.Navigation;
            var stack = navigation?.NavigationStack;
            var page = stack?.FirstOrDefault(p => ReferenceEquals(p.BindingContext, viewModel));
            if (page == null || page == stack[0])
            {
                // Not shown in the detail stack, or its root, which cannot be popped.
                return false;
            }

            if (page == stack[stack.Count - 1])
            {
                await navigation.PopAsync();
            }
            else
            {
                navigation.RemovePage(page);
            }

            return true;
        }

        private static void ShowMasterDetail(Page page, MvxMasterDetailPagePresentationAttribute attribute)
        {
            switch (attribute.Position)
            {
                case MasterDetailPosition.Root:
                    FillEmptyMasterDetail(page as MasterDetailPage);
                    Application.Current.MainPage = Wrap(page, attribute.WrapInNavigationPage);
                    break;
                case MasterDetailPosition.Master:
                    if (!string.IsNullOrEmpty(attribute.Icon))
                    {
                        page.IconImageSource = attribute.Icon;
                    }

                    RequireRoot(page.GetType()).Master = Wrap(page, attribute.WrapInNavigationPage);
                    break;
                default:
                    RequireRoot(page.GetType()).Detail = Wrap(page, attribute.WrapInNavigationPage);
                    break;
            }
        }

        // Forms refuses a MasterDetailPage without Master and Detail as MainPage (and a Master
        // without a Title), so an empty root gets blank stand-ins until its own are presented.
        private static void FillEmptyMasterDetail(MasterDetailPage root)
        {
            if (root == null)
            {
                return;
            }

            root.Master = root.Master ?? new ContentPage { Title = " " };
            root.Detail = root.Detail ?? new ContentPage();
        }

        private static Page Wrap(Page page, bool wrap)
        {
            if (!wrap)
            {
                return page;
            }

            // A master must have a title, so the wrapper carries the page's title and icon.
            return new NavigationPage(page) { Title = page.Title, IconImageSource = page.IconImageSource };
        }

        private static INavigation DetailNavigation(Type viewType)
        {
            if (RequireRoot(viewType).Detail is NavigationPage detail)
            {
                return detail.Navigation;
            }

            throw new InvalidOperationException(
                $"MvvmCross.Forms: cannot push {viewType.Name}, the detail is not a NavigationPage");
        }

        private static MasterDetailPage Root()
        {
            return Application.Current?.MainPage as MasterDetailPage;
        }

        private static MasterDetailPage RequireRoot(Type viewType)
        {
            return Root() ?? throw new InvalidOperationException(
                $"MvvmCross.Forms: cannot show {viewType.Name}, Application.Current.MainPage is not a MasterDetailPage");
        }

        private static Page CreatePage(Type viewType)
        {
            try
            {
                return (Page)Activator.CreateInstance(viewType);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}

/*
 * Lets the user save a scanned wireless tag or link it to a new or existing item, then pops the
 * navigation stack back toward an earlier page. The constructor wraps the device in a
 * CreateNewTagViewModel set as BindingContext, which every handler reads through ViewModel. The
 * link buttons push another page and hand it LinkNewItem or LinkExistingItem as a callback taking
 * the item's Guid; those callbacks link the tag through the view model and trim the stack with
 * PopToScanPage. Each navigation step runs only when AppInfo.IsNavigationAvailable() returns true
 * and is then followed by AppInfo.FinishedNavProcess().
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CreateNewTagPage : ContentPage
{
    /// <summary>
    /// Yields null if BindingContext holds anything other than a CreateNewTagViewModel.
    /// </summary>
    CreateNewTagViewModel ViewModel => BindingContext as CreateNewTagViewModel;

    public CreateNewTagPage(WirelessTagViewModel bleDevice)
    {
        InitializeComponent();
        BindingContext = new CreateNewTagViewModel(bleDevice);
    }

    async void OnSaveTag(object sender, EventArgs e)
    {
        await ViewModel.Save("Tag Saved!", false, false, this);
        // Runs only after Save has completed, then pops one page off the top of the stack.
        await NavigateToResults();
    }

    async void OnCreateNewItemAndLinkClick(object sender, EventArgs e)
    {
        var modelData = new ModelDataModel
        {
            ItemTrackingMethod = ItemTracking.UniqueItem,
            ItemTypeCharacter = "T",
            LinkTag = LinkNewItem
        };

        if (AppInfo.IsNavigationAvailable())
        {
            await Navigation.PushAsync(new CreateToolCategoryPage(modelData));
            AppInfo.FinishedNavProcess();
        }
    }

    async void OnLinkToExistingItemClick(object sender, EventArgs e)
    {
        var linkToItem = new LinkTagCustomItemSearch(LinkExistingItem);

        if (AppInfo.IsNavigationAvailable())
        {
            await Navigation.PushAsync(new HomeSearchPage(linkToItem));
            AppInfo.FinishedNavProcess();
        }
    }

    public async Task LinkExistingItem(Guid itemId)
    {
        if (AppInfo.IsNavigationAvailable())
        {
            await ViewModel.LinkToItem(itemId, this);

            // A modal is closed first, so the stack count passed below is read only after that
            // pop.
            if (Navigation.ModalStack.Count > 0)
            {
                await Navigation.PopModalAsync();
            }

            await PopToScanPage(Navigation.NavigationStack.Count);

            AppInfo.FinishedNavProcess();
        }
    }

    public async Task LinkNewItem(Guid itemId)
    {
        if (AppInfo.IsNavigationAvailable())
        {
            await ViewModel.LinkToItem(itemId, this);

            await PopToScanPage(Navigation.NavigationStack.Count);

            AppInfo.FinishedNavProcess();
        }
    }

    private async Task PopPages(int pageCount)
    {
        // The strict less-than keeps at least one page on the stack; when pageCount is too large,
        // nothing is removed.
        if (pageCount < Navigation.NavigationStack.Count)
        {
            for (var i = 1; i < pageCount; i++)
            {
                // Removes pageCount - 1 pages just beneath the displayed one without animation; the
                // final PopAsync takes the displayed page, so pageCount pages leave in total.
                Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
            }

            await Navigation.PopAsync();
        }
    }

    private async Task PopToScanPage(int navigationStackLength)
    {
        // Lengths 4 to 8 pop length minus 3 pages, leaving three; for example, 6 pops 3. Any other
        // length pops 5, which removes nothing when the stack has 5 or fewer pages.
        switch (navigationStackLength)
        {
            case 4:
                await PopPages(1);
                break;
            case 5:
                await PopPages(2);
                break;
            case 6:
                await PopPages(3);
                break;
            case 7:
                await PopPages(4);
                break;
            case 8:
                await PopPages(5);
                break;
            default:
                await PopPages(5);
                break;
        }
    }

    private async Task NavigateToResults()
    {
        if(AppInfo.IsNavigationAvailable())
        {
            // Pops one page with animation, with no stack-length guard beyond PopPages' own check.
            await PopPages(1);
            AppInfo.FinishedNavProcess();
        }
    }
}

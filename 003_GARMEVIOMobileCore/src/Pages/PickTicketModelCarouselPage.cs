/*
 * Builds a swipeable carousel with one PickTicketModelPage for each model. Every page shares the
 * ticket's id, name, status and model. Any child that raises ShouldClose pops the carousel off the
 * navigation stack. The carousel's title always matches the page currently in view.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class PickTicketModelCarouselPage : CarouselPage
    {
        #region --- Constructor(s) ---

        public PickTicketModelCarouselPage(Guid ticketId, List<PickModelModel> models, string ticketName, PickTicketStatus pickTicketStatus, int startingIndex, PickTicketModel pickTicket)
        {
            foreach (var model in models)
            {
                var page = new PickTicketModelPage(ticketId, model, ticketName, pickTicketStatus, pickTicket);

                page.ShouldClose += (s, e) =>
                {
                    Navigation.PopAsync();
                };

                Children.Add(page);
            }

            // A startingIndex at or beyond the number of children is ignored, and the carousel
            // keeps its default current page.
            if (Children.Count > startingIndex)
            {
                CurrentPage = Children[startingIndex];
            }

            // The title is set once now, and again on every page change after that.
            Title = CurrentPage.Title;
            CurrentPageChanged += (s, e) =>
            {
                Title = CurrentPage.Title;
            };
        }

        #endregion
    }
}

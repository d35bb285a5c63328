/*
 * Defines title-only option items: a base with a settable Title and three subclasses whose getters
 * return a fixed word upper-cased. They override only the getter, so a value assigned through the
 * setter is not what they return.
 */
using System;
using GARMEVIO.Mobile.Core;

namespace GARMEVIO.Mobile
{
    public class OpeningOptionItemBase
    {
        public virtual string Title { get; set; }
    }

    class LoginOpeningOptionItem : OpeningOptionItemBase
    {
        public override string Title
        {
            get { return "Login".ToUpper(); }
        }
    }

    class HomePageOptionItem : OpeningOptionItemBase
    {
        public override string Title
        {
            get { return "Home".ToUpper(); }
        }
    }

    class SearchOpeningOptionItem : OpeningOptionItemBase
    {
        public override string Title
        {
            get { return "Search".ToUpper(); }
        }
    }
}

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// EntitiesAndTools is zero, so an unset SuggestionType combines both sources.
    /// </summary>
    public enum SuggestionType { EntitiesAndTools, Costcenters, Employees, Entities, Locations, Tools }
}

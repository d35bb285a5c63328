using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Factory that creates the browser criteria.
    /// </summary>
    public interface IBrowserCriteriaFactory
    {
        /// <summary>
        /// Creates a <see cref="BrowserCriteria"/> that is considered a 'Scanbox', ie. the set 
        /// of actions,filters,etc associated with tools application scanbox.
        /// </summary>
        BrowserCriteria CreateScanbox();
        /// <summary>
        /// Asynchronous form of CreateScanbox.
        /// </summary>
        Task<BrowserCriteria> CreateScanboxAsync();

    }
}

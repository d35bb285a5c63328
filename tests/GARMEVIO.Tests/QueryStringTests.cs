/*
 * Checks how ToQueryString writes a key that appears twice, a key with a null value and an empty
 * collection.
 */
using System.Collections.Specialized;
using GARMEVIO.Mobile.Shared.Extensions;
using Xunit;

namespace GARMEVIO.Tests
{
    // BaseService builds every mobile API query with ToQueryString.
    public class QueryStringTests
    {
        [Fact]
        public void KeepsFirstValueOfEachKeyAndWritesEmptyKeys()
        {
            var nvc = new NameValueCollection();
            nvc.Add("search", "drill");
            nvc.Add("search", "saw");
            // The second search value, saw, is not written, and the null page value still writes
            // its key followed by an empty value.
            nvc.Add("page", null);

            Assert.Equal("?search=drill&page=", nvc.ToQueryString());
            Assert.Equal("?", new NameValueCollection().ToQueryString());
        }
    }
}

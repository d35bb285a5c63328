/*
 * Lists four sort keys for count summaries, valued 0 to 3.
 */
namespace GARMEVIO.Count.Contracts
{
	public enum CountSummariesOrderBy
	{
		Category,
		Description,
		ItemNumber,
		Location		
	}
}

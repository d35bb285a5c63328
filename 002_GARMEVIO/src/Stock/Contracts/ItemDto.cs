namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IItemsService passes.
    /// </summary>
    public class ItemDto
    {
        public System.Guid Id { get; set; }

        public string Number { get; set; }
    }
}

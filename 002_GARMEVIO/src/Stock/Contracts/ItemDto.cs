namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IItemsService passes.
    /// </summary>
    public class ItemDto
    {
        public string Number { get; set; }
    }
}

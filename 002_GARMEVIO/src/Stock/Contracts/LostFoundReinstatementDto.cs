namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that ILostFoundService and IReinstatementService pass.
    /// </summary>
    public class LostFoundReinstatementDto
    {
    }
}

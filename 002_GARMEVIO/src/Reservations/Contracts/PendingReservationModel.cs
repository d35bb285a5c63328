namespace GARMEVIO.Reservations.Contracts
{
    /// <summary>
    /// Contract type that IReservationsService passes.
    /// </summary>
    public class PendingReservationModel
    {
    }
}

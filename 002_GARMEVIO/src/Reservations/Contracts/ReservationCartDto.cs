namespace GARMEVIO.Reservations.Contracts
{
    /// <summary>
    /// Contract type that IReservationCartService passes.
    /// </summary>
    public class ReservationCartDto
    {
    }
}

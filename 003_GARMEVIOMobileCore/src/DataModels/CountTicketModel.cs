/*
 * Extends the verify ticket fields with one free-text Summary string.
 */
namespace GARMEVIO.Mobile.Core.DataModels
{
    public class CountTicketModel : VerifyTicketModel
    {
        public string Summary { get; set; }
    }
}

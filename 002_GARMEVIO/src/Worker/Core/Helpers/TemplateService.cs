namespace GARMEVIO.Worker.Core.Helpers
{
    /// <summary>
    /// Server service that TemplateServiceRemote addresses; its name, taken with nameof, is the service name sent.
    /// </summary>
    public class TemplateService
    {
    }
}

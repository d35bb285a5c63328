/*
 * Supplies fixed English display texts as static read-only properties named by key, and each
 * getter returns the same literal on every call. Nothing here reads the culture or a resource
 * file, so every language sees these exact texts, and changing a text means editing its property
 * here.
 */
namespace GARMEVIO.Mobile.Core
{
    /// <summary>
    /// Display texts named by key, as the service request page reads them.
    /// </summary>
    public static class Resource
    {
        public static string TransferPage_SearchFieldPlaceHolder => "Enter or Scan Items";
        public static string ServiceRequest_Requested => "Service Requested";
        public static string Network_Urgency => "Urgency";
        public static string ServiceRequest_Note => "Note";
        public static string Service_SubmitButton => "Submit";
        public static string Service_AttachmentButton => "Attachment";
        public static string ThemeService_CancelButton => "Cancel";
        public static string InboundTransferPage_ItemsTitle => "Items";
        public static string Asset_Labels_Attachments => "Attachments";
        public static string PageAction_Done => "Done";
    }
}

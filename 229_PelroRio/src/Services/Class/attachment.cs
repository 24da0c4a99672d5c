namespace PelroRio.Services.Class
{
    /// <summary>
    /// An attachment of the external e-mail API's request (clsGesterAPI.attachments); nothing in the
    /// code fills or reads its members, so it has none.
    /// </summary>
    public class attachment
    {
    }
}

/// <summary>
/// A purchase receipt handed to the script.
/// </summary>
public class PurcharseReceipt
{
    public string Store;
    public string TransactionID;
    public string Payload;
}


/// <summary>
/// One row of the mailbox, send-life or ask-life list: the friend and whether it is ticked.
/// </summary>
public class MailBoxAskSendInfo
{
    public string userID;
    public bool bCheckbox;
}

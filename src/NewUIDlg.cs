/// <summary>
/// The dialog that holds the key panel (SecendPanel).
/// </summary>
public class NewUIDlg : AbstractUIWindow
{
}

/// <summary>
/// The dialog that holds the key panel (SecendPanel), which it turns on each time it opens.
/// </summary>
public class NewUIDlg : AbstractUIWindow
{
    public SecendPanel secendPanel;

    void OnEnable()
    {
        secendPanel.gameObject.SetActive(true);
    }
}

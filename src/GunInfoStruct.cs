/// <summary>
/// A gun's figures at its current level, computed by SkinMgr from its GunInfo.
/// </summary>
public struct GunInfoStruct
{
    public int curHurt;
    public int heighestHurt;
    public float shootSpeed;
    public int levelPay;
    public int payNumber;
    public int passLevel;
    public bool isFullLevel;
}

using UnityEngine;

//皮肤数据
[System.Serializable]
public class SkinDataId
{
    /// <summary>
    /// 第几个时装
    /// </summary>
    public  int playBodyID;

    /// <summary>
    /// 第几个枪
    /// </summary>
    public  int gunID;

    /// <summary>
    /// 第几个拖尾
    /// </summary>
    public  int trailingID;

    //初始化且赋值
    public SkinDataId(int pbID, int gID, int tID)
    {
        // Ids follow the 1-based info indexing used by SkinMgr lookups.
        playBodyID = pbID;
        gunID = gID;
        trailingID = tID;
    }
}

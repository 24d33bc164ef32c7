using System;
using System.Collections.Generic;

/// <summary>
/// 关卡配置
/// </summary>
[Serializable]
public class StageInfo
{
    public int passLevelGold;
    //Boss套装: body, gun and trail ids
    public List<int> bossAwardData;
}

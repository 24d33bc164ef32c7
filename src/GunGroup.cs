using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One page of the gun screen: a GunItem for each gun of one unlock type.
/// </summary>
public class GunGroup : MonoBehaviour
{
    public GameObject itemGo;

    public void CreateGunItem(SkinBaseItem.GetSkinType getType, List<int> ids, int page)
    {
        for (int i = 0; i < ids.Count; i++)
        {
            GameObject go = Instantiate(itemGo, transform);
            go.transform.localScale = Vector3.one;
            go.GetComponent<GunItem>().InitData(SkinMgr.Instance.GetGunInfo(ids[i]), this);
            go.SetActive(true);
        }
    }
}

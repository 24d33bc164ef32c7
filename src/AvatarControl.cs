using UnityEngine;

/// <summary>
/// 角色模型: its palms, where guns and trails go, its animations and its tint.
/// </summary>
public class AvatarControl : MonoBehaviour
{
    public Transform palmLNode;
    public Transform palmRNode;
    public Animation anim;
    public Renderer[] renderers;
    [Header("未拥有的颜色")]
    public Color lockColor = Color.black;

    /// <summary>
    /// Tints the model as owned (its own colours) or locked.
    /// </summary>
    public void MaterialControl(bool isHave = true)
    {
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].material.color = isHave ? Color.white : lockColor;
        }
    }

    public void PlayAnimation_ChangingRole(string name)
    {
        anim.CrossFade(name);
    }
}

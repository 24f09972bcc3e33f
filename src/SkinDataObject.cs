using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkinData
{
    /// <summary>
    /// Resources path of the player prefab for this skin.
    /// </summary>
    public string materialPath;
}

public class SkinDataObject : ScriptableObject
{
    public List<SkinData> skins = new List<SkinData>();
    public int curSelectIndex;

    public SkinData GetCurSelectSkin()
    {
        return skins[curSelectIndex];
    }
}

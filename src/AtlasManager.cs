/*
 * Lazily loads sprite atlases from Resources/Atlases and caches each one by name. Each atlas is
 * then loaded only once, and sprites are looked up in the cached copy.
 */
using UnityEngine;
using UnityEngine.U2D;
using System.Collections.Generic;

public class AtlasManager
{
    public static AtlasManager _instance;
    Dictionary<string, SpriteAtlas> atlasDic = new Dictionary<string, SpriteAtlas>();
    public static AtlasManager Instance 
    {
        get 
        {
            if(_instance == null)
            {
                _instance = new AtlasManager();
            }
            return _instance;
        }
    }

    public Sprite GetSpriteByName(string atlasName, string spriteName)
    {
        SpriteAtlas atlas = null;

        if (atlasDic.ContainsKey(atlasName))
        {
            atlas = atlasDic[atlasName];
        }
        else
        {
            atlas = Resources.Load<SpriteAtlas>("Atlases/" + atlasName);

            if (atlas != null)
            {
                atlasDic.Add(atlasName, atlas);
            }
            else
            {
                // A missing atlas is not cached, so each later call tries Resources.Load again and
                // returns null again.
                return null;
            }
        }
        return atlas.GetSprite(spriteName);
    }
}

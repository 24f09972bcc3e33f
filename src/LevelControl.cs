/*
 * Runs one level. Awake finds the bornPos child and the skin data, then spawns the selected skin's
 * player there and hands it to the camera and MainUi. Start runs after every child's Awake, so it
 * can collect relive points from NormalObject, read the end x from EndObject and fix the level
 * length. During play it tracks progress along x, records failure and finish once each, and moves
 * the player back to a relive point on Relive.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelControl : MonoBehaviour
{
    private Transform playerBornPos;
    private float endLevelX;
    private float startLevelX;
    private float levelTotalPro;
    private Player player;
    private bool haveRelive = false;
    private SkinDataObject skinDataObject;
    private bool haveFinish = false;
    private bool haveFailed = false;

    public bool HaveRelive
    {
        get { return haveRelive; }
        set { haveRelive = value; }
    }

    public bool HaveFinish
    {
        get { return haveFinish; }
        set { haveFinish = value; }
    }

    public bool HaveFailed
    {
        get
        {
            return haveFailed;
        }

        set
        {
            haveFailed = value;
        }
    }

    /// <summary>
    /// InitComponent must run first, because BornPlayer needs bornPos and skinDataObject.
    /// </summary>
    void Awake()
    {
        InitComponent();
        BornPlayer();
    }

    void Start()
    {
        InitRelivePos();
        endLevelX = GetComponentInChildren<EndObject>().GetEndX();
        levelTotalPro = endLevelX - startLevelX;
    }

    private void InitComponent()
    {
        playerBornPos = transform.Find("bornPos");
        startLevelX = playerBornPos.position.x;
        skinDataObject = ScriptObjectManager.Instance.GetScriptObjectByName("SkinDataObject") as SkinDataObject;
    }

    void BornPlayer()
    {
        var curSkin = skinDataObject.GetCurSelectSkin();
        GameObject playerObj = Util.GetObjectByPath(curSkin.materialPath);
       var obj = Instantiate(playerObj, playerBornPos);
        obj.transform.localPosition = Vector3.zero;
        var playerScr = obj.GetComponent<Player>();
        playerScr.SetLevelControl(this);
        player = playerScr;
        Camera.main.GetComponent<FollowPlayer>().SetPlayer(playerScr);
        MainUi.Instance.SetPlayer(playerScr);

    }

    //玩家死亡
    public void PlayerDied()
    {
        // Guarded by HaveFailed, so one death triggers the shake, the effect and the level failure
        // only once; Relive resets the guard.
        if (!HaveFailed)
        {
            Util.ShakeMobile();
            HaveFailed = true;
            var deathEffect = Util.GetObjectByPath("Prefabs/death_effect");
            Instantiate(deathEffect, player.transform.position, Quaternion.identity);
            LevelManager.Instance.FailedThisLevel();
        }
    }

    private List<Transform> reLivePosList = new List<Transform>();

    public void InitRelivePos()
    {
        var allNormalObject = GetComponentsInChildren<NormalObject>();
        foreach (var normalObject in allNormalObject)
        {
            var relivePos = normalObject.GetRelivePos();
            if (relivePos != null)
            {
                reLivePosList.Add(relivePos);
            }
        }

        // Sorted by world x so that FindRelivePos can scan from left to right.
        reLivePosList.Sort((x, y) => x.position.x.CompareTo(y.position.x));
    }

    //重生点
    public void Relive()
    {
        // Needs at least one relive point. The player keeps its z, and clearing HaveFailed lets a
        // later death be handled again.
        var targetPos = FindRelivePos();
        player.ResetStatus();
        var oldZ = player.transform.position.z;
        player.transform.position = new Vector3(targetPos.position.x, targetPos.position.y, oldZ);
        HaveFailed = false;
        HaveRelive = true;
    }


    //寻找重生点
    public Transform FindRelivePos()
    {
        // Returns the last point at or behind the player, or the first point if the player is
        // behind all of them. Example with points at x 0, 10 and 20: a player at 15 gets 10, at -5
        // gets 0, and at 25 gets 20.
        var nowX = player.transform.position.x;
        for (int i = 0; i < reLivePosList.Count; i++)
        {
            if (reLivePosList[i].position.x > nowX)
            {
                if (i == 0)
                {
                    return reLivePosList[i];
                }
                return reLivePosList[i - 1];
            }
        }
        return reLivePosList[reLivePosList.Count - 1];

    }

    //获取关卡完成度
    public float GetCurProgress()
    {
        if (haveFinish)
        {
            return 1;
        }
        //总路程中获取模型比例
        var modelPosX = player.transform.position.x;
        var nowProgress = modelPosX - startLevelX;
        //当前进度按照模型位置来获取
        float curProgress = nowProgress / levelTotalPro;
        // Example: start x 0, end x 100 and player at 25 give 0.25; a player left of the start
        // gives 0, and one past the end gives 1.
        return Mathf.Clamp(curProgress, 0, 1);
    }

    public void FinishLevel()
    {
        // Repeated end contacts report completion only once.
        if(!this.HaveFinish)
        {
            HaveFinish = true;
            LevelManager.Instance.FinishLevel(true);
        }
        
    }

    public void RefreshPlayer()
    {
        if (player != null)
        {
            // The old player is destroyed before a new one is spawned at bornPos from the current
            // skin.
            Object.Destroy(player.gameObject);
        }
        BornPlayer();
    }
}

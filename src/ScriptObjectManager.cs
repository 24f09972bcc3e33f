/*
 * Lazily loads assets from Resources/ScriptObjects by name and caches each result in a dictionary,
 * so repeat requests return the cached object.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class ScriptObjectManager
{
    public static ScriptObjectManager _instance;
    Dictionary<string, UnityEngine.Object> scriptObjectDic = new Dictionary<string, Object>();
    public static ScriptObjectManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ScriptObjectManager();
            }
            return _instance;
        }
    }

    public Object GetScriptObjectByName(string _name)
    {
        if (scriptObjectDic.ContainsKey(_name))
        {
            return scriptObjectDic[_name];
        }

        // The result is cached even when it is null, so a missing asset stays null and is not
        // loaded again.
        var obj = Resources.Load("ScriptObjects/" + _name);
        scriptObjectDic.Add(_name, obj);
        return obj;
    }
}

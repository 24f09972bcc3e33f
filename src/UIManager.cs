/*
 * Manages popup panels as a stack. CreateUI instantiates a panel prefab under the manager, pushes
 * it with its UIType, and refuses any type already on the stack. PeekUi exposes the most recent
 * panel, which AdsManager uses to decide whom to notify. PopUi and PopAll destroy panels from the
 * top down, and UIClass pairs each panel object with its type.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClass
{
    public UIType type;
    public GameObject obj;
}

/// <summary>
/// UI管理器
/// 用栈结构管理弹框的创建和调用
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    /// <summary>
    /// Static, so it outlives any one UIManager. A new UIManager clears it, as the panels under the
    /// old one were destroyed with its scene.
    /// </summary>
    public static Stack<UIClass> m_stack = new Stack<UIClass>();


    /// <summary>
    /// Only the UIManager that woke most recently is reachable through Instance. This also turns on
    /// Unity logging for the whole app.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        m_stack.Clear();
        Debug.unityLogger.logEnabled = true;
    }

    /// <summary>
    /// 创建弹框
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public UIClass CreateUI(UIType _type)
    {
        // A duplicate type returns null and creates nothing, so callers can ask repeatedly without
        // stacking copies.
        if (!Check(_type))
        {
            return null;
        }
        UIClass ui = null;
        GameObject go = null;
        // Each case loads its prefab from a UIPanel path, parents it to this transform and pushes
        // it; a type with no case returns null and leaves the stack untouched.
        switch (_type)
        {
            case UIType.UI_CASH_CARD:
                ui = new UIClass();
                go = Instantiate(Util.GetObjectByPath("UIPanel/CashCardPanel"), transform);
                ui.obj = go;
                ui.type = _type;
                m_stack.Push(ui);
                break;
            case UIType.UI_SETTING_PANEL:
                ui = new UIClass();
                go = Instantiate(Util.GetObjectByPath("UIPanel/SettingPanel"), transform);
                ui.obj = go;
                ui.type = _type;
                m_stack.Push(ui);
                break;
            case UIType.UI_COMPLETE_PANEL:
                ui = new UIClass();
                go = Instantiate(Util.GetObjectByPath("UIPanel/CompletePanel"), transform);
                ui.obj = go;
                ui.type = _type;
                m_stack.Push(ui);
                break;
            case UIType.UI_GAME_OVER_PANEL:
                ui = new UIClass();
                go = Instantiate(Util.GetObjectByPath("UIPanel/GameOverPanel"), transform);
                ui.obj = go;
                ui.type = _type;
                m_stack.Push(ui);
                break;
            case UIType.UI_SHOP_PANEL:
                ui = new UIClass();
                go = Instantiate(Util.GetObjectByPath("UIPanel/ShopPanel"), transform);
                ui.obj = go;
                ui.type = _type;
                m_stack.Push(ui);
                break;
            case UIType.UI_NO_AD_TIP:
                ui = new UIClass();
                go = Instantiate(Util.GetObjectByPath("UIPanel/NoAdTipPanel"), transform);
                ui.obj = go;
                ui.type = _type;
                m_stack.Push(ui);
                break;
            case UIType.UI_GET_NEW_SKIN:
                ui = new UIClass();
                go = Instantiate(Util.GetObjectByPath("UIPanel/GetSkinPanel"), transform);
                ui.obj = go;
                ui.type = _type;
                m_stack.Push(ui);
                break;
            case UIType.UI_AD_BREAK:
                ui = new UIClass();
                go = Instantiate(Util.GetObjectByPath("UIPanel/AdBreakPanel"), transform);
                ui.obj = go;
                ui.type = _type;
                m_stack.Push(ui);
                break;
            default:
                break;
        }

        return ui;
    }

    bool Check(UIType type)
    {
        // Scans the whole stack, not only the top, so a type buried under other panels still
        // counts as open.
        if (m_stack.Count > 0)
        {
            foreach (UIClass temp in m_stack)
            {
                if (temp.type == type)
                {
                    return false;
                }
            }
        }
        return true;
    }


    /// <summary>
    /// pop弹窗
    /// </summary>
    public void PopUi()
    {
        // On an empty stack nothing happens; the popped panel's GameObject is destroyed, not
        // hidden.
        if (m_stack.Count > 0)
        {
            Destroy(m_stack.Pop().obj);
        }
    }

    public void PopAll()
    {
        // Each pass removes one entry, so the loop ends when the stack is empty.
        while (m_stack.Count > 0)
        {
            PopUi();
        }
    }

    public UIClass PeekUi()
    {
        // Returns null on an empty stack, so callers check for null before using obj.
        if (m_stack.Count > 0)
        {
            return m_stack.Peek();
        }
        return null;
    }
}

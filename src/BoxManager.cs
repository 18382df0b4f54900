/*
 * Builds pop-up boxes under one shared root object that is made on first use and survives scene
 * loads. Simple boxes are bare objects with a text label and label buttons, and each button
 * destroys its box before running its callback. Richer windows are instantiated from prefabs under
 * Resources/UI, parented to the same root and given their data through their own Init. CleanAllBox
 * removes everything under the root.
 */
using System;
using UnityEngine;

public static class BoxManager
{
    public delegate void MessageBoxDelegate(bool isConfirm);

    private static GameObject m_root;

    /// <summary>
    /// The root is rebuilt whenever the stored object is gone, including after it was destroyed,
    /// since Unity's null check treats a destroyed object as null.
    /// </summary>
    private static Transform Root
    {
        get
        {
            if (m_root == null)
            {
                m_root = new GameObject("BoxRoot");
                UnityEngine.Object.DontDestroyOnLoad(m_root);
            }
            return m_root.transform;
        }
    }

    private static GameObject CreateBox(string name, string text)
    {
        GameObject box = new GameObject(name);
        box.transform.parent = Root;
        GameObject label = new GameObject("Label");
        label.transform.parent = box.transform;
        label.AddComponent<UILabel>().text = text;
        return box;
    }

    /// <summary>
    /// The box is destroyed before the callback runs, but Unity destroys objects at the end of the
    /// frame, so the callback can still open a new box in the meantime.
    /// </summary>
    private static void AddButton(GameObject box, string name, string text, Action onClick)
    {
        GameObject button = new GameObject(name);
        button.transform.parent = box.transform;
        button.AddComponent<UILabel>().text = text;
        UIEventListener.Get(button).onClick = delegate(GameObject go)
        {
            UnityEngine.Object.Destroy(box);
            if (onClick != null) onClick();
        };
    }

    public static void CreateOneDelMsgBox(string text, Action onDelete)
    {
        AddButton(CreateBox("MessageBox", text), "Confirm", LanguageTools.GetText(2010), onDelete);
    }

    /// <summary>
    /// The single button just closes the box.
    /// </summary>
    public static void CreateMsgBox(string text)
    {
        CreateOneDelMsgBox(text, null);
    }

    public static void CreateMessageBoxWithCofirmAndCancelButton(string text, MessageBoxDelegate callback)
    {
        CreateMessageBoxWithCofirmAndCancelButton(text, LanguageTools.GetText(2010), LanguageTools.GetText(4001), callback);
    }

    /// <summary>
    /// The callback must not be null: either button calls it after the box is destroyed, with true
    /// for confirm and false for cancel.
    /// </summary>
    public static void CreateMessageBoxWithCofirmAndCancelButton(string text, string confirmText, string cancelText, MessageBoxDelegate callback)
    {
        GameObject box = CreateBox("ConfirmBox", text);
        AddButton(box, "Confirm", confirmText, delegate { callback(true); });
        AddButton(box, "Cancel", cancelText, delegate { callback(false); });
    }

    public static void CreateMessageBoxWithCofirmAndCancelButton(string text, string confirmText, string cancelText, bool isCloseOnConfirm, MessageBoxDelegate callback)
    {
        CreateMessageBoxWithCofirmAndCancelButton(text, confirmText, cancelText, callback);
    }

    /// <summary>
    /// Any earlier popup found directly under the root is destroyed before the new one is made.
    /// </summary>
    public static void CreatePopupTextBox(string text)
    {
        Transform old = Root.Find("PopupText");
        if (old != null) UnityEngine.Object.Destroy(old.gameObject);
        CreateBox("PopupText", text);
    }

    /// <summary>
    /// A mask is added only when none is present, so repeated calls leave one.
    /// </summary>
    public static void CreateNetMask()
    {
        if (Root.Find("NetMask") == null) new GameObject("NetMask").transform.parent = Root;
    }

    /// <summary>
    /// Walks backwards over the children; destruction is deferred, so the count does not change
    /// during the loop.
    /// </summary>
    public static void CleanAllBox()
    {
        for (int i = Root.childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.Destroy(Root.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// The prefab is loaded from Resources and configured after it is parented to the root.
    /// </summary>
    public static void CreateChatSharePVP(ChatType chatType, string nameBoard, long pvpId)
    {
        GameObject box = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/ChatSharePVPBox"));
        box.transform.parent = Root;
        box.GetComponent<ChatSharePVPBox>().Init(chatType, nameBoard, pvpId);
    }

    public static void MomoShare(ShareBoxCtrl.MomoShareType type, string text)
    {
        GameObject box = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/ShareBox"));
        box.transform.parent = Root;
        box.GetComponent<ShareBoxCtrl>().Init(type, text);
    }

    public static void ShowNewOpenFuncWindow(int userGuideId)
    {
        // The box text is the guide row's operateName, so the row must exist for the id.
        AddButton(CreateBox("NewOpenFuncWindow", Com.Cyvenex.H1.Blo.DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).operateName), "Confirm", LanguageTools.GetText(2010), null);
    }

    // The team's level-up popup from its prefab with the new level's values: the level table's hero level limit, power cap and
    // gold finger uses, the player's power, the priced arena purchases, the VIP table's copy resets, the functions unlocked.
    public static void ShowTeamLevelUpWindow(int oldLevel, int newLevel)
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/TeamLevelUpPopWindow"));
        go.transform.parent = Root;
        Com.Cyvenex.H1.DbModel.DictPlayerLevel row = Com.Cyvenex.H1.Blo.DictPlayerLevelBlo.GetPlayerLevelData(newLevel);
        int resets = Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetVipCount(StaticData.userData.VipLevel, 0, 59);
        // A null purchase-price table counts as 0 purchases, and the VIP reset count is passed
        // twice.
        go.GetComponent<TeamLevelUpPopWindow>().Init(newLevel, row.HeroLevLimit, StaticData.userData.Power, row.Power,
            Com.Cyvenex.H1.Blo.DictPlayerLevelBlo.GetPlayerGoldFingerNumByLevel(newLevel),
            StaticData.buyPvpCountCostDic == null ? 0 : StaticData.buyPvpCountCostDic.Count, resets, resets,
            Com.Cyvenex.H1.Blo.DictUserGuideBlo.GetUnlockUserGuideModelsByLevel(oldLevel, newLevel));
    }

    /// <summary>
    /// Shows only the shop id as text, with a confirm button.
    /// </summary>
    public static void ShowShopOpenWindow(int shopId)
    {
        AddButton(CreateBox("ShopOpenWindow", shopId.ToString()), "Confirm", LanguageTools.GetText(2010), null);
    }
}

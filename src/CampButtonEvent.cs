/// <summary>
/// Menu-screen button handlers. Each handler looks up its scene objects by name on every call, so
/// renaming a GameObject in the scene breaks the matching handler.
/// </summary>
public class CampButtonEvent : UnityEngine.MonoBehaviour
{
    public CampButtonEvent()
    {
    }

    public void OnGameStartDown()
    {
        ItemInfoPref itemInfoPref = AppPrefController.loadItemInfoPref();
        // A round needs at least 5 stamina. Below that the player is offered a recovery item, or
        // the shop when they have none.
        if (UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref.hp < 5)
        {
            if (itemInfoPref.hpRecoveryCount <= 0)
            {
                CampSoundManager component = UnityEngine.GameObject.Find("GameManager").GetComponent<CampSoundManager>();
                component.playNgSe();
                // With no recovery items left, the YES button calls OnShopClick on FooterButton_5.
                // NO has no callback and only closes the dialog.
                DialogManager component2 = UnityEngine.GameObject.Find("BlueDialogPrefab").GetComponent<DialogManager>();
                component2.positiveButton = "YES";
                component2.nagativeButton = "NO";
                component2.message = "体力が足りません！\n体力は３分毎に１回復します。回復の\"体力クリスタル\"はショップで販売中です！\nショップを開きますか？";
                component2.positiveCallback = "OnShopClick";
                component2.nagativeCallback = string.Empty;
                component2.eventListhner = UnityEngine.GameObject.Find("FooterButton_5");
                component2.showDialog();
                return;
            }
            UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("HpRecoveryConfirmDialog");
            UnityEngine.GameObject.Find("DialogRecoveryCount").GetComponent<UILabel>().text = itemInfoPref.hpRecoveryCount.ToString();
            ButtonTool buttonTool = new ButtonTool();
            // Menu buttons are switched off while the dialog is open. OnRecoveryOk and
            // OnRecoveryCancel switch them back on.
            buttonTool.ButtonTagControl(false);
            // The dialog is parked at x = -1000 and then tweened to the origin over 0.3 s, so it
            // slides in from the left.
            UnityEngine.Vector3 v = new UnityEngine.Vector3(-1000f, 0f);
            gameObject.transform.localPosition = v;
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
            hashtable.Add("x", 0);
            hashtable.Add("y", 0);
            hashtable.Add("time", 0.3f);
            iTween.MoveTo(gameObject, hashtable);
            return;
        }
        else
        {
            // The start dialog is shown only when an HP-up item exists, so the player can choose
            // whether to use it. Otherwise the round starts at once.
            if (itemInfoPref.hpUpCount > 0)
            {
                UnityEngine.GameObject gameObject2 = UnityEngine.GameObject.Find("GameStartDialog");
                // Both the button and its collider are enabled, so the toggle looks active and
                // also receives taps.
                UnityEngine.GameObject.Find("ToggleUseHpUpItem").GetComponent<UIButton>().isEnabled = true;
                UnityEngine.GameObject.Find("ToggleUseHpUpItem").GetComponent<UnityEngine.BoxCollider>().enabled = true;
                UnityEngine.GameObject.Find("GameStartCrystalCount").GetComponent<UILabel>().text = itemInfoPref.hpUpCount.ToString();
                ButtonTool buttonTool2 = new ButtonTool();
                buttonTool2.ButtonTagControl(false);
                UnityEngine.Vector3 v2 = new UnityEngine.Vector3(-1000f, 0f);
                gameObject2.transform.localPosition = v2;
                System.Collections.Hashtable hashtable2 = new System.Collections.Hashtable();
                hashtable2.Add("x", 0);
                hashtable2.Add("y", 0);
                hashtable2.Add("time", 0.3f);
                iTween.MoveTo(gameObject2, hashtable2);
                return;
            }
            // With no HP-up item the toggle is never enabled here. OnDialogGameStart still reads
            // its current value.
            this.OnDialogGameStart();
            return;
        }
    }

    public void OnDialogGameStart()
    {
        CampGameManager component = UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>();
        GameStartInfo gameStartInfo = new GameStartInfo();
        if (component.analytics != null)
        {
            component.analytics.LogScreen("GameStart");
        }
        // The toggle's state is read whether or not the start dialog was shown.
        gameStartInfo.useHpUp = UnityEngine.GameObject.Find("ToggleUseHpUpItem").GetComponent<UIToggle>().value;
        ItemInfoPref itemInfoPref = AppPrefController.loadItemInfoPref();
        // The coin boost turns on whenever any coin-boost item is owned. The count is not
        // decreased here.
        if (itemInfoPref.coinBoostCount > 0)
        {
            gameStartInfo.coinBoost = true;
        }
        gameStartInfo.expBoost = component.isExpFeverTime();
        gameStartInfo.easyMode = component.isEasyMode;
        // Easy mode is copied into otherPref before the save, so the stored value matches this
        // round.
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().otherPref.enableEasyMode = gameStartInfo.easyMode;
        // Prefs are saved before the scene load because the menu's CampGameManager goes away with
        // the scene.
        AppPrefController.saveUserMasterPref(UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref);
        AppPrefController.saveUserOtherInfoPref(UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().otherPref);
        AppPrefController.saveGameInfoPref(gameStartInfo);
        // AdObjects may be absent, hence the null check before hiding the footer ad.
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("AdObjects");
        if (gameObject != null)
        {
            gameObject.GetComponent<AdManager>().enableFooterAd(false);
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene("jumper_game");
    }

    public void OnGameStartCancel()
    {
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("GameStartDialog");
        UnityEngine.GameObject.Find("BlackCurtain").GetComponent<UISprite>().enabled = false;
        ButtonTool buttonTool = new ButtonTool();
        buttonTool.ButtonTagControl(true);
        UnityEngine.Vector3 a = new UnityEngine.Vector3(0f, 0f);
        gameObject.transform.localPosition = a;
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        // Unlike the show tween, this one is local. It sends the dialog back to x = -1000.
        hashtable.Add("islocal", true);
        hashtable.Add("x", -1000);
        hashtable.Add("y", 0);
        hashtable.Add("time", 0.3f);
        iTween.MoveTo(gameObject, hashtable);
        return;
    }

    public void OnRecoveryOk()
    {
        // A recovery item sets stamina to 20 outright instead of adding to it, and clears the
        // recovery timer.
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref.hp = 20;
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().maxRecoveryTime = 0L;
        UnityEngine.GameObject.Find("PowerCounter").GetComponent<UILabel>().text = UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref.hp.ToString();
        CampSoundManager component = UnityEngine.GameObject.Find("GameManager").GetComponent<CampSoundManager>();
        component.playRecoverySe();
        ItemInfoPref itemInfoPref = AppPrefController.loadItemInfoPref();
        itemInfoPref.hpRecoveryCount--;
        // The count is kept from going below 0 in case this runs when no item is left.
        if (itemInfoPref.hpRecoveryCount < 0)
        {
            itemInfoPref.hpRecoveryCount = 0;
        }
        AppPrefController.saveItemInfoPref(itemInfoPref);
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("HpRecoveryConfirmDialog");
        UnityEngine.GameObject.Find("BlackCurtain").GetComponent<UISprite>().enabled = false;
        ButtonTool buttonTool = new ButtonTool();
        buttonTool.ButtonTagControl(true);
        UnityEngine.Vector3 a = new UnityEngine.Vector3(0f, 0f);
        gameObject.transform.localPosition = a;
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable.Add("islocal", true);
        hashtable.Add("x", -1000);
        hashtable.Add("y", 0);
        hashtable.Add("time", 0.3f);
        iTween.MoveTo(gameObject, hashtable);
        return;
    }

    public void OnRecoveryCancel()
    {
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("HpRecoveryConfirmDialog");
        UnityEngine.GameObject.Find("BlackCurtain").GetComponent<UISprite>().enabled = false;
        ButtonTool buttonTool = new ButtonTool();
        buttonTool.ButtonTagControl(true);
        UnityEngine.Vector3 a = new UnityEngine.Vector3(0f, 0f);
        gameObject.transform.localPosition = a;
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable.Add("islocal", true);
        hashtable.Add("x", -1000);
        hashtable.Add("y", 0);
        hashtable.Add("time", 0.3f);
        iTween.MoveTo(gameObject, hashtable);
        return;
    }

    /// <summary>
    /// The only effect is to set isForceEndCancel on the game manager.
    /// </summary>
    public void OnLobiRankingOpen()
    {
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().isForceEndCancel = true;
    }

    public void OnLobiuserCreate(string message)
    {
        UnityEngine.Debug.Log("Lobi:" + message);
        // Only a status_code of "0" is logged as success. Any other code is ignored.
        if (((string)LitJson.JsonMapper.ToObject(message)["status_code"]).CompareTo("0") == 0)
        {
            UnityEngine.Debug.Log("Lobi:Create user sucess. send ranking data.");
        }
    }

    public void OnOpenTapjoy()
    {
        new ButtonTool().ButtonTagControl(false);
        // This flag tells the shop scene to open the offer wall as soon as it loads.
        ShopGameManager.firstOpenTapjoyWall = true;
        UnityEngine.SceneManagement.SceneManager.LoadScene("android_shop");
    }

    public void OnClickHihouComp()
    {
        new ButtonTool().ButtonTagControl(false);
        string path = string.Empty;
        UserMasterPref userMasterPref = AppPrefController.loadUserMasterPref();
        string message = string.Empty;
        // Saves under the public DCIM folder, e.g. <DCIM>/wallpaper_3_1.jpg for character 3.
        path = new UnityEngine.AndroidJavaClass("android.os.Environment").CallStatic<UnityEngine.AndroidJavaObject>("getExternalStoragePublicDirectory", new object[]
        {
            "DCIM"
        }).Call<string>("getPath", new object[0]);
        // Makes sure the folder exists before the native copy writes into it.
        System.IO.Directory.CreateDirectory(path);
        path = path + "/wallpaper_" + userMasterPref.character + "_1.jpg";
        UnityEngine.Debug.Log("path:" + path);
        // The relative source path of the wallpaper for the current character, e.g.
        // wallpaper/3/wallpaper_1.jpg.
        string text = string.Format("wallpaper/{0}/wallpaper_1.jpg", userMasterPref.character);
        // The native copy reports success as a bool. Only that result decides which message is
        // shown.
        bool flag = new UnityEngine.AndroidJavaClass("jp.seldevel.unitytools.WallPaperCopyTool").CallStatic<bool>("copyWallPaper", new object[]
        {
            new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity"),
            text,
            path
        });
        UnityEngine.Debug.Log("file copy done");
        if (!flag)
        {
            message = "壁紙をストレージに保存しようとしましたが失敗しました。";
        }
        else
        {
            message = "壁紙をストレージに保存しました。";
        }
        DialogManager component = UnityEngine.GameObject.Find("BlueDialogPrefab").GetComponent<DialogManager>();
        component.message = message;
        component.positiveButton = "YES";
        // An empty negative label gives a single-button notice with no callbacks.
        component.nagativeButton = string.Empty;
        component.positiveCallback = string.Empty;
        component.nagativeCallback = string.Empty;
        component.eventListhner = base.gameObject;
        component.showDialog(false);
    }

    /// <summary>
    /// Loads from the given URL and, when it succeeds, writes the downloaded bytes to the target
    /// path. Each outcome is logged.
    /// </summary>
    private System.Collections.IEnumerator CopyWallpaper(string from, string to)
    {
        UnityEngine.WWW www = new UnityEngine.WWW(from);
        yield return www;
        if (www.error == null)
        {
            System.IO.File.WriteAllBytes(to, www.bytes);
            UnityEngine.Debug.Log("WWW Ok!: " + www.text);
        }
        else
        {
            UnityEngine.Debug.Log("WWW Error: " + www.error);
        }
        yield break;
    }
}

/// <summary>
/// Handles the camp-screen buttons for starting a game run, using a stamina recovery item and
/// saving a wallpaper image. OnGameStartDown checks stamina and item stock, then takes one of three
/// paths: it shows a shop prompt, slides in the recovery or start dialog, or calls
/// OnDialogGameStart directly. OnDialogGameStart saves the preferences and loads the game scene.
/// The cancel and OK handlers slide their dialog back off screen, hide the curtain and re-enable
/// buttons through ButtonTool. Shared state is reached by finding scene objects by name, mainly
/// CampGameManager on GameManager, and item counts are loaded and saved through AppPrefController.
/// </summary>
public class CampButtonEvent : UnityEngine.MonoBehaviour
{
    public void OnGameStartDown()
    {
        ItemInfoPref itemInfoPref = AppPrefController.loadItemInfoPref();
        // Stamina below 5 leads to the recovery branch. For example, hp 4 takes the recovery or
        // shop path, while hp 5 goes on to the start checks.
        if (UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref.hp < 5)
        {
            // With no recovery item left, only the prompt remains. Its YES button calls
            // OnShopClick on the FooterButton_5 object, and the empty negative callback means NO
            // does nothing further.
            if (itemInfoPref.hpRecoveryCount <= 0)
            {
                CampSoundManager soundManager = UnityEngine.GameObject.Find("GameManager").GetComponent<CampSoundManager>();
                soundManager.playNgSe();
                DialogManager dialog = UnityEngine.GameObject.Find("BlueDialogPrefab").GetComponent<DialogManager>();
                dialog.positiveButton = "YES";
                dialog.nagativeButton = "NO";
                dialog.message = "体力が足りません！\n体力は３分毎に１回復します。回復の\"体力クリスタル\"はショップで販売中です！\nショップを開きますか？";
                dialog.positiveCallback = "OnShopClick";
                dialog.nagativeCallback = string.Empty;
                dialog.eventListhner = UnityEngine.GameObject.Find("FooterButton_5");
                dialog.showDialog();
                return;
            }
            UnityEngine.GameObject recoveryDialog = UnityEngine.GameObject.Find("HpRecoveryConfirmDialog");
            // The label shows the stock before use. The count is only decremented later in
            // OnRecoveryOk, if the player confirms.
            UnityEngine.GameObject.Find("DialogRecoveryCount").GetComponent<UILabel>().text = itemInfoPref.hpRecoveryCount.ToString();
            ButtonTool buttonTool = new ButtonTool();
            // Passing false blocks other buttons while the dialog is open. Every closing handler
            // passes true to restore them.
            buttonTool.ButtonTagControl(false);
            // The dialog is first parked at x -1000 and then tweened to 0,0 over 0.3 seconds, so
            // it slides in from the left each time, wherever it was left before.
            recoveryDialog.transform.localPosition = new UnityEngine.Vector3(-1000f, 0f);
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
            hashtable.Add("x", 0);
            hashtable.Add("y", 0);
            hashtable.Add("time", 0.3f);
            iTween.MoveTo(recoveryDialog, hashtable);
            return;
        }
        else
        {
            // The start dialog appears only when at least one stamina-up item is held. Its toggle
            // is enabled so the player can choose whether to use one.
            if (itemInfoPref.hpUpCount > 0)
            {
                UnityEngine.GameObject startDialog = UnityEngine.GameObject.Find("GameStartDialog");
                UnityEngine.GameObject.Find("ToggleUseHpUpItem").GetComponent<UIButton>().isEnabled = true;
                UnityEngine.GameObject.Find("ToggleUseHpUpItem").GetComponent<UnityEngine.BoxCollider>().enabled = true;
                UnityEngine.GameObject.Find("GameStartCrystalCount").GetComponent<UILabel>().text = itemInfoPref.hpUpCount.ToString();
                ButtonTool buttonTool = new ButtonTool();
                buttonTool.ButtonTagControl(false);
                startDialog.transform.localPosition = new UnityEngine.Vector3(-1000f, 0f);
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                hashtable.Add("x", 0);
                hashtable.Add("y", 0);
                hashtable.Add("time", 0.3f);
                iTween.MoveTo(startDialog, hashtable);
                return;
            }
            // Without stamina-up items the game starts at once, and the toggle keeps whatever
            // value it already had.
            this.OnDialogGameStart();
        }
    }

    public void OnDialogGameStart()
    {
        CampGameManager gameManager = UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>();
        GameStartInfo gameStartInfo = new GameStartInfo();
        if (gameManager.analytics != null)
        {
            gameManager.analytics.LogScreen("GameStart");
        }
        // The toggle is read even when the start dialog was skipped, so its current value decides
        // useHpUp either way.
        gameStartInfo.useHpUp = UnityEngine.GameObject.Find("ToggleUseHpUpItem").GetComponent<UIToggle>().value;
        ItemInfoPref itemInfoPref = AppPrefController.loadItemInfoPref();
        // Holding any coin boost item turns coinBoost on. The item count is not changed here.
        if (itemInfoPref.coinBoostCount > 0)
        {
            gameStartInfo.coinBoost = true;
        }
        gameStartInfo.expBoost = gameManager.isExpFeverTime();
        gameStartInfo.easyMode = gameManager.isEasyMode;
        // The easy-mode choice is copied into otherPref so that the save below persists it.
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().otherPref.enableEasyMode = gameStartInfo.easyMode;
        AppPrefController.saveUserMasterPref(UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref);
        AppPrefController.saveUserOtherInfoPref(UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().otherPref);
        // All three preferences are written before LoadScene, because loading the new scene
        // discards this scene's objects and their in-memory state.
        AppPrefController.saveGameInfoPref(gameStartInfo);
        UnityEngine.GameObject adObjects = UnityEngine.GameObject.Find("AdObjects");
        // The ad object may be absent from the scene, so it is only touched when Find returns it.
        if (adObjects != null)
        {
            adObjects.GetComponent<AdManager>().enableFooterAd(false);
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene("jumper_game");
    }

    public void OnGameStartCancel()
    {
        UnityEngine.GameObject startDialog = UnityEngine.GameObject.Find("GameStartDialog");
        UnityEngine.GameObject.Find("BlackCurtain").GetComponent<UISprite>().enabled = false;
        ButtonTool buttonTool = new ButtonTool();
        buttonTool.ButtonTagControl(true);
        // Closing snaps the dialog to 0,0 and then tweens it in local space to x -1000 over 0.3
        // seconds, the reverse of the opening slide.
        startDialog.transform.localPosition = new UnityEngine.Vector3(0f, 0f);
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable.Add("islocal", true);
        hashtable.Add("x", -1000);
        hashtable.Add("y", 0);
        hashtable.Add("time", 0.3f);
        iTween.MoveTo(startDialog, hashtable);
    }

    public void OnRecoveryOk()
    {
        // A recovery item fills stamina to MAX_HP outright instead of adding to it, and clears the
        // recovery timer.
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref.hp = (int)CampGameManager.MAX_HP;
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().maxRecoveryTime = 0L;
        UnityEngine.GameObject.Find("PowerCounter").GetComponent<UILabel>().text = UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref.hp.ToString();
        CampSoundManager soundManager = UnityEngine.GameObject.Find("GameManager").GetComponent<CampSoundManager>();
        soundManager.playRecoverySe();
        ItemInfoPref itemInfoPref = AppPrefController.loadItemInfoPref();
        // The decrement is clamped at zero so a count that was already 0 is stored as 0, not -1.
        itemInfoPref.hpRecoveryCount--;
        if (itemInfoPref.hpRecoveryCount < 0)
        {
            itemInfoPref.hpRecoveryCount = 0;
        }
        // The reduced count is saved at once, so the used item stays spent even if no later save
        // happens.
        AppPrefController.saveItemInfoPref(itemInfoPref);
        UnityEngine.GameObject recoveryDialog = UnityEngine.GameObject.Find("HpRecoveryConfirmDialog");
        UnityEngine.GameObject.Find("BlackCurtain").GetComponent<UISprite>().enabled = false;
        ButtonTool buttonTool = new ButtonTool();
        buttonTool.ButtonTagControl(true);
        recoveryDialog.transform.localPosition = new UnityEngine.Vector3(0f, 0f);
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable.Add("islocal", true);
        hashtable.Add("x", -1000);
        hashtable.Add("y", 0);
        hashtable.Add("time", 0.3f);
        iTween.MoveTo(recoveryDialog, hashtable);
    }

    public void OnRecoveryCancel()
    {
        // Closes the recovery dialog the same way OnRecoveryOk does, but leaves stamina and item
        // counts untouched.
        UnityEngine.GameObject recoveryDialog = UnityEngine.GameObject.Find("HpRecoveryConfirmDialog");
        UnityEngine.GameObject.Find("BlackCurtain").GetComponent<UISprite>().enabled = false;
        ButtonTool buttonTool = new ButtonTool();
        buttonTool.ButtonTagControl(true);
        recoveryDialog.transform.localPosition = new UnityEngine.Vector3(0f, 0f);
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
        hashtable.Add("islocal", true);
        hashtable.Add("x", -1000);
        hashtable.Add("y", 0);
        hashtable.Add("time", 0.3f);
        iTween.MoveTo(recoveryDialog, hashtable);
    }

    public void OnLobiRankingOpen()
    {
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().isForceEndCancel = true;
    }

    public void OnLobiuserCreate(string message)
    {
        UnityEngine.Debug.Log("Lobi:" + message);
        // The callback string is parsed as JSON and its status_code is read as a string. Only the
        // value "0" reaches the success log; the method does nothing else with the result.
        if (((string)LitJson.JsonMapper.ToObject(message)["status_code"]).CompareTo("0") == 0)
        {
            UnityEngine.Debug.Log("Lobi:Create user sucess. send ranking data.");
        }
    }

    public void OnOpenTapjoy()
    {
        new ButtonTool().ButtonTagControl(false);
        // A static field keeps its value across LoadScene, so the shop scene can read this flag
        // after the load.
        ShopGameManager.firstOpenTapjoyWall = true;
        UnityEngine.SceneManagement.SceneManager.LoadScene("android_shop");
    }

    public void OnClickHihouComp()
    {
        // Buttons are disabled here and are not re-enabled in this method.
        new ButtonTool().ButtonTagControl(false);
        string path = string.Empty;
        UserMasterPref userMasterPref = AppPrefController.loadUserMasterPref();
        string message = string.Empty;
        // Asks Android for the public DCIM directory path. CreateDirectory then makes sure the
        // folder exists and has no effect if it already does.
        path = new UnityEngine.AndroidJavaClass("android.os.Environment").CallStatic<UnityEngine.AndroidJavaObject>("getExternalStoragePublicDirectory", new object[]
        {
            "DCIM"
        }).Call<string>("getPath", new object[0]);
        System.IO.Directory.CreateDirectory(path);
        // For character 2 the target becomes "<DCIM>/wallpaper_2_1.jpg", and the source below
        // becomes "wallpaper/2/wallpaper_1.jpg".
        path = path + "/wallpaper_" + userMasterPref.character + "_1.jpg";
        UnityEngine.Debug.Log("path:" + path);
        string sourcePath = string.Format("wallpaper/{0}/wallpaper_1.jpg", userMasterPref.character);
        // A Java helper performs the copy using the current Unity activity, and its boolean result
        // picks the dialog message.
        bool copied = new UnityEngine.AndroidJavaClass("jp.seldevel.unitytools.WallPaperCopyTool").CallStatic<bool>("copyWallPaper", new object[]
        {
            new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<UnityEngine.AndroidJavaObject>("currentActivity"),
            sourcePath,
            path
        });
        UnityEngine.Debug.Log("file copy done");
        if (!copied)
        {
            message = "壁紙をストレージに保存しようとしましたが失敗しました。";
        }
        else
        {
            message = "壁紙をストレージに保存しました。";
        }
        // The result dialog has only a YES button and no callbacks, so it just informs the player.
        DialogManager dialog = UnityEngine.GameObject.Find("BlueDialogPrefab").GetComponent<DialogManager>();
        dialog.message = message;
        dialog.positiveButton = "YES";
        dialog.nagativeButton = string.Empty;
        dialog.positiveCallback = string.Empty;
        dialog.nagativeCallback = string.Empty;
        dialog.eventListhner = gameObject;
        dialog.showDialog(false);
    }

    /// <summary>
    /// Loads from the given URL and, when it succeeds, writes the downloaded bytes to the target
    /// path. Each outcome is logged.
    /// </summary>
    private System.Collections.IEnumerator CopyWallpaper(string from, string to)
    {
        UnityEngine.WWW www = new UnityEngine.WWW(from);
        // Yielding the request suspends the coroutine until the download finishes, so error and
        // bytes are ready on the next line.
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

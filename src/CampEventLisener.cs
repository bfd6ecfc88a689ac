/// <summary>
/// Saves the player and other preferences, plays the OK sound and fades this object out with
/// goTouchScene as the callback name, which loads the touch scene. Buttons are disabled first so
/// that further presses cannot interrupt the transition.
/// </summary>
public class CampEventLisener : UnityEngine.MonoBehaviour
{
    public void onCharaComunicationButton()
    {
        new ButtonTool().ButtonTagControl(false);
        AppPrefController.saveUserMasterPref(UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().userPref);
        AppPrefController.saveUserOtherInfoPref(UnityEngine.GameObject.Find("GameManager").GetComponent<CampGameManager>().otherPref);
        UnityEngine.GameObject.Find("GameManager").GetComponent<CampSoundManager>().playOkSe();
        FeedInOut feedInOut = new FeedInOut();
        feedInOut.feedOut(gameObject, "goTouchScene");
    }

    public void goTouchScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("touch");
    }
}

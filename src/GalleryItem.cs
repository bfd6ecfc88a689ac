/// <summary>
/// One gallery voice line: its title, its voice clip, whether it is unlocked and heard, and the
/// face shown with it.
/// </summary>
public class GalleryItem {
	public string title;
	public string voiceFilePath;
	public bool isGet;
	public bool isPlayed;//new!picture
	public int faceType;//1:Normal 0:Bad 2:Good
	public string faceSpriteName;
}//Class end

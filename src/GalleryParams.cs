/*
 * Builds the fixed table of 30 voice gallery entries for one character. The constructor fills
 * every slot in one pass. If charaIdx is 1 the slot gets a title from the first set, and any other
 * index gets one from the second set. Each slot then gets a voice resource path built from
 * charaIdx and its slot number, and a face type chosen by its block of ten. Every entry starts
 * with isGet and isPlayed false.
 */
using UnityEngine;

public class GalleryParams {
	/// <summary>
	/// The face codes are not in slot order: bad is 0, normal 1 and good 2. The raw number goes
	/// straight into faceSpriteName.
	/// </summary>
	public const int FACE_NORMAL	= 1;
	public const int FACE_BAD		= 0;
	public const int FACE_GOOD		= 2;
	/// <summary>
	/// Sets the array length. The title branches and face blocks cover slots 0 to 29, so raising
	/// this leaves the new slots with null titles and the bad face.
	/// </summary>
	public const int GALLERY_MAX_COUNT = 30;

	public GalleryItem[] gallery = new GalleryItem[GALLERY_MAX_COUNT];

	/// <summary>
	/// charaIdx only picks between the two title sets and forms the voice folder name. It is not
	/// range-checked.
	/// </summary>
	public GalleryParams(int charaIdx) {
		for(int ii=0; ii<gallery.Length; ii++) {
			gallery[ii] = new GalleryItem();
			gallery[ii].isGet = false;
			gallery[ii].isPlayed = false;
			if(charaIdx==1) {
				if(ii==0){
					this.gallery[ii].title = "もえかちゃん、ネコ耳…";
				}
				else if(ii==1){
					this.gallery[ii].title = "このお洋服とってもお…";
				}
				else if(ii==2){
					this.gallery[ii].title = "ねぇねぇ！今日とって…";
				}
				else if(ii==3){
					this.gallery[ii].title = "今日はどのに連れてい…";
				}
				else if(ii==4){
					this.gallery[ii].title = "そういえば、杏璃ちゃ…";
				}
				else if(ii==5){
					this.gallery[ii].title = "おなかへったにゃぁ。…";
				}
				else if(ii==6){
					this.gallery[ii].title = "秘宝って全部集めたら…";
				}
				else if(ii==7){
					this.gallery[ii].title = "ジャンプするのって、…";
				}
				else if(ii==8){
					this.gallery[ii].title = "秘宝を集める旅？なん…";
				}
				else if(ii==9){
					this.gallery[ii].title = "進化したあたしの姿は…";
				}
				else if(ii==10){
					this.gallery[ii].title = "あたし決めたニャ！今…";
				}
				else if(ii==11){
					this.gallery[ii].title = "秘宝を全部集めたら、…";
				}
				else if(ii==12){
					this.gallery[ii].title = "こう見えてもあたしだ…";
				}
				else if(ii==13){
					this.gallery[ii].title = "えっへへ♡今日は、君…";
				}
				else if(ii==14){
					this.gallery[ii].title = "にゃにゃ～ん♡あたし…";
				}
				else if(ii==15){
					this.gallery[ii].title = "なんだか胸が熱くって…";
				}
				else if(ii==16){
					this.gallery[ii].title = "あたし以外の女の子と…";
				}
				else if(ii==17){
					this.gallery[ii].title = "君とこんな風にすごせ…";
				}
				else if(ii==18){
					this.gallery[ii].title = "ねぇねぇ、聞いちゃっ…";
				}
				else if(ii==19){
					this.gallery[ii].title = "あたしのこと、いつも…";
				}
				else if(ii==20){
					this.gallery[ii].title = "また、そんなことする…";
				}
				else if(ii==21){
					this.gallery[ii].title = "えっ！？杏璃（あんり…";
				}
				else if(ii==22){
					this.gallery[ii].title = "ふぁ～（あくび）。な…";
				}
				else if(ii==23){
					this.gallery[ii].title = "ニャニャッ！？なんだ…";
				}
				else if(ii==24){
					this.gallery[ii].title = "ちょっとだけならお話…";
				}
				else if(ii==25){
					this.gallery[ii].title = "にゃふふ。もしかして…";
				}
				else if(ii==26){
					this.gallery[ii].title = "う、ううぅ～。あんま…";
				}
				else if(ii==27){
					this.gallery[ii].title = "あ～ッ！もしかして貴…";
				}
				else if(ii==28){
					this.gallery[ii].title = "あれ？マタタビ買って…";
				}
				else if(ii==29){
					this.gallery[ii].title = "誰かニャ～。イタズラ…";
				}
			}
			else {
				// Reached for every charaIdx other than 1, including 0 or any out-of-range value.
				if(ii==0){
					this.gallery[ii].title = "あら？アンタが例の新…";
				}
				else if(ii==1){
					this.gallery[ii].title = "スキルのレベルは確認…";
				}
				else if(ii==2){
					this.gallery[ii].title = "これだけ沢山の秘宝が…";
				}
				else if(ii==3){
					this.gallery[ii].title = "アンタが探している秘…";
				}
				else if(ii==4){
					this.gallery[ii].title = "そんなに私の衣装が気…";
				}
				else if(ii==5){
					this.gallery[ii].title = "何ぼぉ～っとしてるの…";
				}
				else if(ii==6){
					this.gallery[ii].title = "あら？ちゃんとボイス…";
				}
				else if(ii==7){
					this.gallery[ii].title = "進化したらどうなるっ…";
				}
				else if(ii==8){
					this.gallery[ii].title = "しっかりと練習すれば…";
				}
				else if(ii==9){
					this.gallery[ii].title = "え！？萌香がネコ耳に…";
				}
				else if(ii==10){
					this.gallery[ii].title = "え…！？私が可愛いで…";
				}
				else if(ii==11){
					this.gallery[ii].title = "萌香のも良いけど…た…";
				}
				else if(ii==12){
					this.gallery[ii].title = "またお話？あ…あの、…";
				}
				else if(ii==13){
					this.gallery[ii].title = "ア、アンタって髪の長…";
				}
				else if(ii==14){
					this.gallery[ii].title = "し、仕方ないわね…秘…";
				}
				else if(ii==15){
					this.gallery[ii].title = "頑張っているアンタの…";
				}
				else if(ii==16){
					this.gallery[ii].title = "ま、まって…お願いだ…";
				}
				else if(ii==17){
					this.gallery[ii].title = "はうぅ、手を離さない…";
				}
				else if(ii==18){
					this.gallery[ii].title = "ちがっ、ゴミが付いて…";
				}
				else if(ii==19){
					this.gallery[ii].title = "またココに来てくれる…";
				}
				else if(ii==20){
					this.gallery[ii].title = "アンタ、こんなことし…";
				}
				else if(ii==21){
					this.gallery[ii].title = "少しだけ、アンタを信…";
				}
				else if(ii==22){
					this.gallery[ii].title = "何してるの？すごく不…";
				}
				else if(ii==23){
					this.gallery[ii].title = "またそうやって私の機…";
				}
				else if(ii==24){
					this.gallery[ii].title = "いい加減にしてくれな…";
				}
				else if(ii==25){
					this.gallery[ii].title = "目障りだわ。私の前か…";
				}
				else if(ii==26){
					this.gallery[ii].title = "秘宝もろくに集めるこ…";
				}
				else if(ii==27){
					this.gallery[ii].title = "この首輪を付けなさい…";
				}
				else if(ii==28){
					this.gallery[ii].title = "アンタ、もう少し自分…";
				}
				else if(ii==29){
					this.gallery[ii].title = "こんなことで私の機嫌…";
				}
			}

			// {1:00} pads the slot number to two digits, so charaIdx 2 and slot 5 give
			// sound/cv/2/gallery_voice_05.
			this.gallery[ii].voiceFilePath = string.Format("sound/cv/{0}/gallery_voice_{1:00}", charaIdx, ii);
			
			// Slots 0 to 9 are normal, 10 to 19 good, and 20 and above bad.
			if(ii < 10) {
				this.gallery[ii].faceType = FACE_NORMAL;
			}
			else if(ii >= 10 && ii < 20) {
				this.gallery[ii].faceType = FACE_GOOD;
			}
			else {
				this.gallery[ii].faceType = FACE_BAD;
			}
			
			// Appends the numeric face code, so slot 12 gets faceicon_2 and slot 25 gets
			// faceicon_0.
			this.gallery[ii].faceSpriteName = "faceicon_" + this.gallery[ii].faceType;
		}
	}
} // end class

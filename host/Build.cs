/*
 * Builds scene objects in code. Obj creates a GameObject and optionally parents and tags it, and
 * At positions it. The other helpers each start from Obj, add one Unity or NGUI component and fill
 * its usual fields. Each returns the new object or component so the caller can chain calls or set
 * more fields.
 */
using UnityEngine;

namespace Host
{
	// Plain helpers for building scene objects in code.
	public static class Build
	{
		public static GameObject Obj(string name, GameObject parent = null, string tag = null)
		{
			GameObject go = new GameObject(name);
			// worldPositionStays is false, so the parent's world transform is not folded into the
			// child, and the child's local values stay at their defaults until At sets them.
			if (parent != null) go.transform.SetParent(parent.transform, false);
			if (tag != null) go.tag = tag;
			return go;
		}

		public static GameObject At(this GameObject go, float x, float y)
		{
			// z is always 0, so At only places an object in its parent's plane.
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		public static AudioClip Clip(string path) { return Resources.Load<AudioClip>(path); }

		public static UILabel Label(string name, GameObject parent, string text = "")
		{
			UILabel label = Obj(name, parent).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		public static UISprite Sprite(string name, GameObject parent, string spriteName = null)
		{
			UISprite sprite = Obj(name, parent).AddComponent<UISprite>();
			sprite.spriteName = spriteName;
			return sprite;
		}

		public static SpriteRenderer Renderer(string name, GameObject parent, string spritePath = null)
		{
			SpriteRenderer r = Obj(name, parent).AddComponent<SpriteRenderer>();
			if (spritePath != null) r.sprite = Resources.Load<UnityEngine.Sprite>(spritePath);
			return r;
		}

		// An NGUI menu button: tagged Button, a collider, and a click wired to target.method.
		public static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method)
		{
			GameObject go = Obj(name, parent, "Button");
			go.AddComponent<BoxCollider>();
			// The sprite takes the button's own name, for example BackButton.
			go.AddComponent<UISprite>().spriteName = name;
			UIButton button = go.AddComponent<UIButton>();
			// With a null target no click is wired here, and ShopGood and the footer buttons add
			// their own delegate afterwards.
			if (target != null) button.onClick.Add(new EventDelegate(target, method));
			return go;
		}

		// A curtain that fades in when a script enables it, then calls target.method.
		public static TweenAlpha Curtain(string name, GameObject parent, MonoBehaviour target, string method)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<UISprite>().alpha = 0f;
			TweenAlpha tween = go.AddComponent<TweenAlpha>();
			tween.from = 0f;
			tween.to = 1f;
			tween.duration = 1f;
			// The tween starts disabled, so nothing fades until a script enables it. GameResult
			// reuses this curtain but turns it around to run from 1 to 0.
			tween.enabled = false;
			tween.onFinished.Add(new EventDelegate(target, method));
			return tween;
		}
	}
}

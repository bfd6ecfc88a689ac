/*
 * Formats one object's state as text for the show command. Describe looks the object up by name
 * and writes its activity and transform. It then writes one line for each component that State can
 * summarise, and last the names of its children. State turns a component into a short summary, or
 * returns null to leave the component out.
 */
using System.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
	// The show command: what an object shows a player, component by component.
	public static class Display
	{
		public static string Describe(string name)
		{
			// GameHost.Find is tried first. The scan of Engine.AllObjects then takes the first
			// object with exactly this name, so when names repeat only one object is shown.
			GameObject go = GameHost.Find(name) ?? Engine.AllObjects().FirstOrDefault(g => g.name == name);
			if (go == null) return "show: no object " + name + "\n";
			StringBuilder s = new StringBuilder();
			s.AppendFormat("{0}: {1}, position {2}, local {3}, scale {4}\n", go.name, go.activeInHierarchy ? "active" : "inactive",
				go.transform.position, go.transform.localPosition, go.transform.localScale);
			foreach (Component c in go.GetComponents<Component>())
			{
				string state = State(c);
				if (state != null) s.AppendFormat("  {0}: {1}\n", c.GetType().Name, state);
			}
			if (go.transform.childCount > 0)
				s.AppendFormat("  children: {0}\n", string.Join(", ", Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).name)));
			return s.ToString();
		}

		private static string State(Component c)
		{
			// Only Behaviours have an enabled flag, so for other components on stays null.
			string on = c is Behaviour b ? (b.enabled ? "enabled" : "disabled") : null;
			switch (c)
			{
				// A switch takes the first case that matches. UILabel and UISprite must therefore
				// stay ahead of UIWidget, their NGUI base class. The Transform is skipped because
				// the header line already shows it.
				case Transform _: return null;
				case UILabel l: return string.Format("text \"{0}\", {1}", l.text, on);
				case UISprite sp: return string.Format("sprite {0}, alpha {1:0.##}, {2}", sp.spriteName, sp.alpha, on);
				case UIWidget w: return string.Format("alpha {0:0.##}, {1}", w.alpha, on);
				case UIButton bt: return string.Format("colour {0}, {1}", bt.defaultColor, bt.enabled && bt.isEnabled ? "enabled" : "disabled");
				case UIToggle t: return string.Format("value {0}, {1}", t.value ? "on" : "off", on);
				case SpriteRenderer r: return string.Format("sprite {0}, {1}", r.sprite == null ? "none" : r.sprite.name, on);
				case AudioSource a: return a.isPlaying ? "playing " + a.clip.name : "silent";
				case Camera cam: return string.Format("orthographicSize {0:0.###}, rect {1}", cam.orthographicSize, cam.rect);
				case Rigidbody2D body: return string.Format("velocity {0}, gravityScale {1}", body.velocity, body.gravityScale);
				// A component with no case and no enabled flag, such as a BoxCollider, prints as
				// BoxCollider: present.
				default: return on ?? "present";
			}
		}
	}
}

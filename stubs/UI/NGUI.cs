// Replaces the UI kit: labels, fonts, sprites, sliders, image buttons and draggable panels, with only what the scripts use.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public UIFont font;
	public UIFont.SymbolStyle symbolStyle;
	public int lineWidth;
	public int maxLineCount;

	public Transform cachedTransform { get { return transform; } }
}

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		None
	}

	/// <summary>Breaks lines at spaces so each fits maxWidth, one unit a character; 0 lines means no limit.</summary>
	public string WrapText (string text, float maxWidth, int maxLineCount, bool encoding, SymbolStyle symbolStyle)
	{
		List<string> lines = new List<string> ();
		foreach (string paragraph in (text ?? "").Split ('\n')) {
			string line = null;
			foreach (string word in paragraph.Split (' ')) {
				if (line != null && line.Length + 1 + word.Length <= maxWidth) {
					line += " " + word;
				} else {
					if (line != null)
						lines.Add (line);
					line = word;
				}
			}
			lines.Add (line);
		}
		if (maxLineCount > 0 && lines.Count > maxLineCount)
			lines.RemoveRange (maxLineCount, lines.Count - maxLineCount);
		return string.Join ("\n", lines);
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName;
	float value;

	/// <summary>A change sends functionName to eventReceiver.</summary>
	public float sliderValue {
		get { return value; }
		set {
			if (this.value == value)
				return;
			this.value = value;
			if (eventReceiver && !string.IsNullOrEmpty (functionName))
				eventReceiver.SendMessage (functionName);
		}
	}
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
}

public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>How far the content travels from one end of the scroll to the other.</summary>
	public Vector3 scrollRange;
	Vector3 origin;

	void Start ()
	{
		origin = transform.localPosition;
	}

	/// <summary>Moves the content to that fraction of its scroll range: x leftwards, y upwards.</summary>
	public void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		transform.localPosition = origin + new Vector3 (-x * scrollRange.x, y * scrollRange.y, 0);
	}
}

using UnityEngine;

/// <summary>
/// Typewriter effect: Update reveals the label's text one character per tick of the delay.
/// </summary>
[AddComponentMenu("NGUI/Examples/Typewriter Effect")]
[RequireComponent(typeof(UILabel))]
public class InstructionPanelScript : MonoBehaviour
{
	/// <summary>
	/// How many characters per second shall be revealed.
	/// </summary>

	public int charsPerSecond = 30;

	/// <summary>
	/// Audio clip that will be played there each new character appears.
	/// </summary>

	public AudioClip typeSound;

	UILabel mLabel;
	string mText;
	int mOffset = 0;
	float mNextChar = 0f;

    private string instructionText;
    private bool shouldCallCompleteInstructionMethod = false;
    void OnEnable()
	{
        mLabel = GetComponent<UILabel>();
        // Hiding the label and clearing the reference makes the next Update fetch it again,
        // re-enable it and rewrap its text.
        mLabel.enabled = false;
        mLabel = null;
    }
    // Use this for initialization
    void Start() {
    }

    private void didFinishDisplayingInstructions()
    {
        GameObject arrowObject = GameObject.FindGameObjectWithTag("InstructionArrow");

        if (arrowObject && (arrowObject.name == "TutorialArrow(Clone)"))
        {
            iTween.ScaleBy(arrowObject, iTween.Hash("x", 0.5f, "y", .5f, "z", .5f, "time", 1f, "loopType", "loop"));            
        }
        shouldCallCompleteInstructionMethod=false;
        Debug.Log("FinishTypewriter----------->>>>>>>>>>");
    }

    void Update()
    {
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
            mLabel.enabled = true;
            mLabel.symbolStyle = UIFont.SymbolStyle.None;
			// The text is wrapped once to the label width divided by its x scale. Each revealed
			// prefix then breaks lines where the full text would.
			this.mText = this.mLabel.font.WrapText(this.mLabel.text, this.mLabel.lineWidth / this.mLabel.cachedTransform.localScale.x, this.mLabel.maxLineCount, true, UIFont.SymbolStyle.None);
		}

		if (this.mOffset < this.mText.Length && this.mNextChar <= Time.time)
		{
			// Clamped to at least 1 so the delay never divides by zero. At 30 chars/s a letter
			// waits 1/30 s, and '.', ',', '!' or '?' waits 4/30 ≈ 0.13 s.
			this.charsPerSecond = Mathf.Max(1, this.charsPerSecond);

			// Delay until the next letter
			float delay = 1f / this.charsPerSecond;

			// Retrieve the next character
			char c = this.mText[this.mOffset];

			// Automatically double the delay on additional characters that signal a pause, such as periods and commas
			if (c == '.' || c == ',' || c == '!' || c == '?') delay *= 4f;

			// mOffset is advanced inside the Substring call, so the shown prefix includes the
			// character just read.
			string currentWord = mText.Substring(0, mOffset += 1);
			if (c == '[')
			{
				// Text -- rich text -- not spoken, not delayed
				for (int i = 0; i < 20; ++i)
				{
					// A '[' tag is revealed whole in one step. Up to 20 more characters are added,
					// stopping as soon as ']' is shown.
					currentWord = mText.Substring(0, mOffset += 1);

					// The search starts at mOffset - 1, the character added last.
					int index = currentWord.IndexOf(']', mOffset - 1);
					if (index != -1)
					{
						break;
					}
				}
			}
			else if (c == '\\')
			{
				// Line break -- not spoken
				currentWord = mText.Substring(0, mOffset += 1);
			}


			// Assign the text
			this.mLabel.text = currentWord;

			// Play sound
			if (this.typeSound != null)
				audio.PlayOneShot(typeSound);

			// Remember the time for the next letter
			mNextChar = Time.time + delay;
		}
	}
    public void displayInstruction(string newInstruction)
    {
        // The panel slides to local y 306 over 1 s. The text starts after the same 1 s.
        iTween.MoveTo(GameObject.FindGameObjectWithTag("InstructionPanel"), iTween.Hash("y", 306f, "time", 1f, "islocal", true));
        Invoke("displayInstructionText", 1.0f);
        instructionText = newInstruction;
    }
    void displayInstructionText()
    {
        // mLabel is only set once Update has fetched it. Before that, this call types nothing.
        if (mLabel)
        {
            Debug.Log("display instructions -=====");
            mOffset = 0;
            mNextChar = 0f;
            mText = instructionText;
            // Integer division: 95 chars at 30/s gives 3 + 2 = 5 s. Punctuation pauses are not
            // counted.
            Invoke("didFinishDisplayingInstructions", instructionText.Length / charsPerSecond+2);
        }
    }
    public void clearInstructionPanel()
    {
        GameObject arrowObject = GameObject.FindGameObjectWithTag("InstructionArrow");
        if (arrowObject)
        {
            Destroy(arrowObject);
        }
        mOffset = 0;
        mNextChar = 0f;
        mText = string.Empty;
        mLabel.text = string.Empty;
        // The panel slides back out to local y 706 over 2 s.
        iTween.MoveTo(GameObject.FindGameObjectWithTag("InstructionPanel"), iTween.Hash("y", 700, "time", 2, "islocal", true));
    }
}

// Stand-in for NGUI's UILabel: its text, font and line width, and the text as shown (processedText):
// "\n" written out becomes a line break and lines wrap at spaces to lineWidth pixels. There are no
// glyphs here: a character is taken as half the font size (the label's x scale, as in NGUI 2) and
// [rrggbb] and [-] colour tags take no room. relativeSize is the shown size in font-size units.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : UIWidget
{
	const float charWidth = 0.5f;

	UIFont mFont;
	string mText = string.Empty;
	int mLineWidth;

	public UIFont font {
		get { return mFont; }
		set { mFont = value; }
	}

	public string text {
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}

	public int lineWidth {
		get { return mLineWidth; }
		set { mLineWidth = value; }
	}

	public string processedText {
		get {
			string shown = mText.Replace("\\n", "\n");
			float scale = transform.localScale.x > 0f ? transform.localScale.x : 1f;
			return mLineWidth > 0 ? Wrap(shown, mLineWidth / scale) : shown;
		}
	}

	public override Vector2 relativeSize {
		get {
			string shown = processedText;
			if (shown.Length == 0)
				return new Vector2(1f, 1f);
			string[] lines = shown.Split('\n');
			float widest = 0f;
			foreach (string line in lines)
				widest = Mathf.Max(widest, Width(line));
			return new Vector2(widest, lines.Length);
		}
	}

	static string Wrap(string text, float maxWidth)
	{
		List<string> lines = new List<string>();
		foreach (string paragraph in text.Split('\n')) {
			string line = null;
			foreach (string word in paragraph.Split(' ')) {
				string joined = line == null ? word : line + " " + word;
				if (line != null && Width(joined) > maxWidth) {
					lines.Add(line);
					joined = word;
				}
				while (joined.Length > 1 && Width(joined) > maxWidth) {
					int cut = 1;
					while (cut + 1 < joined.Length && Width(joined.Substring(0, cut + 1)) <= maxWidth)
						cut++;
					lines.Add(joined.Substring(0, cut));
					joined = joined.Substring(cut);
				}
				line = joined;
			}
			lines.Add(line ?? string.Empty);
		}
		return string.Join("\n", lines.ToArray());
	}

	// Width in font-size units, colour tags left out.
	static float Width(string s)
	{
		int count = 0;
		for (int i = 0; i < s.Length; i++) {
			int tag = TagLength(s, i);
			if (tag > 0)
				i += tag - 1;
			else
				count++;
		}
		return count * charWidth;
	}

	static int TagLength(string s, int i)
	{
		if (s[i] != '[')
			return 0;
		if (i + 2 < s.Length && s[i + 1] == '-' && s[i + 2] == ']')
			return 3;
		if (i + 7 < s.Length && s[i + 7] == ']') {
			for (int j = i + 1; j < i + 7; j++)
				if (!System.Uri.IsHexDigit(s[j]))
					return 0;
			return 8;
		}
		return 0;
	}
}

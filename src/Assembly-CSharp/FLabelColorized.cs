using System.Text.RegularExpressions;

//a label for text with colour tags, [rrggbb]text[-]: richText keeps the tagged text, the label shows it without the tags,
//in the colour of its first tag; a tag shows the label at its alpha (CRText hides it at 0 until its first tag)
public class FLabelColorized : FLabel
{
	private static readonly Regex colorTag = new Regex(@"\[([0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?)\]|\[-\]");
	private string _richText = "";

	public FLabelColorized(string fontName, string text) : base(fontName, text)
	{
		richText = text;
	}

	public string richText
	{
		get { return _richText; }
		set
		{
			_richText = value ?? "";
			Match first = colorTag.Match(_richText);
			if (first.Success && first.Groups[1].Success) {
				color = RXColors.HexToColor(first.Groups[1].Value);
				alpha = color.a;
			}
			text = colorTag.Replace(_richText, "");
		}
	}
}

// Replacement of NGUI's NGUIText: the text settings shared by labels (here only the alignment).
public static class NGUIText
{
	/// <summary>Horizontal alignment of a label's lines; Automatic follows the label's pivot.</summary>
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}
}

/// <summary>
/// Declares item zoom kinds and fire kinds as plain sequential enumerations.
/// </summary>
public enum enItemZoomType
{
	NoZoom,
	Normal,
	TypeA,
}

public enum enFireType
{
	FireA,
	LoopFireA,
	FireB,
	LoopFireB,
}

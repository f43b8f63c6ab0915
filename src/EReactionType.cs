/// <summary>
/// What a reaction does to its objects
/// </summary>
public enum EReactionType
{
	ERT_DESTROY,
	ERT_HIDE,
	ERT_SHOW
}

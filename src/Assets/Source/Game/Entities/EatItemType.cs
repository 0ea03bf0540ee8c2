/// <summary>
/// Declares no named members, so its only values come from casts or default(EatItemType), which is
/// 0.
/// </summary>
public enum EatItemType
{
}

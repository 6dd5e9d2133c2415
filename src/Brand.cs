/// <summary>
/// Declares an enum with no named members.
/// </summary>
public enum Brand
{
}

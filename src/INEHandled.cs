/// <summary>
/// What a tag can reference.
/// </summary>
public interface INEHandled
{
}

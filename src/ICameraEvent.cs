/// <summary>
/// Contract for objects that react to hover, release and touch events.
/// </summary>
public interface ICameraEvent
{
    void OnHover();
    void OnRelease();
    void OnTouch();
}

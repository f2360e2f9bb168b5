/// <summary>
/// The anti-aliasing choices of the video settings. ScreenResolution steps through them with ++
/// and wraps after the last, so the values run 0 to n-1.
/// </summary>
public enum AntiAliasingOptions
{
    NONE,
    x2,
    x4,
    x8
}

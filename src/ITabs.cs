/// <summary>
/// A tab of the bottom HUD; HudUI shows the chosen one and hides the others.
/// </summary>
public interface ITabs
{
    void Show();
    void Hide();
}

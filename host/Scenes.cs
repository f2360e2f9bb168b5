// The scene builders, registered with the SceneManager stand-in.
public static class Scenes
{
    public static void RegisterAll()
    {
    }
}

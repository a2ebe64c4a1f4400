public class LevelController : MonoSingleton<LevelController>
{
    /// <summary>
    /// The current level's index, as the scene sets it.
    /// </summary>
    public int CurrentLevelInternal;
}

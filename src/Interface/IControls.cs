namespace ControlsLogic.Interface
{
    /// <summary>
    /// What the game's core knows of the controls part.
    /// </summary>
    public interface IControls
    {
    }
}

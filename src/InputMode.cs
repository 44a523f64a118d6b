/// <summary>
/// The operator's input: the headset's controllers, or the desktop's keyboard and mouse.
/// </summary>
public enum InputMode
{
    VR,
    PC
}

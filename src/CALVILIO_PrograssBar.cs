
/// <summary>
/// An old IMGUI fill bar. GameView only declares two unused fields of this type, so it has no
/// members.
/// </summary>
public class CALVILIO_PrograssBar
{
}


/// <summary>
/// An old IMGUI button, the parameter of ButtonClickListner.OnButtonClick. The screens only
/// declare fields of this type; nothing draws or reads one, so it has no members.
/// </summary>
public class CALVILIO_Button
{
}

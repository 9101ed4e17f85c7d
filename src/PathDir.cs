
/// <summary>
/// Lane input codes (nUserInput): 1 left, 2 right, 0 none.
/// </summary>
public enum PathDir
{
    None = 0,
    Left = 1,
    Right = 2
}
